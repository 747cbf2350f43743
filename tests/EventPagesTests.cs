/*
 * Opens AddTaskWizard for one TaskEvent at a time: the event is chosen in ListPageControl and the
 * wizard steps to that event's own page. Each test then fills the page's controls and reads the
 * trigger the page leaves in GetTaskSettings. NextTrigger clears Trigger before ForceNext, so a
 * null result means the page refused its input and a non-null result is the trigger it built. Most
 * tests first set input the page should refuse, check for null, then correct it and check the
 * trigger's values. The last test goes the other way: it starts from settings that already hold a
 * trigger and checks that the page shows it.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;
using TaskScheduler.Common;
using wizard.Dialog;
using wizard.Task;
using Xunit;
using static Tests.Ui;

namespace Tests
{
    /// <summary>
    /// Each event through the wizard as it joins the pages: AddTaskWizard, the event page, the
    /// event's own page, and the trigger it leaves in the task settings.
    /// </summary>
    public class EventPagesTests
    {
        /// <summary>
        /// A new wizard with the event chosen, on the event's page.
        /// </summary>
        static AddTaskWizard Open(TaskEvent evt)
        {
            AddTaskWizard wiz = Wizard();
            // The list's ids are the TaskEvent values cast to int.
            FindType<ListPageControl>(wiz).SelectedId = (int)evt;
            Next(wiz);
            return wiz;
        }

        static Trigger NextTrigger(AddTaskWizard wiz)
        {
            // Clearing first matters. Otherwise a trigger left by an earlier accepted step would
            // hide a later refusal.
            wiz.GetTaskSettings().Trigger = null;
            wiz.ForceNext();
            return wiz.GetTaskSettings().Trigger;
        }

        [Fact]
        public void DailyAndContinuously()
        {
            using (AddTaskWizard wiz = Open(TaskEvent.Daily))
            {
                // A start days ahead is not checked against the end date while that is unused.
                Find<DateTimePicker>(wiz, "datePickerBegin").Value = DateTime.Now.AddDays(3);
                // Recurrence comes back as 1 because it was not changed.
                Assert.Equal(1, ((DailyTrigger)NextTrigger(wiz)).Recurrence);
            }

            using (AddTaskWizard wiz = Open(TaskEvent.Continuously))
            {
                DateTimePicker every = Find<DateTimePicker>(wiz, "timePickedEvery");
                // A zero period is refused.
                every.Value = new DateTime(2000, 1, 1, 0, 0, 0);
                Assert.Null(NextTrigger(wiz));
                every.Value = new DateTime(2000, 1, 1, 0, 10, 0);
                // Ten minutes on the picker gives 10 × 60 = 600 seconds.
                Assert.Equal(600, ((ContinuouslyTrigger)NextTrigger(wiz)).Period);
            }
        }

        [Fact]
        public void WeeklyNeedsADay()
        {
            using (AddTaskWizard wiz = Open(TaskEvent.Weekly))
            {
                foreach (string day in new[] { "Sunday", "Monday", "Tuesday", "Wednesday", "Thursday", "Friday", "Saturday" })
                    Find<CheckBox>(wiz, "checkBox" + day).Checked = false;
                Assert.Null(NextTrigger(wiz));
                Find<CheckBox>(wiz, "checkBoxMonday").Checked = true;
                // DaysOfWeek has one character per day, starting with Sunday, so Monday alone
                // gives "0100000".
                Assert.Equal("0100000", ((WeeklyTrigger)NextTrigger(wiz)).DaysOfWeek);
            }
        }

        [Fact]
        public void MonthlyNeedsADayAndAMonth()
        {
            using (AddTaskWizard wiz = Open(TaskEvent.Monthly))
            {
                Assert.Null(NextTrigger(wiz));     // neither a day nor a week day chosen
                Find<RadioButton>(wiz, "radioButtonDay").Checked = true;
                // radioButtonDay chooses a fixed day of the month, here the 15th.
                Find<NumericUpDown>(wiz, "numericRecur").Value = 15;
                Assert.Null(NextTrigger(wiz));     // no month
                Find<CheckedListBox>(wiz, "listMonths").SetItemChecked(3, true);
                MonthlyTrigger t = (MonthlyTrigger)NextTrigger(wiz);
                // Checking list item 3 puts the only 1 at the third character of the 12-character
                // Months string.
                Assert.Equal("001000000000", t.Months);
                // WeekUsed is false because the day option, not the week-day option, was chosen.
                Assert.False(t.WeekUsed);
                Assert.Equal(15, t.Day);
            }
        }

        [Fact]
        public void OnceStartsInTheFuture()
        {
            using (AddTaskWizard wiz = Open(TaskEvent.OneTime))
            {
                OncePageControl once = FindType<OncePageControl>(wiz);
                once.StartDate = DateTime.Now.AddDays(-1);
                Assert.Null(NextTrigger(wiz));
                // Tomorrow at 09:00. Date cuts off the current time, so the stored start compares
                // exactly.
                DateTime start = DateTime.Now.AddDays(1).Date.AddHours(9);
                once.StartDate = start;
                Assert.Equal(start, ((OnceTrigger)NextTrigger(wiz)).StartDate);
            }
        }

        [Fact]
        public void HotKeyTakesKeyWithModifiers()
        {
            using (AddTaskWizard wiz = Open(TaskEvent.HotKey))
            {
                Assert.Null(NextTrigger(wiz));
                TextBox field = Find<TextBox>(wiz, "textBoxHotKey");
                // The key as the text box receives it (SendKeys does nothing under Mono and Xvfb).
                typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(field, new object[] { new KeyEventArgs(Keys.K | Keys.Control | Keys.Alt) });
                // The text lists the modifiers before the key.
                Assert.Equal("Ctrl + Alt + K", field.Text);
                HotKeyTrigger t = (HotKeyTrigger)NextTrigger(wiz);
                Assert.Equal(Keys.K, t.HotKey);
                // The trigger keeps the key and its modifiers in separate fields.
                Assert.Equal(Keys.Control | Keys.Alt, t.HotKeyModifiers);
            }
        }

        [Fact]
        public void NetworkAndStorageNeedAName()
        {
            using (AddTaskWizard wiz = Open(TaskEvent.LanPlug))
            {
                Find<RadioButton>(wiz, "radioButtonWorkgroup").Checked = true;
                // The workgroup choice needs a name, and the box is still empty.
                Assert.Null(NextTrigger(wiz));
                Find<TextBox>(wiz, "textBoxDomainName").Text = "WORKGROUP";
                Assert.Equal("WORKGROUP", ((LanPlugTrigger)NextTrigger(wiz)).DomainName);
            }
            using (AddTaskWizard wiz = Open(TaskEvent.StoragePlug))
            {
                // An empty volume name is refused.
                Assert.Null(NextTrigger(wiz));
                Find<ComboBox>(wiz, "comboBoxVolumeName").Text = "BACKUP";
                Assert.Equal("BACKUP", ((StorageTrigger)NextTrigger(wiz)).VolumeName);
            }
        }

        /// <summary>
        /// The password check logs on through the native library, which reads /etc/shadow; the
        /// test makes an account for it when it runs as root.
        /// </summary>
        [Fact]
        public void StartupAndLogonCheckTheAccount()
        {
            using (AddTaskWizard wiz = Open(TaskEvent.Logon))
            {
                Find<RadioButton>(wiz, "radioButtonCustom").Checked = true;
                // A user name made only of a space is refused, the same as an empty one.
                Find<TextBox>(wiz, "textBoxUser").Text = " ";
                Assert.Null(NextTrigger(wiz));
                Find<RadioButton>(wiz, "radioButtonCurrent").Checked = true;
                Assert.Equal(LogonTrigger.LogonType.CurrentUser, ((LogonTrigger)NextTrigger(wiz)).UserLogonType);
            }
            using (AddTaskWizard wiz = Open(TaskEvent.Startup))
            {
                // The startup page also refuses an empty user name.
                Find<TextBox>(wiz, "textBoxUser").Text = "";
                Assert.Null(NextTrigger(wiz));
                // The rest needs an account that can log on, and creating one needs root.
                if (Environment.UserName != "root")
                    return;
                // useradd's errors are discarded. chpasswd then sets the account's password.
                Process.Start("sh", "-c \"useradd evtest 2>/dev/null; echo evtest:s3cret | chpasswd\"").WaitForExit();
                Find<TextBox>(wiz, "textBoxUser").Text = "evtest";
                Find<TextBox>(wiz, "textBoxPwd").Text = "wrong";
                // The logon check fails with the wrong password, so no trigger is built.
                Assert.Null(NextTrigger(wiz));
                Find<TextBox>(wiz, "textBoxPwd").Text = "s3cret";
                StartupTrigger t = (StartupTrigger)NextTrigger(wiz);
                Assert.Equal("evtest", t.UserName);
                // The trigger keeps the password as it was typed.
                Assert.Equal("s3cret", t.Password);
                Process.Start("userdel", "evtest").WaitForExit();
            }
        }

        /// <summary>
        /// Editing a task: the event page selects its trigger and the event's page shows it.
        /// </summary>
        [Fact]
        public void EditModeShowsTheTrigger()
        {
            TaskSettings settings = new TaskSettings();
            LogonTrigger logon = new LogonTrigger();
            logon.UserLogonType = LogonTrigger.LogonType.CustomUser;
            logon.UserName = "bob";
            logon.Password = "pw";
            settings.Trigger = logon;
            // Settings that already hold a trigger open the wizard in edit mode.
            using (AddTaskWizard wiz = Wizard(settings))
            {
                // One step from the event page reaches the logon page, which shows the stored user
                // choice and name.
                Next(wiz);
                Assert.True(Find<RadioButton>(wiz, "radioButtonCustom").Checked);
                Assert.Equal("bob", Find<TextBox>(wiz, "textBoxUser").Text);
            }
        }
    }
}
