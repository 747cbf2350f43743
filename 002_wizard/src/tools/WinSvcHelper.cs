/*
 * Makes sure a Windows service is running: ForceStartService checks the current status and, if the
 * service is not running, first sets its start mode to Automatic through WMI and then starts or
 * resumes it through ServiceController. EnableService and StartService can also be called on their
 * own.
 */
using System;
using System.Management;
using System.ServiceProcess;

namespace tools
{
    public static class WinSvcHelper
    {

        public static void ForceStartService(string name)
        {
            using (ServiceController svc = new ServiceController(name))
            {
                if (svc.Status != ServiceControllerStatus.Running)
                {
                    EnableService(name);
                    StartService(name);
                }
            }
        }

        /// <summary>
        /// Addresses the Win32_Service instance by name in the local machine's root\CIMV2
        /// namespace; the start mode is changed only when it reads as neither "Automatic" nor
        /// "Auto", and a nonzero ReturnValue from ChangeStartMode is raised as an exception
        /// carrying that code.
        /// </summary>
        public static void EnableService(string name)
        {
            ManagementPath service_path = new ManagementPath();
            ManagementBaseObject result = null;
            service_path.Server = System.Environment.MachineName;
            service_path.NamespacePath = "root\\CIMV2";
            service_path.RelativePath = "Win32_Service.Name='" + name + "'";
            using (ManagementObject service = new ManagementObject(service_path))
            {
                string mode = (string)service.Properties["StartMode"].Value;
                if (mode != "Automatic" && mode != "Auto")
                {
                    ManagementBaseObject inparams = service.GetMethodParameters("ChangeStartMode");
                    inparams["startmode"] = "Automatic";
                    result = service.InvokeMethod("ChangeStartMode", inparams, null);
                    uint returncode = (uint)result.Properties["ReturnValue"].Value;
                    if (returncode != 0)
                    {
                        throw new System.Exception(string.Format("Startmode Failed with error code: {0}", returncode));
                    }
                }
            }
        }

        public static void StartService(string name)
        {
            using (ServiceController svc = new ServiceController(name))
            {
                // Start is called only for a stopped service; one that is starting, stopping or
                // paused would refuse it.
                if (svc.Status == ServiceControllerStatus.Stopped)
                {
                    svc.Start();
                    // Gives the service a second to change state before the status is read again
                    // below.
                    System.Threading.Thread.Sleep(1000);
                }
                // A paused service is resumed with Continue instead of Start.
                if (svc.Status == ServiceControllerStatus.Paused)
                {
                    svc.Continue();
                    System.Threading.Thread.Sleep(1000);
                }
            }
        }
    }
}
