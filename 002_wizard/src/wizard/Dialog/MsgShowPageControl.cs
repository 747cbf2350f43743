/*
 * Collects the text of a message and an optional wave file to play with it. The sound check box
 * drives everything about the sound: it enables the path box and Browse button, decides whether
 * ValidateData checks that the file exists, and decides whether SoundFile returns the path or an
 * empty string.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace wizard.Dialog
{
    /// <summary>
    /// Settings of "show message": the message text and an optional wave file played with it.
    /// </summary>
    public partial class MsgShowPageControl : UserControl
    {
        public MsgShowPageControl()
        {
            InitializeComponent();
            // The designer's initial check box state decides whether the sound controls start
            // enabled; later changes arrive through checkBoxSound_CheckedChanged.
            EnableSoundControls();
        }

        /// <summary>
        /// The message text must not be blank, and a chosen sound file must exist.
        /// </summary>
        public bool ValidateData()
        {
            if (textBoxMessage.Text.Trim().Length == 0)
            {
                Balloon.Helper.ShowEditBalloon(
                    textBoxMessage,
                    Properties.Resources.s_MessageTextNotSpecified,
                    Properties.Resources.s_MessageTextNotSpecifiedDesc,
                    Balloon.TooltipIcon.Warning);
                return false;
            }
            // The file is checked only while the box is ticked, so a stale path in an unticked box
            // passes.
            if (checkBoxSound.Checked && !File.Exists(textBoxSound.Text.Trim()))
            {
                Balloon.Helper.ShowEditBalloon(
                    textBoxSound,
                    Properties.Resources.s_SoundFileNotExists,
                    Properties.Resources.s_SoundFileNotExistsDesc,
                    Balloon.TooltipIcon.Warning);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Empty when no sound is played; setting an empty name clears the check box.
        /// </summary>
        public string SoundFile
        {
            get
            {
                // A path typed while the box is unticked is ignored: text "C:\a.wav" with the box
                // clear yields "".
                if (!checkBoxSound.Checked)
                    return "";
                return textBoxSound.Text.Trim();
            }
            set
            {
                textBoxSound.Text = value;
                // Null or "" unticks the box, and the CheckedChanged handler then disables the
                // sound box and Browse button.
                checkBoxSound.Checked = !string.IsNullOrEmpty(value);
            }
        }

        public string MessageText
        {
            get { return textBoxMessage.Text; }
            set { textBoxMessage.Text = value; }
        }

        private void EnableSoundControls()
        {
            textBoxSound.Enabled = checkBoxSound.Checked;
            buttonBrowse.Enabled = checkBoxSound.Checked;
        }

        private void checkBoxSound_CheckedChanged(object sender, EventArgs e)
        {
            EnableSoundControls();
        }

        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = Properties.Resources.s_WAVFiles;
            // The dialog opens at the path typed so far; cancelling leaves the text unchanged.
            dlg.FileName = textBoxSound.Text.Trim();
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                textBoxSound.Text = dlg.FileName;
            }
        }
    }
}
