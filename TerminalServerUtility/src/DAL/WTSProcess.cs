/*
 * Lists the processes on a terminal server through the WTS API and keeps the last list in static
 * fields for later lookups. GetAllAccountProcesses enumerates the processes and resolves each
 * owner SID to account, domain and SID type. It then replaces the cache and records which server
 * handle the cache came from. The RetrieveProcessInfo overloads re-enumerate only when nothing is
 * cached or the handle differs. They then search the cache with List.Find, whose predicates read a
 * static match field set just before the call.
 */
#region Using Directive;

using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;

#endregion

namespace TerminalServerUtility.DAL
{
    /// <summary>
    ///   This class provide the functionnality for retreiving process information from a terminal server.
    ///   <br />
    ///   Each time processes are getted, the processes informations are stocked in a array, so that
    ///   the next access will get the information from the stocked array.
    /// </summary>
    public static class WTSProcess
    {
        #region Enumeration.

        /// <summary>
        /// Mirrors the Win32 SID_NAME_USE values starting at 1; the member name is stored as text
        /// in each ProcessInfo.
        /// </summary>
        internal enum SID_NAME_USE : int
        {
            SidTypeUser = 1,
            SidTypeGroup,
            SidTypeDomain,
            SidTypeAlias,
            SidTypeWellKnownGroup,
            SidTypeDeletedAccount,
            SidTypeInvalid,
            SidTypeUnknown,
            SidTypeComputer
        }

        #endregion

        #region Structure.

        /// <summary>
        /// Field order and types match the records WTSEnumerateProcesses returns for version 1.
        /// Both pointers point into the API's buffer, so they must be read before that buffer is
        /// freed.
        /// </summary>
        private struct WTS_PROCESS_INFO
        {
            public int SessionId;
            public int ProcessId;
            public IntPtr pProcessName;
            public IntPtr pUserSid;
        };

        #endregion

        #region Members Variables.

        /// <summary>
        /// The list is replaced only by GetAllAccountProcesses, which keeps the server handle it
        /// was filled from. The RetrieveProcessInfo overloads call it before the first fill and
        /// for another server.
        /// </summary>
        private static List<ProcessInfo> _ProcessInfoCollection = new List<ProcessInfo>();
        /// <summary>
        /// Set after every enumeration, including one that failed and left the cache empty.
        /// </summary>
        private static bool _HasGettedProcesses;
        /// <summary>
        /// Handle the cache was built from; a different handle value forces a new enumeration.
        /// </summary>
        private static IntPtr _ProcessesServer;

        /// <summary>
        /// Find predicates receive only the element, so the search key is passed through these
        /// fields, set immediately before each Find.
        /// </summary>
        private static string _MatchProcessName;
        private static int _MatchProcessID;

        #endregion

        #region DllImport.

