/*
 * Page control for choosing which storage volume triggers a task: any attached storage, or a
 * volume with a given name, optionally matched with wildcards. The name list is filled from the
 * native USB storage enumerator at construction and then once a second by a timer. Its items are
 * replaced only when the sorted list of removable volume names changes. Enter in the name box
 * advances the wizard through IWizard.ForceNext.
 */
#region Using directives
using System;

using System.Collections.Generic;
using System.Diagnostics;
#endregion

namespace wizard.Dialog {
  public class StoragePageControl : System.Windows.Forms.UserControl {
    #region Controls and components
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.CheckBox checkBoxWildcards;
    private System.Windows.Forms.RadioButton radioButtonName;
    private System.Windows.Forms.RadioButton radioButtonAny;
    private AutoCompleteComboBox comboBoxVolumeName;
    private System.Windows.Forms.Timer timerRefresh;
    #endregion

    #region Constructor
    /// <summary>
    /// Starts in named-volume mode with both the name box and the wildcard option enabled, fills
    /// the list once, then starts the 1000 ms refresh timer.
    /// </summary>
    public StoragePageControl(IWizard wiz) {
      InitializeComponent();
      _wizard = wiz;

      this.radioButtonName.Checked = true;
      this.radioButtonAny.Checked = false;
      this.comboBoxVolumeName.Enabled = radioButtonName.Checked;
      this.checkBoxWildcards.Enabled = radioButtonName.Checked;

      RefreshStorageList();
      timerRefresh.Start();
    }
    #endregion

    #region Accessories
    private void StoragePageControl_Load(object sender, EventArgs e) {
      this.comboBoxVolumeName.Focus();
    }

    /// <summary>
    /// Both radio handlers apply the same rule: the name box and wildcard box are enabled only
    /// while the named option is checked.
    /// </summary>
    private void radioButtonName_CheckedChanged(object sender, EventArgs e) {
      this.comboBoxVolumeName.Enabled = radioButtonName.Checked;
      this.checkBoxWildcards.Enabled = radioButtonName.Checked;
    }

    private void radioButtonAny_CheckedChanged(object sender, EventArgs e) {
      this.comboBoxVolumeName.Enabled = radioButtonName.Checked;
      this.checkBoxWildcards.Enabled = radioButtonName.Checked;
    }

    /// <summary>
    /// Fails, with a warning balloon on the name box, only when a name is required but is blank or
    /// whitespace.
    /// </summary>
    public bool ValidateData() {
      if ((this.radioButtonName.Checked)
        && this.comboBoxVolumeName.Text.Trim().Length == 0) {
        Balloon.Helper.ShowMessageBalloon(
          this.comboBoxVolumeName,
          Properties.Resources.s_VolumeNotSpecified,
          Properties.Resources.s_VolumeNotSpecifiedDesc,
          Balloon.TooltipIcon.Warning
          );
        return false;
      }

      return true;
    }

    public string VolumeName {
      get {
        // The getter and setter both map a blank name to the any-storage option; otherwise the
        // getter returns the trimmed name.
        if (this.radioButtonName.Checked == false)
          return "";
        return this.comboBoxVolumeName.Text.Trim();
      }
      set {
        this.comboBoxVolumeName.Text = value;

        if (this.comboBoxVolumeName.Text.Trim().Length != 0) {
          this.radioButtonName.Checked = true;
          this.radioButtonAny.Checked = false;
          this.comboBoxVolumeName.Enabled = radioButtonName.Checked;
          this.checkBoxWildcards.Enabled = radioButtonName.Checked;
        }
        else {
          this.radioButtonName.Checked = false;
          this.radioButtonAny.Checked = true;
        }
      }
    }

    public bool WildcardsUse {
      get { return this.checkBoxWildcards.Checked; }
      set { this.checkBoxWildcards.Checked = value; }
    }

    #endregion

    #region Volume names interface
    /// <summary>
    /// Order-sensitive element comparison using ordinal string equality; two nulls are equal and a
    /// single null is not. {"A","B"} against {"B","A"} is false, so callers sort both lists first.
    /// </summary>
    public static bool CompareArrays(string[] data1, string[] data2) {
      if (data1 == null && data2 == null)
        return true;

      if (data1 == null || data2 == null)
        return false;

      if (data1.Length != data2.Length)
        return false;

      for (int i = 0; i < data1.Length; ++i) {
        if (data1[i] != data2[i])
          return false;
      }

      return true;
    }

