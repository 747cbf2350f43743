using System;
using System.Collections;
using System.Xml.Serialization;
using System.Collections.Generic;


namespace TaskScheduler.Common
{
	#region Send mail.
	/// <summary>
	/// "Send mail to address" scheduler task.
	/// </summary>
	[XmlRoot("SendMail")]
	public class SendMailAction : Action
	{
		/// <summary>
		/// Serialized as the "Address" attribute, so the value must fit in one XML attribute.
		/// </summary>
		string emailAddress;
		string subject;

		string messageText;
		/// <summary>
		/// Only string items map to "File" elements, so the XML serializer fails on other item
		/// types in this list.
		/// </summary>
		ArrayList arrAttachedFiles;

		/// <summary>
		/// Written as the nested "ServerOptions" element; the MailSettings type sets its own
		/// layout.
		/// </summary>
		MailSettings smtpOptions;


		/// <summary>
		/// Default constructor.
		/// </summary>
		public SendMailAction()
			: base(TaskAction.SendMail)
		{

		}
		/// <summary>
		/// Address to which mail is sent.
		/// </summary>
		[XmlAttribute("Address")]
		public string AddressTo
		{
			get { return this.emailAddress; }
			set { this.emailAddress = value; }
		}
		/// <summary>
		/// Subject of the message.
		/// </summary>
		[XmlElement("Subject")]
		public string Subject
		{
			get { return this.subject; }
			set { this.subject = value; }
		}
		// <summary>
		// Body text of the message.
		// </summary>
		[XmlIgnore]
		public string MessageText
		{
			get { return this.messageText; }
			set { this.messageText = value; }
		}
		/// <summary>
		/// Body text of the message in Base64 encoding.
		/// </summary>
		[XmlElement("MessageBase64")]
		public string MessageTextBase64
		{
			get { return tools.ConvertBase64.ToBase64(this.messageText); }
			set { this.messageText = tools.ConvertBase64.FromBase64(value); }
		}
		/// <summary>
		/// Array of files attached to the message.
		/// </summary>
		[XmlArray("AttachedFiles"), XmlArrayItem("File", typeof(string))]
		public ArrayList AttachedFiles 
		{
			get { return this.arrAttachedFiles; }
			set { this.arrAttachedFiles = value; }
		}

		/// <summary>
		/// SMTP server and authentication parameters.
		/// </summary>
		[XmlElement("ServerOptions")]
		public MailSettings Advanced
		{
			get { return this.smtpOptions; }
			set { this.smtpOptions = value; }
		}


		/// <summary>
		/// Gets the description of scheduler action.
		/// </summary>
		[XmlIgnore]
		public override string Description
		{
			get
			{
				// Subject and address are shown as they are, with no line-break handling.
				return string.Format("Send mail '{0}' to '{1}'", this.Subject, this.AddressTo);
			}
		}

	}
	#endregion

	#region Send network message.

	/// <summary>
	/// "Send network message" scheduler task.
	/// </summary>
	[XmlRoot("NetworkMessage")]
	public class NetMessageAction : Action
	{
		string messageText;
		string computers;

		/// <summary>
		/// "Default constructor.
		/// </summary>
		public NetMessageAction()
			: base(TaskAction.SendNetworkMessage)
		{
		}

		/// <summary>
		/// List of computers where to send message.
		/// </summary>
		[XmlAttribute("Computers")]
		public string Computers
		{
			get { return this.computers; }
			set { this.computers = value; }
		}

		/// <summary>
		/// Message text.
		/// </summary>
		[XmlIgnore]
		public string MessageText
		{
			get { return this.messageText; }
			set { this.messageText = value; }
		}
		/// <summary>
		/// Message text in Base64 encoding.
		/// </summary>
		[XmlElement("MessageBase64")]
		public string MessageTextBase64
		{
			get { return tools.ConvertBase64.ToBase64(this.messageText); }
			set { this.messageText = tools.ConvertBase64.FromBase64(value); }
		}

		/// <summary>
		/// Gets the description of scheduler action.
		/// </summary>
		[XmlIgnore]
		public override string Description
		{
			get { return string.Format("Send network message to '{0}'", this.Computers); }
		}

	}
	#endregion

	#region Display MessageBox.

	/// <summary>
	/// "Show message" scheduler task.
	/// </summary>
	[XmlRoot("ShowMessage")]
	public class MsgShowAction : Action
	{
		private string soundFile;
		private string messageText;


