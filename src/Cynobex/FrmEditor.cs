/*
 * Provides one document editor window built around the syntax box. It reads a file with a detected
 * encoding and line format, can convert tabs and spaces on load, and writes the file back with
 * that encoding and the chosen line ending. LoadSettings applies editor settings at load time, or
 * when settings are saved while this window is active; otherwise PendingSettingsReload defers them
 * to the next activation. Context-menu handlers run edit, line, bookmark and search commands, and
 * the main Edit menu borrows this menu while the window is active. Autocomplete runs from key
 * presses: FillAutocompleteList builds entries from the caret's word and scope, and
 * SyntaxBoxKeyDown shows, refreshes, commits or hides the list.
 */
#pragma warning disable 108,618
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using System.IO;
using System.Text;
using Alsing.SourceCode;
using Alsing.Windows.Forms;
using Alsing.Windows.Forms.SyntaxBox;

namespace Cynobex
{
    public partial class FrmEditor : Form
    {
        /// <summary>
        /// Word under the caret. SyntaxBoxCaretChange and ReplaceCurrentWordText refresh it, and
        /// FillAutocompleteList reads it to filter entries.
        /// </summary>
        public Word CurrentWord;
        public string FilePath; // full file path
        public string FileName; // only file name
        public string FileExtension;
        /// <summary>
        /// Starts as the creation time and is later replaced with the file's last write time by
        /// UpdateFileInfo.
        /// </summary>
        public DateTime FileChange;
        /// <summary>
        /// Size in whole kilobytes, from integer division, so a 1500-byte file gives 1. InitSyntax
        /// compares it with HighlighterMaxSize.
        /// </summary>
        public int FileSize;
        public FooLineFormat LineFormat;
        /// <summary>
        /// Set by LoadFile from the detected encoding. SaveFile writes with it, so a file is saved
        /// in the encoding it was read in.
        /// </summary>
        public FooEncoding Encoding;
        /// <summary>
        /// Refreshed from the file attributes by UpdateFileInfo. SaveFile checks it right after
        /// that refresh.
        /// </summary>
        public bool ReadOnly;

        /// <summary>
        /// Language list that InitSyntax searches by file name. Both fields are set to null when
        /// the form closes.
        /// </summary>
        SyntaxDefinitionList languages = new SyntaxDefinitionList();
        SyntaxDefinition definition = new SyntaxDefinition();

        /// <summary>
        /// An empty path opens an untitled document. FrmEditorLoad decides between untitled, loaded
        /// and missing-file states.
        /// </summary>
        public FrmEditor(string FilePath = "")
        {
            AutoScaleMode = AutoScaleMode.None;
            // The pixel-unit font is set before InitializeComponent, which then applies the
            // designer's own scaling and control fonts.
            Font = new System.Drawing.Font("", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));

            InitializeComponent();
            Tools.SetDoubleBuffered(syntaxBox);

            // New documents get the default encoding and line ending from settings. LoadFile
            // replaces both with the values detected from the file.
            Encoding = new FooEncoding(Properties.FooSettings.Default.DefaultEncoding);
            LineFormat = new FooLineFormat(Properties.FooSettings.Default.DefaultLineEnding);

            this.FilePath = FilePath;
            this.FileChange = DateTime.Now;
            this.FileExtension = Properties.FooSettings.Default.NewFileExt;

            // A settings save reaches every open editor. Only the active one reloads at once; the
            // others set a flag and reload the next time they are activated, in
            // FrmEditorActivated. FrmEditorFormClosed unsubscribes the handler again.
            Properties.FooSettings.Default.SettingsSaving += SettingsSaving;

            // On XP, or when visual styles are off, the context menu uses the system renderer.
            if (Helpers.IsWInXp() || !Application.RenderWithVisualStyles)
                this.contextMenu1.RenderMode = ToolStripRenderMode.System;

            syntaxBox.AutoListClear();
        }

        void SettingsSaving(object sender, CancelEventArgs e)
        {
            // Only the currently active editor applies settings at once; every other editor just
            // marks itself for a reload.
            if (API.ActiveEditor == this)
                LoadSettings();
            else
                PendingSettingsReload = true;
        }

        /// <summary>
        /// Path relative to the open project, or the full path when no project is open. For
        /// example, project "C:\proj" and file "C:\proj\src\a.php" give "src\a.php".
        /// </summary>
        public string FilePathRelative
        {
            get {
                if (!API.IsProjectOpen)
                    return this.FilePath;

                // Replace removes every occurrence of the project path, and TrimStart drops the
                // leading backslash left behind.
                return FilePath.Replace(API.ActiveProjectPath, "").TrimStart(new char[] { '\\' });
            }
        }

