using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;
using System.IO;
using TaskScheduler.Common;
using wizard;
using wizard.Task;
using wizard.Dialog;
using tools;

namespace console
{
    /// <summary>
    /// Main form.
    /// </summary>
    public partial class FormConsole : Form
    {
        public struct ListEntry
        {
            public Task task;
            public DateTime lastRunTime;
            public string taskConfigFileName;
        }

        const int cnRefreshListPeriod = 2000;
        TaskScheduler.Common.TaskScheduler _scheduler = null;
        Dictionary<string, ListEntry> _dictActualTasks;
        Dictionary<string, ListEntry> _dictDisplayedTasks;
        ListViewColumnSorter lvwColumnSorter;
        cliLib.CoTaskStatsReader _statsReader = null;
        Font _strikeFont;
        cliLib.IActivationHelper _actHelper;

        public FormConsole()
        {
            InitializeComponent();

            _actHelper = new cliLib.CoActivationHelper();
            _dictActualTasks = new Dictionary<string, ListEntry>();
            _dictDisplayedTasks = new Dictionary<string, ListEntry>();
            try
            {
                _scheduler = new TaskScheduler.Common.TaskScheduler();
 	            _statsReader = new cliLib.CoTaskStatsReader();
            }
            catch (Exception e)
            { 
                MessageBox.Show(e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }


            // Create an instance of a ListView column sorter and assign it
            // to the ListView control.
            lvwColumnSorter = new ListViewColumnSorter();
            this.listViewTasks.ListViewItemSorter = lvwColumnSorter;
            

            // Rename does not supported under XP and earlier (inline editing support requred)
            if (WinVer.IsVistaOrHigher())
                listViewTasks.LabelEdit = false;
            else
                listViewTasks.LabelEdit = true;

            _strikeFont = new Font(listViewTasks.Font, FontStyle.Strikeout);

            LoadLayout();
        }

        private void FormConsole_Load(object sender, EventArgs e)
        {            
            // Without the scheduler, whose error the constructor has shown, there is nothing to list.
            if (_scheduler == null)
            {
                Close();
                return;
            }
            toolStrip.BackColor = Color.Black;
            toolStrip.Renderer = new Renderers.WindowsVistaRenderer();
            UpdateBuyButton();
            //вставка иконок в toolbar
            toolStrip.ImageList = imageListToolbar;
            toolStripButtonAdd.Image = imageListToolbar2.Images[0];
            toolStripButtonEdit.Image = imageListToolbar2.Images[1];
            toolStripButtonDelete.Image = imageListToolbar2.Images[2];
            toolStripButtonLog.Image = imageListToolbar.Images[3]; //eventlog_16.png
            toolStripButtonBuy.Image = imageListToolbar.Images[5]; //money_16.png
            toolStripButtonHelp.Image = imageListToolbar.Images[6]; //help_16.png

            ImageList imageList = new ImageList();
            imageList.ImageSize = imageListTasks.ImageSize;
            imageList.ColorDepth = imageListTasks.ColorDepth;
            foreach (Image image in imageListTasks.Images)
            { 
            imageList.Images.Add(
                    ImageHelper.PrepareForWin2k(image, this.listViewTasks.BackColor, imageList.ImageSize)
                );
            }
            listViewTasks.SmallImageList = imageList;

            listViewTasks.SetExStyles();
          
            EnumerateTasks(_scheduler);
            FillTaskList();
            UpdateControls();
            AutoAlignColumns();

            // Start refreshing task list
            timerUpdate.Interval = cnRefreshListPeriod;
            timerUpdate.Start();
        }

        void UpdateBuyButton()
        {
            if ((0 != _actHelper.Validate(
                _actHelper.RegistrationNumber, _actHelper.MakeHardwareId(), _actHelper.ActivationCode)))
            {
                toolStripButtonBuy.Visible = false;
                toolStripSeparatorBuy.Visible = false;
            }
            else
            {
                toolStripButtonBuy.Visible = true;
                toolStripSeparatorBuy.Visible = true;
                toolStripButtonBuy.ToolTipText = Properties.Resources.BuyNowTooltipAd;
            }
        }

        private void timerUpdate_Tick(object sender, EventArgs e)
        {
            RefreshTaskList();
        }

        void RefreshTaskList()
        {
            EnumerateTasks(_scheduler);
            FillTaskList();
        }

        ListEntry MakeListEntry(TaskScheduler.Common.Task task)
        {
            ListEntry entry = new ListEntry();
            entry.task = task;

            if (TaskSettings.IsFriendlyTask(task))
            {
                // Read last start from stats
                if (task.Action.ActionId == TaskAction.StartApp)
                {                    
                    StartAppAction action = (StartAppAction)task.Action;
                    TaskSettings.TaskCommandLine taskCmdLine = TaskSettings.ParseTaskCommandLine(action.Arguments);

                    object objLastStart = null;
                    try
                    {
                        objLastStart = _statsReader.GetLastStart(taskCmdLine.taskId);
                    }
                    catch (Exception e)
                    {
                        Trace.WriteLine(e);
#if DEBUG
                        Trace.Fail(e.Message);
#endif
                    }
                    entry.lastRunTime = ( objLastStart != null ? ((DateTime)objLastStart) : DateTime.MinValue );

                    entry.taskConfigFileName = taskCmdLine.configFileName;
                }
            }
            else
            {
                entry.lastRunTime = task.LastRunTime;
            }
            return entry;
        }

        void EnumerateTasks(TaskScheduler.Common.TaskScheduler taskScheduler)
        {
            lock (_dictActualTasks)
            {
                _dictActualTasks.Clear();
                foreach(Task task in taskScheduler.RegisteredTasks)
                {
                    ListEntry entry = MakeListEntry(task);

                    _dictActualTasks.Add(entry.task.Name, entry);
                }
            }
        }

        void FillTaskList()
        {
            bool bColumnSizeChanged = false;
            bool bListChanged = false;

            lock(_dictActualTasks)
            {
                // Search removed tasks
                List<ListEntry> removedTasksList = new List<ListEntry>();
                foreach(KeyValuePair<string, ListEntry> pair in _dictDisplayedTasks)
                {
                    if (!_dictActualTasks.ContainsKey(pair.Key))
                    {
                        // Remove related items from the list view
                        foreach(ListViewItem item in listViewTasks.Items)
                        {
                            if (((ListEntry)item.Tag).task.Name == pair.Key)
                            {
                                listViewTasks.Items.Remove(item);
                                break;
                            }
                        }
                        removedTasksList.Add(pair.Value);
                        bColumnSizeChanged = true;
                    }
                }
                // Delete removed tasks from list
                foreach (ListEntry removedTask in removedTasksList) 
                {
                    _dictDisplayedTasks.Remove(removedTask.task.Name);
                }

                // Add new tasks and find modified tasks
                foreach (KeyValuePair<string, ListEntry> pair in _dictActualTasks)
                {
                    ListEntry prevEntry;
                    if (_dictDisplayedTasks.TryGetValue(pair.Key, out prevEntry))
                    {
                        // Searcn for modifed items
                        if (!IsEqualsEntries(prevEntry, pair.Value))
                        {
                            // Update cached entries
                            _dictDisplayedTasks.Remove(pair.Key);
                            _dictDisplayedTasks.Add(pair.Key, pair.Value);

                            // Refill item
                            ListViewItem item = FindItem(pair.Key);
                            if (item != null)
                            {
                                FillListViewItem(ref item, pair.Value);
                                bListChanged = true;
                            }
                        }
                    }
                    else
                    {
                        // Add new item
                        ListEntry entry = pair.Value;
                        ListViewItem item = new ListViewItem();
                        FillListViewItem(ref item, entry);

                        listViewTasks.Items.Add(item);
                        _dictDisplayedTasks.Add(pair.Value.task.Name, entry);

                        bColumnSizeChanged = true;
                    }
                }
            } // lock

            if (listViewTasks.Items.Count > 0)
            {
                if (bColumnSizeChanged)
                {
                    AutoAlignColumns();
                }
                if (bListChanged)
                {
                    listViewTasks.Update();
                }
            }
            toolStripStatusLabelTasks.Text = String.Format("{0} tasks", listViewTasks.Items.Count);
            
            if (bListChanged || bColumnSizeChanged)
            {
                UpdateControls();
            }
        }

        private bool IsEqualsEntries(ListEntry left, ListEntry right)
        {
            return (right.task.Equals(left.task)
                && right.lastRunTime == left.lastRunTime) ;
        }

        private void UpdateTask(ListViewItem item, string prevTaskName, string newTaskName)
        {
            Task readedTask = _scheduler.ReadTask(newTaskName);
            ListEntry entry = MakeListEntry(readedTask);

            _dictDisplayedTasks.Remove(prevTaskName);
            _dictDisplayedTasks.Add(newTaskName, entry);
            FillListViewItem(ref item, entry);
            listViewTasks.Update();
        }

        int GetTaskIconIndex(Task task)
        {
            return (!task.Enabled) ? 0 :
                (task.Recurrent ? 2 : 1);
        }


        /// <summary>
        /// Tells if the scheduled time has been failed.
        /// Its scheduled time is the past, or it is the trigger that alredy fired (that can be fired only once).
        /// </summary>
        public static bool IsNeverStart(Task task)
        {
            if (task.TimeBased)
            {
                return (task.NextRunTime.Year < 1900);
            }
            return false;
        }

        private void FillListViewItem(ref ListViewItem item, ListEntry entry)
        {
            item.Tag = entry;
            Task task = entry.task;

            item.ImageIndex = GetTaskIconIndex(task);

            item.SubItems.Clear();

            // Set name
            item.Text = task.Name;
            item.Font = (IsNeverStart(task) && task.Enabled)
                ? _strikeFont : listViewTasks.Font;

            // Add note about application. Do not show it.
            item.SubItems.Add(task.Description);

            // Get last start
            string lastStart = GetEntryLastStart(entry, task);

            // Set next run time in list view
            string nextRunTimeText;
            if (IsNeverStart(task))
            {
                if (!task.Enabled)
                {
                    nextRunTimeText = "Disabled";
                }
                else
                {
                    nextRunTimeText = "Never";
                    if (lastStart.Length == 0)
                    {
                        item.ToolTipText = "This task is planned for a while which never will come.";
                    }
                    else
                    {
                        item.ToolTipText = "The planned task is already completed and will be never started again.";
                    }
                }
            }
            else
            {
                nextRunTimeText = (task.NextRunTime.Year < 1900 ? "" : task.NextRunTime.ToString()); 
            }
            item.SubItems.Add(nextRunTimeText);

            // Add last run
            item.SubItems.Add(lastStart);
        }

        private static string GetEntryLastStart(ListEntry entry, Task task)
        {
            string lastStart;
            if (entry.lastRunTime != DateTime.MinValue
                && entry.lastRunTime.Year > 1901)
            {
                lastStart = entry.lastRunTime.ToString();
            }
            else
            {
                lastStart = "";
            }
            return lastStart;
        }

        void AutoAlignColumns()
        {
            if (listViewTasks.Items.Count == 0) return;
            foreach(ColumnHeader col in listViewTasks.Columns)
            {
                col.AutoResize(ColumnHeaderAutoResizeStyle.HeaderSize);

                // Dirty temp solution
                if (col.Index == 1)
                {
                    if (col.Width > 320) col.Width = 320;
                }
                    
            }
        }

        public void SelectTask(String name)
        {
            foreach (ListViewItem item in listViewTasks.Items)
            {
                if (((ListEntry)item.Tag).task.Name == name)
                {
                    item.Selected = true;
                    item.Focused = true;
                }
                else
                {
                    item.Selected = false;
                    item.Focused = false;
                } 
            }
        }

        void UpdateControls()
        {
            toolStrip.Items["toolStripButtonEdit"].Enabled = listViewTasks.SelectedItems.Count == 1;
            toolStrip.Items["toolStripButtonDelete"].Enabled = (listViewTasks.SelectedItems.Count != 0);

            ListEntry entry;

            if (listViewTasks.SelectedItems.Count == 1)
            {
                listViewTasks.ContextMenuStrip = contextMenuStripTask;
                entry = (ListEntry)listViewTasks.SelectedItems[0].Tag;
                itemEnable.Visible = !entry.task.Enabled;
                itemDisable.Visible = entry.task.Enabled;
            }
            else
            {
                listViewTasks.ContextMenuStrip = contextMenuStripList;

                contextMenuStripList.Items["itemDeleteTask"].Enabled = (listViewTasks.SelectedItems.Count != 0);
                if (listViewTasks.SelectedItems.Count > 0)
                {
                    int enabledCount = 0;

                    foreach (ListViewItem item in listViewTasks.SelectedItems)
                    {
                        entry = (ListEntry)item.Tag;
                        Task task = entry.task;

                        if (task.Enabled)
                        {
                            enabledCount++;
                        }
                    }
                    itemEnableTasks.Enabled = (enabledCount != listViewTasks.SelectedItems.Count);
                    itemDisableTasks.Enabled = (enabledCount != 0);

                    toolStripStatusLabelTasks.Text = String.Format("{0} tasks, {1} selected", 
                        listViewTasks.Items.Count, listViewTasks.SelectedItems.Count);
                    return;
                }
                else
                {
                    itemEnableTasks.Enabled = itemDisableTasks.Enabled = false;
                }
            }
            toolStripStatusLabelTasks.Text = String.Format("{0} tasks", listViewTasks.Items.Count);
            string lastStartedTask = GetLastStartedTaskText();

            if (lastStartedTask.Length == 0)
            {
                toolStripStatusLabelLastStart.Visible = false;
                toolStripStatusLabelLastStart.Text = "";
            }
            else
            {
                toolStripStatusLabelLastStart.Visible = true;
                toolStripStatusLabelLastStart.Text = lastStartedTask;
            }
        }

        private void DoAddTaskAction()
        {
            try
            {
                AddTaskWizard dialog = new AddTaskWizard(false);
                if (dialog.ShowModalDialog() == DialogResult.OK)
                {
                    EnumerateTasks(_scheduler);
                    FillTaskList();
                    SelectTask(dialog.TaskName);
                }
                UpdateBuyButton();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Console.Error.WriteLine(ex);
            }
        }

        private void DoEditTaskAction()
        {
            try
            {
                if (listViewTasks.FocusedItem != null)
                {
                    ListEntry entry = (ListEntry)listViewTasks.FocusedItem.Tag;
                    TaskSettings taskSettings = null;

                    // Try load taskSettings
                    if (TaskSettings.IsFriendlyTask(entry.task))
                    {
                        try
                        {
                            taskSettings = TaskSettings.Load(entry.taskConfigFileName, entry.task.Name);
                        }
                        catch (System.Xml.XmlException)
                        { }
                    }

                    // Load taskSettings from details (non-friendly or inconsistent friendly)
                    if (taskSettings == null)
                    {
                        if (DialogResult.No == MessageBox.Show("You have chosen native Windows Scheduler task. This task will be converted to Friendly Scheduler format therefore some old settings can be are lost (e.g. multiple triggers or recurrence).\nDo you want to edit this task?", "Friendly Scheduler", MessageBoxButtons.YesNo, MessageBoxIcon.Warning))
                        {
                            return;
                        }
                        TaskDetails taskDetails = _scheduler.ReadTaskDetails(ref entry.task, true);
                        taskSettings = TaskSettings.LoadFromTaskDetails(taskDetails);
                    }

                    AddTaskWizard dialog = new AddTaskWizard(taskSettings, false);
                    if (dialog.ShowModalDialog() == DialogResult.OK)
                    {
                        RefreshTaskList();
                        SelectTask(dialog.TaskName);
                    }
                    UpdateBuyButton();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Console.Error.WriteLine(ex);
            }
        }

        private void DoDeleteTasksAction()
        {
            // Save cursor
            Cursor cur = this.Cursor;
            
            try
            {
                string strDialog;
                if (listViewTasks.SelectedItems.Count == 1)
                {
                    ListEntry entry = (ListEntry)listViewTasks.SelectedItems[0].Tag;

                    strDialog = String.Format(Properties.Resources.s_DeleteTaskConfirm, entry.task.Name);
                }
                else
                if (listViewTasks.SelectedItems.Count > 1)
                {
                    strDialog = String.Format(Properties.Resources.s_DeleteTasksSetConfirm, listViewTasks.SelectedItems.Count);
                }
                else
                {
                    return;
                }

                if (DialogResult.Yes ==
                    MessageBox.Show(strDialog, Properties.Resources.s_AppName, 
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    if (listViewTasks.SelectedItems.Count != 0)
                    {
                        // Set wait cursor
                        this.Cursor = Cursors.WaitCursor;
                    }

                    foreach (ListViewItem item in listViewTasks.SelectedItems)
                    {
                        ListEntry entry = (ListEntry)item.Tag;
                        _scheduler.DeleteTask(entry.task.Name);
                    }

                    EnumerateTasks(_scheduler);
                    FillTaskList();
                }
            }
            catch (Exception ex)
            {
                // Restore cursor
                this.Cursor = cur;
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Console.Error.WriteLine(ex);
            }
            
            // Restore cursor
            this.Cursor = cur;
        }

        private void DoRunTaskAction()
        {
            try
            {
                if (listViewTasks.FocusedItem != null)
                {
                    ListEntry entry = (ListEntry)listViewTasks.FocusedItem.Tag;
                    if (!entry.task.Enabled)
                    {
                        MessageBox.Show("This task is disabled and cannot be run.", 
                            "Friendly Scheduler", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        _scheduler.RunTask(entry.task.Name);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Console.Error.WriteLine(ex);
            }            
        }

        private void DoViewLogAction()
        {            
            try
            {
                Process prc = new Process();
                prc.StartInfo.FileName = StringExpander.Expand(@"%SystemFolder%\eventvwr.msc");
                prc.StartInfo.UseShellExecute = true;
                prc.Start();
                prc.Dispose();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Console.Error.WriteLine(ex.ToString());
            }
        }


        private void toolStripButtonAdd_Click(object sender, EventArgs e)
        {
            DoAddTaskAction();
        }
        private void itemAddTask_Click(object sender, EventArgs e)
        {
            DoAddTaskAction();
        }

        private void toolStripButtonEdit_Click(object sender, EventArgs e)
        {
            DoEditTaskAction();
        }

        private void itemEdit_Click(object sender, EventArgs e)
        {
            DoEditTaskAction();
        }

        private void listViewTasks_DoubleClick(object sender, EventArgs e)
        {
            DoEditTaskAction();
        }

        private void toolStripButtonDelete_Click(object sender, EventArgs args)
        {
            DoDeleteTasksAction();
        }

        private void itemDeleteTask_Click(object sender, EventArgs e)
        {
            DoDeleteTasksAction();
        }

        private void itemDelete_Click(object sender, EventArgs e)
        {
            DoDeleteTasksAction();
        }

        private void listViewTasks_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete && listViewTasks.SelectedItems.Count != 0)
            {
                toolStripButtonDelete_Click(sender, e);
            }
            if (e.KeyCode == Keys.F5) //"Refresh"
            {
                RefreshTaskList();
            }
            if (e.KeyCode == Keys.F1)//"Help"
            {
                ShowHelp();
            }
        }

        private void toolStripButtonLog_Click(object sender, EventArgs e)
        {
            DoViewLogAction();
        }

        private void itemRun_Click(object sender, EventArgs e)
        {
            DoRunTaskAction();
        }

        private void itemViewLog_Click(object sender, EventArgs e)
        {
            DoViewLogAction();
        }

        private void itemStatistics_Click(object sender, EventArgs e)
        {
            try
            {
                if (listViewTasks.FocusedItem != null)
                {
                    ListEntry entry = (ListEntry)listViewTasks.FocusedItem.Tag;
                    TaskDetails taskDetails = _scheduler.ReadTaskDetails(ref entry.task, false);
                    TaskDetailsDialog dialog = new TaskDetailsDialog(taskDetails, entry);
                    dialog.ShowDialog(this);
                }                
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Console.Error.WriteLine(ex);
            }            
        }

        private void toolStripButtonWinScheduler_Click(object sender, EventArgs e)
        {
            try
            {
                Process prc = new Process();
                if (WinVer.IsVistaOrHigher())
                {
                    prc.StartInfo.FileName = StringExpander.Expand(@"%SystemFolder%\taskschd.msc");
                }
                else
                {
                    prc.StartInfo.FileName = StringExpander.Expand(@"%WindowsFolder%\Tasks");
                }
                prc.StartInfo.UseShellExecute = true;
                prc.Start();
                prc.Dispose();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Console.Error.WriteLine(ex.ToString());
            }   
        }

        private void listViewTasks_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            this.UpdateControls();
        }

        void DoChangeCurrentTaskStatus(bool bEnabled)
        {
            try
            {
                if (listViewTasks.FocusedItem != null)
                {
                    ListEntry entry = (ListEntry)listViewTasks.FocusedItem.Tag;
                    Task task = entry.task;
                    task.ChangeStatus(bEnabled);
                    UpdateTask(listViewTasks.FocusedItem, task.Name, task.Name);

                    itemEnable.Visible = !task.Enabled;
                    itemDisable.Visible = task.Enabled;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Console.Error.WriteLine(ex);
            }            
        }

        void DoChangeTasksStatus(bool bEnabled)
        {
            // Save cursor
            Cursor cur = this.Cursor;

            try
            {
                if (listViewTasks.SelectedItems.Count != 0)
                {
                    // Set wait cursor
                    this.Cursor = Cursors.WaitCursor;
                }

                foreach (ListViewItem item in listViewTasks.SelectedItems)
                {
                    ListEntry entry = (ListEntry)item.Tag;
                    Task task = entry.task;
                    task.ChangeStatus(bEnabled);
                    UpdateTask(item, task.Name, task.Name);
                }
                UpdateControls();
            }
            catch (Exception ex)
            {
                // Restore cursor
                this.Cursor = cur;
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Console.Error.WriteLine(ex);
            }

            // Restore cursor
            this.Cursor = cur;
        }

        private void itemEnable_Click(object sender, EventArgs e)
        {
            DoChangeCurrentTaskStatus(true);
        }

        private void itemDisable_Click(object sender, EventArgs e)
        {
            DoChangeCurrentTaskStatus(false);
        }

        private void itemEnableTasks_Click(object sender, EventArgs e)
        {
            DoChangeTasksStatus(true);
        }

        private void itemDisableTasks_Click(object sender, EventArgs e)
        {
            DoChangeTasksStatus(false);
        }

        // Load window size
        void LoadLayout()
        {
            Point pt = new Point(tools.GlobalOptions.Registry.GetIntValue("ConsoleLX"), tools.GlobalOptions.Registry.GetIntValue("ConsoleLY"));
            if (pt.X > 0 && pt.Y > 0)
            {
                StartPosition = FormStartPosition.Manual; // else CenterScreen of the designer moves it
                Location = pt;
            }

            Size sizeConsole = new Size(tools.GlobalOptions.Registry.GetIntValue("ConsoleWidth"), tools.GlobalOptions.Registry.GetIntValue("ConsoleHeight"));
            if (this.MinimumSize.Width <= sizeConsole.Width
                && this.MinimumSize.Height <= sizeConsole.Height)
            {
                this.Size = sizeConsole;
            }
            if (tools.GlobalOptions.Registry.GetIntValue("ConsoleMaximized") == 1)
            {
                this.WindowState = FormWindowState.Maximized;
            }
        }

        void SaveLayout()
        {
            if (this.WindowState == FormWindowState.Maximized)
            {
                tools.GlobalOptions.Registry.SetIntValue("ConsoleMaximized", 1);
            }
            else
            {
                tools.GlobalOptions.Registry.SetIntValue("ConsoleMaximized", 0);
                tools.GlobalOptions.Registry.SetIntValue("ConsoleLX", this.Location.X);
                tools.GlobalOptions.Registry.SetIntValue("ConsoleLY", this.Location.Y);
                tools.GlobalOptions.Registry.SetIntValue("ConsoleWidth", this.Width);
                tools.GlobalOptions.Registry.SetIntValue("ConsoleHeight", this.Height);
            }
        }

        private void FormConsole_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.SaveLayout();
        }

        private void listViewTasks_AfterLabelEdit(object sender, LabelEditEventArgs e)
        {
            // Store new name
            if (e.Label != null && e.Label.Length != 0)
            {
                try
                {
                    if (listViewTasks.FocusedItem != null)
                    {                        
                        ListEntry entry = (ListEntry)listViewTasks.FocusedItem.Tag;
                        string prevName = entry.task.Name;

                        // Prevent the edit if a task with this name already exists
                        if (_dictDisplayedTasks.ContainsKey(e.Label))
                        {
                            MessageBox.Show(String.Format("Cannot rename {0}:  A task with the name you specified already exists. Specify a different task name.", prevName), "Error Renaming Task",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                            e.CancelEdit = true;
                            return;
                        }

                        entry.task.ChangeName(e.Label);
                        UpdateTask(listViewTasks.FocusedItem, prevName, e.Label);

                        AutoAlignColumns();
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Console.Error.WriteLine(ex);
                }
            }
        }

        private void listViewTasks_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // Determine if clicked column is already the column that is being sorted.
            if ( e.Column == lvwColumnSorter.SortColumn )
            {
                // Reverse the current sort direction for this column.
                if (lvwColumnSorter.Order == SortOrder.Ascending)
                {
                    lvwColumnSorter.Order = SortOrder.Descending;
                }
                else
                {
                    lvwColumnSorter.Order = SortOrder.Ascending;
                }
            }
            else
            {
                // Set the column number that is to be sorted; default to ascending.
                lvwColumnSorter.SortColumn = e.Column;
                lvwColumnSorter.Order = SortOrder.Ascending;
            }

            // Perform the sort with these new sort options.
            this.listViewTasks.Sort();
        }

        ListViewItem FindItem(string name)
        {
            foreach (ListViewItem item in listViewTasks.Items)
            {
                if (item.Text == name)
                {
                    return item;
                }
            }
            return null;
        }

        string GetLastStartedTaskText()
        {
            DateTime dtMin = new DateTime(1901, 1, 1);
            Task taskLast = null;
            DateTime dt = dtMin;
            foreach (ListViewItem item in listViewTasks.Items)
            {
                ListEntry entry = (ListEntry)item.Tag;
                if (entry.lastRunTime > dt)
                {
                    taskLast = entry.task;
                    dt = entry.lastRunTime;
                }
            }

            if (taskLast != null)
            {
                return String.Format("Last started task '{0}' at {1}", taskLast.Name, dt.ToString());
            }
            return "";
        }

        void ShowHelp()
        {
            try
            {
                string parent = Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName);
                Process prc = new Process();
                prc.StartInfo.FileName = Path.Combine(parent, "Friendly Scheduler.chm");
                prc.StartInfo.UseShellExecute = true;
                prc.Start(); 
                prc.Dispose();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Console.Error.WriteLine(ex.ToString());
            }
        }

        private void toolStripButtonHelp_Click(object sender, EventArgs e)
        {
            ShowHelp();
        }

        private void toolStrip_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
            {
                ShowHelp();
            }
        }

        private void FormConsole_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
            {
                ShowHelp();
            }
        }

        private void toolStripButtonBuy_Click(object sender, EventArgs e)
        {
            // Do register
            if (Registration.ShowDialog(_actHelper))
            {
                toolStripButtonBuy.Visible = false;
                toolStripSeparatorBuy.Visible = false;
            }
        }
    }
}
