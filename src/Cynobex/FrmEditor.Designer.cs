namespace Cynobex
{
    partial class FrmEditor
    {
        /// <summary>
        /// Designer variable used to keep track of non-visual components.
        /// </summary>
        private System.ComponentModel.IContainer components;
        public Alsing.Windows.Forms.SyntaxBoxControl syntaxBox;
        public System.Windows.Forms.ContextMenuStrip contextMenu1;
        private System.Windows.Forms.ToolStripMenuItem mnCopy;
        private System.Windows.Forms.ToolStripMenuItem mnUndo;
        private System.Windows.Forms.ToolStripMenuItem mnRedo;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem mnCut;
        private System.Windows.Forms.ToolStripMenuItem mnPaste;
        private System.Windows.Forms.ToolStripMenuItem mnDelete;
        private System.Windows.Forms.ToolStripMenuItem mnSelectAll;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem mnFind;
        private System.Windows.Forms.ToolStripMenuItem mnReplace;
        private System.Windows.Forms.ToolStripMenuItem mnGoto;
        private System.Windows.Forms.ToolStripMenuItem mnLines;
        private System.Windows.Forms.ToolStripMenuItem mnDuplicateLines;
        private System.Windows.Forms.ToolStripMenuItem mnBookmarks;
        private System.Windows.Forms.ToolStripMenuItem mnToggleBookmark;
        private System.Windows.Forms.ToolStripMenuItem mnNextBookmark;
        private System.Windows.Forms.ToolStripMenuItem mnPreviousBookmark;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem mnClearBoomarks;
        private System.Windows.Forms.ToolStripMenuItem mnToggleComment;
        private System.Windows.Forms.ToolStripMenuItem mnTrim;
        private System.Windows.Forms.ToolStripMenuItem mnMergeEmpty;
        private Alsing.SourceCode.SyntaxDocument syntaxDocument1;
        private System.Windows.Forms.ToolStripMenuItem mnFindNext;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Panel pnlFileChanged;
        private System.Windows.Forms.Button btnReloadFile;
        private System.Windows.Forms.Button btnCancelReloadFile;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ToolStripMenuItem mnColorPicker;
        private System.Windows.Forms.ToolStripMenuItem mnWebSearch;
        private System.Windows.Forms.ToolStripMenuItem mnMergeMultipleEmpty;
        private System.Windows.Forms.ToolStripMenuItem mnSortLines;
        private System.Windows.Forms.Button btnColor;
        private System.Windows.Forms.ToolStripMenuItem mnBeutify;

        /// <summary>
        /// Disposes resources used by the form.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmEditor));
            this.syntaxBox = new Alsing.Windows.Forms.SyntaxBoxControl();
            this.contextMenu1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnUndo = new System.Windows.Forms.ToolStripMenuItem();
            this.mnRedo = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnCut = new System.Windows.Forms.ToolStripMenuItem();
            this.mnCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.mnPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.mnDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.mnSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.mnToggleComment = new System.Windows.Forms.ToolStripMenuItem();
            this.mnBeutify = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnColorPicker = new System.Windows.Forms.ToolStripMenuItem();
            this.mnWebSearch = new System.Windows.Forms.ToolStripMenuItem();
            this.mnLines = new System.Windows.Forms.ToolStripMenuItem();
            this.mnDuplicateLines = new System.Windows.Forms.ToolStripMenuItem();
            this.mnMergeMultipleEmpty = new System.Windows.Forms.ToolStripMenuItem();
            this.mnMergeEmpty = new System.Windows.Forms.ToolStripMenuItem();
            this.mnTrim = new System.Windows.Forms.ToolStripMenuItem();
            this.mnSortLines = new System.Windows.Forms.ToolStripMenuItem();
            this.mnBookmarks = new System.Windows.Forms.ToolStripMenuItem();
            this.mnToggleBookmark = new System.Windows.Forms.ToolStripMenuItem();
            this.mnClearBoomarks = new System.Windows.Forms.ToolStripMenuItem();
            this.mnNextBookmark = new System.Windows.Forms.ToolStripMenuItem();
            this.mnPreviousBookmark = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.mnFind = new System.Windows.Forms.ToolStripMenuItem();
            this.mnFindNext = new System.Windows.Forms.ToolStripMenuItem();
            this.mnReplace = new System.Windows.Forms.ToolStripMenuItem();
            this.mnGoto = new System.Windows.Forms.ToolStripMenuItem();
            this.syntaxDocument1 = new Alsing.SourceCode.SyntaxDocument(this.components);
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.pnlFileChanged = new System.Windows.Forms.Panel();
            this.btnReloadFile = new System.Windows.Forms.Button();
            this.btnCancelReloadFile = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.btnColor = new System.Windows.Forms.Button();
            this.contextMenu1.SuspendLayout();
            this.pnlFileChanged.SuspendLayout();
            this.SuspendLayout();
            // 
            // syntaxBox
            // 
            this.syntaxBox.ActiveView = Alsing.Windows.Forms.ActiveView.BottomRight;
            this.syntaxBox.AllowBreakPoints = false;
            this.syntaxBox.AllowDrop = true;
            this.syntaxBox.AutoListPosition = null;
            this.syntaxBox.AutoListSelectedText = "a123";
            this.syntaxBox.AutoListVisible = false;
            this.syntaxBox.BackColor = System.Drawing.Color.White;
            this.syntaxBox.BorderColor = System.Drawing.Color.Transparent;
            this.syntaxBox.BorderStyle = Alsing.Windows.Forms.BorderStyle.None;
            this.syntaxBox.BracketBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.syntaxBox.BracketBorderColor = System.Drawing.Color.Transparent;
            this.syntaxBox.ChildBorderColor = System.Drawing.Color.Silver;
            this.syntaxBox.ChildBorderStyle = Alsing.Windows.Forms.BorderStyle.None;
            this.syntaxBox.ContextMenuStrip = this.contextMenu1;
            this.syntaxBox.CopyAsRTF = false;
            this.syntaxBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.syntaxBox.Document = this.syntaxDocument1;
            this.syntaxBox.Font = new System.Drawing.Font("Courier New", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.syntaxBox.FontName = "Courier new";
            this.syntaxBox.FontSize = 11F;
            this.syntaxBox.GutterIcons = this.imageList1;
            this.syntaxBox.GutterMarginBorderColor = System.Drawing.Color.WhiteSmoke;
            this.syntaxBox.GutterMarginColor = System.Drawing.Color.WhiteSmoke;
            this.syntaxBox.GutterMarginWidth = 18;
            this.syntaxBox.HighLightActiveLine = true;
            this.syntaxBox.HighLightedLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.syntaxBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.syntaxBox.InfoTipCount = 1;
            this.syntaxBox.InfoTipPosition = null;
            this.syntaxBox.InfoTipSelectedIndex = 1;
            this.syntaxBox.InfoTipVisible = false;
            this.syntaxBox.LineNumberBackColor = System.Drawing.Color.White;
            this.syntaxBox.LineNumberBorderColor = System.Drawing.Color.WhiteSmoke;
            this.syntaxBox.LineNumberForeColor = System.Drawing.Color.Silver;
            this.syntaxBox.Location = new System.Drawing.Point(0, 0);
            this.syntaxBox.LockCursorUpdate = false;
            this.syntaxBox.Margin = new System.Windows.Forms.Padding(0);
            this.syntaxBox.Name = "syntaxBox";
            this.syntaxBox.OutlineColor = System.Drawing.Color.Silver;
            this.syntaxBox.ParseOnPaste = true;
            this.syntaxBox.RowPadding = 1;
            this.syntaxBox.ShowGutterMargin = false;
            this.syntaxBox.ShowScopeIndicator = false;
            this.syntaxBox.ShowTabGuides = true;
            this.syntaxBox.Size = new System.Drawing.Size(497, 292);
            this.syntaxBox.SmoothScroll = false;
            this.syntaxBox.SmoothScrollSpeed = 5;
            this.syntaxBox.SplitView = false;
            this.syntaxBox.SplitviewH = -4;
            this.syntaxBox.SplitviewV = -4;
            this.syntaxBox.TabGuideColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(233)))), ((int)(((byte)(233)))));
            this.syntaxBox.TabIndex = 1;
            this.syntaxBox.Text = "syntaxBox";
            this.syntaxBox.WhitespaceColor = System.Drawing.SystemColors.ControlDark;
            this.syntaxBox.CaretChange += new System.EventHandler(this.SyntaxBoxCaretChange);
            this.syntaxBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SyntaxBoxKeyDown);
            this.syntaxBox.Leave += new System.EventHandler(this.SyntaxBoxLeave);
            this.syntaxBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.SyntaxBoxMouseDown);
            this.syntaxBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.SyntaxBoxMouseUp);
            // 
            // contextMenu1
            // 
            this.contextMenu1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnUndo,
            this.mnRedo,
            this.toolStripSeparator1,
            this.mnCut,
            this.mnCopy,
            this.mnPaste,
            this.mnDelete,
            this.mnSelectAll,
            this.mnToggleComment,
            this.mnBeutify,
            this.toolStripSeparator2,
            this.mnColorPicker,
            this.mnWebSearch,
            this.mnLines,
            this.mnBookmarks,
            this.toolStripSeparator3,
            this.mnFind,
            this.mnFindNext,
            this.mnReplace,
            this.mnGoto});
            this.contextMenu1.Name = "contextMenu1";
            this.contextMenu1.Size = new System.Drawing.Size(206, 396);
            this.contextMenu1.Opening += new System.ComponentModel.CancelEventHandler(this.ContextMenu1Opening);
            // 
            // mnUndo
            // 
            this.mnUndo.Name = "mnUndo";
            this.mnUndo.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Z | System.Windows.Forms.Keys.Control)));
            this.mnUndo.Size = new System.Drawing.Size(205, 22);
            this.mnUndo.Text = "Undo";
            this.mnUndo.Click += new System.EventHandler(this.MnUndoClick);
            // 
            // mnRedo
            // 
            this.mnRedo.Name = "mnRedo";
            this.mnRedo.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Y | System.Windows.Forms.Keys.Control)));
            this.mnRedo.Size = new System.Drawing.Size(205, 22);
            this.mnRedo.Text = "Redo";
            this.mnRedo.Click += new System.EventHandler(this.MnRedoClick);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(202, 6);
            // 
            // mnCut
            // 
            this.mnCut.Name = "mnCut";
            this.mnCut.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.X | System.Windows.Forms.Keys.Control)));
            this.mnCut.Size = new System.Drawing.Size(205, 22);
            this.mnCut.Text = "Cut";
            this.mnCut.Click += new System.EventHandler(this.MnCutClick);
            // 
            // mnCopy
            // 
            this.mnCopy.Name = "mnCopy";
            this.mnCopy.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.C | System.Windows.Forms.Keys.Control)));
            this.mnCopy.Size = new System.Drawing.Size(205, 22);
            this.mnCopy.Text = "Copy";
            this.mnCopy.Click += new System.EventHandler(this.MnCopyClick);
            // 
            // mnPaste
            // 
            this.mnPaste.Name = "mnPaste";
            this.mnPaste.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.V | System.Windows.Forms.Keys.Control)));
            this.mnPaste.Size = new System.Drawing.Size(205, 22);
            this.mnPaste.Text = "Paste";
            this.mnPaste.Click += new System.EventHandler(this.MnPasteClick);
            // 
            // mnDelete
            // 
            this.mnDelete.Name = "mnDelete";
            this.mnDelete.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.mnDelete.Size = new System.Drawing.Size(205, 22);
            this.mnDelete.Text = "Delete";
            this.mnDelete.Click += new System.EventHandler(this.MnDeleteClick);
            // 
            // mnSelectAll
            // 
            this.mnSelectAll.Name = "mnSelectAll";
            this.mnSelectAll.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.A | System.Windows.Forms.Keys.Control)));
            this.mnSelectAll.Size = new System.Drawing.Size(205, 22);
            this.mnSelectAll.Text = "Select All";
            this.mnSelectAll.Click += new System.EventHandler(this.MnSelectAllClick);
            // 
            // mnToggleComment
            // 
            this.mnToggleComment.Name = "mnToggleComment";
            this.mnToggleComment.ShortcutKeyDisplayString = "Ctrl+?";
            this.mnToggleComment.ShortcutKeys = ((System.Windows.Forms.Keys)((((((((System.Windows.Forms.Keys.LButton | System.Windows.Forms.Keys.RButton)
                        | System.Windows.Forms.Keys.MButton)
                        | System.Windows.Forms.Keys.Back)
                        | System.Windows.Forms.Keys.ShiftKey)
                        | System.Windows.Forms.Keys.Space)
                        | System.Windows.Forms.Keys.F17)
                        | System.Windows.Forms.Keys.Control)));
            this.mnToggleComment.Size = new System.Drawing.Size(205, 22);
            this.mnToggleComment.Text = "Toggle Comment";
            this.mnToggleComment.Click += new System.EventHandler(this.MnToggleCommentClick);
            // 
            // mnBeutify
            // 
            this.mnBeutify.Name = "mnBeutify";
            this.mnBeutify.Size = new System.Drawing.Size(205, 22);
            this.mnBeutify.Text = "Beautify";
            this.mnBeutify.Click += new System.EventHandler(this.MnBeutifyClick);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(202, 6);
            // 
            // mnColorPicker
            // 
            this.mnColorPicker.Name = "mnColorPicker";
            this.mnColorPicker.Size = new System.Drawing.Size(205, 22);
            this.mnColorPicker.Text = "Color Picker";
            this.mnColorPicker.Click += new System.EventHandler(this.MnColorPickerClick);
            // 
            // mnWebSearch
            // 
            this.mnWebSearch.Name = "mnWebSearch";
            this.mnWebSearch.Size = new System.Drawing.Size(205, 22);
            this.mnWebSearch.Text = "Web Search";
            this.mnWebSearch.Click += new System.EventHandler(this.MnWebSearchClick);
            // 
            // mnLines
            // 
            this.mnLines.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnDuplicateLines,
            this.mnMergeMultipleEmpty,
            this.mnMergeEmpty,
            this.mnTrim,
            this.mnSortLines});
            this.mnLines.Name = "mnLines";
            this.mnLines.Size = new System.Drawing.Size(205, 22);
            this.mnLines.Text = "Lines";
            // 
            // mnDuplicateLines
            // 
            this.mnDuplicateLines.Name = "mnDuplicateLines";
            this.mnDuplicateLines.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.D | System.Windows.Forms.Keys.Control)));
            this.mnDuplicateLines.Size = new System.Drawing.Size(166, 22);
            this.mnDuplicateLines.Text = "Duplicate";
            this.mnDuplicateLines.Click += new System.EventHandler(this.MnDuplicateLinesClick);
            // 
            // mnMergeMultipleEmpty
            // 
            this.mnMergeMultipleEmpty.Name = "mnMergeMultipleEmpty";
            this.mnMergeMultipleEmpty.Size = new System.Drawing.Size(166, 22);
            this.mnMergeMultipleEmpty.Text = "Merge Empty";
            this.mnMergeMultipleEmpty.Click += new System.EventHandler(this.MnMergeMultipleEmptyClick);
            // 
            // mnMergeEmpty
            // 
            this.mnMergeEmpty.Name = "mnMergeEmpty";
            this.mnMergeEmpty.Size = new System.Drawing.Size(166, 22);
            this.mnMergeEmpty.Text = "Remove Empty";
            this.mnMergeEmpty.Click += new System.EventHandler(this.MnMergeEmptyClick);
            // 
            // mnTrim
            // 
            this.mnTrim.Name = "mnTrim";
            this.mnTrim.Size = new System.Drawing.Size(166, 22);
            this.mnTrim.Text = "Trim";
            this.mnTrim.Click += new System.EventHandler(this.MnTrimClick);
            // 
            // mnSortLines
            // 
            this.mnSortLines.Name = "mnSortLines";
            this.mnSortLines.Size = new System.Drawing.Size(166, 22);
            this.mnSortLines.Text = "Sort";
            this.mnSortLines.Click += new System.EventHandler(this.MnSortLinesClick);
            // 
            // mnBookmarks
            // 
            this.mnBookmarks.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnToggleBookmark,
            this.mnClearBoomarks,
            this.mnNextBookmark,
            this.mnPreviousBookmark});
            this.mnBookmarks.Name = "mnBookmarks";
            this.mnBookmarks.Size = new System.Drawing.Size(205, 22);
            this.mnBookmarks.Text = "Bookmarks";
            // 
            // mnToggleBookmark
            // 
            this.mnToggleBookmark.Name = "mnToggleBookmark";
            this.mnToggleBookmark.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.B | System.Windows.Forms.Keys.Control)));
            this.mnToggleBookmark.Size = new System.Drawing.Size(253, 22);
            this.mnToggleBookmark.Text = "Toggle Bookmark";
            this.mnToggleBookmark.Click += new System.EventHandler(this.MnToggleBookmarkClick);
            // 
            // mnClearBoomarks
            // 
            this.mnClearBoomarks.Name = "mnClearBoomarks";
            this.mnClearBoomarks.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.B | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.Control)));
            this.mnClearBoomarks.Size = new System.Drawing.Size(253, 22);
            this.mnClearBoomarks.Text = "Clear All Bookmarks";
            this.mnClearBoomarks.Click += new System.EventHandler(this.MnClearBoomarksClick);
            // 
            // mnNextBookmark
            // 
            this.mnNextBookmark.Name = "mnNextBookmark";
            this.mnNextBookmark.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Back | System.Windows.Forms.Keys.Space) 
            | System.Windows.Forms.Keys.Control)));
            this.mnNextBookmark.Size = new System.Drawing.Size(253, 22);
            this.mnNextBookmark.Text = "Next Bookmark";
            this.mnNextBookmark.Click += new System.EventHandler(this.MnNextBookmarkClick);
            // 
            // mnPreviousBookmark
            // 
            this.mnPreviousBookmark.Name = "mnPreviousBookmark";
            this.mnPreviousBookmark.ShortcutKeys = ((System.Windows.Forms.Keys)((((System.Windows.Forms.Keys.RButton | System.Windows.Forms.Keys.MButton) 
            | System.Windows.Forms.Keys.Space) 
            | System.Windows.Forms.Keys.Control)));
            this.mnPreviousBookmark.Size = new System.Drawing.Size(253, 22);
            this.mnPreviousBookmark.Text = "Previous Bookmark";
            this.mnPreviousBookmark.Click += new System.EventHandler(this.MnPreviousBookmarkClick);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(202, 6);
            // 
            // mnFind
            // 
            this.mnFind.Name = "mnFind";
            this.mnFind.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.F | System.Windows.Forms.Keys.Control)));
            this.mnFind.Size = new System.Drawing.Size(205, 22);
            this.mnFind.Text = "Find";
            this.mnFind.Click += new System.EventHandler(this.MnFindClick);
            // 
            // mnFindNext
            // 
            this.mnFindNext.Name = "mnFindNext";
            this.mnFindNext.ShortcutKeys = System.Windows.Forms.Keys.F3;
            this.mnFindNext.Size = new System.Drawing.Size(205, 22);
            this.mnFindNext.Text = "Find Next";
            this.mnFindNext.Click += new System.EventHandler(this.MnFindNextClick);
            // 
            // mnReplace
            // 
            this.mnReplace.Name = "mnReplace";
            this.mnReplace.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.H | System.Windows.Forms.Keys.Control)));
            this.mnReplace.Size = new System.Drawing.Size(205, 22);
            this.mnReplace.Text = "Replace";
            this.mnReplace.Click += new System.EventHandler(this.MnReplaceClick);
            // 
            // mnGoto
            // 
            this.mnGoto.Name = "mnGoto";
            this.mnGoto.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.G | System.Windows.Forms.Keys.Control)));
            this.mnGoto.Size = new System.Drawing.Size(205, 22);
            this.mnGoto.Text = "Goto";
            this.mnGoto.Click += new System.EventHandler(this.MnGotoClick);
            // 
            // syntaxDocument1
            // 
            this.syntaxDocument1.Lines = new string[] {
        ""};
            this.syntaxDocument1.MaxUndoBufferSize = 1000;
            this.syntaxDocument1.Modified = false;
            this.syntaxDocument1.UndoStep = 0;
            this.syntaxDocument1.ModifiedChanged += new System.EventHandler(this.SyntaxDocument1ModifiedChanged);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "problem.png");
            this.imageList1.Images.SetKeyName(1, "bookmark1.png");
            this.imageList1.Images.SetKeyName(2, "bookmark.png");
            // 
            // pnlFileChanged
            // 
            this.pnlFileChanged.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top)));
            this.pnlFileChanged.BackColor = System.Drawing.SystemColors.Info;
            this.pnlFileChanged.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlFileChanged.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlFileChanged.Controls.Add(this.btnReloadFile);
            this.pnlFileChanged.Controls.Add(this.btnCancelReloadFile);
            this.pnlFileChanged.Controls.Add(this.label1);
            this.pnlFileChanged.ForeColor = System.Drawing.SystemColors.InfoText;
            this.pnlFileChanged.Location = new System.Drawing.Point(74, 47);
            this.pnlFileChanged.Name = "pnlFileChanged";
            this.pnlFileChanged.Size = new System.Drawing.Size(348, 100);
            this.pnlFileChanged.TabIndex = 2;
            this.pnlFileChanged.Visible = false;
            // 
            // btnReloadFile
            // 
            this.btnReloadFile.Location = new System.Drawing.Point(24, 55);
            this.btnReloadFile.Name = "btnReloadFile";
            this.btnReloadFile.Size = new System.Drawing.Size(75, 23);
            this.btnReloadFile.TabIndex = 2;
            this.btnReloadFile.Text = "Reload";
            this.btnReloadFile.UseVisualStyleBackColor = true;
            this.btnReloadFile.Click += new System.EventHandler(this.BtnReloadFileClick);
            // 
            // btnCancelReloadFile
            // 
            this.btnCancelReloadFile.Location = new System.Drawing.Point(105, 55);
            this.btnCancelReloadFile.Name = "btnCancelReloadFile";
            this.btnCancelReloadFile.Size = new System.Drawing.Size(75, 23);
            this.btnCancelReloadFile.TabIndex = 1;
            this.btnCancelReloadFile.Text = "Cancel";
            this.btnCancelReloadFile.UseVisualStyleBackColor = true;
            this.btnCancelReloadFile.Click += new System.EventHandler(this.BtnCancelReloadFileClick);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label1.Image = global::Cynobex.Properties.Resources.info;
            this.label1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label1.Location = new System.Drawing.Point(12, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(314, 17);
            this.label1.TabIndex = 0;
            this.label1.Text = "     This file is changed by other application. Reload?";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnColor
            // 
            this.btnColor.BackColor = System.Drawing.Color.White;
            this.btnColor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnColor.Location = new System.Drawing.Point(0, 0);
            this.btnColor.Name = "btnColor";
            this.btnColor.Size = new System.Drawing.Size(20, 20);
            this.btnColor.TabIndex = 3;
            this.btnColor.UseVisualStyleBackColor = false;
            this.btnColor.Visible = false;
            this.btnColor.Click += new System.EventHandler(this.BtnColorClick);
            this.btnColor.Leave += new System.EventHandler(this.BtnColorLeave);
            // 
            // FrmEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(497, 292);
            this.Controls.Add(this.btnColor);
            this.Controls.Add(this.pnlFileChanged);
            this.Controls.Add(this.syntaxBox);
            this.Icon = global::Cynobex.Properties.Resources.document;
            this.Name = "FrmEditor";
            this.Text = "Editor";
            this.Activated += new System.EventHandler(this.FrmEditorActivated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmEditorFormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmEditorFormClosed);
            this.Load += new System.EventHandler(this.FrmEditorLoad);
            this.ResizeEnd += new System.EventHandler(this.FrmEditorResizeEnd);
            this.contextMenu1.ResumeLayout(false);
            this.pnlFileChanged.ResumeLayout(false);
            this.pnlFileChanged.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
