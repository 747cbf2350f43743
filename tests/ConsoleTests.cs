using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using console;
using TaskScheduler.Common;
using Xunit;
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
        readonly string store = Path.Combine(Path.GetTempPath(), "console-" + Guid.NewGuid().ToString("N"));

        public ConsoleTests()
        {
            Environment.SetEnvironmentVariable("SCHEDULER_TASKS_DIR", store);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("SCHEDULER_TASKS_DIR", null);
            if (Directory.Exists(store))
                Directory.Delete(store, true);
        }

        static void AddTask(string name, Trigger trigger)
        {
            Task task = new Scheduler().CreateTask(name);
            task.Trigger = trigger;
            task.Action = new StartAppAction { FileName = "/bin/sh", Arguments = "-c true" };
            task.Description = "about " + name;
            task.Save();
        }

        static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(target, args);
        }

        static ListView TaskList(FormConsole form)
        {
            return (ListView)typeof(FormConsole).GetField("listViewTasks", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        static ListViewItem Item(ListView list, string name)
        {
            foreach (ListViewItem item in list.Items)
                if (item.Text == name)
                    return item;
            return null;
        }

        [Fact]
        public void TaskList_ShowsTheTasks_AndDisableEnableRunSortActOnThem()
        {
            AddTask("alpha", new DailyTrigger { BeginDate = DateTime.Now.AddDays(1), Recurrence = 1 });
            AddTask("beta", new OnceTrigger { StartDate = DateTime.Now.AddDays(-1) });

            using (FormConsole form = new FormConsole())
            {
                form.Show();
                Application.DoEvents();
                ListView list = TaskList(form);
                Assert.Equal(2, list.Items.Count);

                // A one-time task in the past will never run: struck out, "Never", with a tip.
                ListViewItem beta = Item(list, "beta");
                Assert.Equal("Never", beta.SubItems[2].Text);
                Assert.True(beta.Font.Strikeout);
                Assert.NotEqual("", beta.ToolTipText);
                Assert.False(Item(list, "alpha").Font.Strikeout);
                Assert.Equal("about alpha", Item(list, "alpha").SubItems[1].Text);

                form.SelectTask("alpha");
                Call(form, "itemDisable_Click", null, EventArgs.Empty);
                Assert.False(new Scheduler().ReadTask("alpha").Enabled);
                Assert.Equal("Disabled", Item(list, "alpha").SubItems[2].Text);
                Call(form, "itemEnable_Click", null, EventArgs.Empty);
                Assert.True(new Scheduler().ReadTask("alpha").Enabled);

                Call(form, "itemRun_Click", null, EventArgs.Empty);
                DateTime lastRun = DateTime.MinValue;
                for (int i = 0; i < 50 && lastRun.Year < 1900; i++)
                {
                    Thread.Sleep(100);
                    lastRun = new Scheduler().ReadTask("alpha").__LastRunTime;
                }
                Assert.True(lastRun.Year > 1900);

                // A click on the name column sorts ascending, a second click descending.
                Call(form, "listViewTasks_ColumnClick", list, new ColumnClickEventArgs(0));
                Assert.Equal("alpha", list.Items[0].Text);
                Call(form, "listViewTasks_ColumnClick", list, new ColumnClickEventArgs(0));
                Assert.Equal("beta", list.Items[0].Text);
            }
        }

        [Fact]
        public void IsNeverStart_OnlyForTimeBasedTasksWithoutANextRun()
        {
            AddTask("past", new OnceTrigger { StartDate = DateTime.Now.AddDays(-1) });
            AddTask("future", new OnceTrigger { StartDate = DateTime.Now.AddDays(1) });
            AddTask("idle", new IdleTrigger());
            Scheduler scheduler = new Scheduler();

            Assert.True(FormConsole.IsNeverStart(scheduler.ReadTask("past")));
            Assert.False(FormConsole.IsNeverStart(scheduler.ReadTask("future")));
            Assert.False(FormConsole.IsNeverStart(scheduler.ReadTask("idle")));

            FormConsole.ListEntry entry = new FormConsole.ListEntry();
            entry.lastRunTime = DateTime.MinValue;
            MethodInfo lastStart = typeof(FormConsole).GetMethod("GetEntryLastStart", BindingFlags.NonPublic | BindingFlags.Static);
            Assert.Equal("", lastStart.Invoke(null, new object[] { entry, null }));
            entry.lastRunTime = new DateTime(2026, 1, 2, 3, 4, 5);
            Assert.Equal(entry.lastRunTime.ToString(), lastStart.Invoke(null, new object[] { entry, null }));
        }

        [Fact]
        public void ColumnSorter_ComparesDatesAsDates_AndReversesForDescending()
        {
            ListViewColumnSorter sorter = new ListViewColumnSorter();
            sorter.SortColumn = 1;
            sorter.Order = SortOrder.Ascending;
            ListViewItem early = new ListViewItem(new string[] { "b", new DateTime(2025, 10, 1).ToString() });
            ListViewItem late = new ListViewItem(new string[] { "a", new DateTime(2026, 2, 1).ToString() });
            ListViewItem never = new ListViewItem(new string[] { "c", "" });

            Assert.True(sorter.Compare(early, late) < 0);
            Assert.True(sorter.Compare(never, early) < 0);
            sorter.Order = SortOrder.Descending;
            Assert.True(sorter.Compare(early, late) > 0);
            sorter.SortColumn = 0;
            Assert.True(sorter.Compare(early, late) < 0);
            sorter.Order = SortOrder.None;
            Assert.Equal(0, sorter.Compare(early, late));
        }
    }
}
