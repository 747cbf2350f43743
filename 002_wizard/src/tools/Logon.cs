using System;
using System.Runtime.InteropServices;

namespace tools
{
	/// <summary>
	/// Summary description for Logon.
	/// </summary>
    public class Logon : IDisposable
    {
        [DllImport("advapi32.dll", SetLastError = true)]
		private static extern bool LogonUser(string lpszUsername, string lpszDomain, string lpszPassword,
			int dwLogonType, int dwLogonProvider, ref IntPtr phToken);
        [DllImport("advapi32.dll")]
		private static extern bool ImpersonateLoggedOnUser(IntPtr phToken);
        [DllImport("advapi32.dll")]
		private static extern bool RevertToSelf();
		[DllImport("kernel32.dll")]
		private static extern bool CloseHandle(IntPtr handle);

        // Windows 2000 specific stuff
        [DllImport("cli.dll")]
		private static extern bool SSPLogonUserA(string domain, string user, string password);

        private const int LOGON32_LOGON_INTERACTIVE = 2;
		private const int LOGON32_PROVIDER_DEFAULT = 0;

        /// <summary>
        /// Holds the token from LogonUser and is IntPtr.Zero when none is held. The Windows 2000
        /// path never sets it.
        /// </summary>
        public IntPtr userHandle;

        public Logon()
		{
			userHandle = IntPtr.Zero;
		}
 
		/// <summary>
		/// The bool from Impersonate is discarded here.
		/// </summary>
		public Logon(String user, String domain, String password)
		{
            this.Impersonate(user, domain, password);
		}

        public Logon(String user, String password)
		{
            this.Impersonate(user, password);
		}

		// Try to extract the domain out of the string passed in
		static private bool ExtractDomainName(string fullName, out string userName, out string domain)
		{
			string[] v = fullName.Split('\\');
			if (v.Length == 2)
			{
				domain = v[0];
				userName = v[1];
			}
			else if (v.Length == 1)
			{
				domain = "";
				userName = v[0];
			}
			else
			{
				userName = "";
				domain = "";
				return false;
			}
			return true;
		}
 
		static public bool TryLogon(String user, String password)
		{
			string name, domain;
			if (!ExtractDomainName(user, out name, out domain))
				return false;
			return TryLogon(name, domain, password);
		}

		/// <summary>
		/// Version 5.0 is the Windows 2000 check.
		/// </summary>
		static public bool TryLogon(String user, String domain, String password)
        {
			// Use the old style logon for Windows 2000
			if (Environment.OSVersion.Version.Major == 5 && Environment.OSVersion.Version.Minor == 0)
			{
				if (Logon.SSPLogonUserA(domain, user, password))
				{
					Logon.RevertToSelf();
					return true;
				}
				else
				{
					return false;
				}
			}

			// Use the newer logon method for everything else
			IntPtr handle = IntPtr.Zero;
			bool success = Logon.LogonUser(user, domain, password,
				LOGON32_LOGON_INTERACTIVE,
				LOGON32_PROVIDER_DEFAULT,
				ref handle);

			// The token is only used to prove the credentials and is closed at once; TryLogon
			// never keeps it.
			if (handle != IntPtr.Zero)
			{
				Logon.RevertToSelf();
				Logon.CloseHandle(handle);
			}

			// Report logon as successful if can't logon due to password expired, restrictions, or logon hours restrictions.
			return success || (Marshal.GetLastWin32Error() == 1327);
        }
		
		// Attempt to logon as the specified user, or store the logged on userHandle
		public bool Impersonate(String user, String password)
		{
			string name, domain;
			if (!ExtractDomainName(user, out name, out domain))
				return false;
			return Impersonate(name, domain, password);
		}

		public bool Impersonate(String user, String domain, String password)
        {
            // Use the old style logon for Windows 2000
            if (Environment.OSVersion.Version.Major == 5 && Environment.OSVersion.Version.Minor == 0)
            {
                return Logon.SSPLogonUserA(domain, user, password);
            }
            else
            { // Use the newer logon method for everything else
                // userHandle is written directly through ref. Impersonation is attempted only
                // after a success or error 1327.
                bool success = Logon.LogonUser(user, domain, password,
                    Logon.LOGON32_LOGON_INTERACTIVE,
                    Logon.LOGON32_PROVIDER_DEFAULT,
                    ref userHandle);

                // Report logon as successful if can't logon due to password expired, restrictions, or logon hours restrictions.
                // If this error is returned from a logon attempt it is considered successful.
                if (success || Marshal.GetLastWin32Error() == 1327)
                    success = Logon.ImpersonateLoggedOnUser(userHandle);
                return success;
            }
        }

		// Reverts the Logon
		public void Revert()
		{
			// Reverts and closes the token, then zeroes the handle so that a second Revert or a
			// later Dispose does nothing.
			if( userHandle != IntPtr.Zero )
			{
				Logon.RevertToSelf();
				Logon.CloseHandle(userHandle);
				userHandle = IntPtr.Zero;
			}
		}

        // Closes the user handle
        public void Dispose()
		{
			// Only closes the token and does not call RevertToSelf. Revert does both.
			if( userHandle != IntPtr.Zero )
				Logon.CloseHandle(userHandle);	
		}
    }
}
