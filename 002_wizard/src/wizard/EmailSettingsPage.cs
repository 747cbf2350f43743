/*
 * A wizard step for the advanced mail settings of a send-mail action. It builds its panel lazily
 * in GetControl, restores the advanced settings from an existing send-mail action in OnActivate,
 * and in OnNext combines them with the recipient, subject, text and attachments held by the
 * SendMailPageControl given at construction. It saves the advanced settings to a file in the
 * settings directory and stores the new action in the wizard's task settings.
 */
using System;
using System.Windows.Forms;
using wizard.Dialog;
using wizard.Properties;

namespace wizard
{
    public class EmailSettingsPage : IWizardPage
    {
        private IWizard wizard;
        private StepPanel page;
        private EmailSettingPageControl pageControl;
        /// <summary>
        /// Supplied by the caller; OnNext reads the message fields from it rather than from this
        /// page's own control.
        /// </summary>
        private SendMailPageControl emailPageControl;

        public EmailSettingsPage(SendMailPageControl emailPageControl)
        {
            this.emailPageControl = emailPageControl;
        }

        public System.Windows.Forms.Control GetControl(IWizard wizard)
        {
            // pageControl is created here, so OnActivate and OnNext work only after GetControl has
            // run.
            if (page == null)
            {
                pageControl = new EmailSettingPageControl(this.emailPageControl);
                page = new StepPanel(Resources.s_EmailSettingsPageTitle,
                    Resources.s_EmailSettingsPageDesc, pageControl);
            }

            return page;
        }

        public void OnActivate(IWizard wizard)
        {
            this.wizard = wizard;
            TaskScheduler.Common.Action taskScheduleAction = wizard.GetTaskSettings().Action;
            if (taskScheduleAction != null)
            {
                // Only a send-mail action is cast; any other action leaves the page at its current
                // values.
                if (taskScheduleAction.ActionId == TaskScheduler.Common.TaskAction.SendMail)
                {
                    TaskScheduler.Common.SendMailAction sendMailAction = (TaskScheduler.Common.SendMailAction)taskScheduleAction;
                    pageControl.Advanced = sendMailAction.Advanced;
                }
            }
        }

        public bool OnNext()
        {
            if (!pageControl.ValidateData())
                return false;

            TaskScheduler.Common.SendMailAction sendMailAction = new TaskScheduler.Common.SendMailAction();
            sendMailAction.AddressTo = emailPageControl.AddressTo;
            sendMailAction.Subject = emailPageControl.Subject;
            sendMailAction.MessageText = emailPageControl.MessageText;
            sendMailAction.AttachedFiles = emailPageControl.AttachedFiles;
            sendMailAction.Advanced = pageControl.Advanced;

            // The directory is created first so that Save has a folder to write the defaults file
            // into.
            if (!(System.IO.Directory.Exists(tools.GlobalOptions.Directories.GetSettingsDirectory())))
                System.IO.Directory.CreateDirectory(tools.GlobalOptions.Directories.GetSettingsDirectory());

            string strPath = System.IO.Path.Combine(tools.GlobalOptions.Directories.GetSettingsDirectory(), SendMailPageControl.cMailDefaultsConfig);
            sendMailAction.Advanced.Save(strPath);

            this.wizard.GetTaskSettings().Action = sendMailAction;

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
    }
}
