/*
 * Holds a fixed table of the trigger kinds a task can use. Each entry pairs a TaskEvent value with
 * a localized name, a localized description and an integer that runs from 0 to 12 in array order.
 * The table is built once, when the class is first used, from the wizard's resource strings.
 */
using System.Windows.Forms;

namespace TaskScheduler.Common
{
	public class SchedulerEventMap
	{

		/// <summary>
		/// The integer argument matches each entry's position in the array. Any entry added,
		/// removed or reordered has to keep that number in step with its new position. The field is
		/// public, static and writable, so any code can swap the array.
		/// </summary>
		public static SchedulerEvent[] events = new SchedulerEvent[] {
			new SchedulerEvent(TaskEvent.Daily, wizard.Properties.Resources.s_Daily, wizard.Properties.Resources.s_DailyDesc, 0),
			new SchedulerEvent(TaskEvent.Weekly, wizard.Properties.Resources.s_Weekly, wizard.Properties.Resources.s_WeeklyDesc, 1),
			new SchedulerEvent(TaskEvent.Monthly, wizard.Properties.Resources.s_Monthly, wizard.Properties.Resources.s_MonthlyDesc, 2),
			new SchedulerEvent(TaskEvent.Continuously, wizard.Properties.Resources.s_Cyclic, wizard.Properties.Resources.s_CyclicDesc, 3),
			new SchedulerEvent(TaskEvent.OneTime, wizard.Properties.Resources.s_OneTime, wizard.Properties.Resources.s_OneTimeDesc, 4),
			new SchedulerEvent(TaskEvent.HotKey, wizard.Properties.Resources.s_HotKey, wizard.Properties.Resources.s_HotKeyDesc, 5),
			new SchedulerEvent(TaskEvent.Startup, wizard.Properties.Resources.s_Startup, wizard.Properties.Resources.s_StartupDesc, 6),
			new SchedulerEvent(TaskEvent.Logon, wizard.Properties.Resources.s_Logon, wizard.Properties.Resources.s_LogonDesc, 7),
			new SchedulerEvent(TaskEvent.WakeUp, wizard.Properties.Resources.s_WakeUp, wizard.Properties.Resources.s_WakeUpDesc, 8),
			new SchedulerEvent(TaskEvent.Idle, wizard.Properties.Resources.s_Idle, wizard.Properties.Resources.s_IdleDesc, 9),
			new SchedulerEvent(TaskEvent.LanPlug, wizard.Properties.Resources.s_PluggedToNetwork, wizard.Properties.Resources.s_PluggedToNetworkDesc, 10),
			new SchedulerEvent(TaskEvent.InetPlug, wizard.Properties.Resources.s_PluggedToInternet, wizard.Properties.Resources.s_PluggedToInternetDesc, 11),
			new SchedulerEvent(TaskEvent.StoragePlug, wizard.Properties.Resources.s_DriveAttached, wizard.Properties.Resources.s_DriveAttachedDesc, 12)
		};

	}
}
