using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using TaskScheduler.Common;
using wizard;
using wizard.Dialog;
using wizard.Task;
using Xunit;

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
            TaskSettings settings = new TaskSettings();
            settings.TaskName = "action pages test";
            settings.Trigger = new IdleTrigger();
            settings.Action = action;
            AddTaskWizard wiz = new AddTaskWizard(settings, false);
            wiz.Show();
            Application.DoEvents();
            wiz.ForceNext();    // event page -> action page
            Application.DoEvents();
            wiz.ForceNext();    // action page -> the action's page
            Application.DoEvents();
            return wiz;
        }

        static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// Next, and whether the wizard left the page of this control.
        /// </summary>
        static bool Next(AddTaskWizard wiz, Control onPage)
        {
            wiz.ForceNext();
            Application.DoEvents();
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

                path.Text = "  ";
                Assert.False(Next(wiz, path));
                path.Text = "/no/such/program";
                Assert.False(Next(wiz, path));
                Assert.Equal("/bin/sh", ((StartAppAction)wiz.GetTaskSettings().Action).FileName);

                path.Text = "/bin/echo";
                Assert.True(Next(wiz, path));
                StartAppAction action = (StartAppAction)wiz.GetTaskSettings().Action;
                Assert.Equal("/bin/echo", action.FileName);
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
            string programs = StringExpander.Expand("%Programs%");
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
                for (int i = 0; i < 200 && list.Items.Count == 0; i++)
                {
                    Thread.Sleep(20);
                    Application.DoEvents();
                }
                ListViewItem item = list.FindItemWithText(title);
                Assert.NotNull(item);
                item.Selected = true;
                Application.DoEvents();
                Assert.Equal(shortcut, Find<TextBox>(wiz, "textBoxPath").Text);
            }
            finally
            {
                if (wiz != null)
                    wiz.Close();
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
                to.Text = "not an address";
                Assert.False(Next(wiz, to));
                to.Text = "boss@example.com; to@localhost";
                Assert.True(Next(wiz, to));

                TextBox port = Find<TextBox>(wiz, "textBoxPort");
                Assert.Equal("127.0.0.1", Find<TextBox>(wiz, "textBoxServer").Text);
                port.Text = "70000";
                Assert.False(Next(wiz, port));
                Find<TextBox>(wiz, "textBoxSender").Text = "me@";
                port.Text = "2526";
                Assert.False(Next(wiz, port));
                Find<TextBox>(wiz, "textBoxSender").Text = "me@localhost";
                Assert.True(Next(wiz, port));

                SendMailAction action = (SendMailAction)wiz.GetTaskSettings().Action;
                Assert.Equal("boss@example.com; to@localhost", action.AddressTo);
                Assert.Equal("Report", action.Subject);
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
                Assert.False(Next(wiz, computers));
                computers.Text = "pc3";
                text.Text = "  ";
                Assert.False(Next(wiz, computers));
                text.Text = "Backup ends";
                Assert.True(Next(wiz, computers));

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
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>
        /// Sends the test message of a Send e-mail action through the given port and returns the
        /// text of the dialog that reports it (closed at once).
        /// </summary>
        static string SendTestMessage(int port)
        {
            SendMailAction action = new SendMailAction { AddressTo = "to@localhost", Subject = "Test subject",
                MessageText = "Test body", AttachedFiles = new ArrayList(),
                Advanced = new MailSettings { ServerAddress = "127.0.0.1", ServerPort = port, SenderAddress = "me@localhost" } };
            string shown = null;
            using (Form owner = new Form())
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer())
            {
                owner.Show();
                timer.Interval = 100;
                timer.Tick += delegate
                {
                    foreach (Form f in Application.OpenForms)
                    {
                        if (f == owner)
                            continue;
                        shown = f.GetType().Name + ": " + f.Text;
                        foreach (Control c in f.Controls)
                            shown += " " + c.Text;
                        f.Close();
                        timer.Stop();
                        return;
                    }
                };
                timer.Start();
                SendMailPageControl.CheckMailSent(owner, action);
            }
            return shown;
        }

        [Fact]
        public void TestMessage_ReachesALocalSmtpServer()
        {
            int port = FreePort();
            ProcessStartInfo psi = new ProcessStartInfo("python3", "-u -m smtpd -n -c DebuggingServer 127.0.0.1:" + port);
            psi.UseShellExecute = false;
            psi.RedirectStandardOutput = true;
            psi.RedirectStandardError = true;
            Process smtpd = Process.Start(psi);
            try
            {
                for (int i = 0; i < 100; i++)
                {
                    try { new TcpClient("127.0.0.1", port).Close(); break; }
                    catch (SocketException) { Thread.Sleep(50); }
                }
                string shown = SendTestMessage(port);
                Assert.Contains("Test message sent", shown);
                smtpd.Kill();
                string received = smtpd.StandardOutput.ReadToEnd();
                Assert.Contains("Subject: Test subject", received);
                Assert.Contains("To: to@localhost", received);
            }
            finally
            {
                if (!smtpd.HasExited)
                    smtpd.Kill();
            }
        }

        [Fact]
        public void TestMessage_ToAServerThatRefuses_ShowsTheReportWithTheLog()
        {
            string shown = SendTestMessage(FreePort());
            Assert.StartsWith("EmailSentReport:", shown);
            Assert.Contains("could not be sent", shown);
            Assert.Contains("refused", shown);
        }
    }
}
