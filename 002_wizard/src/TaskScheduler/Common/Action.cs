using System;
using System.Xml.Serialization;

namespace TaskScheduler.Common
{
	/// <summary>
	/// Base for every action kind. The action id is fixed by each subclass constructor and only
	/// has a getter, so it is never written to XML.
	/// </summary>
	public abstract class Action
	{
		TaskAction actionId;

		protected Action(TaskAction id)
		{
			actionId = id;
		}

		[XmlIgnore]
		public TaskAction ActionId
		{
			get { return actionId; }
		}

		/// <summary>
		/// Gets the description of scheduler action.
		/// </summary>
		[XmlIgnore]
		public abstract string Description
		{
			get;
		}
	}

	#region Start application.
	/// <summary>
	/// "Start application" scheduler task.
	/// </summary>
	[XmlRoot("StartApp")]
	public class StartAppAction : Action
	{
		string fileName;
		string arguments;

		/// <summary>
		/// Default constructor.
		/// </summary>
		public StartAppAction()
			: base(TaskAction.StartApp)
		{

		}
		/// <summary>
		/// Path of the application, macros such as %ProgramFiles% left unexpanded.
		/// </summary>
		[XmlAttribute("FileName")]
		public string FileName
		{
			get { return this.fileName; }
			set { this.fileName = value; }
		}
		/// <summary>
		/// Command line arguments of the application.
		/// </summary>
		[XmlAttribute("Arguments")]
		public string Arguments
		{
			get { return this.arguments; }
			set { this.arguments = value; }
		}

		/// <summary>
		/// Gets the description of scheduler action.
		/// </summary>
		[XmlIgnore]
		public override string Description
		{
			get { return string.Format("Start application '{0}'", this.FileName); }
		}
	}
	#endregion
}