		/// <summary>
		/// Default constructor.
		/// </summary>
		public MsgShowAction()
			: base(TaskAction.ShowMessage)
		{
		}
		/// <summary>
		/// Path to sound file that will be played when message is displayed.
		/// </summary>
		[XmlAttribute("SoundFile")]
		public string SoundFile
		{
			get { return this.soundFile; }
			set { this.soundFile = value; }
		}

		/// <summary>
		/// Message text.
		/// </summary>
		[XmlIgnore]
		public string MessageText
		{
			get { return messageText; }
			set { messageText = value; }
		}
		/// <summary>
		/// Message text in Base64 encoding.
		/// </summary>
		[XmlElement("MessageBase64")]
		public string MessageTextBase64
		{
			get { return tools.ConvertBase64.ToBase64(this.messageText); }
			set { this.messageText = tools.ConvertBase64.FromBase64(value); }
		}

		/// <summary>
		/// Gets the description of scheduler action.
		/// </summary>
		[XmlIgnore]
		public override string Description
		{
			// "\r\n" is replaced before "\n". Otherwise "a\r\nb" would become "a\r b" instead of
			// "a b". A null MessageText throws NullReferenceException here.
			get { return string.Format("Show message '{0}'", this.MessageText.Replace("\r\n", " ").Replace("\n", " ")); }
		}
	}

	#endregion

	#region Play Sound.
	/// <summary>
	/// "Play sound file" scheduler task.
	/// </summary>
	[XmlRoot("PlaySound")]
	public class PlaySoundAction : Action
	{
		string soundFileName;
		bool bExternalPlayer;

		/// <summary>
		/// "Default constructor.
		/// </summary>
		public PlaySoundAction()
			: base(TaskAction.PlaySound)
		{
		}


		/// <summary>
		/// Path to sound file to be played.
		/// </summary>
		[XmlAttribute("SoundFile")]
		public string FileName
		{
			get { return soundFileName; }
			set { soundFileName = value; }
		}
		/// <summary>
		/// Should an external player be used or scheduler service itself will play the file.
		/// <para>Services do not support sounds very well, so the general approach is to use external player.</para>
		/// </summary>
		[XmlAttribute("UseExternalPlayer")]
		public bool UseExternalPlayer
		{
			get { return bExternalPlayer; }
			set { bExternalPlayer = value; }
		}


		/// <summary>
		/// Gets the description of scheduler action.
		/// </summary>
		[XmlIgnore]
		public override string Description
		{
			get
			{
				// Only the root and the file name are kept. For example,
				// "C:\Sounds\Alarms\bell.wav" gives "C:\...\bell.wav", and a relative "bell.wav"
				// has an empty root and gives "...\bell.wav".
				string str = System.IO.Path.GetPathRoot(this.FileName) + @"..." + @"\" + System.IO.Path.GetFileName(this.FileName);
				return string.Format("Play sound file '{0}'", str);
			}
		}
	}
	#endregion

	#region Turn off computer.

	/// <summary>
	/// "Turn off computer" scheduler task.
	/// </summary>
	[XmlRoot("TurnOffComputer")]
	public class TurnOffAction : Action
	{
		/// <summary>
		/// Stored in the XML by member name, so renaming a member breaks saved tasks. Reordering
		/// changes only the default, which is the first member, LogOff.
		/// </summary>
		TurnOffType turnType;
		bool showConfirmation;

		/// <summary>
		/// Turn off type enumerator.
		/// </summary>
		public enum TurnOffType
		{
			/// <summary>
			/// Log off.
			/// </summary>
			LogOff, 
			/// <summary>
			/// Turn off.
			/// </summary>
			Shutdown, 
			/// <summary>
			/// Restart.
			/// </summary>
			Restart, 
			/// <summary>
			/// Standby.
			/// </summary>
			Standby, 
			/// <summary>
			/// Hibernate.
			/// </summary>
			Hibernate, 
		}


		/// <summary>
		/// Default constructor.
		/// </summary>
		public TurnOffAction()
			: base(TaskAction.TurnOffComputer)
		{

		}