        /// <summary>
        /// On success ppProcessInfo points to pCount WTS_PROCESS_INFO records in a buffer owned by
        /// the API and released with WTSFreeMemory.
        /// </summary>
        [DllImport("wtsapi32.dll", EntryPoint = "WTSEnumerateProcessesW", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern bool WTSEnumerateProcesses(IntPtr hServer, int Reserved, int Version, ref IntPtr ppProcessInfo, ref int pCount);

        [DllImport("wtsapi32.dll", EntryPoint = "WTSFreeMemory", SetLastError = true)]
        private static extern void WTSFreeMemory(IntPtr pMemory);

        [DllImport("advapi32.dll", EntryPoint = "LookupAccountSidW", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern bool LookupAccountSid(
            string lpSystemName,
            IntPtr lpSid,
            StringBuilder lpName,
            ref int cchName,
            StringBuilder lpReferencedDomainName,
            ref int cchReferencedDomainName,
            out SID_NAME_USE peUse);

        #endregion

        public static ProcessInfo[] GetAllAccountProcesses(IntPtr hServer)
        {
            var pis = new List<ProcessInfo>();

            var ppProcessInfo = IntPtr.Zero;
            var pCount = -1;

            var ret = WTSEnumerateProcesses(hServer,
                                             0,
                                             1,
                                             ref ppProcessInfo,
                                             ref pCount);
            // Kept because ppProcessInfo is advanced through the array below, while WTSFreeMemory
            // needs the start address.
            var pProcessInfoStart = ppProcessInfo;

            if (ret)
                for (var i = 0; i < pCount; i++)
                {
                    var WtsPi = (WTS_PROCESS_INFO)
                                Marshal.PtrToStructure(ppProcessInfo,
                                                       typeof(WTS_PROCESS_INFO));
                    var Pid = WtsPi.ProcessId;
                    var SessionId = WtsPi.SessionId;
                    var Account = "";
                    var Domain = "";
                    SID_NAME_USE Category = 0;

                    // Copies the name into a managed string before the buffer it points into is
                    // freed after the loop.
                    var ProcessName = Marshal.PtrToStringAuto(WtsPi.pProcessName);
                    InfoFromSID(WtsPi.pUserSid,
                                 ref Account,
                                 ref Domain,
                                 ref Category);
                    pis.Add(new ProcessInfo(Pid,
                                             SessionId,
                                             ProcessName,
                                             Account, Domain, Category.ToString()));

                    // Steps by the marshalled record size, two ints plus two pointers: 16 bytes in
                    // a 32-bit process, 24 in a 64-bit one.
                    ppProcessInfo = (IntPtr)(ppProcessInfo.ToInt64() +
                                             Marshal.SizeOf(typeof(WTS_PROCESS_INFO)));
                }

            WTSFreeMemory(pProcessInfoStart);

            // Replaces the cache even when enumeration failed, in which case the new list is
            // empty.
            _ProcessInfoCollection = pis;
            _HasGettedProcesses = true;
            _ProcessesServer = hServer;

            return pis.ToArray();
        }

        public static ProcessInfo RetrieveProcessInfo(IntPtr hServer, string processname)
        {
            if (!_HasGettedProcesses || hServer != _ProcessesServer)
                GetAllAccountProcesses(hServer);

            _MatchProcessName = processname;
            // Find returns null when nothing matches and the first entry when names repeat. The
            // comparison ignores case, as Windows file names do.
            return (_ProcessInfoCollection.Find(MatchInfoFromProcessName));
        }

        public static ProcessInfo RetrieveProcessInfo(IntPtr hServer, int pid)
        {
            if (!_HasGettedProcesses || hServer != _ProcessesServer)
                GetAllAccountProcesses(hServer);

            // Returns the first cached entry with this pid, or null when none has it.
            _MatchProcessID = pid;
            return (_ProcessInfoCollection.Find(MatchInfoFromPID));
        }

        #region Internal Procedure.

        private static bool MatchInfoFromProcessName(ProcessInfo pi)
        {
            if (pi.ProcessName.Equals(_MatchProcessName, StringComparison.OrdinalIgnoreCase))
                return true;
            return false;
        }

        private static bool MatchInfoFromPID(ProcessInfo pi)
        {
            if (pi.Pid.Equals(_MatchProcessID))
                return true;
            return false;
        }

        /// <summary>
        /// Calls LookupAccountSid twice: the first call, with zero lengths, reports the required
        /// buffer sizes in accLength and domLength, and the second fills buffers created with those
        /// capacities. A null system name resolves the SID on the local machine.
        /// </summary>
        private static void InfoFromSID(
            IntPtr SID,
            ref string account,
            ref string domain,
            ref SID_NAME_USE category)
        {
            var accCapacity = new StringBuilder();
            var domCapacity = new StringBuilder();
            var accLength = 0;
            var domLength = 0;
            SID_NAME_USE SnU;
            LookupAccountSid(null,
                             SID,
                             accCapacity,
                             ref accLength,
                             domCapacity,
                             ref domLength,
                             out SnU);
            accCapacity = new StringBuilder(accLength);
            domCapacity = new StringBuilder(domLength);
            LookupAccountSid(null,
                             SID,
                             accCapacity,
                             ref accLength,
                             domCapacity,
                             ref domLength,
                             out SnU);
            account = accCapacity.ToString();
            domain = domCapacity.ToString();
            category = SnU;
        }

        #endregion
    }
}
