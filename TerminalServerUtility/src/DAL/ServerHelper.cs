using System;
using System.Data;
using System.IO;

namespace TerminalServerUtility.DAL
{
    public class ServerHelper
    {
        #region Var
        private const string XML_file = "Server.tsa";
        private static DataTable dt;
        #endregion

        #region Constructor
        public ServerHelper()
        {
            this.Init();
        }
        #endregion

        #region Init
        public void Init()
        {
            dt = new DataTable("Server");

            // Name shown in the explorer tree
            DataColumn Name = new DataColumn("Name", typeof(String));
            // Server name the terminal server is reached by
            DataColumn ServerName = new DataColumn("ServerName", typeof(String));
            // Name of the credential used to connect
            DataColumn Credential_FK = new DataColumn("Credential_FK", typeof(String));
            // Name of the display used by the RDP window
            DataColumn Display_FK = new DataColumn("Display_FK", typeof(String));

            dt.Columns.AddRange(new DataColumn[] { Name, ServerName, Credential_FK, Display_FK });

            if (File.Exists(XML_file)) dt.ReadXml(XML_file);
        }

        public void Add(string Name, string ServerName, string Credential, string Display)
        {
            dt.Rows.Add(new object[] { Name, ServerName, Credential, Display });
        }

        public void Persist()
        {
            dt.WriteXml(XML_file);
        }

        /// <summary>
        /// Get Servers
        /// </summary>
        /// <returns>DataView</returns>
        public DataView GetServers()
        {
            return dt.DefaultView;
        }
        #endregion

        #region Select
        public DataRow GetRow(string Name)
        {
            return GetSingleRow(dt, "Name", Name);
        }

        public DataRow GetRowByServerName(string ServerName)
        {
            return GetSingleRow(dt, "ServerName", ServerName);
        }

        /// <summary>
        /// The row whose column holds the value, compared as a value rather than joined into a
        /// filter; null when no row or more than one row holds it.
        /// </summary>
        internal static DataRow GetSingleRow(DataTable table, string Column, string Value)
        {
            DataRow found = null;
            foreach (DataRow row in table.Rows)
            {
                if (row.RowState == DataRowState.Deleted || row[Column].ToString() != Value) continue;
                if (found != null) return null;
                found = row;
            }
            return found;
        }
        #endregion
    }
}
