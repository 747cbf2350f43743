/*
 * Drives the monthly trigger page, where the user picks a start date and time, either a day number
 * or an nth weekday, and the months the task runs in. The date and time pickers are merged into
 * one value by BeginDate. Day and Week turn control indexes into 1-based numbers. Months turns the
 * checked list, whose item 0 is a "select all" entry, into a twelve-character '0'/'1' mask.
 * ValidateData checks that a day mode and at least one month are chosen, then hands BeginDate to
 * the base class check. The bUncheck flag stops listMonths_ItemCheck from cascading while the code
 * itself sets check marks.
 */
using System;
using System.Windows.Forms;
using System.Globalization;
using System.Text;

using TaskScheduler.Common;
using wizard.Properties;
using Balloon;
using tools;

namespace wizard.Dialog
{
	/// <summary>
	/// Triger UI for monthly trigger (month selection and frequency)
	/// </summary>
	public class MonthlyPageControl : EndTimePageControlBase
	{
		#region Auto designer variables
		private System.ComponentModel.IContainer components;
        private DateTimePicker timePickerBegin;
        private DateTimePicker datePickerBegin;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.GroupBox groupBoxDays;
		private System.Windows.Forms.ComboBox comboBoxDay;
		private System.Windows.Forms.ComboBox comboBoxWeekNum;
		private System.Windows.Forms.RadioButton radioButtonWeek;
		private System.Windows.Forms.NumericUpDown numericRecur;
		private System.Windows.Forms.RadioButton radioButtonDay;
		private System.Windows.Forms.GroupBox groupBoxMonths;
		private System.Windows.Forms.CheckedListBox listMonths;
		#endregion

		// auxilliary flags indicating whether or not to disregard checks
		private bool	bUncheck;		//< are we under strict uncheck mode?

		#region Dispose
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{

            if (disposing && components != null)
			{
                components.Dispose();
			}
            base.Dispose(disposing);
		}
		#endregion		

