/*
 * Wizard step that edits a turn-off action in the shared task settings. GetControl creates the
 * panel and control once, and OnActivate and OnNext rely on it having run. OnActivate fills the
 * control from the stored action only when that action is a turn-off action; OnNext validates,
 * then writes a fresh action back. Back, cancel and finish always allow the move, and help reports
 * false.
 */
namespace wizard {
    using System.Windows.Forms;
    using wizard.Dialog;
    using System;

    public class TurnOffActionPage : IWizardPage {
	    private IWizard wizard;
	    private StepPanel page = null;
	    private TurnOffPageControl pageControl = null;

	    public Control GetControl(IWizard wizard) {
		    // Built once and reused, so the control keeps its state across activations.
		    if(page == null){
                pageControl = new TurnOffPageControl ();
                page = new StepPanel (
		            Properties.Resources.s_TurnOffActionPageTitle, 
		            Properties.Resources.s_TurnOffActionPageDesc, 
		            pageControl);
            }

		    return page;
	    }

	    public void OnActivate(IWizard wizard){
		    this.wizard = wizard;
            TaskScheduler.Common.Action action = wizard.GetTaskSettings ().Action;

            if (action != null)
            {
                // A play-sound action or any other type is ignored here, leaving the control's
                // values as they are.
                if(action.ActionId == TaskScheduler.Common.TaskAction.TurnOffComputer)
                {
                    TaskScheduler.Common.TurnOffAction turnOffAction = (TaskScheduler.Common.TurnOffAction)action;
                    pageControl.ActionType = turnOffAction.ActionType;
                    pageControl.ShowConfirmation = turnOffAction.ShowConfirmation;
                }
            }
	    }

	    public Boolean OnNext() {

		    // On failed validation the stored action is left untouched.
		    if(!pageControl.ValidateData()){
			    return false;
		    }
		    TaskScheduler.Common.TurnOffAction action = new TaskScheduler.Common.TurnOffAction();
		    action.ActionType = pageControl.ActionType;
		    action.ShowConfirmation = pageControl.ShowConfirmation;
            // Overwrites any earlier action, whatever its type.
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
