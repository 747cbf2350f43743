using System;
using System.Windows.Forms;

using wizard.Dialog;
using Balloon;

namespace wizard
{
    /// <summary>
    /// Base of EventPage and ActionPage: a list of the events or actions a task can have. On Next
    /// the settings page of the chosen entry is inserted right after this page; an entry without
    /// settings is set on the task at once.
    /// </summary>
    public abstract class ListSelectionPage : IWizardPage
    {
        protected IWizard wizard;
        private StepPanel page;
        private ListPageControl listControl;
        /// <summary>
        /// ListPageControl builds its list on Load; until then it must not be touched.
        /// </summary>
        private bool bListLoaded;

        private readonly bool bForEvents;
        private readonly string title;
        private readonly string description;
        private readonly string selectText;

        /// <summary>
        /// The entry chosen on the last Next and the settings page inserted for it (null for an
        /// entry without settings).
        /// </summary>
        private int chosenId = -1;
        private IWizardPage settingsPage;

        protected ListSelectionPage(bool bForEvents, string title, string description, string selectText)
        {
            this.bForEvents = bForEvents;
            this.title = title;
            this.description = description;
            this.selectText = selectText;
        }

        /// <summary>
        /// Adds the entries with AddItem.
        /// </summary>
        protected abstract void AddItems(ListPageControl list);

        /// <summary>
        /// The task's current entry, -1 for none.
        /// </summary>
        protected abstract int CurrentId { get; }

        /// <summary>
        /// The settings page of an entry; null for an entry without settings.
        /// </summary>
        protected abstract IWizardPage CreateSettingsPage(int id);

        /// <summary>
        /// Sets an entry without settings on the task; false for any other entry.
        /// </summary>
        protected abstract bool SetWithoutSettings(int id);

        #region IWizardPage Members
        public Control GetControl(IWizard wizard)
        {
            if (page == null)
            {
                this.wizard = wizard;
                listControl = new ListPageControl(bForEvents, wizard);
                // Runs after the control's own Load handler, which creates the list.
                listControl.Load += new EventHandler(listControl_Load);
                page = new StepPanel(title, description, listControl);
            }
            return page;
        }

        private void listControl_Load(object sender, EventArgs e)
        {
            AddItems(listControl);
            bListLoaded = true;
            SelectCurrent();
        }

        public void OnActivate(IWizard wizard)
        {
            this.wizard = wizard;
            if (bListLoaded)
                SelectCurrent();
        }

        /// <summary>
        /// With nothing chosen yet, the task's current entry is selected (edit mode).
        /// </summary>
        private void SelectCurrent()
        {
            int current = CurrentId;
            if (listControl.SelectedId == -1 && current != -1)
                listControl.SelectedId = current;
        }

        public bool OnNext()
        {
            int id = bListLoaded ? listControl.SelectedId : -1;
            IWizardPage newPage = null;
            if (id != -1)
            {
                // The same choice again keeps its settings page and what was entered there.
                if (id == chosenId && settingsPage != null)
                    return true;
                newPage = CreateSettingsPage(id);
            }

            if (id == -1 || (newPage == null && !SetWithoutSettings(id)))
            {
                Helper.ShowMessageBalloon(listControl, title, selectText, TooltipIcon.Info);
                return false;
            }

            // A new choice replaces the settings page of the earlier one.
            if (settingsPage != null)
                wizard.RemovePage(settingsPage);
            settingsPage = newPage;
            chosenId = id;
            if (settingsPage != null)
                wizard.InsertPage(settingsPage);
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
    }
}
