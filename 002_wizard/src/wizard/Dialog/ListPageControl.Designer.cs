using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using TaskScheduler;

using wizard.Controls;

namespace wizard.Dialog
{
    partial class ListPageControl : System.Windows.Forms.UserControl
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ListPageControl));
            this.panelList = new System.Windows.Forms.Panel();
            this.imageListIconsEvents = new System.Windows.Forms.ImageList(this.components);
            this.imageListIconsActions = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            // 
            // panelList
            // 
            this.panelList.Location = new System.Drawing.Point(20, 20);
            this.panelList.Name = "panelList";
            this.panelList.Size = new System.Drawing.Size(458, 215);
            this.panelList.TabIndex = 2;
            this.panelList.Visible = false;
            // 
            // imageListIconsEvents
            // 
            this.imageListIconsEvents.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListIconsEvents.ImageStream")));
            this.imageListIconsEvents.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListIconsEvents.Images.SetKeyName(0, "daily_32.png");
            this.imageListIconsEvents.Images.SetKeyName(1, "weekly_32.png");
            this.imageListIconsEvents.Images.SetKeyName(2, "monthly_32.png");
            this.imageListIconsEvents.Images.SetKeyName(3, "contin_32.png");
            this.imageListIconsEvents.Images.SetKeyName(4, "onetime_32.png");
            this.imageListIconsEvents.Images.SetKeyName(5, "keys_32.png");
            this.imageListIconsEvents.Images.SetKeyName(6, "startup_32.png");
            this.imageListIconsEvents.Images.SetKeyName(7, "logon_32.png");
            this.imageListIconsEvents.Images.SetKeyName(8, "wakeup_32.png");
            this.imageListIconsEvents.Images.SetKeyName(9, "idle_32.png");
            this.imageListIconsEvents.Images.SetKeyName(10, "lan_plug2_32.png");
            this.imageListIconsEvents.Images.SetKeyName(11, "inet_plug_32.png");
            this.imageListIconsEvents.Images.SetKeyName(12, "storage_plug_32.png");
            // 
            // imageListIconsActions
            // 
            this.imageListIconsActions.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListIconsActions.ImageStream")));
            this.imageListIconsActions.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListIconsActions.Images.SetKeyName(0, "run_app_32.png");
            this.imageListIconsActions.Images.SetKeyName(1, "send_mail2_32.png");
            this.imageListIconsActions.Images.SetKeyName(2, "net_send_32.png");
            this.imageListIconsActions.Images.SetKeyName(3, "show_message_32.png");
            this.imageListIconsActions.Images.SetKeyName(4, "play_sound_32.png");
            this.imageListIconsActions.Images.SetKeyName(5, "kill_process_32.png");
            this.imageListIconsActions.Images.SetKeyName(6, "shutdown_32.png");
            this.imageListIconsActions.Images.SetKeyName(7, "turnoff_mon_32.png");
            this.imageListIconsActions.Images.SetKeyName(8, "filesync.png");
            // 
            // ListPageControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelList);
            this.Name = "ListPageControl";
            this.Size = new System.Drawing.Size(498, 255);
            this.Load += new System.EventHandler(this.ListPageControl_Load);
            this.ResumeLayout(false);
        }

        private Panel panelList;
        private ImageList imageListIconsEvents;
        private ImageList imageListIconsActions;
        #endregion
    }
}
