/*
 * A flat tab button for one MDI child; its Tag must hold that Form. Its width follows the caption
 * length up to a configured maximum, and an inner close button sits near the right edge. A middle
 * click or the close button closes the form. A right click builds a context menu that copies
 * chosen entries from the main File menu and forwards clicks back to them. ActiveButton switches
 * between highlighted and dimmed colours, and painting adds edge separators.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Cynobex.Properties;

namespace Cynobex
{
	public class FooMdiTabsButton : Button
	{
		private bool _isActive;
		
		private bool closeButtonVisible = FooSettings.Default.CloseButtonTabs;
		/// <summary>
		/// The maximum tab width in pixels, taken from the UiTabWidth setting.
		/// </summary>
		private int setW = Convert.ToInt32(FooSettings.Default.UiTabWidth);
		
		public void SetButtonSize()
		{			
			if (this.IsDisposed || this.Disposing) return;
			this.SuspendLayout();
			// Width is about ten pixels per character, plus 16 for the close button, capped at
			// setW and kept at 60 or more. For example, "index.php" gives 9 × 10 + 16 = 106, which
			// is cut to 100 when the cap is 100.
			int w = this.Text.Length * 10;
			
			if (this.closeButtonVisible)
				w += 16;
			
			if (w < this.setW)
				this.Width = w;
			else
				this.Width = this.setW;
			
			if (this.Width < 60) this.Width = 60;
			
			// close button
			Button cb = this.Controls[0] as Button;
			// Controls[0] must be the close button made in the constructor; it is kept 16 pixels
			// from the right edge.
			cb.Left = this.Width - 16;
			cb.Top = 10;
			
			this.ResumeLayout();
		}
		
		public bool ActiveButton
		{
			get { return _isActive; }
			set
			{
				// Active tabs use the light background with no image; inactive ones use the
				// control colour, darker text and the gradient image.
				if (value)
				{
					this.BackColor = SystemColors.ControlLightLight;
					this.FlatAppearance.MouseOverBackColor = SystemColors.ControlLightLight;
					this.ForeColor = SystemColors.ControlText;
					this.BackgroundImage = null;
				} else {
					this.BackColor = SystemColors.Control;
					this.FlatAppearance.MouseOverBackColor = SystemColors.Control;
					this.ForeColor = SystemColors.ControlDarkDark;
					this.BackgroundImage = Properties.Resources.grad_v3;
				}
				_isActive = value;
			}
		}
		
		public FooMdiTabsButton() : base()
		{
			this.SuspendLayout();
			
			this.FlatStyle = FlatStyle.Flat;
			this.FlatAppearance.BorderSize = 0;
			this.BackColor = SystemColors.ControlLightLight;
			
			this.TextAlign = (this.closeButtonVisible ? ContentAlignment.MiddleLeft : ContentAlignment.MiddleCenter);
			this.Margin = new Padding(0, 0, 0, 0);
			this.AutoEllipsis = true;
			this.Height = 32;
			this.FlatAppearance.MouseOverBackColor = SystemColors.Control;
			this.Font = new Font("Arial", 10F);
			this.TextAlign = ContentAlignment.MiddleLeft;
			
			this.MouseDown += new MouseEventHandler(FooMdiTabsButton_MouseDown);
			
			this.BackgroundImageLayout = ImageLayout.Stretch;
			
			// inner close button
			Button cb = new Button();
			cb.Text = "";
			cb.Width = 10;
			cb.Height = 10;
			cb.Padding = new Padding(0);
			cb.Margin = new Padding(0);
			cb.FlatStyle = FlatStyle.Flat;
			cb.FlatAppearance.BorderSize = 0;
			cb.FlatAppearance.MouseOverBackColor = Color.WhiteSmoke;
			cb.BackColor = this.BackColor;
			cb.BackColor = Color.Transparent;
			cb.BackgroundImage = Resources.close;
			cb.BackgroundImageLayout = ImageLayout.Center;
			cb.ImageAlign = ContentAlignment.MiddleCenter;
			
			cb.Click += new EventHandler(cB_Click);
			
			this.Controls.Add(cb);
			this.ResumeLayout();
			// Sizing comes after the close button is added, because SetButtonSize reads
			// Controls[0].
			this.SetButtonSize();
		}
		
		protected override void Dispose(bool disposing)
		{
			// The font made in the constructor goes with the button.
			Font font = disposing ? this.Font : null;
			base.Dispose(disposing);
			if (font != null) font.Dispose();
		}
		
		private void cB_Click(object sender, EventArgs e)
		{
			(this.Tag as Form).Close();
		}
		
		private ContextMenu cm;
		
		private void FooMdiTabsButton_MouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Middle)
			{
				((sender as FooMdiTabsButton).Tag as Form).Close();
				return;
			}
			
			if (e.Button == MouseButtons.Right)
			{
				this.PerformClick();
				
				// mock file toolbar menu, the previous one disposed
				if (cm != null) cm.Dispose();
				// The menu is rebuilt on every right press, so each entry's enabled state matches
				// the File menu at that moment.
				cm = new ContextMenu();
				int i = 0;
				
				// These are positions in API.FrmMain.mnFile.DropDownItems. i counts every item,
				// separators included, so the positions shift if the File menu is reordered.
				int[] mirroredMnu = new int[]{ 3, 6, 7, 11, 12, 13, 14, 23, 24 };
				
				foreach (ToolStripItem itm in API.FrmMain.mnFile.DropDownItems)
				{
					if (mirroredMnu.Contains(i))
					{
						MenuItem mi = cm.MenuItems.Add(itm.Text);
						mi.Enabled = itm.Enabled;
						// The position is kept in Tag so _itm_Click can click the original File
						// menu item.
						mi.Tag = i;
						mi.Click += new EventHandler(_itm_Click);
					}
					i++;
				}
				
				this.ContextMenu = cm;
			}
		}
		
		private void _itm_Click(object sender, EventArgs e)
		{
			int idx = (int)(sender as MenuItem).Tag;
			API.FrmMain.mnFile.DropDownItems[idx].PerformClick();
		}
		
		protected override void OnPaint(PaintEventArgs pevent)
		{
			base.OnPaint(pevent);
			
			Pen p1 = new Pen(Color.Orange, 1);
			Pen p2 = new Pen(Color.Silver, 1);
			Pen p3 = new Pen(Color.White, 1);
			Pen p4 = new Pen(SystemColors.Control);
			
			// vertical separators			
			pevent.Graphics.DrawLine(p3, this.Width - 2, 0, this.Width - 2, this.Height);
			// A white line and a silver line form the right-edge separator; inactive tabs also get
			// a silver bottom line.
			pevent.Graphics.DrawLine(p2, this.Width - 1, 0, this.Width - 1, this.Height);
			
			// bottom bar
			if(!this.ActiveButton)
			pevent.Graphics.DrawLine(p2, 0, this.Height -1, this.Width - 1, this.Height - 1);
			
			p2.Dispose();
			p1.Dispose();
			p3.Dispose();
			p4.Dispose();
		}
	}
}
