// Stand-in for the Task Scheduler 1.0 wrapper library (namespace TaskScheduler.WinXP): only the
// types and members WinXPAdaptor.cs uses. Each task is a file "<name>.job" (XML here) in the store
// folder of TaskStore.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Linq;

namespace TaskScheduler.WinXP
{
    [Flags]
    public enum TaskFlags
    {
        Disabled = 0x4,
        Hidden = 0x200,
        RunOnlyIfLoggedOn = 0x2000
    }

    [Flags]
    public enum DaysOfTheWeek : short
    {
        Sunday = 0x1,
        Monday = 0x2,
        Tuesday = 0x4,
        Wednesday = 0x8,
        Thursday = 0x10,
        Friday = 0x20,
        Saturday = 0x40
    }

    [Flags]
    public enum MonthsOfTheYear : short
    {
        January = 0x1,
        February = 0x2,
        March = 0x4,
        April = 0x8,
        May = 0x10,
        June = 0x20,
        July = 0x40,
        August = 0x80,
        September = 0x100,
        October = 0x200,
        November = 0x400,
        December = 0x800
    }

    /// <summary>
    /// Week of the month: 1 to 4, and 5 for the last week.
    /// </summary>
    public enum WhichWeek : short
    {
    }

    /// <summary>
    /// The scheduled tasks of this computer (the adaptor names no other).
    /// </summary>
    public class ScheduledTasks
    {
        public ScheduledTasks()
        {
        }

        /// <summary>
        /// The computer name is ignored here, so every instance works on the same local store
        /// folder. The library's constructor instead connects to the Task Scheduler of the named
        /// computer.
        /// </summary>
        public ScheduledTasks(string computer)
        {
        }

        internal static string Bare(string name)
        {
            return name.EndsWith(".job", StringComparison.OrdinalIgnoreCase) ? name.Substring(0, name.Length - 4) : name;
        }

        internal static string FileOf(string name)
        {
            return Path.Combine(TaskStore.Folder, Bare(name) + ".job");
        }

        /// <summary>
        /// File names of the tasks, with the .job extension.
        /// </summary>
        public string[] GetTaskNames()
        {
            string[] files = Directory.GetFiles(TaskStore.Folder, "*.job");
            Array.Sort(files, StringComparer.OrdinalIgnoreCase);
            for (int i = 0; i < files.Length; i++)
                files[i] = Path.GetFileName(files[i]);
            return files;
        }

        /// <summary>
        /// Null when there is no such task.
        /// </summary>
        public Task OpenTask(string name)
        {
            lock (TaskStore.Lock)
            {
                if (!File.Exists(FileOf(name)))
                    return null;
                return new Task(ScheduledTasks.Bare(name), XElement.Load(FileOf(name)));
            }
        }

        /// <summary>
        /// A new task, stored by its Save; the name must not be taken.
        /// </summary>
        public Task CreateTask(string name)
        {
            if (File.Exists(FileOf(name)))
                throw new ArgumentException("The task \"" + name + "\" already exists.", "name");
            return new Task(ScheduledTasks.Bare(name), null);
        }

        public bool DeleteTask(string name)
        {
            lock (TaskStore.Lock)
            {
                if (!File.Exists(FileOf(name)))
                    return false;
                File.Delete(FileOf(name));
                return true;
            }
        }
    }

    public class Task : IDisposable
    {
        private string name;
        private string comment = "";
        private TaskFlags flags;
        private TriggerList triggers = new TriggerList();
        private string applicationName = "";
        private string parameters = "";
        private string workingDirectory = "";
        private object tag;
        private string creator;
        private string accountName = "";
        private bool maxRunTimeLimited = true;

        internal Task(string name, XElement job)
        {
            this.name = name;
            creator = Environment.UserName;
            if (job == null)
                return;
            comment = (string)job.Attribute("Comment");
            flags = (TaskFlags)(int)job.Attribute("Flags");
            applicationName = (string)job.Attribute("ApplicationName");
            parameters = (string)job.Attribute("Parameters");
            workingDirectory = (string)job.Attribute("WorkingDirectory");
            creator = (string)job.Attribute("Creator");
            accountName = (string)job.Attribute("AccountName");
            maxRunTimeLimited = (bool)job.Attribute("MaxRunTimeLimited");
            if (job.Attribute("Tag") != null)
                tag = new BinaryFormatter().Deserialize(new MemoryStream(Convert.FromBase64String((string)job.Attribute("Tag"))));
            foreach (XElement trigger in job.Elements("Trigger"))
                triggers.Add(Trigger.Load(trigger));
        }

