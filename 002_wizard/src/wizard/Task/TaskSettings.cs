/*
 * Holds the wizard's task definition (ID, description, one trigger, one action) and turns it into
 * a Windows scheduled task. Save writes an XML file whose root attributes come from the
 * XmlSerializer and whose Events and Actions children hold the separately serialized trigger and
 * action; Load reverses this, using the stored type names to pick the serializers. MakeTask saves
 * that file, then either creates the scheduler task in this process or hands the file to the admin
 * tool through an elevated process. Each created task runs the launcher with the task ID and file
 * path, and ParseTaskCommandLine and RestoreEventHost later read those arguments back.
 */
using System;
using System.Xml.Serialization;
using TaskScheduler.Common;
using System.Web.Services;
using System.IO;
using TaskScheduler;
using tools;
using System.Diagnostics;
using System.Collections;
using System.Windows.Forms;
using System.Xml;


namespace wizard.Task
{
	[XmlRoot("Task")]
	public class TaskSettings
	{
		public readonly static String cLauncherApp  = "launcher.exe";
		public readonly static String cAdminApp  = "wzadmin.exe";
		public readonly static String cConsoleApp = "SchedulerConsole.exe";
		/// <summary>
		/// Stored as the scheduler task's Tag in CreateSchedulerTask and compared in IsFriendlyTask
		/// to recognize tasks created by this code.
		/// </summary>
		public readonly static Guid guidFriendlyTaskMark = new Guid("{9A15FCAB-F02E-41cc-A543-09D6EAB419B0}");
		/// <summary>
		/// Registry value name shared by the constructor, which reads it, and MakeTask, which
		/// writes the RunConsole choice back.
		/// </summary>
		public readonly static String sRunConsoleOptName = "ShowConsoleOnFinish";

		private String taskName;		// not serializable
		private String taskId;
		private String taskDescription;

		private Trigger taskTrigger;
		private TaskScheduler.Common.Action taskAction;

		private String strDefTriggerTypeName;
		private String strDefActionTypeName;

		private bool bRunConsole;

		

		/// <summary>
		/// Each new instance gets a fresh GUID as TaskId; RunConsole is true when the stored
		/// registry value is anything other than zero.
		/// </summary>
		public TaskSettings()
		{
			//
			// This TaskSettings is realy a GLOBAL variable that
			// contains global states for the Wizard (current task deinition, TaskId, etc. )
			//
			TaskId = System.Guid.NewGuid().ToString();

			strDefTriggerTypeName = "";
			strDefActionTypeName = "";

			if ( tools.GlobalOptions.Registry.GetIntValue(sRunConsoleOptName) == 0)
			{
				bRunConsole = false;
			}
			else
			{
				bRunConsole = true;
			}
				
		}


		/// <summary>
		/// Kept out of the root XML because Save writes the trigger into the Events element; the
		/// setter records the runtime type's full name so Load can pick the matching serializer,
		/// and resets it to empty on null.
		/// </summary>
		[XmlIgnore]
		public Trigger Trigger
		{
			get	{return taskTrigger;}
			set
			{
				taskTrigger = value;
				if (taskTrigger != null)
					strDefTriggerTypeName = Trigger.GetType().FullName;
				else
					strDefTriggerTypeName = "";
			}
		}

		
		/// <summary>
		/// Same pattern as Trigger, with the action written under the Actions element and its type
		/// name kept in DefaultActionType.
		/// </summary>
		[XmlIgnore]
		public TaskScheduler.Common.Action Action
		{
			get	{return taskAction;}
			set
			{
				taskAction = value;
				if (taskAction != null)
					strDefActionTypeName = Action.GetType().FullName;
				else
					strDefActionTypeName = "";
			}
		}

		/// <summary>
		/// Not stored in the XML; Load takes it as a parameter and MakeTask uses it both as the
		/// file name and as the scheduler task name.
		/// </summary>
		[XmlIgnore]
		public String TaskName
		{
			get	{ return taskName; }
			set {taskName = value; }
		}

		[XmlAttribute("ID")]
		public String TaskId
		{
			get	{return taskId;}
			set {taskId = value;}
		}

