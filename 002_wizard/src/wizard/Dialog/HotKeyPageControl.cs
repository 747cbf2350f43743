using System;

using System.Windows.Forms;

namespace wizard.Dialog
{
    /// <summary>
    /// Takes a hot-key: the user clicks the field and presses the key together with its
    /// modifiers (Ctrl, Shift, Alt). Backspace or Delete alone clears the field.
    /// </summary>
    public partial class HotKeyPageControl : UserControl
    {
        private Keys hotKey;
        private Keys hotKeyModifiers;

        public HotKeyPageControl()
        {
            InitializeComponent();
            hotKey = Keys.None;
            hotKeyModifiers = Keys.None;
        }

        /// <summary>
        /// The key code alone; Keys.None while no key is chosen.
        /// </summary>
        public Keys HotKey
        {
            get { return hotKey; }
            set
            {
                hotKey = value;
                ShowHotKey();
            }
        }

        /// <summary>
        /// Any combination of Keys.Control, Keys.Shift and Keys.Alt.
        /// </summary>
        public Keys HotKeyModifiers
        {
            get { return hotKeyModifiers; }
            set
            {
                hotKeyModifiers = value & Keys.Modifiers;
                ShowHotKey();
            }
        }

        public bool ValidateData()
        {
            if (hotKey == Keys.None)
            {
                Balloon.Helper.ShowEditBalloon(
                    textBoxHotKey,
                    Properties.Resources.s_HotKeyNotSpecified,
                    Properties.Resources.s_HotKeyNotSpecifiedDesc,
                    Balloon.TooltipIcon.Warning);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Shows the combination as "Ctrl + Shift + Alt + Key".
        /// </summary>
        private void ShowHotKey()
        {
            string text = "";
            if ((hotKeyModifiers & Keys.Control) != 0)
                text += "Ctrl + ";
            if ((hotKeyModifiers & Keys.Shift) != 0)
                text += "Shift + ";
            if ((hotKeyModifiers & Keys.Alt) != 0)
                text += "Alt + ";
            if (hotKey != Keys.None)
                text += hotKey.ToString();
            textBoxHotKey.Text = text;
        }

        private void textBoxHotKey_KeyDown(object sender, KeyEventArgs e)
        {
            // The field takes keys only through this handler; nothing is typed into it.
            e.SuppressKeyPress = true;
            e.Handled = true;

            if (e.Modifiers == Keys.None && (e.KeyCode == Keys.Back || e.KeyCode == Keys.Delete))
            {
                hotKey = Keys.None;
                hotKeyModifiers = Keys.None;
            }
            else if (e.KeyCode == Keys.ShiftKey || e.KeyCode == Keys.ControlKey || e.KeyCode == Keys.Menu)
            {
                // A modifier alone is no hot-key yet.
                return;
            }
            else
            {
                hotKey = e.KeyCode;
                hotKeyModifiers = e.Modifiers;
            }
            ShowHotKey();
        }
    }
}