        public void Kill()
        {
            this.Close();
        }

        /// <summary>
        /// Name of the span definition at the caret, or "" outside any segment. Autocomplete,
        /// comment toggling and the color swatch all branch on values such as "PHP", "HTML Style
        /// Value" and "text".
        /// </summary>
        public string CurrentScope
        {
            get {
                if (syntaxBox.Caret.CurrentSegment() == null)
                    return "";

                return syntaxBox.Caret.CurrentSegment().spanDefinition.Name;
            }
        }

        /// <summary>
        /// LoadSettings runs first, so the font and options are in place before any text arrives.
        /// </summary>
        private void FrmEditorLoad(object sender, EventArgs e)
        {
            LoadSettings();
            // Three outcomes: no path gives an untitled document; an existing file is loaded and
            // highlighted; a path that no longer exists shows a notice as the document text.
            if (String.IsNullOrEmpty(FilePath))
            {
                this.FileName = "untitled";
                this.Text = "untitled";
                this.Icon = Properties.Resources.document;
            }
            else if (!String.IsNullOrEmpty(FilePath) && System.IO.File.Exists(FilePath))
            {
                this.LoadFile();
                this.InitSyntax();
            } else {
                this.FileName = "untitled";
                this.Text = "File missing";
                this.syntaxBox.Document.Text = "File missing: " + FilePath;
                this.Icon = Properties.Resources.document;
            }
        }

        bool PendingSettingsReload;

        /// <summary>
        /// Copies every editor option from settings into the syntax box inside
        /// Suspend/ResumeLayout, then repaints and clears the pending-reload flag.
        /// </summary>
        private void LoadSettings()
        {
            this.syntaxBox.SuspendLayout();
            syntaxBox.FontName = Properties.FooSettings.Default.EditorFont.Name;
            syntaxBox.FontSize = Properties.FooSettings.Default.EditorFont.Size;

            syntaxBox.ShowTabGuides = Properties.FooSettings.Default.ShowTabGuidelines;
            syntaxBox.Document.Folding = Properties.FooSettings.Default.ShowOutline;
            syntaxBox.BracketMatching = Properties.FooSettings.Default.MatchBrackets;
            syntaxBox.HighLightActiveLine = Properties.FooSettings.Default.HighlightActiveLine;
            syntaxBox.ShowLineNumbers = Properties.FooSettings.Default.ShowLineNumbers;
            syntaxBox.VirtualWhitespace = Properties.FooSettings.Default.VirtualTabs;
            syntaxBox.TabsToSpaces = Properties.FooSettings.Default.TabsToSpacesType;
            syntaxBox.SmoothScroll = Properties.FooSettings.Default.SmoothScrolling;

            syntaxBox.SplitView = Properties.FooSettings.Default.SplitView;
            syntaxBox.ChildBorderStyle = Alsing.Windows.Forms.BorderStyle.None;

            // An IndentionType string that matches none of the cases falls back to LastRow, the
            // same as "Last Row".
            switch (Properties.FooSettings.Default.IndentionType)
            {
                case "None":
                    syntaxBox.Indent = Alsing.Windows.Forms.SyntaxBox.IndentStyle.None;
                    break;
                case "Last Row":
                    syntaxBox.Indent = Alsing.Windows.Forms.SyntaxBox.IndentStyle.LastRow;
                    break;
                case "Scope":
                    syntaxBox.Indent = Alsing.Windows.Forms.SyntaxBox.IndentStyle.Scope;
                    break;
                case "Smart":
                    syntaxBox.Indent = Alsing.Windows.Forms.SyntaxBox.IndentStyle.Smart;
                    break;
                default:
                    syntaxBox.Indent = Alsing.Windows.Forms.SyntaxBox.IndentStyle.LastRow;
                    break;
            }
            this.syntaxBox.ResumeLayout();
            this.syntaxBox.Refresh();
            PendingSettingsReload = false;
        }

        /// <summary>
        /// Does nothing for untitled or missing files, so the earlier ReadOnly, FileChange and
        /// FileSize values stay as they are.
        /// </summary>
        public void UpdateFileInfo()
        {
            if(String.IsNullOrEmpty(this.FilePath))
                return;

            if(!File.Exists(this.FilePath))
                return;

            FileInfo f = new FileInfo(this.FilePath);
            this.ReadOnly = f.IsReadOnly;
            this.FileChange = f.LastWriteTime;
            this.FileSize = Convert.ToInt32(f.Length / 1024);
        }

