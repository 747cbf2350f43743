/*
 * Monthly trigger page. GetControl builds the control once. OnActivate copies an existing monthly
 * trigger into it, and OnNext validates the control and stores a new MonthlyTrigger as the task's
 * trigger.
 */
using System.Windows.Forms;
using wizard.Properties;
using TaskScheduler.Common;

namespace wizard
{
	/// <summary>
	/// Wizard page for scheduling monthly tasks
	/// </summary>
	public class MonthlyPage : IWizardPage
	{
		#region Member variables

		IWizard						wizard;
		Dialog.StepPanel			page;
		Dialog.MonthlyPageControl	monthlyControl;

		#endregion

		#region IWizardPage Members

		public Control GetControl(IWizard wizard)
		{
			if (page == null)
			{
				monthlyControl = new Dialog.MonthlyPageControl();
				page = new Dialog.StepPanel(Resources.s_MonthlyPageTitle, Resources.s_MonthlyPageDesc,
					monthlyControl);
			}

			return page;
		}

		public void OnActivate(IWizard wizard)
		{
			// Stored because OnNext gets no wizard argument.
			this.wizard = wizard;
			Trigger trigger = wizard.GetTaskSettings().Trigger;
			// Only an existing monthly trigger fills the control.
			if ((trigger != null) && (trigger.EventId == TaskEvent.Monthly))
			{
				MonthlyTrigger monthlyTrigger = (MonthlyTrigger)trigger;

				monthlyControl.BeginDate = monthlyTrigger.BeginDate;
				// WeekUsed decides what Day means, so it is set first.
				monthlyControl.WeekUsed = monthlyTrigger.WeekUsed;
				monthlyControl.Day = monthlyTrigger.Day;
				// Week is copied into the control only for week-based triggers.
				if (monthlyTrigger.WeekUsed)
					monthlyControl.Week = monthlyTrigger.Week;
				monthlyControl.Months = monthlyTrigger.Months;
				// EndDate is copied only when the trigger has one, and UseEndDate is set
				// afterwards.
				if (monthlyTrigger.EndDateSpecified)
					monthlyControl.EndDate = monthlyTrigger.EndDate;
				monthlyControl.UseEndDate = monthlyTrigger.EndDateSpecified;
			}
		}

		public bool OnNext()
		{
			// Returning false keeps the wizard on this page.
			if (!monthlyControl.ValidateData())
				return false;

			MonthlyTrigger monthlyTrigger = new MonthlyTrigger();
			monthlyTrigger.BeginDate = monthlyControl.BeginDate;
			monthlyTrigger.WeekUsed = monthlyControl.WeekUsed;
			monthlyTrigger.Day = monthlyControl.Day;
			// Week is copied even when WeekUsed is false, so the trigger holds whatever the
			// control shows.
			monthlyTrigger.Week = monthlyControl.Week;
			monthlyTrigger.Months = monthlyControl.Months;
			// Without an end date, EndDate is left unset on the new trigger.
			if (monthlyControl.UseEndDate)
				monthlyTrigger.EndDate = monthlyControl.EndDate;

			// Replaces any earlier trigger, of whatever kind.
			wizard.GetTaskSettings().Trigger = monthlyTrigger;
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
