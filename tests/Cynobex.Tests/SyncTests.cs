/*
 * Integration tests that run a pyftpdlib FTP server on a free loopback port, serving a fresh
 * folder. They drive FrmSync through its named controls and read results from the console's output
 * box. xUnit builds a new instance for each test, so each test gets its own server, and Dispose
 * kills it.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using Cynobex.Properties;
using Xunit;

namespace Cynobex.Tests
{
	/// <summary>
	/// Project sync set up in FrmSync, through the WinSCP console stand-in, to a pyftpdlib server of the test's own.
	/// </summary>
	public class SyncTests : IDisposable
	{
		readonly string served = App.NewFolder();
		readonly int port;
		readonly Process ftpd;

		public SyncTests()
		{
			// Port 0 makes the OS choose a free port, and the listener is stopped so python can
			// bind that port.
			var free = new TcpListener(IPAddress.Loopback, 0);
			free.Start();
			port = ((IPEndPoint)free.LocalEndpoint).Port;
			free.Stop();
			// -w allows uploads, and the web/s3cret login matches the password the sync test
			// types.
			ftpd = Process.Start(new ProcessStartInfo("/usr/bin/python3", $"-m pyftpdlib -i 127.0.0.1 -p {port} -w -u web -P s3cret -d \"{served}\"") { UseShellExecute = false, RedirectStandardError = true });
			// Stderr is drained asynchronously so a full pipe can't stall the server.
			ftpd.BeginErrorReadLine();
			App.Wait(() => App.Listening(port));
		}

		public void Dispose()
		{
			ftpd.Kill();
			ftpd.Dispose();
		}

		static T Find<T>(Control parent, string name) where T : Control
		{
			// Searches all descendants; throws IndexOutOfRangeException when no control has that
			// name.
			return (T)parent.Controls.Find(name, true)[0];
		}

		static string ConsoleText
		{
			get { return Find<TextBox>(API.FrmConsole, "txtOutput").Text; }
		}

		void AddDestination(FrmSync form, string password)
		{
			Find<Button>(form, "btnAdd").PerformClick();
			Find<TextBox>(form, "txtHost").Text = "127.0.0.1:" + port;
			Find<TextBox>(form, "txtUser").Text = "web";
			Find<TextBox>(form, "txtPassword").Text = password;
		}

		[Fact]
		public void SyncFromProjectMenuPutsProjectOnServer()
		{
			string project = App.NewFolder();
			File.WriteAllText(Path.Combine(project, "index.php"), "<?php");
			MainForm main = App.Main;
			API.FrmProject.OpenProject(project);
			// The console keeps text from earlier tests, so only output after this length is
			// examined.
			int before = ConsoleText.Length;

			// The menu click opens FrmSync modally and blocks this thread inside its message loop;
			// this timer ticks on that loop and fills the dialog once it is open.
			var timer = new System.Windows.Forms.Timer { Interval = 100 };
			timer.Tick += (s, e) => {
				FrmSync form = Application.OpenForms.OfType<FrmSync>().FirstOrDefault(f => f.Modal);
				if (form == null) return;
				timer.Stop();
				AddDestination(form, "s3cret");
				Find<ComboBox>(form, "cmbMode").SelectedIndex = 0;
				Find<Button>(form, "btnSync").PerformClick();
			};
			timer.Start();
			// mnProject is private, so it is read by reflection.
			var menu = (ToolStripMenuItem)typeof(MainForm).GetField("mnProject", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(main);
			menu.DropDownItems.Cast<ToolStripItem>().First(i => i.Text == "Sync...").PerformClick();
			App.Wait(() => ConsoleText.Length > before && ConsoleText.Substring(before).Contains("SYNC RESULT"));

			Assert.Equal("<?php", File.ReadAllText(Path.Combine(served, "index.php")));
			Assert.False(File.Exists(Path.Combine(served, ".cynobex")));
			string saved = File.ReadAllText(Path.Combine(project, ".cynobex"));
			Assert.Contains("<Hostname>127.0.0.1:" + port + "</Hostname>", saved);
			Assert.DoesNotContain("s3cret", saved);
			Assert.False(Sync.SyncInProgress);
		}

		[Fact]
		public void TestConnectionReportsWrongPassword()
		{
			MainForm main = App.Main;
			API.FrmProject.OpenProject(App.NewFolder());
			FrmSync form = new FrmSync();
			form.Show();
			AddDestination(form, "wrong");
			int before = ConsoleText.Length;
			Find<Button>(form, "btnTest").PerformClick();
			App.Wait(() => ConsoleText.Length > before);
			form.Close();
			Assert.Contains("530 Authentication failed", ConsoleText.Substring(before));
		}
	}
}
