/*
 * Models the kinds of trigger a scheduled task can have, and turns each one into a readable
 * sentence and into XML attributes. Each leaf class fixes its TaskEvent through the Trigger
 * constructor, exposes any settings as XmlAttribute properties and overrides Description.
 * ExpiredTrigger adds an optional end date, which the date-based triggers append to their own text
 * through base.Description. UserBasedTrigger adds a user name, and a password that is held as
 * given but written to XML through EncryptString. Private helpers build comma lists with
 * AppendComma from strings of '1' and '0' flags.
 */
using System;
using System.Text;
using System.Xml.Serialization;
using System.Windows.Forms;

namespace TaskScheduler.Common
{
    /// <summary>
    /// Root of every trigger. It holds the event kind given at construction and supplies an empty
    /// Description for subclasses to replace.
    /// </summary>
    public class Trigger
    {
        TaskEvent triggerEvent;

        public Trigger(TaskEvent evt)
        {
            triggerEvent = evt;
        }

        /// <summary>
        /// This property has no setter, so XmlSerializer leaves it out. On load, the kind comes
        /// back from the subclass constructor rather than from the XML.
        /// </summary>
        public TaskEvent EventId 
        { 
            get 
            { 
                return triggerEvent; 
            } 
        }

        /// <summary>
        /// Empty by default. ExpiredTrigger returns only its end-date suffix, so the date triggers
        /// build the main sentence and then add base.Description.
        /// </summary>
        [XmlIgnore]
        public virtual string Description 
        { 
            get 
            { 
                return ""; 
            } 
        }

        /// <summary>
        /// Adds ", " only when the builder already has text, so the first item gets no separator:
        /// Sun and then Tue gives "Sun, Tue".
        /// </summary>
        protected static void AppendComma(StringBuilder str, string text)
        {
            if (str.Length != 0)
                str.Append(", ");
            str.Append(text);
        }
    }

    /// <summary>
    /// Adds an optional end date for the daily, weekly, monthly and continuous triggers.
    /// bUseEndDate tells whether dateTimeEnd means anything.
    /// </summary>
    public class ExpiredTrigger : Trigger
    {
        private bool bUseEndDate;
        private DateTime dateTimeEnd;

        public ExpiredTrigger(TaskEvent evt): base(evt)
        {
            // A new trigger has no end date until EndDate or EndDateSpecified is set.
            bUseEndDate = false;
        }

        #region Xml Serialization Suppport
        /// <summary>
        /// Setting the date also turns the end date on, so reading an EndDate attribute from XML is
        /// enough to enable it.
        /// </summary>
        [XmlAttribute("EndDate")]
        public DateTime EndDate
        {
            get { return dateTimeEnd; }
            set { bUseEndDate = true; dateTimeEnd = value; }
        }

        /// <summary>
        /// XmlSerializer reads this to decide whether to write EndDate. When it is false, the
        /// attribute is left out.
        /// </summary>
        [XmlIgnore]
        public bool EndDateSpecified
        {
            get { return bUseEndDate; }
            set { bUseEndDate = value; }
        }

        #endregion

        [XmlIgnore]
        public override string Description
        {
            get
            {
                // Without an end date the suffix is empty, so subclasses can append it
                // unconditionally.
                if (!bUseEndDate)
                    return "";

                // The leading space lets this follow the subclass text directly, as in "...,
                // starting <date> and ending <date>".
                return String.Format(" and ending {0}", dateTimeEnd.ToShortDateString());
            }
        }
    }

    [XmlRoot("Daily")]
    public class DailyTrigger : ExpiredTrigger
    {
        private DateTime dateTimeBegin;
        private int recurrence;

        /// <summary>
        /// XmlSerializer needs this parameterless constructor, and it also fixes the kind to Daily.
        /// </summary>
        public DailyTrigger() : base(TaskEvent.Daily){}

        [XmlAttribute("BeginDate")]
        public DateTime BeginDate
        {
            get { return dateTimeBegin; }
            set { dateTimeBegin = value; }
        }

