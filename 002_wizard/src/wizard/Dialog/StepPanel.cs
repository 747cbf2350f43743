using System.Windows.Forms;

namespace wizard.Dialog
{
    /// <summary>
    /// Frame of a wizard step: a header with the step's title and description above the page
    /// control.
    /// </summary>
    public partial class StepPanel : UserControl
    {
        public StepPanel(string title, string description, Control pageControl)
        {
            InitializeComponent();

            labelTitle.Text = title;
            labelDescription.Text = description;

            pageControl.Location = new System.Drawing.Point(0, panelHeader.Height + labelSeparator.Height);
            pageControl.TabIndex = 0;
            this.Controls.Add(pageControl);
        }
    }
}
