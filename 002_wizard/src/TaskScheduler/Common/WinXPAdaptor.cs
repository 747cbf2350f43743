/*
 * Adapts a scheduler object model to the program's common task interface. Connect creates the
 * shared ScheduledTasks handle, and every other public member opens jobs through it. Reading goes
 * from a job through CreateCommonTask (name, flags, run times, action, tag) and optionally
 * LoadTrigger, which maps the job's first trigger onto a common trigger. Writing goes the other
 * way: AddTask converts the common trigger with CreateSchedulerTrigger, fills a new job, sets the
 * account by trigger kind and saves, possibly while impersonating a custom logon user. Day and
 * month sets cross between the two models as fixed-length '0'/'1' strings and 1-based integers
 * through the static converters at the end.
 */
using System;
using System.IO;
using System.Security;
using System.Windows.Forms;
using System.Security.Principal;

using System.Collections.Generic;

using wizard;

using TaskScheduler.WinXP;

using tools;
using TaskScheduler;

namespace TaskScheduler.Common
{
    public class WinXPAdaptor : ITaskSchedulerAdaptor
    {
		/// <summary>
		/// Stays null until Connect runs; every other public member dereferences it, so Connect
		/// must be called first or those calls throw NullReferenceException.
		/// </summary>
		private ScheduledTasks scheduledTasks = null;
		
		public WinXPAdaptor()
        {
		}

        /// <summary>
        /// Picks one of three ways to build the handle. With a user name, it is built inside a
        /// Logon scope made from the credentials; otherwise, with a server name, it targets that
        /// server; otherwise the parameterless constructor is used. Both user and server are read
        /// with .Length, so neither may be null.
        /// </summary>
        public void Connect(string server, string user, string domain, string password)
        {
            if (user.Length != 0)
            {
                using (Logon logon = new Logon(user, domain, password))
                {
                    scheduledTasks = new ScheduledTasks(server);
                    // Revert is called while still inside the using block, so the handle is built
                    // before the logon is reverted, and both happen before Logon is disposed.
                    logon.Revert();
                }
            }
            else if (server.Length != 0)
            {
                scheduledTasks = new ScheduledTasks(server);
            }
            else
            {
                scheduledTasks = new ScheduledTasks();
            }
        }

        /// <summary>
        /// Returns one entry per job name reported by the scheduler, in the same order, with only
        /// the last extension stripped; the array is sized to match up front.
        /// </summary>
        public string[] RegisteredTasksNames
        {
            get
            {
                string[] arrTasks = scheduledTasks.GetTaskNames();
                string[] result = new string[arrTasks.Length];
                int i = 0;
                foreach (string taskName in arrTasks)
                {
                    // The scheduler returns names with a .job extension, which is removed here.
                    // DeleteTask adds the extension back before deleting.
                    result[i++] = Path.GetFileNameWithoutExtension(taskName);
                }

                return result;
            }
        }

        /// <summary>
        /// Builds a common Task bound to this adaptor from an open job; the caller keeps the job
        /// and disposes it. Only flags derived from the triggers are set here; LoadTrigger fills in
        /// the trigger itself.
        /// </summary>
        private Task CreateCommonTask(global::TaskScheduler.WinXP.Task task)
        {
            Task commonTask = new Task(this);

            commonTask.Name = task.Name;
            commonTask.Description = task.Comment;

            // Enabled is true only when the Disabled bit is clear, whatever other flag bits are
            // set.
            commonTask.Enabled = ((int)global::TaskScheduler.WinXP.TaskFlags.Disabled & (int)task.Flags) == 0;
            commonTask.NextRunTime = task.NextRunTime;
            commonTask.LastRunTime = task.MostRecentRunTime; 
            
            // determine if the task needs a daemon, or if it just runs periodically
            commonTask.Recurrent = false;       // non-recurrent, default
            commonTask.TimeBased = false;       // non-time-based, default

            // Both flags only ever change from false to true inside the loop, so one calendar
            // trigger, one startable trigger or one nonzero repeat interval is enough. For
            // example, a single trigger of none of the four calendar types but with
            // IntervalMinutes 10 still makes the task Recurrent.
            foreach (global::TaskScheduler.WinXP.Trigger trigger in task.Triggers)
            {
                // these tasks are just repeated to cause it being run at specific
                // times and dates.
                //
                if (trigger is global::TaskScheduler.WinXP.DailyTrigger || trigger is global::TaskScheduler.WinXP.MonthlyTrigger || trigger is MonthlyDOWTrigger || trigger is global::TaskScheduler.WinXP.WeeklyTrigger)
                    commonTask.Recurrent = true;

                if (trigger is StartableTrigger)
                    commonTask.TimeBased = true;

                if (trigger.IntervalMinutes != 0)
                    commonTask.Recurrent = true;
            }

            // The action is always built as a StartAppAction from the job's program and
            // parameters; AddTask accepts only this action type, so both directions match.
            StartAppAction action = new StartAppAction();

            action.FileName = task.ApplicationName;
            action.Arguments = task.Parameters;

            commonTask.Action = action;
            commonTask.Tag = task.Tag;

            return commonTask;
        }

