namespace wizard.Dialog
{
    partial class SynchronizePageControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SynchronizePageControl));
            this.buttonBrowseFirst = new System.Windows.Forms.Button();
            this.textBoxFirstFolder = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.buttonAddMacroFirst = new System.Windows.Forms.Button();
            this.buttonAddMacroSecond = new System.Windows.Forms.Button();
            this.buttonBrowseSecond = new System.Windows.Forms.Button();
            this.textBoxSecondFolder = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.radioButtonBoth = new System.Windows.Forms.RadioButton();
            this.radioButtonFirst = new System.Windows.Forms.RadioButton();
            this.radioButtonSecond = new System.Windows.Forms.RadioButton();
            this.button1 = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.pictureBoxBoth = new System.Windows.Forms.PictureBox();
            this.pictureBoxLeft = new System.Windows.Forms.PictureBox();
            this.pictureBoxRight = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxBoth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRight)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonBrowseFirst
            // 
            this.buttonBrowseFirst.Location = new System.Drawing.Point(311, 137);
            this.buttonBrowseFirst.Name = "buttonBrowseFirst";
            this.buttonBrowseFirst.Size = new System.Drawing.Size(75, 23);
            this.buttonBrowseFirst.TabIndex = 5;
            this.buttonBrowseFirst.Text = "B&rowse...";
            this.buttonBrowseFirst.UseVisualStyleBackColor = true;
            this.buttonBrowseFirst.Click += new System.EventHandler(this.buttonBrowseFirst_Click);
            // 
            // textBoxFirstFolder
            // 
            this.textBoxFirstFolder.Location = new System.Drawing.Point(17, 139);
            this.textBoxFirstFolder.Name = "textBoxFirstFolder";
            this.textBoxFirstFolder.Size = new System.Drawing.Size(288, 20);
            this.textBoxFirstFolder.TabIndex = 4;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(14, 123);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(70, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "1. First folder:";
            // 
            // buttonAddMacroFirst
            // 
            this.buttonAddMacroFirst.Location = new System.Drawing.Point(392, 137);
            this.buttonAddMacroFirst.Name = "buttonAddMacroFirst";
            this.buttonAddMacroFirst.Size = new System.Drawing.Size(90, 23);
            this.buttonAddMacroFirst.TabIndex = 6;
            this.buttonAddMacroFirst.Text = "Insert &macro...";
            this.buttonAddMacroFirst.UseVisualStyleBackColor = true;
            this.buttonAddMacroFirst.Click += new System.EventHandler(this.buttonAddMacroFirst_Click);
            // 
            // buttonAddMacroSecond
            // 
            this.buttonAddMacroSecond.Location = new System.Drawing.Point(392, 185);
            this.buttonAddMacroSecond.Name = "buttonAddMacroSecond";
            this.buttonAddMacroSecond.Size = new System.Drawing.Size(90, 23);
            this.buttonAddMacroSecond.TabIndex = 9;
            this.buttonAddMacroSecond.Text = "Insert &macro...";
            this.buttonAddMacroSecond.UseVisualStyleBackColor = true;
            this.buttonAddMacroSecond.Click += new System.EventHandler(this.buttonAddMacroSecond_Click);
            // 
            // buttonBrowseSecond
            // 
            this.buttonBrowseSecond.Location = new System.Drawing.Point(311, 185);
            this.buttonBrowseSecond.Name = "buttonBrowseSecond";
            this.buttonBrowseSecond.Size = new System.Drawing.Size(75, 23);
            this.buttonBrowseSecond.TabIndex = 8;
            this.buttonBrowseSecond.Text = "B&rowse...";
            this.buttonBrowseSecond.UseVisualStyleBackColor = true;
            this.buttonBrowseSecond.Click += new System.EventHandler(this.buttonBrowseSecond_Click);
            // 
            // textBoxSecondFolder
            // 
            this.textBoxSecondFolder.Location = new System.Drawing.Point(17, 187);
            this.textBoxSecondFolder.Name = "textBoxSecondFolder";
            this.textBoxSecondFolder.Size = new System.Drawing.Size(288, 20);
            this.textBoxSecondFolder.TabIndex = 7;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(14, 171);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(88, 13);
            this.label1.TabIndex = 10;
            this.label1.Text = "2. Second folder:";
            // 
            // radioButtonBoth
            // 
            this.radioButtonBoth.AutoSize = true;
            this.radioButtonBoth.Checked = true;
            this.radioButtonBoth.Location = new System.Drawing.Point(75, 38);
            this.radioButtonBoth.Name = "radioButtonBoth";
            this.radioButtonBoth.Size = new System.Drawing.Size(134, 17);
            this.radioButtonBoth.TabIndex = 1;
            this.radioButtonBoth.TabStop = true;
            this.radioButtonBoth.Text = "Synchronize both sides";
            this.radioButtonBoth.UseVisualStyleBackColor = true;
            // 
            // radioButtonFirst
            // 
            this.radioButtonFirst.AutoSize = true;
            this.radioButtonFirst.Location = new System.Drawing.Point(75, 66);
            this.radioButtonFirst.Name = "radioButtonFirst";
            this.radioButtonFirst.Size = new System.Drawing.Size(108, 17);
            this.radioButtonFirst.TabIndex = 2;
            this.radioButtonFirst.TabStop = true;
            this.radioButtonFirst.Text = "Update first folder";
            this.radioButtonFirst.UseVisualStyleBackColor = true;
            // 
            // radioButtonSecond
            // 
            this.radioButtonSecond.AutoSize = true;
            this.radioButtonSecond.Location = new System.Drawing.Point(75, 93);
            this.radioButtonSecond.Name = "radioButtonSecond";
            this.radioButtonSecond.Size = new System.Drawing.Size(127, 17);
            this.radioButtonSecond.TabIndex = 3;
            this.radioButtonSecond.TabStop = true;
            this.radioButtonSecond.Text = "Update second folder";
            this.radioButtonSecond.UseVisualStyleBackColor = true;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(17, 222);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(145, 23);
            this.button1.TabIndex = 10;
            this.button1.Text = "Advanced settings...";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(14, 11);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(108, 13);
            this.label3.TabIndex = 18;
            this.label3.Text = "Synchronization type:";
            // 
            // pictureBoxBoth
            // 
            this.pictureBoxBoth.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxBoth.Image")));
            this.pictureBoxBoth.Location = new System.Drawing.Point(17, 32);
            this.pictureBoxBoth.Name = "pictureBoxBoth";
            this.pictureBoxBoth.Size = new System.Drawing.Size(49, 27);
            this.pictureBoxBoth.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBoxBoth.TabIndex = 19;
            this.pictureBoxBoth.TabStop = false;
            this.pictureBoxBoth.Click += new System.EventHandler(this.pictureBoxBoth_Click);
            // 
            // pictureBoxLeft
            // 
            this.pictureBoxLeft.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxLeft.Image")));
            this.pictureBoxLeft.Location = new System.Drawing.Point(17, 60);
            this.pictureBoxLeft.Name = "pictureBoxLeft";
            this.pictureBoxLeft.Size = new System.Drawing.Size(49, 27);
            this.pictureBoxLeft.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBoxLeft.TabIndex = 20;
            this.pictureBoxLeft.TabStop = false;
            this.pictureBoxLeft.Click += new System.EventHandler(this.pictureBoxLeft_Click);
            // 
            // pictureBoxRight
            // 
            this.pictureBoxRight.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxRight.Image")));
            this.pictureBoxRight.Location = new System.Drawing.Point(17, 88);
            this.pictureBoxRight.Name = "pictureBoxRight";
            this.pictureBoxRight.Size = new System.Drawing.Size(49, 27);
            this.pictureBoxRight.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBoxRight.TabIndex = 21;
            this.pictureBoxRight.TabStop = false;
            this.pictureBoxRight.Click += new System.EventHandler(this.pictureBoxRight_Click);
            // 
            // SynchronizePageControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pictureBoxRight);
            this.Controls.Add(this.pictureBoxLeft);
            this.Controls.Add(this.pictureBoxBoth);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.radioButtonSecond);
            this.Controls.Add(this.radioButtonFirst);
            this.Controls.Add(this.radioButtonBoth);
            this.Controls.Add(this.buttonAddMacroSecond);
            this.Controls.Add(this.buttonBrowseSecond);
            this.Controls.Add(this.textBoxSecondFolder);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonAddMacroFirst);
            this.Controls.Add(this.buttonBrowseFirst);
            this.Controls.Add(this.textBoxFirstFolder);
            this.Controls.Add(this.label2);
            this.Name = "SynchronizePageControl";
            this.Size = new System.Drawing.Size(498, 255);
            this.Load += new System.EventHandler(this.SynchronizePageControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxBoth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRight)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button buttonBrowseFirst;
        private System.Windows.Forms.TextBox textBoxFirstFolder;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button buttonAddMacroFirst;
        private System.Windows.Forms.Button buttonAddMacroSecond;
        private System.Windows.Forms.Button buttonBrowseSecond;
        private System.Windows.Forms.TextBox textBoxSecondFolder;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton radioButtonBoth;
        private System.Windows.Forms.RadioButton radioButtonFirst;
        private System.Windows.Forms.RadioButton radioButtonSecond;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.PictureBox pictureBoxBoth;
        private System.Windows.Forms.PictureBox pictureBoxLeft;
        private System.Windows.Forms.PictureBox pictureBoxRight;
    }
}
