using System;
using cliLib;
using Microsoft.Win32;

namespace tools.GlobalOptions
{
    /// <summary>
    /// Directories class gives you access to shared locations for directories and files by
    /// instantiating a centralized class definition.
    /// </summary>
    public static class Directories
    {
        /// <summary>
        /// Returns "" on any failure. A missing key makes OpenSubKey return null, and a missing
        /// value makes GetValue return null; both end in the caught NullReferenceException.
        /// </summary>
        public static string GetProductInstallDir()
        {
	        try
	        {
				// Open the LOCAL_MACHINE/Software key
                RegistryKey root = Microsoft.Win32.Registry.LocalMachine;
                // The single-argument OpenSubKey opens the key read-only.
                using (RegistryKey regkey = root.OpenSubKey("SOFTWARE\\Friendly Software\\Friendly Scheduler"))
                {
                    // Return value of the key
                    return regkey.GetValue("InstallDir").ToString();
                }
	        }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// A per-user path below %AppData%, sharing its base folder with GetTasksDirectory. The
        /// folder is not created here.
        /// </summary>
        public static string GetSettingsDirectory()
        {
            StringExpander expander = new StringExpanderClass();
            return expander.Expand(@"%AppData%\Friendly Software\Friendly Scheduler\Settings");
        }

        public static string GetTasksDirectory()
        {
            StringExpander expander = new StringExpanderClass();
            return expander.Expand(@"%AppData%\Friendly Software\Friendly Scheduler\Tasks");
        }
    }
}
