using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TreeView.Controls.Tree;
using TreeView.Controls.Tree.ExtendedCells;

namespace Client.TreeViews
{
    /// <summary>
    /// The file tree of the backup and restore tabs and of LocalBrowse: a TreeViewAdv with a check box
    /// and the columns Name, Size, Version and Date modified (the local tree removes Version).
    /// </summary>
    public class TreeControl : System.Windows.Forms.UserControl
    {
        public TreeViewAdv m_treeViewAdv;

        public TreeControl()
        {
            m_treeViewAdv = new TreeViewAdv { Dock = DockStyle.Fill };
            string[] names = { "Name", "Size", "Version", "Date modified" };
            string[] properties = { "Name", "Size", "Version", "Date" };
            int[] widths = { 380, 100, 70, 150 };
            m_treeViewAdv.NodeControls.Add(new NodeCheckBox { DataPropertyName = "IsChecked" });
            for (int i = 0; i < names.Length; i++)
            {
                TreeColumn column = new TreeColumn(names[i], widths[i]);
                m_treeViewAdv.Columns.Add(column);
                // The first column shows the item's text (its display name).
                m_treeViewAdv.NodeControls.Add(new NodeTextBox { ParentColumn = column, DataPropertyName = i == 0 ? "Text" : properties[i] });
            }
            Controls.Add(m_treeViewAdv);
        }
    }

    /// <summary>
    /// The check state of the local tree and the paths it selects: the backup set (EnumBkupSet), the
    /// special folders (EnumMyFilesSet) and the restore set (EnumRstSet), each with a working copy.
    /// </summary>
    public class TreeViewControl
    {
        public List<string> EnumBkupSet = new List<string>();
        public List<string> EnumBkupSetTmp = new List<string>();
        public List<string> EnumMyFilesSet = new List<string>();
        public List<string> EnumRefPathSet = new List<string>();
        public List<TreeNodeAdv> EnumNodeRefPathSet = new List<TreeNodeAdv>();
        public List<string> EnumRstSet = new List<string>();
        public List<string> EnumRstSetTmp = new List<string>();
        /// <summary>The top node of the local tree that holds the special folders.</summary>
        public TreeNodeAdv nodeRefDrive;

        /// <summary>Sets the check box of each parent above the node from its children: all checked, none, or part.</summary>
        public void ParentCheck(TreeNodeAdv node)
        {
            for (TreeNodeAdv parent = node.Parent; parent != null && parent.Tag is BaseItem; parent = parent.Parent)
            {
                int nChecked = 0, nUnchecked = 0;
                foreach (TreeNodeAdv child in parent.Children)
                {
                    CheckState state = ((BaseItem)child.Tag).IsChecked;
                    if (state == CheckState.Checked) nChecked++;
                    else if (state == CheckState.Unchecked) nUnchecked++;
                }
                ((BaseItem)parent.Tag).IsChecked = nChecked == parent.Children.Count ? CheckState.Checked
                    : nUnchecked == parent.Children.Count ? CheckState.Unchecked : CheckState.Indeterminate;
            }
        }

        /// <summary>Gives the children read below the node the node's own check state.</summary>
        public void RefreshColChildChecks(TreeNodeAdv node)
        {
            CheckState state = ((BaseItem)node.Tag).IsChecked;
            foreach (TreeNodeAdv child in node.Children)
            {
                ((BaseItem)child.Tag).IsChecked = state;
                RefreshColChildChecks(child);
            }
        }

        /// <summary>Unchecks the node and everything read below it.</summary>
        public void UncheckColTree(TreeNodeAdv node)
        {
            ((BaseItem)node.Tag).IsChecked = CheckState.Unchecked;
            RefreshColChildChecks(node);
        }

        /// <summary>Unchecks every node of the tree.</summary>
        public void UnCheckTreeView(TreeViewAdv tree)
        {
            foreach (TreeNodeAdv node in tree.Root.Children)
                UncheckColTree(node);
            tree.Invalidate();
        }

        /// <summary>The item as the sets keep it: a file by its path, a folder (or a drive letter's root) with a closing backslash.</summary>
        public static string SetPath(BaseItem item)
        {
            if (item.IsFile)
                return item.ItemPath;
            if (item.ItemPath.Length == 1 && char.IsLetter(item.ItemPath[0]))
                return item.ItemPath + ":\\";
            return item.ItemPath.EndsWith("/") ? item.ItemPath : item.ItemPath.TrimEnd('\\') + "\\";
        }

