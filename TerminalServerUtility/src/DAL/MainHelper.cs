using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using TerminalServerUtility.Misc;
using TerminalServerUtility.Shared;

namespace TerminalServerUtility.DAL
{
    /// <summary>
    /// What the helpers of the Users, Sessions and Processes tabs share: the bound list, its
    /// columns, the sort on a column click and the drawing of the columns' images.
    /// </summary>
    internal abstract class MainHelper
    {
        protected UCListView bindedListView;
        protected ListViewColumnSorter lvwColumnSorter = new ListViewColumnSorter();

        protected void AddHeader(string Text, int ImageIndex, int InternalColumnID)
        {
            AddHeader(Text, ImageIndex, InternalColumnID, HorizontalAlignment.Left, ColumnType.Unknown);
        }

        protected void AddHeader(string Text, int ImageIndex, int InternalColumnID, ColumnType Type)
        {
            AddHeader(Text, ImageIndex, InternalColumnID, HorizontalAlignment.Left, Type);
        }

        protected void AddHeader(string Text, int ImageIndex, int InternalColumnID, HorizontalAlignment Alignment, ColumnType Type)
        {
            UCColumnHeader header = new UCColumnHeader();
            header.Text = Text;
            header.ImageIndex = ImageIndex;
            header.InternalColumnID = InternalColumnID;
            header.TextAlign = Alignment;
            header.ColumnType = Type;
            bindedListView.Columns.Add(header);
        }

        /// <summary>
        /// Owner drawing is needed only while a column shows an image.
        /// </summary>
        protected void ShowImage()
        {
            bool image = false;
            foreach (ColumnHeader header in bindedListView.Columns)
                image |= header.ImageIndex >= 0;
            bindedListView.OwnerDraw = image;
        }

        /// <summary>
        /// Fits every column but the hidden first one to its header and cells, with room for the
        /// image of a column that shows one.
        /// </summary>
        protected void AutoSize()
        {
            for (int i = 1; i < bindedListView.Columns.Count; i++)
            {
                ColumnHeader header = bindedListView.Columns[i];
                header.Width = -2;
                if (header.ImageIndex >= 0 && bindedListView.SmallImageList != null)
                    header.Width += bindedListView.SmallImageList.ImageSize.Width + 4;
            }
        }

        /// <summary>
        /// A cell of a column added with an image index shows that image of the list's image
        /// list before its text; other cells are drawn the standard way.
        /// </summary>
        protected void bindedListView_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
        {
            ImageList images = bindedListView.SmallImageList;
            int imageIndex = e.Header.ImageIndex;
            if (images == null || imageIndex < 0 || imageIndex >= images.Images.Count)
            {
                e.DrawDefault = true;
                return;
            }
            e.DrawDefault = false;
            bool selected = e.Item.Selected;
            e.Graphics.FillRectangle(selected ? SystemBrushes.Highlight : SystemBrushes.Window, e.Bounds);
            e.Graphics.DrawImage(images.Images[imageIndex], e.Bounds.Left + 2, e.Bounds.Top, images.ImageSize.Width, images.ImageSize.Height);
            Rectangle text = new Rectangle(e.Bounds.Left + images.ImageSize.Width + 4, e.Bounds.Top, Math.Max(0, e.Bounds.Width - images.ImageSize.Width - 4), e.Bounds.Height);
            TextRenderer.DrawText(e.Graphics, e.SubItem.Text, bindedListView.Font, text,
                selected ? SystemColors.HighlightText : SystemColors.WindowText, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
        }

        /// <summary>
        /// A click sorts the rows by the column clicked; a second click on it reverses the order.
        /// </summary>
        protected void bindedListView_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            if (e.Column == lvwColumnSorter.SortColumn)
            {
                lvwColumnSorter.Order = lvwColumnSorter.Order == SortOrder.Ascending ? SortOrder.Descending : SortOrder.Ascending;
            }
            else
            {
                lvwColumnSorter.SortColumn = e.Column;
                lvwColumnSorter.Order = SortOrder.Ascending;
            }
            bindedListView.Sort();
        }
    }

    /// <summary>
    /// Compares two rows by the text of one column: as numbers where both are numbers.
    /// </summary>
    internal class ListViewColumnSorter : IComparer
    {
        public int SortColumn = -1;
        public SortOrder Order = SortOrder.None;

        public int Compare(object x, object y)
        {
            if (Order == SortOrder.None || SortColumn < 0) return 0;
            string a = Cell((ListViewItem)x), b = Cell((ListViewItem)y);
            double na, nb;
            int result = double.TryParse(a, out na) && double.TryParse(b, out nb)
                ? na.CompareTo(nb)
                : string.Compare(a, b, StringComparison.CurrentCultureIgnoreCase);
            return Order == SortOrder.Ascending ? result : -result;
        }

        private string Cell(ListViewItem item)
        {
            return SortColumn < item.SubItems.Count ? item.SubItems[SortColumn].Text : string.Empty;
        }
    }
}
