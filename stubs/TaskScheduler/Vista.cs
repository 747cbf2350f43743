// Stand-in for the Task Scheduler 2.0 COM interop (taskschd.dll imported as namespace
// TaskScheduler.Vista): only the types and members VistaAdaptor.cs uses. Registered tasks are
// XML files "<name>.xml" in the store folder of TaskStore.cs; the objects read and write them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;
using System.Xml.Linq;

namespace TaskScheduler.Vista
{
    public enum _TASK_ENUM_FLAGS
    {
        TASK_ENUM_HIDDEN = 1
    }

    public enum _TASK_TRIGGER_TYPE2
    {
        TASK_TRIGGER_TIME = 1,
        TASK_TRIGGER_DAILY = 2,
        TASK_TRIGGER_WEEKLY = 3,
        TASK_TRIGGER_MONTHLY = 4,
        TASK_TRIGGER_MONTHLYDOW = 5,
        TASK_TRIGGER_IDLE = 6,
        TASK_TRIGGER_BOOT = 8,
        TASK_TRIGGER_LOGON = 9
    }

    public enum _TASK_ACTION_TYPE
    {
        TASK_ACTION_EXEC = 0,
        TASK_ACTION_SEND_EMAIL = 6,
        TASK_ACTION_SHOW_MESSAGE = 7
    }

    public enum _TASK_LOGON_TYPE
    {
        TASK_LOGON_PASSWORD = 1,
        TASK_LOGON_INTERACTIVE_TOKEN = 3,
        TASK_LOGON_SERVICE_ACCOUNT = 5
    }

    public enum _TASK_RUNLEVEL
    {
        TASK_RUNLEVEL_HIGHEST = 1
    }

    [Flags]
    public enum _TASK_CREATION
    {
        TASK_UPDATE = 4,
        TASK_CREATE_OR_UPDATE = 6
    }

    public interface ITaskFolder
    {
        IRegisteredTaskCollection GetTasks(int flags);
        IRegisteredTask GetTask(string path);
        void DeleteTask(string name, int flags);
        IRegisteredTask RegisterTaskDefinition(string path, ITaskDefinition pDefinition, int flags, object userId, object password, _TASK_LOGON_TYPE logonType, object sddl);
    }

    public interface IRegisteredTaskCollection : IEnumerable
    {
        int Count { get; }
    }

    public interface IRegisteredTask
    {
        string Name { get; }
        ITaskDefinition Definition { get; }
        DateTime NextRunTime { get; }
        DateTime LastRunTime { get; }
        int LastTaskResult { get; }
        int NumberOfMissedRuns { get; }
        bool Enabled { set; }
        void Run(object parameters);
    }

    public interface ITaskDefinition
    {
        IRegistrationInfo RegistrationInfo { get; }
        ITaskSettings Settings { get; }
        ITriggerCollection Triggers { get; }
        IActionCollection Actions { get; }
        IPrincipal Principal { get; }
        string Data { get; set; }
    }

    public interface IRegistrationInfo
    {
        string Description { get; set; }
        string Author { get; set; }
        string Date { get; }
    }

    public interface ITaskSettings
    {
        bool Enabled { get; }
        bool StartWhenAvailable { set; }
        bool DisallowStartIfOnBatteries { set; }
        bool StopIfGoingOnBatteries { set; }
    }

    public interface ITriggerCollection : IEnumerable
    {
        int Count { get; }
        ITrigger Create(_TASK_TRIGGER_TYPE2 type);
    }

    public interface ITrigger
    {
        _TASK_TRIGGER_TYPE2 Type { get; }
        IRepetitionPattern Repetition { get; }
        string StartBoundary { get; set; }
        string EndBoundary { get; set; }
    }

    public interface IRepetitionPattern
    {
        string Duration { get; set; }
        string Interval { set; }
        bool StopAtDurationEnd { set; }
    }

    public interface ITimeTrigger : ITrigger { }
    public interface IBootTrigger : ITrigger { }
    public interface IIdleTrigger : ITrigger { }

    public interface IDailyTrigger : ITrigger
    {
        short DaysInterval { get; set; }
    }

    public interface IWeeklyTrigger : ITrigger
    {
        short DaysOfWeek { get; set; }
        short WeeksInterval { get; set; }
    }

    public interface IMonthlyTrigger : ITrigger
    {
        int DaysOfMonth { get; set; }
        short MonthsOfYear { get; set; }
    }

