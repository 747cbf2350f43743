/*
 * Lets the user activate with a code obtained elsewhere. On load the dialog takes the registration
 * number from the activation helper and shows a hardware identifier the helper computes. Activate
 * requires both editable boxes to hold text, then passes the trimmed values to the helper's
 * Validate. Only a nonzero result writes the registration number and code back to the helper and
 * closes the dialog with OK. Cancel closes it without writing anything.
 */
using System;
using System.Windows.Forms;

using cliLib;
using wizard.Properties;
using Balloon;

namespace wizard.Dialog
{
    /// <summary>
    /// Manual activation, for a computer that cannot reach the activation server: the user gets
    /// the activation code for the registration number and hardware identifier from the
    /// activation page and types it here.
    /// </summary>
    public partial class ManualActivationDialog : Form
    {
        /// <summary>
        /// Gives the dialog its starting values and receives the accepted registration number and
        /// activation code.
        /// </summary>
        private IActivationHelper _actHelper;

        public ManualActivationDialog(IActivationHelper actHelper)
        {
            _actHelper = actHelper;

            InitializeComponent();
        }

        private void ManualActivationDialog_Load(object sender, EventArgs e)
        {
            textBoxRegNum.Text = _actHelper.RegistrationNumber;
            // The identifier box is read-only, so the value later passed to Validate is this
            // computed one.
            textBoxHwId.Text = _actHelper.MakeHardwareId();
        }

        public bool ValidateData()
        {
            // The checks run in screen order and stop at the first empty box, so only one warning
            // balloon shows at a time.
            if (textBoxRegNum.Text.Trim().Length == 0)
            {
                Helper.ShowEditBalloon(textBoxRegNum, Resources.s_RegNumberNotSpecified, Resources.s_RegNumberNotSpecifiedDesc, TooltipIcon.Warning);
                return false;
            }
            if (textBoxActCode.Text.Trim().Length == 0)
            {
                Helper.ShowEditBalloon(textBoxActCode, Resources.s_ActCodeNotSpecified, Resources.s_ActCodeNotSpecifiedDesc, TooltipIcon.Warning);
                return false;
            }
            return true;
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            if (!ValidateData())
                return;

            string strRegNum = textBoxRegNum.Text.Trim();
            string strHwId = textBoxHwId.Text.Trim();
            string strActCode = textBoxActCode.Text.Trim();
            // Only a code that validates is stored.
            if (_actHelper.Validate(strRegNum, strHwId, strActCode) == 0)
            {
                // A result of 0 leaves the dialog open with the entered values, so the user can
                // correct them and try again.
                MessageBox.Show(Resources.s_IncorrectRegistrationData, Resources.g_ProductActivation,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // The helper is changed only here, after validation succeeds, so a rejected code never
            // reaches it.
            _actHelper.RegistrationNumber = strRegNum;
            _actHelper.ActivationCode = strActCode;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void linkActivation_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // A Win32Exception from opening the link is caught and ignored, so the user can
                // still type a code obtained another way.
                System.Diagnostics.Process.Start(Resources.s_ActivationLink);
            }
            catch (System.ComponentModel.Win32Exception) { }
        }
    }
}
