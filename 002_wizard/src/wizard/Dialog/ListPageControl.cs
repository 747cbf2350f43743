/*
 * Shows a single-selection list of either events or actions as a wizard page. The constructor only
 * records which kind it is and the wizard. The list box itself is built in the Load handler,
 * placed over the hidden designer panel, and given the event or action icon set. Selection changes
 * are passed on through SelectionChanged with the selected id, and a double-click asks the wizard
 * to move on.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using TaskScheduler;

using wizard.Controls;

namespace wizard.Dialog
{
    /// <summary>
    /// Wizard page showing a selectable list of events or actions.
    /// </summary>
    public partial class ListPageControl : UserControl
    {
        /// <summary>
        /// Created in ListPageControl_Load, not in the constructor, so HasItems, ResetItems,
        /// AddItem and SelectedId need the control to have loaded first.
        /// </summary>
        private exListBox listEvents;
        private bool _bForEvents;
        private IWizard _wizard;

        public delegate void SelChanged(int id);
        public SelChanged SelectionChanged;

        #region PUBLIC
        public ListPageControl(bool bForEvents, IWizard wizard)
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();

            _bForEvents = bForEvents;
            _wizard = wizard;
        }

        private void ListPageControl_Load(object sender, EventArgs e)
        {
            // Item titles use a bold copy of the control's font and details use the font itself.
            Font defaultFont = this.Font;
            listEvents = new exListBox(
                new Font(
                    defaultFont,
                    FontStyle.Bold),
                defaultFont,
                StringAlignment.Near,
                StringAlignment.Near
                );

            listEvents.DrawMode = DrawMode.OwnerDrawVariable;
            listEvents.FormattingEnabled = true;
            // The designer panel stays invisible and only supplies the list's position and size.
            listEvents.Location = panelList.Location;
            listEvents.Name = "listEvents";
            listEvents.Size = panelList.Size;
            listEvents.TabStop = true;
            listEvents.TabIndex = 0;

            if (_bForEvents)
                listEvents.ImageList = imageListIconsEvents;
            else
                listEvents.ImageList = imageListIconsActions;
            listEvents.SelectedIndexChanged += new EventHandler(this.OnSelectionChanged);
            listEvents.DoubleClick += new EventHandler(listEvents_DoubleClick);

            this.Controls.Add(listEvents);
            listEvents.Focus();
        }

        public void OnActivated()
        {
            // Do nothing
        }

        public bool HasItems()
        {
            return (listEvents.Items.Count != 0);
        }

        public void ResetItems()
        {
            listEvents.Items.Clear();
        }

        public void AddItem(int id, string title, string details, int nIconId)
        {
            listEvents.AddItem(id, title, details, nIconId);
        }

        public int SelectedId
        {
            get
            {
                return listEvents.GetSelectedId();
            }
            set
            {
                listEvents.SelectById(value);
            }
        }
        #endregion PUBLIC

        #region PRIVATE

        #region EVENTS

        #region OnSelectionChanged
        /// <summary>
        /// SelectionChanged is a plain delegate field that stays null when no listener is assigned,
        /// and the check skips the call then.
        /// </summary>
        private void OnSelectionChanged(object sender, EventArgs e)
        {
            if (SelectionChanged != null)
                SelectionChanged(this.SelectedId);
        }
        #endregion OnSelectionChanged

        private void listEvents_DoubleClick(object sender, EventArgs e)
        {
            _wizard.ForceNext();
        }
        #endregion EVENTS

        #endregion PRIVATE	
    }
}