		/// <summary>
		/// Type of turn off action.
		/// </summary>
		[XmlAttribute("ActionType")]
		public TurnOffType ActionType
		{
			get { return turnType; }
			set { turnType = value; }
		}
		/// <summary>
		/// Specifies if the confirmation message should be shown before turn off action is executed.
		/// </summary>
		[XmlAttribute("ShowConfirmation")]
		public bool ShowConfirmation
		{
			get { return showConfirmation; }
			set { showConfirmation = value; }
		}


		/// <summary>
		/// Gets the description of scheduler action.
		/// </summary>
		[XmlIgnore]
		public override string Description
		{
			// An undefined value gives an empty mode, so the text reads " computer".
			get { return string.Format("{0} computer", GetModeDescription()); }
		}
		string GetModeDescription()
		{
			switch (this.turnType)
			{
				case TurnOffType.LogOff:
					return "Log off";

				case TurnOffType.Shutdown:
					return "Turn off";

				case TurnOffType.Restart:
					return "Restart";

				case TurnOffType.Standby:
					return "Standby";

				case TurnOffType.Hibernate:
					return "Hibernate";
			}
			// Reached only for values outside the enum, such as an out-of-range cast.
			return "";
		}
	}
	#endregion

	#region Sleep computer.

	/// <summary>
	/// "Sleep computer" scheduler task.
	/// </summary>
	[XmlRoot("SleepComputer")]
	public class SleepAction : Action
	{
		/// <summary>
		/// The default is the first member, TurnOffMonAndSound, when the attribute is missing.
		/// </summary>
		SleepType sleepType;


		/// <summary>
		/// Sleep type enumerator.
		/// </summary>
		public enum SleepType
		{
			/// <summary>
			/// Turn off monitor and sound.
			/// </summary>
			TurnOffMonAndSound, 
			/// <summary>
			/// Standby.
			/// </summary>
			Standby, 
			/// <summary>
			/// Hibernate.
			/// </summary>
			Hibernate, 
			/// <summary>
			/// Turn off computer.
			/// </summary>
			TurnOffComputer, 
			/// <summary>
			/// Log off.
			/// </summary>
			LogOff, 
		}


		/// <summary>
		/// Default constructor.
		/// </summary>
		public SleepAction()
			: base(TaskAction.SleepComputer)
		{
		}

		/// <summary>
		/// Type of sleep action.
		/// </summary>
		[XmlAttribute("ActionType")]
		public SleepType ActionType
		{
			get { return sleepType; }
			set { sleepType = value; }
		}

		/// <summary>
		/// Gets the description of scheduler action.
		/// </summary>
		[XmlIgnore]
		public override string Description
		{
			get
			{
				switch (this.sleepType)
				{
					case SleepType.TurnOffMonAndSound:
						return "Turn off monitor and sound";

					case SleepType.Standby:
						return "Standby";

					case SleepType.Hibernate:
						return "Hibernate";

					case SleepType.TurnOffComputer:
						return "Turn off computer";

					case SleepType.LogOff:
						return "Log off";
				}
				// Reached only for values outside the enum. This gives an empty description.
				return "";
			}
		}
	}
	#endregion

	#region Turn off monitor.

	/// <summary>
	/// "Turn off monitor" scheduler task (for power-saving monitors only).
	/// </summary>
	[XmlRoot("TurnOffMonitor")]
	public class TurnOffMonitorAction : Action
	{
		/// <summary>
		/// Default constructor.
		/// </summary>
		public TurnOffMonitorAction()
			: base(TaskAction.TurnOffMonitor)
		{
		}

		/// <summary>
		/// Gets the description of scheduler action.
		/// </summary>
		[XmlIgnore]
		public override string Description
		{
			// The text is fixed because this action has no settings.
			get { return string.Format("Turn off monitor"); }
		}
	}
	#endregion

	#region Kill process.

	/// <summary>
	/// "Kill process" scheduler task (requires scheduler service to be running).
	/// </summary>
	[XmlRoot("KillProcess")]
	public class KillProcessAction : Action
	{
		bool bKillByTitle;
		string windowTitle;

		/// <summary>
		/// Has no effect on Description.
		/// </summary>
		bool bUseWildcards;

		/// <summary>
		/// Stays 0 when the attribute is missing, so a title-based task still shows "PID = 0" if
		/// KillByWindowTitle is false.
		/// </summary>
		int processId;

		/// <summary>
		/// Default constructor.
		/// </summary>
		public KillProcessAction()
			: base(TaskAction.KillProcess)
		{
		}