        private XElement Job
        {
            get
            {
                XElement job = new XElement("Job",
                    new XAttribute("Comment", comment == null ? "" : comment),
                    new XAttribute("Flags", (int)flags),
                    new XAttribute("ApplicationName", applicationName == null ? "" : applicationName),
                    new XAttribute("Parameters", parameters == null ? "" : parameters),
                    new XAttribute("WorkingDirectory", workingDirectory == null ? "" : workingDirectory),
                    new XAttribute("Creator", creator),
                    new XAttribute("AccountName", accountName),
                    new XAttribute("MaxRunTimeLimited", maxRunTimeLimited));
                if (tag != null)
                {
                    MemoryStream stream = new MemoryStream();
                    new BinaryFormatter().Serialize(stream, tag);
                    job.SetAttributeValue("Tag", Convert.ToBase64String(stream.ToArray()));
                }
                foreach (Trigger trigger in triggers)
                    job.Add(trigger.Save());
                return job;
            }
        }

        public string Name { get { return name; } }
        public string Comment { get { return comment; } set { comment = value; } }
        public TaskFlags Flags { get { return flags; } set { flags = value; } }
        public TriggerList Triggers { get { return triggers; } }
        public string ApplicationName { get { return applicationName; } set { applicationName = value; } }
        public string Parameters { get { return parameters; } set { parameters = value; } }
        public string WorkingDirectory { set { workingDirectory = value; } }
        public object Tag { get { return tag; } set { tag = value; } }
        public string Creator { get { return creator; } }
        public string AccountName { get { return accountName; } }
        public bool MaxRunTimeLimited { set { maxRunTimeLimited = value; } }

        /// <summary>
        /// Exit code of the most recent run (0 when it has not run).
        /// </summary>
        public int ExitCode
        {
            get { string s = TaskStore.Status(ScheduledTasks.FileOf(name), "ExitCode"); return s == null ? 0 : int.Parse(s, CultureInfo.InvariantCulture); }
        }

        public DateTime MostRecentRunTime
        {
            get { string s = TaskStore.Status(ScheduledTasks.FileOf(name), "MostRecentRunTime"); return s == null ? DateTime.MinValue : DateTime.Parse(s, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind); }
        }

        public DateTime NextRunTime
        {
            get
            {
                if ((flags & TaskFlags.Disabled) != 0)
                    return DateTime.MinValue;
                List<Recurrence> list = new List<Recurrence>();
                foreach (Trigger trigger in triggers)
                    if (trigger.Recurrence != null)
                        list.Add(trigger.Recurrence);
                return Recurrence.NextAfter(list, DateTime.Now);
            }
        }

        /// <summary>
        /// An empty account runs the task as the system; the password is not kept.
        /// </summary>
        public void SetAccountInformation(string accountName, string password)
        {
            // Unlike this stub, the library hands both the account and the password to the Task
            // Scheduler, so the task can later run under that account.
            this.accountName = accountName == null ? "" : accountName;
        }

        public void Save()
        {
            Save(name);
        }

        /// <summary>
        /// Saves the task as a job of that name, with the run history of the stored one; an old
        /// job of another name stays.
        /// </summary>
        public void Save(string newName)
        {
            string oldFile = ScheduledTasks.FileOf(name);
            name = ScheduledTasks.Bare(newName);
            lock (TaskStore.Lock)
            {
                XElement job = Job;
                if (File.Exists(oldFile))
                    job.Add(XElement.Load(oldFile).Elements("Status"));
                job.Save(ScheduledTasks.FileOf(name));
            }
        }

        /// <summary>
        /// Starts the program now, recording the run time, then the exit code.
        /// </summary>
        public void Run()
        {
            UpdateStatus("MostRecentRunTime", DateTime.Now.ToString("o", CultureInfo.InvariantCulture));
            int result = TaskStore.Start(applicationName, parameters, workingDirectory, delegate(int code) { UpdateStatus("ExitCode", code); });
            if (result != 0)
                UpdateStatus("ExitCode", result);
        }

        /// <summary>
        /// Nothing is held open: every change is written by Save.
        /// </summary>
        public void Close()
        {
        }

        public void Dispose()
        {
            // Close is empty in this stub, so Dispose frees nothing and the object stays usable.
            // The library's Close releases the COM task object, and the task cannot be used after
            // that.
            Close();
        }

        private void UpdateStatus(string attribute, object value)
        {
            TaskStore.Update(ScheduledTasks.FileOf(name), "Status", attribute, value);
        }
    }

