#region using directives

using System;
using System.Windows.Forms;

#endregion

namespace wizard.Dialog
{
	/// <summary>
    /// CyclicPageControl class extends a EndTimePageControlBase
    /// Interacts with user to specify a "cyclic" schedule options, like
    /// run a periodically at specified time, or run periodically and absolutely
    /// in period of time.
	/// </summary>
	partial class CyclicPageControl
	{
		/// <summary>
		/// Disposes resources used by this control.
		/// </summary>
		/// <param name="disposing"><b>true</b> to release both managed and unmanaged resources; <b>false</b> to release only unmanaged resources.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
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
            this.timePickerBegin = new System.Windows.Forms.DateTimePicker();
            this.datePickerBegin = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.checkBoxBetween = new System.Windows.Forms.CheckBox();
            this.labelFrom = new System.Windows.Forms.Label();
            this.dateTimeBetweenFrom = new System.Windows.Forms.DateTimePicker();
            this.labelTo = new System.Windows.Forms.Label();
            this.dateTimeBetweenTo = new System.Windows.Forms.DateTimePicker();
            this.timePickedEvery = new System.Windows.Forms.DateTimePicker();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // timePickerBegin
            // 
            this.timePickerBegin.AllowDrop = true;
            this.timePickerBegin.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.timePickerBegin.Location = new System.Drawing.Point(205, 20);
            this.timePickerBegin.Name = "timePickerBegin";
            this.timePickerBegin.ShowUpDown = true;
            this.timePickerBegin.Size = new System.Drawing.Size(110, 20);
            this.timePickerBegin.TabIndex = 3;
            // 
            // datePickerBegin
            // 
            this.datePickerBegin.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.datePickerBegin.Location = new System.Drawing.Point(69, 20);
            this.datePickerBegin.Name = "datePickerBegin";
            this.datePickerBegin.Size = new System.Drawing.Size(130, 20);
            this.datePickerBegin.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(17, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(32, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "&Start:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(34, 81);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(59, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "Run eve&ry:";
            // 
            // checkBoxBetween
            // 
            this.checkBoxBetween.AutoSize = true;
            this.checkBoxBetween.Location = new System.Drawing.Point(17, 61);
            this.checkBoxBetween.Name = "checkBoxBetween";
            this.checkBoxBetween.Size = new System.Drawing.Size(181, 17);
            this.checkBoxBetween.TabIndex = 8;
            this.checkBoxBetween.Text = "&Start during specified &daily period";
            this.checkBoxBetween.UseVisualStyleBackColor = true;
            this.checkBoxBetween.CheckedChanged += new System.EventHandler(this.checkBoxBetween_CheckedChanged);
            // 
            // labelFrom
            // 
            this.labelFrom.AutoSize = true;
            this.labelFrom.Location = new System.Drawing.Point(36, 92);
            this.labelFrom.Name = "labelFrom";
            this.labelFrom.Size = new System.Drawing.Size(33, 13);
            this.labelFrom.TabIndex = 9;
            this.labelFrom.Text = "From:";
            this.labelFrom.Visible = false;
            // 
            // dateTimeBetweenFrom
            // 
            this.dateTimeBetweenFrom.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimeBetweenFrom.Location = new System.Drawing.Point(85, 88);
            this.dateTimeBetweenFrom.Name = "dateTimeBetweenFrom";
            this.dateTimeBetweenFrom.ShowUpDown = true;
            this.dateTimeBetweenFrom.Size = new System.Drawing.Size(90, 20);
            this.dateTimeBetweenFrom.TabIndex = 10;
            this.dateTimeBetweenFrom.Visible = false;
            // 
            // labelTo
            // 
            this.labelTo.AutoSize = true;
            this.labelTo.Location = new System.Drawing.Point(200, 92);
            this.labelTo.Name = "labelTo";
            this.labelTo.Size = new System.Drawing.Size(23, 13);
            this.labelTo.TabIndex = 11;
            this.labelTo.Text = "To:";
            this.labelTo.Visible = false;
            // 
            // dateTimeBetweenTo
            // 
            this.dateTimeBetweenTo.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimeBetweenTo.Location = new System.Drawing.Point(238, 88);
            this.dateTimeBetweenTo.Name = "dateTimeBetweenTo";
            this.dateTimeBetweenTo.ShowUpDown = true;
            this.dateTimeBetweenTo.Size = new System.Drawing.Size(90, 20);
            this.dateTimeBetweenTo.TabIndex = 12;
            this.dateTimeBetweenTo.Visible = false;
            // 
            // timePickedEvery
            // 
            this.timePickedEvery.AllowDrop = true;
            this.timePickedEvery.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.timePickedEvery.Location = new System.Drawing.Point(105, 24);
            this.timePickedEvery.Name = "timePickedEvery";
            this.timePickedEvery.ShowUpDown = true;
            this.timePickedEvery.Size = new System.Drawing.Size(90, 20);
            this.timePickedEvery.TabIndex = 6;
            this.timePickedEvery.Value = new System.DateTime(2007, 4, 18, 0, 5, 0, 0);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.timePickedEvery);
            this.groupBox1.Controls.Add(this.checkBoxBetween);
            this.groupBox1.Controls.Add(this.dateTimeBetweenTo);
            this.groupBox1.Controls.Add(this.labelFrom);
            this.groupBox1.Controls.Add(this.labelTo);
            this.groupBox1.Controls.Add(this.dateTimeBetweenFrom);
            this.groupBox1.Location = new System.Drawing.Point(20, 53);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(463, 126);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Cyclic pe&riod";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(203, 28);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(84, 13);
            this.label3.TabIndex = 7;
            this.label3.Text = "(hours : minutes)";
            // 
            // CyclicPageControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.timePickerBegin);
            this.Controls.Add(this.datePickerBegin);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.groupBox1);
            this.Name = "CyclicPageControl";
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.datePickerBegin, 0);
            this.Controls.SetChildIndex(this.timePickerBegin, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.DateTimePicker timePickerBegin;
		private System.Windows.Forms.DateTimePicker datePickerBegin;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.CheckBox checkBoxBetween;
		private System.Windows.Forms.Label labelFrom;
		private System.Windows.Forms.DateTimePicker dateTimeBetweenFrom;
		private System.Windows.Forms.Label labelTo;
		private System.Windows.Forms.DateTimePicker dateTimeBetweenTo;
		private System.Windows.Forms.DateTimePicker timePickedEvery;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label3;
		
		#endregion
	}
}
