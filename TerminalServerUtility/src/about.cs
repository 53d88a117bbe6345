/*
 * A fixed dialog that shows the program name and Application.ProductVersion on two lines, with an
 * OK button that closes it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TerminalServerUtility
{
    /// <summary>
    /// The about dialog: the program's name and version.
    /// </summary>
    public class about : Form
    {
        private Label lblProduct;
        private Button butOK;

        public about()
        {
            this.lblProduct = new Label();
            this.butOK = new Button();
            this.lblProduct.Location = new Point(12, 12);
            this.lblProduct.Size = new Size(276, 40);
            this.lblProduct.AutoSize = true;
            // ProductVersion comes from the assembly's version attributes. The about test checks
            // only the name.
            this.lblProduct.Text = "Terminal Server Utility" + Environment.NewLine + "Version " + Application.ProductVersion;
            // There is no Click handler: a button with a DialogResult closes the form when it is
            // shown modally.
            this.butOK.DialogResult = DialogResult.OK;
            this.butOK.Location = new Point(213, 60);
            this.butOK.Text = "OK";
            this.Controls.Add(this.lblProduct);
            this.Controls.Add(this.butOK);
            this.AcceptButton = this.butOK;
            // AutoSize lets the form grow beyond 300 by 95 if the label needs more room.
            this.AutoSize = true;
            this.ClientSize = new Size(300, 95);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "About";
        }
    }
}
