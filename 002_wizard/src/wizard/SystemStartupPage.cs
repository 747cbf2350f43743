/*
 * A wizard step that sets the task to run at system startup under a given user name and password.
 * The panel is built lazily in GetControl, OnActivate refills the fields from an existing startup
 * trigger, and OnNext validates the input and replaces the task's trigger with a new startup
 * trigger.
 */
using System.Windows.Forms;
using wizard.Dialog;
using wizard.Properties;

namespace wizard
{
    public class SystemStartupPage : IWizardPage
    {
        private IWizard wizard;
        private StepPanel page;
        private StartupPageControl pageControl;

        public SystemStartupPage()
        {
        }

        public System.Windows.Forms.Control GetControl(IWizard wizard)
        {
            if (page == null)
            {
                // pageControl exists only from here on, and wizard is set only in OnActivate, so
                // GetControl and OnActivate must both run before OnNext.
                pageControl = new StartupPageControl();
                page = new StepPanel(Resources.s_SystemStartupPageTitle,
                    Resources.s_SystemStartupPageDesc, pageControl);
            }

            return page;
        }

        public void OnActivate(IWizard wizard)
        {
            this.wizard = wizard;
            TaskScheduler.Common.Trigger taskScheduleTrigger = wizard.GetTaskSettings().Trigger;
            if (taskScheduleTrigger != null)
            {
                // Other trigger kinds are not cast and leave the fields untouched.
                if (taskScheduleTrigger.EventId == TaskScheduler.Common.TaskEvent.Startup)
                {
                    TaskScheduler.Common.StartupTrigger startupTrigger = (TaskScheduler.Common.StartupTrigger)taskScheduleTrigger;
                    pageControl.UserName = startupTrigger.UserName;
                    pageControl.Password = startupTrigger.Password;
                }
            }
        }

        public bool OnNext()
        {
            if (!pageControl.ValidateData())
                return false;

            TaskScheduler.Common.StartupTrigger startupTrigger = new TaskScheduler.Common.StartupTrigger();
            // Control and Wizard return pageControl and wizard, so this reads the same fields that
            // OnActivate filled.
            startupTrigger.UserName = this.Control.UserName;
            startupTrigger.Password = this.Control.Password;
            this.Wizard.GetTaskSettings().Trigger = startupTrigger;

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

        public IWizard Wizard
        {
            get { return this.wizard; }
        }

        public StartupPageControl Control
        {
            get { return pageControl; }
        }
    }
}
