namespace Cynobex
{
    partial class FrmProject
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmProject));
            this.shellTreeView1 = new ShellTreeView();
            this.button1 = new System.Windows.Forms.Button();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.fileFinder1 = new FileFinder();
            this.shellTreeView2 = new ShellTreeView();
            this.searchTextBox1 = new SearchTextBox();
            this.chkPin = new Cynobex.Controls.PinButton();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // shellTreeView1
            // 
            this.shellTreeView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.shellTreeView1.AutoScroll = true;
            this.shellTreeView1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.shellTreeView1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.shellTreeView1.Location = new System.Drawing.Point(12, 42);
            this.shellTreeView1.Name = "shellTreeView1";
            this.shellTreeView1.SingleClick = false;
            this.shellTreeView1.Size = new System.Drawing.Size(420, 317);
            this.shellTreeView1.TabIndex = 0;
            this.shellTreeView1.FileSelected += new System.EventHandler<FileSelectedEventArgs>(this.ShellTreeView1FileSelected);
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.button1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.button1.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.button1.FlatAppearance.BorderSize = 0;
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button1.ForeColor = System.Drawing.SystemColors.GrayText;
            this.button1.Location = new System.Drawing.Point(28, 174);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(388, 23);
            this.button1.TabIndex = 1;
            this.button1.Text = "No project loaded";
            this.button1.UseVisualStyleBackColor = false;
            this.button1.Visible = false;
            this.button1.Click += new System.EventHandler(this.Button1Click);
            // 
            // fileFinder1
            // 
            this.fileFinder1.Location = new System.Drawing.Point(230, 66);
            this.fileFinder1.Name = "fileFinder1";
            this.fileFinder1.Size = new System.Drawing.Size(34, 27);
            this.fileFinder1.TabIndex = 4;
            this.fileFinder1.Visible = false;
            this.fileFinder1.FileFound += new FileFinder.FileFoundEventHandler(this.FileFinder1FileFound);
            this.fileFinder1.Finished += new FileFinder.FinishedEventHandler(this.FileFinder1Finished);
            // 
            // shellTreeView2
            // 
            this.shellTreeView2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.shellTreeView2.AutoScroll = true;
            this.shellTreeView2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.shellTreeView2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.shellTreeView2.Location = new System.Drawing.Point(12, 42);
            this.shellTreeView2.Name = "shellTreeView2";
            this.shellTreeView2.SingleClick = false;
            this.shellTreeView2.Size = new System.Drawing.Size(420, 317);
            this.shellTreeView2.TabIndex = 5;
            this.shellTreeView2.Visible = false;
            this.shellTreeView2.FileSelected += new System.EventHandler<FileSelectedEventArgs>(this.ShellTreeView1FileSelected);
            // 
            // searchTextBox1
            // 
            this.searchTextBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.searchTextBox1.Enabled = false;
            this.searchTextBox1.Interval = 500;
            this.searchTextBox1.Location = new System.Drawing.Point(12, 12);
            this.searchTextBox1.Name = "searchTextBox1";
            this.searchTextBox1.Size = new System.Drawing.Size(392, 20);
            this.searchTextBox1.TabIndex = 7;
            this.searchTextBox1.Search += new System.EventHandler(this.SearchTextBox1Search);
            this.searchTextBox1.Reset += new System.EventHandler(this.SearchTextBox1Reset);
            // 
            // chkPin
            // 
            this.chkPin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkPin.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkPin.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.chkPin.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.Control;
            this.chkPin.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkPin.Image = ((System.Drawing.Image)(resources.GetObject("chkPin.Image")));
            this.chkPin.Location = new System.Drawing.Point(410, 12);
            this.chkPin.Name = "chkPin";
            this.chkPin.Size = new System.Drawing.Size(22, 22);
            this.chkPin.TabIndex = 8;
            this.chkPin.UseVisualStyleBackColor = false;
            this.chkPin.CheckedChanged += new System.EventHandler(this.PinButton1CheckedChanged);
            // 
            // timer1
            // 
            this.timer1.Interval = 60000;
            this.timer1.Tick += new System.EventHandler(this.Timer1Tick);
            // 
            // FrmProject
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(444, 371);
            this.Controls.Add(this.chkPin);
            this.Controls.Add(this.searchTextBox1);
            this.Controls.Add(this.shellTreeView2);
            this.Controls.Add(this.fileFinder1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.shellTreeView1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = global::Cynobex.Properties.Resources.folder_open;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmProject";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Project explorer";
            this.Activated += new System.EventHandler(this.FrmProjectActivated);
            this.Deactivate += new System.EventHandler(this.FrmProjectDeactivate);
            this.Load += new System.EventHandler(this.FrmProjectLoad);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.FrmProjectKeyUp);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Timer timer1;
        private Cynobex.Controls.PinButton chkPin;
        private SearchTextBox searchTextBox1;
        private ShellTreeView shellTreeView2;
        private FileFinder fileFinder1;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.Button button1;
        private ShellTreeView shellTreeView1;
    }
}
