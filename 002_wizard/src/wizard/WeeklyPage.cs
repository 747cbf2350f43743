/*
 * Wizard page that edits a weekly schedule for the task. GetControl builds the weekly control
 * once, and OnActivate copies any existing weekly trigger from the shared task settings into it.
 * OnNext validates the input and writes a new trigger back to those settings. GetControl must run
 * before OnActivate or OnNext, because only GetControl creates weeklyControl.
 */
namespace wizard
{
    using System.Windows.Forms;

    using wizard.Dialog;

    using TaskScheduler.Common;

    class WeeklyPage : IWizardPage
    {
        /// <summary>
        /// Set in OnActivate and used by OnNext to reach the task settings, so it stays null until
        /// the page is activated.
        /// </summary>
        private IWizard         wizard;
        private StepPanel       page;
        private WeeklyPageControl   weeklyControl;

        #region IWizardPage members
        public Control GetControl(IWizard wizard)
        {
            // The panel is built only once and then reused, so the values a user entered survive
            // moving back and forward.
            if (page == null)
            {
                weeklyControl = new WeeklyPageControl();
                page = new StepPanel(Properties.Resources.s_WeeklyPageTitle, Properties.Resources.s_WeeklyPageDesc, weeklyControl);
            }
            return page;
        }

        public void OnActivate(IWizard wizard)
        {
            this.wizard = wizard;
            Trigger trigger = wizard.GetTaskSettings().Trigger;
            // Only a weekly trigger is cast and loaded; any other trigger kind leaves the control
            // unchanged.
            if (trigger != null && trigger.EventId == TaskEvent.Weekly)
            {
                WeeklyTrigger weeklyTrigger = (WeeklyTrigger)trigger;
                weeklyControl.BeginDate = weeklyTrigger.BeginDate;
                weeklyControl.Reccurence = weeklyTrigger.Recurrence;
                weeklyControl.Days       = weeklyTrigger.DaysOfWeek;
                // The end date is copied only when one is specified; otherwise the control keeps
                // its current end date.
                if (weeklyTrigger.EndDateSpecified == true)
                {
                    weeklyControl.EndDate = weeklyTrigger.EndDate;
                }
                weeklyControl.UseEndDate = weeklyTrigger.EndDateSpecified;
            }
        }

        public bool OnNext()
        {
            if (weeklyControl.ValidateData() == false)
            {
                return false;
            }
            // A fresh trigger replaces whatever trigger the settings held, including one of
            // another kind.
            WeeklyTrigger weeklyTrigger = new WeeklyTrigger();
            weeklyTrigger.BeginDate  = weeklyControl.BeginDate;
            weeklyTrigger.Recurrence = weeklyControl.Reccurence;
            weeklyTrigger.DaysOfWeek = weeklyControl.Days;
            if (weeklyControl.UseEndDate == true)
            {
                weeklyTrigger.EndDate = weeklyControl.EndDate;
            }
            this.wizard.GetTaskSettings().Trigger = weeklyTrigger;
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
        #endregion //IWizardPage members
    }
}