        [XmlAttribute("Recurrence")]
        public int Recurrence
        {
            get { return recurrence; }
            set { recurrence = value; }
        }

        [XmlIgnore]
        public override string Description
        {
            get
            {
                // Recurrence 1 reads "every day" and 3 reads "every 3 days". Time and date use the
                // current culture's short formats, and the end-date suffix comes last.
                return String.Format("At {0} every {1}, starting {2}",
                    BeginDate.ToShortTimeString(),
                    (1 == recurrence ? "day" : string.Format("{0} days", 
                    recurrence)), BeginDate.ToShortDateString()) + base.Description;
            }
        }
    }

    [XmlRoot("Weekly")]
    public class WeeklyTrigger : ExpiredTrigger
    {
        private DateTime dateTimeBegin;
        private int recurrence;
        /// <summary>
        /// Seven '1' or '0' characters, Sunday first; GetDaysOfWeekString reads them.
        /// </summary>
        private string daysOfWeek;

        public WeeklyTrigger() : base(TaskEvent.Weekly) { }

        #region Xml Serialization Support
        [XmlAttribute("BeginDate")]
        public DateTime BeginDate
        {
            get { return dateTimeBegin; }
            set { dateTimeBegin = value; }
        }

        [XmlAttribute("Recurrence")]
        public int Recurrence
        {
            get { return recurrence; }
            set { recurrence = value; }
        }

        [XmlAttribute("DaysOfWeek")]
        public string DaysOfWeek
        {
            get { return daysOfWeek; }
            set { daysOfWeek = value; }
        }
        #endregion

        [XmlIgnore]
        public override string Description
        {
            get
            {
                // The days come before the week interval: days "1010000" with recurrence 2 read
                // "every Sun, Tue every 2 weeks".
                return String.Format("At {0} every {1} every {2}, starting {3}",
                    BeginDate.ToShortTimeString(),
                    GetDaysOfWeekString(),
                    (1 == recurrence ? "week" : string.Format("{0} weeks", recurrence)),
                    BeginDate.ToShortDateString()) + base.Description;
            }
        }

        /// <summary>
        /// Reads the first seven characters of DaysOfWeek, from index 0 for Sunday to 6 for
        /// Saturday. Any character other than '1' skips that day, and the string must have at least
        /// seven characters or indexing throws. All '0' gives an empty list.
        /// </summary>
        private string GetDaysOfWeekString()
        {
            StringBuilder str = new StringBuilder();
            if ('1' == DaysOfWeek[0])
                AppendComma(str, "Sun");
            if ('1' == DaysOfWeek[1])
                Trigger.AppendComma(str, "Mon");
            if ('1' == DaysOfWeek[2])
                Trigger.AppendComma(str, "Tue");
            if ('1' == DaysOfWeek[3])
                Trigger.AppendComma(str, "Wed");
            if ('1' == DaysOfWeek[4])
                Trigger.AppendComma(str, "Thu");
            if ('1' == DaysOfWeek[5])
                Trigger.AppendComma(str, "Fri");
            if ('1' == DaysOfWeek[6])
                Trigger.AppendComma(str, "Sat");

            return str.ToString();
        }
    }

    [XmlRoot("Monthly")]
    public class MonthlyTrigger : ExpiredTrigger
    {
        private DateTime dateTimeBegin;
        /// <summary>
        /// Chooses how Day is read. False means a day of the month, and true means a weekday in a
        /// given week.
        /// </summary>
        private bool bWeekUsed;
        /// <summary>
        /// Day of the month when bWeekUsed is false; otherwise a weekday, from 1 = Sun to 7 = Sat.
        /// </summary>
        private int day;
        /// <summary>
        /// Week of the month from 1 to 4, with 5 meaning the last one. It is used only when
        /// bWeekUsed is true.
        /// </summary>
        private int week;
        /// <summary>
        /// Twelve '1' or '0' flags, January first.
        /// </summary>
        private string months;

        public MonthlyTrigger():base(TaskEvent.Monthly){}

        #region Xml Serialization Support
        [XmlAttribute("BeginDate")]
        public DateTime BeginDate
        {
            get { return dateTimeBegin; }
            set { dateTimeBegin = value; }
        }

