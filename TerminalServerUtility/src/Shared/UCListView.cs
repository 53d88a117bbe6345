using System.Windows.Forms;
using TerminalServerUtility.Misc;

namespace TerminalServerUtility.Shared
{
    /// <summary>
    /// The list of every tab. While it is owner drawn (a helper's column shows an image),
    /// headers and cells are drawn the standard way unless a DrawSubItem handler draws them.
    /// </summary>
    public class UCListView : ListView
    {
        protected override void OnDrawColumnHeader(DrawListViewColumnHeaderEventArgs e)
        {
            e.DrawDefault = true;
            base.OnDrawColumnHeader(e);
        }

        /// <summary>
        /// In the details view the cells are drawn one by one in OnDrawSubItem.
        /// </summary>
        protected override void OnDrawItem(DrawListViewItemEventArgs e)
        {
            e.DrawDefault = View != View.Details;
            base.OnDrawItem(e);
        }

        protected override void OnDrawSubItem(DrawListViewSubItemEventArgs e)
        {
            e.DrawDefault = true;
            base.OnDrawSubItem(e);
        }
    }

    /// <summary>
    /// A column that knows which value of the row it shows, whatever its position.
    /// </summary>
    public class UCColumnHeader : ColumnHeader
    {
        public int InternalColumnID { get; set; }

        public ColumnType ColumnType { get; set; }
    }
}
