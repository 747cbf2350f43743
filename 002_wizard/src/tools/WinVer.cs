/*
 * Classifies the running Windows by OS version number: major 6 and up counts as Vista or later,
 * 5.0 as Windows 2000, and V1 is simply "not Vista or later".
 */
using System;

namespace tools
{
    public static class WinVer
    {
        public static bool IsVistaOrHigher()
        {
            return Environment.OSVersion.Version.Major >= 6;
        }

        public static bool IsWindows2k()
        {
            return (5 == Environment.OSVersion.Version.Major
                && 0 == Environment.OSVersion.Version.Minor);
        }

        public static bool IsTaskSchedulerV1()
        {
            return !WinVer.IsVistaOrHigher();
        }
    }
}
