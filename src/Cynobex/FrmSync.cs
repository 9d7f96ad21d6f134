/*
 * Works on the project's SyncDestination objects in place: selecting one copies it into the
 * fields, and every field edit copies the fields back into it. The loading flag keeps these two
 * directions from feeding each other. Sync stores the chosen destination, mode and options in
 * Sync's static fields before queuing SyncProject, then shows the shared console and closes, which
 * saves the project.
 */
namespace Cynobex
{
	using System;
	using System.ComponentModel;
	using System.Threading;
	using System.Windows.Forms;

	/// <summary>
	/// Edits the open project's sync destinations (saved with the project when the form closes),
	/// tests one and starts a sync of the project folder to it on the thread pool.
	/// </summary>
	public class FrmSync : Form
	{
		private IContainer components;
		private ListBox lstDest;
		private Button btnAdd;
		private Button btnRemove;
		private GroupBox grpDest;
		private Label lblName;
		private TextBox txtName;
		private Label lblProtocol;
		private ComboBox cmbProtocol;
		private Label lblHost;
		private TextBox txtHost;
		private Label lblPort;
		private NumericUpDown numPort;
		private Label lblDirectory;
		private TextBox txtDirectory;
		private Label lblUser;
		private TextBox txtUser;
		private Label lblPassword;
		private TextBox txtPassword;
		private Label lblInclude;
		private TextBox txtInclude;
		private Label lblExclude;
		private TextBox txtExclude;
		private Button btnTest;
		private Label lblMode;
		private ComboBox cmbMode;
		private CheckBox chkPreview;
		private CheckBox chkDelete;
		private Button btnSync;
		private Button btnClose;

		// True while the fields are filled from a destination, so their change events don't write back.
		private bool loading;

		public FrmSync()
		{
			InitializeComponent();
		}

		private SyncDestination Selected
		{
			get { return lstDest.SelectedItem as SyncDestination; }
		}

		private void FrmSyncLoad(object sender, EventArgs e)
		{
			foreach (var mode in Sync.GetSyncModes())
			{
				cmbMode.Items.Add(new ListBoxItem { Text = mode.Value, Value = mode.Key });
				if (mode.Key == Sync.SMode)
					cmbMode.SelectedIndex = cmbMode.Items.Count - 1;
			}
			// If no mode matches the last used one, the first mode is chosen.
			if (cmbMode.SelectedIndex < 0)
				cmbMode.SelectedIndex = 0;
			chkPreview.Checked = Sync.SPreviewOnly;
			chkDelete.Checked = Sync.SDeleteNonExistant;

			foreach (SyncDestination dest in API.FrmProject.ProjectObj.SyncDestinations)
				lstDest.Items.Add(dest);
			// The last used destination is reselected if it is still in this project; otherwise
			// the first one is.
			if (Sync.SDest != null && lstDest.Items.Contains(Sync.SDest))
				lstDest.SelectedItem = Sync.SDest;
			else if (lstDest.Items.Count > 0)
				lstDest.SelectedIndex = 0;
			// Called directly because the selection may not change, for example with an empty
			// list, yet the group box still has to be enabled or disabled.
			LstDestSelectedIndexChanged(null, null);
		}

		private void LstDestSelectedIndexChanged(object sender, EventArgs e)
		{
			if (loading) return;
			SyncDestination dest = Selected;
			grpDest.Enabled = dest != null;
			if (dest == null) return;

			// Each assignment below raises FieldChanged; without the flag, setting txtName would
			// copy the previous destination's host, port and other fields into this one.
			loading = true;
			txtName.Text = dest.Name;
			cmbProtocol.Text = dest.Protocol;
			txtHost.Text = dest.Hostname;
			numPort.Value = dest.Port;
			txtDirectory.Text = dest.Directory;
			txtUser.Text = dest.Username;
			txtPassword.Text = dest.Password;
			txtInclude.Text = dest.IncludeMask;
			txtExclude.Text = dest.ExcludeMask;
			loading = false;
		}

