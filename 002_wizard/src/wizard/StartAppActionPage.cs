using System;
using System.Windows.Forms;

using TaskScheduler.Common;
using wizard.Dialog;

namespace wizard
{
	/// <summary>
	/// The "Start application" action page: the program to start and its arguments.
	/// </summary>
	public class StartAppActionPage : IWizardPage
	{
		#region fields
		private IWizard wizard;

		private StepPanel page;
		private StartAppPageControl pageControl;
		#endregion fields

		#region IWizardPage Members
		public Control GetControl(IWizard wizard)
		{
			// Built once and reused, so the path typed survives going back and forward.
			if (page == null)
			{
				pageControl = new StartAppPageControl(wizard);
				page = new StepPanel(global::wizard.Properties.Resources.s_StartAppActionPageTitle, global::wizard.Properties.Resources.s_StartAppActionPageDesc, pageControl);
			}
			return page;
		}

		public void OnActivate(IWizard wizard)
		{
			this.wizard = wizard;
			// A task started by an attached storage device may use %AttachedStor%; only then the
			// macro buttons are shown beside the text boxes.
			Trigger trigger = wizard.GetTaskSettings().Trigger;
			bool bStorage = trigger != null && trigger.EventId == TaskEvent.StoragePlug;
			pageControl.ExtDriveMacroAllowed = bStorage;
			pageControl.Activate(bStorage);

			TaskScheduler.Common.Action action = wizard.GetTaskSettings().Action;
			// fill page with values from existing action (if any)
			if (action != null && action.ActionId == TaskAction.StartApp)
			{
				pageControl.FileName = ((StartAppAction)action).FileName;
				pageControl.Arguments = ((StartAppAction)action).Arguments;
			}
		}

		public bool OnNext()
		{
			if (!pageControl.ValidateData())
				return false;
			StartAppAction action = new StartAppAction();
			action.FileName = pageControl.FileName;
			action.Arguments = pageControl.Arguments;
			wizard.GetTaskSettings().Action = action;
			return true;
		}

		public bool OnBack()
		{
			return true;
		}

		public bool OnCancel()
		{
			// The installed applications may still be loading.
			pageControl.CancelBackground();
			return true;
		}

		public void OnCleanUp()
		{
			if (pageControl != null)
				pageControl.CancelBackground();
		}

		public bool OnHelp()
		{
			return false;
		}

		public bool OnFinish()
		{
			return true;
		}
		#endregion
	}
}