        /// <summary>
        /// Makes the set agree with the check boxes read below the node: a checked item stands for all
        /// it holds, a partly checked one is walked. An entry of the old set whose place below the node
        /// isn't read (a folder never expanded, or outside the node) stays, and stays pending in
        /// bkupSetTmp when it is below a partly checked folder.
        /// </summary>
        public void TraverseColTreeForBkSetSmart(TreeNodeAdv node, TreeNodeAdv start, ref List<string> bkupSet, ref List<string> bkupSetTmp)
        {
            node = Top(node);
            List<string> set = new List<string>(), pending = new List<string>();
            foreach (string entry in bkupSet.Union(bkupSetTmp))
            {
                TreeNodeAdv deepest = Deepest(node, entry);
                CheckState state = deepest == null ? CheckState.Indeterminate : ((BaseItem)deepest.Tag).IsChecked;
                if (deepest == null || (state == CheckState.Indeterminate && !Same(SetPath((BaseItem)deepest.Tag), entry)))
                {
                    set.Add(entry);
                    if (deepest != null)
                        pending.Add(entry);
                }
            }
            Collect(node, set);
            bkupSet = set.Distinct().ToList();
            bkupSetTmp = pending.Distinct().ToList();
        }

        /// <summary>The top item of the node's tree ("My Local", "My Account"): the sets span the whole tree.</summary>
        private static TreeNodeAdv Top(TreeNodeAdv node)
        {
            while (node.Parent != null && node.Parent.Tag is BaseItem)
                node = node.Parent;
            return node;
        }

        /// <summary>The deepest read node below node that is the entry or a folder holding it.</summary>
        private static TreeNodeAdv Deepest(TreeNodeAdv node, string entry)
        {
            foreach (TreeNodeAdv child in node.Children)
            {
                BaseItem item = child.Tag as BaseItem;
                if (item == null)
                    continue;
                string path = SetPath(item);
                if (Same(path, entry) || (!item.IsFile && Norm(entry).StartsWith(Norm(path))))
                    return Deepest(child, entry) ?? child;
            }
            return null;
        }

        /// <summary>A path with forward slashes, a doubled one (a root's item "/\\tmp") single.</summary>
        public static string Norm(string path)
        {
            return path.Replace('\\', '/').Replace("//", "/");
        }

        /// <summary>True when the two paths name the same item, whatever their slashes.</summary>
        public static bool Same(string a, string b)
        {
            return Norm(a).TrimEnd('/') == Norm(b).TrimEnd('/');
        }

        private static void Collect(TreeNodeAdv node, List<string> set)
        {
            foreach (TreeNodeAdv child in node.Children)
            {
                BaseItem item = child.Tag as BaseItem;
                if (item == null || item.IsChecked == CheckState.Unchecked)
                    continue;
                if (item.IsChecked == CheckState.Checked)
                {
                    string path = SetPath(item);
                    set.RemoveAll(e => Same(e, path) || (!item.IsFile && Norm(e).StartsWith(Norm(path))));
                    set.Add(path);
                }
                else
                    Collect(child, set);
            }
        }

        /// <summary>
        /// Unchecks the read items of the node's tree named in items (all of them with bAll) with all they
        /// hold, sets their parents' boxes again and takes them out of bkupSet.
        /// </summary>
        public void UncheckDeleteBkSet(TreeNodeAdv node, List<string> items, ref List<string> bkupSet, bool bAll)
        {
            Uncheck(Top(node), items, bAll);
            if (node.Tree != null)
                node.Tree.Invalidate();
            if (bAll)
                bkupSet.Clear();
            else
                bkupSet.RemoveAll(items.Contains);
        }

        private void Uncheck(TreeNodeAdv node, List<string> items, bool bAll)
        {
            foreach (TreeNodeAdv child in node.Children)
            {
                BaseItem item = child.Tag as BaseItem;
                if (item == null)
                    continue;
                if (bAll || items.Any(i => Same(i, SetPath(item))))
                {
                    UncheckColTree(child);
                    ParentCheck(child);
                }
                else
                    Uncheck(child, items, bAll);
            }
        }
    }
}
