/*
 * A dialog that adds a credential or edits one held by CredentialHelper. ShowNew opens it empty,
 * and ShowEdit fills the boxes from the named row (decrypting the password) and keeps that row in
 * dr. OK then either adds a new row or writes the boxes back into the kept row, encrypting the
 * password again, then persists and closes. Validating the name box stops OK while the name
 * belongs to another row.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using TerminalServerUtility.DAL;

namespace TerminalServerUtility.Credentials
{
    /// <summary>
    /// Creates or edits a credential. OK saves through CredentialHelper, which keeps the password
    /// encrypted, and closes; Cancel closes.
    /// </summary>
    public class CredentialEdit : Form
    {
        /// <summary>
        /// Both the edited row and the name check come from this helper, and its Persist writes the
        /// table they belong to.
        /// </summary>
        private readonly CredentialHelper ch = new CredentialHelper();
        /// <summary>
        /// Null for a new credential; ShowEdit sets it to the row being edited.
        /// </summary>
        private DataRow dr;

        private IContainer components;
        private TextBox txtName;
        private TextBox txtDescription;
        private TextBox txtUserName;
        private TextBox txtPassword;
        private TextBox txtDomain;
        private Button butOK;
        private Button butCancel;
        private ErrorProvider errorProvider1;

        public CredentialEdit()
        {
            InitializeComponent();
        }

        public void ShowNew()
        {
            Text = "New credential";
            ShowDialog();
        }

        public void ShowEdit(string Name)
        {
            // The row is kept so that OK updates it in place, and so the name check can tell this
            // row from another row with the same name.
            dr = ch.GetRow(Name);
            txtName.Text = dr["Name"].ToString();
            txtDescription.Text = dr["Description"].ToString();
            txtUserName.Text = dr["UserName"].ToString();
            // The stored password is encrypted. The box shows it decrypted, and OK encrypts it
            // again with the same flag.
            txtPassword.Text = ch.Decrypt(dr["Password"].ToString(), true);
            txtDomain.Text = dr["Domain"].ToString();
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
                ch.Add(txtName.Text, txtDescription.Text, txtUserName.Text, txtPassword.Text, txtDomain.Text);
            }
            else
            {
                dr["Name"] = txtName.Text;
                dr["Description"] = txtDescription.Text;
                dr["UserName"] = txtUserName.Text;
                dr["Password"] = ch.Encrypt(txtPassword.Text, true);
                dr["Domain"] = txtDomain.Text;
                // Commits the edits as the row's current values before the table is written.
                dr.AcceptChanges();
            }
            ch.Persist();
            // Reuses the Cancel handler only to close the form.
            butCancel_Click(this, new EventArgs());
        }

        /// <summary>
        /// A name that another credential already has is flagged and disables OK.
        /// </summary>
        private void txtName_Validating(object sender, CancelEventArgs e)
        {
            // OK is re-enabled and the error cleared first, so a name corrected after a clash
            // unblocks the dialog.
            butOK.Enabled = true;
            errorProvider1.SetError(txtName, string.Empty);
            DataRow drTemp = ch.GetRow(txtName.Text);
            // The comparison is by row reference. When editing "ops" and keeping that name, GetRow
            // returns dr itself, so there is no error.
            if (drTemp != null && drTemp != dr)
            {
                errorProvider1.SetError(txtName, "This name already exist. Please use an other one !");
                txtName.Focus();
                butOK.Enabled = false;
            }
        }

        /// <summary>
        /// Labels and boxes sit in rows 26 pixels apart, each box 3 pixels above its label. For
        /// example, User name (row 2) has its label at y 64 and its box at y 61. Cancel does not
        /// cause validation, so a clashing name cannot stop the dialog from closing.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.txtName = new TextBox();
            this.txtDescription = new TextBox();
            this.txtUserName = new TextBox();
            this.txtPassword = new TextBox();
            this.txtDomain = new TextBox();
            this.butOK = new Button();
            this.butCancel = new Button();
            this.errorProvider1 = new ErrorProvider(this.components);
            TextBox[] boxes = { txtName, txtDescription, txtUserName, txtPassword, txtDomain };
            string[] labels = { "Name", "Description", "User name", "Password", "Domain" };
            for (int i = 0; i < boxes.Length; i++)
            {
                this.Controls.Add(new Label { Text = labels[i], Location = new Point(12, 12 + i * 26), Size = new Size(90, 13), AutoSize = true });
                boxes[i].Location = new Point(114, 9 + i * 26);
                boxes[i].Size = new Size(339, 20);
                this.Controls.Add(boxes[i]);
            }
            this.txtPassword.PasswordChar = '*';
            this.txtName.Validating += new CancelEventHandler(this.txtName_Validating);
            this.butOK.Location = new Point(297, 141);
            this.butOK.Text = "OK";
            this.butOK.Click += new EventHandler(this.butOK_Click);
            this.butCancel.Location = new Point(378, 141);
            this.butCancel.Text = "Cancel";
            this.butCancel.CausesValidation = false;
            this.butCancel.Click += new EventHandler(this.butCancel_Click);
            this.Controls.Add(this.butOK);
            this.Controls.Add(this.butCancel);
            this.AcceptButton = this.butOK;
            this.CancelButton = this.butCancel;
            this.ClientSize = new Size(469, 175);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
        }
    }
}