		#region Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() 
		{
            this.timePickerBegin = new DateTimePicker();
            this.datePickerBegin = new DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBoxDays = new System.Windows.Forms.GroupBox();
            this.comboBoxDay = new System.Windows.Forms.ComboBox();
            this.comboBoxWeekNum = new System.Windows.Forms.ComboBox();
            this.radioButtonWeek = new System.Windows.Forms.RadioButton();
            this.numericRecur = new System.Windows.Forms.NumericUpDown();
            this.radioButtonDay = new System.Windows.Forms.RadioButton();
            this.groupBoxMonths = new System.Windows.Forms.GroupBox();
            this.listMonths = new System.Windows.Forms.CheckedListBox();
            this.groupBoxDays.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericRecur)).BeginInit();
            this.groupBoxMonths.SuspendLayout();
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
            // groupBoxDays
            // 
            this.groupBoxDays.Controls.Add(this.comboBoxDay);
            this.groupBoxDays.Controls.Add(this.comboBoxWeekNum);
            this.groupBoxDays.Controls.Add(this.radioButtonWeek);
            this.groupBoxDays.Controls.Add(this.numericRecur);
            this.groupBoxDays.Controls.Add(this.radioButtonDay);
            this.groupBoxDays.Location = new System.Drawing.Point(20, 54);
            this.groupBoxDays.Name = "groupBoxDays";
            this.groupBoxDays.Size = new System.Drawing.Size(255, 117);
            this.groupBoxDays.TabIndex = 4;
            this.groupBoxDays.TabStop = false;
            this.groupBoxDays.Text = "Days";
            // 
            // comboBoxDay
            // 
            this.comboBoxDay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDay.FormattingEnabled = true;
            this.comboBoxDay.Items.AddRange(new object[] {
            "Sunday",
            "Monday",
            "Tuesday",
            "Wednesday",
            "Thursday",
            "Friday",
            "Saturday"});
            this.comboBoxDay.Location = new System.Drawing.Point(150, 52);
            this.comboBoxDay.Name = "comboBoxDay";
            this.comboBoxDay.Size = new System.Drawing.Size(90, 21);
            this.comboBoxDay.TabIndex = 9;
            // 
            // comboBoxWeekNum
            // 
            this.comboBoxWeekNum.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxWeekNum.FormattingEnabled = true;
            this.comboBoxWeekNum.Items.AddRange(new object[] {
            "first",
            "second",
            "third",
            "fourth",
            "last"});
            this.comboBoxWeekNum.Location = new System.Drawing.Point(64, 52);
            this.comboBoxWeekNum.Name = "comboBoxWeekNum";
            this.comboBoxWeekNum.Size = new System.Drawing.Size(80, 21);
            this.comboBoxWeekNum.TabIndex = 8;
            // 
            // radioButtonWeek
            // 
            this.radioButtonWeek.AutoSize = true;
            this.radioButtonWeek.Location = new System.Drawing.Point(14, 52);
            this.radioButtonWeek.Name = "radioButtonWeek";
            this.radioButtonWeek.Size = new System.Drawing.Size(43, 17);
            this.radioButtonWeek.TabIndex = 6;
            this.radioButtonWeek.TabStop = true;
            this.radioButtonWeek.Text = "&The";
            this.radioButtonWeek.UseVisualStyleBackColor = true;
            this.radioButtonWeek.CheckedChanged += new System.EventHandler(this.radioButtonWeek_CheckedChanged);
            // 
            // numericRecur
            // 
            this.numericRecur.Location = new System.Drawing.Point(64, 25);
            this.numericRecur.Maximum = new decimal(new int[] {
            31,
            0,
            0,
            0});
            this.numericRecur.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericRecur.Name = "numericRecur";
            this.numericRecur.Size = new System.Drawing.Size(56, 21);
            this.numericRecur.TabIndex = 7;
            this.numericRecur.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // radioButtonDay
            // 
            this.radioButtonDay.AutoSize = true;
            this.radioButtonDay.Location = new System.Drawing.Point(14, 25);
            this.radioButtonDay.Name = "radioButtonDay";
            this.radioButtonDay.Size = new System.Drawing.Size(44, 17);
            this.radioButtonDay.TabIndex = 5;
            this.radioButtonDay.TabStop = true;
            this.radioButtonDay.Text = "&Day";
            this.radioButtonDay.UseVisualStyleBackColor = true;
            this.radioButtonDay.CheckedChanged += new System.EventHandler(this.radioButtonDay_CheckedChanged);
            // 
            // groupBoxMonths
            // 
            this.groupBoxMonths.Controls.Add(this.listMonths);
            this.groupBoxMonths.Location = new System.Drawing.Point(281, 54);
            this.groupBoxMonths.Name = "groupBoxMonths";
            this.groupBoxMonths.Size = new System.Drawing.Size(205, 117);
            this.groupBoxMonths.TabIndex = 9;
            this.groupBoxMonths.TabStop = false;
            this.groupBoxMonths.Text = "Of the &months";
            // 
            // listMonths
            // 
            this.listMonths.FormattingEnabled = true;
            this.listMonths.Items.AddRange(new object[] {
            "<Select all months>",
            "January",
            "February",
            "March",
            "April",
            "May",
            "June",
            "July",
            "August",
            "September",
            "October",
            "November",
            "December"});
            this.listMonths.Location = new System.Drawing.Point(10, 20);
            this.listMonths.Name = "listMonths";
            this.listMonths.Size = new System.Drawing.Size(184, 84);
            this.listMonths.TabIndex = 10;
            this.listMonths.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.listMonths_ItemCheck);
            // 
            // MonthlyPageControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.timePickerBegin);
            this.Controls.Add(this.datePickerBegin);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.groupBoxMonths);
            this.Controls.Add(this.groupBoxDays);
            this.Name = "MonthlyPageControl";
            this.Controls.SetChildIndex(this.groupBoxDays, 0);
            this.Controls.SetChildIndex(this.groupBoxMonths, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.datePickerBegin, 0);
            this.Controls.SetChildIndex(this.timePickerBegin, 0);
            this.groupBoxDays.ResumeLayout(false);
            this.groupBoxDays.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericRecur)).EndInit();
            this.groupBoxMonths.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
		
		#region C-TORs
		/// <summary>
		/// Initializes a new instance of the <see cref="MonthlyPageControl"/> class.
		/// </summary>
		public MonthlyPageControl()
		{
			// required designer method
			InitializeComponent();

			// enable day select according to which task schedule is selected
			numericRecur.Enabled		= radioButtonDay.Checked;
			// Neither radio button is checked by the designer, so all three day controls start
			// disabled until WeekUsed is set or the user picks a mode.
			comboBoxWeekNum.Enabled		= radioButtonWeek.Checked;
			comboBoxDay.Enabled			= radioButtonWeek.Checked;

			// default
			comboBoxWeekNum.SelectedIndex = 0;
			comboBoxDay.SelectedIndex	= 0;

			if (!WinVer.IsVistaOrHigher())
			{
				// use custom format "hh:mm tt" instead of "hh:mm:ss tt" (XP)
				timePickerBegin.Format = DateTimePickerFormat.Custom;
				// Uses the culture's short time pattern so the picker shows no seconds.
				timePickerBegin.CustomFormat = DateTimeFormatInfo.CurrentInfo.ShortTimePattern;
			}
			datePickerBegin.Value = DateTime.Now;
			timePickerBegin.Value = DateTime.Now;

			bUncheck			= false;
		}
		#endregion

		#region Properties
		
		/// <summary>
		/// Gets or sets the start date and time of the task
		/// </summary>
		public DateTime BeginDate
		{
			set 
			{
				datePickerBegin.Value = value;
				timePickerBegin.Value = value;
			}
			// Takes only the date part of one picker and the time part of the other: day 5 of
			// month 3 with a time of 14:30:15 gives day 5 of month 3 at 14:30:15.
			get 
			{
				// merge date and time
				return new DateTime(datePickerBegin.Value.Year, datePickerBegin.Value.Month,datePickerBegin.Value.Day, 
					timePickerBegin.Value.Hour, timePickerBegin.Value.Minute, timePickerBegin.Value.Second);
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the user is using weekdays or monthdays
		/// </summary>
		public bool WeekUsed
		{
			set 
			{ 
				radioButtonWeek.Checked			= value;
				radioButtonDay.Checked			= !value;

				// Syncs the enabled state directly, because CheckedChanged is not raised when the
				// value does not change.
				numericRecur.Enabled			= radioButtonDay.Checked;
				comboBoxWeekNum.Enabled			= radioButtonWeek.Checked;
				comboBoxDay.Enabled				= radioButtonWeek.Checked;
			}

			get { return radioButtonWeek.Checked; }
		}

		/// <summary>
		/// Gets or sets the selected monthday or weekday
		/// </summary>
		public int Day
		{
			get
			{
				if (WeekUsed)
				{
					// Weekday mode returns 1 to 7 with Sunday as 1, matching the combo order.
					// Month-day mode returns 1 to 31.
					return comboBoxDay.SelectedIndex + 1;
				}
				else
				{
					return Convert.ToInt32(numericRecur.Value);
				}
			}

			set
			{
				// Depends on WeekUsed, so callers must set WeekUsed before Day or the value lands
				// in the wrong control. Out-of-range values throw ArgumentOutOfRangeException from
				// either control.
				if (WeekUsed)
				{
					comboBoxDay.SelectedIndex = value - 1;
				}
				else
				{
					numericRecur.Value = value;
				}
			}
		}

		/// <summary>
		/// Gets or sets index of the selected week
		/// </summary>
		public int Week
		{
			// Returns 1 to 5, where 5 is the "last" entry.
			get { return comboBoxWeekNum.SelectedIndex + 1; }
			set { comboBoxWeekNum.SelectedIndex = value - 1; }
		}

		/// <summary>
		/// Gets or sets the string representations of the selected months
		/// </summary>
		public string Months
		{
			get
			{
				// build the output string
				StringBuilder	sb = new StringBuilder();

				// initialize the char string
				sb.Append('0',12);

				// set each char according to selection
				foreach (int nIndex in listMonths.CheckedIndices)
				{
					if (nIndex != 0)		// skip "select all"
					{
						// List item n maps to mask character n-1, so checking January and March
						// gives "101000000000".
						sb[nIndex-1] = '1';
					}
				}

				return sb.ToString();
			}

			set 
			{ 
				// Suppresses the ItemCheck cascade so each SetItemChecked below only sets its own
				// month.
				bUncheck = true;

				int		nIndex = 0;
				bool	bSelectAll = true;

				foreach (char c in value)
				{
					// Character k of the string goes to list item k+1, past the "select all"
					// entry, so the string is expected to hold twelve characters.
					listMonths.SetItemChecked(++nIndex, c == '1');
					if (c != '1')
						bSelectAll = false;
				}

				// select "select all" if all are set
				listMonths.SetItemChecked(0, bSelectAll);

				bUncheck = false;
			}
		}	

		#endregion

		#region Public Functions

		/// <summary>
		/// check for occurance with ShowMessageBoxes of errors if occured.
		/// </summary>
		/// <returns>true if good data</returns>
		public bool ValidateData()
		{
			// Reachable because the page can open with neither radio button checked.
			if ((!radioButtonDay.Checked) && (!radioButtonWeek.Checked))
			{
				// show message regarding day settings
				Helper.ShowMessageBalloon(this.groupBoxDays, 
										  Resources.s_MonthlyDayNotSpecified,
										  Resources.s_MonthlyDayNotSpecifiedDesc,
										  TooltipIcon.Warning);
				return false;
			}
			
			if (listMonths.CheckedIndices.Count == 0)
			{
				// show message regarding month settings
				Helper.ShowMessageBalloon(this.groupBoxMonths, 
										  Resources.s_MonthsNotSelected,
										  Resources.s_MonthsNotSelectedDesc,
										  TooltipIcon.Warning);
				return false;
			}

			// check start date
			if (!ValidateData(BeginDate))
				return false;
			
			return true;
		}
		#endregion

		#region Events

		private void radioButtonDay_CheckedChanged(object sender, System.EventArgs e) 
		{
			numericRecur.Enabled		= radioButtonDay.Checked;
			comboBoxWeekNum.Enabled		= radioButtonWeek.Checked;
			comboBoxDay.Enabled			= radioButtonWeek.Checked;
		}

		private void radioButtonWeek_CheckedChanged(object sender, System.EventArgs e)
		{
			numericRecur.Enabled		= radioButtonDay.Checked;
			comboBoxWeekNum.Enabled		= radioButtonWeek.Checked;
			comboBoxDay.Enabled			= radioButtonWeek.Checked;
		}

		/// <summary>
		/// ItemCheck is raised before the check state changes, so the clicked item's new state is
		/// only in e.NewValue.
		/// </summary>
		private void listMonths_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
		{
			if (bUncheck) 
				return;

			if (e.Index == 0)		// first item - select/unselect all
			{
				for (int nIndex = 1; nIndex < listMonths.Items.Count; nIndex++)
				{
					// Each call re-enters this handler through the month branch, which rewrites
					// item 0. Item 0 still ends at e.NewValue, which is applied after this handler
					// returns.
					listMonths.SetItemChecked(nIndex, e.NewValue == CheckState.Checked);
				}
			}
			else		// select/unselect all should reflect status of all
			{
				// Keeps the SetItemChecked(0) below from running the select-all branch and
				// toggling every month.
				bUncheck = true;
				
				// check if all are checked
				bool	bCheck = true;

				// cannot set to true if current item unchecked
				if (e.NewValue == CheckState.Unchecked)		// new state..
					bCheck = false;
				else
				{
					for (int nIndex = 1; nIndex < listMonths.Items.Count;nIndex++)
					{
						// extra attn goes to the actual current item
						if ((e.Index != nIndex) && 
							(!listMonths.GetItemChecked(nIndex)))
						{
							bCheck = false;
							break;
						}
					}
				}
				listMonths.SetItemChecked(0, bCheck);
				
				bUncheck = false;
			}
		}
		#endregion
	}
}
