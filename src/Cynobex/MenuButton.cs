/*
 * A button that, when given a ContextMenuStrip, opens it on a left press and draws a small down
 * arrow near its right edge.
 */
using System.Windows.Forms;
using System.Drawing;

namespace Cynobex
{
	public class MenuButton : Button
	{
		public ContextMenuStrip Menu
		{
			get; set;
		}
		
		public bool ShowMenuUnderCursor
		{
			get; set;
		}
		
		protected override void OnMouseDown(MouseEventArgs mevent)
		{
			base.OnMouseDown(mevent);
			
			if (Menu != null && mevent.Button == MouseButtons.Left)
			{
				// The menu opens at the click point, or under the button's bottom-left corner.
				Point pt;
				if (ShowMenuUnderCursor) {
					pt = mevent.Location;
				} else {
					pt = new Point(0, this.Height);
				}
				Menu.Show(this, pt);
			}
		}
		
		protected override void OnPaint(PaintEventArgs pevent)
		{
			base.OnPaint(pevent);
			
			if (Menu != null)
			{
				// The arrow starts 14 pixels from the right edge; for a button 24 pixels high it
				// spans y 11 to 15.
				int x = this.ClientRectangle.Width - 14;
				int y = (this.ClientRectangle.Height/2) - 1;
				Brush brush = (this.Enabled ? SystemBrushes.ControlText : SystemBrushes.ControlDark);
				
				Point[] arrow = new Point[] { new Point(x, y), new Point(x + 7, y), new Point(x + 3, y + 4) };
				pevent.Graphics.FillPolygon(brush, arrow);
			}
		}
	}
}
