using System.Diagnostics;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The account check of the logon and startup pages (tools.Logon, through the stand-in
    /// advapi32 of out/libwinstub.so): a real account of this machine with its password passes, a
    /// wrong password does not. Creates the account it uses (needs root, as the CI has).
    /// </summary>
    public class LogonTests
    {
        static void Run(string file, string args, string input)
        {
            ProcessStartInfo info = new ProcessStartInfo(file, args);
            info.UseShellExecute = false;
            info.RedirectStandardInput = true;
            using (Process p = Process.Start(info))
            {
                p.StandardInput.Write(input);
                p.StandardInput.Close();
                p.WaitForExit();
            }
        }

        [Fact]
        public void TryLogonAcceptsTheAccountsPasswordOnly()
        {
            const string user = "schedtest";
            Run("useradd", "-M -s /usr/sbin/nologin " + user, "");
            Run("chpasswd", "", user + ":Right-Pass1\n");

            Assert.True(tools.Logon.TryLogon(user, "Right-Pass1"));
            Assert.False(tools.Logon.TryLogon(user, "wrong"));
        }
    }
}
