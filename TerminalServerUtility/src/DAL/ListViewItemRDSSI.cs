using System.Windows.Forms;

namespace TerminalServerUtility.DAL
{
    /// <summary>
    /// A row of the Users or Sessions tab, with the session it was read from.
    /// </summary>
    internal class ListViewItemRDSSI : ListViewItem
    {
        public RemoteDesktopServicesSessionInfo RDSSI { get; set; }
    }
}
