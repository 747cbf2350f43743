/*
 * Connects the continuous-schedule control to the wizard's task settings. GetControl builds the
 * control once and wraps it in a titled StepPanel. OnActivate stores the wizard and, if the
 * current trigger is a continuous one, copies its begin date, period, limits and end date into the
 * control. OnNext validates the control and replaces the settings' trigger with a new
 * ContinuouslyTrigger built from it. contControl exists only after GetControl and wizard only
 * after OnActivate, so the calls must come in that order.
 */
using System.Windows.Forms;
using TaskScheduler.Common;

namespace wizard
{
	/// <summary>
	/// Wizard page for scheduling continuous tasks
	/// </summary>
	public class ContinuouslyPage : IWizardPage
	{
		#region Member variables

		IWizard						wizard;
		Dialog.StepPanel			page;
		Dialog.CyclicPageControl	contControl;

		#endregion

		#region IWizardPage Members

		public Control GetControl(IWizard wizard)
		{
			if (page == null)
			{
				contControl = new Dialog.CyclicPageControl();
				page = new Dialog.StepPanel(global::wizard.Properties.Resources.s_CyclicPageTitle, global::wizard.Properties.Resources.s_CyclicPageDesc,
					contControl);
			}

			return page;
		}

		public void OnActivate(IWizard wizard)
		{
			this.wizard = wizard;
			Trigger trigger = wizard.GetTaskSettings().Trigger;
			// A trigger of any other event type is ignored, so the control keeps its earlier
			// values; the EventId check is what makes the cast below valid.
			if ((trigger != null) && (trigger.EventId == TaskEvent.Continuously))
			{
				ContinuouslyTrigger contTrigger = (ContinuouslyTrigger)trigger;

				contControl.BeginDate = contTrigger.BeginDate;
				contControl.Period = contTrigger.Period;
				contControl.BeginLimit = contTrigger.BeginLimit;
				contControl.EndLimit = contTrigger.EndLimit;
				contControl.PeriodLimited = contTrigger.PeriodLimited;
				if (contTrigger.EndDateSpecified)
					contControl.EndDate = contTrigger.EndDate;
				contControl.UseEndDate = contTrigger.EndDateSpecified;
			}
		}

		public bool OnNext()
		{
			if (!contControl.ValidateData())
				return false;

			ContinuouslyTrigger contTrigger = new ContinuouslyTrigger();
			contTrigger.BeginDate = contControl.BeginDate;
			contTrigger.Period = contControl.Period;
			contTrigger.BeginLimit = contControl.BeginLimit;
			contTrigger.EndLimit = contControl.EndLimit;
			contTrigger.PeriodLimited = contControl.PeriodLimited;
			if (contControl.UseEndDate)
				contTrigger.EndDate = contControl.EndDate;

			wizard.GetTaskSettings().Trigger = contTrigger;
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
