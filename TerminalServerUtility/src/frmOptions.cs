/*
 * Lets the user choose which optional columns the user, session and process lists show, keeping
 * each choice in ConfigurationHelper. The constructor builds three flat tree views of checkable
 * nodes, each ticked from the current setting and tagged with an int key. When OK is pressed, each
 * tree is walked and its key is matched in that tree's own switch, which writes the node's tick
 * back to the matching setting. The only state the two sides share is the key in each node's Tag,
 * so every tag must have a matching case. Cancel writes nothing; OK writes and then closes through
 * the Cancel handler.
 */
using System;
using System.Windows.Forms;
using TerminalServerUtility.Misc;
using TerminalServerUtility.Properties;

namespace TerminalServerUtility
{
    public partial class frmOptions : Form
    {
        /// <summary>
        /// Dialog that shows every optional column of the user, session and process lists as a
        /// checkbox. The ticks are written back through ConfigurationHelper only when OK is
        /// pressed.
        /// </summary>
        public frmOptions()
        {
            // Must run first: the three tree views are created here, and the Load methods add
            // nodes to them.
            InitializeComponent();
            // LoadUser, LoadSession and LoadProcess each fill only their own tree view and only
            // read ConfigurationHelper values, so between them they set every box before the
            // constructor returns.
            LoadUser();
            LoadSession();
            LoadProcess();
        }

        /// <summary>
        /// Each node's Tag is the key butOK_Click switches on to find which setting to write back.
        /// Tags must stay boxed ints, because the save code unboxes them with (int); a node with no
        /// tag, or a tag of another type, makes OK throw. A tag with no matching case is skipped,
        /// so its box is shown but never saved. Node order only sets the display order.
        /// </summary>
        private void LoadUser()
        {
            // Checked is read from the current setting, so each box opens as it was last saved.
            TreeNode temp = new TreeNode(Resources.UserServer);
            // Only Checked and Tag matter to butOK_Click; the resource text is only a label, so
            // changing a label string changes no saved setting.
            temp.Checked = ConfigurationHelper.ShowUserServerColumn;
            // For example, unticking this node and pressing OK reaches case 1 of the first switch
            // and sets ShowUserServerColumn to false.
            temp.Tag = 1;
            tvwUser.Nodes.Add(temp);

            // Reassigning temp leaves the node already added untouched, because the collection
            // keeps its own reference; that is why one variable can build every node.
            temp = new TreeNode(Resources.UserSession);
            temp.Checked = ConfigurationHelper.ShowUserSessionColumn;
            temp.Tag = 2;
            tvwUser.Nodes.Add(temp);

            temp = new TreeNode(Resources.UserUser);
            temp.Checked = ConfigurationHelper.ShowUserUserColumn;
            temp.Tag = 3;
            tvwUser.Nodes.Add(temp);

            temp = new TreeNode(Resources.UserSessionId);
            temp.Checked = ConfigurationHelper.ShowUserSessionIDColumn;
            temp.Tag = 4;
            tvwUser.Nodes.Add(temp);

            temp = new TreeNode(Resources.UserState);
            temp.Checked = ConfigurationHelper.ShowUserStateColumn;
            temp.Tag = 5;
            tvwUser.Nodes.Add(temp);

            temp = new TreeNode(Resources.UserIdleTime);
            temp.Checked = ConfigurationHelper.ShowUserIdleTimeColumn;
            temp.Tag = 6;
            tvwUser.Nodes.Add(temp);

            // The last user key is 7, so a new user column needs tag 8 here and a case 8 in the
            // first switch of butOK_Click, or its tick is shown but never saved.
            temp = new TreeNode(Resources.UserLogonTime);
            temp.Checked = ConfigurationHelper.ShowUserLogonTimeColumn;
            temp.Tag = 7;
            tvwUser.Nodes.Add(temp);
        }

