namespace wizard.Dialog
{
    partial class OncePageControl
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
            this.labelStart = new System.Windows.Forms.Label();
            this.datePickerBegin = new System.Windows.Forms.DateTimePicker();
            this.timePickerBegin = new System.Windows.Forms.DateTimePicker();
            this.SuspendLayout();
            // 
            // labelStart
            // 
            this.labelStart.AutoSize = true;
            this.labelStart.Location = new System.Drawing.Point(17, 24);
            this.labelStart.Name = "labelStart";
            this.labelStart.Size = new System.Drawing.Size(35, 13);
            this.labelStart.TabIndex = 1;
            this.labelStart.Text = "&Start:";
            // 
            // datePickerBegin
            // 
            this.datePickerBegin.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.datePickerBegin.Location = new System.Drawing.Point(69, 20);
            this.datePickerBegin.Name = "datePickerBegin";
            this.datePickerBegin.Size = new System.Drawing.Size(130, 21);
            this.datePickerBegin.TabIndex = 2;
            // 
            // timePickerBegin
            // 
            this.timePickerBegin.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.timePickerBegin.Location = new System.Drawing.Point(205, 20);
            this.timePickerBegin.Name = "timePickerBegin";
            this.timePickerBegin.ShowUpDown = true;
            this.timePickerBegin.Size = new System.Drawing.Size(110, 21);
            this.timePickerBegin.TabIndex = 3;
            // 
            // OncePageControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.timePickerBegin);
            this.Controls.Add(this.datePickerBegin);
            this.Controls.Add(this.labelStart);
            this.Name = "OncePageControl";
            this.Size = new System.Drawing.Size(498, 255);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelStart;
        private System.Windows.Forms.DateTimePicker datePickerBegin;
        private System.Windows.Forms.DateTimePicker timePickerBegin;
    }
}
