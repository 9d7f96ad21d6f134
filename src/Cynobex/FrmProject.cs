/*
 * Keeps one project folder open at a time. OpenProject loads the project record from a ".cynobex"
 * file in the folder root, or creates a new one, then fills the tree, reopens the saved documents,
 * starts watching the folder and raises ProjectLoaded. CloseProject undoes this, saving first by
 * default, and raises ProjectUnloaded. ProjectDir and ProjectObj are the shared state:
 * IsProjectOpen tests only ProjectDir, and several getters assume ProjectObj is set. A one-minute
 * timer counts time spent while a project is open, a search box drives a file finder whose matches
 * fill a second tree placed over the first, and the form is restyled at load when docking is
 * enabled in settings.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using Cynobex.Controls;
using System.Xml.Serialization;

namespace Cynobex
{
    public partial class FrmProject : Form
    {
        /// <summary>
        /// Class style flag OR-ed into CreateParams below; the Win32 class style with this value
        /// disables the window's close button, and it only takes effect when the window handle is
        /// created.
        /// </summary>
        private const int CP_NOCLOSE_BUTTON = 0x200;

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams myCp = base.CreateParams;
                myCp.ClassStyle = myCp.ClassStyle | CP_NOCLOSE_BUTTON;
                return myCp;
            }
        }
        /// <summary>
        /// Whole minutes, seeded from ProjectObj.MinutesOnProject in OpenProject, increased by
        /// Timer1Tick and written back in SaveProject.
        /// </summary>
        public double minutesOnProject = 0;
        /// <summary>
        /// Set only in FrmProjectLoad from the DockProjectForm setting; when true, HideEx,
        /// Activated and Escape leave the form alone and OpenProject shows the dock panel instead.
        /// </summary>
        bool IsDocked;
        /// <summary>
        /// Null means no project is open. Saved file paths are joined to it by plain string
        /// concatenation, so they are stored with ProjectDir stripped off.
        /// </summary>
        string ProjectDir;
        /// <summary>
        /// Size right after InitializeComponent, restored on unpinning because the pinned border
        /// lets the user resize the form.
        /// </summary>
        Size orgSize;
        public Project ProjectObj;
            
        /// <summary>
        /// Search results gathered while the finder runs; FileFinder1FileFound skips duplicates and
        /// FileFinder1Finished copies the set into the second tree.
        /// </summary>
        AutoCompleteStringCollection ACFiles = new AutoCompleteStringCollection();

        /// <summary>
        /// Both events are invoked without a null check in OpenProject and CloseProject, so a
        /// handler must be attached before either runs.
        /// </summary>
        public event EventHandler ProjectLoaded;
        public event EventHandler ProjectUnloaded;

        public FrmProject()
        {
            this.AutoScaleMode = AutoScaleMode.None;
            this.Font = new System.Drawing.Font("", 11, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));



            InitializeComponent();



            this.orgSize = this.Size;

            // Keeps both trees' click mode in step with the setting when it changes later; the two
            // lines after this apply the current value once.
            Properties.FooSettings.Default.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == "ProjectSingleClick")
                {
                    this.shellTreeView1.SingleClick = Properties.FooSettings.Default.ProjectSingleClick;
                    this.shellTreeView2.SingleClick = Properties.FooSettings.Default.ProjectSingleClick;
                }

            };
            this.shellTreeView1.SingleClick = Properties.FooSettings.Default.ProjectSingleClick;
            this.shellTreeView2.SingleClick = Properties.FooSettings.Default.ProjectSingleClick;

        }


        public string GetProjectName()
        {
            // An empty string stands for no project.
            if (ProjectObj == null) return "";
            return ProjectObj.ProjectName;
        }
        public string GetProjectPath()
        {
            if (ProjectObj == null) return "";
            return this.ProjectDir;
        }
        public string GetProjectWebRoot()
        {
            // Needs an open project, because a null ProjectObj throws here. Example: ProjectDir
            // "C:\site" and WebServerRoot "public/www" combine to "C:\site\public/www", and
            // Replace gives "C:\site\public\www"; a null root yields "C:\site".
            string webroot = ProjectObj.WebServerRoot ?? "";
            return Path.Combine(ProjectDir, webroot).Replace("/", "\\");
        }
        public bool IsProjectOpen()
        {
            // Checks only ProjectDir, which CloseProject clears before it clears ProjectObj.
            return this.ProjectDir != null;
        }
       
        /// <summary>
        /// Loads and shows the Project Explorer
        /// </summary>
        public void OpenProject(string Dir = null)
        {
            //if a project was open, close it
            this.CloseProject(true, true);

            //Get the project directory: 
            if (Dir == null)
            {
                //prompt the user to select a project directory
                if (this.folderBrowserDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    this.ProjectDir = this.folderBrowserDialog1.SelectedPath;

                }
                else
                {
                    // Cancelling still leaves the previous project closed, because CloseProject
                    // has already run.
                    return;
                }

            }
            else
            {
                // The folder is taken as given; its existence is not checked here.
                this.ProjectDir = Dir;
            }

            //try and open the project file
            string prjfile = Path.Combine(ProjectDir, ".cynobex");

            //create new project object
            //this FrmProject also exposes properties of the project with simple variables
            if (File.Exists(prjfile))
            {
                // An existing .cynobex file in the project root holds the saved state. Without one,
                // a new project is named after the folder.
                ProjectObj = Serializer.Load<Project>(prjfile);
            }
            else
            {
                // A new project is named after the last path segment, so "C:\work\site" becomes
                // "site"; SaveProject fills an empty name the same way.
                ProjectObj = new Project();
                ProjectObj.ProjectName = Path.GetFileName(ProjectDir);
                ProjectObj.CreatedOn = DateTime.Now;
                ProjectObj.LastChange = DateTime.Now;
                ProjectObj.Author = Environment.UserName;
            }
            //project defining done

            //update the tree
           
            this.shellTreeView1.Init(ProjectDir);

            //suspend drawing
            SuspendDrawingClass.SuspendDrawing(API.FrmMain);

            // open all project files
            foreach (string file in ProjectObj.OpenFiles)
            {
                // Entries are relative paths that keep their leading separator, so "C:\p" +
                // "\src\a.cs" rebuilds the full path.
                API.OpenDocument(ProjectDir + file);
            }

            if (!string.IsNullOrEmpty(ProjectObj.FrontFile))
            {
                // FrontFile is stored the same relative way and is skipped when null or empty.
                API.ActivateByFilePath(ProjectDir + ProjectObj.FrontFile);
            }

            //make sure we have date and time
            if (ProjectObj.CreatedOn.Year == 1)
            {
                // A DateTime left unset after loading is DateTime.MinValue, whose year is 1, so it
                // is replaced with the current time.
                ProjectObj.CreatedOn = DateTime.Now;
            }
            if (ProjectObj.LastChange.Year == 1)
            {
                ProjectObj.LastChange = DateTime.Now;
            }

            //project author
            if (string.IsNullOrEmpty(this.ProjectObj.Author))
            {
                ProjectObj.Author = Environment.UserName;
            }


            //logged in user to sync with...
            if (ProjectObj.SyncDestinations.Count > 0)
            {
                //store the friendly name
                Sync.SDest = ProjectObj.SyncDestinations[0];
            }


            // Continues the saved count rather than starting from zero.
            minutesOnProject = ProjectObj.MinutesOnProject;

            //Add to reopen recent project feature
            API.MruProjects.Add(ProjectDir, ProjectObj.ProjectName);


            //fire project loaded event
            this.ProjectLoaded(this, new EventArgs());


            // The search box is usable only while a project is open; CloseProject disables it
            // again.
            this.fileFinder1.SearchPath = this.ProjectDir;
            this.searchTextBox1.Enabled = true;

            //Watch folder
            this.shellTreeView1.watcher.Path = this.ProjectDir;
            // CloseProject removes these with new delegates, which still match by target and
            // method, so each open and close pair leaves no handler behind.
            this.shellTreeView1.watcher.Changed += new FileSystemEventHandler(ProjectFileChanged);
            this.shellTreeView1.watcher.Renamed += new RenamedEventHandler(ProjectFileRenamed);
            // Raising is switched on only after the watcher's Path has been set to the new folder.
            this.WatchFiles = true;

            //hide images
            button1.Hide();
            
            //Show
            if(IsDocked)
            {
                API.FrmMain.DockPanelProject.Show();
            }

            //Resume drawing
            SuspendDrawingClass.ResumeDrawing(API.FrmMain);

            // WebServer.Kill in CloseProject stops the server on every close, whether or not it
            // was started here.
            if (ProjectObj.AutoStartDevServer)
            {
                WebServer.Start();
            }

            // Minutes are counted only while a project is open; CloseProject stops the timer.
            timer1.Enabled = true;
        }

        /// <summary>
        /// Closes the current project
        /// </summary>
        /// <param name="CloseAllDocuments"></param>
        /// <param name="DoSaveProject"></param>
        public void CloseProject(bool CloseAllDocuments = false, bool DoSaveProject = true)
        {
            // Saving must come first, because SaveProject needs ProjectDir and ProjectObj, which
            // are cleared below.
            if (DoSaveProject) SaveProject(); //Save project

            this.ProjectDir = null; //no dir

            // Both calls do nothing when this form is docked.
            API.FrmOutline.HideEx();
            API.FrmProject.HideEx();
            shellTreeView1.ClearAll(); //clear the tree
            // OpenProject passes true so the previous project's editors close; the default false
            // leaves them open.
            if (CloseAllDocuments) API.CloseAllDocuments(); //close all editors

            //nullify project object
            this.ProjectObj = null;

            //some cleanup
            this.shellTreeView1.watcher.Changed -= new FileSystemEventHandler(ProjectFileChanged);
            this.shellTreeView1.watcher.Renamed -= new RenamedEventHandler(ProjectFileRenamed);
            this.WatchFiles = false;

            //disable controls
            this.searchTextBox1.Enabled = false;

            //clear project tasks
            ShadowTasks.Todos.Clear();

            //cleanup cloud data
            Sync.SDest = null;


            //Show images
            button1.Show();
            // The "No project loaded" button is shown on top of the empty tree; clicking it calls
            // OpenProject.
            button1.BringToFront();


            //Fire event
            this.ProjectUnloaded(this, new EventArgs());

            //force a GC
            GC.Collect();

            WebServer.Kill();

            timer1.Enabled = false;
        }

        /// <summary>
        /// Hides the explorer if not already hidden.
        /// </summary>
        public void HideEx()
        {
            // A docked form is never hidden through this method.
            if (IsDocked) return;

            // Unchecking runs PinButton1CheckedChanged, which restores the fixed border, the
            // original size and TopMost false before hiding.
            chkPin.Checked = false; // unpin it

            this.Hide();
        }

        /// <summary>
        /// This form's Keyup event handler.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmProjectKeyUp(object sender, KeyEventArgs e)
        {
            // TopMost is true only while pinned, so Escape hides only an unpinned floating form.
            // Ctrl+F moves focus to the search box.
            if (e.KeyCode == Keys.Escape && !this.TopMost && !IsDocked) this.Hide();
            if (e.Control && e.KeyCode == Keys.F)
            {
                searchTextBox1.Focus(); e.Handled = true;
            }
        }

        /// <summary>
        /// Saves the current project
        /// </summary>
        public void SaveProject()
        {
            // Does nothing when no project is loaded, so CloseProject can save with nothing open.
            if (this.ProjectObj == null) return;

            string prjFile = Path.Combine(ProjectDir, ".cynobex");

            ProjectObj.OpenFiles = API.GetProjectOpenFilesRelative(ProjectDir);
            // Replace removes every occurrence of ProjectDir, so "C:\p\a.cs" is stored as "\a.cs";
            // with no active editor FrontFile becomes null.
            ProjectObj.FrontFile = API.ActiveEditor != null ? API.ActiveEditor.FilePath.Replace(ProjectDir, "") : null;
            if (string.IsNullOrEmpty(ProjectObj.ProjectName))
                ProjectObj.ProjectName = Path.GetFileName(ProjectDir);


            ProjectObj.MinutesOnProject = minutesOnProject;

            // Writes the same ".cynobex" file that OpenProject reads.
            Serializer.Save(prjFile, ProjectObj);
        }

        private void FrmProjectDeactivate(object sender, EventArgs e)
        {
            // While pinned, or while the tree is running a file operation, the form stays as it
            // is.
            if (chkPin.Checked || shellTreeView1.FileOperationInProgress) return; //is pinned

            // Clears the search so the form reopens on the main tree.
            this.searchTextBox1.ResetSearch();
            if (!chkPin.Checked) this.Hide();
         
            if (chkPin.Checked)this.Opacity = 0.5;
        }
        
     
        private void ShellTreeView1FileSelected(object sender, FileSelectedEventArgs e)
        {            
            // Both trees use this handler, so a search result opens the same way as a tree entry.
            API.OpenDocument(e.FilePath);
        }

        private void FrmProjectActivated(object sender, EventArgs e)
        {
            if (IsDocked) return;

            // The placeholder button is visible exactly when no project is open.
            if (ProjectDir == null) { button1.Visible = true; } else { button1.Visible = false; }
            this.Opacity = 1; // restablish full visibility

            this.shellTreeView1.Focus();
          
        }

        /// <summary>
        /// Gets whether the filesystem watcher is looking for changes
        /// </summary>
        public bool WatchFiles
        {
            // Forwards to the tree's watcher, which OpenProject and CloseProject switch on and off
            // through this property.
            get { return this.shellTreeView1.watcher.EnableRaisingEvents; }
            set { this.shellTreeView1.watcher.EnableRaisingEvents = value; }
        }



        private void Button1Click(object sender, EventArgs e)
        {
            OpenProject();
        }

        private void PinButton1CheckedChanged(object sender, EventArgs e)
        {
            if (chkPin.Checked)
            {
                // Pinned means a resizable tool window kept on top; the Deactivate handler then
                // leaves it open.
                this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
                this.TopMost = true;
            }
            else
            {
                this.FormBorderStyle = FormBorderStyle.FixedDialog;
                // Undoes any resizing done while pinned.
                this.Size = orgSize;
                this.TopMost = false;
            }
            
        }

    
       
        private void FileFinder1FileFound(string FileName)
        {
            // The Contains check drops a file name that was already reported.
            if (!ACFiles.Contains(FileName))
                ACFiles.Add(FileName);
        }


        private void FileFinder1Finished()
        {
            foreach (string file in ACFiles)
            {

                // Finished may arrive off the UI thread, so each add is marshalled with Invoke
                // when InvokeRequired is true.
                if (shellTreeView2.InvokeRequired)
                {
                    this.shellTreeView2.Invoke(new Action(() =>
                    {
                        shellTreeView2.AddNode(file, false);
                    }));
                }
                else
                {
                    this.shellTreeView2.AddNode(file, false);
                }

            }

        }

        private void SearchTextBox1Reset(object sender, EventArgs e)
        {
            // Also hides the result tree so the main tree shows again.
            this.ACFiles.Clear();
            this.shellTreeView2.Visible = false;
        }     

        private void SearchTextBox1Search(object sender, EventArgs e)
        {
            // A new search is ignored while the finder is busy, and the earlier results stay.
            if (fileFinder1.Busy) return;          

            this.shellTreeView2.Visible = true;
            // Blank or whitespace-only text clears the results but leaves the result tree visible.
            if (searchTextBox1.Text.Trim() != "")
            {
                this.ACFiles.Clear();
                Application.DoEvents();               
                this.ACFiles.Clear();
                shellTreeView2.ClearAllNodes();

                // The trimmed text is wrapped in wildcards, so "main" becomes "*main*".
                fileFinder1.Filter = "*" + searchTextBox1.Text.Trim() + "*";
                fileFinder1.Find();                      
            }
            else
            {
                this.ACFiles.Clear();
                shellTreeView2.ClearAllNodes();
            }
        }

        private void ProjectFileChanged(object sender, FileSystemEventArgs e)
        {            
           
            // An open file that changes on disk is brought to the front and its editor shows the
            // changed-file panel.
            if (API.GetProjectOpenFiles().Contains(e.FullPath))
            {
                FrmEditor Editor = API.ActivateByFilePath(e.FullPath);
                
                if (Editor != null)
                {
                    Editor.ShowFileChangedPanel();
                }
            }

            if (API.IsProjectOpen)
            {                
                // Any change in the watched folder bumps LastChange, which SaveProject then
                // persists.
                API.FrmProject.ProjectObj.LastChange = DateTime.Now;
            }

        }

        private void ProjectFileRenamed(object sender, RenamedEventArgs e)
        {

            // Only renames of files open in editors are followed. The new path is added to Editors
            // before the old one is removed, and the editor title keeps its "*" prefix when the
            // document is modified.
            if (API.Editors.Contains(e.OldFullPath))
            {
                FrmEditor Editor = API.GetByFilePath(e.OldFullPath);
                if (Editor != null)
                {
                    API.Editors.Add(e.FullPath);

                    Editor.FilePath = e.FullPath;
                    Editor.FileName = Path.GetFileName(e.FullPath);
                    Editor.Text = Editor.syntaxBox.Document.Modified ? "*" + Editor.FileName : Editor.FileName;
                    Editor.InitSyntax();
                    Editor.UpdateFileInfo();
                    Editor.UpdateIcon();

                    API.Editors.Remove(e.OldFullPath);
                    API.FrmMain.UpdateMenus();
                    API.FrmMain.UpdateToolbar();
                }
            }

            //reparse todo
            if (API.IsProjectOpen)
            {
                ShadowTasks.ParseTodos();
            }

        }

        private void FrmProjectLoad(object sender, EventArgs e)
        {

            // Within this form the setting is read only here at load, so later changes have no
            // effect on this instance.
            if (Properties.FooSettings.Default.DockProjectForm)
            {
                this.SuspendLayout();
                this.IsDocked = true;
                this.searchTextBox1.Dock = DockStyle.Top;
                this.shellTreeView1.Dock = DockStyle.Fill;
                this.shellTreeView2.Dock = DockStyle.Fill;
                // WinForms docks controls from the back of the z-order first, so sending the
                // search box back makes it take the top edge before the Fill trees, and the
                // separator brought to front docks just below it.
                this.searchTextBox1.SendToBack();
                this.button1.Dock = DockStyle.Fill;


                this.shellTreeView1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular);
                this.shellTreeView2.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular);
                this.BackColor = Color.White;



                //separator
                Label l1 = new Label();
                l1.BorderStyle = BorderStyle.None;
                l1.BackColor = Color.Silver;
                l1.Height = 1;
                l1.Dock = DockStyle.Top;
                l1.Padding = new System.Windows.Forms.Padding(0);
                this.Controls.Add(l1);
                l1.BringToFront();


                this.shellTreeView1.BorderStyle = BorderStyle.None;
                this.shellTreeView2.BorderStyle = BorderStyle.None;

                this.FormBorderStyle = FormBorderStyle.None;
              
                this.searchTextBox1.BorderStyle = BorderStyle.None;
                this.searchTextBox1.AutoSize = false;
                this.searchTextBox1.Height = 23;
                this.searchTextBox1.Margin = new Padding(0, 0, 0, 12);
                this.searchTextBox1.TextAlign = HorizontalAlignment.Center;
                this.searchTextBox1.Font = new Font("", 12);
               
                
                
                // The pin button is hidden because a docked form never auto-hides.
                this.chkPin.Visible = false;

                this.ResumeLayout();


            }


            if (!this.IsDocked)
            {
                // A floating form is made twice the main form's PanelSize wide.
                this.Width = API.FrmMain.PanelSize * 2;
            }

        }

        private void Timer1Tick(object sender, EventArgs e)
        {
            // The designer sets this timer to 60000 ms, so each tick adds one minute.
            minutesOnProject += 1;
        }

      
    }

}
