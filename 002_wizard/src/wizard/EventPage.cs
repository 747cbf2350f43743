using System;
using System.Windows.Forms;

using wizard.Dialog;
using wizard.Properties;
using TaskScheduler.Common;
using Balloon;

namespace wizard
{
    /// <summary>
    /// Wizard page listing the events a task can run on. On Next the settings page of the chosen
    /// event is inserted right after this page; an event without settings sets its trigger at once.
    /// </summary>
    public class EventPage : IWizardPage
    {
        private IWizard wizard;
        private StepPanel page;
        private ListPageControl listControl;
        /// <summary>
        /// ListPageControl builds its list on Load; until then it must not be touched.
        /// </summary>
        private bool bListLoaded;

        /// <summary>
        /// The event chosen on the last Next and the settings page inserted for it (null for an
        /// event without settings).
        /// </summary>
        private TaskEvent chosenEvent = TaskEvent.Unspecified;
        private IWizardPage eventPage;

        #region IWizardPage Members
        public Control GetControl(IWizard wizard)
        {
            if (page == null)
            {
                this.wizard = wizard;
                listControl = new ListPageControl(true, wizard);
                // Runs after the control's own Load handler, which creates the list.
                listControl.Load += new EventHandler(listControl_Load);
                page = new StepPanel(Resources.s_EventPageTitle, Resources.s_EventPageDesc, listControl);
            }
            return page;
        }

        private void listControl_Load(object sender, EventArgs e)
        {
            foreach (SchedulerEvent ev in SchedulerEventMap.events)
                listControl.AddItem((int)ev.eventId, ev.title, ev.details, ev.iconId);
            bListLoaded = true;
            SelectCurrentTrigger();
        }

        public void OnActivate(IWizard wizard)
        {
            this.wizard = wizard;
            if (bListLoaded)
                SelectCurrentTrigger();
        }

        /// <summary>
        /// With nothing chosen yet, the task's current trigger is selected (edit mode).
        /// </summary>
        private void SelectCurrentTrigger()
        {
            Trigger trigger = wizard.GetTaskSettings().Trigger;
            if (listControl.SelectedId == -1 && trigger != null)
                listControl.SelectedId = (int)trigger.EventId;
        }

        public bool OnNext()
        {
            int id = bListLoaded ? listControl.SelectedId : -1;
            TaskEvent selected = (TaskEvent)id;
            IWizardPage newPage = null;
            Trigger trigger = null;
            if (id != -1)
            {
                // The same choice again keeps its settings page and what was entered there.
                if (selected == chosenEvent && eventPage != null)
                    return true;
                newPage = CreateEventPage(selected);
                if (newPage == null)
                    trigger = CreateTrigger(selected);
            }

            if (newPage == null && trigger == null)
            {
                Helper.ShowMessageBalloon(listControl, Resources.s_EventPageTitle,
                    Resources.s_SelectEventToContinue, TooltipIcon.Info);
                return false;
            }

            // A new choice replaces the settings page of the earlier one.
            if (eventPage != null)
                wizard.RemovePage(eventPage);
            eventPage = newPage;
            chosenEvent = selected;
            if (eventPage != null)
                wizard.InsertPage(eventPage);
            else
                wizard.GetTaskSettings().Trigger = trigger;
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
        /// The settings page of each event; null for an event without settings.
        /// </summary>
        private IWizardPage CreateEventPage(TaskEvent id)
        {
            switch (id)
            {
            }
            return null;
        }

        /// <summary>
        /// The trigger of each event without settings.
        /// </summary>
        private static Trigger CreateTrigger(TaskEvent id)
        {
            switch (id)
            {
                case TaskEvent.WakeUp: return new WakeupTrigger();
                case TaskEvent.Idle: return new IdleTrigger();
                case TaskEvent.InetPlug: return new InetPlugTrigger();
            }
            return null;
        }
    }
}
