using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace UserControls
{
    /// <summary>
    /// The folder tree of this machine that the two pickers below show: its drives (the root folder, and with
    /// IncludeNetworkDrive the network mounts) and their folders, filled when a node expands. A node's path is
    /// built as the product builds paths, the parent's path and the name joined by a backslash ("/" + "tmp",
    /// then "/tmp\backup"), so the callers' splitting at the last backslash finds the folder and the name.
    /// </summary>
    public abstract class LocalBrowseDialog : Form
    {
        protected readonly TreeView tree;
        protected readonly TextBox txtPath;
        private readonly Label lblCaption;
        private readonly Button btnOK;

        protected LocalBrowseDialog()
        {
            lblCaption = new Label() { Dock = DockStyle.Top, Height = 36, Padding = new Padding(8, 8, 8, 0) };
            tree = new TreeView() { Dock = DockStyle.Fill, HideSelection = false };
            tree.BeforeExpand += (s, e) => FillNode(e.Node);
            txtPath = new TextBox() { Dock = DockStyle.Bottom };
            tree.AfterSelect += (s, e) => txtPath.Text = (string)e.Node.Tag;
            var pnlButtons = new FlowLayoutPanel() { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 40, Padding = new Padding(8) };
            var btnCancel = new Button() { Text = "Cancel", DialogResult = DialogResult.Cancel, Width = 80 };
            btnOK = new Button() { Text = "OK", Width = 80 };
            btnOK.Click += (s, e) => { if (Accept()) DialogResult = DialogResult.OK; };
            pnlButtons.Controls.Add(btnCancel);
            pnlButtons.Controls.Add(btnOK);
            Controls.Add(tree);
            Controls.Add(lblCaption);
            Controls.Add(txtPath);
            Controls.Add(pnlButtons);
            CancelButton = btnCancel;
            Font = new Font("Arial", 9F);
            StartPosition = FormStartPosition.CenterScreen;
            MinimizeBox = false;
            ShowInTaskbar = false;
            Size = new Size(460, 480);
        }

        /// <summary>The text above the tree (and the window title).</summary>
        public string Caption
        {
            get { return lblCaption.Text; }
            set { lblCaption.Text = Text = value; }
        }

        /// <summary>With true the network drives of this machine are roots too.</summary>
        public bool IncludeNetworkDrive { get; set; }

        /// <summary>Takes the choice when OK is pressed; false keeps the dialog open.</summary>
        protected abstract bool Accept();

        /// <summary>The files a folder node lists besides its folders (none for the folder picker).</summary>
        protected virtual IEnumerable<string> ListFiles(string folder)
        {
            return new string[0];
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            var roots = new List<string>() { Path.GetPathRoot(Path.GetTempPath()) };
            if (IncludeNetworkDrive)
                roots.AddRange(DriveInfo.GetDrives().Where(d => d.DriveType == DriveType.Network).Select(d => d.Name));
            foreach (string root in roots.Distinct())
                AddNode(tree.Nodes, root, root, true);
        }

        /// <summary>The path of a child of the folder: joined by a backslash unless the folder ends with a separator.</summary>
        protected static string ChildPath(string folder, string name)
        {
            return folder.EndsWith("/") || folder.EndsWith("\\") ? folder + name : folder + "\\" + name;
        }

        private static TreeNode AddNode(TreeNodeCollection nodes, string text, string path, bool isFolder)
        {
            TreeNode node = nodes.Add(text);
            node.Tag = path;
            node.Name = isFolder ? "folder" : "file";
            if (isFolder)
                node.Nodes.Add(string.Empty);
            return node;
        }

        private void FillNode(TreeNode node)
        {
            if (node.Nodes.Count != 1 || node.Nodes[0].Tag != null)
                return;
            node.Nodes.Clear();
            string folder = (string)node.Tag;
            try
            {
                foreach (string dir in Directory.GetDirectories(folder).OrderBy(d => d, StringComparer.OrdinalIgnoreCase))
                    AddNode(node.Nodes, Path.GetFileName(dir), ChildPath(folder, Path.GetFileName(dir)), true);
                foreach (string file in ListFiles(folder))
                    AddNode(node.Nodes, Path.GetFileName(file), ChildPath(folder, Path.GetFileName(file)), false);
            }
            catch (Exception)
            {
                // A folder that can't be read is shown without content.
            }
        }

        /// <summary>The path in the path box in the tree's form (a typed "/tmp/backup" is "/tmp\backup"); "" when empty.</summary>
        protected string TypedPath
        {
            get
            {
                string text = txtPath.Text.Trim();
                string root = Path.GetPathRoot(Path.GetTempPath());
                if (text == string.Empty || !text.StartsWith(root))
                    return text;
                return root + string.Join("\\", text.Substring(root.Length).Split(new[] { '/', '\\' }, StringSplitOptions.RemoveEmptyEntries));
            }
        }

        /// <summary>True when the node is a folder.</summary>
        protected static bool IsFolder(TreeNode node)
        {
            return node.Name == "folder";
        }
    }

    /// <summary>Picks a folder of this machine: SelectedFolder is the folder of the path box (the selected node's).</summary>
    public class LocalFolderBrowseDialog : LocalBrowseDialog
    {
        public string SelectedFolder { get; private set; }

        protected override bool Accept()
        {
            if (!Directory.Exists(TypedPath))
                return false;
            SelectedFolder = TypedPath;
            return true;
        }
    }

    /// <summary>
    /// Picks files of this machine that match Filter ("*.dmp"): the checked file nodes with IsMultiSelect, else
    /// (or when none is checked) the file of the path box; FileNames holds their paths.
    /// </summary>
    public class LocalFileBrowseDialog : LocalBrowseDialog
    {
        private bool multiSelect;

        public LocalFileBrowseDialog()
        {
            Filter = "*.*";
            FileNames = new List<string>();
        }

        public string Filter { get; set; }

        public List<string> FileNames { get; private set; }

        public bool IsMultiSelect
        {
            get { return multiSelect; }
            set { multiSelect = tree.CheckBoxes = value; }
        }

        protected override IEnumerable<string> ListFiles(string folder)
        {
            return Directory.GetFiles(folder, Filter).OrderBy(f => f, StringComparer.OrdinalIgnoreCase);
        }

        protected override bool Accept()
        {
            FileNames = new List<string>();
            if (IsMultiSelect)
                CollectChecked(tree.Nodes);
            if (FileNames.Count == 0 && File.Exists(TypedPath))
                FileNames.Add(TypedPath);
            return FileNames.Count > 0;
        }

        private void CollectChecked(TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                if (node.Checked && !IsFolder(node))
                    FileNames.Add((string)node.Tag);
                CollectChecked(node.Nodes);
            }
        }
    }
}
