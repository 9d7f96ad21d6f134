/*
 * Runs the app as a single instance through the Visual Basic application framework, so a later
 * launch forwards its command line to the running instance. There an existing file path opens as a
 * document and an existing directory opens as a project.
 */
namespace Cynobex
{
	using System;
	using System.IO;
	using System.Windows.Forms;
	using Microsoft.VisualBasic.ApplicationServices;

	sealed class Program : WindowsFormsApplicationBase
	{
		public Program()
		{
			this.EnableVisualStyles = true;
			this.IsSingleInstance = true;
			this.MainForm = new MainForm();
		}

		protected override void OnStartupNextInstance(StartupNextInstanceEventArgs e)
		{
			MainForm main = this.MainForm as MainForm;

			this.EnableVisualStyles = true;
			e.BringToForeground = true;

			if (e.CommandLine.Count > 0)
			{
				if (File.Exists(e.CommandLine[0]))
				{
					API.OpenDocument(e.CommandLine[0]);
				}
				else if (Directory.Exists(e.CommandLine[0]))
				{
					API.FrmProject.OpenProject(e.CommandLine[0]);
				}

				// The window is un-minimized only when arguments were given; a launch with no
				// arguments just brings the window forward.
				if (main.WindowState == FormWindowState.Minimized)
				{
					main.WindowState = FormWindowState.Maximized;
				}
			}
		}

		[STAThread]
		public static void Main(string[] args)
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(true);
			new Program().Run(args);
		}
	}
}
