/*
 * Drives the project tree's menu items and the program's smaller dialogs through the shared main
 * window. A modal dialog blocks the call that opens it, so When sets up a 100 ms timer beforehand.
 * That timer finds the first modal form of the wanted type and acts on it once; Answer also clicks
 * its accept button. Project opens a new folder holding one file as the project, and the tests
 * that use it close it again with CloseProject(true).
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Cynobex.Properties;
using Xunit;

namespace Cynobex.Tests
{
	public class DialogTests
	{
		const BindingFlags Hidden = BindingFlags.NonPublic | BindingFlags.Instance;

		static T Get<T>(object o, string name)
		{
			// GetField returns null for a missing name, so a wrong field name ends in a
			// NullReferenceException here.
			return (T)o.GetType().GetField(name, Hidden).GetValue(o);
		}

		/// <summary>
		/// Runs act on the first modal form of type T once it is open.
		/// </summary>
		static void When<T>(Action<T> act) where T : Form
		{
			// A Windows Forms timer ticks on the UI thread, which a modal dialog keeps pumping, so
			// it fires while the dialog is open.
			var timer = new System.Windows.Forms.Timer { Interval = 100 };
			timer.Tick += (s, e) => {
				T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Modal);
				if (form == null) return;
				// Stopped before act runs, so the form is handled once; until the form appears
				// each tick just returns.
				timer.Stop();
				act(form);
			};
			timer.Start();
		}

		static void Answer<T>(Action<T> act) where T : Form
		{
			When<T>(f => { act(f); f.AcceptButton.PerformClick(); });
		}

		/// <summary>
		/// Opens a new folder with one file in it as the project.
		/// </summary>
		static string Project(string file = "a.txt", string text = "abc")
		{
			MainForm main = App.Main;
			string dir = App.NewFolder();
			File.WriteAllText(Path.Combine(dir, file), text);
			API.FrmProject.OpenProject(dir);
			return dir;
		}

		static FileTreeNode[] Nodes(string path)
		{
			var tree = Get<ShellTreeView>(API.FrmProject, "shellTreeView1");
			var view = Get<TreeView>(tree, "treeView1");
			// The root node is put in front of GetAllNodes' results so the project folder itself
			// can match; the array holds every node showing that path, possibly none.
			return new[] { view.Nodes[0] }.Concat(tree.GetAllNodes(view.Nodes[0])).Cast<FileTreeNode>().Where(n => n.FilePath == path).ToArray();
		}

		static void TreeMenu(string path, string item)
		{
			var tree = Get<ShellTreeView>(API.FrmProject, "shellTreeView1");
			Get<TreeView>(tree, "treeView1").SelectedNode = Nodes(path).First();
			Get<ToolStripMenuItem>(tree, item).PerformClick();
		}

		[Fact]
		public void TreeRenameAndNewFolderAskForTheName()
		{
			string dir = Project();
			// Set up first, because the prompt opens modally inside TreeMenu.
			Answer<FrmPrompt>(f => f.Controls.OfType<TextBox>().First().Text = "b.txt");
			TreeMenu(Path.Combine(dir, "a.txt"), "mnRename");
			Answer<FrmPrompt>(f => f.Controls.OfType<TextBox>().First().Text = "css");
			TreeMenu(dir, "mnNewFolder");
			Assert.True(File.Exists(Path.Combine(dir, "b.txt")));
			Assert.True(Directory.Exists(Path.Combine(dir, "css")));
			API.FrmProject.CloseProject(true);
		}

		[Fact]
		public void NewFileIsMadeFromTheChosenTemplate()
		{
			string dir = Project();
			Answer<FrmTemplates>(f => {
				ListBox list = f.Controls.OfType<ListBox>().First();
				list.SelectedItem = list.Items.Cast<object>().First(i => i.ToString() == "PHP file.php");
				f.Controls.OfType<TextBox>().First().Text = "index.php";
			});
			TreeMenu(dir, "mnNewFile");
			Assert.StartsWith("<?php", File.ReadAllText(Path.Combine(dir, "index.php")));
			API.FrmProject.CloseProject(true);
		}

		[Fact]
		public void FolderMovedIntoTheProjectShowsItsFiles()
		{
			string dir = Project(), outside = App.NewFolder();
			API.FrmProject.Show();
			File.WriteAllText(Path.Combine(outside, "x.txt"), "x");
			// The folder is moved in from outside the program, so the tree has to notice it from
			// the file system; Wait allows up to 15 seconds.
			Directory.Move(outside, Path.Combine(dir, "inc"));
			App.Wait(() => Nodes(Path.Combine(dir, "inc")).Any());
			FileTreeNode node = Nodes(Path.Combine(dir, "inc")).Single();
			node.Expand();
			Assert.Equal(new[] { "x.txt" }, node.Nodes.Cast<TreeNode>().Select(n => n.Text));
			API.FrmProject.Hide();
			API.FrmProject.CloseProject(true);
		}

		[Fact]
		public void PropertiesShowTheFileSize()
		{
			string dir = Project();
			TreeMenu(Path.Combine(dir, "a.txt"), "mnproperties");
			// The properties window is looked up by its title right after the click, with no
			// timer, while it stays open.
			Form props = Application.OpenForms.Cast<Form>().Single(f => f.Text == "a.txt Properties");
			Assert.Contains(props.Controls.OfType<TextBox>(), t => t.Text == "3 bytes");
			props.Close();
			API.FrmProject.CloseProject(true);
		}

		[Fact]
		public void TodoListOpensTheFileAtItsLine()
		{
			string dir = Project("index.php", "<?php\n\n// TODO: x\n");
			string file = Path.Combine(dir, "index.php");
			App.Wait(() => ShadowTasks.Todos.ContainsKey(file + "|2"));
			API.FrmTodo.Show();
			ListBox list = Get<ListBox>(API.FrmTodo, "listBox1");
			// The list shows the row one-based, so row 2 reads (3).
			Assert.Equal("index.php (3): // TODO: x", list.Items[0].ToString());
			list.SelectedIndex = 0;
			typeof(FrmTodo).GetMethod("OpenSelected", Hidden).Invoke(API.FrmTodo, null);
			RichTextBox box = API.GetByFilePath(file).syntaxBox.Controls.OfType<RichTextBox>().First();
			Assert.Equal(2, box.GetLineFromCharIndex(box.SelectionStart));
			API.ActiveEditor.syntaxBox.Document.Text = "<?php\n";
			API.SaveDocument();
			Assert.Empty(ShadowTasks.Todos);
			API.FrmTodo.Hide();
			API.FrmProject.CloseProject(true);
		}

		[Fact]
		public void CommandOutputReachesTheConsoleFromAWorkerThread()
		{
			MainForm main = App.Main;
			var cmd = new ProjectCommand { File = "/bin/echo", Arguments = "hello console", OutputToConsole = true };
			// RunCommand runs on a pool thread, so its output has to reach the console on the UI
			// thread; Wait keeps pumping messages meanwhile.
			ThreadPool.QueueUserWorkItem(s => Commands.RunCommand(cmd));
			TextBox text = API.FrmConsole.Controls.OfType<TextBox>().First();
			App.Wait(() => text.Text.Contains("hello console"));
			Assert.Contains("hello console", text.Text);
		}

		[Fact]
		public void CompareOffersTheOtherOpenFiles()
		{
			string dir = Project();
			API.OpenDocument(Path.Combine(dir, "a.txt"));
			File.WriteAllText(Path.Combine(dir, "b.txt"), "abd");
			API.OpenDocument(Path.Combine(dir, "b.txt"));
			FooSettings.Default.FileCompareTool = "/usr/bin/cmp";
			string[] offered = null;
			Answer<FrmCompare>(f => {
				ListBox list = f.Controls.OfType<ListBox>().First();
				// Read inside the answer, while the dialog still exists.
				offered = list.Items.Cast<string>().ToArray();
				list.SelectedIndex = 0;
			});
			Tools.ShowCompareFilesDialog();
			// b.txt, opened last, is active, and only a.txt is offered.
			Assert.Equal(new[] { Path.Combine(dir, "a.txt") }, offered);
			API.FrmProject.CloseProject(true);
		}

		[Fact]
		public void LicenceKeyIsRefusedAndNotKept()
		{
			MainForm main = App.Main;
			var frm = new FrmActivate();
			frm.Controls.OfType<TextBox>().First().Text = "ABCD-1234";
			bool told = false;
			// Any modal form counts, here the message shown for the refused key; told proves it
			// appeared.
			When<Form>(f => { told = true; f.Close(); });
			frm.Show();
			frm.AcceptButton.PerformClick();
			Assert.True(told);
			Assert.Equal("", FooSettings.Default.ProKey);
			frm.Dispose();
		}

		[Fact]
		public void WebSearchOpensTheAddressInADocumentWindow()
		{
			MainForm main = App.Main;
			string file = Path.Combine(App.NewFolder(), "a.php");
			File.WriteAllText(file, "strlen");
			API.OpenDocument(file);
			FooSettings.Default.WebBrowserHome = "http://localhost";
			API.ActiveEditor.syntaxBox.SelectAll();
			// The menu handler is private and takes sender and event arguments, both passed as
			// null.
			typeof(FrmEditor).GetMethod("MnWebSearchClick", Hidden).Invoke(API.ActiveEditor, new object[] { null, null });
			FrmWebBrowser web = main.MdiChildren.OfType<FrmWebBrowser>().Single();
			Assert.Equal("http://localhost/?q=strlen", web.Text);
			web.Close();
			API.CloseAllDocuments();
		}

		[Fact]
		public void IniValuesAreReadFromTheirSection()
		{
			string ini = Path.Combine(App.NewFolder(), "DevServer.ini");
			File.WriteAllText(ini, "[OTHER]\nport=1\n[config]\nPort = 8081\n");
			// [config] matches CONFIG regardless of case, Port = 8081 matches port despite case
			// and spaces, and port=1 in [OTHER] is not used.
			Assert.Equal("8081", new IniFile(ini).ReadValue("CONFIG", "port", "80"));
			Assert.Equal("localhost", new IniFile(ini).ReadValue("CONFIG", "host", "localhost"));
		}

		[Fact]
		public void FileIconsComeInBothSizes()
		{
			string file = Path.Combine(App.NewFolder(), "a.icontest");
			File.WriteAllText(file, "");
			Assert.Equal(SystemInformation.SmallIconSize, Helpers.IconByFileName(file).Size);
			Assert.Equal(SystemInformation.IconSize, Helpers.IconByFileName(file, true).Size);
		}
	}
}