        /// <summary>
        /// Sets the file's modification time to the current UTC time without changing its contents.
        /// </summary>
        public void TouchFile()
        {
            if (!String.IsNullOrEmpty(this.FilePath))
            {
                File.SetLastWriteTimeUtc(this.FilePath, DateTime.UtcNow);
            }
        }

        /// <summary>
        /// Reading, conversion and line-format detection happen before the text goes into the
        /// document. Afterwards the title, icon and file info are refreshed.
        /// </summary>
        public void LoadFile()
        {
            // Stored in the field, not only used for reading, so that SaveFile writes back in the
            // same encoding.
            this.Encoding = Helpers.DetectEncoding(this.FilePath); //for saving
            string text;
            using (TextReader tr = new StreamReader(this.FilePath, this.Encoding.Encoding))
                text = tr.ReadToEnd();

            //set filename
            this.FileName = System.IO.Path.GetFileName(this.FilePath);
            this.FileExtension = System.IO.Path.GetExtension(this.FilePath);

            // With a tab size of 4, "Spaces to tabs" turns eight leading spaces into two tabs, and
            // "Tabs to spaces" does the reverse. Any other setting value leaves the text as it is.
            if(Properties.FooSettings.Default.ConvertTabsSpaces == "Spaces to tabs"){
                string spaces = new String(' ', Properties.FooSettings.Default.TabSize);
                text = text.Replace(spaces, "\t");
            }
            else if(Properties.FooSettings.Default.ConvertTabsSpaces == "Tabs to spaces"){
                string spaces = new String(' ', Properties.FooSettings.Default.TabSize);
                text = text.Replace("\t", spaces);
            }

            // The format is detected after the tab conversion, and the result is kept so SaveFile
            // can keep the file's line endings.
            this.LineFormat = Helpers.DetectLineFormat(text); //save value
            this.syntaxBox.Document.Text = text;
            this.Text = this.FileName;

            this.UpdateIcon();
            UpdateFileInfo();
        }

        public void UpdateIcon()
        {
            Icon = Helpers.IconByFileName(this.FilePath);
        }

        public void SaveFile()
        {
            // Reads the attributes from disk first, so a file made read-only by another program
            // since loading is caught here.
            this.UpdateFileInfo();
            if (this.ReadOnly)
            {
                Helpers.Alert("Cannot save file, file is readonly!", true);
                return;
            }

            // File watching is switched off during the write so this editor's own save is not
            // reported as a change by another program. The previous state is restored at the end,
            // or at once when the write throws.
            bool wasWatching = API.FrmProject.WatchFiles;
            string txt = this.syntaxBox.Document.Text;
            API.FrmProject.WatchFiles = false;

            // When conversion is on and a default line ending is set, the text is rewritten with
            // that ending and the remembered format changes to it. Otherwise the detected format
            // is kept.
            if (Properties.FooSettings.Default.ConvertLineEnding && !String.IsNullOrEmpty(Properties.FooSettings.Default.DefaultLineEnding))
            {
                txt = Helpers.ConvertLineEnding(this.syntaxBox.Document.Lines, Properties.FooSettings.Default.DefaultLineEnding);
                this.LineFormat = new FooLineFormat(Properties.FooSettings.Default.DefaultLineEnding);
            }
            else
            {
                txt = Helpers.ConvertLineEnding(this.syntaxBox.Document.Lines, this.LineFormat.Name);
            }

            try
            {
                using (TextWriter tw = new StreamWriter(this.FilePath, false, this.Encoding.Encoding))
                {
                    tw.NewLine = this.LineFormat.Code;
                    tw.Write(txt);
                }
            }
            catch
            {
                API.FrmProject.WatchFiles = wasWatching;
                throw;
            }

            // After a successful write, the stored write time and size are refreshed, the toolbar
            // and icon are updated, and the document is marked unmodified.
            this.UpdateFileInfo();
            API.FrmMain.UpdateToolbar();
            this.Icon = Helpers.IconByFileName(this.FilePath);
            this.syntaxBox.Document.Modified = false;

            // The saved file is parsed again before file watching is restored.
            ShadowTasks.ParseSingleFile(this.FilePath);
            API.FrmProject.WatchFiles = wasWatching;
        }

