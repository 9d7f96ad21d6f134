/*
 * Runs PHP's built-in web server on the active project's web root as a child process held in
 * ServerProcess. It reports through the console, toasts, and the main form's toolbar and menus.
 * Start, Kill and Restart manage that process, Running tells whether it is still alive, and
 * OpenLocalhost opens the browser only while it runs. GetPHPInfo runs PHP once with the given
 * arguments and returns its output, and GetIp supplies the machine's first IPv4 address.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Text;
using Cynobex.Properties;
namespace Cynobex
{
    static class WebServer
    {
        #region Members
        /// <summary>
        /// Null until Start succeeds and again after Kill; a server that exits on its own leaves a
        /// non-null, exited process here.
        /// </summary>
        public static Process ServerProcess;
        #endregion
        public static bool Running
        {
            get { return (ServerProcess != null && !ServerProcess.HasExited); }   
        }

        public static void Start()
        {
            //get settings
            string php = FooSettings.Default.PhpPath;
            string root = API.ActiveProjectWebServerRoot;
            int port = FooSettings.Default.WebServerPort;
            string host = FooSettings.Default.WebServerHost;

            if (string.IsNullOrEmpty(php))
            {
                API.FrmConsole.AddLines("Web Server cannot be started: PHP.exe path not set!");
                return;
            }

            // An empty or missing root is rejected with a console message, and nothing is started.
            if (!Directory.Exists(root) || string.IsNullOrEmpty(root))
            {
                API.FrmConsole.AddLines("Invalid web server root: "+ root);
                return;
            }

            // PHP's -S host:port starts the built-in server and -t sets the document root.
            // Example: -S localhost:8080 -t "C:\site". The full path puts the project root's
            // separators in the form PHP reads on this system.
            string args = String.Format("-S {0}:{1} -t \"{2}\"", host, port, Path.GetFullPath(root)); 
            
            //start server
            try
            {
                // Shell execute is off so that output can be redirected, and PHP runs with its own
                // folder as the working directory.
                ServerProcess = Process.Start(new ProcessStartInfo
                {
                    FileName = php,
                    Arguments = args,
                    UseShellExecute = false,
                    CreateNoWindow = true,
                    WorkingDirectory = Path.GetDirectoryName(php),
                    RedirectStandardOutput = true
                });
                // The redirected output is drained, so a full pipe never blocks the server.
                ServerProcess.BeginOutputReadLine();

                //local host; without an IPv4 address the message keeps the host as set
                if (host == "0.0.0.0")
                    try { host = GetIp(); } catch (Exception) { }
                // Example: host localhost, port 8080 and root C:\site give Web server started:
                // localhost:8080 (C:\site).
                string str = String.Format("Web server started: {0}:{1} ({2})", host, port, root);
                Toast.Show(str, 4000);
            }
            catch (Exception ex)
            {
                API.FrmConsole.AddLines("Cannot start Web Server:" + ex.Message);
            }
            // Toolbar and menus are refreshed whether or not the start succeeded.
            API.FrmMain.UpdateToolbar();
            API.FrmMain.UpdateMenus();

        }
        public static void Kill()
        {
            // Kill is attempted only on a live process, but the process is disposed and cleared
            // either way, so calling this when nothing runs just refreshes the UI.
            if (Running) ServerProcess.Kill();
            if (ServerProcess != null) ServerProcess.Dispose();
            ServerProcess = null;
            API.FrmMain.UpdateToolbar();
            API.FrmMain.UpdateMenus();
        }
        public static void Restart()
        {
            // Kill clears ServerProcess first, so Start launches a fresh process with the current
            // settings.
            Kill();
            Start();
        }

        public static void OpenLocalhost()
        {
            int port = FooSettings.Default.WebServerPort;
            string host = FooSettings.Default.WebServerHost;
            if (host == "0.0.0.0")
                host = "localhost";

            if (Running)
            {
                Process.Start(String.Format("http://{0}:{1}", host, port));
            }
            else
            {
                Toast.Show("Web server is offline", 4000);
            }
        }

        /// <summary>
        /// Returns a message instead of running anything when no PHP path is set. Each stdout line
        /// is kept with a newline appended, and the process is disposed before returning.
        /// </summary>
        public static string GetPHPInfo(string arg)
        {
            if (string.IsNullOrEmpty(FooSettings.Default.PhpPath))
                return "Please configure PHP path in settings.";

            ProcessStartInfo psi = new ProcessStartInfo();
            psi.FileName = FooSettings.Default.PhpPath;
            psi.Arguments = arg;
            psi.RedirectStandardOutput = true;
            psi.RedirectStandardError = true;
            psi.CreateNoWindow = true;
            psi.StandardOutputEncoding = Encoding.UTF8;
            psi.UseShellExecute = false;
            System.Diagnostics.Process proc = Process.Start(psi);
            // stderr is drained in the background while stdout is read to its end here.
            proc.BeginErrorReadLine();
            string output = "";
            string line = "";
            while((line = proc.StandardOutput.ReadLine())  != null)
            {
                output += line + Environment.NewLine;
            }
            proc.Dispose();
            return output;
        }

        public static string GetIp()
        {
            // Returns the first IPv4 address in this host's DNS entry, skipping IPv6 ones; it
            // throws when there is none, which Start catches.
            var host = Dns.GetHostEntry(Dns.GetHostName());
            foreach (var ip in host.AddressList)
            {
                if (ip.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                {
                    return ip.ToString();
                }
            }
            throw new Exception("No network adapters with an IPv4 address in the system!");
        }
    }
}
