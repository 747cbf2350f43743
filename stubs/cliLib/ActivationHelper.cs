// Stands in for the product's native library cliLib (cli.dll): its activation helper, with the
// tlbimp-style names IActivationHelper / CoActivationHelper / CoActivationHelperClass.
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using Microsoft.Win32;

namespace cliLib
{
    public interface IActivationHelper
    {
        string RegistrationNumber { get; set; }
        string ActivationCode { get; set; }
        string MakeHardwareId();
        /// <summary>
        /// 0 means not activated.
        /// </summary>
        int Validate(string regNumber, string hardwareId, string activationCode);
    }

    /// <summary>
    /// The coclass interface, so that "new CoActivationHelper()" makes a CoActivationHelperClass.
    /// </summary>
    [ComImport, Guid("3D0F8A52-6C1E-4F7B-A2D4-5E9B0C7A1F36"), CoClass(typeof(CoActivationHelperClass))]
    public interface CoActivationHelper : IActivationHelper
    {
    }

    /// <summary>
    /// Keeps the registration number and activation code under the product key of HKLM. The
    /// licence check cannot pass here: Validate returns 0 for every input.
    /// </summary>
    public class CoActivationHelperClass : CoActivationHelper, IActivationHelper
    {
        const string cProductKey = "SOFTWARE\\Friendly Software\\Friendly Scheduler";

        public string RegistrationNumber
        {
            get { return GetValue("RegistrationNumber"); }
            set { SetValue("RegistrationNumber", value); }
        }

        public string ActivationCode
        {
            get { return GetValue("ActivationCode"); }
            set { SetValue("ActivationCode", value); }
        }

        /// <summary>
        /// Eight hex digits of a hash of the machine id, the same from run to run.
        /// </summary>
        public string MakeHardwareId()
        {
            string machineId = null;
            foreach (string file in new string[] { "/etc/machine-id", "/var/lib/dbus/machine-id" })
            {
                if (File.Exists(file))
                {
                    machineId = File.ReadAllText(file).Trim();
                    if (machineId.Length != 0)
                        break;
                }
            }
            if (string.IsNullOrEmpty(machineId))
                machineId = Environment.MachineName;
            using (SHA1 sha = SHA1.Create())
            {
                byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(machineId));
                return BitConverter.ToString(hash, 0, 4).Replace("-", "");
            }
        }

        public int Validate(string regNumber, string hardwareId, string activationCode)
        {
            return 0;
        }

        static string GetValue(string name)
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(cProductKey, false))
            {
                object value = key == null ? null : key.GetValue(name);
                return value == null ? "" : value.ToString();
            }
        }

        static void SetValue(string name, string value)
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(cProductKey))
            {
                key.SetValue(name, value ?? "");
            }
        }
    }
}
