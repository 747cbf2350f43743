/*
 * A wizard page that lets the user pick a process to kill, either by window title or by process
 * identifier, and exposes the chosen settings as properties. Two editor controls are created once,
 * and only the one matching the checked radio button is placed in the settings panel. Property
 * getters read from the active editor and return empty, false or 0 for the mode not chosen. Both
 * editors share one filter that hides this program's own executable and a fixed list of system
 * executables. Load calls StartBackground on both editors, and CancelBackground is its
 * counterpart.
 */
namespace wizard.Dialog 
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Diagnostics;

    /// <summary>
    /// User control for kill process settings
    /// </summary>
    public class KillProcessPageControl : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.RadioButton radioButtonByProcess;
        private System.Windows.Forms.RadioButton radioButtonByWindow;
        private System.Windows.Forms.Panel panelSettings;

        /// <summary>
        /// Kill by window title user controller
        /// </summary>
        private KillByWindowControl controlByWindow;

        /// <summary>
        /// Kill by process user controller
        /// </summary>
        private KillByProcessControl controlByProcess;

        /// <summary>
        /// Current process file name (lower case)
        /// </summary>
        private string currentProcess;

        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
                // Only the control of the current mode is in the panel and disposed with it.
                controlByWindow.Dispose();
                controlByProcess.Dispose();
            }
            base.Dispose( disposing );
        }


        private void InitializeComponent()
        {
            this.radioButtonByProcess = new System.Windows.Forms.RadioButton();
            this.radioButtonByWindow = new System.Windows.Forms.RadioButton();
            this.panelSettings = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // radioButtonByProcess
            // 
            this.radioButtonByProcess.AutoSize = true;
            this.radioButtonByProcess.Location = new System.Drawing.Point(20, 40);
            this.radioButtonByProcess.Name = "radioButtonByProcess";
            this.radioButtonByProcess.Size = new System.Drawing.Size(119, 17);
            this.radioButtonByProcess.TabIndex = 2;
            this.radioButtonByProcess.TabStop = true;
            this.radioButtonByProcess.Text = "By &process identifier";
            this.radioButtonByProcess.UseVisualStyleBackColor = true;
            this.radioButtonByProcess.CheckedChanged += new System.EventHandler(this.radioButtonByProcess_CheckedChanged);
            // 
            // radioButtonByWindow
            // 
            this.radioButtonByWindow.AutoSize = true;
            this.radioButtonByWindow.Location = new System.Drawing.Point(20, 15);
            this.radioButtonByWindow.Name = "radioButtonByWindow";
            this.radioButtonByWindow.Size = new System.Drawing.Size(95, 17);
            this.radioButtonByWindow.TabIndex = 1;
            this.radioButtonByWindow.TabStop = true;
            this.radioButtonByWindow.Text = "By window &title";
            this.radioButtonByWindow.UseVisualStyleBackColor = true;
            this.radioButtonByWindow.CheckedChanged += new System.EventHandler(this.radioButtonByWindow_CheckedChanged);
            // 
            // panelSettings
            // 
            this.panelSettings.Location = new System.Drawing.Point(20, 66);
            this.panelSettings.Name = "panelSettings";
            this.panelSettings.Size = new System.Drawing.Size(458, 175);
            this.panelSettings.TabIndex = 3;
            // 
            // KillProcessPageControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelSettings);
            this.Controls.Add(this.radioButtonByWindow);
            this.Controls.Add(this.radioButtonByProcess);
            this.Name = "KillProcessPageControl";
            this.Size = new System.Drawing.Size(498, 255);
            this.Load += new System.EventHandler(this.KillProcessControl_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Default constructor
        /// </summary>
        public KillProcessPageControl() : base()
        {
            this.InitializeComponent();

            // Kept lower case so ProcessFilter can compare it with other lowered file names; for
            // example, a path ending in "Wizard.EXE" is stored as "wizard.exe".
            this.currentProcess = System
                .IO.Path.GetFileName(Process.GetCurrentProcess().MainModule.FileName)
                .ToLower();

            this.controlByWindow = new KillByWindowControl();
            this.controlByProcess = new KillByProcessControl();
            // Both editors get the same filter, so their lists exclude the same processes.
            this.controlByWindow.ProcessFilter = new ProcessesListView.ProcessFilterDelegate(this.ProcessFilter);
            this.controlByProcess.ProcessFilter = new ProcessesListView.ProcessFilterDelegate(this.ProcessFilter);

            // Must come after both editors exist: checking the radio button raises CheckedChanged,
            // which calls ChooseSettingControl and adds controlByWindow to the panel.
            this.radioButtonByWindow.Checked = true;
        }

        private void KillProcessControl_Load(object sender, System.EventArgs e)
        {
            // Makes sure the panel matches the current mode before the background work starts.
            this.ChooseSettingControl();
            this.controlByProcess.StartBackground();
            this.controlByWindow.StartBackground();
        }

        /// <summary>
        /// Radiobutton 'By window title' change state handler
        /// </summary>
        private void radioButtonByWindow_CheckedChanged(object sender, System.EventArgs e)
        {
            // Choose control for editing
            this.ChooseSettingControl();
        }

        /// <summary>
        /// Radiobutton 'By process identifier' change state handler
        /// </summary>
        private void radioButtonByProcess_CheckedChanged(object sender, System.EventArgs e)
        {
            // Choose control for editing
            this.ChooseSettingControl();
        }

        /// <summary>
        /// Choose settings control depending on switch radiobutton value
        /// </summary>
        private void ChooseSettingControl()
        {
            // Both radio handlers call this, so one switch can run it twice (once per button);
            // clearing first keeps the panel holding a single editor.
            if( this.radioButtonByWindow.Checked )
            {   // Use KillByWindowControl
                // Clear detaches without disposing, so the hidden editor keeps its state for a
                // later switch, which is why Dispose disposes both editors explicitly.
                this.panelSettings.Controls.Clear();
                this.controlByWindow.Location = new Point(0, 0);
                // With the panel at 458 by 175, the editor is sized 916 by 175.
                this.controlByWindow.Size = new Size(this.panelSettings.Width*2, this.panelSettings.Height);
                this.panelSettings.Controls.Add(this.controlByWindow);
            }
            else
            { // Use KillByProcessControl
                this.panelSettings.Controls.Clear();
                this.controlByProcess.Location = new Point(0, 0);
                this.controlByProcess.Size = new Size(this.panelSettings.Width*2, this.panelSettings.Height);
                this.panelSettings.Controls.Add(this.controlByProcess);
            }
        }

        /// <summary>
        /// Validate settings
        /// </summary>
        /// <returns>true, if success</returns>
        public bool ValidateData()
        {
            // Only the active editor is validated; the contents of the inactive one are not
            // checked.
            if( this.radioButtonByWindow.Checked )
            {
                return this.controlByWindow.ValidateData();
            }
            else
            {
                return this.controlByProcess.ValidateData();
            }
        }

        /// <summary>
        /// This property is true, if kill by window title is specified
        /// </summary>
        public bool KillByWindowTitle
        {
            get { return this.radioButtonByWindow.Checked; }
            set 
            { 
                // Setting both buttons keeps them opposite; each change can raise CheckedChanged
                // and swap the editor in the panel.
                this.radioButtonByWindow.Checked = value;
                this.radioButtonByProcess.Checked = !value;
            }
        }

        /// <summary>
        /// Window title, if if KillByWindowTitle is true
        /// </summary>
        public string WindowTitle
        {
            get 
            { 
                if( !this.KillByWindowTitle )
                {
                    // Process mode yields an empty title rather than whatever the hidden window
                    // editor still holds.
                    return "";
                }
                // Surrounding spaces are dropped, so "  Notepad " becomes "Notepad".
                return this.controlByWindow.WindowTitle.Trim(); 
            }
            // Written whatever the mode, so a value can be loaded before the mode is set.
            set { this.controlByWindow.WindowTitle = value; }
        }

        /// <summary>
        /// This property is true if asterics are used in window title to kill
        /// </summary>
        public bool WildcardsUse
        {
            get 
            { 
                if( !this.KillByWindowTitle )
                {
                    // Wildcards only apply in window mode.
                    return false;
                }
                return this.controlByWindow.UseWildcards; 
            }
            set { this.controlByWindow.UseWildcards = value; }
        }

        /// <summary>
        /// Process identifier, if KillByWindowTitle is false
        /// </summary>
        public int ProcessId
        {
            get 
            { 
                if( this.KillByWindowTitle )
                {   // Not process mode
                    // Window mode reports 0 instead of the hidden editor's identifier.
                    return 0;
                }

                return this.controlByProcess.ProcessId;
            }
            // Like the other setters, this writes to the editor whatever the mode.
            set { this.controlByProcess.ProcessId = value; }
        }

        /// <summary>
        /// Stops the background work that Load started in both editors.
        /// </summary>
        public void CancelBackground()
        {
            this.controlByProcess.CancelBackground();
            this.controlByWindow.CancelBackground();
        }

        /// <summary>
        /// Returns true to keep a process in an editor's list and false to hide it; a null process
        /// is kept.
        /// </summary>
        private bool ProcessFilter(Process proc)
        {
            if(proc == null)
                return true;
            try
            {
                // Get external process file name
                string procFileName = proc.MainModule.FileName;
                string fileNameOnly = System.IO.Path.GetFileName(procFileName).ToLower();

                // Hides this program itself, compared by file name only, so another copy of the
                // same executable is hidden too.
                if(fileNameOnly == this.currentProcess)
                {   // Disable self-killing
                    return false;
                }

                // The name is already lower case, so "SvcHost.EXE" matches the "svchost.exe" case.
                switch(fileNameOnly)
                {
                    // Prevent system killing
                    case "explorer.exe":
                    case "winlogon.exe":
                    case "eventhost.exe":
                    case "lsass.exe":
                    case "svchost.exe":
                        return false;
                }
            
                  // Enable other processes
                  return true;
            }
            catch(Exception)
            {
            }

            // Reached only after an exception, so any process that cannot be inspected is hidden.
            return false;
          }
    }
}
