namespace wizard.Controls
{
    using System;
    using System.Windows.Forms;
    using System.Drawing;
    using System.Drawing.Drawing2D;

    /// <summary>
    /// Owner-drawn list box. Each item is an exListBoxItem with an id, a title, details and an
    /// icon. Letter keys select by the title's first letter.
    /// </summary>
    public class exListBox : System.Windows.Forms.ListBox
    {
        /// <summary>
        /// Used by the default constructor. With the default Margin of 3 on each side, the item
        /// height becomes 56.
        /// </summary>
        private const int defaultHeight = 50; //default height
        /// <summary>
        /// Passed unchanged to each item's drawItem call.
        /// </summary>
        private const int textPadding = 40; //text padding

        private  System.ComponentModel.IContainer components = null;
        private  System.Drawing.StringFormat _fmt;
        private  System.Drawing.Font _titleFont;
        private  System.Drawing.Font _detailsFont;
        private  System.Drawing.Image _imageRbChecked;
        private  System.Drawing.Image _imageRbUnchecked;
        private  System.Drawing.Bitmap _backBitmap;
        private  System.Drawing.Graphics _bufferGraphics;
        private  System.Windows.Forms.ImageList _imageList;

        /// <summary>
        /// The fonts are not disposed here: they may be the caller's.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            if( disposing && (_bufferGraphics != null) )
            {
                _bufferGraphics.Dispose();
                _backBitmap.Dispose();
            }
            if( disposing && (_fmt != null) )
            {
                _fmt.Dispose();
            }
            base.Dispose( disposing );
        }

        #region designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion

        /// <param name="aligment">Drawing alignment of item body</param>
        /// <param name="lineAligment">Drawing alignment of line of the item body</param>
        public exListBox(
            Font titleFont,
            Font detailsFont,
			System.Drawing.StringAlignment aligment,
			System.Drawing.StringAlignment lineAligment)
        {
            // The same two images are handed to every item added later.
            _imageRbChecked = wizard.Properties.Resources._checked;
            _imageRbUnchecked = wizard.Properties.Resources._unchecked;

            // Sets ItemHeight from the given fonts before the string format exists.
            SetFonts(
                 titleFont,
                 detailsFont
                );

            _fmt = new System.Drawing.StringFormat();
            _fmt.Alignment = aligment;
            _fmt.LineAlignment = lineAligment;

            _titleFont = titleFont;
            _detailsFont = detailsFont;

            // Handle the KeyDown event to determine the type of character entered into the control.
            this.KeyDown += new KeyEventHandler(exListBox_KeyDown);
        }

        /// <summary>
        /// Type-ahead by title. Only single-character key names pass, which among KeyCode names
        /// means the letter keys A to Z. Digits are named like "D1" and are skipped.
        /// </summary>
        private void exListBox_KeyDown(object sender, KeyEventArgs e)
        {
            //Initialize the flag to false.
            bool selectKeyPressed = false;

            string sKeyPressed = e.KeyCode.ToString();

            // Searching starts after the current selection, so repeated presses of one letter
            // cycle through matching items. With nothing selected (-1), it starts at 0.
            if (sKeyPressed.Length != 1) return;

            //Start search from the next item.
            int nCurrentIndex = ((this.SelectedIndex == this.Items.Count) ? 0 : this.SelectedIndex + 1);

            //Search for the pressed key DOWN to the bottom of the list
            for (int lstItemIndex = nCurrentIndex; lstItemIndex < this.Items.Count; lstItemIndex++)
            {
                selectKeyPressed = CheckItemByKey(lstItemIndex, sKeyPressed);
                if (selectKeyPressed)
                {
                    // SuppressKeyPress keeps the base ListBox from handling the same key and
                    // moving the selection again.
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                    return;
                }
            }
            
            //If no item was found, repeat the search from the first item.
            for (int lstItemIndex = 0; lstItemIndex < nCurrentIndex; lstItemIndex++)
            {
                selectKeyPressed = CheckItemByKey(lstItemIndex, sKeyPressed);
                if (selectKeyPressed)
                {
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                    return;
                }
            }

        }
        //===================================================
        private bool CheckItemByKey(int i, string sKeyPressed)
        {
            // Every item must be an exListBoxItem, or this cast throws.
            exListBoxItem itemBeingChecked = (exListBoxItem)this.Items[i];
            // Removing '&' makes a title like "&Shutdown" match the S key. The title must be
            // non-empty after removal for Substring(0, 1).
            string sItemTitle = itemBeingChecked.Title.Replace("&",""); //For removing shortcut indication
            // Case-insensitive first-letter comparison.
            bool result = (sItemTitle.Substring(0, 1).ToLower() == sKeyPressed.Substring(0, 1).ToLower());
            if (result)
            {
                this.SelectedIndex = i;
            }
            return result;
        }

