// Stands in for the product's native library cliLib (cli.dll): its reader of the launcher's task
// statistics (tlbimp-style names CoTaskStatsReader / CoTaskStatsReaderClass), and the one place
// that says where and how the launcher stand-in records them (TaskStatsStore).
using System;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;

namespace cliLib
{
    /// <summary>
    /// The coclass interface, so that "new CoTaskStatsReader()" makes a CoTaskStatsReaderClass.
    /// </summary>
    [ComImport, Guid("9C4E2B71-0A3D-4E58-8F16-B7D2C5A90E43"), CoClass(typeof(CoTaskStatsReaderClass))]
    public interface CoTaskStatsReader
    {
        /// <summary>
        /// Null when the task never started, otherwise a boxed DateTime (local time).
        /// </summary>
        object GetLastStart(string taskId);
    }

    public class CoTaskStatsReaderClass : CoTaskStatsReader
    {
        public object GetLastStart(string taskId)
        {
            string file = TaskStatsStore.FileOf(taskId);
            if (!File.Exists(file))
                return null;
            return DateTime.Parse(File.ReadAllText(file), CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// The task statistics the launcher writes: one file per task id, "&lt;id&gt;.laststart", in the
    /// folder named by the environment variable SCHEDULER_STATS_DIR, or else
    /// "Friendly Software/Friendly Scheduler/Stats" under the user's application data folder. The
    /// file holds the last start time in round-trip format ("o").
    /// </summary>
    public static class TaskStatsStore
    {
        public static void RecordStart(string taskId, DateTime time)
        {
            // Written beside the file and renamed over it, so that a reader never sees it half written.
            string file = FileOf(taskId), written = file + "." + Guid.NewGuid().ToString("N");
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(written, time.ToString("o", CultureInfo.InvariantCulture));
            if (File.Exists(file))
                File.Replace(written, file, null);
            else
                File.Move(written, file);
        }

        internal static string FileOf(string taskId)
        {
            string folder = Environment.GetEnvironmentVariable("SCHEDULER_STATS_DIR");
            if (string.IsNullOrEmpty(folder))
                folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                    "Friendly Software", "Friendly Scheduler", "Stats");
            return Path.Combine(folder, taskId + ".laststart");
        }
    }
}
