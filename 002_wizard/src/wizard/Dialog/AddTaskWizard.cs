/*
 * Hosts a multi-page task wizard as a Windows Forms dialog. The constructors build an ordered list
 * of IWizardPage objects, and Back, Next and keyboard shortcuts move through that list by swapping
 * each page's control into the wizardBody panel. Each move first asks the current page
 * (OnBack/OnNext) whether it may leave. After the last page, every page's OnFinish runs, then
 * DoFinishing makes the task from the shared TaskSettings and, in edit mode after a rename,
 * deletes the task under its old name. On composition-enabled Windows the stock buttons are
 * replaced by glass buttons and the frame is extended over the button strip. Pages call back
 * through the IWizard and page-manager methods to toggle buttons, add or remove pages and read the
 * settings.
 */
#region Using directives
using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using tools;
#endregion

namespace wizard.Dialog {
  /// <summary>
  /// Implements IWizard so pages can drive this form; the page list and currentPage exist only
  /// after a constructor has run InitWizard.
  /// </summary>
  public class AddTaskWizard : System.Windows.Forms.Form, IWizard {
    #region Controls and components
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.GroupBox groupBoxBottom;
    private System.Windows.Forms.Button btnBack;
    private System.Windows.Forms.Button btnNext;
    private System.Windows.Forms.Button btnCancel;
    private System.Windows.Forms.Panel wizardBody;
    private System.Windows.Forms.Button btnBuyNow;
    private System.Windows.Forms.ToolTip toolTipBuy;
    #endregion

    #region Activation helper
    /// <summary>
    /// Created in InitWizard; Load uses it to validate the stored registration of a stand-alone
    /// wizard, and buttonBuyNow_Click passes it to the registration dialog.
    /// </summary>
    private cliLib.IActivationHelper _actHelper = null;
    #endregion

    #region Internal wizard variables
    /// <summary>
    /// Pages in display order, held as IWizardPage objects; navigation finds its position with
    /// IndexOf(currentPage), so each page object should appear in the list only once.
    /// </summary>
    private ArrayList m_listPages;

    /// <summary>
    /// The page whose control is currently shown in wizardBody; Load sets it to the first list
    /// entry.
    /// </summary>
    private IWizardPage currentPage;

    /// <summary>
    /// Shared by all pages through GetTaskSettings; in edit mode this is the object passed to the
    /// constructor.
    /// </summary>
    private wizard.Task.TaskSettings taskSettings;

    /// <summary>
    /// True when application is created under Windows Vista Aero.
    /// </summary>
    private bool bAeroInitialized;

    /// <summary>
    /// Margins to be extended into client area.
    /// </summary>
    private AeroGlass.MARGINS margins;

    /// <summary>
    /// true when the wizard has been finished.
    /// </summary>
    private bool bFinished;

    /// <summary>
    /// Store previous task name when editing.
    /// </summary>
    private string prevTaskName;

    /// <summary>
    /// true when in edit mode.
    /// </summary>
    private bool bEditMode;

    /// <summary>
    /// true when wizard is used in stand alone mode.
    /// </summary>
    private bool bStandAlone;
    #endregion

