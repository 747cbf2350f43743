/*
 * Wizard page that collects two folder paths, a sync direction and advanced FileSyncOptions for a
 * folder synchronization task. Folder text comes from typing, a shared FolderBrowserDialog, or
 * macros inserted through AddMacroDialog. The three picture boxes act as extra click targets for
 * the direction buttons. ValidateData guards both leaving the page and opening the advanced
 * dialog, and the host reads the results through FirstFolder, SecondFolder, SyncDirection and
 * Options.
 */
using System;
using System.Windows.Forms;

using TaskScheduler;
using TaskScheduler.Common;

namespace wizard.Dialog
{
    public partial class SynchronizePageControl : UserControl
    {
        /// <summary>
        /// Starts with 3 backups and empty ignore and subfolder patterns; it is replaced wholesale
        /// by the Options setter or by an OK from the advanced dialog.
        /// </summary>
        private FileSyncOptions advancedSettings;
        /// <summary>
        /// One dialog serves both browse buttons, so its SelectedPath carries over from one browse
        /// to the next.
        /// </summary>
        private FolderBrowserDialog folderDlg;
        private bool bExtDriveMacroAllowed;

        public SynchronizePageControl()
        {
            advancedSettings = new FileSyncOptions();
            advancedSettings.BackupsNumber = 3;
            advancedSettings.IgnorePattern = "";
            advancedSettings.Subfolders = "";
            folderDlg = new FolderBrowserDialog();
            folderDlg.Description = Properties.Resources.s_ChooseSyncFolder;
            bExtDriveMacroAllowed = false;
            InitializeComponent();
        }

        private void SynchronizePageControl_Load(object sender, EventArgs e)
        {
            // Both folder boxes are handed to TextBoxMacro.ReplaceMenuToExtended along with the
            // same handlers the Insert macro buttons use.
            TextBoxMacro.ReplaceMenuToExtended(textBoxFirstFolder, new EventHandler(this.buttonAddMacroFirst_Click));
            TextBoxMacro.ReplaceMenuToExtended(textBoxSecondFolder, new EventHandler(this.buttonAddMacroSecond_Click));
        }

        public bool ValidateData()
        {
            // A blank or whitespace-only folder fails first, with the balloon shown on that
            // folder's own box.
            if (textBoxFirstFolder.Text.Trim().Length == 0)
            {
                Balloon.Helper.ShowEditBalloon(
                    textBoxFirstFolder,
                    Properties.Resources.s_FolderNotSpecified,
                    Properties.Resources.s_FolderNotSpecifiedDesc,
                    Balloon.TooltipIcon.Warning);
                return false;
            }
            if (textBoxSecondFolder.Text.Trim().Length == 0)
            {
                Balloon.Helper.ShowEditBalloon(
                    textBoxSecondFolder,
                    Properties.Resources.s_FolderNotSpecified,
                    Properties.Resources.s_FolderNotSpecifiedDesc,
                    Balloon.TooltipIcon.Warning);
                return false;
            }
            // Paths are compared as typed, with macros unexpanded, after lower-casing and dropping
            // one trailing backslash: C:\Data\ and c:\data both become c:\data and are rejected as
            // the same folder.
            string sPath1 = textBoxFirstFolder.Text.Trim().ToLower();
            string sPath2 = textBoxSecondFolder.Text.Trim().ToLower();
            if (sPath1.Length != 0 && sPath1[sPath1.Length-1] == '\\')
                sPath1 = sPath1.Substring(0, sPath1.Length - 1);
            if (sPath2.Length != 0 && sPath2[sPath2.Length - 1] == '\\')
                sPath2 = sPath2.Substring(0, sPath2.Length - 1);

            if (sPath1 == sPath2)
            {
                Balloon.Helper.ShowEditBalloon(textBoxSecondFolder,
                    Properties.Resources.s_SameFolder,
                    Properties.Resources.s_SameFolderDesc,
                    Balloon.TooltipIcon.Warning);  
                return false;
            }
            return true;
        }
        public FileSyncAction.Direction SyncDirection
        {
            get
            {
                // Update first folder means data flows from the second folder into the first,
                // hence SyncSecondToFirst; Update second folder maps to SyncFirstToSecond.
                if (radioButtonBoth.Checked)
                    return FileSyncAction.Direction.SyncBoth;
                else if (radioButtonFirst.Checked)
                    return FileSyncAction.Direction.SyncSecondToFirst;
                else
                return FileSyncAction.Direction.SyncFirstToSecond;
            }
            set
            {
                // Only one button is set, and the others in the group clear themselves. Any value
                // not listed, SyncBoth included, selects both sides.
                switch (value)
                {
                    case FileSyncAction.Direction.SyncSecondToFirst:
                        radioButtonFirst.Checked = true;
                        break;
                    case FileSyncAction.Direction.SyncFirstToSecond:
                        radioButtonSecond.Checked = true;
                        break;
                    default:
                        radioButtonBoth.Checked = true;
                        break;
                }
            }
        }
        public string FirstFolder
        {
            get
            {
                // The folder getters trim surrounding spaces, while the setters store the text as
                // given.
                return textBoxFirstFolder.Text.Trim();
            }
            set
            {
                textBoxFirstFolder.Text = value;
            }
        }
        public string SecondFolder
        {
            get
            {
                return textBoxSecondFolder.Text.Trim();
            }
            set
            {
                textBoxSecondFolder.Text = value;
            }
        }

