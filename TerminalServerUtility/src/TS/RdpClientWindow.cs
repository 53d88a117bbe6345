using System;
using System.Data;
using System.Windows.Forms;
using AxMSTSCLib;
using TerminalServerUtility.DAL;

namespace TerminalServerUtility.TS
{
    /// <summary>
    /// A window that hosts the Remote Desktop client control and connects it to a stored server
    /// with the server's credential and display.
    /// </summary>
    public class RdpClientWindow : Form
    {
        private readonly string serverName;
        private AxMsRdpClient2 rdpClient;

        /// <param name="ServerName">The name of the server as the explorer tree shows it.</param>
        public RdpClientWindow(string ServerName)
        {
            serverName = ServerName;
            rdpClient = new AxMsRdpClient2();
            ((System.ComponentModel.ISupportInitialize)rdpClient).BeginInit();
            rdpClient.Dock = DockStyle.Fill;
            Controls.Add(rdpClient);
            ((System.ComponentModel.ISupportInitialize)rdpClient).EndInit();
        }

        /// <summary>
        /// Connects to the server with the user, domain and decrypted password of its credential,
        /// at the size and in the screen mode of its display.
        /// </summary>
        public void Connect()
        {
            DataRow server = new ServerHelper().GetRow(serverName);
            CredentialHelper credentialHelper = new CredentialHelper();
            DataRow credential = credentialHelper.GetRow(server["Credential_FK"].ToString());
            DataRow display = new DisplayHelper().GetRow(server["Display_FK"].ToString());

            rdpClient.Server = server["ServerName"].ToString();
            rdpClient.UserName = credential["UserName"].ToString();
            rdpClient.Domain = credential["Domain"].ToString();
            rdpClient.AdvancedSettings2.ClearTextPassword = credentialHelper.Decrypt(credential["Password"].ToString(), true);
            rdpClient.DesktopWidth = Convert.ToInt32(display["Width"]);
            rdpClient.DesktopHeight = Convert.ToInt32(display["Height"]);
            rdpClient.FullScreen = Convert.ToBoolean(display["FullScreen"]);
            rdpClient.Connect();
        }
    }
}
