/*
 * Starts the wizard. It turns on visual styles and creates a named single-instance guard. The
 * first instance opens the add-task wizard only if activation succeeds; a later launch calls
 * RaiseOtherProcess instead. The guard is disposed when the wizard closes.
 */
using System;
using System.Windows.Forms;

using wizard.Dialog;
using tools;

namespace wizard
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            using (SingleProgramInstance instance = new SingleProgramInstance("EA6ADF61-C1BB-44d3-9826-AB45A5CD7413"))
            {
                if (instance.IsSingleInstance)
                {
                    bool bActivation = ActivationHelper.TryActivation();
                    if(bActivation)
                        Application.Run(new AddTaskWizard(true));
                }
                else
                {
                    instance.RaiseOtherProcess();
                }
            }
        }
    }
}
