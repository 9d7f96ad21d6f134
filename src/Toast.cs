/*
 * Shows a short notification near the bottom of the primary screen using one shared window, label
 * and timer. The static constructor builds the window once. Show sets the text, width, position
 * and timeout and then starts the timer. Close runs when the timer ticks or the label is clicked,
 * and it hides the window and stops the timer.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Media;

public class Toast
{

    /// <summary>
    /// A single shared window, so a second Show replaces the text of a toast that is still visible.
    /// </summary>
    private static ToastForm frmNotify = new ToastForm();
    private static Label lblNotify = new Label();
    private static Timer tmrNotify = new Timer();


    static Toast()
    {
        // Every Show call overwrites this interval with its own timeout.
        tmrNotify.Interval = 40000;
        tmrNotify.Tick += (_, __) => Close();
        lblNotify.Click += (_, __) => Close();

        frmNotify.SuspendLayout();
        frmNotify.Visible = false;
        frmNotify.Width = 100;
        frmNotify.Height = 30;
        frmNotify.BackColor = Color.Black;
        frmNotify.ForeColor = Color.White;
        frmNotify.ShowInTaskbar = false;
        // Starts fully transparent. Show raises opacity to 0.8 and Close sets it back to 0.
        frmNotify.Opacity = 0.0;
        frmNotify.Padding = new Padding(4);
        frmNotify.FormBorderStyle = FormBorderStyle.None;
        frmNotify.Controls.Add(lblNotify);
        frmNotify.Click += (_, __) => frmNotify.Hide();

        lblNotify.TextAlign = ContentAlignment.MiddleCenter;
        lblNotify.Font = new Font("",10, FontStyle.Regular);
        lblNotify.Dock = DockStyle.Fill;

        
        frmNotify.ResumeLayout();
    }


    /// <summary>
    /// Timeout is in milliseconds. Calling Show while the timer is already running restarts it with
    /// the new interval.
    /// </summary>
    public static void Show(string Message, int Timeout=4000)
    {
        tmrNotify.Interval = Timeout;
        lblNotify.Text = Message;
        // Width grows with character count: a 20-character message gives a width of 150 pixels.
        frmNotify.Width = (int)(Message.Length*7.5);
        SystemSounds.Asterisk.Play();
        frmNotify.Show();
        // Left is computed after Show, centring the window horizontally on the primary screen. Top
        // places it 200 pixels above the bottom of that screen.
        frmNotify.Left = Screen.PrimaryScreen.Bounds.Width / 2 - frmNotify.ClientSize.Width / 2;
        frmNotify.Top = Screen.PrimaryScreen.Bounds.Height - 200;
        frmNotify.Opacity = .8;
        tmrNotify.Start();
        

    }


 
    public static void Close()
    {
        frmNotify.Opacity = 0;
        frmNotify.Hide();
        tmrNotify.Stop();
    }



}


/// <summary>
/// Toast's window: shown without taking the focus from the form being worked in.
/// </summary>
public class ToastForm : Form
{
    protected override bool ShowWithoutActivation
    {
        get { return true; }
    }
}
