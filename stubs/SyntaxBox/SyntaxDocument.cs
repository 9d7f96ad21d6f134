// Replaces the document side of the Alsing.SyntaxBox editor component (Alsing.SourceCode: SyntaxDocument,
// Row, Word, TextRange, TextPoint, Span, SyntaxDefinition, SyntaxDefinitionList), with only the members
// Cynobex calls. The text lives in a Windows Forms RichTextBox that SyntaxBoxControl shows; there is no
// syntax colouring, and the language only decides the scope names under the caret.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace Alsing.SourceCode
{
    public class SyntaxDocument : Component
    {
        internal readonly RichTextBox Box = new RichTextBox();
        internal SyntaxDefinition Definition;
        internal readonly SortedSet<int> Bookmarks = new SortedSet<int>();

        // One undo step is one change of the text: at Pos the text Old was replaced by New.
        class Change
        {
            public int Pos;
            public string Old;
            public string New;
        }

        readonly List<Change> undo = new List<Change>();
        string lastText = "";
        bool loading;
        bool modified;

        public event EventHandler ModifiedChanged;

        public SyntaxDocument(IContainer container)
        {
            container.Add(this);
            Parser = new Parser(this);
            Box.DetectUrls = false;
            Box.WordWrap = false;
            Box.AcceptsTab = true;
            Box.HideSelection = false;
            Box.BorderStyle = System.Windows.Forms.BorderStyle.None;
            Box.Dock = DockStyle.Fill;
            Box.TextChanged += BoxTextChanged;
        }

        public Parser Parser { get; private set; }

        /// <summary>
        /// Folding is only stored in this stub and nothing here folds text, whereas SyntaxBox uses
        /// it to switch code folding on.
        /// </summary>
        public bool Folding { get; set; }

        public int MaxUndoBufferSize { get; set; }

        public int UndoStep { get; set; }

        public bool Modified
        {
            get { return modified; }
            set
            {
                if (modified == value)
                    return;
                modified = value;
                if (ModifiedChanged != null)
                    ModifiedChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Setting the text loads a new document: undo history and bookmarks start again and Modified is
        /// cleared.
        /// </summary>
        public string Text
        {
            get { return Box.Text; }
            set
            {
                loading = true;
                Box.Text = value;
                loading = false;
                lastText = Box.Text;
                undo.Clear();
                UndoStep = 0;
                Bookmarks.Clear();
                Modified = false;
            }
        }

        public string[] Lines
        {
            get { return Text.Replace("\r\n", "\n").Split('\n'); }
            set { Text = string.Join(Environment.NewLine, value); }
        }

        public void InsertText(string text, int column, int row)
        {
            int caret = Box.SelectionStart;
            int pos = IndexOf(column, row);
            Box.Select(pos, 0);
            Box.SelectedText = text;
            Box.Select(caret >= pos ? caret + text.Length : caret, 0);
        }

        public void ClearBookmarks()
        {
            Bookmarks.Clear();
        }

        internal bool CanUndo
        {
            get { return UndoStep > 0; }
        }

        internal bool CanRedo
        {
            get { return UndoStep < undo.Count; }
        }

        internal void Undo()
        {
            if (!CanUndo)
                return;
            Change c = undo[--UndoStep];
            Apply(c.Pos, c.New.Length, c.Old);
        }

        internal void Redo()
        {
            if (!CanRedo)
                return;
            Change c = undo[UndoStep++];
            Apply(c.Pos, c.Old.Length, c.New);
        }

        void Apply(int pos, int length, string text)
        {
            loading = true;
            Box.Select(pos, length);
            Box.SelectedText = text;
            loading = false;
            Box.Select(pos + text.Length, 0);
            BoxTextChanged(null, EventArgs.Empty);
        }

        // Every change of the box's text is found as the part between the common start and the common
        // end of the old and new text; it becomes an undo step (unless it is an undo or redo itself) and
        // moves the bookmarks below it by the number of lines it adds or removes.
        void BoxTextChanged(object sender, EventArgs e)
        {
            if (loading)
                return;
            string text = Box.Text;
            int p = 0;
            while (p < text.Length && p < lastText.Length && text[p] == lastText[p])
                p++;
            int s = 0;
            while (s < text.Length - p && s < lastText.Length - p && text[text.Length - 1 - s] == lastText[lastText.Length - 1 - s])
                s++;
            Change c = new Change { Pos = p, Old = lastText.Substring(p, lastText.Length - p - s), New = text.Substring(p, text.Length - p - s) };

            int row = PointOf(lastText, p).Y;
            int delta = Count(c.New, '\n') - Count(c.Old, '\n');
            if (delta != 0)
            {
                List<int> moved = new List<int>();
                foreach (int b in Bookmarks)
                    moved.Add(b > row ? Math.Max(row, b + delta) : b);
                Bookmarks.Clear();
                Bookmarks.UnionWith(moved);
            }

            if (sender != null)
            {
                undo.RemoveRange(UndoStep, undo.Count - UndoStep);
                undo.Add(c);
                if (undo.Count > MaxUndoBufferSize)
                    undo.RemoveAt(0);
                UndoStep = undo.Count;
            }
            lastText = text;
            Modified = true;
        }

        static int Count(string s, char c)
        {
            int n = 0;
            foreach (char x in s)
                if (x == c)
                    n++;
            return n;
        }

        /// <summary>
        /// The index in Text of a column on a row; rows end at '\n'.
        /// </summary>
        internal int IndexOf(int column, int row)
        {
            string text = Box.Text;
            int i = 0;
            for (int r = 0; r < row && i < text.Length; r++)
            {
                int n = text.IndexOf('\n', i);
                if (n < 0)
                    return text.Length;
                i = n + 1;
            }
            int end = text.IndexOf('\n', i);
            if (end < 0)
                end = text.Length;
            if (end > i && text[end - 1] == '\r')
                end--;
            return Math.Min(i + column, end);
        }

        internal static TextPoint PointOf(string text, int index)
        {
            index = Math.Min(index, text.Length);
            int start = index == 0 ? 0 : text.LastIndexOf('\n', index - 1) + 1;
            return new TextPoint(index - start, Count(text.Substring(0, start), '\n'));
        }

        /// <summary>
        /// The scope name at an index of the text, from the language and the text before it: PHP inside
        /// "&lt;?" ... "?&gt;", CSS inside style elements (values after a property's ':'), JavaScript inside
        /// script elements, text elsewhere. Null before Parser.Init.
        /// </summary>
        internal string ScopeAt(int index)
        {
            if (Definition == null)
                return null;
            string text = Box.Text.Substring(0, index);
            switch (Definition.Language)
            {
                case Language.Css:
                    return CssScope(text);
                case Language.JavaScript:
                    return "JavaScript";
                case Language.Html:
                    int php = text.LastIndexOf("<?");
                    if (php > -1 && text.IndexOf("?>", php) < 0)
                        return "PHP";
                    string lower = text.ToLower();
                    int style = InsideElement(lower, "style");
                    if (style > -1)
                        return CssScope(text.Substring(style));
                    if (InsideElement(lower, "script") > -1)
                        return "HTML JavaScript";
                    break;
            }
            return "text";
        }

        // The index after the '>' of the last opening tag of an element that is not closed in text, or -1.
        static int InsideElement(string text, string name)
        {
            int open = text.LastIndexOf("<" + name);
            if (open < 0 || text.IndexOf("</" + name, open) > -1)
                return -1;
            int end = text.IndexOf('>', open);
            return end < 0 ? -1 : end + 1;
        }

        static string CssScope(string css)
        {
            int block = css.LastIndexOf('{');
            if (block < 0 || css.LastIndexOf('}') > block)
                return "HTML Style";
            int start = Math.Max(block, css.LastIndexOf(';'));
            return css.IndexOf(':', start) > -1 ? "HTML Style Value" : "HTML Style";
        }

        internal Row GetRow(int index)
        {
            string[] lines = Lines;
            return new Row(index, lines[Math.Min(index, lines.Length - 1)]);
        }
    }

    public class Parser
    {
        readonly SyntaxDocument document;

        internal Parser(SyntaxDocument document)
        {
            this.document = document;
        }

        public void Init(SyntaxDefinition definition)
        {
            document.Definition = definition;
        }
    }

    public class TextPoint
    {
        internal readonly int X;
        internal readonly int Y;

        public TextPoint(int x, int y)
        {
            X = x;
            Y = y;
        }
    }

    public class TextRange
    {
        internal int FirstColumn;
        internal int LastColumn;
        internal int LastRow;
        internal event EventHandler Change;

        public TextRange(int firstColumn, int firstRow, int lastColumn, int lastRow)
        {
            FirstColumn = firstColumn;
            FirstRow = firstRow;
            LastColumn = lastColumn;
            LastRow = lastRow;
        }

        public int FirstRow { get; private set; }

        public void SetBounds(int firstColumn, int firstRow, int lastColumn, int lastRow)
        {
            FirstColumn = firstColumn;
            FirstRow = firstRow;
            LastColumn = lastColumn;
            LastRow = lastRow;
            if (Change != null)
                Change(this, EventArgs.Empty);
        }
    }

    public class Row
    {
        internal Row(int index, string text)
        {
            Index = index;
            Text = text;
        }

        public int Index { get; private set; }

        public string Text { get; private set; }
    }

    public class Word
    {
        internal Word(string text, int column, Row row)
        {
            Text = text;
            Column = column;
            Row = row;
        }

        public string Text { get; private set; }

        public int Column { get; private set; }

        public Row Row { get; private set; }
    }

    public class SpanDefinition
    {
        internal SpanDefinition(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }

    public class Span
    {
        public SpanDefinition spanDefinition;

        internal Span(string name)
        {
            spanDefinition = new SpanDefinition(name);
        }
    }

    internal enum Language
    {
        Text,
        Html,
        Css,
        JavaScript
    }

    public class SyntaxDefinition
    {
        internal Language Language;
    }

    public class SyntaxDefinitionList
    {
        public SyntaxDefinition GetLanguageFromFile(string path)
        {
            SyntaxDefinition definition = new SyntaxDefinition();
            switch (Path.GetExtension(path).ToLower())
            {
                case ".php":
                case ".phtml":
                case ".html":
                case ".htm":
                case ".tpl":
                    definition.Language = Language.Html;
                    break;
                case ".css":
                    definition.Language = Language.Css;
                    break;
                case ".js":
                    definition.Language = Language.JavaScript;
                    break;
            }
            return definition;
        }
    }
}
