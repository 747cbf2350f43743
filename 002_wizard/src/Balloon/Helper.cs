using System;
using System.Drawing;
using System.Windows.Forms;

namespace Balloon
{
    /// <summary>
    /// Shows a balloon tool tip pointing at a control, as the pages do to tell what is wrong with
    /// an input. One balloon is shown at a time; showing another closes the previous one.
    /// </summary>
    public static class Helper
    {
        private static ToolTip balloon;

        /// <summary>
        /// For an input field: the field gets the focus, so the user can correct it at once.
        /// </summary>
        public static void ShowEditBalloon(Control control, string title, string text, TooltipIcon icon)
        {
            control.Focus();
            Show(control, title, text, icon);
        }

        /// <summary>
        /// For any control; the focus stays where it is.
        /// </summary>
        public static void ShowMessageBalloon(Control control, string title, string text, TooltipIcon icon)
        {
            Show(control, title, text, icon);
        }

        private static void Show(Control control, string title, string text, TooltipIcon icon)
        {
            if (balloon != null)
                balloon.Dispose();

            balloon = new ToolTip();
            balloon.IsBalloon = true;
            balloon.ToolTipTitle = title;
            balloon.ToolTipIcon = (ToolTipIcon)icon;
            // Shown twice: the first call of a new balloon tool tip is placed at the cursor.
            Point point = new Point(control.Width / 2, control.Height / 2);
            balloon.Show(text, control, point, 0);
            balloon.Show(text, control, point, 5000);
        }
    }
}
