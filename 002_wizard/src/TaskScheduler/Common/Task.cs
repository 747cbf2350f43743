/*
 * Defines the contract a task-scheduler backend meets: connect to a server, then list, read, add,
 * delete, run, enable or rename tasks by name. Two enums number the kinds of task action and
 * trigger event.
 */
using System;
using System.Collections.Generic;
using System.Management;
using System.Security.Cryptography;
using tools;

namespace TaskScheduler.Common
{
    internal interface ITaskSchedulerAdaptor
    {
        void Connect(string server, string user, string domain, string password);

        List<Task> RegisteredTasks { get; }
        String[] RegisteredTasksNames { get; }
        Task ReadTask(String name);
        /// <summary>
        /// Takes the task by ref, so an implementation can replace the caller's reference.
        /// </summary>
        TaskDetails ReadTaskDetails(ref Task task, bool bReadTrigger);
        void AddTask(Task task);
        void DeleteTask(String name);
        void RunTask(String name);
        void ChangeStatus(String name, bool bEnabled);
        void ChangeName(String name, String newName);
    }

    public enum TaskAction
    {
        Unspecified = 0,
        StartApp = 1,
        SendMail = 2,
        ShowMessage = 3,
        SendNetworkMessage = 4,
        PlaySound = 5,
        DialUp = 6,
        KillProcess = 7,
        TurnOffMonitor = 8,
        TurnOffComputer = 9,
        SleepComputer = 10,
        FileSync = 11
    }

    /// <summary>
    /// Unspecified is 0, which is also the value of an unset TaskEvent field.
    /// </summary>
    public enum TaskEvent
    {
        Unspecified = 0,
        Daily = 1,
        Weekly = 2,
        Monthly = 3,
        Continuously = 4,
        OneTime = 5,
        Startup = 6,
        HotKey = 7,
        Logon = 8,
        WakeUp = 9,
        Idle = 10,
        LanPlug = 11,
        InetPlug = 12,
        StoragePlug = 13,
        Script = 14,
        Nop = 15,
    }
}
