using System;
using System.Management;
using System.ComponentModel;
using TerminalServerUtility.TS;

namespace TerminalServerUtility.DAL
{
    /// <summary>
    /// Class ProcessInfo
    /// </summary>
    public class ProcessInfo
    {
        /// <summary>
        /// Fields are set only in the constructor and exposed read-only, so an instance is
        /// immutable.
        /// </summary>
        private int _Pid;
        private int _SessionId;
        private string _ProcessName;
        private string _Account;
        private string _Domain;
        private string _SIDType;

        /// <summary>
        /// Gets the pid.
        /// </summary>
        /// <value>The pid.</value>
        [Description("Processus ID.")]
        public int Pid
        {
            get { return _Pid; }
        }

        /// <summary>
        /// Gets the session id.
        /// </summary>
        /// <value>The session id.</value>
        [Description("ID de la session.")]
        public int SessionId
        {
            get { return _SessionId; }
        }

        /// <summary>
        /// Gets the name of the process.
        /// </summary>
        /// <value>The name of the process.</value>
        [Description("Nom du processus.")]
        public string ProcessName
        {
            get { return _ProcessName; }
        }

        /// <summary>
        /// Gets the account.
        /// </summary>
        /// <value>The account.</value>
        [Description("Compte parent.")]
        public string Account
        {
            get { return _Account; }
        }

        /// <summary>
        /// Gets the domain.
        /// </summary>
        /// <value>The domain.</value>
        [Description("Domaine parent.")]
        public string Domain
        {
            get { return _Domain; }
        }

        /// <summary>
        /// Gets the type of the SID.
        /// </summary>
        /// <value>The type of the SID.</value>
        [Description("Type du SID.")]
        public string SIDType
        {
            get { return _SIDType; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProcessInfo"/> class.
        /// </summary>
        /// <param name="pid">The pid.</param>
        /// <param name="sessionid">The sessionid.</param>
        /// <param name="processname">The processname.</param>
        /// <param name="account">The account.</param>
        /// <param name="domain">The domain.</param>
        /// <param name="sidtype">The sidtype.</param>
        public ProcessInfo(int pid,
                           int sessionid,
                           string processname,
                           string account,
                           string domain,
                           string sidtype)
        {
            // Arguments are stored as given; null strings are not replaced.
            _Pid = pid;
            _SessionId = sessionid;
            _ProcessName = processname;
            _Account = account;
            _Domain = domain;
            _SIDType = sidtype;
        }
    }
}
