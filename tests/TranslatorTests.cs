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
            Assert.Equal(string.Empty, translator.GetSplitWord("summertime"));
        }

        [Fact]
        public void AddedPhraseIsSavedAndReadBackAndARepeatIsRefused()
        {
            Translator translator = new Translator(Words, Phrases, "");

            Assert.True(translator.AddToPhrases("Well done", "gut gemacht"));
            Assert.False(translator.AddToPhrases("well done", "toll"));
            translator.SaveWordlists();

            WordDictionary phrases = new WordDictionary(Phrases, "phrase");
            Assert.Equal(1, phrases.Count);
            Assert.Equal("gut gemacht", phrases["well done"]);
            Assert.Equal(4, new WordDictionary(Words, "word").Count);
        }
    }
}