		[XmlAttribute("Description")]
		public String Description
		{
			get	{ return taskDescription; }
			set { taskDescription = value; }
		}

		[XmlAttribute("DefaultTrigger")]
		public String DefaultTriggerType
		{
			get	{ return strDefTriggerTypeName; }
			set {strDefTriggerTypeName = value;}
		}

		[XmlAttribute("DefaultAction")]
		public String DefaultActionType
		{
			get	{ return strDefActionTypeName; }
			set {strDefActionTypeName = value;}
		}

		[XmlIgnore]
		public bool RunConsole
		{
			get	{ 	return bRunConsole;		}
			set	{bRunConsole = value;	}
		}

		// Makes scheduler task name, if specified does not exists
		public String GetFirstAvailableTaskName()
		{
			// Tries the default name first, then appends a counter starting at 2: if "Name" and
			// "Name (2)" are registered, the result is "Name (3)"; "(1)" is never produced.
			String sDef = Properties.Resources.s_DefTaskName;
			TaskScheduler.Common.TaskScheduler ts = new TaskScheduler.Common.TaskScheduler();
			ArrayList lst = new ArrayList(ts.RegisteredTasksNames);
			
			int iCounter = 1;
			String sCandidate = sDef;
			while (lst.Contains(sCandidate) == true)
			{
				sCandidate = String.Format("{0} ({1})", sDef, ++iCounter);
			}

			return sCandidate;
		}


		//
		// Checks if task with taskName exists
		//
		public static bool TaskExists(String taskName)
		{
			// ArrayList.Contains compares with string equality, so the match is exact and
			// case-sensitive.
			TaskScheduler.Common.TaskScheduler ts = new TaskScheduler.Common.TaskScheduler();
			ArrayList lst = new ArrayList(ts.RegisteredTasksNames);
			return lst.Contains(taskName);
		}


		//
		// Deletes scheduler task
		//
		public static void DeleteTask(String taskName)
		{
			TaskScheduler.Common.TaskScheduler ts = new TaskScheduler.Common.TaskScheduler();
			ts.DeleteTask(taskName);
		}


		//
		// Serializes the object and passes back the serialized string.
		//
		String GetSettingsInnerXML()
		{
			// Serializes only the root-level members (ID, Description, DefaultTrigger,
			// DefaultAction); the empty namespace set keeps xmlns declarations off the root.
			XmlSerializer tsSerializer = new XmlSerializer(GetType());
			TextWriter xmlTW = new StringWriter();
			tsSerializer.Serialize(xmlTW, this, new XmlSerializerNamespaces(new XmlQualifiedName[] { XmlQualifiedName.Empty }));
			xmlTW.Flush();
			return xmlTW.ToString();
		}

		

		//
		// Saves task definition to XML file
		//
		public void Save(String fileName)
		{
			// Trigger and Action must both be set before calling, since their runtime types choose
			// the serializers below.
			XmlDocument xmlDoc = new XmlDocument();

			// Create XML document out of task settings
			xmlDoc.LoadXml(GetSettingsInnerXML());
			
			// add 'Events' and 'Actions' XML
			XmlElement  root = xmlDoc.DocumentElement;

			XmlElement  EventsNode = xmlDoc.CreateElement("Events");
			root.AppendChild(EventsNode);

			XmlElement  ActionsNode = xmlDoc.CreateElement("Actions");
			root.AppendChild(ActionsNode);

			// Scratch element used only to parse each serializer's output into nodes of xmlDoc;
			// its last child, the serialized object element, is moved into the target node.
			XmlElement parent = xmlDoc.CreateElement("temp");
			using (TextWriter tw = new StringWriter())
			{

				// Serialize trigger
				XmlSerializer tsSerializer	= new XmlSerializer(Trigger.GetType());
				tsSerializer.Serialize(tw, Trigger, new XmlSerializerNamespaces(new XmlQualifiedName[] { XmlQualifiedName.Empty }));
				tw.Flush();
				parent.InnerXml = tw.ToString();
				EventsNode.AppendChild(parent.LastChild);
			}

			// Serialize action
			using (TextWriter tw = new StringWriter())
			{
				XmlSerializer tsSerializer = new XmlSerializer(Action.GetType());
				tsSerializer.Serialize(tw, Action, new XmlSerializerNamespaces(new XmlQualifiedName[] { XmlQualifiedName.Empty }));
				tw.Flush();
				parent.InnerXml = tw.ToString();
				ActionsNode.AppendChild(parent.LastChild);
			}

			// save to file
			xmlDoc.Save(fileName);
		}


