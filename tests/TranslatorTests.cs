/*
 * The assembly attribute runs all tests one at a time, because they share
 * WebRequest.DefaultWebProxy and Application.OpenForms.
 */
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MultiTranslator.Tests
{
    public class TranslatorTests : WordListFolder
    {
        [Fact]
        public void SplitWordJoinsTheTargetsOfTwoKnownWords()
        {
            Translator translator = new Translator(Words, Phrases, "");

            Assert.Equal("sommerhaus", translator.GetSplitWord("Summerhouse"));
            // summertime has no split into two known words, because time is not in the list.
            Assert.Equal(string.Empty, translator.GetSplitWord("summertime"));
        }
    }
}
