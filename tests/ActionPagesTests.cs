/*
 * Tests that each action is chosen, checked and stored through a new wizard. Open selects the
 * wake-up event and the action by id on the list pages, which puts the wizard on the action's own
 * page. NextAction clears the task's action before ForceNext and reads it back afterwards. A null
 * result therefore shows that the page refused its input, rather than an earlier action still
 * being stored. There is also one edit-mode test, and one test that drives the synchronize options
 * dialog on its own.
 */
using System;
using System.IO;
using System.Windows.Forms;
using TaskScheduler.Common;
using wizard.Dialog;
using wizard.Task;
using Xunit;
using static Tests.Ui;

namespace Tests
{
    /// <summary>
    /// Each action through the wizard as it joins the pages: AddTaskWizard, the action page, the
    /// action's own page, and the action it leaves in the task settings.
    /// </summary>
    public class ActionPagesTests
    {
        /// <summary>
        /// A new wizard with the wake-up event (it has no page of its own) and the action chosen,
        /// on the action's page.
        /// </summary>
        static AddTaskWizard Open(TaskAction action)
        {
            AddTaskWizard wiz = Wizard();
            // SelectedId takes the enum value cast to int, for the event here and for the action
            // below.
            FindType<ListPageControl>(wiz).SelectedId = (int)TaskEvent.WakeUp;
            Next(wiz);
            FindType<ListPageControl>(wiz).SelectedId = (int)action;
            Next(wiz);
            return wiz;
        }

        static TaskScheduler.Common.Action NextAction(AddTaskWizard wiz)
        {
            // Without this reset, an action stored by an earlier accepted Next would hide a later
            // refusal.
            wiz.GetTaskSettings().Action = null;
            wiz.ForceNext();
            return wiz.GetTaskSettings().Action;
        }

        [Fact]
        public void ShowMessageNeedsTextAndAnExistingSound()
        {
            using (AddTaskWizard wiz = Open(TaskAction.ShowMessage))
            {
                MsgShowPageControl page = FindType<MsgShowPageControl>(wiz);
                Assert.Null(NextAction(wiz));     // no message text
                page.MessageText = "Time to go";
                // The sound file is under the temp folder but does not exist, so the page refuses
                // it even though the message text is now set.
                page.SoundFile = Path.Combine(Path.GetTempPath(), "no-such-sound.wav");
                Assert.Null(NextAction(wiz));
                // An empty sound file is accepted and stored as "", with no file check.
                page.SoundFile = "";
                MsgShowAction action = (MsgShowAction)NextAction(wiz);
                Assert.Equal("Time to go", action.MessageText);
                Assert.Equal("", action.SoundFile);
            }
        }

        [Fact]
        public void PlaySoundNeedsAnExistingFile()
        {
            // GetTempFileName creates an empty file, so this path exists; the same path with
            // ".missing" added does not.
            string wav = Path.GetTempFileName();
            using (AddTaskWizard wiz = Open(TaskAction.PlaySound))
            {
                PlaySoundPageControl page = FindType<PlaySoundPageControl>(wiz);
                page.SoundFileName = wav + ".missing";
                Assert.Null(NextAction(wiz));
                page.SoundFileName = wav;
                page.UseExternalPlayer = true;
                PlaySoundAction action = (PlaySoundAction)NextAction(wiz);
                Assert.Equal(wav, action.FileName);
                Assert.True(action.UseExternalPlayer);
            }
            File.Delete(wav);
        }

        [Fact]
        public void KillProcessByWindowTitleOrFromTheProcessList()
        {
            using (AddTaskWizard wiz = Open(TaskAction.KillProcess))
            {
                KillProcessPageControl page = FindType<KillProcessPageControl>(wiz);
                Assert.Null(NextAction(wiz));     // no window title
                // The title holds a "*" wildcard, and WildcardsUse is stored next to it.
                page.WindowTitle = "Untitled - *";
                page.WildcardsUse = true;
                KillProcessAction byTitle = (KillProcessAction)NextAction(wiz);
                Assert.True(byTitle.KillByWindowTitle);
                Assert.Equal("Untitled - *", byTitle.WindowTitle);
                Assert.True(byTitle.WildcardsUse);
            }
            using (AddTaskWizard wiz = Open(TaskAction.KillProcess))
            {
                // Switching to choosing by process, with no process selected, must be refused.
                Find<RadioButton>(wiz, "radioButtonByProcess").Checked = true;
                Assert.Null(NextAction(wiz));     // no process

                // The running processes come in the background; picking one gives its id.
                ProcessesListView list = Find<ProcessesListView>(wiz, "listViewProcesses");
                Assert.True(Until(() => list.Items.Count > 0));
                list.Items[0].Selected = true;
                Application.DoEvents();
                KillProcessAction byId = (KillProcessAction)NextAction(wiz);
                Assert.False(byId.KillByWindowTitle);
                // The second column of the list holds the process id, and that id is the one
                // stored.
                Assert.Equal(int.Parse(list.Items[0].SubItems[1].Text), byId.ProcessId);
            }
        }

