/*
 * Shows a directory as a Windows Forms tree that loads one folder level at a time, offers file
 * commands through a context menu, and follows changes on disk with a FileSystemWatcher. Init adds
 * only the root node. Expanding a folder runs BeforeExpand, which rebuilds its children through
 * LoadNode and AddNode and drops the "Loading..." placeholder that AddNode gives to non-empty
 * folders. Selecting a node stores its path in ActiveFile or ActiveDir, and the key, mouse and
 * Edit handlers read that path to raise FileSelected. Most menu commands only call
 * FileSystemActions, and the watcher's Created, Deleted and Renamed handlers then add, remove or
 * replace the matching nodes. WatchFiles depends on Init having set RootDir.
 */
#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Cynobex.Properties;

#endregion

namespace Cynobex
{
    public class ShellTreeView : UserControl
    {
        #region Private Fields

        /// <summary>
        /// Node added by Init. The watcher handlers search below it and insert direct children of
        /// RootDir into it.
        /// </summary>
        private FileTreeNode RootNode;

        /// <summary>
        /// Path given to Init. It is compared by plain string equality with Path.GetDirectoryName
        /// results, so root-level entries are only placed when it has the same form, e.g. "C:\proj"
        /// rather than "C:\proj\".
        /// </summary>
        private string RootDir;

        /// <summary>
        /// Path of the selected node when it is a file, otherwise null. AfterSelect sets at most
        /// one of this and ActiveDir.
        /// </summary>
        private string ActiveFile;

        private string ActiveDir;

        /// <summary>
        /// Node whose item Paste copies. It is never set at the same time as ForCut.
        /// </summary>
        private FileTreeNode ForCopy;

        /// <summary>
        /// Node whose item Paste moves. Paste clears it after one move.
        /// </summary>
        private FileTreeNode ForCut;

        private bool _SingleClick;

        #endregion

        #region Events

        /// <summary>
        /// Raised with the selected file's path on Enter, double-click, a left click in
        /// single-click mode, or the Edit menu item.
        /// </summary>
        public event EventHandler<FileSelectedEventArgs> FileSelected;

        public event EventHandler<FileRenamedEventArgs> FileRenamed;

        #endregion

        /// <summary>
        /// Set to true by Paste and set back to false by the watcher's Created and Deleted
        /// handlers.
        /// </summary>
        public bool FileOperationInProgress;

        #region Methods

        public ShellTreeView()
        {
            //
            // The InitializeComponent() call is required for Windows Forms designer support.
            //
            InitializeComponent();
            // The designer code turns raising events on before any Path is set, so the watcher
            // stays off until WatchFiles points it at RootDir.
            watcher.EnableRaisingEvents = false;
            watcher.Error += WatcherError;
            if (Helpers.IsWInXp())
            {
                context1.RenderMode = ToolStripRenderMode.System;
            }
            // Keys "folder" and "folder_open" are added next to the designer's three images.
            // SetNodeIcon and the expand/collapse handlers use these keys, while index 2 stays the
            // fallback document icon.
            imageList1.Images.Add("folder", Resources.folder);
            imageList1.Images.Add("folder_open", Resources.folder_open);
        }

        /// <summary>
        /// Also switches hot tracking, so in single-click mode nodes highlight under the mouse as
        /// they do for a link.
        /// </summary>
        public bool SingleClick
        {
            get { return _SingleClick; }
            set
            {
                _SingleClick = value;
                treeView1.HotTracking = value;
            }
        }



        /// <summary>
        /// Both paths are reset first so that a stale file path cannot be opened after a folder is
        /// selected. The cast holds because every node here, the placeholder included, is a
        /// FileTreeNode.
        /// </summary>
        private void TreeView1AfterSelect(object sender, TreeViewEventArgs e)
        {
            ActiveFile = null;
            ActiveDir = null;
            if (e.Node == null) return;
            var selectednode = (FileTreeNode)e.Node;
            if (selectednode.isDirectory)
                ActiveDir = selectednode.FilePath;
            else
                ActiveFile = selectednode.FilePath;
        }

        private void FileTreeLoad(object sender, EventArgs e)
        {
        }