        /// <summary>
        /// Unlike RegisteredTasksNames, names are passed to OpenTask exactly as returned, extension
        /// included.
        /// </summary>
        public List<Task> RegisteredTasks
        {
            get
            {
                List<Task> tasks = new List<Task>();

                string[] names = scheduledTasks.GetTaskNames();
                foreach (string name in names)
                {
                    // Each job is handled in its own try, so a job that fails to open or convert
                    // is written to the trace and skipped instead of aborting the whole list.
                    try
                    {
                        global::TaskScheduler.WinXP.Task task = scheduledTasks.OpenTask(name);
                        try
                        {
                            // don't return hidden tasks
                            if (0 == (task.Flags & global::TaskScheduler.WinXP.TaskFlags.Hidden))
                                tasks.Add(CreateCommonTask(task));
                        }
                        finally
                        {
                            // The job is disposed after conversion whether or not conversion
                            // threw; the outer catch then traces the error and moves on to the
                            // next name.
                            if (task != null)
                                task.Dispose();
                        }
                    }
                    catch(Exception exception)
                    {
                        System.Diagnostics.Trace.WriteLine(exception);
                    }
                }

                return tasks;
            }
        }

        /// <summary>
        /// Opens the named job only for the duration of the conversion. The trigger is not loaded;
        /// call ReadTaskDetails with bReadTrigger set to get it.
        /// </summary>
        public Task ReadTask(string name)
        {
            using (global::TaskScheduler.WinXP.Task task = scheduledTasks.OpenTask(name))
            {
                return CreateCommonTask(task);
            }
        }

        /// <summary>
        /// Fills a TaskDetails for a task already read: the creator and last exit code from the
        /// job, a creation date from the job file and, when bReadTrigger is true, the trigger
        /// written into commonTask itself. Each lookup that can fail is traced and skipped, so
        /// partial details come back instead of an exception; only a failing OpenTask is not
        /// caught.
        /// </summary>
        public TaskDetails ReadTaskDetails(ref Task commonTask, bool bReadTrigger)
        {
            TaskDetails details = new TaskDetails(commonTask);

            using (global::TaskScheduler.WinXP.Task innerTask = scheduledTasks.OpenTask(commonTask.Name))
            {
                // get its creator and results
                try
                {
                    // Both values share one try, so if reading Creator throws, LastResult is not
                    // set either.
                    details.Creator = innerTask.Creator;
                    details.LastResult = innerTask.ExitCode;
                }
                catch (Exception exception)
                {
                    System.Diagnostics.Trace.WriteLine(exception);
                }

                // not supported in this object model
                details.MissedRuns = -1;

                // get the file creation time for the task - not the job
                try
                {
                    // The file name is commonTask.Name plus .job, the same form DeleteTask builds,
                    // inside the expanded Tasks folder. File.GetCreationTime does not throw for a
                    // missing file but returns a fixed placeholder time, so only bad paths or
                    // access errors reach the catch.
                    string jobFile = Path.Combine(StringExpander.Expand("%WindowsFolder%\\Tasks"), commonTask.Name + ".job");
                    details.DateCreated = File.GetCreationTime(jobFile);
                }
                catch (Exception exception)
                {
                    System.Diagnostics.Trace.WriteLine(exception);
                }

                // LoadTrigger writes into the passed commonTask object, so the caller's task gains
                // the trigger; commonTask itself is never replaced.
                if (bReadTrigger)
                    LoadTrigger(innerTask, commonTask);
            }

            return details;
        }

        /// <summary>
        /// Keeps the calendar day of date and replaces its time with the given hour and minute,
        /// dropping seconds. For example, a begin date at midnight with hours 9 and minutes 30
        /// yields that day at 09:30:00; hours outside 0–23 or minutes outside 0–59 throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        private DateTime ComposeDate(DateTime date, int hours, int minutes)
        {
            return new DateTime(date.Year, date.Month, date.Day, hours, minutes, 0);
        }

