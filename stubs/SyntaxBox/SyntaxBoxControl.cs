// Replaces the editor control of the Alsing.SyntaxBox component (Alsing.Windows.Forms.SyntaxBoxControl with
// its Caret, Selection, auto list, find/replace and go-to-line dialogs and bookmarks), with only the members
// Cynobex calls. It shows its SyntaxDocument's RichTextBox; there is no syntax colouring, and the painting
// settings (gutter, line numbers, tab guides, colours, split view) are kept but not drawn.
using System;
using System.Drawing;
using System.Windows.Forms;
using Alsing.SourceCode;
using Alsing.Windows.Forms.SyntaxBox;

namespace Alsing.Windows.Forms
{
    /// <summary>
    /// Only BottomRight is declared here, while the library's enum also names the other panes of a
    /// split view.
    /// </summary>
    public enum ActiveView
    {
        BottomRight
    }

    /// <summary>
    /// Only None is declared here, while the library's enum offers further border styles.
    /// </summary>
    public enum BorderStyle
    {
        None
    }

    public class SyntaxBoxControl : UserControl
    {
        SyntaxDocument document;
        readonly ListBox autoList = new ListBox();
        readonly ToolTip autoListTip = new ToolTip();
        FindForm findForm;
        string fontName = "Courier New";
        float fontSize = 10F;

        public event EventHandler CaretChange;

        public SyntaxBoxControl()
        {
            Caret = new Caret(this);
            Selection = new Selection(this);
            autoList.Visible = false;
            autoList.TabStop = false;
            autoList.Size = new Size(260, 140);
            autoList.SelectedIndexChanged += (s, e) => ShowAutoListTip();
            autoList.Click += (s, e) => Box.Focus();
            Controls.Add(autoList);
            Disposed += (s, e) => {
                if (findForm != null)
                    findForm.Dispose();
            };
        }

        internal RichTextBox Box
        {
            get { return document.Box; }
        }

        // Without a window manager nothing gives the keyboard back when a dialog goes.
        internal void FocusText()
        {
            ((Form)TopLevelControl).Activate();
            Box.Focus();
        }

        public SyntaxDocument Document
        {
            get { return document; }
            set
            {
                if (document != null)
                    Controls.Remove(document.Box);
                document = value;
                Controls.Add(Box);
                autoList.BringToFront();
                Box.KeyDown += BoxKeyDown;
                Box.MouseDown += (s, e) => OnMouseDown(e);
                Box.MouseUp += (s, e) => OnMouseUp(e);
                Box.SelectionChanged += (s, e) => {
                    if (CaretChange != null)
                        CaretChange(this, EventArgs.Empty);
                };
                ApplyFont();
            }
        }

        public Caret Caret { get; private set; }

        public Selection Selection { get; private set; }

        public string FontName
        {
            get { return fontName; }
            set { fontName = value; ApplyFont(); }
        }

        public float FontSize
        {
            get { return fontSize; }
            set { fontSize = value; ApplyFont(); }
        }

        void ApplyFont()
        {
            if (document != null)
                Box.Font = new Font(fontName, fontSize);
        }

        // Kept for the callers; a text box has nothing to draw them with.
        public ActiveView ActiveView { get; set; }
        public bool AllowBreakPoints { get; set; }
        public Color BorderColor { get; set; }
        public new BorderStyle BorderStyle { get; set; }
        public Color BracketBackColor { get; set; }
        public Color BracketBorderColor { get; set; }
        public bool BracketMatching { get; set; }
        public Color ChildBorderColor { get; set; }
        public BorderStyle ChildBorderStyle { get; set; }
        public bool CopyAsRTF { get; set; }
        public ImageList GutterIcons { get; set; }
        public Color GutterMarginBorderColor { get; set; }
        public Color GutterMarginColor { get; set; }
        public int GutterMarginWidth { get; set; }
        public bool HighLightActiveLine { get; set; }
        public Color HighLightedLineColor { get; set; }
        public int InfoTipCount { get; set; }
        public TextPoint InfoTipPosition { get; set; }
        public int InfoTipSelectedIndex { get; set; }
        public bool InfoTipVisible { get; set; }
        public Color LineNumberBackColor { get; set; }
        public Color LineNumberBorderColor { get; set; }
        public Color LineNumberForeColor { get; set; }
        public bool LockCursorUpdate { get; set; }
        public Color OutlineColor { get; set; }
        public bool ParseOnPaste { get; set; }
        public int RowPadding { get; set; }
        public bool ShowGutterMargin { get; set; }
        public bool ShowLineNumbers { get; set; }
        public bool ShowScopeIndicator { get; set; }
        public bool ShowTabGuides { get; set; }
        public bool SmoothScroll { get; set; }
        public int SmoothScrollSpeed { get; set; }
        public bool SplitView { get; set; }
        public int SplitviewH { get; set; }
        public int SplitviewV { get; set; }
        public Color TabGuideColor { get; set; }
        public bool VirtualWhitespace { get; set; }
        public Color WhitespaceColor { get; set; }