        public void ClearAllNodes()
        {
            treeView1.Nodes.Clear();
        }

        /// <summary>
        /// Caches one icon per extension, keyed with the dot. The first ".cs" file asks
        /// Helpers.IconByFileName and stores the bitmap under ".cs", and later ".cs" files reuse
        /// it. A file with no extension, or whose icon lookup returns null, gets index 2.
        /// </summary>
        private void SetNodeIcon(FileTreeNode node)
        {
            if (node.isDirectory)
            {
                node.ImageKey = "folder";
                node.SelectedImageKey = "folder";
            }
            else
            {
                var Ext = Path.GetExtension(node.FilePath);
                if (!string.IsNullOrEmpty(Ext) && imageList1.Images[Ext] == null)
                {
                    Icon icon = Helpers.IconByFileName(node.FilePath, false);
                    if (icon != null) imageList1.Images.Add(Ext, icon.ToBitmap());
                }
                if (imageList1.Images[Ext] != null)
                {
                    node.ImageKey = Ext;
                    node.SelectedImageKey = Ext;
                }
                else
                {
                    node.ImageIndex = 2;
                    node.SelectedImageIndex = 2;
                }
            }
        }

        /// <summary>
        /// Builds a node named after the last path segment and attaches it to ParentNode, or to the
        /// top level when ParentNode is null. A directory with any entries gets a placeholder child
        /// so the tree draws an expand glyph. Files whose names start with "." are drawn in gray.
        /// Exceptions from the Directory calls go to the caller.
        /// </summary>
        public FileTreeNode AddNode(string FilePath, bool IsDirectory, FileTreeNode ParentNode = null)
        {
            var FileName = Path.GetFileName(FilePath);
            var TNode = new FileTreeNode(FileName);
            TNode.FilePath = FilePath;
            TNode.isDirectory = IsDirectory;
            SetNodeIcon(TNode);
            if (ParentNode == null)
                treeView1.Nodes.Add(TNode);
            else
                ParentNode.Nodes.Add(TNode);
            if (IsDirectory)
                if (Directory.GetFiles(FilePath).Length > 0 || Directory.GetDirectories(FilePath).Length > 0)
                    TNode.Nodes.Add(new FileTreeNode("Loading..."));
            if (!IsDirectory && TNode.Text.StartsWith("."))
                TNode.ForeColor = Color.Gray;
            return TNode;
        }

        /// <summary>
        /// Clearing first removes the placeholder or children left from an earlier expand. Folders
        /// are added before files, each group in the order Directory returns. With no parent,
        /// FilePath is listed and its entries go to the top level.
        /// </summary>
        public void LoadNode(string FilePath, FileTreeNode ParentNode = null)
        {
            if (ParentNode != null) ParentNode.Nodes.Clear();
            var DirPath = ParentNode != null ? ParentNode.FilePath : FilePath;
            string[] Files = Directory.GetFiles(DirPath);
            string[] Folders = Directory.GetDirectories(DirPath);
            foreach (var folder in Folders)
                AddNode(folder, true, ParentNode);
            foreach (var file in Files)
                AddNode(file, false, ParentNode);
        }

        /// <summary>
        /// Expanding the root fires BeforeExpand, which fills in the root's first level.
        /// </summary>
        public void Init(string RootDir)
        {
            this.RootDir = RootDir;
            RootNode = AddNode(RootDir, true);
            if (treeView1.Nodes.Count > 0) treeView1.Nodes[0].Expand();
        }

        /// <summary>
        /// Unlike ClearAllNodes, this also forgets RootDir.
        /// </summary>
        public void ClearAll()
        {
            treeView1.Nodes.Clear();
            RootDir = null;
        }

        /// <summary>
        /// The folder is reloaded on every expand, so reopening it shows what is on disk now and
        /// not the first listing.
        /// </summary>
        private void TreeView1BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            if (e.Node == null) return;
            var selectednode = (FileTreeNode)e.Node;
            if (!selectednode.isDirectory)
                return;
            LoadNode(selectednode.FilePath, selectednode);
        }