        /// <summary>
        /// ForceFilePath lets the language be chosen from another name, for example for a document
        /// that has no path yet. Highlighting is skipped when it is disabled, when there is no name
        /// at all, or when the file is larger than HighlighterMaxSize kilobytes.
        /// </summary>
        public void InitSyntax(string ForceFilePath = null)
        {
            if ((String.IsNullOrEmpty(this.FilePath) && String.IsNullOrEmpty(ForceFilePath)) || !Cynobex.Properties.FooSettings.Default.UseHighlighter)
                return;

            if (this.FileSize > Cynobex.Properties.FooSettings.Default.HighlighterMaxSize)
                return;

            definition = languages.GetLanguageFromFile(ForceFilePath ?? this.FilePath);

            // When called from another thread, the parser is initialised through Invoke on the
            // control's thread.
            if (syntaxBox.InvokeRequired)
            {
                syntaxBox.Invoke((Action)(() => {
                    syntaxBox.Document.Parser.Init(definition);
                }));
            }
            else
            {
                syntaxBox.Document.Parser.Init(definition);
            }
        }

        private void SyntaxDocument1ModifiedChanged(object sender, EventArgs e)
        {
            // Prefixes the title with "*" while unsaved, so "index.php" becomes "*index.php".
            this.Text = (syntaxBox.Document.Modified == true ? "*" : "") + this.FileName;
        }

        private void FrmEditorActivated(object sender, EventArgs e)
        {
            // Applies settings that were saved while another editor was active.
            if(PendingSettingsReload)
                LoadSettings();

            if(syntaxBox.CanFocus)
                syntaxBox.Focus();

            // The main window's Edit menu shows this editor's context menu, so its items act on
            // the window that was activated last.
            API.FrmMain.mnEdit.DropDown = contextMenu1;
        }

        private void SyntaxBoxCaretChange(object sender, EventArgs e)
        {
            CurrentWord = syntaxBox.Caret.CurrentWord;
        }

        /// <summary>
        /// Returns an empty string when the caret is not on a word, so callers can trim the result
        /// without a null check.
        /// </summary>
        public string GetCurrentWordText()
        {
            Word w = this.syntaxBox.Caret.CurrentWord;
            return w == null ? string.Empty : w.Text;
        }

        public void ReplaceCurrentWordText(string NewText)
        {
            CurrentWord = this.syntaxBox.Caret.CurrentWord;
            // A valid selection takes priority and is replaced as it is, and with no word at the
            // caret the text is inserted there. Otherwise the replacement covers exactly the
            // current word's columns on its own row.
            if (syntaxBox.Selection.IsValid || CurrentWord == null)
            {
                syntaxBox.Selection.Text = NewText;
                return;
            }
            // A word whose column or row index is negative is left unchanged.
            int column = CurrentWord.Column;
            int row = CurrentWord.Row.Index;
            if(column < 0 || row < 0)
                    return;

            // Example: the word "col" at column 4 on row 2 gives the range (4,2)-(7,2), which is
            // then overwritten.
            TextRange textRange = new TextRange(column, row, column + CurrentWord.Text.Length, row);
            syntaxBox.Selection.Bounds = textRange;
            syntaxBox.Selection.Text = NewText;
        }

        /// <summary>
        /// Can be called from another thread: both the Show call and the focus move are marshalled
        /// to the panel's thread, and focus goes to Reload.
        /// </summary>
        public void ShowFileChangedPanel()
        {
            if (pnlFileChanged.InvokeRequired)
            {
                pnlFileChanged.Invoke((Action)(() => { pnlFileChanged.Show(); }));
                pnlFileChanged.Invoke((Action)(() => { this.btnReloadFile.Focus(); }));
            }
            else
            {
                pnlFileChanged.Show();
                this.btnReloadFile.Focus();
            }
        }

        void MnUndoClick(object sender, EventArgs e)
        {
            this.syntaxBox.Undo();
        }

        void MnRedoClick(object sender, EventArgs e)
        {
            this.syntaxBox.Redo();
        }

        void MnCutClick(object sender, EventArgs e)
        {
            this.syntaxBox.Cut();
        }

        void MnCopyClick(object sender, EventArgs e)
        {
            this.syntaxBox.Copy();
        }

        void MnDeleteClick(object sender, EventArgs e)
        {
            this.syntaxBox.Delete();
        }

        void MnPasteClick(object sender, EventArgs e)
        {
            this.syntaxBox.Paste();
        }

        void MnSelectAllClick(object sender, EventArgs e)
        {
            this.syntaxBox.SelectAll();
        }

        void MnFindClick(object sender, EventArgs e)
        {
            this.syntaxBox.ShowFind();
        }

        void MnReplaceClick(object sender, EventArgs e)
        {
            this.syntaxBox.ShowReplace();
        }

