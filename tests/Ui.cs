using System;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using wizard.Dialog;

namespace Tests
{
    /// <summary>
    /// What the tests do to the forms as a user would: find controls, open the wizard, go on, wait
    /// and answer dialogs.
    /// </summary>
    static class Ui
    {
        public static T Find<T>(Control root, string name) where T : Control
        {
            return (T)root.Controls.Find(name, true)[0];
        }

        public static T FindType<T>(Control root) where T : Control
        {
            foreach (Control c in root.Controls)
            {
                T found = c as T ?? FindType<T>(c);
                if (found != null)
                    return found;
            }
            return null;
        }

        /// <summary>
        /// The wizard, shown: a new one past the welcome page, or one editing the settings on the
        /// event page.
        /// </summary>
        public static AddTaskWizard Wizard(wizard.Task.TaskSettings settings = null)
        {
            AddTaskWizard wiz = settings == null ? new AddTaskWizard(false) : new AddTaskWizard(settings, false);
            wiz.Show();
            Application.DoEvents();
            if (settings == null)
                Next(wiz);
            return wiz;
        }

        public static void Next(AddTaskWizard wiz)
        {
            wiz.ForceNext();
            Application.DoEvents();
        }

        /// <summary>
        /// Runs the UI until done() or the timeout; tells whether done() came.
        /// </summary>
        public static bool Until(Func<bool> done, int timeoutMs = 20000)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!done() && watch.ElapsedMilliseconds < timeoutMs)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return done();
        }

        /// <summary>
        /// Does act, then runs the UI until done(); each modal form that opens meanwhile (also
        /// inside act) is answered from a timer of the UI thread, by answer or else by closing it.
        /// Returns the forms' kinds and texts.
        /// </summary>
        public static string Answer(System.Action act, Action<Form> answer = null, Func<bool> done = null, int timeoutMs = 20000)
        {
            string texts = "";
            Form last = null;
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                timer.Tick += delegate
                {
                    foreach (Form f in Application.OpenForms)
                    {
                        if (f == last || !f.Modal || !f.Visible)
                            continue;
                        last = f;
                        FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                        texts += f.GetType().Name + ": " + f.Text + " " + (text != null ? text.GetValue(f) : "");
                        foreach (Control c in f.Controls)
                            texts += " " + c.Text;
                        texts += "\n";
                        (answer ?? (form => form.Close()))(f);
                        break;
                    }
                };
                timer.Start();
                act();
                Until(done ?? (() => true), timeoutMs);
            }
            return texts;
        }

        public static Action<Form> Reply(DialogResult result)
        {
            return form => form.DialogResult = result;
        }
    }
}
