/*
 * First wizard page, which shows a welcome panel. It turns off the Back button when activated and
 * refuses backward navigation, while Next, Cancel and Finish are always allowed.
 */
namespace wizard
{
    using System.Windows.Forms;

    using wizard.Dialog;

    public class WelcomePage : IWizardPage
    {
        private WelcomePanel page;
        #region IWizardPage members
        public Control GetControl(IWizard wizard)
        {
            // The panel is created on the first request and returned again on later calls.
            if (page == null)
            {
                page = new WelcomePanel();
            }
            return page;
        }

        public void OnActivate(IWizard wizard)
        {
            wizard.EnableBack(false);
        }

        public bool OnNext()
        {
            return true;
        }

        public bool OnBack()
        {
            return false;
        }

        public bool OnCancel()
        {
            return true;
        }

        public bool OnHelp()
        {
            return false;
        }

        public void OnCleanUp()
        {
        }

        public bool OnFinish()
        {
            return true;
        }
        #endregion //IWizardPage members
    }
}