        /// <summary>
        /// Only the first job trigger is mapped and any further ones are ignored; a job with no
        /// triggers leaves commonTask.Trigger untouched. Types are compared with GetType() ==, so
        /// only exact types match, and a derived trigger type falls through to the trace at the
        /// end.
        /// </summary>
        private void LoadTrigger(global::TaskScheduler.WinXP.Task innerTask, Task commonTask)
        {
            if (innerTask.Triggers.Count != 0)
            {
                global::TaskScheduler.WinXP.Trigger winXPTrigger = innerTask.Triggers[0];
                // Each time-based branch rebuilds the begin moment with ComposeDate, because the
                // job trigger gives the start time as separate StartHour and StartMinute fields
                // next to BeginDate.
                if (winXPTrigger.GetType() == typeof(RunOnceTrigger))
                {
                    RunOnceTrigger runOnceTrigger = (RunOnceTrigger)winXPTrigger;
                    OnceTrigger trigger = new OnceTrigger();

                    trigger.StartDate = ComposeDate(runOnceTrigger.BeginDate, runOnceTrigger.StartHour, runOnceTrigger.StartMinute);

                    commonTask.Trigger = trigger;
                }
                else if (winXPTrigger.GetType() == typeof(global::TaskScheduler.WinXP.DailyTrigger))
                {
                    global::TaskScheduler.WinXP.DailyTrigger dailyTrigger = (global::TaskScheduler.WinXP.DailyTrigger)winXPTrigger;
                    global::TaskScheduler.Common.DailyTrigger trigger = new global::TaskScheduler.Common.DailyTrigger();

                    trigger.BeginDate = ComposeDate(dailyTrigger.BeginDate, dailyTrigger.StartHour, dailyTrigger.StartMinute);
                    // EndDate is copied even when the job has none; EndDateSpecified tells readers
                    // whether it counts.
                    trigger.EndDate = dailyTrigger.EndDate;
                    trigger.EndDateSpecified = dailyTrigger.HasEndDate;

                    // Recurrence holds the day interval here, while the weekly branch stores the
                    // week interval in the same property.
                    trigger.Recurrence = dailyTrigger.DaysInterval;

                    commonTask.Trigger = trigger;
                }
                else if (winXPTrigger.GetType() == typeof(global::TaskScheduler.WinXP.WeeklyTrigger))
                {
                    global::TaskScheduler.WinXP.WeeklyTrigger weeklyTrigger = (global::TaskScheduler.WinXP.WeeklyTrigger)winXPTrigger;
                    global::TaskScheduler.Common.WeeklyTrigger trigger = new global::TaskScheduler.Common.WeeklyTrigger();

                    trigger.BeginDate = ComposeDate(weeklyTrigger.BeginDate, weeklyTrigger.StartHour, weeklyTrigger.StartMinute);
                    trigger.EndDate = weeklyTrigger.EndDate;
                    trigger.EndDateSpecified = weeklyTrigger.HasEndDate;

                    // Converted to a seven-character string with Sunday first; see
                    // DaysOfWeekToString.
                    trigger.DaysOfWeek = DaysOfWeekToString(weeklyTrigger.WeekDays);
                    trigger.Recurrence = weeklyTrigger.WeeksInterval;

                    commonTask.Trigger = trigger;
                }
                else if (winXPTrigger.GetType() == typeof(MonthlyDOWTrigger))
                {
                    MonthlyDOWTrigger monthlyDOWTrigger = (MonthlyDOWTrigger)winXPTrigger;
                    global::TaskScheduler.Common.MonthlyTrigger trigger = new global::TaskScheduler.Common.MonthlyTrigger();

                    // The day-of-week variant maps onto the same common MonthlyTrigger as the
                    // day-of-month variant. WeekUsed tells them apart, and CreateSchedulerTrigger
                    // uses it to pick the job trigger type on the way back.
                    trigger.BeginDate = ComposeDate(monthlyDOWTrigger.BeginDate, monthlyDOWTrigger.StartHour, monthlyDOWTrigger.StartMinute);

                    trigger.EndDate = monthlyDOWTrigger.EndDate;
                    trigger.EndDateSpecified = monthlyDOWTrigger.HasEndDate;

                    trigger.Months = MonthsOfYearToString(monthlyDOWTrigger.Months);

                    trigger.Week = monthlyDOWTrigger.WhichWeeks;
                    trigger.WeekUsed = true;

                    // The day set is reduced to one 1-based day number; with several days set,
                    // only the highest bit survives (see DaysOfWeekToInteger).
                    trigger.Day = DaysOfWeekToInteger(monthlyDOWTrigger.WeekDays);

                    commonTask.Trigger = trigger;
                }
                else if (winXPTrigger.GetType() == typeof(global::TaskScheduler.WinXP.MonthlyTrigger))
                {
                    global::TaskScheduler.WinXP.MonthlyTrigger monthlyTrigger = (global::TaskScheduler.WinXP.MonthlyTrigger)winXPTrigger;
                    global::TaskScheduler.Common.MonthlyTrigger trigger = new global::TaskScheduler.Common.MonthlyTrigger();

                    trigger.BeginDate = ComposeDate(monthlyTrigger.BeginDate, monthlyTrigger.StartHour, monthlyTrigger.StartMinute);

                    trigger.EndDate = monthlyTrigger.EndDate;
                    trigger.EndDateSpecified = monthlyTrigger.HasEndDate;

                    trigger.Months = MonthsOfYearToString(monthlyTrigger.Months);

                    // Only the first listed day of the month is kept; an empty Days array throws
                    // IndexOutOfRangeException here.
                    trigger.Day = monthlyTrigger.Days[0];
                    trigger.WeekUsed = false;

                    commonTask.Trigger = trigger;
                }
                else if (winXPTrigger.GetType() == typeof(OnIdleTrigger))
                {
                    // Idle triggers carry no settings to copy.
                    global::TaskScheduler.Common.IdleTrigger trigger = new global::TaskScheduler.Common.IdleTrigger();
                    commonTask.Trigger = trigger;
                }
                else if (winXPTrigger.GetType() == typeof(OnSystemStartTrigger))
                {
                    global::TaskScheduler.Common.StartupTrigger trigger = new global::TaskScheduler.Common.StartupTrigger();
                    // The password reads back empty, so saving this trigger unchanged through
                    // AddTask's startup branch sets an empty account name.
                    trigger.UserName = innerTask.AccountName;
                    trigger.Password = "";
                    commonTask.Trigger = trigger;
                }
                else if (winXPTrigger.GetType() == typeof(OnLogonTrigger))
                {
                    global::TaskScheduler.Common.LogonTrigger trigger = new global::TaskScheduler.Common.LogonTrigger();

                    // set a default empty value
                    string windowsUserName = "";
                    // check if the domain is available and add it to the windows user name
                    if (SystemInformation.UserDomainName.Length != 0)
                        windowsUserName = SystemInformation.UserDomainName + "\\";
                    // add the user name
                    windowsUserName += SystemInformation.UserName;
                    // check if the current user is the account name
                    if (windowsUserName.ToLower() == innerTask.AccountName.ToLower())
                    {
                        // set the current user
                        trigger.UserLogonType = global::TaskScheduler.Common.LogonTrigger.LogonType.CurrentUser;
                    }
                    else
                    {
                        // set the custom user
                        trigger.UserLogonType = global::TaskScheduler.Common.LogonTrigger.LogonType.CustomUser;
                    }
                    // set the account name and an empty password
                    trigger.UserName = innerTask.AccountName;
                    // With the empty password, saving a CustomUser trigger back through AddTask
                    // impersonates and sets the account with an empty password.
                    trigger.Password = "";
                    commonTask.Trigger = trigger;
                }
                else
                    System.Diagnostics.Trace.WriteLine("Unknown trigger " + winXPTrigger.GetType().ToString());
            }
        }