		/// <summary>
		/// Searches only the assembly that declares Trigger, for both trigger and action type
		/// names; returns null when no type has that full name.
		/// </summary>
		static Type findType(String typeName)
		{
			// Find in the assembly that defines Trigger
			foreach (Type type in typeof(Trigger).Assembly.GetTypes()) 
			{
				if (type.FullName == typeName)
					return type;
			}

			return null;
		}

		//
		// Loads task setting frm XML task definition file
		//
		public static TaskSettings Load(String fileName, String taskName)
		{
			XmlDocument xmlDoc = new XmlDocument();
			// With no resolver, loading does not fetch external DTDs or entities referenced by the
			// file.
			xmlDoc.XmlResolver = null;
			xmlDoc.Load(fileName);
			XmlElement  root = xmlDoc.DocumentElement;

			XmlSerializer tsSerializer	= new XmlSerializer(typeof(TaskSettings));
			// The XmlSerializer runs the constructor first, giving a fresh GUID and the registry
			// RunConsole value, then the ID attribute overwrites TaskId; the Events and Actions
			// children are not members and are skipped here.
			TaskSettings task = (TaskSettings)tsSerializer.Deserialize(new StringReader(xmlDoc.InnerXml));


			task.TaskName = taskName; // TaskName is not serializable

			// Only the first Events element is used, and its inner XML must be a single element of
			// the type named by DefaultTrigger.
			XmlNode EventsNode = root.GetElementsByTagName("Events")[0];
			tsSerializer	= new XmlSerializer(findType(task.DefaultTriggerType));
			task.Trigger = (Trigger)tsSerializer.Deserialize(new StringReader(EventsNode.InnerXml));

			XmlNode ActionsNode = root.GetElementsByTagName("Actions")[0];
			tsSerializer	= new XmlSerializer(findType(task.DefaultActionType));
			task.Action = (TaskScheduler.Common.Action)tsSerializer.Deserialize(new StringReader(ActionsNode.InnerXml));

			return task;
		}

		
		//
		// Makes task settings out of task details
		//
		public static TaskSettings LoadFromTaskDetails(TaskDetails taskDetails)
		{
			TaskSettings ts = new TaskSettings();

			// fill task settings
			ts.Description = taskDetails.Task.Description;
			// The copy gets a fresh GUID rather than any ID taken from the source details.
			ts.TaskId = System.Guid.NewGuid().ToString();
			ts.TaskName = taskDetails.Task.Name;
			ts.Trigger = taskDetails.Task.Trigger;
			ts.Action = taskDetails.Task.Action;

			return ts;
		}

