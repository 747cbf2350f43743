/*
 * Tests the wizard pages for starting a program, sending e-mail and sending a network message, and
 * the e-mail test message. Each page test opens an edit-mode wizard for a task with an idle
 * trigger and the action under test, and OpenActionPage moves it on to the action's page. Left
 * then presses Next and reports whether the page's control has left the wizard form. Bad input
 * must keep the wizard on the page and leave the task's action as it was; good input must move on
 * and write the fields into GetTaskSettings().Action. The test-message tests send to a port taken
 * from FreePort: once with a python3 SMTP debugging server listening on it, and once with nothing
 * listening.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using TaskScheduler.Common;
using wizard;
using wizard.Dialog;
using wizard.Task;
using Xunit;
using static Tests.Ui;

namespace Tests
{
    /// <summary>
    /// The Start application, Send e-mail and Send network message pages, reached through the
    /// wizard (event page, action page, the action's page), and the e-mail test message.
    /// </summary>
    public class ActionPagesMailAppTests
    {
        /// <summary>
        /// An edit-mode wizard for a task with this action, moved on to the action's own page.
        /// </summary>
        static AddTaskWizard OpenActionPage(TaskScheduler.Common.Action action)
        {
            // A fresh TaskSettings with a name, a trigger and the action is what Wizard is given
            // to open in edit mode, so the action's page starts filled from this action.
            TaskSettings settings = new TaskSettings();
            settings.TaskName = "action pages test";
            settings.Trigger = new IdleTrigger();
            settings.Action = action;
            AddTaskWizard wiz = Wizard(settings);
            Next(wiz);      // event page -> action page
            Next(wiz);      // action page -> the action's page
            return wiz;
        }

        /// <summary>
        /// Next, and whether the wizard left the page of this control.
        /// </summary>
        static bool Left(AddTaskWizard wiz, Control onPage)
        {
            Next(wiz);
            // The page counts as left once its control no longer sits on the wizard form, so
            // FindForm returns another form or null.
            return onPage.FindForm() != wiz;
        }

        [Fact]
        public void StartApp_ShowsTheTasksProgram_RefusesNoOrMissingProgram_SetsTheAction()
        {
            AddTaskWizard wiz = OpenActionPage(new StartAppAction { FileName = "/bin/sh", Arguments = "-c true" });
            try
            {
                TextBox path = Find<TextBox>(wiz, "textBoxPath");
                Assert.Equal("/bin/sh", path.Text);
                Assert.Equal("-c true", Find<TextBox>(wiz, "textBoxArguments").Text);

                // A path of only spaces and a path to a file that does not exist must both keep
                // the wizard on this page.
                path.Text = "  ";
                Assert.False(Left(wiz, path));
                path.Text = "/no/such/program";
                Assert.False(Left(wiz, path));
                // The refused Next calls wrote nothing back, so the task still holds the program
                // it was opened with.
                Assert.Equal("/bin/sh", ((StartAppAction)wiz.GetTaskSettings().Action).FileName);

                path.Text = "/bin/echo";
                Assert.True(Left(wiz, path));
                StartAppAction action = (StartAppAction)wiz.GetTaskSettings().Action;
                Assert.Equal("/bin/echo", action.FileName);
                // The arguments box was not touched, so the action keeps the original "-c true"
                // next to the new program.
                Assert.Equal("-c true", action.Arguments);
            }
            finally
            {
                wiz.Close();
            }
        }

        [Fact]
        public void StartApp_ListsTheStartMenuShortcuts_AndPickingOneFillsThePath()
        {
            // The shortcut is created under the folder that %Programs% expands to, which is where
            // this test expects the list to find it.
            string programs = StringExpander.Expand("%Programs%");
            // A GUID in the title keeps the name unique, so FindItemWithText cannot match a
            // shortcut that already exists.
            string title = "Test " + Guid.NewGuid().ToString("N");
            string folder = Path.Combine(programs, title);
            Directory.CreateDirectory(folder);
            string shortcut = Path.Combine(folder, title + ".desktop");
            File.WriteAllText(shortcut, "[Desktop Entry]\nExec=/bin/true\n");
            AddTaskWizard wiz = null;
            try
            {
                wiz = OpenActionPage(new StartAppAction { FileName = "/bin/sh" });
                ApplicaionListControl list = (ApplicaionListControl)Find<Panel>(wiz, "panelList").Controls[0];
                // The list is filled after the page opens, so the test waits until it has at least
                // one item before searching it.
                Until(() => list.Items.Count > 0);
                ListViewItem item = list.FindItemWithText(title);
                Assert.NotNull(item);
                item.Selected = true;
                // DoEvents lets the selection be handled before the path box is read. The box then
                // holds the .desktop file itself, not its Exec line.
                Application.DoEvents();
                Assert.Equal(shortcut, Find<TextBox>(wiz, "textBoxPath").Text);
            }
            finally
            {
                if (wiz != null)
                    wiz.Close();
                // The test folder and its shortcut are removed even when an assertion failed, so
                // that no stray entry stays in the menu folder.
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void SendMail_RefusesBadAddressesAndPort_ThenSettingsPageBuildsTheAction()
        {
            MailSettings server = new MailSettings { ServerAddress = "127.0.0.1", ServerPort = 2525, SenderAddress = "me@localhost" };
            AddTaskWizard wiz = OpenActionPage(new SendMailAction { AddressTo = "to@localhost", Subject = "Report",
                MessageText = "Done", AttachedFiles = new ArrayList(), Advanced = server });
            try
            {
                TextBox to = Find<TextBox>(wiz, "textBoxAddress");
                Assert.Equal("to@localhost", to.Text);
                // A text without the form of an address keeps the wizard on the address page.
                to.Text = "not an address";
                Assert.False(Left(wiz, to));
                // Two recipients separated by "; " are accepted. AddressTo keeps them exactly as
                // typed, while the attached-files text is split into a list of two paths.
                to.Text = "boss@example.com; to@localhost";
                TextBox attached = Find<TextBox>(wiz, "textBoxAttached");
                attached.Text = "/etc/hostname; /etc/passwd";
                Assert.True(Left(wiz, to));

                TextBox port = Find<TextBox>(wiz, "textBoxPort");
                Assert.Equal("127.0.0.1", Find<TextBox>(wiz, "textBoxServer").Text);
                // 70000 is above 65535, the highest TCP port, so the settings page refuses it.
                port.Text = "70000";
                Assert.False(Left(wiz, port));
                // With a valid port, a sender of "me@" still keeps the wizard on the page, so the
                // sender address is checked on this page as well.
                Find<TextBox>(wiz, "textBoxSender").Text = "me@";
                port.Text = "2526";
                Assert.False(Left(wiz, port));
                Find<TextBox>(wiz, "textBoxSender").Text = "me@localhost";
                Assert.True(Left(wiz, port));

                SendMailAction action = (SendMailAction)wiz.GetTaskSettings().Action;
                Assert.Equal("boss@example.com; to@localhost", action.AddressTo);
                Assert.Equal("Report", action.Subject);
                Assert.Equal(new ArrayList { "/etc/hostname", "/etc/passwd" }, action.AttachedFiles);
                Assert.Equal(2526, action.Advanced.ServerPort);
                Assert.Equal("me@localhost", action.Advanced.SenderAddress);
            }
            finally
            {
                wiz.Close();
            }
        }

        [Fact]
        public void NetMessage_RefusesNoComputersOrNoText_SetsTheAction()
        {
            AddTaskWizard wiz = OpenActionPage(new NetMessageAction { Computers = "pc1; pc2", MessageText = "Backup starts" });
            try
            {
                TextBox computers = Find<TextBox>(wiz, "textBoxComputers");
                TextBox text = Find<TextBox>(wiz, "textBoxMessage");
                Assert.Equal("pc1; pc2", computers.Text);
                Assert.Equal("Backup starts", text.Text);

                computers.Text = " ; ";
                Assert.False(Left(wiz, computers));
                computers.Text = "pc3";
                text.Text = "  ";
                Assert.False(Left(wiz, computers));
                text.Text = "Backup ends";
                Assert.True(Left(wiz, computers));

                NetMessageAction action = (NetMessageAction)wiz.GetTaskSettings().Action;
                Assert.Equal("pc3", action.Computers);
                Assert.Equal("Backup ends", action.MessageText);
            }
            finally
            {
                wiz.Close();
            }
        }

        static int FreePort()
        {
            // Binding to port 0 lets the system choose a free port. The listener is stopped at
            // once so that the port is open for the SMTP server, or left unused for the refusal
            // test.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>
        /// Sends the test message of a Send e-mail action through the given port and returns the
        /// texts of the dialogs that report it (closed at once).
        /// </summary>
        static string SendTestMessage(int port)
        {
            SendMailAction action = new SendMailAction { AddressTo = "to@localhost", Subject = "Test subject",
                MessageText = "Test body", AttachedFiles = new ArrayList(),
                Advanced = new MailSettings { ServerAddress = "127.0.0.1", ServerPort = port, SenderAddress = "me@localhost" } };
            using (Form owner = new Form())
            {
                owner.Show();
                // The owner form is shown before CheckMailSent is called with it, and the texts
                // come back from Answer.
                return Answer(() => SendMailPageControl.CheckMailSent(owner, action));
            }
        }

        [Fact]
        public void TestMessage_ReachesALocalSmtpServer()
        {
            int port = FreePort();
            // Python's smtpd module with "-c DebuggingServer" prints each message it receives to
            // standard output. "-n" skips its setuid step, and "-u" turns off output buffering, so
            // the message reaches the redirected stream.
            ProcessStartInfo psi = new ProcessStartInfo("python3", "-u -m smtpd -n -c DebuggingServer 127.0.0.1:" + port);
            psi.UseShellExecute = false;
            psi.RedirectStandardOutput = true;
            psi.RedirectStandardError = true;
            Process smtpd = Process.Start(psi);
            try
            {
                // Sending begins only after a TCP connection to the port succeeds, with 5000
                // passed to Until as its limit.
                Until(() =>
                {
                    try { new TcpClient("127.0.0.1", port).Close(); return true; }
                    catch (SocketException) { return false; }
                }, 5000);
                string shown = SendTestMessage(port);
                Assert.Contains("Test message sent", shown);
                // ReadToEnd returns only when the output stream ends, and the server never stops
                // on its own, so it is killed first.
                smtpd.Kill();
                string received = smtpd.StandardOutput.ReadToEnd();
                Assert.Contains("Subject: Test subject", received);
                Assert.Contains("To: to@localhost", received);
            }
            finally
            {
                // An assertion failing before the kill above would otherwise leave the server
                // running.
                if (!smtpd.HasExited)
                    smtpd.Kill();
            }
        }

        [Fact]
        public void TestMessage_ToAServerThatRefuses_ShowsTheReportWithTheLog()
        {
            // Nothing listens on a port freed by FreePort, so the connection is refused. The
            // report is expected to name that refusal in its log.
            string shown = SendTestMessage(FreePort());
            Assert.StartsWith("EmailSentReport:", shown);
            Assert.Contains("could not be sent", shown);
            Assert.Contains("refused", shown);
        }
    }
}