        /// <summary>
        /// Same Tag contract as LoadUser, with keys 1 to 15 matching the session switch in
        /// butOK_Click.
        /// </summary>
        private void LoadSession()
        {
            // Keys restart at 1 in this tree, and a column with the same meaning can carry a
            // different key in each tree: session ID is key 3 here but key 4 in the user tree.
            TreeNode temp = new TreeNode(Resources.SessionServeur);
            temp.Checked = ConfigurationHelper.ShowSessionServeurColumn;
            temp.Tag = 1;
            tvwSession.Nodes.Add(temp);

            temp = new TreeNode(Resources.SessionUser);
            temp.Checked = ConfigurationHelper.ShowSessionUserColumn;
            temp.Tag = 2;
            tvwSession.Nodes.Add(temp);

            temp = new TreeNode(Resources.SessionID);
            temp.Checked = ConfigurationHelper.ShowSessionIDColumn;
            temp.Tag = 3;
            tvwSession.Nodes.Add(temp);

            temp = new TreeNode(Resources.SessionState);
            temp.Checked = ConfigurationHelper.ShowSessionStateColumn;
            temp.Tag = 4;
            tvwSession.Nodes.Add(temp);

            temp = new TreeNode(Resources.SessionClientName);
            temp.Checked = ConfigurationHelper.ShowSessionClientNameColumn;
            temp.Tag = 5;
            tvwSession.Nodes.Add(temp);

            temp = new TreeNode(Resources.SessionIdleTime);
            temp.Checked = ConfigurationHelper.ShowSessionIdleTimeColumn;
            temp.Tag = 6;
            tvwSession.Nodes.Add(temp);

            temp = new TreeNode(Resources.SessionLogonTime);
            temp.Checked = ConfigurationHelper.ShowSessionLogonTimeColumn;
            temp.Tag = 7;
            tvwSession.Nodes.Add(temp);

            temp = new TreeNode(Resources.SessionRemoteAddress);
            temp.Checked = ConfigurationHelper.ShowSessionRemoteAddressColumn;
            temp.Tag = 8;
            tvwSession.Nodes.Add(temp);

            temp = new TreeNode(Resources.SessionIncomingBytes);
            temp.Checked = ConfigurationHelper.ShowSessionIncomingBytesColumn;
            temp.Tag = 9;
            tvwSession.Nodes.Add(temp);

            temp = new TreeNode(Resources.SessionOutgoingBytes);
            temp.Checked = ConfigurationHelper.ShowSessionOutgoingBytesColumn;
            temp.Tag = 10;
            tvwSession.Nodes.Add(temp);

            // Each label and setting pair must share one key with its case; swapping two tags here
            // would save each tick into the other column's setting.
            temp = new TreeNode(Resources.SessionCompressionRation);
            temp.Checked = ConfigurationHelper.ShowSessionCompressionRationColumn;
            temp.Tag = 11;
            tvwSession.Nodes.Add(temp);

            temp = new TreeNode(Resources.SessionHorizontalResolution);
            temp.Checked = ConfigurationHelper.ShowSessionHorizontalResolutionColumn;
            temp.Tag = 12;
            tvwSession.Nodes.Add(temp);

            temp = new TreeNode(Resources.SessionVerticalResolution);
            temp.Checked = ConfigurationHelper.ShowSessionVerticalResolutionColumn;
            temp.Tag = 13;
            tvwSession.Nodes.Add(temp);

            temp = new TreeNode(Resources.SessionBitsPerPixel);
            temp.Checked = ConfigurationHelper.ShowSessionBitsPerPixelColumn;
            temp.Tag = 14;
            tvwSession.Nodes.Add(temp);

            temp = new TreeNode(Resources.SessionClientBuildNumber);
            temp.Checked = ConfigurationHelper.ShowSessionClientBuildNumberColumn;
            temp.Tag = 15;
            tvwSession.Nodes.Add(temp);
        }

