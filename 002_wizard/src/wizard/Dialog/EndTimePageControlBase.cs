/*
 * Holds the optional end date and time of a scheduled event. A check box shows or hides a label
 * and a date picker, and also a time picker unless Task Scheduler V1 is detected. The constructor
 * starts the box unchecked, and Load fills in defaults only when no end date was set beforehand.
 * EndDate joins the date part of one picker with the time part of the other. ValidateData, for
 * derived pages, checks it against a start date and shows a warning balloon when it fails.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using tools;

namespace wizard.Dialog
{
    public class EndTimePageControlBase : UserControl
    {
        private System.ComponentModel.IContainer components;
        private DateTimePicker timePickerEnd;
        private DateTimePicker datePickerEnd;
        private Label labelEnd;
        private CheckBox checkBoxEndDate;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.timePickerEnd = new DateTimePicker();
            this.datePickerEnd = new DateTimePicker();
            this.labelEnd = new Label();
            this.checkBoxEndDate = new CheckBox();
            this.SuspendLayout();
            // 
            // timePickerEnd
            // 
            this.timePickerEnd.Format = DateTimePickerFormat.Time;
            this.timePickerEnd.Location = new Point(226, 219);
            this.timePickerEnd.Name = "timePickerEnd";
            this.timePickerEnd.ShowUpDown = true;
            this.timePickerEnd.Size = new Size(110, 20);
            this.timePickerEnd.TabIndex = 22;
            this.timePickerEnd.Visible = false;
            // 
            // datePickerEnd
            // 
            this.datePickerEnd.Format = DateTimePickerFormat.Short;
            this.datePickerEnd.Location = new Point(90, 219);
            this.datePickerEnd.Name = "datePickerEnd";
            this.datePickerEnd.Size = new Size(130, 20);
            this.datePickerEnd.TabIndex = 21;
            this.datePickerEnd.Visible = false;
            // 
            // labelEnd
            // 
            this.labelEnd.AutoSize = true;
            this.labelEnd.Location = new Point(38, 223);
            this.labelEnd.Name = "labelEnd";
            this.labelEnd.Size = new Size(29, 13);
            this.labelEnd.TabIndex = 11;
            this.labelEnd.Text = "End:";
            this.labelEnd.Visible = false;
            // 
            // checkBoxEndDate
            // 
            this.checkBoxEndDate.AutoSize = true;
            this.checkBoxEndDate.Location = new Point(20, 191);
            this.checkBoxEndDate.Name = "checkBoxEndDate";
            this.checkBoxEndDate.Size = new Size(166, 17);
            this.checkBoxEndDate.TabIndex = 20;
            this.checkBoxEndDate.Text = "&End date for scheduled event";
            this.checkBoxEndDate.UseVisualStyleBackColor = true;
            this.checkBoxEndDate.CheckedChanged += new EventHandler(this.checkBoxEndDate_CheckedChanged);
            // 
            // EndTimePageControlBase
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.checkBoxEndDate);
            this.Controls.Add(this.datePickerEnd);
            this.Controls.Add(this.timePickerEnd);
            this.Controls.Add(this.labelEnd);
            this.Name = "EndTimePageControlBase";
            this.Size = new Size(498, 255);
            this.Load += new EventHandler(this.EndTimePageControlBase_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public EndTimePageControlBase()
        {
            InitializeComponent();
            // The designer already hides the label and pickers, which matches this unchecked
            // state.
            UseEndDate = false;
        }

        private void EndTimePageControlBase_Load(object sender, EventArgs e)
        {
            // Under Task Scheduler V1 the default end is now, otherwise one day from now. Both
            // pickers get the full value; one uses its date part and the other its time part. An
            // end date set before the page is first shown (an edited task's) is kept.
            if (UseEndDate)
                return;
            if (WinVer.IsTaskSchedulerV1())
            {
                datePickerEnd.Value = DateTime.Now;
                timePickerEnd.Value = DateTime.Now;
            }
            else
            {
                datePickerEnd.Value = DateTime.Now.AddDays(1);
                timePickerEnd.Value = DateTime.Now.AddDays(1);
            }
        }

        private void checkBoxEndDate_CheckedChanged(object sender, EventArgs e)
        {
            labelEnd.Visible = checkBoxEndDate.Checked;
            datePickerEnd.Visible = checkBoxEndDate.Checked;
            // The time picker stays hidden under V1 because EndDate ignores its value there.
            timePickerEnd.Visible = !WinVer.IsTaskSchedulerV1() && checkBoxEndDate.Checked;
        }

        public bool UseEndDate
        {
            get { return checkBoxEndDate.Checked; }
            set { checkBoxEndDate.Checked = value; }
        }

        public DateTime EndDate
        {
            get
            {
                if (WinVer.IsTaskSchedulerV1())
                {
                    // V1 keeps only the day, so a picker time of 14:30 becomes midnight.
                    return new DateTime(datePickerEnd.Value.Year, datePickerEnd.Value.Month, datePickerEnd.Value.Day, 0, 0, 0);
                }
                else
                {
                    return new DateTime(datePickerEnd.Value.Year, datePickerEnd.Value.Month, datePickerEnd.Value.Day,
                                        timePickerEnd.Value.Hour, timePickerEnd.Value.Minute, timePickerEnd.Value.Second);
                }

            }
            set
            {
                datePickerEnd.Value = value;
                timePickerEnd.Value = value;
                // Checking the box shows the controls, and it also makes Load skip its defaults so
                // this value survives.
                checkBoxEndDate.Checked = true;
            }
        }

        protected bool ValidateData(DateTime startDate)
        {
            bool endDateIncorrect = false;
            if (WinVer.IsTaskSchedulerV1())
            {
                // The start is cut to midnight, so under V1 an end on the same day as the start
                // passes.
                DateTime trigDate = new DateTime(startDate.Year, startDate.Month, startDate.Day);
                endDateIncorrect = (EndDate < trigDate);
            }
            else
            {
                // The end must be strictly later here, so an end equal to the start is rejected.
                endDateIncorrect = (EndDate <= startDate);
            }
            // With the box unchecked the page always passes, whatever the pickers hold.
            if (checkBoxEndDate.Checked && endDateIncorrect)
            {
                Balloon.Helper.ShowMessageBalloon(datePickerEnd, "Incorrect end date",
                                                    "Date of ending cannot be less than starting date", Balloon.TooltipIcon.Warning);
                return false;
            }
            return true;
        }
    }
}
