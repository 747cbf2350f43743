/*
 * Holds the play-sound settings: a wave file path, typed or chosen through a browse dialog, and
 * whether an external player plays it. ValidateData refuses a path that names no existing file and
 * shows a warning balloon on the text box.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace wizard.Dialog
{
    /// <summary>
    /// Settings of "play sound": the wave file and whether an external player plays it.
    /// </summary>
    public partial class PlaySoundPageControl : UserControl
    {
        public PlaySoundPageControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The sound file must exist.
        /// </summary>
        public bool ValidateData()
        {
            // The trimmed path is checked, so " a.wav " is tested as "a.wav"; an empty box fails,
            // since File.Exists returns false for an empty string.
            if (!File.Exists(SoundFileName))
            {
                Balloon.Helper.ShowEditBalloon(
                    textBoxFile,
                    Properties.Resources.s_SoundFileNotExists,
                    Properties.Resources.s_SoundFileNotExistsDesc,
                    Balloon.TooltipIcon.Warning);
                return false;
            }
            return true;
        }

        public string SoundFileName
        {
            get { return textBoxFile.Text.Trim(); }
            set { textBoxFile.Text = value; }
        }

        public bool UseExternalPlayer
        {
            get { return checkBoxExternalPlayer.Checked; }
            set { checkBoxExternalPlayer.Checked = value; }
        }

        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = Properties.Resources.s_PCMFiles;
            // Opens the dialog on the path already typed.
            dlg.FileName = SoundFileName;
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                textBoxFile.Text = dlg.FileName;
            }
        }
    }
}
