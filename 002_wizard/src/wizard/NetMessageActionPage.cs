/*
 * Action page for sending a network message. GetControl builds the control once. OnActivate loads
 * the computers and text from an existing send-message action, and OnNext validates the control
 * and stores a new NetMessageAction on the task.
 */
using System;
using System.Windows.Forms;

using TaskScheduler.Common;
using wizard.Dialog;

namespace wizard
{
	/// <summary>
	/// The "Send network message" action page: the computers and the message text.
	/// </summary>
	public class NetMessageActionPage : IWizardPage
	{
		#region fields
		private IWizard wizard;

		private StepPanel page;
		private NetMessagePageControl pageControl;
		#endregion fields

		#region IWizardPage Members
		public Control GetControl(IWizard wizard)
		{
			if (page == null)
			{
				pageControl = new NetMessagePageControl();
				page = new StepPanel(global::wizard.Properties.Resources.s_NetMessageActionPageTitle, global::wizard.Properties.Resources.s_NetMessageActionPageDesc, pageControl);
			}
			return page;
		}

		public void OnActivate(IWizard wizard)
		{
			// Stored because OnNext gets no wizard argument.
			this.wizard = wizard;
			TaskScheduler.Common.Action action = wizard.GetTaskSettings().Action;
			// fill page with values from existing action (if any)
			if (action != null && action.ActionId == TaskAction.SendNetworkMessage)
			{
				// The cast holds because ActionId was checked just above.
				pageControl.Computers = ((NetMessageAction)action).Computers;
				pageControl.MessageText = ((NetMessageAction)action).MessageText;
			}
		}

		public bool OnNext()
		{
			// Returning false keeps the wizard on this page.
			if (!pageControl.ValidateData())
				return false;
			// A new action is made each time. It replaces any earlier action, such as one chosen
			// before going back to the action list.
			NetMessageAction action = new NetMessageAction();
			action.Computers = pageControl.Computers;
			action.MessageText = pageControl.MessageText;
			wizard.GetTaskSettings().Action = action;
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

		public void OnCleanUp()
		{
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
