using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace wizard
{
    /// <summary>
    /// List view with the native extended styles that ListView does not expose: a double buffer
    /// against flicker on refresh, and label tips for truncated names.
    /// </summary>
    public class ListViewXP : ListView
    {
        [DllImport("user32.dll")]
        private static extern int SendMessage(IntPtr hWnd, int msg, int wParam, IntPtr lParam);

        /// <summary>
        /// Needs the handle, so call it once the control is created (e.g. from Load).
        /// </summary>
        public void SetExStyles()
        {
            LVS_EX styles = LVS_EX.LVS_EX_DOUBLEBUFFER | LVS_EX.LVS_EX_LABELTIP | LVS_EX.LVS_EX_FULLROWSELECT;
            SendMessage(Handle, (int)LVM.LVM_SETEXTENDEDLISTVIEWSTYLE, (int)styles, new IntPtr((int)styles));
        }
    }
}
