using System;
using System.Drawing;
using System.Windows.Forms;
using TerminalServerUtility.DAL;

namespace TerminalServerUtility.Misc
{
    /// <summary>
    /// Shows the ProcessInfo of a process in a property grid, with the descriptions its
    /// properties carry.
    /// </summary>
    public class frmProcessInfo : Form
    {
        private PropertyGrid pgInfo;

        public frmProcessInfo()
        {
            this.pgInfo = new PropertyGrid();
            this.pgInfo.Dock = DockStyle.Fill;
            this.pgInfo.ToolbarVisible = false;
            this.Controls.Add(this.pgInfo);
            this.ClientSize = new Size(360, 300);
            this.StartPosition = FormStartPosition.CenterParent;
        }

        /// <summary>
        /// name is the image name without its extension; the processes of the server that
        /// hServer stands for are listed under the executable's name, ".exe" included.
        /// </summary>
        public void PrivateShowDialog(string name, IntPtr hServer)
        {
            pgInfo.SelectedObject = WTSProcess.RetrieveProcessInfo(hServer, name + ".exe");
            Text = name;
            ShowDialog();
        }
    }
}
