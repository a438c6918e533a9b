using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace MultiTranslator.Tests
{
    /// <summary>
    /// Shows a form modally and answers it and the dialogs it opens: each step runs, in order, on
    /// the next form that comes up. A failing step, or a form still open after 20 s, closes every
    /// open form, so no dialog is left open, and the failure is thrown once ShowDialog returns.
    /// </summary>
    internal static class Dialogs
    {
        public static DialogResult ShowDialog(Form form, params Action<Form>[] steps)
        {
            Queue<Action<Form>> queue = new Queue<Action<Form>>(steps);
            Exception failure = null;
            Form answered = null;
            DateTime deadline = DateTime.Now.AddSeconds(20);
            Action<Exception> fail = exception =>
            {
                failure = failure ?? exception;
                queue.Clear();
                for (int i = Application.OpenForms.Count - 1; i >= 0; i--)
                {
                    Application.OpenForms[i].DialogResult = DialogResult.Abort;
                }
            };
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                Form top = null;
                foreach (Form open in Application.OpenForms)
                {
                    top = open.Visible ? open : top;
                }
                if (DateTime.Now > deadline)
                {
                    fail(new TimeoutException("Still open after 20 s, with " + queue.Count + " steps to go"));
                }
                else if (queue.Count > 0 && top != null && top != answered)
                {
                    // Posted, not run here: a dialog that the step opens must not hold up the next tick.
                    answered = top;
                    Action<Form> step = queue.Dequeue();
                    top.BeginInvoke((MethodInvoker)(() =>
                    {
                        try
                        {
                            step(top);
                        }
                        catch (Exception exception)
                        {
                            fail(exception);
                        }
                    }));
                }
            };
            timer.Start();
            // As in the program's own message loop, work that a BackgroundWorker hands back comes
            // to this thread, not to the test runner's context.
            SynchronizationContext testContext = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            DialogResult result;
            try
            {
                result = form.ShowDialog();
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(testContext);
                timer.Dispose();
            }
            if (failure != null)
            {
                throw new Exception("A dialog step failed", failure);
            }
            return result;
        }

        /// <summary>
        /// The text of a message box as Mono's MessageBoxForm holds it.
        /// </summary>
        public static string MessageText(Form messageBox)
        {
            return (string)messageBox.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(messageBox);
        }

        public static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }
    }
}
