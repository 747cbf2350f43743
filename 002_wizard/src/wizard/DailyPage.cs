/*
 * Connects the daily-schedule control to the wizard's task settings. GetControl creates the
 * DailyPageControl once. OnActivate loads a DailyTrigger's begin date, recurrence and end date
 * into it. After validation, OnNext writes a new DailyTrigger back to the settings.
 */
using System.Windows.Forms;
using wizard.Properties;
using TaskScheduler.Common;

namespace wizard
{
	/// <summary>
	/// Wizard page for scheduling daily tasks
	/// </summary>
	public class DailyPage : IWizardPage
	{
		#region Member variables

		IWizard						wizard;
		Dialog.StepPanel			page;
		Dialog.DailyPageControl		dailyControl;

		#endregion

		#region IWizardPage Members

		public Control GetControl(IWizard wizard)
		{
			if (page == null)
			{
				dailyControl = new Dialog.DailyPageControl();
				page = new Dialog.StepPanel(Resources.s_DailyPageTitle, Resources.s_DailyPageDesc,
					dailyControl);
			}

			return page;
		}

		public void OnActivate(IWizard wizard)
		{
			this.wizard = wizard;
			Trigger trigger = wizard.GetTaskSettings().Trigger;
			if ((trigger != null) && (trigger.EventId == TaskEvent.Daily))
			{
				DailyTrigger dailyTrigger = (DailyTrigger)trigger;

				dailyControl.BeginDate = dailyTrigger.BeginDate;
				dailyControl.Reccurence = dailyTrigger.Recurrence;
				// The end date is copied only when the trigger has one; otherwise the control
				// keeps its current end date and UseEndDate is cleared.
				if (dailyTrigger.EndDateSpecified)
					dailyControl.EndDate = dailyTrigger.EndDate;
				dailyControl.UseEndDate = dailyTrigger.EndDateSpecified;
			}
		}

		public bool OnNext()
		{
			if (!dailyControl.ValidateData())
				return false;

			DailyTrigger dailyTrigger = new DailyTrigger();
			dailyTrigger.BeginDate = dailyControl.BeginDate;
			dailyTrigger.Recurrence = dailyControl.Reccurence;

			// Without UseEndDate the new trigger's EndDate is never assigned, so it keeps whatever
			// default DailyTrigger gives it.
			if (dailyControl.UseEndDate)
				dailyTrigger.EndDate = dailyControl.EndDate;

			wizard.GetTaskSettings().Trigger = dailyTrigger;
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
		{ }

		public bool OnFinish()
		{
			return true;
		}

		#endregion

	}
}
