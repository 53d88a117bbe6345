/*
 * Fills a shared list view with terminal-server sessions from a list of servers, loading each
 * server on its own background worker. Bind clears the list view and rebuilds its columns
 * according to configuration, then starts one LoadSessionWorker per server. Workers report
 * finished rows through ProgressChanged, which adds them to the list. Each completion resumes
 * layout and refreshes images and column sizes. Workers run side by side, so rows from different
 * servers can arrive in any order, and Bind returns before they are loaded.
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
    /// The list view, column sorter, header, image and sizing helpers used here come from
    /// MainHelper.
    /// </summary>
    class SessionHelperAsync : MainHelper
    {
		#region Constructor
        public SessionHelperAsync(Shared.UCListView BindedListView)
        {
            try
            {
                Log.Debug(MethodInfo.GetCurrentMethod(), "");
                this.bindedListView = BindedListView;
                // Every construction adds another set of handlers, so two helpers bound to the
                // same list view would both handle drawing and column clicks.
                this.bindedListView.DrawSubItem += new DrawListViewSubItemEventHandler(this.bindedListView_DrawSubItem);
                this.bindedListView.ColumnClick += new ColumnClickEventHandler(this.bindedListView_ColumnClick);
                this.bindedListView.ListViewItemSorter = lvwColumnSorter;
            }
            catch (Exception e)
            {
                Log.Error(MethodInfo.GetCurrentMethod(), e.Message);
            }
        }
		#endregion

        #region Bind
        public void Bind(string[] ServersList)
        {
            try
            {
                Log.Debug(MethodInfo.GetCurrentMethod(), "");
                Init();
                // Each call only starts a worker and returns, so no rows are present yet when
                // ShowImage and AutoSize run below. Both run again as each worker completes.
                foreach (string Server in ServersList) LoadSessions(Server);                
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
                // The image header must be added first, because Columns[0] is given zero width
                // just above. Each optional column passes a fixed third argument, 0 to 14, by its
                // place in the full set, so turning a column off in configuration does not
                // renumber the later ones.
                if (ConfigurationHelper.ShowSessionServeurColumn) AddHeader(Properties.Resources.SessionServeur, 3, 0);
                // Store session User header
                if (ConfigurationHelper.ShowSessionUserColumn) AddHeader(Properties.Resources.SessionUser, 4, 1, ColumnType.User);
                // Store session Id header
                if (ConfigurationHelper.ShowSessionIDColumn) AddHeader(Properties.Resources.SessionID, -1, 2);
                // Store session State header
                if (ConfigurationHelper.ShowSessionStateColumn) AddHeader(Properties.Resources.SessionState, -1, 3);
                // Store session Client name header
                if (ConfigurationHelper.ShowSessionClientNameColumn) AddHeader(Properties.Resources.SessionClientName, -1, 4);
                // Store session Idle time header
                if (ConfigurationHelper.ShowSessionIdleTimeColumn) AddHeader(Properties.Resources.SessionIdleTime, -1, 5, HorizontalAlignment.Right, ColumnType.Unknown);
                // Store session logon time header
                if (ConfigurationHelper.ShowSessionLogonTimeColumn) AddHeader(Properties.Resources.SessionLogonTime, -1, 6, HorizontalAlignment.Right, ColumnType.Unknown);
                // Store session remote address header
                if (ConfigurationHelper.ShowSessionRemoteAddressColumn) AddHeader(Properties.Resources.SessionRemoteAddress, -1, 7);
                // Store session Incoming bytes header
                if (ConfigurationHelper.ShowSessionIncomingBytesColumn) AddHeader(Properties.Resources.SessionIncomingBytes, -1, 8, HorizontalAlignment.Right, ColumnType.Unknown);
                // Store session Outgoing bytes header
                if (ConfigurationHelper.ShowSessionOutgoingBytesColumn) AddHeader(Properties.Resources.SessionOutgoingBytes, -1, 9, HorizontalAlignment.Right, ColumnType.Unknown);
                // Store session Outgoing Compression Ratio header
                if (ConfigurationHelper.ShowSessionCompressionRationColumn) AddHeader(Properties.Resources.SessionCompressionRation, -1, 10, HorizontalAlignment.Right, ColumnType.Unknown);
                // Store session client horizontal resolution header
                if (ConfigurationHelper.ShowSessionHorizontalResolutionColumn) AddHeader(Properties.Resources.SessionHorizontalResolution, -1, 11, HorizontalAlignment.Right, ColumnType.Unknown);
                // Store session client vertical resolution header
                if (ConfigurationHelper.ShowSessionVerticalResolutionColumn) AddHeader(Properties.Resources.SessionVerticalResolution, -1, 12, HorizontalAlignment.Right, ColumnType.Unknown);
                // Store session client color depth header
                if (ConfigurationHelper.ShowSessionBitsPerPixelColumn) AddHeader(Properties.Resources.SessionBitsPerPixel, -1, 13, HorizontalAlignment.Right, ColumnType.Unknown);
                // Store session client build number header
                if (ConfigurationHelper.ShowSessionClientBuildNumberColumn) AddHeader(Properties.Resources.SessionClientBuildNumber, -1, 14, HorizontalAlignment.Right, ColumnType.Unknown);
            }
            catch (Exception e)
            {
                Log.Error(MethodInfo.GetCurrentMethod(), e.Message);
            }
        }

        /// <summary>
        /// Runs once per server from Bind.
        /// </summary>
        private void LoadSessions(string Server)
        {
            try
            {
                // RunWorkerAsync does not block, so the finally block restores the cursor as soon
                // as the worker starts, not when it finishes.
                Cursor.Current = Cursors.WaitCursor;
                LoadSessionWorker Lsw = new LoadSessionWorker(Server, bindedListView);
                Lsw.ProgressChanged += new ProgressChangedEventHandler(lsw_ProgressChanged);
                Lsw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(lsw_RunWorkerCompleted);

                // WinForms counts layout suspensions. With three servers, layout is suspended
                // three times and fully resumes only after all three workers complete, each
                // calling ResumeLayout once.
                this.bindedListView.SuspendLayout();
                Lsw.RunWorkerAsync();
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
        /// Raised once per worker, even when the worker threw, so layout is resumed and the view
        /// refreshed after each server. The error carried in e is not inspected.
        /// </summary>
        void lsw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.bindedListView.ResumeLayout();
            ShowImage();
            AutoSize();
        }

        void lsw_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            try
            {
                // BackgroundWorker raises this on the thread that started the worker, the same
                // thread that just rebuilt the columns in Init. Reports whose UserState is not a
                // ListViewItemRDSSI are ignored, and any exception while adding, such as an item
                // already owned by a list view, is swallowed.
                if (e.UserState is ListViewItemRDSSI)
                {
                    ListViewItemRDSSI item = (ListViewItemRDSSI)e.UserState;
                    this.bindedListView.Items.Add(item);
                }
            } catch {
            }
        }
        #endregion
        #endregion
    }
}
