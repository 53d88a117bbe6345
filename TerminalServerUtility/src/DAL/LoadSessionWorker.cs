/*
 * Fills a session list view in the background. OnDoWork opens the server named at construction,
 * enumerates each session id and builds one ListViewItemRDSSI per session. It passes each row out
 * as the ReportProgress user state, so the ProgressChanged handler receives finished rows one at a
 * time. Each row's cells follow the bound view's column order, chosen by every header's
 * InternalColumnID. Errors are logged, not thrown: a failing session is skipped, while a failure
 * opening or enumerating the server ends the work.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using TerminalServerUtility.Misc;
using TerminalServerUtility.Shared;

#endregion

namespace TerminalServerUtility.DAL
{
    internal class LoadSessionWorker : BackgroundWorker
    {
        /// <summary>
        /// Supplies the columns that decide which cells each row gets and in what order; it is read
        /// while OnDoWork runs.
        /// </summary>
        private UCListView bindedListView;
        private string server;
        /// <summary>
        /// Opens the server and enumerates its session ids for OnDoWork.
        /// </summary>
        private readonly TSHelper wts = new TSHelper();

        /// <summary>
        /// Turns on progress reporting, which OnDoWork relies on to hand back each row; the
        /// two-argument constructor chains here, so every instance has it.
        /// </summary>
        public LoadSessionWorker ()
        {
            WorkerReportsProgress = true;
            WorkerSupportsCancellation = true;
        }

        /// <summary>
        /// Server is the name passed to TSHelper.Open, and BindedListView must already have its
        /// columns, since they are only read when the work runs.
        /// </summary>
        public LoadSessionWorker (string Server, UCListView BindedListView) : this()
        {
            server = Server;
            bindedListView = BindedListView;
        }

        protected override void OnDoWork (DoWorkEventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                Log.Debug(MethodBase.GetCurrentMethod(), "");

                // The same handle serves every session below and is also stored in each row's Tag
                // next to the session id.
                IntPtr hServer = wts.Open(server);

                foreach (object o in wts.EnumAllSessionsId(hServer))
                {
                    var SessionID = (int)o;

                    // Per-session guard: an exception while reading one session is logged with its
                    // stack trace and the loop moves to the next id, so the other sessions still
                    // get rows.
                    try
                    {
                        RemoteDesktopServicesSessionInfo rdssi =
                            new RemoteDesktopServicesSessionInfo(hServer,
                                                                 SessionID);
                        var lvi = new ListViewItemRDSSI();
                        // Pairing the server handle with the session id is enough to address this
                        // session again on the same server.
                        lvi.Tag = new KeyValuePair<IntPtr, int>(hServer,
                                                                Convert.ToInt32(rdssi.SessionId));
                        lvi.RDSSI = rdssi;
                        // Each column in the view's order appends one cell; an InternalColumnID
                        // with no case appends nothing, so the cells after it move one column
                        // left.
                        foreach (UCColumnHeader ColumnHeader in
                                bindedListView.Columns)
                        {
                            switch (ColumnHeader.InternalColumnID)
                            {
                                case 0:
                                    AddItem(lvi, server);
                                    break;
                                case 1:
                                    AddItem(lvi, rdssi.UserName);
                                    break;
                                case 2:
                                    AddItem(lvi, rdssi.SessionId.ToString());
                                    break;
                                case 3:
                                    AddItem(lvi, rdssi.ConnectState);
                                    break;
                                case 4:
                                    AddItem(lvi, rdssi.ClientName);
                                    break;
                                case 5:
                                    // For session id 65536 the idle time, logon time, client
                                    // address and byte counters are left blank instead of read;
                                    // its other columns are filled as usual.
                                    if (rdssi.SessionId != 65536u)
                                        AddItem(lvi,
                                                UnitHelper.FormatTimeSpan(rdssi.IdleTime));
                                    else
                                        AddItem(lvi, "");
                                    break;
                                case 6:
                                    if (rdssi.SessionId != 65536u)
                                        AddItem(lvi,
                                                rdssi.LogonTime.ToString());
                                    else
                                        AddItem(lvi, "");
                                    break;
                                case 7:
                                    if (rdssi.SessionId != 65536u)
                                        AddItem(lvi, rdssi.ClientAddress);
                                    else
                                        AddItem(lvi, "");
                                    break;
                                case 8:
                                    if (rdssi.SessionId != 65536u)
                                        AddItem(lvi,
                                                UnitHelper.ConvertToBaseUnit(rdssi.IncomingBytes));
                                    else
                                        AddItem(lvi, "");
                                    break;
                                case 9:
                                    if (rdssi.SessionId != 65536u)
                                        AddItem(lvi,
                                                UnitHelper.ConvertToBaseUnit(rdssi.OutgoingBytes));
                                    else
                                        AddItem(lvi, "");
                                    break;
                                // Column 10 is always blank.
                                case 10:
                                    AddItem(lvi, "");
                                    break;
                                case 11:
                                    AddItem(lvi,
                                            rdssi.HorizontalResolution.ToString());
                                    break;
                                case 12:
                                    AddItem(lvi,
                                            rdssi.VerticalResolution.ToString());
                                    break;
                                case 13:
                                    AddItem(lvi,
                                            rdssi.ColorDepth.ToString());
                                    break;
                                case 14:
                                    AddItem(lvi,
                                            rdssi.ClientBuildNumber.ToString());
                                    break;
                            }
                        }

                        // The percentage 1 carries no meaning; the row travels in
                        // ProgressChangedEventArgs.UserState.
                        ReportProgress(1, lvi);
                    }
                    catch (Exception ex)
                    {
                        Log.Error(MethodBase.GetCurrentMethod(), ex.Message + " " + ex.StackTrace);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error(MethodBase.GetCurrentMethod(), ex.Message);
            }
        }

        /// <summary>
        /// Appends to the end of SubItems, so a cell's position depends only on call order.
        /// </summary>
        internal static void AddItem (ListViewItem listviewitem, string Text)
        {
            var lvsi = new ListViewItem.ListViewSubItem(listviewitem, Text);
            listviewitem.SubItems.Add(lvsi);
        }
    }
}
