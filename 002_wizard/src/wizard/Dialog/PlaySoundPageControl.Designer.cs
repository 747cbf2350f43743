namespace wizard.Dialog
{
    partial class PlaySoundPageControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelFile = new System.Windows.Forms.Label();
            this.textBoxFile = new System.Windows.Forms.TextBox();
            this.buttonBrowse = new System.Windows.Forms.Button();
            this.checkBoxExternalPlayer = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // labelFile
            // 
            this.labelFile.AutoSize = true;
            this.labelFile.Location = new System.Drawing.Point(31, 40);
            this.labelFile.Name = "labelFile";
            this.labelFile.Size = new System.Drawing.Size(78, 13);
            this.labelFile.TabIndex = 0;
            this.labelFile.Text = "&Sound file (wave):";
            // 
            // textBoxFile
            // 
            this.textBoxFile.Location = new System.Drawing.Point(34, 58);
            this.textBoxFile.Name = "textBoxFile";
            this.textBoxFile.Size = new System.Drawing.Size(348, 20);
            this.textBoxFile.TabIndex = 1;
            // 
            // buttonBrowse
            // 
            this.buttonBrowse.Location = new System.Drawing.Point(389, 56);
            this.buttonBrowse.Name = "buttonBrowse";
            this.buttonBrowse.Size = new System.Drawing.Size(75, 23);
            this.buttonBrowse.TabIndex = 2;
            this.buttonBrowse.Text = "&Browse...";
            this.buttonBrowse.UseVisualStyleBackColor = true;
            this.buttonBrowse.Click += new System.EventHandler(this.buttonBrowse_Click);
            // 
            // checkBoxExternalPlayer
            // 
            this.checkBoxExternalPlayer.AutoSize = true;
            this.checkBoxExternalPlayer.Location = new System.Drawing.Point(34, 96);
            this.checkBoxExternalPlayer.Name = "checkBoxExternalPlayer";
            this.checkBoxExternalPlayer.Size = new System.Drawing.Size(230, 17);
            this.checkBoxExternalPlayer.TabIndex = 3;
            this.checkBoxExternalPlayer.Text = "Play with an &external player (the media player)";
            this.checkBoxExternalPlayer.UseVisualStyleBackColor = true;
            // 
            // PlaySoundPageControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.checkBoxExternalPlayer);
            this.Controls.Add(this.buttonBrowse);
            this.Controls.Add(this.textBoxFile);
            this.Controls.Add(this.labelFile);
            this.Name = "PlaySoundPageControl";
            this.Size = new System.Drawing.Size(498, 255);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelFile;
        private System.Windows.Forms.TextBox textBoxFile;
        private System.Windows.Forms.Button buttonBrowse;
        private System.Windows.Forms.CheckBox checkBoxExternalPlayer;
    }
}