		//
		// Makes task and starts it's taskmanager process
		//
		public static void MakeTask(TaskSettings settings, 
								    bool bNoRunConsole, 
									bool bShowCompletionMessage)
		{
			//
			// 1.Create task file
			//
			String sTasksFolder = tools.GlobalOptions.Directories.GetTasksDirectory();
			// The task name becomes the file name unchanged, so saving a task with the same name
			// overwrites the earlier file.
			String fileName = Path.Combine(sTasksFolder, settings.TaskName + ".xml");

			if ( Directory.Exists(sTasksFolder) == false)
			{
				Directory.CreateDirectory(sTasksFolder);
			}

			settings.Save(fileName);

			// In-process creation runs before Vista or when already elevated, and in that branch
			// the saved file has its Password attributes blanked first; otherwise the admin tool
			// is started elevated with the same file and name, and this call blocks until it
			// exits.
			if (!WinVer.IsVistaOrHigher() || VistaSecurity.IsAdmin())
			{
				//
				// 2.Security check
				//
				TaskSettings.EraseSecureInfo(fileName);

				//
				// 3.Start system services
				//
				TaskSettings.StartSystemServices(settings);

				//
				// 4.Make system task
				//
				if (TaskSettings.TaskExists(settings.TaskName))
				{
					// An existing task of the same name is removed first so CreateTask can create
					// it afresh.
					TaskSettings.DeleteTask(settings.TaskName);
				}


				TaskSettings.CreateAndUpdateTask(settings, fileName);

				//
				// 5. Run console if requested
				//				
				if (bNoRunConsole == false && settings.RunConsole == true)
				{
					// The console opens only when the caller allows it and the user chose it; the
					// completion message is shown only when the console is not opened.
					String sConsoleExePath = Path.Combine(tools.GlobalOptions.Directories.
															GetProductInstallDir(), cConsoleApp);
					Process.Start(sConsoleExePath);
				}
				else if (bShowCompletionMessage)
				{
					MessageBox.Show("Scheduled task successfully created.", 
									Properties.Resources.s_AppName, 
									MessageBoxButtons.OK,
									MessageBoxIcon.Information);
				}


				// Persisting the choice lets the next TaskSettings constructor start with the same
				// RunConsole value.
				tools.GlobalOptions.Registry.SetIntValue(sRunConsoleOptName, 
											  settings.RunConsole ? 1 : 0);
			}
			else
			{
				String sAppPath = Path.Combine(tools.GlobalOptions.Directories.GetProductInstallDir(), TaskSettings.cAdminApp);

				String sRunConsoleParam = "";
				if (bNoRunConsole == false && settings.RunConsole == true)
				{
					sRunConsoleParam = " -runconsole";
				}

				// Example: task Backup with the console requested gives -addtask "<tasks
				// dir>\Backup.xml" "Backup" -runconsole.
				String sAppArguments = "-addtask \"" + fileName + "\" \"" + settings.TaskName + "\"" + sRunConsoleParam;
				
				VistaSecurity.StartElevated(sAppPath, sAppArguments).WaitForExit();
			}
		}


        //
        // Creates task and updates it
        //
		public static void CreateAndUpdateTask(TaskSettings settings, String taskFileName)
		{
			// Determine update mode
			bool b_ExtTriggerMode = ! CreateSchedulerTask(settings, taskFileName);

			// The flag is the negation of CreateSchedulerTask's result, so -exttrigger is passed
			// for the listed scheduler triggers and omitted for the default branch; when omitted,
			// the format leaves two spaces between the ID and -update.
			String sAppPath = Path.Combine(tools.GlobalOptions.Directories.GetProductInstallDir(), TaskSettings.cLauncherApp);
			
			String sArguments = String.Format("{0} {1} -update \"{2}\"", 
				settings.TaskId, 
				(b_ExtTriggerMode ? "-exttrigger" : ""),
				taskFileName);

			// The launcher is started with the update arguments and not waited on.
			Process.Start(sAppPath, sArguments);
		}


