namespace wizard.Dialog
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Windows.Forms;

    /// <summary>
    /// List of the processes running on this machine (name, identifier and main window title),
    /// read in the background so the page shows at once.
    /// </summary>
    public class ProcessesListView : System.Windows.Forms.ListView
    {
        /// <summary>
        /// Returns false for a process that must not be listed.
        /// </summary>
        public delegate bool ProcessFilterDelegate(Process process);

        private ProcessFilterDelegate processFilter;
        private bool windowsOnly;
        private BackgroundWorker worker;

        public ProcessesListView() : base()
        {
            this.View = View.Details;
            this.FullRowSelect = true;
            this.HideSelection = false;
            this.MultiSelect = false;
            this.Sorting = SortOrder.Ascending;
            this.Columns.Add("Process", 140);
            this.Columns.Add("Id", 60);
            this.Columns.Add("Window title", 240);

            this.worker = new BackgroundWorker();
            this.worker.WorkerSupportsCancellation = true;
            this.worker.DoWork += new DoWorkEventHandler(this.worker_DoWork);
            this.worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.worker_RunWorkerCompleted);
        }

        /// <summary>
        /// Hides the processes for which the filter returns false. It runs on the background thread.
        /// </summary>
        public ProcessFilterDelegate ProcessFilter
        {
            set { this.processFilter = value; }
        }

        /// <summary>
        /// true to list only the processes that own a window with a title.
        /// </summary>
        public bool WindowsOnly
        {
            get { return this.windowsOnly; }
            set { this.windowsOnly = value; }
        }

        /// <summary>
        /// Starts reading the process list; the list is filled when the reading ends.
        /// </summary>
        public void StartBackground()
        {
            if (!this.worker.IsBusy)
            {
                this.worker.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Stops the reading; the list keeps what it holds.
        /// </summary>
        public void CancelBackground()
        {
            if (this.worker.IsBusy)
            {
                this.worker.CancelAsync();
            }
        }

        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            List<string[]> rows = new List<string[]>();
            foreach (Process proc in Process.GetProcesses())
            {
                if (this.worker.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }
                if (this.processFilter != null && !this.processFilter(proc))
                    continue;

                // A process that ends meanwhile can no longer be read and is left out.
                try
                {
                    // A process without a main window has no title to show.
                    string title = "";
                    if (proc.MainWindowHandle != IntPtr.Zero)
                        title = proc.MainWindowTitle;
                    if (this.windowsOnly && string.IsNullOrEmpty(title))
                        continue;

                    rows.Add(new string[] { proc.ProcessName, proc.Id.ToString(), title });
                }
                catch (Exception)
                {
                }
            }
            e.Result = rows;
        }

        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled || e.Error != null || this.IsDisposed)
                return;

            this.BeginUpdate();
            this.Items.Clear();
            foreach (string[] row in (List<string[]>)e.Result)
            {
                this.Items.Add(new ListViewItem(row));
            }
            this.EndUpdate();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.CancelBackground();
                this.worker.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
