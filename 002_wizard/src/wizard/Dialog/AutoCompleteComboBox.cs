using System;
using System.Windows.Forms;

namespace wizard.Dialog
{
    /// <summary>
    /// Combo box that completes typed text with the first item that starts with it. With
    /// LimitToList set, a key that leaves the text matching no item is refused.
    /// </summary>
    public class AutoCompleteComboBox : ComboBox
    {
        private bool limitToList;

        public bool LimitToList
        {
            get { return limitToList; }
            set { limitToList = value; }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // Control characters (Backspace, Enter, Escape) keep their usual meaning.
            if (char.IsControl(e.KeyChar))
            {
                base.OnKeyPress(e);
                return;
            }

            // The text the key would produce: the typed part without the selected completion.
            string typed = Text.Substring(0, Math.Min(SelectionStart, Text.Length)) + e.KeyChar;
            int index = FindString(typed);
            if (index >= 0)
            {
                // Fill in the whole item and select the part the user has not typed.
                e.Handled = true;
                SelectedIndex = index;
                SelectionStart = typed.Length;
                SelectionLength = Text.Length - typed.Length;
            }
            else if (limitToList)
            {
                e.Handled = true;
            }
            base.OnKeyPress(e);
        }
    }
}
