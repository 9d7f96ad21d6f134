/*
 * Each test opens new files in the shared main window and works the editor as a user would. Caret
 * places an empty selection, and Key hands keystrokes to the control's text box. A timer answers
 * the modal dialogs that saving or closing opens, since they block the call that opens them.
 * Complete waits for the completion data, opens the list at a given spot, accepts its selected
 * entry and returns that row. Dispose runs after every test.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Alsing.SourceCode;
using Xunit;

namespace Cynobex.Tests
{
	/// <summary>
	/// Editing, saving, find/replace, bookmarks, Go to line and the Ctrl+Space list of FrmEditor on the
	/// stubs/SyntaxBox editor control.
	/// </summary>
	public class EditorTests : IDisposable
	{
		FrmEditor Open(string name, string text)
		{
			MainForm main = App.Main;
			string file = Path.Combine(App.NewFolder(), name);
			File.WriteAllText(file, text);
			API.OpenDocument(file);
			return API.ActiveEditor;
		}

		// Closed unsaved, so no save question blocks a later test.
		public void Dispose()
		{
			foreach (FrmEditor editor in App.Main.MdiChildren.OfType<FrmEditor>())
			{
				editor.syntaxBox.Document.Modified = false;
				editor.Close();
			}
		}

		static void Caret(FrmEditor editor, int column, int row)
		{
			// Start equals end, so nothing is selected; column comes before row and both count
			// from 0, as the edits below show.
			editor.syntaxBox.Selection.Bounds = new TextRange(column, row, column, row);
		}

		// A key pressed in the control's text box, as Windows Forms hands it on: shortcut keys first.
		static void Key(FrmEditor editor, Keys keys)
		{
			Control box = editor.syntaxBox.Controls.OfType<RichTextBox>().Single();
			// ProcessCmdKey returns true when a shortcut took the keys, and only otherwise does
			// OnKeyDown run; both are protected, hence reflection.
			if (!(bool)typeof(Control).GetMethod("ProcessCmdKey", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { new Message(), keys }))
				typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { new KeyEventArgs(keys) });
		}

		static Form Dialog(string title)
		{
			// Last of the visible forms with that title; throws if there is none.
			return Application.OpenForms.Cast<Form>().Last(f => f.Text == title && f.Visible);
		}

		// Mono's save dialog is a form of its own: each one that opens is answered with the path that
		// answer gives, or closed when that is null.
		static System.Windows.Forms.Timer SaveDialogs(Func<string> answer)
		{
			var timer = new System.Windows.Forms.Timer { Interval = 200 };
			timer.Tick += (s, e) => {
				// Recognised by its Save button, whatever the dialog's type.
				Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.Modal && f.Controls.OfType<Button>().Any(b => b.Text == "Save"));
				if (dialog == null) return;
				string path = answer();
				if (path == null) { dialog.Close(); return; }
				// The file name box is the combo box already showing the name SaveDialog holds.
				dialog.Controls.OfType<ComboBox>().First(c => c.Text == API.SaveDialog.FileName).Text = path;
				dialog.Controls.OfType<Button>().First(b => b.Text == "Save").PerformClick();
			};
			timer.Start();
			return timer;
		}

		string Complete(string name, string text, int column, int row)
		{
			FrmEditor editor = Open(name, text);
			// Waits up to 15 seconds for the completion data to load.
			App.Wait(() => Autocompleters.JavaScriptLines != null);
			Caret(editor, column, row);
			Key(editor, Keys.Control | Keys.Space);
			Assert.True(editor.syntaxBox.AutoListVisible);
			Key(editor, Keys.Return);
			return editor.syntaxBox.Document.Lines[row];
		}

		[Fact]
		public void EditsUndoesAndSavesAFile()
		{
			FrmEditor editor = Open("a.php", "<?php\necho 1;\n");
			// Column 5 of echo 1; is just before 1, so typing 2 gives echo 21;.
			Caret(editor, 5, 1);
			editor.syntaxBox.Selection.Text = "2";
			// A leading asterisk in the title marks unsaved changes; it is gone after saving.
			Assert.Equal("*a.php", editor.Text);
			editor.syntaxBox.Undo();
			Assert.Equal("echo 1;", editor.syntaxBox.Document.Lines[1]);
			editor.syntaxBox.Redo();
			API.SaveDocument();
			Assert.Equal("<?php\necho 21;\n", File.ReadAllText(editor.FilePath));
			Assert.Equal("a.php", editor.Text);
		}

		[Fact]
		public void SaveAllSavesEditedFilesInPlace()
		{
			FrmEditor a = Open("a.txt", "a"), b = Open("b.txt", "b");
			foreach (FrmEditor editor in new[] { a, b })
			{
				Caret(editor, 1, 0);
				editor.syntaxBox.Selection.Text = "2";
			}
			int dialogs = 0;
			// Any save dialog would be counted and closed unanswered; none may open.
			var timer = SaveDialogs(() => { dialogs++; return null; });
			API.SaveAllDocuments();
			// Stopped once the call returns, so it cannot answer a later test's dialogs.
			timer.Stop();
			Assert.Equal(0, dialogs);
			Assert.Equal("a2", File.ReadAllText(a.FilePath));
			Assert.Equal("b2", File.ReadAllText(b.FilePath));
		}

		[Fact]
		public void ReopeningAFileSavedAsActivatesItsEditor()
		{
			FrmEditor editor = Open("b.txt", "b");
			string renamed = Path.Combine(Path.GetDirectoryName(editor.FilePath), "b2.txt");
			var timer = SaveDialogs(() => renamed);
			API.SaveDocumentAs();
			timer.Stop();
			Assert.Equal("b2.txt", editor.Text);
			Open("c.txt", "c");
			API.OpenDocument(renamed);
			// The open editor is matched by its new path, so no second one opens.
			Assert.Same(editor, API.ActiveEditor);
		}

		[Fact]
		public void CloseAllKeepsADocumentWhoseCloseIsCancelled()
		{
			FrmEditor editor = Open("a.txt", "a");
			// Typed at the start, giving ba and an unsaved change, so closing asks.
			editor.syntaxBox.Selection.Text = "b";
			var timer = new System.Windows.Forms.Timer { Interval = 200 };
			timer.Tick += (s, e) => {
				Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.Modal);
				if (dialog != null) dialog.Controls.OfType<Button>().First(b => b.Text == "Cancel").PerformClick();
			};
			timer.Start();
			API.CloseAllDocuments();
			timer.Stop();
			Assert.False(editor.IsDisposed);
			Assert.Equal("ba", editor.syntaxBox.Document.Text);
		}

		[Fact]
		public void FindsAndFindsNext()
		{
			FrmEditor editor = Open("a.css", "a { color: red; }\nb { color: blue; }\n");
			Key(editor, Keys.Control | Keys.F);
			Form find = Dialog("Find");
			// COLOR in capitals still finds color on row 0, so case is ignored.
			find.Controls["txtFind"].Text = "COLOR";
			((Button)find.AcceptButton).PerformClick();
			Assert.Equal(0, editor.syntaxBox.Caret.CurrentWord.Row.Index);
			// F3 repeats the search from there and reaches row 1.
			Key(editor, Keys.F3);
			Assert.Equal("color", editor.syntaxBox.Selection.Text);
			Assert.Equal(1, editor.syntaxBox.Selection.Bounds.FirstRow);
			find.Hide();
		}

		[Fact]
		public void ReplacesOneAndAll()
		{
			FrmEditor editor = Open("a.js", "x = 1; x = 2; x = 3;");
			Key(editor, Keys.Control | Keys.H);
			Form replace = Dialog("Replace");
			replace.Controls["txtFind"].Text = "x";
			replace.Controls["txtReplace"].Text = "y";
			((Button)replace.Controls["btnFindNext"]).PerformClick();
			((Button)replace.Controls["btnReplace"]).PerformClick();
			// Find Next selects the first x, and Replace changes only that one.
			Assert.Equal("y = 1; x = 2; x = 3;", editor.syntaxBox.Document.Text);
			((Button)replace.Controls["btnReplaceAll"]).PerformClick();
			Assert.Equal("y = 1; y = 2; y = 3;", editor.syntaxBox.Document.Text);
			replace.Hide();
		}

		[Fact]
		public void BookmarksFollowEditsAndAreVisitedInTurn()
		{
			FrmEditor editor = Open("a.js", "a\nb\nc\nd\ne");
			Caret(editor, 0, 1);
			Key(editor, Keys.Control | Keys.B);
			Caret(editor, 0, 3);
			Key(editor, Keys.Control | Keys.B);
			Caret(editor, 0, 0);
			// Inserting a row above moves b and d from rows 1 and 3 to rows 2 and 4, and the
			// bookmarks move with them.
			editor.syntaxBox.Selection.Text = "new\n";
			Key(editor, Keys.Control | Keys.Down);
			Assert.Equal("b", editor.syntaxBox.Caret.CurrentWord.Text);
			Key(editor, Keys.Control | Keys.Down);
			Assert.Equal("d", editor.syntaxBox.Caret.CurrentWord.Text);
			Key(editor, Keys.Control | Keys.Up);
			Assert.Equal("b", editor.syntaxBox.Caret.CurrentWord.Text);
		}

		[Fact]
		public void GoesToLine()
		{
			FrmEditor editor = Open("a.php", "one\ntwo\nthree\n");
			Key(editor, Keys.Control | Keys.G);
			Form go = Dialog("Go To Line");
			((NumericUpDown)go.Controls["numLine"]).Value = 3;
			((Button)go.AcceptButton).PerformClick();
			Assert.Equal("three", editor.syntaxBox.Caret.CurrentWord.Text);
		}

		[Fact]
		public void OutlineJumpsToAFunction()
		{
			FrmEditor editor = Open("a.js", "var a;\nfunction go(x) {\n}");
			API.FrmOutline.ReParse();
			// Entry 0 is the function, so var a gets no entry of its own.
			API.FrmOutline.GetListbox().SelectedIndex = 0;
			Assert.Equal("function", editor.syntaxBox.Caret.CurrentWord.Text);
			Assert.Equal(1, editor.syntaxBox.Caret.CurrentWord.Row.Index);
		}

		[Fact]
		public void ScopeFollowsTheTextAroundTheCaret()
		{
			FrmEditor editor = Open("a.php", "<p>\n<?php $a; ?>\n<style>p { color: red; }</style>\n<script>var a;</script>");
			string[] expected = { "text", "PHP", "HTML Style", "HTML Style Value", "HTML JavaScript", "text" };
			// Column and row for each expected scope: column 18 of row 2 is the r of red inside
			// the style rule, and column 23 of row 3 is past </script>.
			int[,] at = { { 1, 0 }, { 8, 1 }, { 10, 2 }, { 18, 2 }, { 10, 3 }, { 23, 3 } };
			for (int i = 0; i < expected.Length; i++)
			{
				Caret(editor, at[i, 0], at[i, 1]);
				Assert.Equal(expected[i], editor.CurrentScope);
			}
		}

		[Fact]
		public void CompletesPhpFunctions()
		{
			Assert.Equal("strlen", Complete("a.php", "<?php\nstrl\n", 4, 1));
			// Chosen once the caret is on an empty row: the name is put there.
			FrmEditor editor = Open("b.php", "<?php\nstrl\n\n");
			Caret(editor, 4, 1);
			Key(editor, Keys.Control | Keys.Space);
			// The caret moves before the choice, so the chosen name is inserted on row 2.
			Caret(editor, 0, 2);
			Key(editor, Keys.Return);
			Assert.Equal("strlen", editor.syntaxBox.Document.Lines[2]);
		}

		[Fact]
		public void CompletesCssPropertiesAndValues()
		{
			// A property keeps the typed semicolon and gets a colon and space before it; after
			// display: a value comes after a space.
			Assert.Equal("background: ;", Complete("a.css", "b {\nbackg;\n}", 5, 1));
			Assert.Equal("display: none;", Complete("a.css", "b {\ndisplay:\n}", 8, 1));
		}

		[Fact]
		public void CompletesJavaScriptNames()
		{
			Assert.Equal("document", Complete("a.js", "function f() {\ndocu\n}", 4, 1));
		}
	}
}
