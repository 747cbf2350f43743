/*
 * Supplies the wizard's final page, where the user names the task and reviews its description.
 * GetControl creates the FinishPanel lazily and must run before OnActivate, which uses it.
 * OnActivate keeps the wizard and fills the panel from the task settings. OnNext uses that stored
 * wizard to validate the panel and write its name, description and run-console choice back to the
 * settings.
 */
using System;
using tools;
using wizard.Dialog;

namespace wizard
{
	/// <summary>
	/// Summary description for FinishPage.
	/// </summary>
	public class FinishPage : IWizardPage
	{
        #region IWizardPage Members
        private IWizard wizard;
        private FinishPanel page;

        public System.Windows.Forms.Control GetControl(IWizard wizard)
        {
            if (page == null)
                page = new FinishPanel();

            return page;
        }

        public void OnActivate(IWizard wizard)
        {
            this.wizard = wizard;
            page.PrevTaskName = wizard.PrevTaskName;

            Task.TaskSettings settings = wizard.GetTaskSettings();
            // The run-console option is shown only for a stand-alone wizard. OnNext still copies
            // the panel's RunConsole value in both cases.
            if (wizard.IsStandAlone)
            {
                page.ShowRunConsoleOption(true);
                page.RunConsole = settings.RunConsole;
            }
            else
            {
                page.ShowRunConsoleOption(false);
            }

            // A null or empty task name is replaced by the first available name from the settings.
            if (wizard.GetTaskSettings().TaskName != null &&
                wizard.GetTaskSettings().TaskName.Length > 0)
                page.TaskName = wizard.GetTaskSettings().TaskName;
            else
                page.TaskName = wizard.GetTaskSettings().GetFirstAvailableTaskName();

            // Trigger description
            // Action description
            page.TaskDescription = string.Format("{0}\r\n{1}",
                this.wizard.GetTaskSettings().Trigger.Description,
                this.wizard.GetTaskSettings().Action.Description);
        }

        public bool OnNext()
        {
            // Prior to finishing we must validate data to avoid conflicts
            if (!page.ValidateData())
                return false;
            
            Task.TaskSettings settings = this.wizard.GetTaskSettings();
            settings.TaskName = page.TaskName;
            // The two-line "trigger, action" description is flattened to a single line, with each
            // line break, CRLF or bare LF, replaced by "; ".
            settings.Description = page.TaskDescription.Replace("\r\n", "; ").Replace("\n", "; ");
            settings.RunConsole = page.RunConsole;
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
        #endregion
        #region Completion members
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
