/*
 * Edits a logon trigger as a wizard page. GetControl builds the panel and its input control once,
 * OnActivate copies an existing logon trigger from the task settings into that control, and OnNext
 * validates the input and writes a new LogonTrigger back. GetControl must run before OnActivate
 * and OnNext, which use the control it creates. OnActivate must run before OnNext, which uses the
 * wizard that OnActivate stores.
 */
using TaskScheduler.Common;
using System.Windows.Forms;

using wizard.Dialog;

namespace wizard
{
	public class LogonPage : IWizardPage
	{
        private IWizard wizard;
        private StepPanel page;
        private LogonPageControl pageControl;

		public LogonPage()
        {
        }

        #region IWizardPage 成员

        public Control GetControl(IWizard wizard)
        {
            // Built only on the first call; later calls return the same panel and control, so
            // entered values stay in that control between calls.
            if (page == null)
            {
                pageControl = new LogonPageControl();
                page = new StepPanel(Properties.Resources.s_LogonPageTitle, Properties.Resources.s_LogonPageDesc, pageControl);
            }

            return page;
        }

        public void OnActivate(IWizard wizard)
        {
            this.wizard = wizard;
            Trigger trigger = wizard.GetTaskSettings().Trigger;
            // The cast relies on a trigger with the Logon event id being a LogonTrigger; any other
            // type throws InvalidCastException.
            if (trigger != null && trigger.EventId == TaskEvent.Logon)
            {
                LogonTrigger lt = (LogonTrigger)trigger;
                Control.UserLogonType = lt.UserLogonType;
                // User name and password are copied only when the logon type is not None.
                if (Control.UserLogonType != LogonTrigger.LogonType.None)
                {
                    Control.UserName = lt.UserName;
                    Control.Password = lt.Password;
                }
            }
        }

        public bool OnNext()
        {
            // check input
            if (!Control.ValidateData())
            {
                return false;
            }

            LogonTrigger logonTrigger = new LogonTrigger();
            logonTrigger.UserLogonType = Control.UserLogonType;
            logonTrigger.UserName = Control.UserName;
            logonTrigger.Password = Control.Password;

            // Replaces any earlier trigger, of whatever kind, with this new one.
            Wizard.GetTaskSettings().Trigger = logonTrigger;

            return true;
        }

        public bool OnBack()
        {
            return true;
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

        #endregion

        public IWizard Wizard
        {
            get { return this.wizard; }
        }

        public LogonPageControl Control
        {
            get { return this.pageControl; }
        }
	}
}
