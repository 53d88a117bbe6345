/*
 * A dialog that sends a title and a message to every session in the table passed to Init. Send
 * reads each entry's value as a (server handle, session id) pair, calls TSHelper.SendMessage with
 * an OK button and an information icon, then closes the dialog.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TerminalServerUtility.DAL;
using TerminalServerUtility.TS.Enum;

namespace TerminalServerUtility
{
    /// <summary>
    /// Asks for a title and a message and sends them to each session given to Init.
    /// </summary>
    public class SendMessage : Form
    {
        /// <summary>
        /// Values are the (server handle, session id) pairs of the selected rows.
        /// </summary>
        private Hashtable sessions = new Hashtable();

        private TextBox txtTitle;
        private TextBox txtMessage;
        private Button butOK;
        private Button butCancel;

        public SendMessage()
        {
            InitializeComponent();
        }

        public void Init(Hashtable Sessions)
        {
            // Replaces the initial empty table. If Init is never called, Send sends nothing.
            sessions = Sessions;
        }

        private void butOK_Click(object sender, EventArgs e)
        {
            TSHelper tsh = new TSHelper();
            foreach (DictionaryEntry entry in sessions)
            {
                // Keys are not used. A value of another type throws InvalidCastException and stops
                // the loop, leaving the remaining sessions unsent.
                KeyValuePair<IntPtr, int> kvp = (KeyValuePair<IntPtr, int>)entry.Value;
                tsh.SendMessage(kvp.Key, kvp.Value, txtTitle.Text, txtMessage.Text, MessageStyle.MB_OK | MessageStyle.MB_ICONINFORMATION);
            }
            Close();
        }

        private void butCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            this.txtTitle = new TextBox();
            this.txtMessage = new TextBox();
            this.butOK = new Button();
            this.butCancel = new Button();
            this.Controls.Add(new Label { Text = "Title", Location = new Point(12, 12), Size = new Size(60, 13), AutoSize = true });
            this.txtTitle.Location = new Point(78, 9);
            this.txtTitle.Size = new Size(375, 20);
            this.Controls.Add(new Label { Text = "Message", Location = new Point(12, 38), Size = new Size(60, 13), AutoSize = true });
            this.txtMessage.Location = new Point(78, 35);
            this.txtMessage.Multiline = true;
            this.txtMessage.Size = new Size(375, 120);
            this.butOK.Location = new Point(297, 165);
            this.butOK.Text = "Send";
            this.butOK.Click += new EventHandler(this.butOK_Click);
            this.butCancel.Location = new Point(378, 165);
            this.butCancel.Text = "Cancel";
            this.butCancel.Click += new EventHandler(this.butCancel_Click);
            this.Controls.AddRange(new Control[] { txtTitle, txtMessage, butOK, butCancel });
            this.CancelButton = this.butCancel;
            this.ClientSize = new Size(469, 200);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Send message";
        }
    }
}
