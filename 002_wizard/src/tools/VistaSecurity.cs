using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Windows.Forms;

namespace tools
{
	/// <summary>
	/// User Account Control helpers: the administrator check, starting a program elevated and the
	/// shield on a button.
	/// </summary>
	public static class VistaSecurity
	{
		const int BCM_SETSHIELD = 0x160C;

		[DllImport("user32.dll")]
		static extern int SendMessage(IntPtr hWnd, int msg, int wParam, IntPtr lParam);

		public static bool IsAdmin()
		{
			WindowsPrincipal principal = new WindowsPrincipal(WindowsIdentity.GetCurrent());
			return principal.IsInRole(WindowsBuiltInRole.Administrator);
		}

		/// <summary>
		/// Starts the program with the "runas" verb, which asks for elevation.
		/// </summary>
		public static Process StartElevated(string exePath, string arguments)
		{
			ProcessStartInfo info = new ProcessStartInfo(exePath, arguments);
			info.UseShellExecute = true;
			info.Verb = "runas";
			return Process.Start(info);
		}

		/// <summary>
		/// The shield is drawn only by a button with the system style.
		/// </summary>
		public static void AddShieldToButton(Button button)
		{
			button.FlatStyle = FlatStyle.System;
			SendMessage(button.Handle, BCM_SETSHIELD, 0, new IntPtr(1));
		}

		public static void RemoveShieldToButton(Button button)
		{
			SendMessage(button.Handle, BCM_SETSHIELD, 0, IntPtr.Zero);
		}
	}
}
