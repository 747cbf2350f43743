/*
 * Exercises both scheduler paths end to end against a task folder made for each test: each test
 * saves tasks through the common scheduler or the XP adaptor, then reads them back to compare what
 * is shown, recurrence, next and last run, status and results. The constructor points
 * SCHEDULER_TASKS_DIR at a new temporary folder before any scheduler is built. Dispose clears the
 * variable and deletes the folder, so no test sees another's tasks. NewTask and EveryKind build
 * the inputs, and Shown reduces a task to the text that the comparisons use.
 */
using System;
using System.IO;
using TaskScheduler.Common;
using Xunit;
using static Tests.Ui;
using Scheduler = TaskScheduler.Common.TaskScheduler;

namespace Tests
{
    /// <summary>
    /// Scheduled tasks through TaskScheduler (the 2.0 path, VistaAdaptor) and WinXPAdaptor (the
    /// 1.0 path), kept by the Task Scheduler stand-in in a temporary SCHEDULER_TASKS_DIR.
    /// </summary>
    [Collection("TaskStore")]
    public class TaskSchedulerTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own folder; the N
        /// format gives 32 hex digits with no dashes.
        /// </summary>
        readonly string store = Path.Combine(Path.GetTempPath(), "tasks-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// The start lies far ahead, so every time-based trigger built from it has its first run
        /// still to come and its next run is this begin or a later matching day.
        /// </summary>
        static readonly DateTime begin = new DateTime(2099, 3, 14, 9, 30, 0);

        public TaskSchedulerTests()
        {
            // Set before the test builds any Scheduler or adaptor, so every save and read in the
            // test goes through this folder.
            Environment.SetEnvironmentVariable("SCHEDULER_TASKS_DIR", store);
        }

        public void Dispose()
        {
            // Clearing the variable and deleting the folder recursively keeps the next test from
            // seeing these tasks; the Exists check covers tests that never saved anything.
            Environment.SetEnvironmentVariable("SCHEDULER_TASKS_DIR", null);
            if (Directory.Exists(store))
                Directory.Delete(store, true);
        }

        /// <summary>
        /// Builds an unsaved task with a shell action whose arguments default to a command that
        /// succeeds; tests pass an exit command to check the recorded result. The description comes
        /// from the name, so a renamed task still shows its old name there.
        /// </summary>
        static Task NewTask(string name, Trigger trigger, string arguments = "-c true")
        {
            Task task = new Scheduler().CreateTask(name);
            task.Trigger = trigger;
            task.Action = new StartAppAction { FileName = "/bin/sh", Arguments = arguments };
            task.Description = "about " + name;
            return task;
        }

        /// <summary>
        /// The order is fixed and the tests rely on it: indexes 0 to 3 recur, 0 to 4 are time
        /// based, 3 is the week-5 monthly trigger, 5 is the logon trigger and 7 is idle. DaysOfWeek
        /// and Months are positional flag strings; at index 2, for example, only the first and last
        /// of twelve months are set.
        /// </summary>
        static Trigger[] EveryKind(LogonTrigger.LogonType logonType)
        {
            return new Trigger[] {
                new DailyTrigger { BeginDate = begin, Recurrence = 3, EndDate = begin.AddDays(30) },
                new WeeklyTrigger { BeginDate = begin, Recurrence = 2, DaysOfWeek = "0101000" },
                new MonthlyTrigger { BeginDate = begin, Day = 15, Months = "100000000001" },
                new MonthlyTrigger { BeginDate = begin, WeekUsed = true, Week = 5, Day = 2, Months = "010000000000" },
                new OnceTrigger { StartDate = begin },
                new LogonTrigger { UserName = "someone", Password = "", UserLogonType = logonType },
                new StartupTrigger { UserName = "", Password = "" },
                new IdleTrigger(),
            };
        }

        // What the console and the wizard show of a task: its kind, trigger text and description.
        static string Shown(Task task)
        {
            return string.Format("{0} {1} {2}", task.Trigger.EventId, task.Trigger.Description, task.Description);
        }

        [Fact]
        public void Vista_EveryTriggerKindIsSavedAndReadBack()
        {
            Scheduler scheduler = new Scheduler();
            // This path saves the logon trigger with CustomUser, so its user name comes back as
            // written.
            Trigger[] triggers = EveryKind(LogonTrigger.LogonType.CustomUser);
            for (int i = 0; i < triggers.Length; i++)
                NewTask("t" + i, triggers[i]).Save();

            // Counting every registered task works only because the folder is new for this test.
            Assert.Equal(triggers.Length, scheduler.RegisteredTasks.Count);
            for (int i = 0; i < triggers.Length; i++)
            {
                Task task = scheduler.ReadTask("t" + i);
                TaskDetails details = scheduler.ReadTaskDetails(ref task, true);
                // A freshly built task with the same trigger is the reference, so kind, trigger
                // text and description must survive the save unchanged.
                Assert.Equal(Shown(NewTask("t" + i, triggers[i])), Shown(task));
                // Recurrent holds for daily, weekly and both monthly triggers; TimeBased also
                // covers the once trigger at index 4, while logon, startup and idle are neither.
                Assert.Equal(i < 4, task.Recurrent);
                Assert.Equal(i < 5, task.TimeBased);
                Assert.Equal(DateTime.Today, details.DateCreated.Date);
                Assert.Equal(0x41303, details.LastResult);      // has not run
            }
            // the last-week day-of-week trigger keeps week 5
            Task monthly = scheduler.ReadTask("t3");
            // ReadTaskDetails fills the task through the ref parameter; its return value is
            // dropped because only the trigger is checked.
            scheduler.ReadTaskDetails(ref monthly, true);
            Assert.Equal(5, ((MonthlyTrigger)monthly.Trigger).Week);
        }

        [Fact]
        public void Vista_NextRunCrossesMonthEndAndWeekBoundary_AndIsNoneWhenNothingIsAhead()
        {
            Scheduler scheduler = new Scheduler();
            // the 1st of every month, begun mid-January
            NewTask("monthly", new MonthlyTrigger { BeginDate = new DateTime(2099, 1, 15, 8, 0, 0), Day = 1, Months = "111111111111" }).Save();
            // the last Friday of February
            NewTask("lastFriday", new MonthlyTrigger { BeginDate = new DateTime(2099, 1, 1, 8, 0, 0), WeekUsed = true, Week = 5, Day = 6, Months = "010000000000" }).Save();
            // Mondays of every other week, begun on Saturday 3 January: Monday 5 January is in the skipped week
            NewTask("weekly", new WeeklyTrigger { BeginDate = new DateTime(2099, 1, 3, 8, 0, 0), Recurrence = 2, DaysOfWeek = "0100000" }).Save();
            // every hour since yesterday midnight
            DateTime before = DateTime.Now;
            // Begun at yesterday's midnight with a period of 3600 seconds, so runs fall on whole
            // hours and the next one is the hour after now.
            NewTask("continuous", new ContinuouslyTrigger { BeginDate = DateTime.Today.AddDays(-1), Period = 3600 }).Save();
            // A once trigger already in the past leaves nothing ahead.
            NewTask("past", new OnceTrigger { StartDate = DateTime.Now.AddDays(-1) }).Save();
            NewTask("idle", new IdleTrigger()).Save();

            // From a begin on the 15th of January, day 1 of the next allowed month is the first of
            // February, at the begin's time of day.
            Assert.Equal(new DateTime(2099, 2, 1, 8, 0, 0), scheduler.ReadTask("monthly").NextRunTime);
            // Week 5 picks the last matching weekday of the month, which for February is the 27th
            // in that year.
            Assert.Equal(new DateTime(2099, 2, 27, 8, 0, 0), scheduler.ReadTask("lastFriday").NextRunTime);
            // Counting two-week cycles from the begin's week skips the Monday on the 5th and makes
            // the 12th the first allowed Monday.
            Assert.Equal(new DateTime(2099, 1, 12, 8, 0, 0), scheduler.ReadTask("weekly").NextRunTime);
            DateTime next = scheduler.ReadTask("continuous").NextRunTime;
            // Both the hour after the earlier reading and the hour after the current one are
            // accepted, since the clock may cross an hour boundary between them.
            Assert.Contains(next, new[] { DateTime.Today.AddHours(before.Hour + 1), DateTime.Today.AddHours(DateTime.Now.Hour + 1) });
            Assert.True(scheduler.ReadTask("continuous").Recurrent);
            // MinValue marks that no run lies ahead: a past once trigger and an idle trigger both
            // give it.
            Assert.Equal(DateTime.MinValue, scheduler.ReadTask("past").NextRunTime);
            Assert.Equal(DateTime.MinValue, scheduler.ReadTask("idle").NextRunTime);
        }

        [Fact]
        public void Vista_DisableEnableRunAndDelete()
        {
            Scheduler scheduler = new Scheduler();
            // The action exits with 3, the value later expected as LastResult.
            NewTask("job", new DailyTrigger { BeginDate = begin, Recurrence = 1 }, "-c \"exit 3\"").Save();
            Task task = scheduler.ReadTask("job");

            // ChangeStatus acts on the store directly, as the fresh ReadTask calls that follow
            // show.
            task.ChangeStatus(false);
            Assert.False(scheduler.ReadTask("job").Enabled);
            // A disabled task reports no next run; enabling it brings back the begin as the next
            // run.
            Assert.Equal(DateTime.MinValue, scheduler.ReadTask("job").NextRunTime);
            task.ChangeStatus(true);
            Assert.True(scheduler.ReadTask("job").Enabled);
            Assert.Equal(begin, scheduler.ReadTask("job").NextRunTime);

            // The one-second margin lets the check pass when the recorded last-run time is
            // slightly earlier than the moment taken here.
            DateTime started = DateTime.Now.AddSeconds(-1);
            scheduler.RunTask("job");
            Assert.InRange(scheduler.ReadTask("job").LastRunTime, started, DateTime.Now);
            Task ran = scheduler.ReadTask("job");
            // The command runs in the background, so Until polls the details until exit code 3
            // appears or twenty seconds pass.
            Assert.True(Until(() => scheduler.ReadTaskDetails(ref ran, false).LastResult == 3));

            scheduler.DeleteTask("job");
            Assert.Empty(scheduler.RegisteredTasksNames);
            // A deleted name makes ReadTask throw FileNotFoundException instead of returning null.
            Assert.Throws<FileNotFoundException>(() => scheduler.ReadTask("job"));
        }

        [Fact]
        public void Vista_ATaskIsReplacedOnlyByACompleteOne_AndItsDataGivesBackOnlyAGuid()
        {
            Scheduler scheduler = new Scheduler();
            NewTask("job", new IdleTrigger()).Save();
            Task mail = NewTask("job", new IdleTrigger());
            mail.Action = new SendMailAction();
            // Saving over an existing name with an empty SendMailAction fails, and the earlier
            // task must still be readable under that name.
            Assert.ThrowsAny<Exception>(() => mail.Save());
            Assert.Equal("job", scheduler.ReadTask("job").Name);

            // Data of another kind than this program's Guid is not brought back.
            Task other = NewTask("other", new IdleTrigger());
            // A Tag that is not a Guid is saved but rejected on reading with
            // SerializationException.
            other.Tag = new Version(1, 2);
            other.Save();
            Assert.Throws<System.Runtime.Serialization.SerializationException>(() => scheduler.ReadTask("other"));
            // RegisteredTasks leaves out the task it cannot read, so only job is listed.
            Assert.Equal(new[] { "job" }, scheduler.RegisteredTasks.ConvertAll(t => t.Name));
        }

        [Fact]
        public void XP_EveryTriggerKindIsSavedAndReadBack_WithItsNextRun()
        {
            WinXPAdaptor xp = new WinXPAdaptor();
            // The adaptor is connected before any task is added.
            xp.Connect("", "", null, null);
            Trigger[] triggers = EveryKind(LogonTrigger.LogonType.CurrentUser);
            for (int i = 0; i < triggers.Length; i++)
            {
                Task task = NewTask("t" + i, triggers[i]);
                // Guid.Empty is set as the Tag and must come back unchanged for every trigger
                // kind.
                task.Tag = Guid.Empty;
                xp.AddTask(task);
            }

            Assert.Equal(triggers.Length, xp.RegisteredTasksNames.Length);
            for (int i = 0; i < triggers.Length; i++)
            {
                Task task = xp.ReadTask("t" + i);
                xp.ReadTaskDetails(ref task, true);
                string expected = Shown(NewTask("t" + i, triggers[i]));
                if (i == 5)     // the current user's name is read back
                    expected = expected.Replace("someone", ((LogonTrigger)task.Trigger).UserName);
                Assert.Equal(expected, Shown(task));
                Assert.Equal(i < 4, task.Recurrent);
                Assert.Equal(i < 5, task.TimeBased);
                Assert.Equal(Guid.Empty, task.Tag);
            }
            // the 15th of January and December; the last Monday of February
            Assert.Equal(new DateTime(2099, 12, 15, 9, 30, 0), xp.ReadTask("t2").NextRunTime);
            // Index 3 is allowed only in February, which has passed in the begin's year, so the
            // next run is the last Monday of the next year's February.
            Assert.Equal(new DateTime(2100, 2, 22, 9, 30, 0), xp.ReadTask("t3").NextRunTime);
            // Index 7 is the idle trigger, which has no next run.
            Assert.Equal(DateTime.MinValue, xp.ReadTask("t7").NextRunTime);
        }

        [Fact]
        public void XP_DisableEnableRunRenameAndDelete()
        {
            WinXPAdaptor xp = new WinXPAdaptor();
            xp.Connect("", "", null, null);
            // The action exits with 4, the value expected as LastResult both before and after
            // renaming.
            xp.AddTask(NewTask("job", new DailyTrigger { BeginDate = begin, Recurrence = 1 }, "-c \"exit 4\""));

            // This path changes status by task name rather than through the task object.
            xp.ChangeStatus("job", false);
            Assert.False(xp.ReadTask("job").Enabled);
            Assert.Equal(DateTime.MinValue, xp.ReadTask("job").NextRunTime);
            xp.ChangeStatus("job", true);
            Assert.Equal(begin, xp.ReadTask("job").NextRunTime);

            DateTime started = DateTime.Now.AddSeconds(-1);
            xp.RunTask("job");
            Assert.InRange(xp.ReadTask("job").LastRunTime, started, DateTime.Now);
            Task ran = xp.ReadTask("job");
            Assert.True(Until(() => xp.ReadTaskDetails(ref ran, false).LastResult == 4));

            // Renaming must keep the description and the last result, as checked on the task read
            // under the new name.
            xp.ChangeName("job", "renamed");
            Assert.Equal(new[] { "renamed" }, xp.RegisteredTasksNames);
            Task renamed = xp.ReadTask("renamed");
            Assert.Equal("about job", renamed.Description);
            Assert.Equal(4, xp.ReadTaskDetails(ref renamed, false).LastResult);

            xp.DeleteTask("renamed");
            Assert.Empty(xp.RegisteredTasksNames);
            // A name with a dot is added and deleted by name; the list must end up empty, so the
            // dot is not taken as the start of an extension.
            xp.AddTask(NewTask("backup 1.2", new IdleTrigger()));
            xp.DeleteTask("backup 1.2");
            Assert.Empty(xp.RegisteredTasksNames);
        }
    }
}