        /// <summary>
        /// Creates and saves a job from a common task. The steps run in order: impersonate if
        /// needed, convert the trigger, create the job, copy the description and program, add the
        /// trigger, set the account and flags by trigger kind, copy the tag, then save. Any
        /// exception before Save skips it, and the finally always releases the job and reverts the
        /// logon.
        /// </summary>
        public void AddTask(Task task)
        {
            // logon to a custom user - check the load file for the method
            Logon userLogon = new Logon();
            // Declared outside the try so the finally can dispose it; it stays null if the code
            // throws before CreateTask returns.
            global::TaskScheduler.WinXP.Task newTask = null;
            try
            {
                // Runs before the job is created or saved, so those calls happen under any
                // impersonation it starts.
                ImpersonateTask(task, userLogon);

                // Converted before the job exists, so a trigger whose class does not match its
                // EventId throws InvalidCastException before CreateTask is called.
                global::TaskScheduler.WinXP.Trigger myTrigger = CreateSchedulerTrigger(task.Trigger);

                newTask = scheduledTasks.CreateTask(task.Name);

                // No run-time limit is set on the job.
                newTask.MaxRunTimeLimited = false;
                newTask.Comment = task.Description;
            
                // Checked after the job is created; a missing or non-StartApp action throws here,
                // and the finally disposes the unsaved job.
                if (task.Action == null || task.Action.ActionId != TaskAction.StartApp)
                    throw new Exception("Supported only TaskAction.StartApp action type");

                StartAppAction startAppAction = (StartAppAction)task.Action;
                newTask.ApplicationName = startAppAction.FileName;
                newTask.Parameters = startAppAction.Arguments;
                // The working directory is the folder of the program path: "C:\Tools\app.exe"
                // gives "C:\Tools". A bare file name gives an empty string.
                newTask.WorkingDirectory = Path.GetDirectoryName(startAppAction.FileName);

                newTask.Triggers.Add(myTrigger);

                // set a default empty value
                string windowsUserName = "";
                // check if the domain is available and add it to the windows user name
                if (SystemInformation.UserDomainName.Length != 0)
                    windowsUserName = SystemInformation.UserDomainName + "\\";
                // add the user name
                windowsUserName += SystemInformation.UserName;

                // check if this is a logon or startup trigger, in this case set the account information/credentials
                // the account information is required by the system to see the trigger
                if (task.Trigger.EventId == TaskEvent.Logon)
                {
                    LogonTrigger trigger = (LogonTrigger)task.Trigger;

                    // run task only when user is logged on
                    newTask.Flags = global::TaskScheduler.WinXP.TaskFlags.RunOnlyIfLoggedOn;
                    if (trigger.UserLogonType == LogonTrigger.LogonType.CustomUser)
                        newTask.SetAccountInformation(trigger.UserName, trigger.Password);
                    else
                        newTask.SetAccountInformation(windowsUserName, null);
                }
                else if (task.Trigger.EventId == TaskEvent.Startup)
                {
                    // A startup trigger with a password runs under the given account, while an
                    // empty password sets an empty account name; Flags are left unchanged in this
                    // branch. A null Password throws NullReferenceException.
                    StartupTrigger trigger = (StartupTrigger)task.Trigger;
                    if (trigger.Password.Length != 0)
                        newTask.SetAccountInformation(trigger.UserName, trigger.Password);
                    else
                        newTask.SetAccountInformation("", null);
                }
                else
                {
                    // Every other trigger kind runs as the current Windows user with a null
                    // password, and only while that user is logged on.
                    newTask.SetAccountInformation(windowsUserName, null);
                    newTask.Flags = global::TaskScheduler.WinXP.TaskFlags.RunOnlyIfLoggedOn;
                }
            
                // A null tag leaves the job's own tag unchanged.
                if (task.Tag != null)
                    newTask.Tag = task.Tag;

                newTask.Save();
            }
            finally
            {
                // Whether or not a step threw, the job is released and the impersonation is
                // reverted.
                if (newTask != null)
                    newTask.Dispose();
                // Revert is called even when ImpersonateTask did not impersonate.
                userLogon.Revert();
            }
        }

