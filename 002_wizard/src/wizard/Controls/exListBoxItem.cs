namespace wizard.Controls
{
    using System;
    using System.Windows.Forms;
    using System.Drawing;

    /// <summary>
    /// One item of exListBox: a radio image showing whether the item is selected, an icon from the
    /// owner's image list, a bold title and the details below it.
    /// </summary>
    public class exListBoxItem
    {
        private int _id;
        private string _title;
        private string _details;
        private Image _imageChecked;
        private Image _imageUnchecked;
        private ImageList _imageList;
        private int _iconId;
        private exListBox _owner;

        public exListBoxItem(int id, string title, string details, Image imageChecked,
            Image imageUnchecked, ImageList imageList, int iconId, exListBox owner)
        {
            _id = id;
            _title = title;
            _details = details;
            _imageChecked = imageChecked;
            _imageUnchecked = imageUnchecked;
            _imageList = imageList;
            _iconId = iconId;
            _owner = owner;
        }

        public int Id
        {
            get { return _id; }
        }

        public string Title
        {
            get { return _title; }
        }

        /// <summary>
        /// The item is drawn into the shared buffer first and then copied to the list box in one
        /// step, so it does not flicker. The buffer has the size of the first item drawn.
        /// </summary>
        public void drawItem(DrawItemEventArgs e, Graphics bufferGraphics, Bitmap backBitmap,
            Padding margin, Font titleFont, Font detailsFont, StringFormat fmt, int itemHeight,
            int textPadding)
        {
            bool selected = (e.State & DrawItemState.Selected) == DrawItemState.Selected;
            Rectangle bounds = new Rectangle(0, 0, e.Bounds.Width, e.Bounds.Height);

            Color backColor = selected ? SystemColors.Highlight : _owner.BackColor;
            Color textColor = selected ? SystemColors.HighlightText : _owner.ForeColor;
            using (Brush backBrush = new SolidBrush(backColor))
                bufferGraphics.FillRectangle(backBrush, bounds);

            // Radio image, vertically centred at the left edge.
            int x = margin.Left;
            Image radio = selected ? _imageChecked : _imageUnchecked;
            if (radio != null)
            {
                bufferGraphics.DrawImage(radio, x, (itemHeight - radio.Height) / 2, radio.Width, radio.Height);
                x += radio.Width + margin.Left;
            }

            // Icon of the item; the text starts textPadding pixels after it.
            if (_imageList != null && _iconId >= 0 && _iconId < _imageList.Images.Count)
            {
                Size iconSize = _imageList.ImageSize;
                _imageList.Draw(bufferGraphics, x, (itemHeight - iconSize.Height) / 2, _iconId);
            }
            x += textPadding;

            RectangleF textRect = new RectangleF(x, margin.Top,
                bounds.Width - x - margin.Right, itemHeight - margin.Vertical);
            using (Brush textBrush = new SolidBrush(textColor))
            {
                bufferGraphics.DrawString(_title, titleFont, textBrush, textRect, fmt);
                float titleHeight = titleFont.GetHeight(bufferGraphics);
                textRect.Y += titleHeight;
                textRect.Height -= titleHeight;
                bufferGraphics.DrawString(_details, detailsFont, textBrush, textRect, fmt);
            }

            e.Graphics.DrawImageUnscaled(backBitmap, e.Bounds.X, e.Bounds.Y);
            if ((e.State & DrawItemState.Focus) == DrawItemState.Focus)
                ControlPaint.DrawFocusRectangle(e.Graphics, e.Bounds);
        }
    }
}
