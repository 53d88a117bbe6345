using System.IO;
using System.Linq;
using TerminalServerUtility.Shared;

namespace TerminalServerUtility.Misc
{
    public static class ExcelHelper
    {
        /// <summary>
        /// Writes the list as tab-separated text, which a spreadsheet opens: the column headers,
        /// then one line per row. The hidden data column (internal id -1) is left out.
        /// </summary>
        public static void ExportToExcel(string fileName, UCListView list)
        {
            var columns = list.Columns.Cast<UCColumnHeader>().Where(c => c.InternalColumnID >= 0).ToList();
            using (StreamWriter writer = new StreamWriter(fileName))
            {
                writer.WriteLine(string.Join("\t", columns.Select(c => c.Text)));
                foreach (System.Windows.Forms.ListViewItem item in list.Items)
                    writer.WriteLine(string.Join("\t", columns.Select(c => c.Index < item.SubItems.Count ? item.SubItems[c.Index].Text : string.Empty)));
            }
        }
    }
}
