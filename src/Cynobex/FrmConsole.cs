namespace Cynobex
{
	using System;
	using System.Windows.Forms;

	/// <summary>
	/// Output window for external tools, sync and the web server. The shared instance in API is
	/// hidden rather than closed, so it keeps its text.
	/// </summary>
	public class FrmConsole : Form
	{
		private TextBox txtOutput;

		public FrmConsole()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Sync, the web server and commands call this from worker threads too, so the text is
		/// appended on the main form's thread, after the calls already queued there.
		/// </summary>
		public void AddLines(string Lines)
		{
			API.FrmMain.UiContext.Post(s => txtOutput.AppendText(Lines + Environment.NewLine), null);
		}

		private void FrmConsoleFormClosing(object sender, FormClosingEventArgs e)
		{
			// Only the shared console hides; one made for a single message really closes.
			if (e.CloseReason != CloseReason.UserClosing || this != API.FrmConsole)
				return;
			e.Cancel = true;
			Hide();
		}

		#region Designer

		private void InitializeComponent()
		{
			this.txtOutput = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// txtOutput
			// 
			this.txtOutput.BackColor = System.Drawing.Color.White;
			this.txtOutput.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtOutput.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtOutput.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular);
			this.txtOutput.Multiline = true;
			this.txtOutput.Name = "txtOutput";
			this.txtOutput.ReadOnly = true;
			this.txtOutput.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.txtOutput.TabIndex = 0;
			this.txtOutput.WordWrap = false;
			// 
			// FrmConsole
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(600, 240);
			this.Controls.Add(this.txtOutput);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.Name = "FrmConsole";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Console";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmConsoleFormClosing);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
