using System;

using System.Windows.Forms;

namespace wizard.Dialog
{
    /// <summary>
    /// Account a startup-triggered task runs under. No user is logged on at system startup, so
    /// the account is always named and its password is checked as on the logon page.
    /// </summary>
    public partial class StartupPageControl : UserControl
    {
        public StartupPageControl()
        {
            InitializeComponent();
            // The current account is the default, so only its password has to be typed.
            if (SystemInformation.UserDomainName.Length != 0)
                textBoxUser.Text = SystemInformation.UserDomainName + "\\";
            textBoxUser.Text += SystemInformation.UserName;
        }

        /// <summary>
        /// The name is checked first, then the logon, then emptiness, in the same order as
        /// LogonPageControl.ValidateData.
        /// </summary>
        public bool ValidateData()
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
            if (!LogonPageControl.ValidateCredentials(textBoxUser.Text, textBoxPwd.Text))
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
                    "Windows security does not permit to use empty passwords for startup event.\n" +
                        "Please set the user password.",
                        Balloon.TooltipIcon.Warning);
                return false;
            }
            return true;
        }

        public string UserName
        {
            get { return textBoxUser.Text; }
            set { textBoxUser.Text = value; }
        }

        public string Password
        {
            get { return textBoxPwd.Text; }
            set { textBoxPwd.Text = value; }
        }
    }
}