        [Fact]
        public void TurnOffComputerAndMonitor()
        {
            using (AddTaskWizard wiz = Open(TaskAction.TurnOffComputer))
            {
                Find<RadioButton>(wiz, "radioButtonReboot").Checked = true;
                TurnOffAction action = (TurnOffAction)NextAction(wiz);
                Assert.Equal(TurnOffAction.TurnOffType.Restart, action.ActionType);
                // ShowConfirmation was never set in this test and still comes back true.
                Assert.True(action.ShowConfirmation);
            }
            // No settings: the action page sets the action and goes on to the finish page.
            using (AddTaskWizard wiz = Open(TaskAction.TurnOffMonitor))
            {
                // Right after Open the action is already set and the finish page is showing.
                Assert.IsType<TurnOffMonitorAction>(wiz.GetTaskSettings().Action);
                Assert.NotNull(FindType<FinishPanel>(wiz));
            }
        }

        [Fact]
        public void EditModeShowsTheTasksAction()
        {
            TaskSettings settings = new TaskSettings();
            settings.TaskName = "kill";
            settings.Trigger = new WakeupTrigger();
            KillProcessAction kill = new KillProcessAction();
            kill.KillByWindowTitle = false;
            // Process id 4242 with KillByWindowTitle false must come back on the page exactly as
            // given.
            kill.ProcessId = 4242;
            settings.Action = kill;
            using (AddTaskWizard wiz = Wizard(settings))
            {
                // In edit mode the wizard opens on the event page with the task's trigger chosen,
                // so two Next calls reach the action's page.
                Next(wiz);      // event page, the task's event is chosen
                Next(wiz);      // action page, the task's action is chosen
                KillProcessPageControl page = FindType<KillProcessPageControl>(wiz);
                Assert.False(page.KillByWindowTitle);
                Assert.Equal(4242, page.ProcessId);
            }
        }

        [Fact]
        public void SynchronizeTwoDifferentFolders()
        {
            using (AddTaskWizard wiz = Open(TaskAction.FileSync))
            {
                SynchronizePageControl page = FindType<SynchronizePageControl>(wiz);
                page.FirstFolder = @"C:\Data\";
                // The page treats the two paths as the same folder, although they differ in letter
                // case and in the trailing backslash, and refuses them.
                page.SecondFolder = @"c:\data";
                Assert.Null(NextAction(wiz));     // the same folder twice
                page.SecondFolder = @"D:\Backup";
                page.SyncDirection = FileSyncAction.Direction.SyncBoth;
                FileSyncAction action = (FileSyncAction)NextAction(wiz);
                // The accepted folder is stored as typed, trailing backslash included. With no
                // options given, BackupsNumber comes out as 3.
                Assert.Equal(@"C:\Data\", action.FirstFolder);
                Assert.Equal(@"D:\Backup", action.SecondFolder);
                Assert.Equal(FileSyncAction.Direction.SyncBoth, action.SyncDirection);
                Assert.Equal(3, action.Options.BackupsNumber);
            }
        }

        [Fact]
        public void SynchronizeSubfoldersMustBeRelative()
        {
            string first = Path.GetTempPath();
            // The second folder is a "copy" folder inside the temp folder, since GetTempPath ends
            // with a separator.
            using (SynchronizeAdvancedForm form = new SynchronizeAdvancedForm(first, first + "copy"))
            {
                FileSyncOptions options = new FileSyncOptions();
                options.BackupsNumber = 2;
                options.Subfolders = "";
                form.Options = options;
                form.Show();
                Application.DoEvents();
                Find<RadioButton>(form, "radioButtonSelected").Checked = true;
                Button ok = Find<Button>(form, "buttonOk");
                TextBox subfolders = Find<TextBox>(form, "textBoxSubfolders");
                // A refused OK leaves DialogResult at None, so the form stays open. That is the
                // case with no subfolders while "selected subfolders" is on.
                ok.PerformClick();      // no subfolders
                Assert.Equal(DialogResult.None, form.DialogResult);
                // A rooted path in the ';'-separated list is refused. Plain relative names such as
                // "docs;music" are accepted and stored as typed.
                subfolders.Text = "docs;" + Path.Combine(first, "music");
                ok.PerformClick();      // a rooted path
                Assert.Equal(DialogResult.None, form.DialogResult);
                subfolders.Text = "docs;music";
                ok.PerformClick();
                Assert.Equal(DialogResult.OK, form.DialogResult);
                Assert.Equal("docs;music", form.Options.Subfolders);
                // BackupsNumber is not on the form's checked path and keeps the 2 that the options
                // brought in.
                Assert.Equal(2, form.Options.BackupsNumber);
            }
        }
    }
}
