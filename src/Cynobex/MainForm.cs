/*
 * Main MDI window that connects menus and toolbar to the API, Commands, Tools, Sync and WebServer
 * calls, and places the project and outline windows in side panels or leaves them floating. The
 * constructor registers the form in API.FrmMain, subscribes to project load and unload, docks tool
 * windows as the settings say, and starts loading autocompleters on the thread pool. UpdateMenus
 * and UpdateToolbar derive enabled states from the active editor, the open project and the web
 * server, and run again whenever the active MDI child changes.
 */
namespace Cynobex
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.IO;
	using System.Threading;
	using System.Windows.Forms;
	using Cynobex.Properties;

	/// <summary>
	/// The MDI main window: menus and toolbar reach the existing jobs, and the tool windows are
	/// shown docked or floating as the settings say.
	/// </summary>
	public class MainForm : Form
	{
		private IContainer components;
		public ToolStripMenuItem mnFile;
		public ToolStripMenuItem mnEdit;
		public ToolStripMenuItem mnLicesne;
		public Panel DockPanelProject;
		/// <summary>
		/// Created in the constructor, on the UI thread, so other code can post work back to this
		/// thread.
		/// </summary>
		public SynchronizationContext UiContext;
		private Panel DockPanelOutline;
		private MenuStrip menuStrip1;
		private ToolStrip toolStrip1;
		private StatusStrip statusStrip1;
		private ToolStripStatusLabel lblSync;
		private FooMdiTabs fooMdiTabs1;
		private ToolStripMenuItem mnRecent;
		private ToolStripMenuItem mnProject;
		private ToolStripMenuItem mnCancelSync;
		private ToolStripMenuItem mnWebStart;
		private ToolStripMenuItem mnWebStop;
		private ToolStripMenuItem mnWebRestart;
		private ToolStripMenuItem mnWebOpen;
		private ToolStripButton btnSave;
		private ToolStripButton btnSaveAll;
		private ToolStripButton btnClose;
		private ToolStripButton btnWebServer;
		private ToolStripButton btnTodo;
		/// <summary>
		/// Enabled only while an editor is active; projectItems below are enabled only while a
		/// project is open.
		/// </summary>
		private ToolStripItem[] documentItems;
		private ToolStripItem[] projectItems;

		public MainForm()
		{
			API.FrmMain = this;
			InitializeComponent();
			UiContext = new WindowsFormsSynchronizationContext();

			API.FrmProject.ProjectLoaded += (sender, e) => {
				this.Text = API.ActiveProjectName + " - " + Application.ProductName;
				ShadowTasks.ParseTodos();
				UpdateMenus();
			};
			API.FrmProject.ProjectUnloaded += (sender, e) => {
				this.Text = Application.ProductName;
				UpdateMenus();
			};

			// Docked tool windows live in the side panels; floating ones are owned by this form.
			if (FooSettings.Default.DockProjectForm)
				DockForm(API.FrmProject, DockPanelProject);
			if (FooSettings.Default.DockOutlineForm)
				DockForm(API.FrmOutline, DockPanelOutline);

			// Runs on a pool thread so the window does not wait for the autocompleters.
			ThreadPool.QueueUserWorkItem(Autocompleters.LoadAutocompleters);
			UpdateToolbar();
			UpdateMenus();
		}

		/// <summary>
		/// The PanelSize setting is a share of the main window's width, in percent.
		/// </summary>
		public int PanelSize
		{
			// Multiplies before dividing, so with a setting of 25 and a client width of 1000 the
			// panel is 25 * 1000 / 100 = 250 pixels.
			get { return Convert.ToInt32(FooSettings.Default.PanelSize) * this.ClientSize.Width / 100; }
		}

		public new void ActivateMdiChild(Form form)
		{
			base.ActivateMdiChild(form);
		}

		private void DockForm(Form form, Panel panel)
		{
			// A form must stop being top-level before it can be added as a child control.
			form.TopLevel = false;
			form.Dock = DockStyle.Fill;
			panel.Controls.Add(form);
			panel.Width = PanelSize;
		}

		private void ShowToolWindow(Form form, Panel panel, bool docked)
		{
			if (docked)
			{
				panel.Visible = true;
				form.Show();
				return;
			}
			// Owned once, so a floating window stays in front of the main window.
			if (form.Owner == null)
				form.Owner = this;
			form.Show();
			form.Activate();
		}

		public void UpdateToolbar()
		{
			// Other threads may call this; the update is queued to the UI thread and done later.
			if (this.InvokeRequired)
			{
				this.BeginInvoke((Action)UpdateToolbar);
				return;
			}
			bool hasEditor = API.ActiveEditor != null;
			btnSave.Enabled = hasEditor;
			btnSaveAll.Enabled = hasEditor;
			btnClose.Enabled = hasEditor;
			btnWebServer.Checked = WebServer.Running;
			btnWebServer.Text = WebServer.Running ? "Web server: on" : "Web server: off";
			btnTodo.Text = "TODO (" + ShadowTasks.Todos.Count + ")";
		}

		public void UpdateMenus()
		{
			// No thread check here, unlike UpdateToolbar, so callers must be on the UI thread.
			bool hasEditor = API.ActiveEditor != null;
			bool projectOpen = API.IsProjectOpen;
			foreach (ToolStripItem item in documentItems)
				item.Enabled = hasEditor;
			mnEdit.Enabled = hasEditor;
			foreach (ToolStripItem item in projectItems)
				item.Enabled = projectOpen;
			mnWebStart.Enabled = projectOpen && !WebServer.Running;
			mnWebStop.Enabled = WebServer.Running;
			mnWebRestart.Enabled = WebServer.Running;
			mnWebOpen.Enabled = WebServer.Running;
		}

		/// <summary>
		/// The object parameter fits SendOrPostCallback, so this can be posted through UiContext.
		/// </summary>
		public void UpdateSyncStatus(object state)
		{
			lblSync.Text = Sync.SyncInProgress ? "Sync in progress..." : "Sync: idle";
			lblSync.ToolTipText = Sync.StatusMessage;
			mnCancelSync.Enabled = Sync.SyncInProgress;
		}

		private void MainFormMdiChildActivate(object sender, EventArgs e)
		{
			// Null when no child is open or the active one is not an editor, such as a browser
			// window.
			API.ActiveEditor = this.ActiveMdiChild as FrmEditor;
			UpdateToolbar();
			UpdateMenus();
		}

		private void MainFormShown(object sender, EventArgs e)
		{
			// The first start's own argument, a file or else a folder, as later starts hand on
			// theirs to Program.OnStartupNextInstance.
			string[] args = Environment.GetCommandLineArgs();
			// args[0] is the program itself, so args[1] is the first argument given.
			if (args.Length > 1)
			{
				if (File.Exists(args[1]))
					API.OpenDocument(Path.GetFullPath(args[1]));
				else if (Directory.Exists(args[1]))
					API.FrmProject.OpenProject(Path.GetFullPath(args[1]));
			}
		}

		private void MainFormFormClosing(object sender, FormClosingEventArgs e)
		{
			if (API.HasUnsavedFiles() && Helpers.Confirm("Some documents are not saved. Close anyway?") != DialogResult.Yes)
			{
				e.Cancel = true;
				return;
			}
			API.FrmProject.SaveProject();
		}

		private void MnRecentDropDownOpening(object sender, EventArgs e)
		{
			mnRecent.DropDownItems.Clear();
			foreach (MruItem item in API.MruProjects.GetAll())
			{
				// Copied into a local so each menu entry's handler keeps its own path.
				string path = item.MruPath;
				mnRecent.DropDownItems.Add(item.MruTitle + " (" + path + ")", null, (s, x) => API.FrmProject.OpenProject(path));
			}
		}

		/// <summary>
		/// The last four entries are the fixed separator, Sync, Open WinSCP and Cancel sync;
		/// everything above them came from the previous opening, so with two old commands the count
		/// is 6 and two removals leave the fixed four.
		/// </summary>
		private void MnProjectDropDownOpening(object sender, EventArgs e)
		{
			// The project's own commands come first, above the fixed sync entries.
			while (mnProject.DropDownItems.Count > 4)
				mnProject.DropDownItems.RemoveAt(0);
			if (!API.IsProjectOpen)
				return;
			int i = 0;
			foreach (ProjectCommand cmd in API.FrmProject.ProjectObj.Commands)
			{
				ProjectCommand command = cmd;
				// Inserting at i++ keeps the project's command order above the fixed entries.
				mnProject.DropDownItems.Insert(i++, new ToolStripMenuItem(cmd.Name, null, (s, x) => Commands.RunCommand(command)));
			}
		}

		private static ToolStripMenuItem Item(ToolStripMenuItem menu, string text, Action action, Keys keys = Keys.None)
		{
			ToolStripMenuItem item = new ToolStripMenuItem(text, null, (s, e) => action());
			item.ShortcutKeys = keys;
			menu.DropDownItems.Add(item);
			return item;
		}

		#region Designer

		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// documentItems and projectItems pick File entries by position (1 Close project, 6 Save, 7
		/// Save As, 9 and 10 the ZIP entries, 11 to 14 Save All through Close All), so adding or
		/// moving an entry above them changes which items get enabled.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.menuStrip1 = new MenuStrip();
			this.toolStrip1 = new ToolStrip();
			this.statusStrip1 = new StatusStrip();
			this.lblSync = new ToolStripStatusLabel("Sync: idle");
			this.fooMdiTabs1 = new FooMdiTabs();
			this.DockPanelProject = new Panel();
			this.DockPanelOutline = new Panel();
			this.SuspendLayout();
			// 
			// mnFile: the items at 3, 6, 7, 11, 12, 13 and 14 are the ones a document tab's
			// right-click menu mirrors (FooMdiTabsButton).
			// 
			this.mnFile = new ToolStripMenuItem("&File");
			Item(mnFile, "Open project...", () => API.FrmProject.OpenProject());
			Item(mnFile, "Close project", () => API.FrmProject.CloseProject(true));
			this.mnRecent = new ToolStripMenuItem("Recent projects");
			this.mnRecent.DropDownItems.Add("(none)");
			mnFile.DropDownItems.Add(this.mnRecent);
			this.mnRecent.DropDownOpening += new EventHandler(this.MnRecentDropDownOpening);
			Item(mnFile, "New", API.OpenBlankDocument, Keys.Control | Keys.N);
			Item(mnFile, "Open...", API.OpenDialogDocument, Keys.Control | Keys.O);
			mnFile.DropDownItems.Add(new ToolStripSeparator());
			Item(mnFile, "Save", API.SaveDocument, Keys.Control | Keys.S);
			Item(mnFile, "Save As...", () => API.SaveDocumentAs());
			mnFile.DropDownItems.Add(new ToolStripSeparator());
			Item(mnFile, "Export project ZIP...", Commands.ExportProjectZip);
			Item(mnFile, "Import project ZIP...", Commands.ImportProjectZip);
			Item(mnFile, "Save All", API.SaveAllDocuments, Keys.Control | Keys.Shift | Keys.S);
			Item(mnFile, "Reload", API.ReloadDocument);
			Item(mnFile, "Close", API.CloseDocument, Keys.Control | Keys.W);
			Item(mnFile, "Close All", API.CloseAllDocuments);
			mnFile.DropDownItems.Add(new ToolStripSeparator());
			Item(mnFile, "Exit", this.Close);
			// 
			// mnEdit: its drop-down is the active editor's own menu (FrmEditor sets it).
			// 
			this.mnEdit = new ToolStripMenuItem("&Edit");
			this.mnEdit.DropDown = new ToolStripDropDownMenu();
			// 
			// View
			// 
			ToolStripMenuItem mnView = new ToolStripMenuItem("&View");
			Item(mnView, "Project explorer", () => ShowToolWindow(API.FrmProject, DockPanelProject, FooSettings.Default.DockProjectForm), Keys.F2);
			Item(mnView, "Outline", () => ShowToolWindow(API.FrmOutline, DockPanelOutline, FooSettings.Default.DockOutlineForm), Keys.F4);
			Item(mnView, "Working files", () => ShowToolWindow(API.FrmWorkingFiles, null, false), Keys.Control | Keys.Tab);
			Item(mnView, "TODO list", () => ShowToolWindow(API.FrmTodo, null, false));
			Item(mnView, "Console", () => ShowToolWindow(API.FrmConsole, null, false));
			// 
			// Project: the project's commands are put above these four on opening.
			// 
			this.mnProject = new ToolStripMenuItem("&Project");
			mnProject.DropDownItems.Add(new ToolStripSeparator());
			Item(mnProject, "Sync...", () => new FrmSync().ShowDialog(this));
			Item(mnProject, "Open WinSCP", Sync.OpenWinSCP);
			this.mnCancelSync = Item(mnProject, "Cancel sync", () => Sync.CancelSync());
			this.mnCancelSync.Enabled = false;
			this.mnProject.DropDownOpening += new EventHandler(this.MnProjectDropDownOpening);
			// 
			// Tools
			// 
			ToolStripMenuItem mnTools = new ToolStripMenuItem("&Tools");
			this.mnWebStart = Item(mnTools, "Start web server", WebServer.Start);
			this.mnWebStop = Item(mnTools, "Stop web server", WebServer.Kill);
			this.mnWebRestart = Item(mnTools, "Restart web server", WebServer.Restart);
			this.mnWebOpen = Item(mnTools, "Open in browser", WebServer.OpenLocalhost);
			Item(mnTools, "PHP info", () => { API.FrmConsole.AddLines(WebServer.GetPHPInfo("-i")); ShowToolWindow(API.FrmConsole, null, false); });
			mnTools.DropDownItems.Add(new ToolStripSeparator());
			Item(mnTools, "Start dev server", Tools.StartDevServer);
			Item(mnTools, "Stop dev server", Tools.KillDevServer);
			mnTools.DropDownItems.Add(new ToolStripSeparator());
			Item(mnTools, "Open console", Tools.OpenConsole);
			ToolStripMenuItem mnColorPicker = Item(mnTools, "Colour picker", Tools.OpenColorPicker);
			Item(mnTools, "Compare files...", Tools.ShowCompareFilesDialog);
			Item(mnTools, "Check for updates", Tools.CheckForCynobexUpdates);
			// 
			// Help
			// 
			ToolStripMenuItem mnHelp = new ToolStripMenuItem("&Help");
			Item(mnHelp, "About", () => new FrmAbout().ShowDialog(this));
			this.mnLicesne = Item(mnHelp, "License", () => new FrmActivate().ShowDialog(this));
			this.documentItems = new ToolStripItem[] { mnFile.DropDownItems[6], mnFile.DropDownItems[7], mnFile.DropDownItems[11], mnFile.DropDownItems[12], mnFile.DropDownItems[13], mnFile.DropDownItems[14], mnColorPicker };
			this.projectItems = new ToolStripItem[] { mnFile.DropDownItems[1], mnFile.DropDownItems[9], mnFile.DropDownItems[10], mnProject };
			this.menuStrip1.Items.AddRange(new ToolStripItem[] { mnFile, mnEdit, mnView, mnProject, mnTools, mnHelp });
			this.menuStrip1.MdiWindowListItem = mnView;
			// 
			// toolStrip1
			// 
			this.toolStrip1.Items.Add("New", null, (s, e) => API.OpenBlankDocument());
			this.toolStrip1.Items.Add("Open", null, (s, e) => API.OpenDialogDocument());
			this.btnSave = new ToolStripButton("Save", null, (s, e) => API.SaveDocument());
			this.btnSaveAll = new ToolStripButton("Save All", null, (s, e) => API.SaveAllDocuments());
			this.btnClose = new ToolStripButton("Close", null, (s, e) => API.CloseDocument());
			this.btnWebServer = new ToolStripButton("Web server: off", null, (s, e) => { if (WebServer.Running) WebServer.Kill(); else WebServer.Start(); });
			this.btnTodo = new ToolStripButton("TODO (0)", null, (s, e) => ShowToolWindow(API.FrmTodo, null, false));
			this.toolStrip1.Items.AddRange(new ToolStripItem[] { btnSave, btnSaveAll, btnClose, new ToolStripSeparator(), btnWebServer, btnTodo });
			// 
			// statusStrip1, fooMdiTabs1, dock panels
			// 
			this.statusStrip1.Items.Add(this.lblSync);
			this.fooMdiTabs1.Dock = DockStyle.Top;
			this.fooMdiTabs1.Height = 34;
			this.fooMdiTabs1.Visible = FooSettings.Default.ShowDocumentTabs;
			this.DockPanelProject.Dock = DockStyle.Left;
			this.DockPanelProject.Visible = false;
			this.DockPanelOutline.Dock = DockStyle.Right;
			this.DockPanelOutline.Visible = false;
			// 
			// MainForm
			// 
			this.ClientSize = new Size(1000, 700);
			this.Controls.Add(this.fooMdiTabs1);
			this.Controls.Add(this.DockPanelProject);
			this.Controls.Add(this.DockPanelOutline);
			this.Controls.Add(this.toolStrip1);
			this.Controls.Add(this.menuStrip1);
			this.Controls.Add(this.statusStrip1);
			this.Icon = global::Cynobex.Properties.Resources.cynobex;
			this.IsMdiContainer = true;
			this.MainMenuStrip = this.menuStrip1;
			this.Name = "MainForm";
			this.Text = Application.ProductName;
			this.WindowState = FooSettings.Default.StartMaximized ? FormWindowState.Maximized : FormWindowState.Normal;
			this.MdiChildActivate += new EventHandler(this.MainFormMdiChildActivate);
			this.Shown += new EventHandler(this.MainFormShown);
			this.FormClosing += new FormClosingEventHandler(this.MainFormFormClosing);
			// Mono raises no MdiChildActivate when the last document closes.
			foreach (Control control in this.Controls)
			{
				if (control is MdiClient)
					control.ControlRemoved += (s, e) => MainFormMdiChildActivate(s, e);
			}
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
