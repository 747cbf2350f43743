using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Renderers
{
    /// <summary>
    /// Draws the console's toolbar on its black strip: white item text, and a glossy highlight
    /// behind hovered and pressed buttons.
    /// </summary>
    public class WindowsVistaRenderer : ToolStripRenderer
    {
        protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
        {
            // Fades from dark grey at the top into the strip's own BackColor at the bottom.
            using (LinearGradientBrush brush = new LinearGradientBrush(e.AffectedBounds,
                Color.FromArgb(64, 64, 64), e.ToolStrip.BackColor, LinearGradientMode.Vertical))
            {
                e.Graphics.FillRectangle(brush, e.AffectedBounds);
            }
        }

        protected override void OnRenderButtonBackground(ToolStripItemRenderEventArgs e)
        {
            ToolStripButton button = e.Item as ToolStripButton;
            // A checked toggle button keeps the pressed look after the click.
            bool pressed = e.Item.Pressed || (button != null && button.Checked);
            if (!e.Item.Selected && !pressed)
                return;

            // Coordinates are item-local. Shrinking by one pixel keeps DrawRectangle's right and
            // bottom edges inside the item: a 23-pixel-high item gets its border from y 0 to 22.
            Rectangle bounds = new Rectangle(Point.Empty, e.Item.Size);
            bounds.Width -= 1;
            bounds.Height -= 1;
            Color top = pressed ? Color.FromArgb(40, 90, 140) : Color.FromArgb(110, 110, 110);
            Color bottom = pressed ? Color.FromArgb(20, 50, 90) : Color.FromArgb(50, 50, 50);
            using (LinearGradientBrush brush = new LinearGradientBrush(bounds, top, bottom, LinearGradientMode.Vertical))
            {
                e.Graphics.FillRectangle(brush, bounds);
            }
            using (Pen pen = new Pen(Color.FromArgb(150, 150, 150)))
            {
                e.Graphics.DrawRectangle(pen, bounds);
            }
        }

        protected override void OnRenderItemText(ToolStripItemTextRenderEventArgs e)
        {
            e.TextColor = e.Item.Enabled ? Color.White : Color.Gray;
            // The base renderer draws the text in the colour set here.
            base.OnRenderItemText(e);
        }

        protected override void OnRenderSeparator(ToolStripSeparatorRenderEventArgs e)
        {
            int x = e.Item.Width / 2;
            using (Pen pen = new Pen(Color.FromArgb(90, 90, 90)))
            {
                // Centred horizontally, inset 4 pixels from the top and bottom.
                e.Graphics.DrawLine(pen, x, 4, x, e.Item.Height - 4);
            }
        }
    }
}
