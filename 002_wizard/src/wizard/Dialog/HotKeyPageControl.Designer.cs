namespace wizard.Dialog
{
    partial class HotKeyPageControl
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
            this.labelHotKey = new System.Windows.Forms.Label();
            this.textBoxHotKey = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // labelHotKey
            // 
            this.labelHotKey.AutoSize = true;
            this.labelHotKey.Location = new System.Drawing.Point(17, 24);
            this.labelHotKey.Name = "labelHotKey";
            this.labelHotKey.Size = new System.Drawing.Size(47, 13);
            this.labelHotKey.TabIndex = 1;
            this.labelHotKey.Text = "&Hot-key:";
            // 
            // textBoxHotKey
            // 
            this.textBoxHotKey.BackColor = System.Drawing.SystemColors.Window;
            this.textBoxHotKey.Location = new System.Drawing.Point(80, 20);
            this.textBoxHotKey.Name = "textBoxHotKey";
            this.textBoxHotKey.ShortcutsEnabled = false;
            this.textBoxHotKey.Size = new System.Drawing.Size(235, 20);
            this.textBoxHotKey.TabIndex = 2;
            this.textBoxHotKey.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxHotKey_KeyDown);
            // 
            // HotKeyPageControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.textBoxHotKey);
            this.Controls.Add(this.labelHotKey);
            this.Name = "HotKeyPageControl";
            this.Size = new System.Drawing.Size(498, 255);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelHotKey;
        private System.Windows.Forms.TextBox textBoxHotKey;
    }
}
