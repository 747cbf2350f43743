/*
 * Runs one wizard step that edits a folder-synchronization action. GetControl builds the panel
 * once and hands back the same one on later calls. OnActivate copies the trigger and any stored
 * FileSync action from the shared task settings into the control. OnNext validates the input and
 * writes a fresh action back. OnActivate and OnNext both use the control made by GetControl, so
 * GetControl has to run first.
 */
namespace wizard {
    using System.Windows.Forms;
    using wizard.Dialog;
    using System;

    /// <summary>
    /// Wizard step for the synchronize-folders action. It prefills from an existing
    /// synchronize-folders action and, on Next, stores a new one in the task settings.
    /// </summary>
    public class SynchronizeActionPage : IWizardPage {
	    private IWizard wizard;
	    private StepPanel page = null;
	    private SynchronizePageControl pageControl = null;

	    public Control GetControl(IWizard wizard) {
		    // The panel and control are made on the first call only, so values entered on the page
		    // survive going back and forward.
		    if(page == null){
                pageControl = new SynchronizePageControl ();
                page = new StepPanel (
		            Properties.Resources.s_SynchronizeActionPageTitle, 
		            Properties.Resources.s_SynchronizeActionPageDesc, 
		            pageControl);
            }

		    return page;
	    }

	    public void OnActivate(IWizard wizard){
            this.wizard = wizard;
            TaskScheduler.Common.Trigger trigger = wizard.GetTaskSettings ().Trigger;
            TaskScheduler.Common.Action action = wizard.GetTaskSettings ().Action;

            // The external-drive macro only means something when a storage is plugged in.
            pageControl.ExtDriveMacroAllowed = (trigger != null)
                && (trigger.EventId == TaskScheduler.Common.TaskEvent.StoragePlug);

            // Only a stored synchronize-folders action prefills the control.
            if ((action != null) && (action.ActionId == TaskScheduler.Common.TaskAction.FileSync))
            {
                TaskScheduler.Common.FileSyncAction syncAction = (TaskScheduler.Common.FileSyncAction)action;
                pageControl.FirstFolder = syncAction.FirstFolder;
                pageControl.SecondFolder = syncAction.SecondFolder;
                pageControl.SyncDirection = syncAction.SyncDirection;
                // When the stored action has no options, the control keeps the options it already
                // shows.
                if (syncAction.Options != null)
                    pageControl.Options = syncAction.Options;
            }
	    }

	    public Boolean OnNext() {
		    // Returning false keeps the wizard on this page, and the task settings are left
		    // untouched.
		    if(!pageControl.ValidateData()){
			    return false;
		    }

		    // A new object replaces whatever action the settings hold, even one of another type.
		    // Fields the control does not supply are not carried over.
		    TaskScheduler.Common.FileSyncAction action = new TaskScheduler.Common.FileSyncAction();
		    action.FirstFolder = pageControl.FirstFolder;
		    action.SecondFolder = pageControl.SecondFolder;
		    action.SyncDirection = pageControl.SyncDirection;
		    action.Options = pageControl.Options;
            // This uses the wizard saved by OnActivate, so OnActivate must have run before OnNext.
            this.wizard.GetTaskSettings ().Action = action;

            return true;
	    }

	    public Boolean OnBack() {
		    return true;
	    }

	    public Boolean OnCancel() {
            return true;
	    }

        public void OnCleanUp()
        {
        }

	    public Boolean OnHelp() {
		    return false;
	    }

	    public Boolean OnFinish() {
		    return true;
	    }

    }
}
