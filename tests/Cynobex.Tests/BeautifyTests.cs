/*
 * Opens small messy files in the shared main window and checks the text the Beautify item leaves,
 * both for a whole file and for a selection. It then checks that a script error inside
 * ScriptEngine comes back with its line and message. Open loads the JavaScript helper before each
 * file is opened; Beautify clicks the item, reads the result and closes the editor.
 */
using System.IO;
using Xunit;

namespace Cynobex.Tests
{
	/// <summary>
	/// The editor's Beautify menu item, running misc/jsInterop.js (js-beautify) through ScriptEngine.
	/// </summary>
	public class BeautifyTests
	{
		static FrmEditor Open(string name, string text)
		{
			MainForm main = App.Main;
			// Helpers reads misc/jsInterop.js beside the running exe, here the test host's.
			Helpers.JS_INTEROP = File.ReadAllText(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "misc", "jsInterop.js"));
			string file = Path.Combine(App.NewFolder(), name);
			File.WriteAllText(file, text);
			API.OpenDocument(file);
			return API.ActiveEditor;
		}

		static string Beautify(FrmEditor editor)
		{
			editor.contextMenu1.Items["mnBeutify"].PerformClick();
			string text = editor.syntaxBox.Document.Text;
			// Clearing Modified lets Close finish without a save question that would block later
			// tests.
			editor.syntaxBox.Document.Modified = false;
			editor.Close();
			return text;
		}

		[Fact]
		public void BeautifiesWholeCssFile()
		{
			FrmEditor editor = Open("messy.css", "a{color:red;margin:0}b{padding:0}");
			Assert.Equal("a {\n    color: red;\n    margin: 0\n}\n\nb {\n    padding: 0\n}", Beautify(editor));
		}

		[Fact]
		public void BeautifiesSelectionOnly()
		{
			FrmEditor editor = Open("messy.html", "<p>keep</p><b>x</b>\n<div><ul><li>a</li></ul></div>");
			// Selects row 1 only, so the first line comes back as written while the second is
			// reformatted.
			editor.syntaxBox.Selection.Bounds.SetBounds(0, 1, 30, 1);
			Assert.Equal("<p>keep</p><b>x</b>\n<div>\n    <ul>\n        <li>a</li>\n    </ul>\n</div>", Beautify(editor));
		}

		[Fact]
		public void ScriptErrorComesBackAsScriptException()
		{
			using (ScriptEngine eng = new ScriptEngine("jscript"))
			{
				ParsedScript script = eng.Parse("function f(text) {\n    return missing(text);\n}");
				ScriptException e = Assert.Throws<ScriptException>(() => script.CallMethod("f", "x"));
				Assert.Equal(2, e.Line);
				Assert.Contains("missing", e.Description);
			}
		}
	}
}
