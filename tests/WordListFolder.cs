using System;
using System.IO;

namespace MultiTranslator.Tests
{
    /// <summary>
    /// A folder of its own for each test, with a words list that knows summer, house, the and sea.
    /// </summary>
    public abstract class WordListFolder : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        protected WordListFolder()
        {
            Directory.CreateDirectory(_folder);
            WordDictionary words = new WordDictionary(Words, "word");
            words.Add("summer", "sommer");
            words.Add("house", "haus");
            words.Add("the", "das");
            words.Add("sea", "meer");
            words.Save();
        }

        public virtual void Dispose()
        {
            Directory.Delete(_folder, true);
        }

        protected string Words { get { return Path.Combine(_folder, "words.xml"); } }

        protected string Phrases { get { return Path.Combine(_folder, "phrases.xml"); } }
    }
}
