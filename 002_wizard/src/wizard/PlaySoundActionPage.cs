/*
 * Wizard step that edits a play-sound action in the shared task settings. GetControl builds the
 * panel and its control once, so it must run before OnActivate or OnNext, which use pageControl.
 * OnActivate loads the stored file name and player flag into the control only when the stored
 * action is a play-sound action. OnNext validates the input and stores a new action.
 */
namespace wizard {
    using System.Windows.Forms;
    using wizard.Dialog;
    using System;

    public class PlaySoundActionPage : IWizardPage {
	    private IWizard wizard;
	    private StepPanel page = null;
	    private PlaySoundPageControl pageControl = null;

	    public Control GetControl(IWizard wizard) {
		    // Later calls return the same panel, so entered values survive moving back and forth.
		    if(page == null){
                pageControl = new PlaySoundPageControl ();
                page = new StepPanel (
		            Properties.Resources.s_PlaySoundActionPageTitle, 
		            Properties.Resources.s_PlaySoundActionPageDesc, 
		            pageControl);
            }

		    return page;
	    }

	    public void OnActivate(IWizard wizard){
            this.wizard = wizard;
            TaskScheduler.Common.Action action = wizard.GetTaskSettings ().Action;

            if (action != null)
            {
                // Any other action type leaves the control's current values as they are.
                if(action.ActionId == TaskScheduler.Common.TaskAction.PlaySound)
                {
                    TaskScheduler.Common.PlaySoundAction playSoundAction = (TaskScheduler.Common.PlaySoundAction)action;
                    pageControl.SoundFileName = playSoundAction.FileName;
                    pageControl.UseExternalPlayer = playSoundAction.UseExternalPlayer;
                }
            }
	    }

	    public Boolean OnNext() {
		    // Returning false keeps the wizard on this page and the settings unchanged.
		    if(!pageControl.ValidateData()){
			    return false;
		    }

		    TaskScheduler.Common.PlaySoundAction action = new TaskScheduler.Common.PlaySoundAction();
		    action.FileName = pageControl.SoundFileName;
		    action.UseExternalPlayer = pageControl.UseExternalPlayer;
            // The new object replaces whatever action was stored, even one of another type.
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