        void MnGotoClick(object sender, EventArgs e)
        {
            this.syntaxBox.ShowGotoLine();
        }

        /// <summary>
        /// Only the first row of the selection is copied. Its text plus a line break is inserted at
        /// column 0 of that row, which pushes the original one row down. The selection is then
        /// reset to the start of the next row and the caret moves down.
        /// </summary>
        void MnDuplicateLinesClick(object sender, EventArgs e)
        {
            if (this.syntaxBox.Selection != null)
            {
                int Row = this.syntaxBox.Selection.Bounds.FirstRow;
                string DuplicateText = this.syntaxBox.Document.Lines[Row];
                this.syntaxBox.Document.InsertText(DuplicateText + Environment.NewLine, 0, Row);
                this.syntaxBox.Selection.Bounds.SetBounds(0, Row + 1, 0, Row + 1);
                this.syntaxBox.Caret.MoveDown(false);
            }
        }

        void MnMergeEmptyClick(object sender, EventArgs e)
        {
            // With multiline matching, ^\s+$ matches lines that are empty or hold only whitespace.
            // Because \s also matches line breaks, a run of such lines is matched as one piece,
            // and replacing it with nothing removes it.
            string pattern = String.Format(@"^\s+$[{0}]*", this.LineFormat.Code);
            this.syntaxDocument1.Text = Regex.Replace(syntaxDocument1.Text, pattern, string.Empty, RegexOptions.Multiline);
        }

        /// <summary>
        /// Strips trailing whitespace from every line and joins the lines with the file's line
        /// ending. The final TrimEnd also removes blank lines at the end of the document.
        /// </summary>
        void MnTrimClick(object sender, EventArgs e)
        {
            string text = "";
            for (var i = 0; i < this.syntaxBox.Document.Lines.Length; i++) {
                text += this.syntaxBox.Document.Lines[i].TrimEnd() + this.LineFormat.Code;
            }
            this.syntaxBox.Document.Text = text.TrimEnd();
        }

        void MnToggleCommentClick(object sender, EventArgs e)
        {
            string start = "/*";
            string end = "*/";

            FrmEditor doc = API.ActiveEditor;
            string selection = doc.syntaxBox.Selection.Text;

            if (doc.CurrentScope == "text")
            {
                start = "<!--";
                end = "-->";
            }

            if (selection.IndexOf(Environment.NewLine) > -1)
            {
                start = start + Environment.NewLine;
                end = Environment.NewLine + end;
            }
            else
            {
                start = start + " ";
                end = " " + end;
            }



            // An empty or whitespace-only selection is left unchanged.
            if (selection.Trim() == string.Empty)
                return;

            if (!selection.Trim().StartsWith(start))
            {
                doc.syntaxBox.Selection.Text = start + selection + end;
                return;
            }

            string nc = selection;
            nc = Helpers.TrimStart(nc, start);
            nc = Helpers.TrimEnd(nc, end);
            doc.syntaxBox.Selection.Text = nc;
        }

        void FrmEditorFormClosing(object sender, FormClosingEventArgs e)
        {
            if (syntaxBox.Document.Modified)
            {
                // Activates this editor before asking, because SaveDocument and SaveDocumentAs
                // take no editor argument.
                API.ActivateDocument(this);
                string msg = string.Format("File: {0} not saved. Save this file?", this.FileName);
                DialogResult r = Helpers.Confirm(msg);
                // Yes saves, using Save As for an untitled document; No closes without saving;
                // Cancel keeps the form open.
                if (r == System.Windows.Forms.DialogResult.Yes)
                {
                    if (String.IsNullOrEmpty(this.FilePath))
                        API.SaveDocumentAs();
                    else
                        API.SaveDocument();
                }
                else if(r == System.Windows.Forms.DialogResult.Cancel)
                {
                   e.Cancel = true;
                }
            }
        }

        void BtnCancelReloadFileClick(object sender, EventArgs e)
        {
            pnlFileChanged.Hide();
        }

        /// <summary>
        /// Reloading replaces the editor text with the file's current contents, including a fresh
        /// encoding and line-format detection.
        /// </summary>
        void BtnReloadFileClick(object sender, EventArgs e)
        {
            this.LoadFile();
            API.FrmMain.UpdateToolbar();
            pnlFileChanged.Hide();
        }

        void MnToggleBookmarkClick(object sender, EventArgs e)
        {
            // The gutter is switched on so the bookmark icons from imageList1 become visible. The
            // designer starts with it hidden.
            API.ActiveEditor.syntaxBox.ShowGutterMargin = true;
            API.ActiveEditor.syntaxBox.ToggleBookmark();
        }

