/*
 * Runs the program together with real outside processes. These are the encoding detector, a PHP
 * web server, an archiver, project commands, a terminal, and a version server started from a
 * script and reached through the proxy settings. Each test waits on a socket, the console or
 * process output with App.Wait, then stops what it started and closes the project.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using Cynobex.Properties;
using Xunit;

namespace Cynobex.Tests
{
	public class OutsideProgramsTests
	{
		// A terminal this process started is named by its path.
		static int[] Xterms()
		{
			return Process.GetProcesses().Where(x => x.ProcessName.EndsWith("xterm")).Select(x => x.Id).ToArray();
		}

		static string Source([CallerFilePath] string file = "")
		{
			// CallerFilePath fills in this source file's path at the call site, so the version
			// server script is found relative to the tests.
			return file;
		}

		[Fact]
		public void OpenedFilesAreSavedBackInTheirEncoding()
		{
			Assert.NotNull(App.Main);
			string dir = App.NewFolder();
			foreach (Encoding enc in new Encoding[] { new UTF8Encoding(false), new UTF8Encoding(true), Encoding.Unicode })
			{
				// Names tell the cases apart by encoding and preamble length: utf-80.txt and
				// utf-83.txt for UTF-8 without and with a BOM, and utf-162.txt for UTF-16.
				string file = Path.Combine(dir, enc.WebName + enc.GetPreamble().Length + ".txt");
				File.WriteAllText(file, "café", enc);
				API.OpenDocument(file);
				Assert.Equal("café", API.ActiveEditor.syntaxBox.Document.Text);
				API.ActiveEditor.syntaxBox.Document.Text = "naïve";
				API.SaveDocument();
				// The save keeps the preamble, or its absence, and writes the new text in the same
				// encoding.
				Assert.Equal(enc.GetPreamble().Concat(enc.GetBytes("naïve")), File.ReadAllBytes(file));
			}
			API.CloseAllDocuments();
		}

		[Fact]
		public void ProjectWithAutoStartServesItsPagesUntilStopped()
		{
			Assert.NotNull(App.Main);
			string dir = App.NewFolder();
			File.WriteAllText(Path.Combine(dir, "index.php"), "<?php echo 6 * 7;");
			// More output on the server's own stdout than a pipe holds.
			File.WriteAllText(Path.Combine(dir, "log.php"), "<?php file_put_contents('php://stdout', str_repeat('x', 200000)); echo 'logged';");
			FooSettings.Default.WebServerPort = 18080;
			API.FrmProject.OpenProject(dir);
			API.FrmProject.ProjectObj.AutoStartDevServer = true;
			// The flag is kept by closing the project and read back on reopening, when the server
			// is expected to start.
			API.FrmProject.CloseProject();
			API.FrmProject.OpenProject(dir);
			Assert.True(App.Wait(() => App.Listening(18080)));
			Assert.Equal("42", new WebClient().DownloadString("http://localhost:18080/index.php"));
			// Run on another task with a 10-second limit, so a server stalled writing 200000 bytes
			// to its stdout fails the test rather than hanging it.
			var logged = System.Threading.Tasks.Task.Run(() => new WebClient().DownloadString("http://localhost:18080/log.php"));
			Assert.True(logged.Wait(10000));
			Assert.Equal("logged", logged.Result);
			WebServer.Kill();
			Assert.True(App.Wait(() => !App.Listening(18080)));
			API.FrmProject.CloseProject(true);
		}

		[Fact]
		public void ExportedFolderBecomesAnArchiveOfItsFiles()
		{
			Assert.NotNull(App.Main);
			string dir = App.NewFolder(), zip = Path.Combine(App.NewFolder(), "out.7z");
			File.WriteAllText(Path.Combine(dir, "a.txt"), "a");
			var timer = new System.Windows.Forms.Timer { Interval = 200 };
			timer.Tick += (s, e) => {
				Form f = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.Text == "Export folder archive");
				if (f == null) return;
				timer.Stop();
				// The combo box already showing a .7z name is the file name box.
				f.Controls.OfType<ComboBox>().First(c => c.Text.EndsWith(".7z")).Text = zip;
				f.Controls.OfType<Button>().First(b => b.Text == "Save").PerformClick();
			};
			timer.Start();
			FileSystemActions.ExportFolderArchive(dir);
			Process p = Process.Start(new ProcessStartInfo("7z", "l \"" + zip + "\"") { UseShellExecute = false, RedirectStandardOutput = true });
			Assert.Contains(" a.txt", p.StandardOutput.ReadToEnd());
		}

		[Fact]
		public void SavedProjectCommandsSaveFirstAndRunInTheProjectFolder()
		{
			Assert.NotNull(App.Main);
			string dir = App.NewFolder(), file = Path.Combine(dir, "a.php");
			File.WriteAllText(file, "<?php echo 1;");
			API.FrmProject.OpenProject(dir);
			// The php -l output below names the file, so {file} becomes the active document's
			// path, which is saved first.
			API.FrmProject.ProjectObj.Commands.Add(new ProjectCommand { File = "php", Arguments = "-l {file}", SaveActiveDocument = true, OutputToConsole = true });
			// With an empty WorkingDir, pwd prints the project folder.
			API.FrmProject.ProjectObj.Commands.Add(new ProjectCommand { File = "/bin/pwd", Arguments = "{file}", WorkingDir = "", OutputToConsole = true });
			API.FrmProject.CloseProject();
			API.FrmProject.OpenProject(dir);
			API.OpenDocument(file);
			API.ActiveEditor.syntaxBox.Document.Text = "<?php echo 2;";
			foreach (ProjectCommand cmd in API.FrmProject.ProjectObj.Commands)
				Commands.RunCommand(cmd);
			// The edit reached disk through the first command's save.
			Assert.Equal("<?php echo 2;", File.ReadAllText(file));
			Control console = API.FrmConsole.Controls[0];
			App.Wait(() => console.Text.Contains(dir + Environment.NewLine));
			Assert.Contains("No syntax errors detected in " + file, console.Text);
			Assert.Contains(dir + Environment.NewLine, console.Text);
			API.FrmProject.CloseProject(true);
		}

		[Fact]
		public void DevServerServesTheProjectUntilKilled()
		{
			Assert.NotNull(App.Main);
			string dir = App.NewFolder();
			File.WriteAllText(Path.Combine(dir, "a.html"), "dev");
			API.FrmProject.OpenProject(dir);
			Tools.StartDevServer();
			Assert.True(App.Wait(() => App.Listening(8081)));
			Assert.Equal("dev", new WebClient().DownloadString("http://localhost:8081/a.html"));
			Tools.KillDevServer();
			Assert.True(App.Wait(() => !App.Listening(8081)));
			API.FrmProject.CloseProject(true);
		}

		[Fact]
		public void OpenConsoleStartsATerminalInTheProjectFolder()
		{
			Assert.NotNull(App.Main);
			string dir = App.NewFolder();
			API.FrmProject.OpenProject(dir);
			int[] before = Xterms();
			Tools.OpenConsole();
			int term = 0;
			// Terminals running before the call are left out, so only the new one is found.
			App.Wait(() => (term = Xterms().Except(before).FirstOrDefault()) != 0);
			// /proc/<id>/cwd gives the terminal's working directory.
			Process pwd = Process.Start(new ProcessStartInfo("readlink", "/proc/" + term + "/cwd") { UseShellExecute = false, RedirectStandardOutput = true });
			Assert.Equal(dir, pwd.StandardOutput.ReadToEnd().Trim());
			Process.GetProcessById(term).Kill();
			API.FrmProject.CloseProject(true);
		}

		[Fact]
		public void UpdateCheckFollowsTheVersionServer()
		{
			FooSettings.Default.UseWebProxy = true;
			FooSettings.Default.ProxyHost = "127.0.0.1";
			FooSettings.Default.ProxyPort = 18181;
			string script = Path.Combine(Path.GetDirectoryName(Source()), "../../stubs/VersionServer/version_server.py");
			foreach (string version in new[] { "99.0", Application.ProductVersion })
			{
				Process server = Process.Start("python3", script + " " + version + " 18181");
				App.Wait(() => App.Listening(18181));
				// An update is reported for 99.0 and not for the running program's own version.
				Assert.Equal(version == "99.0", Tools.NewVersionAvailable());
				server.Kill();
				// Waiting for exit frees port 18181 for the next server.
				server.WaitForExit();
			}
			FooSettings.Default.UseWebProxy = false;
		}
	}
}
