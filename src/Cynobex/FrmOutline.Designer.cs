namespace Cynobex
{
    partial class FrmOutline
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
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.copyAsTextToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyAsHTMLToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.chkPin = new System.Windows.Forms.CheckBox();
            this.searchTextBox1 = new Cynobex.SearchTextBox();
            this.trmDelayedParse = new System.Windows.Forms.Timer(this.components);
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // listBox1
            // 
            this.listBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listBox1.ContextMenuStrip = this.contextMenuStrip1;
            this.listBox1.FormattingEnabled = true;
            this.listBox1.IntegralHeight = false;
            this.listBox1.Location = new System.Drawing.Point(12, 48);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new System.Drawing.Size(420, 308);
            this.listBox1.TabIndex = 0;
            this.listBox1.SelectedIndexChanged += new System.EventHandler(this.listBox1_SelectedIndexChanged);
            this.listBox1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listBox1_MouseDoubleClick);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copyAsTextToolStripMenuItem,
            this.copyAsHTMLToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.contextMenuStrip1.Size = new System.Drawing.Size(152, 48);
            // 
            // copyAsTextToolStripMenuItem
            // 
            this.copyAsTextToolStripMenuItem.Name = "copyAsTextToolStripMenuItem";
            this.copyAsTextToolStripMenuItem.Size = new System.Drawing.Size(151, 22);
            this.copyAsTextToolStripMenuItem.Text = "Copy as text";
            this.copyAsTextToolStripMenuItem.Click += new System.EventHandler(this.copyAsTextToolStripMenuItem_Click);
            // 
            // copyAsHTMLToolStripMenuItem
            // 
            this.copyAsHTMLToolStripMenuItem.Name = "copyAsHTMLToolStripMenuItem";
            this.copyAsHTMLToolStripMenuItem.Size = new System.Drawing.Size(151, 22);
            this.copyAsHTMLToolStripMenuItem.Text = "Copy as HTML";
            this.copyAsHTMLToolStripMenuItem.Click += new System.EventHandler(this.copyAsHTMLToolStripMenuItem_Click);
            // 
            // chkPin
            // 
            this.chkPin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkPin.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkPin.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkPin.Image = global::Cynobex.Properties.Resources.pin;
            this.chkPin.Location = new System.Drawing.Point(410, 14);
            this.chkPin.Name = "chkPin";
            this.chkPin.Size = new System.Drawing.Size(22, 22);
            this.chkPin.TabIndex = 2;
            this.chkPin.UseVisualStyleBackColor = true;
            this.chkPin.CheckedChanged += new System.EventHandler(this.chkPin_CheckedChanged);
            // 
            // searchTextBox1
            // 
            this.searchTextBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.searchTextBox1.Interval = 500;
            this.searchTextBox1.Location = new System.Drawing.Point(12, 14);
            this.searchTextBox1.Name = "searchTextBox1";
            this.searchTextBox1.Size = new System.Drawing.Size(392, 20);
            this.searchTextBox1.TabIndex = 3;
            this.searchTextBox1.Search += new System.EventHandler(this.SearchTextBox1Search);
            this.searchTextBox1.Reset += new System.EventHandler(this.SearchTextBox1Reset);
            this.searchTextBox1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.SearchTextBox1KeyUp);
            // 
            // trmDelayedParse
            // 
            this.trmDelayedParse.Tick += new System.EventHandler(this.TrmDelayedParseTick);
            // 
            // FrmOutline
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(444, 371);
            this.Controls.Add(this.searchTextBox1);
            this.Controls.Add(this.chkPin);
            this.Controls.Add(this.listBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = global::Cynobex.Properties.Resources.outline;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmOutline";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Outline";
            this.Activated += new System.EventHandler(this.FrmOutline_Activated);
            this.Deactivate += new System.EventHandler(this.FrmOutline_Deactivate);
            this.Load += new System.EventHandler(this.FrmOutline_Load);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.FrmOutline_KeyUp);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ListBox listBox1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem copyAsTextToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyAsHTMLToolStripMenuItem;
        private System.Windows.Forms.CheckBox chkPin;
        private SearchTextBox searchTextBox1;
        private System.Windows.Forms.Timer trmDelayedParse;
    }
}
