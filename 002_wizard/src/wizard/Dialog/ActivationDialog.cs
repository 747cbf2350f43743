/*
 * Runs online product activation in a modal dialog: the user enters a registration number, and the
 * code sends it with a hardware identifier to a web service and checks the returned activation
 * code. Clicking Activate validates the input, locks the controls and starts a worker thread. That
 * thread calls the service and then reports back through FinishActivationDialog, FailedActivation
 * or FailedConnection, each of which re-enters the UI thread with Invoke. The dialog's result
 * tells the caller what happened: OK on success, Cancel if cancelled, Retry if the user chose
 * manual activation.
 */
using System;
using System.Windows.Forms;
using System.Web.Services.Protocols;
using System.Xml;
using System.Threading;

using cliLib;
using wizard.Properties;
using Balloon;

namespace wizard.Dialog
{
	public class ActivationDialog : System.Windows.Forms.Form
	{
		private IActivationHelper _actHelper;
		/// <summary>
		/// Worker running ActivationThread; null until the first Activate click. Cancel and Manual
		/// Activation abort it while it is alive.
		/// </summary>
		private Thread _threadAct;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonOk;
		private System.Windows.Forms.Label labelRegNumber;
		private System.Windows.Forms.TextBox textBoxRegNum;
		private System.Windows.Forms.Label labelHwId;
		private System.Windows.Forms.TextBox textBoxHwId;
		private System.Windows.Forms.Button buttonManAct;
		private System.Windows.Forms.Label labelWait;
		private System.Windows.Forms.Label labelStep;
		private System.Windows.Forms.LinkLabel linkBuy;
		private System.Windows.Forms.Label labelStep2;
		private System.Windows.Forms.Label labelInputNum;

