/*
 * Keeps display settings (name, pixel width and height, full screen flag) in a DataTable that is
 * read from and written to Display.tsa, a relative path and so resolved against the current
 * directory. The table is static and shared by every instance, but each constructor rebuilds it
 * and rereads the file, so a new instance sees only what was last persisted.
 */
using System;
using System.Data;
using System.IO;

namespace TerminalServerUtility.DAL
{
    public class DisplayHelper
    {
        #region Var
        private const string XML_file = "Display.tsa";
        private static DataTable dt;
        #endregion

        #region Constructor
        public DisplayHelper()
        {
            this.Init();
        }
        #endregion

        #region Init
        public void Init()
        {
            dt = new DataTable("Display");

            // Name
            DataColumn Name = new DataColumn("Name", typeof(String));
            // Width of the remote desktop, in pixels
            DataColumn Width = new DataColumn("Width", typeof(Int32));
            // Height of the remote desktop, in pixels
            DataColumn Height = new DataColumn("Height", typeof(Int32));
            // FullScreen
            DataColumn FullScreen = new DataColumn("FullScreen", typeof(Boolean));

            dt.Columns.AddRange(new DataColumn[] { Name, Width, Height, FullScreen });

            // Without the file the table stays empty. ReadXml fills the columns defined above.
            if (File.Exists(XML_file)) dt.ReadXml(XML_file);
        }

        public void Add(string Name, int Width, int Height, bool FullScreen)
        {
            // Values go in column order: Name, Width, Height, FullScreen.
            dt.Rows.Add(new object[] { Name, Width, Height, FullScreen });
        }

        public void Persist()
        {
            dt.WriteXml(XML_file);
        }

        /// <summary>
        /// Get Displays
        /// </summary>
        /// <returns>DataView</returns>
        public DataView GetDisplay()
        {
            // The default view is live over the shared table, so rows added later appear in it.
            return dt.DefaultView;
        }
        #endregion

        #region Select
        public DataRow GetRow(string Name)
        {
            // Looks the name up in the Name column through ServerHelper.GetSingleRow. The edit
            // dialog treats a null result as "no such display".
            return ServerHelper.GetSingleRow(dt, "Name", Name);
        }
        #endregion
    }
}
