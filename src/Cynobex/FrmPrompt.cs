/*
 * Builds a new modal prompt for each call, fills in the caption and starting text, and disposes it
 * once its text has been copied out.
 */
namespace Cynobex
{
	using System.Windows.Forms;

	/// <summary>
	/// Asks for one line of text. ShowForm returns how the box was closed and leaves the text in
	/// TextResult.
	/// </summary>
	public class FrmPrompt : Form
	{
		/// <summary>
		/// Static and shared, so each ShowForm call overwrites it, cancelled calls included.
		/// </summary>
		public static string TextResult;

		private Label lblCaption;
		private TextBox txtValue;
		private Button btnOk;
		private Button btnCancel;

		public FrmPrompt()
		{
			InitializeComponent();
		}

		public static DialogResult ShowForm(string Caption, string Text)
		{
			using (FrmPrompt frm = new FrmPrompt())
			{
				frm.lblCaption.Text = Caption;
				frm.txtValue.Text = Text;
				DialogResult result = frm.ShowDialog();
				TextResult = frm.txtValue.Text;
				return result;
			}
		}

		#region Designer

		private void InitializeComponent()
		{
			this.lblCaption = new System.Windows.Forms.Label();
			this.txtValue = new System.Windows.Forms.TextBox();
			this.btnOk = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblCaption
			// 
			this.lblCaption.AutoSize = true;
			this.lblCaption.Location = new System.Drawing.Point(12, 12);
			this.lblCaption.Name = "lblCaption";
			// 
			// txtValue
			// 
			this.txtValue.Location = new System.Drawing.Point(12, 32);
			this.txtValue.Name = "txtValue";
			this.txtValue.Size = new System.Drawing.Size(320, 20);
			this.txtValue.TabIndex = 0;
			// 
			// btnOk
			// 
			this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOk.Location = new System.Drawing.Point(176, 64);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(75, 23);
			this.btnOk.TabIndex = 1;
			this.btnOk.Text = "OK";
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(257, 64);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Cancel";
			// 
			// FrmPrompt
			// 
			this.AcceptButton = this.btnOk;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(344, 99);
			this.Controls.Add(this.lblCaption);
			this.Controls.Add(this.txtValue);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrmPrompt";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Cynobex";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