    private void RefreshStorageList() {
      try {
        List<string> plist = new List<string>();

        cliLib.IUSBStorageEnumerator enumerator
          = new cliLib.CoUSBStorageEnumeratorClass();

        string volumeName, volumePath;
        bool isRemovable;

        // Keeps only removable volumes that have a non-empty name. Any exception from the
        // enumerator is only traced, and the current items stay as they were.
        bool bres = enumerator.GetFirstVolume(out volumeName, out volumePath, out isRemovable);
        while (bres) {
          if (isRemovable == true && volumeName.Length != 0) {
            plist.Add(volumeName);
          }

          bres = enumerator.GetNextVolume(out volumeName, out volumePath, out isRemovable);
        }

        plist.Sort();
        
        var cilist = new List<string>();
        foreach (string s in this.comboBoxVolumeName.Items)
          cilist.Add(s);
        cilist.Sort();

        // Rebuilds the items in sorted order only when they differ from the enumerated names.
        if (!CompareArrays(plist.ToArray(), cilist.ToArray())) {
          this.comboBoxVolumeName.Items.Clear();
          foreach (string s in plist)
            this.comboBoxVolumeName.Items.Add(s);
        }
      }
      catch (Exception ex) {
        Trace.WriteLine(ex);
      }
    }

    private void timerRefresh_Tick(object sender, EventArgs e) {
      RefreshStorageList();
    }
    #endregion

    #region FormSupport implementation
    private IWizard _wizard;

    #endregion

    private void comboBoxVolumeName_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
      if (e.KeyCode == System.Windows.Forms.Keys.Return) {
        // Enter here advances the wizard directly, without the page's Next button.
        _wizard.ForceNext();
      }
    }

    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent() {
      this.components = new System.ComponentModel.Container();
      this.checkBoxWildcards = new System.Windows.Forms.CheckBox();
      this.radioButtonName = new System.Windows.Forms.RadioButton();
      this.radioButtonAny = new System.Windows.Forms.RadioButton();
      this.timerRefresh = new System.Windows.Forms.Timer(this.components);
      this.comboBoxVolumeName = new AutoCompleteComboBox();
      this.SuspendLayout();
      // 
      // checkBoxWildcards
      // 
      this.checkBoxWildcards.AutoSize = true;
      this.checkBoxWildcards.Location = new System.Drawing.Point(361, 135);
      this.checkBoxWildcards.Name = "checkBoxWildcards";
      this.checkBoxWildcards.Size = new System.Drawing.Size(92, 17);
      this.checkBoxWildcards.TabIndex = 4;
      this.checkBoxWildcards.Text = "Use &wildcards";
      this.checkBoxWildcards.UseVisualStyleBackColor = true;
      // 
      // radioButtonName
      // 
      this.radioButtonName.AutoSize = true;
      this.radioButtonName.Location = new System.Drawing.Point(46, 134);
      this.radioButtonName.Name = "radioButtonName";
      this.radioButtonName.Size = new System.Drawing.Size(120, 17);
      this.radioButtonName.TabIndex = 2;
      this.radioButtonName.TabStop = true;
      this.radioButtonName.Text = "If &volume has name:";
      this.radioButtonName.UseVisualStyleBackColor = true;
      this.radioButtonName.CheckedChanged += new System.EventHandler(this.radioButtonName_CheckedChanged);
      // 
      // radioButtonAny
      // 
      this.radioButtonAny.AutoSize = true;
      this.radioButtonAny.Location = new System.Drawing.Point(46, 102);
      this.radioButtonAny.Name = "radioButtonAny";
      this.radioButtonAny.Size = new System.Drawing.Size(126, 17);
      this.radioButtonAny.TabIndex = 1;
      this.radioButtonAny.TabStop = true;
      this.radioButtonAny.Text = "&Any storage attached";
      this.radioButtonAny.UseVisualStyleBackColor = true;
      this.radioButtonAny.CheckedChanged += new System.EventHandler(this.radioButtonAny_CheckedChanged);
      // 
      // timerRefresh
      // 
      this.timerRefresh.Interval = 1000;
      this.timerRefresh.Tick += new System.EventHandler(this.timerRefresh_Tick);
      // 
      // comboBoxVolumeName
      // 
      this.comboBoxVolumeName.FormattingEnabled = true;
      this.comboBoxVolumeName.LimitToList = true;
      this.comboBoxVolumeName.Location = new System.Drawing.Point(189, 132);
      this.comboBoxVolumeName.Name = "comboBoxVolumeName";
      this.comboBoxVolumeName.Size = new System.Drawing.Size(166, 21);
      this.comboBoxVolumeName.TabIndex = 3;
      this.comboBoxVolumeName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.comboBoxVolumeName_KeyDown);
      // 
      // StoragePageControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.comboBoxVolumeName);
      this.Controls.Add(this.radioButtonAny);
      this.Controls.Add(this.radioButtonName);
      this.Controls.Add(this.checkBoxWildcards);
      this.Name = "StoragePageControl";
      this.Size = new System.Drawing.Size(498, 255);
      this.Load += new System.EventHandler(this.StoragePageControl_Load);
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
