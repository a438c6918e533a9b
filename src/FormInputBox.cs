/*
 * Provides a modal prompt that asks the user for a replacement for a given text, with extra
 * suggestions around it. SetFormInputBox must run before the form is shown: it stores the
 * Translator, fills the controls and starts a 5-second timer. When the timer ticks, a
 * BackgroundWorker fetches a Google translation of the default input. The lookup tries the AJAX
 * API first and falls back to scraping the translate page. A non-empty result appears in a group
 * box whose "Use it" button copies it into the answer. Every closing path stops the timer first.
 * The caller reads InputString and the DialogResult, where Skip gives Ignore and City/name gives
 * Retry.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;

using System.IO;
using System.Net;
using System.Web;

namespace MultiTranslator
{
    /// <summary>
    /// FormInputBox dialog
    /// </summary>
    public class FormInputBox : Form
    {
        /// <summary>
        /// Set by SetFormInputBox. The phrase, split-word and Google lookups all depend on it.
        /// </summary>
        private Translator _translator;

        /// <summary>
        /// All fonts are built from the same name and size, so the caller controls the look of the
        /// whole dialog.
        /// </summary>
        public void SetFormInputBox(Translator translator, string title, string label, string defaultInput, string suggestions, string fontName, int fontSize)
        {
            Font = new System.Drawing.Font(fontName, fontSize);
            textBox1.Font = new System.Drawing.Font(fontName, fontSize);
            textBoxGoogleSuggestion.Font = new System.Drawing.Font(fontName, fontSize);
            label1.Font = new System.Drawing.Font(fontName, fontSize);
            buttonAddPhrase.Font = new System.Drawing.Font(fontName, fontSize);
            buttonCancel.Font = new System.Drawing.Font(fontName, fontSize);
            buttonName.Font = new System.Drawing.Font(fontName, fontSize);
            buttonOK.Font = new System.Drawing.Font(fontName, fontSize);
            buttonSkip.Font = new System.Drawing.Font(fontName, fontSize);
            buttonUseGoogleSuggestion.Font = new System.Drawing.Font(fontName, fontSize);

            // If defaultInput is empty, IndexOf returns 0 and no trimming happens.
            int pos = label.IndexOf(defaultInput);
            int newLinePos = label.IndexOf(Environment.NewLine);
            // The label is shortened only when the input appears after character 40 and no newline
            // comes before it. Take pos = 50: the label is cut to start at index 25. The loop then
            // drops leading characters until one is a space, at most 15 times, so the cut tends to
            // land on a word boundary.
            if (pos > 40)
            {
                if (newLinePos < 0 || newLinePos > pos)
                {
                    label = label.Substring(pos - 25);
                    for (int i = 0; i < 15; i++)
                    {
                        if (!label.StartsWith(" "))
                        {
                            label = label.Substring(1);
                        }
                    }
                }
            }
            // Because the timer is started here, the lookup begins about 5 seconds after setup
            // unless a button closes the dialog first.
            timer1.Start();
            // A fresh worker is made on every setup call. The DoWork handler is attached later, in
            // timer1_Tick.
            _backgroundWorkerGoogle = new BackgroundWorker();
            _backgroundWorkerGoogle.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorkerGoogle_RunWorkerCompleted);

            textBox1.Text = defaultInput;
            _defaultInput = defaultInput;
            groupBoxGoogleSuggests.Visible = false;
            _googleSuggestion = string.Empty;
            _translator = translator;

            // A non-empty split word becomes the first suggestion line, and the label marking it
            // is shown.
            string splitWord = _translator.GetSplitWord(defaultInput);
            if (!string.IsNullOrEmpty(splitWord))
            {
                suggestions = (splitWord + Environment.NewLine + suggestions).Trim();
                labelSplitWord.Visible = true;
            }
            else
            {
                labelSplitWord.Visible = false;
            }

            // Hides the suggestions box when nothing at all is to be suggested.
            if (suggestions.Length == 0)
            {
                textBoxSuggestions.Visible = false;
            }
            else
            {
                textBoxSuggestions.Visible = true;
                textBoxSuggestions.Text = suggestions;
            }

            Text = title;
            label1.Text = label;

            // Selects the default input so that typing replaces it at once.
            textBox1.SelectAll();
        }

        public string InputString
        {
            get
            {
                return textBox1.Text;
            }
        }

        /// <summary>
        /// Passed to the worker as the text to translate.
        /// </summary>
        private string _defaultInput = string.Empty;

        public FormInputBox()
        {
            //
            // The InitializeComponent() call is required for Windows Forms designer support.
            //
            InitializeComponent();
        }

        /// <summary>
        /// Puts the cursor in the answer box when the dialog appears.
        /// </summary>
        private void FormInputBox_Shown(object sender, EventArgs e)
        {
            if (textBox1.CanFocus)
            {
                textBox1.Focus();
            }
        }

        /// <summary>
        /// Takes the first line of the prompt label as a phrase candidate. It strips leading spaces
        /// and dashes and trailing '.', '!' and '?'. For example, "- Hello there!" becomes "Hello
        /// there". The candidate is then offered in the add dialog.
        /// </summary>
        private void buttonAddPhrase_Click(object sender, EventArgs e)
        {
            using (FormAddNewDictionaryItem addForm = new FormAddNewDictionaryItem())
            {
                string source = label1.Text;
                if (source.Contains(Environment.NewLine))
                {
                    source = label1.Text.Substring(0, label1.Text.IndexOf(Environment.NewLine));
                }

                while (source.StartsWith(" ") || source.StartsWith("-"))
                {
                    source = source.Remove(0, 1);
                }

                while (source.EndsWith(".") || source.EndsWith("!") || source.EndsWith("?"))
                {
                    source = source.Remove(source.Length - 1, 1);
                }

                if (addForm.ShowAddDialog("Add new phrase", "Source phrase", "Target phrase", source, "") == DialogResult.OK)
                {
                    string s = addForm.SourceText, t = addForm.TargetText;

                    // Rejects blank entries. A source starting or ending with a space requires the
                    // target to do the same, while the reverse is not checked.
                    if (s.Trim().Length == 0 || t.Trim().Length == 0)
                    {
                        MessageBox.Show("Source/target cannot be empty");
                        return;
                    }

                    if (s.StartsWith(" ") && !t.StartsWith(" "))
                    {
                        MessageBox.Show("Either both source and target starts with space or neither");
                        return;
                    }

                    if (s.EndsWith(" ") && !t.EndsWith(" "))
                    {
                        MessageBox.Show("Either both source and target ends with space or neither");
                        return;
                    }

                    // The wordlists are saved only when the translator accepts the new phrase.
                    if (_translator.AddToPhrases(s, t))
                    {
                        MessageBox.Show("New item added to dictionary: " + Environment.NewLine + Environment.NewLine + s + " -> " + t);
                        _translator.SaveWordlists();
                    }
                    else
                    {
                        MessageBox.Show("Item not added to dictionary - perhaps already in dictionary?");
                    }
                }
            }
        }
        
        /// <summary>
        /// Each button stops the timer so that a pending tick cannot start a lookup after the
        /// dialog has closed.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            timer1.Stop();
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Skip reports Ignore to the caller.
        /// </summary>
        private void buttonSkip_Click(object sender, EventArgs e)
        {
            timer1.Stop();
            DialogResult = DialogResult.Ignore;
        }

        /// <summary>
        /// City/name reports Retry to the caller.
        /// </summary>
        private void buttonName_Click(object sender, EventArgs e)
        {
            timer1.Stop();
            DialogResult = DialogResult.Retry;
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            timer1.Stop();
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Written on the worker thread and read in RunWorkerCompleted, after DoWork has finished.
        /// </summary>
        private string _googleSuggestion;
        private BackgroundWorker _backgroundWorkerGoogle;
        
        /// <summary>
        /// Returns an empty string without any network call when no language pair is set. A failure
        /// or empty result from the API is replaced by the screen-scraping attempt. The errors of
        /// both attempts are swallowed, so the result is either a translation or empty.
        /// </summary>
        private string DoTranslate(string input)
        {
            string googleLanguagePair = _translator.GoogleLanguagePair;
            string googleOutput = string.Empty;

            if (!string.IsNullOrEmpty(googleLanguagePair))
            {
                try
                {
                    googleOutput = TranslateTextViaApi(input, googleLanguagePair);
                }
                catch
                {
                    googleOutput = string.Empty;
                }
                // previous approach
                if (googleOutput == string.Empty)
                {
                    try
                    {
                        googleOutput = TranslateTextViaScreenScraping(input, googleLanguagePair);
                    }
                    catch
                    {
                        googleOutput = string.Empty;
                    }
                }
            }

            return googleOutput;
        }

        /// <summary>
        /// Sends newlines as "&lt;br/&gt;" and apostrophes as "&amp;apos;" so they survive the
        /// round trip. Network errors are thrown to the caller.
        /// </summary>
        public string TranslateTextViaApi(string input, string languagePair)
        {
            input = input.Replace(Environment.NewLine, "<br/>");
            input = input.Replace("'", "&apos;");

            var webRequest = WebRequest.Create("http://ajax.googleapis.com/ajax/services/language/translate?v=1.0&q=" + HttpUtility.UrlEncode(input) + "&langpair=" + languagePair);
            string translation;
            using (var response = webRequest.GetResponse())
            using (var stream = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                translation = stream.ReadToEnd();
            }
            var translationKey = "{\"translatedText\":";

            // Reads the JSON by string search rather than a parser. The +1 skips the opening
            // quote. For a response containing {"translatedText":"hola"}, start points at 'h' and
            // end at the closing quote, giving "hola". The escaped sequences are then turned back
            // into characters, and "<br/>" back into newlines.
            if (translation.Contains(translationKey))
            {
                var start = translation.IndexOf(translationKey) + translationKey.Length + 1;
                var end = translation.IndexOf("\"}", start);
                var translated = translation.Substring(start, end - start).Replace("\\u003c", "<");
                translated = translated.Replace("\\u003e", ">");
                translated = translated.Replace("\\u0026#39;", "'");
                translated = translated.Replace("\\u0026amp;",   "&");
                translated = translated.Replace("\\u0026quot;",  "\"");
                translated = translated.Replace("\\u003d",        "=");
                translated = translated.Replace("\\\"",        "\"");
                translated = translated.Replace(" <br/>", Environment.NewLine);
                translated = translated.Replace("<br/>", Environment.NewLine);
                translated = RemovePStyleParameters(translated);

                return translated;
            }

            return string.Empty;
        }

        /// <summary>
        /// Cuts the attributes out of each "&lt;p style...&gt;" tag, leaving "&lt;p&gt;". For
        /// '&lt;p style="x"&gt;hi', psIndex is 0 and the span from index 2 up to the '&gt;' is
        /// removed, giving "&lt;p&gt;hi". If a tag has no closing '&gt;', the text is returned as
        /// it is, which also ends the loop.
        /// </summary>
        private static string RemovePStyleParameters(string text)
        {
            const string ps = "<p style";

            while (text.Contains(ps))
            {
                var psIndex = text.IndexOf(ps);
                var closeBracket = text.IndexOf(">", psIndex + ps.Length);
                if (closeBracket == -1)
                {
                    return text;
                }
                text = text.Remove(psIndex + 2, closeBracket - psIndex - 2);
            }

            return text;
        }

        /// <summary>
        /// Takes the text between the '&gt;' closing the result_box div tag and the next
        /// "&lt;/div&gt;", then HTML-decodes it. A match at index 0 counts as not found because the
        /// test is &gt; 0.
        /// </summary>
        public string TranslateTextViaScreenScraping(string input, string languagePair)
        {
            input = input.Replace(Environment.NewLine, "<br/>");
            input = input.Replace("'", "&apos;");

            string url = String.Format("http://www.google.com/translate_t?hl=en&ie=UTF8&text={0}&langpair={1}",
                                       HttpUtility.UrlEncode(input), languagePair);
            WebClient wc = new WebClient();
            wc.Encoding = Encoding.UTF8;
            string result = wc.DownloadString(url);
            int beginning = result.IndexOf("<div id=result_box");
            if (beginning > 0)
            {
                beginning = result.IndexOf(">", beginning);
                if (beginning > 0)
                {
                    beginning++;
                    int ending = result.IndexOf("</div>", beginning);
                    string translated = result.Substring(beginning, ending - beginning);
                    string output = HttpUtility.HtmlDecode(translated);
                    output = output.Replace(" <br/>", Environment.NewLine);
                    output = output.Replace("<br/>", Environment.NewLine);
                    return output;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// The suggestion is shown only while the timer is stopped and the result is non-empty. A
        /// later SetFormInputBox call that restarts the timer therefore keeps an earlier result
        /// hidden. Exceptions are ignored.
        /// </summary>
        private void backgroundWorkerGoogle_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (!timer1.Enabled && !string.IsNullOrEmpty(_googleSuggestion))
                {
                    groupBoxGoogleSuggests.Visible = true;
                    textBoxGoogleSuggestion.Text = _googleSuggestion;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Only a non-blank suggestion is accepted. It replaces the answer and closes with OK.
        /// </summary>
        private void buttonUseGoogleSuggestion_Click(object sender, EventArgs e)
        {
            if (textBoxGoogleSuggestion.Text.Trim().Length > 0)
            {
                textBox1.Text = textBoxGoogleSuggestion.Text;
                DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Runs on a worker thread, so it only stores the result and touches no controls.
        /// </summary>
        private void backgroundWorkerGoogle_DoWork(object sender, DoWorkEventArgs e)
        {
            _googleSuggestion = DoTranslate(e.Argument.ToString());
        }

        /// <summary>
        /// KeyPreview is on, so Escape cancels from any control.
        /// </summary>
        private void FormInputBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                timer1.Stop();
                DialogResult = DialogResult.Cancel;
            }
        }

        /// <summary>
        /// If the worker is still busy, the timer keeps running and the tick is tried again 5
        /// seconds later. Otherwise the timer stops, so the lookup runs only once per setup.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (_backgroundWorkerGoogle.IsBusy)
            {
                return;
            }

            timer1.Stop();

            try
            {
                _backgroundWorkerGoogle.DoWork += new DoWorkEventHandler(backgroundWorkerGoogle_DoWork);
                _backgroundWorkerGoogle.RunWorkerAsync(_defaultInput);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Return in the answer box accepts the answer.
        /// </summary>
        private void textBox1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                timer1.Stop();
                DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Passing nulls works because the click handler ignores its arguments.
        /// </summary>
        private void textBoxGoogleSuggestion_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                buttonUseGoogleSuggestion_Click(null, null);
            }
        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonSkip;
        private System.Windows.Forms.Button buttonName;
        private System.Windows.Forms.TextBox textBoxSuggestions;
        private System.Windows.Forms.Button buttonAddPhrase;
        private System.Windows.Forms.GroupBox groupBoxGoogleSuggests;
        private System.Windows.Forms.Button buttonUseGoogleSuggestion;
        private System.Windows.Forms.TextBox textBoxGoogleSuggestion;
        /// <summary>
        /// Its 5000 ms interval sets how long the dialog waits before the Google lookup.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Label labelSplitWord;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// StartPosition is Manual, so the caller decides where the dialog appears.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            textBox1 = new System.Windows.Forms.TextBox();
            label1 = new System.Windows.Forms.Label();
            buttonOK = new System.Windows.Forms.Button();
            buttonCancel = new System.Windows.Forms.Button();
            buttonSkip = new System.Windows.Forms.Button();
            buttonName = new System.Windows.Forms.Button();
            textBoxSuggestions = new System.Windows.Forms.TextBox();
            buttonAddPhrase = new System.Windows.Forms.Button();
            groupBoxGoogleSuggests = new System.Windows.Forms.GroupBox();
            textBoxGoogleSuggestion = new System.Windows.Forms.TextBox();
            buttonUseGoogleSuggestion = new System.Windows.Forms.Button();
            timer1 = new System.Windows.Forms.Timer(components);
            labelSplitWord = new System.Windows.Forms.Label();
            groupBoxGoogleSuggests.SuspendLayout();
            SuspendLayout();
            // 
            // textBox1
            // 
            textBox1.Location = new System.Drawing.Point(12, 79);
            textBox1.Name = "textBox1";
            textBox1.Size = new System.Drawing.Size(237, 20);
            textBox1.TabIndex = 0;
            textBox1.KeyDown += new KeyEventHandler(textBox1_KeyDown);
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(12, 17);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(35, 13);
            label1.TabIndex = 1;
            label1.Text = "label1";
            // 
            // buttonOK
            // 
            buttonOK.Location = new System.Drawing.Point(12, 105);
            buttonOK.Name = "buttonOK";
            buttonOK.Size = new System.Drawing.Size(75, 23);
            buttonOK.TabIndex = 1;
            buttonOK.Text = "&OK";
            buttonOK.UseVisualStyleBackColor = true;
            buttonOK.Click += new EventHandler(buttonOK_Click);
            // 
            // buttonCancel
            // 
            buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            buttonCancel.Location = new System.Drawing.Point(356, 105);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Size = new System.Drawing.Size(75, 23);
            buttonCancel.TabIndex = 5;
            buttonCancel.Text = "C&ancel";
            buttonCancel.UseVisualStyleBackColor = true;
            buttonCancel.Click += new EventHandler(buttonCancel_Click);
            // 
            // buttonSkip
            // 
            buttonSkip.Location = new System.Drawing.Point(93, 105);
            buttonSkip.Name = "buttonSkip";
            buttonSkip.Size = new System.Drawing.Size(75, 23);
            buttonSkip.TabIndex = 2;
            buttonSkip.Text = "&Skip";
            buttonSkip.UseVisualStyleBackColor = true;
            buttonSkip.Click += new EventHandler(buttonSkip_Click);
            // 
            // buttonName
            // 
            buttonName.Location = new System.Drawing.Point(174, 105);
            buttonName.Name = "buttonName";
            buttonName.Size = new System.Drawing.Size(95, 23);
            buttonName.TabIndex = 3;
            buttonName.Text = "City/&name";
            buttonName.UseVisualStyleBackColor = true;
            buttonName.Click += new EventHandler(buttonName_Click);
            // 
            // textBoxSuggestions
            // 
            textBoxSuggestions.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            textBoxSuggestions.Location = new System.Drawing.Point(357, 42);
            textBoxSuggestions.Multiline = true;
            textBoxSuggestions.Name = "textBoxSuggestions";
            textBoxSuggestions.ReadOnly = true;
            textBoxSuggestions.Size = new System.Drawing.Size(187, 57);
            textBoxSuggestions.TabIndex = 6;
            // 
            // buttonAddPhrase
            // 
            buttonAddPhrase.Location = new System.Drawing.Point(275, 105);
            buttonAddPhrase.Name = "buttonAddPhrase";
            buttonAddPhrase.Size = new System.Drawing.Size(75, 23);
            buttonAddPhrase.TabIndex = 4;
            buttonAddPhrase.Text = "Add phrase";
            buttonAddPhrase.UseVisualStyleBackColor = true;
            buttonAddPhrase.Click += new EventHandler(buttonAddPhrase_Click);
            // 
            // groupBoxGoogleSuggests
            // 
            groupBoxGoogleSuggests.Controls.Add(textBoxGoogleSuggestion);
            groupBoxGoogleSuggests.Controls.Add(buttonUseGoogleSuggestion);
            groupBoxGoogleSuggests.Location = new System.Drawing.Point(357, 4);
            groupBoxGoogleSuggests.Name = "groupBoxGoogleSuggests";
            groupBoxGoogleSuggests.Size = new System.Drawing.Size(187, 32);
            groupBoxGoogleSuggests.TabIndex = 7;
            groupBoxGoogleSuggests.TabStop = false;
            groupBoxGoogleSuggests.Text = "Google suggests";
            // 
            // textBoxGoogleSuggestion
            // 
            textBoxGoogleSuggestion.BackColor = System.Drawing.SystemColors.Control;
            textBoxGoogleSuggestion.BorderStyle = System.Windows.Forms.BorderStyle.None;
            textBoxGoogleSuggestion.Location = new System.Drawing.Point(7, 13);
            textBoxGoogleSuggestion.Name = "textBoxGoogleSuggestion";
            textBoxGoogleSuggestion.Size = new System.Drawing.Size(127, 13);
            textBoxGoogleSuggestion.TabIndex = 2;
            textBoxGoogleSuggestion.KeyDown += new KeyEventHandler(textBoxGoogleSuggestion_KeyDown);
            // 
            // buttonUseGoogleSuggestion
            // 
            buttonUseGoogleSuggestion.Location = new System.Drawing.Point(137, 8);
            buttonUseGoogleSuggestion.Name = "buttonUseGoogleSuggestion";
            buttonUseGoogleSuggestion.Size = new System.Drawing.Size(46, 21);
            buttonUseGoogleSuggestion.TabIndex = 1;
            buttonUseGoogleSuggestion.Text = "Use it";
            buttonUseGoogleSuggestion.UseVisualStyleBackColor = true;
            buttonUseGoogleSuggestion.Click += new EventHandler(buttonUseGoogleSuggestion_Click);
            // 
            // timer1
            // 
            timer1.Interval = 5000;
            timer1.Tick += new EventHandler(timer1_Tick);
            // 
            // labelSplitWord
            // 
            labelSplitWord.AutoSize = true;
            labelSplitWord.ForeColor = System.Drawing.Color.Silver;
            labelSplitWord.Location = new System.Drawing.Point(478, 102);
            labelSplitWord.Name = "labelSplitWord";
            labelSplitWord.Size = new System.Drawing.Size(53, 13);
            labelSplitWord.TabIndex = 8;
            labelSplitWord.Text = "Split word";
            // 
            // FormInputBox
            // 
            AcceptButton = buttonOK;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = buttonCancel;
            ClientSize = new System.Drawing.Size(548, 140);
            Controls.Add(labelSplitWord);
            Controls.Add(groupBoxGoogleSuggests);
            Controls.Add(buttonAddPhrase);
            Controls.Add(textBoxSuggestions);
            Controls.Add(buttonName);
            Controls.Add(buttonSkip);
            Controls.Add(buttonCancel);
            Controls.Add(buttonOK);
            Controls.Add(label1);
            Controls.Add(textBox1);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            KeyPreview = true;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormInputBox";
            StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            Text = "Input Box";
            Shown += new EventHandler(FormInputBox_Shown);
            KeyDown += new KeyEventHandler(FormInputBox_KeyDown);
            groupBoxGoogleSuggests.ResumeLayout(false);
            groupBoxGoogleSuggests.PerformLayout();
            ResumeLayout(false);
            PerformLayout();

        }
    }
}