        /// <summary>
        /// Hands out the live settings object rather than a copy, so the caller and this page share
        /// it until it is replaced.
        /// </summary>
        public FileSyncOptions Options
        {
            get
            {
                return advancedSettings;
            }
            set
            {
                advancedSettings = value;
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Validation runs first, so the advanced dialog always receives two non-empty,
            // distinct folder paths. Cancel leaves the previous settings in place.
            if (ValidateData())
            {
                SynchronizeAdvancedForm dlg = new SynchronizeAdvancedForm(FirstFolder, SecondFolder);
                dlg.Options = advancedSettings;
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    advancedSettings = dlg.Options;
                }
                // A form shown with ShowDialog is not disposed when it closes, so it is disposed
                // here.
                dlg.Dispose();
            }
        }

        private void buttonBrowseFirst_Click(object sender, EventArgs e)
        {
            if (folderDlg.ShowDialog(this) == DialogResult.OK)
            {
                textBoxFirstFolder.Text = folderDlg.SelectedPath;
            }
        }

        private void buttonBrowseSecond_Click(object sender, EventArgs e)
        {
            if (folderDlg.ShowDialog(this) == DialogResult.OK)
            {
                textBoxSecondFolder.Text = folderDlg.SelectedPath;
            }
        }
        private void InsertMacro(TextBox textBox)
        {
            // The flag is read each time the dialog opens, so ExtDriveMacroAllowed must be set
            // before the user inserts a macro.
            AddMacroDialog dlg = new AddMacroDialog(bExtDriveMacroAllowed);
            dlg.Font = this.Font;
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                // With the caret at the end, the macro is appended after a separating space unless
                // the box is empty, so D:\Backup becomes D:\Backup <macro>, and the caret moves to
                // the new end. Otherwise Paste replaces the current selection at the caret.
                if (textBox.SelectionStart == textBox.Text.Length)
                {
                    string sText = textBox.Text;
                    if (sText.Length != 0)
                        sText += " ";
                    sText += dlg.Macro;
                    textBox.Text = sText;
                    textBox.Select(textBox.Text.Length, 0);
                }
                else
                    textBox.Paste(dlg.Macro);
            }
            dlg.Dispose();
        }

        public bool ExtDriveMacroAllowed
        {
            get
            {
                return bExtDriveMacroAllowed;
            }
            set
            {
                bExtDriveMacroAllowed = value;
            }
        }
        private void buttonAddMacroFirst_Click(object sender, EventArgs e)
        {
            InsertMacro(textBoxFirstFolder);
        }

        private void buttonAddMacroSecond_Click(object sender, EventArgs e)
        {
            InsertMacro(textBoxSecondFolder);
        }

        /// <summary>
        /// Each picture selects and focuses its matching direction button, as if the button itself
        /// had been clicked.
        /// </summary>
        private void pictureBoxBoth_Click(object sender, EventArgs e)
        {
            radioButtonBoth.Checked = true;
            radioButtonBoth.Focus();
        }

        private void pictureBoxLeft_Click(object sender, EventArgs e)
        {
            radioButtonFirst.Checked = true;
            radioButtonFirst.Focus();
        }

        private void pictureBoxRight_Click(object sender, EventArgs e)
        {
            radioButtonSecond.Checked = true;
            radioButtonSecond.Focus();
        }
    }
}
