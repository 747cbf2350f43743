/*
 * Event list page. It fills the list from SchedulerEventMap.events and reports the task's trigger
 * event as the current entry. Each chosen event id either gets its settings page or, for wake-up,
 * idle and internet-plug events, has a trigger set on the task at once.
 */
using System;

using wizard.Dialog;
using wizard.Properties;
using TaskScheduler.Common;

namespace wizard
{
    /// <summary>
    /// Wizard page listing the events a task can run on.
    /// </summary>
    public class EventPage : ListSelectionPage
    {
        public EventPage()
            : base(true, Resources.s_EventPageTitle, Resources.s_EventPageDesc, Resources.s_SelectEventToContinue)
        {
        }

        protected override void AddItems(ListPageControl list)
        {
            // Ids are stored as ints and cast back to TaskEvent in CreateSettingsPage and
            // SetWithoutSettings, so the list ids must be TaskEvent values.
            foreach (SchedulerEvent ev in SchedulerEventMap.events)
                list.AddItem((int)ev.eventId, ev.title, ev.details, ev.iconId);
        }

        protected override int CurrentId
        {
            get
            {
                Trigger trigger = wizard.GetTaskSettings().Trigger;
                // -1 means the task has no trigger yet, so nothing is preselected.
                return trigger == null ? -1 : (int)trigger.EventId;
            }
        }

        protected override IWizardPage CreateSettingsPage(int id)
        {
            switch ((TaskEvent)id)
            {
                case TaskEvent.Daily: return new DailyPage();
                case TaskEvent.Weekly: return new WeeklyPage();
                case TaskEvent.Monthly: return new MonthlyPage();
                case TaskEvent.Continuously: return new ContinuouslyPage();
                case TaskEvent.OneTime: return new OncePage();
                case TaskEvent.HotKey: return new HotKeyPage();
                case TaskEvent.Startup: return new SystemStartupPage();
                case TaskEvent.Logon: return new LogonPage();
                case TaskEvent.LanPlug: return new NetworkPlugPage();
                case TaskEvent.StoragePlug: return new StoragePlugPage();
            }
            // Null sends the base class on to SetWithoutSettings.
            return null;
        }

        protected override bool SetWithoutSettings(int id)
        {
            Trigger trigger = null;
            switch ((TaskEvent)id)
            {
                case TaskEvent.WakeUp: trigger = new WakeupTrigger(); break;
                case TaskEvent.Idle: trigger = new IdleTrigger(); break;
                case TaskEvent.InetPlug: trigger = new InetPlugTrigger(); break;
            }
            // Any other id returns false, and the base class then shows its "select an event"
            // balloon.
            if (trigger == null)
                return false;
            // A trigger with default settings replaces whatever trigger the task had before.
            wizard.GetTaskSettings().Trigger = trigger;
            return true;
        }
    }
}