    public class TriggerList : IEnumerable
    {
        private readonly List<Trigger> list = new List<Trigger>();

        public int Count { get { return list.Count; } }

        public Trigger this[int index] { get { return list[index]; } }

        public void Add(Trigger trigger)
        {
            list.Add(trigger);
        }

        public IEnumerator GetEnumerator()
        {
            return list.GetEnumerator();
        }
    }

    /// <summary>
    /// Base of the triggers: the days it runs on start at BeginDate (a date), until EndDate.
    /// </summary>
    public abstract class Trigger
    {
        private DateTime beginDate = DateTime.Today;
        private DateTime endDate = DateTime.MinValue;
        private int intervalMinutes;
        internal int durationMinutes;

        public DateTime BeginDate { get { return beginDate; } set { beginDate = value.Date; } }
        public DateTime EndDate { get { return endDate; } set { endDate = value.Date; } }
        public bool HasEndDate { get { return endDate != DateTime.MinValue; } }
        public int IntervalMinutes { get { return intervalMinutes; } set { intervalMinutes = value; } }
        public int DurationMinutes { set { durationMinutes = value; } }

        /// <summary>
        /// The run times, or null for an event trigger.
        /// </summary>
        internal virtual Recurrence Recurrence
        {
            get { return null; }
        }

