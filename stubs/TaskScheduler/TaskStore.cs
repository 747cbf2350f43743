// Stand-in for the Windows Task Scheduler service's task store, shared by the two API stand-ins
// (Vista.cs: Task Scheduler 2.0, WinXP.cs: Task Scheduler 1.0). Tasks are files in one folder,
// $SCHEDULER_TASKS_DIR or <LocalApplicationData>/TaskSchedulerStandIn, so every process sees the
// same tasks and they survive a restart. No service runs them on schedule; Run starts them.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Xml.Linq;

namespace TaskScheduler
{
    internal static class TaskStore
    {
        // the Exited handlers write from pool threads
        internal static readonly object Lock = new object();

        internal static string Folder
        {
            get
            {
                string dir = Environment.GetEnvironmentVariable("SCHEDULER_TASKS_DIR");
                if (dir == null || dir.Length == 0)
                    dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "TaskSchedulerStandIn");
                Directory.CreateDirectory(dir);
                return dir;
            }
        }

        /// <summary>
        /// Sets an attribute of the element (made when missing) of a stored task; nothing when the
        /// task is gone.
        /// </summary>
        internal static void Update(string file, string element, string attribute, object value)
        {
            lock (Lock)
            {
                if (!File.Exists(file))
                    return;
                XElement task = XElement.Load(file);
                if (task.Element(element) == null)
                    task.Add(new XElement(element));
                task.Element(element).SetAttributeValue(attribute, Convert.ToString(value, CultureInfo.InvariantCulture));
                task.Save(file);
            }
        }

        /// <summary>
        /// An attribute of the Status element of a stored task, or null.
        /// </summary>
        internal static string Status(string file, string attribute)
        {
            lock (Lock)
            {
                if (!File.Exists(file))
                    return null;
                XElement status = XElement.Load(file).Element("Status");
                return status == null ? null : (string)status.Attribute(attribute);
            }
        }

        /// <summary>
        /// Starts a program; exited gets its exit code. Returns 0, or the HRESULT of a failed start.
        /// </summary>
        internal static int Start(string path, string arguments, string directory, Action<int> exited)
        {
            try
            {
                Process process = new Process();
                process.StartInfo = new ProcessStartInfo(path, arguments == null ? "" : arguments);
                process.StartInfo.UseShellExecute = false;
                if (directory != null && directory.Length != 0 && Directory.Exists(directory))
                    process.StartInfo.WorkingDirectory = directory;
                process.EnableRaisingEvents = true;
                process.Exited += delegate { exited(process.ExitCode); process.Dispose(); };
                process.Start();
                return 0;
            }
            catch (Win32Exception e)
            {
                return unchecked((int)0x80070000) | (e.NativeErrorCode & 0xFFFF);
            }
        }
    }

    internal enum RecurrenceKind { Once, Daily, Weekly, Monthly, MonthlyDOW }

    /// <summary>
    /// One time trigger of either API, reduced to what its run times depend on.
    /// </summary>
    internal class Recurrence
    {
        internal RecurrenceKind Kind;
        internal DateTime Start;
        internal DateTime End = DateTime.MaxValue;
        internal int Interval = 1;          // days (daily) or weeks (weekly)
        internal int DaysOfWeek;            // bit 0 = Sunday
        internal int DaysOfMonth;           // bit 0 = day 1
        internal int Months;                // bit 0 = January
        internal int Weeks;                 // bits 0-3 = first to fourth week, 0x10 = last week
        internal TimeSpan RepeatEvery;      // zero: no repetition
        internal TimeSpan RepeatFor;        // zero: repeat for ever

        /// <summary>
        /// Start times of the trigger's days in order, none later than limit.
        /// </summary>
        private IEnumerable<DateTime> Days(DateTime limit)
        {
            TimeSpan time = Start.TimeOfDay;
            int interval = Math.Max(1, Interval);
            switch (Kind)
            {
                case RecurrenceKind.Once:
                    yield return Start;
                    break;
                case RecurrenceKind.Daily:
                    for (DateTime day = Start; day <= limit; day = day.AddDays(interval))
                        yield return day;
                    break;
                case RecurrenceKind.Weekly:
                    for (DateTime week = Start.Date.AddDays(-(int)Start.DayOfWeek); week <= limit; week = week.AddDays(7 * interval))
                        for (int i = 0; i < 7; i++)
                            if ((DaysOfWeek & (1 << i)) != 0 && week.AddDays(i) + time >= Start)
                                yield return week.AddDays(i) + time;
                    break;
                default:
                    for (DateTime month = new DateTime(Start.Year, Start.Month, 1); month <= limit; month = month.AddMonths(1))
                    {
                        if ((Months & (1 << (month.Month - 1))) == 0)
                            continue;
                        int count = DateTime.DaysInMonth(month.Year, month.Month);
                        for (int day = 1; day <= count; day++)
                        {
                            DateTime run = month.AddDays(day - 1) + time;
                            if (run >= Start && MonthDayMatches(run, count))
                                yield return run;
                        }
                    }
                    break;
            }
        }

        private bool MonthDayMatches(DateTime run, int daysInMonth)
        {
            if (Kind == RecurrenceKind.Monthly)
                return (DaysOfMonth & (1 << (run.Day - 1))) != 0;
            if ((DaysOfWeek & (1 << (int)run.DayOfWeek)) == 0)
                return false;
            int week = (run.Day - 1) / 7;
            return (week < 4 && (Weeks & (1 << week)) != 0) || ((Weeks & 0x10) != 0 && run.Day + 7 > daysInMonth);
        }

        /// <summary>
        /// First run strictly after t, or DateTime.MinValue when there is none.
        /// </summary>
        internal DateTime NextAfter(DateTime t)
        {
            DateTime limit = (t > Start ? t : Start).AddYears(30);
            if (End < limit)
                limit = End;
            DateTime best = DateTime.MaxValue;
            foreach (DateTime day in Days(limit))
            {
                if (day > limit || day >= best)
                    break;
                if (day > t)
                {
                    best = day;
                    break;
                }
                // t lies after this day's start: the next repetition inside its window
                if (RepeatEvery > TimeSpan.Zero && (RepeatFor == TimeSpan.Zero || t < day + RepeatFor))
                {
                    DateTime next = day + TimeSpan.FromTicks(((t - day).Ticks / RepeatEvery.Ticks + 1) * RepeatEvery.Ticks);
                    if ((RepeatFor == TimeSpan.Zero || next < day + RepeatFor) && next <= End && next < best)
                        best = next;
                }
            }
            return best == DateTime.MaxValue ? DateTime.MinValue : best;
        }

        internal static DateTime NextAfter(IEnumerable<Recurrence> triggers, DateTime t)
        {
            DateTime best = DateTime.MinValue;
            foreach (Recurrence trigger in triggers)
            {
                DateTime next = trigger.NextAfter(t);
                if (next != DateTime.MinValue && (best == DateTime.MinValue || next < best))
                    best = next;
            }
            return best;
        }

        /// <summary>
        /// Number of run times after from and before to (at most 1000).
        /// </summary>
        internal static int CountBetween(IEnumerable<Recurrence> triggers, DateTime from, DateTime to)
        {
            int count = 0;
            for (DateTime t = NextAfter(triggers, from); t != DateTime.MinValue && t < to && count < 1000; t = NextAfter(triggers, t))
                count++;
            return count;
        }
    }
}
