/*
 * Wraps Visual Basic FileSystem calls for creating, renaming, copying, moving and recycling files
 * and folders, and adds a 7-Zip export of a folder. Copy and move take a destination folder and
 * append the source's own name to it. They show the standard Windows progress and confirmation
 * dialogs, and cancelling in those dialogs does nothing instead of throwing.
 */
using Microsoft.VisualBasic.FileIO;
using System.IO;
using System.Windows.Forms;

namespace Cynobex
{
  public static class FileSystemActions
  {
    public static void CreateDir(string Source)
    {
      FileSystem.CreateDirectory(Source);
    }

    public static void RenameFile(string Source, string NewName)
    {
      // NewName is a bare name. FileSystem.RenameFile rejects a value that contains a path.
      FileSystem.RenameFile(Source, NewName);
    }

    public static void RenameDir(string Source, string NewName)
    {
      FileSystem.RenameDirectory(Source, NewName);
    }

    public static void CopyDirectory(string Source, string Destination)
    {
      // For example, C:\a\img copied to D:\b lands at D:\b\img. A source path ending in a
      // backslash has an empty file name, so the destination is D:\b itself.
      Destination = Destination + "\\" + Path.GetFileName(Source);
      FileSystem.CopyDirectory(Source, Destination, UIOption.AllDialogs, UICancelOption.DoNothing);
    }

    public static void MoveDirectory(string Source, string Destination)
    {
      Destination = Destination + "\\" + Path.GetFileName(Source);
      FileSystem.MoveDirectory(Source, Destination, UIOption.AllDialogs, UICancelOption.DoNothing);
    }

    public static void CopyFile(string Source, string Destination)
    {
      Destination = Destination + "\\" + Path.GetFileName(Source);
      FileSystem.CopyFile(Source, Destination, UIOption.AllDialogs, UICancelOption.DoNothing);
    }

    public static void MoveFile(string Source, string Destination)
    {
      Destination = Destination + "\\" + Path.GetFileName(Source);
      FileSystem.MoveFile(Source, Destination, UIOption.AllDialogs, UICancelOption.DoNothing);
    }

    public static void RecycleFile(string Source)
    {
      // Sends the file to the Recycle Bin instead of deleting it outright.
      FileSystem.DeleteFile(Source, UIOption.AllDialogs, RecycleOption.SendToRecycleBin, UICancelOption.DoNothing);
    }

    public static void RecycleDir(string Source)
    {
      FileSystem.DeleteDirectory(Source, UIOption.AllDialogs, RecycleOption.SendToRecycleBin, UICancelOption.DoNothing);
    }

    public static void ExportFolderArchive(string path)
    {
      if (!Helpers.Has7z())
      {
        Helpers.Alert("Please set z7.exe path in settings first.", false);
      }
      else
      {
        if (!Directory.Exists(path))
        {
          Helpers.Alert("Path is not valid directory.", false);
        }
        else
        {
          SaveFileDialog saveFileDialog = new SaveFileDialog();
          if (Helpers.IsWInXp())
            saveFileDialog.RestoreDirectory = true;
          saveFileDialog.Title = "Export folder archive";
          // The default archive name is the folder's last segment without any extension, so
          // C:\work\site.v2 gives "site" plus the configured format.
          saveFileDialog.FileName = Path.GetFileNameWithoutExtension(path) + "." + Cynobex.Properties.FooSettings.Default.ZipFormat;
          saveFileDialog.Filter = string.Format("{0} files (*.{0})|*.{0}|All files (*.*)|*.*", Cynobex.Properties.FooSettings.Default.ZipFormat);
          if (saveFileDialog.ShowDialog() != DialogResult.OK)
            return;
          ProjectCommand cmd = new ProjectCommand();
          string fileName = saveFileDialog.FileName;
          cmd.Arguments = string.Format("a \"{0}\"", fileName);
          cmd.File = Cynobex.Properties.FooSettings.Default.SevenZipPath;
          // 7-Zip runs inside the folder being archived.
          cmd.WorkingDir = path;
          cmd.OutputToConsole = true;
          cmd.HideWindow = true;
          // An existing archive is removed first, so 7-Zip creates a new one instead of adding to
          // it.
          if (File.Exists(fileName))
            File.Delete(fileName);
          Commands.RunCommand(cmd);
        }
      }
    }
  }
}
