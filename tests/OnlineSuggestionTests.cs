/*
 * Checks the online lookups of FormInputBox against a Python script from stubs/ that serves as the
 * proxy on a loopback port and is given this test's words file. StartServer must run before any
 * lookup, and Dispose stops the script before the base class deletes the folder. One test decodes
 * the API answer directly; the other decodes the page answer, then opens a box with a language
 * pair and takes the suggestion it shows.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using Xunit;

namespace MultiTranslator.Tests
{
    /// <summary>
    /// Runs the stand-in translation service of stubs/ on a free loopback port, as the proxy that
    /// every web request of this process goes through.
    /// </summary>
    public class OnlineSuggestionTests : WordListFolder
    {
        private static readonly string NewLine = Environment.NewLine;
        private Process _server;

        private void StartServer(string flags)
        {
            // Port 0 lets the system choose a free port. The listener is stopped at once so that
            // the script can bind that port.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            string root = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the test output folder, one parent at a time, to the first folder that
            // holds stubs.
            while (!Directory.Exists(Path.Combine(root, "stubs")))
            {
                root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
            }
            // Standard error is redirected and read in the background with no handler, so its
            // lines are read and dropped.
            _server = Process.Start(new ProcessStartInfo("python3", "\"" + Path.Combine(root, "stubs", "translate_server.py") + "\" " + port + " \"" + Words + "\" " + flags) { UseShellExecute = false, RedirectStandardError = true });
            _server.BeginErrorReadLine();
            WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", port);

            // Polls every 100 ms until the script accepts a connection. After 100 failed tries the
            // filter no longer matches, so the SocketException fails the test after about 10 s.
            for (int tries = 0; ; tries++)
            {
                try
                {
                    new TcpClient("127.0.0.1", port).Close();
                    return;
                }
                catch (SocketException) when (tries < 100)
                {
                    System.Threading.Thread.Sleep(100);
                }
            }
        }

        public override void Dispose()
        {
            // The script is killed and awaited so it has ended before the folder holding the words
            // file it was given is deleted.
            _server.Kill();
            _server.WaitForExit();
            base.Dispose();
        }

        [Fact]
        public void ApiAnswerIsDecodedWithItsLineBreaksAndApostrophes()
        {
            StartServer("");

            string translated = new FormInputBox().TranslateTextViaApi("The house" + NewLine + "by the sea's edge", "en|de");

            // The expected text replaces the, house and sea with their targets and keeps by and
            // edge, with the line break and the apostrophe intact.
            Assert.Equal("das haus" + NewLine + "by das meer's edge", translated);
        }

        [Fact]
        public void PageAnswerIsOfferedAfterTheDelayAndUseItTakesIt()
        {
            StartServer("--scrape-only");
            FormInputBox box = new FormInputBox();
            // With --scrape-only, the page answer is expected to decode to the same text as the
            // API answer.
            Assert.Equal("das haus" + NewLine + "by das meer's edge", box.TranslateTextViaScreenScraping("The house" + NewLine + "by the sea's edge", "en|de"));
            // The page is UTF-8, whatever the machine's code page (the tests run under LC_ALL=C).
            Assert.Equal("caf\u00e9", box.TranslateTextViaScreenScraping("caf\u00e9", "en|de"));

            // A non-empty language pair turns on the online lookup for this box.
            box.SetFormInputBox(new Translator(Words, Phrases, "en|de"), "In-process box", "A house by the sea", "house", "", "DejaVu Sans", 8);
            string suggestion = null;
            DialogResult result = Dialogs.ShowDialog(box, form =>
            {
                TextBox googleSuggestion = Dialogs.Find<TextBox>(form, "textBoxGoogleSuggestion");
                // The suggestion box starts hidden. The handler records whether it is shown when
                // its text arrives and then clicks Use, which must close the box with OK and put
                // the suggestion in InputString.
                Assert.False(googleSuggestion.Visible);
                googleSuggestion.TextChanged += (sender, e) =>
                {
                    suggestion = googleSuggestion.Visible ? googleSuggestion.Text : "hidden";
                    Dialogs.Find<Button>(form, "buttonUseGoogleSuggestion").PerformClick();
                };
            });

            // "hidden" here would mean the text arrived while the suggestion box was still hidden.
            Assert.Equal("haus", suggestion);
            Assert.Equal(DialogResult.OK, result);
            Assert.Equal("haus", box.InputString);
        }
    }
}