        [XmlAttribute("WeekUsed")]
        public bool WeekUsed
        {
            get { return bWeekUsed; }
            set { bWeekUsed = value; }
        }

        [XmlAttribute("Day")]
        public int Day
        {
            get { return day; }
            set { day = value; }
        }

        [XmlAttribute("Week")]
        public int Week
        {
            get { return week; }
            set { week = value; }
        }

        [XmlAttribute("Months")]
        public string Months
        {
            get { return months; }
            set { months = value; }
        }
        #endregion

        [XmlIgnore]
        public override string Description
        {
            get
            {
                // Example: with weeks used, week 5, day 6 and all months '1', this gives "At
                // <time> on last Fri of every month, starting <date>".
                return String.Format("At {0} on {1} of {2}, starting {3}",
                    BeginDate.ToShortTimeString(),
                    GetDaysDescription(),
                    GetMonthsDescription(),
                    BeginDate.ToShortDateString()) + base.Description;
            }
        }

        /// <summary>
        /// Day 15 without weeks gives "day 15". With week 2 and day 3 it gives "second Tue".
        /// </summary>
        private string GetDaysDescription()
        {
            if (!bWeekUsed)
                return String.Format("day {0}", day);

            return String.Format("{0} {1}", GetWeekString(), GetDayString());
        }

        private string GetWeekString()
        {
            // Values outside 1 to 5 give an empty word.
            switch (week)
            {
                case 1:
                    return "first";
                case 2:
                    return "second";
                case 3:
                    return "third";
                case 4:
                    return "fourth";
                case 5:
                    return "last";
            }
            return "";
        }

        private string GetDayString()
        {
            // Values outside 1 to 7 give an empty word.
            switch (day)
            {
                case 1:
                    return "Sun";
                case 2:
                    return "Mon";
                case 3:
                    return "Tue";
                case 4:
                    return "Wed";
                case 5:
                    return "Thu";
                case 6:
                    return "Fri";
                case 7:
                    return "Sat";
            }
            return "";
        }

        /// <summary>
        /// A string with no '0' counts as every month. Otherwise each of the first twelve
        /// characters equal to '1' adds its month, so "101000000000" gives "Jan, Mar". Once the
        /// string contains a '0', it must be at least twelve characters long.
        /// </summary>
        private string GetMonthsDescription()
        {
            if (months.Contains("0"))
            {
                StringBuilder str = new StringBuilder();
                if ('1' == months[0])
                    Trigger.AppendComma(str, "Jan");
                if ('1' == months[1])
                    Trigger.AppendComma(str, "Feb");
                if ('1' == months[2])
                    Trigger.AppendComma(str, "Mar");
                if ('1' == months[3])
                    Trigger.AppendComma(str, "Apr");
                if ('1' == months[4])
                    Trigger.AppendComma(str, "May");
                if ('1' == months[5])
                    Trigger.AppendComma(str, "Jun");
                if ('1' == months[6])
                    Trigger.AppendComma(str, "Jul");
                if ('1' == months[7])
                    Trigger.AppendComma(str, "Aug");
                if ('1' == months[8])
                    Trigger.AppendComma(str, "Sep");
                if ('1' == months[9])
                    Trigger.AppendComma(str, "Oct");
                if ('1' == months[10])
                    Trigger.AppendComma(str, "Nov");
                if ('1' == months[11])
                    Trigger.AppendComma(str, "Dec");

                return str.ToString();
            }
            return "every month";
        }
    }

    /// <summary>
    /// Derives straight from Trigger, so it has no end date, and it stores its single run under the
    /// StartDate attribute.
    /// </summary>
    [XmlRoot("OneTime")]
    public class OnceTrigger : Trigger
    {
        private DateTime dateTimeBegin;

        public OnceTrigger() : base(TaskEvent.OneTime) { }

        #region Xml Serialization Support
        [XmlAttribute("StartDate")]
        public DateTime StartDate
        {
            get { return dateTimeBegin; }
            set { dateTimeBegin = value; }
        }
        #endregion

