using System;
using System.Windows.Forms;

using wizard.Dialog;
using wizard.Properties;
using tools;
using TaskScheduler.Common;

namespace wizard
{
	/// <summary>
	/// Mange the message and sound display task action wizard page
	/// </summary>
	public class MsgShowActionPage : IWizardPage
	{
		#region IWizardPage Members
		
		private IWizard wizard;

		private StepPanel page = null;
		private MsgShowPageControl pageControl;

		/// <summary>
		/// Get the target controls of the page
		/// </summary>
		/// <param name="wizard">The parent wizard</param>
		/// <returns>The wizard page</returns>
		public Control GetControl(IWizard wizard)
		{
			// The panel and control are built once and reused, so later calls return the same page
			// and text entered earlier is kept.
			if (page == null)
			{
                pageControl = new MsgShowPageControl();
				page = new StepPanel(Resources.s_MsgShowActionPageTitle, Resources.s_MsgShowActionPageDesc, pageControl);
			}
			return page;
		}

		/// <summary>
		/// Raised when the wizard activates the page (initializes data)
		/// </summary>
		/// <param name="wizard">The parent wizard</param>
		public void OnActivate(IWizard wizard)
		{
			// store parent wizard
			this.wizard = wizard;

			// The stored action may be null or of another type; only a ShowMessage action fills
			// the controls, otherwise they keep their current values.
			TaskScheduler.Common.Action action = wizard.GetTaskSettings().Action;

			// fill page with values from existing action (if any)
			if ((action != null) && (action.ActionId == TaskAction.ShowMessage))
			{
				pageControl.SoundFile = ((MsgShowAction) action).SoundFile;
				pageControl.MessageText = ((MsgShowAction) action).MessageText;
			}
		}

		/// <summary>
		/// Raised when the next button is pressed
		/// </summary>
		/// <returns>Indication of page validation success</returns>
		public bool OnNext()
		{
			// On failed validation the stored action is left untouched and the wizard stays on
			// this page.
			if (!pageControl.ValidateData())
				return false;
			
			// save the page's data
			MsgShowAction		action = new MsgShowAction();

			action.SoundFile = pageControl.SoundFile;
			action.MessageText = pageControl.MessageText;

			// Replaces any stored action, whatever its type. This uses the wizard saved in
			// OnActivate, so OnActivate must run before OnNext.
			wizard.GetTaskSettings().Action = action;

			// allow wizard to switch to next page
			return true;
		}

		/// <summary>
		/// Raised when the wizard switches to the previous page
		/// </summary>
		/// <returns>Indication of page validation success</returns>
		public bool OnBack() 
		{
			return true;
		}
		
		/// <summary>
		/// Raised when the cancel button is pressed
		/// </summary>
		/// <returns>Indication of page validation success</returns>
		public bool OnCancel() 
		{
			return true;
		}

		/// <summary>
		/// Called when leaving the page so it can free up resources
        /// (It's the place to destroy the wizard page and its controls).
		/// </summary>
		public void OnCleanUp()
		{
		}

		/// <summary>
		/// Raised when the help button is pressed
		/// </summary>
		/// <returns>Indication of page validation success</returns>
		public bool OnHelp()
		{
			return false;
		}

		/// <summary>
		/// Raised when the finish button is pressed
		/// </summary>
		/// <returns>Indication of page validation success</returns>
		public bool OnFinish() 
		{ 
			return true;
		}
		#endregion
	}
}
