using System.Windows.Forms;

namespace TerminalServerUtility.DAL
{
    /// <summary>
    /// A row of the Processes tab: the process and the server it runs on.
    /// </summary>
    internal class ListViewItemProcess : ListViewItem
    {
        public string ServerName { get; set; }

        public int ProcessID { get; set; }
    }
}
