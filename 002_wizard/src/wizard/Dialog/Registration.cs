using System;
using System.Windows.Forms;

using cliLib;
using wizard.Properties;

namespace wizard.Dialog
{
    /// <summary>
    /// The product activation: the activation dialog, and the manual activation dialog when the
    /// user asks for it there.
    /// </summary>
    public static class Registration
    {
        /// <summary>
        /// Returns true when the product has been activated.
        /// </summary>
        public static bool ShowDialog(IActivationHelper helper)
        {
            DialogResult result;
            using (ActivationDialog dialog = new ActivationDialog(helper))
                result = dialog.ShowDialog();

            // Retry means manual activation.
            if (result == DialogResult.Retry)
            {
                using (ManualActivationDialog dialog = new ManualActivationDialog(helper))
                    result = dialog.ShowDialog();
            }

            if (result != DialogResult.OK)
                return false;

            MessageBox.Show(Resources.s_ActivationCompleted, Resources.g_ProductActivation,
                MessageBoxButtons.OK, MessageBoxIcon.Information);
            return true;
        }
    }
}
