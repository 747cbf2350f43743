using System;
using System.Windows.Forms;
using TaskScheduler.Common;

namespace console
{
    /// <summary>
    /// Shows what the scheduler tells of one task: name, description, creator, date created, last
    /// result, missed runs, next and last run.
    /// </summary>
    public partial class TaskDetailsDialog : Form
    {
        public TaskDetailsDialog(TaskDetails details, FormConsole.ListEntry entry)
        {
            InitializeComponent();

            Task task = details.Task;
            Text = string.Format("{0} - Details", task.Name);
            AddDetail("Name", task.Name);
            AddDetail("Description", task.Description);
            AddDetail("Creator", details.Creator);
            AddDetail("Date created", DateText(details.DateCreated));
            AddDetail("Last result", string.Format("0x{0:X8}", details.LastResult));
            AddDetail("Missed runs", details.MissedRuns.ToString());
            AddDetail("Next run time", DateText(task.NextRunTime));
            AddDetail("Last run time", DateText(entry.lastRunTime));
        }

        private void AddDetail(string name, string value)
        {
            listViewDetails.Items.Add(new ListViewItem(new string[] { name, value == null ? "" : value }));
        }

        /// <summary>
        /// Dates before 1900 stand for "none" in the scheduler's answers.
        /// </summary>
        private static string DateText(DateTime date)
        {
            return date.Year < 1900 ? "" : date.ToString();
        }
    }
}
