/*
 * Wraps a platform-specific scheduler adaptor behind a small facade: TaskScheduler picks an
 * adaptor by the Windows version, connects it at construction, and forwards listing, reading,
 * deleting and running of tasks to it. Task is a plain property holder that keeps the adaptor it
 * came from, so Save, ChangeStatus and ChangeName go back through that same connection.
 * TaskDetails pairs a Task with extra data such as creator, creation date, last result and missed
 * runs, filled by the adaptor's ReadTaskDetails. A new task exists only in memory until Save hands
 * it to the adaptor's AddTask.
 */
using System;
using System.Collections.Generic;

namespace TaskScheduler.Common
{
    public class TaskScheduler
    {
        /// <summary>
        /// Chosen and connected once per instance; every public member forwards to it, so two
        /// TaskScheduler objects hold separate connections.
        /// </summary>
        private ITaskSchedulerAdaptor impl;

        /// <summary>
        /// Returns a VistaAdaptor when the version check passes and a WinXPAdaptor otherwise; the
        /// choice is made anew for each constructor call.
        /// </summary>
        private static ITaskSchedulerAdaptor CreateImplementation()
        {
            if (tools.WinVer.IsVistaOrHigher())
            {
                return new VistaAdaptor();
            }
            else
            {
                return new WinXPAdaptor();
            }
        }

        /// <summary>
        /// Connects immediately, so the object is ready to use as soon as it is built; an exception
        /// from Connect propagates out of the constructor.
        /// </summary>
        public TaskScheduler()
        {
            impl = TaskScheduler.CreateImplementation();
            impl.Connect("", "", null, null);
        }

        /// <summary>
        /// Same as the default constructor but passes computerName as the first Connect argument.
        /// </summary>
        public TaskScheduler(string computerName)
        {
            impl = TaskScheduler.CreateImplementation();
            impl.Connect(computerName, "", null, null);
        }

        public string[] RegisteredTasksNames
        {
            get
            {
                return impl.RegisteredTasksNames;
            }
        }

        public List<Task> RegisteredTasks
        {
            get
            {
                return impl.RegisteredTasks;
            }
        }

        /// <summary>
        /// Builds the task in memory only, bound to this scheduler's adaptor; nothing reaches the
        /// adaptor until Save is called on the returned task.
        /// </summary>
        public Task CreateTask(string name)
        {
            Task task = new Task(this.impl);
            task.Name = name;
            return task;
        }

        public Task ReadTask(string name)
        {
            return impl.ReadTask(name);
        }

        /// <summary>
        /// task is passed by ref, so the adaptor may replace the caller's Task reference as well as
        /// returning the details.
        /// </summary>
        public TaskDetails ReadTaskDetails(ref Task task, bool bReadTrigger)
        {
            return impl.ReadTaskDetails(ref task, bReadTrigger);
        }

        public void DeleteTask(string name)
        {
            impl.DeleteTask(name);
        }

        public void RunTask(string name)
        {
            impl.RunTask(name);
        }
    }

    public class Task
    {
        /// <summary>
        /// The adaptor that created or read this task; Save, ChangeStatus and ChangeName all act
        /// through it.
        /// </summary>
        private ITaskSchedulerAdaptor impl;

        private string _name;
        private string _description;
        private Trigger _trigger;
        private Action _action;
        private DateTime _nextRunTime;
        private DateTime _lastRunTime;
        private bool _bEnabled;
        private bool _bRecurrent;
        private bool _bTimeBased;
        private object _tag;

        internal Task(ITaskSchedulerAdaptor impl)
        {
            this.impl = impl;
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string Description 
        {
                get { return _description; }
                set { _description = value; }
        }

        public Trigger Trigger
        {
            get { return _trigger; }
            set { _trigger = value; }
        }

        public Action Action
        {
            get { return _action; }
            set { _action = value; }
        }

        public DateTime NextRunTime
        {
            get { return _nextRunTime; }
            set { _nextRunTime = value; }
        }

        public DateTime LastRunTime
        {
            get { return _lastRunTime; }
            set { _lastRunTime = value; }
        }

        public bool Enabled
        {
            get { return _bEnabled; }
            set { _bEnabled = value; }
        }

        public bool Recurrent
        {
            get { return _bRecurrent; }
            set { _bRecurrent = value; }
        }

        public bool TimeBased
        {
            get { return _bTimeBased; }
            set { _bTimeBased = value; }
        }

        public object Tag
        {
            get { return _tag; }
            set { _tag = value; }
        }

        public void Save()
        {
            impl.AddTask(this);
        }

        /// <summary>
        /// The adaptor is called before the local flag changes, so if it throws, Enabled keeps its
        /// old value.
        /// </summary>
        public void ChangeStatus(bool bEnabled)
        {
            impl.ChangeStatus(_name, bEnabled);
            this.Enabled = bEnabled;            
        }

        /// <summary>
        /// The adaptor must receive the old _name to find the task, so Name is updated only after
        /// that call returns.
        /// </summary>
        public void ChangeName(string newName)
        {
            impl.ChangeName(_name, newName);
            this.Name = newName;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Tasks compare by value over name, description, both run times and the three flags;
        /// Trigger, Action and Tag are not compared, so tasks that differ only there are equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            if (this.GetType() != obj.GetType()) return false;

            Task task = (Task)obj;

            return (this.Name == task.Name) &&
                   (this.Description == task.Description) &&                   
                   (this.NextRunTime == task.NextRunTime) &&
                   (this.LastRunTime == task.LastRunTime) &&
                   (this.Enabled == task.Enabled) &&
                   (this.Recurrent == task.Recurrent) &&
                   (this.TimeBased == task.TimeBased);
        }
    }

    public class TaskDetails
    {
        private Task _task;
        private string _strCreator;
        private DateTime _dateCreated;
        private int _lastResult;
        private int _nMissedRuns;

        public TaskDetails(Task task)
        {
            _task = task;
        }

        public Task Task
        {
            get { return _task; }
            set { _task = value; }
        }

        public string Creator
        {
            get { return _strCreator; }
            set { _strCreator = value; }
        }

        public DateTime DateCreated
        {
            get { return _dateCreated; }
            set { _dateCreated = value; }
        }

        public int LastResult
        {
            get { return _lastResult; }
            set { _lastResult = value; }
        }

        public int MissedRuns
        {
            get { return _nMissedRuns; }
            set { _nMissedRuns = value; }
        }
    }
}
