using System;
using System.Windows.Forms;

namespace wizard.Dialog
{
    /// <summary>
    /// Settings of "kill process" by process identifier: the identifier is typed or picked from the
    /// processes running on this machine.
    /// </summary>
    public partial class KillByProcessControl : UserControl
    {
        public KillByProcessControl()
        {
            InitializeComponent();
        }

        public ProcessesListView.ProcessFilterDelegate ProcessFilter
        {
            set { listViewProcesses.ProcessFilter = value; }
        }

        public void StartBackground()
        {
            listViewProcesses.StartBackground();
        }

        public void CancelBackground()
        {
            listViewProcesses.CancelBackground();
        }

        /// <summary>
        /// The identifier must be a positive number.
        /// </summary>
        public bool ValidateData()
        {
            if (ProcessId <= 0)
            {
                Balloon.Helper.ShowEditBalloon(
                    textBoxProcessId,
                    Properties.Resources.s_ProcIdNotSpecified,
                    Properties.Resources.s_ProcIdNotSpecifiedDesc,
                    Balloon.TooltipIcon.Warning);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 0 when the text is not a number; the setter shows 0 as an empty box.
        /// </summary>
        public int ProcessId
        {
            get
            {
                int id;
                if (int.TryParse(textBoxProcessId.Text.Trim(), out id))
                    return id;
                return 0;
            }
            set
            {
                textBoxProcessId.Text = value > 0 ? value.ToString() : "";
            }
        }

        private void listViewProcesses_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listViewProcesses.SelectedItems.Count != 0)
            {
                textBoxProcessId.Text = listViewProcesses.SelectedItems[0].SubItems[1].Text;
            }
        }
    }
}
