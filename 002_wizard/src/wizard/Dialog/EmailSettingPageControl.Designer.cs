using System;
using System.Windows.Forms;
using System.Drawing;

namespace wizard.Dialog
{
    partial class EmailSettingPageControl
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
            this.radioButtonSMTP = new System.Windows.Forms.RadioButton();
            this.labelServer = new System.Windows.Forms.Label();
            this.textBoxServer = new System.Windows.Forms.TextBox();
            this.labelPort = new System.Windows.Forms.Label();
            this.textBoxPort = new System.Windows.Forms.TextBox();
            this.labelSender = new System.Windows.Forms.Label();
            this.textBoxSender = new System.Windows.Forms.TextBox();
            this.checkBoxAuthorization = new System.Windows.Forms.CheckBox();
            this.labelUser = new System.Windows.Forms.Label();
            this.textBoxUser = new System.Windows.Forms.TextBox();
            this.labelPassword = new System.Windows.Forms.Label();
            this.textBoxPassword = new System.Windows.Forms.TextBox();
            this.radioButtonMAPI = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // radioButtonSMTP
            // 
            this.radioButtonSMTP.AutoSize = true;
            this.radioButtonSMTP.Location = new System.Drawing.Point(18, 12);
            this.radioButtonSMTP.Name = "radioButtonSMTP";
            this.radioButtonSMTP.Size = new System.Drawing.Size(154, 17);
            this.radioButtonSMTP.TabIndex = 0;
            this.radioButtonSMTP.TabStop = true;
            this.radioButtonSMTP.Text = "Send through an &SMTP server";
            this.radioButtonSMTP.UseVisualStyleBackColor = true;
            this.radioButtonSMTP.CheckedChanged += new System.EventHandler(this.option_CheckedChanged);
            // 
            // labelServer
            // 
            this.labelServer.AutoSize = true;
            this.labelServer.Location = new System.Drawing.Point(35, 40);
            this.labelServer.Name = "labelServer";
            this.labelServer.Size = new System.Drawing.Size(41, 13);
            this.labelServer.TabIndex = 1;
            this.labelServer.Text = "Se&rver:";
            // 
            // textBoxServer
            // 
            this.textBoxServer.Location = new System.Drawing.Point(140, 37);
            this.textBoxServer.Name = "textBoxServer";
            this.textBoxServer.Size = new System.Drawing.Size(220, 20);
            this.textBoxServer.TabIndex = 2;
            // 
            // labelPort
            // 
            this.labelPort.AutoSize = true;
            this.labelPort.Location = new System.Drawing.Point(375, 40);
            this.labelPort.Name = "labelPort";
            this.labelPort.Size = new System.Drawing.Size(29, 13);
            this.labelPort.TabIndex = 3;
            this.labelPort.Text = "P&ort:";
            // 
            // textBoxPort
            // 
            this.textBoxPort.Location = new System.Drawing.Point(413, 37);
            this.textBoxPort.Name = "textBoxPort";
            this.textBoxPort.Size = new System.Drawing.Size(70, 20);
            this.textBoxPort.TabIndex = 4;
            // 
            // labelSender
            // 
            this.labelSender.AutoSize = true;
            this.labelSender.Location = new System.Drawing.Point(35, 69);
            this.labelSender.Name = "labelSender";
            this.labelSender.Size = new System.Drawing.Size(79, 13);
            this.labelSender.TabIndex = 5;
            this.labelSender.Text = "Sender a&ddress:";
            // 
            // textBoxSender
            // 
            this.textBoxSender.Location = new System.Drawing.Point(140, 66);
            this.textBoxSender.Name = "textBoxSender";
            this.textBoxSender.Size = new System.Drawing.Size(343, 20);
            this.textBoxSender.TabIndex = 6;
            // 
            // checkBoxAuthorization
            // 
            this.checkBoxAuthorization.AutoSize = true;
            this.checkBoxAuthorization.Location = new System.Drawing.Point(38, 96);
            this.checkBoxAuthorization.Name = "checkBoxAuthorization";
            this.checkBoxAuthorization.Size = new System.Drawing.Size(172, 17);
            this.checkBoxAuthorization.TabIndex = 7;
            this.checkBoxAuthorization.Text = "The server requires &authorization";
            this.checkBoxAuthorization.UseVisualStyleBackColor = true;
            this.checkBoxAuthorization.CheckedChanged += new System.EventHandler(this.option_CheckedChanged);
            // 
            // labelUser
            // 
            this.labelUser.AutoSize = true;
            this.labelUser.Location = new System.Drawing.Point(55, 124);
            this.labelUser.Name = "labelUser";
            this.labelUser.Size = new System.Drawing.Size(61, 13);
            this.labelUser.TabIndex = 8;
            this.labelUser.Text = "&User name:";
            // 
            // textBoxUser
            // 
            this.textBoxUser.Location = new System.Drawing.Point(140, 121);
            this.textBoxUser.Name = "textBoxUser";
            this.textBoxUser.Size = new System.Drawing.Size(220, 20);
            this.textBoxUser.TabIndex = 9;
            // 
            // labelPassword
            // 
            this.labelPassword.AutoSize = true;
            this.labelPassword.Location = new System.Drawing.Point(55, 153);
            this.labelPassword.Name = "labelPassword";
            this.labelPassword.Size = new System.Drawing.Size(56, 13);
            this.labelPassword.TabIndex = 10;
            this.labelPassword.Text = "&Password:";
            // 
            // textBoxPassword
            // 
            this.textBoxPassword.Location = new System.Drawing.Point(140, 150);
            this.textBoxPassword.Name = "textBoxPassword";
            this.textBoxPassword.Size = new System.Drawing.Size(220, 20);
            this.textBoxPassword.TabIndex = 11;
            this.textBoxPassword.UseSystemPasswordChar = true;
            // 
            // radioButtonMAPI
            // 
            this.radioButtonMAPI.AutoSize = true;
            this.radioButtonMAPI.Location = new System.Drawing.Point(18, 186);
            this.radioButtonMAPI.Name = "radioButtonMAPI";
            this.radioButtonMAPI.Size = new System.Drawing.Size(199, 17);
            this.radioButtonMAPI.TabIndex = 12;
            this.radioButtonMAPI.Text = "Send through the &MAPI mail client";
            this.radioButtonMAPI.UseVisualStyleBackColor = true;
            this.radioButtonMAPI.CheckedChanged += new System.EventHandler(this.option_CheckedChanged);
            // 
            // EmailSettingPageControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.radioButtonMAPI);
            this.Controls.Add(this.textBoxPassword);
            this.Controls.Add(this.labelPassword);
            this.Controls.Add(this.textBoxUser);
            this.Controls.Add(this.labelUser);
            this.Controls.Add(this.checkBoxAuthorization);
            this.Controls.Add(this.textBoxSender);
            this.Controls.Add(this.labelSender);
            this.Controls.Add(this.textBoxPort);
            this.Controls.Add(this.labelPort);
            this.Controls.Add(this.textBoxServer);
            this.Controls.Add(this.labelServer);
            this.Controls.Add(this.radioButtonSMTP);
            this.Name = "EmailSettingPageControl";
            this.Size = new System.Drawing.Size(498, 255);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.RadioButton radioButtonSMTP;
        private System.Windows.Forms.Label labelServer;
        private System.Windows.Forms.TextBox textBoxServer;
        private System.Windows.Forms.Label labelPort;
        private System.Windows.Forms.TextBox textBoxPort;
        private System.Windows.Forms.Label labelSender;
        private System.Windows.Forms.TextBox textBoxSender;
        private System.Windows.Forms.CheckBox checkBoxAuthorization;
        private System.Windows.Forms.Label labelUser;
        private System.Windows.Forms.TextBox textBoxUser;
        private System.Windows.Forms.Label labelPassword;
        private System.Windows.Forms.TextBox textBoxPassword;
        private System.Windows.Forms.RadioButton radioButtonMAPI;
    }
}
