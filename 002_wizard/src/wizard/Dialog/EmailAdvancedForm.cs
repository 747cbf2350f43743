using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using TaskScheduler.Common;
using tools;

namespace wizard.Dialog
{
    /// <summary>
    /// The dialog for the mail server settings opened from the mail page.
    /// </summary>
    public partial class EmailAdvancedForm : Form
    {
        private static readonly Regex s_reAddress = new Regex(@"^[\w!#$%&'*+/=?^`{|}~-]+(\.[\w!#$%&'*+/=?^`{|}~-]+)*@[A-Za-z0-9]([A-Za-z0-9-]*[A-Za-z0-9])?(\.[A-Za-z0-9]([A-Za-z0-9-]*[A-Za-z0-9])?)*$");

        private EmailSettingPageControl settingsControl;

        public EmailAdvancedForm(bool mapiAvailable, bool startupTriggerUsed)
        {
            InitializeComponent();

            settingsControl = new EmailSettingPageControl(mapiAvailable, startupTriggerUsed);
            settingsControl.Location = new System.Drawing.Point(0, 0);
            settingsControl.TabIndex = 0;
            this.Controls.Add(settingsControl);
        }

        public MailSettings Options
        {
            get { return settingsControl.Advanced; }
            set { settingsControl.Advanced = value; }
        }

        /// <summary>
        /// True for one address or a list separated by ';' or ',', each like "name@host" or
        /// "name@host.domain".
        /// </summary>
        public static bool IsEmailAddress(string address)
        {
            if (address == null)
                return false;
            string[] parts = address.Split(new char[] { ';', ',' });
            int nCount = 0;
            foreach (string part in parts)
            {
                string s = part.Trim();
                if (s.Length == 0)
                    continue;
                if (!s_reAddress.IsMatch(s))
                    return false;
                nCount++;
            }
            return nCount != 0;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // The dialog stays open until the settings are valid.
            if (settingsControl.ValidateData())
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }
    }
}
