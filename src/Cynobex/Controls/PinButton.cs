/*
 * A 22-by-22 checkbox drawn as a flat toggle button with a pin image; it shows a darker background
 * while checked.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Cynobex.Controls
{
	public class PinButton : CheckBox
	{
		private System.ComponentModel.IContainer components;
		
		public PinButton()
		{
			InitializeComponent();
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
			this.Name = "PinButton";
			this.Width = 22;
			this.Height = 22;
			this.Checked = false;
			this.Image = Cynobex.Properties.Resources.pin;
			this.ImageAlign = ContentAlignment.MiddleCenter;
			this.Appearance = Appearance.Button;
			this.FlatStyle = FlatStyle.Flat;
			this.FlatAppearance.BorderSize = 1;
			this.BackColor = SystemColors.ControlLightLight;
			this.FlatAppearance.CheckedBackColor = SystemColors.Control;
			this.Text = "";
		}
	}
}
