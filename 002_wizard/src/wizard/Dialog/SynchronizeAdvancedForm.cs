/*
 * Dialog that edits a FileSyncOptions: the backup count, the ignore pattern and a ';'-separated
 * list of subfolders. The Options getter builds a new FileSyncOptions from the controls, and the
 * setter loads one into them. The two radio buttons decide whether the subfolder box and the
 * browse button are enabled, and whether the typed list is used at all. Browse turns a picked
 * folder into a path relative to the first or the second synchronized folder, after expanding
 * macros with StringExpander. OK closes the dialog only when ValidateData passes.
 */
using System;
using System.IO;
using System.Windows.Forms;

using TaskScheduler.Common;

namespace wizard.Dialog
{
    /// <summary>
    /// Advanced settings of "synchronize folders": backup copies, files to ignore and the
    /// subfolders, given relative to the synchronized folders, to synchronize.
    /// </summary>
    public partial class SynchronizeAdvancedForm : Form
    {
        /// <summary>
        /// Kept as given, macros included; they are expanded only where a real path is needed.
        /// </summary>
        private string firstFolder;
        private string secondFolder;

        public SynchronizeAdvancedForm(string firstFolder, string secondFolder)
        {
            this.firstFolder = firstFolder;
            this.secondFolder = secondFolder;
            InitializeComponent();
            // "All subfolders" is the default. EnableSubfolders is then called directly, so the
            // box and button start disabled.
            radioButtonAll.Checked = true;
            EnableSubfolders();
        }

        /// <summary>
        /// Subfolders are kept separated by ';'; an empty list means all subfolders.
        /// </summary>
        public FileSyncOptions Options
        {
            get
            {
                FileSyncOptions options = new FileSyncOptions();
                options.BackupsNumber = (int)numericUpDownBackups.Value;
                options.IgnorePattern = textBoxIgnore.Text.Trim();
                // With "all" chosen, any text left in the box is ignored and an empty string is
                // returned.
                options.Subfolders = radioButtonAll.Checked ? "" : textBoxSubfolders.Text.Trim();
                return options;
            }
            set
            {
                // Clamped, because NumericUpDown throws when Value is outside Minimum..Maximum.
                // For example, with a Maximum of 10 a stored 25 becomes 10.
                numericUpDownBackups.Value = Math.Max(numericUpDownBackups.Minimum,
                    Math.Min(numericUpDownBackups.Maximum, value.BackupsNumber));
                textBoxIgnore.Text = value.IgnorePattern;
                textBoxSubfolders.Text = value.Subfolders;
                // Both null and empty select "all subfolders".
                if (string.IsNullOrEmpty(value.Subfolders))
                    radioButtonAll.Checked = true;
                else
                    radioButtonSelected.Checked = true;
            }
        }

        /// <summary>
        /// With "only these subfolders" the list must not be empty and every entry must be relative.
        /// </summary>
        private bool ValidateData()
        {
            if (radioButtonAll.Checked)
                return true;

            // Text made only of spaces counts as empty.
            if (textBoxSubfolders.Text.Trim().Length == 0)
            {
                Balloon.Helper.ShowEditBalloon(
                    textBoxSubfolders,
                    Properties.Resources.s_SyncSubfoldersNotSpecified,
                    Properties.Resources.s_SyncSubfoldersNotSpecifiedDesc,
                    Balloon.TooltipIcon.Warning);
                return false;
            }
            // An entry such as the middle of "a;;b" is empty; IsPathRooted is false for it, so it
            // passes.
            foreach (string subfolder in textBoxSubfolders.Text.Split(';'))
            {
                // Entries are trimmed first, so " C:\x" is still rejected as rooted.
                if (Path.IsPathRooted(subfolder.Trim()))
                {
                    Balloon.Helper.ShowEditBalloon(
                        textBoxSubfolders,
                        Properties.Resources.s_InvalidPath,
                        Properties.Resources.s_PathIsNotRelative,
                        Balloon.TooltipIcon.Warning);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Returns the path of folder below root, or null when folder is not inside root.
        /// </summary>
        private static string GetRelativePath(string folder, string root)
        {
            // The root ends in exactly one separator, so "C:\Data" does not match "C:\Database\x".
            // With root "C:\Data", the folder "C:\Data\Sub\X" gives "Sub\X". The root itself gives
            // null because of the length test.
            root = StringExpander.Expand(root).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            if (folder.StartsWith(root, StringComparison.OrdinalIgnoreCase) && folder.Length > root.Length)
                return folder.Substring(root.Length);
            return null;
        }

        private void EnableSubfolders()
        {
            textBoxSubfolders.Enabled = radioButtonSelected.Checked;
            buttonBrowse.Enabled = radioButtonSelected.Checked;
        }

        /// <summary>
        /// Fires both when this button is checked and when it is unchecked, so the controls follow
        /// either radio choice.
        /// </summary>
        private void radioButtonSelected_CheckedChanged(object sender, EventArgs e)
        {
            EnableSubfolders();
        }

        /// <summary>
        /// The chosen folder is added to the list as a path relative to either synchronized folder.
        /// </summary>
        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog dlg = new FolderBrowserDialog();
            dlg.Description = Properties.Resources.s_ChooseRelativeFolder;
            // Browsing starts at the expanded first folder.
            dlg.SelectedPath = StringExpander.Expand(firstFolder);
            if (dlg.ShowDialog(this) != DialogResult.OK)
                return;

            // The first folder is tried first, so a folder lying under both roots is made relative
            // to the first.
            string relative = GetRelativePath(dlg.SelectedPath, firstFolder);
            if (relative == null)
                relative = GetRelativePath(dlg.SelectedPath, secondFolder);
            if (relative == null)
            {
                Balloon.Helper.ShowEditBalloon(
                    textBoxSubfolders,
                    Properties.Resources.s_InvalidPath,
                    Properties.Resources.s_PathIsNotRelative,
                    Balloon.TooltipIcon.Warning);
                return;
            }
            // Appended with a ';' separator: "A" plus "B" gives "A;B", and an empty box gives just
            // "B".
            string text = textBoxSubfolders.Text.Trim();
            if (text.Length != 0)
                text += ";";
            textBoxSubfolders.Text = text + relative;
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            if (ValidateData())
            {
                // Setting DialogResult closes the modal form. On failure the form stays open and a
                // balloon shows what is wrong.
                DialogResult = DialogResult.OK;
            }
        }
    }
}
