/*
 * Exercises WordDictionary on a temporary file named once per test instance and deleted by
 * Dispose. The tests cover loading only complete elements of the list's own element name, the case
 * and blank rules of Add, saving only a non-empty list, and key order with markup characters after
 * SortXml. Loading an unreadable file shows a message box, so that test loads the file inside a
 * host form under Dialogs in order to answer it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace MultiTranslator.Tests
{
    public class XmlDictionaryTests : IDisposable
    {
        /// <summary>
        /// The file is not created here, and File.Delete does not throw for a missing file, so
        /// tests that never save still dispose cleanly.
        /// </summary>
        private readonly string _fileName = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        public void Dispose()
        {
            File.Delete(_fileName);
        }

        [Fact]
        public void LoadSkipsElementsLackingSourceOrTarget()
        {
            // Only the first word element has both parts. The source-only and target-only elements
            // are skipped, and the phrase element does not count for a list loaded as word.
            File.WriteAllText(_fileName, "<translator><word><source>sea</source><target>meer</target></word><word><source>half</source></word><word><target>halb</target></word><phrase><source>by the sea</source><target>am meer</target></phrase></translator>");

            WordDictionary words = new WordDictionary(_fileName, "word");

            Assert.Equal(1, words.Count);
            Assert.Equal("meer", words["sea"]);
            Assert.False(words.ContainsKey("half"));
        }

        [Fact]
        public void AnUnreadableFileIsReportedAndLoadsAsAnEmptyList()
        {
            // The XML breaks off with its elements unclosed, so it cannot be parsed.
            File.WriteAllText(_fileName, "<translator><word><source>sea</source>");
            WordDictionary words = null;
            string message = null;

            // The load runs as a step on a host form, so the message box it shows comes up while
            // Dialogs is watching. The next step reads and closes that box, and only then does the
            // host's OK take effect.
            Dialogs.ShowDialog(new Form(),
                host =>
                {
                    words = new WordDictionary(_fileName, "word");
                    host.DialogResult = DialogResult.OK;
                },
                messageBox =>
                {
                    message = Dialogs.MessageText(messageBox);
                    messageBox.DialogResult = DialogResult.OK;
                });

            Assert.StartsWith("Unable to read the file " + _fileName, message);
            Assert.Equal(0, words.Count);
            // The list that loaded empty still accepts new items.
            Assert.True(words.Add("sea", "meer"));
        }

        [Fact]
        public void AddLowerCasesUnlessAllowedAndRefusesBlankOrExistingKeys()
        {
            WordDictionary words = new WordDictionary(_fileName, "word");

            Assert.Equal(0, words.Count);
            // Add stores both sides lower-cased, so HOUSE clashes with house and is refused. A
            // source or target of only a space is refused too.
            Assert.True(words.Add("House", "Haus"));
            Assert.Equal("haus", words["house"]);
            Assert.False(words.Add("HOUSE", "heim"));
            Assert.False(words.Add(" ", "leer"));
            Assert.False(words.Add("empty", " "));

            // With AllowUppercase(true, true), Berlin is kept as written on both sides. A count of
            // 2 shows that the refused adds stored nothing.
            words.AllowUppercase(true, true);
            Assert.True(words.Add("Berlin", "Berlin"));
            Assert.Equal("Berlin", words["Berlin"]);
            Assert.Equal(2, words.Count);
        }

        [Fact]
        public void SaveWritesOnlyAListWithItemsAndDeleteRemovesIt()
        {
            WordDictionary words = new WordDictionary(_fileName, "word");
            // An empty list writes no file when saved.
            words.Save();
            Assert.False(words.Exists());

            words.Add("sea", "meer");
            words.Save();
            Assert.True(words.Exists());

            words.Delete();
            Assert.False(File.Exists(_fileName));
        }

        [Fact]
        public void SortXmlWritesTheItemsInKeyOrderWithMarkupCharactersKeptAsText()
        {
            WordDictionary words = new WordDictionary(_fileName, "word");
            words.Add("sea", "meer");
            words.Add("a<b & c", "x&y");
            words.Add("house", "haus");
            // The items were added as sea, a<b & c, house. After SortXml and Save, a fresh load is
            // expected to enumerate them as a<b & c, house, sea, with < and & read back as plain
            // text.
            words.SortXml();
            words.Save();

            WordDictionary loaded = new WordDictionary(_fileName, "word");
            List<string> keys = new List<string>();
            foreach (KeyValuePair<string, string> item in loaded)
            {
                keys.Add(item.Key);
            }
            Assert.Equal(new[] { "a<b & c", "house", "sea" }, keys);
            Assert.Equal("x&y", loaded["a<b & c"]);
        }
    }
}
