/*
 * Provides a wizard page where the user chooses between any network and a named domain or
 * workgroup, with an optional wildcards flag. The domain label, text box and wildcards box are
 * enabled only while the workgroup option is checked, and the constructor, the CheckedChanged
 * handler and the DomainName setter each resync that state. Callers read DomainName and
 * WildcardsUse, and ValidateData rejects a workgroup choice with a blank name by showing a warning
 * balloon.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using wizard.Properties;

using Balloon;

namespace wizard.Dialog
{
    public class NetworkPageControl : UserControl
    {
        private IContainer components;
        private Label label1;
        private RadioButton radioButtonAnyNetwork;
        private RadioButton radioButtonWorkgroup;
        private Label labelSpecifyWorkgroup;
        private TextBox textBoxDomainName;
        private CheckBox checkBoxWildcards;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.radioButtonAnyNetwork = new System.Windows.Forms.RadioButton();
            this.radioButtonWorkgroup = new System.Windows.Forms.RadioButton();
            this.labelSpecifyWorkgroup = new System.Windows.Forms.Label();
            this.textBoxDomainName = new System.Windows.Forms.TextBox();
            this.checkBoxWildcards = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(32, 63);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(203, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Choose type of local network connection:";
            // 
            // radioButtonAnyNetwork
            // 
            this.radioButtonAnyNetwork.AutoSize = true;
            this.radioButtonAnyNetwork.Location = new System.Drawing.Point(49, 93);
            this.radioButtonAnyNetwork.Name = "radioButtonAnyNetwork";
            this.radioButtonAnyNetwork.Size = new System.Drawing.Size(137, 17);
            this.radioButtonAnyNetwork.TabIndex = 2;
            this.radioButtonAnyNetwork.TabStop = true;
            this.radioButtonAnyNetwork.Text = "Plugged to &any network";
            this.radioButtonAnyNetwork.UseVisualStyleBackColor = true;
            // 
            // radioButtonWorkgroup
            // 
            this.radioButtonWorkgroup.AutoSize = true;
            this.radioButtonWorkgroup.Location = new System.Drawing.Point(49, 123);
            this.radioButtonWorkgroup.Name = "radioButtonWorkgroup";
            this.radioButtonWorkgroup.Size = new System.Drawing.Size(219, 17);
            this.radioButtonWorkgroup.TabIndex = 3;
            this.radioButtonWorkgroup.TabStop = true;
            this.radioButtonWorkgroup.Text = "Pluggen to network &domain or workgroup";
            this.radioButtonWorkgroup.UseVisualStyleBackColor = true;
            this.radioButtonWorkgroup.CheckedChanged += new System.EventHandler(this.radioButtonWorkgroup_CheckedChanged);
            // 
            // labelSpecifyWorkgroup
            // 
            this.labelSpecifyWorkgroup.AutoSize = true;
            this.labelSpecifyWorkgroup.Location = new System.Drawing.Point(65, 156);
            this.labelSpecifyWorkgroup.Name = "labelSpecifyWorkgroup";
            this.labelSpecifyWorkgroup.Size = new System.Drawing.Size(140, 13);
            this.labelSpecifyWorkgroup.TabIndex = 4;
            this.labelSpecifyWorkgroup.Text = "Domain or workgroup na&me:";
            // 
            // textBoxDomainName
            // 
            this.textBoxDomainName.Location = new System.Drawing.Point(224, 153);
            this.textBoxDomainName.Name = "textBoxDomainName";
            this.textBoxDomainName.Size = new System.Drawing.Size(124, 20);
            this.textBoxDomainName.TabIndex = 5;
            // 
            // checkBoxWildcards
            // 
            this.checkBoxWildcards.AutoSize = true;
            this.checkBoxWildcards.Location = new System.Drawing.Point(354, 155);
            this.checkBoxWildcards.Name = "checkBoxWildcards";
            this.checkBoxWildcards.Size = new System.Drawing.Size(92, 17);
            this.checkBoxWildcards.TabIndex = 6;
            this.checkBoxWildcards.Text = "Use &wildcards";
            this.checkBoxWildcards.UseVisualStyleBackColor = true;
            // 
            // NetworkPageControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.checkBoxWildcards);
            this.Controls.Add(this.textBoxDomainName);
            this.Controls.Add(this.labelSpecifyWorkgroup);
            this.Controls.Add(this.radioButtonWorkgroup);
            this.Controls.Add(this.radioButtonAnyNetwork);
            this.Controls.Add(this.label1);
            this.Name = "NetworkPageControl";
            this.Size = new System.Drawing.Size(498, 255);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public NetworkPageControl()
        {
            InitializeComponent();
            // Radio buttons in one container are mutually exclusive, so this starts on any network
            // and the next lines disable the workgroup inputs.
            radioButtonAnyNetwork.Checked = true;
            labelSpecifyWorkgroup.Enabled = radioButtonWorkgroup.Checked;
            textBoxDomainName.Enabled = radioButtonWorkgroup.Checked;
            checkBoxWildcards.Enabled = radioButtonWorkgroup.Checked;
        }

        private void radioButtonWorkgroup_CheckedChanged(object sender, EventArgs e)
        {
            labelSpecifyWorkgroup.Enabled = radioButtonWorkgroup.Checked;
            textBoxDomainName.Enabled = radioButtonWorkgroup.Checked;
            checkBoxWildcards.Enabled = radioButtonWorkgroup.Checked;
        }

        public string DomainName
        {
            get
            {
                // Any network yields an empty string even if the text box still holds a name;
                // otherwise the trimmed text, e.g. "  WORK  " gives "WORK".
                if (radioButtonAnyNetwork.Checked)
                    return "";
                else
                    return textBoxDomainName.Text.Trim();
            }
            set
            {
                textBoxDomainName.Text = value;
                // A whitespace-only value leaves the current radio selection unchanged, while a
                // non-blank one switches to the workgroup option.
                if (value.Trim().Length > 0)
                {
                    radioButtonWorkgroup.Checked = true;
                    radioButtonAnyNetwork.Checked = false;
					labelSpecifyWorkgroup.Enabled = radioButtonWorkgroup.Checked;
					textBoxDomainName.Enabled = radioButtonWorkgroup.Checked;
					checkBoxWildcards.Enabled = radioButtonWorkgroup.Checked;
                }
            }
        }

        public bool WildcardsUse
        {
            // Returned regardless of the radio selection, even while the box is disabled.
            get { return checkBoxWildcards.Checked; }
            set { checkBoxWildcards.Checked = value; }
        }

        public Boolean ValidateData()
        {
            // Whitespace-only names count as empty here, matching the trimming in DomainName.
            if (radioButtonWorkgroup.Checked == true &&
                textBoxDomainName.Text.Trim().Length == 0)
            {
                Helper.ShowEditBalloon(textBoxDomainName,
                    Resources.s_NetworkNameNotSpecified,
                    Resources.s_NetworkNameNotSpecifiedDesc, TooltipIcon.Warning);
                return false;
            }
            else
                return true;
        }
    }
}
