using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace wizard.Dialog
{
    /// <summary>
    /// An installed application: the shortcut file found in the Start menu.
    /// </summary>
    public class ApplicationItem
    {
        public string shortcut;
    }

    /// <summary>
    /// Lists the shortcuts of the installed applications, read in the background from the
    /// Start-menu program folders.
    /// </summary>
    public partial class ApplicaionListControl : ListView
    {
        /// <summary>
        /// The folders searched, with their subfolders, in this order.
        /// </summary>
        private static readonly string[] s_Folders = new string[] { "%Programs%", "%StartMenu%" };

        /// <summary>
        /// Shortcut kinds listed: Windows shortcuts and program information files, Internet
        /// shortcuts, and the desktop entries a Linux menu holds.
        /// </summary>
        private static readonly string[] s_Extensions = new string[] { ".lnk", ".pif", ".url", ".desktop" };

        private BackgroundWorker worker;

        public ApplicaionListControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Starts reading the folders; the items appear when the reading is done. Does nothing while
        /// a reading runs.
        /// </summary>
        public void StartBackground()
        {
            if (worker != null && worker.IsBusy)
                return;
            worker = new BackgroundWorker();
            worker.WorkerSupportsCancellation = true;
            worker.DoWork += new DoWorkEventHandler(worker_DoWork);
            worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
            this.Cursor = Cursors.AppStarting;
            worker.RunWorkerAsync();
        }

        /// <summary>
        /// Stops a running reading; its items are dropped.
        /// </summary>
        public void CancelBackground()
        {
            if (worker != null && worker.IsBusy)
                worker.CancelAsync();
        }

        public ApplicationItem GetApplicationItem(int itemIndex)
        {
            return (ApplicationItem)Items[itemIndex].Tag;
        }

        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker bw = (BackgroundWorker)sender;
            // Sorted by title; a title found twice keeps the first shortcut.
            SortedDictionary<string, string> apps = new SortedDictionary<string, string>(StringComparer.CurrentCultureIgnoreCase);
            foreach (string macro in s_Folders)
            {
                string folder = StringExpander.Expand(macro);
                if (folder.Contains("%") || !Directory.Exists(folder))
                    continue;
                Stack<string> folders = new Stack<string>();
                folders.Push(folder);
                while (folders.Count != 0)
                {
                    if (bw.CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }
                    string dir = folders.Pop();
                    try
                    {
                        foreach (string sub in Directory.GetDirectories(dir))
                            folders.Push(sub);
                        foreach (string file in Directory.GetFiles(dir))
                        {
                            string ext = Path.GetExtension(file).ToLower();
                            string title = Path.GetFileNameWithoutExtension(file);
                            if (Array.IndexOf(s_Extensions, ext) >= 0 && !apps.ContainsKey(title))
                                apps.Add(title, file);
                        }
                    }
                    catch (Exception)
                    {
                        // An unreadable folder is skipped.
                    }
                }
            }
            e.Result = apps;
        }

        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (IsDisposed)
                return;
            this.Cursor = Cursors.Default;
            if (e.Cancelled || e.Error != null)
                return;
            BeginUpdate();
            Items.Clear();
            foreach (KeyValuePair<string, string> app in (SortedDictionary<string, string>)e.Result)
            {
                ApplicationItem item = new ApplicationItem();
                item.shortcut = app.Value;
                ListViewItem lvi = Items.Add(app.Key);
                lvi.Tag = item;
            }
            EndUpdate();
        }
    }
}
