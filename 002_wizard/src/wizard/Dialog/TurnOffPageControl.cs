/*
 * Picks the power action a scheduled task will perform and whether a confirmation dialog appears
 * first. The constructor selects turn off and confirmation. It also hides the standby and
 * hibernate choices when the power options report them unavailable. ActionType converts between
 * the radio buttons and TurnOffType in both directions, and both directions fall back to Shutdown.
 * ShowConfirmation passes the check box state straight through.
 */
using System.Drawing;
using System.Windows.Forms;

namespace wizard.Dialog
{
    public class TurnOffPageControl : UserControl
    {
        private System.ComponentModel.IContainer components;
        private Label label1;
        private RadioButton radioButtonTurnOff;
        private RadioButton radioButtonReboot;
        private RadioButton radioButtonLogOff;
        private RadioButton radioButtonStandBy;
        private RadioButton radioButtonHibernate;
        private CheckBox checkBoxConfirmation;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.radioButtonTurnOff = new RadioButton();
            this.radioButtonReboot = new RadioButton();
            this.radioButtonLogOff = new RadioButton();
            this.radioButtonStandBy = new RadioButton();
            this.radioButtonHibernate = new RadioButton();
            this.checkBoxConfirmation = new CheckBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(31, 25);
            this.label1.Name = "label1";
            this.label1.Size = new Size(150, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Select action which will occur:";
            // 
            // radioButtonTurnOff
            // 
            this.radioButtonTurnOff.AutoSize = true;
            this.radioButtonTurnOff.Location = new Point(59, 82);
            this.radioButtonTurnOff.Name = "radioButtonTurnOff";
            this.radioButtonTurnOff.Size = new Size(109, 17);
            this.radioButtonTurnOff.TabIndex = 2;
            this.radioButtonTurnOff.TabStop = true;
            this.radioButtonTurnOff.Text = "Turn &off computer";
            this.radioButtonTurnOff.UseVisualStyleBackColor = true;
            // 
            // radioButtonReboot
            // 
            this.radioButtonReboot.AutoSize = true;
            this.radioButtonReboot.Location = new Point(59, 114);
            this.radioButtonReboot.Name = "radioButtonReboot";
            this.radioButtonReboot.Size = new Size(106, 17);
            this.radioButtonReboot.TabIndex = 3;
            this.radioButtonReboot.TabStop = true;
            this.radioButtonReboot.Text = "&Restart computer";
            this.radioButtonReboot.UseVisualStyleBackColor = true;
            // 
            // radioButtonLogOff
            // 
            this.radioButtonLogOff.AutoSize = true;
            this.radioButtonLogOff.Location = new Point(59, 50);
            this.radioButtonLogOff.Name = "radioButtonLogOff";
            this.radioButtonLogOff.Size = new Size(58, 17);
            this.radioButtonLogOff.TabIndex = 1;
            this.radioButtonLogOff.TabStop = true;
            this.radioButtonLogOff.Text = "&Log off";
            this.radioButtonLogOff.UseVisualStyleBackColor = true;
            // 
            // radioButtonStandBy
            // 
            this.radioButtonStandBy.AutoSize = true;
            this.radioButtonStandBy.Location = new Point(59, 146);
            this.radioButtonStandBy.Name = "radioButtonStandBy";
            this.radioButtonStandBy.Size = new Size(64, 17);
            this.radioButtonStandBy.TabIndex = 4;
            this.radioButtonStandBy.TabStop = true;
            this.radioButtonStandBy.Text = "&Standby";
            this.radioButtonStandBy.UseVisualStyleBackColor = true;
            // 
            // radioButtonHibernate
            // 
            this.radioButtonHibernate.AutoSize = true;
            this.radioButtonHibernate.Location = new Point(59, 178);
            this.radioButtonHibernate.Name = "radioButtonHibernate";
            this.radioButtonHibernate.Size = new Size(71, 17);
            this.radioButtonHibernate.TabIndex = 5;
            this.radioButtonHibernate.TabStop = true;
            this.radioButtonHibernate.Text = "&Hibernate";
            this.radioButtonHibernate.UseVisualStyleBackColor = true;
            // 
            // checkBoxConfirmation
            // 
            this.checkBoxConfirmation.AutoSize = true;
            this.checkBoxConfirmation.Location = new Point(34, 214);
            this.checkBoxConfirmation.Name = "checkBoxConfirmation";
            this.checkBoxConfirmation.Size = new Size(220, 17);
            this.checkBoxConfirmation.TabIndex = 6;
            this.checkBoxConfirmation.Text = "&Display confirmation dialog before turn off";
            this.checkBoxConfirmation.UseVisualStyleBackColor = true;
            // 
            // TurnOffPageControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.checkBoxConfirmation);
            this.Controls.Add(this.radioButtonHibernate);
            this.Controls.Add(this.radioButtonStandBy);
            this.Controls.Add(this.radioButtonLogOff);
            this.Controls.Add(this.radioButtonReboot);
            this.Controls.Add(this.radioButtonTurnOff);
            this.Controls.Add(this.label1);
            this.Name = "TurnOffPageControl";
            this.Size = new Size(498, 255);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public TurnOffPageControl()
        {
            InitializeComponent();
            radioButtonTurnOff.Checked = true;
            checkBoxConfirmation.Checked = true;
            
            // Only visibility changes, so the ActionType setter can still check a hidden button.
            radioButtonHibernate.Visible = tools.PowerOptions.IsPwrHibernateAllowed();
            radioButtonStandBy.Visible = tools.PowerOptions.IsPwrSuspendAllowed();
        }

        public bool ValidateData()
        {
            // The constructor and the setter always leave one button checked, so there is nothing
            // to reject.
            return true;
        }

        public TaskScheduler.Common.TurnOffAction.TurnOffType ActionType
        {
            get 
            {
                // The buttons are tested in this order and the first checked one wins.
                if (radioButtonLogOff.Checked)
                    return TaskScheduler.Common.TurnOffAction.TurnOffType.LogOff;
                if (radioButtonTurnOff.Checked)
                    return TaskScheduler.Common.TurnOffAction.TurnOffType.Shutdown;
                if (radioButtonReboot.Checked)
                    return TaskScheduler.Common.TurnOffAction.TurnOffType.Restart;
                if (radioButtonStandBy.Checked)
                    return TaskScheduler.Common.TurnOffAction.TurnOffType.Standby;
                if (radioButtonHibernate.Checked)
                    return TaskScheduler.Common.TurnOffAction.TurnOffType.Hibernate;
                
                // This is reached only if no button is checked.
                return TaskScheduler.Common.TurnOffAction.TurnOffType.Shutdown;
            }
            set 
            {
                // Clearing every button first means exactly one is checked after the switch,
                // whatever the earlier state was.
                radioButtonLogOff.Checked = false;
                radioButtonTurnOff.Checked = false;
                radioButtonReboot.Checked = false;
                radioButtonStandBy.Checked = false;
                radioButtonHibernate.Checked = false;

                switch (value)
                {
                    case TaskScheduler.Common.TurnOffAction.TurnOffType.LogOff:
                        radioButtonLogOff.Checked = true;
                        break;
                    case TaskScheduler.Common.TurnOffAction.TurnOffType.Shutdown:
                        radioButtonTurnOff.Checked = true;
                        break;
                    case TaskScheduler.Common.TurnOffAction.TurnOffType.Restart:
                        radioButtonReboot.Checked = true;
                        break;
                    case TaskScheduler.Common.TurnOffAction.TurnOffType.Standby:
                        radioButtonStandBy.Checked = true;
                        break;
                    case TaskScheduler.Common.TurnOffAction.TurnOffType.Hibernate:
                        radioButtonHibernate.Checked = true;
                        break;
                    default:
                        // Unknown enum values select turn off, which matches the getter's
                        // fallback.
                        radioButtonTurnOff.Checked = true;
                        break;
                }
            }
        }

        public bool ShowConfirmation
        {
            get 
            {
                return checkBoxConfirmation.Checked;
            
            }
            set
            { 
                checkBoxConfirmation.Checked = value;
            }
        }
    }
}
