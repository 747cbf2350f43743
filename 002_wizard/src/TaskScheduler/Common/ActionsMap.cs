using System;

using wizard.Properties;


namespace TaskScheduler.Common
{
	/// <summary>
	/// Represents the structure of scheduler task/action.
	/// </summary>
	public struct SchedulerAction
	{
		/// <summary>
		/// Predefined ID that specifies the type of scheduler action to execute.
		/// </summary>
		public TaskAction actionId;

		/// <summary>
		/// Action title.
		/// </summary>
		public string title;
		/// <summary>
		/// Description of the action.
		/// </summary>
		public string details;
		/// <summary>
		/// Id of the icon associated with this action.
		/// </summary>
		public int iconId;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="_id">Action identifier.</param>
		/// <param name="_title">Action title.</param>
		/// <param name="_details">Action details.</param>
		/// <param name="_iconId">Action's icon identifier.</param>
		public SchedulerAction(TaskAction _id, string _title, string _details, int _iconId)
		{
			// This is a struct, so copies taken from the actions array do not change the array
			// entries.
			actionId = _id;

			title = _title;
			details = _details;

			// The number is passed through without checks. What it selects is decided by the code
			// that reads it.
			iconId = _iconId;
		}
	}

	/// <summary>
	/// Class that contains all of the scheduled tasks/actions (the tasks that are available for schedulling).
	/// </summary>
	public class SchedulerActionMap
	{
		/// <summary>
		/// Default constructor.
		/// </summary>
		public SchedulerActionMap()
		{
		}

		/// <summary>
		/// An array of all the scheduled actions/tasks.
		/// </summary>
		public static SchedulerAction[] actions =
			new SchedulerAction[]
			{ 
				new SchedulerAction(TaskAction.StartApp, Resources.s_StartApp,
				Resources.s_StartAppDesc, 0), 

				new SchedulerAction(TaskAction.FileSync, Resources.s_Synchronize,
				Resources.s_SynchronizeDesc, 8), 

				new SchedulerAction(TaskAction.SendMail, Resources.s_SendMail,
				Resources.s_SendMailDesc, 1), 

				new SchedulerAction(TaskAction.SendNetworkMessage, Resources.s_SendNetworkMessage,
				Resources.s_SendNetworkMessageDesc, 2),

				new SchedulerAction(TaskAction.ShowMessage, Resources.s_DisplayMessage,
				Resources.s_DisplayMessageDesc, 3), 

				new SchedulerAction(TaskAction.PlaySound, Resources.s_PlaySound,
				Resources.s_PlaySoundDesc, 4), 
				
				new SchedulerAction(TaskAction.KillProcess, Resources.s_KillProcess,
				Resources.s_KillProcessDesc, 5), 

				new SchedulerAction(TaskAction.TurnOffComputer, Resources.s_TurnOff,
				Resources.s_TurnOffDesc, 6),  

				new SchedulerAction(TaskAction.TurnOffMonitor, Resources.s_TurnOffMon,
				Resources.s_TurnOffMonDesc, 7), 
			};
	}
}
