/*
 * Connects the storage-activation control to the wizard's task settings. GetControl creates a
 * StoragePageControl once, hands it the wizard and wraps it in a titled StepPanel. OnActivate
 * restores the volume name and wildcard flag from an existing storage trigger. OnNext validates
 * the control and stores a fresh StorageTrigger.
 */
using System.Windows.Forms;
using TaskScheduler.Common;

namespace wizard
{
	/// <summary>
	/// Wizard page for handling disk storage activation
	/// </summary>
	public class StoragePlugPage : IWizardPage
	{
		#region Member variables

		IWizard						wizard;
		Dialog.StepPanel			page;
		Dialog.StoragePageControl	storControl;

		#endregion

		#region IWizardPage Members

		public Control GetControl(IWizard wizard)
		{
			if (page == null)
			{
				storControl = new Dialog.StoragePageControl(wizard);
				page = new Dialog.StepPanel(global::wizard.Properties.Resources.s_StoragePlugPageTitle, global::wizard.Properties.Resources.s_StoragePlugPageDesc,
					storControl);
			}
			return page;
		}

		public void OnActivate(IWizard wizard)
		{
			this.wizard = wizard;
			Trigger trigger = wizard.GetTaskSettings().Trigger;
			// Only a trigger whose EventId is StoragePlug is read back, which is what makes the
			// cast to StorageTrigger valid.
			if ((trigger != null) && (trigger.EventId == TaskEvent.StoragePlug))
			{
				StorageTrigger storTrigger = (StorageTrigger)trigger;

				storControl.VolumeName = storTrigger.VolumeName;
                storControl.WildcardsUse = storTrigger.WildcardsUse;
			}
		}

		public bool OnNext()
		{
			if (!storControl.ValidateData())
				return false;

			StorageTrigger storTrigger = new StorageTrigger();
            storTrigger.VolumeName = storControl.VolumeName;
            storTrigger.WildcardsUse = storControl.WildcardsUse;
			// Assigning replaces any earlier trigger in the settings, whatever its event type.
			wizard.GetTaskSettings().Trigger = storTrigger;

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
