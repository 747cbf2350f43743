/*
 * Drives FormConsole through its non-public click and key handlers, called by reflection, against
 * tasks saved into a temporary folder that belongs to one test instance. The constructor points
 * SCHEDULER_TASKS_DIR and SCHEDULER_STATS_DIR at that folder before a test builds any Scheduler or
 * form. Dispose clears both variables and deletes the folder, so each test starts with no tasks.
 * AddTask saves plain scheduler tasks and MakeFriendlyTask builds one through
 * TaskSettings.MakeTask. The tests then open a form, read its listViewTasks rows, and compare them
 * with what a fresh Scheduler reads back. The xUnit collection attribute runs these tests one at a
 * time with any others in the same collection, which matters because the variables are
 * process-wide.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using console;
using TaskScheduler.Common;
using wizard.Dialog;
using wizard.Task;
using Xunit;
using static Tests.Ui;
using Scheduler = TaskScheduler.Common.TaskScheduler;

namespace Tests
{
    /// <summary>
    /// The console's task list and commands, reached the way a click reaches them, on tasks kept
    /// by the Task Scheduler stand-in in a temporary SCHEDULER_TASKS_DIR.
    /// </summary>
    [Collection("TaskStore")]
    public class ConsoleTests : IDisposable
    {
        /// <summary>
        /// The GUID in "N" form has 32 hex digits and no dashes. xUnit builds a new instance for
        /// each test, so each test gets its own folder.
        /// </summary>
        readonly string store = Path.Combine(Path.GetTempPath(), "console-" + Guid.NewGuid().ToString("N"));

        public ConsoleTests()
        {
            // This runs before the test body, so every Scheduler and FormConsole the test creates
            // sees this folder.
            Environment.SetEnvironmentVariable("SCHEDULER_TASKS_DIR", store);
            // The stats folder sits inside the store, so the recursive delete in Dispose removes
            // it as well.
            Environment.SetEnvironmentVariable("SCHEDULER_STATS_DIR", Path.Combine(store, "stats"));
        }

        public void Dispose()
        {
            // Setting a variable to null removes it from the process environment, so no later test
            // inherits this folder.
            Environment.SetEnvironmentVariable("SCHEDULER_TASKS_DIR", null);
            Environment.SetEnvironmentVariable("SCHEDULER_STATS_DIR", null);
            // The folder exists only if something was saved into it, and Directory.Delete throws
            // on a missing path.
            if (Directory.Exists(store))
                Directory.Delete(store, true);
        }

        /// <summary>
        /// Saves a scheduler task with the given trigger, a shell command that exits at once with
        /// success, and the description "about " plus the name, which the list and details checks
        /// read back.
        /// </summary>
        static void AddTask(string name, Trigger trigger)
        {
            Task task = new Scheduler().CreateTask(name);
            task.Trigger = trigger;
            task.Action = new StartAppAction { FileName = "/bin/sh", Arguments = "-c true" };
            task.Description = "about " + name;
            task.Save();
        }

        /// <summary>
        /// A task as the wizard makes it: its definition file, and a scheduler task that runs the
        /// launcher (the install folder comes from the HKLM key run.sh writes).
        /// </summary>
        static TaskSettings MakeFriendlyTask(string name)
        {
            // The daily trigger begins a day ahead, so its next run lies in the future.
            TaskSettings settings = new TaskSettings();
            settings.TaskName = name;
            settings.Description = "made by the wizard";
            settings.Trigger = new DailyTrigger { BeginDate = DateTime.Now.AddDays(1), Recurrence = 1 };
            settings.Action = new StartAppAction { FileName = "/bin/true", Arguments = "" };
            // The task's definition file ends up at DefinitionFile(name): the friendly-task test
            // checks that path on the list entry, and the callers delete that file in finally
            // blocks because Dispose only removes the temporary store.
            TaskSettings.MakeTask(settings, true, false);
            return settings;
        }

        static string DefinitionFile(string name)
        {
            // For example, "friendly" gives friendly.xml inside the directory GetTasksDirectory
            // returns.
            return Path.Combine(tools.GlobalOptions.Directories.GetTasksDirectory(), name + ".xml");
        }

        static object Call(object target, string method, params object[] args)
        {
            // GetMethod returns null for an unknown name, which makes Invoke throw
            // NullReferenceException. An exception thrown inside the handler comes back wrapped in
            // TargetInvocationException.
            return target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(target, args);
        }

        static ListViewItem Item(ListView list, string name)
        {
            // The scan matches on Text, the first column, and returns the first match.
            foreach (ListViewItem item in list.Items)
                if (item.Text == name)
                    return item;
            // Null when no row has the name, so a member access on the result then throws.
            return null;
        }

        [Fact]
        public void TaskList_ShowsTheTasks_AndDisableEnableRunSortActOnThem()
        {
            // Three cases: a daily task that will still run, a one-time task already in the past,
            // and an idle task that is not time-based.
            AddTask("alpha", new DailyTrigger { BeginDate = DateTime.Now.AddDays(1), Recurrence = 1 });
            AddTask("beta", new OnceTrigger { StartDate = DateTime.Now.AddDays(-1) });
            AddTask("gamma", new IdleTrigger());

            using (FormConsole form = new FormConsole())
            {
                form.Show();
                // Processes the messages that Show queued, so the list is filled before it is
                // read.
                Application.DoEvents();
                ListView list = Find<ListView>(form, "listViewTasks");
                // Three rows, one per AddTask call, because the store started empty.
                Assert.Equal(3, list.Items.Count);

                // A one-time task in the past will never run: struck out, "Never", with a tip; a
                // task that is not time-based is not.
                ListViewItem beta = Item(list, "beta");
                // The third column holds the next-run text. For a disabled task it reads
                // "Disabled", as checked below.
                Assert.Equal("Never", beta.SubItems[2].Text);
                Assert.True(beta.Font.Strikeout);
                Assert.NotEqual("", beta.ToolTipText);
                Assert.False(Item(list, "alpha").Font.Strikeout);
                Assert.False(Item(list, "gamma").Font.Strikeout);
                // The second column shows the task's description.
                Assert.Equal("about alpha", Item(list, "alpha").SubItems[1].Text);

                form.SelectTask("alpha");
                // Both handlers act on the task selected through SelectTask and ignore their
                // sender and arguments.
                Call(form, "itemDisable_Click", null, EventArgs.Empty);
                // A new Scheduler reads the saved task, which shows the change reached the store
                // and not only the row.
                Assert.False(new Scheduler().ReadTask("alpha").Enabled);
                Assert.Equal("Disabled", Item(list, "alpha").SubItems[2].Text);
                Call(form, "itemEnable_Click", null, EventArgs.Empty);
                // The read back after enabling checks that the flag is stored in both directions.
                Assert.True(new Scheduler().ReadTask("alpha").Enabled);

                Call(form, "itemRun_Click", null, EventArgs.Empty);
                // The run finishes outside the click, so the condition is polled. A year after
                // 1900 counts as a recorded run time.
                Assert.True(Until(() => new Scheduler().ReadTask("alpha").LastRunTime.Year > 1900));

                // A click on the name column sorts ascending, a second click descending.
                Call(form, "listViewTasks_ColumnClick", list, new ColumnClickEventArgs(0));
                // Column 0 holds the names. Ascending gives alpha, beta, gamma; the second click
                // reverses this, so gamma comes first.
                Assert.Equal("alpha", list.Items[0].Text);
                Call(form, "listViewTasks_ColumnClick", list, new ColumnClickEventArgs(0));
                Assert.Equal("gamma", list.Items[0].Text);
            }
        }

        [Fact]
        public void ColumnSorter_ComparesDatesAsDates_AndReversesForDescending()
        {
            ListViewColumnSorter sorter = new ListViewColumnSorter();
            // The sorter compares the texts in SortColumn, here the second column.
            sorter.SortColumn = 1;
            sorter.Order = SortOrder.Ascending;
            // The names run opposite to the dates ("b" holds the earlier date), so comparing the
            // first column would give the opposite sign.
            ListViewItem early = new ListViewItem(new string[] { "b", new DateTime(2025, 10, 1).ToString() });
            ListViewItem late = new ListViewItem(new string[] { "a", new DateTime(2026, 2, 1).ToString() });
            // An empty date text stands for a task with no date and sorts before every real date
            // in ascending order.
            ListViewItem never = new ListViewItem(new string[] { "c", "" });

            Assert.True(sorter.Compare(early, late) < 0);
            Assert.True(sorter.Compare(never, early) < 0);
            sorter.Order = SortOrder.Descending;
            // Descending flips the sign of the same comparison.
            Assert.True(sorter.Compare(early, late) > 0);
            sorter.Order = SortOrder.None;
            // With SortOrder.None every pair compares equal, which leaves the order unchanged.
            Assert.Equal(0, sorter.Compare(early, late));
        }

        [Fact]
        public void FriendlyTask_RunFromTheConsole_ShowsTheLaunchersStartAsLastRun()
        {
            TaskSettings settings = MakeFriendlyTask("friendly");
            try
            {
                using (FormConsole form = new FormConsole())
                {
                    form.Show();
                    Application.DoEvents();
                    ListView list = Find<ListView>(form, "listViewTasks");
                    // Each row's Tag is a FormConsole.ListEntry. Its taskConfigFileName ties the
                    // row to the wizard's definition file.
                    FormConsole.ListEntry entry = (FormConsole.ListEntry)Item(list, "friendly").Tag;
                    Assert.Equal(DefinitionFile("friendly"), entry.taskConfigFileName);
                    // The fourth column, the last start, is empty before the first run.
                    Assert.Equal("", Item(list, "friendly").SubItems[3].Text);

                    form.SelectTask("friendly");
                    Call(form, "itemRun_Click", null, EventArgs.Empty);
                    // The launcher's start is read through CoTaskStatsReader by the task's TaskId,
                    // not its name. This wait is not asserted; the check below fails if the start
                    // never shows up.
                    Until(() => new cliLib.CoTaskStatsReader().GetLastStart(settings.TaskId) != null);
                    // F5 on the list reloads the rows, so the fourth column picks up the start
                    // that was just recorded.
                    Call(form, "listViewTasks_KeyDown", list, new KeyEventArgs(Keys.F5));
                    object lastStart = new cliLib.CoTaskStatsReader().GetLastStart(settings.TaskId);
                    Assert.NotNull(lastStart);
                    // GetLastStart returns object, so the value is cast to DateTime and formatted
                    // with ToString in the current culture, the same way the column shows it.
                    Assert.Equal(((DateTime)lastStart).ToString(), Item(list, "friendly").SubItems[3].Text);
                }
            }
            finally
            {
                // The definition file lives in the tasks directory, outside the store, so it is
                // removed here even when an assertion fails.
                File.Delete(DefinitionFile("friendly"));
            }
        }

        [Fact]
        public void Edit_FriendlyTaskFromItsFile_OtherTaskAfterTheQuestion()
        {
            // "mine" has a definition file; "theirs" exists only in the scheduler, with a
            // recurrence of 3 that is checked later.
            TaskSettings settings = MakeFriendlyTask("mine");
            AddTask("theirs", new DailyTrigger { BeginDate = DateTime.Now.AddDays(2), Recurrence = 3 });
            try
            {
                using (FormConsole form = new FormConsole())
                {
                    form.Show();
                    Application.DoEvents();
                    TaskSettings edited = null;
                    System.Action edit = () => Call(form, "toolStripButtonEdit_Click", null, EventArgs.Empty);
                    // take expects the form that edit opens to be AddTaskWizard. It keeps the
                    // wizard's settings and closes it.
                    Action<Form> take = f => { edited = ((AddTaskWizard)f).GetTaskSettings(); f.Close(); };

                    form.SelectTask("mine");
                    Answer(edit, take);
                    // The same TaskId shows that the wizard loaded the existing definition file
                    // and did not create a new task.
                    Assert.Equal(settings.TaskId, edited.TaskId);

                    // Another program's task: "No" leaves it, "Yes" edits what the scheduler holds.
                    form.SelectTask("theirs");
                    edited = null;
                    // After "No", edited stays null, which shows the wizard never opened.
                    Answer(edit, Reply(DialogResult.No));
                    Assert.Null(edited);
                    // Two forms come up in turn, first the question and then the wizard, so the
                    // handler chooses by the form's type.
                    Answer(edit, f => (f is AddTaskWizard ? take : Reply(DialogResult.Yes))(f));
                    Assert.Equal("theirs", edited.TaskName);
                    // A recurrence of 3 matches what AddTask saved, so the wizard was filled from
                    // the scheduler's copy of the task.
                    Assert.Equal(3, ((DailyTrigger)edited.Trigger).Recurrence);
                }
            }
            finally
            {
                File.Delete(DefinitionFile("mine"));
            }
        }

        [Fact]
        public void DetailsDeleteAndBuy_ShowTheirDialogs()
        {
            // Only "one" has a time trigger, so its next run time is a real date that the details
            // dialog can show.
            AddTask("one", new DailyTrigger { BeginDate = DateTime.Now.AddDays(1), Recurrence = 1 });
            AddTask("two", new IdleTrigger());
            AddTask("three", new IdleTrigger());
            using (FormConsole form = new FormConsole())
            {
                form.Show();
                Application.DoEvents();
                ListView list = Find<ListView>(form, "listViewTasks");

                ListView details = null;
                form.SelectTask("one");
                Answer(() => Call(form, "itemStatistics_Click", null, EventArgs.Empty),
                    f => { details = Find<ListView>(f, "listViewDetails"); f.Close(); });
                Assert.Equal("Name", details.Items[0].Text);
                Assert.Equal("one", details.Items[0].SubItems[1].Text);
                Assert.Equal("about one", details.Items[1].SubItems[1].Text);
                // Row 6 holds the next run time, formatted the same way as Scheduler's
                // NextRunTime.ToString.
                Assert.Equal(new Scheduler().ReadTask("one").NextRunTime.ToString(), details.Items[6].SubItems[1].Text);

                // Each delete asks first: "No" keeps the task, "Yes" on two tasks deletes both.
                System.Action delete = () => Call(form, "toolStripButtonDelete_Click", null, EventArgs.Empty);
                // "one" is still selected. Answering "No" leaves all three rows.
                Answer(delete, Reply(DialogResult.No));
                Assert.Equal(3, list.Items.Count);
                // This adds "two" to the selection, so the next delete covers "one" and "two".
                Item(list, "two").Selected = true;
                Answer(delete, Reply(DialogResult.Yes));
                // The store and the list both keep only "three".
                Assert.Equal(new string[] { "three" }, Array.ConvertAll(new Scheduler().RegisteredTasks.ToArray(), t => t.Name));
                Assert.Single(list.Items);

                // Not activated: Buy now opens the activation dialog and stays.
                ToolStripItem buy = Find<ToolStrip>(form, "toolStrip").Items["toolStripButtonBuy"];
                Assert.True(buy.Available);
                bool activation = false;
                Answer(() => Call(form, "toolStripButtonBuy_Click", null, EventArgs.Empty),
                    f => { activation = f is ActivationDialog; f.DialogResult = DialogResult.Cancel; });
                Assert.True(activation);
                // The button stays available after a cancelled activation.
                Assert.True(buy.Available);
            }
        }

        [Fact]
        public void Layout_PlaceAndSizeAreKeptBetweenRuns()
        {
            using (FormConsole form = new FormConsole())
            {
                form.Show();
                form.Location = new System.Drawing.Point(123, 87);
                form.Size = new System.Drawing.Size(640, 480);
                // The first form is moved, resized and closed. The second form opening with the
                // same place and size shows that the layout was stored when the first form closed.
                form.Close();
            }
            using (FormConsole form = new FormConsole())
            {
                form.Show();
                Assert.Equal(new System.Drawing.Point(123, 87), form.Location);
                Assert.Equal(new System.Drawing.Size(640, 480), form.Size);
            }
        }
    }
}