        //===================================================
        //Set the fonts used for the title and details in drawing items. It then
        //sets the ItemHeight of the list box to be large enough to contain one item.
        //===================================================
        public void SetFonts(Font titleFont, Font detailsFont)
        {
            _titleFont = titleFont;
            _detailsFont = detailsFont;

            // Room for two lines of each font plus the margin. For example, font heights of 13 and
            // 13 with Margin.Vertical 6 give 13*2 + 13*2 + 6 = 58.
            ItemHeight = titleFont.Height * 2 + detailsFont.Height * 2 + Margin.Vertical;

            this.Refresh();
        }

        //===================================================
        //Add an item to the list. The height is the height of the title and details.
        //===================================================
        public void AddItem(int id, string title, string details, int nIconId)
        {
            // Each item receives the ImageList current at the time of adding and a reference back
            // to this list.
            Items.Add( new exListBoxItem(id, title, details, _imageRbChecked, _imageRbUnchecked, _imageList, nIconId, this) );
        }

        //===================================================
        // Get the Id of current selected item. 
        //===================================================
        public int GetSelectedId()
        {
            exListBoxItem current = (exListBoxItem)this.SelectedItem;
            // -1 means nothing is selected.
            if (current == null) return -1;
            return current.Id;
        }
        //===================================================
        // Select item of specified Id. 
        //===================================================
        public void SelectById(int id)
        {
            // The first item with a matching id wins. An unknown id leaves the selection as it
            // was.
            for (int i = 0; i < this.Items.Count; i++)
            {
                exListBoxItem item = (exListBoxItem)this.Items[i];
                if (item.Id == id)
                {
                    this.SelectedIndex = i;
                    return;
                }
            }
        }
        //===================================================
        /// <summary>
        /// Gets or sets the imagelist of this control.
        /// </summary>
        public ImageList ImageList
        {
            get { return _imageList; }
            set { _imageList = value; }
        }

        //===================================================
        //Default Constructor
        //===================================================
        public exListBox()
        {
            InitializeComponent();
            ItemHeight = defaultHeight + Margin.Vertical; //default height

            _fmt = new System.Drawing.StringFormat();
            _fmt.Alignment = System.Drawing.StringAlignment.Near;
            _fmt.LineAlignment = System.Drawing.StringAlignment.Near;

            // Both fonts are derived from the control's Font at construction. Later Font changes
            // do not reach them unless SetFonts is called.
            _titleFont = new System.Drawing.Font(Font, FontStyle.Bold);
            _detailsFont = new System.Drawing.Font(Font, FontStyle.Regular);
        }

        //===================================================
        //The OnDrawItem event handler is called every time an item in the list
        //needs to be draw, such as during the initial form load ork when Hover 
        //or Select states change.
        //===================================================
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            // A zero-height bound would make the Bitmap constructor below throw.
            if (e.Bounds.Height == 0)
                return;

            // The buffer is created once, sized from the bounds of the first item drawn, and
            // reused for every item after that.
            if (_bufferGraphics == null)
            {
                _backBitmap = new System.Drawing.Bitmap(e.Bounds.Width, e.Bounds.Height);
                _bufferGraphics = System.Drawing.Graphics.FromImage(_backBitmap);
            }

            // Guards drawing when the list is empty.
            if (Items.Count > 0)
            {
                exListBoxItem Item = (exListBoxItem)Items[e.Index];
                Item.drawItem(
                    e,
                    _bufferGraphics,
                    _backBitmap,
                    Margin, _titleFont,
                    _detailsFont,
                    _fmt,
                    ItemHeight,
                    textPadding);
            }
        }

        //===================================================
        // This event handler is called when the control is invalidated and needs 
        // to be painted. 
        //===================================================
        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }
    }
}
