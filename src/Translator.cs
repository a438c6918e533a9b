namespace MultiTranslator
{
    /// <summary>
    /// Holds the words and phrases lists that the input box asks for hints and adds to.
    /// </summary>
    public class Translator
    {
        private WordDictionary _words;
        private WordDictionary _phrases;
        private string _googleLanguagePair;

        public Translator(string wordsFileName, string phrasesFileName, string googleLanguagePair)
        {
            _words = new WordDictionary(wordsFileName, "word");
            _phrases = new WordDictionary(phrasesFileName, "phrase");
            _googleLanguagePair = googleLanguagePair;
        }

        /// <summary>
        /// Such as "en|de"; empty or null means no online lookup.
        /// </summary>
        public string GoogleLanguagePair
        {
            get
            {
                return _googleLanguagePair;
            }
        }

        /// <summary>
        /// The first split from the left whose halves are both known words gives their targets
        /// joined: "Summerhouse" with summer->sommer and house->haus gives "sommerhaus". No such
        /// split gives string.Empty.
        /// </summary>
        public string GetSplitWord(string word)
        {
            word = word.ToLower();
            for (int i = 1; i < word.Length; i++)
            {
                string first = word.Substring(0, i);
                string second = word.Substring(i);
                if (_words.ContainsKey(first) && _words.ContainsKey(second))
                {
                    return _words[first] + _words[second];
                }
            }

            return string.Empty;
        }

        public bool AddToPhrases(string source, string target)
        {
            return _phrases.Add(source, target);
        }

        public void SaveWordlists()
        {
            _words.Save();
            _phrases.Save();
        }
    }
}
