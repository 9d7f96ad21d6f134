// Replaces the find/replace and go-to-line dialogs of the Alsing.SyntaxBox editor control: small modeless
// Windows Forms windows that search the control's text, replace in it and move its caret.
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace Alsing.Windows.Forms
{
    class FindForm : Form
    {
        readonly SyntaxBoxControl control;
        readonly TextBox txtFind = new TextBox { Name = "txtFind", Location = new Point(90, 10), Width = 200 };
        readonly TextBox txtReplace = new TextBox { Name = "txtReplace", Location = new Point(90, 40), Width = 200 };
        readonly Label lblReplace = new Label { Text = "Replace with:", Location = new Point(8, 43), AutoSize = true };
        readonly CheckBox chkMatchCase = new CheckBox { Name = "chkMatchCase", Text = "Match case", Location = new Point(90, 70), AutoSize = true };
        readonly Button btnFindNext = new Button { Name = "btnFindNext", Text = "Find Next", Location = new Point(300, 8), Width = 90 };
        readonly Button btnReplace = new Button { Name = "btnReplace", Text = "Replace", Location = new Point(300, 38), Width = 90 };
        readonly Button btnReplaceAll = new Button { Name = "btnReplaceAll", Text = "Replace All", Location = new Point(300, 68), Width = 90 };
        readonly Label lblStatus = new Label { Name = "lblStatus", Location = new Point(8, 100), Width = 380 };

        public FindForm(SyntaxBoxControl control)
        {
            this.control = control;
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(400, 125);
            KeyPreview = true;
            Controls.AddRange(new Control[] { new Label { Text = "Find what:", Location = new Point(8, 13), AutoSize = true }, txtFind, lblReplace, txtReplace, chkMatchCase, btnFindNext, btnReplace, btnReplaceAll, lblStatus });
            AcceptButton = btnFindNext;
            btnFindNext.Click += (s, e) => FindNext();
            btnReplace.Click += (s, e) => Replace();
            btnReplaceAll.Click += (s, e) => ReplaceAll();
            KeyDown += (s, e) => {
                if (e.KeyCode == Keys.Escape)
                    Hide();
            };
            FormClosing += (s, e) => {
                if (e.CloseReason == CloseReason.UserClosing)
                {
                    e.Cancel = true;
                    Hide();
                }
            };
            VisibleChanged += (s, e) => {
                if (!Visible)
                    control.FocusText();
            };
        }

        public string FindText
        {
            get { return txtFind.Text; }
        }

        StringComparison Comparison
        {
            get { return chkMatchCase.Checked ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase; }
        }

        public void ShowFor(bool replace, string selected)
        {
            Text = replace ? "Replace" : "Find";
            lblReplace.Visible = txtReplace.Visible = btnReplace.Visible = btnReplaceAll.Visible = replace;
            if (selected != null && selected.IndexOf('\n') < 0)
                txtFind.Text = selected;
            lblStatus.Text = "";
            if (!Visible)
                Show(control.TopLevelControl as Form);
            Activate();
            txtFind.Focus();
            txtFind.SelectAll();
        }

        /// <summary>
        /// Selects the next match after the caret, starting again at the top after the last one.
        /// </summary>
        public void FindNext()
        {
            RichTextBox box = control.Box;
            string text = box.Text;
            int i = text.IndexOf(FindText, Math.Min(text.Length, box.SelectionStart + box.SelectionLength), Comparison);
            if (i < 0)
                i = text.IndexOf(FindText, Comparison);
            if (i < 0 || FindText == "")
            {
                lblStatus.Text = "\"" + FindText + "\" not found.";
                return;
            }
            lblStatus.Text = "";
            box.Select(i, FindText.Length);
            box.ScrollToCaret();
        }

        void Replace()
        {
            if (string.Equals(control.Box.SelectedText, FindText, Comparison) && FindText != "")
                control.Box.SelectedText = txtReplace.Text;
            FindNext();
        }

        // All matches are replaced in one change, so one undo takes them back.
        void ReplaceAll()
        {
            string text = control.Box.Text;
            StringBuilder sb = new StringBuilder();
            int count = 0;
            int last = 0;
            for (int i = text.IndexOf(FindText, Comparison); i > -1 && FindText != ""; i = text.IndexOf(FindText, last, Comparison))
            {
                sb.Append(text, last, i - last).Append(txtReplace.Text);
                last = i + FindText.Length;
                count++;
            }
            if (count > 0)
            {
                sb.Append(text, last, text.Length - last);
                control.Box.SelectAll();
                control.Box.SelectedText = sb.ToString();
            }
            lblStatus.Text = count + " replaced.";
        }
    }

    class GotoLineForm : Form
    {
        readonly NumericUpDown numLine = new NumericUpDown { Name = "numLine", Location = new Point(90, 10), Width = 100, Minimum = 1 };

        public GotoLineForm(SyntaxBoxControl control)
        {
            Text = "Go To Line";
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(290, 45);
            KeyPreview = true;
            numLine.Maximum = control.Document.Lines.Length;
            numLine.Value = control.Caret.Position.Y + 1;
            Button btnGo = new Button { Name = "btnGo", Text = "Go", Location = new Point(200, 8), Width = 80 };
            Controls.AddRange(new Control[] { new Label { Text = "Line (1-" + numLine.Maximum + "):", Location = new Point(8, 13), AutoSize = true }, numLine, btnGo });
            AcceptButton = btnGo;
            btnGo.Click += (s, e) => {
                control.ScrollIntoView((int)numLine.Value - 1);
                Close();
                control.FocusText();
            };
            KeyDown += (s, e) => {
                if (e.KeyCode == Keys.Escape)
                    Close();
            };
        }
    }
}
