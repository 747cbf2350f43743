namespace wizard.Dialog
{
    partial class KillByWindowControl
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
            this.labelTitle = new System.Windows.Forms.Label();
            this.textBoxTitle = new System.Windows.Forms.TextBox();
            this.checkBoxWildcards = new System.Windows.Forms.CheckBox();
            this.labelWindows = new System.Windows.Forms.Label();
            this.listViewWindows = new wizard.Dialog.ProcessesListView();
            this.SuspendLayout();
            // 
            // labelTitle
            // 
            this.labelTitle.AutoSize = true;
            this.labelTitle.Location = new System.Drawing.Point(0, 3);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(71, 13);
            this.labelTitle.TabIndex = 0;
            this.labelTitle.Text = "Window t&itle:";
            // 
            // textBoxTitle
            // 
            this.textBoxTitle.Location = new System.Drawing.Point(100, 0);
            this.textBoxTitle.Name = "textBoxTitle";
            this.textBoxTitle.Size = new System.Drawing.Size(358, 20);
            this.textBoxTitle.TabIndex = 1;
            // 
            // checkBoxWildcards
            // 
            this.checkBoxWildcards.AutoSize = true;
            this.checkBoxWildcards.Location = new System.Drawing.Point(100, 24);
            this.checkBoxWildcards.Name = "checkBoxWildcards";
            this.checkBoxWildcards.Size = new System.Drawing.Size(190, 17);
            this.checkBoxWildcards.TabIndex = 2;
            this.checkBoxWildcards.Text = "Title contains &wildcards (* and ?)";
            this.checkBoxWildcards.UseVisualStyleBackColor = true;
            // 
            // labelWindows
            // 
            this.labelWindows.AutoSize = true;
            this.labelWindows.Location = new System.Drawing.Point(0, 48);
            this.labelWindows.Name = "labelWindows";
            this.labelWindows.Size = new System.Drawing.Size(79, 13);
            this.labelWindows.TabIndex = 3;
            this.labelWindows.Text = "&Open windows:";
            // 
            // listViewWindows
            // 
            this.listViewWindows.Location = new System.Drawing.Point(0, 66);
            this.listViewWindows.Name = "listViewWindows";
            this.listViewWindows.Size = new System.Drawing.Size(458, 109);
            this.listViewWindows.TabIndex = 4;
            this.listViewWindows.UseCompatibleStateImageBehavior = false;
            this.listViewWindows.WindowsOnly = true;
            this.listViewWindows.SelectedIndexChanged += new System.EventHandler(this.listViewWindows_SelectedIndexChanged);
            // 
            // KillByWindowControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.listViewWindows);
            this.Controls.Add(this.labelWindows);
            this.Controls.Add(this.checkBoxWildcards);
            this.Controls.Add(this.textBoxTitle);
            this.Controls.Add(this.labelTitle);
            this.Name = "KillByWindowControl";
            this.Size = new System.Drawing.Size(458, 175);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.TextBox textBoxTitle;
        private System.Windows.Forms.CheckBox checkBoxWildcards;
        private System.Windows.Forms.Label labelWindows;
        private ProcessesListView listViewWindows;
    }
}
