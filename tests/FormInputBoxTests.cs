/*
 * Drives FormInputBox in this process. Each test builds a box over its own word lists from
 * WordListFolder and answers it through Dialogs.ShowDialog, whose steps run in order, one on each
 * form that comes up. The checks cover how the first line is cut, the font, which hint controls
 * are shown, the result each button or key closes with, and how Add phrase fills in, checks and
 * saves a pair. Every step that opens a further form must be followed by a step for that form, or
 * the queue never empties and Dialogs gives up after 20 s.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace MultiTranslator.Tests
{
    public class FormInputBoxTests : WordListFolder
    {
        /// <summary>
        /// Expected texts join lines with Environment.NewLine, so they compare equal whatever line
        /// ending the platform uses.
        /// </summary>
        private static readonly string NewLine = Environment.NewLine;

        /// <summary>
        /// Each box gets a fresh Translator over this test's words file (summer, house, the, sea)
        /// and a phrases file that is not there yet. The empty language pair turns the online
        /// lookup off.
        /// </summary>
        private FormInputBox Box(string line, string word, string suggestions)
        {
            FormInputBox box = new FormInputBox();
            box.SetFormInputBox(new Translator(Words, Phrases, ""), "In-process box", line, word, suggestions, "DejaVu Sans", 12);
            return box;
        }

        /// <summary>
        /// Dialogs.Find searches child controls at every depth and takes the first match, so a
        /// misspelt name throws instead of returning null.
        /// </summary>
        private static T Find<T>(Form form, string name) where T : Control
        {
            return Dialogs.Find<T>(form, name);
        }

        [Fact]
        public void LongFirstLineIsCutSoTheWordStaysVisibleAndTheFontIsUsed()
        {
            string line = "We went there in the early days of August and rented a summerhouse by the sea";
            FormInputBox box = Box(line, "summerhouse", "");
            // Only the tail of the long line is expected in the label, so the word and the text
            // after it stay in view.
            Assert.Equal(" of August and rented a summerhouse by the sea", Find<Label>(box, "label1").Text);
            // Size 12 comes from the last argument that Box passes to SetFormInputBox.
            Assert.Equal(12, Find<TextBox>(box, "textBox1").Font.Size);
            Assert.Equal(12, Find<Button>(box, "buttonOK").Font.Size);

            string twoLines = "Last year:" + NewLine + line;
            // Here the first line is short, so the label is expected to show both lines uncut,
            // even though the second one is the same long line.
            Assert.Equal(twoLines, Find<Label>(Box(twoLines, "summerhouse", ""), "label1").Text);
        }

        [Fact]
        public void SplitWordHintComesFirstWithItsLabel()
        {
            // summerhouse splits into summer and house, both in the words list, so the split hint
            // sommerhaus is expected ahead of the given suggestion Landhaus, one per line.
            Dialogs.ShowDialog(Box("We rented a summerhouse", "summerhouse", "Landhaus"), form =>
            {
                Assert.Equal("sommerhaus" + NewLine + "Landhaus", Find<TextBox>(form, "textBoxSuggestions").Text);
                Assert.True(Find<TextBox>(form, "textBoxSuggestions").Visible);
                Assert.True(Find<Label>(form, "labelSplitWord").Visible);
                // Cancel ends the modal loop so ShowDialog returns; without it the box stays open
                // until the 20 s timeout fails the test.
                Find<Button>(form, "buttonCancel").PerformClick();
            });
        }

        [Fact]
        public void NoHintHidesItsLabelAndNothingToSuggestHidesTheBox()
        {
            // No split of house into two known words exists (h/ouse, ho/use, hou/se, hous/e), so
            // the hint label is hidden, while the given suggestion Haus keeps the suggestions box
            // shown.
            Dialogs.ShowDialog(Box("A house", "house", "Haus"), form =>
            {
                Assert.False(Find<Label>(form, "labelSplitWord").Visible);
                Assert.True(Find<TextBox>(form, "textBoxSuggestions").Visible);
                Find<Button>(form, "buttonCancel").PerformClick();
            });
            // With no split hint and no suggestion, the suggestions box is expected to be hidden.
            Dialogs.ShowDialog(Box("A house", "house", ""), form =>
            {
                Assert.False(Find<TextBox>(form, "textBoxSuggestions").Visible);
                Find<Button>(form, "buttonCancel").PerformClick();
            });
        }

        /// <summary>
        /// Rows named button are clicked; Return and Escape are sent as real key presses. Skip is
        /// expected to close with Ignore and Name with Retry.
        /// </summary>
        [Theory]
        [InlineData("buttonOK", DialogResult.OK)]
        [InlineData("buttonSkip", DialogResult.Ignore)]
        [InlineData("buttonName", DialogResult.Retry)]
        [InlineData("buttonCancel", DialogResult.Cancel)]
        [InlineData("Return", DialogResult.OK)]
        [InlineData("Escape", DialogResult.Cancel)]
        public void EachAnswerClosesWithItsResultAndStopsTheLookup(string answer, DialogResult expected)
        {
            FormInputBox box = Box("We rented a summerhouse", "summerhouse", "");
            // timer1 is private, so it is read by reflection. The timer must be running while the
            // box is open and stopped after it closes.
            Timer timer = (Timer)typeof(FormInputBox).GetField("timer1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);

            DialogResult result = Dialogs.ShowDialog(box, form =>
            {
                Assert.True(timer.Enabled);
                // The text is set first, so InputString can be checked after each way of closing.
                Find<TextBox>(form, "textBox1").Text = "sommerhaus";
                if (!answer.StartsWith("button"))
                {
                    // xdotool sends the key to the box's native window as a user would, so this
                    // row needs an X display and xdotool on the path. The step returns at once and
                    // the key arrives later.
                    Process.Start("xdotool", "key --window " + form.Handle + " " + answer);
                }
                else
                {
                    Find<Button>(form, answer).PerformClick();
                }
            });

            Assert.Equal(expected, result);
            Assert.Equal("sommerhaus", box.InputString);
            Assert.False(timer.Enabled);
        }

        /// <summary>
        /// Presses Add phrase in a box for the word in its line, lets answer fill in and confirm the
        /// add dialog, and returns the message that follows.
        /// </summary>
        private string AddPhrase(string line, string word, Action<Form> answer)
        {
            string message = null;
            // Each step runs on the next form that comes up, so the order must match the forms as
            // they appear: the box, the add dialog, the message box after it, then the box again.
            Dialogs.ShowDialog(Box(line, word, ""),
                form => Find<Button>(form, "buttonAddPhrase").PerformClick(),
                answer,
                messageBox =>
                {
                    // MessageText reads a private field of Mono's message box, so this step works
                    // only under Mono.
                    message = Dialogs.MessageText(messageBox);
                    messageBox.DialogResult = DialogResult.OK;
                },
                form => Find<Button>(form, "buttonCancel").PerformClick());
            return message;
        }

        [Fact]
        public void AddPhraseOffersTheFirstLineCleanedAndSavesThePair()
        {
            // From the first line " - Well done!" the add dialog is expected to offer "Well done",
            // without the dash, the spaces and the exclamation mark, and the second line is left
            // out.
            string message = AddPhrase(" - Well done!" + NewLine + "You found the summerhouse", "summerhouse", add =>
            {
                Assert.Equal("Add new phrase", add.Text);
                Assert.Equal("Well done", Find<TextBox>(add, "textBoxSource").Text);
                // With the source already filled in, focus is expected on the target box.
                Assert.Equal("textBoxTarget", add.ActiveControl.Name);
                Find<TextBox>(add, "textBoxTarget").Text = "Gut gemacht";
                Find<Button>(add, "buttonOK").PerformClick();
            });

            Assert.Contains("Well done -> Gut gemacht", message);
            // Reloading the phrases file shows that the pair was saved and that both sides were
            // lower-cased.
            Assert.Equal("gut gemacht", new WordDictionary(Phrases, "phrase")["well done"]);
        }

        /// <summary>
        /// One row for each refusal: a blank target, a space at the start of only one side, a space
        /// at the end of only one side, and a source already in the list (Well done lower-cases to
        /// the existing well done).
        /// </summary>
        [Theory]
        [InlineData("well done", " ", "Source/target cannot be empty")]
        [InlineData(" well", "gut", "Either both source and target starts with space or neither")]
        [InlineData("well ", "gut", "Either both source and target ends with space or neither")]
        [InlineData("Well done", "toll", "Item not added to dictionary - perhaps already in dictionary?")]
        public void AddPhraseRefusesWithItsMessage(string source, string target, string expected)
        {
            string phrases = "<translator><phrase><source>well done</source><target>gut gemacht</target></phrase></translator>";
            // The phrases file is written before the box is made, so the duplicate row has a pair
            // to clash with, and after each refusal the file's exact text can be compared.
            File.WriteAllText(Phrases, phrases);

            string message = AddPhrase("Well done!", "done", add =>
            {
                Find<TextBox>(add, "textBoxSource").Text = source;
                Find<TextBox>(add, "textBoxTarget").Text = target;
                Find<Button>(add, "buttonOK").PerformClick();
            });

            Assert.Equal(expected, message);
            // An exact match of the text shows that a refusal neither saves nor rewrites the file.
            Assert.Equal(phrases, File.ReadAllText(Phrases));
        }

        [Fact]
        public void AddPhraseCancelChangesNothing()
        {
            string line = "summerhouse is the word that this line of text, longer than eighty characters, is about";
            // With this long line that starts with the word, the add dialog is expected to put
            // focus on the source box.
            Dialogs.ShowDialog(Box(line, "summerhouse", ""),
                form => Find<Button>(form, "buttonAddPhrase").PerformClick(),
                add =>
                {
                    Assert.Equal("textBoxSource", add.ActiveControl.Name);
                    Find<Button>(add, "buttonCancel").PerformClick();
                },
                form => Find<Button>(form, "buttonCancel").PerformClick());

            // The phrases file was never there, so its absence shows that cancelling saved
            // nothing.
            Assert.False(File.Exists(Phrases));
        }
    }
}