        void MnNextBookmarkClick(object sender, EventArgs e)
        {
            API.ActiveEditor.syntaxBox.ShowGutterMargin = true;
            API.ActiveEditor.syntaxBox.GotoNextBookmark();
        }

        void MnPreviousBookmarkClick(object sender, EventArgs e)
        {
            API.ActiveEditor.syntaxBox.ShowGutterMargin = true;
            API.ActiveEditor.syntaxBox.GotoPreviousBookmark();
        }

        void MnClearBoomarksClick(object sender, EventArgs e)
        {
            API.ActiveEditor.syntaxBox.ShowGutterMargin = true;
            API.ActiveEditor.syntaxBox.Document.ClearBookmarks();
        }

        void MnFindNextClick(object sender, EventArgs e)
        {
            API.ActiveEditor.syntaxBox.FindNext();
        }

        /// <summary>
        /// Rebuilds the autocomplete list from scratch for the caret's word and scope. Entries are
        /// added between AutoListBeginLoad and AutoListEndLoad, and the list is left unchanged when
        /// there is no word or the word is blank.
        /// </summary>
        void FillAutocompleteList()
        {
            if (CurrentWord == null)
                return;
            if (CurrentWord.Text.Trim() == "")
                return;

            syntaxBox.AutoListBeginLoad();
            syntaxBox.AutoListClear();

            if(CurrentScope == "PHP")
            {
                foreach (string f in Autocompleters.PhpLines)
                {
                    // Case-sensitive prefix match against the trimmed word, so "str" matches
                    // "strlen" but not "Strlen".
                    if(f.StartsWith(CurrentWord.Text.Trim()))
                    {
                        // Entries in Autocompleters.PhpLines have the form "name=description". The split is limited
                        // to 2, so '=' inside the description survives, and " - " in the
                        // description becomes a line break in the tooltip.
                        string[] arr = f.Split(new char[]{'='}, 2);
                        if(arr.Length >= 2)
                            syntaxBox.AutoListAdd(arr[0], arr[0], arr[1].Replace(" - ", Environment.NewLine), 0);
                    }
                }

                // Outline entries are cut at the first "(", so "foo($a)" is inserted as "foo" with
                // the full entry as its tooltip. Names starting with "$" get image 4, other names
                // get image 3.
                foreach (var f in API.FrmOutline.OutlineItems)
                {
                    var f2 = f.Split('(');
                    int imageIndex = f2[0].StartsWith("$") ? 4 : 3;
                    if (f2[0].StartsWith(CurrentWord.Text.Trim()))
                        syntaxBox.AutoListAdd(f2[0], f2[0], f, imageIndex);
                }
            }
            else if (CurrentScope == "HTML Style")
            {
                foreach (string f in Autocompleters.CSS1)
                {
                    if(f.StartsWith(CurrentWord.Text.Trim()))
                    {
                        string[] arr = f.Split(new char[]{'='}, 2);
                        if(arr.Length >= 2)
                            syntaxBox.AutoListAdd(arr[0], arr[0] + ": ", arr[1].Replace(",", Environment.NewLine), 0);
                    }
                }
            }
            else if (CurrentScope == "HTML Style Value")
            {
                // The property name is the row text before the first colon, so the row "  color:
                // re" gives "color". Every value for that property is listed, with no prefix
                // filtering.
                string cssPropName = CurrentWord.Row.Text.IndexOf(':') > -1
                                         ? CurrentWord.Row.Text.Split(':')[0].Trim()
                                         : CurrentWord.Row.Text.Trim().Trim(':');
                if (Autocompleters.CSS2.ContainsKey(cssPropName))
                {
                    foreach(string f in Autocompleters.CSS2[cssPropName])
                        syntaxBox.AutoListAdd(f, (CurrentWord.Text == ":" ? ": " : " ") + f + ";", "", 2);
                }
            }
            else if (CurrentScope == "JavaScript" || CurrentScope == "HTML JavaScript")
            {
                foreach (string f in Autocompleters.JavaScriptLines)
                {
                    if(f.StartsWith(CurrentWord.Text.Trim()))
                        syntaxBox.AutoListAdd(f, 0);
                }

                foreach (var f in API.FrmOutline.OutlineItems)
                {
                    var f2 = f.Split('(');
                    if (f2[0].StartsWith(CurrentWord.Text.Trim()))
                        syntaxBox.AutoListAdd(f2[0], f2[0], f, 3);
                }
            }

            //Add the list to the control
            syntaxBox.AutoListEndLoad();
        }

