using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using TerminalServerUtility.DAL;
using Xunit;
using Timer = System.Windows.Forms.Timer;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TerminalServerUtility.Tests
{
    /// <summary>
    /// Each test runs in a folder of its own, holding the program's stored files, with a fresh
    /// copy of the sample servers of stubs/ as the Terminal Server and WMI stand-ins' servers.
    /// </summary>
    public abstract class TestBase : IDisposable
    {
        protected readonly string Root;
        protected readonly string Servers;
        private readonly string previousDirectory = Directory.GetCurrentDirectory();
        private readonly List<Timer> timers = new List<Timer>();

        protected TestBase()
        {
            Root = Path.Combine(Path.GetTempPath(), "tsu-test-" + Guid.NewGuid().ToString("N"));
            Servers = Path.Combine(Root, "servers");
            string samples = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(samples, "stubs", "servers"))) samples = Path.GetDirectoryName(samples);
            foreach (string file in Directory.GetFiles(Path.Combine(samples, "stubs", "servers"), "*", SearchOption.AllDirectories))
            {
                string target = Servers + file.Substring(Path.Combine(samples, "stubs", "servers").Length);
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target);
            }
            Environment.SetEnvironmentVariable("TSU_SERVERS", Servers);
            Directory.SetCurrentDirectory(Root);
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
        }

        public void Dispose()
        {
            timers.ForEach(t => t.Dispose());
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList()) form.Dispose();
            Directory.SetCurrentDirectory(previousDirectory);
            Directory.Delete(Root, true);
        }

        /// <summary>
        /// Stores a credential that the servers' accounts accept, a display, and the two sample
        /// servers as "Server 1" and "Server 2".
        /// </summary>
        protected void StoreServers(string password = null)
        {
            string[] account = Lines("tsrv01", "accounts")[0];
            CredentialHelper ch = new CredentialHelper();
            ch.Add("admin", "", account[0].Split('\\')[1], password ?? account[1], account[0].Split('\\')[0]);
            ch.Persist();
            DisplayHelper dh = new DisplayHelper();
            dh.Add("default", 1024, 768, false);
            dh.Persist();
            ServerHelper sh = new ServerHelper();
            sh.Add("Server 1", "tsrv01", "admin", "default");
            sh.Add("Server 2", "tsrv02", "admin", "default");
            sh.Persist();
        }

        /// <summary>The tab-separated lines of a server's file, comments left out.</summary>
        protected string[][] Lines(string server, string file)
        {
            string path = Path.Combine(Servers, server, file);
            if (!File.Exists(path)) return new string[0][];
            return File.ReadAllLines(path).Where(l => l.Trim().Length > 0 && !l.StartsWith("#")).Select(l => l.Split('\t')).ToArray();
        }

        protected frmMain ShowMain()
        {
            frmMain main = new frmMain();
            main.Show();
            Application.DoEvents();
            return main;
        }

        protected static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>Runs one of the form's event handlers, as a click on its control does.</summary>
        protected static void Handler(object owner, string name)
        {
            owner.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(owner, new object[] { owner, EventArgs.Empty });
        }

        protected static TreeNode Node(frmMain main, string root, string text = null)
        {
            TreeNode node = Field<TreeNode>(main, root);
            return text == null ? node : node.Nodes.Cast<TreeNode>().FirstOrDefault(n => n.Text == text);
        }

        protected static void Select(frmMain main, TreeNode node)
        {
            Field<TreeView>(main, "tvwExplorer").SelectedNode = node;
        }

        protected static void PumpUntil(Func<bool> done)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!done() && watch.ElapsedMilliseconds < 15000)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            Application.DoEvents();
            Assert.True(done());
        }

        /// <summary>
        /// Acts on the first visible form of type T once it is shown: for the dialogs that a
        /// handler opens itself with ShowDialog.
        /// </summary>
        protected void WhenShown<T>(Action<T> act, Func<T, bool> match = null) where T : Form
        {
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && (match == null || match(f)));
                if (form == null) return;
                timer.Stop();
                act(form);
            };
            timers.Add(timer);
            timer.Start();
        }

        /// <summary>Answers the next message box with the button of the given text.</summary>
        protected void AnswerMessageBox(string answer)
        {
            WhenShown<Form>(f => f.Controls.OfType<Button>().First(b => b.Text == answer).PerformClick(),
                            f => f.GetType().Name == "MessageBoxForm");
        }

        protected static void SetText(Form form, string field, string text)
        {
            Field<Control>(form, field).Text = text;
        }

        protected static void Click(Form form, string button)
        {
            Field<Button>(form, button).PerformClick();
        }
    }
}
