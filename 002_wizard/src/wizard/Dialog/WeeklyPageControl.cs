/*
 * Windows Forms panel for a weekly schedule: a start date and time, a repeat interval in weeks and
 * a set of weekdays. The weekdays travel through the Days property as a seven-character string,
 * Sunday first, with '1' for each checked box; FormatWeeklyString builds it and AssignWeeklyString
 * applies it. ValidateData requires at least one day and then defers to the base class check on
 * the combined start time. BeginDate merges the separate date and time pickers into one value.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Globalization;
using TaskScheduler.Common;

namespace wizard.Dialog
{
    public class WeeklyPageControl : EndTimePageControlBase
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.DateTimePicker timePickerBegin;
        private System.Windows.Forms.DateTimePicker datePickerBegin;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown numericRecur;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox checkBoxMonday;
        private System.Windows.Forms.CheckBox checkBoxTuesday;
        private System.Windows.Forms.CheckBox checkBoxWednesday;
        private System.Windows.Forms.CheckBox checkBoxThursday;
        private System.Windows.Forms.CheckBox checkBoxFriday;
        private System.Windows.Forms.CheckBox checkBoxSaturday;
        private System.Windows.Forms.CheckBox checkBoxSunday;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the weeks box is limited to 1 through 52 and starts at 1. Sunday sits
        /// first on the first row and has the lowest tab index among the day boxes.
        /// </summary>
        private void InitializeComponent()
        {
            this.timePickerBegin = new System.Windows.Forms.DateTimePicker();
            this.datePickerBegin = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.numericRecur = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.checkBoxMonday = new System.Windows.Forms.CheckBox();
            this.checkBoxTuesday = new System.Windows.Forms.CheckBox();
            this.checkBoxWednesday = new System.Windows.Forms.CheckBox();
            this.checkBoxThursday = new System.Windows.Forms.CheckBox();
            this.checkBoxFriday = new System.Windows.Forms.CheckBox();
            this.checkBoxSaturday = new System.Windows.Forms.CheckBox();
            this.checkBoxSunday = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.numericRecur)).BeginInit();
            this.SuspendLayout();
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
            // datePickerBegin
            // 
            this.datePickerBegin.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.datePickerBegin.Location = new System.Drawing.Point(69, 20);
            this.datePickerBegin.Name = "datePickerBegin";
            this.datePickerBegin.Size = new System.Drawing.Size(130, 21);
            this.datePickerBegin.TabIndex = 2;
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
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(17, 58);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(39, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "E&very:";
            // 
            // numericRecur
            // 
            this.numericRecur.Location = new System.Drawing.Point(69, 56);
            this.numericRecur.Maximum = new decimal(new int[] { 52, 0, 0, 0 });
            this.numericRecur.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericRecur.Name = "numericRecur";
            this.numericRecur.Size = new System.Drawing.Size(56, 21);
            this.numericRecur.TabIndex = 5;
            this.numericRecur.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(142, 58);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(37, 13);
            this.label3.TabIndex = 6;
            this.label3.Text = "weeks";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(17, 95);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(176, 13);
            this.label4.TabIndex = 9;
            this.label4.Text = "Select the days of the week below:";
            // 
            // checkBoxMonday
            // 
            this.checkBoxMonday.Location = new System.Drawing.Point(165, 121);
            this.checkBoxMonday.Name = "checkBoxMonday";
            this.checkBoxMonday.Size = new System.Drawing.Size(90, 17);
            this.checkBoxMonday.TabIndex = 8;
            this.checkBoxMonday.Text = "&Monday";
            this.checkBoxMonday.UseVisualStyleBackColor = true;
            // 
            // checkBoxTuesday
            // 
            this.checkBoxTuesday.Location = new System.Drawing.Point(261, 121);
            this.checkBoxTuesday.Name = "checkBoxTuesday";
            this.checkBoxTuesday.Size = new System.Drawing.Size(90, 17);
            this.checkBoxTuesday.TabIndex = 9;
            this.checkBoxTuesday.Text = "Tuesda&y";
            this.checkBoxTuesday.UseVisualStyleBackColor = true;
            // 
            // checkBoxWednesday
            // 
            this.checkBoxWednesday.Location = new System.Drawing.Point(69, 144);
            this.checkBoxWednesday.Name = "checkBoxWednesday";
            this.checkBoxWednesday.Size = new System.Drawing.Size(90, 17);
            this.checkBoxWednesday.TabIndex = 10;
            this.checkBoxWednesday.Text = "&Wednesday";
            this.checkBoxWednesday.UseVisualStyleBackColor = true;
            // 
            // checkBoxThursday
            // 
            this.checkBoxThursday.Location = new System.Drawing.Point(165, 144);
            this.checkBoxThursday.Name = "checkBoxThursday";
            this.checkBoxThursday.Size = new System.Drawing.Size(90, 17);
            this.checkBoxThursday.TabIndex = 11;
            this.checkBoxThursday.Text = "T&hursday";
            this.checkBoxThursday.UseVisualStyleBackColor = true;
            // 
            // checkBoxFriday
            // 
            this.checkBoxFriday.Location = new System.Drawing.Point(261, 144);
            this.checkBoxFriday.Name = "checkBoxFriday";
            this.checkBoxFriday.Size = new System.Drawing.Size(90, 17);
            this.checkBoxFriday.TabIndex = 12;
            this.checkBoxFriday.Text = "&Friday";
            this.checkBoxFriday.UseVisualStyleBackColor = true;
            // 
            // checkBoxSaturday
            // 
            this.checkBoxSaturday.Location = new System.Drawing.Point(357, 144);
            this.checkBoxSaturday.Name = "checkBoxSaturday";
            this.checkBoxSaturday.Size = new System.Drawing.Size(90, 17);
            this.checkBoxSaturday.TabIndex = 13;
            this.checkBoxSaturday.Text = "S&aturday";
            this.checkBoxSaturday.UseVisualStyleBackColor = true;
            // 
            // checkBoxSunday
            // 
            this.checkBoxSunday.Location = new System.Drawing.Point(69, 121);
            this.checkBoxSunday.Name = "checkBoxSunday";
            this.checkBoxSunday.Size = new System.Drawing.Size(90, 17);
            this.checkBoxSunday.TabIndex = 7;
            this.checkBoxSunday.Text = "S&unday";
            this.checkBoxSunday.UseVisualStyleBackColor = true;
            // 
            // WeeklyPageControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.checkBoxSunday);
            this.Controls.Add(this.checkBoxSaturday);
            this.Controls.Add(this.checkBoxFriday);
            this.Controls.Add(this.checkBoxThursday);
            this.Controls.Add(this.checkBoxWednesday);
            this.Controls.Add(this.checkBoxTuesday);
            this.Controls.Add(this.checkBoxMonday);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.numericRecur);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.timePickerBegin);
            this.Controls.Add(this.datePickerBegin);
            this.Controls.Add(this.label1);
            this.Name = "WeeklyPageControl";
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.datePickerBegin, 0);
            this.Controls.SetChildIndex(this.timePickerBegin, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this.numericRecur, 0);
            this.Controls.SetChildIndex(this.label3, 0);
            this.Controls.SetChildIndex(this.label4, 0);
            this.Controls.SetChildIndex(this.checkBoxMonday, 0);
            this.Controls.SetChildIndex(this.checkBoxTuesday, 0);
            this.Controls.SetChildIndex(this.checkBoxWednesday, 0);
            this.Controls.SetChildIndex(this.checkBoxThursday, 0);
            this.Controls.SetChildIndex(this.checkBoxFriday, 0);
            this.Controls.SetChildIndex(this.checkBoxSaturday, 0);
            this.Controls.SetChildIndex(this.checkBoxSunday, 0);
            ((System.ComponentModel.ISupportInitialize)(this.numericRecur)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public WeeklyPageControl()
        {
            InitializeComponent();

            if (!tools.WinVer.IsVistaOrHigher())
            {
                timePickerBegin.Format = DateTimePickerFormat.Custom;
                timePickerBegin.CustomFormat = CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern;
            }

            datePickerBegin.Value = System.DateTime.Now;
            timePickerBegin.Value = System.DateTime.Now;
        }

        public bool ValidateData()
        {
            // An all-zero string such as "0000000" means no weekday is checked; the warning
            // balloon is anchored on the Thursday box.
            if (!FormatWeeklyString().Contains("1"))
            {
                Balloon.Helper.ShowMessageBalloon(checkBoxThursday, wizard.Properties.Resources.s_WeeklyDayNotSpecified,
                    wizard.Properties.Resources.s_WeeklyDayNotSpecifiedDesc, Balloon.TooltipIcon.Warning);
                return false;
            }

            if (!base.ValidateData(this.BeginDate))
                return false;

            return true;
        }

        public System.DateTime BeginDate
        {
            get
            {
                // Takes only the calendar date from datePickerBegin and only hours, minutes and
                // seconds from timePickerBegin, dropping milliseconds; a date picker on day D with
                // the time picker at 14:30:05 yields D at 14:30:05.
                return new System.DateTime(datePickerBegin.Value.Year, datePickerBegin.Value.Month, datePickerBegin.Value.Day,
                                    timePickerBegin.Value.Hour, timePickerBegin.Value.Minute, timePickerBegin.Value.Second);
            }
            set
            {
                // Both pickers receive the whole value; each shows just its own part, and the
                // getter recombines them.
                datePickerBegin.Value = value;
                timePickerBegin.Value = value;
            }
        }

        public int Reccurence
        {
            get
            {
                return System.Convert.ToInt32(numericRecur.Value);
            }
            set
            {
                // Values outside the 1 to 52 range set in InitializeComponent make NumericUpDown
                // throw ArgumentOutOfRangeException.
                numericRecur.Value = value;
            }
        }

        public string Days
        {
            get
            {
                return FormatWeeklyString();
            }
            set
            {
                AssignWeeklyString(value);
            }
        }

        /// <summary>	/// Format the days array to a string	/// </summary>
        private string FormatWeeklyString()
        {
            // Convert.ToInt32 turns each check state into 1 or 0, Sunday first; with only Monday
            // and Friday checked the result is "0100010".
            return string.Format("{0}{1}{2}{3}{4}{5}{6}", System.Convert.ToInt32( checkBoxSunday.Checked),
                System.Convert.ToInt32(checkBoxMonday.Checked),
                System.Convert.ToInt32(checkBoxTuesday.Checked),
                System.Convert.ToInt32(checkBoxWednesday.Checked),
                System.Convert.ToInt32(checkBoxThursday.Checked),
                System.Convert.ToInt32(checkBoxFriday.Checked),
                System.Convert.ToInt32(checkBoxSaturday.Checked));
        }

        /// <summary>	/// Assigns a days string to the Days array and the GUI	/// </summary>
        private void AssignWeeklyString(string strDays)
        {
            // Strings longer than seven characters are accepted, and the extra characters are
            // ignored.
            if (strDays.Length < 7)
                throw new System.ArgumentException("Invalid weekly day string format");

            // All boxes are cleared first so a day missing from the new string does not stay
            // checked from an earlier selection.
            checkBoxSunday.Checked = false;
            checkBoxMonday.Checked = false;
            checkBoxTuesday.Checked = false;
            checkBoxWednesday.Checked = false;
            checkBoxThursday.Checked = false;
            checkBoxFriday.Checked = false;
            checkBoxSaturday.Checked = false;

            // Only the character '1' checks a box; any other character leaves it cleared.
            if (strDays[0] == '1')
                checkBoxSunday.Checked = true;
            if (strDays[1] == '1')
                checkBoxMonday.Checked = true;
            if (strDays[2] == '1')
                checkBoxTuesday.Checked = true;
            if (strDays[3] == '1')
                checkBoxWednesday.Checked = true;
            if (strDays[4] == '1')
                checkBoxThursday.Checked = true;
            if (strDays[5] == '1')
                checkBoxFriday.Checked = true;
            if (strDays[6] == '1')
                checkBoxSaturday.Checked = true;
        }
    }
}
