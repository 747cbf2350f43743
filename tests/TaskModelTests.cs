/*
 * Checks TaskSettings persistence and the texts derived from triggers and actions. SaveAndLoad
 * writes settings to a temporary file, lets an optional callback read or change that file, and
 * loads it back under the same task name. Xml serializes any object with XmlSerializer, so two
 * objects are compared by their serialized values rather than by reference. The tests cover round
 * trips for a range of trigger and action types, password handling in the file,
 * ParseTaskCommandLine, and the Description strings.
 */
using System;
using System.Collections;
using System.IO;
using System.Xml.Serialization;
using TaskScheduler.Common;
using wizard.Task;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The task definition file (TaskSettings.Save/Load), the launcher's command lines and the
    /// texts the finish page shows.
    /// </summary>
    public class TaskModelTests
    {
        static string Xml(object value)
        {
            StringWriter writer = new StringWriter();
            // XmlSerializer writes public read/write fields and properties, so equal XML means
            // equal values for those members.
            new XmlSerializer(value.GetType()).Serialize(writer, value);
            return writer.ToString();
        }

        static TaskSettings SaveAndLoad(TaskSettings settings, Action<string> between = null)
        {
            // GetTempFileName creates an empty file with a unique name for Save to overwrite.
            string file = Path.GetTempFileName();
            try
            {
                settings.Save(file);
                if (between != null)
                    between(file);
                return TaskSettings.Load(file, settings.TaskName);
            }
            finally
            {
                // The file is deleted even when Save or Load throws.
                File.Delete(file);
            }
        }

        [Fact]
        public void SaveAndLoad_GiveBackEveryTriggerAndActionWithItsValues()
        {
            DateTime begin = new DateTime(2026, 12, 14, 9, 30, 0);
            DailyTrigger daily = new DailyTrigger { BeginDate = begin, Recurrence = 3, EndDate = begin.AddDays(30) };
            MonthlyTrigger monthly = new MonthlyTrigger { BeginDate = begin, WeekUsed = true, Week = 5, Day = 2, Months = "100000000001" };
            ContinuouslyTrigger continuously = new ContinuouslyTrigger { BeginDate = begin, Period = 5400, PeriodLimited = true,
                BeginLimit = begin, EndLimit = begin.AddHours(8) };
            Trigger[] triggers = {
                daily,
                new WeeklyTrigger { BeginDate = begin, Recurrence = 2, DaysOfWeek = "0101000" },
                monthly, continuously,
                new OnceTrigger { StartDate = begin },
                new HotKeyTrigger { HotKey = System.Windows.Forms.Keys.F7, HotKeyModifiers = System.Windows.Forms.Keys.Control },
                new LogonTrigger { UserName = "someone", Password = "", UserLogonType = LogonTrigger.LogonType.CustomUser },
                new LanPlugTrigger { DomainName = "office", WildcardsUse = true },
                new StorageTrigger { VolumeName = "USB*", WildcardsUse = true },
                new WakeupTrigger(), new IdleTrigger(), new InetPlugTrigger(),
            };
            // Nine actions against twelve triggers.
            TaskScheduler.Common.Action[] actions = {
                new StartAppAction { FileName = "%ProgramFiles%\\app dir\\app.exe", Arguments = "-x \"a b\"" },
                new SendMailAction { AddressTo = "to@example.com", Subject = "s", MessageText = "line1\nline2",
                    AttachedFiles = new ArrayList { "/tmp/a.txt" },
                    Advanced = new MailSettings { ServerAddress = "localhost", ServerPort = 2525, SenderAddress = "me@example.com",
                        UserInfo = new MailSettings.Authorization("me", "") } },
                new NetMessageAction { Computers = "pc1, pc2", MessageText = "hello" },
                new MsgShowAction { MessageText = "hi", SoundFile = "/tmp/s.wav" },
                new PlaySoundAction { FileName = "/tmp/s.wav", UseExternalPlayer = true },
                new KillProcessAction { KillByWindowTitle = true, WindowTitle = "Note*", WildcardsUse = true },
                new TurnOffAction { ActionType = TurnOffAction.TurnOffType.LogOff, ShowConfirmation = true },
                new TurnOffMonitorAction(),
                new FileSyncAction { FirstFolder = "/tmp/a", SecondFolder = "/tmp/b", SyncDirection = FileSyncAction.Direction.SyncBoth,
                    Options = new FileSyncOptions { BackupsNumber = 3, IgnorePattern = "*.tmp", Subfolders = "x" } },
            };

            // The loop runs max(12, 9) = 12 times. i % length pairs each trigger with an action,
            // so triggers 9 to 11 reuse actions 0 to 2.
            for (int i = 0; i < Math.Max(triggers.Length, actions.Length); i++)
            {
                TaskSettings settings = new TaskSettings();
                settings.TaskName = "task " + i;
                settings.Description = "description";
                settings.Trigger = triggers[i % triggers.Length];
                settings.Action = actions[i % actions.Length];

                TaskSettings loaded = SaveAndLoad(settings);

                // TaskId survives the round trip, so the id is written to the file and not made
                // anew on Load.
                Assert.Equal(settings.TaskId, loaded.TaskId);
                Assert.Equal("description", loaded.Description);
                Assert.Equal(settings.Trigger.GetType(), loaded.Trigger.GetType());
                Assert.Equal(Xml(settings.Trigger), Xml(loaded.Trigger));
                // Description is compared separately because it is derived from the trigger's
                // values.
                Assert.Equal(settings.Trigger.Description, loaded.Trigger.Description);
                Assert.Equal(settings.Action.GetType(), loaded.Action.GetType());
                Assert.Equal(settings.Action.ActionId, loaded.Action.ActionId);
                Assert.Equal(Xml(settings.Action), Xml(loaded.Action));
            }
        }

        [Fact]
        public void Password_IsWrittenEncrypted_AndEraseSecureInfoBlanksIt()
        {
            TaskSettings settings = new TaskSettings();
            settings.TaskName = "startup";
            settings.Trigger = new StartupTrigger { UserName = "someone", Password = "s3cret pass" };
            settings.Action = new SendMailAction { AddressTo = "to@example.com",
                Advanced = new MailSettings { UserInfo = new MailSettings.Authorization("me", "S3cretPw") } };

            string text = null;
            // The callback keeps the raw file text for the checks below.
            TaskSettings loaded = SaveAndLoad(settings, file => text = File.ReadAllText(file));
            // Neither password appears in the file as plain text, yet both come back intact after
            // Load.
            Assert.DoesNotContain("s3cret", text);
            Assert.DoesNotContain("S3cretPw", text);
            Assert.Equal("s3cret pass", ((StartupTrigger)loaded.Trigger).Password);
            Assert.Equal("S3cretPw", ((SendMailAction)loaded.Action).Advanced.UserInfo.Password);

            // EraseSecureInfo works on the saved file. It blanks the trigger's password, keeps the
            // user name, and leaves the mail password alone.
            loaded = SaveAndLoad(settings, file => TaskSettings.EraseSecureInfo(file));
            Assert.Equal("", ((StartupTrigger)loaded.Trigger).Password);
            Assert.Equal("someone", ((StartupTrigger)loaded.Trigger).UserName);
            Assert.Equal("S3cretPw", ((SendMailAction)loaded.Action).Advanced.UserInfo.Password);
        }

        [Fact]
        public void ParseTaskCommandLine_ReadsTheLauncherArguments()
        {
            // The first token is the task id. The quoted path after -run keeps its space.
            TaskSettings.TaskCommandLine run = TaskSettings.ParseTaskCommandLine("abc -run \"/tmp/my tasks/t.xml\"");
            Assert.Equal("abc", run.taskId);
            Assert.Equal("/tmp/my tasks/t.xml", run.configFileName);
            Assert.False(run.bEventHostTrigger);

            // With -startup before -run, the path is still read and the event-host flag stays
            // false.
            TaskSettings.TaskCommandLine startup = TaskSettings.ParseTaskCommandLine("abc -startup -run \"/tmp/t.xml\"");
            Assert.Equal("/tmp/t.xml", startup.configFileName);
            Assert.False(startup.bEventHostTrigger);

            // -schedule takes the path like -run and sets bEventHostTrigger.
            TaskSettings.TaskCommandLine schedule = TaskSettings.ParseTaskCommandLine("abc -schedule \"/tmp/a b.xml\"");
            Assert.Equal("abc", schedule.taskId);
            Assert.Equal("/tmp/a b.xml", schedule.configFileName);
            Assert.True(schedule.bEventHostTrigger);

            // An empty command line throws rather than returning empty values.
            Assert.ThrowsAny<Exception>(() => TaskSettings.ParseTaskCommandLine(""));
        }

        [Fact]
        public void Descriptions_FollowTheTriggerValues()
        {
            DateTime begin = new DateTime(2026, 12, 14, 9, 30, 0);
            DailyTrigger daily = new DailyTrigger { BeginDate = begin, Recurrence = 1 };
            // A recurrence of 1 reads "every day,", and with no EndDate there is no ending part.
            Assert.Contains("every day,", daily.Description);
            Assert.DoesNotContain("ending", daily.Description);
            daily.Recurrence = 3;
            daily.EndDate = begin.AddDays(10);
            Assert.Contains("every 3 days", daily.Description);
            // The end date is appended in short date format.
            Assert.EndsWith(" and ending " + begin.AddDays(10).ToShortDateString(), daily.Description);

            WeeklyTrigger weekly = new WeeklyTrigger { BeginDate = begin, Recurrence = 1, DaysOfWeek = "1000001" };
            // "1000001" is Sunday and Saturday, in that order. A recurrence of 2 turns "every
            // week" into "every 2 weeks".
            Assert.Contains("every Sun, Sat every week", weekly.Description);
            weekly.Recurrence = 2;
            Assert.Contains("every 2 weeks", weekly.Description);

            MonthlyTrigger monthly = new MonthlyTrigger { BeginDate = begin, Day = 15, Months = "111111111111" };
            // All twelve months set reads "every month".
            Assert.Contains("on day 15 of every month", monthly.Description);
            monthly.WeekUsed = true;
            monthly.Week = 5;
            monthly.Day = 2;
            monthly.Months = "100000000001";
            // Week 5 reads "last" and Day 2 reads "Mon". The first and last month characters give
            // "Jan, Dec".
            Assert.Contains("on last Mon of Jan, Dec", monthly.Description);

            ContinuouslyTrigger continuously = new ContinuouslyTrigger { BeginDate = begin, Period = 600 };
            // 600 seconds reads as minutes only.
            Assert.StartsWith("Every 10 minute(s), starting", continuously.Description);
            continuously.Period = 3600;
            // 3600 seconds shows the hour and a zero minute count; 5400 gives 1 hour and 30
            // minutes.
            Assert.StartsWith("Every 1 hour(s) 0 minute(s), starting", continuously.Description);
            continuously.Period = 5400;
            continuously.PeriodLimited = true;
            continuously.BeginLimit = begin;
            continuously.EndLimit = begin.AddHours(8);
            // With PeriodLimited, the text names the limit times in short time format.
            Assert.StartsWith(string.Format("Every 1 hour(s) 30 minute(s) between {0} and {1}",
                begin.ToShortTimeString(), begin.AddHours(8).ToShortTimeString()), continuously.Description);

            Assert.Equal("Run at user 'someone' logon",
                new LogonTrigger { UserName = "someone", UserLogonType = LogonTrigger.LogonType.CustomUser }.Description);
            // Without CustomUser the user name is left out of the text.
            Assert.Equal("Run at user logon", new LogonTrigger { UserName = "someone" }.Description);
            Assert.Equal("Start application '/bin/true'", new StartAppAction { FileName = "/bin/true" }.Description);
        }
    }
}
