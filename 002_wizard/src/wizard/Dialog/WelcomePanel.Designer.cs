namespace wizard.Dialog
{
    partial class WelcomePanel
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WelcomePanel));
            this.pictureWatermark = new System.Windows.Forms.PictureBox();
            this.labelWelcome = new System.Windows.Forms.Label();
            this.labelWelcomeDesc = new System.Windows.Forms.Label();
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
            this.pictureWatermark.TabIndex = 1;
            this.pictureWatermark.TabStop = false;
            // 
            // labelWelcome
            // 
            this.labelWelcome.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelWelcome.Location = new System.Drawing.Point(181, 12);
            this.labelWelcome.Name = "labelWelcome";
            this.labelWelcome.Size = new System.Drawing.Size(314, 64);
            this.labelWelcome.TabIndex = 2;
            this.labelWelcome.Text = "Welcome to the Friendly Scheduler Task Wizard";
            // 
            // labelWelcomeDesc
            // 
            this.labelWelcomeDesc.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelWelcomeDesc.Location = new System.Drawing.Point(181, 76);
            this.labelWelcomeDesc.Name = "labelWelcomeDesc";
            this.labelWelcomeDesc.Size = new System.Drawing.Size(314, 231);
            this.labelWelcomeDesc.TabIndex = 3;
            this.labelWelcomeDesc.Text = resources.GetString("labelWelcomeDesc.Text");
            // 
            // WelcomePanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.labelWelcomeDesc);
            this.Controls.Add(this.labelWelcome);
            this.Controls.Add(this.pictureWatermark);
            this.Name = "WelcomePanel";
            this.Size = new System.Drawing.Size(498, 315);
            ((System.ComponentModel.ISupportInitialize)(this.pictureWatermark)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox pictureWatermark;
        private System.Windows.Forms.Label labelWelcome;
        private System.Windows.Forms.Label labelWelcomeDesc;
    }
}
