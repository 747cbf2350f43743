/*
 * Fills a wizard list page with the scheduler actions and links the chosen item to the task. Each
 * list item id is an action id cast to int, and CurrentId and CreateSettingsPage cast it back to
 * TaskAction. Eight actions get their own settings page, while TurnOffMonitor stores its action
 * directly, with no page.
 */
using System;

using wizard.Dialog;
using wizard.Properties;
using TaskScheduler.Common;

namespace wizard
{
    /// <summary>
    /// Wizard page listing the actions a task can perform.
    /// </summary>
    public class ActionPage : ListSelectionPage
    {
        public ActionPage()
            : base(false, Resources.s_ActionPageTitle, Resources.s_ActionPageDesc, Resources.s_SelectTaskToContinue)
        {
        }

        protected override void AddItems(ListPageControl list)
        {
            foreach (SchedulerAction action in SchedulerActionMap.actions)
                list.AddItem((int)action.actionId, action.title, action.details, action.iconId);
        }

        protected override int CurrentId
        {
            get
            {
                TaskScheduler.Common.Action action = wizard.GetTaskSettings().Action;
                // -1 stands for no action chosen yet.
                return action == null ? -1 : (int)action.ActionId;
            }
        }

        protected override IWizardPage CreateSettingsPage(int id)
        {
            switch ((TaskAction)id)
            {
                case TaskAction.StartApp: return new StartAppActionPage();
                case TaskAction.SendMail: return new SendMailActionPage();
                case TaskAction.SendNetworkMessage: return new NetMessageActionPage();
                case TaskAction.ShowMessage: return new MsgShowActionPage();
                case TaskAction.PlaySound: return new PlaySoundActionPage();
                case TaskAction.KillProcess: return new KillProcessActionPage();
                case TaskAction.TurnOffComputer: return new TurnOffActionPage();
                case TaskAction.FileSync: return new SynchronizeActionPage();
            }
            // Any other id, TurnOffMonitor included, gets no settings page and yields null.
            return null;
        }

        protected override bool SetWithoutSettings(int id)
        {
            // Only TurnOffMonitor is set without a settings page; every other id returns false and
            // leaves the task's action unchanged.
            if ((TaskAction)id != TaskAction.TurnOffMonitor)
                return false;
            wizard.GetTaskSettings().Action = new TurnOffMonitorAction();
            return true;
        }
    }
}
