namespace wizard.Dialog
{
    partial class FinishPanel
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
            this.pictureWatermark = new System.Windows.Forms.PictureBox();
            this.labelFinish = new System.Windows.Forms.Label();
            this.labelName = new System.Windows.Forms.Label();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.labelDescription = new System.Windows.Forms.Label();
            this.textBoxDescription = new System.Windows.Forms.TextBox();
            this.checkBoxRunConsole = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureWatermark)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureWatermark
            // 
            this.pictureWatermark.Image = global::wizard.Properties.Resources.watermark_big;
            this.pictureWatermark.Location = new System.Drawing.Point(0, 0);
            this.pictureWatermark.Name = "pictureWatermark";
            this.pictureWatermark.Size = new System.Drawing.Size(165, 315);
            this.pictureWatermark.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureWatermark.TabIndex = 0;
            this.pictureWatermark.TabStop = false;
            // 
            // labelFinish
            // 
            this.labelFinish.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelFinish.Location = new System.Drawing.Point(181, 12);
            this.labelFinish.Name = "labelFinish";
            this.labelFinish.Size = new System.Drawing.Size(314, 48);
            this.labelFinish.TabIndex = 1;
            this.labelFinish.Text = "Completing the Friendly Scheduler Task Wizard";
            // 
            // labelName
            // 
            this.labelName.AutoSize = true;
            this.labelName.Location = new System.Drawing.Point(181, 72);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(62, 13);
            this.labelName.TabIndex = 2;
            this.labelName.Text = "Task &name:";
            // 
            // textBoxName
            // 
            this.textBoxName.Location = new System.Drawing.Point(184, 90);
            this.textBoxName.MaxLength = 200;
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.Size = new System.Drawing.Size(296, 20);
            this.textBoxName.TabIndex = 3;
            // 
            // labelDescription
            // 
            this.labelDescription.AutoSize = true;
            this.labelDescription.Location = new System.Drawing.Point(181, 124);
            this.labelDescription.Name = "labelDescription";
            this.labelDescription.Size = new System.Drawing.Size(63, 13);
            this.labelDescription.TabIndex = 4;
            this.labelDescription.Text = "&Description:";
            // 
            // textBoxDescription
            // 
            this.textBoxDescription.Location = new System.Drawing.Point(184, 142);
            this.textBoxDescription.Multiline = true;
            this.textBoxDescription.Name = "textBoxDescription";
            this.textBoxDescription.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxDescription.Size = new System.Drawing.Size(296, 110);
            this.textBoxDescription.TabIndex = 5;
            // 
            // checkBoxRunConsole
            // 
            this.checkBoxRunConsole.AutoSize = true;
            this.checkBoxRunConsole.Location = new System.Drawing.Point(184, 268);
            this.checkBoxRunConsole.Name = "checkBoxRunConsole";
            this.checkBoxRunConsole.Size = new System.Drawing.Size(227, 17);
            this.checkBoxRunConsole.TabIndex = 6;
            this.checkBoxRunConsole.Text = "&Open the Scheduler Console when I click Finish";
            this.checkBoxRunConsole.UseVisualStyleBackColor = true;
            // 
            // FinishPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.checkBoxRunConsole);
            this.Controls.Add(this.textBoxDescription);
            this.Controls.Add(this.labelDescription);
            this.Controls.Add(this.textBoxName);
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.labelFinish);
            this.Controls.Add(this.pictureWatermark);
            this.Name = "FinishPanel";
            this.Size = new System.Drawing.Size(498, 315);
            ((System.ComponentModel.ISupportInitialize)(this.pictureWatermark)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox pictureWatermark;
        private System.Windows.Forms.Label labelFinish;
        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.TextBox textBoxName;
        private System.Windows.Forms.Label labelDescription;
        private System.Windows.Forms.TextBox textBoxDescription;
        private System.Windows.Forms.CheckBox checkBoxRunConsole;
    }
}