        [XmlIgnore]
        public override string Description
        {
            get
            {
                return String.Format("At {0} on {1}",
                    StartDate.ToShortTimeString(), StartDate.ToShortDateString());
            }
        }
    }

    /// <summary>
    /// Repeats every Period seconds from BeginDate, optionally only inside a daily time window.
    /// </summary>
    [XmlRoot("Continuously")]
    public class ContinuouslyTrigger : ExpiredTrigger
    {
        private DateTime dateTimeBegin;
        /// <summary>
        /// Period length in seconds. Fractions are cut off when it is shown.
        /// </summary>
        private double periodSeconds;
        /// <summary>
        /// One flag lies behind PeriodLimited, BeginLimitSpecified and EndLimitSpecified, so
        /// setting any of them changes all three.
        /// </summary>
        private bool bUsePeriodLimits;

        private DateTime timePeriodBegin;
        private DateTime timePeriodEnd;
  
        public ContinuouslyTrigger() : base(TaskEvent.Continuously){}

        #region Xml Serialization Support
        [XmlAttribute("BeginDate")]
        public DateTime BeginDate
        {
            get { return dateTimeBegin; }
            set { dateTimeBegin = value; }
        }

        [XmlAttribute("Period")]
        public double Period
        {
            get { return periodSeconds; }
            set { periodSeconds = value; }
        }

        [XmlAttribute("PeriodLimited")]
        public bool PeriodLimited
        {
            get { return bUsePeriodLimits; }
            set { bUsePeriodLimits = value; }
        }

        /// <summary>
        /// With the window off, XmlSerializer omits BeginLimit and EndLimit as well.
        /// </summary>
        [XmlIgnore]
        public bool BeginLimitSpecified
        {
            get { return bUsePeriodLimits; }
            set { bUsePeriodLimits = value; }
        }

        [XmlIgnore]
        public bool EndLimitSpecified
        {
            get { return bUsePeriodLimits; }
            set { bUsePeriodLimits = value; }
        }

        [XmlAttribute("BeginLimit")]
        public DateTime BeginLimit
        {
            get { return timePeriodBegin; }
            set { timePeriodBegin = value; }
        }

        [XmlAttribute("EndLimit")]
        public DateTime EndLimit
        {
            get { return timePeriodEnd; }
            set { timePeriodEnd = value; }
        }
        #endregion

        [XmlIgnore]
        public override string Description
        {
            get
            {
                // Example: 5400 seconds with a window gives "Every 1 hour(s) 30 minute(s) between
                // <time> and <time>, starting <date>", plus any end date.
                return String.Format("Every {0}, starting {1}",
                    GetPeriodDescription(),BeginDate.ToShortDateString()) + base.Description;
            }
        }

        private string GetPeriodDescription()
        {
            StringBuilder str = new StringBuilder();
            // The cast drops fractional seconds. Only the Hours and Minutes components are
            // printed, so 90 seconds reads "1 minute(s)".
            TimeSpan spn = new TimeSpan(0, 0, (int)periodSeconds);

            // From one hour up the hours are shown, so exactly 3600 reads "1 hour(s) 0 minute(s)".
            if (periodSeconds >= 3600)
                str.AppendFormat("{0} hour(s) {1} minute(s)", spn.Hours, spn.Minutes);
            else
                str.AppendFormat("{0} minute(s)", spn.Minutes);

            // Only the time-of-day part of each window limit is shown.
            if(bUsePeriodLimits)
                str.AppendFormat(" between {0} and {1}", 
                    timePeriodBegin.ToShortTimeString(), timePeriodEnd.ToShortTimeString());

            return str.ToString();
        }
     }

    /// <summary>
    /// Holds a key and its modifier keys as Windows Forms Keys values, but writes them to XML as
    /// two integers.
    /// </summary>
    [XmlRoot("HotKey")]
    public class HotKeyTrigger : Trigger
    {
        Keys hotKey;
        Keys hotKeyModifiers;

        public HotKeyTrigger() : base(TaskEvent.HotKey) { }

