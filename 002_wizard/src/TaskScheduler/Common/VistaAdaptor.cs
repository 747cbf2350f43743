/*
 * Connects the program's own Task model to the Windows Task Scheduler 2.0 service, working only on
 * tasks in the root folder. Reading goes through CreateCommonTask, which builds a summary Task
 * from a registered task: flags, run times, the first exec action and a tag restored from the
 * definition's Data field. ReadTaskDetails adds author, creation date and run results, and can
 * also fill the full trigger and action through LoadTrigger and LoadAction. AddTask builds a new
 * definition, stores the tag with SaveTag, translates the trigger with CreateTaskTrigger and the
 * bit-mask helpers, removes any task of the same name and then registers the new one. All calls
 * share one service object, so Connect has to run before the other members.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Diagnostics;
using System.Windows.Forms;
using System.IO;
using System.Text;

using tools;
using TaskScheduler.Vista;

namespace TaskScheduler.Common
{
	/// <summary>
	/// Implementation of ITaskSchedulerAdaptor based on the Task Scheduler 2.0 API.
	/// </summary>
	public class VistaAdaptor : ITaskSchedulerAdaptor
	{
		/// <summary>
		/// Boundary strings are written in this format: local date and time with its UTC offset
		/// (for example "+02:00"). DateTime.Parse reads them back in LoadTrigger.
		/// </summary>
		private const string cDateFormat = @"yyyy-MM-ddTHH:mm:sszzz";
		/// <summary>
		/// Created once in the constructor and shared by every member. The Task Scheduler 2.0
		/// service object requires Connect before GetFolder or NewTask can be used.
		/// </summary>
		private TaskSchedulerClass			taskScheduler;	// task scheduler reference

		#region Constructor

		public VistaAdaptor()
		{
			taskScheduler = new TaskSchedulerClass();			
		}
		#endregion

		#region ITaskSchedulerAdaptor Members

		/// <summary>
		/// Connect
		/// </summary>
		public void Connect(string server, string user, string domain, string password)
		{
			// Both user and server must be non-null, since Length is read on them. A non-empty
			// user passes all four credentials through to the service.
			if( user.Length != 0 )
                taskScheduler.Connect(server, user, domain, password);
			else
            {
				// When there is no user, a named server is reached with the caller's own
				// credentials (null user, domain and password). With no server, empty strings
				// select the local machine.
				if( server.Length != 0 )
					taskScheduler.Connect(server, null, null, null);
                else
                    taskScheduler.Connect("", "", null, null);
            }
		}

		/// <summary>
		/// Get name of all registered tasks
		/// </summary>
		public string[] RegisteredTasksNames
		{
			get
			{
                //
                // limit selection to root folder only
                // we don't show tasks from sub-folders
                //
				ITaskFolder			root= taskScheduler.GetFolder("");
				// TASK_ENUM_HIDDEN makes the listing include hidden tasks as well as visible ones.
				IRegisteredTaskCollection		Tasks = root.GetTasks((int)_TASK_ENUM_FLAGS.TASK_ENUM_HIDDEN);
				
				// The array is sized from Count before enumeration, so the loop fills exactly the
				// indices 0 to Count-1.
				string[] names = new string[Tasks.Count];
				int i=0;
				foreach(IRegisteredTask task in Tasks)
				{
					names[i++] = task.Name;
				}
				return names;
			}
		}

		/// <summary>
		/// Builds the summary view of one registered task. RestoreTag can throw on a bad Data
		/// field, and that exception reaches the caller: RegisteredTasks catches it per task, while
		/// ReadTask lets it propagate.
		/// </summary>
		private Task CreateCommonTask(IRegisteredTask task)
		{
            ITaskDefinition definition = task.Definition;
            IRegistrationInfo info = definition.RegistrationInfo;
			Task taskCommon = new Task(this);

			taskCommon.Name = task.Name;
			taskCommon.Enabled = definition.Settings.Enabled;
			// Both flags start false and are only ever set to true inside the loop, so any single
			// matching trigger is enough to mark the task.
			taskCommon.Recurrent = false;
			taskCommon.TimeBased = false;

			#region Set task type
			// Calendar triggers count as both recurrent and time based, and a one-time trigger
			// counts as time based only. Boot, logon and idle triggers leave both flags unchanged
			// unless they carry a repetition.
			ITriggerCollection triggers = definition.Triggers;
            foreach(ITrigger trigger in triggers)
            {
                switch (trigger.Type)
                {
                    case _TASK_TRIGGER_TYPE2.TASK_TRIGGER_DAILY:
                    case _TASK_TRIGGER_TYPE2.TASK_TRIGGER_WEEKLY:
                    case _TASK_TRIGGER_TYPE2.TASK_TRIGGER_MONTHLY:
                    case _TASK_TRIGGER_TYPE2.TASK_TRIGGER_MONTHLYDOW:
                        taskCommon.Recurrent = true;
                        taskCommon.TimeBased = true;
                        break;
                    case _TASK_TRIGGER_TYPE2.TASK_TRIGGER_TIME:
                        taskCommon.TimeBased = true;
                        break;
                }

                // A trigger whose repetition pattern has a duration repeats within its active
                // period, so it also makes the task recurrent, whatever its type.
                if (trigger.Repetition != null &&
                    trigger.Repetition.Duration != null)
                {
                    taskCommon.Recurrent = true;
                }
            }
			#endregion

			taskCommon.Description = info.Description;
			taskCommon.NextRunTime = task.NextRunTime;
			taskCommon.LastRunTime = task.LastRunTime;

			// The tag must be restored before the task is returned, because callers identify tasks
			// through it. Empty Data gives a null Tag.
			RestoreTag(definition, taskCommon);

			#region Load Action
			// select first IExecAction action
            IActionCollection actions = definition.Actions;
            // Only the first exec action is mapped, and the loop breaks on it. E-mail and message
            // actions are skipped here; they are mapped only by LoadAction. If no exec action
            // exists, Action is not assigned here.
            foreach( IAction action in actions )
            {
                if (action.Type == _TASK_ACTION_TYPE.TASK_ACTION_EXEC)
                {
                    IExecAction actionStartApp = (IExecAction)action;
                    StartAppAction app = new StartAppAction();
                    app.FileName = actionStartApp.Path;
                    app.Arguments = actionStartApp.Arguments;
                    taskCommon.Action = app;
                    break;
                }
            }
			#endregion

            return taskCommon;
        }

		/// <summary>
		/// Get all registered tasks
		/// </summary>
		public List<Task> RegisteredTasks
		{
			get
			{
                //
                // limit selection to root folder only
                // we don't show tasks from sub-folders
                //
                ITaskFolder root = taskScheduler.GetFolder("");
                IRegisteredTaskCollection IRTasks = root.GetTasks((int)_TASK_ENUM_FLAGS.TASK_ENUM_HIDDEN);

				List<Task>	tasks = new List<Task>();

				foreach(IRegisteredTask task in IRTasks)
				{
					// One task with a broken definition or tag is traced and left out, so the rest
					// of the list is still returned.
					try
					{
						Task taskCommon = CreateCommonTask(task);
						tasks.Add(taskCommon);
					}
					catch(Exception e)
					{
						Trace.WriteLine(e);
					}
				}
				
				return tasks;
			}
		}

		/// <summary>
		/// Get task by name from the root folder
		/// </summary>
		public Task ReadTask(string name)
		{
            ITaskFolder root = taskScheduler.GetFolder("");
            IRegisteredTask IRtask = root.GetTask(name);

            return CreateCommonTask(IRtask);
		}

		/// <summary>
		/// Get detailed task's description
		/// </summary>
		public TaskDetails ReadTaskDetails(ref Task commonTask, bool bReadTrigger)
		{
            ITaskFolder root = taskScheduler.GetFolder("");
            // The task is looked up by the name already in commonTask. Through the ref parameter,
            // the same object receives the trigger and action.
            IRegisteredTask innerTask = root.GetTask(commonTask.Name);
            ITaskDefinition definition = innerTask.Definition;
            IRegistrationInfo info = definition.RegistrationInfo;
			TaskDetails		details = new TaskDetails(commonTask);

            details.Creator = info.Author;
            // An empty or missing registration date leaves DateCreated unset. Otherwise
            // DateTime.Parse must accept the stored date string, or it throws.
            if (info.Date!=null && info.Date.Length!=0)
            {
                details.DateCreated = DateTime.Parse(info.Date);
            }
            details.LastResult = innerTask.LastTaskResult;
            details.MissedRuns = innerTask.NumberOfMissedRuns;

			// LoadTrigger and LoadAction write into commonTask rather than into details. When
			// bReadTrigger is false, only the summary fields and the run results are returned.
			if(bReadTrigger)
			{
				LoadTrigger(innerTask, commonTask);
				LoadAction(innerTask, commonTask);
			}
			return details;
		}

		/// <summary>
		/// Load full task info
		/// </summary>
		private void LoadTrigger(IRegisteredTask innerTask, Task commonTask)
		{
            ITaskDefinition definition = innerTask.Definition;
            IPrincipal principal = definition.Principal;
            //
            // we only support one trigger so just read the first one
            //
            if (definition.Triggers.Count > 0)
            {
                // The COM collection is read through a plain enumerator, and MoveNext is called
                // once, so only the first trigger is ever examined. The Count check above
                // guarantees that there is one.
                System.Collections.IEnumerator enumTriggers = ((System.Collections.IEnumerable)definition.Triggers).GetEnumerator();
                enumTriggers.MoveNext();
                ITrigger trigger = (ITrigger)enumTriggers.Current;

                switch (trigger.Type)
                {
                    case _TASK_TRIGGER_TYPE2.TASK_TRIGGER_BOOT:
                        StartupTrigger startup = new StartupTrigger();
                        startup.UserName = principal.UserId;
                        // The password is set to empty rather than taken from the definition.
                        startup.Password = "";

                        commonTask.Trigger = startup;
                        break;
                    case _TASK_TRIGGER_TYPE2.TASK_TRIGGER_DAILY:
                        IDailyTrigger daily = (IDailyTrigger)trigger;
                        DailyTrigger d = new DailyTrigger();
                        d.BeginDate = DateTime.Parse(daily.StartBoundary);
                        if (daily.EndBoundary != null && daily.EndBoundary.Length != 0)
                        {
                            d.EndDate = DateTime.Parse(daily.EndBoundary);
                            d.EndDateSpecified = true;
                        }
                        // DaysInterval carries over directly, so a value of 2 means a run every
                        // second day, matching how CreateTaskTrigger writes Recurrence.
                        d.Recurrence = daily.DaysInterval;

                        commonTask.Trigger = d;
                        break;
                    case _TASK_TRIGGER_TYPE2.TASK_TRIGGER_IDLE:
                        IdleTrigger idle = new IdleTrigger();

                        commonTask.Trigger = idle;
                        break;
                    case _TASK_TRIGGER_TYPE2.TASK_TRIGGER_LOGON:
                        ILogonTrigger logon = (ILogonTrigger)trigger;

                        LogonTrigger log = new LogonTrigger();
                        string curUser = "";
                        if (SystemInformation.UserDomainName.Length != 0)
                        {
                            curUser = SystemInformation.UserDomainName + @"\";
                        }
                        curUser += SystemInformation.UserName;
                        if (logon.UserId != null && curUser.ToLower() == logon.UserId.ToLower())
                        {
                            log.UserLogonType = LogonTrigger.LogonType.CurrentUser;
                        }
                        else
                        {
                            log.UserLogonType = LogonTrigger.LogonType.CustomUser;
                        }
                        log.UserName = logon.UserId;
                        log.Password = "";

                        commonTask.Trigger = log;
                        break;
                    case _TASK_TRIGGER_TYPE2.TASK_TRIGGER_MONTHLY:
                        IMonthlyTrigger month = (IMonthlyTrigger)trigger;

                        MonthlyTrigger m = new MonthlyTrigger();
                        m.BeginDate = DateTime.Parse(month.StartBoundary);
                        if (month.EndBoundary != null && month.EndBoundary.Length != 0)
                        {
                            m.EndDate = DateTime.Parse(month.EndBoundary);
                            m.EndDateSpecified = true;
                        }
                        // The twelve-bit month mask becomes a twelve-character string with January
                        // at index 0. For example, mask 0x0005 becomes "101000000000".
                        m.Months = this.BitsToString(month.MonthsOfYear, 12);
                        // Day is the 1-based position of the highest set bit. A trigger set for
                        // days 1 and 15 (bits 0 and 14) reads back as day 15 only, so extra days
                        // are dropped.
                        m.Day = GetFirstValueInteger(month.DaysOfMonth);
                        m.WeekUsed = false;

                        commonTask.Trigger = m;
                        break;
                    case _TASK_TRIGGER_TYPE2.TASK_TRIGGER_MONTHLYDOW:
                        IMonthlyDOWTrigger monthDOW = (IMonthlyDOWTrigger)trigger;

                        MonthlyTrigger mdow = new MonthlyTrigger();
                        mdow.BeginDate = DateTime.Parse(monthDOW.StartBoundary);
                        if (monthDOW.EndBoundary != null && monthDOW.EndBoundary.Length != 0)
                        {
                            mdow.EndDate = DateTime.Parse(monthDOW.EndBoundary);
                            mdow.EndDateSpecified = true;
                        }
                        mdow.Months = this.BitsToString(monthDOW.MonthsOfYear, 12);
                        // Week and Day use the same highest-bit rule. A DaysOfWeek mask of 0x02
                        // gives Day 2, which is the inverse of the 1 << (Day - 1) used in
                        // CreateTaskTrigger.
                        mdow.Week = GetFirstValueInteger(monthDOW.WeeksOfMonth);
                        mdow.WeekUsed = true;
                        mdow.Day = GetFirstValueInteger(monthDOW.DaysOfWeek);

                        commonTask.Trigger = mdow;
                        break;
                    case _TASK_TRIGGER_TYPE2.TASK_TRIGGER_TIME:
                        ITimeTrigger time = (ITimeTrigger)trigger;
                        OnceTrigger o = new OnceTrigger();

                        // A one-time trigger has no end boundary or recurrence, so only the start
                        // is read.
                        o.StartDate = DateTime.Parse(time.StartBoundary);

                        commonTask.Trigger = o;
                        break;
                    case _TASK_TRIGGER_TYPE2.TASK_TRIGGER_WEEKLY:
                        IWeeklyTrigger week = (IWeeklyTrigger)trigger;

                        WeeklyTrigger w = new WeeklyTrigger();
                        w.BeginDate = DateTime.Parse(week.StartBoundary);
                        if (week.EndBoundary != null && week.EndBoundary.Length != 0)
                        {
                            w.EndDate = DateTime.Parse(week.EndBoundary);
                            w.EndDateSpecified = true;
                        }
                        w.DaysOfWeek = BitsToString(week.DaysOfWeek, 7);
                        w.Recurrence = week.WeeksInterval;

                        commonTask.Trigger = w;
                        break;
                    // An unrecognised trigger is only traced, and commonTask.Trigger keeps
                    // whatever value it had before.
                    default:
                        Trace.WriteLine("Unsupported trigger " + trigger.Type.ToString());
                        break;
                }
            }
		}

		/// <summary>
		/// Load full task info
		/// </summary>
		private void LoadAction(IRegisteredTask innerTask, Task commonTask)
		{
            ITaskDefinition definition = innerTask.Definition;
            //
            // we only support one action so just read the first one
            //
            if (definition.Actions.Count > 0)
            {
                // As with triggers, only the first action in the collection is mapped, even when
                // later actions exist.
                System.Collections.IEnumerator enumActions = ((System.Collections.IEnumerable)definition.Actions).GetEnumerator();
                enumActions.MoveNext();
                IAction action = (IAction)enumActions.Current;

                switch( action.Type )
                {
                    case _TASK_ACTION_TYPE.TASK_ACTION_EXEC:
                        IExecAction startApp = (IExecAction)action;
                        StartAppAction app = new StartAppAction();
                        app.FileName = startApp.Path;
                        app.Arguments = startApp.Arguments;
                        commonTask.Action = app;
                        break;
                    case _TASK_ACTION_TYPE.TASK_ACTION_SEND_EMAIL:
                        IEmailAction email = (IEmailAction)action;
                        SendMailAction mailact = new SendMailAction();
                        // To, Cc and Bcc are merged into one recipient string joined by "; ". For
                        // example, To "a" with Cc "b" and no Bcc gives "a; b", so the Cc and Bcc
                        // roles are lost.
                        mailact.AddressTo = email.To;
                        if (email.Cc!=null && email.Cc.Length!=0)
                        {
                            mailact.AddressTo += string.Format("; {0}", email.Cc);
                        }
                        if (email.Bcc != null && email.Bcc.Length != 0)
                        {
                            mailact.AddressTo += string.Format("; {0}", email.Bcc);
                        }
                        mailact.Subject = email.Subject;
                        mailact.MessageText = email.Body;
                        // AttachedFiles is never left null: it is either a copy of the attachment
                        // array or a new empty list.
                        if (email.Attachments != null && email.Attachments.Length != 0)
                        {
                            mailact.AttachedFiles = new ArrayList(email.Attachments);
                        }
                        else
                        {
                            mailact.AttachedFiles = new ArrayList();
                        }
                        // Mail settings are built only when the action names a server, and always
                        // with UseMAPI false. Without a server, Advanced is left unassigned.
                        if (email.Server != null && email.Server.Length != 0)
                        {
                            MailSettings settings = new MailSettings();
                            settings.UseMAPI = false;
                            settings.SenderAddress = email.From;
                            // Host, port and optional user information come from parsing the
                            // server string with Url. If that parsing throws, the whole server
                            // string is used as the address and the port is left unset.
                            try
                            {
                                Url url = new Url(email.Server);
                                settings.ServerAddress = url.Host;
                                settings.ServerPort = url.Port;
                                if (url.Username != null && url.Username.Length != 0)
                                {
                                    settings.UserInfo = new MailSettings.Authorization(url.Username, url.Password);
                                }
                            }
                            catch (Exception ex)
                            {
                                System.Diagnostics.Trace.WriteLine(ex);
                                settings.ServerAddress = email.Server;
                            }
                            mailact.Advanced = settings;
                        }

                        commonTask.Action = mailact;
                        break;
                    case _TASK_ACTION_TYPE.TASK_ACTION_SHOW_MESSAGE:
                        IShowMessageAction msg = (IShowMessageAction)action;
                        MsgShowAction msgact = new MsgShowAction();
                        msgact.MessageText = "";
                        if (msg.Title != null && msg.Title.Length != 0)
                        {
                            // A non-empty title is placed on its own line as "<<< title >>>"
                            // followed by CRLF, ahead of the body, because MsgShowAction holds
                            // only one text field.
                            msgact.MessageText += string.Format("<<< {0} >>>\r\n", msg.Title);
                        }
                        msgact.MessageText += msg.MessageBody;

                        commonTask.Action = msgact;
                        break;
                    default:
                        Trace.WriteLine("Unsupported action " + action.Type.ToString());
                        break;
                }
            }
		}
		/// <summary>
		/// You implementation of the this method *MUST* rise exception instead of returning false!
		/// </summary>
		public void AddTask(Task task)
		{
            ITaskFolder root = taskScheduler.GetFolder("");
            // The definition is built entirely in memory, and nothing is registered until
            // RegisterTaskDefinition at the end. Any exception thrown before that point leaves the
            // scheduler unchanged.
            ITaskDefinition definition = taskScheduler.NewTask(0);

            // SaveTag runs first and throws for a tag whose type is not serializable, before any
            // other part of the definition is filled.
            SaveTag(definition, task);

            IRegistrationInfo info = definition.RegistrationInfo;
            info.Author = getCurrentUser();
            info.Description = task.Description;

            // The task starts late if its time was missed, and it runs regardless of battery
            // state.
            ITaskSettings definitionSettings = definition.Settings;
            definitionSettings.StartWhenAvailable = true;
            definitionSettings.DisallowStartIfOnBatteries = false;
            definitionSettings.StopIfGoingOnBatteries = false;

            //
            // set trigger
            //
            this.CreateTaskTrigger(definition, task.Trigger);

            //
            // set action
            //
            IActionCollection actions = definition.Actions;
            // The exec action is created before the action type is checked. If the check throws,
            // the half-built definition is simply discarded.
            IExecAction action = (IExecAction)actions.Create(_TASK_ACTION_TYPE.TASK_ACTION_EXEC);
            if (task.Action == null || task.Action.ActionId != TaskAction.StartApp)
                throw new Exception("Supported only TaskAction.StartApp action type");
            StartAppAction startApp = (StartAppAction)task.Action;
            action.Path = startApp.FileName;
            action.Arguments = startApp.Arguments;
            // The working directory is the directory part of FileName. For a bare file name with
            // no path, GetDirectoryName returns an empty string.
            action.WorkingDirectory = Path.GetDirectoryName(startApp.FileName);

            //
            // set principal
            //
            IPrincipal principal = definition.Principal;
            string userName = "";
            string password = "";
            // The logon type is chosen from the trigger kind. A current-user logon or any
            // time-based trigger uses the interactive token. A custom-user logon uses a stored
            // password. Startup uses a service account.
            if (task.Trigger.EventId == TaskEvent.Logon)
            {
                LogonTrigger ltrg = (LogonTrigger)task.Trigger;
                switch (ltrg.UserLogonType)
                {
                    case LogonTrigger.LogonType.CurrentUser:
                        principal.LogonType = _TASK_LOGON_TYPE.TASK_LOGON_INTERACTIVE_TOKEN;
                        break;
                    case LogonTrigger.LogonType.CustomUser:
                        userName = ltrg.UserName;
                        password = ltrg.Password;
                        principal.LogonType = _TASK_LOGON_TYPE.TASK_LOGON_PASSWORD;
                        break;
                }
            }
            else if (task.Trigger.EventId == TaskEvent.Startup)
            {
                StartupTrigger strg = (StartupTrigger)task.Trigger;
                userName = strg.UserName;
                password = strg.Password;
                principal.LogonType = _TASK_LOGON_TYPE.TASK_LOGON_SERVICE_ACCOUNT;
            }
            else
            {
                principal.LogonType = _TASK_LOGON_TYPE.TASK_LOGON_INTERACTIVE_TOKEN;
            }
            // A task of the same name is deleted only now, when the new definition is complete.
            string[] names = this.RegisteredTasksNames;
            ArrayList arNames = new ArrayList(names);
            if( arNames.Contains(task.Name) )
            {
                root.DeleteTask(task.Name, 0);
            }
            // Every logon type except the service account needs an explicit UserId.
            if (principal.LogonType != _TASK_LOGON_TYPE.TASK_LOGON_SERVICE_ACCOUNT)
            {
                if (userName.Length == 0)
                {
                    principal.UserId = getCurrentUser();
                }
                else
                {
                    principal.UserId = userName;
                }
                // Non-service tasks are registered to run with the highest run level available to
                // that account.
                principal.RunLevel = _TASK_RUNLEVEL.TASK_RUNLEVEL_HIGHEST;

                // The user name and password chosen above are passed with the logon type. For the
                // interactive token they are both empty strings.
                root.RegisterTaskDefinition(
                    task.Name, 
                    definition, 
                    (int)(_TASK_CREATION.TASK_CREATE_OR_UPDATE |_TASK_CREATION.TASK_UPDATE), 
                    userName, 
                    password, 
                    principal.LogonType, 
                    null);
            }
            else
            {
                // Service-account tasks are registered under the "SYSTEM" account with no
                // password.
                root.RegisterTaskDefinition(
                    task.Name, 
                    definition, 
                    (int)(_TASK_CREATION.TASK_CREATE_OR_UPDATE |_TASK_CREATION.TASK_UPDATE), 
                    "SYSTEM", 
                    null, 
                    principal.LogonType, 
                    null);
            }
        }

        /// <summary>
        /// Get current user name in DOMAIN\user form
        /// </summary>
        private static string getCurrentUser()
        {
            string curUser = "";
            // Without a domain name, the result is just the bare user name, with no backslash.
            if (SystemInformation.UserDomainName.Length != 0)
            {
                curUser = SystemInformation.UserDomainName + @"\";
            }
            curUser += SystemInformation.UserName;
            return curUser;
        }

		public void DeleteTask(string name)
		{
            ITaskFolder root = taskScheduler.GetFolder("");
            // The task is deleted from the root folder only, with flags 0.
            root.DeleteTask(name, 0);
		}

        /// <summary>
        /// Create scheduler trigger corresponding to the task trigger
        /// </summary>
        private ITrigger CreateTaskTrigger(ITaskDefinition taskDef, Trigger taskTrigger)
        {
            // A new scheduler trigger is added to the definition's trigger collection for the
            // task's event. The returned reference is not needed by AddTask, because the trigger
            // already lives in the definition. An event with no matching case adds nothing and
            // returns null.
            ITriggerCollection triggers = taskDef.Triggers;
            switch (taskTrigger.EventId)
            {
                case TaskEvent.Daily:
                    DailyTrigger d = (DailyTrigger)taskTrigger;
                    IDailyTrigger daily = (IDailyTrigger)triggers.Create(_TASK_TRIGGER_TYPE2.TASK_TRIGGER_DAILY);
                    // Start and end boundaries are written with cDateFormat. The end boundary is
                    // written only when EndDateSpecified is set.
                    daily.StartBoundary = d.BeginDate.ToString(cDateFormat);
                    if (d.EndDateSpecified)
                    {
                        daily.EndBoundary = d.EndDate.ToString(cDateFormat);
                    }
                    // Recurrence is narrowed to short, as DaysInterval requires.
                    daily.DaysInterval = (short)d.Recurrence;

                    return daily;
                case TaskEvent.Weekly:
                    WeeklyTrigger w = (WeeklyTrigger)taskTrigger;

                    IWeeklyTrigger weekly = (IWeeklyTrigger)triggers.Create(_TASK_TRIGGER_TYPE2.TASK_TRIGGER_WEEKLY);
                    weekly.StartBoundary = w.BeginDate.ToString(cDateFormat);
                    if (w.EndDateSpecified)
                    {
                        weekly.EndBoundary = w.EndDate.ToString(cDateFormat);
                    }
                    weekly.DaysOfWeek = GetDaysOfWeek(w.DaysOfWeek);
                    weekly.WeeksInterval = (short)w.Recurrence;

                    return weekly;
                case TaskEvent.Monthly:
                    short iMonth;
                    MonthlyTrigger m = (MonthlyTrigger)taskTrigger;
                    ITrigger triggerMonthly=null;

                    // GetMonthsOfYear throws for a month string shorter than twelve characters,
                    // before any trigger is created.
                    iMonth = this.GetMonthsOfYear(m.Months);
                    if (m.WeekUsed)
                    {
                        triggerMonthly = triggers.Create(_TASK_TRIGGER_TYPE2.TASK_TRIGGER_MONTHLYDOW);
                        IMonthlyDOWTrigger monthDOW = (IMonthlyDOWTrigger)triggerMonthly;
                        // Day is 1-based, so Day 1 sets bit 0x01 and Day 3 sets bit 0x04.
                        // LoadTrigger turns these back into 1 and 3 with GetFirstValueInteger.
                        monthDOW.DaysOfWeek = (short)(1 << (m.Day - 1));
                        // Week 5 first tries the value 0x20. If the scheduler rejects it with
                        // ArgumentException, 0x10 is stored instead.
                        if (m.Week == 5)
                        {
                            try
                            {
                                monthDOW.WeeksOfMonth = 0x20;
                            }
                            catch (ArgumentException ex)
                            {
                                System.Diagnostics.Trace.WriteLine(ex);
                                monthDOW.WeeksOfMonth = 0x10;
                            }
                        }
                        else
                        {
                            // Weeks 1 to 4 map to one bit each. For example, Week 3 gives 1 << 2 =
                            // 0x04.
                            monthDOW.WeeksOfMonth = (short)(1 << (m.Week - 1));
                        }
                        monthDOW.MonthsOfYear = iMonth;
                    }
                    else
                    {
                        triggerMonthly = triggers.Create(_TASK_TRIGGER_TYPE2.TASK_TRIGGER_MONTHLY);
                        IMonthlyTrigger monthly = (IMonthlyTrigger)triggerMonthly;
                        // Day of month N sets bit N-1. For example, day 31 gives 1 << 30.
                        monthly.DaysOfMonth = 1 << (m.Day - 1);
                        monthly.MonthsOfYear = iMonth;
                    }
                    // Both monthly variants share the boundary code through the common ITrigger
                    // reference.
                    triggerMonthly.StartBoundary = m.BeginDate.ToString(cDateFormat);
                    if (m.EndDateSpecified)
                    {
                        triggerMonthly.EndBoundary = m.EndDate.ToString(cDateFormat);
                    }

                    return triggerMonthly;
                case TaskEvent.Continuously:
                    ContinuouslyTrigger c = (ContinuouslyTrigger)taskTrigger;

                    // A continuous trigger becomes a daily trigger with a repetition pattern
                    // inside each day.
                    IDailyTrigger continuous = (IDailyTrigger)triggers.Create(_TASK_TRIGGER_TYPE2.TASK_TRIGGER_DAILY);
                    IRepetitionPattern rep = continuous.Repetition;
                    // StopAtDurationEnd false lets a run still in progress finish when the
                    // repetition window closes.
                    rep.StopAtDurationEnd = false;
                    if (c.BeginLimitSpecified)
                    {
                        // The start takes the date from BeginDate and the hour and minute from
                        // BeginLimit, with seconds set to zero.
                        DateTime dd = new DateTime(c.BeginDate.Year, c.BeginDate.Month, c.BeginDate.Day, c.BeginLimit.Hour, c.BeginLimit.Minute, 0);
                        continuous.StartBoundary = dd.ToString(cDateFormat);
                    }
                    else
                    {
                        continuous.StartBoundary = c.BeginDate.ToString(cDateFormat);
                    }
                    if (c.EndLimitSpecified)
                    {
                        // The window length is the difference between EndLimit and BeginLimit, in
                        // minutes. A negative value means the window crosses midnight, so a day is
                        // added. For example, 22:00 to 02:00 gives -240 + 1440 = 1200, written as
                        // "PT1200M".
                        TimeSpan ts = c.EndLimit - c.BeginLimit;
                        double minutes = ts.TotalMinutes;
                        if (minutes < 0.0)
                        {
                            minutes += 24 * 60;
                        }
                        rep.Duration = string.Format("PT{0}M", (int)minutes);
                    }
                    else
                    {
                        // 1 whole day required
                        rep.Duration = string.Format("PT{0}H", 24);
                    }
                    // Period is divided by 60 and truncated. For example, 90 gives "PT1M", 3600
                    // gives "PT60M", and anything under 60 gives "PT0M".
                    rep.Interval = string.Format("PT{0}M", (int)(c.Period / 60.0));
                    continuous.DaysInterval = 1;
                    if (c.EndDateSpecified)
                    {
                        continuous.EndBoundary = c.EndDate.ToString(cDateFormat);
                    }

                    return continuous;
                case TaskEvent.OneTime:
                    OnceTrigger once = (OnceTrigger)taskTrigger;

                    // A one-time trigger carries only a start boundary.
                    ITimeTrigger time = (ITimeTrigger)triggers.Create(_TASK_TRIGGER_TYPE2.TASK_TRIGGER_TIME);
                    time.StartBoundary = once.StartDate.ToString(cDateFormat);

                    return time;
                case TaskEvent.Startup:
                    IBootTrigger bt = (IBootTrigger)triggers.Create(_TASK_TRIGGER_TYPE2.TASK_TRIGGER_BOOT);

                    return bt;
                case TaskEvent.Logon:
                    LogonTrigger ltrg = (LogonTrigger)taskTrigger;
                    ILogonTrigger logon = (ILogonTrigger)triggers.Create(_TASK_TRIGGER_TYPE2.TASK_TRIGGER_LOGON);
                    // The logon trigger is bound to ltrg.UserName as it stands, for both current
                    // and custom logon types.
                    logon.UserId = ltrg.UserName;

                    return logon;
                case TaskEvent.Idle:
                    IIdleTrigger idle = (IIdleTrigger)triggers.Create(_TASK_TRIGGER_TYPE2.TASK_TRIGGER_IDLE);

                    return idle;
                // No trigger is created for an unknown event, and AddTask still registers the
                // definition without one.
                default:
                    return null;
            }
        }

        /// <summary>
        /// Convert from string representation to short. '1' for day matter
        /// </summary>
        private short GetDaysOfWeek(string strDays)
        {
            // Character i sets bit i, and only the character '1' counts. For example, "0100010"
            // gives 0x02 | 0x20 = 0x22. Characters after the seventh are ignored.
            if (strDays.Length < 7)
            {
                throw new ArgumentException("Invalid days string");
            }
            short result = 0;
            if( strDays[0]=='1' )
                result |= 0x0001;
            if( strDays[1]=='1' )
                result |= 0x0002;
            if( strDays[2]=='1' )
                result |= 0x0004;
            if( strDays[3]=='1' )
                result |= 0x0008;
            if( strDays[4]=='1' )
                result |= 0x0010;
            if( strDays[5]=='1' )
                result |= 0x0020;
            if( strDays[6]=='1' )
                result |= 0x0040;

            return result;
        }

        /// <summary>
        /// Convert from string representation to short. '1' for month matter
        /// </summary>
        private short GetMonthsOfYear(string strMonths)
        {

            // The same rule applies with twelve positions: index 0 maps to 0x0001 and index 11
            // maps to 0x0800.
            if (strMonths.Length < 12)
            {
                throw new ArgumentException("Invalid months string");
            }
            short result = 0;
            if (strMonths[0] == '1')
                result |= 0x0001;
            if (strMonths[1] == '1')
                result |= 0x0002;
            if (strMonths[2] == '1')
                result |= 0x0004;
            if (strMonths[3] == '1')
                result |= 0x0008;
            if (strMonths[4] == '1')
                result |= 0x0010;
            if (strMonths[5] == '1')
                result |= 0x0020;
            if (strMonths[6] == '1')
                result |= 0x0040;
            if (strMonths[7] == '1')
                result |= 0x0080;
            if (strMonths[8] == '1')
                result |= 0x0100;
            if (strMonths[9] == '1')
                result |= 0x0200;
            if (strMonths[10] == '1')
                result |= 0x0400;
            if (strMonths[11] == '1')
                result |= 0x0800;

            return result;
        }

        /// <summary>
        /// Convert from short to string representation. '1' for day matter
        /// </summary>
        private string BitsToString(short value, int length)
        {
            // This is the inverse of GetDaysOfWeek and GetMonthsOfYear. The lowest bit goes to
            // index 0, and bits above length are ignored. For example, value 5 with length 7 gives
            // "1010000".
            StringBuilder sb = new StringBuilder();
            sb.Append('0', length);
            for (int i = 0; i < length; i++)
            {
                if ((value & (1)) != 0)
                {
                    sb[i] = '1';
                }
                value >>= 1;
            }
            return sb.ToString();
        }

        /// <summary>
        /// Get 1-based position of the highest set bit
        /// </summary>
        private static int GetFirstValueInteger(int value)
        {
            // Each shift removes one bit, so the count equals the highest set bit's 1-based
            // position. For example, 0x08 gives 4, and 0 gives 0.
            int res = 0;
            while( value!=0 )
            {
                value >>= 1;
                res++;
            }
            return res;
        }

		public void RunTask(string name)
		{
            ITaskFolder root = taskScheduler.GetFolder("");
            IRegisteredTask task = root.GetTask(name);
            // The task runs immediately, with no parameters passed.
            task.Run(null);
		}

		public void ChangeStatus(string name, bool bEnabled)
		{
            ITaskFolder root = taskScheduler.GetFolder("");
            IRegisteredTask task = root.GetTask(name);
            // Setting Enabled on the registered task updates it in the scheduler directly, without
            // registering the definition again.
            task.Enabled = bEnabled;
		}

        /// <summary>
        /// @see interface ITaskSchedulerAdaptor
        /// </summary>
        public void ChangeName(string name, string newName)
        {
            ITaskFolder root = taskScheduler.GetFolder("");
            IRegisteredTask task = root.GetTask(name);
        }

        private void SaveTag(ITaskDefinition taskDefinition, Task task)
		{
			// A null tag is stored as an empty Data string, which RestoreTag turns back into null.
			if (task.Tag != null )
            {
                // The check is made on the runtime type of the tag, not on the declared type.
                if( !task.Tag.GetType().IsSerializable )
                {
                    throw new ArgumentException("Objects set as Data for Tasks must be serializable", "value");
                }

                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                System.IO.MemoryStream ms = new System.IO.MemoryStream();

                bf.Serialize(ms, task.Tag);

                // The serialized bytes are stored as Base64 text, because Data holds a string.
                taskDefinition.Data = System.Convert.ToBase64String(ms.ToArray());
            }
			else
			{
                taskDefinition.Data = "";
			}
		}

		private void RestoreTag(ITaskDefinition taskDefinition, Task task)
		{
            // Data must be valid Base64, or FromBase64String throws FormatException.
            if (taskDefinition.Data != null && taskDefinition.Data.Length != 0)
            {
                byte[] bb = System.Convert.FromBase64String(taskDefinition.Data);

                MemoryStream ms = new MemoryStream(bb, false);
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                // With TagBinder set, the stream may name no type except Guid, so Data that
                // another program wrote fails here instead of loading its types.
                bf.Binder = new TagBinder();

                task.Tag = bf.Deserialize(ms);
            }
            else
            {
                // Empty or missing Data clears any tag the Task already held.
                task.Tag = null;
            }
        }

        /// <summary>
        /// The data field of any task in the folder is read, also one that another program wrote,
        /// so it may bring back only the Guid that SaveTag writes for this program's tasks.
        /// </summary>
        private sealed class TagBinder : System.Runtime.Serialization.SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                // Only the full type name is compared, and any assembly name is accepted. Any
                // other type throws SerializationException, which ends the Deserialize call in
                // RestoreTag.
                if (typeName != typeof(Guid).FullName)
                    throw new System.Runtime.Serialization.SerializationException("Unexpected type in the task data: " + typeName);
                return typeof(Guid);
            }
        }
		#endregion
	}
}
