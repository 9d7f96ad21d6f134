/*
 * Modal dialog that lists the files of the templates folder and asks for a new file's name. After
 * OK, the caller reads the trimmed name and the selected template's text. Choosing a template
 * swaps the name's extension, and OK stays disabled until a template is picked and the name is not
 * blank.
 */
namespace Cynobex
{
	using System;
	using System.IO;
	using System.Linq;
	using System.Windows.Forms;

	/// <summary>
	/// Picks a template from DATA_ROOT\templates and a name for the new file. SelectedText is the
	/// name, SeletedTemplate the chosen template's text.
	/// </summary>
	public class FrmTemplates : Form
	{
		private ListBox lstTemplates;
		private Label lblName;
		private TextBox txtName;
		private Button btnOk;
		private Button btnCancel;

		public FrmTemplates()
		{
			InitializeComponent();
			// Sorted by name, as Windows lists a folder; other file systems give no order.
			foreach (string file in Directory.GetFiles(Path.Combine(Helpers.DATA_ROOT, "templates")).OrderBy(f => f))
			{
				ListBoxItem item = new ListBoxItem();
				item.Text = Path.GetFileName(file);
				item.Value = file;
				lstTemplates.Items.Add(item);
			}
		}

		public string SelectedText
		{
			get { return txtName.Text.Trim(); }
		}

		/// <summary>
		/// Expects a selected item, which an enabled OK button guarantees.
		/// </summary>
		public string SeletedTemplate
		{
			get { return File.ReadAllText((string)((ListBoxItem)lstTemplates.SelectedItem).Value); }
		}

		private void LstTemplatesSelectedIndexChanged(object sender, EventArgs e)
		{
			// The name keeps what the user typed and takes the template's extension.
			string file = (string)((ListBoxItem)lstTemplates.SelectedItem).Value;
			// With the default "untitled" and a template a.php the name becomes untitled.php;
			// picking b.html next gives untitled.html.
			txtName.Text = Path.GetFileNameWithoutExtension(txtName.Text) + Path.GetExtension(file);
			UpdateOk();
		}

		private void TxtNameTextChanged(object sender, EventArgs e)
		{
			UpdateOk();
		}

		private void UpdateOk()
		{
			btnOk.Enabled = lstTemplates.SelectedItem != null && SelectedText != "";
		}

		private void LstTemplatesMouseDoubleClick(object sender, MouseEventArgs e)
		{
			// Goes through OK, whose DialogResult closes the dialog, and only when OK is allowed.
			if (btnOk.Enabled) btnOk.PerformClick();
		}

		#region Designer

		private void InitializeComponent()
		{
			this.lstTemplates = new System.Windows.Forms.ListBox();
			this.lblName = new System.Windows.Forms.Label();
			this.txtName = new System.Windows.Forms.TextBox();
			this.btnOk = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lstTemplates
			// 
			this.lstTemplates.IntegralHeight = false;
			this.lstTemplates.Location = new System.Drawing.Point(12, 12);
			this.lstTemplates.Name = "lstTemplates";
			this.lstTemplates.Size = new System.Drawing.Size(320, 180);
			this.lstTemplates.TabIndex = 0;
			this.lstTemplates.SelectedIndexChanged += new System.EventHandler(this.LstTemplatesSelectedIndexChanged);
			this.lstTemplates.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.LstTemplatesMouseDoubleClick);
			// 
			// lblName
			// 
			this.lblName.AutoSize = true;
			this.lblName.Location = new System.Drawing.Point(12, 204);
			this.lblName.Name = "lblName";
			this.lblName.Text = "File name:";
			// 
			// txtName
			// 
			this.txtName.Location = new System.Drawing.Point(80, 201);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(252, 20);
			this.txtName.TabIndex = 1;
			this.txtName.Text = "untitled";
			this.txtName.TextChanged += new System.EventHandler(this.TxtNameTextChanged);
			// 
			// btnOk
			// 
			this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOk.Enabled = false;
			this.btnOk.Location = new System.Drawing.Point(176, 234);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(75, 23);
			this.btnOk.TabIndex = 2;
			this.btnOk.Text = "OK";
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(257, 234);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "Cancel";
			// 
			// FrmTemplates
			// 
			this.AcceptButton = this.btnOk;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(344, 269);
			this.Controls.Add(this.lstTemplates);
			this.Controls.Add(this.lblName);
			this.Controls.Add(this.txtName);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrmTemplates";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "New file";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
