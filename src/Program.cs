using System;
using System.IO;
using System.Windows.Forms;

namespace MultiTranslator
{
    static class Program
    {
        /// <summary>
        /// MultiTranslator.exe "line of text" word [language pair]: shows the input box for the
        /// word and writes the dialog's result and the box's text, such as "OK: sommerhaus".
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.WriteLine("Usage: MultiTranslator.exe \"<line of text>\" <word> [<language pair>]");
                return;
            }

            Translator translator = new Translator(Path.Combine(Application.StartupPath, "words.xml"), Path.Combine(Application.StartupPath, "phrases.xml"), args.Length > 2 ? args[2] : "");
            // Disposed: under Mono a form left to the finalizer crashes the program as it ends.
            using (FormInputBox formInputBox = new FormInputBox())
            {
                formInputBox.SetFormInputBox(translator, "Multi Translator", args[0], args[1], "", "Microsoft Sans Serif", 8);
                DialogResult result = formInputBox.ShowDialog();
                Console.WriteLine(result + ": " + formInputBox.InputString);
            }
        }
    }
}
