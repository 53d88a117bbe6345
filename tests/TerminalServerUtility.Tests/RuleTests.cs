/*
 * Tests the rules behind the utility's features. These cover unit and time formatting, list
 * sorting, unreachable servers and refused credentials, killing a missing process, name clashes in
 * the server dialog and keeping edited passwords encrypted.
 */
using System;
using System.IO;
using System.Linq;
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
    /// The rules, branches and error paths that the program's features rest on.
    /// </summary>
    public class RuleTests : TestBase
    {
        /// <summary>
        /// 1,572,864 bytes is 1,536 Kb (divided by 1024) and exactly 1 Mb (divided by 1024 again).
        /// For Gb and Tb the test expects only the unit suffix after an empty figure.
        /// </summary>
        [Theory]
        [InlineData(BaseUnit.Byte, "1,572,864 B")]
        [InlineData(BaseUnit.Kilobyte, "1,536 Kb")]
        [InlineData(BaseUnit.Megabyte, "1 Mb")]
        [InlineData(BaseUnit.Gigabyte, " Gb")]
        [InlineData(BaseUnit.Terabyte, " Tb")]
        public void FiguresAreShownInTheChosenUnit(BaseUnit unit, string shown)
        {
            try
            {
                ConfigurationHelper.Unit = unit;
                Assert.Equal(shown, UnitHelper.ConvertToBaseUnit(1572864));
            }
            finally
            {
                // Unit is shared static state, so it is reset even when the assertion fails.
                ConfigurationHelper.Unit = BaseUnit.Kilobyte;
            }
        }

        [Fact]
        public void IdleTimeLeavesOutZeroPartsAndMilliseconds()
        {
            // One day, 0 h, 5 min, 0 s and 300 ms gives "1d 5m ". The zero parts are left out and
            // the milliseconds are dropped.
            Assert.Equal("1d 5m ", UnitHelper.FormatTimeSpan(new TimeSpan(1, 0, 5, 0, 300)));
            Assert.Equal("2h 3s", UnitHelper.FormatTimeSpan(new TimeSpan(0, 2, 0, 3)));
            // Anything under one second leaves nothing to show.
            Assert.Equal("", UnitHelper.FormatTimeSpan(TimeSpan.FromMilliseconds(900)));
        }

        [Fact]
        public void NumbersSortAsNumbersAndTextAsText()
        {
            ListViewColumnSorter sorter = new ListViewColumnSorter { SortColumn = 0, Order = SortOrder.Ascending };
            // Compared as numbers, 9 comes before 10. A plain string comparison would put "10"
            // first.
            Assert.True(sorter.Compare(new ListViewItem("9"), new ListViewItem("10")) < 0);
            Assert.True(sorter.Compare(new ListViewItem("beta"), new ListViewItem("Alpha")) > 0);
            sorter.Order = SortOrder.Descending;
            // Descending order reverses the sign of the same comparison.
            Assert.True(sorter.Compare(new ListViewItem("9"), new ListViewItem("10")) > 0);
        }

        [Fact]
        public void ServerThatCannotBeOpenedListsNothing()
        {
            StoreServers();
            ServerHelper sh = new ServerHelper();
            sh.Add("Gone", "nosuchserver", "admin", "default");
            sh.Persist();
            frmMain main = ShowMain();
            Node(main, "tnServers", "Gone").Checked = true;
            UCListView users = Field<UCListView>(main, "lvwUsers");
            PumpUntil(() => users.Columns.Count > 0);
            // Waiting briefly and pumping messages again gives late rows a chance to appear before
            // the list is asserted empty.
            System.Threading.Thread.Sleep(300);
            Application.DoEvents();
            Assert.Empty(users.Items);
            Assert.Equal(0, new TSHelper().Open("nosuchserver").ToInt64());
        }

        [Fact]
        public void RefusedCredentialListsProcessesWithoutFigures()
        {
            StoreServers("wrong password");
            frmMain main = ShowMain();
            // The Processes tab is selected before the server is checked, so that it is the
            // process list that fills.
            Field<TabControl>(main, "tabControl1").SelectedTab = Field<TabPage>(main, "tabProcesses");
            Node(main, "tnServers", "Server 1").Checked = true;
            UCListView list = Field<UCListView>(main, "lvwProcess");
            PumpUntil(() => list.Items.Count == Lines("tsrv01", "processes").Length);
            string[] process = Lines("tsrv01", "processes")[0];
            // Column 4 holds the process id, which is the first field of a line in the server's
            // processes file.
            ListViewItem row = list.Items.Cast<ListViewItem>().First(i => i.SubItems[4].Text == process[0]);
            Assert.Equal(process[3], row.SubItems[5].Text);
            // With the credential refused, the figures column stays empty.
            Assert.Equal("", row.SubItems[6].Text);

            new Process.ProcessesServer("tsrv01").Kill(int.Parse(process[0]));
            // Under the wrong password the kill has no effect, and the process stays in the file.
            Assert.Contains(process[0], Lines("tsrv01", "processes").Select(p => p[0]));
        }

        [Fact]
        public void KillOfAProcessThatIsNotThereChangesNothing()
        {
            StoreServers();
            string before = File.ReadAllText(Path.Combine(Servers, "tsrv01", "processes"));
            // No process has id 999999, so the file must stay unchanged.
            new Process.ProcessesServer("tsrv01").Kill(999999);
            Assert.Equal(before, File.ReadAllText(Path.Combine(Servers, "tsrv01", "processes")));
        }

        [Fact]
        public void TakenServerNameDisablesOk()
        {
            StoreServers();
            bool? enabled = null;
            // This is registered before ShowNew so it acts on the dialog. If it never ran, enabled
            // would stay null and Assert.False would fail.
            WhenShown<ServeurEdit>(edit =>
            {
                SetText(edit, "txtName", "Server 1");
                // Validation must run for the clash with the stored "Server 1" to disable OK.
                edit.ValidateChildren();
                enabled = Field<Button>(edit, "butOK").Enabled;
                Click(edit, "butCancel");
            });
            new ServeurEdit().ShowNew();
            Assert.False(enabled);
        }

        [Fact]
        public void EditedCredentialKeepsItsPasswordEncrypted()
        {
            StoreServers();
            string stored = new CredentialHelper().GetRow("admin")["Password"].ToString();
            string shown = null;
            WhenShown<CredentialEdit>(edit =>
            {
                shown = Field<TextBox>(edit, "txtPassword").Text;
                SetText(edit, "txtUserName", "other");
                Click(edit, "butOK");
            });
            new CredentialEdit().ShowEdit("admin");

            CredentialHelper ch = new CredentialHelper();
            // The dialog shows the plain password from the server's accounts file, not the
            // encrypted value that was stored.
            Assert.Equal(Lines("tsrv01", "accounts")[0][1], shown);
            Assert.Equal("other", ch.GetRow("admin")["UserName"]);
            // Changing only the user name leaves the stored password string exactly as it was.
            Assert.Equal(stored, ch.GetRow("admin")["Password"]);
        }
    }
}
