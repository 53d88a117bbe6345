/*
 * Fills a shared list view with the users logged on to a list of servers, using one background
 * LoadUserWorker per server. Bind rebuilds the columns from configuration and starts the workers.
 * Each worker's progress reports carry finished rows, which are added on the starting thread, and
 * each completion resumes layout and refreshes images and column widths. AddListViewItem lets a
 * caller add a row directly, outside that flow. Bind returns before any server has finished
 * loading.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Office.Interop.Excel;
using TerminalServerUtility.Misc;
using System.ComponentModel;

namespace TerminalServerUtility.DAL
{
    /// <summary>
    /// The column sorter, headers, images and sizing come from MainHelper.
    /// </summary>
    internal class UserHelperAsync : MainHelper
    {
        public UserHelperAsync(Shared.UCListView BindedListView)
        {
            try
            {
                Log.Debug(MethodInfo.GetCurrentMethod(), "");
                this.bindedListView = BindedListView;
                // Handlers are added on each construction, so a list view bound by two helpers
                // gets both sets.
                this.bindedListView.DrawSubItem += new DrawListViewSubItemEventHandler(this.bindedListView_DrawSubItem);
                this.bindedListView.ColumnClick += new ColumnClickEventHandler(this.bindedListView_ColumnClick);
                this.bindedListView.ListViewItemSorter = lvwColumnSorter;
            }
            catch (Exception e)
            {
                Log.Error(MethodInfo.GetCurrentMethod(), e.Message);
            }
        }

        #region Bind
        public void Bind(string[] ServersList)
        {
            try
            {
                Log.Debug(MethodInfo.GetCurrentMethod(), "");
                
                Init();
                // Only starts the workers, so ShowImage and AutoSize here see just the cleared
                // list. They run again when each worker completes.
                foreach (string Server in ServersList) LoadUsers(Server);
                ShowImage();
                AutoSize();
            }
            catch (Exception e)
            {
                Log.Error(MethodInfo.GetCurrentMethod(), e.Message);
            }
        }

        #region BindWithControls
        private void Init()
        {
            try
            {
                Log.Debug(MethodInfo.GetCurrentMethod(), "");
                bindedListView.Columns.Clear();
                bindedListView.Items.Clear();
                bindedListView.View = View.Details;
                bindedListView.FullRowSelect = true;

                // Add header for Data image
                AddHeader("", -1, -1);

                // Store Server header
                bindedListView.Columns[0].Width = 0;
                // The hidden image column at index 0 must exist before its width is zeroed above.
                // The third argument is fixed per column, 0 to 6, and is not renumbered when
                // earlier columns are turned off in configuration.
                if (ConfigurationHelper.ShowUserServerColumn) AddHeader(Properties.Resources.UserServer, 3, 0);

                // Store session Window station name header
                if (ConfigurationHelper.ShowUserSessionColumn) AddHeader(Properties.Resources.UserSession, 7, 1);

                // Store User name header
                if (ConfigurationHelper.ShowUserUserColumn) AddHeader(Properties.Resources.UserUser, 4, 2, ColumnType.User); ;

                // Store session Id header
                if (ConfigurationHelper.ShowUserSessionIDColumn) AddHeader(Properties.Resources.UserSessionId, -1, 3, HorizontalAlignment.Right, ColumnType.Unknown);
                // Store session State header
                if (ConfigurationHelper.ShowUserStateColumn) AddHeader(Properties.Resources.UserState, -1, 4);
                // Store session Idle time header
                if (ConfigurationHelper.ShowUserIdleTimeColumn) AddHeader(Properties.Resources.UserIdleTime, -1, 5, HorizontalAlignment.Right, ColumnType.Unknown);

                // Store session logon time header
                if (ConfigurationHelper.ShowUserLogonTimeColumn) AddHeader(Properties.Resources.UserLogonTime, -1, 6, HorizontalAlignment.Right, ColumnType.Unknown);
            }
            catch (Exception e)
            {
                Log.Error(MethodInfo.GetCurrentMethod(), e.Message);
            }

        }

        private void LoadUsers(string Server)
        {
            try
            {
                // The wait cursor lasts only until RunWorkerAsync returns, which happens at once.
                Cursor.Current = Cursors.WaitCursor;
                LoadUserWorker luw = new LoadUserWorker(Server, bindedListView);
                luw.ProgressChanged += new ProgressChangedEventHandler(luw_ProgressChanged);
                luw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(luw_RunWorkerCompleted);

                // Suspensions nest. Each server adds one and luw_RunWorkerCompleted removes one,
                // so layout fully resumes after the last server finishes.
                this.bindedListView.SuspendLayout();
                luw.RunWorkerAsync();
            }
            catch (Exception e)
            {
                Log.Error(MethodInfo.GetCurrentMethod(), e.Message);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Raised even when the worker throws. e.Error is not read, so a failed server simply
        /// contributes no rows.
        /// </summary>
        void luw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.bindedListView.ResumeLayout();
            ShowImage();
            AutoSize();
        }

        void luw_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            try
            {
                // Raised on the thread that started the worker. Only ListViewItemRDSSI reports
                // become rows, and errors while adding are swallowed.
                if (e.UserState is ListViewItemRDSSI)
                {
                    ListViewItemRDSSI item = (ListViewItemRDSSI)e.UserState;
                    this.bindedListView.Items.Add(item);
                }
            }
            catch
            {
            }
        }

        #endregion

        /// <summary>
        /// Adds the item with no thread switch, so callers must already be on the list view's
        /// thread. No image refresh or resize follows.
        /// </summary>
        public void AddListViewItem(ListViewItemRDSSI listviewitem)
        {
            bindedListView.Items.Add(listviewitem);
        }
        #endregion
    }
}
