/*
 * Handles tree events for the local backup tree and the `_treeViewRemote` restore tree. When a
 * node expands, its children get exclusion flags, formatted sizes and check states that match the
 * selection sets held by TVControl. Local nodes use `EnumBkupSet` and `EnumBkupSetTmp`; remote
 * nodes use `EnumRstSet` and `EnumRstSetTmp`. A pending path in a Tmp set moves into the main set
 * once its node appears under a parent that is not unchecked, or under a root. After the check
 * pass, expanded nodes are re-sorted by the active column. Click, check, special-folder and
 * recursive directory-size helpers share the same TVControl and `_treeView_Local` state.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Client.TreeViews;
using TreeView.Controls.Tree;

namespace Client.Forms
{
    public partial class Main_UI : Form
    {
        /// <summary>
        /// Runs in three stages: exclusion marking (local tree only), check-state propagation to
        /// the direct children of the expanded node, then sorting. Only direct children are
        /// touched, so deeper levels are handled when they are expanded in turn. Any exception is
        /// logged through `Write_Trace` and not rethrown, so a failure can leave some children
        /// updated and others untouched.
        /// </summary>
        private void _treeView_Expanded(object sender, TreeViewAdvEventArgs e)
        {
            try
            {
                // Any tree whose `Name` is not `"_treeViewRemote"` takes the local path below.
                // That path reads backup sets and exclusion data, while the remote path reads
                // restore sets.
                var treeView = sender as TreeViewAdv;

                if (treeView.Name != "_treeViewRemote")
                {
                    // `RefreshExcludeList` is called before the exclusion checks only when
                    // `Globalindex` is zero. Assigning zero again leaves it zero, so every such
                    // expansion reloads the list.
                    if (Globalindex == 0)
                    {
                        Globalindex = 0;
                        RefreshExcludeList();
                    }

                    // Each child's `Tag` must be a `BaseItem`. A null `Tag` throws at
                    // `item.IsFile`, which ends the whole handler in the catch block.
                    for (var nodeitem = 0; nodeitem < e.Node.Children.Count; nodeitem++)
                    {
                        var IsExcludeflag = false;
                        var item = (BaseItem) e.Node.Children[nodeitem].Tag;
                        if (item.IsFile)
                        {
                            // Files and folders go through the same partial-exclusion lookup,
                            // using the tag text. The first argument is false for files and true
                            // for folders.
                            IsExcludeflag = GetExcludepartialitem(false, e.Node.Children[nodeitem].Tag.ToString());
                        }
                        else
                        {
                            IsExcludeflag = GetExcludepartialitem(true, e.Node.Children[nodeitem].Tag.ToString());
                            // Directly under `"My Local"`, a child whose tag text is one character
                            // long is never marked excluded by the partial lookup. Other
                            // one-character names deeper in the tree are not exempt.
                            if ((e.Node.Tag != null) && ((BaseItem) e.Node.Tag).ToString() == "My Local" &&
                                (e.Node.Children[nodeitem].Tag.ToString().Length == 1))
                                IsExcludeflag = false;
                        }
                        // `IsExclude` is reassigned on every expansion, so a child that no longer
                        // matches the exclusion data is cleared again.
                        if (IsExcludeflag)
                            e.Node.Children[nodeitem].IsExclude = true;
                        else
                            e.Node.Children[nodeitem].IsExclude = false;
                        // A non-null entry in `Excludefolderfiles` under the child's tag text
                        // forces `IsExclude` to true. This holds even when the partial lookup
                        // returned false, so this check can only add exclusions.
                        var nodetemp = Excludefolderfiles[e.Node.Children[nodeitem].Tag.ToString()];
                        if (nodetemp != null)
                            e.Node.Children[nodeitem].IsExclude = true;
                    }
                }

                if (treeView.Name != "_treeViewRemote")
                {
                    // An expanded node with no `BaseItem` tag ends the handler here, before
                    // sorting, so such a node is not re-sorted.
                    var nbBaseItem = (BaseItem) e.Node.Tag;
                    if (nbBaseItem == null)
                        return;

                    // While backup paths are still pending in `EnumBkupSetTmp`, the `"My Local"`
                    // root is forced to Indeterminate. It then falls into the branch below that
                    // matches children against the selection sets, instead of the plain cascade.
                    if (nbBaseItem.ToString() == "My Local" && TVControl.EnumBkupSetTmp.Count > 0)
                        nbBaseItem.IsChecked = CheckState.Indeterminate;

                    // A fully checked parent cascades Checked to every direct child without
                    // consulting any selection set.
                    if (nbBaseItem.IsChecked == CheckState.Checked)
                    {
                        for (var i = 0; i < e.Node.Children.Count; i++)
                        {
                            var baseItem = (BaseItem) e.Node.Children[i].Tag;
                            if (baseItem.Size != null)
                            {
                                // A size is treated as raw unless a `"B"` appears after its first
                                // character. `"1024"` gives -1 and goes through `FormatSize`; `"12
                                // KB"` has its `"B"` at index 4 and is left alone. A string
                                // starting with `"B"` gives 0 and is also reformatted.
                                if (baseItem.Size.IndexOf("B") <= 0)
                                {
                                    baseItem.Size = FormatSize(baseItem.Size);
                                }
                            }

                            baseItem.IsChecked = CheckState.Checked;
                        }
                    }
                    else if (nbBaseItem.IsChecked == CheckState.Unchecked ||
                             nbBaseItem.IsChecked == CheckState.Indeterminate)
                    {
                        for (var i = 0; i < e.Node.Children.Count; i++)
                        {
                            var baseItem = (BaseItem) e.Node.Children[i].Tag;
                            if (baseItem.Size != null)
                            {
                                if (baseItem.Size.IndexOf("B") <= 0)
                                {
                                    baseItem.Size = FormatSize(baseItem.Size);
                                }
                            }

                            if (TVControl != null)
                            {
                                // Paths are looked up by exact `ItemPath` in either the committed
                                // set or the pending set. The partial-match branch below only runs
                                // when neither set holds the child's exact path.
                                if (TVControl.EnumBkupSet.Contains(baseItem.ItemPath) ||
                                    TVControl.EnumBkupSetTmp.Contains(baseItem.ItemPath))
                                {
                                    // A matched child becomes Checked only when its parent is not
                                    // Unchecked, or when its parent is the `"My Local"` root. The
                                    // path is committed to `EnumBkupSet` once, with no duplicates,
                                    // and `TVControl.ParentCheck` gets the child node.
                                    if (baseItem.Parent.IsChecked != CheckState.Unchecked ||
                                        baseItem.Parent.ToString() == "My Local")
                                    {
                                        ((BaseItem) e.Node.Children[i].Tag).IsChecked = CheckState.Checked;
                                        TVControl.ParentCheck(e.Node.Children[i]);
                                        if (!TVControl.EnumBkupSet.Contains(baseItem.ItemPath))
                                            TVControl.EnumBkupSet.Add(baseItem.ItemPath);
                                    }
                                    // The pending entry is removed whether or not the child was
                                    // checked. Under an unchecked non-root parent, the pending
                                    // path is therefore dropped without being committed.
                                    TVControl.EnumBkupSetTmp.Remove(baseItem.ItemPath);
                                }
                                else
                                {
                                    var itemTmp = "";
                                    // The child's display text becomes a match key. A
                                    // one-character name is treated as a drive, so `"C"` becomes
                                    // `"C:\"`; longer names just gain a backslash, so `"Docs"`
                                    // becomes `"Docs\"`.
                                    if (baseItem.ToString().Length > 1)
                                        itemTmp = baseItem.ToString() + "\\";
                                    else
                                        itemTmp = baseItem.ToString() + ":\\";
                                    // Each committed path is tested twice. Containing the key
                                    // anywhere gives Indeterminate, and equality gives Checked.
                                    // Both tests rerun for every entry, so the last matching entry
                                    // decides. For key `"Docs\"`, the set `{"Docs\",
                                    // "C:\Docs\a.txt"}` ends Indeterminate, while the reverse
                                    // order ends Checked.
                                    foreach (var selecteditem in TVControl.EnumBkupSet)
                                    {
                                        if (selecteditem.IndexOf(itemTmp) >= 0)
                                        {
                                            //if partial selectin then nb uses indetermine  2.27.06.92
                                            if (baseItem.Parent.ToString() == "My Local")
                                            {
                                                ((BaseItem) e.Node.Children[i].Tag).IsChecked = CheckState.Indeterminate;
                                            }
                                            else if (baseItem.Parent.ToString() != "My Local" &&
                                                     baseItem.Parent.IsChecked != CheckState.Unchecked)
                                            {
                                                ((BaseItem) e.Node.Children[i].Tag).IsChecked = CheckState.Indeterminate;
                                            }
                                        }

                                        // An exact match means the folder itself was selected. It
                                        // is only applied under `"My Local"` or under a parent
                                        // that is not Unchecked.
                                        if (selecteditem == itemTmp)
                                        {
                                            //if 100% selection then nb uses check 
                                            if (baseItem.Parent.ToString() == "My Local")
                                            {
                                                ((BaseItem) e.Node.Children[i].Tag).IsChecked = CheckState.Checked;
                                            }
                                            else if (baseItem.Parent.ToString() != "My Local" &&
                                                     baseItem.Parent.IsChecked != CheckState.Unchecked)
                                            {
                                                ((BaseItem) e.Node.Children[i].Tag).IsChecked = CheckState.Checked;
                                            }
                                        }
                                    }

                                    // Pending paths are matched the same way, except a partial
                                    // match cannot downgrade a child that is already Checked. An
                                    // exact match in `EnumBkupSetTmp` therefore survives later
                                    // partial matches.
                                    foreach (var selecteditem in TVControl.EnumBkupSetTmp)
                                    {
                                        if (selecteditem == itemTmp)
                                        {
                                            //if 100% selection then nb uses check 
                                            if (baseItem.Parent.ToString() == "My Local")
                                            {
                                                ((BaseItem) e.Node.Children[i].Tag).IsChecked = CheckState.Checked;
                                            }
                                            else if (baseItem.Parent.ToString() != "My Local" &&
                                                     baseItem.Parent.IsChecked != CheckState.Unchecked)
                                            {
                                                ((BaseItem) e.Node.Children[i].Tag).IsChecked = CheckState.Checked;
                                            }
                                        }
                                        else
                                        {
                                            // The substring test uses `IndexOf(itemTmp) >= 0`, so
                                            // the key may appear anywhere in the pending path, not
                                            // only at its start.
                                            if ((selecteditem.IndexOf(itemTmp) >= 0) &&
                                                (((BaseItem) e.Node.Children[i].Tag).IsChecked != CheckState.Checked))
                                            {
                                                //if partial selectin then nb uses indetermine  2.27.06.92
                                                if (baseItem.Parent.ToString() == "My Local")
                                                {
                                                    ((BaseItem) e.Node.Children[i].Tag).IsChecked =
                                                        CheckState.Indeterminate;
                                                }
                                                else if (baseItem.Parent.ToString() != "My Local" &&
                                                         baseItem.Parent.IsChecked != CheckState.Unchecked)
                                                {
                                                    ((BaseItem) e.Node.Children[i].Tag).IsChecked =
                                                        CheckState.Indeterminate;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // The remote tree mirrors the local logic, but compares slash-separated paths
                    // against `EnumRstSet` and `EnumRstSetTmp`. Its roots are `"My Account"` and
                    // `"My Device"`.
                    var nbBaseItem = (BaseItem) e.Node.Tag;
                    var itemPath = string.Empty;
                    if (nbBaseItem == null)
                        return;

                    // Either remote root is forced to Indeterminate whenever any restore path is
                    // selected. Its children then go through set matching instead of a blanket
                    // check.
                    if (nbBaseItem.ToString() == "My Account" || nbBaseItem.ToString() == "My Device")
                    {
                        if (TVControl.EnumRstSet.Count > 0)
                            nbBaseItem.IsChecked = CheckState.Indeterminate;
                    }

                    // A checked remote parent cascades Checked to every direct child. Children
                    // without a `BaseItem` tag are skipped rather than throwing.
                    if (nbBaseItem.IsChecked == CheckState.Checked)
                    {
                        for (var i = 0; i < e.Node.Children.Count; i++)
                        {
                            var baseItem = (BaseItem) e.Node.Children[i].Tag;

                            if (baseItem == null)
                                continue;

                            // Unlike the local branch, an empty size string is also skipped here,
                            // since `IsNullOrEmpty` is tested instead of only null.
                            if (!string.IsNullOrEmpty(baseItem.Size))
                            {
                                if (baseItem.Size.IndexOf("B") <= 0)
                                {
                                    baseItem.Size = FormatSize(baseItem.Size);
                                }
                            }
                            //6.18 recursivly sets the children's isChecked property to true
                            baseItem.IsChecked = CheckState.Checked;
                        }
                    }
                    else if (nbBaseItem.IsChecked == CheckState.Unchecked ||
                             nbBaseItem.IsChecked == CheckState.Indeterminate)
                    {
                        // In this branch each child must carry a `BaseItem` tag, because `Size`
                        // and `ItemPath` are read without a null check.
                        for (var i = 0; i < e.Node.Children.Count; i++)
                        {
                            var baseItem = (BaseItem) e.Node.Children[i].Tag;

                            if (!string.IsNullOrEmpty(baseItem.Size))
                            {
                                if (baseItem.Size.IndexOf("B") <= 0)
                                {
                                    baseItem.Size = FormatSize(baseItem.Size);
                                }
                            }

                            if (TVControl != null)
                            {
                                // `ItemPath` is normalized to the form used by the restore sets.
                                // Backslashes become slashes, a leading slash is ensured, and
                                // folders get a trailing slash. For files, everything from the
                                // last colon is dropped, so `"Docs\a.txt:7"` becomes
                                // `"/Docs/a.txt"`.
                                itemPath = baseItem.ItemPath.Replace('\\', '/');
                                if (!itemPath.StartsWith("/"))
                                    itemPath = '/' + itemPath;
                                if (!baseItem.IsFile && !itemPath.EndsWith("/"))
                                    itemPath = itemPath + '/';
                                if (baseItem.IsFile)
                                {
                                    var CharPostion = itemPath.LastIndexOf(':');
                                    if (CharPostion >= 0)
                                    {
                                        itemPath = itemPath.Remove(CharPostion);
                                    }
                                }

                                // A stripped copy of `EnumRstSet` is built with each entry cut at
                                // its last colon, the same rule used for files. This is rebuilt
                                // for every child, so its cost grows with children times restore
                                // entries.
                                var tempItemPath = new List<string>();
                                var tempItemPath1 = string.Empty;
                                foreach (var path in TVControl.EnumRstSet)
                                {
                                    tempItemPath1 = path;
                                    var CharPostion = tempItemPath1.LastIndexOf(':');
                                    if (CharPostion >= 0)
                                    {
                                        tempItemPath1 = tempItemPath1.Remove(CharPostion);
                                    }

                                    tempItemPath.Add(tempItemPath1);
                                }

                                //6.17 Checking the file paths selected for Restore in File explorer with items in TreeView and set appropriate Isocheck values to the items.
                                if (tempItemPath.Contains(itemPath) || TVControl.EnumRstSetTmp.Contains(itemPath))
                                {
                                    // A child becomes Checked only under a parent that is not
                                    // Unchecked, or directly under either remote root. The
                                    // normalized path is added to `EnumRstSet` only when the
                                    // stripped copy lacks it, which avoids duplicate commits.
                                    if (baseItem.Parent.IsChecked != CheckState.Unchecked ||
                                        baseItem.Parent.ToString() == "My Account" ||
                                        baseItem.Parent.ToString() == "My Device")
                                    {
                                        ((BaseItem) e.Node.Children[i].Tag).IsChecked = CheckState.Checked;
                                        //6.17 Update the parent item isChecked property based on its childern isChecked property
                                        TVControl.ParentCheck(e.Node.Children[i]);
                                        if (!tempItemPath.Contains(itemPath))
                                            TVControl.EnumRstSet.Add(itemPath);
                                    }
                                    // As on the local side, the pending entry is removed even when
                                    // the parent's state blocked the check.
                                    TVControl.EnumRstSetTmp.Remove(itemPath);
                                }
                                else
                                {
                                    // The partial-match key is built by the same normalization as
                                    // `itemPath`. A folder `"Docs"` gives `"/Docs/"`, so it
                                    // matches committed entries such as `"/Docs/a.txt"`.
                                    var itemTmp = "";
                                    itemTmp = baseItem.ItemPath.Replace('\\', '/');
                                    if (!itemTmp.StartsWith("/"))
                                        itemTmp = '/' + itemTmp;
                                    if (!baseItem.IsFile && !itemTmp.EndsWith("/"))
                                        itemTmp = itemTmp + '/';
                                    if (baseItem.IsFile)
                                    {
                                        var CharPostion = itemTmp.LastIndexOf(':');
                                        if (CharPostion >= 0)
                                        {
                                            itemTmp = itemTmp.Remove(CharPostion);
                                        }
                                    }

                                    foreach (var selecteditem in tempItemPath)
                                    {
                                        // Committed restore paths must start with the key
                                        // (`IndexOf == 0`) to count as partial, unlike the pending
                                        // loop below, which accepts the key anywhere. The last
                                        // matching entry decides between Indeterminate and
                                        // Checked, as on the local side.
                                        if (selecteditem.IndexOf(itemTmp) == 0)
                                        {
                                            //if partial selectin then nb uses indetermine  2.27.06.92
                                            if (baseItem.Parent.ToString() == "My Account" ||
                                                baseItem.Parent.ToString() == "My Device")
                                            {
                                                ((BaseItem) e.Node.Children[i].Tag).IsChecked = CheckState.Indeterminate;
                                            }
                                            else if (baseItem.Parent.ToString() != "My Account" &&
                                                     baseItem.Parent.ToString() != "My Device" &&
                                                     baseItem.Parent.IsChecked != CheckState.Unchecked)
                                            {
                                                ((BaseItem) e.Node.Children[i].Tag).IsChecked = CheckState.Indeterminate;
                                            }
                                        }

                                        // Equality with the key means the whole item was chosen
                                        // for restore, giving Checked under a root or under a
                                        // parent that is not Unchecked.
                                        if (selecteditem == itemTmp)
                                        {
                                            //if 100% selection then nb uses check 
                                            if (baseItem.Parent.ToString() == "My Account" ||
                                                baseItem.Parent.ToString() == "My Device")
                                            {
                                                ((BaseItem) e.Node.Children[i].Tag).IsChecked = CheckState.Checked;
                                            }
                                            else if (baseItem.Parent.ToString() != "My Account" &&
                                                     baseItem.Parent.ToString() != "My Device" &&
                                                     baseItem.Parent.IsChecked != CheckState.Unchecked)
                                            {
                                                ((BaseItem) e.Node.Children[i].Tag).IsChecked = CheckState.Checked;
                                            }
                                        }
                                    }

                                    // Pending restore paths give Checked on equality. A partial
                                    // match, found anywhere in the string, only sets Indeterminate
                                    // when the child is not already Checked.
                                    foreach (var selecteditem in TVControl.EnumRstSetTmp)
                                    {
                                        if (selecteditem == itemTmp)
                                        {
                                            //if 100% selection then nb uses check 
                                            if (baseItem.Parent.ToString() == "My Account" ||
                                                baseItem.Parent.ToString() == "My Device")
                                            {
                                                ((BaseItem) e.Node.Children[i].Tag).IsChecked = CheckState.Checked;
                                            }
                                            else if (baseItem.Parent.ToString() != "My Account" &&
                                                     baseItem.Parent.ToString() != "My Device" &&
                                                     baseItem.Parent.IsChecked != CheckState.Unchecked)
                                            {
                                                ((BaseItem) e.Node.Children[i].Tag).IsChecked = CheckState.Checked;
                                            }
                                        }
                                        else
                                        {
                                            if ((selecteditem.IndexOf(itemTmp) >= 0) &&
                                                (((BaseItem) e.Node.Children[i].Tag).IsChecked != CheckState.Checked))
                                            {
                                                //if partial selectin then nb uses indetermine  2.27.06.92
                                                if (baseItem.Parent.ToString() == "My Account" ||
                                                    baseItem.Parent.ToString() == "My Device")
                                                {
                                                    ((BaseItem) e.Node.Children[i].Tag).IsChecked =
                                                        CheckState.Indeterminate;
                                                }
                                                else if (baseItem.Parent.ToString() != "My Account" &&
                                                         baseItem.Parent.ToString() != "My Device" &&
                                                         baseItem.Parent.IsChecked != CheckState.Unchecked)
                                                {
                                                    ((BaseItem) e.Node.Children[i].Tag).IsChecked =
                                                        CheckState.Indeterminate;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // Sorting runs only when the tree has an active sort column. The expanded node's
                // children are sorted by that column, then `FullUpdate` repaints the tree so the
                // new order and check states show.
                if (sender is TreeViewAdv)
                {
                    var tempTreeView = sender as TreeViewAdv;
                    //Sorting nodes after the nodes are expended
                    if (tempTreeView.SortedColumn != null)
                    {
                        SortTreeview(e.Node, tempTreeView.SortedColumn);
                        tempTreeView.FullUpdate();
                    }
                }                
            }
            catch (Exception ex)
            {
                // Errors are logged with the handler name as prefix and otherwise swallowed, so a
                // failed expansion still leaves the node open.
                Write_Trace("_treeView_Expanded:  " + ex.Message);
            }
        }

        private void NodeUnCheck(object sender, TreeNodeAdvMouseEventArgs e)
        {
        }

        /// <summary>
        /// Marks the click as handled whenever loading was cancelled, which stops further click
        /// processing, and returns early in that case.
        /// </summary>
        private void NodeMouseClick(object sender, TreeNodeAdvMouseEventArgs e)
        {
            try
            {
                e.Handled = loadCancelled;
                if (loadCancelled)
                    return;

                // The match is on the node's text containing the Desktop or Documents folder path.
                // `Environment.GetFolderPath` returns an empty string when a folder is
                // unavailable, and any text contains an empty string, so such a click always
                // matches.
                if (e.Node.ToString().Contains(Environment.GetFolderPath(Environment.SpecialFolder.Desktop)) ||
                    e.Node.ToString().Contains(Environment.GetFolderPath(Environment.SpecialFolder.Personal)))
                {
                    // The index path is fixed: the third child of the first root child of
                    // `_treeView_Local`. It throws if the local tree has fewer children, which the
                    // catch below logs.
                    var desktopBaseItemtemp = _treeView_Local.Root.Children[0].Children[2];
                    TVControl.UncheckColTree(desktopBaseItemtemp);
                }
            }
            catch (Exception ex)
            {
                Write_Trace("NodeMouseClick:  " + ex.Message);
            }
        }

        /// <summary>
        /// Acts only when the given node's text is one character, the node is Checked, and
        /// `EnumMyFilesSet` is non-empty. Every top-level sibling whose text is longer and begins
        /// with that character is then checked, and its children are refreshed through
        /// `TVControl.RefreshColChildChecks`.
        /// </summary>
        public void checkSpecialfolder(TreeNodeAdv nodebase)
        {
            try
            {
                var nodeBase = (BaseItem) nodebase.Tag;

                if ((nodeBase.ToString().Length == 1) && (nodeBase.IsChecked == CheckState.Checked) &&
                    (TVControl.EnumMyFilesSet.Count > 0))
                {
                    //5.5.0.15 added to make second time check for special folders this called from children check to parent check, its required to check bottom level's parent check and top level's checkbox
                    for (var childItem = 0; childItem < _treeView_Local.Root.Children[0].Children.Count; childItem++)
                    {
                        //6.1 top level specialfolders eg c:\ to all
                        var nodeitem = _treeView_Local.Root.Children[0].Children[childItem];
                        var baseitem = (BaseItem) nodeitem.Tag;
                        // The length test guards `Substring`, and excludes the node itself. For
                        // node `"C"`, a sibling `"C:\Users\Me\Desktop"` matches, while `"C"`
                        // itself and `"D:\Data"` do not. The comparison is case-sensitive.
                        if (baseitem.ToString().Length > nodeBase.ToString().Length)
                        {
                            var compare = baseitem.ToString().Substring(0, nodeBase.ToString().Length);
                            if (compare == nodeBase.ToString())
                            {
                                baseitem.IsChecked = CheckState.Checked;
                                TVControl.RefreshColChildChecks(nodeitem);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Write_Trace("CheckSpecialfolder:  " + ex.Message);
            }
        }

        /// <summary>
        /// `Control.Refresh` invalidates the whole form and repaints it at once, so check-box
        /// changes appear without waiting for the message loop.
        /// </summary>
        private void NodeCheck(object sender, TreeNodeAdvMouseEventArgs e)
        {
            this.Refresh();
        }

        /// <summary>
        /// Sums file lengths in `directory`, then recurses into every subdirectory, so the result
        /// is the total byte count of the subtree.
        /// </summary>
        private long GetDirectorySize(DirectoryInfo directory)
        {
            try
            {
                long directorySize = 0;
                var files = directory.GetFiles();

                foreach (var file in files)
                {
                    directorySize += file.Length;
                }

                var directories = directory.GetDirectories();

                foreach (var dir in directories)
                {
                    directorySize += GetDirectorySize(dir);
                }
                return directorySize;
            }
            catch (Exception ex)
            {
                // An exception at one level returns 0 for that directory. Sizes already summed
                // there are lost, but the caller keeps its own totals. With a 10-byte file in the
                // root and an unreadable subfolder, the result is 10.
                Write_Trace("GetDirectorySize: " + ex.Message);
                return 0;
            }
        }
    }
}
