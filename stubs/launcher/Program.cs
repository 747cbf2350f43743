// Stands in for the product's launcher program (launcher.exe). It accepts the command lines that
// TaskSettings writes and, for a run, records the start time of the task through cliLib's
// TaskStatsStore, where CoTaskStatsReader.GetLastStart reads it. It does not perform the task's
// action.
using System;
using cliLib;

namespace launcher
{
    static class Program
    {
        /// <summary>
        /// &lt;id&gt; -run "&lt;file&gt;" | &lt;id&gt; -startup -run "&lt;file&gt;" | &lt;id&gt; -schedule "&lt;file&gt;" |
        /// &lt;id&gt; [-exttrigger] -update "&lt;file&gt;". Only a run has something to record.
        /// </summary>
        static void Main(string[] args)
        {
            if (args.Length >= 3 && args[args.Length - 2] == "-run")
                TaskStatsStore.RecordStart(args[0], DateTime.Now);
        }
    }
}
