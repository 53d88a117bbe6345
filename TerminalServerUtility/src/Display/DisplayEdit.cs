/*
 * A dialog that adds a display or edits one held by DisplayHelper: a name, a width and height in
 * pixels, and a full screen flag. ShowNew opens it with 1024 by 768, and ShowEdit loads the named
 * row into the controls and keeps that row. OK either adds a row or writes the controls back into
 * the kept row, then persists the table and closes. Validating the name blocks OK while another
 * display has that name.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using TerminalServerUtility.DAL;

namespace TerminalServerUtility.Display
{
    /// <summary>
    /// Creates or edits a display: the size and the full screen mode of the RDP window. OK saves
    /// through DisplayHelper and closes; Cancel closes.
    /// </summary>
    public class DisplayEdit : Form
    {
        /// <summary>
        /// The helper's constructor rereads Display.tsa, so the dialog starts from what was last
        /// saved.
        /// </summary>
        private readonly DisplayHelper dh = new DisplayHelper();
        /// <summary>
        /// Null for a new display; ShowEdit sets it to the row being edited.
        /// </summary>
        private DataRow dr;

        private IContainer components;
        private TextBox txtName;
        private NumericUpDown numWidth;
        private NumericUpDown numHeight;
        private CheckBox chkFullScreen;
        private Button butOK;
        private Button butCancel;
        private ErrorProvider errorProvider1;

        public DisplayEdit()
        {
            InitializeComponent();
        }

        public void ShowNew()
        {
            Text = "New display";
            ShowDialog();
        }

        public void ShowEdit(string Name)
        {
            dr = dh.GetRow(Name);
            txtName.Text = dr["Name"].ToString();
            // Setting Value throws ArgumentOutOfRangeException if the stored number lies outside 0
            // to 4096, the range set in InitializeComponent.
            numWidth.Value = Convert.ToInt32(dr["Width"]);
            numHeight.Value = Convert.ToInt32(dr["Height"]);
            chkFullScreen.Checked = Convert.ToBoolean(dr["FullScreen"]);
            Text = txtName.Text + " Properties";
            ShowDialog();
        }

        private void butCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void butOK_Click(object sender, EventArgs e)
        {
            if (dr == null)
            {
                // The decimal Value is cast to int to match the Int32 columns.
                dh.Add(txtName.Text, (int)numWidth.Value, (int)numHeight.Value, chkFullScreen.Checked);
            }
            else
            {
                dr["Name"] = txtName.Text;
                dr["Width"] = (int)numWidth.Value;
                dr["Height"] = (int)numHeight.Value;
                dr["FullScreen"] = chkFullScreen.Checked;
                // Commits the edits as the row's current values before Persist writes the table.
                dr.AcceptChanges();
            }
            dh.Persist();
            butCancel_Click(this, new EventArgs());
        }

        /// <summary>
        /// A name that another display already has is flagged and disables OK.
        /// </summary>
        private void txtName_Validating(object sender, CancelEventArgs e)
        {
            // OK is re-enabled and the error cleared first, so a corrected name unblocks the
            // dialog.
            butOK.Enabled = true;
            errorProvider1.SetError(txtName, string.Empty);
            DataRow drTemp = dh.GetRow(txtName.Text);
            // Compared by reference, so an edited display that keeps its own name finds dr itself
            // and raises no error.
            if (drTemp != null && drTemp != dr)
            {
                errorProvider1.SetError(txtName, "This name already exist. Please use an other one !");
                txtName.Focus();
                butOK.Enabled = false;
            }
        }

        /// <summary>
        /// Each Maximum is set before its Value: with the default Maximum of 100, setting 1024 or
        /// 768 first would throw. Cancel does not cause validation, so a clashing name cannot stop
        /// the dialog from closing.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.txtName = new TextBox();
            this.numWidth = new NumericUpDown();
            this.numHeight = new NumericUpDown();
            this.chkFullScreen = new CheckBox();
            this.butOK = new Button();
            this.butCancel = new Button();
            this.errorProvider1 = new ErrorProvider(this.components);
            Control[] inputs = { txtName, numWidth, numHeight };
            string[] labels = { "Name", "Width", "Height" };
            for (int i = 0; i < inputs.Length; i++)
            {
                this.Controls.Add(new Label { Text = labels[i], Location = new Point(12, 12 + i * 26), Size = new Size(90, 13), AutoSize = true });
                inputs[i].Location = new Point(114, 9 + i * 26);
                inputs[i].Size = new Size(200, 20);
                this.Controls.Add(inputs[i]);
            }
            this.numWidth.Maximum = 4096;
            this.numWidth.Value = 1024;
            this.numHeight.Maximum = 4096;
            this.numHeight.Value = 768;
            this.txtName.Validating += new CancelEventHandler(this.txtName_Validating);
            this.chkFullScreen.Text = "Full screen";
            this.chkFullScreen.Location = new Point(114, 87);
            this.Controls.Add(this.chkFullScreen);
            this.butOK.Location = new Point(158, 117);
            this.butOK.Text = "OK";
            this.butOK.Click += new EventHandler(this.butOK_Click);
            this.butCancel.Location = new Point(239, 117);
            this.butCancel.Text = "Cancel";
            this.butCancel.CausesValidation = false;
            this.butCancel.Click += new EventHandler(this.butCancel_Click);
            this.Controls.Add(this.butOK);
            this.Controls.Add(this.butCancel);
            this.AcceptButton = this.butOK;
            this.CancelButton = this.butCancel;
            this.ClientSize = new Size(330, 152);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
        }
    }
}
