namespace console
{
    partial class FormConsole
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormConsole));
            this.toolStripStatusLabelTaks = new System.Windows.Forms.ToolStripStatusLabel();
            this.contextMenuStripTask = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.itemRun = new System.Windows.Forms.ToolStripMenuItem();
            this.itemEnable = new System.Windows.Forms.ToolStripMenuItem();
            this.itemDisable = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.itemEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.itemDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.itemStatistics = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStripList = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.itemAddTask = new System.Windows.Forms.ToolStripMenuItem();
            this.itemEnableTasks = new System.Windows.Forms.ToolStripMenuItem();
            this.itemDisableTasks = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.itemDeleteTask = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.itemViewLog = new System.Windows.Forms.ToolStripMenuItem();
            this.timerUpdate = new System.Windows.Forms.Timer(this.components);
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.imageListToolbar = new System.Windows.Forms.ImageList(this.components);
            this.imageListTasks = new System.Windows.Forms.ImageList(this.components);
            this.panelDummy = new System.Windows.Forms.Panel();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.toolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonAdd = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonEdit = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonDelete = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonLog = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonWinScheduler = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonHelp = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparatorBuy = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonBuy = new System.Windows.Forms.ToolStripButton();
            this.toolStripStatusLabelTasks = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelLastStart = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.imageListToolbar2 = new System.Windows.Forms.ImageList(this.components);
            this.listViewTasks = new wizard.ListViewXP();
            this.columnName = new System.Windows.Forms.ColumnHeader();
            this.columnDescription = new System.Windows.Forms.ColumnHeader();
            this.columnNextRun = new System.Windows.Forms.ColumnHeader();
            this.columnLastRun = new System.Windows.Forms.ColumnHeader();
            this.contextMenuStripTask.SuspendLayout();
            this.contextMenuStripList.SuspendLayout();
            this.panelDummy.SuspendLayout();
            this.toolStrip.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripStatusLabelTaks
            // 
            this.toolStripStatusLabelTaks.Name = "toolStripStatusLabelTaks";
            this.toolStripStatusLabelTaks.Size = new System.Drawing.Size(23, 23);
            // 
            // contextMenuStripTask
            // 
            this.contextMenuStripTask.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.itemRun,
            this.itemEnable,
            this.itemDisable,
            this.toolStripSeparator3,
            this.itemEdit,
            this.itemDelete,
            this.toolStripSeparator1,
            this.itemStatistics});
            this.contextMenuStripTask.Name = "contextMenuStrip";
            this.contextMenuStripTask.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.contextMenuStripTask.ShowImageMargin = false;
            this.contextMenuStripTask.Size = new System.Drawing.Size(127, 148);
            // 
            // itemRun
            // 
            this.itemRun.Name = "itemRun";
            this.itemRun.ShortcutKeys = System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.R;
            this.itemRun.Size = new System.Drawing.Size(126, 22);
            this.itemRun.Text = "Run";
            this.itemRun.Click += new System.EventHandler(this.itemRun_Click);
            // 
            // itemEnable
            // 
            this.itemEnable.Name = "itemEnable";
            this.itemEnable.Size = new System.Drawing.Size(126, 22);
            this.itemEnable.Text = "Enable";
            this.itemEnable.Click += new System.EventHandler(this.itemEnable_Click);
            // 
            // itemDisable
            // 
            this.itemDisable.Name = "itemDisable";
            this.itemDisable.Size = new System.Drawing.Size(126, 22);
            this.itemDisable.Text = "Disable";
            this.itemDisable.Click += new System.EventHandler(this.itemDisable_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(123, 6);
            // 
            // itemEdit
            // 
            this.itemEdit.Name = "itemEdit";
            this.itemEdit.ShortcutKeys = System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.E;
            this.itemEdit.Size = new System.Drawing.Size(126, 22);
            this.itemEdit.Text = "Edit...";
            this.itemEdit.Click += new System.EventHandler(this.itemEdit_Click);
            // 
            // itemDelete
            // 
            this.itemDelete.Name = "itemDelete";
            this.itemDelete.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.itemDelete.Size = new System.Drawing.Size(126, 22);
            this.itemDelete.Text = "Delete";
            this.itemDelete.Click += new System.EventHandler(this.itemDelete_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(123, 6);
            // 
            // itemStatistics
            // 
            this.itemStatistics.Name = "itemStatistics";
            this.itemStatistics.ShortcutKeys = System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.I;
            this.itemStatistics.Size = new System.Drawing.Size(126, 22);
            this.itemStatistics.Text = "Details...";
            this.itemStatistics.Click += new System.EventHandler(this.itemStatistics_Click);
            // 
            // contextMenuStripList
            // 
            this.contextMenuStripList.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.itemAddTask,
            this.itemEnableTasks,
            this.itemDisableTasks,
            this.toolStripSeparator5,
            this.itemDeleteTask,
            this.toolStripSeparator4,
            this.itemViewLog});
            this.contextMenuStripList.Name = "contextMenuStripList";
            this.contextMenuStripList.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.contextMenuStripList.ShowImageMargin = false;
            this.contextMenuStripList.Size = new System.Drawing.Size(146, 126);
            // 
            // itemAddTask
            // 
            this.itemAddTask.Name = "itemAddTask";
            this.itemAddTask.ShortcutKeys = System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.A;
            this.itemAddTask.Size = new System.Drawing.Size(145, 22);
            this.itemAddTask.Text = "Add Task...";
            this.itemAddTask.Click += new System.EventHandler(this.itemAddTask_Click);
            // 
            // itemEnableTasks
            // 
            this.itemEnableTasks.Name = "itemEnableTasks";
            this.itemEnableTasks.Size = new System.Drawing.Size(145, 22);
            this.itemEnableTasks.Text = "Enable";
            this.itemEnableTasks.Click += new System.EventHandler(this.itemEnableTasks_Click);
            // 
            // itemDisableTasks
            // 
            this.itemDisableTasks.Name = "itemDisableTasks";
            this.itemDisableTasks.Size = new System.Drawing.Size(145, 22);
            this.itemDisableTasks.Text = "Disable";
            this.itemDisableTasks.Click += new System.EventHandler(this.itemDisableTasks_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(142, 6);
            // 
            // itemDeleteTask
            // 
            this.itemDeleteTask.Name = "itemDeleteTask";
            this.itemDeleteTask.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.itemDeleteTask.Size = new System.Drawing.Size(145, 22);
            this.itemDeleteTask.Text = "Delete";
            this.itemDeleteTask.Click += new System.EventHandler(this.itemDeleteTask_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(142, 6);
            // 
            // itemViewLog
            // 
            this.itemViewLog.Name = "itemViewLog";
            this.itemViewLog.ShortcutKeys = System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.V;
            this.itemViewLog.Size = new System.Drawing.Size(145, 22);
            this.itemViewLog.Text = "View Log...";
            this.itemViewLog.Click += new System.EventHandler(this.itemViewLog_Click);
            // 
            // timerUpdate
            // 
            this.timerUpdate.Tick += new System.EventHandler(this.timerUpdate_Tick);
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(23, 23);
            // 
            // imageListToolbar
            // 
            this.imageListToolbar.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListToolbar.ImageStream")));
            this.imageListToolbar.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListToolbar.Images.SetKeyName(0, "add_task_16.png");
            this.imageListToolbar.Images.SetKeyName(1, "edit_task_16.png");
            this.imageListToolbar.Images.SetKeyName(2, "delete_task_16.png");
            this.imageListToolbar.Images.SetKeyName(3, "eventlog_16.png");
            this.imageListToolbar.Images.SetKeyName(4, "winscheduler_16.png");
            this.imageListToolbar.Images.SetKeyName(5, "money_16.png");
            this.imageListToolbar.Images.SetKeyName(6, "help_16.png");
            // 
            // imageListTasks
            // 
            this.imageListTasks.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListTasks.ImageStream")));
            this.imageListTasks.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListTasks.Images.SetKeyName(0, "task_disabled_16.png");
            this.imageListTasks.Images.SetKeyName(1, "task_16.png");
            this.imageListTasks.Images.SetKeyName(2, "task_recur_16.png");
            // 
            // panelDummy
            // 
            this.panelDummy.Controls.Add(this.toolStrip);
            this.panelDummy.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelDummy.Location = new System.Drawing.Point(0, 0);
            this.panelDummy.Name = "panelDummy";
            this.panelDummy.Size = new System.Drawing.Size(709, 35);
            this.panelDummy.TabIndex = 3;
            // 
            // toolStrip
            // 
            this.toolStrip.BackColor = System.Drawing.SystemColors.Control;
            this.toolStrip.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSeparator,
            this.toolStripButtonAdd,
            this.toolStripButtonEdit,
            this.toolStripButtonDelete,
            this.toolStripSeparator2,
            this.toolStripButtonLog,
            this.toolStripButtonWinScheduler,
            this.toolStripButtonHelp,
            this.toolStripSeparatorBuy,
            this.toolStripButtonBuy});
            this.toolStrip.Location = new System.Drawing.Point(0, 0);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Size = new System.Drawing.Size(709, 35);
            this.toolStrip.TabIndex = 1;
            this.toolStrip.KeyDown += new System.Windows.Forms.KeyEventHandler(this.toolStrip_KeyDown);
            // 
            // toolStripSeparator
            // 
            this.toolStripSeparator.Name = "toolStripSeparator";
            this.toolStripSeparator.Size = new System.Drawing.Size(6, 35);
            // 
            // toolStripButtonAdd
            // 
            this.toolStripButtonAdd.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButtonAdd.Name = "toolStripButtonAdd";
            this.toolStripButtonAdd.Size = new System.Drawing.Size(60, 32);
            this.toolStripButtonAdd.Text = "&Add Task";
            this.toolStripButtonAdd.ToolTipText = "Add new scheduled task";
            this.toolStripButtonAdd.Click += new System.EventHandler(this.toolStripButtonAdd_Click);
            // 
            // toolStripButtonEdit
            // 
            this.toolStripButtonEdit.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButtonEdit.Name = "toolStripButtonEdit";
            this.toolStripButtonEdit.Size = new System.Drawing.Size(31, 32);
            this.toolStripButtonEdit.Text = "&Edit";
            this.toolStripButtonEdit.ToolTipText = "Edit scheduled task properties";
            this.toolStripButtonEdit.Click += new System.EventHandler(this.toolStripButtonEdit_Click);
            // 
            // toolStripButtonDelete
            // 
            this.toolStripButtonDelete.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButtonDelete.Name = "toolStripButtonDelete";
            this.toolStripButtonDelete.Size = new System.Drawing.Size(44, 32);
            this.toolStripButtonDelete.Text = "&Delete";
            this.toolStripButtonDelete.ToolTipText = "Delete the selected scheduled task";
            this.toolStripButtonDelete.Click += new System.EventHandler(this.toolStripButtonDelete_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 35);
            // 
            // toolStripButtonLog
            // 
            this.toolStripButtonLog.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButtonLog.Name = "toolStripButtonLog";
            this.toolStripButtonLog.Size = new System.Drawing.Size(59, 32);
            this.toolStripButtonLog.Text = "&View Log";
            this.toolStripButtonLog.ToolTipText = "View scheduled tasks system log";
            this.toolStripButtonLog.Click += new System.EventHandler(this.toolStripButtonLog_Click);
            // 
            // toolStripButtonWinScheduler
            // 
            this.toolStripButtonWinScheduler.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripButtonWinScheduler.Name = "toolStripButtonWinScheduler";
            this.toolStripButtonWinScheduler.Size = new System.Drawing.Size(150, 32);
            this.toolStripButtonWinScheduler.Text = " Go to Windows Scheduler";
            this.toolStripButtonWinScheduler.ToolTipText = "Show Windows Task Scheduler";
            this.toolStripButtonWinScheduler.Click += new System.EventHandler(this.toolStripButtonWinScheduler_Click);
            // 
            // toolStripButtonHelp
            // 
            this.toolStripButtonHelp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonHelp.Name = "toolStripButtonHelp";
            this.toolStripButtonHelp.Size = new System.Drawing.Size(36, 32);
            this.toolStripButtonHelp.Text = "&Help";
            this.toolStripButtonHelp.ToolTipText = "Program help";
            this.toolStripButtonHelp.Click += new System.EventHandler(this.toolStripButtonHelp_Click);
            // 
            // toolStripSeparatorBuy
            // 
            this.toolStripSeparatorBuy.Name = "toolStripSeparatorBuy";
            this.toolStripSeparatorBuy.Size = new System.Drawing.Size(6, 35);
            // 
            // toolStripButtonBuy
            // 
            this.toolStripButtonBuy.Name = "toolStripButtonBuy";
            this.toolStripButtonBuy.Size = new System.Drawing.Size(60, 32);
            this.toolStripButtonBuy.Text = "&Buy now!";
            this.toolStripButtonBuy.Click += new System.EventHandler(this.toolStripButtonBuy_Click);
            // 
            // toolStripStatusLabelTasks
            // 
            this.toolStripStatusLabelTasks.Name = "toolStripStatusLabelTasks";
            this.toolStripStatusLabelTasks.Size = new System.Drawing.Size(72, 19);
            this.toolStripStatusLabelTasks.Text = "Tasks Count";
            // 
            // toolStripStatusLabelLastStart
            // 
            this.toolStripStatusLabelLastStart.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
            this.toolStripStatusLabelLastStart.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripStatusLabelLastStart.Name = "toolStripStatusLabelLastStart";
            this.toolStripStatusLabelLastStart.Size = new System.Drawing.Size(99, 19);
            this.toolStripStatusLabelLastStart.Text = "Last Started Task";
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabelTasks,
            this.toolStripStatusLabelLastStart});
            this.statusStrip.Location = new System.Drawing.Point(0, 490);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(709, 24);
            this.statusStrip.TabIndex = 2;
            // 
            // imageListToolbar2
            // 
            this.imageListToolbar2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListToolbar2.ImageStream")));
            this.imageListToolbar2.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListToolbar2.Images.SetKeyName(0, "add_task_24.png");
            this.imageListToolbar2.Images.SetKeyName(1, "edit_task_24.png");
            this.imageListToolbar2.Images.SetKeyName(2, "delete_task_24.png");
            // 
            // listViewTasks
            // 
            this.listViewTasks.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnName,
            this.columnDescription,
            this.columnNextRun,
            this.columnLastRun});
            this.listViewTasks.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewTasks.FullRowSelect = true;
            this.listViewTasks.HideSelection = false;
            this.listViewTasks.Location = new System.Drawing.Point(0, 35);
            this.listViewTasks.Name = "listViewTasks";
            this.listViewTasks.ShowItemToolTips = true;
            this.listViewTasks.Size = new System.Drawing.Size(709, 479);
            this.listViewTasks.TabIndex = 1;
            this.listViewTasks.UseCompatibleStateImageBehavior = false;
            this.listViewTasks.View = System.Windows.Forms.View.Details;
            this.listViewTasks.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.listViewTasks_AfterLabelEdit);
            this.listViewTasks.DoubleClick += new System.EventHandler(this.listViewTasks_DoubleClick);
            this.listViewTasks.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listViewTasks_ColumnClick);
            this.listViewTasks.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.listViewTasks_ItemSelectionChanged);
            this.listViewTasks.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listViewTasks_KeyDown);
            // 
            // columnName
            // 
            this.columnName.Text = "Name";
            this.columnName.Width = 176;
            // 
            // columnDescription
            // 
            this.columnDescription.Text = "Description";
            this.columnDescription.Width = 303;
            // 
            // columnNextRun
            // 
            this.columnNextRun.Text = "Next Run Time";
            this.columnNextRun.Width = 106;
            // 
            // columnLastRun
            // 
            this.columnLastRun.Text = "Last Run Time";
            this.columnLastRun.Width = 100;
            // 
            // FormConsole
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(709, 514);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.listViewTasks);
            this.Controls.Add(this.panelDummy);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(320, 240);
            this.Name = "FormConsole";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Friendly Scheduler";
            this.Load += new System.EventHandler(this.FormConsole_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormConsole_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormConsole_KeyDown);
            this.contextMenuStripTask.ResumeLayout(false);
            this.contextMenuStripList.ResumeLayout(false);
            this.panelDummy.ResumeLayout(false);
            this.panelDummy.PerformLayout();
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private wizard.ListViewXP listViewTasks;
        private System.Windows.Forms.ColumnHeader columnName;
        private System.Windows.Forms.ColumnHeader columnDescription;
        private System.Windows.Forms.ColumnHeader columnNextRun;
        private System.Windows.Forms.ColumnHeader columnLastRun;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripTask;
        private System.Windows.Forms.ToolStripMenuItem itemRun;
        private System.Windows.Forms.ToolStripMenuItem itemDelete;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem itemEdit;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem itemStatistics;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripList;
        private System.Windows.Forms.ToolStripMenuItem itemAddTask;
        private System.Windows.Forms.ToolStripMenuItem itemDeleteTask;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem itemViewLog;
        private System.Windows.Forms.ToolStripMenuItem itemEnable;
        private System.Windows.Forms.ToolStripMenuItem itemDisable;
        private System.Windows.Forms.ToolStripMenuItem itemEnableTasks;
        private System.Windows.Forms.ToolStripMenuItem itemDisableTasks;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelTaks;
        private System.Windows.Forms.Timer timerUpdate;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ImageList imageListToolbar;
        private System.Windows.Forms.ImageList imageListTasks;
        private System.Windows.Forms.Panel panelDummy;
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator;
        private System.Windows.Forms.ToolStripButton toolStripButtonAdd;
        private System.Windows.Forms.ToolStripButton toolStripButtonEdit;
        private System.Windows.Forms.ToolStripButton toolStripButtonDelete;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton toolStripButtonLog;
        private System.Windows.Forms.ToolStripButton toolStripButtonWinScheduler;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelTasks;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelLastStart;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparatorBuy;
        private System.Windows.Forms.ToolStripButton toolStripButtonBuy;
        private System.Windows.Forms.ToolStripButton toolStripButtonHelp;
        private System.Windows.Forms.ImageList imageListToolbar2;
    }
}