        private void TreeView1KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return && ActiveFile != null)
            {
                var ev = new FileSelectedEventArgs();
                ev.FilePath = ActiveFile;
                OnFileSelected(ev);
            }
        }

        /// <summary>
        /// Copying the delegate to a local first means a handler removed between the null check and
        /// the call cannot cause a null invocation.
        /// </summary>
        protected virtual void OnFileSelected(FileSelectedEventArgs e)
        {
            EventHandler<FileSelectedEventArgs> handler = FileSelected;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        protected virtual void OnFileRenamed(FileRenamedEventArgs e)
        {
            EventHandler<FileRenamedEventArgs> handler = FileRenamed;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Reads ActiveFile rather than e.Node, so it works when called with null arguments from
        /// MnEditClick. It also depends on AfterSelect having already run for the clicked node.
        /// </summary>
        private void TreeView1NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (ActiveFile != null)
            {
                var ev = new FileSelectedEventArgs();
                ev.FilePath = ActiveFile;
                OnFileSelected(ev);
            }
        }

        /// <summary>
        /// Swaps to the open-folder image. The collapse handler below swaps it back.
        /// </summary>
        private void TreeView1AfterExpand(object sender, TreeViewEventArgs e)
        {
            if (e.Node == null) return;
            var selectednode = (FileTreeNode)e.Node;
            if (!selectednode.isDirectory) return;
            selectednode.ImageKey = "folder_open";
            selectednode.SelectedImageKey = "folder_open";
        }

        private void TreeView1AfterCollapse(object sender, TreeViewEventArgs e)
        {
            if (e.Node == null) return;
            var selectednode = (FileTreeNode)e.Node;
            if (!selectednode.isDirectory) return;
            selectednode.ImageKey = "folder";
            selectednode.SelectedImageKey = "folder";
        }

        /// <summary>
        /// RootDir must already be set by Init. Subdirectories are watched as well, because the
        /// designer sets IncludeSubdirectories.
        /// </summary>
        public void WatchFiles()
        {
            watcher.Path = RootDir;
            watcher.EnableRaisingEvents = true;
        }

        public void UnWatchFiles()
        {
            watcher.EnableRaisingEvents = false;
        }

        /// <summary>
        /// Lazily yields every node below nd, not nd itself. Each level's direct children come
        /// before their subtrees: for a root with A (containing A1) and B, the order is A, B, A1.
        /// </summary>
        public System.Collections.Generic.IEnumerable<TreeNode> GetAllNodes(TreeNode nd)
        {
            return nd.Nodes.Cast<TreeNode>().Concat(nd.Nodes.Cast<TreeNode>().SelectMany(GetAllNodes));
        }

        /// <summary>
        /// Runs on the UI thread because SynchronizingObject is this control. Folders are inserted
        /// at the top of their parent and files are appended. A new entry only appears under parent
        /// nodes already present in the tree. A collapsed parent that still holds its placeholder
        /// gets the node beside it, and LoadNode replaces both on the next expand.
        /// </summary>
        private void WatcherCreated(object sender, FileSystemEventArgs e)
        {
            if (string.IsNullOrEmpty(e.FullPath)) return;
            var Node = new FileTreeNode(Path.GetFileName(e.FullPath));
            Node.isDirectory = Directory.Exists(e.FullPath);
            Node.FilePath = e.FullPath;
            SetNodeIcon(Node);
            // A folder that arrives with contents gets the placeholder that lets it expand, as in
            // AddNode.
            if (Node.isDirectory && (Directory.GetFiles(e.FullPath).Length > 0 || Directory.GetDirectories(e.FullPath).Length > 0))
                Node.Nodes.Add(new FileTreeNode("Loading..."));
            // For "C:\proj\src\a.cs" this yields "C:\proj\src", which takes the root branch when
            // Init was given "C:\proj\src".
            string ParentDir = Path.GetDirectoryName(e.FullPath);
            if (ParentDir == RootDir)
            {
                if (Node.isDirectory)
                    RootNode.Nodes.Insert(0, Node);
                else
                    RootNode.Nodes.Add(Node);
                // Only entries created directly under the root are selected.
                treeView1.SelectedNode = Node;
                FileOperationInProgress = false;
                return;
            }
            else
            {
                // Searches only nodes already loaded, checking every one without stopping at the
                // first match.
                foreach (var nd in GetAllNodes(RootNode))
                {
                    if (!(nd is FileTreeNode))
                        continue;
                    if (((nd as FileTreeNode).FilePath == ParentDir))
                    {
                        if (Node.isDirectory)
                            ((nd as FileTreeNode)).Nodes.Insert(0, Node);
                        else
                            ((nd as FileTreeNode)).Nodes.Add(Node);
                    }
                }
            }
            FileOperationInProgress = false;
        }

        private void WatcherDeleted(object sender, FileSystemEventArgs e)
        {
            // Removing a folder node also removes its loaded children. Nodes whose paths are only
            // below the deleted one need no separate match.
            foreach (var nd in GetAllNodes(RootNode))
            {
                if (!(nd is FileTreeNode))
                    continue;
                if ((nd as FileTreeNode).FilePath == e.FullPath)
                {
                    nd.Remove();
                }
            }
            FileOperationInProgress = false;
        }

        /// <summary>
        /// Handles the first node with the old path. A replacement is built by AddNode from the new
        /// path, appended under the old node's parent, and the old node is then removed. A renamed
        /// folder therefore comes back collapsed with a fresh placeholder instead of its loaded
        /// children. Subscribers then learn the old and new paths through FileRenamed.
        /// </summary>
        private void WatcherRenamed(object sender, RenamedEventArgs e)
        {
            foreach (var nd in GetAllNodes(RootNode))
            {
                if (!(nd is FileTreeNode))
                    continue;
                if ((nd as FileTreeNode).FilePath == e.OldFullPath)
                {
                    var TNode = (FileTreeNode)nd;
                    AddNode(e.FullPath, TNode.isDirectory, TNode.Parent as FileTreeNode);
                    treeView1.Nodes.Remove(TNode);
                    var FileRenamedEv = new FileRenamedEventArgs();
                    FileRenamedEv.OldFilePath = e.OldFullPath;
                    FileRenamedEv.NewFilePath = e.FullPath;
                    OnFileRenamed(FileRenamedEv);
                    break;
                }
            }
        }

        /// <summary>
        /// Shows the watcher's exception message in a console window instead of letting the error
        /// pass unseen.
        /// </summary>
        private void WatcherError(object sender, ErrorEventArgs e)
        {
            var fc = new FrmConsole();
            fc.AddLines(e.GetException().Message);
            fc.Text = "File system watcher error";
            fc.Show();
        }

        private void TreeView1NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Selecting first makes AfterSelect update ActiveFile before the double-click handler
            // reads it.
            if (SingleClick && e.Button == MouseButtons.Left && e.Node != null)
            {
                treeView1.SelectedNode = e.Node;
                TreeView1NodeMouseDoubleClick(sender, e);
            }
            else
            if (e.Button == MouseButtons.Right && e.Node != null)
            {
                // The node is selected first because every menu handler acts on SelectedNode and
                // not on the clicked node. All items are then disabled and re-enabled by node
                // type.
                treeView1.SelectedNode = e.Node;
                mnPaste.Enabled = false;
                mnCut.Enabled = false;
                mnDelete.Enabled = false;
                mnOpen.Enabled = false;
                mnEdit.Enabled = false;
                mnCopy.Enabled = false;
                mnRename.Enabled = false;
                mnNewFile.Enabled = false;
                mnNewFolder.Enabled = false;
                var selectednode = e.Node as FileTreeNode;
                if (selectednode.isDirectory)
                {
                    mnCopy.Enabled = true;
                    // Paste is offered only on folders, and only while a copy or cut is pending.
                    mnPaste.Enabled = ForCopy != null || ForCut != null;
                    mnCut.Enabled = true;
                    mnEdit.Enabled = false;
                    mnOpen.Enabled = true;
                    mnDelete.Enabled = true;
                    mnNewFolder.Enabled = true;
                    mnNewFile.Enabled = true;
                    mnRename.Enabled = true;
                    mnCreateArchive.Enabled = true;
                }
                else
                {
                    mnEdit.Enabled = true;
                    mnCopy.Enabled = true;
                    mnPaste.Enabled = false;
                    mnCut.Enabled = true;
                    mnOpen.Enabled = true;
                    mnDelete.Enabled = true;
                    mnRename.Enabled = true;
                    mnCreateArchive.Enabled = false;
                }
                // The root itself cannot be cut, copied, deleted, renamed or archived.
                if (selectednode.FilePath == RootDir)
                {
                    mnCut.Enabled = false;
                    mnCopy.Enabled = false;
                    mnDelete.Enabled = false;
                    mnRename.Enabled = false;
                    mnCreateArchive.Enabled = false;
                }
            }
        }

        private void Context1Opening(object sender, CancelEventArgs e)
        {
            //Make sure a node is selected before enabling context menu
            context1.Enabled = (treeView1.SelectedNode != null);
        }

        private void MnpropertiesClick(object sender, EventArgs e)
        {
            if (treeView1.SelectedNode == null) return;
            var selectednode = treeView1.SelectedNode as FileTreeNode;
            FilePropDialog.ShowFileProperties(selectednode.FilePath);
        }

        private void MnEditClick(object sender, EventArgs e)
        {
            // The double-click handler reads only ActiveFile, so null arguments are enough here.
            TreeView1NodeMouseDoubleClick(sender, null);
        }

        private void MnOpenClick(object sender, EventArgs e)
        {
            if (treeView1.SelectedNode == null) return;
            try
            {
                var selectednode = treeView1.SelectedNode as FileTreeNode;
                // On .NET Framework this opens the path through its shell association, so a folder
                // opens in the system file browser. Failures are shown as an alert.
                System.Diagnostics.Process.Start(selectednode.FilePath);
            }
            catch (Exception ex)
            {
                Helpers.Alert(ex.Message, false);
            }
        }

        private void MnCopyClick(object sender, EventArgs e)
        {
            if (treeView1.SelectedNode == null)
                return;
            var selectednode = treeView1.SelectedNode as FileTreeNode;
            ForCut = null;
            ForCopy = selectednode;
        }

        private void MnCutClick(object sender, EventArgs e)
        {
            if (treeView1.SelectedNode == null)
                return;
            var selectednode = treeView1.SelectedNode as FileTreeNode;
            ForCopy = null;
            ForCut = selectednode;
        }

        /// <summary>
        /// Pastes into the selected node's path, which the right-click rules limit to folders.
        /// ForCopy stays set so one item can be copied into several folders, while a cut moves only
        /// once. Tree changes come later from the watcher events.
        /// </summary>
        private void MnPasteClick(object sender, EventArgs e)
        {
            FileOperationInProgress = true;
            if (treeView1.SelectedNode == null)
                return;
            var selectednode = treeView1.SelectedNode as FileTreeNode;
            if (ForCopy != null)
            {
                if (ForCopy.isDirectory)
                    FileSystemActions.CopyDirectory(ForCopy.FilePath, selectednode.FilePath);
                else
                    FileSystemActions.CopyFile(ForCopy.FilePath, selectednode.FilePath);
            }
            if (ForCut != null)
            {
                if (ForCut.isDirectory)
                    FileSystemActions.MoveDirectory(ForCut.FilePath, selectednode.FilePath);
                else
                    FileSystemActions.MoveFile(ForCut.FilePath, selectednode.FilePath);
                ForCut = null;
            }
        }

        /// <summary>
        /// Sends the item to the recycle bin. The watcher's Deleted handler then removes the node.
        /// </summary>
        private void MndeleteClick(object sender, EventArgs e)
        {
            if (treeView1.SelectedNode == null)
                return;
            var selectednode = treeView1.SelectedNode as FileTreeNode;
            if (selectednode.isDirectory)
                FileSystemActions.RecycleDir(selectednode.FilePath);
            else
                FileSystemActions.RecycleFile(selectednode.FilePath);
            ParentForm.Show();
        }

        private void Context1ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
        }

        public void LocateByPath()
        {
        }

        /// <summary>
        /// The prompt starts with the current name, and FrmPrompt.TextResult holds the new one
        /// after OK. The tree follows through WatcherRenamed.
        /// </summary>
        private void MnRenameClick(object sender, EventArgs e)
        {
            if (treeView1.SelectedNode == null)
                return;
            var selectednode = treeView1.SelectedNode as FileTreeNode;
            if (FrmPrompt.ShowForm("Enter new name:", selectednode.Text) == DialogResult.OK)
            {
                if (selectednode.isDirectory)
                    FileSystemActions.RenameDir(selectednode.FilePath, FrmPrompt.TextResult);
                else
                    FileSystemActions.RenameFile(selectednode.FilePath, FrmPrompt.TextResult);
            }
            ParentForm.Show();
        }

        /// <summary>
        /// Works only on folders and refuses a name that already exists. The template text is saved
        /// through a new editor window, and the node is added and its folder expanded here without
        /// waiting for the watcher.
        /// </summary>
        private void MnNewFileClick(object sender, EventArgs e)
        {
            if (treeView1.SelectedNode == null) return;
            var selectednode = treeView1.SelectedNode as FileTreeNode;
            if (!selectednode.isDirectory) return;
            var FrmTemplates = new FrmTemplates();
            if (FrmTemplates.ShowDialog() == DialogResult.OK)
            {
                // The path is joined with a literal backslash, so SelectedText is treated as a
                // bare file name.
                var FilePath = selectednode.FilePath + @"\" + FrmTemplates.SelectedText;
                if (!File.Exists(FilePath))
                {
                    API.OpenBlankDocument();
                    FrmEditor frmd = API.ActiveEditor;
                    frmd.FilePath = FilePath;
                    frmd.FileName = FrmTemplates.SelectedText;
                    frmd.syntaxBox.Document.Text = FrmTemplates.SeletedTemplate;
                    frmd.SaveFile();
                    frmd.InitSyntax(FilePath);
                    frmd.syntaxBox.Document.Modified = false;
                    AddNode(FilePath, false, selectednode);
                    API.Editors.Add(FilePath);
                    selectednode.Expand();
                    API.FrmMain.UpdateMenus();
                    API.FrmMain.UpdateToolbar();
                }
                else
                    Helpers.Alert("Error creating file: " + Environment.NewLine + FilePath, false);
            }
        }

        private void MnNewFolderClick(object sender, EventArgs e)
        {
            if (treeView1.SelectedNode == null) return;
            var selectednode = treeView1.SelectedNode as FileTreeNode;
            if (FrmPrompt.ShowForm("Enter folder name:", "") == DialogResult.OK)
            {
                // Only the folder is created here. The watcher's Created handler adds its node.
                FileSystemActions.CreateDir(selectednode.FilePath + "\\" + FrmPrompt.TextResult);
            }
            ParentForm.Show();
        }

        private void ShellTreeViewBackColorChanged(object sender, EventArgs e)
        {
            // Keeps the inner tree's background equal to the control's when the host changes
            // BackColor.
            treeView1.BackColor = BackColor;
        }

        private void MnCreateArchiveClick(object sender, EventArgs e)
        {
            if (treeView1.SelectedNode == null)
                return;
            var selectednode = treeView1.SelectedNode as FileTreeNode;
            FileSystemActions.ExportFolderArchive(selectednode.FilePath);
        }

        #endregion

        #region Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private IContainer components;
        private ToolStripMenuItem mnCreateArchive;
        private ToolStripMenuItem mnRename;
        private ToolStripMenuItem mnNewFolder;
        private ToolStripMenuItem mnNewFile;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem mnCopy;
        private ToolStripMenuItem mnproperties;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem mnDelete;
        private ToolStripMenuItem mnPaste;
        private ToolStripMenuItem mnCut;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem mnOpen;
        private ToolStripMenuItem mnEdit;
        private ContextMenuStrip context1;
        private ImageList imageList1;
        private TreeView treeView1;
        public FileSystemWatcher watcher;

        /// <summary>
        /// The designer names image indices 0 to 2 from the resource stream. Index 2 is the
        /// document icon that SetNodeIcon falls back to.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            var resources = new ComponentResourceManager(typeof (ShellTreeView));
            treeView1 = new TreeView();
            context1 = new ContextMenuStrip(components);
            mnEdit = new ToolStripMenuItem();
            mnOpen = new ToolStripMenuItem();
            mnCreateArchive = new ToolStripMenuItem();
            toolStripSeparator3 = new ToolStripSeparator();
            mnNewFile = new ToolStripMenuItem();
            mnNewFolder = new ToolStripMenuItem();
            toolStripSeparator1 = new ToolStripSeparator();
            mnPaste = new ToolStripMenuItem();
            mnCut = new ToolStripMenuItem();
            mnCopy = new ToolStripMenuItem();
            mnDelete = new ToolStripMenuItem();
            mnRename = new ToolStripMenuItem();
            toolStripSeparator2 = new ToolStripSeparator();
            mnproperties = new ToolStripMenuItem();
            imageList1 = new ImageList(components);
            watcher = new FileSystemWatcher();
            context1.SuspendLayout();
            ((ISupportInitialize) (watcher)).BeginInit();
            SuspendLayout();
            //
            // treeView1
            //
            treeView1.BorderStyle = BorderStyle.None;
            treeView1.ContextMenuStrip = context1;
            treeView1.Dock = DockStyle.Fill;
            treeView1.FullRowSelect = true;
            treeView1.HideSelection = false;
            treeView1.ImageIndex = 0;
            treeView1.ImageList = imageList1;
            treeView1.Location = new Point(0, 0);
            treeView1.Name = "treeView1";
            treeView1.SelectedImageIndex = 0;
            treeView1.Size = new Size(251, 257);
            treeView1.TabIndex = 0;
            treeView1.AfterCollapse += TreeView1AfterCollapse;
            treeView1.BeforeExpand += TreeView1BeforeExpand;
            treeView1.AfterExpand += TreeView1AfterExpand;
            treeView1.AfterSelect += TreeView1AfterSelect;
            treeView1.NodeMouseClick += TreeView1NodeMouseClick;
            treeView1.NodeMouseDoubleClick += TreeView1NodeMouseDoubleClick;
            treeView1.KeyUp += TreeView1KeyUp;
            //
            // context1
            //
            context1.Items.AddRange(new ToolStripItem[]
                                        {
                                            mnEdit,
                                            mnOpen,
                                            mnCreateArchive,
                                            toolStripSeparator3,
                                            mnNewFile,
                                            mnNewFolder,
                                            toolStripSeparator1,
                                            mnPaste,
                                            mnCut,
                                            mnCopy,
                                            mnDelete,
                                            mnRename,
                                            toolStripSeparator2,
                                            mnproperties
                                        });
            context1.Name = "context1";
            context1.Size = new Size(163, 286);
            context1.Opening += Context1Opening;
            context1.ItemClicked += Context1ItemClicked;
            //
            // mnEdit
            //
            mnEdit.Name = "mnEdit";
            mnEdit.Size = new Size(162, 22);
            mnEdit.Text = "Edit";
            mnEdit.Click += MnEditClick;
            //
            // mnOpen
            //
            mnOpen.Name = "mnOpen";
            mnOpen.Size = new Size(162, 22);
            mnOpen.Text = "Open";
            mnOpen.Click += MnOpenClick;
            //
            // mnCreateArchive
            //
            mnCreateArchive.Enabled = false;
            mnCreateArchive.Name = "mnCreateArchive";
            mnCreateArchive.Size = new Size(162, 22);
            mnCreateArchive.Text = "Export Archive";
            mnCreateArchive.Click += MnCreateArchiveClick;
            //
            // toolStripSeparator3
            //
            toolStripSeparator3.Name = "toolStripSeparator3";
            toolStripSeparator3.Size = new Size(159, 6);
            //
            // mnNewFile
            //
            mnNewFile.Name = "mnNewFile";
            mnNewFile.ShortcutKeys = (Keys) ((Keys.Control | Keys.N));
            mnNewFile.Size = new Size(162, 22);
            mnNewFile.Text = "New File";
            mnNewFile.Click += MnNewFileClick;
            //
            // mnNewFolder
            //
            mnNewFolder.Name = "mnNewFolder";
            mnNewFolder.Size = new Size(162, 22);
            mnNewFolder.Text = "New Folder";
            mnNewFolder.Click += MnNewFolderClick;
            //
            // toolStripSeparator1
            //
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new Size(159, 6);
            //
            // mnPaste
            //
            mnPaste.Name = "mnPaste";
            mnPaste.ShortcutKeys = (Keys) ((Keys.Control | Keys.V));
            mnPaste.Size = new Size(162, 22);
            mnPaste.Text = "Paste";
            mnPaste.Click += MnPasteClick;
            //
            // mnCut
            //
            mnCut.Name = "mnCut";
            mnCut.ShortcutKeys = (Keys) ((Keys.Control | Keys.X));
            mnCut.Size = new Size(162, 22);
            mnCut.Text = "Cut";
            mnCut.Click += MnCutClick;
            //
            // mnCopy
            //
            mnCopy.Name = "mnCopy";
            mnCopy.ShortcutKeys = (Keys) ((Keys.Control | Keys.C));
            mnCopy.Size = new Size(162, 22);
            mnCopy.Text = "Copy";
            mnCopy.Click += MnCopyClick;
            //
            // mnDelete
            //
            mnDelete.Name = "mnDelete";
            mnDelete.ShortcutKeys = (Keys) (Keys.Delete);
            mnDelete.Size = new Size(162, 22);
            mnDelete.Text = "Delete";
            mnDelete.Click += MndeleteClick;
            //
            // mnRename
            //
            mnRename.Name = "mnRename";
            mnRename.ShortcutKeys = (Keys) (Keys.F2);
            mnRename.Size = new Size(162, 22);
            mnRename.Text = "Rename";
            mnRename.Click += MnRenameClick;
            //
            // toolStripSeparator2
            //
            toolStripSeparator2.Name = "toolStripSeparator2";
            toolStripSeparator2.Size = new Size(159, 6);
            //
            // mnproperties
            //
            mnproperties.Name = "mnproperties";
            mnproperties.Size = new Size(162, 22);
            mnproperties.Text = "Properties";
            mnproperties.Click += MnpropertiesClick;
            //
            // imageList1
            //
            imageList1.ImageStream = ((ImageListStreamer) (resources.GetObject("imageList1.ImageStream")));
            imageList1.TransparentColor = Color.Transparent;
            imageList1.Images.SetKeyName(0, "folder.bmp");
            imageList1.Images.SetKeyName(1, "folder_open.bmp");
            imageList1.Images.SetKeyName(2, "DocumentHS.png");
            //
            // watcher
            //
            watcher.EnableRaisingEvents = true;
            watcher.IncludeSubdirectories = true;
            watcher.SynchronizingObject = this;
            watcher.Created += WatcherCreated;
            watcher.Deleted += WatcherDeleted;
            watcher.Renamed += WatcherRenamed;
            //
            // ShellTreeView
            //
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoScroll = true;
            Controls.Add(treeView1);
            Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((Byte) (238)));
            Name = "ShellTreeView";
            Size = new Size(251, 257);
            Load += FileTreeLoad;
            BackColorChanged += ShellTreeViewBackColorChanged;
            context1.ResumeLayout(false);
            ((ISupportInitialize) (watcher)).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }

    /// <summary>
    /// A tree node that also carries a full path and a directory flag. Placeholder nodes keep a
    /// null FilePath and isDirectory false.
    /// </summary>
    public class FileTreeNode : TreeNode
    {
        public FileTreeNode(string Text)
            : base(Text)
        {
        }

        public bool isDirectory { get; set; }

        public string FilePath { get; set; }
    }

    public class FileSelectedEventArgs : EventArgs
    {
        public string FilePath;
    }

    /// <summary>
    /// OldFilePath and NewFilePath are the full paths reported by the watcher's rename event.
    /// </summary>
    public class FileRenamedEventArgs : EventArgs
    {
        public string OldFilePath;

        public string NewFilePath;
    }
}