    public interface IMonthlyDOWTrigger : ITrigger
    {
        short DaysOfWeek { get; set; }
        short WeeksOfMonth { get; set; }
        short MonthsOfYear { get; set; }
    }

    public interface ILogonTrigger : ITrigger
    {
        string UserId { get; set; }
    }

    public interface IActionCollection : IEnumerable
    {
        int Count { get; }
        IAction Create(_TASK_ACTION_TYPE type);
    }

    public interface IAction
    {
        _TASK_ACTION_TYPE Type { get; }
    }

    public interface IExecAction : IAction
    {
        string Path { get; set; }
        string Arguments { get; set; }
        string WorkingDirectory { set; }
    }

    public interface IEmailAction : IAction
    {
        string Server { get; }
        string Subject { get; }
        string To { get; }
        string Cc { get; }
        string Bcc { get; }
        string From { get; }
        string Body { get; }
        object[] Attachments { get; }
    }

    public interface IShowMessageAction : IAction
    {
        string Title { get; }
        string MessageBody { get; }
    }

    public interface IPrincipal
    {
        string UserId { get; set; }
        _TASK_LOGON_TYPE LogonType { get; set; }
        _TASK_RUNLEVEL RunLevel { set; }
    }

    /// <summary>
    /// The task service (ITaskService) of the local computer; its one folder is the root.
    /// </summary>
    public class TaskSchedulerClass
    {
        /// <summary>
        /// In this stub every argument is ignored and the call does nothing. The real
        /// ITaskService.Connect connects to the named computer with the given credentials and fails
        /// when it cannot.
        /// </summary>
        public void Connect(object serverName, object user, object domain, object password)
        {
        }

        /// <summary>
        /// In this stub the path is ignored and every call gives the single store folder. The real
        /// GetFolder returns the folder at that path and fails for a folder that does not exist.
        /// </summary>
        public ITaskFolder GetFolder(string path)
        {
            return new TaskFolder();
        }

        /// <summary>
        /// In this stub flags is ignored. The real NewTask accepts only 0.
        /// </summary>
        public ITaskDefinition NewTask(uint flags)
        {
            return new TaskDefinition(new XElement("Task"));
        }
    }

    /// <summary>
    /// Base of the objects below: each is a view of one element of a task's XML.
    /// </summary>
    internal class Node
    {
        internal readonly XElement x;

        internal Node(XElement x)
        {
            this.x = x;
        }

        protected string Get(string name)
        {
            XAttribute a = x.Attribute(name);
            return a == null ? null : a.Value;
        }

        protected void Set(string name, object value)
        {
            x.SetAttributeValue(name, value == null ? null : Convert.ToString(value, CultureInfo.InvariantCulture));
        }

        protected int GetInt(string name, int empty)
        {
            string s = Get(name);
            return s == null ? empty : int.Parse(s, CultureInfo.InvariantCulture);
        }

        protected XElement Child(string name)
        {
            XElement child = x.Element(name);
            if (child == null)
            {
                child = new XElement(name);
                x.Add(child);
            }
            return child;
        }
    }

    internal class TaskFolder : ITaskFolder
    {
        private const int SCHED_S_TASK_HAS_NOT_RUN = 0x41303;

        internal static string FileOf(string name)
        {
            return Path.Combine(TaskStore.Folder, name.TrimStart('\\') + ".xml");
        }

        public IRegisteredTaskCollection GetTasks(int flags)
        {
            List<IRegisteredTask> tasks = new List<IRegisteredTask>();
            string[] files = Directory.GetFiles(TaskStore.Folder, "*.xml");
            Array.Sort(files, StringComparer.OrdinalIgnoreCase);
            foreach (string file in files)
            {
                RegisteredTask task = new RegisteredTask(Path.GetFileNameWithoutExtension(file));
                if ((flags & (int)_TASK_ENUM_FLAGS.TASK_ENUM_HIDDEN) != 0 || !task.Hidden)
                    tasks.Add(task);
            }
            return new RegisteredTaskCollection(tasks);
        }

        public IRegisteredTask GetTask(string path)
        {
            string name = path.TrimStart('\\');
            if (!File.Exists(FileOf(name)))
                throw new FileNotFoundException("The system cannot find the file specified.", path);
            return new RegisteredTask(name);
        }

        public void DeleteTask(string name, int flags)
        {
            lock (TaskStore.Lock)
            {
                if (!File.Exists(FileOf(name)))
                    throw new FileNotFoundException("The system cannot find the file specified.", name);
                File.Delete(FileOf(name));
            }
        }

