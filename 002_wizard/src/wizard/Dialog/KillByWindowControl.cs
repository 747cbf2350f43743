using System;
using System.Windows.Forms;

namespace wizard.Dialog
{
    /// <summary>
    /// Settings of "kill process" by window title: the title is typed or picked from the windows
    /// open on this machine, and may hold the wildcards * and ?.
    /// </summary>
    public partial class KillByWindowControl : UserControl
    {
        public KillByWindowControl()
        {
            InitializeComponent();
        }

        public ProcessesListView.ProcessFilterDelegate ProcessFilter
        {
            set { listViewWindows.ProcessFilter = value; }
        }

        public void StartBackground()
        {
            listViewWindows.StartBackground();
        }

        public void CancelBackground()
        {
            listViewWindows.CancelBackground();
        }

        /// <summary>
        /// The title must not be blank.
        /// </summary>
        public bool ValidateData()
        {
            if (textBoxTitle.Text.Trim().Length == 0)
            {
                Balloon.Helper.ShowEditBalloon(
                    textBoxTitle,
                    Properties.Resources.s_WindowTitleNotSpecified,
                    Properties.Resources.s_WindowTitleNotSpecifiedDesc,
                    Balloon.TooltipIcon.Warning);
                return false;
            }
            return true;
        }

        public string WindowTitle
        {
            get { return textBoxTitle.Text; }
            set { textBoxTitle.Text = value; }
        }

        public bool UseWildcards
        {
            get { return checkBoxWildcards.Checked; }
            set { checkBoxWildcards.Checked = value; }
        }

        private void listViewWindows_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listViewWindows.SelectedItems.Count != 0)
            {
                textBoxTitle.Text = listViewWindows.SelectedItems[0].SubItems[2].Text;
            }
        }
    }
}
