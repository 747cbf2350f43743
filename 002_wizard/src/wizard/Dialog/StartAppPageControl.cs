/*
 * Lets the user pick a program to run, either from a list of installed applications or by typing
 * or browsing to a path, plus optional arguments. The constructor builds the two hidden macro
 * buttons, then the designer controls, then puts the application list inside its panel. Load
 * attaches macro-inserting menus to both text boxes and starts the list's background work, which
 * CancelBackground stops. Activate shows or hides the macro buttons and reflows the rows, and
 * ValidateData checks the typed path.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;


namespace wizard.Dialog
{
    public partial class StartAppPageControl : System.Windows.Forms.UserControl
    {
        #region PUBLIC

        /// <summary>
        /// The macro buttons are not in the designer layout; they start hidden and only
        /// Activate(true) shows them. Their tab indices 5 and 8 put them after Browse (4) and after
        /// the arguments box (7).
        /// </summary>
        public StartAppPageControl(IWizard wiz)
        {
            bExtDriveMacroAllowed = false;
            _wizard = wiz;

            buttonMacroPath = new System.Windows.Forms.Button();
            buttonMacroArgs = new System.Windows.Forms.Button();

            // buttonMacroPath
            // 
            this.buttonMacroPath.Location = new System.Drawing.Point(373, 170);
            this.buttonMacroPath.Name = "buttonMacroPath";
            this.buttonMacroPath.Size = new System.Drawing.Size(110, 23);
            this.buttonMacroPath.Text = "Insert macro...";
            this.buttonMacroPath.UseVisualStyleBackColor = true;
            this.buttonMacroPath.Click += new System.EventHandler(this.buttonMacroPath_Click);
            this.buttonMacroPath.TabIndex = 5;
            this.buttonMacroPath.TabStop = true;
            this.buttonMacroPath.Visible = false;
            this.Controls.Add(this.buttonMacroPath);
            // 
            // buttonMacroArgs
            // 
            this.buttonMacroArgs.Location = new System.Drawing.Point(373, 216);
            this.buttonMacroArgs.Name = "buttonMacroArgs";
            this.buttonMacroArgs.Size = new System.Drawing.Size(110, 23);
            this.buttonMacroArgs.Text = "Insert macro...";
            this.buttonMacroArgs.UseVisualStyleBackColor = true;
            this.buttonMacroArgs.Click += new System.EventHandler(this.buttonMacroArgs_Click);
            this.buttonMacroArgs.TabIndex = 8;
            this.buttonMacroArgs.TabStop = true;
            this.buttonMacroArgs.Visible = false;
            this.Controls.Add(this.buttonMacroArgs);

            InitializeComponent();

            listView = new ApplicaionListControl();
            listView.Location = new Point(0, 0);
            listView.Size = new Size(this.panelList.Width, this.panelList.Height);
            listView.TabIndex = 1;
            listView.TabStop = true;
            panelList.Controls.Add(listView);

            listView.ItemSelectionChanged += new ListViewItemSelectionChangedEventHandler(this.OnItemSelectionChanged);
            listView.DoubleClick += new EventHandler(listView_DoubleClick);
        }

        void listView_DoubleClick(object sender, EventArgs e)
        {
            _wizard.ForceNext();
        }

        private void StartAppPageControl_Load(object sender, System.EventArgs e)
        {
            // Each text box's menu gets the same handler as its macro button, so a macro inserted
            // from the menu follows the same insertion rules.
            TextBoxMacro.ReplaceMenuToExtended(textBoxPath, new EventHandler(this.buttonMacroPath_Click));
            TextBoxMacro.ReplaceMenuToExtended(textBoxArguments, new EventHandler(this.buttonMacroArgs_Click));

            // The installed application list is filled in the background; CancelBackground stops
            // that work.
            listView.StartBackground();
        }

        public void Activate(bool bShowMacros)
        {
            this.SuspendLayout();
            int nSpace, nCorr;
            Point xpos = buttonBrowse.Location;

            // Gap between the path box and Browse, reused for every spacing; with the designer
            // layout it is 408 - 18 - 384 = 6.
            nSpace = xpos.X - textBoxPath.Location.X - textBoxPath.Size.Width;
            nCorr = 23;

            // Whether the macro buttons are visible tells which layout is in effect, so repeated
            // calls with the same flag change nothing and each branch undoes the other. With
            // designer values, showing shrinks the path box to 384 - 110 - 6 = 268 (ending at 286)
            // and moves Browse to 292 (ending at 367, six before the path macro button at 373). It
            // also shrinks the arguments box to 384 - 110 - 12 + 110 - 23 = 349, ending at 367.
            if (bShowMacros)
            {
                if (!buttonMacroArgs.Visible)
                {
                    // Resize textboxPath
                    textBoxPath.Size = new Size(
                        textBoxPath.Size.Width - buttonMacroPath.Size.Width - nSpace,
                        textBoxPath.Size.Height
                        );
                    // Shift buttonBrowse
                    buttonBrowse.Location = new Point(buttonBrowse.Location.X - buttonMacroPath.Size.Width - nSpace, buttonBrowse.Location.Y);
                    // Resize textboxArguments
                    textBoxArguments.Size = new Size(
                        textBoxArguments.Size.Width - buttonMacroArgs.Size.Width - 2 * nSpace + buttonMacroPath.Size.Width - nCorr,
                        textBoxArguments.Size.Height
                        );
                    buttonMacroArgs.Visible = true;
                    buttonMacroPath.Visible = true;
                }
            }
            else if (buttonMacroArgs.Visible)
            {
                // nSpace is read from the shifted layout, 292 - 286 = 6 again, so adding the same
                // amounts back restores both widths to 384 and Browse to 408.
                buttonMacroArgs.Visible = false;
                buttonMacroPath.Visible = false;
                // Resize textboxPath
                textBoxPath.Size = new Size(
                    textBoxPath.Size.Width + buttonMacroPath.Size.Width + nSpace,
                    textBoxPath.Size.Height
                    );
                // Shift buttonBrowse
                buttonBrowse.Location = new Point(buttonBrowse.Location.X + buttonMacroPath.Size.Width + nSpace, buttonBrowse.Location.Y);
                // Resize textboxArguments
                textBoxArguments.Size = new Size(
                    textBoxArguments.Size.Width + buttonMacroArgs.Size.Width + 2 * nSpace - buttonMacroPath.Size.Width + nCorr,
                    textBoxArguments.Size.Height
                    );

            }
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Returns true only for a non-empty path that either still contains a '%' after expansion,
        /// which is accepted with no file check, or is found by CheckAppExists. Otherwise a warning
        /// balloon appears on the path box.
        /// </summary>
        public bool ValidateData()
        {
            bool bRetVal = false;

            string strApp = textBoxPath.Text.Trim();
            if (strApp.Length == 0)
            {
                Balloon.Helper.ShowEditBalloon(this.textBoxPath,
                    Properties.Resources.s_ExecutableFileNameNotSpecified,
                    Properties.Resources.s_ExecutableFileNameNotSpecifiedDesc,
                    Balloon.TooltipIcon.Warning);
            }
            else
            {
                if (StringExpander.Expand(strApp).Contains("%")
                    || CheckAppExists(strApp))
                    bRetVal = true;
                else
                    Balloon.Helper.ShowEditBalloon(this.textBoxPath,
                        Properties.Resources.s_ExecutableFileNotExists,
                        Properties.Resources.s_ExecutableFileNotExistsDesc,
                        Balloon.TooltipIcon.Warning);
            }
            return bRetVal;
        }

        public void CancelBackground()
        {
            listView.CancelBackground();
        }

        #endregion PUBLIC

        #region PRIVATE

        #region EVENTS

        #region OnItemSelectionChanged
        private void OnItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            // Picking an installed application replaces any typed path with its shortcut and drops
            // previous arguments; a deselection leaves both.
            if (!e.IsSelected)
                return;
            // Setting Text raises textBoxPath_TextChanged, so picking a shortcut ending in .lnk
            // turns the argument controls off at once.
            textBoxPath.Text = listView.GetApplicationItem(e.ItemIndex).shortcut;
            textBoxArguments.Text = "";
        }
        #endregion OnItemSelectionChanged

        #region buttonBrowse_Click
        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            // The dialog opens on the current path only if, after macro expansion, it names an
            // existing file or folder; otherwise it opens with no preset name.
            OpenFileDialog ofd = new OpenFileDialog();
            string strapp = StringExpander.Expand(textBoxPath.Text);
            if (!Directory.Exists(strapp) && !File.Exists(strapp)) strapp = "";
            ofd.FileName = strapp;
            ofd.Filter = Properties.Resources.s_ExecutableFiles;
            ofd.Multiselect = false;
            if (ofd.ShowDialog(this) == DialogResult.OK)
                textBoxPath.Text = ofd.FileName;
            ofd.Dispose();
        }
        #endregion buttonBrowse_Click

        #region textBoxPath_TextChanged
        private void textBoxPath_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // For .lnk and .pif paths, compared in lower case, the arguments label, box and
                // macro button are disabled; any other extension or none enables them. If reading
                // the extension throws, all three are enabled.
                string strExt = System.IO.Path.GetExtension(textBoxPath.Text).ToLower();
                labelArguments.Enabled = (strExt != ".lnk" && strExt != ".pif");
                textBoxArguments.Enabled = labelArguments.Enabled;
                buttonMacroArgs.Enabled = labelArguments.Enabled;
            }
            catch (Exception)
            {
                labelArguments.Enabled = true;
                textBoxArguments.Enabled = true;
                buttonMacroArgs.Enabled = true;
            }
        }
        #endregion textBoxPath_TextChanged

        #endregion EVENTS

        /// <summary>
        /// Looks for the expanded path as given, then under the Windows and system folders, then
        /// under each PATH entry split on ';' or ','. Path.Combine returns the second part
        /// unchanged when it is rooted, so a full path is tested as is at every step, while a bare
        /// name such as app.exe is found in any of those folders. Returns false when none holds the
        /// file.
        /// </summary>
        private bool CheckAppExists(string filePath)
        {
            string strApp;
            bool bFound = false;

            strApp = StringExpander.Expand(filePath);
            // Check system paths
            string strWinApp = Path.Combine(StringExpander.Expand("%WindowsFolder%"), strApp);
            string strSysApp = Path.Combine(StringExpander.Expand("%SystemFolder%"), strApp);
            if (File.Exists(strApp) || File.Exists(strWinApp) || File.Exists(strSysApp)) return true;

            // Check environment variable PATH
            string strPath = StringExpander.Expand("%PATH%");
            foreach (string s in strPath.Split(new char[2] { ';', ',' }))
            {
                bFound = File.Exists(Path.Combine(s, strApp));
                if (bFound) break;
            }
            return bFound;
        }

        /// <summary>
        /// Both properties trim on read but store the value unchanged on write.
        /// </summary>
        public string FileName
        {
            get { return textBoxPath.Text.Trim(); }
            set { textBoxPath.Text = value; }
        }

        public string Arguments
        {
            get { return textBoxArguments.Text.Trim(); }
            set { textBoxArguments.Text = value; }
        }

        /// <summary>
        /// Read each time a macro dialog opens, so a change takes effect on the next insert.
        /// </summary>
        public bool ExtDriveMacroAllowed
        {
            get
            { return bExtDriveMacroAllowed; }
            set { bExtDriveMacroAllowed = value; }
        }

        #region buttonMacroPath_Click
        public void buttonMacroPath_Click(object sender, EventArgs e)
        {
            AddMacroDialog dlg = new AddMacroDialog(bExtDriveMacroAllowed);
            dlg.Font = this.Font;
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                // With the caret at the end, the macro is appended, after one space if the box is
                // not empty: 'app.exe' becomes 'app.exe M' for macro M, and the caret moves to the
                // end. Otherwise Paste puts it at the caret, replacing any selection.
                if (textBoxPath.SelectionStart == textBoxPath.Text.Length)
                {// Append if cursor is at the end
                    string strText = textBoxPath.Text;
                    if (strText.Length > 0)
                        strText += " ";
                    strText += dlg.Macro;
                    textBoxPath.Text = strText;
                    textBoxPath.Select(textBoxPath.Text.Length, 0);
                }
                else // Append at cursor position
                    textBoxPath.Paste(dlg.Macro);
            }
            dlg.Dispose();
        }
        #endregion buttonMacroPath_Click

        #region buttonMacroArgs_Click
        /// <summary>
        /// Same insertion rules as buttonMacroPath_Click, applied to the arguments box.
        /// </summary>
        public void buttonMacroArgs_Click(object sender, EventArgs e)
        {
            AddMacroDialog dlg = new AddMacroDialog(bExtDriveMacroAllowed);
            dlg.Font = this.Font;
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                if (textBoxArguments.SelectionStart == textBoxArguments.Text.Length)
                {// Append if cursor is at the end
                    string strText = textBoxArguments.Text;
                    if (strText.Length > 0) strText += " ";
                    strText += dlg.Macro;
                    textBoxArguments.Text = strText;
                    textBoxArguments.Select(textBoxArguments.Text.Length, 0);
                }
                else  // Append at cursor position
                    textBoxArguments.Paste(dlg.Macro);
            }
            dlg.Dispose();
        }
        #endregion buttonMacroArgs_Click

        #endregion PRIVATE	
    }

}