		//
		// Creates scheduler task
		//
		public static bool CreateSchedulerTask(TaskSettings settings, String taskFileName)
		{

			// Stays false for triggers the scheduler handles natively; only the default branch
			// sets it.
			bool b_ExtTriggerMode = false;

			TaskScheduler.Common.TaskScheduler ts = new TaskScheduler.Common.TaskScheduler();


			try 
			{
				// From here on any exception triggers an attempt to delete the partly created task
				// before the exception is rethrown.
				TaskScheduler.Common.Task task = ts.CreateTask(settings.TaskName);
				task.Description = settings.Description;
				// The marker GUID lets IsFriendlyTask and RestoreEventHost later pick out tasks
				// created here.
				task.Tag = TaskSettings.guidFriendlyTaskMark;


				StartAppAction iAction = new StartAppAction();
				iAction.FileName  = Path.Combine(tools.GlobalOptions.Directories.GetProductInstallDir(), 
                               TaskSettings.cLauncherApp);

				// Trigger must be non-null here. Natively supported triggers are handed to the
				// scheduler unchanged, and the launcher gets -run with the task file.
				switch (settings.Trigger.EventId) 
				{
				case TaskEvent.Daily:
				case TaskEvent.Weekly:
				case TaskEvent.Monthly:
				case TaskEvent.Continuously:
				case TaskEvent.OneTime:
				case TaskEvent.Logon:
                case TaskEvent.Idle:

					task.Trigger = settings.Trigger;
					iAction.Arguments = String.Format("{0} -run \"{1}\"", 
						settings.TaskId, taskFileName);

					break;

				case TaskEvent.Startup:

					task.Trigger = settings.Trigger;

					// Startup additionally passes -startup ahead of -run.
					iAction.Arguments = String.Format("{0} -startup -run \"{1}\"", 
						settings.TaskId, taskFileName);
				
					break;

				// Any other event, such as the LAN plug trigger, is registered under a logon
				// trigger and the launcher gets -schedule instead of -run, which
				// ParseTaskCommandLine reports as bEventHostTrigger.
				default:
				// no known trigger, requires special host and executed every time in the morning	
					task.Trigger = new LogonTrigger();
					iAction.Arguments = String.Format("{0} -schedule \"{1}\"", 
						settings.TaskId, taskFileName);
					
					b_ExtTriggerMode = true;
					break;
				}


				task.Action = iAction;
			
				task.Save();
			}
			catch (System.Exception e)
			{
				// A cleanup failure is only traced, so the original exception is the one that
				// reaches the caller.
				try 
				{
					ts.DeleteTask(settings.TaskName);
				}
				catch (System.Exception ex)
				{
					System.Diagnostics.Trace.WriteLine(ex);
				}
				throw e;
			}

			return b_ExtTriggerMode;
		}

		
		//
		// Makes array of command line arguments out of command line
		//
		static String[] ParseCommandLine(String str)
		{
            // Splits on spaces, keeping a token that starts with a double or single quote together
            // up to its closing quote and skipping quotes preceded by a backslash. Example: abc
            // -run "c:\f.xml" yields abc, -run and c:\f.xml, with the double quotes stripped.
            if (str == null || str.Length <= 0)
                return new String[0];

			int nextSpace = str.Trim().IndexOf(" ");

			// A string with no inner space is returned whole, untrimmed and with any quotes kept.
			if (nextSpace == -1)
			{
				return new String[]{str};
			}

			int sCmdLine_length = str.Length;
			ArrayList parTempList = new ArrayList();

			while (sCmdLine_length > 0)
			{
				if (str[0] == '\"')
				{
					int iInd = str.IndexOf("\"", 1, str.Length-1);

					while (str[iInd-1] == '\\')
					{
						iInd = str.IndexOf("\"", iInd+1, str.Length-iInd-1);
					}

					nextSpace =  iInd+1;
				}
				if (str[0] == '\'')
				{
					int iInd = str.IndexOf("\'", 1, str.Length-1);
					while (str[iInd-1] == '\\')
					{
						iInd = str.IndexOf("\'", iInd+1, str.Length-iInd-1);
					}

					nextSpace =  iInd+1;
				}

				String cmdLine = str.Substring(0, nextSpace);
				str = str.Substring(nextSpace, sCmdLine_length - nextSpace).Trim();
				// Only double quotes are trimmed, so single-quoted tokens keep their quotes.
				parTempList.Add(cmdLine.Trim('"'));
				sCmdLine_length = str.Length;
				nextSpace = str.IndexOf(" ");

				// When no space remains, the rest is the final token; it is added only if
				// something is left after stripping quotes and spaces.
				if(nextSpace == -1)
				{
					String last_param = str.Trim(new char[] {'\"', ' '});
					if (last_param.Length > 0)
						parTempList.Add(last_param);

					break;
				}
			}

			return (String[])parTempList.ToArray(typeof(String));
		}

		//
		//ParseTaskCommandLine
		//
        public struct TaskCommandLine 
			{   public String taskId; 
				/// <summary>
				/// Last token of the launcher's command line, which is the task XML path in the
				/// formats built by CreateSchedulerTask.
				/// </summary>
				public String configFileName; 
				public bool bEventHostTrigger;
			}; // data validity not guaranteed