        private void ImpersonateTask(Task task, Logon userLogon)
        {
            // check if this is a logon trigger with a custom user, in this case impersonate the user
            // this is required because the system seems to check the user's name when deleting, running or changing the task
            // and if the current user is different from the user assigned to the task, it considers the task hidden 
            // so no operation can be done on the task
            if (task.Trigger.EventId == TaskEvent.Logon
                && ((LogonTrigger)task.Trigger).UserLogonType == LogonTrigger.LogonType.CustomUser)
            {
                LogonTrigger trigger = (LogonTrigger)task.Trigger;

                string[] strEntity = trigger.UserName.Split(new char[] { '\\' });

                string domain;
                string name;
                if (strEntity.Length == 2)
                {
                    domain = strEntity[0];
                    name = strEntity[1];
                }
                else if (strEntity.Length == 1)
                {
                    domain = "";
                    name = strEntity[0];
                }
                else
                {
                    return;
                }          

                userLogon.Impersonate(name, domain, trigger.Password);
            }
        }

        /// <summary>
        /// The bare name is the form RegisteredTasksNames returns.
        /// </summary>
        public void DeleteTask(string name)
        {
            // The job extension is added to the whole name, so "Backup 1.2" is deleted as
            // "Backup 1.2.job".
            scheduledTasks.DeleteTask(name + ".job");
        }