		private void FieldChanged(object sender, EventArgs e)
		{
			SyncDestination dest = Selected;
			if (loading || dest == null) return;

			dest.Name = txtName.Text;
			dest.Protocol = cmbProtocol.Text;
			dest.Hostname = txtHost.Text;
			dest.Port = numPort.Value;
			dest.Directory = txtDirectory.Text;
			dest.Username = txtUser.Text;
			dest.Password = txtPassword.Text;
			dest.IncludeMask = txtInclude.Text;
			dest.ExcludeMask = txtExclude.Text;

			// Setting the item again makes the list redraw it with the new name.
			loading = true;
			// The flag stops the selection event this may raise from reloading the fields during
			// typing.
			lstDest.Items[lstDest.SelectedIndex] = dest;
			loading = false;
		}

		private void BtnAddClick(object sender, EventArgs e)
		{
			SyncDestination dest = new SyncDestination();
			API.FrmProject.ProjectObj.SyncDestinations.Add(dest);
			// Items.Add returns the new index, so selecting it loads the blank destination into
			// the fields.
			lstDest.SelectedIndex = lstDest.Items.Add(dest);
			txtName.Focus();
			txtName.SelectAll();
		}

		private void BtnRemoveClick(object sender, EventArgs e)
		{
			SyncDestination dest = Selected;
			if (dest == null) return;
			API.FrmProject.ProjectObj.SyncDestinations.Remove(dest);
			lstDest.Items.Remove(dest);
			// Clearing Sync.SDest keeps the removed destination from remaining the last used one.
			if (Sync.SDest == dest)
				Sync.SDest = null;
			if (lstDest.Items.Count > 0)
				lstDest.SelectedIndex = 0;
			LstDestSelectedIndexChanged(null, null);
		}

		private void BtnTestClick(object sender, EventArgs e)
		{
			// TestConnection waits for WinSCP, so the form waits with it.
			this.Cursor = Cursors.WaitCursor;
			Sync.TestConnection(Selected);
			this.Cursor = Cursors.Default;
			ShowConsole();
		}

		private void BtnSyncClick(object sender, EventArgs e)
		{
			// The choices go into Sync's static fields before SyncProject is queued, and they are
			// also what FrmSyncLoad shows the next time the form opens.
			Sync.SDest = Selected;
			Sync.SMode = (string)((ListBoxItem)cmbMode.SelectedItem).Value;
			Sync.SPreviewOnly = chkPreview.Checked;
			Sync.SDeleteNonExistant = chkDelete.Checked;
			ThreadPool.QueueUserWorkItem(Sync.SyncProject);
			ShowConsole();
			// Closing raises FormClosing, which saves the project with its edited destinations.
			this.Close();
		}

		private static void ShowConsole()
		{
			if (API.FrmConsole.Owner == null)
				API.FrmConsole.Owner = API.FrmMain;
			API.FrmConsole.Show();
			API.FrmConsole.Activate();
		}

		private void BtnCloseClick(object sender, EventArgs e)
		{
			this.Close();
		}

