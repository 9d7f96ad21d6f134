/*
 * Starts external programs described by a ProjectCommand. Quoted paths of the active file and of
 * the project are substituted into the arguments, and standard output can be captured into the
 * active editor or the console. The ZIP export and import routines build such commands for the
 * configured 7-Zip executable, after checking that its path is set and that a PRO key is present.
 * They save, close or reopen the project around the run. Exceptions raised while running a command
 * are written to the console instead of being thrown.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace Cynobex
{
  public static class Commands
  {
    public static void RunCommand(ProjectCommand cmd)
    {
      try
      {
        // Saving first means the external program reads the editor's current contents from disk.
        if (cmd.SaveActiveDocument && API.ActiveEditor != null && API.ActiveEditor.FilePath != "")
          API.SaveDocument();
        ProcessStartInfo processStartInfo = new ProcessStartInfo();
        string activeFilePath = API.ActiveEditor == null ? "" : API.ActiveEditor.FilePath;
        string activeProjectPath = API.FrmProject.GetProjectPath();
        string arguments = !string.IsNullOrEmpty(cmd.Arguments) ? cmd.Arguments : "";
        // For example, "-l {file}" with active file C:\a\b.php becomes -l "C:\a\b.php". With no
        // active editor the placeholder becomes "".
        arguments = arguments.Replace("{file}", "\"" + activeFilePath + "\"");
        arguments = arguments.Replace("{project}", "\"" + activeProjectPath + "\"");
        processStartInfo.FileName = cmd.File;
        if (cmd.Arguments != "")
          processStartInfo.Arguments = arguments;
        if (!string.IsNullOrEmpty(cmd.WorkingDir))
          processStartInfo.WorkingDirectory = cmd.WorkingDir;
        processStartInfo.UseShellExecute = cmd.UseShellExecute;
        if (cmd.OutputToActiveEditor || cmd.OutputToConsole)
        {
          // Redirecting output requires UseShellExecute to be false, so output capture overrides
          // the command's own shell setting.
          processStartInfo.UseShellExecute = false;
          processStartInfo.RedirectStandardOutput = true;
          processStartInfo.StandardOutputEncoding = Encoding.UTF8;
        }
        if (cmd.HideWindow)
        {
          processStartInfo.WindowStyle = ProcessWindowStyle.Hidden;
          processStartInfo.CreateNoWindow = true;
        }
        // When no working folder is given and the arguments refer to {file}, the program runs in
        // the project folder.
        if (cmd.WorkingDir == "" && cmd.Arguments.Contains("{file}") && (API.ActiveEditor != null && API.ActiveEditor.FilePath != ""))
          processStartInfo.WorkingDirectory = API.FrmProject.GetProjectPath();
        using (Process process = Process.Start(processStartInfo))
        {
          // Without output capture, the program is not waited for, and disposing the Process only
          // releases the handle.
          if (!cmd.OutputToActiveEditor && !cmd.OutputToConsole)
            return;
          // ReadToEnd blocks until the program closes its output, which normally means it has
          // finished.
          string end = process.StandardOutput.ReadToEnd();
          if (cmd.OutputToActiveEditor && API.ActiveEditor != null)
            API.ActiveEditor.syntaxBox.Document.Text = end;
          if (!cmd.OutputToConsole)
            return;
          API.FrmConsole.AddLines(end);
        }
      }
      catch (Exception ex)
      {
        API.FrmConsole.AddLines(ex.Message);
      }
    }

    public static void ExportProjectZip()
    {
      if (!Helpers.Has7z())
      {
        Helpers.Alert("Please set z7.exe path in settings first.", false);
      }
      else
      {
        if (!Security.HasProKey())
        {
          Helpers.Alert("This feture is available only in PRO version", false);
        }
        else
        {
          API.FrmProject.SaveProject();
          SaveFileDialog saveFileDialog = new SaveFileDialog();
          if (Helpers.IsWInXp())
            saveFileDialog.RestoreDirectory = true;
          saveFileDialog.Title = "Export project ZIP";
          string activeProjectName = API.ActiveProjectName;
          // The dialog starts from the last export location if one is stored, and otherwise from
          // the project folder with a name of the form project.format.
          saveFileDialog.FileName = !string.IsNullOrEmpty(API.FrmProject.ProjectObj.ZipPublishLocation) ? Path.GetFileName(API.FrmProject.ProjectObj.ZipPublishLocation) : activeProjectName + "." + Cynobex.Properties.FooSettings.Default.ZipFormat;
          saveFileDialog.InitialDirectory = string.IsNullOrEmpty(API.FrmProject.ProjectObj.ZipPublishLocation) ? API.ActiveProjectPath : Path.GetDirectoryName(API.FrmProject.ProjectObj.ZipPublishLocation);
          saveFileDialog.DefaultExt = "." + Cynobex.Properties.FooSettings.Default.ZipFormat;
          saveFileDialog.Filter = string.Format("{0} files (*.{0})|*.{0}|All files (*.*)|*.*", Cynobex.Properties.FooSettings.Default.ZipFormat);
          if (saveFileDialog.ShowDialog() != DialogResult.OK)
            return;
          ProjectCommand cmd = new ProjectCommand();
          string fileName = saveFileDialog.FileName;
          string timestampedExtension = "_" + Tools.GetTimestamp(API.FrmProject.ProjectObj.LastChange) + "." + Cynobex.Properties.FooSettings.Default.ZipFormat;
          if (Cynobex.Properties.FooSettings.Default.AddTimestampOnArchiveExport)
            fileName = fileName.Replace("." + Cynobex.Properties.FooSettings.Default.ZipFormat, timestampedExtension);
          // The 7-Zip "a" command adds to the named archive, and the working folder is set to the
          // project so that it runs from there.
          cmd.Arguments = string.Format("a \"{0}\"", fileName);
          cmd.File = Cynobex.Properties.FooSettings.Default.SevenZipPath;
          cmd.WorkingDir = API.ActiveProjectPath;
          cmd.OutputToConsole = true;
          cmd.HideWindow = true;
          // The chosen path is saved before the run, so the next export or import dialog opens at
          // it.
          API.FrmProject.ProjectObj.ZipPublishLocation = fileName;
          API.FrmProject.SaveProject();
          // Deleting an existing file makes 7-Zip build a fresh archive instead of updating the
          // old one.
          if (File.Exists(fileName))
            File.Delete(fileName);
          Commands.RunCommand(cmd);
        }
      }
    }

    public static void ImportProjectZip()
    {
      if (!Helpers.Has7z())
      {
        Helpers.Alert("Please set z7.exe path in settings first.", false);
      }
      else
      {
        if (!Security.HasProKey())
        {
          Helpers.Alert("This feture is available only in PRO version", false);
        }
        else
        {
          OpenFileDialog openFileDialog = new OpenFileDialog();
          if (Helpers.IsWInXp())
            openFileDialog.RestoreDirectory = true;
          openFileDialog.Title = "Import project ZIP";
          string activeProjectName = API.ActiveProjectName;
          openFileDialog.FileName = !string.IsNullOrEmpty(API.FrmProject.ProjectObj.ZipPublishLocation) ? Path.GetFileName(API.FrmProject.ProjectObj.ZipPublishLocation) : activeProjectName + "." + Cynobex.Properties.FooSettings.Default.ZipFormat;
          openFileDialog.InitialDirectory = string.IsNullOrEmpty(API.FrmProject.ProjectObj.ZipPublishLocation) ? API.ActiveProjectPath : Path.GetDirectoryName(API.FrmProject.ProjectObj.ZipPublishLocation);
          openFileDialog.DefaultExt = "." + Cynobex.Properties.FooSettings.Default.ZipFormat;
          openFileDialog.Filter = string.Format("{0} files (*.{0})|*.{0}|All files (*.*)|*.*", Cynobex.Properties.FooSettings.Default.ZipFormat);
          if (openFileDialog.ShowDialog() != DialogResult.OK)
            return;
          string activeProjectPath = API.ActiveProjectPath;
          ProjectCommand cmd = new ProjectCommand();
          string fileName = openFileDialog.FileName;
          // The "x" command extracts with full paths, "-y" answers yes to every prompt, and the
          // trailing * makes the file name a wildcard pattern.
          cmd.Arguments = string.Format("x -y \"{0}*\"", fileName);
          cmd.File = Cynobex.Properties.FooSettings.Default.SevenZipPath;
          cmd.WorkingDir = API.ActiveProjectPath;
          cmd.OutputToConsole = true;
          cmd.HideWindow = true;
          cmd.WaitToFinish = true;
          // The path is captured before closing so that the same folder can be reopened. Because
          // output goes to the console, RunCommand reads until extraction ends, and only then is
          // the project reopened.
          API.FrmProject.CloseProject(true, false);
          Commands.RunCommand(cmd);
          API.FrmProject.OpenProject(activeProjectPath);
          API.FrmProject.ProjectObj.ZipPublishLocation = openFileDialog.FileName;
        }
      }
    }
  }
}
