/*
 * Lets the user set a daily schedule for the task: a start date and time, and either every day or
 * every N days. The constructor selects "every day" with a step of 1 and sets both pickers to now.
 * The BeginDate and Reccurence properties move values between the task and the controls, and
 * ValidateData checks them before the wizard moves on. On systems older than Vista, the time
 * picker shows the culture's short time pattern.
 */
namespace wizard.Dialog
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using tools;

	/// <summary>
	/// Summary description for DailyPageControl.
	/// </summary>
	public class DailyPageControl : EndTimePageControlBase
	{
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DateTimePicker datePickerBegin;
        private System.Windows.Forms.DateTimePicker timePickerBegin;
        private System.Windows.Forms.Label labelDays;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.RadioButton radioButtonEvery;
        private System.Windows.Forms.RadioButton radioButtonEveryCustom;
        private System.Windows.Forms.NumericUpDown numericRecur;

        public DailyPageControl()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            radioButtonEvery.Checked = true;
            numericRecur.Value = 1;
            // The step box and its "days" label are enabled only while the custom radio button is
            // checked; the CheckedChanged handler keeps them in step after this.
            numericRecur.Enabled = radioButtonEveryCustom.Checked;
            labelDays.Enabled = radioButtonEveryCustom.Checked;

            if (!WinVer.IsVistaOrHigher())
            {
                timePickerBegin.Format = DateTimePickerFormat.Custom;
                timePickerBegin.CustomFormat = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern;
            }

            datePickerBegin.Value = DateTime.Now;
            timePickerBegin.Value = DateTime.Now;
		}

		#region Public Properties

        public DateTime BeginDate
        {
            // Takes year, month and day from the date picker and hour, minute and second from the
            // time picker, so any milliseconds are dropped.
            get => new DateTime(datePickerBegin.Value.Year, datePickerBegin.Value.Month, datePickerBegin.Value.Day,
                                timePickerBegin.Value.Hour, timePickerBegin.Value.Minute, timePickerBegin.Value.Second);
		    // Both pickers get the full value, and each displays only its own part.
		    set
            {
                datePickerBegin.Value = value;
                timePickerBegin.Value = value;
            }
        }
        
        public int Reccurence
        {
            // When "every day" is selected, the step box is ignored and 1 is returned.
            get => radioButtonEveryCustom.Checked ? Convert.ToInt32(numericRecur.Value) : 1;
		    set
            {
                // A value of 1 or less selects "every day", and anything higher selects the custom
                // step; for example, 7 checks the custom button and shows 7.
                if (value > 1)
                {
                    radioButtonEveryCustom.Checked = true;
                    radioButtonEvery.Checked = false;
                }
                else
                {
                    radioButtonEveryCustom.Checked = false;
                    radioButtonEvery.Checked = true;
                }
                // NumericUpDown throws ArgumentOutOfRangeException outside its Minimum and
                // Maximum, so only values from 1 to 31 can be assigned here.
                numericRecur.Value = value;
            }
        }
        #endregion

		#region Public Functions
        public bool ValidateData()
        {
            // Check for reccurence period validity
            int nRecurrence = Convert.ToInt32(numericRecur.Value);
            // These bounds match the Minimum and Maximum set on the step box in
            // InitializeComponent. The step box is checked even when "every day" is selected.
            if (nRecurrence > 31 || nRecurrence < 1)
            {
                Balloon.Helper.ShowEditBalloon(radioButtonEvery, wizard.Properties.Resources.s_InvalidRecurrencePeriod,
                                                                 wizard.Properties.Resources.s_InvalidRecurrencePeriodDesc,
                                                                 Balloon.TooltipIcon.Warning);
                return false;
            }

            // The begin time is then checked by the base class's ValidateData overload.
            if (!ValidateData(BeginDate))
                return false;

            return true;
        }
		#endregion
        #region Private event handlers

        private void radioButtonEveryCustom_CheckedChanged(object sender, EventArgs e)
        {
            numericRecur.Enabled = radioButtonEveryCustom.Checked;
            labelDays.Enabled = radioButtonEveryCustom.Checked;
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.datePickerBegin = new System.Windows.Forms.DateTimePicker();
            this.timePickerBegin = new System.Windows.Forms.DateTimePicker();
            this.labelDays = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.radioButtonEvery = new System.Windows.Forms.RadioButton();
            this.radioButtonEveryCustom = new System.Windows.Forms.RadioButton();
            this.numericRecur = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.numericRecur)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(17, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(35, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "&Start:";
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
            this.timePickerBegin.AllowDrop = true;
            this.timePickerBegin.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.timePickerBegin.Location = new System.Drawing.Point(205, 20);
            this.timePickerBegin.Name = "timePickerBegin";
            this.timePickerBegin.ShowUpDown = true;
            this.timePickerBegin.Size = new System.Drawing.Size(110, 21);
            this.timePickerBegin.TabIndex = 3;
            // 
            // labelDays
            // 
            this.labelDays.AutoSize = true;
            this.labelDays.Location = new System.Drawing.Point(199, 120);
            this.labelDays.Name = "labelDays";
            this.labelDays.Size = new System.Drawing.Size(30, 13);
            this.labelDays.TabIndex = 8;
            this.labelDays.Text = "days";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(17, 67);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(92, 13);
            this.label4.TabIndex = 4;
            this.label4.Text = "Perform this task:";
            // 
            // radioButtonEvery
            // 
            this.radioButtonEvery.AutoSize = true;
            this.radioButtonEvery.Location = new System.Drawing.Point(69, 91);
            this.radioButtonEvery.Name = "radioButtonEvery";
            this.radioButtonEvery.Size = new System.Drawing.Size(74, 17);
            this.radioButtonEvery.TabIndex = 5;
            this.radioButtonEvery.TabStop = true;
            this.radioButtonEvery.Text = "Every &day";
            this.radioButtonEvery.UseVisualStyleBackColor = true;
            // 
            // radioButtonEveryCustom
            // 
            this.radioButtonEveryCustom.AutoSize = true;
            this.radioButtonEveryCustom.Location = new System.Drawing.Point(69, 118);
            this.radioButtonEveryCustom.Name = "radioButtonEveryCustom";
            this.radioButtonEveryCustom.Size = new System.Drawing.Size(57, 17);
            this.radioButtonEveryCustom.TabIndex = 6;
            this.radioButtonEveryCustom.TabStop = true;
            this.radioButtonEveryCustom.Text = "E&very:";
            this.radioButtonEveryCustom.UseVisualStyleBackColor = true;
            this.radioButtonEveryCustom.CheckedChanged += new System.EventHandler(this.radioButtonEveryCustom_CheckedChanged);
            // 
            // numericRecur
            // 
            this.numericRecur.Location = new System.Drawing.Point(135, 118);
            this.numericRecur.Maximum = new decimal(new int[] { 31, 0, 0, 0 });
            this.numericRecur.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericRecur.Name = "numericRecur";
            this.numericRecur.Size = new System.Drawing.Size(49, 21);
            this.numericRecur.TabIndex = 7;
            this.numericRecur.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // DailyPageControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.datePickerBegin);
            this.Controls.Add(this.timePickerBegin);
            this.Controls.Add(this.radioButtonEvery);
            this.Controls.Add(this.radioButtonEveryCustom);
            this.Controls.Add(this.numericRecur);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.labelDays);
            this.Name = "DailyPageControl";
            this.Padding = new System.Windows.Forms.Padding(20);
            this.Controls.SetChildIndex(this.labelDays, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.label4, 0);
            this.Controls.SetChildIndex(this.numericRecur, 0);
            this.Controls.SetChildIndex(this.radioButtonEveryCustom, 0);
            this.Controls.SetChildIndex(this.radioButtonEvery, 0);
            this.Controls.SetChildIndex(this.timePickerBegin, 0);
            this.Controls.SetChildIndex(this.datePickerBegin, 0);
            ((System.ComponentModel.ISupportInitialize)(this.numericRecur)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
	}
}
