namespace wizard.Dialog
{
    partial class ManualActivationDialog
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelInfo = new System.Windows.Forms.Label();
            this.linkActivation = new System.Windows.Forms.LinkLabel();
            this.labelRegNumber = new System.Windows.Forms.Label();
            this.textBoxRegNum = new System.Windows.Forms.TextBox();
            this.labelHwId = new System.Windows.Forms.Label();
            this.textBoxHwId = new System.Windows.Forms.TextBox();
            this.labelActCode = new System.Windows.Forms.Label();
            this.textBoxActCode = new System.Windows.Forms.TextBox();
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelInfo
            // 
            this.labelInfo.Location = new System.Drawing.Point(23, 18);
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.Size = new System.Drawing.Size(353, 52);
            this.labelInfo.TabIndex = 0;
            this.labelInfo.Text = "Open the activation page on a computer connected to the Internet, enter the registration number and the hardware identifier shown below, and type the activation code you receive.";
            // 
            // linkActivation
            // 
            this.linkActivation.AutoSize = true;
            this.linkActivation.Location = new System.Drawing.Point(23, 76);
            this.linkActivation.Name = "linkActivation";
            this.linkActivation.Size = new System.Drawing.Size(115, 13);
            this.linkActivation.TabIndex = 7;
            this.linkActivation.TabStop = true;
            this.linkActivation.Text = "Open the activation page";
            this.linkActivation.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkActivation_LinkClicked);
            // 
            // labelRegNumber
            // 
            this.labelRegNumber.AutoSize = true;
            this.labelRegNumber.Location = new System.Drawing.Point(23, 113);
            this.labelRegNumber.Name = "labelRegNumber";
            this.labelRegNumber.Size = new System.Drawing.Size(104, 13);
            this.labelRegNumber.TabIndex = 1;
            this.labelRegNumber.Text = "Registration &number:";
            // 
            // textBoxRegNum
            // 
            this.textBoxRegNum.Location = new System.Drawing.Point(149, 110);
            this.textBoxRegNum.Name = "textBoxRegNum";
            this.textBoxRegNum.Size = new System.Drawing.Size(227, 20);
            this.textBoxRegNum.TabIndex = 2;
            // 
            // labelHwId
            // 
            this.labelHwId.AutoSize = true;
            this.labelHwId.Location = new System.Drawing.Point(23, 146);
            this.labelHwId.Name = "labelHwId";
            this.labelHwId.Size = new System.Drawing.Size(99, 13);
            this.labelHwId.TabIndex = 3;
            this.labelHwId.Text = "Hardware &Identifier:";
            // 
            // textBoxHwId
            // 
            this.textBoxHwId.Location = new System.Drawing.Point(149, 143);
            this.textBoxHwId.Name = "textBoxHwId";
            this.textBoxHwId.ReadOnly = true;
            this.textBoxHwId.Size = new System.Drawing.Size(227, 20);
            this.textBoxHwId.TabIndex = 4;
            // 
            // labelActCode
            // 
            this.labelActCode.AutoSize = true;
            this.labelActCode.Location = new System.Drawing.Point(23, 179);
            this.labelActCode.Name = "labelActCode";
            this.labelActCode.Size = new System.Drawing.Size(86, 13);
            this.labelActCode.TabIndex = 5;
            this.labelActCode.Text = "Activation &code:";
            // 
            // textBoxActCode
            // 
            this.textBoxActCode.Location = new System.Drawing.Point(149, 176);
            this.textBoxActCode.Name = "textBoxActCode";
            this.textBoxActCode.Size = new System.Drawing.Size(227, 20);
            this.textBoxActCode.TabIndex = 6;
            // 
            // buttonOk
            // 
            this.buttonOk.Location = new System.Drawing.Point(236, 250);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 23);
            this.buttonOk.TabIndex = 8;
            this.buttonOk.Text = "&Activate";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(317, 250);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 9;
            this.buttonCancel.Text = "&Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // ManualActivationDialog
            // 
            this.AcceptButton = this.buttonOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(400, 283);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.textBoxActCode);
            this.Controls.Add(this.labelActCode);
            this.Controls.Add(this.textBoxHwId);
            this.Controls.Add(this.labelHwId);
            this.Controls.Add(this.textBoxRegNum);
            this.Controls.Add(this.labelRegNumber);
            this.Controls.Add(this.linkActivation);
            this.Controls.Add(this.labelInfo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ManualActivationDialog";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Manual Activation";
            this.Load += new System.EventHandler(this.ManualActivationDialog_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelInfo;
        private System.Windows.Forms.LinkLabel linkActivation;
        private System.Windows.Forms.Label labelRegNumber;
        private System.Windows.Forms.TextBox textBoxRegNum;
        private System.Windows.Forms.Label labelHwId;
        private System.Windows.Forms.TextBox textBoxHwId;
        private System.Windows.Forms.Label labelActCode;
        private System.Windows.Forms.TextBox textBoxActCode;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Button buttonCancel;
    }
}