        /// <summary>
        /// Tab inserts four spaces.
        /// </summary>
        public bool TabsToSpaces { get; set; }

        /// <summary>
        /// On Enter, LastRow repeats the row's leading whitespace; Scope and Smart add one more level after
        /// a '{'.
        /// </summary>
        public IndentStyle Indent { get; set; }

        // Windows Forms on .NET runs the shortcut keys of the focused control's ContextMenuStrip; Mono
        // does not, so the control does it.
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (ContextMenuStrip != null && PerformShortcut(ContextMenuStrip.Items, keyData))
                return true;
            return base.ProcessCmdKey(ref msg, keyData);
        }

        static bool PerformShortcut(ToolStripItemCollection items, Keys keys)
        {
            foreach (ToolStripItem item in items)
            {
                ToolStripMenuItem menuItem = item as ToolStripMenuItem;
                if (menuItem == null)
                    continue;
                if (menuItem.ShortcutKeys == keys && menuItem.Enabled)
                {
                    menuItem.PerformClick();
                    return true;
                }
                if (PerformShortcut(menuItem.DropDownItems, keys))
                    return true;
            }
            return false;
        }

        void BoxKeyDown(object sender, KeyEventArgs e)
        {
            OnKeyDown(e);
            if (e.Handled)
            {
            }
            else if (autoList.Visible && (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down))
            {
                autoList.SelectedIndex = Math.Max(0, Math.Min(autoList.Items.Count - 1, autoList.SelectedIndex + (e.KeyCode == Keys.Up ? -1 : 1)));
                e.Handled = true;
            }
            else if (e.KeyData == (Keys.Control | Keys.Z) || e.KeyData == (Keys.Control | Keys.Y))
            {
                if (e.KeyCode == Keys.Z)
                    Undo();
                else
                    Redo();
                e.Handled = true;
            }
            else if (e.KeyData == Keys.Tab && TabsToSpaces)
            {
                Box.SelectedText = "    ";
                e.Handled = true;
            }
            else if (e.KeyData == Keys.Return && Indent != IndentStyle.None)
            {
                string row = Caret.CurrentRow.Text.Substring(0, Caret.Position.X);
                string indent = row.Substring(0, row.Length - row.TrimStart(' ', '\t').Length);
                if (Indent != IndentStyle.LastRow && row.TrimEnd().EndsWith("{"))
                    indent += TabsToSpaces ? "    " : "\t";
                Box.SelectedText = Environment.NewLine + indent;
                e.Handled = true;
            }
            if (e.Handled)
                e.SuppressKeyPress = true;
        }

        public bool CanUndo
        {
            get { return document.CanUndo; }
        }

        public bool CanRedo
        {
            get { return document.CanRedo; }
        }

        public bool CanCopy
        {
            get { return Box.SelectionLength > 0; }
        }

        public bool CanPaste
        {
            get { return Clipboard.ContainsText(); }
        }

        public void Undo()
        {
            document.Undo();
        }

        public void Redo()
        {
            document.Redo();
        }

        public void Cut()
        {
            Box.Cut();
        }

        public void Copy()
        {
            Box.Copy();
        }

        public void Paste()
        {
            Box.SelectedText = Clipboard.GetText();
        }

        public void Delete()
        {
            if (Box.SelectionLength == 0)
                Box.SelectionLength = string.CompareOrdinal(Box.Text, Box.SelectionStart, "\r\n", 0, 2) == 0 ? 2 : 1;
            Box.SelectedText = "";
        }

        public void SelectAll()
        {
            Box.SelectAll();
        }

        /// <summary>
        /// Moves the caret to the start of a row and scrolls to it.
        /// </summary>
        public void ScrollIntoView(int row)
        {
            Box.Select(document.IndexOf(0, row), 0);
            Box.ScrollToCaret();
        }

