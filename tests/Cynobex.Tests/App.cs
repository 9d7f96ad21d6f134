using System.IO;
using System.Windows.Forms;
using Cynobex;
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
					Directory.SetCurrentDirectory(Path.GetDirectoryName(typeof(App).Assembly.Location));
					main = new MainForm();
					main.Show();
					Application.DoEvents();
				}
				return main;
			}
		}

		public static string NewFolder()
		{
			string dir = Path.Combine(Path.GetTempPath(), "cynobex-test-" + Path.GetRandomFileName());
			Directory.CreateDirectory(dir);
			return dir;
		}
	}
}
