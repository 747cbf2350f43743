namespace wizard.Dialog
{
    partial class KillByProcessControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelProcessId = new System.Windows.Forms.Label();
            this.textBoxProcessId = new System.Windows.Forms.TextBox();
            this.labelProcesses = new System.Windows.Forms.Label();
            this.listViewProcesses = new wizard.Dialog.ProcessesListView();
            this.SuspendLayout();
            // 
            // labelProcessId
            // 
            this.labelProcessId.AutoSize = true;
            this.labelProcessId.Location = new System.Drawing.Point(0, 3);
            this.labelProcessId.Name = "labelProcessId";
            this.labelProcessId.Size = new System.Drawing.Size(59, 13);
            this.labelProcessId.TabIndex = 0;
            this.labelProcessId.Text = "Process &id:";
            // 
            // textBoxProcessId
            // 
            this.textBoxProcessId.Location = new System.Drawing.Point(100, 0);
            this.textBoxProcessId.MaxLength = 10;
            this.textBoxProcessId.Name = "textBoxProcessId";
            this.textBoxProcessId.Size = new System.Drawing.Size(100, 20);
            this.textBoxProcessId.TabIndex = 1;
            // 
            // labelProcesses
            // 
            this.labelProcesses.AutoSize = true;
            this.labelProcesses.Location = new System.Drawing.Point(0, 30);
            this.labelProcesses.Name = "labelProcesses";
            this.labelProcesses.Size = new System.Drawing.Size(104, 13);
            this.labelProcesses.TabIndex = 2;
            this.labelProcesses.Text = "&Running processes:";
            // 
            // listViewProcesses
            // 
            this.listViewProcesses.Location = new System.Drawing.Point(0, 48);
            this.listViewProcesses.Name = "listViewProcesses";
            this.listViewProcesses.Size = new System.Drawing.Size(458, 127);
            this.listViewProcesses.TabIndex = 3;
            this.listViewProcesses.UseCompatibleStateImageBehavior = false;
            this.listViewProcesses.SelectedIndexChanged += new System.EventHandler(this.listViewProcesses_SelectedIndexChanged);
            // 
            // KillByProcessControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.listViewProcesses);
            this.Controls.Add(this.labelProcesses);
            this.Controls.Add(this.textBoxProcessId);
            this.Controls.Add(this.labelProcessId);
            this.Name = "KillByProcessControl";
            this.Size = new System.Drawing.Size(458, 175);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelProcessId;
        private System.Windows.Forms.TextBox textBoxProcessId;
        private System.Windows.Forms.Label labelProcesses;
        private ProcessesListView listViewProcesses;
    }
}