		/// <summary>
		/// Is process killed by its window title or it's PID.
		/// </summary>
		[XmlAttribute("KillByWindowTitle")]
		public bool KillByWindowTitle
		{
			get { return bKillByTitle; }
			set { bKillByTitle = value; }
		}
		/// <summary>
		/// If process is killed by its window title this will contain it.
		/// </summary>
		[XmlAttribute("WindowTitle")]
		public string WindowTitle
		{
			get { return windowTitle; }
			set { windowTitle = value; }
		}

		/// <summary>
		/// Use window title as wildcard search.
		/// </summary>
		[XmlAttribute("WildcardsUse")]
		public bool WildcardsUse
		{
			get { return bUseWildcards; }
			set { bUseWildcards = value; }
		}

		/// <summary>
		/// If process is killed by its PID this will contain it.
		/// </summary>
		[XmlAttribute("ProcessId")]
		public int ProcessId
		{
			get { return processId; }
			set { processId = value; }
		}

		/// <summary>
		/// Gets the description of scheduler action.
		/// </summary>
		[XmlIgnore]
		public override string Description
		{
			get { return string.Format("Kill process {0}", GetConditionDescription()); }
		}
		string GetConditionDescription()
		{
			// Only one condition is described. PID and title are never both shown, whichever
			// fields are filled.
			if (this.KillByWindowTitle == true)
			{
				return string.Format("by window title '{0}'", this.WindowTitle);
			}
			else
			{
				return string.Format("by process identifier PID = {0}", this.ProcessId);
			}
		}
	}
	#endregion

	#region File Sync.

	/// <summary>
	/// "Synchronize folders" scheduler task.
	/// </summary>
	[XmlRoot("FileSync")]
	public class FileSyncAction : Action
	{
		/// <summary>
		/// Possible synchronization directions.
		/// </summary>
		public enum Direction 
		{
			/// <summary>
			/// Sync first folder with second.
			/// </summary>
			SyncFirstToSecond, 
			/// <summary>
			/// Sync second folder with first.
			/// </summary>
			SyncSecondToFirst, 
			/// <summary>
			/// Syncronize both with up to date files in both folders.
			/// </summary>
			SyncBoth, 
		}
		/// <summary>
		/// The default is SyncFirstToSecond when the attribute is missing.
		/// </summary>
		Direction direction;

		string firstFolder;
		string secondFolder;

		/// <summary>
		/// Written as the nested "Options" element and left out when null.
		/// </summary>
		FileSyncOptions syncOptions;


		/// <summary>
		/// Default constructor.
		/// </summary>
		public FileSyncAction()
			: base(TaskAction.FileSync)
		{
		}
		/// <summary>
		/// Folder synchronization direction.
		/// </summary>
		[XmlAttribute("SyncDirection")]
		public Direction SyncDirection
		{
			get { return direction; }
			set { direction = value; }
		}
		/// <summary>
		/// Path to the first folder in synchronization.
		/// </summary>
		[XmlAttribute("FirstFolder")]
		public string FirstFolder
		{
			get { return firstFolder; }
			set { firstFolder = value; }
		}
		/// <summary>
		/// Path to the second folder.
		/// </summary>
		[XmlAttribute("SecondFolder")]
		public string SecondFolder
		{
			get { return secondFolder; }
			set { secondFolder = value; }
		}

		/// <summary>
		/// Options for folder synchronization.
		/// </summary>
		[XmlElement("Options")]
		public FileSyncOptions Options
		{
			get { return this.syncOptions; }
			set { this.syncOptions = value; }
		}


		/// <summary>
		/// Gets the description of scheduler action.
		/// </summary>
		[XmlIgnore]
		public override string Description
		{
			get
			{
				// The paths are printed as stored. For example, "C:\A", SyncFirstToSecond and
				// "D:\B" give "Synchronize folders C:\A -> D:\B".
				return string.Format("Synchronize folders {0} {1} {2}", this.firstFolder,
					this.GetDirectionString(), this.secondFolder);
			}
		}
		string GetDirectionString()
		{
			switch (this.direction)
			{
				case Direction.SyncFirstToSecond:
					return "->";

				case Direction.SyncSecondToFirst:
					return "<-";
			}
			// Covers SyncBoth and any value outside the enum, so an undefined direction reads as
			// two-way.
			return "<->";
		}
	}
	#endregion
}
