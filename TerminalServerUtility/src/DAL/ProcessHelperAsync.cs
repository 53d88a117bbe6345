/*
 * Fills one list view with the processes of several servers, starting one LoadProcessWorker per
 * server, all running at once. Bind clears the list, rebuilds the headers from the process column
 * settings, then starts the workers. Each worker hands finished items back through
 * ProgressChanged, which adds them on the UI thread. Each completion resumes layout and applies
 * images and column widths again. Sorting and sub-item drawing come from MainHelper members that
 * the constructor attaches to the list.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using TerminalServerUtility.Misc;

namespace TerminalServerUtility.DAL
{
    internal class ProcessHelperAsync : MainHelper
    {
        public ProcessHelperAsync(Shared.UCListView BindedListView)
        {
            Log.Debug(MethodInfo.GetCurrentMethod(), "");
            this.bindedListView = BindedListView;
            // The handlers are attached once per helper; a second helper built on the same list
            // would attach them again.
            this.bindedListView.DrawSubItem += new DrawListViewSubItemEventHandler(this.bindedListView_DrawSubItem);
            this.bindedListView.ColumnClick += new ColumnClickEventHandler(this.bindedListView_ColumnClick);
            this.bindedListView.ListViewItemSorter = lvwColumnSorter;
        }

        public void Bind(string[] ServersList)
        {
            try
            {
                Log.Debug(MethodInfo.GetCurrentMethod(), "");
                // Init runs before any worker starts, so the list is empty and its headers are in
                // place when the workers begin.
                Init();
                foreach (string Server in ServersList) LoadProcesses(Server);
                // Bind returns as soon as the workers are started, so these calls act on whatever
                // rows have arrived so far. Each worker's completion runs them again.
                ShowImage();
                AutoSize();
            }
            catch (Exception e)
            {
                Log.Error(MethodInfo.GetCurrentMethod(), e.Message);
            }
        }

        private void Init()
        {
            bindedListView.Columns.Clear();
            bindedListView.Items.Clear();
            bindedListView.View = View.Details;
            bindedListView.FullRowSelect = true;

            // Add header for Data image
            AddHeader("", -1, -1);
            // The first header has empty text and is hidden by setting its width to 0.
            bindedListView.Columns[0].Width = 0;
            // Each optional column is added only if its setting is on, so the list has between 1
            // and 13 columns. The third argument numbers the optional columns 0 to 11, whether or
            // not they are shown.
            if (ConfigurationHelper.ShowProcessServeurColumn) AddHeader(Properties.Resources.ProcessServeur, 3, 0);
            if (ConfigurationHelper.ShowProcessUserColumn) AddHeader(Properties.Resources.ProcessUser, 4, 1, ColumnType.User);
            if (ConfigurationHelper.ShowProcessSessionIDColumn) AddHeader(Properties.Resources.ProcessSessionID, -1, 2, HorizontalAlignment.Right, ColumnType.SessionID);
            if (ConfigurationHelper.ShowProcessProcessIDColumn) AddHeader(Properties.Resources.ProcessProcessID, -1, 3, HorizontalAlignment.Right, ColumnType.Process);
            if (ConfigurationHelper.ShowProcessImageColumn) AddHeader(Properties.Resources.ProcessImage, 17, 4, ColumnType.ProcessImage);
            if (ConfigurationHelper.ShowProcessWorkingSetSizeColumn) AddHeader(Properties.Resources.ProcessWorkingSetSize, -1, 5, HorizontalAlignment.Right, ColumnType.Unknown);
            if (ConfigurationHelper.ShowProcessPeakWorkingSetSizeColumn) AddHeader(Properties.Resources.ProcessPeakWorkingSetSize, -1, 6, HorizontalAlignment.Right, ColumnType.Unknown);
            if (ConfigurationHelper.ShowProcessPageFileUsageColumn) AddHeader(Properties.Resources.ProcessPageFileUsage, -1, 7, HorizontalAlignment.Right, ColumnType.Unknown);
            if (ConfigurationHelper.ShowProcessPeakPageFileSystemColumn) AddHeader(Properties.Resources.ProcessPeakPageFileSystem, -1, 8, HorizontalAlignment.Right, ColumnType.Unknown);
            if (ConfigurationHelper.ShowProcessVirtualSizeColumn) AddHeader(Properties.Resources.ProcessVirtualSize, -1, 9, HorizontalAlignment.Right, ColumnType.Unknown);
            if (ConfigurationHelper.ShowProcessThreadColumn) AddHeader(Properties.Resources.ProcessThread, -1, 10, HorizontalAlignment.Right, ColumnType.Unknown);
            if (ConfigurationHelper.ShowProcessObjetsUserColumn) AddHeader(Properties.Resources.ProcessObjetsUser, -1, 11, HorizontalAlignment.Right, ColumnType.Unknown);
        }

        private void LoadProcesses(string Server)
        {
            // A new worker is made for each server on every Bind.
            LoadProcessWorker lpw = new LoadProcessWorker(Server, bindedListView);
            lpw.ProgressChanged += new ProgressChangedEventHandler(lpw_ProgressChanged);
            lpw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(lpw_RunWorkerCompleted);
            // SuspendLayout nests: with two servers it is suspended twice, and layout resumes only
            // after both completions have called ResumeLayout.
            this.bindedListView.SuspendLayout();
            lpw.RunWorkerAsync();
        }

        void lpw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.bindedListView.ResumeLayout();
            ShowImage();
            AutoSize();
        }

        void lpw_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // BackgroundWorker raises ProgressChanged on the thread that started it (here the UI
            // thread), so adding to the list is allowed. A UserState that is not a
            // ListViewItemProcess is ignored.
            ListViewItemProcess item = e.UserState as ListViewItemProcess;
            if (item != null) this.bindedListView.Items.Add(item);
        }
    }
}
