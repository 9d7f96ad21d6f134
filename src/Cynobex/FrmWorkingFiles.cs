/*
 * A top-most popup that lists the main form's visible MDI child windows, filtered by a
 * case-insensitive substring typed into the search box, and activates the chosen window on Enter
 * or double-click. The list is rebuilt each time the form is activated and each time the search
 * runs or resets, and the currently active child is preselected. The form hides rather than
 * closes. A close by the user is cancelled, and losing focus clears the search and hides the form,
 * so the same instance is reused.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Cynobex
{
  public class FrmWorkingFiles : Form
  {
    private const int CP_NOCLOSE_BUTTON = 512;
    public MainForm frmMain;
    private IContainer components;
    private SearchTextBox searchTextBox1;
    private ListBox listBox1;

    public FrmWorkingFiles()
    {
      this.AutoScaleMode = AutoScaleMode.None;
      this.Font = new System.Drawing.Font("", 11f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, (byte) 0);
      this.InitializeComponent();
    }

    private void FrmWorkingFiles_FormClosing(object sender, FormClosingEventArgs e)
    {
      // Only a close started by the user is cancelled. Any other close reason lets the form close.
      if (e.CloseReason != CloseReason.UserClosing || e.CloseReason == CloseReason.MdiFormClosing)
        return;
      e.Cancel = true;
      this.Hide();
    }

    private void FrmWorkingFiles_Activated(object sender, EventArgs e)
    {
      this.listBox1.BeginUpdate();
      this.listBox1.Items.Clear();
      foreach (Form mdiChild in API.FrmMain.MdiChildren)
      {
        // IndexOf with an empty search string returns 0, so an empty search lists every visible
        // child.
        if (mdiChild.Visible && mdiChild.Text.ToLower().IndexOf(this.searchTextBox1.Text.ToLower()) != -1)
        {
          ListBoxItem listBoxItem = new ListBoxItem();
          listBoxItem.Text = mdiChild.Text;
          listBoxItem.Value = mdiChild;
          this.listBox1.Items.Add(listBoxItem);
          if (API.FrmMain.ActiveMdiChild == mdiChild)
            this.listBox1.SelectedItem = listBoxItem;
        }
      }
      this.listBox1.EndUpdate();
      // Focusing the list lets arrow keys and Enter act on it at once.
      this.listBox1.Select();
    }

    private void FrmWorkingFiles_KeyUp(object sender, KeyEventArgs e)
    {
      if (e.KeyCode == Keys.Escape)
      {
        this.Hide();
      }
      else
      {
        if (e.KeyCode != Keys.Return)
          return;
        this.SelectAndFocusItem();
      }
    }

    private void FrmWorkingFiles_Load(object sender, EventArgs e)
    {
      // The width is set to twice the main form's panel size.
      this.Width = API.FrmMain.PanelSize * 2;
    }

    private void FrmWorkingFiles_Deactivate(object sender, EventArgs e)
    {
      // Clearing the search here means the next showing lists every window again.
      this.searchTextBox1.Clear();
      this.Hide();
    }

    private void listBox1_MouseDoubleClick(object sender, MouseEventArgs e)
    {
      this.SelectAndFocusItem();
    }

    private void SelectAndFocusItem()
    {
      // With nothing selected, the form only hides.
      if (this.listBox1.SelectedItems.Count > 0)
        API.ActivateDocument(((ListBoxItem) this.listBox1.SelectedItem).Value as Form);
      this.Hide();
    }

    protected override CreateParams CreateParams
    {
      get
      {
        CreateParams createParams = base.CreateParams;
        // As a window-class style, CP_NOCLOSE_BUTTON removes the close command from the title bar.
        createParams.ClassStyle |= CP_NOCLOSE_BUTTON;
        return createParams;
      }
    }

    private void ListBox1SelectedIndexChanged(object sender, EventArgs e)
    {
    }

    private void SearchTextBox1Reset(object sender, EventArgs e)
    {
      this.FrmWorkingFiles_Activated(sender, e);
    }

    private void SearchTextBox1Search(object sender, EventArgs e)
    {
      this.FrmWorkingFiles_Activated(sender, e);
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
        this.components.Dispose();
      base.Dispose(disposing);
    }

    /// <summary>
    /// KeyPreview is on, so keystrokes in the list or the search box also reach the form's KeyUp
    /// handler, which handles Escape and Enter.
    /// </summary>
    private void InitializeComponent()
    {
      this.listBox1 = new ListBox();
      this.searchTextBox1 = new SearchTextBox();
      this.SuspendLayout();
      this.listBox1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      this.listBox1.Font = new Font("Microsoft Sans Serif", 10f, FontStyle.Regular, GraphicsUnit.Point, (byte) 238);
      this.listBox1.FormattingEnabled = true;
      this.listBox1.IntegralHeight = false;
      this.listBox1.ItemHeight = 16;
      this.listBox1.Location = new Point(12, 48);
      this.listBox1.Name = "listBox1";
      this.listBox1.Size = new Size(420, 311);
      this.listBox1.TabIndex = 1;
      this.listBox1.SelectedIndexChanged += new EventHandler(this.ListBox1SelectedIndexChanged);
      this.listBox1.MouseDoubleClick += new MouseEventHandler(this.listBox1_MouseDoubleClick);
      this.searchTextBox1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      this.searchTextBox1.Font = new Font("Microsoft Sans Serif", 10f, FontStyle.Regular, GraphicsUnit.Point, (byte) 238);
      this.searchTextBox1.Interval = 500;
      this.searchTextBox1.Location = new Point(13, 13);
      this.searchTextBox1.Name = "searchTextBox1";
      this.searchTextBox1.Size = new Size(419, 23);
      this.searchTextBox1.TabIndex = 2;
      this.searchTextBox1.Search += new EventHandler(this.SearchTextBox1Search);
      this.searchTextBox1.Reset += new EventHandler(this.SearchTextBox1Reset);
      this.AutoScaleDimensions = new SizeF(6f, 13f);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.BackgroundImageLayout = ImageLayout.Stretch;
      this.ClientSize = new Size(444, 371);
      this.Controls.Add(this.searchTextBox1);
      this.Controls.Add(this.listBox1);
      this.FormBorderStyle = FormBorderStyle.FixedDialog;
      this.Icon = Cynobex.Properties.Resources.document;
      this.KeyPreview = true;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "FrmWorkingFiles";
      this.ShowInTaskbar = false;
      this.StartPosition = FormStartPosition.CenterScreen;
      this.Text = "Working files";
      this.TopMost = true;
      this.Activated += new EventHandler(this.FrmWorkingFiles_Activated);
      this.Deactivate += new EventHandler(this.FrmWorkingFiles_Deactivate);
      this.FormClosing += new FormClosingEventHandler(this.FrmWorkingFiles_FormClosing);
      this.Load += new EventHandler(this.FrmWorkingFiles_Load);
      this.KeyUp += new KeyEventHandler(this.FrmWorkingFiles_KeyUp);
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
