using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Client.ClientTORBETOROperations;
using Client.TreeViews;
using Client.Utility;
using IDComponent.Utility;
using TreeView.Controls.Tree;
using TreeView.Model;
using UserControls;

namespace Client.Forms
{
    /// <summary>
    /// The restore tab: the backed-up tree, restore, search and paging, versions, rename, create folder,
    /// share, delete, trash, the restore-set list and snapshots.
    /// </summary>
    public partial class Main_UI
    {
        private bool m_bRestoreTabReady;

        /// <summary>
        /// After a login: the backed-up tree reads the account (the portable folder for the portable
        /// types) through the engine; the restore-set menu, the search menu's versions and the back
        /// picture get their handlers once.
        /// </summary>
        private void LoadRemoteTree()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(LoadRemoteTree));
                return;
            }
            if (!m_bRestoreTabReady)
            {
                m_bRestoreTabReady = true;
                mnu_RstsetSelItemsDelete.Click += (s, e) => DeleteRestoreSetItems(false);
                mnu_RstsetAllItemsDelete.Click += (s, e) => DeleteRestoreSetItems(true);
                mnu_GetProperties.Click += (s, e) => mnu_GetFolderSize_Click(s, e);
                mnuSearchVersion.Click += mnu_Version_Click;
                pic_Back.Click += (s, e) => CloseSearchWindow();
                _treeView_Remote.NodeCheck += (s, e) => LoadRestoreSet();
                // The search and trash rows carry the version after the name (Search.AddingItemsToListView).
                if (!UserDetails.GetUserDetailsObj().bIsRsyncUser)
                    listView_Search.m_ListViewControl.Columns.Insert(1, new ColumnHeader() { Text = "Version", Width = 70, Tag = "int" });
            }
            GlobalOperation objGlobalOp = new GlobalOperation();
            objPortableLDBUtil = new Util(objGlobalOp.sLogPath, objGlobalOp.sEXEPath);
            m_FBModel = new FolderBrowserModel("Remote");
            _treeView_Remote.Model = new SortedTreeModel(m_FBModel);
            if (_treeView_Remote.Root.Children.Count > 0)
                _treeView_Remote.SelectedNode = _treeView_Remote.Root.Children[0];
        }

        #region Restore

        private void pictRestore_Click(object sender, EventArgs e)
        {
            CloseDisconnectForm();
        }

        private void pictReststop_Click(object sender, EventArgs e)
        {
            if (bRestoreIsRunning && MessageBoxForm.Show("Are you sure you want to stop the restore?", "", MessageBoxFormButtons.YesNo) == DialogResult.Yes)
                StopRestoreTransfer(false);
        }

        /// <summary>Enter in the destination box starts the restore.</summary>
        private void txtbox_RestoreDestination_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                e.SuppressKeyPress = true;
                pictRestore_MouseUp(pictRestore, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
            }
        }

        /// <summary>A typed destination is kept as the browsed one is (RestoreDestination.txt).</summary>
        private void txtbox_RestoreDestination_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
            {
                e.Handled = true;
                return;
            }
            GlobalOperation objGlobalOp = new GlobalOperation();
            string sText = txtbox_RestoreDestination.Text;
            BeginInvoke(new MethodInvoker(delegate
            {
                if (txtbox_RestoreDestination.Text != sText)
                    new Util(objGlobalOp.sLogPath, objGlobalOp.sEXEPath).WriteFile(objGlobalOp.sLogPath + IBCOMMON + "\\", "RestoreDestination.txt", txtbox_RestoreDestination.Text, Encoding.Unicode);
            }));
        }

        /// <summary>The paths of the topmost checked items under the node ("/a/b/" for a folder, "/a/c.txt:size" for a file).</summary>
        private void CollectChecked(TreeNodeAdv node, List<string> lstItems)
        {
            foreach (TreeNodeAdv child in node.Children)
            {
                BaseItem item = child.Tag as BaseItem;
                if (item == null || item is ExpanderItem)
                    continue;
                bool bRoot = item.ItemPath == "My Account" || item.ItemPath == "My Device";
                if (item.IsChecked == CheckState.Checked && !bRoot)
                {
                    string sPath = "/" + item.ItemPath.Replace('\\', '/').TrimStart('/');
                    lstItems.Add(item.IsFile ? sPath + ":" + Util.GetProperBytes(item.Size) : sPath.TrimEnd('/') + "/");
                }
                else
                    CollectChecked(child, lstItems);
            }
        }

        /// <summary>The restore set: the checked items of the backed-up tree, listed and kept in RestoresetData.txt.</summary>
        public void LoadRestoreSet()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(LoadRestoreSet));
                return;
            }
            List<string> lstItems = new List<string>();
            CollectChecked(_treeView_Remote.Root, lstItems);
            TVControl.EnumRstSet = lstItems;
            Sch_LV_Restoreset.Items.Clear();
            foreach (string sItem in lstItems)
                Sch_LV_Restoreset.Items.Add(System.Text.RegularExpressions.Regex.Replace(sItem, ":[0-9]*$", ""), sItem.EndsWith("/") ? 0 : 1).Tag = sItem;
            GlobalOperation objGlobalOp = new GlobalOperation();
            if (objGlobalOp.sUsername != "")
            {
                Directory.CreateDirectory(objGlobalOp.sAppPath + IBCOMMON + "\\" + objGlobalOp.sUsername);
                File.WriteAllText(objGlobalOp.sAppPath + IBCOMMON + "\\" + objGlobalOp.sUsername + "\\RestoresetData.txt", string.Join(Environment.NewLine, lstItems), Encoding.Unicode);
            }
        }

        /// <summary>Removes the selected (or all) items of the restore-set list and unchecks them in the tree.</summary>
        private void DeleteRestoreSetItems(bool bAll)
        {
            List<string> lstRemove = (bAll ? Sch_LV_Restoreset.Items.Cast<ListViewItem>() : Sch_LV_Restoreset.SelectedItems.Cast<ListViewItem>()).Select(i => (string)i.Tag).ToList();
            if (lstRemove.Count == 0)
                return;
            Stack<TreeNodeAdv> nodes = new Stack<TreeNodeAdv>(_treeView_Remote.Root.Children);
            while (nodes.Count > 0)
            {
                TreeNodeAdv node = nodes.Pop();
                foreach (TreeNodeAdv child in node.Children)
                    nodes.Push(child);
                BaseItem item = node.Tag as BaseItem;
                if (item != null && item.IsChecked != CheckState.Unchecked && lstRemove.Any(r => System.Text.RegularExpressions.Regex.Replace(r, ":[0-9]*$", "").Trim('/') == item.ItemPath.Replace('\\', '/').Trim('/')))
                {
                    TVControl.UncheckColTree(node);
                    TVControl.ParentCheck(node);
                }
            }
            _treeView_Remote.Invalidate();
            LoadRestoreSet();
        }

        private void Sch_LV_Restoreset_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
                DeleteRestoreSetItems(false);
        }

        /// <summary>
        /// Restores the checked items of the tree (or of the search/trash list, or the dragged item) to the
        /// destination, one version (the engine's version number; "0" the latest) when sVersion is given.
        /// </summary>
        public void StartRestore(bool bFromSearch, string sVersion)
        {
            GlobalOperation objGlobalOp = new GlobalOperation();
            string sUserFolder = objGlobalOp.sAppPath + IBCOMMON + "\\" + objGlobalOp.sUsername + "\\";
            string sSetFile;
            if (bDoDragDropRestore)
                sSetFile = sUserFolder + "DragDropRestoreSet.txt";
            else if (bFromSearch)
            {
                if (!WriteDataToRestoreFile())
                {
                    ShowNotSelected();
                    return;
                }
                sSetFile = sUserFolder + "ListViewRestoreSet.txt";
            }
            else
            {
                LoadRestoreSet();
                if (TVControl.EnumRstSet.Count == 0)
                {
                    ShowNotSelected();
                    return;
                }
                sSetFile = sUserFolder + "RestoresetData.txt";
            }
            if (!bDoDragDropRestore && txtbox_RestoreDestination.Text.Trim() == "")
            {
                MessageBoxForm.Show("Select the restore location", "", MessageBoxFormButtons.OK);
                return;
            }
            if (!bDoDragDropRestore)
                UserDetails.GetUserDetailsObj().sDragDropTarget = "";
            RunRestore(sSetFile, sVersion);
        }

        /// <summary>Runs UIRestore on the set file with the progress panel shown; returns when the restore has ended (and quits when a close stopped it).</summary>
        private void RunRestore(string sSetFile, string sVersion)
        {
            bRestoreIsRunning = true;
            bRestoreShowProgreesPanel = true;
            WriteTerminateFile("restore_term.txt", "0");
            SetResetRestoreProgressctl(true);
            pnl_MainUI_ProgRest.Visible = true;
            pnl_MainUI_ProgRest.BringToFront();
            // The run pumps the window's messages until it ends: the button (or the strip's restore icon of the search
            // or trash list) lets go of the mouse first, as Backup now does.
            pictRestore.Capture = Restore_Search.Capture = Restore_Trash.Capture = false;
            new UIRestore(Handle.ToInt64(), objGlobal).cont_Restore(false, sSetFile, sVersion);
            if (bCloseAfterBackup)
                ApplicationClose();
        }

        /// <summary>The end of a restore: the progress panel goes, the tree and list are usable again (UIRestore clears the running flag when its run returns, so a close that stopped it quits then).</summary>
        public void RestoreEnd()
        {
            bRestoreShowProgreesPanel = false;
            SetResetRestoreProgressctl(false);
            pnl_MainUI_ProgRest.Visible = false;
            UserDetails.GetUserDetailsObj().sDragDropTarget = "";
            ShowProcessing(false, "");
        }

        /// <summary>The summary of a backup or restore: Yes opens the logs, OK the destination; none for a backup or restore the close stopped.</summary>
        public DialogResult DisplaySummary(string sSummary, bool bBackup)
        {
            if (InvokeRequired)
                return (DialogResult)Invoke(new Func<DialogResult>(() => DisplaySummary(sSummary, bBackup)));
            if (bCloseAfterBackup)
                return DialogResult.Cancel;
            string sTitle = (bBackup ? "Backup" : "Restore") + " Summary";
            if (MessageBoxForm.Show(sTitle + sSummary + Environment.NewLine + Environment.NewLine + "View the log?", sTitle, MessageBoxFormButtons.YesNo) == DialogResult.Yes)
                return DialogResult.Yes;
            return DialogResult.Cancel;
        }

        /// <summary>Selects the tab of that name (Backuptabpage, Restoretabpage, Schtabpage, Logtabpage).</summary>
        public void OpenTabIndex(string sTab)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(delegate { OpenTabIndex(sTab); }));
                return;
            }
            foreach (TabPage page in tab_MainTabCntrl.TabPages)
                if (page.Name == sTab)
                    tab_MainTabCntrl.SelectedTab = page;
        }

        /// <summary>Shows "No items selected" over the restore tab for two seconds.</summary>
        public void ShowNotSelected()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(ShowNotSelected));
                return;
            }
            lbl_NotSelected.Show();
            lbl_NotSelected.BringToFront();
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer() { Interval = 2000 };
            timer.Tick += (s, e) => { timer.Stop(); timer.Dispose(); lbl_NotSelected.Hide(); };
            timer.Start();
        }

        #endregion

        #region The backed-up tree's menu

        /// <summary>The selected item of the backed-up tree, or null.</summary>
        private BaseItem SelectedRemoteItem()
        {
            return _treeView_Remote.SelectedNode == null ? null : _treeView_Remote.SelectedNode.Tag as BaseItem;
        }

        /// <summary>Rename, versions and size show for the items they apply to; no menu without a selection.</summary>
        private void Menu_Restore_Opening(object sender, CancelEventArgs e)
        {
            BaseItem item = SelectedRemoteItem();
            if (item == null || !UserDetails.GetUserDetailsObj().bLogedin)
            {
                e.Cancel = true;
                return;
            }
            bool bRoot = item.ItemPath == "My Account" || item.ItemPath == "My Device";
            bool bPortable = UserDetails.IDRIVEAPPLICATION == 2 || UserDetails.IDRIVEAPPLICATION == 3;
            mnu_Rename.Visible = !bRoot;
            mnu_RestoreVersions.Visible = item.IsFile;
            mnu_Version.Visible = item.IsFile;
            mnu_GetFolderSize.Visible = !item.IsFile;
            mnu_CreateFolder.Visible = bPortable && !item.IsFile;
            shareToolStripMenuItem.Visible = !bPortable;
            int nVersions;
            int.TryParse(item.Version, out nVersions);
            secondLastToolStripMenuItem.Enabled = nVersions >= 2;
            thirdLastToolStripMenuItem.Enabled = nVersions >= 3;
            versionsCombo.Enabled = nVersions >= 4;
        }

        private void mnu_RefreshFolder_Click(object sender, EventArgs e)
        {
            RefreshTree(_treeView_Remote);
        }

        private void pictureBox1111_Click(object sender, EventArgs e)
        {
            RefreshTree(_treeView_Remote);
        }

        private void mnu_CreateFolder_Click(object sender, EventArgs e)
        {
            mnu_CreateDirTextbox.Focus();
        }

        /// <summary>Enter creates the named folder in the selected folder of the portable folder, then the folder is read again.</summary>
        private void mnu_CreateDirTextbox_KeyPress(object sender, KeyPressEventArgs e)
        {
            BaseItem item = SelectedRemoteItem();
            string sName = mnu_CreateDirTextbox.Text.Trim();
            if (e.KeyChar != 13 || item == null || sName == "")
                return;
            e.Handled = true;
            Menu_Restore.Hide();
            if (sName.IndexOfAny(new[] { '\\', '/', ':', '*', '?', '"', '<', '>', '|' }) >= 0)
            {
                MessageBoxForm.Show("A folder name cannot contain any of the following characters: \\ / : * ? \" < > |");
                return;
            }
            GlobalOperation objGlobalOp = new GlobalOperation();
            string sParent = item.ItemPath == "My Device" ? "" : item.ItemPath.Replace('/', '\\').Trim('\\') + "\\";
            Directory.CreateDirectory((GetPortablePath() + objGlobalOp.sUsername + "\\" + sParent + sName).Replace('\\', '/'));
            mnu_CreateDirTextbox.Text = "";
            RefreshTree(_treeView_Remote);
        }

        /// <summary>Enter renames the selected item to the typed name through the engine ("rename"); the parent folder is read again.</summary>
        private void mnu_RenameTextbox_KeyPress(object sender, KeyPressEventArgs e)
        {
            BaseItem item = SelectedRemoteItem();
            string sName = mnu_RenameTextbox.Text.Trim();
            if (e.KeyChar != 13 || item == null)
                return;
            e.Handled = true;
            Menu_Restore.Hide();
            if (sName == "" || sName == item.Name || !m_OperComplete.IsRenameComplete)
                return;
            if (sName.IndexOfAny(new[] { '\\', '/', ':', '*', '?', '"', '<', '>', '|' }) >= 0)
            {
                MessageBoxForm.Show("A file name cannot contain any of the following characters: \\ / : * ? \" < > |");
                return;
            }
            GlobalOperation objGlobalOp = PortableOperation("rename");
            string sOld = "/" + item.ItemPath.Replace('\\', '/').Trim('/');
            GlobalType.RenameDetail strucRename = new GlobalType.RenameDetail { sOldName = sOld, sNewName = sOld.Substring(0, sOld.LastIndexOf('/') + 1) + sName };
            string sErrors = "";
            m_OperComplete.IsRenameComplete = false;
            ShowProcessing(true, "Renaming");
            try
            {
                if (!new ExecuteThread().ThreadInterface(objGlobalOp, new GlobalType.SearchMethods(), strucRename, ref sErrors, false))
                {
                    MessageBoxForm.Show("Unable to rename " + item.Name + ". Reason: " + sErrors);
                    return;
                }
            }
            finally
            {
                ShowProcessing(false, "");
                m_OperComplete.IsRenameComplete = true;
            }
            if (_treeView_Remote.SelectedNode.Parent != null && _treeView_Remote.SelectedNode.Parent.Tag != null)
                _treeView_Remote.SelectedNode = _treeView_Remote.SelectedNode.Parent;
            RefreshTree(_treeView_Remote);
        }

        /// <summary>An engine operation on the account: its work files, and the portable folder for the portable types.</summary>
        private GlobalOperation PortableOperation(string sOpType)
        {
            GlobalOperation objGlobalOp = new GlobalOperation();
            Util objUtil = new Util(objGlobalOp.sLogPath, objGlobalOp.sEXEPath);
            string sFile;
            objGlobalOp.OpType = sOpType;
            objUtil.VerifyAndReassignFileName(objGlobalOp.sAppPath, "OutputFile_" + sOpType, ".txt", out sFile);
            objGlobalOp.sOutputLog = sFile;
            objUtil.VerifyAndReassignFileName(objGlobalOp.sAppPath, "ErrorFile_" + sOpType, ".txt", out sFile);
            objGlobalOp.sErrorLog = sFile;
            objUtil.VerifyAndReassignFileName(objGlobalOp.sAppPath, sOpType + "_term", ".txt", out sFile);
            objGlobalOp.sTerminateFile = sFile;
            objGlobalOp.nTotRetryCount = 4;
            if (UserDetails.IDRIVEAPPLICATION == 2 || UserDetails.IDRIVEAPPLICATION == 3)
            {
                objGlobalOp.nPortable = UserDetails.IDRIVEAPPLICATION;
                objGlobalOp.sPortablePath = GetPortablePath() + objGlobalOp.sUsername + "\\";
            }
            return objGlobalOp;
        }

        /// <summary>
        /// Restores a version of the selected file: the item's Tag counts back from the latest ("0" most
        /// recent, "1" the 2nd, ...), turned into the engine's version number (1 the oldest).
        /// </summary>
        private void RestoreVersionsBack(string sBack)
        {
            BaseItem item = SelectedRemoteItem();
            Menu_Restore.Hide();
            if (item == null || !item.IsFile)
            {
                ShowNotSelected();
                return;
            }
            int nLatest, nBack;
            int.TryParse(item.Version, out nLatest);
            int.TryParse(sBack, out nBack);
            int nVersion = nBack == 0 ? 0 : nLatest - nBack;
            if (nVersion < 0 || (nBack > 0 && nVersion < 1))
            {
                MessageBoxForm.Show("The selected version is not available for this file.");
                return;
            }
            if (txtbox_RestoreDestination.Text.Trim() == "")
            {
                MessageBoxForm.Show("Select the restore location", "", MessageBoxFormButtons.OK);
                return;
            }
            GlobalOperation objGlobalOp = new GlobalOperation();
            string sSetFile = objGlobalOp.sAppPath + IBCOMMON + "\\" + objGlobalOp.sUsername + "\\VersionRestoreSet.txt";
            File.WriteAllText(sSetFile, "/" + item.ItemPath.Replace('\\', '/').TrimStart('/'), Encoding.Unicode);
            UserDetails.GetUserDetailsObj().sDragDropTarget = "";
            RunRestore(sSetFile, nVersion.ToString());
        }

        private void mnu_RestoreVersions_Click(object sender, EventArgs e)
        {
            RestoreVersionsBack(Convert.ToString(((ToolStripItem)sender).Tag));
        }

        /// <summary>The 4th to 10th most recent, as far as the file has them.</summary>
        private void versionsCombo_DropDown(object sender, EventArgs e)
        {
            BaseItem item = SelectedRemoteItem();
            int nLatest = 0;
            if (item != null)
                int.TryParse(item.Version, out nLatest);
            versionsCombo.Items.Clear();
            foreach (VersionDetails details in VersionDetailsLst.Where(v => Convert.ToInt32(v.VersionIndex) < nLatest))
                versionsCombo.Items.Add(details.VersionString);
        }

        private void versionsCombo_DropDownClosed(object sender, EventArgs e)
        {
            VersionDetails details = VersionDetailsLst.FirstOrDefault(v => v.VersionString == Convert.ToString(versionsCombo.SelectedItem));
            if (details != null)
            {
                versionsCombo.SelectedIndex = -1;
                RestoreVersionsBack(details.VersionIndex);
            }
        }

        private void versionsCombo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                versionsCombo_DropDownClosed(sender, e);
        }

        /// <summary>The versions of the selected file (tree or search list) in the version panel.</summary>
        private void mnu_Version_Click(object sender, EventArgs e)
        {
            string sPath;
            if (sender == mnuSearchVersion && listView_Search.m_ListViewControl.SelectedItems.Count > 0)
                sPath = listView_Search.m_ListViewControl.SelectedItems[0].Text;
            else if (SelectedRemoteItem() != null && SelectedRemoteItem().IsFile)
                sPath = "/" + SelectedRemoteItem().ItemPath.Replace('\\', '/').TrimStart('/');
            else
            {
                ShowNotSelected();
                return;
            }
            Menu_Restore.Hide();
            lblVersionFileName.Text = sPath;
            new VersionHistory(ref listview_VersionHistory, pnl_VersionHistory, sPath, objGlobal).cont_VersisonHistory();
        }

        public void ShowVersionHistory()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(ShowVersionHistory));
                return;
            }
            pnl_VersionHistory.Visible = true;
            pnl_VersionHistory.BringToFront();
        }

        /// <summary>Stops a running version list and hides the version panel.</summary>
        public void CloseVersionHistory()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(CloseVersionHistory));
                return;
            }
            if (!m_OperComplete.IsVersionHistryComplete)
                WriteTerminateFile("version_term.txt", "1");
            pnl_VersionHistory.Visible = false;
        }

        private void pict_CloseVerHistory_Click(object sender, EventArgs e)
        {
            CloseVersionHistory();
        }

        /// <summary>The version list's right-click selects the row under the mouse.</summary>
        private void m_ListViewControl_MouseDown(object sender, MouseEventArgs e)
        {
            ListViewItem row = listview_VersionHistory.m_ListViewControl.GetItemAt(e.X, e.Y);
            if (row != null)
                row.Selected = true;
        }

        #endregion

        #region Delete, share, trash

        /// <summary>Delete of the checked items of the tree (to the trash), after the user agrees.</summary>
        private void pictureBox12_Click(object sender, EventArgs e)
        {
            LoadRestoreSet();
            List<string> lstItems = TVControl.EnumRstSet.Select(p => System.Text.RegularExpressions.Regex.Replace(p, ":[0-9]*$", "")).ToList();
            if (lstItems.Count == 0)
            {
                ShowNotSelected();
                return;
            }
            if (MessageBoxForm.Show("Are you sure you want to delete the selected item(s)?", "", MessageBoxFormButtons.YesNo) != DialogResult.Yes)
                return;
            if (new TORBETORDelete(ref listView_Search, false, objGlobal).cont_Delete(lstItems))
            {
                if (_treeView_Remote.Root.Children.Count > 0)
                    _treeView_Remote.SelectedNode = _treeView_Remote.Root.Children[0];
                RefreshTree(_treeView_Remote);
                LoadRestoreSet();
            }
        }

        /// <summary>Delete of the checked search results (to the trash).</summary>
        private void pictureBox15_Click(object sender, EventArgs e)
        {
            if (MessageBoxForm.Show("Are you sure you want to delete the selected item(s)?", "", MessageBoxFormButtons.YesNo) == DialogResult.Yes)
                new TORBETORDelete(ref listView_Search, false, objGlobal).cont_Delete(null);
        }

        /// <summary>The trash: the search window in trash mode lists the deleted files.</summary>
        private void pictureBox1_Click(object sender, EventArgs e)
        {
            if (!CheckforOperationComplete())
                return;
            UpdateTrashWindow();
            new Search("*", "/", "0", ref listView_Search, 1, true, objGlobal).cont_Search();
        }

        /// <summary>The checked items of the trash go back where they were.</summary>
        private void pictureBox3_Click(object sender, EventArgs e)
        {
            new TORBETORMoveToOriginal(ref listView_Search, objGlobal).cont_MTO();
        }

        /// <summary>The checked items of the trash are deleted for good.</summary>
        private void pictureBox4_Click(object sender, EventArgs e)
        {
            if (MessageBoxForm.Show("Are you sure you want to permanently delete the selected item(s)?", "", MessageBoxFormButtons.YesNo) == DialogResult.Yes)
                new TORBETORDelete(ref listView_Search, true, objGlobal).cont_Delete(null);
        }

        private void pictTreeViewShare_Click(object sender, EventArgs e)
        {
            LoadRestoreSet();
            ShareFilesFolders("FromTreeView");
        }

        private void mnuSearchShare_Click(object sender, EventArgs e)
        {
            ShareFilesFolders("FromSearch");
        }

        #endregion

        #region Search and paging

        /// <summary>Enter in the search bar searches the account for the text.</summary>
        private void SearchBar_txt_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar != 13)
                return;
            e.Handled = true;
            string sText = SearchBar.m_RoundTextbox.Text.Trim();
            if (sText == "" || !UserDetails.GetUserDetailsObj().bLogedin)
                return;
            if (!m_OperComplete.IsReindexingComplete)
            {
                MessageBoxForm.Show("Unable to proceed as database reindexing is underway.");
                return;
            }
            m_SreachPath = "/";
            lblSearchPath.Text = "[Search Location: / ]";
            UpdateSearchWindow();
            new Search(sText, "/", "0", ref listView_Search, 1, false, objGlobal).cont_Search();
        }

        private void m_RoundTextbox_Click(object sender, EventArgs e)
        {
            CloseDisconnectForm();
        }

        /// <summary>The prompt text goes when the user clicks into the box.</summary>
        private void m_RoundTextbox_MouseDown(object sender, MouseEventArgs e)
        {
            UpdateSearchBarText("");
        }

        private void m_RoundTextbox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
                SearchBar.m_RoundTextbox.Text = "";
        }

        /// <summary>The search list's right-click selects the row under the mouse for its menu.</summary>
        private void Search_MouseDown(object sender, MouseEventArgs e)
        {
            ListViewItem row = listView_Search.m_ListViewControl.GetItemAt(e.X, e.Y);
            if (row != null && e.Button == MouseButtons.Right)
                row.Selected = true;
        }

        /// <summary>The restore tab shows the search results in place of the tree, with the paging and search icons.</summary>
        public void UpdateSearchWindow()
        {
            UpdateTrashWindow();
            IsTrashSearch = false;
            lbl_Header.Text = "Search";
            pnl_TrashIcons.Visible = false;
            pnl_SearchIcons.Visible = true;
            pnl_SearchPage.Visible = true;
        }

        /// <summary>Back from the search or trash list to the backed-up tree (and the blue strip's schedule restore).</summary>
        private void CloseSearchWindow()
        {
            if (!CheckforOperationComplete())
                return;
            IsSearchWindow = false;
            IsTrashSearch = false;
            splitContainer2.Panel2Collapsed = true;
            lbl_Header.Text = "Restore";
            pnl_SearchIcons.Visible = false;
            pnl_SearchPage.Visible = false;
            pnl_TrashIcons.Visible = false;
            pnl_RestoreIcons.Visible = true;
            pnl_RestoreSch.Visible = true;
            pic_Back.Visible = false;
            listView_Search.Visible = false;
            TreeView_Remote.Visible = true;
            pictRestore.Visible = true;
            lblNoItems.Hide();
            if (m_bRefreshRemoteTree)
            {
                m_bRefreshRemoteTree = false;
                if (_treeView_Remote.Root.Children.Count > 0)
                    _treeView_Remote.SelectedNode = _treeView_Remote.Root.Children[0];
                RefreshTree(_treeView_Remote);
            }
        }

        /// <summary>
        /// A page of results arrived: sStart the engine's start index, sCount the results shown, sRefId the
        /// last result's reference, where the next page starts.
        /// </summary>
        public void SetSearchPageValues(string sStart, string sCount, string sRefId)
        {
            SearchStartCount = sStart;
            SearchEndCount = (Convert.ToInt64(sStart) + Convert.ToInt64(sCount)).ToString();
            updateRefID(sRefId);
            pictSearchPrev.Enabled = Convert.ToInt64(sStart) > 0;
            pictSearchNext.Enabled = !SearchTotalCount.Trim().StartsWith("of   ") || SearchTotalCount.Contains("many");
        }

        /// <summary>Keeps the reference where the next page starts (one per page shown so far).</summary>
        public void updateRefID(string sRefId)
        {
            if (string.IsNullOrEmpty(sRefId))
                return;
            if (SearchRefIds.Count == 0 || SearchRefIds[SearchRefIds.Count - 1] != sRefId)
                SearchRefIds.Add(sRefId);
        }

        /// <summary>The start of the next page: the last reference kept.</summary>
        public string GetRefID()
        {
            return SearchRefIds.Count == 0 ? "0" : SearchRefIds[SearchRefIds.Count - 1];
        }

        private void pictSearchNext_Click(object sender, EventArgs e)
        {
            if (!m_OperComplete.IsSearchComplete || SearchTotalCount.Trim().StartsWith("of   ") && !SearchTotalCount.Contains("many"))
                return;
            new Search(SearchBar.m_RoundTextbox.Text.Trim(), m_SreachPath, GetRefID(), ref listView_Search, 1, IsTrashSearch, objGlobal).cont_Search();
        }

        /// <summary>The page before: its start is the reference before the current page's.</summary>
        private void pictSearchPrev_Click(object sender, EventArgs e)
        {
            if (!m_OperComplete.IsSearchComplete || SearchRefIds.Count < 3)
                return;
            SearchRefIds.RemoveAt(SearchRefIds.Count - 1);
            SearchRefIds.RemoveAt(SearchRefIds.Count - 1);
            SearchTotalCount = "of  many";
            new Search(SearchBar.m_RoundTextbox.Text.Trim(), m_SreachPath, GetRefID(), ref listView_Search, 0, IsTrashSearch, objGlobal).cont_Search();
            SearchRefIds.Add(SearchEndCount);
            pictSearchPrev.Enabled = SearchRefIds.Count > 2;
            pictSearchNext.Enabled = true;
        }

        #endregion

        #region Snapshots, stop

        /// <summary>Snapshots on: the tree lists the snapshot folders of the account; off: the account again.</summary>
        private void pic_Snapshots_MouseDown(object sender, MouseEventArgs e)
        {
            if (!CheckforOperationComplete())
                return;
            IsSnapshotsEnabled = !IsSnapshotsEnabled;
            pic_Snapshots.Image = IsSnapshotsEnabled ? Backup.Properties.Resources.ib_ico_snapshots_chk : Backup.Properties.Resources.ib_ico_snapshots_unchk;
            LoadRemoteTree();
        }

        /// <summary>Stops the running listing, search, version, size or quota operation.</summary>
        private void pic_StopOperartion_Click(object sender, EventArgs e)
        {
            CheckforOperationandCancel();
        }

        #endregion
    }
}