        public void ShowFind()
        {
            ShowFindForm(false);
        }

        public void ShowReplace()
        {
            ShowFindForm(true);
        }

        void ShowFindForm(bool replace)
        {
            if (findForm == null)
                findForm = new FindForm(this);
            findForm.ShowFor(replace, Selection.IsValid ? Selection.Text : null);
        }

        /// <summary>
        /// Finds the last searched text again after the caret; opens Find when nothing was searched yet.
        /// </summary>
        public void FindNext()
        {
            if (findForm == null || findForm.FindText == "")
                ShowFind();
            else
                findForm.FindNext();
        }

        public void ShowGotoLine()
        {
            new GotoLineForm(this).Show(TopLevelControl as Form);
        }

        public void ToggleBookmark()
        {
            int row = Caret.Position.Y;
            if (!document.Bookmarks.Remove(row))
                document.Bookmarks.Add(row);
        }

        public void GotoNextBookmark()
        {
            if (document.Bookmarks.Count == 0)
                return;
            int row = Caret.Position.Y;
            foreach (int b in document.Bookmarks)
                if (b > row)
                {
                    ScrollIntoView(b);
                    return;
                }
            ScrollIntoView(document.Bookmarks.Min);
        }

        public void GotoPreviousBookmark()
        {
            if (document.Bookmarks.Count == 0)
                return;
            int row = Caret.Position.Y;
            foreach (int b in document.Bookmarks.Reverse())
                if (b < row)
                {
                    ScrollIntoView(b);
                    return;
                }
            ScrollIntoView(document.Bookmarks.Max);
        }

        // The auto list: a list box over the text at the caret, filled by the caller.
        class AutoListItem
        {
            public string Text;
            public string InsertText;
            public string ToolTip;

            public override string ToString()
            {
                return Text;
            }
        }

        public void AutoListBeginLoad()
        {
            autoList.BeginUpdate();
        }

        public void AutoListEndLoad()
        {
            autoList.EndUpdate();
            if (autoList.Items.Count == 0)
            {
                AutoListVisible = false;
                return;
            }
            int best = 0;
            if (AutoListAutoSelect && Caret.CurrentWord != null)
            {
                string word = Caret.CurrentWord.Text.Trim();
                while (best < autoList.Items.Count - 1 && !((AutoListItem)autoList.Items[best]).Text.StartsWith(word, StringComparison.OrdinalIgnoreCase))
                    best++;
            }
            autoList.SelectedIndex = best;
        }

        public void AutoListClear()
        {
            autoList.Items.Clear();
        }

        public void AutoListAdd(string text, int imageIndex)
        {
            AutoListAdd(text, text, "", imageIndex);
        }

        /// <summary>
        /// Alsing draws imageIndex from its auto list icons, which Cynobex never sets.
        /// </summary>
        public void AutoListAdd(string text, string insertText, string toolTip, int imageIndex)
        {
            autoList.Items.Add(new AutoListItem { Text = text, InsertText = insertText, ToolTip = toolTip });
        }

        public bool AutoListAutoSelect { get; set; }

        /// <summary>
        /// The list shows only while it has entries; hiding it empties it, so it never shows stale ones.
        /// </summary>
        public bool AutoListVisible
        {
            get { return autoList.Visible; }
            set
            {
                if (!value)
                    autoList.Items.Clear();
                autoList.Visible = value && autoList.Items.Count > 0;
                ShowAutoListTip();
            }
        }

        // The selected entry's tooltip shows beside the list.
        void ShowAutoListTip()
        {
            if (autoList.Visible && autoList.SelectedItem != null && ((AutoListItem)autoList.SelectedItem).ToolTip != "")
                autoListTip.Show(((AutoListItem)autoList.SelectedItem).ToolTip, autoList, autoList.Width + 2, 0);
            else
                autoListTip.Hide(autoList);
        }

        TextPoint autoListPosition;

        public TextPoint AutoListPosition
        {
            get { return autoListPosition; }
            set
            {
                autoListPosition = value;
                if (value == null)
                    return;
                Point p = Box.GetPositionFromCharIndex(document.IndexOf(value.X, value.Y));
                autoList.Location = new Point(Math.Max(0, Math.Min(p.X, Width - autoList.Width)), p.Y + Box.Font.Height + 2);
            }
        }

