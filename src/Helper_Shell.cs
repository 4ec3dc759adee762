/*
 * Builds a lazily loaded folder tree in a WinForms TreeView, with one root node, a child node per
 * drive and folder nodes below those, and keeps the selected node in static state. CreateShellTree
 * must run first: it hooks the expand, collapse and select events, sets the path separator and
 * fills the drives through GetDrive, which also sets CurrentNode. Subfolders are read one level
 * ahead of what is shown by AddDirectories, so expand glyphs appear before a folder is opened.
 * CorrectPath turns a node's FullPath back into a file-system path, and the CurrentPath setter
 * walks the tree the other way to select a folder by its path.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using DORNEVAN.Utility;

namespace MeldeBex
{
    public class Helper_Shell
    {
        /// <summary>
        /// Text of the root node; CorrectPath strips its length plus one separator from every
        /// FullPath, so this text is also the first segment of each node path.
        /// </summary>
        private const string ROOT_TITLE = "我的电脑";
        /// <summary>
        /// Set to the root by GetDrive and then by every AfterSelect; both CurrentPath accessors
        /// dereference it, so they need CreateShellTree to have run.
        /// </summary>
        public static TreeNode CurrentNode;
        public static string CurrentPath
        {
            // Example: a folder node under the root, then Data (D:), then Photos gives D:\Photos,
            // and the root node itself gives an empty string.
            get { return CorrectPath(CurrentNode.FullPath); }
            // Selects the node for an existing directory by walking down from the root: first the
            // drive whose text holds the upper-cased drive in parentheses, such as (C:), then one
            // child per path segment; a missing directory, an absent drive or an unmatched segment
            // leaves the selection unchanged.
            set
            {
                TreeView  tv = CurrentNode.TreeView;
                if (Directory.Exists(value))
                {
                    DirectoryInfo Dir = new DirectoryInfo(value);
                    string tempDrive = string.Format("({0})", Dir.Root.Name.TrimEnd('\\').ToUpper());
                    bool DiskFound = false;
                    TreeNode tn = tv.Nodes[0];
                    // Expanding the root fires BeforeExpand, which reloads every drive's
                    // subfolders, so the level the loop descends into is current.
                    tn.Expand();
                    for (int i = 0; i < tn.Nodes.Count; i++)
                    {
                        if (tn.Nodes[i].Text.IndexOf(tempDrive) >= 0)
                        {
                            tn = tn.Nodes[i];
                            DiskFound = true;
                            break;
                        }
                    }
                    if (DiskFound)
                    {
                        // The part after the drive root is split into folder names, e.g.
                        // Photos\Trip gives Photos and Trip; RemoveEmptyEntries drops the empty
                        // piece a trailing separator would leave.
                        string[] DirLines = value.Substring(Dir.Root.Name.Length).Split(new char[] { Path.DirectorySeparatorChar }, StringSplitOptions.RemoveEmptyEntries);
                        for (int i = 0; i < DirLines.Length; i++)
                        {
                            // Expanding first makes BeforeExpand load the next level; matching is
                            // case-insensitive against the node text, which is the bare folder
                            // name.
                            tn.Expand();
                            DiskFound = false;
                            foreach (TreeNode tn1 in tn.Nodes)
                            {
                                if (string.Compare(DirLines[i], tn1.Text, true) == 0)
                                {
                                    DiskFound = true;
                                    tn = tn1;
                                    break;
                                }
                            }
                            if (!DiskFound)
                            {
                                return;
                            }
                        }
                        // Setting SelectedNode raises AfterSelect, which updates CurrentNode and
                        // calls the notify handler.
                        tv.SelectedNode = tn;
                        tn.EnsureVisible();
                    }
                }
            }
        }
        //
        public static void CreateShellTree(TreeView tv)
        {
            tv.BeforeExpand += new TreeViewCancelEventHandler(tv_BeforeExpand);
            tv.AfterExpand += new TreeViewEventHandler(tv_AfterExpand);
            tv.AfterCollapse += new TreeViewEventHandler(tv_AfterCollapse);
            tv.AfterSelect += new TreeViewEventHandler(tv_AfterSelect);
            // FullPath joins node texts with this separator, which CorrectPath relies on when
            // splitting off the root and drive parts.
            tv.PathSeparator = Path.DirectorySeparatorChar.ToString();
            // Image keys are cut to the file name without extension, e.g. FolderOpen.png becomes
            // FolderOpen, to match the keys assigned to nodes here; the TreeView must already have
            // an ImageList.
            for (int i = 0; i < tv.ImageList.Images.Count; i++)
                tv.ImageList.Images.SetKeyName(i, Path.GetFileNameWithoutExtension(tv.ImageList.Images.Keys[i]));
            //
            GetDrive(tv);
        }
        //
        public delegate void NodeSelected(object sender,TreeViewEventArgs e);
        /// <summary>
        /// Holds one handler only: SetNotify replaces any earlier one, and null means no
        /// notification.
        /// </summary>
        public static NodeSelected NodeSelectedNotify = null;
        public static void SetNotify(NodeSelected handle)
        {
            NodeSelectedNotify = handle;
        }
        private static void tv_AfterCollapse(object sender, TreeViewEventArgs e)
        {
            // Only folder nodes have a null Tag, since the root and drives are tagged, so those
            // keep their icons; recycle-bin folders also keep theirs in both handlers.
            if (e.Node.Tag == null && e.Node.ImageKey != "Recycle")
            {
                e.Node.ImageKey = "FolderClose";
                e.Node.SelectedImageKey = "FolderClose";
            }
        }
        private static void tv_AfterExpand(object sender, TreeViewEventArgs e)
        {
            if (e.Node.Tag == null && e.Node.ImageKey != "Recycle")
            {
                e.Node.ImageKey = "FolderOpen";
                e.Node.SelectedImageKey = "FolderOpen";
            }
        }
        /// <summary>
        /// Loads subfolders for each child of the node being opened rather than for the node
        /// itself, whose children were filled one step earlier; this keeps the tree one level ahead
        /// and re-reads the disk on every expand.
        /// </summary>
        private static void tv_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            TreeView tv = (TreeView)sender;
            tv.BeginUpdate();
            foreach (TreeNode tn in e.Node.Nodes)
            {
                AddDirectories(tn);
            }
            tv.EndUpdate();
        }
        private static void tv_AfterSelect(object sender, TreeViewEventArgs e)
        {
            CurrentNode = e.Node;
            if (NodeSelectedNotify != null)
            {
                NodeSelectedNotify(sender, e);
            }
        }
        private static TreeNode CreateTreeNode(string nodeTxt, string imgKey)
        {
            TreeNode newNODE = new TreeNode(nodeTxt);
            newNODE.ImageKey = imgKey;
            newNODE.SelectedImageKey = imgKey;
            return newNODE;
        }
        /// <summary>
        /// Rebuilds the tree from scratch: the root is added and made current, then one node per
        /// drive, each with its first level of subfolders.
        /// </summary>
        private static void GetDrive(TreeView tvFolder)
        {
            tvFolder.BeginUpdate();
            //
            tvFolder.Nodes.Clear();
            TreeNode MyComputerNode = CreateTreeNode(ROOT_TITLE, "MyComputer");
            MyComputerNode.Tag = "root";
            tvFolder.Nodes.Add(MyComputerNode);
            tvFolder.SelectedNode = MyComputerNode;
            CurrentNode = MyComputerNode;
            //
            try
            {
                DriveInfo[] myLocalDrives = DriveInfo.GetDrives();
                foreach (DriveInfo Drive in myLocalDrives)
                {
                    string tmpStr = string.Empty;
                    string imgKey = string.Empty;
                    string label = string.Empty;
                    int LabelLength = 0;
                    try
                    {
                        // Reading the label can throw, for example for a drive with no media, so
                        // such drives are treated as unlabeled.
                        label = Drive.VolumeLabel;
                        LabelLength = label.Length;
                    }
                    catch
                    {
                        LabelLength = 0;
                    }
                    // Drive types other than the four listed leave tmpStr and imgKey empty, so
                    // they show the label, which may be empty, and the DriveUnknown icon.
                    switch (Drive.DriveType)
                    {
                        case DriveType.Fixed:
                            tmpStr = LabelLength == 0 ? "本地磁盘" : Drive.VolumeLabel;
                            imgKey = "DriveFixed";
                            break;
                        case DriveType.CDRom:
                            tmpStr = LabelLength == 0 ? "DVD 驱动器" : Drive.VolumeLabel;
                            imgKey = "DriveCDRom";
                            break;
                        case DriveType.Removable:
                            tmpStr = LabelLength == 0 ? "可移动磁盘" : Drive.VolumeLabel;
                            imgKey = "DriveRemovable";
                            break;
                        case DriveType.Network:
                            tmpStr = LabelLength == 0 ? "网络驱动器" : Drive.VolumeLabel;
                            imgKey = "DriveNetwork";
                            break;
                    }
                    // Text takes the form label (X:), e.g. a fixed drive D labeled Data becomes
                    // Data (D:); CorrectPath and the CurrentPath setter both parse this trailing
                    // drive in parentheses.
                    tmpStr = string.Format("{0} ({1})", tmpStr == string.Empty ? label : tmpStr, Drive.Name.ToUpper().TrimEnd('\\'));
                    if (imgKey == string.Empty)
                        imgKey = "DriveUnknown";
                    TreeNode newNODE = CreateTreeNode(tmpStr, imgKey);
                    // The tag keeps drive nodes out of the folder open and closed icon swap.
                    newNODE.Tag = "drive";
                    MyComputerNode.Nodes.Add(newNODE);
                    AddDirectories(newNODE);
                }
            }
            catch (IOException ie)
            {
                // Only IOException is caught; the message is shown and the drives added before it
                // stay in the tree.
                Utils.MessageBox_Error(ie.Message);
            }
            tvFolder.EndUpdate();
            // Expanding the root here fires BeforeExpand, which reloads each drive's subfolders.
            MyComputerNode.Expand();
        }
        private static string CorrectPath(string strPath)
        {
            // The root node's FullPath is exactly the root text, so it maps to an empty path.
            if (strPath.Length <= ROOT_TITLE.Length)
            {
                return string.Empty;
            }
            strPath = strPath.Remove(0, ROOT_TITLE.Length + 1);
            // A drive node's text ends with the drive in parentheses, so a colon second from the
            // end marks a drive node, e.g. Data (D:) becomes D:\.
            if (strPath.Substring(strPath.Length - 2, 1) == ":")
            {
                strPath = strPath.Substring(strPath.Length - 3, 2) + "\\";
            }
            else
            {
                // 盘符的右括号之后是路径分隔符或结尾（卷标中也可能有括号）
                int _end = (strPath + Path.DirectorySeparatorChar).IndexOf(")" + Path.DirectorySeparatorChar) + 1;
                // Example: for Data (old) (D:)\Photos the first ) followed by a separator is the
                // one after D:, _start lands after the ( before it, drive becomes D:\ and the
                // result is D:\Photos.
                int _start = strPath.LastIndexOf("(", _end - 1) + 1;
                string drive = strPath.Substring(_start, _end - 1 - _start).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
                strPath = Path.Combine(drive, strPath.Substring(_end).TrimStart(Path.DirectorySeparatorChar));
            }
            return strPath;
        }
        private static void AddDirectories(TreeNode tn)
        {
            // Children are rebuilt on each call, so folders created or deleted since the last load
            // show up.
            tn.Nodes.Clear();
            string strPath = tn.FullPath;
            strPath = CorrectPath(strPath);
            string[] dirList;
            try
            {
                // Any failure to list, such as denied access or a drive that is not ready, leaves
                // the node with no children.
                dirList = Directory.GetDirectories(strPath);
            }
            catch
            {
                return;
            }
            foreach (string dir in dirList)
            {
                string Name = Path.GetFileName(dir);
                // Names are compared case-sensitively, so only these three spellings get the
                // recycle icon.
                if (Name == "RECYCLER" || Name == "RECYCLED" || Name == "Recycled")
                {
                    tn.Nodes.Add(CreateTreeNode(Name, "Recycle"));
                }
                else
                {
                    tn.Nodes.Add(CreateTreeNode(Name, "FolderClose"));
                }
            }
        }
    }
}
