using System;
using System.Windows.Forms;

namespace wizard.Dialog
{
    /// <summary>
    /// Tells that the test message was not sent and shows the mail log.
    /// </summary>
    public partial class EmailSentReport : Form
    {
        public EmailSentReport()
        {
            InitializeComponent();
        }

        public string Message
        {
            set { labelMessage.Text = value; }
        }

        public string Log
        {
            set { textBoxLog.Text = value; }
        }
    }
}
