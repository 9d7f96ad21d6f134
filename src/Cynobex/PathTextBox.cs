/*
 * A text box with a small browse button docked inside its right edge. Choosing a file in the
 * dialog replaces the text with the file's full path. FileFilter exposes the dialog's filter,
 * which defaults to executable files.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Cynobex
{
	public class PathTextBox : TextBox
	{
	    private Button btn;
	    private FileDialog fd;
	    
		public PathTextBox() : base()
		{
			this.SuspendLayout();
			
			btn = new Button();
			this.Controls.Add(btn);
			btn.Dock = DockStyle.Right;
			btn.Width = 22;
			btn.BackColor = SystemColors.ButtonFace;
			btn.Margin = new Padding(0);
			btn.Padding = new Padding(0);
			btn.TextAlign = ContentAlignment.TopCenter;
			btn.Font = new Font("", 6, FontStyle.Regular);
			btn.ForeColor = SystemColors.ControlText;
			btn.Text = "…";
			btn.Cursor = Cursors.Hand;
			btn.Click += new EventHandler(btn_Click);
			btn.TabStop = false;
			
			fd = new OpenFileDialog();
			fd.Filter = "Executable files (*.exe; *.com; *.bat)|*.exe;*.com;*.bat|All files (*.*)|*.*";
			
			this.ResumeLayout();
		}
		
		void btn_Click(object sender, EventArgs e)
		{
			// Cancelling the dialog leaves the current text unchanged.
			if (fd.ShowDialog() == DialogResult.OK) {
				this.Text = fd.FileName;
			}
		}
		
		public string FileFilter
		{
			get { return this.fd.Filter; }
			set { this.fd.Filter = value; }
		}
	}
}