		/// <summary>
		/// The first token is taken as the task ID and the last as the config file; with a single
		/// token both fields hold it. Example: id -schedule "f.xml" gives taskId id, configFileName
		/// f.xml and bEventHostTrigger true.
		/// </summary>
		public static TaskCommandLine ParseTaskCommandLine(String strCmdLine)
		{
			TaskCommandLine taskCmdLine;

			// extract parameters
			System.Collections.Generic.List<String> lstParams = 
				new System.Collections.Generic.List<String>(TaskSettings.ParseCommandLine(strCmdLine));

			if (lstParams.Count == 0)
			{
				throw new Exception("Invalid scheduled tasks command line parameters");
			}

			taskCmdLine.taskId = lstParams[0];
			taskCmdLine.configFileName = lstParams[lstParams.Count-1];

			taskCmdLine.bEventHostTrigger  = lstParams.Contains("-schedule");

			return taskCmdLine;
		}


		/// <summary>
		/// Walks the node tree depth-first and sets every attribute named exactly Password to an
		/// empty string, at any depth.
		/// </summary>
		private static void recErasePasswords(XmlNode node)
		{
			if (node.Attributes != null)		
			{
				foreach (XmlAttribute attr in node.Attributes)
				{
					if(attr.Name != null && attr.Name == "Password")
					{
						attr.Value = "";
					}
				}
			}

			if (node.ChildNodes != null)
			{
				foreach (XmlNode child in node.ChildNodes)
					recErasePasswords(child);
			}
		}

		//
		// Erase all secured information from configuration file
		//
		public static void EraseSecureInfo(String fileName)
		{
			// load config XML
			XmlDocument xmlDoc = new XmlDocument();
			xmlDoc.XmlResolver = null;
			xmlDoc.Load(fileName);

			// Starting from the document's top-level nodes covers the whole tree, including the
			// serialized trigger and action.
			foreach (XmlNode node in xmlDoc.ChildNodes)
			{
				recErasePasswords(node);
			}

			// save
			xmlDoc.Save(fileName);
		}



		//
		// Tries to start all required services
		//
		public static void StartSystemServices(TaskSettings settings)
		{
			// Scheduler service required
			try 
			{
				// The Windows Task Scheduler service always comes first; failures are only traced,
				// so MakeTask goes on to create the task regardless.
				WinSvcHelper.ForceStartService("Schedule");

				// In case of 'SendNetworkMessage' we need Messenger service
				if (settings.Action != null && 
				    settings.Action.ActionId == TaskAction.SendNetworkMessage)
					WinSvcHelper.ForceStartService("Messenger");
			}
			catch (System.Exception ex)
			{
				System.Diagnostics.Trace.WriteLine(ex);
			}
		}

		//
		// Tests if task was created by TaskWizard
		//

		public static bool IsFriendlyTask(TaskScheduler.Common.Task task)
		{
			// A task whose Tag is missing or not a Guid counts as not created here.
			if (task.Tag != null && task.Tag is Guid)
			{
				Guid tag = (Guid)task.Tag;
				return tag == TaskSettings.guidFriendlyTaskMark;
			}

			return false;
		}

        //
		// Re Runs Scheduler for non conventional triggers (profiles, network, USB, )
		//
		public static void RestoreEventHost()
		{
			TaskScheduler.Common.TaskScheduler ts = new TaskScheduler.Common.TaskScheduler();

            // Enumerate all friendly tasks
            foreach (TaskScheduler.Common.Task t in ts.RegisteredTasks)
            {

                // Only tasks marked by CreateSchedulerTask that run an application are considered;
                // the rest are skipped.
                if (TaskSettings.IsFriendlyTask(t) == false)
                    continue;

            	if (t.Action.ActionId != TaskScheduler.Common.TaskAction.StartApp)
            		continue;

            	StartAppAction action = (StartAppAction)t.Action;
            	// Arguments are parsed in the same format CreateSchedulerTask wrote; an empty
            	// argument string makes ParseTaskCommandLine throw.
            	TaskCommandLine cmd = ParseTaskCommandLine(action.Arguments);

            	if (cmd.bEventHostTrigger)
            	{
            		// Tasks created with -schedule, that is for events the scheduler cannot
            		// trigger itself, are started now rather than waiting for their logon trigger.
            		ts.RunTask(t.Name);
            	}
            }
		}
	} // end of TaskSettigns class


	
} // end of NS