        /// <summary>
        /// In this stub flags, password and sddl are ignored, so the task is always created or
        /// replaced and the definition is never checked. The real call honours TASK_CREATE and
        /// TASK_UPDATE. It fails for an existing task when only create is asked and for a missing
        /// task when only update is asked, and it validates the definition.
        /// </summary>
        public IRegisteredTask RegisterTaskDefinition(string path, ITaskDefinition pDefinition, int flags, object userId, object password, _TASK_LOGON_TYPE logonType, object sddl)
        {
            string name = path.TrimStart('\\');
            bool exists = File.Exists(FileOf(name));
            XElement task = new XElement(((TaskDefinition)pDefinition).x);
            TaskDefinition definition = new TaskDefinition(task);
            ((RegistrationInfo)definition.RegistrationInfo).Date = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture);
            string user = userId as string;
            if (user != null && user.Length != 0)
                definition.Principal.UserId = user;
            definition.Principal.LogonType = logonType;

            lock (TaskStore.Lock)
            {
                // an update keeps the run history of the task it replaces
                XElement status = exists ? XElement.Load(FileOf(name)).Element("Status") : null;
                task.Add(status != null ? status : new XElement("Status", new XAttribute("LastTaskResult", SCHED_S_TASK_HAS_NOT_RUN)));
                task.Save(FileOf(name));
            }
            return new RegisteredTask(name);
        }
    }

    internal class RegisteredTaskCollection : IRegisteredTaskCollection
    {
        private readonly List<IRegisteredTask> tasks;

        internal RegisteredTaskCollection(List<IRegisteredTask> tasks)
        {
            this.tasks = tasks;
        }

        public int Count
        {
            get { return tasks.Count; }
        }

        public IEnumerator GetEnumerator()
        {
            return tasks.GetEnumerator();
        }
    }

    /// <summary>
    /// A registered task; every read goes to its file, so it sees what other processes changed.
    /// </summary>
    internal class RegisteredTask : IRegisteredTask
    {
        private const int SCHED_S_TASK_RUNNING = 0x41301;
        private readonly string name;

        internal RegisteredTask(string name)
        {
            this.name = name;
        }

        private XElement Load()
        {
            lock (TaskStore.Lock)
            {
                if (!File.Exists(TaskFolder.FileOf(name)))
                    throw new FileNotFoundException("The system cannot find the file specified.", name);
                return XElement.Load(TaskFolder.FileOf(name));
            }
        }

        private void Update(string attribute, object value)
        {
            TaskStore.Update(TaskFolder.FileOf(name), attribute == "Enabled" ? "Settings" : "Status", attribute, value);
        }

        internal bool Hidden
        {
            get { return (bool?)Load().Element("Settings")?.Attribute("Hidden") == true; }
        }

        public string Name
        {
            get { return name; }
        }

        /// <summary>
        /// A copy: changing it changes nothing until it is registered again.
        /// </summary>
        public ITaskDefinition Definition
        {
            get
            {
                XElement task = Load();
                task.SetElementValue("Status", null);
                return new TaskDefinition(task);
            }
        }

        public DateTime NextRunTime
        {
            get
            {
                TaskDefinition definition = new TaskDefinition(Load());
                if (!definition.Settings.Enabled)
                    return DateTime.MinValue;
                return Recurrence.NextAfter(definition.TriggerCollection.Recurrences, DateTime.Now);
            }
        }

        public DateTime LastRunTime
        {
            get
            {
                string s = TaskStore.Status(TaskFolder.FileOf(name), "LastRunTime");
                return s == null ? DateTime.MinValue : DateTime.Parse(s, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
            }
        }

        public int LastTaskResult
        {
            get
            {
                string s = TaskStore.Status(TaskFolder.FileOf(name), "LastTaskResult");
                return s == null ? 0 : int.Parse(s, CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// No service runs tasks here, so every run time since the last run (or since the task was
        /// registered) that has passed was missed.
        /// </summary>
        public int NumberOfMissedRuns
        {
            get
            {
                TaskDefinition definition = new TaskDefinition(Load());
                if (!definition.Settings.Enabled)
                    return 0;
                DateTime since = DateTime.Parse(definition.RegistrationInfo.Date, CultureInfo.InvariantCulture);
                if (LastRunTime > since)
                    since = LastRunTime;
                return Recurrence.CountBetween(definition.TriggerCollection.Recurrences, since, DateTime.Now);
            }
        }

        public bool Enabled
        {
            set { Update("Enabled", value ? "true" : "false"); }
        }

        /// <summary>
        /// Starts the first program action now, recording the run time, then the exit code.
        /// </summary>
        public void Run(object parameters)
        {
            // In this stub parameters is ignored and only the first exec action is started. The
            // real Run passes the parameters to the actions and runs every action of the task in
            // order.
            foreach (Action exec in new TaskDefinition(Load()).Actions)
            {
                if (exec.Type != _TASK_ACTION_TYPE.TASK_ACTION_EXEC)
                    continue;
                Update("LastRunTime", DateTime.Now.ToString("o", CultureInfo.InvariantCulture));
                Update("LastTaskResult", SCHED_S_TASK_RUNNING);
                int result = TaskStore.Start(exec.Path, exec.Arguments, exec.WorkingDirectory, delegate(int code) { Update("LastTaskResult", code); });
                if (result != 0)
                    Update("LastTaskResult", result);
                return;
            }
        }
    }

    internal class TaskDefinition : Node, ITaskDefinition
    {
        internal TaskDefinition(XElement x) : base(x) { }

        public IRegistrationInfo RegistrationInfo
        {
            get { return new RegistrationInfo(Child("RegistrationInfo")); }
        }

        public ITaskSettings Settings
        {
            get { return new TaskSettings(Child("Settings")); }
        }

        public ITriggerCollection Triggers
        {
            get { return TriggerCollection; }
        }

        internal TriggerCollection TriggerCollection
        {
            get { return new TriggerCollection(Child("Triggers")); }
        }

        public IActionCollection Actions
        {
            get { return new ActionCollection(Child("Actions")); }
        }

        public IPrincipal Principal
        {
            get { return new Principal(Child("Principal")); }
        }

        public string Data
        {
            get { return Get("Data"); }
            set { Set("Data", value); }
        }
    }

    internal class RegistrationInfo : Node, IRegistrationInfo
    {
        internal RegistrationInfo(XElement x) : base(x) { }

        public string Description
        {
            get { return Get("Description"); }
            set { Set("Description", value); }
        }

        public string Author
        {
            get { return Get("Author"); }
            set { Set("Author", value); }
        }

        public string Date
        {
            get { return Get("Date"); }
            set { Set("Date", value); }
        }
    }

    internal class TaskSettings : Node, ITaskSettings
    {
        internal TaskSettings(XElement x) : base(x) { }

        public bool Enabled
        {
            get { return Get("Enabled") == null || bool.Parse(Get("Enabled")); }
        }

        public bool StartWhenAvailable
        {
            set { Set("StartWhenAvailable", value); }
        }

        public bool DisallowStartIfOnBatteries
        {
            set { Set("DisallowStartIfOnBatteries", value); }
        }

        public bool StopIfGoingOnBatteries
        {
            set { Set("StopIfGoingOnBatteries", value); }
        }
    }

    internal class Principal : Node, IPrincipal
    {
        internal Principal(XElement x) : base(x) { }

        public string UserId
        {
            get { return Get("UserId"); }
            set { Set("UserId", value); }
        }

        public _TASK_LOGON_TYPE LogonType
        {
            get { return (_TASK_LOGON_TYPE)GetInt("LogonType", 0); }
            set { Set("LogonType", (int)value); }
        }

        public _TASK_RUNLEVEL RunLevel
        {
            set { Set("RunLevel", (int)value); }
        }
    }

    internal class TriggerCollection : Node, ITriggerCollection
    {
        internal TriggerCollection(XElement x) : base(x) { }

        public int Count
        {
            get { return new List<XElement>(x.Elements("Trigger")).Count; }
        }

        public ITrigger Create(_TASK_TRIGGER_TYPE2 type)
        {
            XElement trigger = new XElement("Trigger", new XAttribute("Type", (int)type));
            x.Add(trigger);
            return Trigger.Of(trigger);
        }

        public IEnumerator GetEnumerator()
        {
            List<ITrigger> triggers = new List<ITrigger>();
            foreach (XElement trigger in x.Elements("Trigger"))
                triggers.Add(Trigger.Of(trigger));
            return triggers.GetEnumerator();
        }

        internal IEnumerable<Recurrence> Recurrences
        {
            get
            {
                List<Recurrence> list = new List<Recurrence>();
                foreach (Trigger trigger in this)
                {
                    Recurrence recurrence = trigger.Recurrence;
                    if (recurrence != null)
                        list.Add(recurrence);
                }
                return list;
            }
        }
    }

    /// <summary>
    /// One trigger; the subclasses below give it the interface of its type.
    /// </summary>
    internal class Trigger : Node, ITrigger
    {
        internal Trigger(XElement x) : base(x) { }

        internal static Trigger Of(XElement x)
        {
            switch ((_TASK_TRIGGER_TYPE2)int.Parse(x.Attribute("Type").Value, CultureInfo.InvariantCulture))
            {
                case _TASK_TRIGGER_TYPE2.TASK_TRIGGER_TIME: return new TimeTrigger(x);
                case _TASK_TRIGGER_TYPE2.TASK_TRIGGER_DAILY: return new DailyTrigger(x);
                case _TASK_TRIGGER_TYPE2.TASK_TRIGGER_WEEKLY: return new WeeklyTrigger(x);
                case _TASK_TRIGGER_TYPE2.TASK_TRIGGER_MONTHLY: return new MonthlyTrigger(x);
                case _TASK_TRIGGER_TYPE2.TASK_TRIGGER_MONTHLYDOW: return new MonthlyDOWTrigger(x);
                case _TASK_TRIGGER_TYPE2.TASK_TRIGGER_IDLE: return new IdleTrigger(x);
                case _TASK_TRIGGER_TYPE2.TASK_TRIGGER_BOOT: return new BootTrigger(x);
                case _TASK_TRIGGER_TYPE2.TASK_TRIGGER_LOGON: return new LogonTrigger(x);
                default: return new Trigger(x);
            }
        }

        public _TASK_TRIGGER_TYPE2 Type
        {
            get { return (_TASK_TRIGGER_TYPE2)GetInt("Type", 0); }
        }

        public IRepetitionPattern Repetition
        {
            get { return new RepetitionPattern(Child("Repetition")); }
        }

        public string StartBoundary
        {
            get { return Get("StartBoundary"); }
            set { Set("StartBoundary", value); }
        }

        public string EndBoundary
        {
            get { return Get("EndBoundary"); }
            set { Set("EndBoundary", value); }
        }

        public short DaysInterval
        {
            get { return (short)GetInt("DaysInterval", 1); }
            set { Set("DaysInterval", value); }
        }

        public short WeeksInterval
        {
            get { return (short)GetInt("WeeksInterval", 1); }
            set { Set("WeeksInterval", value); }
        }

        public short DaysOfWeek
        {
            get { return (short)GetInt("DaysOfWeek", 0); }
            set { Set("DaysOfWeek", value); }
        }

        public int DaysOfMonth
        {
            get { return GetInt("DaysOfMonth", 0); }
            set { Set("DaysOfMonth", value); }
        }

        public short MonthsOfYear
        {
            get { return (short)GetInt("MonthsOfYear", 0); }
            set { Set("MonthsOfYear", value); }
        }

        /// <summary>
        /// Bits 0x1 to 0x8: first to fourth week; 0x10: last week. Other bits are refused
        /// (E_INVALIDARG, an ArgumentException).
        /// </summary>
        public short WeeksOfMonth
        {
            get { return (short)GetInt("WeeksOfMonth", 0); }
            set
            {
                if ((value & ~0x1F) != 0)
                    throw new ArgumentException("The parameter is incorrect.", "WeeksOfMonth");
                Set("WeeksOfMonth", value);
            }
        }

        public string UserId
        {
            get { return Get("UserId"); }
            set { Set("UserId", value); }
        }

        /// <summary>
        /// The run times of a time based trigger; null for an event trigger (boot, logon, idle).
        /// </summary>
        internal Recurrence Recurrence
        {
            get
            {
                Recurrence r = new Recurrence();
                switch (Type)
                {
                    case _TASK_TRIGGER_TYPE2.TASK_TRIGGER_TIME: r.Kind = RecurrenceKind.Once; break;
                    case _TASK_TRIGGER_TYPE2.TASK_TRIGGER_DAILY: r.Kind = RecurrenceKind.Daily; r.Interval = DaysInterval; break;
                    case _TASK_TRIGGER_TYPE2.TASK_TRIGGER_WEEKLY: r.Kind = RecurrenceKind.Weekly; r.Interval = WeeksInterval; break;
                    case _TASK_TRIGGER_TYPE2.TASK_TRIGGER_MONTHLY: r.Kind = RecurrenceKind.Monthly; break;
                    case _TASK_TRIGGER_TYPE2.TASK_TRIGGER_MONTHLYDOW: r.Kind = RecurrenceKind.MonthlyDOW; break;
                    default: return null;
                }
                if (StartBoundary == null || StartBoundary.Length == 0)
                    return null;
                r.Start = DateTime.Parse(StartBoundary, CultureInfo.InvariantCulture);
                if (EndBoundary != null && EndBoundary.Length != 0)
                    r.End = DateTime.Parse(EndBoundary, CultureInfo.InvariantCulture);
                r.DaysOfWeek = DaysOfWeek;
                r.DaysOfMonth = DaysOfMonth;
                r.Months = MonthsOfYear;
                r.Weeks = WeeksOfMonth;
                RepetitionPattern repetition = new RepetitionPattern(Child("Repetition"));
                if (repetition.Interval != null && repetition.Interval.Length != 0)
                    r.RepeatEvery = XmlConvert.ToTimeSpan(repetition.Interval);
                if (repetition.Duration != null && repetition.Duration.Length != 0)
                    r.RepeatFor = XmlConvert.ToTimeSpan(repetition.Duration);
                return r;
            }
        }
    }

    internal class TimeTrigger : Trigger, ITimeTrigger { internal TimeTrigger(XElement x) : base(x) { } }
    internal class DailyTrigger : Trigger, IDailyTrigger { internal DailyTrigger(XElement x) : base(x) { } }
    internal class WeeklyTrigger : Trigger, IWeeklyTrigger { internal WeeklyTrigger(XElement x) : base(x) { } }
    internal class MonthlyTrigger : Trigger, IMonthlyTrigger { internal MonthlyTrigger(XElement x) : base(x) { } }
    internal class MonthlyDOWTrigger : Trigger, IMonthlyDOWTrigger { internal MonthlyDOWTrigger(XElement x) : base(x) { } }
    internal class IdleTrigger : Trigger, IIdleTrigger { internal IdleTrigger(XElement x) : base(x) { } }
    internal class BootTrigger : Trigger, IBootTrigger { internal BootTrigger(XElement x) : base(x) { } }
    internal class LogonTrigger : Trigger, ILogonTrigger { internal LogonTrigger(XElement x) : base(x) { } }

    internal class RepetitionPattern : Node, IRepetitionPattern
    {
        internal RepetitionPattern(XElement x) : base(x) { }

        public string Duration
        {
            get { return Get("Duration"); }
            set { Set("Duration", value); }
        }

        public string Interval
        {
            get { return Get("Interval"); }
            set { Set("Interval", value); }
        }

        public bool StopAtDurationEnd
        {
            set { Set("StopAtDurationEnd", value); }
        }
    }

    internal class ActionCollection : Node, IActionCollection
    {
        internal ActionCollection(XElement x) : base(x) { }

        public int Count
        {
            get { return new List<XElement>(x.Elements("Action")).Count; }
        }

        public IAction Create(_TASK_ACTION_TYPE type)
        {
            XElement action = new XElement("Action", new XAttribute("Type", (int)type));
            x.Add(action);
            return new Action(action);
        }

        public IEnumerator GetEnumerator()
        {
            List<IAction> actions = new List<IAction>();
            foreach (XElement action in x.Elements("Action"))
                actions.Add(new Action(action));
            return actions.GetEnumerator();
        }
    }

    /// <summary>
    /// One action, of any of the three types; the XML holds only the attributes of its type.
    /// </summary>
    internal class Action : Node, IExecAction, IEmailAction, IShowMessageAction
    {
        internal Action(XElement x) : base(x) { }

        public _TASK_ACTION_TYPE Type { get { return (_TASK_ACTION_TYPE)GetInt("Type", 0); } }
        public string Path { get { return Get("Path"); } set { Set("Path", value); } }
        public string Arguments { get { return Get("Arguments"); } set { Set("Arguments", value); } }
        public string WorkingDirectory { get { return Get("WorkingDirectory"); } set { Set("WorkingDirectory", value); } }
        public string Server { get { return Get("Server"); } }
        public string Subject { get { return Get("Subject"); } }
        public string To { get { return Get("To"); } }
        public string Cc { get { return Get("Cc"); } }
        public string Bcc { get { return Get("Bcc"); } }
        public string From { get { return Get("From"); } }
        public string Body { get { return Get("Body"); } }
        public string Title { get { return Get("Title"); } }
        public string MessageBody { get { return Get("MessageBody"); } }

        public object[] Attachments
        {
            get
            {
                List<object> files = new List<object>();
                foreach (XElement file in x.Elements("Attachment"))
                    files.Add(file.Value);
                return files.Count == 0 ? null : files.ToArray();
            }
        }
    }
}