        /// <summary>
        /// Maps a common trigger to a job trigger by EventId, casting to the matching common class;
        /// a trigger whose EventId does not match its class throws InvalidCastException. Start hour
        /// and minute come from BeginDate, except for OneTime, which uses StartDate. Unmapped
        /// events return null.
        /// </summary>
        private static global::TaskScheduler.WinXP.Trigger CreateSchedulerTrigger(global::TaskScheduler.Common.Trigger taskTrigger)
        {
            switch (taskTrigger.EventId)
            {
                case TaskEvent.Daily:
                    {
                        global::TaskScheduler.Common.DailyTrigger daily = (global::TaskScheduler.Common.DailyTrigger)taskTrigger;

                        global::TaskScheduler.WinXP.DailyTrigger trigger = new global::TaskScheduler.WinXP.DailyTrigger(
                                (short)daily.BeginDate.Hour,
                                (short)daily.BeginDate.Minute,
                                (short)daily.Recurrence);
                        // BeginDate is set in full after the constructor's hour and minute; an end
                        // date is copied only when specified.
                        trigger.BeginDate = daily.BeginDate;
                        if (daily.EndDateSpecified)
                            trigger.EndDate = daily.EndDate;

                        return trigger;
                    }

                case TaskEvent.Weekly:
                    {
                        global::TaskScheduler.Common.WeeklyTrigger weekly = (global::TaskScheduler.Common.WeeklyTrigger)taskTrigger;

                        global::TaskScheduler.WinXP.DaysOfTheWeek daysOfTheWeek = StringToDaysOfWeek(weekly.DaysOfWeek);

                        global::TaskScheduler.WinXP.WeeklyTrigger trigger = new global::TaskScheduler.WinXP.WeeklyTrigger(
                            (short)weekly.BeginDate.Hour,
                            (short)weekly.BeginDate.Minute,
                            daysOfTheWeek,
                            (short)weekly.Recurrence);
                        trigger.BeginDate = weekly.BeginDate;
                        if (weekly.EndDateSpecified)
                            trigger.EndDate = weekly.EndDate;

                        return trigger;
                    }
                case TaskEvent.Monthly:
                    {
                        global::TaskScheduler.Common.MonthlyTrigger monthly = (global::TaskScheduler.Common.MonthlyTrigger)taskTrigger;

                        global::TaskScheduler.WinXP.MonthsOfTheYear monthsOfTheYear = StringToMonthsOfYear(monthly.Months);

                        global::TaskScheduler.WinXP.Trigger trigger;

                        // WeekUsed picks the day-of-week form (day number 1–7 plus week number
                        // 1–5) over the day-of-month form; out-of-range values throw
                        // ArgumentException from the helpers.
                        if (monthly.WeekUsed)
                        {
                            global::TaskScheduler.WinXP.DaysOfTheWeek daysOfTheWeek = IntegerToDaysOfWeek(monthly.Day);
                            global::TaskScheduler.WinXP.WhichWeek whichWeek = IntegerToWhichWeek(monthly.Week);

                            trigger = new global::TaskScheduler.WinXP.MonthlyDOWTrigger(
                                (short)monthly.BeginDate.Hour,
                                (short)monthly.BeginDate.Minute,
                                daysOfTheWeek,
                                whichWeek,
                                monthsOfTheYear);
                        }
                        else
                        {
                            // The day-of-month form takes an array, but only one day is stored,
                            // which matches LoadTrigger reading only Days[0].
                            int[] days = new int[1];
                            days[0] = monthly.Day;

                            trigger = new global::TaskScheduler.WinXP.MonthlyTrigger(
                                (short)monthly.BeginDate.Hour,
                                (short)monthly.BeginDate.Minute,
                                days,
                                monthsOfTheYear);
                        }

                        trigger.BeginDate = monthly.BeginDate;
                        if (monthly.EndDateSpecified)
                            trigger.EndDate = monthly.EndDate;

                        return trigger;
                    }

                // Continuous runs are expressed as a daily trigger that repeats every
                // IntervalMinutes within a window of DurationMinutes starting at the daily start
                // time.
                case TaskEvent.Continuously:
                    {
                        global::TaskScheduler.Common.ContinuouslyTrigger continuously = (global::TaskScheduler.Common.ContinuouslyTrigger)taskTrigger;
                        
                        global::TaskScheduler.WinXP.DailyTrigger trigger = new global::TaskScheduler.WinXP.DailyTrigger(
                            (short)continuously.BeginDate.Hour,
                            (short)continuously.BeginDate.Minute);
                        trigger.BeginDate = continuously.BeginDate;
                        trigger.DaysInterval = 1;   // without it the schedule is only once

                        if (continuously.BeginLimitSpecified)
                        {
                            // With a begin limit, the daily start time moves from BeginDate's time
                            // to the limit's time.
                            trigger.StartHour = (short)continuously.BeginLimit.Hour;
                            trigger.StartMinute = (short)continuously.BeginLimit.Minute;
                        }

                        if (continuously.EndLimitSpecified)
                        {
                            // The window is the gap between the limits, wrapped over midnight when
                            // negative. For example, limits of 22:00 and 02:00 on the same date
                            // give −1200 minutes, and adding 1440 gives 240. The int cast drops
                            // fractions of a minute. BeginLimit is read here even when
                            // BeginLimitSpecified is false.
                            TimeSpan timeSpan = continuously.EndLimit - continuously.BeginLimit;
                            double minutes = timeSpan.TotalMinutes;
                            if (minutes < 0)
                                minutes = 1440 + minutes;

                            trigger.DurationMinutes = (int)minutes;
                        }
                        else
                        {
                            // Without an end limit, the window covers a full day of 1440 minutes.
                            trigger.DurationMinutes = 1440;
                        }

                        // Period is treated as seconds: 900 gives an interval of 15 minutes.
                        // Anything under 60 gives 0, which CreateCommonTask reads as no repeat
                        // interval.
                        trigger.IntervalMinutes = (int)(continuously.Period / 60);

                        if (continuously.EndDateSpecified)
                            trigger.EndDate = continuously.EndDate;

                        return trigger;
                    }

                case TaskEvent.OneTime:
                    {
                        global::TaskScheduler.Common.OnceTrigger once = (global::TaskScheduler.Common.OnceTrigger)taskTrigger;

                        // Only the start moment is carried over; nothing else from OnceTrigger is
                        // mapped.
                        global::TaskScheduler.WinXP.RunOnceTrigger trigger = new global::TaskScheduler.WinXP.RunOnceTrigger(once.StartDate);

                        return trigger;
                    }

                case TaskEvent.Startup:
                    {
                        // Event triggers carry no time settings; AddTask sets the account details
                        // for startup and logon.
                        global::TaskScheduler.WinXP.OnSystemStartTrigger trigger = new global::TaskScheduler.WinXP.OnSystemStartTrigger();

                        return trigger;
                    }

                case TaskEvent.Logon:
                    {
                        global::TaskScheduler.WinXP.OnLogonTrigger trigger = new global::TaskScheduler.WinXP.OnLogonTrigger();

                        return trigger;
                    }

                case TaskEvent.Idle:
                    {
                        global::TaskScheduler.WinXP.OnIdleTrigger trigger = new global::TaskScheduler.WinXP.OnIdleTrigger();

                        return trigger;
                    }

                default:
                    return null;
            }
        }

