using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using TerminalServerUtility.Misc;
using TerminalServerUtility.Process;
using TerminalServerUtility.Shared;

namespace TerminalServerUtility.DAL
{
    /// <summary>
    /// Builds one row per process of a single server on a background thread: the Terminal
    /// Server API gives the processes and their accounts, the server's WMI their executable path
    /// and figures. A process WMI does not know keeps its image name and empty figures.
    /// </summary>
    internal class LoadProcessWorker : BackgroundWorker
    {
        /// <summary>
        /// The stored servers and credentials are static tables that each helper's constructor
        /// refills, so the workers of several servers look them up one at a time.
        /// </summary>
        private static readonly object storeLock = new object();

        private readonly UCListView bindedListView;
        private readonly string server;

        public LoadProcessWorker(string Server, UCListView BindedListView)
        {
            WorkerReportsProgress = true;
            server = Server;
            bindedListView = BindedListView;
        }

        protected override void OnDoWork(DoWorkEventArgs e)
        {
            try
            {
                Log.Debug(MethodBase.GetCurrentMethod(), server);
                IntPtr hServer = new TSHelper().Open(server);
                ProcessesServer processesServer = new ProcessesServer(server);
                lock (storeLock)
                {
                    processesServer.Refresh();
                }
                foreach (ProcessInfo pi in WTSProcess.GetAllAccountProcesses(hServer))
                {
                    InfoOfProcess info = processesServer.FindProcess(pi.Pid);
                    var lvi = new ListViewItemProcess();
                    lvi.ServerName = server;
                    lvi.ProcessID = pi.Pid;
                    lvi.Tag = new KeyValuePair<IntPtr, int>(hServer, pi.SessionId);
                    foreach (UCColumnHeader ColumnHeader in bindedListView.Columns)
                    {
                        int id = ColumnHeader.InternalColumnID;
                        if (id == 0) LoadSessionWorker.AddItem(lvi, server);
                        else if (id == 1) LoadSessionWorker.AddItem(lvi, pi.Account);
                        else if (id == 2) LoadSessionWorker.AddItem(lvi, pi.SessionId.ToString());
                        else if (id == 3) LoadSessionWorker.AddItem(lvi, pi.Pid.ToString());
                        else if (id == 4) LoadSessionWorker.AddItem(lvi, info == null || info.ExecutablePath == string.Empty ? pi.ProcessName : info.ExecutablePath);
                        else if (id >= 5) LoadSessionWorker.AddItem(lvi, info == null ? string.Empty : Figure(info, id));
                    }
                    ReportProgress(1, lvi);
                }
            }
            catch (Exception ex)
            {
                Log.Error(MethodBase.GetCurrentMethod(), ex.Message + " " + ex.StackTrace);
            }
        }

        /// <summary>
        /// The figure of a column from 5 on: memory in the chosen unit, then threads and handles.
        /// The working set is in bytes; the other four memory figures are in kilobytes.
        /// </summary>
        private static string Figure(InfoOfProcess info, int id)
        {
            switch (id)
            {
                case 5: return UnitHelper.ConvertToBaseUnit(info.WorkingSetSize);
                case 6: return UnitHelper.ConvertToBaseUnit(info.PeakWorkingSetSize * 1024L);
                case 7: return UnitHelper.ConvertToBaseUnit(info.PageFileUsage * 1024L);
                case 8: return UnitHelper.ConvertToBaseUnit(info.PeakPageFileSystem * 1024L);
                case 9: return UnitHelper.ConvertToBaseUnit(info.VirtualSize * 1024L);
                case 10: return info.ThreadCount.ToString();
                default: return info.HandleCount.ToString();
            }
        }
    }
}
