using System;
using System.Windows.Forms;

using wizard.Properties;
using Balloon;

namespace wizard.Dialog
{
    /// <summary>
    /// Last page of the wizard: the name and description of the task and, in stand-alone mode,
    /// whether the console opens when the wizard finishes.
    /// </summary>
    public partial class FinishPanel : UserControl
    {
        private string prevTaskName = "";

        public FinishPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Name of the edited task; it may be kept although a task of that name exists.
        /// </summary>
        public string PrevTaskName
        {
            set { prevTaskName = value; }
        }

        public string TaskName
        {
            get { return textBoxName.Text.Trim(); }
            set { textBoxName.Text = value; }
        }

        public string TaskDescription
        {
            get { return textBoxDescription.Text; }
            set { textBoxDescription.Text = value; }
        }

        public bool RunConsole
        {
            get { return checkBoxRunConsole.Checked; }
            set { checkBoxRunConsole.Checked = value; }
        }

        public void ShowRunConsoleOption(bool show)
        {
            checkBoxRunConsole.Visible = show;
        }

        /// <summary>
        /// The name must be given and must not belong to another task.
        /// </summary>
        public bool ValidateData()
        {
            string name = TaskName;
            if (name.Length == 0)
            {
                Helper.ShowEditBalloon(textBoxName, Resources.s_TaskNameNotSpecified,
                    Resources.s_TaskNameNotSpecifiedDesc, TooltipIcon.Warning);
                return false;
            }

            if (name != prevTaskName && wizard.Task.TaskSettings.TaskExists(name))
            {
                Helper.ShowEditBalloon(textBoxName, Resources.s_TaskAlreadyExists,
                    Resources.s_TaskNameNotSpecifiedDesc, TooltipIcon.Warning);
                return false;
            }
            return true;
        }
    }
}