		/// <summary>
		/// Reads seven characters, with index 0 as Sunday through index 6 as Saturday. Only '1'
		/// sets a day, any other character leaves it clear, and characters past the seventh are
		/// ignored. For example, "0100010" gives Monday | Friday. Shorter strings throw
		/// ArgumentException.
		/// </summary>
		private static global::TaskScheduler.WinXP.DaysOfTheWeek StringToDaysOfWeek(string strDays)
		{
            if (strDays.Length < 7)
                throw new ArgumentException("Invalid days string");

			global::TaskScheduler.WinXP.DaysOfTheWeek days = (global::TaskScheduler.WinXP.DaysOfTheWeek)0;

			if (strDays[0] == '1') days |= global::TaskScheduler.WinXP.DaysOfTheWeek.Sunday;
			if (strDays[1] == '1') days |= global::TaskScheduler.WinXP.DaysOfTheWeek.Monday;
			if (strDays[2] == '1') days |= global::TaskScheduler.WinXP.DaysOfTheWeek.Tuesday;
			if (strDays[3] == '1') days |= global::TaskScheduler.WinXP.DaysOfTheWeek.Wednesday;
			if (strDays[4] == '1') days |= global::TaskScheduler.WinXP.DaysOfTheWeek.Thursday;
			if (strDays[5] == '1') days |= global::TaskScheduler.WinXP.DaysOfTheWeek.Friday;
			if (strDays[6] == '1') days |= global::TaskScheduler.WinXP.DaysOfTheWeek.Saturday;

			return days;
		}

		/// <summary>
		/// Inverse of StringToDaysOfWeek: starts from "0000000" and sets one position per day flag,
		/// so Monday | Friday gives "0100010".
		/// </summary>
		private static string DaysOfWeekToString(global::TaskScheduler.WinXP.DaysOfTheWeek daysOfWeek)
		{
			System.Text.StringBuilder result = new System.Text.StringBuilder();
			result.Append('0', 7);
			
			if ((daysOfWeek & global::TaskScheduler.WinXP.DaysOfTheWeek.Sunday) != 0) result[0] = '1';
			if ((daysOfWeek & global::TaskScheduler.WinXP.DaysOfTheWeek.Monday) != 0) result[1] = '1';
			if ((daysOfWeek & global::TaskScheduler.WinXP.DaysOfTheWeek.Tuesday) != 0) result[2] = '1';
			if ((daysOfWeek & global::TaskScheduler.WinXP.DaysOfTheWeek.Wednesday) != 0) result[3] = '1';
			if ((daysOfWeek & global::TaskScheduler.WinXP.DaysOfTheWeek.Thursday) != 0) result[4] = '1';
			if ((daysOfWeek & global::TaskScheduler.WinXP.DaysOfTheWeek.Friday) != 0) result[5] = '1';
			if ((daysOfWeek & global::TaskScheduler.WinXP.DaysOfTheWeek.Saturday) != 0) result[6] = '1';

			return result.ToString();
		}

		/// <summary>
		/// Turns a 1-based day number into a single bit by shifting: 1 gives 1, 3 gives 4, 7 gives
		/// 64. Values outside 1–7 throw ArgumentException.
		/// </summary>
		private static global::TaskScheduler.WinXP.DaysOfTheWeek IntegerToDaysOfWeek(int day)
		{
            if (day < 1 || day > 7)
                throw new ArgumentException("Invalid day value");

			return (global::TaskScheduler.WinXP.DaysOfTheWeek)(short)(1 << (day-1));
		}

        /// <summary>
        /// Counts right shifts until the value reaches zero, giving the 1-based position of the
        /// highest set bit; for a single day, this inverts IntegerToDaysOfWeek. For example, 4 → 2
        /// → 1 → 0 takes three shifts, so the result is 3. No bits set gives 0.
        /// </summary>
        private static int DaysOfWeekToInteger(global::TaskScheduler.WinXP.DaysOfTheWeek daysOfWeek)
        {
            int day = (int) daysOfWeek;
            int result = 0;
            while (day != 0)
            {
                day >>= 1;
                ++result;
            }
            return result;
        }

		/// <summary>
		/// Same scheme as StringToDaysOfWeek with twelve characters and index 0 as January:
		/// "100000000001" gives January | December. Shorter strings throw ArgumentException.
		/// </summary>
		private static global::TaskScheduler.WinXP.MonthsOfTheYear StringToMonthsOfYear(string strMonths)
		{
            if (strMonths.Length < 12)
                throw new ArgumentException("Invalid months string");
			
            global::TaskScheduler.WinXP.MonthsOfTheYear months = (global::TaskScheduler.WinXP.MonthsOfTheYear)0;

			if (strMonths[0] == '1') months |= global::TaskScheduler.WinXP.MonthsOfTheYear.January;
			if (strMonths[1] == '1') months |= global::TaskScheduler.WinXP.MonthsOfTheYear.February;
			if (strMonths[2] == '1') months |= global::TaskScheduler.WinXP.MonthsOfTheYear.March;
			if (strMonths[3] == '1') months |= global::TaskScheduler.WinXP.MonthsOfTheYear.April;
			if (strMonths[4] == '1') months |= global::TaskScheduler.WinXP.MonthsOfTheYear.May;
			if (strMonths[5] == '1') months |= global::TaskScheduler.WinXP.MonthsOfTheYear.June;
			if (strMonths[6] == '1') months |= global::TaskScheduler.WinXP.MonthsOfTheYear.July;
			if (strMonths[7] == '1') months |= global::TaskScheduler.WinXP.MonthsOfTheYear.August;
			if (strMonths[8] == '1') months |= global::TaskScheduler.WinXP.MonthsOfTheYear.September;
			if (strMonths[9] == '1') months |= global::TaskScheduler.WinXP.MonthsOfTheYear.October;
			if (strMonths[10] == '1') months |= global::TaskScheduler.WinXP.MonthsOfTheYear.November;
			if (strMonths[11] == '1') months |= global::TaskScheduler.WinXP.MonthsOfTheYear.December;

			return months;
		}

