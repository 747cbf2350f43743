// Stands in for the product's native library cliLib (cli.dll): its enumerator of mounted volumes,
// with the tlbimp-style names IUSBStorageEnumerator / CoUSBStorageEnumeratorClass.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;

namespace cliLib
{
    public interface IUSBStorageEnumerator
    {
        bool GetFirstVolume(out string volumeName, out string volumePath, out bool isRemovable);
        bool GetNextVolume(out string volumeName, out string volumePath, out bool isRemovable);
    }

    /// <summary>
    /// Walks the block devices mounted on this machine (/proc/mounts). The name is the volume
    /// label (/dev/disk/by-label), "" when it has none; the path is the mount point; a volume is
    /// removable when its disk says so in /sys/block or hangs on a USB bus.
    /// </summary>
    public class CoUSBStorageEnumeratorClass : IUSBStorageEnumerator
    {
        class Volume
        {
            public string name;
            public string path;
            public bool removable;
        }

        List<Volume> volumes;
        int next;

        public bool GetFirstVolume(out string volumeName, out string volumePath, out bool isRemovable)
        {
            volumes = ReadVolumes();
            next = 0;
            return GetNextVolume(out volumeName, out volumePath, out isRemovable);
        }

        public bool GetNextVolume(out string volumeName, out string volumePath, out bool isRemovable)
        {
            volumeName = "";
            volumePath = "";
            isRemovable = false;
            if (volumes == null || next >= volumes.Count)
                return false;
            Volume v = volumes[next++];
            volumeName = v.name;
            volumePath = v.path;
            isRemovable = v.removable;
            return true;
        }

        static List<Volume> ReadVolumes()
        {
            Dictionary<string, string> labels = ReadLabels();
            List<Volume> list = new List<Volume>();
            List<string> seen = new List<string>();
            foreach (string line in File.ReadAllLines("/proc/mounts"))
            {
                string[] fields = line.Split(' ');
                if (fields.Length < 2 || !fields[0].StartsWith("/dev/"))
                    continue;
                string device = RealPath(Unescape(fields[0]));
                string mountPoint = Unescape(fields[1]);
                if (seen.Contains(mountPoint))
                    continue;
                seen.Add(mountPoint);

                Volume v = new Volume();
                v.path = mountPoint;
                v.name = labels.ContainsKey(device) ? labels[device] : "";
                v.removable = IsRemovable(Path.GetFileName(device));
                list.Add(v);
            }
            return list;
        }

        /// <summary>
        /// Device path → label, from the links of /dev/disk/by-label (whose names escape
        /// characters as \xNN).
        /// </summary>
        static Dictionary<string, string> ReadLabels()
        {
            Dictionary<string, string> labels = new Dictionary<string, string>();
            const string cByLabel = "/dev/disk/by-label";
            if (!Directory.Exists(cByLabel))
                return labels;
            foreach (string link in Directory.GetFiles(cByLabel))
            {
                string label = Regex.Replace(Path.GetFileName(link), @"\\x([0-9a-fA-F]{2})",
                    delegate(Match m) { return ((char)Convert.ToInt32(m.Groups[1].Value, 16)).ToString(); });
                labels[RealPath(link)] = label;
            }
            return labels;
        }

        /// <summary>
        /// A partition counts as removable when its disk has removable=1 or its device path in
        /// sysfs goes through a USB bus.
        /// </summary>
        static bool IsRemovable(string deviceName)
        {
            string sysEntry = "/sys/class/block/" + deviceName;
            if (!Directory.Exists(sysEntry))
                return false;
            string sysPath = RealPath(sysEntry);
            if (sysPath.Contains("/usb"))
                return true;
            string disk = File.Exists(Path.Combine(sysPath, "partition")) ? Path.GetDirectoryName(sysPath) : sysPath;
            string flag = Path.Combine(disk, "removable");
            return File.Exists(flag) && File.ReadAllText(flag).Trim() == "1";
        }

        [DllImport("libc", SetLastError = true)]
        static extern int readlink(string path, byte[] buffer, int size);

        /// <summary>
        /// Follows symbolic links (relative or absolute) to the final path.
        /// </summary>
        static string RealPath(string path)
        {
            byte[] buffer = new byte[4096];
            for (int i = 0; i < 32; ++i)
            {
                int length = readlink(path, buffer, buffer.Length);
                if (length <= 0)
                    break;
                string target = Encoding.UTF8.GetString(buffer, 0, length);
                path = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(path), target));
            }
            return path;
        }

        /// <summary>
        /// /proc/mounts writes space, tab, newline and backslash as octal escapes (\040).
        /// </summary>
        static string Unescape(string field)
        {
            return Regex.Replace(field, @"\\([0-7]{3})",
                delegate(Match m) { return ((char)Convert.ToInt32(m.Groups[1].Value, 8)).ToString(); });
        }
    }
}
