namespace Cynobex
{
	using System;
	using System.Linq;
	using System.Windows.Forms;

	/// <summary>
	/// Lists the project's TODO lines found by ShadowTasks; choosing one opens its file at that
	/// line. The list is rebuilt each time the window is shown or activated.
	/// </summary>
	public class FrmTodo : Form
	{
		private ListBox listBox1;

		public FrmTodo()
		{
			InitializeComponent();
		}

		private void LoadTodos()
		{
			listBox1.BeginUpdate();
			listBox1.Items.Clear();
			// Keys are "path|line index", values the whole line; the line is shown counted from 1.
			foreach (var todo in ShadowTasks.Todos.ToList())
			{
				int sep = todo.Key.LastIndexOf('|');
				string file = todo.Key.Substring(0, sep);
				// Saving a file outside the project also adds its TODO lines; those keep the full path.
				if (API.IsFileInProjectFolder(file)) file = API.GetFilePathRelativeTo(file, API.ActiveProjectPath).TrimStart('\\', '/');
				ListBoxItem item = new ListBoxItem();
				item.Text = file + " (" + (int.Parse(todo.Key.Substring(sep + 1)) + 1) + "): " + todo.Value.Trim();
				item.Value = todo.Key;
				listBox1.Items.Add(item);
			}
			listBox1.EndUpdate();
		}

		private void OpenSelected()
		{
			if (listBox1.SelectedItem == null)
				return;
			string key = (string)((ListBoxItem)listBox1.SelectedItem).Value;
			int sep = key.LastIndexOf('|');
			string file = key.Substring(0, sep);
			API.OpenDocument(file);
			// Opening can be refused, for example by the editable-type prompt.
			FrmEditor editor = API.GetByFilePath(file);
			if (editor != null)
			{
				editor.syntaxBox.ScrollIntoView(int.Parse(key.Substring(sep + 1)));
				editor.syntaxBox.Focus();
			}
		}

		private void FrmTodoVisibleChanged(object sender, EventArgs e)
		{
			if (Visible) LoadTodos();
		}

		private void FrmTodoActivated(object sender, EventArgs e)
		{
			LoadTodos();
		}

		private void FrmTodoLoad(object sender, EventArgs e)
		{
			// Floating panel width is twice the main form's PanelSize, as for the other panels.
			Width = API.FrmMain.PanelSize * 2;
		}

		private void FrmTodoFormClosing(object sender, FormClosingEventArgs e)
		{
			if (e.CloseReason != CloseReason.UserClosing)
				return;
			e.Cancel = true;
			Hide();
		}

		private void ListBox1MouseDoubleClick(object sender, MouseEventArgs e)
		{
			OpenSelected();
		}

		private void ListBox1KeyUp(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return) OpenSelected();
		}

		#region Designer

		private void InitializeComponent()
		{
			this.listBox1 = new System.Windows.Forms.ListBox();
			this.SuspendLayout();
			// 
			// listBox1
			// 
			this.listBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.listBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listBox1.FormattingEnabled = true;
			this.listBox1.HorizontalScrollbar = true;
			this.listBox1.IntegralHeight = false;
			this.listBox1.Name = "listBox1";
			this.listBox1.TabIndex = 0;
			this.listBox1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ListBox1KeyUp);
			this.listBox1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.ListBox1MouseDoubleClick);
			// 
			// FrmTodo
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(444, 371);
			this.Controls.Add(this.listBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.Name = "FrmTodo";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "TODO";
			this.Activated += new System.EventHandler(this.FrmTodoActivated);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmTodoFormClosing);
			this.Load += new System.EventHandler(this.FrmTodoLoad);
			this.VisibleChanged += new System.EventHandler(this.FrmTodoVisibleChanged);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
