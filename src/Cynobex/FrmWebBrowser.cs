/*
 * Document window that, on load, shows CurrentUrl as its title and in a read-only address box and
 * navigates the browser to it.
 */
namespace Cynobex
{
	using System;
	using System.Windows.Forms;

	/// <summary>
	/// Document window that opens CurrentUrl in a web browser control and shows the address.
	/// </summary>
	public class FrmWebBrowser : Form
	{
		/// <summary>
		/// Read only in Load, so set it before the form is shown.
		/// </summary>
		public string CurrentUrl;

		private TextBox txtAddress;
		private WebBrowser webBrowser1;

		public FrmWebBrowser()
		{
			InitializeComponent();
		}

		private void FrmWebBrowserLoad(object sender, EventArgs e)
		{
			Text = CurrentUrl;
			txtAddress.Text = CurrentUrl;
			webBrowser1.Navigate(CurrentUrl);
		}

		#region Designer

		private void InitializeComponent()
		{
			this.txtAddress = new System.Windows.Forms.TextBox();
			this.webBrowser1 = new System.Windows.Forms.WebBrowser();
			this.SuspendLayout();
			// 
			// txtAddress
			// 
			this.txtAddress.Dock = System.Windows.Forms.DockStyle.Top;
			this.txtAddress.Name = "txtAddress";
			this.txtAddress.ReadOnly = true;
			this.txtAddress.TabIndex = 1;
			// 
			// webBrowser1
			// 
			this.webBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.webBrowser1.Name = "webBrowser1";
			this.webBrowser1.TabIndex = 0;
			// 
			// FrmWebBrowser
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(800, 600);
			this.Controls.Add(this.webBrowser1);
			this.Controls.Add(this.txtAddress);
			this.Name = "FrmWebBrowser";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.FrmWebBrowserLoad);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