        /// <summary>
        /// Keys is kept out of the XML; VirtualKey carries the same value as an integer.
        /// </summary>
        [XmlIgnore]
        public Keys HotKey
        {
            get{return hotKey;}
            set { hotKey = value; }
        }

        #region Xml Serialization Support
        [XmlAttribute("VirtualKey")]
        public int VirtualKey
        {
            get { return (int)hotKey; }
            set{hotKey = (Keys)value;}
        }

        /// <summary>
        /// Compact modifier bits, used only in the XML form.
        /// </summary>
        private enum Modifiers
        {
            MOD_ALT = 0x0001,
            MOD_CONTROL = 0x0002,
            MOD_SHIFT = 0x0004,
        }
    
        [XmlIgnore]
        public Keys HotKeyModifiers
        {
            get { return hotKeyModifiers; }
            set { hotKeyModifiers = value; }
        }

        /// <summary>
        /// Maps each Keys modifier bit to a small flag, so Control plus Shift gives 2 | 4 = 6. Bits
        /// other than these three modifiers are dropped.
        /// </summary>
        [XmlAttribute("Modifiers")]
        public int HotKeyModifiersFlags
        {
            get 
            {
                int mod = 0;
                
                if(0 != ((int)hotKeyModifiers & (int)Keys.Alt))
                    mod|=(int)Modifiers.MOD_ALT;
                
                if(0 != ((int)hotKeyModifiers & (int)Keys.Control))
                    mod |= (int)Modifiers.MOD_CONTROL;
                
                if(0 != ((int)hotKeyModifiers & (int)Keys.Shift))
                    mod |= (int)Modifiers.MOD_SHIFT;

                return mod;
            }
            set 
            {
                // Starts from None so that bits of an earlier value don't survive; unknown bits in
                // value are ignored.
                hotKeyModifiers = Keys.None;

                if (0 != (value & (int)Modifiers.MOD_ALT))
                    hotKeyModifiers |= Keys.Alt;
                if (0 != (value & (int)Modifiers.MOD_CONTROL))
                    hotKeyModifiers |= Keys.Control;
                if (0 != (value & (int)Modifiers.MOD_SHIFT))
                    hotKeyModifiers |= Keys.Shift;
            }
        }
        #endregion

        [XmlIgnore]
        public override string Description
        {
            get
            {
                // Modifiers print through Keys.ToString, so several modifiers appear as a comma
                // list of names.
                return string.Format("Run when key pressed '{0} + {1}'",
                    hotKeyModifiers.ToString(), hotKey.ToString());
            }
        }
    }

    /// <summary>
    /// Adds account details for triggers that run for a user; the subclasses fix the event kind.
    /// </summary>
    public class UserBasedTrigger : Trigger
    {
        private string userName;
        private string password;

        public UserBasedTrigger(TaskEvent evt): base(evt){}

        #region Xml Serialization Support
        /// <summary>
        /// The empty setter lets XmlSerializer assign it with no effect. The getter makes the
        /// UserName attribute appear only when the name is non-empty.
        /// </summary>
        [XmlIgnore]
        public bool UserNameSpecified
        {
            get { return (userName.Length != 0); }
            set { }
        }

        [XmlAttribute("UserName")]
        public string UserName
        {
            get { return userName; }
            set { userName = value; }
        }
        
        /// <summary>
        /// The plain password is never written to XML directly; CryptedPassword is its XML form.
        /// </summary>
        [XmlIgnore]
        public string Password
        {
            get { return password; }
            set { password = value; }
        }

        /// <summary>
        /// Written to XML under the name Password after EncryptString, and passed through
        /// DecryptString when it is read back.
        /// </summary>
        [XmlAttribute("Password")]
        public string CryptedPassword
        {
            get { return tools.SecureString.EncryptString(password); }
            set { password = tools.SecureString.DecryptString(value); }
        }
        #endregion
    }

    [XmlRoot("Startup")]
    public class StartupTrigger : UserBasedTrigger
    {
        public StartupTrigger():base(TaskEvent.Startup){}

        [XmlIgnore]
        public override string Description
        {
            get
            {
                return "Run at system startup";
            }
        }
    }

