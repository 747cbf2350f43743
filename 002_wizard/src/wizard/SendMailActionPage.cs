using System;
using System.Windows.Forms;

using TaskScheduler.Common;
using wizard.Dialog;

namespace wizard
{
	/// <summary>
	/// The "Send e-mail" action page: recipient, subject, text and attachments. The server
	/// settings follow on the EmailSettingsPage, which builds the action from both pages.
	/// </summary>
	public class SendMailActionPage : IWizardPage
	{
		#region fields
		private IWizard wizard;

		private StepPanel page;
		private SendMailPageControl pageControl;
		private EmailSettingsPage settingsPage;
		#endregion fields

		#region IWizardPage Members
		public Control GetControl(IWizard wizard)
		{
			if (page == null)
			{
				pageControl = new SendMailPageControl();
				page = new StepPanel(global::wizard.Properties.Resources.s_MailActionPageTitle, global::wizard.Properties.Resources.s_MailActionPageDesc, pageControl);
			}
			return page;
		}

		public void OnActivate(IWizard wizard)
		{
			this.wizard = wizard;
			// %AttachedStor% is offered for tasks started by an attached storage device; a task
			// started with the system has no user profile for MAPI.
			Trigger trigger = wizard.GetTaskSettings().Trigger;
			pageControl.ExtDriveMacroAllowed = trigger != null && trigger.EventId == TaskEvent.StoragePlug;
			pageControl.StartupTriggerUsed = trigger != null && trigger.EventId == TaskEvent.Startup;

			TaskScheduler.Common.Action action = wizard.GetTaskSettings().Action;
			// fill page with values from existing action (if any)
			if (action != null && action.ActionId == TaskAction.SendMail)
			{
				SendMailAction sma = (SendMailAction)action;
				pageControl.AddressTo = sma.AddressTo;
				pageControl.Subject = sma.Subject;
				pageControl.MessageText = sma.MessageText;
				if (sma.AttachedFiles != null)
					pageControl.AttachedFiles = sma.AttachedFiles;
				if (sma.Advanced != null)
					pageControl.Advanced = sma.Advanced;
			}
		}

		public bool OnNext()
		{
			if (!pageControl.ValidateData())
				return false;
			// The settings page comes next; it is put there only while going forward from here
			// (OnBack takes it out), and keeps its values between visits.
			if (settingsPage == null)
				settingsPage = new EmailSettingsPage(pageControl);
			wizard.RemovePage(settingsPage);
			wizard.InsertPage(settingsPage);
			return true;
		}

		public bool OnBack()
		{
			// Back on the action list another action may be chosen, so the settings page goes.
			if (settingsPage != null)
				wizard.RemovePage(settingsPage);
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
