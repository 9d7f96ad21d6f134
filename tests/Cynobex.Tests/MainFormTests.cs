using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Cynobex.Tests
{
	public class MainFormTests
	{
		[Fact]
		public void StartSetsTheMainFormAndLoadsTheAutocompleteData()
		{
			Assert.Same(App.Main, API.FrmMain);
			App.Wait(() => Autocompleters.JavaScriptLines != null);
			Assert.NotEmpty(Autocompleters.PhpLines);
		}

		[Fact]
		public void ActiveEditorFollowsTheActiveDocument()
		{
			MainForm main = App.Main;
			string dir = App.NewFolder();
			File.WriteAllText(Path.Combine(dir, "a.txt"), "a");
			File.WriteAllText(Path.Combine(dir, "b.txt"), "b");
			API.OpenDocument(Path.Combine(dir, "a.txt"));
			API.OpenDocument(Path.Combine(dir, "b.txt"));
			Assert.Equal(Path.Combine(dir, "b.txt"), API.ActiveEditor.FilePath);

			API.ActivateByFilePath(Path.Combine(dir, "a.txt"));
			Assert.Equal(Path.Combine(dir, "a.txt"), API.ActiveEditor.FilePath);
			// Item 6 of the File menu is enabled with a document open and disabled once none is.
			Assert.True(main.mnFile.DropDownItems[6].Enabled);

			API.CloseAllDocuments();
			// Lets the closes finish before ActiveEditor is read.
			Application.DoEvents();
			Assert.Null(API.ActiveEditor);
			Assert.False(main.mnFile.DropDownItems[6].Enabled);
		}

		[Fact]
		public void OpeningAProjectParsesTodosAndReopensItsFiles()
		{
			MainForm main = App.Main;
			string dir = App.NewFolder();
			string file = Path.Combine(dir, "index.php");
			File.WriteAllText(file, "<?php\n// TODO: finish\n");

			API.FrmProject.OpenProject(dir);
			API.OpenDocument(file);
			App.Wait(() => ShadowTasks.Todos.ContainsKey(file + "|1"));
			Assert.Equal("// TODO: finish", ShadowTasks.Todos[file + "|1"]);
			Assert.StartsWith(Path.GetFileName(dir), main.Text);

			API.FrmProject.CloseProject(true);
			Assert.Empty(main.MdiChildren.OfType<FrmEditor>());
			API.FrmProject.OpenProject(dir);
			// Reopening the project brings back the file that was open in it.
			Assert.Equal(file, API.ActiveEditor.FilePath);
			API.FrmProject.CloseProject(true);
		}

		[Fact]
		public void ClosingTheMainFormSavesTheOpenProject()
		{
			MainForm main = App.Main;
			string dir = App.NewFolder();
			API.FrmProject.OpenProject(dir);
			// Cancelling the close keeps the shared main window for later tests, while the project
			// file must still appear.
			FormClosingEventHandler keepOpen = (s, e) => e.Cancel = true;
			main.FormClosing += keepOpen;
			main.Close();
			main.FormClosing -= keepOpen;
			Assert.True(File.Exists(Path.Combine(dir, ".cynobex")));
			API.FrmProject.CloseProject(true, false);
		}
	}
}