        /// <summary>
        /// Same Tag contract as LoadUser, with keys 1 to 12 matching the process switch in
        /// butOK_Click.
        /// </summary>
        private void LoadProcess()
        {
            // Process keys also restart at 1 and are read only by the third switch in butOK_Click.
            TreeNode temp = new TreeNode(Resources.ProcessServeur);
            temp.Checked = ConfigurationHelper.ShowProcessServeurColumn;
            temp.Tag = 1;
            tvwProcess.Nodes.Add(temp);

            temp = new TreeNode(Resources.ProcessUser);
            temp.Checked = ConfigurationHelper.ShowProcessUserColumn;
            temp.Tag = 2;
            tvwProcess.Nodes.Add(temp);

            temp = new TreeNode(Resources.ProcessSessionID);
            temp.Checked = ConfigurationHelper.ShowProcessSessionIDColumn;
            temp.Tag = 3;
            tvwProcess.Nodes.Add(temp);

            temp = new TreeNode(Resources.ProcessProcessID);
            temp.Checked = ConfigurationHelper.ShowProcessProcessIDColumn;
            temp.Tag = 4;
            tvwProcess.Nodes.Add(temp);

            temp = new TreeNode(Resources.ProcessImage);
            temp.Checked = ConfigurationHelper.ShowProcessImageColumn;
            temp.Tag = 5;
            tvwProcess.Nodes.Add(temp);

            temp = new TreeNode(Resources.ProcessWorkingSetSize);
            temp.Checked = ConfigurationHelper.ShowProcessWorkingSetSizeColumn;
            temp.Tag = 6;
            tvwProcess.Nodes.Add(temp);

            temp = new TreeNode(Resources.ProcessPeakWorkingSetSize);
            temp.Checked = ConfigurationHelper.ShowProcessPeakWorkingSetSizeColumn;
            temp.Tag = 7;
            tvwProcess.Nodes.Add(temp);

            temp = new TreeNode(Resources.ProcessPageFileUsage);
            temp.Checked = ConfigurationHelper.ShowProcessPageFileUsageColumn;
            temp.Tag = 8;
            tvwProcess.Nodes.Add(temp);

            temp = new TreeNode(Resources.ProcessPeakPageFileSystem);
            temp.Checked = ConfigurationHelper.ShowProcessPeakPageFileSystemColumn;
            temp.Tag = 9;
            tvwProcess.Nodes.Add(temp);

            temp = new TreeNode(Resources.ProcessVirtualSize);
            temp.Checked = ConfigurationHelper.ShowProcessVirtualSizeColumn;
            temp.Tag = 10;
            tvwProcess.Nodes.Add(temp);

            temp = new TreeNode(Resources.ProcessThread);
            temp.Checked = ConfigurationHelper.ShowProcessThreadColumn;
            temp.Tag = 11;
            tvwProcess.Nodes.Add(temp);

            // Key 12 is the last process key and matches the highest case of the process switch.
            temp = new TreeNode(Resources.ProcessObjetsUser);
            temp.Checked = ConfigurationHelper.ShowProcessObjetsUserColumn;
            temp.Tag = 12;
            tvwProcess.Nodes.Add(temp);
        }

        /// <summary>
        /// Closes the form without writing anything, so any ticks changed since opening are
        /// dropped. Open a new frmOptions each time.
        /// </summary>
        private void butCancel_Click(object sender, EventArgs e)
        {
            // butOK_Click also ends by calling this handler after saving, so any code added here
            // runs on both the OK and the Cancel path.
            Close();
        }

