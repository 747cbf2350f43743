using System;
using System.Windows.Forms;
using System.Drawing;

namespace wizard.Dialog
{
    partial class AddMacroDialog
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelMacros = new System.Windows.Forms.Label();
            this.listViewMacros = new System.Windows.Forms.ListView();
            this.columnMacro = new System.Windows.Forms.ColumnHeader();
            this.columnDescription = new System.Windows.Forms.ColumnHeader();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelMacros
            // 
            this.labelMacros.AutoSize = true;
            this.labelMacros.Location = new System.Drawing.Point(12, 9);
            this.labelMacros.Name = "labelMacros";
            this.labelMacros.Size = new System.Drawing.Size(96, 13);
            this.labelMacros.TabIndex = 0;
            this.labelMacros.Text = "&Available macros:";
            // 
            // listViewMacros
            // 
            this.listViewMacros.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnMacro,
            this.columnDescription});
            this.listViewMacros.FullRowSelect = true;
            this.listViewMacros.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listViewMacros.HideSelection = false;
            this.listViewMacros.Location = new System.Drawing.Point(15, 25);
            this.listViewMacros.MultiSelect = false;
            this.listViewMacros.Name = "listViewMacros";
            this.listViewMacros.Size = new System.Drawing.Size(507, 244);
            this.listViewMacros.TabIndex = 1;
            this.listViewMacros.UseCompatibleStateImageBehavior = false;
            this.listViewMacros.View = System.Windows.Forms.View.Details;
            // 
            // columnMacro
            // 
            this.columnMacro.Text = "Macro";
            this.columnMacro.Width = 110;
            // 
            // columnDescription
            // 
            this.columnDescription.Text = "Description";
            this.columnDescription.Width = 375;
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(366, 280);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 2;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(447, 280);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // AddMacroDialog
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(534, 315);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.listViewMacros);
            this.Controls.Add(this.labelMacros);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddMacroDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Insert macro";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelMacros;
        private System.Windows.Forms.ListView listViewMacros;
        private System.Windows.Forms.ColumnHeader columnMacro;
        private System.Windows.Forms.ColumnHeader columnDescription;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
    }
}