    [XmlRoot("Logon")]
    public class LogonTrigger : UserBasedTrigger
    {
        /// <summary>
        /// Only CustomUser puts the user name into the description.
        /// </summary>
        public enum LogonType
        {
            CurrentUser,
            CustomUser,
            None
        }

        private LogonType logonType;

        public LogonTrigger():base(TaskEvent.Logon){}

        #region Xml Serialization Support
        [XmlAttribute("UserLogonType")]
        public LogonType UserLogonType
        {
            get { return logonType; }
            set { logonType = value; }
        }
        #endregion

        [XmlIgnore]
        public override string Description
        {
            get
            {
                // CurrentUser and None both give the generic text.
                if(LogonType.CustomUser == logonType)
                    return string.Format("Run at user '{0}' logon", this.UserName);

                return string.Format("Run at user logon");
            }
        }
    }

    /// <summary>
    /// Runs on a local network connection, optionally matched against DomainName.
    /// </summary>
    [XmlRoot("LanPlug")]
    public class LanPlugTrigger : Trigger
    {
        private string domainName;
        private bool useWildcards;

        public LanPlugTrigger() : base(TaskEvent.LanPlug) { }
        #region Xml Serialization Support
        [XmlAttribute("DomainName")]
        public string DomainName
        {
            get { return domainName; }
            set { domainName = value; }
        }

        /// <summary>
        /// Stored under the attribute name UseWildcards.
        /// </summary>
        [XmlAttribute("UseWildcards")]
        public bool WildcardsUse
        {
            get { return useWildcards; }
            set { useWildcards = value; }
        }
        #endregion

        [XmlIgnore]
        public override string Description
        {
            get
            {
                // An empty DomainName leaves the name clause out.
                return String.Format("Run when computer plugged to local network {0}",
                    DomainName.Length == 0 ? "" : 
                    string.Format("with name '{0}'",DomainName));
            }
        }
    }

    [XmlRoot("StoragePlug")]
    public class StorageTrigger : Trigger
    {
        private string volumeName;
        private bool useWildcards;

        public StorageTrigger() : base(TaskEvent.StoragePlug) { }

        #region Xml Serialization Support
        [XmlAttribute("VolumeName")]
        public string VolumeName
        {
            get { return volumeName; }
            set { volumeName = value; }
        }

        /// <summary>
        /// Stored under the attribute name UseWildcards.
        /// </summary>
        [XmlAttribute("UseWildcards")]
        public bool WildcardsUse
        {
            get { return useWildcards; }
            set { useWildcards = value; }
        }
        #endregion

        [XmlIgnore]
        public override string Description
        {
            get
            {
                // An empty VolumeName leaves the volume clause out.
                return String.Format("Run when the external storage attached {0}",
                    VolumeName.Length == 0 ? "" :
                    string.Format("with volume name '{0}'",VolumeName));
            }
        }
   }

    /// <summary>
    /// Has no settings of its own: only the event kind and a fixed description.
    /// </summary>
    [XmlRoot("WakeUp")]
    public class WakeupTrigger : Trigger
    {
        public WakeupTrigger() : base(TaskEvent.WakeUp) { }

        [XmlIgnore]
        public override string Description
        {
            get
            {
                return "Run when computer wake up";
            }
        }
    }

     /// <summary>
     /// Like WakeupTrigger, it carries nothing but its kind and fixed text.
     /// </summary>
     [XmlRoot("Idle")]
    public class IdleTrigger : Trigger
    {
         public IdleTrigger() : base(TaskEvent.Idle) { }

         [XmlIgnore]
         public override string Description
         {
             get
             {
                 return "Run when idle";
             }
         }
    }

     /// <summary>
     /// Also carries nothing but its kind and fixed text.
     /// </summary>
     [XmlRoot("InetPlug")]
     public class InetPlugTrigger : Trigger
     {
         public InetPlugTrigger() : base(TaskEvent.InetPlug) { }

         [XmlIgnore]
         public override string Description
         {
             get
             {
                 return "Run when computer connected to the internet";
             }
         }
     }
}
