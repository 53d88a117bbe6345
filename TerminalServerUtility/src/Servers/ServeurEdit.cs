/*
 * Dialog for adding or editing a server entry. ShowNew and ShowEdit fill both combo boxes from the
 * credential and display helpers, then show the form modally. ShowEdit also loads the server's row
 * into dr, and a null dr later means the entry is new. OK saves through Persiste, and the name
 * box's validation disables OK while the name matches another row.
 */
#region

using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using TerminalServerUtility.DAL;

#endregion

namespace TerminalServerUtility.Servers
{
    public partial class ServeurEdit : Form
    {
        private readonly CredentialHelper ch = new CredentialHelper();
        private readonly DisplayHelper dh = new DisplayHelper();
        private readonly ServerHelper sh = new ServerHelper();
        /// <summary>
        /// Row being edited; stays null for a new server.
        /// </summary>
        private DataRow dr;

        public ServeurEdit ()
        {
            InitializeComponent();
        }


        public void ShowNew ()
        {
            LoadCredentials();
            LoadDisplays();
            // Index 0 must exist, so at least one credential is required or this throws.
            cboCredential.SelectedIndex = 0;
            Text = txtName.Text + " Properties";
            ShowDialog();
        }

        public void ShowEdit (string ServerName)
        {
            LoadCredentials();
            LoadDisplays();
            // Looked up by the name passed in. The combo selections are then made by matching the
            // stored key text against the loaded names.
            dr = sh.GetRow(ServerName);
            txtName.Text = dr["Name"].ToString();
            txtServerName.Text = dr["ServerName"].ToString();
            cboCredential.SelectedItem = dr["Credential_FK"].ToString();
            cboDisplay.SelectedItem = dr["Display_FK"].ToString();
            Text = txtName.Text + " Properties";
            ShowDialog();
        }

        private void LoadCredentials ()
        {
            foreach (DataRowView drv in ch.GetCredentials())
                cboCredential.Items.Add(drv["Name"].ToString());
        }

        private void LoadDisplays ()
        {
            foreach (DataRowView drv in dh.GetDisplay())
                cboDisplay.Items.Add(drv["Name"].ToString());
        }

        private void butCancel_Click (object sender, EventArgs e)
        {
            Close();
        }

        private void butOK_Click (object sender, EventArgs e)
        {
            Persiste();

            // Cancel's handler closes the dialog after the save.
            butCancel_Click(this, new EventArgs());
        }

        private void Persiste ()
        {
            // A new server is added through ServerHelper; an edited row is changed in place, and
            // AcceptChanges marks it unchanged. Both paths end in sh.Persist. Convert.ToString
            // turns an unselected display (null) into an empty string.
            if (dr == null)
            {
                sh.Add(txtName.Text,
                       txtServerName.Text,
                       cboCredential.SelectedItem.ToString(),
                       Convert.ToString(cboDisplay.SelectedItem));
            }
            else
            {
                dr["Name"] = txtName.Text;
                dr["ServerName"] = txtServerName.Text;
                dr["Credential_FK"] = Convert.ToString(cboCredential.SelectedItem);
                dr["Display_FK"] = Convert.ToString(cboDisplay.SelectedItem);
                dr.AcceptChanges();
            }
            sh.Persist();
        }

        private void txtName_Validating(object sender, CancelEventArgs e)
        {
            // Cleared first, so a name corrected after an earlier duplicate clears the error and
            // enables OK again.
            butOK.Enabled = true;
            errorProvider1.SetError(txtName, string.Empty);
            DataRow drTemp = sh.GetRow(txtName.Text);

            // Verify if it's not current updating row.
            if (drTemp != null && drTemp != dr)
            {
                errorProvider1.SetError(txtName,
                                        "This name already exist. Please use an other one !");
                txtName.Focus();
                butOK.Enabled = false;
            }
        }
    }
}
