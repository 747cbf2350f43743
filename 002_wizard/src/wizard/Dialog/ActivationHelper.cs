using System;

using cliLib;

namespace wizard.Dialog
{
    /// <summary>
    /// The licence check made before the stand-alone wizard opens.
    /// </summary>
    public static class ActivationHelper
    {
        /// <summary>
        /// True when the stored activation is valid or the user activates the product now.
        /// </summary>
        public static bool TryActivation()
        {
            IActivationHelper helper = new CoActivationHelperClass();
            if (helper.Validate(helper.RegistrationNumber, helper.MakeHardwareId(), helper.ActivationCode) != 0)
                return true;

            return Registration.ShowDialog(helper);
        }
    }
}
