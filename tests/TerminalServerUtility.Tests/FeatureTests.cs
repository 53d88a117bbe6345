/*
 * End-to-end tests that drive the real main window and its dialogs by calling frmMain's private
 * handlers. The TestBase helpers do the rest: Field and Handler reach private members, WhenShown
 * queues a callback for the next dialog of a type, AnswerMessageBox answers the next message box,
 * and PumpUntil runs the message loop until a condition holds. Test servers live as per-server
 * files under Servers (sessions, processes, messages), read back as tab-split fields through
 * Lines. Tests that change a shared setting restore it in finally.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TerminalServerUtility.Credentials;
using TerminalServerUtility.DAL;
using TerminalServerUtility.Misc;
using TerminalServerUtility.Servers;
using TerminalServerUtility.Shared;
using Xunit;

namespace TerminalServerUtility.Tests
{
    /// <summary>
    /// One test a feature of the program, through frmMain's own handlers.
    /// </summary>
    public class FeatureTests : TestBase
    {
        /// <summary>
        /// Shows the main window and ticks the servers one after the other on the given tab,
        /// each once the list shows the rows of those ticked before.
        /// </summary>
        private frmMain Load(string tab, string list, Func<string, int> rows, params string[] servers)
        {
            StoreServers();
            frmMain main = ShowMain();
            Field<TabControl>(main, "tabControl1").SelectedTab = Field<TabPage>(main, tab);
            int shown = 0;
            foreach (string server in servers)
            {
                // The fixture folder is "tsrv0" plus the server's last character, so "Server 2"
                // reads tsrv02. Counts accumulate, so after the second tick the list must hold
                // both servers' rows.
                shown += rows("tsrv0" + server.Last());
                Node(main, "tnServers", server).Checked = true;
                // Each tick starts a background load; waiting for the running total keeps the next
                // tick from overlapping it.
                PumpUntil(() => Field<UCListView>(main, list).Items.Count == shown);
            }
            return main;
        }

        private int Sessions(string server)
        {
            return Lines(server, "sessions").Length;
        }

        private int Processes(string server)
        {
            return Lines(server, "processes").Length;
        }

        private static string[] Cells(ListViewItem item)
        {
            // Cell 0 is the item's own text, which ListView keeps as the first sub-item.
            return item.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray();
        }

        private int UserSessions(string server)
        {
            // A "-" in field 2 marks a session without a user. LoadUserWorker skips those, so this
            // count is the number of Users tab rows.
            return Lines(server, "sessions").Count(s => s[2] != "-");
        }

        [Fact]
        public void StartOpensTheMainWindowWithTreeRibbonAndTabs()
        {
            StoreServers();
            List<string> seen = new List<string>();
            WhenShown<frmMain>(main =>
            {
                seen.AddRange(Field<TreeView>(main, "tvwExplorer").Nodes.Cast<TreeNode>().Select(n => n.Text + ":" + n.Nodes.Count));
                seen.AddRange(Field<TabControl>(main, "tabControl1").TabPages.Cast<TabPage>().Select(t => t.Text));
                seen.AddRange(Application.OpenForms.Cast<Form>().Where(f => f != main).Select(f => "other form " + f.Text));
                main.Close();
            });
            // Runs Program.Main, which stays in its message loop until the callback closes the
            // main window. The callback records the tree, the tabs and any other open form before
            // that.
            typeof(frmMain).Assembly.GetType("TerminalServerUtility.Program").GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
            // Each root node is listed with its child count. Servers has the two stored servers,
            // and no other form may be open.
            Assert.Equal(new[] { "Credentials:1", "Displays:1", "Servers:2", "Users", "Sessions", "Processes" }, seen);
        }

        [Fact]
        public void RibbonTabShowsItsPage()
        {
            frmMain main = ShowMain();
            Field<RibbonStyle.Tab>(main, "tabTools").PerformClick();
            string[] pages = { "tabStripPage1", "tabStripPage2", "tabStripPage3", "tabStripPage4" };
            Assert.Equal(new[] { false, false, true, false }, pages.Select(p => Field<RibbonStyle.TabStripPage>(main, p).Visible));
        }

        [Fact]
        public void CredentialIsCreatedEncryptedThenDeleted()
        {
            frmMain main = ShowMain();
            Select(main, Node(main, "tnCredential"));
            // The dialog is modal, so the handler call below returns only after this callback
            // clicks OK and the dialog closes.
            WhenShown<CredentialEdit>(d =>
            {
                SetText(d, "txtName", "ops");
                SetText(d, "txtUserName", "jdoe");
                SetText(d, "txtPassword", "s3cret");
                SetText(d, "txtDomain", "CONTOSO");
                Click(d, "butOK");
            });
            Handler(main, "mnuNewCredential_Click");
            // The main window being enabled again shows that the modal dialog has ended.
            Assert.True(main.Enabled);

            Assert.NotNull(Node(main, "tnCredential", "ops"));
            CredentialHelper ch = new CredentialHelper();
            Assert.NotEqual("s3cret", ch.GetRow("ops")["Password"]);
            // The stored value must differ from the clear text and decrypt back to it with the
            // same flag the dialog uses.
            Assert.Equal("s3cret", ch.Decrypt(ch.GetRow("ops")["Password"].ToString(), true));

            Select(main, Node(main, "tnCredential", "ops"));
            // The delete asks for confirmation; the queued Yes answers it.
            AnswerMessageBox("Yes");
            Handler(main, "mnuDeleteCredential_Click");
            Assert.Null(Node(main, "tnCredential", "ops"));
            // A fresh helper checks the saved data, not only the tree.
            Assert.Null(new CredentialHelper().GetRow("ops"));
        }

        [Fact]
        public void DisplayIsSavedAsTheRdpWindowReadsIt()
        {
            frmMain main = ShowMain();
            Select(main, Node(main, "tnDisplays"));
            WhenShown<Display.DisplayEdit>(d =>
            {
                SetText(d, "txtName", "wide");
                Field<NumericUpDown>(d, "numWidth").Value = 1280;
                Field<NumericUpDown>(d, "numHeight").Value = 1024;
                Field<CheckBox>(d, "chkFullScreen").Checked = true;
                Click(d, "butOK");
            });
            Handler(main, "mnuNewDisplay_Click");
            Assert.True(main.Enabled);

            Assert.NotNull(Node(main, "tnDisplays", "wide"));
            System.Data.DataRow row = new DisplayHelper().GetRow("wide");
            // A fresh DisplayHelper rereads Display.tsa; the values are compared as text.
            Assert.Equal(new[] { "1280", "1024", "True" }, new[] { row["Width"].ToString(), row["Height"].ToString(), row["FullScreen"].ToString() });
        }

        [Fact]
        public void ServerIsSavedWithItsCredentialAndDisplay()
        {
            StoreServers();
            frmMain main = ShowMain();
            Select(main, Node(main, "tnServers"));
            WhenShown<ServeurEdit>(d =>
            {
                SetText(d, "txtName", "Server 3");
                SetText(d, "txtServerName", "tsrv03");
                // "default" is a display already in the stored data.
                Field<ComboBox>(d, "cboDisplay").SelectedItem = "default";
                Click(d, "butOK");
            });
            Handler(main, "mnuNewServer_Click");
            Assert.True(main.Enabled);

            Assert.NotNull(Node(main, "tnServers", "Server 3"));
            System.Data.DataRow row = new ServerHelper().GetRow("Server 3");
            // The credential is expected to be "admin", although this callback never touches a
            // credential box.
            Assert.Equal(new[] { "tsrv03", "admin", "default" }, new[] { row["ServerName"].ToString(), row["Credential_FK"].ToString(), row["Display_FK"].ToString() });

            // With no display picked, the server is saved without one.
            WhenShown<ServeurEdit>(d =>
            {
                SetText(d, "txtName", "Server 4");
                Click(d, "butOK");
            });
            Handler(main, "mnuNewServer_Click");
            // With no display chosen, Display_FK holds an empty string.
            Assert.Equal("", new ServerHelper().GetRow("Server 4")["Display_FK"]);
        }

        [Fact]
        public void UsersTabListsTheUserSessionsOfTheTickedServer()
        {
            frmMain main = Load("tabUsers", "lvwUsers", UserSessions, "Server 1");
            string[] session = Lines("tsrv01", "sessions").First(s => s[2] != "-");
            string user = session[2].Split('\\')[1];
            string[] row = Cells(Field<UCListView>(main, "lvwUsers").Items.Cast<ListViewItem>().First(i => i.SubItems[3].Text == user));
            // Field 10 is seconds since 1970 UTC. It is converted to local time and formatted with
            // ToString, as the worker formats LogonTime.
            DateTime logon = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(long.Parse(session[10])).ToLocalTime();
            // Cells are the empty first cell, then server, station, user, session id, state, idle
            // time and logon time. Idle time (cell 6) is left out of the comparison.
            Assert.Equal(new[] { "", "tsrv01", session[3], user, session[0], session[1], logon.ToString() }, row.Where((c, i) => i != 6));
            // Idle time depends on when the test runs, so it is only checked to be non-empty.
            Assert.NotEqual("", row[6]);
            // A session that the server does not have gives no times.
            Assert.Null(new RemoteDesktopServicesSessionInfo(new TSHelper().Open("tsrv01"), 99).GetTimeInfo());
        }

        [Fact]
        public void SessionsTabListsEverySessionWithItsClient()
        {
            frmMain main = Load("tabSessions", "lvwSessions", Sessions, "Server 1");
            string[] session = Lines("tsrv01", "sessions").First(s => s[5] != "-");
            // On this tab cell 3 is the session id, so the row is matched by field 0.
            string[] row = Cells(Field<UCListView>(main, "lvwSessions").Items.Cast<ListViewItem>().First(i => i.SubItems[3].Text == session[0]));
            Assert.Equal(new[] { "tsrv01", session[2].Split('\\')[1], session[0], session[1], session[4] }, row.Skip(1).Take(5));
            Assert.Equal(session[5], row[8]);
            Assert.Equal(new[] { session[6], session[7], session[8] }, row.Skip(12).Take(3));
            Assert.Equal(session[9], row[15]);
        }

        [Fact]
        public void ProcessesTabListsEveryProcessWithItsFigures()
        {
            frmMain main = Load("tabProcesses", "lvwProcess", Processes, "Server 1", "Server 2");
            // Each refresh runs both servers' workers at once: rounds of them catch one worker
            // reading the stored servers and credentials while the other refills them.
            for (int round = 0; round < 20; round++)
            {
                foreach (string server in new[] { "tsrv01", "tsrv02" })
                {
                    // Takes the first process whose field 4 is set.
                    string[] process = Lines(server, "processes").First(p => p[4] != "-");
                    string[] row = Cells(Field<UCListView>(main, "lvwProcess").Items.Cast<ListViewItem>().First(i => i.SubItems[1].Text == server && i.SubItems[4].Text == process[0]));
                    Assert.Equal(new[] { server, process[2].Split('\\')[1], process[1], process[0], process[4] }, row.Skip(1).Take(5));
                    Assert.Equal(UnitHelper.ConvertToBaseUnit(int.Parse(process[5])), row[6]);
                    // Field 5 is converted as given, while field 8 is multiplied by 1024 first;
                    // for example, 4 becomes 4096 before conversion.
                    Assert.Equal(UnitHelper.ConvertToBaseUnit(long.Parse(process[8]) * 1024), row[9]);
                    Assert.Equal(new[] { process[10], process[11] }, row.Skip(11).Take(2));
                }
                Handler(main, "rButRefresh_Click");
                // Waits for both servers' full count, so the next round checks the reloaded rows.
                PumpUntil(() => Field<UCListView>(main, "lvwProcess").Items.Count == Processes("tsrv01") + Processes("tsrv02"));
            }
        }

        [Fact]
        public void RefreshReloadsTheShownTabFromTheServers()
        {
            frmMain main = Load("tabUsers", "lvwUsers", UserSessions, "Server 1", "Server 2");
            string sessions = Path.Combine(Servers, "tsrv02", "sessions");
            // Keeps only comment lines and sessions without a user on tsrv02, so after a refresh
            // the Users tab holds tsrv01's rows alone.
            File.WriteAllLines(sessions, File.ReadAllLines(sessions).Where(l => l.StartsWith("#") || l.Split('\t')[2] == "-"));
            Handler(main, "rButRefresh_Click");
            PumpUntil(() => Field<UCListView>(main, "lvwUsers").Items.Count == UserSessions("tsrv01"));

            Node(main, "tnServers", "Server 1").Checked = false;
            // Unticking the remaining server must empty the list.
            PumpUntil(() => Field<UCListView>(main, "lvwUsers").Items.Count == 0);
        }

        [Fact]
        public void ColumnClickSortsAndASecondClickReverses()
        {
            frmMain main = Load("tabUsers", "lvwUsers", UserSessions, "Server 1", "Server 2");
            UCListView list = Field<UCListView>(main, "lvwUsers");
            // OnColumnClick is protected on ListView. Invoking it raises ColumnClick as a header
            // click would, which reaches the sort handler.
            MethodInfo columnClick = typeof(ListView).GetMethod("OnColumnClick", BindingFlags.NonPublic | BindingFlags.Instance);
            Func<string[]> users = () => list.Items.Cast<ListViewItem>().Select(i => i.SubItems[3].Text).ToArray();
            // The expected order is case-insensitive in the current culture; the second click must
            // give exactly its reverse.
            string[] sorted = users().OrderBy(u => u, StringComparer.CurrentCultureIgnoreCase).ToArray();

            columnClick.Invoke(list, new object[] { new ColumnClickEventArgs(3) });
            Assert.Equal(sorted, users());
            columnClick.Invoke(list, new object[] { new ColumnClickEventArgs(3) });
            Assert.Equal(sorted.Reverse(), users());
        }

        [Fact]
        public void UntickedColumnIsSavedAndLeftOutAfterRefresh()
        {
            frmMain main = Load("tabUsers", "lvwUsers", UserSessions, "Server 1");
            try
            {
                WhenShown<frmOptions>(d =>
                {
                    Field<TreeView>(d, "tvwUser").Nodes.Cast<TreeNode>().First(n => n.Text == Properties.Resources.UserState).Checked = false;
                    Click(d, "butOK");
                });
                Handler(main, "rbutColumns_Click");
                Assert.True(main.Enabled);
                // The choice is saved as a shared setting; finally turns it back on for the other
                // tests.
                Assert.False(ConfigurationHelper.ShowUserStateColumn);

                Handler(main, "rButRefresh_Click");
                PumpUntil(() => Field<UCListView>(main, "lvwUsers").Items.Count == UserSessions("tsrv01"));
                string[] headers = Field<UCListView>(main, "lvwUsers").Columns.Cast<ColumnHeader>().Select(c => c.Text).ToArray();
                // The Users tab has 8 columns, and the state column is gone, leaving 7.
                Assert.Equal(7, headers.Length);
                Assert.DoesNotContain(Properties.Resources.UserState, headers);
            }
            finally
            {
                ConfigurationHelper.ShowUserStateColumn = true;
            }
        }

        [Fact]
        public void ChosenUnitIsSavedAndFiguresAreShownInIt()
        {
            frmMain main = Load("tabSessions", "lvwSessions", Sessions, "Server 1");
            try
            {
                Field<ListBox>(main, "lboUnit").SelectedIndex = 4;
                // The fifth entry of the unit list is expected to select Byte.
                Assert.Equal(BaseUnit.Byte, ConfigurationHelper.Unit);

                Handler(main, "rButRefresh_Click");
                PumpUntil(() => Field<UCListView>(main, "lvwSessions").Items.Count == Lines("tsrv01", "sessions").Length);
                string[] session = Lines("tsrv01", "sessions").First(s => s[0] != "65536" && s[12] != "0" && s[12] != "-");
                ListViewItem row = Field<UCListView>(main, "lvwSessions").Items.Cast<ListViewItem>().First(i => i.SubItems[3].Text == session[0]);
                // In bytes the raw field is shown with group separators and " B"; for example,
                // 12345 gives "12,345 B" in an English culture.
                Assert.Equal(string.Format("{0:#,###.##} B", int.Parse(session[12])), row.SubItems[9].Text);
            }
            finally
            {
                // Kilobyte is restored for the other tests.
                ConfigurationHelper.Unit = BaseUnit.Kilobyte;
            }
        }

        [Fact]
        public void MessageReachesEachSelectedSession()
        {
            frmMain main = Load("tabUsers", "lvwUsers", UserSessions, "Server 1");
            ListViewItem[] rows = Field<UCListView>(main, "lvwUsers").Items.Cast<ListViewItem>().Take(2).ToArray();
            // Both rows are selected before the handler gathers the selection for the dialog.
            foreach (ListViewItem row in rows) row.Selected = true;
            WhenShown<SendMessage>(d =>
            {
                SetText(d, "txtTitle", "Maintenance");
                SetText(d, "txtMessage", "Please log off");
                Click(d, "butOK");
            });
            Handler(main, "rbutSendMessage_Click");
            Assert.True(main.Enabled);

            // Each sent message is recorded as session id, title and text. Both sides are sorted
            // because the send order follows a Hashtable, whose order is not fixed.
            Assert.Equal(rows.Select(r => r.SubItems[4].Text + "|Maintenance|Please log off").OrderBy(s => s),
                         Lines("tsrv01", "messages").Select(m => string.Join("|", m)).OrderBy(s => s));
        }

        [Fact]
        public void LogoffEndsTheSelectedSessionAndRefreshes()
        {
            frmMain main = Load("tabSessions", "lvwSessions", Sessions, "Server 1");
            string id = Lines("tsrv01", "sessions").First(s => s[2] != "-")[0];
            Field<UCListView>(main, "lvwSessions").Items.Cast<ListViewItem>().First(i => i.SubItems[3].Text == id).Selected = true;
            Handler(main, "mnuLogoffSession_Click");

            // The logoff rewrites the fixture file, and the tab then reloads from it.
            Assert.DoesNotContain(id, Lines("tsrv01", "sessions").Select(s => s[0]));
            PumpUntil(() => Field<UCListView>(main, "lvwSessions").Items.Count == Lines("tsrv01", "sessions").Length);
            Assert.DoesNotContain(id, Field<UCListView>(main, "lvwSessions").Items.Cast<ListViewItem>().Select(i => i.SubItems[3].Text));
        }

        [Fact]
        public void KillProcessEndsItOnItsServer()
        {
            frmMain main = Load("tabProcesses", "lvwProcess", Processes, "Server 2");
            // Takes the pid of tsrv02's last process.
            string pid = Lines("tsrv02", "processes").Last()[0];
            Field<UCListView>(main, "lvwProcess").Items.Cast<ListViewItem>().First(i => i.SubItems[4].Text == pid).Selected = true;
            Handler(main, "mnuKillProcess_Click");

            Assert.DoesNotContain(pid, Lines("tsrv02", "processes").Select(p => p[0]));
        }

        [Fact]
        public void ProcessInfoShowsTheSelectedProcess()
        {
            // With both servers listed, a process of each is asked for, the server loaded first
            // too, and an image whose extension is in capitals.
            frmMain main = Load("tabProcesses", "lvwProcess", Processes, "Server 1", "Server 2");
            UCListView list = Field<UCListView>(main, "lvwProcess");
            foreach (string[] pick in new[] { new[] { "tsrv01", "WINWORD.EXE" }, new[] { "tsrv02", "calc.exe" } })
            {
                string[] process = Lines(pick[0], "processes").First(p => p[3] == pick[1]);
                // Clears the previous pick so that only one row is selected.
                list.SelectedItems.Clear();
                list.Items.Cast<ListViewItem>().First(i => i.SubItems[1].Text == pick[0] && i.SubItems[4].Text == process[0]).Selected = true;
                ProcessInfo shown = null;
                WhenShown<frmProcessInfo>(d =>
                {
                    shown = (ProcessInfo)Field<PropertyGrid>(d, "pgInfo").SelectedObject;
                    d.Close();
                });
                Handler(main, "mnuProcessInfo_Click");

                // Process fields 0, 1 and 2 are expected to be the pid, the session id and
                // DOMAIN\account.
                Assert.Equal(new[] { process[0], process[1], process[2] },
                             new[] { shown.Pid.ToString(), shown.SessionId.ToString(), shown.Domain + "\\" + shown.Account });
            }
        }

        [Fact]
        public void ExportWritesTheShownListToTsuXls()
        {
            frmMain main = Load("tabUsers", "lvwUsers", UserSessions, "Server 1");
            Handler(main, "butExportExcel_Click");

            // tsu.xls is tab-separated text: a line of column titles without the first column,
            // then one line per row, also without its first cell.
            string[] lines = File.ReadAllLines(Path.Combine(Root, "tsu.xls"));
            Assert.Equal(string.Join("\t", Field<UCListView>(main, "lvwUsers").Columns.Cast<ColumnHeader>().Skip(1).Select(c => c.Text)), lines[0]);
            Assert.Equal(Field<UCListView>(main, "lvwUsers").Items.Cast<ListViewItem>().Select(i => string.Join("\t", Cells(i).Skip(1))), lines.Skip(1));
        }

        [Fact]
        public void ServerWhoseDisplayIsGoneIsNotOpened()
        {
            StoreServers();
            DisplayHelper dh = new DisplayHelper();
            // Removes the display that Server 1 is stored with. Opening Server 1 must then show a
            // message, answered with OK, and open no RDP window.
            dh.GetRow("default").Delete();
            dh.Persist();
            frmMain main = ShowMain();
            Select(main, Node(main, "tnServers", "Server 1"));
            AnswerMessageBox("OK");
            Handler(main, "mnuOpenRDPSession_Click");
            Assert.True(main.Enabled);
            Assert.Empty(Application.OpenForms.OfType<TS.RdpClientWindow>());
        }

        [Fact]
        public void AboutOpens()
        {
            frmMain main = ShowMain();
            string text = null;
            WhenShown<about>(d =>
            {
                text = string.Join(" ", d.Controls.Cast<Control>().Select(c => c.Text));
                d.Close();
            });
            Handler(main, "butAbout_Click");
            Assert.Contains("Terminal Server Utility", text);
        }

        [Fact]
        public void DonateHandsTheAddressToTheBrowser()
        {
            string bin = Path.Combine(Root, "bin"), opened = Path.Combine(Root, "opened");
            Directory.CreateDirectory(bin);
            // An xdg-open script placed first on PATH writes the address it receives to a file, so
            // the browser call can be checked without a browser.
            File.WriteAllText(Path.Combine(bin, "xdg-open"), "#!/bin/sh\necho \"$1\" > '" + opened + "'\n");
            System.Diagnostics.Process.Start("chmod", "+x " + Path.Combine(bin, "xdg-open")).WaitForExit();
            string path = Environment.GetEnvironmentVariable("PATH");
            Environment.SetEnvironmentVariable("PATH", bin + ":" + path);
            try
            {
                Handler(ShowMain(), "butDonate_Click");
                // The process runs on its own, so the test waits until the file has content.
                PumpUntil(() => File.Exists(opened) && File.ReadAllText(opened).Length > 0);
                Assert.StartsWith("https://www.paypal.com/", File.ReadAllText(opened));
            }
            finally
            {
                // PATH is restored even if the test fails.
                Environment.SetEnvironmentVariable("PATH", path);
            }
        }

        [Fact]
        public void QuitClosesTheWindow()
        {
            frmMain main = ShowMain();
            Handler(main, "butQuit_Click");
            // IsDisposed shows that the window was closed, not merely hidden.
            Assert.True(main.IsDisposed);
        }
    }
}
