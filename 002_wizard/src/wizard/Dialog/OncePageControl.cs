using System;
using System.Windows.Forms;

using tools;

namespace wizard.Dialog
{
    /// <summary>
    /// Start date and time of a task that runs once. A one-time trigger has no end date, so this
    /// control is a plain UserControl and not an EndTimePageControlBase.
    /// </summary>
    public partial class OncePageControl : UserControl
    {
        public OncePageControl()
        {
            InitializeComponent();

            // Before Vista, the time picker shows the culture's short time pattern instead of the
            // Time format.
            if (!WinVer.IsVistaOrHigher())
            {
                timePickerBegin.Format = DateTimePickerFormat.Custom;
                timePickerBegin.CustomFormat = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern;
            }

            datePickerBegin.Value = DateTime.Now;
            timePickerBegin.Value = DateTime.Now;
        }

        /// <summary>
        /// Date from one picker and time from the other; milliseconds are dropped.
        /// </summary>
        public DateTime StartDate
        {
            get
            {
                return new DateTime(datePickerBegin.Value.Year, datePickerBegin.Value.Month, datePickerBegin.Value.Day,
                                    timePickerBegin.Value.Hour, timePickerBegin.Value.Minute, timePickerBegin.Value.Second);
            }
            set
            {
                datePickerBegin.Value = value;
                timePickerBegin.Value = value;
            }
        }

        /// <summary>
        /// A start that has already passed would never run, so it is refused.
        /// </summary>
        public bool ValidateData()
        {
            if (StartDate < DateTime.Now.AddMinutes(-1))
            {
                Balloon.Helper.ShowMessageBalloon(datePickerBegin, "Incorrect start date",
                                                    "The task runs once, so its start cannot be in the past", Balloon.TooltipIcon.Warning);
                return false;
            }
            return true;
        }
    }
}