        /// <summary>
        /// Writes every node's state, changed or not, so the settings end up equal to what the
        /// boxes show.
        /// </summary>
        private void butOK_Click(object sender, EventArgs e)
        {
            // Tags are unique only within one tree view. Each tree is matched against its own
            // switch, so key 1 means a different setting in each loop.
            foreach (TreeNode t in tvwUser.Nodes)
            {
                // These cases must match the tags set in LoadUser.
                switch ((int) t.Tag)
                {
                    case 1:
                        ConfigurationHelper.ShowUserServerColumn = t.Checked;
                        break;
                    case 2:
                        ConfigurationHelper.ShowUserSessionColumn = t.Checked;
                        break;
                    case 3:
                        ConfigurationHelper.ShowUserUserColumn = t.Checked;
                        break;
                    case 4:
                        ConfigurationHelper.ShowUserSessionIDColumn = t.Checked;
                        break;
                    case 5:
                        ConfigurationHelper.ShowUserStateColumn = t.Checked;
                        break;
                    // For example, the user node tagged 6 in LoadUser lands here and saves its
                    // tick to ShowUserIdleTimeColumn.
                    case 6:
                        ConfigurationHelper.ShowUserIdleTimeColumn = t.Checked;
                        break;
                    case 7:
                        ConfigurationHelper.ShowUserLogonTimeColumn = t.Checked;
                        break;
                }
            }
            // foreach over Nodes visits only top-level nodes. The Load methods add nothing else,
            // so every box is reached, but a child node added later would be shown and never
            // saved.
            foreach (TreeNode t in tvwSession.Nodes)
            {
                // These cases must match the tags set in LoadSession.
                switch ((int)t.Tag)
                {
                    // Case 1 here saves the session server column rather than the user one,
                    // because this switch only sees tvwSession nodes.
                    case 1:
                        ConfigurationHelper.ShowSessionServeurColumn = t.Checked;
                        break;
                    case 2:
                        ConfigurationHelper.ShowSessionUserColumn = t.Checked;
                        break;
                    case 3:
                        ConfigurationHelper.ShowSessionIDColumn = t.Checked;
                        break;
                    case 4:
                        ConfigurationHelper.ShowSessionStateColumn = t.Checked;
                        break;
                    case 5:
                        ConfigurationHelper.ShowSessionClientNameColumn = t.Checked;
                        break;
                    case 6:
                        ConfigurationHelper.ShowSessionIdleTimeColumn = t.Checked;
                        break;
                    case 7:
                        ConfigurationHelper.ShowSessionLogonTimeColumn = t.Checked;
                        break;
                    case 8:
                        ConfigurationHelper.ShowSessionRemoteAddressColumn = t.Checked;
                        break;
                    case 9:
                        ConfigurationHelper.ShowSessionIncomingBytesColumn = t.Checked;
                        break;
                    case 10:
                        ConfigurationHelper.ShowSessionOutgoingBytesColumn = t.Checked;
                        break;
                    case 11:
                        ConfigurationHelper.ShowSessionCompressionRationColumn = t.Checked;
                        break;
                    case 12:
                        ConfigurationHelper.ShowSessionHorizontalResolutionColumn = t.Checked;
                        break;
                    case 13:
                        ConfigurationHelper.ShowSessionVerticalResolutionColumn = t.Checked;
                        break;
                    case 14:
                        ConfigurationHelper.ShowSessionBitsPerPixelColumn = t.Checked;
                        break;
                    // Key 15 is the last one LoadSession sets; a higher tag matches no case and
                    // writes nothing.
                    case 15:
                        ConfigurationHelper.ShowSessionClientBuildNumberColumn = t.Checked;
                        break;
                }
            }
            // No loop reads what another loop wrote, since each reads only its own node's Checked
            // and Tag, so the order of the three loops changes no result.
            foreach (TreeNode t in tvwProcess.Nodes)
            {
                // These cases must match the tags set in LoadProcess.
                switch ((int)t.Tag)
                {
                    // As in the other loops, a Tag that is not a boxed int makes the (int) cast
                    // throw partway through. Settings already written by earlier nodes or loops
                    // keep their new values, and the form stays open.
                    case 1:
                        ConfigurationHelper.ShowProcessServeurColumn = t.Checked;
                        break;
                    case 2:
                        ConfigurationHelper.ShowProcessUserColumn = t.Checked;
                        break;
                    case 3:
                        ConfigurationHelper.ShowProcessSessionIDColumn = t.Checked;
                        break;
                    case 4:
                        ConfigurationHelper.ShowProcessProcessIDColumn = t.Checked;
                        break;
                    case 5:
                        ConfigurationHelper.ShowProcessImageColumn = t.Checked;
                        break;
                    case 6:
                        ConfigurationHelper.ShowProcessWorkingSetSizeColumn = t.Checked;
                        break;
                    case 7:
                        ConfigurationHelper.ShowProcessPeakWorkingSetSizeColumn = t.Checked;
                        break;
                    case 8:
                        ConfigurationHelper.ShowProcessPageFileUsageColumn = t.Checked;
                        break;
                    case 9:
                        ConfigurationHelper.ShowProcessPeakPageFileSystemColumn = t.Checked;
                        break;
                    case 10:
                        ConfigurationHelper.ShowProcessVirtualSizeColumn = t.Checked;
                        break;
                    case 11:
                        ConfigurationHelper.ShowProcessThreadColumn = t.Checked;
                        break;
                    case 12:
                        ConfigurationHelper.ShowProcessObjetsUserColumn = t.Checked;
                        break;
                }
            }
            // Closes the dialog only after all three trees have been written back.
            butCancel_Click(this, new EventArgs());
        }
    }
}
