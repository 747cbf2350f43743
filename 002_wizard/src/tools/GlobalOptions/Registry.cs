/*
 * Reads and writes named DWORD and string values under one fixed key in HKLM. The getters open the
 * key read-only and turn failures into a fallback: -1 for ints and an empty string for strings.
 * The setters open the key writable and let every exception reach the caller.
 */
using System;
using Microsoft.Win32;

using buildinfo;

using wizard;
using wizard.Task;
using tools;
using tools.GlobalOptions;
using tools.Activation;
using Balloon;
using TaskScheduler.Common;


namespace tools.GlobalOptions
{
    public static class Registry
    {
        public static int GetIntValue(string name)
        {
            try
            {
                RegistryKey machineRk = Microsoft.Win32.Registry.LocalMachine;
                using (RegistryKey softwareSubKey = machineRk.OpenSubKey("SOFTWARE\\Friendly Software\\Friendly Scheduler", false))
                {
                    // A missing key leaves softwareSubKey null. A missing value makes GetValue
                    // return null. Both of these, and a value that is not an int, make this line
                    // throw into the catch.
                    return (int)softwareSubKey.GetValue(name);
                }
            }
            catch (System.Exception)
            {
                // A stored value of -1 also comes back as -1, so callers cannot tell it apart from
                // a failure.
                return -1;
            }
        }

        public static void SetIntValue(string name, int value)
        {
            RegistryKey machineRk = Microsoft.Win32.Registry.LocalMachine;
            // If the key does not exist, OpenSubKey returns null and SetValue below throws,
            // because nothing here catches.
            using (RegistryKey softwareSubKey = machineRk.OpenSubKey("SOFTWARE\\Friendly Software\\Friendly Scheduler", true))
            {
                softwareSubKey.SetValue(name, value, RegistryValueKind.DWord);
            }
        }

        public static string GetStringValue(string name)
        {
            try
            {
                RegistryKey machineRk = Microsoft.Win32.Registry.LocalMachine;
                using (RegistryKey softwareSubKey = machineRk.OpenSubKey("SOFTWARE\\Friendly Software\\Friendly Scheduler", false))
                {
                    // A missing value returns null here, not the catch's empty string. Only a
                    // missing key or a value that is not a string reaches the catch.
                    return (string)softwareSubKey.GetValue(name);
                }
            }
            catch (System.Exception)
            {
                return "";
            }
        }

        public static void SetStringValue(string name, string value)
        {
            RegistryKey machineRk = Microsoft.Win32.Registry.LocalMachine;
            using (RegistryKey softwareSubKey = machineRk.OpenSubKey("SOFTWARE\\Friendly Software\\Friendly Scheduler", true))
            {
                softwareSubKey.SetValue(name, value, RegistryValueKind.String);
            }
        }
    }
}
