/*
 * Hot-key trigger page. GetControl builds the control once. OnActivate loads it from an existing
 * hot-key trigger, and OnNext validates it and replaces the task's trigger with a new
 * HotKeyTrigger.
 */
using System.Windows.Forms;
using wizard.Properties;
using TaskScheduler.Common;

namespace wizard
{
	/// <summary>
	/// Wizard page for tasks started by a hot-key
	/// </summary>
	public class HotKeyPage : IWizardPage
	{
		#region Member variables

		IWizard						wizard;
		Dialog.StepPanel			page;
		Dialog.HotKeyPageControl	hotKeyControl;

		#endregion

		#region IWizardPage Members

		public Control GetControl(IWizard wizard)
		{
			// Built once and then reused, so the values entered survive going back and forward.
			if (page == null)
			{
				hotKeyControl = new Dialog.HotKeyPageControl();
				page = new Dialog.StepPanel(Resources.s_HotKeyPageTitle, Resources.s_HotKeyPageDesc,
					hotKeyControl);
			}

			return page;
		}

		public void OnActivate(IWizard wizard)
		{
			// Stored because OnNext gets no wizard argument.
			this.wizard = wizard;
			Trigger trigger = wizard.GetTaskSettings().Trigger;
			// Only an existing hot-key trigger fills the control.
			if ((trigger != null) && (trigger.EventId == TaskEvent.HotKey))
			{
				HotKeyTrigger hotKeyTrigger = (HotKeyTrigger)trigger;

				hotKeyControl.HotKeyModifiers = hotKeyTrigger.HotKeyModifiers;
				hotKeyControl.HotKey = hotKeyTrigger.HotKey;
			}
		}

		public bool OnNext()
		{
			// Returning false keeps the wizard on this page.
			if (!hotKeyControl.ValidateData())
				return false;

			HotKeyTrigger hotKeyTrigger = new HotKeyTrigger();
			hotKeyTrigger.HotKey = hotKeyControl.HotKey;
			hotKeyTrigger.HotKeyModifiers = hotKeyControl.HotKeyModifiers;

			// A new trigger is made each time, replacing any earlier trigger of any kind.
			wizard.GetTaskSettings().Trigger = hotKeyTrigger;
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
