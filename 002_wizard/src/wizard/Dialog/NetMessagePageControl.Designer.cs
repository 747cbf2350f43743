using System;
using System.Windows.Forms;
using System.Drawing;

namespace wizard.Dialog
{
    partial class NetMessagePageControl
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
            this.labelComputers = new System.Windows.Forms.Label();
            this.textBoxComputers = new System.Windows.Forms.TextBox();
            this.labelMessage = new System.Windows.Forms.Label();
            this.textBoxMessage = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // labelComputers
            // 
            this.labelComputers.AutoSize = true;
            this.labelComputers.Location = new System.Drawing.Point(15, 12);
            this.labelComputers.Name = "labelComputers";
            this.labelComputers.Size = new System.Drawing.Size(238, 13);
            this.labelComputers.TabIndex = 0;
            this.labelComputers.Text = "&Computers (separate the names with semicolons):";
            // 
            // textBoxComputers
            // 
            this.textBoxComputers.Location = new System.Drawing.Point(18, 28);
            this.textBoxComputers.Name = "textBoxComputers";
            this.textBoxComputers.Size = new System.Drawing.Size(465, 20);
            this.textBoxComputers.TabIndex = 1;
            // 
            // labelMessage
            // 
            this.labelMessage.AutoSize = true;
            this.labelMessage.Location = new System.Drawing.Point(15, 60);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Size = new System.Drawing.Size(73, 13);
            this.labelMessage.TabIndex = 2;
            this.labelMessage.Text = "&Message text:";
            // 
            // textBoxMessage
            // 
            this.textBoxMessage.AcceptsReturn = true;
            this.textBoxMessage.Location = new System.Drawing.Point(18, 76);
            this.textBoxMessage.Multiline = true;
            this.textBoxMessage.Name = "textBoxMessage";
            this.textBoxMessage.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxMessage.Size = new System.Drawing.Size(465, 162);
            this.textBoxMessage.TabIndex = 3;
            // 
            // NetMessagePageControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.textBoxMessage);
            this.Controls.Add(this.labelMessage);
            this.Controls.Add(this.textBoxComputers);
            this.Controls.Add(this.labelComputers);
            this.Name = "NetMessagePageControl";
            this.Size = new System.Drawing.Size(498, 255);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelComputers;
        private System.Windows.Forms.TextBox textBoxComputers;
        private System.Windows.Forms.Label labelMessage;
        private System.Windows.Forms.TextBox textBoxMessage;
    }
}
