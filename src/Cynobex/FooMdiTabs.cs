/*
 * Shows one tab button for each MDI child of the form that hosts it. A button is created when its
 * child is first activated and is tracked in MdiChildern so a child never gets a second tab. Event
 * handlers keep the button's caption and visibility in sync with the child, and closing the child
 * removes and disposes its button. Each activation restyles every button so only the active
 * child's tab is highlighted.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Cynobex.Properties;

namespace Cynobex
{
	public class FooMdiTabs : FlowLayoutPanel
	{		
		private Form MdiForm;
		/// <summary>
		/// Children that already have a tab. A child is added together with its button and removed
		/// when it closes.
		/// </summary>
		private List<Form> MdiChildern = new List<Form>();
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Read once when the strip is created, so later changes to the setting do not affect this
		/// strip.
		/// </summary>
		private bool CloseButtonVisible = FooSettings.Default.CloseButtonTabs;
		public FooMdiTabs()
		{
			InitializeComponent();
			this.SuspendLayout();
			this.Margin = new Padding(0);
			this.Padding = new Padding(0);
			this.BackgroundImage = Resources.tabs_bg;
			this.BackgroundImageLayout = ImageLayout.Stretch;
			this.WrapContents = false;
			this.ResumeLayout();
		}
		
		protected override void OnHandleCreated(EventArgs e)
		{
			// The activation handler is hooked only if the control is visible and outside the
			// designer when its handle is created; otherwise no tabs are ever added.
			if (!this.DesignMode && this.Visible)
			{
				this.MdiForm = this.FindForm();
				this.MdiForm.MdiChildActivate += new EventHandler(ParentForm_MdiChildActivate);
			}
			base.OnHandleCreated(e);
		}
		
		public void CheckForOverflow()
		{
			if (this.Controls.Count == 0)
				return;
			
			int w = 0;
			this.SuspendLayout();
			foreach (Control ctrl in this.Controls)
			{
				w += ctrl.Width;
			}
			int totw = w;
			int bodyw = this.Width;
			
			this.ResumeLayout();
		}
		
		private void UncheckAllButtons(Form except)
		{
			foreach (Control ctrl in this.Controls)
			{
				if (ctrl is FooMdiTabsButton)
				{
					FooMdiTabsButton fb = ctrl as FooMdiTabsButton;
					// Only the button tagged with except becomes active. Passing null, when no
					// child is active, leaves every button inactive.
					fb.ActiveButton = (fb.Tag == except);
				}
			}
		}
		
		private void ParentForm_MdiChildActivate(object sender, EventArgs e)
		{
			Form chld = this.MdiForm.ActiveMdiChild;
			// The highlight is updated before the early return, so switching to a child that
			// already has a tab still moves the highlight.
			UncheckAllButtons(chld);
			
			if (chld == null || chld.Disposing || chld.IsDisposed || this.MdiChildern.Contains(chld)) return;
			this.SuspendLayout();
			
			FooMdiTabsButton btn = new FooMdiTabsButton();
			// Controls[0] is the inner close button that FooMdiTabsButton adds in its constructor.
			btn.Controls[0].Visible = this.CloseButtonVisible;
			btn.Tag = chld;
			btn.Text = chld.Text;
			
			btn.SetButtonSize();
			btn.ActiveButton = true;
			
			this.Controls.Add(btn);
			this.MdiChildern.Add(chld);
			
			// The handlers capture chld and btn, so each child updates only its own button.
			chld.FormClosed += ((s, x) => {
			                    	this.MdiChildern.Remove(chld);
			                    	this.Controls.Remove(btn);
									btn.Dispose();
			                    });
			
			chld.VisibleChanged += ((s, x) => {
			                        	btn.Visible = chld.Visible;
			                        });
			
			chld.TextChanged += ((s, x) => {
			                     	btn.Text = chld.Text;
			                     	btn.SetButtonSize();
			                     });
			btn.MouseDown += ((s, x) => {
			                     	API.FrmMain.ActivateMdiChild(chld);
			                     });
			
			this.CheckForOverflow();
			this.ResumeLayout();
		}
		
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// FooMdiTabs
			// 
			this.BackColor = SystemColors.ControlLight;
			this.Margin = new Padding(0);
			this.Padding = new Padding(2, 2, 0, 0);
			this.Size = new Size(300, 24);
			this.ResumeLayout(false);
		}
	}
}
