/*
 * Edits mail-sending settings as a MailSettings object: the Advanced setter fills the fields from
 * one, and the getter builds a new one from the trimmed field text. ValidateData checks the fields
 * before they are used. UpdateControls runs after construction, after each Advanced set, and on
 * every change of either radio button or the authorization check box. It enables the SMTP fields
 * only while MAPI is not chosen, and enables user and password only when authorization is also
 * checked.
 */
using System;
using System.Windows.Forms;
using TaskScheduler.Common;

namespace wizard.Dialog
{
    /// <summary>
    /// The mail server settings: an SMTP server with port, sender and optional authorization, or
    /// the MAPI mail client. Shown on the e-mail settings page and in the advanced dialog.
    /// </summary>
    public partial class EmailSettingPageControl : UserControl
    {
        /// <summary>
        /// Fixed at construction and read only by ValidateData, so MAPI can still be picked when no
        /// client exists and is refused only at validation.
        /// </summary>
        private bool bMapiAvailable;

        /// <summary>
        /// Starts with the settings the mail page holds (the last ones used).
        /// </summary>
        public EmailSettingPageControl(SendMailPageControl mailPage)
            : this(tools.CheckMAPI.MAPIAvailable(), mailPage.StartupTriggerUsed)
        {
            // Runs after the chained constructor, so the setter already sees
            // radioButtonMAPI.Enabled set from the trigger kind.
            Advanced = mailPage.Advanced;
        }

        /// <summary>
        /// MAPI cannot be chosen for a task started with the system, which runs without a user
        /// profile.
        /// </summary>
        public EmailSettingPageControl(bool mapiAvailable, bool startupTriggerUsed)
        {
            InitializeComponent();
            bMapiAvailable = mapiAvailable;
            radioButtonMAPI.Enabled = !startupTriggerUsed;
            // Neither radio button is checked yet, so bSmtp is true and the SMTP fields start
            // enabled.
            UpdateControls();
        }

        public MailSettings Advanced
        {
            get
            {
                MailSettings settings = new MailSettings();
                settings.UseMAPI = radioButtonMAPI.Checked;
                settings.ServerAddress = textBoxServer.Text.Trim();
                int port;
                // Text that does not parse leaves the port from new MailSettings(); the range is
                // not checked here, so "70000" is passed through as is.
                if (int.TryParse(textBoxPort.Text.Trim(), out port))
                    settings.ServerPort = port;
                settings.SenderAddress = textBoxSender.Text.Trim();
                // The user name is trimmed but the password is not; a checked box with a blank
                // user assigns no Authorization.
                if (checkBoxAuthorization.Checked && textBoxUser.Text.Trim().Length != 0)
                    settings.UserInfo = new MailSettings.Authorization(textBoxUser.Text.Trim(), textBoxPassword.Text);
                return settings;
            }
            set
            {
                MailSettings settings = value != null ? value : new MailSettings();
                // A saved MAPI choice on a startup-triggered task, where the MAPI button is
                // disabled, falls back to SMTP.
                radioButtonMAPI.Checked = settings.UseMAPI && radioButtonMAPI.Enabled;
                radioButtonSMTP.Checked = !radioButtonMAPI.Checked;
                textBoxServer.Text = settings.ServerAddress;
                textBoxPort.Text = settings.ServerPort.ToString();
                textBoxSender.Text = settings.SenderAddress;
                checkBoxAuthorization.Checked = settings.UserInfo != null;
                textBoxUser.Text = settings.UserInfo != null ? settings.UserInfo.User : "";
                textBoxPassword.Text = settings.UserInfo != null ? settings.UserInfo.Password : "";
                // Setting Checked raises CheckedChanged only when the value changes, so this call
                // covers the case where nothing changed.
                UpdateControls();
            }
        }

        /// <summary>
        /// MAPI needs a mail client on this machine; SMTP needs a server name, a port of 1 to
        /// 65535 and a sender address.
        /// </summary>
        public bool ValidateData()
        {
            if (radioButtonMAPI.Checked)
            {
                if (bMapiAvailable)
                    return true;
                Balloon.Helper.ShowEditBalloon(radioButtonMAPI,
                    Properties.Resources.s_MAPINotFound,
                    Properties.Resources.s_MAPINotFoundDesc,
                    Balloon.TooltipIcon.Warning);
                return false;
            }
            string server = textBoxServer.Text.Trim();
            // CheckHostName gives Unknown for text that is neither a host name nor an IP address,
            // such as "mail server" with a space.
            if (server.Length == 0 || Uri.CheckHostName(server) == UriHostNameType.Unknown)
            {
                Balloon.Helper.ShowEditBalloon(textBoxServer,
                    Properties.Resources.s_InvalidSMTPAddress,
                    Properties.Resources.s_InvalidSMTPAddressDesc,
                    Balloon.TooltipIcon.Warning);
                return false;
            }
            int port;
            // For example, "25" passes, while "0", "65536" and "abc" are refused.
            if (!int.TryParse(textBoxPort.Text.Trim(), out port) || port < 1 || port > 65535)
            {
                Balloon.Helper.ShowEditBalloon(textBoxPort,
                    Properties.Resources.s_InvalidPortNumber,
                    Properties.Resources.s_InvalidPortNumberDesc,
                    Balloon.TooltipIcon.Warning);
                return false;
            }
            if (!EmailAdvancedForm.IsEmailAddress(textBoxSender.Text.Trim()))
            {
                Balloon.Helper.ShowEditBalloon(textBoxSender,
                    Properties.Resources.s_InvalidEmailAddress,
                    Properties.Resources.s_InvalidEmailAddressDesc,
                    Balloon.TooltipIcon.Warning);
                return false;
            }
            return true;
        }

        private void UpdateControls()
        {
            bool bSmtp = !radioButtonMAPI.Checked;
            textBoxServer.Enabled = bSmtp;
            textBoxPort.Enabled = bSmtp;
            textBoxSender.Enabled = bSmtp;
            checkBoxAuthorization.Enabled = bSmtp;
            textBoxUser.Enabled = bSmtp && checkBoxAuthorization.Checked;
            textBoxPassword.Enabled = textBoxUser.Enabled;
        }

        private void option_CheckedChanged(object sender, EventArgs e)
        {
            UpdateControls();
        }
    }
}
