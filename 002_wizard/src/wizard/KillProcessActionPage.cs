/*
 * Wizard page that edits a kill-process action. GetControl has to run first, because it creates
 * the page control that the other methods use. OnActivate saves the wizard and fills the control
 * from an existing kill-process action. OnNext validates the input and writes a new action back
 * through that saved wizard. Cancel and cleanup both stop the control's background work.
 */
using System;
using System.Windows.Forms;

using TaskScheduler.Common;
using wizard.Dialog;

namespace wizard
{
	public class KillProcessActionPage : IWizardPage
	{
		#region fields
		private IWizard wizard;

		private wizard.Dialog.StepPanel page;
		KillProcessPageControl pageControl;
		#endregion fields

		#region IWizardPage Members
		public Control GetControl(IWizard wizard)
		{
			// The panel and its control are built only on the first call and are reused after
			// that.
			if (page == null)
			{
				pageControl = new KillProcessPageControl();
				page = new StepPanel(global::wizard.Properties.Resources.s_KillProcessActionPageTitle, global::wizard.Properties.Resources.s_KillProcessActionPageDesc,pageControl);

			}
			return page;
		}

		public void OnActivate(IWizard wizard)
		{
			this.wizard = wizard;
			TaskScheduler.Common.Action action = wizard.GetTaskSettings().Action;
			// The control is prefilled only when the current action is a kill-process one;
			// otherwise it keeps its earlier values.
			if (action != null && action.ActionId == TaskAction.KillProcess)
			{
				KillProcessAction kpa = (KillProcessAction)action;
				pageControl.KillByWindowTitle = kpa.KillByWindowTitle;
				pageControl.WindowTitle = kpa.WindowTitle;
				pageControl.WildcardsUse = kpa.WildcardsUse;
				pageControl.ProcessId = kpa.ProcessId;
			}
		}

		public bool OnNext()
		{
			// If validation fails, nothing is stored and the method returns false.
			if (!pageControl.ValidateData()) return false;
			KillProcessAction kpa = new KillProcessAction();
			kpa.KillByWindowTitle = pageControl.KillByWindowTitle;
			kpa.WindowTitle = pageControl.WindowTitle;
			kpa.WildcardsUse = pageControl.WildcardsUse;
			kpa.ProcessId = pageControl.ProcessId;
			// The new object replaces whatever action the task had before, of any type.
			wizard.GetTaskSettings().Action = kpa;
			return true;
		}

		public bool OnBack()
		{
			return true;
		}

		public bool OnCancel()
		{
			// Stops the control's background work before the method reports that cancelling may go
			// ahead.
			pageControl.CancelBackground();
			return true;
		}

		public void OnCleanUp()
		{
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

		#endregion IWizardPage Members
	}
}
