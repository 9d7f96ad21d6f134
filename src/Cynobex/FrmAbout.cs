/*
 * About dialog that fills placeholders in its main label at load with the major.minor version, the
 * PRO or FREE edition, the process bitness and the current Windows user name. When
 * Security.HasProKey reports a key, it hides the free-version notice and upgrade link. Its buttons
 * trigger the main form's license menu item and close the dialog, open web pages with the default
 * handler, or show the activation dialog modally.
 */
namespace Cynobex
{
	using System;
	using System.ComponentModel;
	using System.Diagnostics;
	using System.Drawing;
	using System.Windows.Forms;

	public class FrmAbout : Form
	{
		private IContainer components;
		private Label lblRegInfo;
		private LinkLabel lblUpgrade;
		private Label Label1;
		private Button button2;
		private Button button1;

		public FrmAbout()
		{
			InitializeComponent();
		}

		private void Button1Click(object sender, EventArgs e)
		{
			API.FrmMain.mnLicesne.PerformClick();
			this.Close();
		}

		private void MnAboutLoad(object sender, EventArgs e)
		{
			string version = Security.HasProKey() ? "PRO" : "FREE";
			version += IntPtr.Size == 8 ? " x64" : " x86";

			Version v = new Version(Application.ProductVersion);

			this.Label1.Text = this.Label1.Text.Replace("{version}", v.Major + "." + v.Minor + " " + version);
			this.Label1.Text = this.Label1.Text.Replace("{licensed}", Environment.UserName);

			if (Security.HasProKey())
			{
				this.lblRegInfo.Visible  = false;
				this.lblUpgrade.Visible  = false;
			}
		}

		private void button1Click(object sender, EventArgs e)
		{
			API.FrmMain.mnLicesne.PerformClick();
			this.Close();
		}

		private void Label1Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void Button2Click(object sender, EventArgs e)
		{
			Process.Start("https://elrefen.example/cynobex");
		}


		private void PictureBox1Click(object sender, EventArgs e)
		{
			Process.Start("https://elrefen.example/cynobex-donate");
		}

		private void LblUpgradeLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			FrmActivate frm = new FrmActivate();
			frm.ShowDialog();
		}

		#region Designer

		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmAbout));
			this.button1 = new System.Windows.Forms.Button();
			this.Label1 = new System.Windows.Forms.Label();
			this.button2 = new System.Windows.Forms.Button();
			this.lblUpgrade = new System.Windows.Forms.LinkLabel();
			this.lblRegInfo = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// button1
			// 
			this.button1.BackColor = System.Drawing.Color.White;
			this.button1.Location = new System.Drawing.Point(258, 297);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(75, 23);
			this.button1.TabIndex = 2;
			this.button1.Text = "License";
			this.button1.UseVisualStyleBackColor = false;
			this.button1.Click += new System.EventHandler(this.Button1Click);
			// 
			// Label1
			// 
			this.Label1.BackColor = System.Drawing.Color.Transparent;
			this.Label1.Dock = System.Windows.Forms.DockStyle.Top;
			this.Label1.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.Label1.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
			this.Label1.Location = new System.Drawing.Point(0, 0);
			this.Label1.Margin = new System.Windows.Forms.Padding(0);
			this.Label1.Name = "Label1";
			this.Label1.Size = new System.Drawing.Size(426, 283);
			this.Label1.TabIndex = 6;
			this.Label1.Text = resources.GetString("Label1.Text");
			this.Label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.Label1.Click += new System.EventHandler(this.Label1Click);
			// 
			// button2
			// 
			this.button2.BackColor = System.Drawing.Color.White;
			this.button2.Location = new System.Drawing.Point(339, 297);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(75, 23);
			this.button2.TabIndex = 3;
			this.button2.Text = "Web";
			this.button2.UseVisualStyleBackColor = false;
			this.button2.Click += new System.EventHandler(this.Button2Click);
			// 
			// lblUpgrade
			// 
			this.lblUpgrade.AutoSize = true;
			this.lblUpgrade.Location = new System.Drawing.Point(148, 302);
			this.lblUpgrade.Name = "lblUpgrade";
			this.lblUpgrade.Size = new System.Drawing.Size(48, 13);
			this.lblUpgrade.TabIndex = 7;
			this.lblUpgrade.TabStop = true;
			this.lblUpgrade.Text = "Upgrade";
			this.lblUpgrade.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LblUpgradeLinkClicked);
			// 
			// lblRegInfo
			// 
			this.lblRegInfo.AutoSize = true;
			this.lblRegInfo.Location = new System.Drawing.Point(12, 302);
			this.lblRegInfo.Name = "lblRegInfo";
			this.lblRegInfo.Size = new System.Drawing.Size(130, 13);
			this.lblRegInfo.TabIndex = 8;
			this.lblRegInfo.Text = "You are using free version";
			// 
			// FrmAbout
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.BackgroundImage = global::Cynobex.Properties.Resources.man;
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
			this.ClientSize = new System.Drawing.Size(426, 332);
			this.Controls.Add(this.lblRegInfo);
			this.Controls.Add(this.lblUpgrade);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.Label1);
			this.DoubleBuffered = true;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = global::Cynobex.Properties.Resources.cynobex;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrmAbout";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "About Cynobex";
			this.Load += new System.EventHandler(this.MnAboutLoad);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
