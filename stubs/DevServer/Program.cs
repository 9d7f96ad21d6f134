// Replaces DevServer.exe, the maker's development server that Tools.StartDevServer starts with
// "php;host;port;path" and Tools.KillDevServer ends by its process name. It serves the folder with
// PHP's built-in server until it is killed; setpriv's death signal takes PHP down with it.
using System;
using System.Diagnostics;

static class Program
{
	static void Main(string[] args)
	{
		// The caller does not quote the argument, so a path with spaces arrives in several parts.
		string[] a = string.Join(" ", args).Split(';');
		Process php = Process.Start(new ProcessStartInfo
		{
			FileName = "setpriv",
			Arguments = string.Format("--pdeathsig KILL \"{0}\" -S {1}:{2} -t \"{3}\"", a[0], a[1], a[2], a[3]),
			UseShellExecute = false
		});
		php.WaitForExit();
	}
}
