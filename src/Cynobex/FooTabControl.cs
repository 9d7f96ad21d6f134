using System;
using System.Windows.Forms;
using System.Drawing;

namespace Cynobex
{
	/// <summary>
	/// Owner-drawn tab control, so OnDrawItem paints every tab.
	/// </summary>
	public class FooTabControl : TabControl
	{
		private System.ComponentModel.IContainer components;
		
		public FooTabControl() : base()
		{
			this.InitializeComponent();
		}
		
		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			Graphics graph = e.Graphics;
			Brush textBrush;
			// Get the item from the collection.
			TabPage tabPage = this.TabPages[e.Index];
			// Get the real bounds for the tab rectangle.
			Rectangle r = GetTabRect(e.Index);
			
			// A flag test, so a tab that is selected and also has focus keeps the selected
			// background.
			if ((e.State & DrawItemState.Selected) == DrawItemState.Selected) {
			    // Set the text background color of the tabpage
				textBrush = new SolidBrush(SystemColors.ControlText);
				using (Brush back = new SolidBrush(SystemColors.ControlLightLight))
					graph.FillRectangle(back, e.Bounds);
			} else {
				textBrush = new SolidBrush(SystemColors.ControlText);
				using (Brush back = new SolidBrush(SystemColors.Control))
					graph.FillRectangle(back, e.Bounds);
			}
			
			Font f = System.Windows.Forms.Control.DefaultFont;
			StringFormat sf = new StringFormat(); // Center the text from the tab.
			sf.Alignment = StringAlignment.Center;
			sf.LineAlignment = StringAlignment.Center;
			graph.DrawString(tabPage.Text, f, textBrush, r, sf);
			sf.Dispose();
			textBrush.Dispose();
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
			this.Name = "FooTabControl";
			this.DrawMode = TabDrawMode.OwnerDrawFixed;
			this.BackColor = SystemColors.ControlLightLight;
		}
	}
}