        internal virtual XElement Save()
        {
            return new XElement("Trigger",
                new XAttribute("Type", GetType().Name),
                new XAttribute("BeginDate", beginDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)),
                new XAttribute("EndDate", HasEndDate ? endDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) : ""),
                new XAttribute("IntervalMinutes", intervalMinutes),
                new XAttribute("DurationMinutes", durationMinutes));
        }

        internal static Trigger Load(XElement x)
        {
            Trigger trigger;
            short hour = (short)((int?)x.Attribute("StartHour") ?? 0);
            short minute = (short)((int?)x.Attribute("StartMinute") ?? 0);
            DaysOfTheWeek days = (DaysOfTheWeek)(short)((int?)x.Attribute("WeekDays") ?? 0);
            MonthsOfTheYear months = (MonthsOfTheYear)(short)((int?)x.Attribute("Months") ?? 0);
            switch ((string)x.Attribute("Type"))
            {
                case "RunOnceTrigger": trigger = new RunOnceTrigger(DateTime.Today); break;
                case "DailyTrigger": trigger = new DailyTrigger(hour, minute, (short)(int)x.Attribute("DaysInterval")); break;
                case "WeeklyTrigger": trigger = new WeeklyTrigger(hour, minute, days, (short)(int)x.Attribute("WeeksInterval")); break;
                case "MonthlyDOWTrigger": trigger = new MonthlyDOWTrigger(hour, minute, days, (WhichWeek)(short)(int)x.Attribute("WhichWeeks"), months); break;
                case "MonthlyTrigger":
                    List<int> list = new List<int>();
                    foreach (string day in ((string)x.Attribute("Days")).Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                        list.Add(int.Parse(day, CultureInfo.InvariantCulture));
                    trigger = new MonthlyTrigger(hour, minute, list.ToArray(), months);
                    break;
                case "OnIdleTrigger": trigger = new OnIdleTrigger(); break;
                case "OnSystemStartTrigger": trigger = new OnSystemStartTrigger(); break;
                default: trigger = new OnLogonTrigger(); break;
            }
            StartableTrigger startable = trigger as StartableTrigger;
            if (startable != null)
            {
                startable.StartHour = hour;
                startable.StartMinute = minute;
            }
            trigger.BeginDate = DateTime.Parse((string)x.Attribute("BeginDate"), CultureInfo.InvariantCulture);
            if (((string)x.Attribute("EndDate")).Length != 0)
                trigger.EndDate = DateTime.Parse((string)x.Attribute("EndDate"), CultureInfo.InvariantCulture);
            trigger.IntervalMinutes = (int)x.Attribute("IntervalMinutes");
            trigger.DurationMinutes = (int)x.Attribute("DurationMinutes");
            return trigger;
        }
    }

    /// <summary>
    /// A trigger that runs at a time of day (StartHour:StartMinute).
    /// </summary>
    public abstract class StartableTrigger : Trigger
    {
        private short startHour;
        private short startMinute;

        public short StartHour { get { return startHour; } set { startHour = value; } }
        public short StartMinute { get { return startMinute; } set { startMinute = value; } }

        // what the subclasses add to the run times and the saved element
        internal short daysInterval = 1, weeksInterval = 1, whichWeeks;
        internal DaysOfTheWeek weekDays;
        internal MonthsOfTheYear months;
        internal int[] days = new int[0];

        internal abstract RecurrenceKind Kind { get; }

        internal override Recurrence Recurrence
        {
            get
            {
                Recurrence r = new Recurrence();
                r.Kind = Kind;
                r.Start = BeginDate.AddHours(startHour).AddMinutes(startMinute);
                if (HasEndDate)
                    r.End = EndDate.AddDays(1).AddTicks(-1);
                r.Interval = Kind == RecurrenceKind.Weekly ? weeksInterval : daysInterval;
                r.DaysOfWeek = (int)weekDays;
                r.Months = (int)months;
                r.Weeks = whichWeeks > 0 ? 1 << (whichWeeks - 1) : 0;     // 5, the last week, is 0x10
                foreach (int day in days)
                    r.DaysOfMonth |= 1 << (day - 1);
                r.RepeatEvery = TimeSpan.FromMinutes(IntervalMinutes);
                r.RepeatFor = TimeSpan.FromMinutes(durationMinutes);
                return r;
            }
        }

        internal override XElement Save()
        {
            XElement x = base.Save();
            x.Add(new XAttribute("StartHour", startHour), new XAttribute("StartMinute", startMinute),
                new XAttribute("DaysInterval", daysInterval), new XAttribute("WeeksInterval", weeksInterval),
                new XAttribute("WhichWeeks", whichWeeks), new XAttribute("WeekDays", (int)weekDays),
                new XAttribute("Months", (int)months), new XAttribute("Days", string.Join(",", Array.ConvertAll(days, d => d.ToString(CultureInfo.InvariantCulture)))));
            return x;
        }
    }

    public class RunOnceTrigger : StartableTrigger
    {
        public RunOnceTrigger(DateTime runDateTime)
        {
            BeginDate = runDateTime;
            StartHour = (short)runDateTime.Hour;
            StartMinute = (short)runDateTime.Minute;
        }

        internal override RecurrenceKind Kind { get { return RecurrenceKind.Once; } }
    }

    public class DailyTrigger : StartableTrigger
    {
        public DailyTrigger(short hour, short minutes, short daysInterval)
        {
            StartHour = hour;
            StartMinute = minutes;
            this.daysInterval = daysInterval;
        }

        public DailyTrigger(short hour, short minutes) : this(hour, minutes, 1)
        {
        }

        public short DaysInterval { get { return daysInterval; } set { daysInterval = value; } }

        internal override RecurrenceKind Kind { get { return RecurrenceKind.Daily; } }
    }

    public class WeeklyTrigger : StartableTrigger
    {
        public WeeklyTrigger(short hour, short minutes, DaysOfTheWeek daysOfTheWeek, short weeksInterval)
        {
            StartHour = hour;
            StartMinute = minutes;
            weekDays = daysOfTheWeek;
            this.weeksInterval = weeksInterval;
        }

        public DaysOfTheWeek WeekDays { get { return weekDays; } }
        public short WeeksInterval { get { return weeksInterval; } }

        internal override RecurrenceKind Kind { get { return RecurrenceKind.Weekly; } }
    }

    public class MonthlyDOWTrigger : StartableTrigger
    {
        public MonthlyDOWTrigger(short hour, short minutes, DaysOfTheWeek daysOfTheWeek, WhichWeek whichWeeks, MonthsOfTheYear months)
        {
            StartHour = hour;
            StartMinute = minutes;
            weekDays = daysOfTheWeek;
            this.whichWeeks = (short)whichWeeks;
            this.months = months;
        }

        public MonthsOfTheYear Months { get { return months; } }
        public short WhichWeeks { get { return whichWeeks; } }
        public DaysOfTheWeek WeekDays { get { return weekDays; } }

        internal override RecurrenceKind Kind { get { return RecurrenceKind.MonthlyDOW; } }
    }

    public class MonthlyTrigger : StartableTrigger
    {
        public MonthlyTrigger(short hour, short minutes, int[] daysOfMonth, MonthsOfTheYear months)
        {
            StartHour = hour;
            StartMinute = minutes;
            days = daysOfMonth;
            this.months = months;
        }

        public MonthsOfTheYear Months { get { return months; } }
        public int[] Days { get { return days; } }

        internal override RecurrenceKind Kind { get { return RecurrenceKind.Monthly; } }
    }

    public class OnIdleTrigger : Trigger
    {
    }

    public class OnSystemStartTrigger : Trigger
    {
    }

    public class OnLogonTrigger : Trigger
    {
    }
}
