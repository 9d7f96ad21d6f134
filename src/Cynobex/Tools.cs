/*
 * Collects editor utilities that start external programs and dialogs: the DevServer and a command
 * prompt, a compare tool on two open files, an update check against a version string from the
 * vendor site, and a color picker that writes its choice into the active editor. Most of them read
 * paths and options from FooSettings, reach the open project and editor through API, and report
 * problems with Helpers.Alert or Toast.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using Cynobex.Properties;

namespace Cynobex
{
    public class Tools
    {
        #region Variables
        /// <summary>
        /// One dialog is reused across calls, so its last chosen color carries over when the word
        /// under the cursor is not a color.
        /// </summary>
        private static ColorDialog ColorPicker = new ColorDialog();
        #endregion

        public Tools(){}

        public static void KillDevServer()
        {
            // Every process named DevServer is killed, including ones this class did not start.
            Process[] PList = Process.GetProcessesByName("DevServer");
            foreach (Process P in PList)
            {
                P.Kill();
            }
        }

        public static String GetTimestamp(DateTime value)
        {
            // Fourteen digits from year to second, so the values sort in time order as plain
            // strings.
            return value.ToString("yyyyMMddHHmmss");
        }
        public static void SetDoubleBuffered(System.Windows.Forms.Control c)
        {
            // Returns early in remote desktop sessions; elsewhere reflection sets the protected
            // DoubleBuffered property, which cannot be reached from outside the control.
            if (System.Windows.Forms.SystemInformation.TerminalServerSession)
                return;
            System.Reflection.PropertyInfo aProp = typeof(System.Windows.Forms.Control).GetProperty("DoubleBuffered", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            aProp.SetValue(c, true, null);
        }

        public static void StartDevServer()
        {

            // DevServer is expected next to the data folder, with "Cynobex" in the path replaced by
            // "DevServer".
            string devServerDir = Helpers.DATA_ROOT.Replace("Cynobex", "DevServer");


            // Example: with DATA_ROOT C:\Data\Cynobex, the exe is C:\Data\DevServer\DevServer.exe,
            // and settings come from DevServer.ini beside it.
            string devServerExe = devServerDir + "\\DevServer.exe";

            string iniPath = devServerDir + "\\DevServer.ini";

            if (!System.IO.File.Exists(devServerExe))
            {
                Helpers.Alert("Dev server not installed or default installation path invalid!" + Environment.NewLine + "Go to: www.editor-vendor.example and download installation package.", true);
                return;
            }

            // Missing keys fall back to the defaults given here: an empty PHP path, localhost,
            // port 80 and an empty path.
            IniFile ini = new IniFile(iniPath);
            string php = ini.ReadValue("CONFIG", "php", "");
            string host = ini.ReadValue("CONFIG", "host", "localhost");
            string port = ini.ReadValue("CONFIG", "port", "80");
            string path = ini.ReadValue("CONFIG", "path", "");

            // Arguments are the four values joined by ';', with the open project's path replacing
            // the ini path. Example: no PHP path, localhost, 80 and project C:\site give
            // ;localhost;80;C:\site.
            System.Diagnostics.Process.Start(new ProcessStartInfo
            {
                WorkingDirectory = devServerDir,
                FileName = devServerExe,
                Arguments = php + ";" + host + ";" + port + ";" + (API.IsProjectOpen ? API.ActiveProjectPath : path)
            });
        }

        public static void OpenConsole()
        {
            ProjectCommand cmd = new ProjectCommand();
            cmd.File = "cmd";
            cmd.UseShellExecute = true;
            if(API.ActiveProjectPath != "")
                cmd.WorkingDir = API.ActiveProjectPath;
            Commands.RunCommand(cmd);
        }
        public static bool IsColor(string clr)
        {
            var converter = new ColorConverter();
            return converter.IsValid(clr);
        }

        /// <summary>
        /// Fills the dialog's custom colors from the current CSS file, preselects the color under
        /// the cursor if it parses, and writes the chosen color back over that word.
        /// </summary>
        public static void OpenColorPicker()
        {
            ColorPicker.FullOpen = true;
            var converter = new ColorConverter();
            
            // Custom colors are cleared first, so colors from an earlier CSS file are not offered
            // while editing other files.
            ColorPicker.CustomColors = new int[]{};

            //Get all colors from CSS file and insert in custom color table
            if (API.ActiveEditor != null && API.ActiveEditor.FileExtension == ".css")
            {
                // The set drops repeated colors. The dialog takes colors as OLE integers, hence
                // the ToOle conversion.
                HashSet<int> colorVals = new HashSet<int>();
                string pattern = @"#[0-9a-f]{9}|#[0-9a-f]{6}|#[0-9a-f]{3}";
                MatchCollection mc = Regex.Matches(API.ActiveEditor.syntaxBox.Document.Text, pattern, RegexOptions.IgnoreCase);
                foreach (Match m in mc)
                {
                    if (converter.IsValid(m.Value))
                    {
                        colorVals.Add(ColorTranslator.ToOle(ColorTranslator.FromHtml(m.Value)));
                    }
                }
                ColorPicker.CustomColors = colorVals.ToArray();
            }

            String word = API.ActiveEditor.GetCurrentWordText();
            if (converter.IsValid(word))
                ColorPicker.Color = ColorTranslator.FromHtml(word);
            
            if (ColorPicker.ShowDialog() == DialogResult.OK)
            {
                // When the word under the cursor is only a colon, a full value is written, such as
                // ': #FF0000;'. Otherwise only the word is replaced with the HTML form of the
                // color.
                if(word.Trim() == ":")
                    API.ActiveEditor.ReplaceCurrentWordText(": " + ColorTranslator.ToHtml(ColorPicker.Color) +";");
                else
                    API.ActiveEditor.ReplaceCurrentWordText(ColorTranslator.ToHtml(ColorPicker.Color));

            }
        }

        public static void CheckForCynobexUpdates()
        {
            // Passing false makes network or parse errors show an alert; they still count as no
            // update.
            if (NewVersionAvailable(false))
            {
                string msg = string.Format("New version is available, download now?");
                if (Helpers.Confirm(msg) == System.Windows.Forms.DialogResult.Yes)
                {
                    Process.Start(FooSettings.Default.DownloadUrl);
                }
                
            }
            else
            {
                Toast.Show("No updates found.", 4000);
            }
        }
        
        /// <summary>
        /// Downloads a version string and compares it with Application.ProductVersion using
        /// Version. Example: server 2.1 against local 2.0.5 gives true, because minor 1 is greater
        /// than 0. Any exception, including a string that Version cannot parse, returns false.
        /// </summary>
        public static bool NewVersionAvailable(bool Silent = true)
        {
            try
            {
                string serverVersion;
                using (System.Net.WebClient client = new System.Net.WebClient())
                {
                    // Proxy settings are applied only when UseWebProxy is on; otherwise WebClient
                    // keeps its default proxy.
                    if (FooSettings.Default.UseWebProxy)
                    {
                        WebProxy proxy = new WebProxy(FooSettings.Default.ProxyHost, FooSettings.Default.ProxyPort);
                        proxy.Credentials = new NetworkCredential(FooSettings.Default.ProxyUser, FooSettings.Default.ProxyPassword);
                        proxy.BypassProxyOnLocal = FooSettings.Default.ProxyBypassLocal;
                        client.Proxy = proxy;
                    }

                    serverVersion = client.DownloadString("http://www.editor-vendor.example/cynobex/version");
                }
                
                Version latestVersion = new Version(serverVersion.Trim());
                Version currentVersion = new Version(Application.ProductVersion);
                if (latestVersion.CompareTo(currentVersion) > 0)
                {
                    return true;
                }
                //machine is up to date
                return false;
            }
            catch (Exception ex)
            {
                if (!Silent)
                    Helpers.Alert(ex.Message, false);
                return false;
            }
        }

        public static void ShowCompareFilesDialog()
        {
            // The checks run in order: a compare tool must be set and at least two files must be
            // open before the selection dialog is shown.
            if (string.IsNullOrEmpty(FooSettings.Default.FileCompareTool.Trim()))
            {
                Helpers.Alert("Please select compare tool in settings first.", true);
                return;
            }

            if (API.Editors.Count < 2)
            {
                Helpers.Alert("Please open 2 or more files in editor.", true);
                return;
            }

            FrmCompare F = new FrmCompare();
            if (F.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    string activeFile = API.ActiveEditor.FilePath;
                    string cmpFile = F.SelectedFile;
                    // Both paths are wrapped in double quotes so paths with spaces stay single
                    // arguments, as in "a.txt" "b.txt".
                    Process.Start(FooSettings.Default.FileCompareTool, @"""" + activeFile + @""" """ + cmpFile + @"""");
                }
                catch (Exception ex)
                {
                    Helpers.Alert(ex.Message, false);
                }
            }
        }

    }
}
