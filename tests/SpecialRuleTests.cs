/*
 * Checks that SpecialRule compiles its match pattern when it is made, so an invalid pattern throws
 * ArgumentException there.
 */
using System;
using Xunit;

namespace MultiTranslator.Tests
{
    public class SpecialRuleTests
    {
        [Fact]
        public void MatchPatternIsCompiledWhenTheRuleIsMade()
        {
            Assert.Matches(new SpecialRule("^[0-9]+$", "(", "x").IsMatchPattern, "42");
            Assert.Throws<ArgumentException>(() => new SpecialRule("([0-9]", "", ""));
        }
    }
}
