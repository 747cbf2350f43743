/*
 * Collects a cyclic schedule: a start date and time, a repeat interval held as a time of day, and
 * an optional daily window between From and To. The properties convert between the pickers and
 * plain values. The checkbox handler fills the window once and switches which pickers are visible.
 * ValidateData checks the interval, the window and then the effective start time in that order,
 * and returns false at the first problem.
 */
using System;
using System.Windows.Forms;

// to show baloon tips
using Balloon;
using tools;

namespace wizard.Dialog
{
    public partial class CyclicPageControl : EndTimePageControlBase
    {
        /// <summary>
        /// True once the window pickers have been given values, either through BeginLimit or
        /// EndLimit or when the box is first checked. After that, checking the box no longer
        /// overwrites them with start time plus 8 hours.
        /// </summary>
        private bool _bFirstBeetweenChecked;

        #region Constructors

        public CyclicPageControl()
        {
            InitializeComponent();

            // on os lower that Vista windows non supports system short format for a time picker
            if (!WinVer.IsVistaOrHigher())
            {
                timePickerBegin.Format = DateTimePickerFormat.Custom;
                timePickerBegin.CustomFormat = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern;
            }

            // These pickers use the Custom format, so without a CustomFormat they would not show
            // the culture's short time.
            dateTimeBetweenFrom.CustomFormat
                = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern;
            dateTimeBetweenTo.CustomFormat
                = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern;

            // set current date and time
            datePickerBegin.Value = DateTime.Now;
            timePickerBegin.Value = DateTime.Now;

            dateTimeBetweenFrom.Value = DateTime.Now;
            // The default window is 8 hours, e.g. 20:00 to 04:00. Only TimeOfDay is read later, so
            // crossing into the next day is harmless.
            dateTimeBetweenTo.Value = dateTimeBetweenFrom.Value.AddHours(8);

            timePickedEvery.CustomFormat = "H:mm";
            // The interval is kept as a time of day on a fixed date; this default means five
            // minutes. "H:mm" hides seconds.
            timePickedEvery.Value = new System.DateTime ( 1753,1,1,0,5,0 );

            _bFirstBeetweenChecked = false;
        }

        #endregion

        #region Properties

        public DateTime BeginDate
        {
            get
            {
                // Takes the date from one picker and the time from the other; milliseconds are
                // dropped.
                return new DateTime(datePickerBegin.Value.Year, datePickerBegin.Value.Month, datePickerBegin.Value.Day,
                                           timePickerBegin.Value.Hour, timePickerBegin.Value.Minute,
                                           timePickerBegin.Value.Second);
            }
            
            set
            {
                datePickerBegin.Value = value;
                timePickerBegin.Value = value;
            }
        }

        public double Period
        {
            get
            {
                // Returns the interval in seconds, e.g. 1:30 gives 5400; it is always below one
                // day.
                return timePickedEvery.Value.TimeOfDay.TotalSeconds ;
            }

            set
            {

                timePickedEvery.Value = DateTime.Now;
                // The value is truncated to whole seconds, and then the seconds are dropped, so 90
                // becomes 0:01 and reads back as 60. Values of a day or more wrap around, e.g.
                // 90000 becomes 1:00.
                TimeSpan time = new TimeSpan(0, 0, (int)(value));
                timePickedEvery.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day,
                    time.Hours, time.Minutes, 0);
            }
        }

        public bool PeriodLimited
        {
            get
            {
                return checkBoxBetween.Checked;
            }
            
            set
            {
                checkBoxBetween.Checked = value;
            }
        }
        
