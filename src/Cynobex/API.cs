/*
 * Static hub for the editor's MDI workspace. It holds the main form, the docked tool windows,
 * shared open and save dialogs and the list of open file paths, and routes open, save, reload and
 * close commands to whichever FrmEditor is active. Most commands act on ActiveEditor, so batch
 * operations activate each editor in turn before calling the single-document methods. Editors
 * tracks paths as strings and is kept in step by OpenDocument and SaveDocumentAs, while lookups by
 * form walk FrmMain.MdiChildren. Project questions are forwarded to FrmProject.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Cynobex.Properties;
using System.Linq;

namespace Cynobex
{
	public static class API
	{
		public static MainForm FrmMain;
		/// <summary>
		/// Target of SaveDocument, SaveDocumentAs, ReloadDocument and CloseDocument; each of them
		/// does nothing when it is null.
		/// </summary>
		public static FrmEditor ActiveEditor;
		
		/// <summary>
		/// Full paths of open editors that have a file on disk; untitled documents are not listed.
		/// Lookups compare strings exactly, so the same file written with different casing counts
		/// as a separate entry.
		/// </summary>
		public static List<string> Editors = new List<string>();
		
		/// <summary>
		/// Static field initializers run in textual order before the static constructor body, so
		/// these tool windows and dialogs already exist when CheckAppFolders runs.
		/// </summary>
		public static FrmWorkingFiles FrmWorkingFiles = new FrmWorkingFiles();
		public static FrmOutline FrmOutline = new FrmOutline();
		public static FrmTodo FrmTodo = new FrmTodo();
		public static FrmProject FrmProject = new FrmProject();
		public static FrmConsole FrmConsole = new FrmConsole();
		
		public static OpenFileDialog OpenDialog = new OpenFileDialog();
		public static SaveFileDialog SaveDialog = new SaveFileDialog();
		
		public static Mru MruProjects;
		
		static API()
		{
			// The folders are created first so the Mru built next finds the data root in place.
			CheckAppFolders();
			MruProjects = new Mru("projects", Helpers.DATA_ROOT);
		}
		
		/// <summary>
		/// Does its setup only when the per-user data root is missing, so templates are copied
		/// once, on first start. An existing root is left alone even if it is empty.
		/// </summary>
		public static void CheckAppFolders()
		{
			if (!Directory.Exists(Helpers.DATA_ROOT))
			{
				Directory.CreateDirectory(Helpers.DATA_ROOT);
				Directory.CreateDirectory(Helpers.COMM_DATA_ROOT);
				
				string src = Path.Combine(Helpers.COMM_DATA_ROOT, "templates");
				string dst = Helpers.DATA_ROOT;
				FileSystemActions.CopyDirectory(src, dst);
			}
		}
		
		public static void LoadTemplates(object stateInfo)
		{
			
		}
		
		public static bool IsProjectOpen
		{
			get { return FrmProject.IsProjectOpen(); }
		}
		
		public static string ActiveProjectPath
		{
			get { return FrmProject.GetProjectPath(); }
		}
		
		public static string ActiveProjectWebServerRoot
		{
			get { return FrmProject.GetProjectWebRoot(); }
		}
		
		public static string ActiveProjectName
		{
			get { return FrmProject.GetProjectName(); }
		}
		
		/// <summary>
		/// Removes every occurrence of What, not just a leading one. For example, "C:\site\a.php"
		/// relative to "C:\site" gives "\a.php", which keeps the leading separator.
		/// </summary>
		public static string GetFilePathRelativeTo(string FilePath, string What)
		{
			return FilePath.Replace(What, "");
		}
		
		public static List<string> GetProjectOpenFilesRelative(string ProjectDir)
		{
			List<string> rel = new List<string>();
			
			foreach (string file in GetProjectOpenFiles()) {
				rel.Add(file.Replace(ProjectDir, ""));
			}
			
			return rel;
		}
		
		/// <summary>
		/// Filters Editors through IsFileInProjectFolder, so with no project open the result is
		/// empty.
		/// </summary>
		public static List<string> GetProjectOpenFiles()
		{
			return Editors.Where(s => IsFileInProjectFolder(s)).ToList();
		}
		
		public static bool HasUnsavedFiles()
		{
			// Counts any MDI child whose caption contains an asterisk, which is how unsaved
			// editors are marked. SaveDocument resets the caption to the bare file name.
			return API.FrmMain.MdiChildren.Where(s => s.Text.IndexOf("*") > -1).Count() > 0;
		}
		
		public static List<string> GetOpenFiles()
		{
			return API.Editors;
		}
		
		public static void OpenBlankDocument()
		{
			// A blank or whitespace setting gives no extension; otherwise the setting is
			// lower-cased, so "PHP" makes "untitled.php".
			string ext = (string.IsNullOrEmpty(FooSettings.Default.NewFileExt.Trim()) ? "" : FooSettings.Default.NewFileExt.ToLower());
			string file = "untitled." + ext;
			
			// An empty path opens an editor without adding it to Editors. The name and syntax are
			// then set on ActiveEditor, so the new editor has to be the active one once
			// OpenDocument returns.
			OpenDocument("");
			ActiveEditor.FileName = file;
			
			if (ext != "") ActiveEditor.InitSyntax(file);
		}
		
		public static void OpenDialogDocument()
		{
			// On Windows XP the dialog is told to restore the current directory after it closes.
			if (Helpers.IsWInXp()) API.OpenDialog.RestoreDirectory = true;
			if (API.OpenDialog.ShowDialog() == DialogResult.OK) API.OpenDocument(API.OpenDialog.FileName);
		}
		
		public static bool IsFileInProjectFolder(string FilePath)
		{
			// Trimming and then adding one separator makes "C:\web" and "C:\web\" give the same
			// needle, "C:\web\". IndexOf finds it anywhere in the path and is case-sensitive.
			if(String.IsNullOrEmpty(FilePath) || String.IsNullOrEmpty(API.ActiveProjectPath))
				return false;
			
			// The separator keeps out a sibling folder whose name starts the same way.
			return (FilePath.IndexOf(API.ActiveProjectPath.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar) > -1);
		}
		
		/// <summary>
		/// Returns the first editor whose path equals FilePath exactly and brings it to the front,
		/// or returns null if none matches. Untitled editors, which have an empty path, are never
		/// matched.
		/// </summary>
		public static FrmEditor ActivateByFilePath(string FilePath)
		{
			foreach (Form form in API.FrmMain.MdiChildren)
			{
				if (form is FrmEditor)
				{
					FrmEditor edt = form as FrmEditor;
					if (edt.FilePath != "" && edt.FilePath == FilePath)
					{
						API.FrmMain.ActivateMdiChild(form);
						return edt;
					}
				}
			}
			return null;
		}
		
		/// <summary>
		/// Does the same lookup as ActivateByFilePath without changing the active child.
		/// </summary>
		public static FrmEditor GetByFilePath(string FilePath)
		{
			foreach (Form form in API.FrmMain.MdiChildren)
			{
				if (form is FrmEditor)
				{
					FrmEditor edt = form as FrmEditor;
					if (edt.FilePath != "" && edt.FilePath == FilePath)
					{
						return edt;
					}
				}
			}
			return null;
		}
		
		public static bool CheckIsFileOpen(string FilePath)
		{
			return API.Editors.Contains(FilePath);
		}
		
		public static void ReloadDocument()
		{
			// Untitled editors have nothing on disk to reload, but the toolbar is refreshed in
			// every case.
			if (API.ActiveEditor != null && API.ActiveEditor.FilePath != "") API.ActiveEditor.LoadFile();
			API.FrmMain.UpdateToolbar();
		}
		
		public static bool IsEditable(string FilePath)
		{
			// The extension loses its dot and is upper-cased before the lookup. "index.Html" gives
			// "HTML", and a file without an extension gives an empty string.
			string ext = Path.GetExtension(FilePath).Trim(new char[]{'.'}).ToUpper();
			
			return FooSettings.Default.Extensions.Contains(ext);
		}
		
		public static void OpenDocument(string FilePath)
		{ 
			// An already open file is only brought to the front, so a file never gets a second
			// editor.
			if(!String.IsNullOrEmpty(FilePath) && CheckIsFileOpen(FilePath))
			{
				API.ActivateByFilePath(FilePath);
				return;
			}
			
			string msg = string.Format("This file type ({0}) is not in editable list, continue loading?", Path.GetExtension(FilePath));
			// The prompt appears only for a non-empty path whose extension is not editable. Files
			// without an extension and new blank documents skip it, and any answer but Yes opens
			// nothing.
			if (!String.IsNullOrEmpty(FilePath) && !String.IsNullOrEmpty(Path.GetExtension(FilePath)) && !API.IsEditable(FilePath) && Helpers.Confirm(msg) != DialogResult.Yes)
			{
				return;
			}
			
			// Points the shared open dialog at the project's last used folder for the next time it
			// is shown.
			if (API.IsProjectOpen && !string.IsNullOrEmpty(API.FrmProject.ProjectObj.LastDialogDir))
				API.OpenDialog.InitialDirectory = API.FrmProject.ProjectObj.LastDialogDir;
			
			FrmEditor frmEdit = new FrmEditor(FilePath);
			frmEdit.MdiParent = API.FrmMain;
			
			frmEdit.WindowState = FormWindowState.Maximized;
			frmEdit.Show();
			
			API.FrmMain.UpdateToolbar();
			
			// The path is recorded after the editor is shown, and only for a real file.
			if(!string.IsNullOrEmpty(FilePath)) API.Editors.Add(FilePath);
		}
		
		public static void ActivateDocument(Form doc)
		{
			API.FrmMain.ActivateMdiChild(doc);			
		}
		
		public static void CloseDocument()
		{
			if (API.ActiveEditor != null) API.ActiveEditor.Kill();
		}
		
		public static void SaveAllDocuments()
		{
			// SaveDocument and SaveDocumentAs work on API.ActiveEditor, so each editor is
			// activated before it is saved. The editor that was active at the start is brought
			// back afterwards.
			FrmEditor edtorActive = API.ActiveEditor;
			
			foreach (Form form in API.FrmMain.MdiChildren)
			{
				if (form is FrmEditor)
				{
					FrmEditor ed = form as FrmEditor;
					API.FrmMain.ActivateMdiChild(form);
					// Documents with a path are saved in place; only those without one go through
					// Save As, which asks for a name.
					if (ed.FilePath == "")
						API.SaveDocumentAs();
					else
						API.SaveDocument();
				}
			}
			
			if (edtorActive != null) API.FrmMain.ActivateMdiChild(edtorActive);
		}
		
		public static void CloseAllDocuments()
		{
			// MdiChildren returns an array, so closing forms inside the loop does not disturb the
			// iteration.
			foreach (Form form in API.FrmMain.MdiChildren)
			{
				if (form is FrmEditor)
				{
					API.FrmMain.ActivateMdiChild(form);
					FrmEditor frmEditor = form as FrmEditor;
					
					// Close can be cancelled by the editor, for example when the user refuses to
					// discard changes; the form then stays open. A closed form that still exists is
					// disposed.
					frmEditor.Close();
					if(!frmEditor.IsDisposed && !frmEditor.Disposing && !frmEditor.Visible)
					    frmEditor.Dispose();
				}
			}
		}
		
		public static void SaveDocument()
		{
			if (API.ActiveEditor == null)
				return;
			
			// An editor with no path has never been saved, so it goes through Save As to get a
			// name.
			if (API.ActiveEditor.FilePath == "") {
				API.SaveDocumentAs();
				return;
			}
			
			API.ActiveEditor.SaveFile();
			// Resetting the caption to the file name clears the unsaved marker that
			// HasUnsavedFiles looks for.
			API.ActiveEditor.Text = API.ActiveEditor.FileName;
		}
		
		/// <summary>
		/// A non-empty InitialDir opens the dialog there, skips the XP restore setting and leaves
		/// the project's LastDialogDir unchanged. Without it, the dialog starts in the file's own
		/// folder, or else in the project's last folder. Cancelling changes nothing.
		/// </summary>
		public static void SaveDocumentAs(string InitialDir = "")
		{
			if (API.ActiveEditor == null)
				return;
			
			if (Helpers.IsWInXp() && string.IsNullOrEmpty(InitialDir)) API.SaveDialog.RestoreDirectory = true;
			
			// Pre-fills the dialog with the current name, such as "untitled.php" for a new
			// document.
			if (!String.IsNullOrEmpty(API.ActiveEditor.FileName))
				API.SaveDialog.FileName = API.ActiveEditor.FileName;
			
			if(string.IsNullOrEmpty(InitialDir)) {
				
				if (!String.IsNullOrEmpty(API.ActiveEditor.FilePath))
					API.SaveDialog.InitialDirectory = Path.GetDirectoryName(API.ActiveEditor.FilePath);
				else if (API.IsProjectOpen && !string.IsNullOrEmpty(API.FrmProject.ProjectObj.LastDialogDir))
					API.SaveDialog.InitialDirectory = API.FrmProject.ProjectObj.LastDialogDir;
			} else {
				API.SaveDialog.InitialDirectory = InitialDir;
			}
			
			if (API.SaveDialog.ShowDialog() == DialogResult.OK) {
				
				// The old path is replaced by the new one in Editors.
				if(!String.IsNullOrEmpty(API.ActiveEditor.FilePath))
					API.Editors.Remove(API.ActiveEditor.FilePath);
				
				// The path, name and extension are all taken from the chosen file before
				// InitSyntax and SaveFile run, so highlighting and the save use the new location.
				API.ActiveEditor.FilePath = API.SaveDialog.FileName;
				API.Editors.Add(API.ActiveEditor.FilePath);
				API.ActiveEditor.FileName = Path.GetFileName(API.SaveDialog.FileName);
				API.ActiveEditor.FileExtension = Path.GetExtension(API.SaveDialog.FileName);
				API.ActiveEditor.ReadOnly = false;
				API.ActiveEditor.InitSyntax();
				API.ActiveEditor.SaveFile();
				API.ActiveEditor.Text = API.ActiveEditor.FileName;
				API.FrmMain.UpdateToolbar();
				API.FrmMain.UpdateMenus();
				
				// Remembers the chosen folder for later dialogs when a project is open, unless the
				// caller supplied its own folder.
				if (API.IsProjectOpen && string.IsNullOrEmpty(InitialDir)) API.FrmProject.ProjectObj.LastDialogDir = Path.GetDirectoryName(API.SaveDialog.FileName);
			}
		}
	}
}
