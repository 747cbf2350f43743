using System;
using Microsoft.Win32;

namespace tools
{
	public static class CheckMAPI
	{
		/// <summary>
		/// True when a MAPI mail client is installed: the Windows Messaging Subsystem key says
		/// MAPI=1.
		/// </summary>
		public static bool MAPIAvailable()
		{
			try
			{
				RegistryKey key = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Windows Messaging Subsystem", false);
				if (key == null)
					return false;
				object value = key.GetValue("MAPI");
				key.Close();
				return value != null && value.ToString() == "1";
			}
			catch (Exception)
			{
				return false;
			}
		}
	}
}