        public DateTime BeginLimit
        {
            get
            {
                // Keeps only the time of day, placed on DateTime's minimum date, e.g. 0001-01-01
                // 22:00.
                return new DateTime( dateTimeBetweenFrom.Value.TimeOfDay.Ticks );
            }

            set
            {
                dateTimeBetweenFrom.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day,
                    value.Hour, value.Minute, value.Second);

                _bFirstBeetweenChecked = true;
            }
        }

        public DateTime EndLimit
        {
            get
            {
                return new DateTime(dateTimeBetweenTo.Value.TimeOfDay.Ticks);
            }
            
            set
            {
                dateTimeBetweenTo.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day,
                    value.Hour, value.Minute, value.Second);

                _bFirstBeetweenChecked = true;
            }
        }

        #endregion

        #region Events

        private void checkBoxBetween_CheckedChanged(object sender, EventArgs e)
        {
            // Seeds the window from the start time only the first time the box is checked, so the
            // user's later choices survive.
            if (checkBoxBetween.Checked && !_bFirstBeetweenChecked)
            {
                _bFirstBeetweenChecked = true;

                dateTimeBetweenFrom.Value = timePickerBegin.Value;
                dateTimeBetweenTo.Value = dateTimeBetweenFrom.Value.AddHours(8);
            }

            //  show base date/time only when periods doesn't use
            timePickerBegin.Visible = !checkBoxBetween.Checked;
            labelFrom.Visible = checkBoxBetween.Checked;
            dateTimeBetweenFrom.Visible = checkBoxBetween.Checked;
            labelTo.Visible = checkBoxBetween.Checked;
            dateTimeBetweenTo.Visible = checkBoxBetween.Checked;
        }

        #endregion

        #region Methods

        public bool ValidateData()
        {
            DateTime time;

            // inspect cyclic period, check it for a zero hours minutes and seconds
            time = timePickedEvery.Value;
            // Seconds are tested as well, although "H:mm" does not show them.
            if ((time.Hour == 0) && (time.Minute == 0) && (time.Second == 0))
            {
                Helper.ShowMessageBalloon(timePickedEvery, wizard.Properties.Resources.s_CyclicPeriodNotSpecified, wizard.Properties.Resources.s_CyclicPeriodNotSpecifiedDesc, TooltipIcon.Warning);
                return false;
            }

            // inspect limited period limits 
            TimeSpan span;
            int minutes;
            // The window runs from From to To and may cross midnight, as the scheduler adaptors
            // take it: From 22:00 and To 02:00 gives 4 hours.
            span = dateTimeBetweenTo.Value.TimeOfDay - dateTimeBetweenFrom.Value.TimeOfDay;
            // A negative difference has 1440 added to it, so the window wraps over midnight; equal
            // times give 0. Fractions of a minute are truncated.
            minutes = (int)(span.TotalMinutes >= 0 ? span.TotalMinutes : 1440 + span.TotalMinutes);

            // The window length is always computed, but it is rejected only when the window is
            // enabled.
            if (checkBoxBetween.Checked && minutes == 0)
            {
                Helper.ShowMessageBalloon(dateTimeBetweenTo, wizard.Properties.Resources.s_IncorrectDailyPeriod, wizard.Properties.Resources.s_IncorrectDailyPeriodDesc, TooltipIcon.Warning);
                return false;
            }

            // The interval must be strictly shorter than the window, e.g. a 60-minute window with
            // interval 1:00 fails because 60 >= 60.
            if (checkBoxBetween.Checked && timePickedEvery.Value.TimeOfDay.TotalMinutes >= minutes)
            {
                Helper.ShowMessageBalloon(dateTimeBetweenTo, wizard.Properties.Resources.s_IncorrectIntervalForDailyPeriod, wizard.Properties.Resources.s_IncorrectIntervalForDailyPeriodDesc, TooltipIcon.Warning);
                return false;
            }

            // inspect file date/time
            if (!ValidateData( !checkBoxBetween.Checked ? 
                BeginDate : 
                new DateTime(
                    BeginDate.Year, BeginDate.Month, BeginDate.Day, 
                    dateTimeBetweenFrom.Value.Hour, dateTimeBetweenFrom.Value.Minute, dateTimeBetweenFrom.Value.Second
                )
             ) 
            )
            {
                // The inherited check receives the effective start: BeginDate, or with the window
                // on, the start date at the From time.
                return false;
            }
            
            return true;
        }
        
        #endregion
    }
}
