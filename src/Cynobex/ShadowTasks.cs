using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace Cynobex
{
    public static class ShadowTasks
    {
        static FileFinder finder;
        public static Dictionary<string, string> Todos;

        static ShadowTasks()
        {
            finder = new FileFinder();
            Todos = new Dictionary<string, string>();
            finder.FileFound += new FileFinder.FileFoundEventHandler(finder_FileFound);
            finder.Finished += new FileFinder.FinishedEventHandler(finder_Finished);
        }

        public static void ParseTodos()
        {
            if (finder.Busy)
                return;
            
            Todos.Clear();
            finder.SearchPath = API.ActiveProjectPath;
            finder.Filter = "*.*";
            finder.LowPriority = true;
            finder.Find();
        }

        public static void ParseSingleFile(string FileName)
        {
            finder_FileFound(FileName);
            API.FrmMain.UpdateToolbar();
        }

        static void finder_Finished()
        {
            API.FrmMain.UpdateToolbar();
        }

        static void finder_FileFound(string FileName)
        {
            // The extension is compared upper-cased and without its dot: file.cs gives CS, so the
            // settings list must hold entries in that form.
            string ext = Path.GetExtension(FileName).ToUpper().Trim('.');
            if (!Properties.FooSettings.Default.Extensions.Contains(ext))
                return;

            string[] lines = File.ReadAllLines(FileName);
            // Entries of lines the file no longer has go as well.
            foreach (string key in new List<string>(Todos.Keys))
                if (key.StartsWith(FileName + "|"))
                    Todos.Remove(key);
            // The keys above are copied into a list first, because a Dictionary cannot be changed
            // while its keys are being enumerated.
            for (int i = 0; i < lines.Length; i++)
            {
                if (Todos.ContainsKey(FileName + "|" + i))
                    Todos.Remove(FileName + "|" + i);

                if (lines[i].IndexOf("TODO:") > -1)
                    Todos.Add(FileName + "|" + i, lines[i]);             
            }
        }

        static string GetFileFilters()
        {
            string rtn = "";
            foreach(string s in Properties.FooSettings.Default.Extensions)
            {
                // Each extension adds a pattern followed by a comma, so CS and JS give *.CS,*.JS,
                // with a trailing comma.
                rtn += "*." + s + ",";
            }
            return rtn;
        }
    }
}
