using System;
using System.Windows.Forms;

using wizard.Dialog;
using wizard.Properties;
using TaskScheduler.Common;
using Balloon;

namespace wizard
{
    /// <summary>
    /// Wizard page listing the actions a task can perform. On Next the settings page of the chosen
    /// action is inserted right after this page; an action without settings sets its action at once.
    /// </summary>
    public class ActionPage : IWizardPage
    {
        private IWizard wizard;
        private StepPanel page;
        private ListPageControl listControl;
        /// <summary>
        /// ListPageControl builds its list on Load; until then it must not be touched.
        /// </summary>
        private bool bListLoaded;

        /// <summary>
        /// The action chosen on the last Next and the settings page inserted for it (null for an
        /// action without settings).
        /// </summary>
        private TaskAction chosenAction = TaskAction.Unspecified;
        private IWizardPage actionPage;

        #region IWizardPage Members
        public Control GetControl(IWizard wizard)
        {
            if (page == null)
            {
                this.wizard = wizard;
                listControl = new ListPageControl(false, wizard);
                // Runs after the control's own Load handler, which creates the list.
                listControl.Load += new EventHandler(listControl_Load);
                page = new StepPanel(Resources.s_ActionPageTitle, Resources.s_ActionPageDesc, listControl);
            }
            return page;
        }

        private void listControl_Load(object sender, EventArgs e)
        {
            foreach (SchedulerAction action in SchedulerActionMap.actions)
                listControl.AddItem((int)action.actionId, action.title, action.details, action.iconId);
            bListLoaded = true;
            SelectCurrentAction();
        }

        public void OnActivate(IWizard wizard)
        {
            this.wizard = wizard;
            if (bListLoaded)
                SelectCurrentAction();
        }

        /// <summary>
        /// With nothing chosen yet, the task's current action is selected (edit mode).
        /// </summary>
        private void SelectCurrentAction()
        {
            TaskScheduler.Common.Action action = wizard.GetTaskSettings().Action;
            if (listControl.SelectedId == -1 && action != null)
                listControl.SelectedId = (int)action.ActionId;
        }

        public bool OnNext()
        {
            int id = bListLoaded ? listControl.SelectedId : -1;
            TaskAction selected = (TaskAction)id;
            IWizardPage newPage = null;
            TaskScheduler.Common.Action action = null;
            if (id != -1)
            {
                // The same choice again keeps its settings page and what was entered there.
                if (selected == chosenAction && actionPage != null)
                    return true;
                newPage = CreateActionPage(selected);
                if (newPage == null)
                    action = CreateAction(selected);
            }

            if (newPage == null && action == null)
            {
                Helper.ShowMessageBalloon(listControl, Resources.s_ActionPageTitle,
                    Resources.s_SelectTaskToContinue, TooltipIcon.Info);
                return false;
            }

            // A new choice replaces the settings page of the earlier one.
            if (actionPage != null)
                wizard.RemovePage(actionPage);
            actionPage = newPage;
            chosenAction = selected;
            if (actionPage != null)
                wizard.InsertPage(actionPage);
            else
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

        /// <summary>
        /// The settings page of each action; null for an action without settings.
        /// </summary>
        private IWizardPage CreateActionPage(TaskAction id)
        {
            switch (id)
            {
                case TaskAction.ShowMessage: return new MsgShowActionPage();
                case TaskAction.PlaySound: return new PlaySoundActionPage();
                case TaskAction.KillProcess: return new KillProcessActionPage();
                case TaskAction.TurnOffComputer: return new TurnOffActionPage();
                case TaskAction.FileSync: return new SynchronizeActionPage();
                case TaskAction.StartApp: return new StartAppActionPage();
                case TaskAction.SendMail: return new SendMailActionPage();
                case TaskAction.SendNetworkMessage: return new NetMessageActionPage();
            }
            return null;
        }

        /// <summary>
        /// The action of each action kind without settings.
        /// </summary>
        private static TaskScheduler.Common.Action CreateAction(TaskAction id)
        {
            switch (id)
            {
                case TaskAction.TurnOffMonitor: return new TurnOffMonitorAction();
            }
            return null;
        }
    }
}
