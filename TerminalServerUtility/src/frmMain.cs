/*
 * Runs the main window of a terminal-server administration tool. A tree on the left holds
 * Credentials, Displays and Servers branches read from the DAL helpers, and the tab control on the
 * right lists users, sessions or processes for every checked server. Checking a server, switching
 * tabs or pressing a refresh button each lead to one LoadUsers, LoadSessions or LoadProcess call,
 * which collects the Tag of each checked server node and hands the names to a helper bound to that
 * tab's list. The three root nodes are shared state compared by reference throughout, and an empty
 * list doubles as the sign that a tab still needs loading. The menu strip and tool strip are
 * created invisible, the ribbon buttons forward to the same handlers, and the tree selection
 * decides which context menu and items are enabled.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Management;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using TerminalServerUtility.Misc;
using TerminalServerUtility.Servers;
using TerminalServerUtility.Shared;
using DAL = TerminalServerUtility.DAL;

namespace TerminalServerUtility
{
	/// <summary>
	/// The form carries its own layout code in InitializeComponent, so fields, layout and handlers
	/// all live in this one class.
	/// </summary>
	public class frmMain : System.Windows.Forms.Form
	{
		/// <summary>
		/// Win32 SendMessage, used by HideCheckBox to send TVM_SETITEM straight to the native tree
		/// view; the call returns only after the control has handled the message.
		/// </summary>
		[DllImport("user32.dll", CharSet = CharSet.Ansi)]
		private static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);

		/// <summary>
		/// Field order and sizes must match the native tree-view item structure, because it is
		/// copied field by field into unmanaged memory.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
		public struct TVITEM
		{
			/// <summary>
			/// Bit flags saying which other fields the control should read; HideCheckBox sets only
			/// TVIF_STATE, so the text, image and lParam fields are ignored.
			/// </summary>
			public int mask;
			/// <summary>
			/// Native handle of the item to change, taken from TreeNode.Handle.
			/// </summary>
			public IntPtr hItem;
			public int state;
			/// <summary>
			/// Only the bits set here are written from state, so the item's other state bits, such
			/// as selection, stay as they are.
			/// </summary>
			public int stateMask;
			/// <summary>
			/// Marshalled as a pointer to a string; left null because the mask never asks for text.
			/// </summary>
			[MarshalAs(UnmanagedType.LPTStr)]
			public string lpszText;
			public int cchTextMax;
			public int iImage;
			public int iSelectedImage;
			public int cChildren;
			public IntPtr lParam;
		}

		/// <summary>
		/// Const arithmetic: 0x1100 + 63 gives 0x113F. C# allows the reference to TV_FIRST even
		/// though it is declared further down.
		/// </summary>
		public const Int32 TVM_SETITEM = TV_FIRST + 63;
		/// <summary>
		/// The tree view keeps the state-image index in bits 12 to 15 of the item state, and that
		/// image is what draws the check box; writing zero into those bits leaves no box.
		/// </summary>
		public const Int32 TVIS_STATEIMAGEMASK = 0xF000;
		/// <summary>
		/// Tells the control that state and stateMask are filled in.
		/// </summary>
		public const Int32 TVIF_STATE = 0x8;
		public const int TV_FIRST = 0x1100;

		/// <summary>
		/// Owns the ToolTip, ImageList and context menus created with it, and Dispose releases them
		/// through it.
		/// </summary>
		private IContainer components;
		private MenuStrip menuStrip1;
		private ToolStripMenuItem mnuFile;
		private ToolStripMenuItem mnuQuit;
		private ToolStrip toolStrip1;
		private ToolTip toolTip1;
		private ImageList imageList1;
		private ToolStripButton butRefresh;
		private ToolStripButton butSendMessage;
		private ContextMenuStrip cmnuUser;
		private ToolStripMenuItem mnuView;
		private ToolStripMenuItem mnuSelectColumns;
		private ToolStripMenuItem mnuViewRefresh;
		private ToolStripSeparator toolStripMenuItem1;
		private ToolStripMenuItem toolsToolStripMenuItem;
		private ToolStripMenuItem optionToolStripMenuItem;
		private ToolStripMenuItem baseUnitToolStripMenuItem;
		private ToolStripMenuItem mnuterabyte;
		private ToolStripMenuItem mnugigabyte;
		private ToolStripMenuItem mnumegabyte;
		private ToolStripMenuItem mnukilobyte;
		private ToolStripMenuItem mnubyte;
		private ContextMenuStrip cmnuAddCredential;
		private ToolStripMenuItem mnuNewCredential;
		private ToolStripButton toolStripButton2;
		private ToolStripMenuItem mnuLogoffSession;
		private ToolStripMenuItem mnuDeleteCredential;
		private ToolStripMenuItem mnuEditCredential;
		private ContextMenuStrip cmnuServer;
		private ToolStripMenuItem mnuNewServer;
		private ToolStripMenuItem mnuDeleteServer;
		private ToolStripMenuItem mnuEditServer;
		private ToolStripSeparator toolStripSeparator2;
		private ToolStripMenuItem mnuHelp;
		private ToolStripMenuItem mnuAbout;
		private ToolStripMenuItem mnuKillProcess;
		private ToolStripSeparator toolStripMenuItem2;
		private ToolStripMenuItem mnuOpenRDPSession;
		private ContextMenuStrip cmnuDisplay;
		private ToolStripMenuItem mnuNewDisplay;
		private ToolStripMenuItem mnuDeleteDisplay;
		private ToolStripMenuItem mnuEditDisplay;
		private ToolStripSeparator toolStripSeparator3;
		private ToolStripButton butDonate;
		private ToolStripMenuItem mnuProcessInfo;
		private TabControl tabControl1;
		private TabPage tabUsers;
		private UCListView lvwUsers;
		private TabPage tabSessions;
		private UCListView lvwSessions;
		private TabPage tabProcesses;
		private UCListView lvwSessionslvwProcess;
		private TreeView tvwObjectExplorer;
		private TreeView tvwExplorer;
		private SplitContainer splitContainer1;
		/// <summary>
		/// Root node; the two numbers are the image and selected-image indexes into imageList1,
		/// here the display.ico entry. Handlers compare nodes against these three fields by
		/// reference, so the fields must not be replaced with new nodes.
		/// </summary>
		private TreeNode tnDisplays = new TreeNode("Displays", 14, 14);
		/// <summary>
		/// Root of the server list; only its direct children keep check boxes and supply server
		/// names.
		/// </summary>
		private TreeNode tnServers = new TreeNode("Servers", 11, 11);
		/// <summary>
		/// Root of the stored credentials, shown with image 9.
		/// </summary>
		private TreeNode tnCredential = new TreeNode("Credentials", 9, 9);
		private Panel panel1;
		private RibbonStyle.TabPageSwitcher tabPageSwitcher1;
		private RibbonStyle.TabStripPage tabStripPage2;
		private RibbonStyle.TabStripPage tabStripPage1;
		private RibbonStyle.TabStrip tabStrip1;
		private RibbonStyle.Tab tabFile;
		private RibbonStyle.Tab tabVIew;
		private RibbonStyle.TabPanel tabPnlFile;
		private RibbonStyle.RibbonButton butQuit;
		private RibbonStyle.TabPanel tabPanel1;
		private RibbonStyle.RibbonButton butUIRefresh;
		private RibbonStyle.TabPanel tabPanel2;
		private RibbonStyle.RibbonButton rbutColumns;
		private RibbonStyle.TabPanel tabPanel3;
		private RibbonStyle.RibbonButton rButRefresh;
		private RibbonStyle.TabStripPage tabStripPage3;
		private RibbonStyle.TabPanel tabPanel4;
		private RibbonStyle.RibbonButton rbutRefresh2;
		private RibbonStyle.Tab tabTools;
		private RibbonStyle.TabPanel tabPanel5;
		private ListBox lboUnit;
		private Panel panel2;
		private RibbonStyle.TabStripPage tabStripPage4;
		private RibbonStyle.TabPanel tabPanel6;
		private RibbonStyle.RibbonButton rbutRefresh3;
		private RibbonStyle.Tab tabChat;
		private RibbonStyle.TabPanel tabMessage;
		private RibbonStyle.RibbonButton rbutSendMessage;
		private RibbonStyle.TabPanel tabPanel7;
		private RibbonStyle.RibbonButton rbutPayPal;
		private RibbonStyle.TabPanel tabPanel8;
		private RibbonStyle.RibbonButton butExportExcel;
		private UCListView lvwProcess;
		private RibbonStyle.TabPanel tabPanel9;
		private RibbonStyle.RibbonButton butAbout;

		/// <summary>
		/// Only direct children of the Servers node keep a check box. Every other node has its box
		/// stripped each time it is drawn. DrawDefault stays true, so owner drawing serves only as
		/// a per-node hook and the text still looks standard.
		/// </summary>
		private void tree_DrawNode(object sender, DrawTreeNodeEventArgs e)
		{
			// Root nodes have a null Parent, so the three branch headings lose their box too, as
			// do credential and display entries.
			if (e.Node.Parent != tnServers)
			{
				HideCheckBox(e.Node);
			}
			// Lets the control draw the node itself after the state change.
			e.DrawDefault = true;
		}

		/// <summary>
		/// Clears the state-image bits of one native tree item, which is how the tree view shows
		/// its check box. SendMessage is synchronous, so the unmanaged buffer can be freed as soon
		/// as it returns.
		/// </summary>
		private void HideCheckBox(TreeNode node)
		{
			// Fields not set stay zero or null; the mask keeps the control from reading them.
			TVITEM tvi = new TVITEM();
			tvi.hItem = node.Handle;
			tvi.mask = TVIF_STATE;
			tvi.stateMask = TVIS_STATEIMAGEMASK;
			// Zero in the masked bits means no state image.
			tvi.state = 0;

			// The buffer is sized from the managed layout, so adding or reordering fields changes
			// what the native control reads.
			IntPtr lparam = Marshal.AllocHGlobal(Marshal.SizeOf(tvi));
			// false, because the freshly allocated buffer holds no earlier structure whose strings
			// would need freeing.
			Marshal.StructureToPtr(tvi, lparam, false);
			// TVM_SETITEM takes no wParam, and the result is not checked.
			SendMessage(tvwExplorer.Handle, TVM_SETITEM, IntPtr.Zero, lparam);
			Marshal.FreeHGlobal(lparam);
		}

		public frmMain()
		{
			//
			// Requis pour la prise en charge du Concepteur Windows Forms
			//
			InitializeComponent();
			// Hidden tabs are removed before the first selection handler runs, so that handler
			// sees only the tabs the configuration allows.
			if (ConfigurationHelper.ShowUserTab == false)
			{
				tabControl1.TabPages.Remove(tabUsers);
			}
			if (ConfigurationHelper.ShowProcessTab == false)
			{
				tabControl1.TabPages.Remove(tabProcesses);
			}
			if (ConfigurationHelper.ShowSessionTab == false)
			{
				tabControl1.TabPages.Remove(tabSessions);
			}

			// Owner drawing is switched on before any node is added, so every node passes through
			// tree_DrawNode on first paint.
			tvwExplorer.DrawMode = TreeViewDrawMode.OwnerDrawText;
			tvwExplorer.DrawNode += new System.Windows.Forms.DrawTreeNodeEventHandler(this.tree_DrawNode);

			// Runs after InitializeComponent because it needs lboUnit and the five unit menu items
			// to exist.
			ShowUnitBase();
			// No SelectedIndexChanged is raised for the initial tab, so the handler is called once
			// here to set the context-menu state.
			tabControl1_SelectedIndexChanged(this, new EventArgs());

			// When the initial tab handler above ran, tnServers had no children yet, so the
			// visible list was bound with an empty server array; any load with servers comes
			// later, from LoadServers or from checking a server.
			if (ConfigurationHelper.ShowCredential == true)
			{
				// Same light blue as the form background set in SetStyle, so root headings stand
				// out from their entries.
				tnCredential.BackColor = Color.FromArgb(191, 219, 255);
				tvwExplorer.Nodes.Add(tnCredential);
				LoadCredential();
			}
			if (ConfigurationHelper.ShowDisplay == true)
			{
				tnDisplays.BackColor = Color.FromArgb(191, 219, 255);
				tvwExplorer.Nodes.Add(tnDisplays);
				LoadDisplays();
			}
			// Servers is added last. LoadServers can trigger a refresh, and that refresh reads
			// tnServers and the tab control, which must already be in place.
			tnServers.BackColor = Color.FromArgb(191, 219, 255);
			tvwExplorer.Nodes.Add(tnServers);
			LoadServers();
			// Expands the server branch so every server and its check box is visible at start.
			tnServers.ExpandAll();
		}

		protected override void Dispose(bool disposing)
		{
			// Releases the components container; the child controls themselves are disposed by
			// base.Dispose.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds every control, wires each event to its handler and suspends layout until all
		/// properties are set. The image list key order matters because tree nodes and tab pages
		/// refer to images by index, for example 12 for a server entry and 15 for the Processes
		/// tab. All five unit menu items share mnuterabyte_Click, and the ribbon buttons forward to
		/// the same handlers the invisible menu and tool strips use.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
			this.menuStrip1 = new MenuStrip();
			this.mnuFile = new ToolStripMenuItem();
			this.mnuQuit = new ToolStripMenuItem();
			this.mnuView = new ToolStripMenuItem();
			this.mnuSelectColumns = new ToolStripMenuItem();
			this.toolStripMenuItem1 = new ToolStripSeparator();
			this.mnuViewRefresh = new ToolStripMenuItem();
			this.toolsToolStripMenuItem = new ToolStripMenuItem();
			this.optionToolStripMenuItem = new ToolStripMenuItem();
			this.baseUnitToolStripMenuItem = new ToolStripMenuItem();
			this.mnuterabyte = new ToolStripMenuItem();
			this.mnugigabyte = new ToolStripMenuItem();
			this.mnumegabyte = new ToolStripMenuItem();
			this.mnukilobyte = new ToolStripMenuItem();
			this.mnubyte = new ToolStripMenuItem();
			this.mnuHelp = new ToolStripMenuItem();
			this.mnuAbout = new ToolStripMenuItem();
			this.toolStrip1 = new ToolStrip();
			this.butRefresh = new ToolStripButton();
			this.toolStripSeparator2 = new ToolStripSeparator();
			this.butSendMessage = new ToolStripButton();
			this.toolStripButton2 = new ToolStripButton();
			this.toolStripSeparator3 = new ToolStripSeparator();
			this.butDonate = new ToolStripButton();
			this.toolTip1 = new ToolTip(this.components);
			this.imageList1 = new ImageList(this.components);
			this.cmnuUser = new ContextMenuStrip(this.components);
			this.mnuLogoffSession = new ToolStripMenuItem();
			this.mnuKillProcess = new ToolStripMenuItem();
			this.mnuProcessInfo = new ToolStripMenuItem();
			this.cmnuAddCredential = new ContextMenuStrip(this.components);
			this.mnuNewCredential = new ToolStripMenuItem();
			this.mnuDeleteCredential = new ToolStripMenuItem();
			this.mnuEditCredential = new ToolStripMenuItem();
			this.cmnuServer = new ContextMenuStrip(this.components);
			this.mnuNewServer = new ToolStripMenuItem();
			this.mnuDeleteServer = new ToolStripMenuItem();
			this.mnuEditServer = new ToolStripMenuItem();
			this.toolStripMenuItem2 = new ToolStripSeparator();
			this.mnuOpenRDPSession = new ToolStripMenuItem();
			this.cmnuDisplay = new ContextMenuStrip(this.components);
			this.mnuNewDisplay = new ToolStripMenuItem();
			this.mnuDeleteDisplay = new ToolStripMenuItem();
			this.mnuEditDisplay = new ToolStripMenuItem();
			this.panel1 = new Panel();
			this.panel2 = new Panel();
			this.splitContainer1 = new SplitContainer();
			this.tvwExplorer = new TreeView();
			this.tvwObjectExplorer = new TreeView();
			this.tabControl1 = new TabControl();
			this.tabUsers = new TabPage();
			this.tabSessions = new TabPage();
			this.tabProcesses = new TabPage();
			this.lvwUsers = new UCListView();
			this.lvwSessions = new UCListView();
			this.lvwProcess = new UCListView();
			this.tabPageSwitcher1 = new RibbonStyle.TabPageSwitcher();
			this.tabStripPage1 = new RibbonStyle.TabStripPage();
			this.tabPanel9 = new RibbonStyle.TabPanel();
			this.butAbout = new RibbonStyle.RibbonButton();
			this.tabPanel7 = new RibbonStyle.TabPanel();
			this.rbutPayPal = new RibbonStyle.RibbonButton();
			this.tabPanel1 = new RibbonStyle.TabPanel();
			this.butUIRefresh = new RibbonStyle.RibbonButton();
			this.tabPnlFile = new RibbonStyle.TabPanel();
			this.butQuit = new RibbonStyle.RibbonButton();
			this.tabStripPage4 = new RibbonStyle.TabStripPage();
			this.tabMessage = new RibbonStyle.TabPanel();
			this.rbutSendMessage = new RibbonStyle.RibbonButton();
			this.tabPanel6 = new RibbonStyle.TabPanel();
			this.rbutRefresh3 = new RibbonStyle.RibbonButton();
			this.tabStripPage3 = new RibbonStyle.TabStripPage();
			this.tabPanel8 = new RibbonStyle.TabPanel();
			this.butExportExcel = new RibbonStyle.RibbonButton();
			this.tabPanel5 = new RibbonStyle.TabPanel();
			this.lboUnit = new ListBox();
			this.tabPanel4 = new RibbonStyle.TabPanel();
			this.rbutRefresh2 = new RibbonStyle.RibbonButton();
			this.tabStripPage2 = new RibbonStyle.TabStripPage();
			this.tabPanel3 = new RibbonStyle.TabPanel();
			this.rButRefresh = new RibbonStyle.RibbonButton();
			this.tabPanel2 = new RibbonStyle.TabPanel();
			this.rbutColumns = new RibbonStyle.RibbonButton();
			this.tabStrip1 = new RibbonStyle.TabStrip();
			this.tabFile = new RibbonStyle.Tab();
			this.tabVIew = new RibbonStyle.Tab();
			this.tabTools = new RibbonStyle.Tab();
			this.tabChat = new RibbonStyle.Tab();
			this.menuStrip1.SuspendLayout();
			this.toolStrip1.SuspendLayout();
			this.cmnuUser.SuspendLayout();
			this.cmnuAddCredential.SuspendLayout();
			this.cmnuServer.SuspendLayout();
			this.cmnuDisplay.SuspendLayout();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.tabControl1.SuspendLayout();
			this.tabUsers.SuspendLayout();
			this.tabSessions.SuspendLayout();
			this.tabProcesses.SuspendLayout();
			this.tabPageSwitcher1.SuspendLayout();
			this.tabStripPage1.SuspendLayout();
			this.tabPanel9.SuspendLayout();
			this.tabPanel7.SuspendLayout();
			this.tabPanel1.SuspendLayout();
			this.tabPnlFile.SuspendLayout();
			this.tabStripPage4.SuspendLayout();
			this.tabMessage.SuspendLayout();
			this.tabPanel6.SuspendLayout();
			this.tabStripPage3.SuspendLayout();
			this.tabPanel8.SuspendLayout();
			this.tabPanel5.SuspendLayout();
			this.tabPanel4.SuspendLayout();
			this.tabStripPage2.SuspendLayout();
			this.tabPanel3.SuspendLayout();
			this.tabPanel2.SuspendLayout();
			this.tabStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// menuStrip1
			// 
			this.menuStrip1.Items.AddRange(new ToolStripItem[] {
				this.mnuFile,
				this.mnuView,
				this.toolsToolStripMenuItem,
				this.mnuHelp});
			this.menuStrip1.Location = new Point(0, 0);
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.Size = new Size(1068, 24);
			this.menuStrip1.TabIndex = 0;
			this.menuStrip1.Text = "menuStrip1";
			this.menuStrip1.Visible = false;
			// 
			// mnuFile
			// 
			this.mnuFile.DropDownItems.AddRange(new ToolStripItem[] {
				this.mnuQuit});
			this.mnuFile.Name = "mnuFile";
			this.mnuFile.Size = new Size(37, 20);
			this.mnuFile.Text = "File";
			// 
			// mnuQuit
			// 
			this.mnuQuit.Name = "mnuQuit";
			this.mnuQuit.ShortcutKeys = Keys.Alt | Keys.F4;
			this.mnuQuit.Size = new Size(134, 22);
			this.mnuQuit.Text = "Exit";
			this.mnuQuit.Click += new System.EventHandler(this.mnuQuit_Click);
			// 
			// mnuView
			// 
			this.mnuView.DropDownItems.AddRange(new ToolStripItem[] {
				this.mnuSelectColumns,
				this.toolStripMenuItem1,
				this.mnuViewRefresh});
			this.mnuView.Name = "mnuView";
			this.mnuView.Size = new Size(44, 20);
			this.mnuView.Text = "View";
			// 
			// mnuSelectColumns
			// 
			this.mnuSelectColumns.Image = Properties.Resources.List_BulletsHS;
			this.mnuSelectColumns.Name = "mnuSelectColumns";
			this.mnuSelectColumns.Size = new Size(156, 22);
			this.mnuSelectColumns.Text = "Select Columns";
			this.mnuSelectColumns.Click += new System.EventHandler(this.mnuSelectColumns_Click);
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new Size(153, 6);
			// 
			// mnuViewRefresh
			// 
			this.mnuViewRefresh.Image = Properties.Resources.arrow_refresh_small;
			this.mnuViewRefresh.Name = "mnuViewRefresh";
			this.mnuViewRefresh.Size = new Size(156, 22);
			this.mnuViewRefresh.Text = "Refresh Now";
			this.mnuViewRefresh.Click += new System.EventHandler(this.butRefresh_Click);
			// 
			// toolsToolStripMenuItem
			// 
			this.toolsToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
				this.optionToolStripMenuItem});
			this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
			this.toolsToolStripMenuItem.Size = new Size(48, 20);
			this.toolsToolStripMenuItem.Text = "Tools";
			// 
			// optionToolStripMenuItem
			// 
			this.optionToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
				this.baseUnitToolStripMenuItem});
			this.optionToolStripMenuItem.Name = "optionToolStripMenuItem";
			this.optionToolStripMenuItem.Size = new Size(111, 22);
			this.optionToolStripMenuItem.Text = "Option";
			// 
			// baseUnitToolStripMenuItem
			// 
			this.baseUnitToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
				this.mnuterabyte,
				this.mnugigabyte,
				this.mnumegabyte,
				this.mnukilobyte,
				this.mnubyte});
			this.baseUnitToolStripMenuItem.Name = "baseUnitToolStripMenuItem";
			this.baseUnitToolStripMenuItem.Size = new Size(123, 22);
			this.baseUnitToolStripMenuItem.Text = "Base Unit";
			// 
			// mnuterabyte
			// 
			this.mnuterabyte.Name = "mnuterabyte";
			this.mnuterabyte.Size = new Size(127, 22);
			this.mnuterabyte.Text = "Terabyte";
			this.mnuterabyte.Click += new System.EventHandler(this.mnuterabyte_Click);
			// 
			// mnugigabyte
			// 
			this.mnugigabyte.Name = "mnugigabyte";
			this.mnugigabyte.Size = new Size(127, 22);
			this.mnugigabyte.Text = "Gigabyte";
			this.mnugigabyte.Click += new System.EventHandler(this.mnuterabyte_Click);
			// 
			// mnumegabyte
			// 
			this.mnumegabyte.Name = "mnumegabyte";
			this.mnumegabyte.Size = new Size(127, 22);
			this.mnumegabyte.Text = "Megabyte";
			this.mnumegabyte.Click += new System.EventHandler(this.mnuterabyte_Click);
			// 
			// mnukilobyte
			// 
			this.mnukilobyte.Name = "mnukilobyte";
			this.mnukilobyte.Size = new Size(127, 22);
			this.mnukilobyte.Text = "Kilobyte";
			this.mnukilobyte.Click += new System.EventHandler(this.mnuterabyte_Click);
			// 
			// mnubyte
			// 
			this.mnubyte.Name = "mnubyte";
			this.mnubyte.Size = new Size(127, 22);
			this.mnubyte.Text = "Byte";
			this.mnubyte.Click += new System.EventHandler(this.mnuterabyte_Click);
			// 
			// mnuHelp
			// 
			this.mnuHelp.DropDownItems.AddRange(new ToolStripItem[] {
				this.mnuAbout});
			this.mnuHelp.Name = "mnuHelp";
			this.mnuHelp.Size = new Size(24, 20);
			this.mnuHelp.Text = "?";
			this.mnuHelp.Visible = false;
			// 
			// mnuAbout
			// 
			this.mnuAbout.Name = "mnuAbout";
			this.mnuAbout.Size = new Size(107, 22);
			this.mnuAbout.Text = "About";
			this.mnuAbout.Click += new System.EventHandler(this.mnuAbout_Click);
			// 
			// toolStrip1
			// 
			this.toolStrip1.Items.AddRange(new ToolStripItem[] {
				this.butRefresh,
				this.toolStripSeparator2,
				this.butSendMessage,
				this.toolStripButton2,
				this.toolStripSeparator3,
				this.butDonate});
			this.toolStrip1.Location = new Point(0, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new Size(1068, 25);
			this.toolStrip1.TabIndex = 1;
			this.toolStrip1.Text = "toolStrip1";
			this.toolStrip1.Visible = false;
			// 
			// butRefresh
			// 
			this.butRefresh.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.butRefresh.Image = ((Image)(resources.GetObject("butRefresh.Image")));
			this.butRefresh.ImageTransparentColor = Color.Magenta;
			this.butRefresh.Name = "butRefresh";
			this.butRefresh.Size = new Size(23, 22);
			this.butRefresh.Text = "toolStripButton2";
			this.butRefresh.ToolTipText = "Refresh";
			this.butRefresh.Click += new System.EventHandler(this.butRefresh_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new Size(6, 25);
			// 
			// butSendMessage
			// 
			this.butSendMessage.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.butSendMessage.Image = ((Image)(resources.GetObject("butSendMessage.Image")));
			this.butSendMessage.ImageTransparentColor = Color.Magenta;
			this.butSendMessage.Name = "butSendMessage";
			this.butSendMessage.Size = new Size(23, 22);
			this.butSendMessage.Text = "toolStripButton2";
			this.butSendMessage.ToolTipText = "Send a message to session(s)";
			this.butSendMessage.Click += new System.EventHandler(this.butSendMessage_Click);
			// 
			// toolStripButton2
			// 
			this.toolStripButton2.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.toolStripButton2.Image = ((Image)(resources.GetObject("toolStripButton2.Image")));
			this.toolStripButton2.ImageTransparentColor = Color.Magenta;
			this.toolStripButton2.Name = "toolStripButton2";
			this.toolStripButton2.Size = new Size(23, 22);
			this.toolStripButton2.Text = "mnuLogoffSessions";
			this.toolStripButton2.ToolTipText = "Stop the session(s)";
			this.toolStripButton2.Click += new System.EventHandler(this.toolStripButton2_Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new Size(6, 25);
			// 
			// butDonate
			// 
			this.butDonate.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.butDonate.Image = ((Image)(resources.GetObject("butDonate.Image")));
			this.butDonate.ImageTransparentColor = Color.Magenta;
			this.butDonate.Name = "butDonate";
			this.butDonate.Size = new Size(23, 22);
			this.butDonate.Text = "Donate via PayPal";
			this.butDonate.Visible = false;
			this.butDonate.Click += new System.EventHandler(this.butDonate_Click);
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "group.ico");
			this.imageList1.Images.SetKeyName(1, "television.png");
			this.imageList1.Images.SetKeyName(2, "plugin.png");
			this.imageList1.Images.SetKeyName(3, "server.png");
			this.imageList1.Images.SetKeyName(4, "user");
			this.imageList1.Images.SetKeyName(5, "server_link.png");
			this.imageList1.Images.SetKeyName(6, "Filter2HS.png");
			this.imageList1.Images.SetKeyName(7, "229.ico");
			this.imageList1.Images.SetKeyName(8, "bug.png");
			this.imageList1.Images.SetKeyName(9, "lock.ICO");
			this.imageList1.Images.SetKeyName(10, "key.png");
			this.imageList1.Images.SetKeyName(11, "server3.ico");
			this.imageList1.Images.SetKeyName(12, "server1.ico");
			this.imageList1.Images.SetKeyName(13, "Prompt.ico");
			this.imageList1.Images.SetKeyName(14, "display.ico");
			this.imageList1.Images.SetKeyName(15, "memory.ico");
			this.imageList1.Images.SetKeyName(16, "user_red");
			this.imageList1.Images.SetKeyName(17, "k-cm-processor.ico");
			this.imageList1.Images.SetKeyName(18, "Administrator.ico");
			this.imageList1.Images.SetKeyName(19, "Internet-Explorer.ico");
			this.imageList1.Images.SetKeyName(20, "Terminal.ico");
			this.imageList1.Images.SetKeyName(21, "Excel.ico");
			this.imageList1.Images.SetKeyName(22, "folder-explorer-128x128.png");
			// 
			// cmnuUser
			// 
			this.cmnuUser.Items.AddRange(new ToolStripItem[] {
				this.mnuLogoffSession,
				this.mnuKillProcess,
				this.mnuProcessInfo});
			this.cmnuUser.Name = "cmnuUser";
			this.cmnuUser.Size = new Size(151, 70);
			// 
			// mnuLogoffSession
			// 
			this.mnuLogoffSession.Image = Properties.Resources.control_stop;
			this.mnuLogoffSession.Name = "mnuLogoffSession";
			this.mnuLogoffSession.Size = new Size(150, 22);
			this.mnuLogoffSession.Text = "Logoff session";
			this.mnuLogoffSession.Click += new System.EventHandler(this.mnuLogoffSession_Click);
			// 
			// mnuKillProcess
			// 
			this.mnuKillProcess.Image = Properties.Resources.link_break;
			this.mnuKillProcess.Name = "mnuKillProcess";
			this.mnuKillProcess.Size = new Size(150, 22);
			this.mnuKillProcess.Text = "Kill process";
			this.mnuKillProcess.Click += new System.EventHandler(this.mnuKillProcess_Click);
			// 
			// mnuProcessInfo
			// 
			this.mnuProcessInfo.Image = Properties.Resources._274_003;
			this.mnuProcessInfo.Name = "mnuProcessInfo";
			this.mnuProcessInfo.Size = new Size(150, 22);
			this.mnuProcessInfo.Text = "Process info";
			this.mnuProcessInfo.Click += new System.EventHandler(this.mnuProcessInfo_Click);
			// 
			// cmnuAddCredential
			// 
			this.cmnuAddCredential.Items.AddRange(new ToolStripItem[] {
				this.mnuNewCredential,
				this.mnuDeleteCredential,
				this.mnuEditCredential});
			this.cmnuAddCredential.Name = "cmnuUser";
			this.cmnuAddCredential.Size = new Size(163, 70);
			// 
			// mnuNewCredential
			// 
			this.mnuNewCredential.Image = Properties.Resources.key_add;
			this.mnuNewCredential.Name = "mnuNewCredential";
			this.mnuNewCredential.Size = new Size(162, 22);
			this.mnuNewCredential.Text = "New credential";
			this.mnuNewCredential.Click += new System.EventHandler(this.mnuNewCredential_Click);
			// 
			// mnuDeleteCredential
			// 
			this.mnuDeleteCredential.Image = Properties.Resources.key_delete;
			this.mnuDeleteCredential.Name = "mnuDeleteCredential";
			this.mnuDeleteCredential.Size = new Size(162, 22);
			this.mnuDeleteCredential.Text = "Delete credential";
			this.mnuDeleteCredential.Click += new System.EventHandler(this.mnuDeleteCredential_Click);
			// 
			// mnuEditCredential
			// 
			this.mnuEditCredential.Image = Properties.Resources.key_go;
			this.mnuEditCredential.Name = "mnuEditCredential";
			this.mnuEditCredential.Size = new Size(162, 22);
			this.mnuEditCredential.Text = "Edit credential";
			this.mnuEditCredential.Click += new System.EventHandler(this.mnuEditCredential_Click);
			// 
			// cmnuServer
			// 
			this.cmnuServer.Items.AddRange(new ToolStripItem[] {
				this.mnuNewServer,
				this.mnuDeleteServer,
				this.mnuEditServer,
				this.toolStripMenuItem2,
				this.mnuOpenRDPSession});
			this.cmnuServer.Name = "cmnuUser";
			this.cmnuServer.Size = new Size(171, 98);
			// 
			// mnuNewServer
			// 
			this.mnuNewServer.Image = Properties.Resources.server_add;
			this.mnuNewServer.Name = "mnuNewServer";
			this.mnuNewServer.Size = new Size(170, 22);
			this.mnuNewServer.Text = "New server";
			this.mnuNewServer.Click += new System.EventHandler(this.mnuNewServer_Click);
			// 
			// mnuDeleteServer
			// 
			this.mnuDeleteServer.Image = Properties.Resources.server_delete;
			this.mnuDeleteServer.Name = "mnuDeleteServer";
			this.mnuDeleteServer.Size = new Size(170, 22);
			this.mnuDeleteServer.Text = "Delete server";
			this.mnuDeleteServer.Click += new System.EventHandler(this.mnuDeleteServer_Click);
			// 
			// mnuEditServer
			// 
			this.mnuEditServer.Image = Properties.Resources.server_go;
			this.mnuEditServer.Name = "mnuEditServer";
			this.mnuEditServer.Size = new Size(170, 22);
			this.mnuEditServer.Text = "Edit server";
			this.mnuEditServer.Click += new System.EventHandler(this.mnuEditServer_Click);
			// 
			// toolStripMenuItem2
			// 
			this.toolStripMenuItem2.Name = "toolStripMenuItem2";
			this.toolStripMenuItem2.Size = new Size(167, 6);
			// 
			// mnuOpenRDPSession
			// 
			this.mnuOpenRDPSession.Image = Properties.Resources.mstscax_dll_I345e_0409_16_48_8bit;
			this.mnuOpenRDPSession.Name = "mnuOpenRDPSession";
			this.mnuOpenRDPSession.Size = new Size(170, 22);
			this.mnuOpenRDPSession.Text = "Open RDP Session";
			this.mnuOpenRDPSession.Click += new System.EventHandler(this.mnuOpenRDPSession_Click);
			// 
			// cmnuDisplay
			// 
			this.cmnuDisplay.Items.AddRange(new ToolStripItem[] {
				this.mnuNewDisplay,
				this.mnuDeleteDisplay,
				this.mnuEditDisplay});
			this.cmnuDisplay.Name = "cmnuUser";
			this.cmnuDisplay.Size = new Size(148, 70);
			// 
			// mnuNewDisplay
			// 
			this.mnuNewDisplay.Image = Properties.Resources.image_add;
			this.mnuNewDisplay.Name = "mnuNewDisplay";
			this.mnuNewDisplay.Size = new Size(147, 22);
			this.mnuNewDisplay.Text = "New display";
			this.mnuNewDisplay.Click += new System.EventHandler(this.mnuNewDisplay_Click);
			// 
			// mnuDeleteDisplay
			// 
			this.mnuDeleteDisplay.Image = Properties.Resources.image_delete;
			this.mnuDeleteDisplay.Name = "mnuDeleteDisplay";
			this.mnuDeleteDisplay.Size = new Size(147, 22);
			this.mnuDeleteDisplay.Text = "Delete display";
			this.mnuDeleteDisplay.Click += new System.EventHandler(this.mnuDeleteDisplay_Click);
			// 
			// mnuEditDisplay
			// 
			this.mnuEditDisplay.Image = Properties.Resources.image_edit;
			this.mnuEditDisplay.Name = "mnuEditDisplay";
			this.mnuEditDisplay.Size = new Size(147, 22);
			this.mnuEditDisplay.Text = "Edit display";
			this.mnuEditDisplay.Click += new System.EventHandler(this.mnuEditDisplay_Click);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.panel2);
			this.panel1.Controls.Add(this.tabPageSwitcher1);
			this.panel1.Controls.Add(this.tabStrip1);
			this.panel1.Dock = DockStyle.Fill;
			this.panel1.Location = new Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new Size(1068, 592);
			this.panel1.TabIndex = 4;
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.splitContainer1);
			this.panel2.Dock = DockStyle.Fill;
			this.panel2.Location = new Point(0, 113);
			this.panel2.Name = "panel2";
			this.panel2.Size = new Size(1068, 479);
			this.panel2.TabIndex = 5;
			// 
			// splitContainer1
			// 
			this.splitContainer1.Dock = DockStyle.Fill;
			this.splitContainer1.Location = new Point(0, 0);
			this.splitContainer1.Name = "splitContainer1";
			this.splitContainer1.Panel1.Controls.Add(this.tvwExplorer);
			this.splitContainer1.Panel1.Controls.Add(this.tvwObjectExplorer);
			this.splitContainer1.Panel2.Controls.Add(this.tabControl1);
			this.splitContainer1.Size = new Size(1068, 479);
			this.splitContainer1.SplitterDistance = 264;
			this.splitContainer1.TabIndex = 2;
			// 
			// tvwExplorer
			// 
			this.tvwExplorer.CheckBoxes = true;
			this.tvwExplorer.Dock = DockStyle.Fill;
			this.tvwExplorer.ImageIndex = 0;
			this.tvwExplorer.ImageList = this.imageList1;
			this.tvwExplorer.Location = new Point(0, 0);
			this.tvwExplorer.Name = "tvwExplorer";
			this.tvwExplorer.SelectedImageIndex = 0;
			this.tvwExplorer.Size = new Size(264, 479);
			this.tvwExplorer.TabIndex = 1;
			this.tvwExplorer.AfterCheck += new TreeViewEventHandler(this.tvwExplorer_AfterCheck);
			this.tvwExplorer.AfterSelect += new TreeViewEventHandler(this.tvwExplorer_AfterSelect);
			// 
			// tvwObjectExplorer
			// 
			this.tvwObjectExplorer.Dock = DockStyle.Fill;
			this.tvwObjectExplorer.Location = new Point(0, 0);
			this.tvwObjectExplorer.Name = "tvwObjectExplorer";
			this.tvwObjectExplorer.Size = new Size(264, 479);
			this.tvwObjectExplorer.TabIndex = 0;
			// 
			// tabControl1
			// 
			this.tabControl1.ContextMenuStrip = this.cmnuUser;
			this.tabControl1.Controls.Add(this.tabUsers);
			this.tabControl1.Controls.Add(this.tabSessions);
			this.tabControl1.Controls.Add(this.tabProcesses);
			this.tabControl1.Dock = DockStyle.Fill;
			this.tabControl1.ImageList = this.imageList1;
			this.tabControl1.Location = new Point(0, 0);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new Size(800, 479);
			this.tabControl1.TabIndex = 0;
			this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
			// 
			// tabUsers
			// 
			this.tabUsers.Controls.Add(this.lvwUsers);
			this.tabUsers.ImageIndex = 0;
			this.tabUsers.Location = new Point(4, 23);
			this.tabUsers.Name = "tabUsers";
			this.tabUsers.Padding = new Padding(3);
			this.tabUsers.Size = new Size(792, 452);
			this.tabUsers.TabIndex = 0;
			this.tabUsers.Text = "Users";
			this.tabUsers.UseVisualStyleBackColor = true;
			// 
			// tabSessions
			// 
			this.tabSessions.Controls.Add(this.lvwSessions);
			this.tabSessions.ImageIndex = 13;
			this.tabSessions.Location = new Point(4, 23);
			this.tabSessions.Name = "tabSessions";
			this.tabSessions.Padding = new Padding(3);
			this.tabSessions.Size = new Size(792, 452);
			this.tabSessions.TabIndex = 1;
			this.tabSessions.Text = "Sessions";
			this.tabSessions.UseVisualStyleBackColor = true;
			// 
			// tabProcesses
			// 
			this.tabProcesses.Controls.Add(this.lvwProcess);
			this.tabProcesses.ImageIndex = 15;
			this.tabProcesses.Location = new Point(4, 23);
			this.tabProcesses.Name = "tabProcesses";
			this.tabProcesses.Size = new Size(792, 452);
			this.tabProcesses.TabIndex = 2;
			this.tabProcesses.Text = "Processes";
			this.tabProcesses.UseVisualStyleBackColor = true;
			// 
			// lvwUsers
			// 
			this.lvwUsers.ContextMenuStrip = this.cmnuUser;
			this.lvwUsers.Dock = DockStyle.Fill;
			this.lvwUsers.Location = new Point(3, 3);
			this.lvwUsers.Name = "lvwUsers";
			this.lvwUsers.Size = new Size(786, 446);
			this.lvwUsers.SmallImageList = this.imageList1;
			this.lvwUsers.TabIndex = 0;
			this.lvwUsers.UseCompatibleStateImageBehavior = false;
			// 
			// lvwSessions
			// 
			this.lvwSessions.Dock = DockStyle.Fill;
			this.lvwSessions.Location = new Point(3, 3);
			this.lvwSessions.Name = "lvwSessions";
			this.lvwSessions.Size = new Size(786, 446);
			this.lvwSessions.SmallImageList = this.imageList1;
			this.lvwSessions.TabIndex = 1;
			this.lvwSessions.UseCompatibleStateImageBehavior = false;
			// 
			// lvwProcess
			// 
			this.lvwProcess.Dock = DockStyle.Fill;
			this.lvwProcess.Location = new Point(0, 0);
			this.lvwProcess.Name = "lvwProcess";
			this.lvwProcess.Size = new Size(792, 452);
			this.lvwProcess.SmallImageList = this.imageList1;
			this.lvwProcess.TabIndex = 2;
			this.lvwProcess.UseCompatibleStateImageBehavior = false;
			// 
			// tabPageSwitcher1
			// 
			this.tabPageSwitcher1.BackColor = Color.FromArgb(191, 219, 255);
			this.tabPageSwitcher1.Controls.Add(this.tabStripPage1);
			this.tabPageSwitcher1.Controls.Add(this.tabStripPage4);
			this.tabPageSwitcher1.Controls.Add(this.tabStripPage3);
			this.tabPageSwitcher1.Controls.Add(this.tabStripPage2);
			this.tabPageSwitcher1.Dock = DockStyle.Top;
			this.tabPageSwitcher1.Location = new Point(0, 22);
			this.tabPageSwitcher1.Name = "tabPageSwitcher1";
			this.tabPageSwitcher1.SelectedTabStripPage = this.tabStripPage1;
			this.tabPageSwitcher1.Size = new Size(1068, 91);
			this.tabPageSwitcher1.TabIndex = 4;
			this.tabPageSwitcher1.TabStrip = this.tabStrip1;
			this.tabPageSwitcher1.Text = "tabPageSwitcher1";
			// 
			// tabStripPage1
			// 
			this.tabStripPage1.BaseColor = Color.FromArgb(215, 227, 242);
			this.tabStripPage1.BaseColorOn = Color.FromArgb(215, 227, 242);
			this.tabStripPage1.Caption = "";
			this.tabStripPage1.Controls.Add(this.tabPanel9);
			this.tabStripPage1.Controls.Add(this.tabPanel7);
			this.tabStripPage1.Controls.Add(this.tabPanel1);
			this.tabStripPage1.Controls.Add(this.tabPnlFile);
			this.tabStripPage1.Dock = DockStyle.Fill;
			this.tabStripPage1.Location = new Point(4, 0);
			this.tabStripPage1.Name = "tabStripPage1";
			this.tabStripPage1.Opacity = 255;
			this.tabStripPage1.Padding = new Padding(0, 3, 0, 0);
			this.tabStripPage1.Size = new Size(1060, 89);
			this.tabStripPage1.Speed = 8;
			this.tabStripPage1.TabIndex = 0;
			// 
			// tabPanel9
			// 
			this.tabPanel9.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.tabPanel9.BackColor = Color.Transparent;
			this.tabPanel9.BaseColor = Color.FromArgb(215, 227, 242);
			this.tabPanel9.BaseColorOn = Color.FromArgb(215, 227, 242);
			this.tabPanel9.Caption = "About  ";
			this.tabPanel9.Controls.Add(this.butAbout);
			this.tabPanel9.Location = new Point(976, 2);
			this.tabPanel9.Name = "tabPanel9";
			this.tabPanel9.Opacity = 255;
			this.tabPanel9.Size = new Size(81, 83);
			this.tabPanel9.Speed = 1;
			this.tabPanel9.TabIndex = 1;
			// 
			// butAbout
			// 
			this.butAbout.BackColor = Color.Transparent;
			this.butAbout.BackgroundImageLayout = ImageLayout.Stretch;
			this.butAbout.filename = null;
			this.butAbout.FlatAppearance.BorderColor = Color.FromArgb(100, 255, 255, 255);
			this.butAbout.FlatAppearance.BorderSize = 0;
			this.butAbout.FlatAppearance.MouseDownBackColor = Color.FromArgb(100, 255, 255, 255);
			this.butAbout.FlatAppearance.MouseOverBackColor = Color.FromArgb(100, 255, 255, 255);
			this.butAbout.FlatStyle = FlatStyle.Flat;
			this.butAbout.folder = null;
			this.butAbout.Image = Properties.Resources.about1;
			this.butAbout.ImageAlign = ContentAlignment.TopCenter;
			this.butAbout.img = Properties.Resources.about1;
			this.butAbout.img_back = null;
			this.butAbout.img_click = Properties.Resources.B_click1;
			this.butAbout.img_on = Properties.Resources.B_on1;
			this.butAbout.InfoColor = Color.FromArgb(201, 217, 239);
			this.butAbout.InfoComment = "";
			this.butAbout.InfoImage = "";
			this.butAbout.InfoTitle = "";
			this.butAbout.Location = new Point(13, 4);
			this.butAbout.Name = "butAbout";
			this.butAbout.Size = new Size(48, 61);
			this.butAbout.TabIndex = 0;
			this.butAbout.TextAlign = ContentAlignment.BottomCenter;
			this.toolTip1.SetToolTip(this.butAbout, "About");
			this.butAbout.UseVisualStyleBackColor = true;
			this.butAbout.Click += new System.EventHandler(this.butAbout_Click);
			// 
			// tabPanel7
			// 
			this.tabPanel7.BackColor = Color.Transparent;
			this.tabPanel7.BaseColor = Color.FromArgb(215, 227, 242);
			this.tabPanel7.BaseColorOn = Color.FromArgb(215, 227, 242);
			this.tabPanel7.Caption = "PayPal donate";
			this.tabPanel7.Controls.Add(this.rbutPayPal);
			this.tabPanel7.Location = new Point(180, 3);
			this.tabPanel7.Name = "tabPanel7";
			this.tabPanel7.Opacity = 255;
			this.tabPanel7.Size = new Size(119, 83);
			this.tabPanel7.Speed = 1;
			this.tabPanel7.TabIndex = 1;
			// 
			// rbutPayPal
			// 
			this.rbutPayPal.BackColor = Color.Transparent;
			this.rbutPayPal.BackgroundImageLayout = ImageLayout.Stretch;
			this.rbutPayPal.filename = null;
			this.rbutPayPal.FlatAppearance.BorderColor = Color.FromArgb(100, 255, 255, 255);
			this.rbutPayPal.FlatAppearance.BorderSize = 0;
			this.rbutPayPal.FlatAppearance.MouseDownBackColor = Color.FromArgb(100, 255, 255, 255);
			this.rbutPayPal.FlatAppearance.MouseOverBackColor = Color.FromArgb(100, 255, 255, 255);
			this.rbutPayPal.FlatStyle = FlatStyle.Flat;
			this.rbutPayPal.folder = null;
			this.rbutPayPal.Image = Properties.Resources.PayPal;
			this.rbutPayPal.ImageAlign = ContentAlignment.TopCenter;
			this.rbutPayPal.img = Properties.Resources.PayPal;
			this.rbutPayPal.img_back = null;
			this.rbutPayPal.img_click = Properties.Resources.B_click1;
			this.rbutPayPal.img_on = Properties.Resources.B_on1;
			this.rbutPayPal.InfoColor = Color.FromArgb(201, 217, 239);
			this.rbutPayPal.InfoComment = "";
			this.rbutPayPal.InfoImage = "";
			this.rbutPayPal.InfoTitle = "";
			this.rbutPayPal.Location = new Point(9, 4);
			this.rbutPayPal.Name = "rbutPayPal";
			this.rbutPayPal.Size = new Size(101, 48);
			this.rbutPayPal.TabIndex = 0;
			this.rbutPayPal.TextAlign = ContentAlignment.BottomCenter;
			this.toolTip1.SetToolTip(this.rbutPayPal, "Donate via PayPal");
			this.rbutPayPal.UseVisualStyleBackColor = true;
			this.rbutPayPal.Click += new System.EventHandler(this.butDonate_Click);
			// 
			// tabPanel1
			// 
			this.tabPanel1.BackColor = Color.Transparent;
			this.tabPanel1.BaseColor = Color.FromArgb(215, 227, 242);
			this.tabPanel1.BaseColorOn = Color.FromArgb(215, 227, 242);
			this.tabPanel1.Caption = "Refresh";
			this.tabPanel1.Controls.Add(this.butUIRefresh);
			this.tabPanel1.Location = new Point(3, 3);
			this.tabPanel1.Name = "tabPanel1";
			this.tabPanel1.Opacity = 255;
			this.tabPanel1.Size = new Size(86, 83);
			this.tabPanel1.Speed = 1;
			this.tabPanel1.TabIndex = 1;
			this.toolTip1.SetToolTip(this.tabPanel1, "Refresh");
			// 
			// butUIRefresh
			// 
			this.butUIRefresh.BackColor = Color.Transparent;
			this.butUIRefresh.BackgroundImageLayout = ImageLayout.Stretch;
			this.butUIRefresh.filename = null;
			this.butUIRefresh.FlatAppearance.BorderColor = Color.FromArgb(100, 255, 255, 255);
			this.butUIRefresh.FlatAppearance.BorderSize = 0;
			this.butUIRefresh.FlatAppearance.MouseDownBackColor = Color.FromArgb(100, 255, 255, 255);
			this.butUIRefresh.FlatAppearance.MouseOverBackColor = Color.FromArgb(100, 255, 255, 255);
			this.butUIRefresh.FlatStyle = FlatStyle.Flat;
			this.butUIRefresh.folder = null;
			this.butUIRefresh.Image = Properties.Resources.refresh;
			this.butUIRefresh.ImageAlign = ContentAlignment.TopCenter;
			this.butUIRefresh.img = Properties.Resources.refresh;
			this.butUIRefresh.img_back = null;
			this.butUIRefresh.img_click = Properties.Resources.B_click1;
			this.butUIRefresh.img_on = Properties.Resources.B_on1;
			this.butUIRefresh.InfoColor = Color.FromArgb(201, 217, 239);
			this.butUIRefresh.InfoComment = "";
			this.butUIRefresh.InfoImage = "";
			this.butUIRefresh.InfoTitle = "";
			this.butUIRefresh.Location = new Point(11, 4);
			this.butUIRefresh.Name = "butUIRefresh";
			this.butUIRefresh.Size = new Size(64, 61);
			this.butUIRefresh.TabIndex = 0;
			this.butUIRefresh.TextAlign = ContentAlignment.BottomCenter;
			this.toolTip1.SetToolTip(this.butUIRefresh, "Refresh");
			this.butUIRefresh.UseVisualStyleBackColor = true;
			this.butUIRefresh.Click += new System.EventHandler(this.butUIRefresh_Click);
			// 
			// tabPnlFile
			// 
			this.tabPnlFile.BackColor = Color.Transparent;
			this.tabPnlFile.BaseColor = Color.FromArgb(215, 227, 242);
			this.tabPnlFile.BaseColorOn = Color.FromArgb(215, 227, 242);
			this.tabPnlFile.Caption = "Application";
			this.tabPnlFile.Controls.Add(this.butQuit);
			this.tabPnlFile.Location = new Point(93, 3);
			this.tabPnlFile.Name = "tabPnlFile";
			this.tabPnlFile.Opacity = 255;
			this.tabPnlFile.Size = new Size(81, 83);
			this.tabPnlFile.Speed = 1;
			this.tabPnlFile.TabIndex = 0;
			// 
			// butQuit
			// 
			this.butQuit.BackColor = Color.Transparent;
			this.butQuit.BackgroundImageLayout = ImageLayout.Stretch;
			this.butQuit.filename = null;
			this.butQuit.FlatAppearance.BorderColor = Color.FromArgb(100, 255, 255, 255);
			this.butQuit.FlatAppearance.BorderSize = 0;
			this.butQuit.FlatAppearance.MouseDownBackColor = Color.FromArgb(100, 255, 255, 255);
			this.butQuit.FlatAppearance.MouseOverBackColor = Color.FromArgb(100, 255, 255, 255);
			this.butQuit.FlatStyle = FlatStyle.Flat;
			this.butQuit.folder = null;
			this.butQuit.Image = Properties.Resources.Shutdown48;
			this.butQuit.ImageAlign = ContentAlignment.TopCenter;
			this.butQuit.img = Properties.Resources.Shutdown48;
			this.butQuit.img_back = null;
			this.butQuit.img_click = Properties.Resources.B_click1;
			this.butQuit.img_on = Properties.Resources.B_on1;
			this.butQuit.InfoColor = Color.FromArgb(201, 217, 239);
			this.butQuit.InfoComment = "";
			this.butQuit.InfoImage = "";
			this.butQuit.InfoTitle = "";
			this.butQuit.Location = new Point(13, 4);
			this.butQuit.Name = "butQuit";
			this.butQuit.Size = new Size(48, 61);
			this.butQuit.TabIndex = 0;
			this.butQuit.TextAlign = ContentAlignment.BottomCenter;
			this.toolTip1.SetToolTip(this.butQuit, "Quit");
			this.butQuit.UseVisualStyleBackColor = true;
			this.butQuit.Click += new System.EventHandler(this.butQuit_Click);
			// 
			// tabStripPage4
			// 
			this.tabStripPage4.BaseColor = Color.FromArgb(215, 227, 242);
			this.tabStripPage4.BaseColorOn = Color.FromArgb(215, 227, 242);
			this.tabStripPage4.Caption = "";
			this.tabStripPage4.Controls.Add(this.tabMessage);
			this.tabStripPage4.Controls.Add(this.tabPanel6);
			this.tabStripPage4.Dock = DockStyle.Fill;
			this.tabStripPage4.Location = new Point(4, 0);
			this.tabStripPage4.Name = "tabStripPage4";
			this.tabStripPage4.Opacity = 255;
			this.tabStripPage4.Padding = new Padding(0, 3, 0, 0);
			this.tabStripPage4.Size = new Size(1060, 89);
			this.tabStripPage4.Speed = 8;
			this.tabStripPage4.TabIndex = 3;
			// 
			// tabMessage
			// 
			this.tabMessage.BackColor = Color.Transparent;
			this.tabMessage.BaseColor = Color.FromArgb(215, 227, 242);
			this.tabMessage.BaseColorOn = Color.FromArgb(215, 227, 242);
			this.tabMessage.Caption = "Message";
			this.tabMessage.Controls.Add(this.rbutSendMessage);
			this.tabMessage.Location = new Point(94, 3);
			this.tabMessage.Name = "tabMessage";
			this.tabMessage.Opacity = 255;
			this.tabMessage.Size = new Size(86, 83);
			this.tabMessage.Speed = 1;
			this.tabMessage.TabIndex = 5;
			this.toolTip1.SetToolTip(this.tabMessage, "Message");
			// 
			// rbutSendMessage
			// 
			this.rbutSendMessage.BackColor = Color.Transparent;
			this.rbutSendMessage.BackgroundImageLayout = ImageLayout.Stretch;
			this.rbutSendMessage.filename = null;
			this.rbutSendMessage.FlatAppearance.BorderColor = Color.FromArgb(100, 255, 255, 255);
			this.rbutSendMessage.FlatAppearance.BorderSize = 0;
			this.rbutSendMessage.FlatAppearance.MouseDownBackColor = Color.FromArgb(100, 255, 255, 255);
			this.rbutSendMessage.FlatAppearance.MouseOverBackColor = Color.FromArgb(100, 255, 255, 255);
			this.rbutSendMessage.FlatStyle = FlatStyle.Flat;
			this.rbutSendMessage.folder = null;
			this.rbutSendMessage.Image = Properties.Resources.Chat_Alt48;
			this.rbutSendMessage.ImageAlign = ContentAlignment.TopCenter;
			this.rbutSendMessage.img = Properties.Resources.Chat_Alt48;
			this.rbutSendMessage.img_back = null;
			this.rbutSendMessage.img_click = Properties.Resources.B_click1;
			this.rbutSendMessage.img_on = Properties.Resources.B_on1;
			this.rbutSendMessage.InfoColor = Color.FromArgb(201, 217, 239);
			this.rbutSendMessage.InfoComment = "";
			this.rbutSendMessage.InfoImage = "";
			this.rbutSendMessage.InfoTitle = "";
			this.rbutSendMessage.Location = new Point(11, 4);
			this.rbutSendMessage.Name = "rbutSendMessage";
			this.rbutSendMessage.Size = new Size(64, 61);
			this.rbutSendMessage.TabIndex = 0;
			this.rbutSendMessage.TextAlign = ContentAlignment.BottomCenter;
			this.toolTip1.SetToolTip(this.rbutSendMessage, "Send a message to user");
			this.rbutSendMessage.UseVisualStyleBackColor = true;
			this.rbutSendMessage.Click += new System.EventHandler(this.rbutSendMessage_Click);
			// 
			// tabPanel6
			// 
			this.tabPanel6.BackColor = Color.Transparent;
			this.tabPanel6.BaseColor = Color.FromArgb(215, 227, 242);
			this.tabPanel6.BaseColorOn = Color.FromArgb(215, 227, 242);
			this.tabPanel6.Caption = "Refresh";
			this.tabPanel6.Controls.Add(this.rbutRefresh3);
			this.tabPanel6.Location = new Point(3, 3);
			this.tabPanel6.Name = "tabPanel6";
			this.tabPanel6.Opacity = 255;
			this.tabPanel6.Size = new Size(86, 83);
			this.tabPanel6.Speed = 1;
			this.tabPanel6.TabIndex = 4;
			this.toolTip1.SetToolTip(this.tabPanel6, "Refresh");
			// 
			// rbutRefresh3
			// 
			this.rbutRefresh3.BackColor = Color.Transparent;
			this.rbutRefresh3.BackgroundImageLayout = ImageLayout.Stretch;
			this.rbutRefresh3.filename = null;
			this.rbutRefresh3.FlatAppearance.BorderColor = Color.FromArgb(100, 255, 255, 255);
			this.rbutRefresh3.FlatAppearance.BorderSize = 0;
			this.rbutRefresh3.FlatAppearance.MouseDownBackColor = Color.FromArgb(100, 255, 255, 255);
			this.rbutRefresh3.FlatAppearance.MouseOverBackColor = Color.FromArgb(100, 255, 255, 255);
			this.rbutRefresh3.FlatStyle = FlatStyle.Flat;
			this.rbutRefresh3.folder = null;
			this.rbutRefresh3.Image = Properties.Resources.refresh;
			this.rbutRefresh3.ImageAlign = ContentAlignment.TopCenter;
			this.rbutRefresh3.img = Properties.Resources.refresh;
			this.rbutRefresh3.img_back = null;
			this.rbutRefresh3.img_click = Properties.Resources.B_click1;
			this.rbutRefresh3.img_on = Properties.Resources.B_on1;
			this.rbutRefresh3.InfoColor = Color.FromArgb(201, 217, 239);
			this.rbutRefresh3.InfoComment = "";
			this.rbutRefresh3.InfoImage = "";
			this.rbutRefresh3.InfoTitle = "";
			this.rbutRefresh3.Location = new Point(11, 4);
			this.rbutRefresh3.Name = "rbutRefresh3";
			this.rbutRefresh3.Size = new Size(64, 61);
			this.rbutRefresh3.TabIndex = 0;
			this.rbutRefresh3.TextAlign = ContentAlignment.BottomCenter;
			this.toolTip1.SetToolTip(this.rbutRefresh3, "Refresh list");
			this.rbutRefresh3.UseVisualStyleBackColor = true;
			this.rbutRefresh3.Click += new System.EventHandler(this.rbutRefresh3_Click);
			// 
			// tabStripPage3
			// 
			this.tabStripPage3.BaseColor = Color.FromArgb(215, 227, 242);
			this.tabStripPage3.BaseColorOn = Color.FromArgb(215, 227, 242);
			this.tabStripPage3.Caption = "";
			this.tabStripPage3.Controls.Add(this.tabPanel8);
			this.tabStripPage3.Controls.Add(this.tabPanel5);
			this.tabStripPage3.Controls.Add(this.tabPanel4);
			this.tabStripPage3.Dock = DockStyle.Fill;
			this.tabStripPage3.Location = new Point(4, 0);
			this.tabStripPage3.Name = "tabStripPage3";
			this.tabStripPage3.Opacity = 255;
			this.tabStripPage3.Padding = new Padding(0, 3, 0, 0);
			this.tabStripPage3.Size = new Size(1060, 89);
			this.tabStripPage3.Speed = 8;
			this.tabStripPage3.TabIndex = 2;
			// 
			// tabPanel8
			// 
			this.tabPanel8.BackColor = Color.Transparent;
			this.tabPanel8.BaseColor = Color.FromArgb(215, 227, 242);
			this.tabPanel8.BaseColorOn = Color.FromArgb(215, 227, 242);
			this.tabPanel8.Caption = "Export";
			this.tabPanel8.Controls.Add(this.butExportExcel);
			this.tabPanel8.Location = new Point(264, 3);
			this.tabPanel8.Name = "tabPanel8";
			this.tabPanel8.Opacity = 255;
			this.tabPanel8.Size = new Size(86, 83);
			this.tabPanel8.Speed = 1;
			this.tabPanel8.TabIndex = 4;
			this.toolTip1.SetToolTip(this.tabPanel8, "Export");
			// 
			// butExportExcel
			// 
			this.butExportExcel.BackColor = Color.Transparent;
			this.butExportExcel.BackgroundImageLayout = ImageLayout.Stretch;
			this.butExportExcel.filename = null;
			this.butExportExcel.FlatAppearance.BorderColor = Color.FromArgb(100, 255, 255, 255);
			this.butExportExcel.FlatAppearance.BorderSize = 0;
			this.butExportExcel.FlatAppearance.MouseDownBackColor = Color.FromArgb(100, 255, 255, 255);
			this.butExportExcel.FlatAppearance.MouseOverBackColor = Color.FromArgb(100, 255, 255, 255);
			this.butExportExcel.FlatStyle = FlatStyle.Flat;
			this.butExportExcel.folder = null;
			this.butExportExcel.Image = Properties.Resources.excel48;
			this.butExportExcel.ImageAlign = ContentAlignment.TopCenter;
			this.butExportExcel.img = Properties.Resources.excel48;
			this.butExportExcel.img_back = null;
			this.butExportExcel.img_click = Properties.Resources.B_click1;
			this.butExportExcel.img_on = Properties.Resources.B_on1;
			this.butExportExcel.InfoColor = Color.FromArgb(201, 217, 239);
			this.butExportExcel.InfoComment = "";
			this.butExportExcel.InfoImage = "";
			this.butExportExcel.InfoTitle = "";
			this.butExportExcel.Location = new Point(11, 4);
			this.butExportExcel.Name = "butExportExcel";
			this.butExportExcel.Size = new Size(64, 61);
			this.butExportExcel.TabIndex = 0;
			this.butExportExcel.TextAlign = ContentAlignment.BottomCenter;
			this.toolTip1.SetToolTip(this.butExportExcel, "Export current list to Excel file");
			this.butExportExcel.UseVisualStyleBackColor = true;
			this.butExportExcel.Click += new System.EventHandler(this.butExportExcel_Click);
			// 
			// tabPanel5
			// 
			this.tabPanel5.BackColor = Color.Transparent;
			this.tabPanel5.BaseColor = Color.FromArgb(215, 227, 242);
			this.tabPanel5.BaseColorOn = Color.FromArgb(215, 227, 242);
			this.tabPanel5.Caption = "Base unit";
			this.tabPanel5.Controls.Add(this.lboUnit);
			this.tabPanel5.Location = new Point(93, 3);
			this.tabPanel5.Name = "tabPanel5";
			this.tabPanel5.Opacity = 255;
			this.tabPanel5.Size = new Size(168, 83);
			this.tabPanel5.Speed = 1;
			this.tabPanel5.TabIndex = 5;
			// 
			// lboUnit
			// 
			this.lboUnit.BackColor = Color.White;
			this.lboUnit.FormattingEnabled = true;
			this.lboUnit.Items.AddRange(new object[] {
				"Terabyte",
				"Gigabyte",
				"Megabyte",
				"Kilobyte",
				"Byte"});
			this.lboUnit.Location = new Point(5, 4);
			this.lboUnit.Name = "lboUnit";
			this.lboUnit.Size = new Size(155, 56);
			this.lboUnit.TabIndex = 0;
			this.lboUnit.SelectedIndexChanged += new System.EventHandler(this.lboUnit_SelectedIndexChanged);
			// 
			// tabPanel4
			// 
			this.tabPanel4.BackColor = Color.Transparent;
			this.tabPanel4.BaseColor = Color.FromArgb(215, 227, 242);
			this.tabPanel4.BaseColorOn = Color.FromArgb(215, 227, 242);
			this.tabPanel4.Caption = "Refresh";
			this.tabPanel4.Controls.Add(this.rbutRefresh2);
			this.tabPanel4.Location = new Point(3, 3);
			this.tabPanel4.Name = "tabPanel4";
			this.tabPanel4.Opacity = 255;
			this.tabPanel4.Size = new Size(86, 83);
			this.tabPanel4.Speed = 1;
			this.tabPanel4.TabIndex = 3;
			this.toolTip1.SetToolTip(this.tabPanel4, "Refresh");
			// 
			// rbutRefresh2
			// 
			this.rbutRefresh2.BackColor = Color.Transparent;
			this.rbutRefresh2.BackgroundImageLayout = ImageLayout.Stretch;
			this.rbutRefresh2.filename = null;
			this.rbutRefresh2.FlatAppearance.BorderColor = Color.FromArgb(100, 255, 255, 255);
			this.rbutRefresh2.FlatAppearance.BorderSize = 0;
			this.rbutRefresh2.FlatAppearance.MouseDownBackColor = Color.FromArgb(100, 255, 255, 255);
			this.rbutRefresh2.FlatAppearance.MouseOverBackColor = Color.FromArgb(100, 255, 255, 255);
			this.rbutRefresh2.FlatStyle = FlatStyle.Flat;
			this.rbutRefresh2.folder = null;
			this.rbutRefresh2.Image = Properties.Resources.refresh;
			this.rbutRefresh2.ImageAlign = ContentAlignment.TopCenter;
			this.rbutRefresh2.img = Properties.Resources.refresh;
			this.rbutRefresh2.img_back = null;
			this.rbutRefresh2.img_click = Properties.Resources.B_click1;
			this.rbutRefresh2.img_on = Properties.Resources.B_on1;
			this.rbutRefresh2.InfoColor = Color.FromArgb(201, 217, 239);
			this.rbutRefresh2.InfoComment = "";
			this.rbutRefresh2.InfoImage = "";
			this.rbutRefresh2.InfoTitle = "";
			this.rbutRefresh2.Location = new Point(11, 4);
			this.rbutRefresh2.Name = "rbutRefresh2";
			this.rbutRefresh2.Size = new Size(64, 61);
			this.rbutRefresh2.TabIndex = 0;
			this.rbutRefresh2.TextAlign = ContentAlignment.BottomCenter;
			this.toolTip1.SetToolTip(this.rbutRefresh2, "Refresh list");
			this.rbutRefresh2.UseVisualStyleBackColor = true;
			this.rbutRefresh2.Click += new System.EventHandler(this.rbutRefresh2_Click);
			// 
			// tabStripPage2
			// 
			this.tabStripPage2.BaseColor = Color.FromArgb(215, 227, 242);
			this.tabStripPage2.BaseColorOn = Color.FromArgb(215, 227, 242);
			this.tabStripPage2.Caption = "";
			this.tabStripPage2.Controls.Add(this.tabPanel3);
			this.tabStripPage2.Controls.Add(this.tabPanel2);
			this.tabStripPage2.Dock = DockStyle.Fill;
			this.tabStripPage2.Location = new Point(4, 0);
			this.tabStripPage2.Name = "tabStripPage2";
			this.tabStripPage2.Opacity = 255;
			this.tabStripPage2.Padding = new Padding(0, 3, 0, 0);
			this.tabStripPage2.Size = new Size(1060, 89);
			this.tabStripPage2.Speed = 8;
			this.tabStripPage2.TabIndex = 1;
			// 
			// tabPanel3
			// 
			this.tabPanel3.BackColor = Color.Transparent;
			this.tabPanel3.BaseColor = Color.FromArgb(215, 227, 242);
			this.tabPanel3.BaseColorOn = Color.FromArgb(215, 227, 242);
			this.tabPanel3.Caption = "Refresh";
			this.tabPanel3.Controls.Add(this.rButRefresh);
			this.tabPanel3.Location = new Point(3, 3);
			this.tabPanel3.Name = "tabPanel3";
			this.tabPanel3.Opacity = 255;
			this.tabPanel3.Size = new Size(86, 83);
			this.tabPanel3.Speed = 1;
			this.tabPanel3.TabIndex = 2;
			this.toolTip1.SetToolTip(this.tabPanel3, "Refresh");
			// 
			// rButRefresh
			// 
			this.rButRefresh.BackColor = Color.Transparent;
			this.rButRefresh.BackgroundImageLayout = ImageLayout.Stretch;
			this.rButRefresh.filename = null;
			this.rButRefresh.FlatAppearance.BorderColor = Color.FromArgb(100, 255, 255, 255);
			this.rButRefresh.FlatAppearance.BorderSize = 0;
			this.rButRefresh.FlatAppearance.MouseDownBackColor = Color.FromArgb(100, 255, 255, 255);
			this.rButRefresh.FlatAppearance.MouseOverBackColor = Color.FromArgb(100, 255, 255, 255);
			this.rButRefresh.FlatStyle = FlatStyle.Flat;
			this.rButRefresh.folder = null;
			this.rButRefresh.Image = Properties.Resources.refresh;
			this.rButRefresh.ImageAlign = ContentAlignment.TopCenter;
			this.rButRefresh.img = Properties.Resources.refresh;
			this.rButRefresh.img_back = null;
			this.rButRefresh.img_click = Properties.Resources.B_click1;
			this.rButRefresh.img_on = Properties.Resources.B_on1;
			this.rButRefresh.InfoColor = Color.FromArgb(201, 217, 239);
			this.rButRefresh.InfoComment = "";
			this.rButRefresh.InfoImage = "";
			this.rButRefresh.InfoTitle = "";
			this.rButRefresh.Location = new Point(11, 4);
			this.rButRefresh.Name = "rButRefresh";
			this.rButRefresh.Size = new Size(64, 61);
			this.rButRefresh.TabIndex = 0;
			this.rButRefresh.TextAlign = ContentAlignment.BottomCenter;
			this.toolTip1.SetToolTip(this.rButRefresh, "Refresh list");
			this.rButRefresh.UseVisualStyleBackColor = true;
			this.rButRefresh.Click += new System.EventHandler(this.rButRefresh_Click);
			// 
			// tabPanel2
			// 
			this.tabPanel2.BackColor = Color.Transparent;
			this.tabPanel2.BaseColor = Color.FromArgb(215, 227, 242);
			this.tabPanel2.BaseColorOn = Color.FromArgb(215, 227, 242);
			this.tabPanel2.Caption = "Columns  ";
			this.tabPanel2.Controls.Add(this.rbutColumns);
			this.tabPanel2.Location = new Point(93, 3);
			this.tabPanel2.Name = "tabPanel2";
			this.tabPanel2.Opacity = 255;
			this.tabPanel2.Size = new Size(61, 83);
			this.tabPanel2.Speed = 1;
			this.tabPanel2.TabIndex = 1;
			// 
			// rbutColumns
			// 
			this.rbutColumns.BackColor = Color.Transparent;
			this.rbutColumns.BackgroundImageLayout = ImageLayout.Stretch;
			this.rbutColumns.filename = null;
			this.rbutColumns.FlatAppearance.BorderColor = Color.FromArgb(100, 255, 255, 255);
			this.rbutColumns.FlatAppearance.BorderSize = 0;
			this.rbutColumns.FlatAppearance.MouseDownBackColor = Color.FromArgb(100, 255, 255, 255);
			this.rbutColumns.FlatAppearance.MouseOverBackColor = Color.FromArgb(100, 255, 255, 255);
			this.rbutColumns.FlatStyle = FlatStyle.Flat;
			this.rbutColumns.folder = null;
			this.rbutColumns.Image = Properties.Resources.Columns;
			this.rbutColumns.ImageAlign = ContentAlignment.TopCenter;
			this.rbutColumns.img = Properties.Resources.Columns;
			this.rbutColumns.img_back = null;
			this.rbutColumns.img_click = Properties.Resources.B_click1;
			this.rbutColumns.img_on = Properties.Resources.B_on1;
			this.rbutColumns.InfoColor = Color.FromArgb(201, 217, 239);
			this.rbutColumns.InfoComment = "";
			this.rbutColumns.InfoImage = "";
			this.rbutColumns.InfoTitle = "";
			this.rbutColumns.Location = new Point(5, 4);
			this.rbutColumns.Name = "rbutColumns";
			this.rbutColumns.Size = new Size(48, 61);
			this.rbutColumns.TabIndex = 0;
			this.rbutColumns.TextAlign = ContentAlignment.BottomCenter;
			this.toolTip1.SetToolTip(this.rbutColumns, "Select displayed columns");
			this.rbutColumns.UseVisualStyleBackColor = true;
			this.rbutColumns.Click += new System.EventHandler(this.rbutColumns_Click);
			// 
			// tabStrip1
			// 
			this.tabStrip1.AutoSize = false;
			this.tabStrip1.BackColor = Color.FromArgb(191, 219, 255);
			this.tabStrip1.GripStyle = ToolStripGripStyle.Hidden;
			this.tabStrip1.Items.AddRange(new ToolStripItem[] {
				this.tabFile,
				this.tabVIew,
				this.tabTools,
				this.tabChat});
			this.tabStrip1.Location = new Point(0, 0);
			this.tabStrip1.Name = "tabStrip1";
			this.tabStrip1.Padding = new Padding(60, 3, 30, 0);
			this.tabStrip1.SelectedTab = this.tabChat;
			this.tabStrip1.ShowItemToolTips = false;
			this.tabStrip1.Size = new Size(1068, 22);
			this.tabStrip1.TabIndex = 3;
			this.tabStrip1.TabOverlap = 0;
			this.tabStrip1.Text = "tabStrip1";
			// 
			// tabFile
			// 
			this.tabFile.AutoSize = false;
			this.tabFile.Checked = true;
			this.tabFile.CheckState = CheckState.Checked;
			this.tabFile.Font = new Font("Segoe UI", 9F);
			this.tabFile.ForeColor = Color.FromArgb(44, 90, 154);
			this.tabFile.Margin = new Padding(6, 1, 0, 2);
			this.tabFile.Name = "tabFile";
			this.tabFile.Size = new Size(92, 23);
			this.tabFile.TabStripPage = this.tabStripPage1;
			this.tabFile.Text = "Application";
			this.tabFile.ToolTipText = "Application";
			// 
			// tabVIew
			// 
			this.tabVIew.AutoSize = false;
			this.tabVIew.Checked = true;
			this.tabVIew.CheckState = CheckState.Checked;
			this.tabVIew.Font = new Font("Segoe UI", 9F);
			this.tabVIew.ForeColor = Color.FromArgb(44, 90, 154);
			this.tabVIew.Margin = new Padding(6, 1, 0, 2);
			this.tabVIew.Name = "tabVIew";
			this.tabVIew.Size = new Size(56, 23);
			this.tabVIew.TabStripPage = this.tabStripPage2;
			this.tabVIew.Text = "View";
			// 
			// tabTools
			// 
			this.tabTools.AutoSize = false;
			this.tabTools.Checked = true;
			this.tabTools.CheckState = CheckState.Checked;
			this.tabTools.Font = new Font("Segoe UI", 9F);
			this.tabTools.ForeColor = Color.FromArgb(44, 90, 154);
			this.tabTools.Margin = new Padding(6, 1, 0, 2);
			this.tabTools.Name = "tabTools";
			this.tabTools.Size = new Size(59, 23);
			this.tabTools.TabStripPage = this.tabStripPage3;
			this.tabTools.Text = "Tools";
			// 
			// tabChat
			// 
			this.tabChat.AutoSize = false;
			this.tabChat.Checked = true;
			this.tabChat.CheckState = CheckState.Checked;
			this.tabChat.Font = new Font("Segoe UI", 9F);
			this.tabChat.ForeColor = Color.FromArgb(44, 90, 154);
			this.tabChat.Margin = new Padding(6, 1, 0, 2);
			this.tabChat.Name = "tabChat";
			this.tabChat.Size = new Size(55, 23);
			this.tabChat.TabStripPage = this.tabStripPage4;
			this.tabChat.Text = "Chat";
			// 
			// frmMain
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(1068, 592);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.toolStrip1);
			this.Controls.Add(this.menuStrip1);
			this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
			this.MainMenuStrip = this.menuStrip1;
			this.Name = "frmMain";
			this.Text = "Terminal Server Utility ";
			this.Shown += new System.EventHandler(this.frmMain_Shown);
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.cmnuUser.ResumeLayout(false);
			this.cmnuAddCredential.ResumeLayout(false);
			this.cmnuServer.ResumeLayout(false);
			this.cmnuDisplay.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.ResumeLayout(false);
			this.tabControl1.ResumeLayout(false);
			this.tabUsers.ResumeLayout(false);
			this.tabSessions.ResumeLayout(false);
			this.tabProcesses.ResumeLayout(false);
			this.tabPageSwitcher1.ResumeLayout(false);
			this.tabStripPage1.ResumeLayout(false);
			this.tabPanel9.ResumeLayout(false);
			this.tabPanel7.ResumeLayout(false);
			this.tabPanel1.ResumeLayout(false);
			this.tabPnlFile.ResumeLayout(false);
			this.tabStripPage4.ResumeLayout(false);
			this.tabMessage.ResumeLayout(false);
			this.tabPanel6.ResumeLayout(false);
			this.tabStripPage3.ResumeLayout(false);
			this.tabPanel8.ResumeLayout(false);
			this.tabPanel5.ResumeLayout(false);
			this.tabPanel4.ResumeLayout(false);
			this.tabStripPage2.ResumeLayout(false);
			this.tabPanel3.ResumeLayout(false);
			this.tabPanel2.ResumeLayout(false);
			this.tabStrip1.ResumeLayout(false);
			this.tabStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		/// Appends one node per stored credential, with the Name column as text and image 10. It
		/// never clears first, so each reload path clears tnCredential.Nodes before calling it to
		/// avoid duplicates.
		/// </summary>
		private void LoadCredential()
		{
			DAL.CredentialHelper ch = new DAL.CredentialHelper();
			TreeNode tn = null;
			foreach (DataRowView drData in ch.GetCredentials())
			{
				tn = new TreeNode(drData["Name"].ToString(), 10, 10);
				tnCredential.Nodes.Add(tn);
			}
		}

		/// <summary>
		/// Same as LoadCredential for display settings, with image 14 and no Tag.
		/// </summary>
		private void LoadDisplays()
		{
			DAL.DisplayHelper dh = new DAL.DisplayHelper();
			TreeNode tn = null;
			foreach (DataRowView drData in dh.GetDisplay())
			{
				tn = new TreeNode(drData["Name"].ToString(), 14, 14);
				tnDisplays.Nodes.Add(tn);
			}
		}

		/// <summary>
		/// Disposing the main form closes the application window.
		/// </summary>
		private void mnuQuit_Click(object sender, System.EventArgs e)
		{
			this.Dispose();
		}

		/// <summary>
		/// Collects the Tag of every checked server in two passes: count, then fill. With no server
		/// checked, an empty array is passed to Bind.
		/// </summary>
		private void LoadProcess()
		{
			// The helper is handed the list it will fill; Bind then receives the collected server
			// names.
			DAL.ProcessHelperAsync ph = new DAL.ProcessHelperAsync(lvwProcess);
			int nb = 0;
			foreach (TreeNode tn in tnServers.Nodes)
			{
				if (tn.Checked == true)
				{
					++nb;
				}
			}
			// Sized by the first pass, so every slot is filled in the second; the two loops must
			// use the same test.
			String[] servers = new String[nb];
			nb = 0;
			foreach (TreeNode tn in tnServers.Nodes)
			{
				if (tn.Checked == true)
				{
					// The Tag holds the ServerName column set by LoadServers, not the node text.
					servers[nb] = tn.Tag.ToString();
					++nb;
				}
			}
			// Example: with two of five servers checked, servers holds exactly those two names, in
			// tree order.
			ph.Bind(servers);
		}

		/// <summary>
		/// Same server collection as LoadProcess, bound to the sessions list.
		/// </summary>
		private void LoadSessions()
		{
			// Sessions variant; the helper fills lvwSessions.
			DAL.SessionHelperAsync ph = new DAL.SessionHelperAsync(lvwSessions);
			int nb = 0;
			foreach (TreeNode tn in tnServers.Nodes)
			{
				if (tn.Checked == true)
				{
					++nb;
				}
			}
			String[] servers = new String[nb];
			nb = 0;
			foreach (TreeNode tn in tnServers.Nodes)
			{
				if (tn.Checked == true)
				{
					servers[nb] = tn.Tag.ToString();
					++nb;
				}
			}
			ph.Bind(servers);
		}

		/// <summary>
		/// Same server collection as LoadProcess, bound to the users list.
		/// </summary>
		private void LoadUsers()
		{
			// Users variant; the helper fills lvwUsers.
			DAL.UserHelperAsync ph = new DAL.UserHelperAsync(lvwUsers);
			int nb = 0;
			foreach (TreeNode tn in tnServers.Nodes)
			{
				if (tn.Checked == true)
				{
					++nb;
				}
			}
			String[] servers = new String[nb];
			nb = 0;
			foreach (TreeNode tn in tnServers.Nodes)
			{
				if (tn.Checked == true)
				{
					servers[nb] = tn.Tag.ToString();
					++nb;
				}
			}
			ph.Bind(servers);
		}

		/// <summary>
		/// Enables the process-only menu items on the Processes tab. A list is loaded only while it
		/// is empty, so switching tabs does not query the servers again; butRefresh_Click clears a
		/// list to force a reload.
		/// </summary>
		private void tabControl1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Tabs are matched by reference, so a tab removed in the constructor never matches;
			// with all three removed, SelectedTab is null and nothing happens.
			if (tabControl1.SelectedTab == tabProcesses)
			{
				mnuKillProcess.Enabled = true;
				mnuProcessInfo.Enabled = true;
				// A tab whose last query returned no rows stays empty and is queried again each
				// time it is selected.
				if (lvwProcess.Items.Count == 0)
				{
					LoadProcess();
				}
				return;
			}
			else if (tabControl1.SelectedTab == tabSessions)
			{
				// Kill and process info act on lvwProcess rows, so they are switched off on the
				// other tabs.
				mnuKillProcess.Enabled = false;
				mnuProcessInfo.Enabled = false;
				if (lvwSessions.Items.Count == 0)
				{
					LoadSessions();
				}
				return;
			}
			else if (tabControl1.SelectedTab == tabUsers)
			{
				mnuKillProcess.Enabled = false;
				mnuProcessInfo.Enabled = false;
				if (lvwUsers.Items.Count == 0)
				{
					LoadUsers();
				}
				return;
			}
		}

		/// <summary>
		/// Clears columns as well as items so the helper rebuilds the header, and refreshes only
		/// the visible tab. The other tabs keep their previous contents until they are refreshed
		/// themselves.
		/// </summary>
		private void butRefresh_Click(object sender, System.EventArgs e)
		{
			if (tabControl1.SelectedTab == tabProcesses)
			{
				// Clearing the items also makes the list count as not yet loaded for
				// tabControl1_SelectedIndexChanged.
				lvwProcess.Columns.Clear();
				lvwProcess.Items.Clear();
				LoadProcess();
				return;
			}
			else
				if (tabControl1.SelectedTab == tabSessions)
			{
				lvwSessions.Columns.Clear();
				lvwSessions.Items.Clear();
				LoadSessions();
				return;
			}
			else
				if (tabControl1.SelectedTab == tabUsers)
			{
				// The users view gets a fresh dictionary on every refresh, so MyDict never carries
				// entries from a previous load.
				myDict = new Dictionary<string, string>();
				lvwUsers.Columns.Clear();
				lvwUsers.Items.Clear();
				LoadUsers();
				return;
			}
		}

		/// <summary>
		/// Checking or unchecking a server reruns the query for the current tab. Checks on any
		/// other node are ignored.
		/// </summary>
		private void tvwExplorer_AfterCheck(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			// Root nodes have no box left after drawing, and credential or display entries do not
			// pass this test.
			if (e.Node.Parent == tnServers)
			{
				// Reloads only the visible tab, with the new set of checked servers.
				butRefresh_Click(this, new EventArgs());
			}
		}

		/// <summary>
		/// Each selected row's Tag must be a KeyValuePair of IntPtr and int, or the cast throws. A
		/// new Guid is used as each key, so two rows with the same pair never collide in the
		/// Hashtable.
		/// </summary>
		private void butSendMessage_Click(object sender, System.EventArgs e)
		{
			// The dialog receives the table through Init before it is shown modally; with no row
			// selected it still opens, with an empty table.
			SendMessage sendMessage = new SendMessage();
			Hashtable ht = new Hashtable();
			if (tabControl1.SelectedTab == tabProcesses)
			{
				foreach (ListViewItem lvi in lvwProcess.SelectedItems)
				{
					// The Tag pair is the same one toolStripButton2_Click passes to LogoffSession
					// as its two arguments.
					KeyValuePair<IntPtr, int> kvp = (KeyValuePair<IntPtr, int>)lvi.Tag;
					ht.Add(Guid.NewGuid(), kvp);
				}
			}
			else
				if (tabControl1.SelectedTab == tabSessions)
			{
				foreach (ListViewItem lvi in lvwSessions.SelectedItems)
				{
					KeyValuePair<IntPtr, int> kvp = (KeyValuePair<IntPtr, int>)lvi.Tag;
					ht.Add(Guid.NewGuid(), kvp);
				}
			}
			else
				if (tabControl1.SelectedTab == tabUsers)
			{
				foreach (ListViewItem lvi in lvwUsers.SelectedItems)
				{
					KeyValuePair<IntPtr, int> kvp = (KeyValuePair<IntPtr, int>)lvi.Tag;
					ht.Add(Guid.NewGuid(), kvp);
				}
			}
			sendMessage.Init(ht);
			sendMessage.ShowDialog();
		}

		/// <summary>
		/// Replaced, not cleared, by butRefresh_Click on the Users tab, so code that keeps a
		/// reference taken from MyDict across a refresh still sees the old dictionary.
		/// </summary>
		private Dictionary<string, string> myDict = new Dictionary<string, string>();

		/// <summary>
		/// Returns whichever dictionary is current at the time of the call.
		/// </summary>
		public System.Collections.Generic.Dictionary<string, string> MyDict
		{
			get
			{
				return myDict;
			}
		}


		/// <summary>
		/// Opens the options dialog modally; the lists are not rebuilt when it closes.
		/// </summary>
		private void mnuSelectColumns_Click(object sender, System.EventArgs e)
		{
			frmOptions fo = new frmOptions();
			fo.ShowDialog();
		}

		/// <summary>
		/// Index order follows the list items, from Terabyte down to Byte. A selection of -1 leaves
		/// the unit unchanged.
		/// </summary>
		private void lboUnit_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Example: selecting the third entry, index 2, stores Megabyte.
			switch (lboUnit.SelectedIndex)
			{
				case 0:
					ConfigurationHelper.Unit = BaseUnit.Terabyte;
					break;
				case 1:
					ConfigurationHelper.Unit = BaseUnit.Gigabyte;
					break;
				case 2:
					ConfigurationHelper.Unit = BaseUnit.Megabyte;
					break;
				case 3:
					ConfigurationHelper.Unit = BaseUnit.Kilobyte;
					break;
				case 4:
					ConfigurationHelper.Unit = BaseUnit.Byte;
					break;
			}
		}

		/// <summary>
		/// Shared Click handler for all five unit menu items; sender tells which one was chosen.
		/// </summary>
		private void mnuterabyte_Click(object sender, System.EventArgs e)
		{
			// Senders are compared by reference to the five menu fields.
			if (sender == mnuterabyte)
			{
				ConfigurationHelper.Unit = BaseUnit.Terabyte;
			}
			else
				if (sender == mnugigabyte)
			{
				ConfigurationHelper.Unit = BaseUnit.Gigabyte;
			}
			else
				if (sender == mnumegabyte)
			{
				ConfigurationHelper.Unit = BaseUnit.Megabyte;
			}
			else
				if (sender == mnukilobyte)
			{
				ConfigurationHelper.Unit = BaseUnit.Kilobyte;
			}
			else
				if (sender == mnubyte)
			{
				ConfigurationHelper.Unit = BaseUnit.Byte;
			}
			// Refreshes the check marks and the ribbon list so the menu and ribbon agree on the
			// new unit.
			ShowUnitBase();
		}

		/// <summary>
		/// Keeps the ribbon list and the menu check marks in line with ConfigurationHelper.Unit.
		/// Setting lboUnit.SelectedIndex raises its change event, which writes the same unit back.
		/// </summary>
		private void ShowUnitBase()
		{
			// All five are unchecked first, so at most one stays checked.
			mnuterabyte.Checked = false;
			mnugigabyte.Checked = false;
			mnumegabyte.Checked = false;
			mnukilobyte.Checked = false;
			mnubyte.Checked = false;
			// Stays null if Unit holds a value outside the five cases; then nothing is checked and
			// lboUnit keeps its index.
			ToolStripMenuItem mnu = null;
			switch (ConfigurationHelper.Unit)
			{
				case BaseUnit.Byte:
					lboUnit.SelectedIndex = 4;
					mnu = mnubyte;
					break;
				case BaseUnit.Kilobyte:
					lboUnit.SelectedIndex = 3;
					mnu = mnukilobyte;
					break;
				case BaseUnit.Megabyte:
					lboUnit.SelectedIndex = 2;
					mnu = mnumegabyte;
					break;
				case BaseUnit.Gigabyte:
					lboUnit.SelectedIndex = 1;
					mnu = mnugigabyte;
					break;
				case BaseUnit.Terabyte:
					lboUnit.SelectedIndex = 0;
					mnu = mnuterabyte;
					break;
			}
			if (mnu != null)
			{
				mnu.Checked = true;
			}
		}

		/// <summary>
		/// The root nodes are tested before their children. The Parent checks rely on the earlier
		/// branches having already handled the root nodes.
		/// </summary>
		private void tvwExplorer_AfterSelect(object sender, TreeViewEventArgs e)
		{
			if (tvwExplorer.SelectedNode == tnCredential)
			{
				tvwExplorer.ContextMenuStrip = cmnuAddCredential;
				// New is offered only on the root, and edit and delete only on an entry, because
				// those handlers use the selected node's text as the row key.
				mnuNewCredential.Enabled = true;
				mnuEditCredential.Enabled = false;
				mnuDeleteCredential.Enabled = false;
			}
			else
				if (tvwExplorer.SelectedNode.Parent == tnCredential)
			{
				tvwExplorer.ContextMenuStrip = cmnuAddCredential;
				mnuNewCredential.Enabled = false;
				mnuEditCredential.Enabled = true;
				mnuDeleteCredential.Enabled = true;
			}
			else
				if (tvwExplorer.SelectedNode == tnServers)
			{
				tvwExplorer.ContextMenuStrip = cmnuServer;
				mnuNewServer.Enabled = true;
				mnuEditServer.Enabled = false;
				mnuDeleteServer.Enabled = false;
			}
			else
				if (tvwExplorer.SelectedNode.Parent == tnServers)
			{
				tvwExplorer.ContextMenuStrip = cmnuServer;
				mnuNewServer.Enabled = false;
				mnuEditServer.Enabled = true;
				mnuDeleteServer.Enabled = true;
			}
			else
				if (tvwExplorer.SelectedNode == tnDisplays)
			{
				tvwExplorer.ContextMenuStrip = cmnuDisplay;
				mnuNewDisplay.Enabled = true;
				mnuEditDisplay.Enabled = false;
				mnuDeleteDisplay.Enabled = false;
			}
			else
				if (tvwExplorer.SelectedNode.Parent == tnDisplays)
			{
				tvwExplorer.ContextMenuStrip = cmnuDisplay;
				mnuNewDisplay.Enabled = false;
				mnuEditDisplay.Enabled = true;
				mnuDeleteDisplay.Enabled = true;
			}
			else
			{
				// None of the branch tests matched, so no context menu is shown.
				tvwExplorer.ContextMenuStrip = null;
			}
		}

		/// <summary>
		/// Logs off the session behind every selected row of the visible tab, then refreshes that
		/// tab so the ended sessions drop out.
		/// </summary>
		private void toolStripButton2_Click(object sender, EventArgs e)
		{
			// One helper serves every selected row.
			DAL.TSHelper tsh = new DAL.TSHelper();
			if (tabControl1.SelectedTab == tabProcesses)
			{
				foreach (ListViewItem lvi in lvwProcess.SelectedItems)
				{
					KeyValuePair<IntPtr, int> kvp = (KeyValuePair<IntPtr, int>)lvi.Tag;
					// Each Tag must hold a KeyValuePair of IntPtr and int; its Key and Value are
					// passed on as they are.
					tsh.LogoffSession(kvp.Key, kvp.Value);
				}
			}
			else
				if (tabControl1.SelectedTab == tabSessions)
			{
				foreach (ListViewItem lvi in lvwSessions.SelectedItems)
				{
					KeyValuePair<IntPtr, int> kvp = (KeyValuePair<IntPtr, int>)lvi.Tag;
					tsh.LogoffSession(kvp.Key, kvp.Value);
				}
			}
			else
				if (tabControl1.SelectedTab == tabUsers)
			{
				foreach (ListViewItem lvi in lvwUsers.SelectedItems)
				{
					KeyValuePair<IntPtr, int> kvp = (KeyValuePair<IntPtr, int>)lvi.Tag;
					tsh.LogoffSession(kvp.Key, kvp.Value);
				}
			}
			// Runs even when nothing was selected, so the visible tab is always reloaded.
			butRefresh_Click(this, new EventArgs());
		}

		private void mnuLogoffSession_Click(object sender, EventArgs e)
		{
			// The context-menu item shares the logoff logic, including the refresh.
			toolStripButton2_Click(sender, new EventArgs());
		}

		/// <summary>
		/// The credential branch is rebuilt from storage after the editor returns, so the tree
		/// mirrors whatever the editor saved.
		/// </summary>
		private void mnuNewCredential_Click(object sender, EventArgs e)
		{
			Credentials.CredentialEdit ce = new Credentials.CredentialEdit();
			ce.ShowNew();
			tnCredential.Nodes.Clear();
			LoadCredential();
		}

		private void mnuEditCredential_Click(object sender, EventArgs e)
		{
			Credentials.CredentialEdit ce = new Credentials.CredentialEdit();
			// The node text is the credential name shown in the tree, which the editor takes as
			// its key.
			ce.ShowEdit(tvwExplorer.SelectedNode.Text);
			tnCredential.Nodes.Clear();
			LoadCredential();
		}

		/// <summary>
		/// The row is looked up by the node text. When no row matches, nothing is deleted and the
		/// tree is left as it is.
		/// </summary>
		private void mnuDeleteCredential_Click(object sender, EventArgs e)
		{
			// Yes is the default button, so Enter confirms the delete.
			if (MessageBox.Show("Are you sure you want to delete the selected credential ? ", "Console Admin Terminal Server", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
			{
				DAL.CredentialHelper ch = new DAL.CredentialHelper();
				// Looks the row up by the node's text, which came from the Name column.
				DataRow dr = ch.GetRow(tvwExplorer.SelectedNode.Text);
				if (dr != null)
				{
					dr.Delete();
					// Delete only marks the row; Persist writes the change before the branch is
					// rebuilt from storage.
					ch.Persist();
					tnCredential.Nodes.Clear();
					LoadCredential();
				}
			}
		}

		/// <summary>
		/// Rebuilds the server nodes from the stored list. Each node's Tag holds the ServerName
		/// column, while its Text holds the display Name used for lookups. Nodes are checked before
		/// they join the tree, so AfterCheck does not fire per server; one refresh runs after the
		/// loop instead.
		/// </summary>
		private void LoadServers()
		{
			DAL.ServerHelper sh = new DAL.ServerHelper();
			TreeNode tn = null;
			foreach (DataRowView drData in sh.GetServers())
			{
				// Image 12 marks a server entry; the text is what the edit, delete and RDP
				// handlers pass to GetRow.
				tn = new TreeNode(drData["Name"].ToString(), 12, 12);
				tn.Tag = drData["ServerName"].ToString();
				if (ConfigurationHelper.LoadAllServerAtStartup == true)
				{
					// Checked only when the setting asks for all servers at startup; otherwise
					// every server starts unchecked.
					tn.Checked = true;
				}
				tnServers.Nodes.Add(tn);
			}
			// One refresh covers every server checked at startup, instead of one refresh per node.
			if (ConfigurationHelper.LoadAllServerAtStartup == true)
			{
				// The refresh reads tnServers, so the nodes must be added first.
				butRefresh_Click(this, new EventArgs());
			}
		}

		private void mnuNewServer_Click(object sender, EventArgs e)
		{
			ServeurEdit se = new ServeurEdit();
			se.ShowNew();
			// Clearing and reloading drops the current check marks; they come back only when
			// LoadAllServerAtStartup is set.
			tnServers.Nodes.Clear();
			// Runs after the editor returns, so a newly saved server appears at once.
			LoadServers();
		}

		private void mnuDeleteServer_Click(object sender, EventArgs e)
		{
			if (MessageBox.Show("Are you sure you want to delete the selected server ? ", "Console Admin Terminal Server", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
			{
				DAL.ServerHelper sh = new DAL.ServerHelper();
				// The lookup uses the display Name in the node text, not the server name kept in
				// the Tag.
				DataRow dr = sh.GetRow(tvwExplorer.SelectedNode.Text);
				if (dr != null)
				{
					dr.Delete();
					sh.Persist();
					tnServers.Nodes.Clear();
					LoadServers();
				}
			}
		}

		private void mnuEditServer_Click(object sender, EventArgs e)
		{
			ServeurEdit se = new ServeurEdit();
			// Rebuilding after an edit also resets the check marks, as with a new server.
			se.ShowEdit(tvwExplorer.SelectedNode.Text);
			tnServers.Nodes.Clear();
			LoadServers();
		}

		private void mnuAbout_Click(object sender, EventArgs e)
		{
			// Modal about box; the ribbon About button reaches it through butAbout_Click.
			about newAbout = new about();
			newAbout.ShowDialog();
		}

		private void mnuKillProcess_Click(object sender, EventArgs e)
		{
			// The foreach casts each selected item to ListViewItemProcess, so the process list
			// must hold that item type or the cast throws.
			foreach (DAL.ListViewItemProcess lvip in lvwProcess.SelectedItems)
			{
				// A new ProcessesServer per row, so rows from different servers are each killed on
				// their own server.
				Process.ProcessesServer processesServer = new Process.ProcessesServer(lvip.ServerName);
				// The list is not refreshed afterwards; killed processes stay listed until the
				// next refresh.
				processesServer.Kill(lvip.ProcessID);
			}
		}

		private void mnuOpenRDPSession_Click(object sender, EventArgs e)
		{
			DAL.ServerHelper serverHelper = new DAL.ServerHelper();
			// Chain of lookups: the server row by node text, then the credential and display rows
			// by the foreign-key columns of that server row.
			DataRow serverRow = serverHelper.GetRow(tvwExplorer.SelectedNode.Text);
			String CredentialId = serverRow["Credential_FK"].ToString();
			DAL.CredentialHelper credentialHelper = new DAL.CredentialHelper();
			DataRow credentialRow = credentialHelper.GetRow(CredentialId);
			String DisplayId = serverRow["Display_FK"].ToString();
			DAL.DisplayHelper displayHelper = new DAL.DisplayHelper();
			DataRow displayRow = displayHelper.GetRow(DisplayId);
			// A missing credential or display stops here with a warning, before any window is
			// created.
			if (credentialRow == null || displayRow == null)
			{
				MessageBox.Show("This server has no credential or display. Please edit the server to choose them.", "Console Admin Terminal Server", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			String strServerName = serverRow["ServerName"].ToString();
			String strUserName = credentialRow["UserName"].ToString();
			if (credentialRow["Domain"].ToString() != String.Empty)
			{
				strUserName = credentialRow["Domain"] + "\\" + strUserName;
			}
			String strDisplayWidth = displayRow["Width"].ToString();
			String strDisplayHeight = displayRow["Height"].ToString();
			// Read as text and compared with "True", the form a Boolean column gives through
			// ToString.
			String strDisplayFullScreen = displayRow["FullScreen"].ToString();

			// The window is created with the node text, the display Name, while its title uses the
			// real server name and user.
			TS.RdpClientWindow newWindow = new TS.RdpClientWindow(tvwExplorer.SelectedNode.Text);
			newWindow.Text = strServerName + " - " + strUserName;
			newWindow.Show();
			// Connect is called after Show, so the window already exists on screen when the
			// connection starts.
			newWindow.Connect();
			// The window is sized after Connect and only when not full screen. The padding leaves
			// room for the frame: for a 1024 x 768 display the window becomes 1054 x 828.
			if (strDisplayFullScreen != "True")
			{
				// int.Parse requires the stored width and height to be plain integers.
				newWindow.Width = int.Parse(strDisplayWidth) + 30;
				newWindow.Height = int.Parse(strDisplayHeight) + 60;
			}
			// Makes sure the window is visible after sizing.
			newWindow.Visible = true;
		}

		private void mnuNewDisplay_Click(object sender, EventArgs e)
		{
			// As with credentials, the display branch is rebuilt after the editor returns.
			Display.DisplayEdit de = new TerminalServerUtility.Display.DisplayEdit();
			de.ShowNew();
			tnDisplays.Nodes.Clear();
			LoadDisplays();
		}

		private void mnuDeleteDisplay_Click(object sender, EventArgs e)
		{
			if (MessageBox.Show("Are you sure you want to delete the selected display settings ? ", "Console Admin Terminal Server", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
			{
				DAL.DisplayHelper dh = new TerminalServerUtility.DAL.DisplayHelper();
				// Lookup by node text, matched against the stored display name.
				DataRow dr = dh.GetRow(tvwExplorer.SelectedNode.Text);
				if (dr != null)
				{
					dr.Delete();
					dh.Persist();
					tnDisplays.Nodes.Clear();
					LoadDisplays();
				}
			}
		}

		private void mnuEditDisplay_Click(object sender, EventArgs e)
		{
			Display.DisplayEdit de = new TerminalServerUtility.Display.DisplayEdit();
			de.ShowEdit(tvwExplorer.SelectedNode.Text);
			tnDisplays.Nodes.Clear();
			LoadDisplays();
		}

		private void butDonate_Click(object sender, EventArgs e)
		{
			// Opens the donation page in a browser by starting the address as a process.
			System.Diagnostics.Process browser = new System.Diagnostics.Process();
			browser.StartInfo.FileName = "https://www.paypal.com/cgi-bin/webscr?cmd=_s-xclick&hosted_button_id=YOUR_BUTTON_ID";
			if (Environment.OSVersion.Platform == PlatformID.Unix)
			{
				// Mono's shell execute fails on an address even where xdg-open is found, so the
				// address is handed to xdg-open itself.
				browser.StartInfo.Arguments = browser.StartInfo.FileName;
				browser.StartInfo.FileName = "xdg-open";
				browser.StartInfo.UseShellExecute = false;
			}
			// On other platforms the start info keeps its defaults and the address itself is the
			// file started.
			browser.Start();
		}

		/// <summary>
		/// Column 5 holds the executable path. The last path segment, minus its last four
		/// characters, is passed on with the row's server handle: "C:\Windows\notepad.exe" gives
		/// "notepad". Any exception, including an empty selection, is swallowed and nothing is
		/// shown.
		/// </summary>
		private void mnuProcessInfo_Click(object sender, EventArgs e)
		{
			try
			{
				// Index 0 throws on an empty selection; the catch below turns that into no action.
				ListViewItem lvi = lvwProcess.SelectedItems[0];
				if (lvi != null && lvi.SubItems[5].Text != null)
				{
					String strFilename = lvi.SubItems[5].Text;
					String[] filenameSplit = strFilename.Split('\\');
					String name = filenameSplit[filenameSplit.Length - 1];
					// A name shorter than four characters makes Substring throw, which is
					// swallowed like any other error.
					name = name.Substring(0, name.Length - 4);
					Misc.frmProcessInfo pi = new Misc.frmProcessInfo();
					// The Tag's Key is the server handle; the process name goes with it.
					pi.PrivateShowDialog(name, ((KeyValuePair<IntPtr, int>)lvi.Tag).Key);
				}
			}
			catch
			{ }
		}

		/// <summary>
		/// Recolours the ribbon from one base colour by fixed per-channel offsets. Text is
		/// lightened on dark bases and darkened on light ones, judged by a brightness of 0.5.
		/// </summary>
		public void SetBase(int R, int G, int B, System.Drawing.Color HaloColor)
		{
			// Layout is suspended while many colours change, then resumed at the end.
			this.SuspendLayout();
			// Only direct children of panel1 are tested, and the exact-type checks skip
			// subclasses.
			foreach (System.Windows.Forms.Control c in panel1.Controls)
			{
				if (typeof(RibbonStyle.TabStrip) == c.GetType())
				{
					((RibbonStyle.TabStripProfessionalRenderer)((RibbonStyle.TabStrip)c).Renderer).HaloColor = HaloColor;
					((RibbonStyle.TabStripProfessionalRenderer)((RibbonStyle.TabStrip)c).Renderer).BaseColor = System.Drawing.Color.FromArgb(R + 4, G + 3, B + 3);
					// The renderer base set just above is the given base plus 4, 3 and 3: 215,
					// 227, 242 gives 219, 230, 245. Each strip item is cast to Tab, so every item
					// must be one.
					for (Int32 i = 0; i < ((RibbonStyle.TabStrip)c).Items.Count; ++i)
					{
						RibbonStyle.Tab t_item = (RibbonStyle.Tab)((RibbonStyle.TabStrip)c).Items[i];
						// Color.FromArgb throws when a channel leaves 0 to 255, so each offset
						// colour falls back to near-white or near-black. With the 215, 227, 242
						// base (brightness about 0.9), text becomes 119, 136, 156.
						if (System.Drawing.Color.FromArgb(R, G, B).GetBrightness() < 0.5f)
						{
							try
							{
								t_item.ForeColor = System.Drawing.Color.FromArgb(R + 76, G + 71, B + 66);
							}
							catch
							{
								t_item.ForeColor = System.Drawing.Color.FromArgb(250, 250, 250);
							}
						}
						else
						{
							try
							{
								t_item.ForeColor = System.Drawing.Color.FromArgb(R - 96, G - 91, B - 86);
							}
							catch
							{
								t_item.ForeColor = System.Drawing.Color.FromArgb(10, 10, 10);
							}
						}
					}
					// The strip background is shifted from the base: 215, 227, 242 gives 191, 219,
					// 254.
					c.BackColor = System.Drawing.Color.FromArgb(R - 24, G - 8, B + 12);
				}
				// Pages receive the plain base, and panels a lighter BaseColorOn of base plus 16,
				// 11 and 6 (231, 238, 248 for the default). Buttons use the base as InfoColor.
				if (typeof(RibbonStyle.TabPageSwitcher) == c.GetType())
				{
					c.BackColor = System.Drawing.Color.FromArgb(R - 24, G - 8, B + 12);
					foreach (System.Windows.Forms.Control c_c in c.Controls)
					{
						if (typeof(RibbonStyle.TabStripPage) == c_c.GetType())
						{
							((RibbonStyle.TabStripPage)c_c).BaseColor = System.Drawing.Color.FromArgb(R, G, B);
							((RibbonStyle.TabStripPage)c_c).BaseColorOn = System.Drawing.Color.FromArgb(R, G, B);
							foreach (System.Windows.Forms.Control c_c_c in c_c.Controls)
							{
								if (typeof(RibbonStyle.TabPanel) == c_c_c.GetType())
								{
									// GetBrightness is the HSL lightness of the base, so the test
									// gives the same answer for every control in one call.
									if (System.Drawing.Color.FromArgb(R, G, B).GetBrightness() < 0.5f)
									{
										try
										{
											c_c_c.ForeColor = System.Drawing.Color.FromArgb(R + 76, G + 71, B + 66);
										}
										catch
										{
											c_c_c.ForeColor = System.Drawing.Color.FromArgb(250, 250, 250);
										}
									}
									else
									{
										try
										{
											c_c_c.ForeColor = System.Drawing.Color.FromArgb(R - 96, G - 91, B - 86);
										}
										catch
										{
											c_c_c.ForeColor = System.Drawing.Color.FromArgb(10, 10, 10);
										}
									}
									((RibbonStyle.TabPanel)c_c_c).BaseColor = System.Drawing.Color.FromArgb(R, G, B);
									((RibbonStyle.TabPanel)c_c_c).BaseColorOn = System.Drawing.Color.FromArgb(R + 16, G + 11, B + 6);
									// Buttons nested deeper than directly inside a panel are not
									// reached.
									foreach (System.Windows.Forms.Control c_c_c_c in c_c_c.Controls)
									{
										if (typeof(RibbonStyle.RibbonButton) == c_c_c_c.GetType())
										{
											((RibbonStyle.RibbonButton)c_c_c_c).InfoColor = System.Drawing.Color.FromArgb(R, G, B);
											RibbonStyle.RibbonButton t_ribbonbutton = (RibbonStyle.RibbonButton)c_c_c_c;
											if (System.Drawing.Color.FromArgb(R, G, B).GetBrightness() < 0.5f)
											{
												try
												{
													t_ribbonbutton.ForeColor = System.Drawing.Color.FromArgb(R + 76, G + 71, B + 66);
												}
												catch
												{
													t_ribbonbutton.ForeColor = System.Drawing.Color.FromArgb(250, 250, 250);
												}
											}
											else
											{
												try
												{
													t_ribbonbutton.ForeColor = System.Drawing.Color.FromArgb(R - 96, G - 91, B - 86);
												}
												catch
												{
													t_ribbonbutton.ForeColor = System.Drawing.Color.FromArgb(10, 10, 10);
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
			// false defers the layout pass; the pending changes are picked up on the next layout.
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Applies the fixed light-blue scheme: form background 191, 219, 255, ribbon base 215,
		/// 227, 242 and a halo of 254, 209, 94.
		/// </summary>
		public void SetStyle(string Name)
		{
			this.BackColor = Color.FromArgb(191, 219, 255);
			SetBase(215, 227, 242, System.Drawing.Color.FromArgb(254, 209, 94));
		}

		/// <summary>
		/// The style is applied once the form is shown, after every ribbon control exists.
		/// </summary>
		private void frmMain_Shown(object sender, System.EventArgs e)
		{
			SetStyle("toto");
		}

		private void rbutColumns_Click(object sender, System.EventArgs e)
		{
			// The ribbon Columns button shares the menu's options dialog.
			mnuSelectColumns_Click(this, new EventArgs());
		}

		private void rButRefresh_Click(object sender, System.EventArgs e)
		{
			// The four ribbon refresh buttons all do the same reload of the visible tab.
			butRefresh_Click(this, new EventArgs());
		}

		private void butQuit_Click(object sender, System.EventArgs e)
		{
			mnuQuit_Click(this, new EventArgs());
		}

		private void butUIRefresh_Click(object sender, System.EventArgs e)
		{
			// Same as rButRefresh_Click.
			butRefresh_Click(this, new EventArgs());
		}

		private void rbutRefresh2_Click(object sender, System.EventArgs e)
		{
			butRefresh_Click(this, new EventArgs());
		}

		private void rbutRefresh3_Click(object sender, System.EventArgs e)
		{
			butRefresh_Click(this, new EventArgs());
		}

		private void rbutSendMessage_Click(object sender, System.EventArgs e)
		{
			// The ribbon message button reads the selection of the visible tab, just as the
			// tool-strip button does.
			butSendMessage_Click(this, new EventArgs());
		}

		private void butExportExcel_Click(object sender, System.EventArgs e)
		{
			UCListView ucListView = null;
			if (tabControl1.SelectedTab == tabProcesses)
			{
				ucListView = lvwProcess;
			}
			else if (tabControl1.SelectedTab == tabSessions)
			{
				ucListView = lvwSessions;
			}
			else if (tabControl1.SelectedTab == tabUsers)
			{
				ucListView = lvwUsers;
			}

			// Exports the list of the visible tab under the file name tsu.xls.
			ExcelHelper.ExportToExcel("tsu.xls", ucListView);
		}

		private void butAbout_Click(object sender, System.EventArgs e)
		{
			// Passes the ribbon click's arguments on unchanged.
			mnuAbout_Click(this, e);
		}

	}
}
