/*
 * Static welcome page of the wizard: watermark image, title and description.
 */
using System.Windows.Forms;

namespace wizard.Dialog
{
    public partial class WelcomePanel : UserControl
    {
        public WelcomePanel()
        {
            InitializeComponent();
        }
    }
}