    /// <summary>
    /// Lays out the classic form: a 498x315 body panel above a button row at y=325. The group box
    /// sits at (-16,-34) and is 531 wide, so its top and sides fall outside the client area and
    /// only its bottom edge, at y=317, shows above the buttons. All four buttons start hidden; Load
    /// shows them once the first page is in place.
    /// </summary>
    private void InitializeComponent() {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddTaskWizard));
      this.groupBoxBottom = new System.Windows.Forms.GroupBox();
      this.btnBack = new System.Windows.Forms.Button();
      this.btnNext = new System.Windows.Forms.Button();
      this.btnCancel = new System.Windows.Forms.Button();
      this.wizardBody = new System.Windows.Forms.Panel();
      this.btnBuyNow = new System.Windows.Forms.Button();
      this.toolTipBuy = new System.Windows.Forms.ToolTip(this.components);
      this.SuspendLayout();
      // 
      // groupBoxBottom
      // 
      this.groupBoxBottom.Location = new System.Drawing.Point(-16, -34);
      this.groupBoxBottom.Name = "groupBoxBottom";
      this.groupBoxBottom.Size = new System.Drawing.Size(531, 351);
      this.groupBoxBottom.TabIndex = 0;
      this.groupBoxBottom.TabStop = false;
      // 
      // btnBack
      // 
      this.btnBack.Location = new System.Drawing.Point(244, 325);
      this.btnBack.Name = "btnBack";
      this.btnBack.Size = new System.Drawing.Size(75, 23);
      this.btnBack.TabIndex = 32;
      this.btnBack.Text = "< &Back";
      this.btnBack.Visible = false;
      this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
      // 
      // btnNext
      // 
      this.btnNext.Location = new System.Drawing.Point(322, 325);
      this.btnNext.Name = "btnNext";
      this.btnNext.Size = new System.Drawing.Size(75, 23);
      this.btnNext.TabIndex = 33;
      this.btnNext.Text = "&Next >";
      this.btnNext.Visible = false;
      this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
      // 
      // btnCancel
      // 
      this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnCancel.Location = new System.Drawing.Point(414, 325);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(75, 23);
      this.btnCancel.TabIndex = 34;
      this.btnCancel.Text = "&Cancel";
      this.btnCancel.Visible = false;
      this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
      // 
      // wizardBody
      // 
      this.wizardBody.Location = new System.Drawing.Point(0, 0);
      this.wizardBody.Name = "wizardBody";
      this.wizardBody.Size = new System.Drawing.Size(498, 315);
      this.wizardBody.TabIndex = 0;
      // 
      // btnBuyNow
      // 
      this.btnBuyNow.Location = new System.Drawing.Point(9, 325);
      this.btnBuyNow.Name = "btnBuyNow";
      this.btnBuyNow.Size = new System.Drawing.Size(75, 23);
      this.btnBuyNow.TabIndex = 31;
      this.btnBuyNow.Text = "Buy now!";
      this.btnBuyNow.Visible = false;
      this.btnBuyNow.Click += new System.EventHandler(this.buttonBuyNow_Click);
      // 
      // AddTaskWizard
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(498, 355);
      this.Controls.Add(this.btnBuyNow);
      this.Controls.Add(this.btnBack);
      this.Controls.Add(this.btnNext);
      this.Controls.Add(this.btnCancel);
      this.Controls.Add(this.wizardBody);
      this.Controls.Add(this.groupBoxBottom);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MaximizeBox = false;
      this.Name = "AddTaskWizard";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "Friendly Scheduler";
      this.Load += new System.EventHandler(this.AddTaskWizard_Load);
      this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.AddTaskWizard_FormClosed);
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AddTaskWizard_FormClosing);
      this.ResumeLayout(false);

    }

    /// <summary>
    /// Disposing the designer container also disposes the tooltip created with it.
    /// </summary>
    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Constructors
    /// <summary>
    /// Constructor to create new task.
    /// </summary>
    public AddTaskWizard(bool standAlone) {
      // New-task mode: there is no previous name, and InitWizard(false) keeps the Welcome page
      // first.
      taskSettings = new wizard.Task.TaskSettings();
      prevTaskName = "";
      InitWizard(false);
      bEditMode = false;
      bStandAlone = standAlone;
      Text = string.Format("Friendly Scheduler - New Task");
    }

    /// <summary>
    /// Constructor to edit task.
    /// </summary>
    public AddTaskWizard(wizard.Task.TaskSettings taskSettingsEdit
      , bool standAlone) {
      // Edit mode: remember the name the task had on entry so DoFinishing can delete it if the
      // pages rename the task.
      taskSettings = taskSettingsEdit;
      prevTaskName = taskSettings.TaskName;
      // The Welcome page is skipped, so the list starts at the event page.
      InitWizard(true);
      bEditMode = true;
      bStandAlone = standAlone;
      Text = string.Format("Friendly Scheduler - Edit \"{0}\"", taskSettingsEdit.TaskName);
    }

    /// <summary>
    /// Do base initialization.
    /// </summary>
    /// <param name="bSkipWelcome">
    /// Set to true to skip 'Welcome' page.
    /// </param>
    private void InitWizard(bool bSkipWelcome) {
      bFinished = false;
      bAeroInitialized = false;

      // Native call declared at the bottom of the class; DoFinishing calls it again after a task
      // is made.
      RefreshTasksStatus();

      //
      // Required for Windows Form Designer support
      //
      _actHelper = new cliLib.CoActivationHelperClass();
      // Set before InitializeComponent so the controls created there inherit the dialog font.
      this.Font = System.Drawing.SystemFonts.DialogFont;
      InitializeComponent();
      // Must follow InitializeComponent, because it replaces the designer's buttons with glass
      // buttons and sizes the glass margin from groupBoxBottom.
      InitializeAeroInterface();

      //
      // Initialize wizard pages
      //
      m_listPages = new ArrayList();
      // Fixed page order: an optional Welcome page, then the event, action and finish pages. Pages
      // can add more later through InsertPage or AppendPage.
      if(bSkipWelcome == false) {
        m_listPages.Add(new WelcomePage());
      }
      m_listPages.Add(new EventPage());
      m_listPages.Add(new ActionPage());
      m_listPages.Add(new FinishPage());
    }
    #endregion

    #region Accessories
    /// <summary>
    /// Name the task had when the wizard opened; empty for a new task.
    /// </summary>
    public string PrevTaskName {
      get { return prevTaskName; }
    }

    /// <summary>
    /// Current name from the shared settings, which may differ from PrevTaskName after an edit.
    /// </summary>
    public string TaskName {
      get { return taskSettings.TaskName; }
    }

    /// <summary>
    /// Back starts disabled because the first page has no page before it.
    /// </summary>
    private void AddTaskWizard_Load(object sender, EventArgs e) {
      btnBack.Enabled = false;

      // The list always holds at least three pages after InitWizard, so index 0 exists.
      currentPage = (IWizardPage)(m_listPages[0]);

      // setup wizard body control
      wizardBody.Controls.Add(currentPage.GetControl(this));
      currentPage.OnActivate(this);

      // Only a stand-alone wizard checks registration; a Validate result of 0 shows the Buy now
      // button with a balloon tooltip.
      if (bStandAlone == true) {
        if (_actHelper.Validate(_actHelper.RegistrationNumber
          , _actHelper.MakeHardwareId()
          , _actHelper.ActivationCode) == 0) {
          btnBuyNow.Visible = true;

          this.toolTipBuy.IsBalloon = true;
          this.toolTipBuy.SetToolTip(this.btnBuyNow, Properties.Resources.BuyNowTooltipAd);

          // On Vista or later without admin rights, the button is widened by 16 pixels and given a
          // shield; buttonBuyNow_Click takes its elevated path in the same case.
          if (WinVer.IsVistaOrHigher() && VistaSecurity.IsAdmin() == false) {
            // increase button width by button with from image 'Shield'
            this.btnBuyNow.Size = new System.Drawing.Size(this.btnBuyNow.Size.Width + 16, this.btnBuyNow.Size.Height);

            SetButtonShield(this.btnBuyNow);
          }
        }
        else
          btnBuyNow.Visible = false;
      }
      else
        btnBuyNow.Visible = false;

      // Show all buttons
      btnBack.Visible = true;
      btnNext.Visible = true;
      btnCancel.Visible = true;
    }

    /// <summary>
    /// Get control that has focus.
    /// </summary>
    private System.Windows.Forms.Control GetFocusedControl() {
      // GetFocus returns the native handle of the focused window for this thread; the handle is
      // mapped back to a control by searching this form's control tree.
      return FindControl(this, GetFocus());
    }

    /// <summary>
    /// Get control with handle.
    /// </summary>
    private System.Windows.Forms.Control FindControl(
      object parent
      , IntPtr handle) {
      // Depth-first search by handle. It descends only into ContainerControl and Panel children,
      // so page controls deriving from UserControl (a ContainerControl) are searched, but a
      // control inside, for example, a GroupBox yields null.
      System.Windows.Forms.Control.ControlCollection controls = null;
      if (parent is System.Windows.Forms.ContainerControl) {
        controls = ((System.Windows.Forms.ContainerControl)parent).Controls;
      }
      else {
        controls = ((System.Windows.Forms.Panel)parent).Controls;
      }
      foreach (System.Windows.Forms.Control ctr in controls) {
        if (ctr.Handle == handle)
          return ctr;

        if (ctr is System.Windows.Forms.ContainerControl) {
          System.Windows.Forms.Control focusedCtr
            = FindControl(ctr, handle);

          if (focusedCtr != null)
            return focusedCtr;
        }
        else if (ctr is System.Windows.Forms.Panel) {
          System.Windows.Forms.Control focusedCtr
            = FindControl(ctr, handle);

          if (focusedCtr != null)
            return focusedCtr;
        }
      }

      return null;
    }

    /// <summary>
    /// Processes a dialog key.
    /// </summary>
    protected override bool ProcessDialogKey(System.Windows.Forms.Keys keyData) {
      // Backspace, Enter and Escape act as Back, Next and Cancel, except where the focused control
      // needs the key itself. Enter in a multiline text box, Backspace in any text box or date
      // picker, and Enter on a button all go to normal handling.
      if (   keyData == System.Windows.Forms.Keys.Back
          || keyData == System.Windows.Forms.Keys.Return
          || keyData == System.Windows.Forms.Keys.Escape) {
        System.Windows.Forms.Control focusedCtr = GetFocusedControl();
        // The focused control is outside the searchable tree, so the key gets default handling.
        if (focusedCtr == null)
          return base.ProcessDialogKey(keyData);

        if (focusedCtr is System.Windows.Forms.TextBox) {
          System.Windows.Forms.TextBox textbox = (System.Windows.Forms.TextBox)focusedCtr;

          if (keyData == System.Windows.Forms.Keys.Return
            && textbox.Multiline == true) {
            return base.ProcessDialogKey(keyData);
          }

          if (keyData == System.Windows.Forms.Keys.Back) {
            return base.ProcessDialogKey(keyData);
          }
        }

        if (focusedCtr is System.Windows.Forms.DateTimePicker
          && keyData == System.Windows.Forms.Keys.Back) {
          return base.ProcessDialogKey(keyData);
        }

        // Enter on a focused button lets default handling click that button instead of advancing
        // the page.
        if (focusedCtr is System.Windows.Forms.Button && keyData == System.Windows.Forms.Keys.Return) {
          return base.ProcessDialogKey(keyData);
        }

        // Back and Next act only while their buttons are enabled.
        switch (keyData) {
          case System.Windows.Forms.Keys.Back:
            if (btnBack.Enabled)
              btnBack_Click(null, null);
            // The key is reported as handled even when Back is disabled, so it has no other
            // effect.
            return true;
          case System.Windows.Forms.Keys.Return:
            if (btnNext.Enabled)
              btnNext_Click(null, null);
            return true;
          case System.Windows.Forms.Keys.Escape:
            // Escape always requests a close; AddTaskWizard_FormClosing decides whether the close
            // goes through.
            btnCancel_Click(null, null);
            return true;
        }
      }

      return base.ProcessDialogKey(keyData);
    }
    #endregion

    #region Processing
    private void btnBack_Click(object sender, EventArgs e) {
      // The current page can refuse to leave by returning false from OnBack.
      if (currentPage.OnBack()) {
        // get index of current page
        int iIndex = m_listPages.IndexOf(currentPage) - 1;

        // After going back there is always a page ahead, so Next is re-enabled.
        btnNext.Enabled = true;

        // Back is disabled on the first page, which keeps iIndex at 0 or above for button and key
        // presses.
        IWizardPage page = (IWizardPage)(m_listPages[iIndex]);

        // setup wizard body control
        page.GetControl(this).Font = this.Font;
        // The new page's control is added before the old one is removed from the body panel.
        wizardBody.Controls.Add(page.GetControl(this));
        wizardBody.Controls.Remove(currentPage.GetControl(this));

        currentPage = page;

        // perform actions on page activation
        currentPage.OnActivate(this);

        // Leaving the last page: this undoes the shield and Finish label that ForceNext set; on
        // earlier pages it changes nothing.
        RemoveButtonShield(btnNext);
        btnNext.Text = "&Next >";

        // too much back clicks
        if(iIndex == 0) {
          btnBack.Enabled = false;
        }
      }
    }

    private void btnNext_Click(object sender, EventArgs e) {
      ForceNext();
    }

    private void btnCancel_Click(object sender, EventArgs e) {
      // Close raises FormClosing, where an unfinished wizard may be kept open.
      Close();
    }

    private void buttonBuyNow_Click(object sender, System.EventArgs e) {
      try {
        // Without admin rights on Vista or later, activation runs in a separately elevated admin
        // application started with -activate. This form stays disabled until that process exits,
        // and exit code 0 hides the button. Otherwise the in-process registration dialog is shown.
        if (WinVer.IsVistaOrHigher() && VistaSecurity.IsAdmin() == false) {
          string adminAppFullPath = Path.Combine(
            tools.GlobalOptions.Directories.GetProductInstallDir(),
            wizard.Task.TaskSettings.cAdminApp);

          System.Diagnostics.Process process
            = VistaSecurity.StartElevated(adminAppFullPath, "-activate");

          // Lock this form until external form is closed
          this.Enabled = false;
          process.WaitForExit();
          this.Enabled = true;

          if (process.ExitCode == 0) {
            // Hide button
            this.btnBuyNow.Visible = false;
          }
        }
        else if (Registration.ShowDialog(_actHelper)) {
          // Hide button
          this.btnBuyNow.Visible = false;
        }
      }
      catch (Exception) {
        // Re-enables the form if starting or waiting on the process failed, then rethrows.
        this.Enabled = true;
        throw;
      }
    }

    private void AddTaskWizard_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e) {
      // After a successful finish the close proceeds with no checks. Otherwise the current page's
      // OnCancel can block it, and for a new task the user must also confirm; answering No keeps
      // the wizard open.
      if(bFinished == false) {
        if(currentPage.OnCancel() == false) {
          e.Cancel = true;
        }

        if (bEditMode == false) {
          // check if user realy wants to cancel the wizard
          if (System.Windows.Forms.MessageBox.Show(
            Properties.Resources.s_ExitQuestion,
            Properties.Resources.ExitFromWizard,
            System.Windows.Forms.MessageBoxButtons.YesNo,
            System.Windows.Forms.MessageBoxIcon.Question
            ) == System.Windows.Forms.DialogResult.No)
            e.Cancel = true;
        }
      }
    }

    private void AddTaskWizard_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e) {
      // Every page in the list, not only the visited ones, gets OnCleanUp after the form has
      // closed.
      foreach(IWizardPage page in m_listPages) {
        page.OnCleanUp();
      }
    }

    /// <summary>
    /// Makes the task under a wait cursor. Success sets bFinished and DialogResult OK and returns
    /// true. An ArgumentException is shown as an information message; any other error is shown as a
    /// warning and written to standard error. Both failure paths return false with the cursor
    /// restored.
    /// </summary>
    private bool DoFinishing() {
      System.Windows.Forms.Cursor prevCursor = Cursor;
      Cursor = System.Windows.Forms.Cursors.WaitCursor;

      try {
        // Make task in specified format
        wizard.Task.TaskSettings.MakeTask(taskSettings, false, bStandAlone);

        // Example: editing "Backup" and renaming it "Backup2" makes "Backup2" first and then
        // deletes "Backup"; an unchanged name skips the delete.
        if (bEditMode == true && prevTaskName != taskSettings.TaskName) {
          // The task under its previous name is deleted once the task is made, so a renamed task
          // does not leave the old one behind and a failure keeps it.
          wizard.Task.TaskSettings.DeleteTask(prevTaskName);
        }

        RefreshTasksStatus();
        Cursor = prevCursor;

        // Mark state
        bFinished = true;

        // On a modal form this becomes the ShowModalDialog result; bFinished is set first so the
        // resulting close skips the cancel checks.
        DialogResult = System.Windows.Forms.DialogResult.OK;

        return true;
      }
      catch (ArgumentException ex) {
        System.Windows.Forms.MessageBox.Show(ex.Message, Properties.Resources.s_AppName
          , System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
      }
      catch (Exception ex) {
        Cursor = prevCursor;

        System.Windows.Forms.MessageBox.Show(ex.Message
          , Properties.Resources.s_TaskCreationError
          , System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
        Console.Error.WriteLine(ex);

        return false;
      }
      // Reached only after an ArgumentException.
      Cursor = prevCursor;
      return false;
    }
    #endregion

    #region IPageManager implementation
    public void InsertPage(IWizardPage page) {
      // Inserts directly after the current page, so that page comes next. Two inserts from the
      // same page end up in reverse order: inserting A and then B gives B before A.
      m_listPages.Insert(m_listPages.IndexOf(currentPage) + 1, page);
    }

    public void AppendPage(IWizardPage page) {
      // Appends after every existing page, including the finish page.
      m_listPages.Add(page);
    }

    public void RemovePage(IWizardPage page) {
      // Cleans the page up before removing it, so FormClosed does not clean it up a second time.
      page.OnCleanUp();
      m_listPages.Remove(page);
    }

    public bool HasPages(params System.Windows.Forms.Control[] pages) {
      // Returns true only if every given control is in the page list; with no arguments it returns
      // true.
      foreach(System.Windows.Forms.Control ctr in pages) {
        if(m_listPages.Contains(ctr) == false)
          return false;
      }
      return true;
    }
    #endregion

    #region IWizard implementation
    public void EnableNext(bool enable) {
      btnNext.Enabled = enable;
    }

    public void EnableBack(bool enable) {
      btnBack.Enabled = enable;
    }

    public void ForceNext() {
      // Shared by the Next button, the Enter key and pages. If the current page accepts OnNext,
      // the next page is shown. After the last page, OnFinish runs on every page in list order,
      // and the first false stops the wizard before anything is made.
      if (currentPage.OnNext()) {
        int iIndex = m_listPages.IndexOf(currentPage) + 1;

        // After any successful Next there is a page behind, so Back is enabled.
        btnBack.Enabled = true;

        if (iIndex < m_listPages.Count) {
          IWizardPage page = (IWizardPage)(m_listPages[iIndex]);

          // setup wizard body control
          wizardBody.Controls.Add(page.GetControl(this));
          wizardBody.Controls.Remove(currentPage.GetControl(this));

          currentPage = page;

          // perform actions on page activation
          currentPage.OnActivate(this);
        }
        else {
          // try to finalize and commit state of wizard
          foreach (IWizardPage page in m_listPages) {
            if (page.OnFinish() == false)
              return;
          }

          // finishing have been successful
          if (DoFinishing()) {
            // DoFinishing has already set bFinished, so this Close passes FormClosing without the
            // exit question.
            bFinished = true;
            Close();
          }
        }

        // if last page
        if (iIndex == (m_listPages.Count - 1)) {
          // Reached when the page just shown is the last one: with four pages, moving from index 2
          // to 3 relabels Next as Finish and adds the shield. On the finish path iIndex equals
          // Count, so nothing changes.
          btnNext.Text = "&Finish";
          SetButtonShield(btnNext);
        }
      }
    }

    private void SetButtonShield(System.Windows.Forms.Button btn) {
      // Classic buttons get the shield through VistaSecurity. Glass buttons, which
      // CreateGlassButtons installed whenever bAeroInitialized is true, draw it as their own
      // image, and only without admin rights.
      if (bAeroInitialized == false) {
        VistaSecurity.AddShieldToButton(btn);
      } else {
        if (tools.VistaSecurity.IsAdmin() == false) {
          // We under Aero, so should override default behaviour of Display
          // adornments on foreground
          ((Glass.GlassButton)btn).Image
            = Properties.Resources.SHIELD.ToBitmap();
          ((Glass.GlassButton)btn).UpdateForeground();
        }
      }
    }

    private void RemoveButtonShield(System.Windows.Forms.Button btn) {
      // Reverses SetButtonShield along the same two paths.
      if (bAeroInitialized == false) {
        VistaSecurity.RemoveShieldToButton(btn);
      } else {
        if (tools.VistaSecurity.IsAdmin() == false) {
          // We under Aero, so should override default behaviour of Display
          // adornments on foreground
          ((Glass.GlassButton)btn).Image = null;
          ((Glass.GlassButton)btn).UpdateForeground();
        }
      }
    }

    public wizard.Task.TaskSettings GetTaskSettings() {
      // Returns the shared settings object that the pages edit and DoFinishing turns into a task.
      return taskSettings;
    }

    public bool IsEditMode {
      get { return bEditMode; }
    }

    public bool IsStandAlone {
      get { return bStandAlone; }
    }

    public void BeginWait() {
      // Shows the wait cursor over the form and its children until EndWait clears it.
      UseWaitCursor = true;
    }

    public void EndWait() {
      UseWaitCursor = false;
    }
    #endregion

    #region Aero enchantments
    /// <summary>
    /// Returns the handle of the window with keyboard focus in the calling thread's message queue.
    /// </summary>
    [DllImport("user32.dll")]
    static extern IntPtr GetFocus();

    [DllImport("cli.dll")]
    static extern void RefreshTasksStatus();

    /// <summary>
    /// Create AERO supporting glass buttons.
    /// </summary>
    private void CreateGlassButtons() {
      // Replaces the four designer buttons with glass buttons. Each keeps its text, tab index and
      // click handler, moves 1 pixel down and grows 4 pixels taller; Buy now shifts 8 pixels left
      // and the others 8 pixels right. Inside this method the unqualified btnBack, btnNext and
      // btnCancel are locals holding the old buttons, while the this.-qualified names are the new
      // ones.
      System.Windows.Forms.Button btn;
      btn = this.btnBuyNow;
      System.Windows.Forms.Button btnBack = this.btnBack;
      System.Windows.Forms.Button btnNext = this.btnNext;
      System.Windows.Forms.Button btnCancel = this.btnCancel;

      this.Controls.Remove(this.btnBuyNow);
      this.Controls.Remove(this.btnBack);
      this.Controls.Remove(this.btnNext);
      this.Controls.Remove(this.btnCancel);

      this.btnBuyNow = new Glass.GlassButton();
      this.btnBack = new Glass.GlassButton();
      this.btnNext = new Glass.GlassButton();
      this.btnCancel = new Glass.GlassButton();

      // Adjust btnBuyNow
      this.btnBuyNow.Location = new System.Drawing.Point(btn.Location.X - 8, btn.Location.Y + 1);
      this.btnBuyNow.Name = "btnBuyNow";
      this.btnBuyNow.Size = new System.Drawing.Size(btn.Size.Width, btn.Size.Height + 4);
      this.btnBuyNow.TabIndex = 31;
      this.btnBuyNow.Font = this.Font;
      this.btnBuyNow.Text = btn.Text;
      this.btnBuyNow.Click += new System.EventHandler(this.buttonBuyNow_Click);
      ((Glass.GlassButton)this.btnBuyNow).ShineColor
        = System.Drawing.Color.FromArgb(255, 160, 160);
      ((Glass.GlassButton)this.btnBuyNow).GlowColor
        = System.Drawing.Color.FromArgb(255, 51, 101);

      // Buy now keeps its previous visibility; the other three stay hidden until Load shows them.
      this.btnBuyNow.Visible = btn.Visible;

      // Adjust btnBack
      this.btnBack.Location = new System.Drawing.Point(btnBack.Location.X + 8, btnBack.Location.Y + 1);
      this.btnBack.Name = "btnBack";
      this.btnBack.Size = new System.Drawing.Size(btnBack.Size.Width, btnBack.Size.Height + 4);
      this.btnBack.TabIndex = 32;
      this.btnBack.Font = this.Font;
      this.btnBack.Text = btnBack.Text;
      this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
      this.btnBack.Visible = false;

      // Adjust btnNext
      this.btnNext.Location = new System.Drawing.Point(btnNext.Location.X + 8, btnNext.Location.Y + 1);
      this.btnNext.Name = "btnNext";
      this.btnNext.Size = new System.Drawing.Size(btnNext.Size.Width, btnNext.Size.Height + 4);
      this.btnNext.TabIndex = 33;
      this.btnNext.Font = this.Font;
      this.btnNext.Text = btnNext.Text;
      this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
      this.btnNext.Visible = false;

      // Adjust btnCancel
      this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnCancel.Location = new System.Drawing.Point(btnCancel.Location.X + 8, btnCancel.Location.Y + 1);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(btnCancel.Size.Width, btnCancel.Size.Height + 4);
      this.btnCancel.TabIndex = 34;
      this.btnCancel.Font = this.Font;
      this.btnCancel.Text = btnCancel.Text;
      this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
      this.btnCancel.Visible = false;

      this.Controls.Add(this.btnBuyNow);
      this.Controls.Add(this.btnBack);
      this.Controls.Add(this.btnNext);
      this.Controls.Add(this.btnCancel);
    }

    /// <summary>
    /// Init user interface for Windows Aero (Windows Vista).
    /// </summary>
    /// <remarks>
    /// <para>
    /// This method initializes user interface, depends on real OS version used.
    /// If Windows Aero (Windows Vista) is present then new interface version
    /// will be used.
    /// </para>
    /// <para>In case of all exceptions classical interface will be use.</para>
    /// </remarks>
    private void InitializeAeroInterface() {
      // Returns early, leaving the classic look, before Vista or when desktop composition is off.
      // Any exception is written to standard error. bAeroInitialized becomes true only after every
      // step has succeeded.
      try {
        if (WinVer.IsVistaOrHigher() == false) {
          return;
        }

        if (AeroGlass.IsCompositionEnabled() == false) {
          return;
        }

        // Remove Group
        this.groupBoxBottom.Visible = false;

        CreateGlassButtons();

        margins = new AeroGlass.MARGINS();
        margins.Top = 0;
        margins.Left = 0;
        // Glass covers the area below the group box's bottom edge plus 2 pixels: with the designer
        // sizes, 355 - 317 + 2 = 40 pixels.
        margins.Bottom = this.ClientRectangle.Height - this.groupBoxBottom.Bottom + 2;
        margins.Right = 0;

        // Extends the window frame into the client area by these margins, so the bottom strip is
        // drawn by the desktop compositor.
        AeroGlass.DwmExtendFrameIntoClientArea(Handle, ref margins);

        bAeroInitialized = true;
      }
      catch (Exception ex) {
        Console.Error.WriteLine("Error to initialize Windows Vista Aero enchantments");
        Console.Error.WriteLine(ex.ToString());
      }
    }

    /// <summary>
    /// With glass on, the whole background is first cleared to Color.Transparent, then the area
    /// inside the margins is refilled with BackColor. Only the bottom margin strip keeps the
    /// cleared background.
    /// </summary>
    protected override void OnPaintBackground(System.Windows.Forms.PaintEventArgs e) {
      base.OnPaintBackground(e);
      if (bAeroInitialized) {
        e.Graphics.Clear(System.Drawing.Color.Transparent);

        System.Drawing.Rectangle rectMargins = new System.Drawing.Rectangle(
          margins.Top, margins.Left,
          ClientRectangle.Width - margins.Left - margins.Right,
          ClientRectangle.Height - margins.Top - margins.Bottom);

        using (System.Drawing.Brush brush = new System.Drawing.SolidBrush(this.BackColor))
          e.Graphics.FillRectangle(brush, rectMargins);
      }
    }
    #endregion

    /// <summary>
    /// Shows the wizard modally as a fixed dialog, listed in the taskbar only when the glass
    /// interface was set up. The result is OK after a successful finish and Cancel when closed any
    /// other way.
    /// </summary>
    public System.Windows.Forms.DialogResult ShowModalDialog() {
      MaximizeBox = false;
      MinimizeBox = false;
      HelpButton = false;

      ShowInTaskbar = bAeroInitialized;
      FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;

      return ShowDialog();
    }

    protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg
      , System.Windows.Forms.Keys keyData) {
      // F1 opens the help file in the running executable's folder through the shell and shows any
      // failure in a message box. F1 is always reported as handled; every other key returns false
      // without calling the base class.
      if (keyData == System.Windows.Forms.Keys.F1) {
        try {
          string startupPath
            = Path.GetDirectoryName(System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName);
          System.Diagnostics.Process process = new System.Diagnostics.Process();
          process.StartInfo.FileName = Path.Combine(startupPath, "Friendly Scheduler.chm");
          process.StartInfo.UseShellExecute = true;
          process.Start();
          process.Dispose();
        }
        catch (Exception ex) {
          System.Windows.Forms.MessageBox.Show(ex.Message, Properties.Resources.s_AppName
            , System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
        }

        return true;
      }
      return false;
    }
  }
}
