/*
 * Imports two PowrProf.dll queries for whether suspend and hibernate are allowed, each returning a
 * one-byte boolean.
 */
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace tools
{
    public static class PowerOptions
    {
        [DllImport("PowrProf.dll")]
        [return: MarshalAs(UnmanagedType.U1)]
        public static extern bool IsPwrSuspendAllowed();

        [DllImport("PowrProf.dll")]
        [return: MarshalAs(UnmanagedType.U1)]
        public static extern bool IsPwrHibernateAllowed();
    }
}
