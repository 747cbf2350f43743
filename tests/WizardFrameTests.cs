/*
 * Drives the wizard form and the activation dialogs through the Ui helpers: clicking Next, sending
 * keys, and answering modal forms while waiting for a condition. Tests that save tasks first point
 * SCHEDULER_TASKS_DIR and XDG_CONFIG_HOME at a new temporary folder, then check the stored files
 * and scheduler entries once the wizard has closed. Each wizard still open at the end is disposed
 * in a finally block, so a failed assertion leaves no form behind. One test starts a second wizard
 * process while holding the single-instance claim, and the activation tests check that refused
 * input leaves the stored registration number unchanged.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using TaskScheduler.Common;
using tools;
using wizard.Controls;
using wizard.Dialog;
using wizard.Task;
using Xunit;
using static Tests.Ui;

namespace Tests
{
    /// <summary>
    /// The wizard's frame: the walk from the welcome page to a saved task, the single instance and
    /// the activation dialogs. Needs a display (Xvfb).
    /// </summary>
    [Collection("WinForms")]
    public class WizardFrameTests
    {
        /// <summary>
        /// Clicks Next by its control name, then pumps messages so the page change is done before
        /// the caller looks for controls.
        /// </summary>
        static void Click(Form wizard)
        {
            Find<Button>(wizard, "btnNext").PerformClick();
            Application.DoEvents();
        }

        [Fact]
        public void Wizard_WalksFromWelcomeThroughAnEventAndAnActionToASavedTask()
        {
            // Both variables point inside one new folder, so the saved task and the wizard's
            // configuration go where only this test reads them.
            string dir = Path.Combine(Path.GetTempPath(), "frame-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("SCHEDULER_TASKS_DIR", Path.Combine(dir, "scheduler"));
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(dir, "config"));
            string messages;
            // Created before the try so that the finally block can dispose it whichever assertion
            // fails.
            AddTaskWizard wizard = new AddTaskWizard(false);
            try
            {
                wizard.Show();
                Application.DoEvents();
                Click(wizard);                                   // welcome -> event

                exListBox events = Find<exListBox>(wizard, "listEvents");
                // The event page lists exactly one item for each entry of
                // SchedulerEventMap.events.
                Assert.Equal(SchedulerEventMap.events.Length, events.Items.Count);
                // With no event selected, Next keeps the page, shown by finding the very same list
                // control again.
                Click(wizard);                                   // nothing chosen: stays
                Assert.Same(events, Find<exListBox>(wizard, "listEvents"));

                events.SelectById((int)TaskEvent.WakeUp);
                Click(wizard);                                   // event -> action
                // The action page uses the control name listEvents too, so the same Find call now
                // returns the action list.
                exListBox actions = Find<exListBox>(wizard, "listEvents");
                Assert.Equal(SchedulerActionMap.actions.Length, actions.Items.Count);
                actions.SelectById((int)TaskAction.TurnOffMonitor);
                Click(wizard);                                   // action -> finish

                Find<TextBox>(wizard, "textBoxName").Text = "Frame walk";
                // Answer closes any modal form that opens and records its text; the wait ends once
                // the wizard has disposed itself after saving.
                messages = Answer(() => Click(wizard), null, () => wizard.IsDisposed);   // finish
            }
            finally
            {
                if (!wizard.IsDisposed)
                    wizard.Dispose();
            }

            // An empty record means no message box opened while finishing.
            Assert.Equal("", messages);
            Assert.Equal(DialogResult.OK, wizard.DialogResult);
            Assert.True(TaskSettings.TaskExists("Frame walk"));
            // The saved file carries the task name plus .xml and is loaded from the tasks
            // directory to check the trigger and action types.
            TaskSettings saved = TaskSettings.Load(Path.Combine(
                tools.GlobalOptions.Directories.GetTasksDirectory(), "Frame walk.xml"), "Frame walk");
            Assert.IsType<WakeupTrigger>(saved.Trigger);
            Assert.IsType<TurnOffMonitorAction>(saved.Action);
        }

        /// <summary>
        /// The key as the form gets it, with the focus on the control (found through GetFocus).
        /// </summary>
        static void Key(Form wizard, Control focused, Keys key)
        {
            // The focus is set first because the form uses the focused control to decide whether a
            // key belongs to a text box; ProcessDialogKey is not public, so it is called through
            // reflection.
            focused.Focus();
            Application.DoEvents();
            typeof(AddTaskWizard).GetMethod("ProcessDialogKey", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(wizard, new object[] { key });
            Application.DoEvents();
        }

        [Fact]
        public void EnterBackspaceAndEscape_ActAsNextBackAndCancel_ExceptInTextBoxes()
        {
            AddTaskWizard wizard = new AddTaskWizard(false);
            try
            {
                wizard.Show();
                Application.DoEvents();
                Click(wizard);                                   // welcome -> event
                exListBox events = Find<exListBox>(wizard, "listEvents");
                events.SelectById((int)TaskEvent.WakeUp);
                Key(wizard, events, Keys.Return);               // event -> action
                exListBox actions = Find<exListBox>(wizard, "listEvents");
                // A different list instance shows that the page changed.
                Assert.NotSame(events, actions);
                Key(wizard, actions, Keys.Back);                // action -> event
                // Going back shows the event page's earlier list instance again.
                Assert.Same(events, Find<exListBox>(wizard, "listEvents"));
                Key(wizard, events, Keys.Return);
                actions.SelectById((int)TaskAction.TurnOffMonitor);
                Key(wizard, actions, Keys.Return);              // action -> finish

                TextBox name = Find<TextBox>(wizard, "textBoxName");
                // With the focus in the name box, Back stays with the text box and the page does
                // not change.
                Key(wizard, name, Keys.Back);                   // left to the text box
                Assert.Same(name, Find<TextBox>(wizard, "textBoxName"));
                Assert.True(name.Visible);
                // Escape cancels even from the text box; Answer closes any dialog that opens, and
                // the wait ends when the wizard is disposed.
                Answer(() => Key(wizard, name, Keys.Escape), null, () => wizard.IsDisposed);
                Assert.True(wizard.IsDisposed);
            }
            finally
            {
                if (!wizard.IsDisposed)
                    wizard.Dispose();
            }

            // Editing starts on the event page: Back is disabled there, and so is Next when a page
            // says so; the keys then leave the page as it is.
            TaskSettings settings = new TaskSettings();
            settings.Trigger = new WakeupTrigger();
            settings.Action = new TurnOffMonitorAction();
            // Built with settings, Wizard opens an edit on the event page, where Back is disabled.
            using (AddTaskWizard edit = Wizard(settings))
            {
                exListBox events = Find<exListBox>(edit, "listEvents");
                Key(edit, events, Keys.Back);
                Assert.Same(events, Find<exListBox>(edit, "listEvents"));
                // With Next disabled, Return must leave the page as it is.
                edit.EnableNext(false);
                Key(edit, events, Keys.Return);
                Assert.Same(events, Find<exListBox>(edit, "listEvents"));
            }
        }

        [Fact]
        public void Edit_ARenamedTaskIsMadeBeforeTheOldOneIsDeleted()
        {
            string dir = Path.Combine(Path.GetTempPath(), "rename-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("SCHEDULER_TASKS_DIR", Path.Combine(dir, "scheduler"));
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(dir, "config"));
            TaskSettings settings = new TaskSettings();
            settings.TaskName = "Backup";
            settings.Trigger = new WakeupTrigger();
            settings.Action = new TurnOffMonitorAction();
            // The task Backup exists before the edit, so finishing under a new name has an old
            // task to replace.
            TaskSettings.MakeTask(settings, true, false);
            AddTaskWizard wizard = Wizard(settings);
            try
            {
                // Editing starts on the event page, so two clicks reach the finish page.
                Click(wizard);                                   // event -> action
                Click(wizard);                                   // action -> finish
                TextBox name = Find<TextBox>(wizard, "textBoxName");

                // A name the task's file cannot have: the task is not made, the old one stays.
                name.Text = "Backup 1/2";
                // A slash cannot be part of the file name: the message shown contains the part
                // before it, and the old task is still there.
                Assert.Contains("Backup 1", Answer(() => Click(wizard)));
                Assert.True(TaskSettings.TaskExists("Backup"));

                // A dot is part of the name, not the start of an extension.
                name.Text = "Backup 1.2";
                // This time the wizard closes itself, which ends the wait.
                Answer(() => Click(wizard), null, () => wizard.IsDisposed);
            }
            finally
            {
                if (!wizard.IsDisposed)
                    wizard.Dispose();
            }
            // Only the new name is registered, so the old task is gone.
            Assert.Equal(new[] { "Backup 1.2" }, new TaskScheduler.Common.TaskScheduler().RegisteredTasksNames);
            // The file name is the whole task name, dot included, with .xml appended.
            Assert.True(File.Exists(Path.Combine(tools.GlobalOptions.Directories.GetTasksDirectory(), "Backup 1.2.xml")));
        }

        [Fact]
        public void SecondCopyOfTheWizard_HandsOverToTheFirstAndExits()
        {
            // The test holds the claim of the wizard; a real second process must see it, reach the
            // first copy's raise channel (a refused connection is reported on stderr) and exit
            // without showing the activation dialog.
            using (SingleProgramInstance first = new SingleProgramInstance("EA6ADF61-C1BB-44d3-9826-AB45A5CD7413"))
            {
                // The claim must be held here, or the second process would become the first copy
                // itself.
                Assert.True(first.IsSingleInstance);
                // CodeBase: the test runner may load a shadow copy.
                string exe = new Uri(typeof(AddTaskWizard).Assembly.CodeBase).LocalPath;
                // Standard error is redirected so it can be searched for the raise failure; the
                // assembly path is quoted in case it holds spaces.
                Process second = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\"")
                    { UseShellExecute = false, RedirectStandardError = true });
                // A copy still running after 15 seconds is killed before the assertion, so the
                // test leaves no process behind.
                bool exited = second.WaitForExit(15000);
                if (!exited)
                    second.Kill();
                Assert.True(exited, "the second copy did not exit");
                Assert.Equal(0, second.ExitCode);
                Assert.DoesNotContain("could not be raised", second.StandardError.ReadToEnd());
            }
        }

        [Fact]
        public void ActivationDialog_RefusesEmptyOrMalformedNumbers_AndTheLicenceServerRefusesAWellFormedOne()
        {
            // The stored number is read before and compared afterwards to show that a failed
            // activation stores nothing.
            cliLib.CoActivationHelperClass helper = new cliLib.CoActivationHelperClass();
            string stored = helper.RegistrationNumber;
            using (ActivationDialog dialog = new ActivationDialog(helper))
            {
                dialog.Show();
                Application.DoEvents();
                TextBox number = Find<TextBox>(dialog, "textBoxRegNum");
                number.Text = " ";
                // A blank number and a number of only two groups both fail validation.
                Assert.False(dialog.ValidateData());
                number.Text = "ABCDE-12345";
                Assert.False(dialog.ValidateData());

                // Five groups pass validation, so the click goes on to the server request.
                number.Text = "ABCDE-12345-ABCDE-12345-ABCDE";
                Button activate = Find<Button>(dialog, "buttonOk");
                // The wait ends when the button is enabled again; any error box is closed and its
                // text recorded.
                string messages = Answer(() => activate.PerformClick(), null, () => activate.Enabled);

                // The stand-in answers with a SOAP fault: the failure is told, nothing is stored.
                Assert.Contains("An error occurred while product activation", messages);
                Assert.NotEqual(DialogResult.OK, dialog.DialogResult);
                Assert.Equal(stored, helper.RegistrationNumber);
            }
        }

        [Fact]
        public void ManualActivation_RefusesAnEmptyCodeAndACodeThatDoesNotValidate()
        {
            cliLib.CoActivationHelperClass helper = new cliLib.CoActivationHelperClass();
            string stored = helper.RegistrationNumber;
            using (ManualActivationDialog dialog = new ManualActivationDialog(helper))
            {
                dialog.Show();
                Application.DoEvents();
                Find<TextBox>(dialog, "textBoxRegNum").Text = "ABCDE-12345-ABCDE-12345-ABCDE";
                // A number with no activation code fails validation.
                Assert.False(dialog.ValidateData());

                Find<TextBox>(dialog, "textBoxActCode").Text = "0123456789";
                // A code of digits that does not validate brings up an error message and no OK
                // result.
                string messages = Answer(() => Find<Button>(dialog, "buttonOk").PerformClick());
                Assert.Contains("Incorrect registration information", messages);
                Assert.NotEqual(DialogResult.OK, dialog.DialogResult);
                Assert.Equal(stored, helper.RegistrationNumber);
            }
        }
    }
}
