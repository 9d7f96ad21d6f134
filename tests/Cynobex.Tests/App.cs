using System;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using Cynobex.Properties;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Cynobex.Tests
{
	/// <summary>
	/// The program's main window, made once for all tests as Program makes it, and a scratch folder.
	/// </summary>
	public static class App
	{
		static MainForm main;

		public static MainForm Main
		{
			get
			{
				if (main == null)
				{
					Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
					// The test host has no entry assembly, so Mono's settings provider finds no config
					// file: the program's defaults from Cynobex.exe.config are handed on here.
					foreach (XElement e in XDocument.Load("Cynobex.exe.config").Descendants("setting"))
						FooSettings.Default.Properties[(string)e.Attribute("name")].DefaultValue = (string)e.Attribute("serializeAs") == "Xml" ? e.Element("value").FirstNode.ToString() : e.Element("value").Value;
					FooSettings.Default.Reload();
					main = new MainForm();
					main.Show();
					Application.DoEvents();
				}
				return main;
			}
		}

		/// <summary>
		/// Lets the windows work until done holds, for 15 seconds at most.
		/// </summary>
		public static bool Wait(Func<bool> done)
		{
			for (int i = 0; i < 300 && !done(); i++) { Thread.Sleep(50); Application.DoEvents(); }
			return done();
		}

		public static bool Listening(int port)
		{
			try { new TcpClient("localhost", port).Close(); return true; }
			catch (SocketException) { return false; }
		}

		public static string NewFolder()
		{
			string dir = Path.Combine(Path.GetTempPath(), "cynobex-test-" + Path.GetRandomFileName());
			Directory.CreateDirectory(dir);
			return dir;
		}
	}
}
