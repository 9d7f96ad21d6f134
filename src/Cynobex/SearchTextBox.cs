/*
 * Raises Search once typing pauses for the timer interval, and Reset when the text is cleared with
 * Escape or by clicking the embedded icon. Each text change restarts the timer, so only the last
 * change within the interval leads to Search. The icon shows the find image at rest and the cancel
 * image once the focused box is edited.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Cynobex.Properties;

namespace Cynobex
{
	public class SearchTextBox : TextBox
	{
		public event EventHandler Search;
		public event EventHandler Reset;
		
		private Timer Timer1 = new Timer ();
		private PictureBox Picture1 = new PictureBox ();
		
		public SearchTextBox () : base()
		{
			Timer1.Interval = 500;
			Picture1.Image = Resources.find;
			Picture1.Width = 16;
			Picture1.Height = 16;
			Picture1.Cursor = Cursors.Default;
			Picture1.BackColor = Color.Transparent;
			Reposition ();
			// Stops itself so that Search fires once per pause, not on every tick.
			Timer1.Tick += (sender, e) => {
				if (DesignMode) return;
				Timer1.Stop ();
				EventHandler handler = Search;
				if (handler != null) handler(this, new EventArgs());
			};
			Picture1.Click += (sender, e) => {
				if (DesignMode) return;
				Text = "";
				ResetSearch ();
			};
			KeyUp += (sender, e) => {
				if (e.KeyCode == Keys.Escape)
				{
					ResetSearch();
					e.Handled = true;
				}
			};
		}
		
		public int Interval
		{
			get { return Timer1.Interval; }
			set { Timer1.Interval = value; }
		}
		
		protected override void OnTextChanged (EventArgs e)
		{
			if (DesignMode) return;
			if (Focused) Picture1.Image = Resources.cancel;
			// Restarting the timer debounces typing: with a 500 ms interval, keys at 0 and 300 ms
			// fire Search once, at 800 ms.
			Timer1.Stop ();
			Timer1.Start ();
			base.OnTextChanged(e);
		}
		
		protected override void OnResize(EventArgs e)
		{
			Reposition ();
			base.OnResize (e);
		}
		
		protected override void OnLeave(EventArgs e)
		{
			base.OnLeave (e);
		}
		
		protected override void OnEnabledChanged (EventArgs e)
		{
			Picture1.BackColor = (Enabled) ? Color.Transparent : SystemColors.Control;
			base.OnEnabledChanged (e);
		}
		
		public void ResetSearch()
		{
			if (DesignMode) return;
			Clear ();
			Picture1.Image = Resources.find;
			Timer1.Stop ();
			// Moving focus off the box keeps the cancel image away until the user edits again,
			// since OnTextChanged checks Focused.
			Picture1.Focus ();
			EventHandler handler = Reset;
			if (handler != null) handler (this, new EventArgs ());
		}
		
		private void Reposition()
		{
			// Puts the 16-pixel icon 4 pixels inside the right edge, centred vertically.
			Picture1.Left = Width - 20;
			Picture1.Top = (Height - Picture1.Height) / 2;
			Controls.Add (Picture1);
		}
		
		private void StartTimer()
		{
			Timer1.Start();
		}
		
		private void StopTimer()
		{
			Timer1.Stop();
		}
	}
}
