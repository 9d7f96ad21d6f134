/*
 * Runs WinSCP as a child process to synchronize the active project folder with a saved
 * SyncDestination, or only to test a login, by writing a script of commands to its standard input
 * and showing what it prints in the console form. SyncProject takes its target and options from
 * the static fields SDest, SMode, SPreviewOnly and SDeleteNonExistant, which must be set before it
 * is called. It keeps the running process in SyncProcess so CancelSync can kill it. SyncInProgress
 * is raised and lowered around each run, and each change is posted to the main form's UI context.
 * OpenWinSCP instead opens the interactive WinSCP window on the same destination.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using Cynobex.Properties;
namespace Cynobex
{
    public static class Sync
    {
        /// <summary>
        /// Holds the last WinSCP output after a sync; until the first sync it keeps this
        /// placeholder text.
        /// </summary>
        public static string StatusMessage = "No information about last project sync.";
        public static bool SyncCanceled = false;
        /// <summary>
        /// Process of the current or last sync; it is disposed and replaced at the start of each
        /// SyncProject call, and CancelSync kills it.
        /// </summary>
        public static Process SyncProcess;
        public static bool SyncInProgress = false;
        public static SyncDestination SDest;
        /// <summary>
        /// One of the keys from GetSyncModes, placed unchanged into the sync command.
        /// </summary>
        public static string SMode;
        public static bool SPreviewOnly = false;
        public static bool SDeleteNonExistant = false;

        /// <summary>
        /// Shared instance that GetSyncModes clears and refills on each call.
        /// </summary>
        private static Dictionary<string, string> SyncModes = new Dictionary<string, string>();
        
        /// <summary>
        /// The object parameter matches the WaitCallback signature; stateInfo is never read. Both
        /// settings checks return before SyncInProgress is set, so a failed check leaves the status
        /// unchanged.
        /// </summary>
        public static void SyncProject(object stateInfo)
        {
            if(string.IsNullOrEmpty(FooSettings.Default.WinScpPath))
            {
                Helpers.Alert("WinSCP location not found in settings!", true);
                return;
            }


            if(SDest == null || string.IsNullOrEmpty(SMode))
            {
                Helpers.Alert("No sync destination (and) or sync mode!", true);
                return;
            }

            SyncInProgress = true;
            // Status changes go through the UI context's Post, which queues UpdateSyncStatus
            // rather than calling the form directly.
            API.FrmMain.UiContext.Post(API.FrmMain.UpdateSyncStatus, null);
            string projectFolder = API.ActiveProjectPath;
            // Null masks become empty strings, which leaves one side of the '|' in the file mask
            // empty.
            string includeMask = SDest.IncludeMask ?? "";
            string excludeMask = SDest.ExcludeMask ?? "";
            // Arguments are the sync mode, the local folder, the remote folder, and a WinSCP file
            // mask whose part before '|' includes and whose part after it excludes.
            string scmd = "sync {0} \"{1}\" \"{2}\" -filemask=\"{3}|{4}\"";
            // Example: mode "remote", folder C:\site, directory "/", exclude "*.cynobex;" gives:
            // sync remote "C:\site" "/" -filemask="|*.cynobex;".
            string sync = String.Format(scmd, SMode, EscapeQuotes(projectFolder), EscapeQuotes(SDest.Directory), EscapeQuotes(includeMask), EscapeQuotes(excludeMask));

            // Each switch is spliced in right after the word sync. With both options set, delete
            // is inserted last and so comes first: sync -delete -preview remote ...
            if (SPreviewOnly)
                sync = "sync -preview" + sync.Substring("sync".Length);

            if (SDeleteNonExistant)
                sync = "sync -delete" + sync.Substring("sync".Length);

            // Only one sync process is kept; the previous one is disposed before a new one is
            // created.
            if (SyncProcess != null)
                SyncProcess.Dispose();
            SyncProcess = new Process();
            ProcessStartInfo startInfo = new ProcessStartInfo();
            startInfo.FileName = FooSettings.Default.WinScpPath;
            // Shell execute is off because redirection requires it; the script goes in through
            // standard input and the log comes back on standard output.
            startInfo.RedirectStandardInput = true;
            startInfo.UseShellExecute = false;
            startInfo.RedirectStandardOutput = true;
            startInfo.CreateNoWindow = true;
            SyncProcess.StartInfo = startInfo;
            SyncProcess.Start();

            var winscpInput = SyncProcess.StandardInput;
            try
            {
                if (winscpInput.BaseStream.CanWrite)
                {
                    winscpInput.WriteLine("open " + String.Format("{0}://{1}", SDest.Protocol.ToLower(), SDest.Hostname.Trim()));
                    winscpInput.WriteLine(SDest.Username.Trim());
                    winscpInput.WriteLine(SDest.Password);
                    winscpInput.WriteLine(sync);
                    winscpInput.WriteLine("close");
                }
            }
            finally
            {
                // Disposing the writer closes WinSCP's input and ends the script, so the ReadToEnd
                // below can finish once the process stops writing.
                if (winscpInput != null)
                    winscpInput.Dispose();
            }
            // Blocks this thread until WinSCP closes its output, which also happens after
            // CancelSync kills the process.
            StatusMessage = SyncProcess.StandardOutput.ReadToEnd();

            SyncInProgress = false;
            API.FrmMain.UiContext.Post(API.FrmMain.UpdateSyncStatus, null);

            string output = DateTime.Now.ToLongDateString() + " " + DateTime.Now.ToShortTimeString();
            // The password prompt label in the echoed output is replaced before the text reaches
            // the console.
            StatusMessage = StatusMessage.Replace("Password:", "Foo:");

            output = "SYNC RESULT " + output + ":" + Environment.NewLine + StatusMessage;
            API.FrmConsole.AddLines(output);
        }

        /// <summary>
        /// Doubles each double quote so the value can sit inside a quoted script argument: a"b
        /// becomes a""b. Null is passed through.
        /// </summary>
        private static string EscapeQuotes(string value)
        {
            return value == null ? null : value.Replace("\"", "\"\"");
        }

        /// <summary>
        /// Runs the same login as SyncProject but with no sync command. It uses its own local
        /// Process rather than SyncProcess, so CancelSync cannot stop it and SyncInProgress is not
        /// touched. Unlike SyncProject, it does not check the WinSCP path first. Output is read
        /// only after the using block has closed the input.
        /// </summary>
        public static void TestConnection(SyncDestination Dest)
        {
            Process SyncProcess = new Process();
            ProcessStartInfo startInfo = new ProcessStartInfo();
            startInfo.FileName = FooSettings.Default.WinScpPath;
            startInfo.RedirectStandardInput = true;
            startInfo.UseShellExecute = false;
            startInfo.RedirectStandardOutput = true;
            startInfo.CreateNoWindow = true;
            SyncProcess.StartInfo = startInfo;
            SyncProcess.Start();

            using (StreamWriter winscpInput = SyncProcess.StandardInput)
            {
                if (winscpInput.BaseStream.CanWrite)
                {
                    winscpInput.WriteLine("open " + String.Format("{0}://{1}", Dest.Protocol.ToLower(), Dest.Hostname.Trim()));
                    winscpInput.WriteLine(Dest.Username.Trim());
                    winscpInput.WriteLine(Dest.Password);
                    winscpInput.WriteLine("close");
                }
            }
            string TestResult = SyncProcess.StandardOutput.ReadToEnd();
            string when = DateTime.Now.ToLongDateString() + " " + DateTime.Now.ToShortTimeString();
            SyncProcess.Dispose();
            TestResult = "SYNC TEST RESULT " + when + ":" + Environment.NewLine + TestResult;
            API.FrmConsole.AddLines(TestResult);
        }

        #region UI Methods ---------------------------------------------------------------------
        /// <summary>
        /// Returns true only when a sync was running and the user confirmed. The kill ends
        /// SyncProject's blocking read, so that call finishes with whatever output was produced.
        /// </summary>
        public static bool CancelSync()
        {
            if (SyncInProgress)
            {
                string strIsCanceled = "Sync operation is in progress. Are you sure you want to stop sync operation?";
                if (Helpers.Confirm(strIsCanceled) == System.Windows.Forms.DialogResult.Yes)
                {
                    SyncProcess.Kill();
                    SyncInProgress = false;
                    API.FrmMain.UiContext.Post(API.FrmMain.UpdateSyncStatus, null);
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Keys are the WinSCP sync modes used as SMode and values are their labels. Clearing first
        /// keeps repeated calls from throwing on duplicate keys in Add.
        /// </summary>
        public static Dictionary<string, string> GetSyncModes()
        {
            SyncModes.Clear();
            SyncModes.Add("remote", "Put new files to remote server");
            SyncModes.Add("local", "Get new files from remote server");
            SyncModes.Add("both", "Get and put new files");
            return SyncModes;
        }
        /// <summary>
        /// With no destination selected, it alerts and opens the FrmSync dialog instead of WinSCP.
        /// </summary>
        public static void OpenWinSCP()
        {
            if (string.IsNullOrEmpty(FooSettings.Default.WinScpPath))
            {
                Helpers.Alert("WinSCP location not found in settings!", true);
                return;
            }

            if (SDest == null)
            {
                Helpers.Alert("Please select destination first!", false);
                FrmSync F = new FrmSync();
                F.ShowDialog();
                return;
            }

            string args = SDest.Protocol.ToLower() + "://";

            if (!SDest.Protocol.Contains("HTTP"))
                args += Uri.EscapeDataString(SDest.Username ?? "") + ":" + Uri.EscapeDataString(SDest.Password ?? "") + "@";

            args += SDest.Hostname;

            if (!SDest.Protocol.Contains("HTTP"))
                args += ":" + SDest.Port;

            if (!string.IsNullOrEmpty(SDest.Directory))
                args += "/" + SDest.Directory;

            // Swaps '.com' for '.exe' in the configured path to start the windowed WinSCP program
            // with the open command.
            Process.Start(FooSettings.Default.WinScpPath.Replace(".com", ".exe"), "open " + args);
            
        }
        #endregion
    }
}
