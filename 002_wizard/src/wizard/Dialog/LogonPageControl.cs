using System;

using System.Windows.Forms;
using TaskScheduler.Common;

namespace wizard.Dialog
{
    public partial class LogonPageControl : UserControl
    {
        public LogonPageControl()
        {
            InitializeComponent();
            // The designer leaves both buttons unchecked, so this assignment raises
            // CheckedChanged, which runs EnableControls and starts the page with the user and
            // password fields disabled.
            radioButtonCurrent.Checked = true;
        }

        /// <summary>
        /// Every credential control follows the custom button alone, so the result is correct
        /// whichever button raised the change.
        /// </summary>
        private void EnableControls()
        {
            labelUser.Enabled       = radioButtonCustom.Checked;
            textBoxUser.Enabled     = radioButtonCustom.Checked;
            labelPwd.Enabled        = radioButtonCustom.Checked;
            textBoxPwd.Enabled      = radioButtonCustom.Checked;
        }

        /// <summary>
        /// Returns true at once in current-user mode. In custom mode the checks run in a fixed
        /// order and stop at the first failure, showing a warning balloon on the box at fault: a
        /// blank or whitespace user name, then a failed logon, then an empty password.
        /// </summary>
        public bool ValidateData()
        {
            if (radioButtonCustom.Checked)
            {
                if (textBoxUser.Text.Trim().Length == 0)
                {
                    Balloon.Helper.ShowEditBalloon(
                        textBoxUser,
                        Properties.Resources.s_UserNameNotSpecified,
                        Properties.Resources.s_UserNameNotSpecifiedDesc,
                        Balloon.TooltipIcon.Warning);
                    return false;
                }
                if (!ValidateCredentials(textBoxUser.Text, textBoxPwd.Text))
                {
                    Balloon.Helper.ShowEditBalloon(
                        textBoxPwd,
                        Properties.Resources.s_IncorrectPassword,
                        Properties.Resources.s_IncorrectPasswordDesc,
                        Balloon.TooltipIcon.Warning);
                    return false;
                }
                if (textBoxPwd.Text.Length == 0)
                {
                    Balloon.Helper.ShowEditBalloon(textBoxPwd,
                        "The password cannot be empty",
                        "Windows security does not permit to use empty passwords for logon event.\n" +
                            "Please set the user password or use current logged user mode.",
                            Balloon.TooltipIcon.Warning); 
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Any exception from the logon attempt is written to standard error and reported as false,
        /// so the caller treats it the same as a rejected password.
        /// </summary>
        public static bool
            ValidateCredentials(string user, string password)
        {
            try                
            {                
                return tools.Logon.TryLogon(user, password);
            }
            catch (Exception x)
            {
                Console.Error.WriteLine(x);

                return false;
            }
        }
        /// <summary>
        /// Reads the current button, so any state other than current counts as custom; the setter
        /// maps unknown values to current user.
        /// </summary>
        public LogonTrigger.LogonType UserLogonType
        {
            get
            {
                if (radioButtonCurrent.Checked)
                    return LogonTrigger.LogonType.CurrentUser;
                else
                    return LogonTrigger.LogonType.CustomUser;
            }
            set
            {
                switch (value)
                {
                    case LogonTrigger.LogonType.CurrentUser:
                        radioButtonCurrent.Checked = true;
                        radioButtonCustom.Checked = false;
                        break;
                    case LogonTrigger.LogonType.CustomUser:
                        radioButtonCurrent.Checked = false;
                        radioButtonCustom.Checked = true;
                        break;
                    default:
                        radioButtonCurrent.Checked = true;
                        radioButtonCustom.Checked = false;
                        break;
                }
            }
        }
        public string UserName
        {
            get
            {
                // Custom mode returns the box text untrimmed. Current-user mode builds the name
                // from SystemInformation: domain D and user U give D\U, and an empty domain gives
                // just U.
                if (UserLogonType == LogonTrigger.LogonType.CustomUser)
                    return textBoxUser.Text;
                else if (UserLogonType == LogonTrigger.LogonType.CurrentUser)
                {
                    string sUsername = "";
                    if (SystemInformation.UserDomainName.Length != 0)
                        sUsername = SystemInformation.UserDomainName + "\\";
                    sUsername += SystemInformation.UserName;
                    return sUsername;
                }
                return "";
            }
            set
            {
                textBoxUser.Text = value;
            }
        }
        public string Password
        {
            get
            {
                // Returned untrimmed, so leading or trailing spaces stay part of the password.
                return textBoxPwd.Text;
            }
            set
            {
                textBoxPwd.Text = value;
            }
        }

        private void radioButtonCurrent_CheckedChanged(object sender, EventArgs e)
        {
            EnableControls();
        }

        private void radioButtonAnyUser_CheckedChanged(object sender, EventArgs e)
        {
            EnableControls();
        }

        private void radioButtonCustom_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires on both check and uncheck. The prefill only touches a blank or
            // whitespace box, so a name the user typed or the host set is kept.
            if (textBoxUser.Text.Trim().Length == 0)
            {
                textBoxUser.Text = "";
                if (SystemInformation.UserDomainName.Length != 0)
                    textBoxUser.Text = SystemInformation.UserDomainName + "\\";
                textBoxUser.Text += SystemInformation.UserName;
            }
            EnableControls();
        }
    }
}
