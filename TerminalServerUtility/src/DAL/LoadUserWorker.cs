/*
 * A BackgroundWorker that loads one server's sessions for the Users list. It opens the server
 * through TSHelper, walks every session id, skips sessions without a user name, and builds a
 * ListViewItemRDSSI whose cells follow the bound list's column headers. Each finished item goes
 * out through ReportProgress as its UserState, for a ProgressChanged handler to add; the worker
 * only reads the list's headers, never its items. Failures are logged, never thrown: a failing
 * session loses only its row, while a failure opening or enumerating the server ends the run with
 * no rows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using TerminalServerUtility.Misc;
using TerminalServerUtility.Shared;

namespace TerminalServerUtility.DAL
{
    /// <summary>
    /// Builds one row per session that has a user, for a single server, on a background thread.
    /// Each row is handed to the ProgressChanged handler through ReportProgress.
    /// </summary>
    internal class LoadUserWorker : BackgroundWorker
    {
        private readonly UCListView bindedListView;
        private readonly string server;
        /// <summary>
        /// Each worker has its own TSHelper.
        /// </summary>
        private readonly TSHelper wts = new TSHelper();

        public LoadUserWorker(string Server, UCListView BindedListView)
        {
            // Without this, ReportProgress throws, and the inner catch would log every row as an
            // error instead of delivering it.
            WorkerReportsProgress = true;
            WorkerSupportsCancellation = true;
            server = Server;
            bindedListView = BindedListView;
        }

        protected override void OnDoWork(DoWorkEventArgs e)
        {
            try
            {
                Log.Debug(MethodBase.GetCurrentMethod(), server);
                // The handle stays in use after this method returns, because each row's Tag keeps
                // it paired with the session id.
                IntPtr hServer = wts.Open(server);
                foreach (object o in wts.EnumAllSessionsId(hServer))
                {
                    // A failure on one session is logged and skips only that row.
                    try
                    {
                        RemoteDesktopServicesSessionInfo rdssi = new RemoteDesktopServicesSessionInfo(hServer, (int)o);
                        string userName = rdssi.UserName;
                        // Sessions with an empty user name get no row, so the Users tab lists only
                        // sessions that have a user.
                        if (userName == string.Empty) continue;

                        var lvi = new ListViewItemRDSSI();
                        // The (server handle, session id) pair lets later actions on the row reach
                        // this session.
                        lvi.Tag = new KeyValuePair<IntPtr, int>(hServer, (int)o);
                        lvi.RDSSI = rdssi;
                        // Cells follow the list's columns, chosen by each header's internal id.
                        foreach (UCColumnHeader ColumnHeader in bindedListView.Columns)
                        {
                            // Cells are chosen by InternalColumnID, not by position, so a column
                            // left out of the list simply gets no cell. Ids 0 to 6 add one cell
                            // each; any other id adds none.
                            switch (ColumnHeader.InternalColumnID)
                            {
                                case 0:
                                    LoadSessionWorker.AddItem(lvi, server);
                                    break;
                                case 1:
                                    LoadSessionWorker.AddItem(lvi, rdssi.WinNtStationName);
                                    break;
                                case 2:
                                    LoadSessionWorker.AddItem(lvi, userName);
                                    break;
                                case 3:
                                    LoadSessionWorker.AddItem(lvi, rdssi.SessionId.ToString());
                                    break;
                                case 4:
                                    LoadSessionWorker.AddItem(lvi, rdssi.ConnectState);
                                    break;
                                case 5:
                                    LoadSessionWorker.AddItem(lvi, UnitHelper.FormatTimeSpan(rdssi.IdleTime));
                                    break;
                                case 6:
                                    // Formatted with DateTime.ToString in the current culture. The
                                    // Users test builds the expected text the same way.
                                    LoadSessionWorker.AddItem(lvi, rdssi.LogonTime.ToString());
                                    break;
                            }
                        }
                        // The percentage is a fixed 1; the handler reads only UserState.
                        ReportProgress(1, lvi);
                    }
                    catch (Exception ex)
                    {
                        // For a single session the stack trace is logged with the message, but the
                        // outer catch logs the message alone.
                        Log.Error(MethodBase.GetCurrentMethod(), ex.Message + " " + ex.StackTrace);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error(MethodBase.GetCurrentMethod(), ex.Message);
            }
        }
    }
}