        public string AutoListSelectedText
        {
            get { return autoList.SelectedItem == null ? "" : ((AutoListItem)autoList.SelectedItem).InsertText; }
            set
            {
                for (int i = 0; i < autoList.Items.Count; i++)
                    if (((AutoListItem)autoList.Items[i]).Text == value)
                        autoList.SelectedIndex = i;
            }
        }
    }
}

namespace Alsing.Windows.Forms.SyntaxBox
{
    public enum IndentStyle
    {
        None,
        LastRow,
        Scope,
        Smart
    }

    public class Caret
    {
        readonly SyntaxBoxControl control;

        internal Caret(SyntaxBoxControl control)
        {
            this.control = control;
        }

        int Index
        {
            get { return Math.Min(control.Box.SelectionStart + control.Box.SelectionLength, control.Box.TextLength); }
        }

        public TextPoint Position
        {
            get { return SyntaxDocument.PointOf(control.Box.Text, Index); }
        }

        internal Row CurrentRow
        {
            get { return control.Document.GetRow(Position.Y); }
        }

        /// <summary>
        /// The word that touches the caret, the one before it first: a run of letters, digits, '_' and '$'
        /// (with '-' and '#' in CSS), a run of whitespace, or one other character. Null on an empty row.
        /// </summary>
        public Word CurrentWord
        {
            get
            {
                TextPoint p = Position;
                Row row = control.Document.GetRow(p.Y);
                string scope = control.Document.ScopeAt(Index);
                bool css = scope != null && scope.StartsWith("HTML Style");
                int start = 0;
                while (start < row.Text.Length)
                {
                    int end = start + 1;
                    int kind = Kind(row.Text[start], css);
                    if (kind != 2)
                        while (end < row.Text.Length && Kind(row.Text[end], css) == kind)
                            end++;
                    if (p.X <= end)
                        return new Word(row.Text.Substring(start, end - start), start, row);
                    start = end;
                }
                return null;
            }
        }

        static int Kind(char c, bool css)
        {
            if (char.IsLetterOrDigit(c) || c == '_' || c == '$' || (css && (c == '-' || c == '#')))
                return 0;
            return char.IsWhiteSpace(c) ? 1 : 2;
        }

        public Span CurrentSegment()
        {
            string scope = control.Document.ScopeAt(Index);
            return scope == null ? null : new Span(scope);
        }

        public void MoveDown(bool select)
        {
            TextPoint p = Position;
            MoveTo(control.Document.IndexOf(p.X, Math.Min(p.Y + 1, control.Document.Lines.Length - 1)), select);
        }

        public void MoveEnd(bool select)
        {
            MoveTo(control.Document.IndexOf(int.MaxValue / 2, Position.Y), select);
        }

        void MoveTo(int index, bool select)
        {
            int start = control.Box.SelectionStart;
            if (select)
                control.Box.Select(start, index - start);
            else
                control.Box.Select(index, 0);
        }
    }

    public class Selection
    {
        readonly SyntaxBoxControl control;

        internal Selection(SyntaxBoxControl control)
        {
            this.control = control;
        }

        // Mono's RichTextBox can throw when a mouse selection is replaced by several lines at once,
        // so the selection is cleared first.
        public string Text
        {
            get { return control.Box.SelectedText; }
            set
            {
                control.Box.SelectedText = "";
                control.Box.SelectedText = value;
            }
        }

        public bool IsValid
        {
            get { return control.Box.SelectionLength > 0; }
        }

        /// <summary>
        /// The selected columns and rows; SetBounds on the range it gives selects the new range.
        /// </summary>
        public TextRange Bounds
        {
            get
            {
                string text = control.Box.Text;
                TextPoint first = SyntaxDocument.PointOf(text, control.Box.SelectionStart);
                TextPoint last = SyntaxDocument.PointOf(text, control.Box.SelectionStart + control.Box.SelectionLength);
                TextRange range = new TextRange(first.X, first.Y, last.X, last.Y);
                range.Change += (s, e) => Bounds = range;
                return range;
            }
            set
            {
                int first = control.Document.IndexOf(value.FirstColumn, value.FirstRow);
                control.Box.Select(first, control.Document.IndexOf(value.LastColumn, value.LastRow) - first);
            }
        }

        public void ClearSelection()
        {
            control.Box.Select(control.Box.SelectionStart + control.Box.SelectionLength, 0);
        }
    }
}