		public ActivationDialog(IActivationHelper actHelper)
		{
			_actHelper = actHelper;

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ActivationDialog));
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonOk = new System.Windows.Forms.Button();
			this.labelRegNumber = new System.Windows.Forms.Label();
			this.textBoxRegNum = new System.Windows.Forms.TextBox();
			this.labelHwId = new System.Windows.Forms.Label();
			this.textBoxHwId = new System.Windows.Forms.TextBox();
			this.buttonManAct = new System.Windows.Forms.Button();
			this.labelWait = new System.Windows.Forms.Label();
			this.labelStep = new System.Windows.Forms.Label();
			this.linkBuy = new System.Windows.Forms.LinkLabel();
			this.labelStep2 = new System.Windows.Forms.Label();
			this.labelInputNum = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(317, 250);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 8;
			this.buttonCancel.Text = "&Cancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// buttonOk
			// 
			this.buttonOk.Location = new System.Drawing.Point(236, 250);
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.Size = new System.Drawing.Size(75, 23);
			this.buttonOk.TabIndex = 7;
			this.buttonOk.Text = "&Activate";
			this.buttonOk.UseVisualStyleBackColor = true;
			this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
			// 
			// labelRegNumber
			// 
			this.labelRegNumber.AutoSize = true;
			this.labelRegNumber.Location = new System.Drawing.Point(23, 161);
			this.labelRegNumber.Name = "labelRegNumber";
			this.labelRegNumber.Size = new System.Drawing.Size(104, 13);
			this.labelRegNumber.TabIndex = 2;
			this.labelRegNumber.Text = "Registration &number:";
			// 
			// textBoxRegNum
			// 
			this.textBoxRegNum.Location = new System.Drawing.Point(149, 158);
			this.textBoxRegNum.Name = "textBoxRegNum";
			this.textBoxRegNum.Size = new System.Drawing.Size(227, 20);
			this.textBoxRegNum.TabIndex = 3;
			// 
			// labelHwId
			// 
			this.labelHwId.AutoSize = true;
			this.labelHwId.Location = new System.Drawing.Point(23, 194);
			this.labelHwId.Name = "labelHwId";
			this.labelHwId.Size = new System.Drawing.Size(99, 13);
			this.labelHwId.TabIndex = 4;
			this.labelHwId.Text = "Hardware &Identifier:";
			// 
			// textBoxHwId
			// 
			this.textBoxHwId.Location = new System.Drawing.Point(149, 191);
			this.textBoxHwId.Name = "textBoxHwId";
			this.textBoxHwId.ReadOnly = true;
			this.textBoxHwId.Size = new System.Drawing.Size(79, 20);
			this.textBoxHwId.TabIndex = 5;
			// 
			// buttonManAct
			// 
			this.buttonManAct.Location = new System.Drawing.Point(11, 250);
			this.buttonManAct.Name = "buttonManAct";
			this.buttonManAct.Size = new System.Drawing.Size(131, 23);
			this.buttonManAct.TabIndex = 6;
			this.buttonManAct.Text = "Manual Activation";
			this.buttonManAct.UseVisualStyleBackColor = true;
			this.buttonManAct.Click += new System.EventHandler(this.buttonManAct_Click);
			// 
			// labelWait
			// 
			this.labelWait.AutoSize = true;
			this.labelWait.Location = new System.Drawing.Point(165, 226);
			this.labelWait.Name = "labelWait";
			this.labelWait.Size = new System.Drawing.Size(70, 13);
			this.labelWait.TabIndex = 10;
			this.labelWait.Text = "Please wait...";
			this.labelWait.Visible = false;
			// 
			// labelStep
			// 
			this.labelStep.AutoSize = true;
			this.labelStep.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.labelStep.Location = new System.Drawing.Point(23, 18);
			this.labelStep.Name = "labelStep";
			this.labelStep.Size = new System.Drawing.Size(60, 13);
			this.labelStep.TabIndex = 11;
			this.labelStep.Text = "Step One";
			// 
			// linkBuy
			// 
			this.linkBuy.LinkArea = new System.Windows.Forms.LinkArea(56, 29);
			this.linkBuy.Location = new System.Drawing.Point(23, 40);
			this.linkBuy.Name = "linkBuy";
			this.linkBuy.Size = new System.Drawing.Size(353, 49);
			this.linkBuy.TabIndex = 12;
			this.linkBuy.TabStop = true;
			this.linkBuy.Text = "If you haven't buy the Friendly Scheduler, please click www.productvendor.example/buy and purchase your registration number at our 'Ordering page' before proceeding.";
			this.linkBuy.UseCompatibleTextRendering = true;
			this.linkBuy.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkBuy_LinkClicked);
			// 
			// labelStep2
			// 
			this.labelStep2.AutoSize = true;
			this.labelStep2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.labelStep2.Location = new System.Drawing.Point(23, 100);
			this.labelStep2.Name = "labelStep2";
			this.labelStep2.Size = new System.Drawing.Size(61, 13);
			this.labelStep2.TabIndex = 13;
			this.labelStep2.Text = "Step Two";
			// 
			// labelInputNum
			// 
			this.labelInputNum.AutoSize = true;
			this.labelInputNum.Location = new System.Drawing.Point(23, 124);
			this.labelInputNum.Name = "labelInputNum";
			this.labelInputNum.Size = new System.Drawing.Size(237, 13);
			this.labelInputNum.TabIndex = 14;
			this.labelInputNum.Text = "Input your registration number and click Activate.";
			// 
			// ActivationDialog
			// 
			this.AcceptButton = this.buttonOk;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(400, 283);
			this.Controls.Add(this.labelInputNum);
			this.Controls.Add(this.labelStep2);
			this.Controls.Add(this.linkBuy);
			this.Controls.Add(this.labelStep);
			this.Controls.Add(this.labelWait);
			this.Controls.Add(this.buttonManAct);
			this.Controls.Add(this.textBoxHwId);
			this.Controls.Add(this.labelHwId);
			this.Controls.Add(this.textBoxRegNum);
			this.Controls.Add(this.labelRegNumber);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOk);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ActivationDialog";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Product Activation";
			this.Load += new System.EventHandler(this.ActivationDialog_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		private void ActivationDialog_Load(object sender, EventArgs e)
		{
            // Replaces any helper passed to the constructor, so every later call goes to this
            // instance.
            _actHelper = new cliLib.CoActivationHelperClass();
            textBoxRegNum.Text = _actHelper.RegistrationNumber;
            textBoxHwId.Text = _actHelper.MakeHardwareId();
		}

		public bool ValidateData()
		{
			string strRegNumber = textBoxRegNum.Text.Trim();
			if(strRegNumber.Length == 0) 
			{
				Helper.ShowEditBalloon(textBoxRegNum, Resources.s_RegNumberNotSpecified, Resources.s_RegNumberNotSpecifiedDesc, TooltipIcon.Warning);
				return false;
			}
			// The trimmed number must be exactly 29 characters long and contain at least one
			// hyphen. For example, 28 characters fails, and 29 characters with no hyphen fails.
			if(strRegNumber.Length != 29 || strRegNumber.Contains("-") == false)
			{
				Helper.ShowEditBalloon(textBoxRegNum, Resources.s_IncorrectRegNumber, Resources.s_RegNumberNotSpecifiedDesc, TooltipIcon.Warning);
				return false;
			}
			
			return true;
		}

		private void buttonOk_Click(object sender, System.EventArgs e)
		{
			if(!ValidateData())
				return;

			// Locks input while the worker thread runs; FailedActivation and FailedConnection
			// re-enable the same controls.
			labelRegNumber.Enabled = false;
			labelHwId.Enabled = false;
			textBoxRegNum.Enabled = false;
			textBoxHwId.Enabled = false;
			buttonOk.Enabled = false;
			buttonManAct.Enabled = false;
			labelWait.Visible = true;
			this.Cursor = Cursors.WaitCursor;
			_threadAct = new Thread(new ThreadStart(ActivationThread));
			_threadAct.Start();
		}

		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			// Stops an activation still in progress so that it cannot later call
			// FinishActivationDialog on a closed form.
			if(_threadAct != null && _threadAct.IsAlive)
				_threadAct.Abort();

			DialogResult = DialogResult.Cancel;
			Close();
		}

		private void buttonManAct_Click(object sender, System.EventArgs e)
		{
			if(_threadAct != null && _threadAct.IsAlive)
				_threadAct.Abort();

			// Retry tells the caller to switch to manual activation.
			DialogResult = DialogResult.Retry;
			Close();
		}

		private delegate void FinishActivationDialogDelegate();
		private void FinishActivationDialog()
		{
			// Called from the worker thread, so it re-posts itself to the UI thread before
			// touching the form.
			if (this.InvokeRequired)
			{
				this.Invoke(new FinishActivationDialogDelegate(this.FinishActivationDialog), null);
				return;
			}
			this.Cursor = Cursors.Default;
			DialogResult = DialogResult.OK;
			Close();
		}


		private delegate void FailedActivationDelegate(string strMessage);
		private void FailedActivation(string strMessage)
		{
			if (this.InvokeRequired)
			{
				this.Invoke(new FailedActivationDelegate(this.FailedActivation), new object[] {strMessage});
				return;
			}
			this.Cursor = Cursors.Default;
			labelWait.Visible = false;
			labelRegNumber.Enabled = true;
			labelHwId.Enabled = true;
			textBoxRegNum.Enabled = true;
			textBoxHwId.Enabled = true;
			buttonOk.Enabled = true;
			buttonManAct.Enabled = true;
			MessageBox.Show(string.Format(Resources.s_ActivationFailedFormat,strMessage), 
				Resources.g_ProductActivation, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}


		private delegate void FailedConnectionDelegate();
		private void FailedConnection()
		{
			if (this.InvokeRequired)
			{
				this.Invoke(new FailedConnectionDelegate(this.FailedConnection), null);
				return;
			}
			this.Cursor = Cursors.Default;
			labelWait.Visible = false;
			labelRegNumber.Enabled = true;
			labelHwId.Enabled = true;
			textBoxRegNum.Enabled = true;
			textBoxHwId.Enabled = true;
			buttonOk.Enabled = true;
			buttonManAct.Enabled = true;
			// The resource text holds literal backslash-n pairs, which are turned into real line
			// breaks here.
			MessageBox.Show(Resources.s_ActConnectionProblem.Replace("\\n","\n"),
				Resources.g_ProductActivation, MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}

		private void ActivationThread()
		{
			// Reads the text boxes while their controls are disabled, so the values cannot change
			// during the call.
			string strRegNum = textBoxRegNum.Text.Trim();
			string strHwId = textBoxHwId.Text.Trim();
			string strActCode = "";
			try 
			{
				tools.Activation.Service mService = new tools.Activation.Service();
				strActCode = mService.ActivateRegNumber(strRegNum, strHwId);
				// A zero result means the returned code does not match this number and hardware
				// id. The plain Exception thrown here is caught by the final catch, so the user
				// sees the connection message.
				if(_actHelper.Validate(strRegNum, strHwId, strActCode) == 0)
					throw new Exception(Resources.s_InvalidRegistrationNumber);
				
				_actHelper.RegistrationNumber = strRegNum;
				_actHelper.ActivationCode = strActCode;
				FinishActivationDialog();
			}
			catch(ThreadAbortException ex)
			{
				// Raised when Cancel or Manual Activation aborts the thread; it is only logged,
				// and the UI is left as it is.
				Console.Error.WriteLine(ex);
			}
			catch(SoapException ex )
			{
				string strMessage = "";
				if(ex.Detail != null)
				{
					// The service's message is taken only from an ErrorInfo first child that has a
					// Message attribute; otherwise an empty message is shown.
					XmlNode node = ex.Detail.FirstChild;
					if(node != null && node.Name == "ErrorInfo" && node.Attributes["Message"] != null)
						strMessage = node.Attributes["Message"].Value;
				}
				FailedActivation(strMessage);
			}
			catch(Exception)
			{
				FailedConnection();
			}
		}

		private void linkBuy_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			try {
			// A Win32Exception, for example when no program can open the link, is swallowed so the
			// dialog stays usable.
			System.Diagnostics.Process.Start(Resources.s_BuyLink);
			}
			catch(System.ComponentModel.Win32Exception){}
		}
	}
}
