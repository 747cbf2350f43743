/*
 * Collects the semicolon-separated computer names and the text for a network message. ValidateData
 * shows a warning balloon on the first blank field and rejects the page. Computers is trimmed when
 * read, while MessageText is returned exactly as typed, including line breaks from the multi-line
 * box.
 */
using System;
using System.Windows.Forms;

namespace wizard.Dialog
{
    /// <summary>
    /// The computers a network message goes to, separated by semicolons, and the message text.
    /// </summary>
    public partial class NetMessagePageControl : UserControl
    {
        public NetMessagePageControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Both fields must hold more than blanks.
        /// </summary>
        public bool ValidateData()
        {
            // Semicolons are removed before the blank check, so input such as " ; ;" counts as
            // empty. Single names are not checked, so "pc1;;" passes.
            if (Computers.Replace(";", "").Trim().Length == 0)
            {
                Balloon.Helper.ShowEditBalloon(textBoxComputers,
                    Properties.Resources.s_NetworkComputersNotSpecified,
                    Properties.Resources.s_NetworkComputersNotSpecifiedDesc,
                    Balloon.TooltipIcon.Warning);
                return false;
            }
            if (MessageText.Trim().Length == 0)
            {
                Balloon.Helper.ShowEditBalloon(textBoxMessage,
                    Properties.Resources.s_MessageTextNotSpecified,
                    Properties.Resources.s_MessageTextNotSpecifiedDesc,
                    Balloon.TooltipIcon.Warning);
                return false;
            }
            return true;
        }

        public string Computers
        {
            get { return textBoxComputers.Text.Trim(); }
            set { textBoxComputers.Text = value; }
        }

        public string MessageText
        {
            get { return textBoxMessage.Text; }
            set { textBoxMessage.Text = value; }
        }
    }
}