		/// <summary>
		/// Inverse of StringToMonthsOfYear, starting from twelve '0' characters and setting one per
		/// month flag.
		/// </summary>
		private static string MonthsOfYearToString(global::TaskScheduler.WinXP.MonthsOfTheYear monthsOfYear)
		{
			System.Text.StringBuilder result = new System.Text.StringBuilder();
            result.Append('0', 12);

			if ((monthsOfYear & global::TaskScheduler.WinXP.MonthsOfTheYear.January) != 0) result[0] = '1';
			if ((monthsOfYear & global::TaskScheduler.WinXP.MonthsOfTheYear.February) != 0) result[1] = '1';
			if ((monthsOfYear & global::TaskScheduler.WinXP.MonthsOfTheYear.March) != 0) result[2] = '1';
			if ((monthsOfYear & global::TaskScheduler.WinXP.MonthsOfTheYear.April) != 0) result[3] = '1';
			if ((monthsOfYear & global::TaskScheduler.WinXP.MonthsOfTheYear.May) != 0) result[4] = '1';
			if ((monthsOfYear & global::TaskScheduler.WinXP.MonthsOfTheYear.June) != 0) result[5] = '1';
            if ((monthsOfYear & global::TaskScheduler.WinXP.MonthsOfTheYear.July) != 0) result[6] = '1';
			if ((monthsOfYear & global::TaskScheduler.WinXP.MonthsOfTheYear.August) != 0) result[7] = '1';
			if ((monthsOfYear & global::TaskScheduler.WinXP.MonthsOfTheYear.September) != 0) result[8] = '1';
			if ((monthsOfYear & global::TaskScheduler.WinXP.MonthsOfTheYear.October) != 0) result[9] = '1';
			if ((monthsOfYear & global::TaskScheduler.WinXP.MonthsOfTheYear.November) != 0) result[10] = '1';
			if ((monthsOfYear & global::TaskScheduler.WinXP.MonthsOfTheYear.December) != 0) result[11] = '1';

			return result.ToString();
		}

        /// <summary>
        /// Accepts 1–5 and casts the number straight to WhichWeek, so it relies on the enum's
        /// numeric values matching these numbers.
        /// </summary>
        private static global::TaskScheduler.WinXP.WhichWeek IntegerToWhichWeek(int week)
        {
            if (week < 1 || week > 5)
                throw new ArgumentException("Invalid day value");

            return (global::TaskScheduler.WinXP.WhichWeek)(short)week;
        }

        /// <summary>
        /// Opens, runs and closes the named job; Close runs even when Run throws, while a failing
        /// OpenTask throws before the try.
        /// </summary>
        public void RunTask(string name)
        {
            global::TaskScheduler.WinXP.Task task = scheduledTasks.OpenTask(name);
            try
            {
                task.Run();
            }
            finally
            {
                task.Close();
            }
        }

        /// <summary>
        /// Changes only the Disabled bit, leaving the other flags as they were, then saves; the job
        /// is closed whether or not Save succeeds.
        /// </summary>
        public void ChangeStatus(string name, bool bEnabled)
        {
            global::TaskScheduler.WinXP.Task task = scheduledTasks.OpenTask(name);
            try
            {
                if (bEnabled)
                {
                    task.Flags &= ~global::TaskScheduler.WinXP.TaskFlags.Disabled;
                }
                else
                {
                    task.Flags |= global::TaskScheduler.WinXP.TaskFlags.Disabled;
                }

                task.Save();
            }
            finally
            {
                task.Close();
            }
        }

        /// <summary>
        /// Saves a copy under newName first, and the old job is deleted only after that save
        /// returns, so a failed save leaves the old job in place.
        /// </summary>
        public void ChangeName(string name, string newName)
        {
            // open the existing task and change its name
            global::TaskScheduler.WinXP.Task task = scheduledTasks.OpenTask(name);
            try
            {
                // save it with the new name, creating the .job file
                task.Save(newName);
            }
            finally
            {
                task.Close();
            }

            // delete the old task
            scheduledTasks.DeleteTask(name); 
        }

    }
}
