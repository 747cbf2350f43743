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
        /// &lt;id&gt; [-exttrigger] -update "&lt;file&gt;". Exit code 0, or 1 for a command line it does not
        /// know.
        /// </summary>
        static int Main(string[] args)
        {
            if (args.Length < 3)
                return Usage();
            string taskId = args[0];
            for (int i = 1; i < args.Length - 2; ++i)
            {
                if (args[i] != "-startup" && args[i] != "-exttrigger")
                    return Usage();
            }
            switch (args[args.Length - 2])
            {
                case "-run":
                    TaskStatsStore.RecordStart(taskId, DateTime.Now);
                    return 0;
                case "-schedule":
                case "-update":
                    return 0;
                default:
                    return Usage();
            }
        }

        static int Usage()
        {
            Console.Error.WriteLine("usage: launcher <id> [-startup] -run|-schedule|[-exttrigger] -update \"<task file>\"");
            return 1;
        }
    }
}
