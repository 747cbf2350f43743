namespace wizard.Dialog
{
    partial class SynchronizeAdvancedForm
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
            this.labelBackups = new System.Windows.Forms.Label();
            this.numericUpDownBackups = new System.Windows.Forms.NumericUpDown();
            this.labelIgnore = new System.Windows.Forms.Label();
            this.textBoxIgnore = new System.Windows.Forms.TextBox();
            this.groupBoxSubfolders = new System.Windows.Forms.GroupBox();
            this.radioButtonAll = new System.Windows.Forms.RadioButton();
            this.radioButtonSelected = new System.Windows.Forms.RadioButton();
            this.textBoxSubfolders = new System.Windows.Forms.TextBox();
            this.buttonBrowse = new System.Windows.Forms.Button();
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBackups)).BeginInit();
            this.groupBoxSubfolders.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelBackups
            // 
            this.labelBackups.AutoSize = true;
            this.labelBackups.Location = new System.Drawing.Point(12, 17);
            this.labelBackups.Name = "labelBackups";
            this.labelBackups.Size = new System.Drawing.Size(183, 13);
            this.labelBackups.TabIndex = 0;
            this.labelBackups.Text = "&Backup copies of a replaced file:";
            // 
            // numericUpDownBackups
            // 
            this.numericUpDownBackups.Location = new System.Drawing.Point(220, 15);
            this.numericUpDownBackups.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.numericUpDownBackups.Name = "numericUpDownBackups";
            this.numericUpDownBackups.Size = new System.Drawing.Size(60, 20);
            this.numericUpDownBackups.TabIndex = 1;
            // 
            // labelIgnore
            // 
            this.labelIgnore.AutoSize = true;
            this.labelIgnore.Location = new System.Drawing.Point(12, 47);
            this.labelIgnore.Name = "labelIgnore";
            this.labelIgnore.Size = new System.Drawing.Size(196, 13);
            this.labelIgnore.TabIndex = 2;
            this.labelIgnore.Text = "&Ignore files matching (e.g. *.tmp;*.bak):";
            // 
            // textBoxIgnore
            // 
            this.textBoxIgnore.Location = new System.Drawing.Point(220, 44);
            this.textBoxIgnore.Name = "textBoxIgnore";
            this.textBoxIgnore.Size = new System.Drawing.Size(192, 20);
            this.textBoxIgnore.TabIndex = 3;
            // 
            // groupBoxSubfolders
            // 
            this.groupBoxSubfolders.Controls.Add(this.radioButtonAll);
            this.groupBoxSubfolders.Controls.Add(this.radioButtonSelected);
            this.groupBoxSubfolders.Controls.Add(this.textBoxSubfolders);
            this.groupBoxSubfolders.Controls.Add(this.buttonBrowse);
            this.groupBoxSubfolders.Location = new System.Drawing.Point(12, 76);
            this.groupBoxSubfolders.Name = "groupBoxSubfolders";
            this.groupBoxSubfolders.Size = new System.Drawing.Size(400, 105);
            this.groupBoxSubfolders.TabIndex = 4;
            this.groupBoxSubfolders.TabStop = false;
            this.groupBoxSubfolders.Text = "Subfolders";
            // 
            // radioButtonAll
            // 
            this.radioButtonAll.AutoSize = true;
            this.radioButtonAll.Location = new System.Drawing.Point(12, 20);
            this.radioButtonAll.Name = "radioButtonAll";
            this.radioButtonAll.Size = new System.Drawing.Size(135, 17);
            this.radioButtonAll.TabIndex = 0;
            this.radioButtonAll.TabStop = true;
            this.radioButtonAll.Text = "Include &all subfolders";
            this.radioButtonAll.UseVisualStyleBackColor = true;
            // 
            // radioButtonSelected
            // 
            this.radioButtonSelected.AutoSize = true;
            this.radioButtonSelected.Location = new System.Drawing.Point(12, 43);
            this.radioButtonSelected.Name = "radioButtonSelected";
            this.radioButtonSelected.Size = new System.Drawing.Size(300, 17);
            this.radioButtonSelected.TabIndex = 1;
            this.radioButtonSelected.TabStop = true;
            this.radioButtonSelected.Text = "&Only these subfolders (relative paths, separated by ;):";
            this.radioButtonSelected.UseVisualStyleBackColor = true;
            this.radioButtonSelected.CheckedChanged += new System.EventHandler(this.radioButtonSelected_CheckedChanged);
            // 
            // textBoxSubfolders
            // 
            this.textBoxSubfolders.Location = new System.Drawing.Point(30, 68);
            this.textBoxSubfolders.Name = "textBoxSubfolders";
            this.textBoxSubfolders.Size = new System.Drawing.Size(270, 20);
            this.textBoxSubfolders.TabIndex = 2;
            // 
            // buttonBrowse
            // 
            this.buttonBrowse.Location = new System.Drawing.Point(310, 66);
            this.buttonBrowse.Name = "buttonBrowse";
            this.buttonBrowse.Size = new System.Drawing.Size(75, 23);
            this.buttonBrowse.TabIndex = 3;
            this.buttonBrowse.Text = "B&rowse...";
            this.buttonBrowse.UseVisualStyleBackColor = true;
            this.buttonBrowse.Click += new System.EventHandler(this.buttonBrowse_Click);
            // 
            // buttonOk
            // 
            this.buttonOk.Location = new System.Drawing.Point(256, 195);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 23);
            this.buttonOk.TabIndex = 5;
            this.buttonOk.Text = "OK";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(337, 195);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 6;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // SynchronizeAdvancedForm
            // 
            this.AcceptButton = this.buttonOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(424, 230);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.groupBoxSubfolders);
            this.Controls.Add(this.textBoxIgnore);
            this.Controls.Add(this.labelIgnore);
            this.Controls.Add(this.numericUpDownBackups);
            this.Controls.Add(this.labelBackups);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SynchronizeAdvancedForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Advanced synchronization settings";
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBackups)).EndInit();
            this.groupBoxSubfolders.ResumeLayout(false);
            this.groupBoxSubfolders.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelBackups;
        private System.Windows.Forms.NumericUpDown numericUpDownBackups;
        private System.Windows.Forms.Label labelIgnore;
        private System.Windows.Forms.TextBox textBoxIgnore;
        private System.Windows.Forms.GroupBox groupBoxSubfolders;
        private System.Windows.Forms.RadioButton radioButtonAll;
        private System.Windows.Forms.RadioButton radioButtonSelected;
        private System.Windows.Forms.TextBox textBoxSubfolders;
        private System.Windows.Forms.Button buttonBrowse;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Button buttonCancel;
    }
}
