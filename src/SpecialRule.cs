/*
 * Bundles a compiled match regex with a replace pattern and replacement string, which are stored
 * as raw strings, all exposed read-only.
 */
using System.Text.RegularExpressions;

namespace MultiTranslator
{
    public class SpecialRule
    {
        private Regex _isMatchPattern;
        private string _replacePattern;
        private string _replaceReplacement;

        public SpecialRule(string isMatchPattern, string replacePattern, string replaceReplacement)
        {
            // Compiling here makes an invalid or null match pattern throw when the rule is
            // constructed.
            _isMatchPattern = new Regex(isMatchPattern);
            _replacePattern = replacePattern;
            _replaceReplacement = replaceReplacement;
        }

        public Regex IsMatchPattern { get { return _isMatchPattern; } }
        public string ReplacePattern { get { return _replacePattern; } }
        public string ReplaceReplacement { get { return _replaceReplacement; } }
    }
}