        /// <summary>
        /// The order of the checks matters: Ctrl+Space opens the list, Enter commits a visible
        /// list, movement keys and Space return before the hiding branch, and any other key
        /// refreshes a visible list.
        /// </summary>
        void SyntaxBoxKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Modifiers == Keys.Control && e.KeyCode == Keys.Space)
            {
                // Marked as handled, so the key press does not also type a space.
                FillAutocompleteList();
                syntaxBox.AutoListPosition = syntaxBox.Caret.Position;
                if(!syntaxBox.AutoListVisible)
                    syntaxBox.AutoListVisible = true;
                e.Handled = true;
                return;
            }
            if(e.KeyCode == Keys.Return && syntaxBox.AutoListVisible)
            {
                // A "[Pick]" entry in a style value opens the color picker instead of inserting
                // text.
                if (CurrentScope == "HTML Style Value" && syntaxBox.AutoListSelectedText.IndexOf("[Pick]") > -1)
                {
                    syntaxBox.AutoListVisible = false;
                    Tools.OpenColorPicker();
                }
                else
                {
                    ReplaceCurrentWordText(syntaxBox.AutoListSelectedText);
                    syntaxBox.AutoListVisible = false;
                }

                // After committing, the caret moves to the end of the line.
                syntaxBox.Caret.MoveEnd(false);
                e.Handled = true;
                return;
            }
            if (e.KeyCode == Keys.Space ||
                e.KeyCode == Keys.Up ||
                e.KeyCode == Keys.Down ||
                e.KeyCode == Keys.Left ||
                e.KeyCode == Keys.Right)
            {
                return;
            }
            if (e.KeyCode == Keys.Escape ||
                e.KeyCode == Keys.Space ||
                e.KeyCode == Keys.Back ||
                e.KeyCode == Keys.Return)
            {
                syntaxBox.AutoListVisible = false;
                return;
            }

            // While the list is open, each typed key rebuilds it and repositions it at the caret,
            // with auto-select on.
            if(syntaxBox.AutoListVisible)
            {
                FillAutocompleteList();
                syntaxBox.AutoListAutoSelect = true;
                syntaxBox.AutoListPosition = syntaxBox.Caret.Position;
            }
        }

        /// <summary>
        /// The list is closed when focus leaves the box or the mouse is pressed in it.
        /// </summary>
        void SyntaxBoxLeave(object sender, EventArgs e)
        {
            syntaxBox.AutoListVisible = false;
        }

        void SyntaxBoxMouseDown(object sender, MouseEventArgs e)
        {
            syntaxBox.AutoListVisible = false;
        }

        void MnColorPickerClick(object sender, EventArgs e)
        {
            Tools.OpenColorPicker();
        }

        /// <summary>
        /// Removes this path from API.Editors and unsubscribes from settings saves, so later saves
        /// do not reach a closed form. It then disposes the document, box, image list and menu.
        /// </summary>
        void FrmEditorFormClosed(object sender, FormClosedEventArgs e)
        {
            if(!String.IsNullOrEmpty(this.FilePath) && API.Editors.Contains(this.FilePath))
                API.Editors.Remove(this.FilePath);

            Properties.FooSettings.Default.SettingsSaving -= SettingsSaving;
            this.syntaxDocument1.Dispose();
            this.syntaxBox.Dispose();
            this.imageList1.Dispose();
            this.contextMenu1.Dispose();
            this.definition = null;
            this.languages = null;
        }

        void MnWebSearchClick(object sender, EventArgs e)
        {
            // Opens a browser window in the same MDI parent. The trimmed selection is URL-escaped
            // and passed as q, so "array map" becomes "array%20map".
            new FrmWebBrowser{
                MdiParent = this.MdiParent,
                CurrentUrl = Cynobex.Properties.FooSettings.Default.WebBrowserHome + "/?q=" + Uri.EscapeDataString(syntaxBox.Selection.Text.Trim())
            }.Show();
        }

        void MnMergeMultipleEmptyClick(object sender, EventArgs e)
        {
            // Unlike Remove Empty, each run of blank lines is replaced by a single line ending
            // instead of being removed.
            string pattern = String.Format(@"^\s+$[{0}{0}]*", this.LineFormat.Code);
            this.syntaxDocument1.Text = Regex.Replace(syntaxDocument1.Text, pattern, this.LineFormat.Code, RegexOptions.Multiline);
        }

        void MnSortLinesClick(object sender, EventArgs e)
        {
            // Documents with fewer than two lines are left as they are.
            if (this.syntaxDocument1.Lines.Length < 2)
                return;

            var list = this.syntaxDocument1.Lines;
            // Sorted with the default string comparer, then assigned back so the document takes
            // the new order.
            Array.Sort(list);
            this.syntaxDocument1.Lines = list;
        }

        /// <summary>
        /// Updates the item states each time the menu opens. Cut and Delete follow CanCopy, and
        /// Toggle Comment and Web Search need a valid selection.
        /// </summary>
        void ContextMenu1Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            contextMenu1.Enabled = true;
            string[] webtypes = new string[] { ".css", ".html", ".htm" };

            this.mnUndo.Enabled = syntaxBox.CanUndo;
            this.mnRedo.Enabled = syntaxBox.CanRedo;
            this.mnCopy.Enabled = syntaxBox.CanCopy;
            this.mnCut.Enabled = syntaxBox.CanCopy;
            this.mnDelete.Enabled = syntaxBox.CanCopy;
            this.mnPaste.Enabled = syntaxBox.CanPaste;

            this.mnSelectAll.Enabled = syntaxBox.CanSelect;
            this.mnGoto.Enabled = syntaxBox.CanSelect;
            this.mnDuplicateLines.Enabled = syntaxBox.Document.Lines.Length > 0;
            this.mnToggleComment.Enabled = syntaxBox.Selection.IsValid;
            this.mnWebSearch.Enabled = syntaxBox.Selection.IsValid;

            // Compared in lower case, so ".CSS" also enables Beautify.
            this.mnBeutify.Enabled = Array.IndexOf(webtypes, this.FileExtension.ToLower()) > -1;

        }

        void MnBeutifyClick(object sender, EventArgs e)
        {
            // This identifier selects the script engine; on XP the engine named "jscript" is used
            // instead.
            string sid = "{16d51579-a30b-4c8b-a276-0ff4dc41e755}";
            if (Helpers.IsWInXp())
                sid = "jscript";

            using (ScriptEngine eng = new ScriptEngine(sid))
            {
                string functionName = "";

                // Parses the Helpers.JS_INTEROP script, then calls beautifyCss or beautifyHtml by
                // extension. When nothing is selected, the whole text is selected and replaced
                // with the result.
                ParsedScript script = eng.Parse(Helpers.JS_INTEROP);
                switch (this.FileExtension.ToLower())
                {
                    case ".css":
                        functionName = "beautifyCss";
                        break;
                    case ".html":
                    case ".htm":
                    case ".tpl":
                        functionName = "beautifyHtml";
                        break;
                }

                if (!this.syntaxBox.Selection.IsValid)
                    this.syntaxBox.SelectAll();

                if (this.syntaxBox.Selection.IsValid)
                    this.syntaxBox.Selection.Text = script.CallMethod(functionName, new object[] { this.syntaxBox.Selection.Text }).ToString();

                // The selection is cleared after the replacement, and the using block disposes the
                // engine.
                this.syntaxBox.Selection.ClearSelection();
            }

        }

        void FrmEditorResizeEnd(object sender, EventArgs e)
        {
            // Undocking and redocking makes the box fill the resized client area again.
            this.syntaxBox.Dock = DockStyle.None;
            this.syntaxBox.Dock = DockStyle.Fill;
        }

        /// <summary>
        /// On a color value inside a style value scope, shows btnColor filled with that color, 10
        /// pixels right of and below the mouse position. Anywhere else the swatch is hidden.
        /// </summary>
        void SyntaxBoxMouseUp(object sender, MouseEventArgs e)
        {
            if (CurrentScope == "HTML Style Value")
            {
                string text = GetCurrentWordText();
                if (!String.IsNullOrEmpty(text.Trim()) && Tools.IsColor(text))
                {
                    btnColor.BackColor = ColorTranslator.FromHtml(text);
                    btnColor.Left = e.X + 10;
                    btnColor.Top = e.Y + 10;
                    btnColor.Show();
                }
                else
                {
                    if (btnColor.Visible)
                        btnColor.Hide();
                }
            } else if (btnColor.Visible)
            {
                btnColor.Hide();
            }
        }

        /// <summary>
        /// Clicking the swatch hides it and opens the color picker; it is also hidden when it loses
        /// focus.
        /// </summary>
        void BtnColorClick(object sender, EventArgs e)
        {
            btnColor.Hide();
            Tools.OpenColorPicker();
        }

        void BtnColorLeave(object sender, EventArgs e)
        {
            if (btnColor.Visible)
                btnColor.Hide();
        }


    }
}
#pragma warning restore 108,618