		private void FrmSyncFormClosing(object sender, FormClosingEventArgs e)
		{
			// Runs on every close, whether by Sync, Close, Esc or the title bar, so field edits,
			// already made on the project's objects, are saved without a separate step.
			API.FrmProject.SaveProject();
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
			this.lstDest = new System.Windows.Forms.ListBox();
			this.btnAdd = new System.Windows.Forms.Button();
			this.btnRemove = new System.Windows.Forms.Button();
			this.grpDest = new System.Windows.Forms.GroupBox();
			this.lblName = new System.Windows.Forms.Label();
			this.txtName = new System.Windows.Forms.TextBox();
			this.lblProtocol = new System.Windows.Forms.Label();
			this.cmbProtocol = new System.Windows.Forms.ComboBox();
			this.lblHost = new System.Windows.Forms.Label();
			this.txtHost = new System.Windows.Forms.TextBox();
			this.lblPort = new System.Windows.Forms.Label();
			this.numPort = new System.Windows.Forms.NumericUpDown();
			this.lblDirectory = new System.Windows.Forms.Label();
			this.txtDirectory = new System.Windows.Forms.TextBox();
			this.lblUser = new System.Windows.Forms.Label();
			this.txtUser = new System.Windows.Forms.TextBox();
			this.lblPassword = new System.Windows.Forms.Label();
			this.txtPassword = new System.Windows.Forms.TextBox();
			this.lblInclude = new System.Windows.Forms.Label();
			this.txtInclude = new System.Windows.Forms.TextBox();
			this.lblExclude = new System.Windows.Forms.Label();
			this.txtExclude = new System.Windows.Forms.TextBox();
			this.btnTest = new System.Windows.Forms.Button();
			this.lblMode = new System.Windows.Forms.Label();
			this.cmbMode = new System.Windows.Forms.ComboBox();
			this.chkPreview = new System.Windows.Forms.CheckBox();
			this.chkDelete = new System.Windows.Forms.CheckBox();
			this.btnSync = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.numPort)).BeginInit();
			this.grpDest.SuspendLayout();
			this.SuspendLayout();
			// 
			// lstDest
			// 
			this.lstDest.DisplayMember = "Name";
			this.lstDest.IntegralHeight = false;
			this.lstDest.Location = new System.Drawing.Point(12, 12);
			this.lstDest.Name = "lstDest";
			this.lstDest.Size = new System.Drawing.Size(150, 270);
			this.lstDest.TabIndex = 0;
			this.lstDest.SelectedIndexChanged += new System.EventHandler(this.LstDestSelectedIndexChanged);
			// 
			// btnAdd
			// 
			this.btnAdd.Location = new System.Drawing.Point(12, 288);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new System.Drawing.Size(72, 23);
			this.btnAdd.TabIndex = 1;
			this.btnAdd.Text = "Add";
			this.btnAdd.Click += new System.EventHandler(this.BtnAddClick);
			// 
			// btnRemove
			// 
			this.btnRemove.Location = new System.Drawing.Point(90, 288);
			this.btnRemove.Name = "btnRemove";
			this.btnRemove.Size = new System.Drawing.Size(72, 23);
			this.btnRemove.TabIndex = 2;
			this.btnRemove.Text = "Remove";
			this.btnRemove.Click += new System.EventHandler(this.BtnRemoveClick);
			// 
			// grpDest
			// 
			this.grpDest.Controls.Add(this.lblName);
			this.grpDest.Controls.Add(this.txtName);
			this.grpDest.Controls.Add(this.lblProtocol);
			this.grpDest.Controls.Add(this.cmbProtocol);
			this.grpDest.Controls.Add(this.lblHost);
			this.grpDest.Controls.Add(this.txtHost);
			this.grpDest.Controls.Add(this.lblPort);
			this.grpDest.Controls.Add(this.numPort);
			this.grpDest.Controls.Add(this.lblDirectory);
			this.grpDest.Controls.Add(this.txtDirectory);
			this.grpDest.Controls.Add(this.lblUser);
			this.grpDest.Controls.Add(this.txtUser);
			this.grpDest.Controls.Add(this.lblPassword);
			this.grpDest.Controls.Add(this.txtPassword);
			this.grpDest.Controls.Add(this.lblInclude);
			this.grpDest.Controls.Add(this.txtInclude);
			this.grpDest.Controls.Add(this.lblExclude);
			this.grpDest.Controls.Add(this.txtExclude);
			this.grpDest.Controls.Add(this.btnTest);
			this.grpDest.Location = new System.Drawing.Point(172, 6);
			this.grpDest.Name = "grpDest";
			this.grpDest.Size = new System.Drawing.Size(330, 305);
			this.grpDest.TabIndex = 3;
			this.grpDest.TabStop = false;
			this.grpDest.Text = "Destination";
			// 
			// lblName
			// 
			this.lblName.Location = new System.Drawing.Point(10, 22);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(90, 20);
			this.lblName.Text = "Name";
			// 
			// txtName
			// 
			this.txtName.Location = new System.Drawing.Point(105, 19);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(215, 20);
			this.txtName.TabIndex = 0;
			this.txtName.TextChanged += new System.EventHandler(this.FieldChanged);
			// 
			// lblProtocol
			// 
			this.lblProtocol.Location = new System.Drawing.Point(10, 49);
			this.lblProtocol.Name = "lblProtocol";
			this.lblProtocol.Size = new System.Drawing.Size(90, 20);
			this.lblProtocol.Text = "Protocol";
			// 
			// cmbProtocol
			// 
			this.cmbProtocol.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbProtocol.Items.AddRange(new object[] { "FTP", "FTPS", "SFTP", "SCP", "HTTP", "HTTPS" });
			this.cmbProtocol.Location = new System.Drawing.Point(105, 46);
			this.cmbProtocol.Name = "cmbProtocol";
			this.cmbProtocol.Size = new System.Drawing.Size(100, 21);
			this.cmbProtocol.TabIndex = 1;
			this.cmbProtocol.SelectedIndexChanged += new System.EventHandler(this.FieldChanged);
			// 
			// lblHost
			// 
			this.lblHost.Location = new System.Drawing.Point(10, 76);
			this.lblHost.Name = "lblHost";
			this.lblHost.Size = new System.Drawing.Size(90, 20);
			this.lblHost.Text = "Host";
			// 
			// txtHost
			// 
			this.txtHost.Location = new System.Drawing.Point(105, 73);
			this.txtHost.Name = "txtHost";
			this.txtHost.Size = new System.Drawing.Size(215, 20);
			this.txtHost.TabIndex = 2;
			this.txtHost.TextChanged += new System.EventHandler(this.FieldChanged);
			// 
			// lblPort
			// 
			this.lblPort.Location = new System.Drawing.Point(10, 103);
			this.lblPort.Name = "lblPort";
			this.lblPort.Size = new System.Drawing.Size(90, 20);
			this.lblPort.Text = "Port";
			// 
			// numPort
			// 
			this.numPort.Location = new System.Drawing.Point(105, 100);
			this.numPort.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
			this.numPort.Name = "numPort";
			this.numPort.Size = new System.Drawing.Size(100, 20);
			this.numPort.TabIndex = 3;
			this.numPort.ValueChanged += new System.EventHandler(this.FieldChanged);
			// 
			// lblDirectory
			// 
			this.lblDirectory.Location = new System.Drawing.Point(10, 130);
			this.lblDirectory.Name = "lblDirectory";
			this.lblDirectory.Size = new System.Drawing.Size(90, 20);
			this.lblDirectory.Text = "Directory";
			// 
			// txtDirectory
			// 
			this.txtDirectory.Location = new System.Drawing.Point(105, 127);
			this.txtDirectory.Name = "txtDirectory";
			this.txtDirectory.Size = new System.Drawing.Size(215, 20);
			this.txtDirectory.TabIndex = 4;
			this.txtDirectory.TextChanged += new System.EventHandler(this.FieldChanged);
			// 
			// lblUser
			// 
			this.lblUser.Location = new System.Drawing.Point(10, 157);
			this.lblUser.Name = "lblUser";
			this.lblUser.Size = new System.Drawing.Size(90, 20);
			this.lblUser.Text = "User";
			// 
			// txtUser
			// 
			this.txtUser.Location = new System.Drawing.Point(105, 154);
			this.txtUser.Name = "txtUser";
			this.txtUser.Size = new System.Drawing.Size(215, 20);
			this.txtUser.TabIndex = 5;
			this.txtUser.TextChanged += new System.EventHandler(this.FieldChanged);
			// 
			// lblPassword
			// 
			this.lblPassword.Location = new System.Drawing.Point(10, 184);
			this.lblPassword.Name = "lblPassword";
			this.lblPassword.Size = new System.Drawing.Size(90, 20);
			this.lblPassword.Text = "Password";
			// 
			// txtPassword
			// 
			this.txtPassword.Location = new System.Drawing.Point(105, 181);
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.PasswordChar = '*';
			this.txtPassword.Size = new System.Drawing.Size(215, 20);
			this.txtPassword.TabIndex = 6;
			this.txtPassword.TextChanged += new System.EventHandler(this.FieldChanged);
			// 
			// lblInclude
			// 
			this.lblInclude.Location = new System.Drawing.Point(10, 211);
			this.lblInclude.Name = "lblInclude";
			this.lblInclude.Size = new System.Drawing.Size(90, 20);
			this.lblInclude.Text = "Include mask";
			// 
			// txtInclude
			// 
			this.txtInclude.Location = new System.Drawing.Point(105, 208);
			this.txtInclude.Name = "txtInclude";
			this.txtInclude.Size = new System.Drawing.Size(215, 20);
			this.txtInclude.TabIndex = 7;
			this.txtInclude.TextChanged += new System.EventHandler(this.FieldChanged);
			// 
			// lblExclude
			// 
			this.lblExclude.Location = new System.Drawing.Point(10, 238);
			this.lblExclude.Name = "lblExclude";
			this.lblExclude.Size = new System.Drawing.Size(90, 20);
			this.lblExclude.Text = "Exclude mask";
			// 
			// txtExclude
			// 
			this.txtExclude.Location = new System.Drawing.Point(105, 235);
			this.txtExclude.Name = "txtExclude";
			this.txtExclude.Size = new System.Drawing.Size(215, 20);
			this.txtExclude.TabIndex = 8;
			this.txtExclude.TextChanged += new System.EventHandler(this.FieldChanged);
			// 
			// btnTest
			// 
			this.btnTest.Location = new System.Drawing.Point(105, 266);
			this.btnTest.Name = "btnTest";
			this.btnTest.Size = new System.Drawing.Size(120, 23);
			this.btnTest.TabIndex = 9;
			this.btnTest.Text = "Test connection";
			this.btnTest.Click += new System.EventHandler(this.BtnTestClick);
			// 
			// lblMode
			// 
			this.lblMode.Location = new System.Drawing.Point(12, 327);
			this.lblMode.Name = "lblMode";
			this.lblMode.Size = new System.Drawing.Size(80, 20);
			this.lblMode.Text = "Sync mode";
			// 
			// cmbMode
			// 
			this.cmbMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbMode.Location = new System.Drawing.Point(90, 324);
			this.cmbMode.Name = "cmbMode";
			this.cmbMode.Size = new System.Drawing.Size(240, 21);
			this.cmbMode.TabIndex = 4;
			// 
			// chkPreview
			// 
			this.chkPreview.Location = new System.Drawing.Point(90, 351);
			this.chkPreview.Name = "chkPreview";
			this.chkPreview.Size = new System.Drawing.Size(130, 20);
			this.chkPreview.TabIndex = 5;
			this.chkPreview.Text = "Preview only";
			// 
			// chkDelete
			// 
			this.chkDelete.Location = new System.Drawing.Point(225, 351);
			this.chkDelete.Name = "chkDelete";
			this.chkDelete.Size = new System.Drawing.Size(180, 20);
			this.chkDelete.TabIndex = 6;
			this.chkDelete.Text = "Delete files not in source";
			// 
			// btnSync
			// 
			this.btnSync.Location = new System.Drawing.Point(346, 383);
			this.btnSync.Name = "btnSync";
			this.btnSync.Size = new System.Drawing.Size(75, 23);
			this.btnSync.TabIndex = 7;
			this.btnSync.Text = "Sync";
			this.btnSync.Click += new System.EventHandler(this.BtnSyncClick);
			// 
			// btnClose
			// 
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Location = new System.Drawing.Point(427, 383);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(75, 23);
			this.btnClose.TabIndex = 8;
			this.btnClose.Text = "Close";
			this.btnClose.Click += new System.EventHandler(this.BtnCloseClick);
			// 
			// FrmSync
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(514, 418);
			this.Controls.Add(this.lstDest);
			this.Controls.Add(this.btnAdd);
			this.Controls.Add(this.btnRemove);
			this.Controls.Add(this.grpDest);
			this.Controls.Add(this.lblMode);
			this.Controls.Add(this.cmbMode);
			this.Controls.Add(this.chkPreview);
			this.Controls.Add(this.chkDelete);
			this.Controls.Add(this.btnSync);
			this.Controls.Add(this.btnClose);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrmSync";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Project sync";
			this.Load += new System.EventHandler(this.FrmSyncLoad);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmSyncFormClosing);
			((System.ComponentModel.ISupportInitialize)(this.numPort)).EndInit();
			this.grpDest.ResumeLayout(false);
			this.grpDest.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
