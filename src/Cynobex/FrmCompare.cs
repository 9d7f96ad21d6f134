/*
 * Lists every open editor's path except the active one, and once an item is selected Compare
 * closes the dialog with OK so the caller can read SelectedFile.
 */
namespace Cynobex
{
	using System;
	using System.Windows.Forms;

	/// <summary>
	/// Picks one of the other open files to compare with the active editor's file.
	/// </summary>
	public class FrmCompare : Form
	{
		private ListBox lstFiles;
		private Button btnOk;
		private Button btnCancel;

		public FrmCompare()
		{
			InitializeComponent();
			foreach (string file in API.Editors)
			{
				if (file != API.ActiveEditor.FilePath)
					lstFiles.Items.Add(file);
			}
		}

		public string SelectedFile
		{
			get { return (string)lstFiles.SelectedItem; }
		}

		private void LstFilesSelectedIndexChanged(object sender, EventArgs e)
		{
			btnOk.Enabled = lstFiles.SelectedItem != null;
		}

		private void LstFilesMouseDoubleClick(object sender, MouseEventArgs e)
		{
			// Double-click goes through the button, so it returns OK only when a file is selected.
			if (btnOk.Enabled) btnOk.PerformClick();
		}

		#region Designer

		private void InitializeComponent()
		{
			this.lstFiles = new System.Windows.Forms.ListBox();
			this.btnOk = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lstFiles
			// 
			this.lstFiles.HorizontalScrollbar = true;
			this.lstFiles.IntegralHeight = false;
			this.lstFiles.Location = new System.Drawing.Point(12, 12);
			this.lstFiles.Name = "lstFiles";
			this.lstFiles.Size = new System.Drawing.Size(420, 200);
			this.lstFiles.TabIndex = 0;
			this.lstFiles.SelectedIndexChanged += new System.EventHandler(this.LstFilesSelectedIndexChanged);
			this.lstFiles.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.LstFilesMouseDoubleClick);
			// 
			// btnOk
			// 
			this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOk.Enabled = false;
			this.btnOk.Location = new System.Drawing.Point(276, 224);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(75, 23);
			this.btnOk.TabIndex = 1;
			this.btnOk.Text = "Compare";
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(357, 224);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Cancel";
			// 
			// FrmCompare
			// 
			this.AcceptButton = this.btnOk;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(444, 259);
			this.Controls.Add(this.lstFiles);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrmCompare";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Compare with";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
