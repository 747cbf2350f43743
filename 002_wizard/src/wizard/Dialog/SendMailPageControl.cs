/*
 * A WinForms page that collects a scheduled email's recipient, subject, body and attachment list,
 * plus mail transport settings kept in a defaults file in the settings directory. The constructor
 * loads those settings, and the advanced dialog edits them and saves them back. Attachments live
 * both in an ArrayList and as a "; "-joined string in a text box, and ValidateData reconciles the
 * two before checking that each file exists. MAPI availability is probed lazily and cached in a
 * three-state field, and it is forced to No when a startup trigger is used. The test button
 * serializes a SendMailAction to XML for a cliLib checker, then shows either a success message or
 * a report built from the checker's log.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using TaskScheduler.Common;
using tools;

namespace wizard.Dialog
{
	public class SendMailPageControl : UserControl
	{
		/// <summary>
		/// Three-state cache of MAPI availability, where Unknown means no probe has run yet.
		/// </summary>
		private enum MapiStatus
		{
			Unknown,
			No,
			Available
		};

		/// <summary>
		/// File name joined with the settings directory, both when the constructor loads the
		/// settings and when the advanced dialog saves them.
		/// </summary>
		public const string cMailDefaultsConfig = "MailDefaults.xml"; 

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components ;
		private Label label1;
		private TextBox textBoxAddress;
		private Label label2;
		private TextBox textBoxMessage;
		private TextBox textBoxAttached;
		private Label label3;
		private Button buttonBrowse;
		private Button buttonAdvanced;
		private Label label4;
		private TextBox textBoxSubject;
		private Button buttonTest;
		private MailSettings	smtpOptions;	// global options
		private MapiStatus		mapiStatus;
		private ArrayList		arrAttachedFiles;
		/// <summary>
		/// Passed to AddMacroDialog when the user inserts a macro into the attachment box.
		/// </summary>
		private bool			bExtDriveMacroAllowed;	// CD/network drive letters
		/// <summary>
		/// When true, CheckMapiStatus reports MAPI as unavailable without probing.
		/// </summary>
		private bool			bStartupTrigger;

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
				{
				components.Dispose() ;
				}
			base.Dispose( disposing ) ;
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.textBoxAddress = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.textBoxMessage = new System.Windows.Forms.TextBox();
			this.textBoxAttached = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.buttonBrowse = new System.Windows.Forms.Button();
			this.buttonAdvanced = new System.Windows.Forms.Button();
			this.label4 = new System.Windows.Forms.Label();
			this.textBoxSubject = new System.Windows.Forms.TextBox();
			this.buttonTest = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(17, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(23, 13);
			this.label1.TabIndex = 1;
			this.label1.Text = "&To:";
			// 
			// textBoxAddress
			// 
			this.textBoxAddress.Location = new System.Drawing.Point(93, 13);
			this.textBoxAddress.Name = "textBoxAddress";
			this.textBoxAddress.Size = new System.Drawing.Size(386, 20);
			this.textBoxAddress.TabIndex = 2;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(17, 74);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(73, 13);
			this.label2.TabIndex = 5;
			this.label2.Text = "&Message text:";
			// 
			// textBoxMessage
			// 
			this.textBoxMessage.Location = new System.Drawing.Point(20, 90);
			this.textBoxMessage.Multiline = true;
			this.textBoxMessage.Name = "textBoxMessage";
			this.textBoxMessage.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.textBoxMessage.Size = new System.Drawing.Size(459, 84);
			this.textBoxMessage.TabIndex = 6;
			// 
			// textBoxAttached
			// 
			this.textBoxAttached.Location = new System.Drawing.Point(114, 188);
			this.textBoxAttached.Name = "textBoxAttached";
			this.textBoxAttached.Size = new System.Drawing.Size(284, 20);
			this.textBoxAttached.TabIndex = 8;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(17, 191);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(74, 13);
			this.label3.TabIndex = 7;
			this.label3.Text = "Attached &files:";
			// 
			// buttonBrowse
			// 
			this.buttonBrowse.Location = new System.Drawing.Point(404, 186);
			this.buttonBrowse.Name = "buttonBrowse";
			this.buttonBrowse.Size = new System.Drawing.Size(75, 23);
			this.buttonBrowse.TabIndex = 9;
			this.buttonBrowse.Text = "B&rowse...";
			this.buttonBrowse.UseVisualStyleBackColor = true;
			this.buttonBrowse.Click += new System.EventHandler(this.buttonBrowse_Click);
			// 
			// buttonAdvanced
			// 
			this.buttonAdvanced.Location = new System.Drawing.Point(19, 220);
			this.buttonAdvanced.Name = "buttonAdvanced";
			this.buttonAdvanced.Size = new System.Drawing.Size(145, 23);
			this.buttonAdvanced.TabIndex = 10;
			this.buttonAdvanced.Text = "&Advanced settings...";
			this.buttonAdvanced.UseVisualStyleBackColor = true;
			this.buttonAdvanced.Click += new System.EventHandler(this.buttonAdvanced_Click);
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(17, 47);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(46, 13);
			this.label4.TabIndex = 3;
			this.label4.Text = "&Subject:";
			// 
			// textBoxSubject
			// 
			this.textBoxSubject.Location = new System.Drawing.Point(93, 44);
			this.textBoxSubject.Name = "textBoxSubject";
			this.textBoxSubject.Size = new System.Drawing.Size(386, 20);
			this.textBoxSubject.TabIndex = 4;
			this.textBoxSubject.Text = "Scheduled message";
			// 
			// buttonTest
			// 
			this.buttonTest.Location = new System.Drawing.Point(170, 220);
			this.buttonTest.Name = "buttonTest";
			this.buttonTest.Size = new System.Drawing.Size(145, 23);
			this.buttonTest.TabIndex = 11;
			this.buttonTest.Text = "Send test message...";
			this.buttonTest.UseVisualStyleBackColor = true;
			this.buttonTest.Click += new System.EventHandler(this.buttonTest_Click);
			// 
			// SendMailPageControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.buttonTest);
			this.Controls.Add(this.textBoxSubject);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.buttonAdvanced);
			this.Controls.Add(this.buttonBrowse);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.textBoxAttached);
			this.Controls.Add(this.textBoxMessage);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.textBoxAddress);
			this.Controls.Add(this.label1);
			this.Name = "SendMailPageControl";
			this.Size = new System.Drawing.Size(498, 255);
			this.Load += new System.EventHandler(this.SendMailPageControl_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		public SendMailPageControl() 
		{
			InitializeComponent() ;
			bStartupTrigger  = false ;
			bExtDriveMacroAllowed = false ;
			// Starting at Unknown makes the first CheckMapiStatus call run the real probe.
			mapiStatus = MapiStatus.Unknown ;
			// load last used SMTP settings
			string strPath = Path.Combine(
			tools.GlobalOptions.Directories.GetSettingsDirectory(), cMailDefaultsConfig) ;
			// If there is no saved defaults file, the page starts with a default MailSettings
			// instance.
			if( File.Exists( strPath) )
				{
				Cursor oldCur = this.Cursor ;
				this.Cursor = Cursors.WaitCursor ;

				smtpOptions = MailSettings.Load( strPath ) ;

				this.Cursor = oldCur ;
				}
			else
				{
				smtpOptions = new MailSettings() ;
				}
			arrAttachedFiles = new ArrayList() ;
		}
		private void SendMailPageControl_Load(object sender, EventArgs e)
		{
			// Hooks buttonMacro_Click into the attachment text box's menu through
			// TextBoxMacro.ReplaceMenuToExtended.
			TextBoxMacro.ReplaceMenuToExtended( textBoxAttached, new EventHandler(buttonMacro_Click) ) ;
		}

		/// <summary>
		/// Stops at the first problem, shows a warning balloon on the offending box and returns
		/// false.
		/// </summary>
		public bool ValidateData()
		{
			if( !EmailAdvancedForm.IsEmailAddress( textBoxAddress.Text.Trim() ))
				{
				Balloon.Helper.ShowEditBalloon( textBoxAddress, Properties.Resources.s_InvalidEmailAddress, Properties.Resources.s_InvalidEmailAddressDesc, Balloon.TooltipIcon.Warning ) ;
				return false ;
				}
			// Rebuilds the joined text from the list. The list is re-parsed only when the box
			// differs from that text, ignoring case and outer spaces. With the list
			// ["a.txt","b.txt"], typing "A.TXT; b.txt" keeps the list, while "a.txt;;c.txt"
			// replaces it with ["a.txt","c.txt"].
			string sAttached = "" ;
			foreach( string s in arrAttachedFiles )
				{
				if( sAttached.Length != 0 )
					sAttached +=  "; " ;
				sAttached += s ;
				}
			if( textBoxAttached.Text.Trim().ToLower() != sAttached.Trim().ToLower())
				{
				arrAttachedFiles.Clear() ;
				sAttached = textBoxAttached.Text.Trim() ;
				foreach( string part in sAttached.Split(new char[] { ';' }) )
					{
					if( part.Trim().Length > 0 )
						arrAttachedFiles.Add( part.Trim() ) ;
					}
				}
			foreach( string file in arrAttachedFiles )
				{
				// Macros are expanded before the existence check. A missing path that still
				// contains "%" after expansion is skipped rather than reported.
				string s = StringExpander.Expand( file ) ;
				if( !File.Exists( s ) )
					{
					if( s.Contains( "%" ) )
						continue ;
					Balloon.Helper.ShowEditBalloon( textBoxAttached, Properties.Resources.s_FileNotExistsOrInaccessible, file, Balloon.TooltipIcon.Warning ) ;
					return false ;
					}
				}
			return true ;
		}

		public string AddressTo
		{
			get
				{
				return textBoxAddress.Text ;
				}
			set
				{
				textBoxAddress.Text = value ;
				}
		}

		public string Subject
		{
			get
			{
				return textBoxSubject.Text ;
			}
			set
			{
				textBoxSubject.Text = value ;
			}
		}

		public string MessageText
		{
			get
				{
				return textBoxMessage.Text ;
				}
			set
				{
				textBoxMessage.Text = value ;
				}
		}

		/// <summary>
		/// The setter keeps the caller's list reference and rewrites the text box with the entries
		/// joined by "; ".
		/// </summary>
		public ArrayList AttachedFiles
		{
			get
				{
				return arrAttachedFiles ;
				}
			set
				{
				arrAttachedFiles = value ;
				string s = "" ;
				foreach( string file in arrAttachedFiles )
					{
					if( s.Length != 0 )
						s += "; " ;
					s += file ;
					}
				textBoxAttached.Text = s ;
				}
		}

		/// <summary>
		/// The getter probes MAPI first and clears UseMAPI on the stored options themselves when
		/// MAPI is unavailable.
		/// </summary>
		public MailSettings Advanced
		{
			get
				{
				CheckMapiStatus() ;
				if( mapiStatus == MapiStatus.No && smtpOptions.UseMAPI )
					smtpOptions.UseMAPI = false ;
				return smtpOptions ;
				}
			set
				{
				smtpOptions = value ;
				// Status is taken from the loaded options when they use MAPI. Otherwise it is left
				// Unknown, so CheckMapiStatus probes before the advanced dialog offers MAPI.
				mapiStatus = value.UseMAPI ? MapiStatus.Available : MapiStatus.Unknown ;
				}
		}

		public bool ExtDriveMacroAllowed
		{
			get
				{
				return bExtDriveMacroAllowed ;
				}
			set
				{
				bExtDriveMacroAllowed = value ;
				}
		}

		public bool StartupTriggerUsed
		{
			get
				{
				return bStartupTrigger ;
				}
			set
				{
				bStartupTrigger = value ;
				}
		}

		/// <summary>
		/// The selected files replace the whole list and the box text; they are not appended.
		/// </summary>
		private void buttonBrowse_Click(object sender, EventArgs e)
		{
			OpenFileDialog dlg = new OpenFileDialog() ;
			dlg.Multiselect = true ;
			if( dlg.ShowDialog( this ) == DialogResult.OK )
				{
				string sAttached = "" ;
				arrAttachedFiles.Clear() ;
				foreach( string s in dlg.FileNames )
					{
					arrAttachedFiles.Add( s ) ;
					if( sAttached.Length != 0 )
						sAttached +=  "; " ;
					sAttached += s ;
					}
				textBoxAttached.Text = sAttached ;
				}
		}

		/// <summary>
		/// The dialog is told whether MAPI can be offered and whether a startup trigger is used.
		/// Only on OK are the options stored and saved, with the settings directory created first
		/// if needed.
		/// </summary>
		private void buttonAdvanced_Click(object sender, EventArgs e)
		{
			CheckMapiStatus() ;
			EmailAdvancedForm dlg = new EmailAdvancedForm( mapiStatus == MapiStatus.Available, StartupTriggerUsed ) ;

			dlg.Options = smtpOptions ;
			dlg.Font = this.Font ;
			if( dlg.ShowDialog(this) == DialogResult.OK )
				{
				smtpOptions = dlg.Options ;
				if( !Directory.Exists( tools.GlobalOptions.Directories.GetSettingsDirectory() ) )
					Directory.CreateDirectory( tools.GlobalOptions.Directories.GetSettingsDirectory() ) ;

				string strPath = Path.Combine(
					tools.GlobalOptions.Directories.GetSettingsDirectory(), cMailDefaultsConfig) ;

				smtpOptions.Save( strPath ) ;
				}
			dlg.Dispose() ;
		}

		/// <summary>
		/// The startup trigger check runs on every call and overrides any cached value. Otherwise
		/// the probe runs only while the status is still Unknown, so its result is reused
		/// afterwards.
		/// </summary>
		private void CheckMapiStatus()
		{
			if( StartupTriggerUsed )
				{
				mapiStatus = MapiStatus.No ;
				return ;
				}
			if( mapiStatus == MapiStatus.Unknown )
				{
				Cursor oldCur = this.Cursor ;
				this.Cursor = Cursors.WaitCursor ;
				mapiStatus = tools.CheckMAPI.MAPIAvailable() ? MapiStatus.Available : MapiStatus.No ;
				this.Cursor = oldCur ;
				}
		}

		public void buttonMacro_Click(object sender, EventArgs e)
		{
			AddMacroDialog dlg = new AddMacroDialog( bExtDriveMacroAllowed ) ;
			dlg.Font = this.Font ;
			if( dlg.ShowDialog( this ) == DialogResult.OK )
				{

				// With the caret at the end, the macro is appended with a "; " separator and the
				// caret is moved to the end. Otherwise it is pasted at the caret, replacing any
				// selection.
				if( textBoxAttached.SelectionStart == textBoxAttached.Text.Length )
					{
					string sAttached = textBoxAttached.Text ;
					if( sAttached.Length != 0 )
						sAttached +=  "; " ;
					sAttached += dlg.Macro ;
					textBoxAttached.Text = sAttached ;
					textBoxAttached.Select( textBoxAttached.Text.Length, 0 ) ;
					}
				else
					textBoxAttached.Paste( dlg.Macro ) ;
				}
			dlg.Dispose() ;
		}

		private void buttonTest_Click(object sender, EventArgs e)
		{
			if( ValidateData() )
				{
				// Calling Advanced runs CheckMapiStatus before the settings are validated.
				if( !Advanced.ValidateSettings() || mapiStatus == MapiStatus.Unknown )
					{
					Balloon.Helper.ShowMessageBalloon( buttonAdvanced, "Email server options not specified", "Please specify advanced options for the email server", Balloon.TooltipIcon.Warning ) ;
					return ;
					}
				SendMailAction action = new SendMailAction() ;
				action.AddressTo = this.AddressTo ;
				action.Subject = this.Subject ;
				action.MessageText = this.MessageText ;
				action.AttachedFiles = this.AttachedFiles ;
				action.Advanced = this.Advanced ;
				CheckMailSent( this, action ) ;
				}
		}

		/// <summary>
		/// Static so other windows can run the same test. The win argument only supplies the cursor
		/// and the owner of the report dialog.
		/// </summary>
		public static void CheckMailSent( Control win, SendMailAction action )
		{
			Cursor oldCur = win.Cursor ;
			win.Cursor = Cursors.WaitCursor ;
			try
				{
				string sAction ;
				using( StringWriter writer = new StringWriter() )
					{
					XmlSerializer serializer =
						new XmlSerializer( action.GetType() ) ;
					// An empty namespace set keeps the default xmlns declarations out of the
					// serialized XML.
					serializer.Serialize( writer, action, new XmlSerializerNamespaces( new XmlQualifiedName[] {XmlQualifiedName.Empty}) ) ;
					writer.Flush() ;
					sAction = writer.ToString() ;
					}

				cliLib.CoMailActionChecker checker =
					new cliLib.CoMailActionCheckerClass() ;

				checker.ParseAction( sAction ) ;

				bool bResult ;
				// Process returns the text to show and reports success through bResult.
				string sMessage = checker.Process( out bResult ) ;

				win.Cursor = oldCur ;
				if( bResult )
					{
					MessageBox.Show( sMessage, "Test message sent", MessageBoxButtons.OK, MessageBoxIcon.Asterisk ) ;
					}
				else
					{
					TextReader readerLog = new StreamReader( checker.GetLogFileName()) ;
					string sLog = "" ;
					string s ;
					// Keeps the text after a word, a parenthesized number and another number. For
					// example, "SMTP (12) 3 connection refused" yields "connection refused", and
					// lines that don't match are dropped.
					Regex re = new Regex( @"\w+\s*\(\d+\)\s+\d+\s+(.+)" ) ;
					while( (s = readerLog.ReadLine()) != null )
						{
						Match m = re.Match(s) ;
						if( m.Success )
							sLog += m.Groups[1]+Environment.NewLine ;
						}
					EmailSentReport report = new EmailSentReport() ;
					report.Message = sMessage ;
					report.Log = sLog ;
					readerLog.Close();
					report.ShowDialog( win ) ;
					report.Dispose() ;
					}
				}
			catch( Exception ex )
				{
				win.Cursor = oldCur ;
				MessageBox.Show( ex.Message, "Failed", MessageBoxButtons.OK, MessageBoxIcon.Exclamation ) ;
				}
		}
	}
}
