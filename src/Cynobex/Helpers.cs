/*
 * Static helpers for special folder paths, message boxes, shell icons, line endings, text
 * encodings and locating installed programs. The static constructor runs once before any member is
 * used. It fills the path fields, seeds the icon caches and loads the JavaScript text, so every
 * caller shares that state for the whole process. Icons are cached by file extension in two
 * dictionaries, one for small and one for large icons. Encoding detection starts a helper
 * executable stored under the common data root and maps what it prints.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using Microsoft.Win32;
using System.Windows.Forms;
using Cynobex.Properties;

namespace Cynobex
{
    public static class Helpers
    {
        public static string APP_ROOT;
        public static string PROGRAM_FILES_ROOT;
        public static string PROGRAM_FILES86_ROOT;
        public static string PROGRAM_FILES_DEFAULT_ROOT;
        public static string FAVORITES_ROOT;
        public static string DATA_ROOT;
        public static string COMM_DATA_ROOT;
        /// <summary>
        /// Keys are file extensions as returned by Path.GetExtension. The constructor also adds two
        /// folder entries. Their keys contain no dot, so they cannot collide with an extension such
        /// as ".txt".
        /// </summary>
        public static Dictionary<string, System.Drawing.Icon> IconsCache;
        public static Dictionary<string, System.Drawing.Icon> IconsCacheLarge;
        /// <summary>
        /// Stays null when misc\jsInterop.js is not present beside the executable.
        /// </summary>
        public static string JS_INTEROP;

        static Helpers()
        {
            APP_ROOT = Path.GetDirectoryName(Application.ExecutablePath);
            PROGRAM_FILES_ROOT = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
            PROGRAM_FILES86_ROOT = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86);
            // is64bitOs reports false while a debugger is attached, so under a debugger this falls
            // to the x86 Program Files folder.
            PROGRAM_FILES_DEFAULT_ROOT = is64bitOs()?PROGRAM_FILES_ROOT:PROGRAM_FILES86_ROOT;

            FAVORITES_ROOT = Environment.GetFolderPath(Environment.SpecialFolder.Favorites);
            // DATA_ROOT is the per-user roaming folder and COMM_DATA_ROOT is the machine-wide one.
            // Both are built by plain string concatenation with a backslash.
            DATA_ROOT = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\" + "Oblador\\Cynobex";
            COMM_DATA_ROOT = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\" + "Oblador\\Cynobex";
            IconsCache = new Dictionary<string, System.Drawing.Icon>();
            IconsCacheLarge = new Dictionary<string, System.Drawing.Icon>();

            string jsPath = APP_ROOT+"\\misc\\jsInterop.js";
            if (System.IO.File.Exists(jsPath))
            {
                // File.ReadAllText still honours a byte order mark if the file has one. The UTF-8
                // encoding passed here applies only when there is none.
                JS_INTEROP = System.IO.File.ReadAllText(jsPath, (new FooEncoding("UTF8").Encoding));
            }

            // Dictionary.Add throws on a duplicate key. This is safe only because the constructor
            // runs once.
            IconsCache.Add("folder", Cynobex.Properties.Resources.folder);
            IconsCache.Add("folder_open", Cynobex.Properties.Resources.folder_open);


        }





        public static string TrimStart(string target, string trimString)
        {
            // Returning early is required: every string starts with an empty string, so an empty
            // trimString would make the loop below never end.
            if (string.IsNullOrEmpty(trimString)) return target;
            string result = target;
            // Removes every leading repeat, not just one. For example, "abab c" with "ab" becomes
            // "ab c" and then " c".
            while (result.StartsWith(trimString))
            {
                result = result.Substring(trimString.Length);
            }
            return result;
        }


        public static string TrimEnd(string target, string trimString)
        {
            if (string.IsNullOrEmpty(trimString)) return target;
            string result = target;
            // Removes trailing repeats the same way. For example, "a.txt.txt" with ".txt" becomes
            // "a".
            while (result.EndsWith(trimString))
            {
                result = result.Substring(0, result.Length - trimString.Length);
            }
            return result;
        }


        public static void Alert(string txt, bool isWarning=false)
        {
            MessageBoxIcon icon = (isWarning)?MessageBoxIcon.Warning:MessageBoxIcon.Information;
            MessageBox.Show(txt, Application.ProductName, MessageBoxButtons.OK, icon);
        }


        /// <summary>
        /// Offers Yes, No and Cancel, with Yes as the default button. The caller receives whichever
        /// DialogResult was chosen.
        /// </summary>
        public static DialogResult Confirm(string txt)
        {
            return MessageBox.Show(txt, Application.ProductName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
        }



        /// <summary>
        /// The cache key is only the extension, so all files sharing an extension get the icon
        /// first fetched for one of them. Files without an extension share the key "". Keys compare
        /// case-sensitively, so ".TXT" and ".txt" are fetched and cached separately.
        /// </summary>
        public static Icon IconByFileName(string FileName, bool LargeIcon=false)
        {
            string FileExt = Path.GetExtension(FileName);
            Dictionary<string,System.Drawing.Icon> CacheArray;
            if (LargeIcon)
            {
                CacheArray = IconsCacheLarge;
            }
            else
            {
                CacheArray = IconsCache;
            }
            
            if (CacheArray.ContainsKey(FileExt))
            {
                return CacheArray[FileExt];
            }
            else
            {
                // On a cache miss, whatever ShellIcon returns is stored under the extension and
                // reused on later calls.
                System.Drawing.Icon icon = LargeIcon?ShellIcon.GetLargeIcon(FileName):ShellIcon.GetSmallIcon(FileName);
                CacheArray.Add(FileExt, icon);
                return icon;
            }
        }




        public static string ConvertLineEnding(String[] Lines, string NewFormat)
        {
            // Strips any trailing CR and LF from each line so that mixed input is joined with a
            // single separator. For example, {"a\r\n", "b"} joined for a "\n" format gives "a\nb",
            // with no separator after the last line.
            Lines = Lines.Select(s => s.TrimEnd(new[] { '\r', '\n' })).ToArray();
            return String.Join(new FooLineFormat(NewFormat).Code, Lines);
        }



        /// <summary>
        /// A single "\r\n" anywhere marks the whole text as DOS, so "a\nb\r\n" is DOS. Otherwise
        /// any "\n" makes it UNIX.
        /// </summary>
        public static FooLineFormat DetectLineFormat(string txt)
        {
            // Built from the setting first, but every branch below overwrites both Name and Code.
            FooLineFormat result = new FooLineFormat(FooSettings.Default.DefaultLineEnding);
            if (!string.IsNullOrEmpty(txt) && txt.IndexOf("\r\n") > -1)
            {
                result.Name = "DOS";
                result.Code = "\r\n";
            }
            else if (!string.IsNullOrEmpty(txt) && txt.IndexOf("\n") > -1)
            {
                result.Name = "UNIX";
                result.Code = "\n";
            }
            else
            {
                // Reached for null, empty or single-line text. Only a setting of exactly "DOS"
                // gives "\r\n"; any other value gives "\n".
                result.Name = FooSettings.Default.DefaultLineEnding;
                result.Code = (result.Name == "DOS") ? "\r\n" : "\n";
            }
            return result;
        }



        public static bool IsWInXp()
        {
            System.Version ver = System.Environment.OSVersion.Version;
            // Major version 5 or lower covers Windows XP and earlier.
            return (ver.Major <= 5);
        }




        public static bool IsWIn7()
        {
            System.Version ver = System.Environment.OSVersion.Version;
            // Version 6.1 is Windows 7 and Server 2008 R2.
            return (ver.Major == 6 && ver.Minor == 1);
        }




        public static bool is64bitOs()
        {
            if (Debugger.IsAttached) return false;
            return Environment.Is64BitOperatingSystem;
        }




        /// <summary>
        /// Runs tools\enc.exe from COMM_DATA_ROOT on the quoted path, reads all of its standard
        /// output and matches that text exactly. Output of "256" gives UTF8, but "256\r\n" or any
        /// unmatched text falls to ASCII. Process.Start throws if the tool cannot be started.
        /// </summary>
        public static FooEncoding DetectEncoding(string file)
        {
            string result = "-1";
            // Every switch branch below overwrites this starting value.
            FooEncoding FEnc = new FooEncoding("UTF8");
            ProcessStartInfo oInfo = new ProcessStartInfo();
            oInfo.FileName = System.IO.Path.Combine(Helpers.COMM_DATA_ROOT, "tools\\enc.exe");
            oInfo.Arguments = "\"" + file + "\"";
            oInfo.UseShellExecute = false;
            oInfo.RedirectStandardOutput = true;
            oInfo.CreateNoWindow = true;
            Process p = Process.Start(oInfo);
            // ReadToEnd blocks until the tool closes its output.
            result = p.StandardOutput.ReadToEnd();

            switch (result)
            {
                case "128":
                    FEnc.Encoding = new UTF8Encoding(true);
                    FEnc.Name = "UTF8 BOM";
                    FEnc.Number = 128;
                    break;

                case "256":
                    FEnc.Encoding = new UTF8Encoding(false);
                    FEnc.Name = "UTF8";
                    FEnc.Number = 256;
                    break;

                case "512":
                    FEnc.Encoding = System.Text.Encoding.Default;
                    FEnc.Name = "ANSI";
                    FEnc.Number = 512;
                    break;

                case "32":
                    FEnc.Encoding = System.Text.Encoding.Unicode;
                    FEnc.Name = "UNICODE";
                    FEnc.Number = 32;
                    break;

                case "64":
                    FEnc.Encoding = System.Text.Encoding.BigEndianUnicode;
                    FEnc.Name = "UTF8 BE";
                    FEnc.Number = 64;
                    break;


                default:
                    FEnc.Encoding = System.Text.Encoding.ASCII;
                    FEnc.Name = "ASCII";
                    FEnc.Number = 0;
                    break;
            }
            p.Dispose();
            return FEnc;

        }




        /// <summary>
        /// Encodes the text with FromEnc, converts the bytes to ToEnc and decodes them with ToEnc.
        /// Characters that ToEnc cannot represent come back as its replacement character, so "é"
        /// converted to ASCII becomes "?".
        /// </summary>
        public static string ConvertText(string Text, Encoding FromEnc, Encoding ToEnc)
        {
            byte[] fromBytes = FromEnc.GetBytes(Text);
            byte[] toBytes = System.Text.Encoding.Convert(FromEnc, ToEnc, fromBytes);
            return ToEnc.GetString(toBytes);
        }
        



        public static bool Has7z()
        {
            // True only when the configured 7-Zip path names an existing file.
            return System.IO.File.Exists(FooSettings.Default.SevenZipPath);
        }



        /// <summary>
        /// Returns a directory, not the path to the executable. It first checks the "Path" value
        /// under the local machine's App Paths key for appname, where an empty machine name opens
        /// the local registry. If that gives nothing, it checks for appname inside PFDir under
        /// Program Files and then under Program Files (x86). If none of these succeed, it returns
        /// "".
        /// </summary>
        public static string GetApplicationPath(string appname, string PFDir)
        {
            string appPath = "";
            string pf = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
            string pfx86 = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86);
            RegistryKey regKey = RegistryKey.OpenRemoteBaseKey(RegistryHive.LocalMachine, "");

            RegistryKey rkApp = regKey.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\" + appname);


            if (rkApp != null)
            {
                Object value = rkApp.GetValue("Path");
                if (value != null)
                    appPath = (string)value;
                rkApp.Close();
            }
            regKey.Close();

            // A registry Path value that is an empty string is treated the same as a missing one.
            if (appPath == "")
            {
                if (System.IO.File.Exists(System.IO.Path.Combine(pf, PFDir, appname)))
                {
                    appPath = System.IO.Path.Combine(pf, PFDir);
                }
                else if (System.IO.File.Exists(System.IO.Path.Combine(pfx86, PFDir, appname)))
                {
                    appPath = System.IO.Path.Combine(pfx86, PFDir);
                }
            }

            return appPath;
        }


        /// <summary>
        /// The container itself is not included. All direct children come first, then each child's
        /// descendants in turn. For a panel holding A (which contains A1) and B, the result is [A,
        /// B, A1].
        /// </summary>
        public static List<Control> GetAllControls(Control container)
        {
            List<Control> list = new List<Control>();

            if (container.HasChildren)
            {
                list.AddRange(container.Controls.OfType<Control>());

                foreach (Control c in container.Controls)
                {
                    list.AddRange(GetAllControls(c));
                }
            }

            return list;
        }


    }
}
