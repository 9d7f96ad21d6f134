/*
 * Activation happens in the click handler: the trimmed key goes into the ProKey setting and is
 * checked there, then it is either saved to disk or swapped back for the previous value.
 */
namespace Cynobex
{
	using System;
	using System.Windows.Forms;
	using Cynobex.Properties;

	/// <summary>
	/// Enters a licence key. The key is kept in the ProKey setting only when Security.HasProKey
	/// accepts it; otherwise the previous key is put back.
	/// </summary>
	public class FrmActivate : Form
	{
		private Label lblKey;
		private TextBox txtKey;
		private Button btnActivate;
		private Button btnCancel;

		public FrmActivate()
		{
			InitializeComponent();
		}

		private void BtnActivateClick(object sender, EventArgs e)
		{
			string oldKey = FooSettings.Default.ProKey;
			// HasProKey takes no key argument, so the candidate must be in the setting before the
			// check.
			FooSettings.Default.ProKey = txtKey.Text.Trim();
			string error = "";
			bool accepted = false;
			try
			{
				accepted = Security.HasProKey();
			}
			catch (Exception ex)
			{
				// The key is checked against the board serial; where that cannot be read the key
				// is refused.
				error = Environment.NewLine + "The board serial cannot be read: " + ex.Message;
			}
			if (!accepted)
			{
				FooSettings.Default.ProKey = oldKey;
				Helpers.Alert("The licence key is not valid." + error, true);
				return;
			}
			// Only an accepted key is saved; a refused one is never written out.
			FooSettings.Default.Save();
			Helpers.Alert("Thank you, Cynobex PRO is activated.", false);
			DialogResult = DialogResult.OK;
		}

		#region Designer

		private void InitializeComponent()
		{
			this.lblKey = new System.Windows.Forms.Label();
			this.txtKey = new System.Windows.Forms.TextBox();
			this.btnActivate = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblKey
			// 
			this.lblKey.AutoSize = true;
			this.lblKey.Location = new System.Drawing.Point(12, 12);
			this.lblKey.Name = "lblKey";
			this.lblKey.Text = "Licence key:";
			// 
			// txtKey
			// 
			this.txtKey.Location = new System.Drawing.Point(12, 32);
			this.txtKey.Name = "txtKey";
			this.txtKey.Size = new System.Drawing.Size(320, 20);
			this.txtKey.TabIndex = 0;
			// 
			// btnActivate
			// 
			this.btnActivate.Location = new System.Drawing.Point(176, 64);
			this.btnActivate.Name = "btnActivate";
			this.btnActivate.Size = new System.Drawing.Size(75, 23);
			this.btnActivate.TabIndex = 1;
			this.btnActivate.Text = "Activate";
			this.btnActivate.Click += new System.EventHandler(this.BtnActivateClick);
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
			// FrmActivate
			// 
			this.AcceptButton = this.btnActivate;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(344, 99);
			this.Controls.Add(this.lblKey);
			this.Controls.Add(this.txtKey);
			this.Controls.Add(this.btnActivate);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrmActivate";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Activate Cynobex PRO";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
