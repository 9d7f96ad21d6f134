/*
 * Builds a clickable outline of the active editor's document: FrmOutline_Activated scans each line
 * with a regex picked by file extension and fills the list with names, each tagged with its line
 * index. Selecting an item scrolls the editor to that line through SelectAndFocusItem. The search
 * box, ReParse, the delayed-parse timer and main-window MDI activation all re-run the same
 * Activated scan, so the search text acts as a filter applied during the scan. The form runs
 * either floating (hides on deactivate unless pinned) or docked (set once in Load from settings),
 * and most handlers branch on IsDocked and chkPin.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Drawing;
using Cynobex.Properties;

namespace Cynobex
{
    public partial class FrmOutline : Form
    {
        /// <summary>
        /// Filled on each scan with the texts shown in the list; for .php files it also gets every
        /// distinct $variable in the whole document, which never appear in the list itself.
        /// </summary>
        public List<string> OutlineItems = new List<string>();

        /// <summary>
        /// Win32 class style that disables the window's close button; CreateParams ORs it in.
        /// </summary>
        private const int CP_NOCLOSE_BUTTON = 0x200;

        /// <summary>
        /// Captured right after InitializeComponent, before Load changes Width, so unpinning
        /// restores the designer size.
        /// </summary>
        public Size orgSize;

        /// <summary>
        /// Set only in Load from the DockOutlineForm setting; it never changes afterwards.
        /// </summary>
        private bool IsDocked = false;

        /// <summary>
        /// Re-entrancy guard so an Activated call raised while a scan is running returns at once
        /// instead of rebuilding the list mid-scan.
        /// </summary>
        private bool parsing;

        public FrmOutline()
        {
            InitializeComponent();

            orgSize = Size;
        }

        public ListBox GetListbox()
        {
            return listBox1;
        }

        public void HideEx()
        {
            // A docked outline stays visible; unchecking the pin first lets chkPin_CheckedChanged
            // restore the fixed size before hiding.
            if (IsDocked) return;
            chkPin.Checked = false;
            Hide();
        }

        public void ReParse()
        {
            // Clearing the filter first makes the rescan list every item rather than only the
            // current matches.
            searchTextBox1.Text = "";
            FrmOutline_Activated(this, new EventArgs());
        }

        private void FrmOutline_Activated(object sender, EventArgs e)
        {
            // Undoes the 0.5 fade Deactivate applies to a pinned window.
            Opacity = 1.0;

            OutlineItems.Clear();

            // No editor means nothing to outline, so the list and filter are emptied before the
            // guard is even checked.
            if (API.ActiveEditor == null)
            {
                listBox1.Items.Clear();
                searchTextBox1.Clear();
                return;
            }

            if (parsing) return;

            string ext = API.ActiveEditor.FileExtension;
            // Other file types get an empty outline rather than a PHP-style scan.
            if (ext != ".css" && ext != ".php" && ext != ".html" && ext != ".htm" && ext != ".js")
            {
                parsing = false;
                listBox1.Items.Clear();
                searchTextBox1.Clear();
                return;
            }

            parsing = true;
            
            listBox1.BeginUpdate();
            listBox1.Items.Clear();

            // Default pattern (used for .php) captures "function name(args)"; the .js pattern also
            // catches "name = function(args)" and "name: function(args)".
            string pattern = @"function\s+([a-zA-Z0-9$_\-,[!\(]*?)\((.*)\)";

            if (ext == ".js")
            {
                pattern = @"([A-Za-z0-9_.]*)\s*[:|\=]\s*function\(([A-Za-z0-9_,=\s*]*)\)|function\s+([a-zA-Z0-9$_\-,[!\(]*?)\((.*)\)";
            }
            if (ext == ".css")
            {
                // For CSS the selector text runs up to the first "{" on the line, so a selector
                // and its brace must share a line to be listed.
                pattern = @"(}{0,})([^}]*)({)";
            }
            if (ext == ".html" || ext == ".htm")
            {
                pattern = @"id=""([A-Za-z0-9_-]*)""";
            }

            string[] lines = API.ActiveEditor.syntaxBox.Document.Lines;

            for (int i = 0; i < lines.Length; i++)
            {
                // Only the first match per line is taken, so at most one item comes from each
                // line.
                Match m = Regex.Match(lines[i], pattern, RegexOptions.Singleline);

                if (m.Length > 0)
                {
                    string s = m.Value.Replace("{", "").Trim();

                    if (ext != ".css")
                    {
                        // Example: "foo.bar = function(a,b)" loses spaces to
                        // "foo.bar=function(a,b)", then "=function" to "foo.bar(a,b)", then commas
                        // widen to "foo.bar(a, b)".
                        s = s.Replace(":", "").Replace(" ", "").Replace("=function", "").Replace("function", "").Replace(",", ", ").Trim();
                    }

                    if (ext == ".html" || ext == ".htm")
                    {
                        // Example: id="main" becomes main.
                        s = s.Replace("id=", "").Replace("\"", "");
                    }

                    if (s == "(event)") continue;

                    // Anonymous functions ("(...)") and names starting with "." are dropped except
                    // in CSS, where class selectors begin with ".".
                    if (ext == ".css" || !(s.StartsWith("(") || s.StartsWith(".")))
                    {
                        // Drops texts with "%" or shorter than three characters, and keeps only
                        // case-insensitive matches of the search text; an empty search text
                        // matches every item.
                        if (!(s.IndexOf("%") > -1) && s.Trim().Length >= 3 && s.Trim().ToLower().IndexOf(searchTextBox1.Text.Trim().ToLower()) > -1)
                        {
                            ListBoxItem item = new ListBoxItem();
                            item.Text = s;
                            // The zero-based line index is what SelectAndFocusItem later scrolls
                            // to.
                            item.Value = i;
                            listBox1.Items.Add(item);

                            OutlineItems.Add(s);
                        }
                    }
                }
            }

            listBox1.EndUpdate();

            if (ext == ".php")
            {
                string s = API.ActiveEditor.syntaxBox.Document.Text;
                MatchCollection matches = Regex.Matches(s, @"\$[a-zA-Z_0-9]*");
                foreach (Match m in matches)
                {
                    if (!OutlineItems.Contains(m.Value))
                        OutlineItems.Add(m.Value);
                }
            }

            // A floating unpinned window takes keyboard focus for typing a filter; pinned or
            // docked it hands focus back to the editor.
            if (!IsDocked && !chkPin.Checked)
            {
                searchTextBox1.Focus();
            }
            else
            {
                API.ActiveEditor.Focus();
            }

            parsing = false;
        }

        private void SelectAndFocusItem()
        {
            // Parameterless overload so handlers can call without arguments; it is preferred over
            // the optional-parameter version.
            SelectAndFocusItem(false);
        }

        private void SelectAndFocusItem(bool closeW = false)
        {
            // Selection changes fired while the list is being rebuilt are ignored.
            if ((parsing == false) && (listBox1.SelectedItem != null))
            {
                API.ActiveEditor.syntaxBox.SuspendLayout();

                ListBoxItem li = (ListBoxItem)listBox1.SelectedItem;
                int idx = Convert.ToInt32(li.Value);

                // The document may have shrunk since the scan, so a stale line index is skipped
                // rather than scrolled to.
                if (API.ActiveEditor.syntaxBox.Document.Lines.Length > idx)
                {
                    API.ActiveEditor.syntaxBox.ScrollIntoView(idx);
                }
                API.ActiveEditor.syntaxBox.ResumeLayout();

                // Only the Enter key passes true, moving focus into the editor when floating.
                if (closeW && !IsDocked)
                {
                    API.ActiveEditor.syntaxBox.Focus();
                }
            }
        }

        private void listBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            SelectAndFocusItem(false);
        }

        private void FrmOutline_Deactivate(object sender, EventArgs e)
        {
            if (IsDocked) return;
            
            // Leaving the floating window drops the filter; unpinned it hides, pinned it stays but
            // fades to half opacity.
            searchTextBox1.ResetSearch();

            if (!chkPin.Checked)
            {
                Hide();
            }

            if (chkPin.Checked)
            {
                Opacity = 0.5;
            }
        }

        private void FrmOutline_KeyUp(object sender, KeyEventArgs e)
        {
            // KeyPreview lets the form see Enter first; in the search box Enter is left to
            // SearchTextBox1KeyUp instead.
            if (e.KeyCode == Keys.Enter && !searchTextBox1.Focused)
            {
                SelectAndFocusItem(true);
                searchTextBox1.Clear();
                e.Handled = true;
            }

            if (e.KeyCode == Keys.Escape && !IsDocked)
            {
                if (!chkPin.Checked && !IsDocked)
                {
                    Hide();
                }
                searchTextBox1.Clear();
                e.Handled = true;
            }
        }

        private void listBox1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            SelectAndFocusItem();
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.ClassStyle = cp.ClassStyle | CP_NOCLOSE_BUTTON;
                return cp;
            }
        }

        private void FrmOutline_Load(object sender, EventArgs e)
        {
            if (FooSettings.Default.DockOutlineForm)
            {
                SuspendLayout();

                IsDocked = true;
                searchTextBox1.Dock = DockStyle.Top;
                listBox1.Dock = DockStyle.Fill;

                // SendToBack and BringToFront set the z-order, which WinForms uses to decide which
                // docked control takes the top edge first.
                searchTextBox1.SendToBack();

                listBox1.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular);

                // One-pixel silver label docked to the top, drawn as a divider line.
                Label label = new Label();
                label.BackColor = Color.Silver;
                label.BorderStyle = BorderStyle.None;
                label.Height = 1;
                label.Dock = DockStyle.Top;
                label.Padding = new Padding(0);

                Controls.Add(label);
                label.BringToFront();

                listBox1.BorderStyle = BorderStyle.None;
                FormBorderStyle = FormBorderStyle.None;

                searchTextBox1.BorderStyle = BorderStyle.None;
                searchTextBox1.AutoSize = false;
                searchTextBox1.Height = 23;
                searchTextBox1.Margin = new Padding(0,0,0,12);
                searchTextBox1.TextAlign = HorizontalAlignment.Center;
                searchTextBox1.Font = new System.Drawing.Font("", 12F);

                chkPin.Checked = false;
                chkPin.Visible = false;

                ResumeLayout();
            }
            // When pinned or docked, switching MDI child starts the timer so the outline follows
            // the newly active editor after a short delay.
            EventHandler mdiChildActivate = new EventHandler((s, x) =>
            {
                if (chkPin.Checked || IsDocked)
                {
                    trmDelayedParse.Start();
                }
            });
            API.FrmMain.MdiChildActivate += mdiChildActivate;
            
            // A pinned floating outline hides while the main window is minimized and reappears
            // when restored.
            EventHandler resize = new EventHandler((s, x) =>
            {
                if (chkPin.Checked && !IsDisposed && !IsDocked)
                {
                    Visible = !(API.FrmMain.WindowState == FormWindowState.Minimized);
                }
            });
            API.FrmMain.Resize += resize;
            // A disposed outline leaves the main window.
            Disposed += new EventHandler((s, x) =>
            {
                API.FrmMain.MdiChildActivate -= mdiChildActivate;
                API.FrmMain.Resize -= resize;
            });

            if (!IsDocked)
            {
                // Floating width is twice the main window's panel size.
                Width = API.FrmMain.PanelSize * 2;
            }
        }

        private void copyAsTextToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string result = string.Empty;
            foreach (ListBoxItem s in listBox1.Items)
            {
                result += s.Text + Environment.NewLine;
            }
            // An empty list leaves the clipboard untouched.
            if (result != string.Empty)
            {
                Clipboard.SetText(result);
            }
        }

        private void copyAsHTMLToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string result = string.Empty;
            foreach (ListBoxItem s in listBox1.Items)
            {
                // Each item's string form becomes a heading followed by a placeholder paragraph.
                result += "<h2>" + s + "</h2>" + Environment.NewLine +
                    "<p>Method description goes here.</p>" + Environment.NewLine +
                    Environment.NewLine +
                    "<p>&nbsp;</p>";
            }
            if (result != string.Empty)
            {
                Clipboard.SetText(result);
            }
        }

        private void textBox1_KeyUp(object sender, KeyEventArgs e)
        {
            // Enter moves focus to the first item; any other key re-runs the scan with the current
            // text as filter.
            if (e.KeyCode == Keys.Enter)
            {
                if (listBox1.Items.Count > 0)
                {
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                    listBox1.SelectedIndex = 0;
                    listBox1.Focus();
                }
                return;
            }
            FrmOutline_Activated(searchTextBox1, e);
            searchTextBox1.Focus();
        }

        private void chkPin_CheckedChanged(object sender, EventArgs e)
        {
            if (chkPin.Checked)
            {
                // Pinned, the window becomes a resizable always-on-top tool window; unpinning
                // restores the fixed dialog at its original size.
                FormBorderStyle = FormBorderStyle.SizableToolWindow;
                TopMost = true;
                return;
            }
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Size = orgSize;
            TopMost = false;
        }

        private void SearchTextBox1Search(object sender, EventArgs e)
        {
            FrmOutline_Activated(searchTextBox1, e);
            if (!IsDocked) searchTextBox1.Focus();
        }

        private void SearchTextBox1KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter && listBox1.Items.Count > 0)
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
                // Setting the index raises SelectedIndexChanged, which scrolls the editor to the
                // first item's line.
                listBox1.SelectedIndex = 0;
                listBox1.Focus();
            }
        }

        private void SearchTextBox1Reset(object sender, EventArgs e)
        {
            FrmOutline_Activated(searchTextBox1, e);
        }

        private void TrmDelayedParseTick(object sender, EventArgs e)
        {
            ReParse();
            // Stopping after one rescan makes each MDI activation trigger exactly one delayed
            // parse.
            trmDelayedParse.Stop();
        }
    }
}
