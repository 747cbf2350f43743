/*
 * Wizard page that sets a task to run once, on a date the user picks. OnActivate must run before
 * OnNext: it keeps the wizard and loads the date from any existing one-time trigger. OnNext checks
 * the input and then replaces the task's trigger.
 */
using System.Windows.Forms;
using wizard.Dialog;

namespace wizard
{
   public class OncePage : IWizardPage 
	{
		private IWizard wizard;
		private StepPanel page;
		private OncePageControl oncePageControl;

		#region IWizardPage Members

		public Control GetControl(IWizard wizard)
		{
			// The panel is built only once and returned again on later visits, so a date already
			// entered stays in place.
			if (page == null)
			{
				oncePageControl = new OncePageControl();
				page = new StepPanel(Properties.Resources.s_OncePageTitle, Properties.Resources.s_OncePageDesc, this.oncePageControl);
			}

			return page;
		}

		public void OnActivate(IWizard wizard)
		{
			this.wizard = wizard;			

			TaskScheduler.Common.Trigger trigger = wizard.GetTaskSettings().Trigger;
			// The event-id check guards the cast below. A trigger of any other kind leaves the
			// control's date as it is.
			if(trigger != null && trigger.EventId == TaskScheduler.Common.TaskEvent.OneTime)
			{
				TaskScheduler.Common.OnceTrigger ontime = (TaskScheduler.Common.OnceTrigger)trigger;
				this.oncePageControl.StartDate = ontime.StartDate;
			}
		}

		public bool OnNext()
		{
			if (!this.oncePageControl.ValidateData())
				return false;

			// A new trigger replaces whatever trigger the settings held before, for example a
			// daily one.
			TaskScheduler.Common.OnceTrigger ontime = new TaskScheduler.Common.OnceTrigger();
			ontime.StartDate = this.oncePageControl.StartDate;
			this.wizard.GetTaskSettings().Trigger = ontime;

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

		#endregion IWizardPage Members
	}
}
