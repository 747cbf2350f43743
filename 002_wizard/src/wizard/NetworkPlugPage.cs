/*
 * Wizard page for a LAN plug trigger. It builds its control once, and on activation fills the
 * control from an existing LanPlugTrigger. On Next it validates the input and replaces the task's
 * trigger with a new LanPlugTrigger.
 */
using System.Windows.Forms;

using TaskScheduler.Common;
using wizard.Dialog;

namespace wizard
{
	public class NetworkPlugPage: IWizardPage
	{
		IWizard wizard;

		StepPanel				page;
		NetworkPageControl	netControl;



		#region IWizardPage Members

		public Control GetControl( IWizard wizard )
		{
			if (page == null)
			{
				netControl = new NetworkPageControl();
				
				page = new StepPanel(Properties.Resources.s_NetworkPlugPageTitle,
									Properties.Resources.s_NetworkPlugPageDesc,
									netControl);
			}
			return page;
		}

		/// <summary>
		/// GetControl must run before this, since netControl is only created there; the wizard
		/// stored here is the one OnNext later writes to.
		/// </summary>
		public void OnActivate(IWizard wizard)
		{
			this.wizard = wizard;
			
			Trigger trigger = wizard.GetTaskSettings().Trigger;
			// Any other trigger type leaves the control's current values untouched.
			if(trigger != null && trigger.EventId == TaskEvent.LanPlug)
			{
				LanPlugTrigger ltr = (LanPlugTrigger)trigger;

				netControl.DomainName = ltr.DomainName;
				netControl.WildcardsUse = ltr.WildcardsUse;
			}

		}

		public bool OnNext()
		{
			if (!netControl.ValidateData())
				return false;

			LanPlugTrigger trigger = new LanPlugTrigger();
			trigger.DomainName = netControl.DomainName;
			trigger.WildcardsUse = netControl.WildcardsUse;

			wizard.GetTaskSettings().Trigger = trigger;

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
	}
}
