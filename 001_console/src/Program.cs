using System;
using System.Threading;
using System.Windows.Forms;

namespace console
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Mono ends the program on an exception a handler lets through (its UserInteractive is
            // false); .NET shows it in this dialog and goes on, or quits on the user's choice.
            Application.ThreadException += delegate(object sender, ThreadExceptionEventArgs e)
            {
                if (new ThreadExceptionDialog(e.Exception).ShowDialog() == DialogResult.Abort)
                    Application.Exit();
            };
            Application.Run(new FormConsole());
        }
    }
}
