using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Client.ClientTORBETOROperations;
using Client.TreeViews;
using Client.Utility;
using IDComponent.Utility;
using TreeView.Controls.Tree;
using TreeView.Controls.Tree.ExtendedCells;

namespace Client.Forms
{
    /// <summary>
    /// The Backup tab: the local tree's checks and the backup set they make, the backup sets, the
    /// exclude list, Backup now with its progress, pause and stop, the set's size and the backup
    /// location.
    /// </summary>
    public partial class Main_UI
    {
        private bool bBackupHandlersWired;
        private bool bCloseAfterBackup;

        #region Local tree and backup set list

        /// <summary>The exclude list is read again before a folder of the local tree lists its items.</summary>
        private void _treeView_Local_Expanding(object sender, TreeViewAdvEventArgs e)
        {
            RefreshExcludeList();
        }

        /// <summary>
        /// A click on a check box of either tree: the item's check goes to everything below it and
        /// up to its parents; the local tree then makes and saves the backup set, the remote tree the
        /// restore set.
        /// </summary>
        private void _treeView_MouseClick1(object sender, MouseEventArgs e)
        {
            try
            {
                TreeViewAdv treeView = (TreeViewAdv)sender;
                NodeControlInfo info = treeView.GetNodeControlInfoAt(e.Location);
                if (e.Button == MouseButtons.Left && info != null && info.Control is NodeCheckBox && info.Node.Tag is BaseItem)
                    ApplyCheck(treeView, info.Node);
            }
            catch (Exception ex)
            {
                Write_Trace("_treeView_MouseClick1: " + ex.Message);
            }
        }

        /// <summary>Closes the disconnect panel; a right click selects the node under the mouse and opens the tree's menu.</summary>
        private void _treeView_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                CloseDisconnectForm();
                TreeViewAdv treeView = (TreeViewAdv)sender;
                if (e.Button != MouseButtons.Right)
                    return;
                NodeControlInfo info = treeView.GetNodeControlInfoAt(e.Location);
                if (info != null)
                    treeView.SelectedNode = info.Node;
                if (treeView.Parent != null && treeView.Parent.ContextMenuStrip != null)
                    treeView.Parent.ContextMenuStrip.Show(treeView, e.Location);
            }
            catch (Exception ex)
            {
                Write_Trace("_treeView_MouseDown: " + ex.Message);
            }
        }

        /// <summary>Space checks or unchecks the selected node as a click on its box does; F5 refreshes the local tree.</summary>
        private void _treeView_KeyUp(object sender, KeyEventArgs e)
        {
            TreeViewAdv treeView = (TreeViewAdv)sender;
            if (treeView.SelectedNode == null || !(treeView.SelectedNode.Tag is BaseItem))
                return;
            if (e.KeyCode == Keys.Space)
            {
                BaseItem item = (BaseItem)treeView.SelectedNode.Tag;
                item.IsChecked = item.IsChecked == CheckState.Checked ? CheckState.Unchecked : CheckState.Checked;
                ApplyCheck(treeView, treeView.SelectedNode);
            }
            else if (e.KeyCode == Keys.F5 && treeView == _treeView_Local)
                LocalRefreshtree(treeView);
        }

        private void ApplyCheck(TreeViewAdv treeView, TreeNodeAdv node)
        {
            TVControl.RefreshColChildChecks(node);
            TVControl.ParentCheck(node);
            TreeNodeAdv top = treeView.Root.Children[0];
            if (treeView == _treeView_Local)
            {
                checkSpecialfolder(node);
                TVControl.TraverseColTreeForBkSetSmart(top, top, ref TVControl.EnumBkupSet, ref TVControl.EnumBkupSetTmp);
                GlobalOperation objGlobalOp = new GlobalOperation();
                Util objUtil = new Util(objGlobalOp.sAppPath, objGlobalOp.sEXEPath);
                if (TVControl.EnumBkupSet.Count > 0)
                    objUtil.WriteBackupSetContent(m_CurrentBackupSet, objGlobalOp.sUsername, TVControl.EnumBkupSet, 0);
                else
                    Util.Delete(false, objGlobalOp.sAppPath + IBCOMMON + "\\" + objGlobalOp.sUsername + "\\" + objUtil.GetBackupsetFilename(m_CurrentBackupSet, objGlobalOp.sUsername) + ".txt");
                FillBackupSetList();
            }
            else
            {
                // The restore set keeps the account's form of a path: "/a/b/" for a folder, "/a/b.txt" for a file.
                List<string> restoreSet = new List<string>(TVControl.EnumRstSet), pending = new List<string>(TVControl.EnumRstSetTmp);
                TVControl.TraverseColTreeForBkSetSmart(top, top, ref restoreSet, ref pending);
                TVControl.EnumRstSet = restoreSet.Select(p => "/" + p.Replace('\\', '/').TrimStart('/')).ToList();
                TVControl.EnumRstSetTmp = pending;
                LoadRestoreSet();
            }
            treeView.Invalidate();
        }

        /// <summary>The backup set list shows the items of TVControl.EnumBkupSet with their known sizes; the water mark when it is empty.</summary>
        private void FillBackupSetList()
        {
            Sch_LV_bkset.BeginUpdate();
            Sch_LV_bkset.Items.Clear();
            foreach (string sItem in TVControl.EnumBkupSet)
            {
                bool bFolder = sItem.EndsWith("\\") || Directory.Exists(sItem);
                ListViewItem row = new ListViewItem(sItem, !bFolder ? 0 : sItem.Length == 3 ? 2 : 1);
                string sSize = "";
                if (Folderpaths[sItem] != null)
                    sSize = FormatSize(Folderpaths[sItem].ToString());
                row.SubItems.Add(sSize);
                row.SubItems.Add(bFolder ? Directory.GetLastWriteTime(sItem).ToString() : File.GetLastWriteTime(sItem).ToString());
                Sch_LV_bkset.Items.Add(row);
            }
            Sch_LV_bkset.EndUpdate();
            lbl_WaterMarkBkpset.Visible = Sch_LV_bkset.Items.Count == 0;
            if (Sch_LV_bkset.Items.Count == 0)
            {
                lblBkpEstTotalSize.Text = string.Empty;
                pnl_bkpset_footer.Visible = false;
            }
        }

        /// <summary>
        /// Gives the check boxes of the read part of the tree the state the backup set asks: checked
        /// for an item of the set, partly checked above one; what isn't read yet takes it on expanding.
        /// </summary>
        public void traverse(TreeViewAdv treeView)
        {
            try
            {
                if (treeView.Root.Children.Count == 0 || !(treeView.Root.Children[0].Tag is BaseItem))
                    return;
                TreeNodeAdv top = treeView.Root.Children[0];
                // The top node ("My Local") shows its items: the drives and special folders the
                // set's paths are found under.
                if (!top.IsExpanded)
                    top.Expand();
                TVControl.EnumBkupSetTmp = new List<string>(TVControl.EnumBkupSet);
                ApplySet(top, TVControl.EnumBkupSet);
                if (top.Children.Count > 0)
                    TVControl.ParentCheck(top.Children[0]);
                else
                    ((BaseItem)top.Tag).IsChecked = TVControl.EnumBkupSet.Count > 0 ? CheckState.Indeterminate : CheckState.Unchecked;
                treeView.Invalidate();
            }
            catch (Exception ex)
            {
                Write_Trace("traverse: " + ex.Message);
            }
        }

        private void ApplySet(TreeNodeAdv node, List<string> set)
        {
            foreach (TreeNodeAdv child in node.Children)
            {
                BaseItem item = child.Tag as BaseItem;
                if (item == null)
                    continue;
                string sPath = TreeViewControl.Norm(TreeViewControl.SetPath(item));
                if (set.Any(s => TreeViewControl.Same(s, sPath)))
                    item.IsChecked = CheckState.Checked;
                else
                    item.IsChecked = !item.IsFile && set.Any(s => TreeViewControl.Norm(s).StartsWith(sPath)) ? CheckState.Indeterminate : CheckState.Unchecked;
                if (item.IsChecked == CheckState.Checked)
                    TVControl.RefreshColChildChecks(child);
                else
                    ApplySet(child, set);
            }
        }

        /// <summary>Orders the children of the node by the column (name, size, date, version), in its sort order.</summary>
        public void SortTreeview(TreeNodeAdv node, TreeColumn column)
        {
            IComparer<TreeNodeAdv> comparer;
            switch (column.Text)
            {
                case "Size": comparer = new CompareSizes(); break;
                case "Date modified": comparer = new CompareModifiedDates(); break;
                case "Version": comparer = new CompareVersions(); break;
                default: comparer = new CompareNames(); break;
            }
            node.Children.Sort(comparer);
            if (column.SortOrder == SortOrder.Descending)
                node.Children.Reverse();
        }

        /// <summary>Closes the disconnect panel when the backup set list is pressed.</summary>
        private void Sch_LV_bkset_MouseDown(object sender, MouseEventArgs e)
        {
            CloseDisconnectForm();
        }

        /// <summary>A right click on the backup set list opens its menu (delete selected, delete all, view exclusions).</summary>
        private void Sch_LV_bkset_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
                Menu_BkpSet.Show(Sch_LV_bkset, e.Location);
        }

        /// <summary>The list takes the focus, so the Delete key acts on the rows just selected.</summary>
        private void Sch_LV_bkset_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
                Sch_LV_bkset.Focus();
        }

        #endregion

        #region Backup sets

        /// <summary>
        /// Fills the backup set box with the user's sets (the default set is added when missing),
        /// keeps the current set or takes the default one, and loads the current set's items.
        /// </summary>
        public void LoadXMLBackupset()
        {
            GlobalOperation objGlobalOp = new GlobalOperation();
            Util objUtil = new Util(objGlobalOp.sAppPath, objGlobalOp.sEXEPath);
            try
            {
                if (objGlobalOp.sUsername == "")
                    return;
                List<string> lstSets = new List<string>();
                objUtil.ReadXMLBackupset(objGlobalOp.sUsername, ref lstSets, (int)BackupSetType.Backup);
                if (!lstSets.Any(s => string.Compare(s, DEFAULT_BKPSET, true) == 0))
                {
                    objUtil.WriteBackupSetXML(DEFAULT_BKPSET, objGlobalOp.sUsername, BackupSetType.Backup);
                    lstSets.Insert(0, DEFAULT_BKPSET);
                }
                if (!lstSets.Contains(m_CurrentBackupSet))
                    m_CurrentBackupSet = lstSets.First(s => string.Compare(s, DEFAULT_BKPSET, true) == 0);
                cmbbox_BackupsetName.SelectedIndexChanged -= cmbbox_BackupsetName_SelectedIndexChanged;
                try
                {
                    cmbbox_BackupsetName.Items.Clear();
                    cmbbox_BackupsetName.Items.AddRange(lstSets.ToArray());
                    cmbbox_BackupsetName.SelectedIndex = cmbbox_BackupsetName.FindStringExact(m_CurrentBackupSet);
                }
                finally
                {
                    cmbbox_BackupsetName.SelectedIndexChanged += cmbbox_BackupsetName_SelectedIndexChanged;
                }
                List<string> lstItems = new List<string>();
                objUtil.ReadBackupSetContent(m_CurrentBackupSet, objGlobalOp.sUsername, ref lstItems);
                TVControl.EnumBkupSet = lstItems.Distinct().ToList();
                TVControl.EnumBkupSetTmp = new List<string>(TVControl.EnumBkupSet);
                FillBackupSetList();
                schControl.CurrentBackupsetName = m_CurrentBackupSet;
            }
            catch (Exception ex)
            {
                Write_Trace("LoadXMLBackupset: " + ex.Message);
            }
        }

        /// <summary>
        /// The automatic selection: the current set (the default one when none is chosen) becomes the
        /// user's special folders that exist (desktop, documents, music, pictures, videos, favourites,
        /// mail), a folder inside another one listed only once.
        /// </summary>
        public void CreateDefaultBackupset()
        {
            GlobalOperation objGlobalOp = new GlobalOperation();
            Util objUtil = new Util(objGlobalOp.sAppPath, objGlobalOp.sEXEPath);
            try
            {
                if (objGlobalOp.sUsername == "")
                    return;
                if (m_CurrentBackupSet == "")
                    m_CurrentBackupSet = DEFAULT_BKPSET;
                string[] folders = TVControl.EnumMyFilesSet.Where(p => p != "" && Directory.Exists(p)).Select(p => p.TrimEnd('\\') + "\\").ToArray();
                TVControl.EnumBkupSet = addList(folders).ToList();
                TVControl.EnumBkupSetTmp = new List<string>(TVControl.EnumBkupSet);
                objUtil.WriteBackupSetContent(m_CurrentBackupSet, objGlobalOp.sUsername, TVControl.EnumBkupSet, 0);
                FillBackupSetList();
            }
            catch (Exception ex)
            {
                Write_Trace("CreateDefaultBackupset: " + ex.Message);
            }
        }

        /// <summary>The automatic selection of the special folders, made only for a user whose default set was never saved.</summary>
        public void CreateDefaultBackupsetforsplfolder()
        {
            GlobalOperation objGlobalOp = new GlobalOperation();
            Util objUtil = new Util(objGlobalOp.sAppPath, objGlobalOp.sEXEPath);
            if (objGlobalOp.sUsername != "" && !File.Exists(objGlobalOp.sAppPath + IBCOMMON + "\\" + objGlobalOp.sUsername + "\\" + objUtil.GetBackupsetFilename(DEFAULT_BKPSET, objGlobalOp.sUsername) + ".txt"))
            {
                m_CurrentBackupSet = DEFAULT_BKPSET;
                CreateDefaultBackupset();
            }
        }

        /// <summary>Only characters a file name can hold are typed into the backup set name.</summary>
        private void cmbbox_BackupsetName_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) && Path.GetInvalidFileNameChars().Contains(e.KeyChar))
                e.Handled = true;
        }

        /// <summary>Deletes the current backup set (never the default one) after asking, and goes back to the default set.</summary>
        private void pic_BkpsetRemove_MouseUp(object sender, MouseEventArgs e)
        {
            GlobalOperation objGlobalOp = new GlobalOperation();
            Util objUtil = new Util(objGlobalOp.sAppPath, objGlobalOp.sEXEPath);
            try
            {
                if (e.Button != MouseButtons.Left || bBackupIsRunning)
                    return;
                if (string.Compare(m_CurrentBackupSet, DEFAULT_BKPSET, true) == 0)
                {
                    UserControls.MessageBoxForm.Show("The default backup set cannot be deleted.", "", UserControls.MessageBoxFormButtons.OK);
                    return;
                }
                if (UserControls.MessageBoxForm.Show(Util.GetMsg("Do you want to delete '{0}' ?", m_CurrentBackupSet), "", UserControls.MessageBoxFormButtons.YesNo) != DialogResult.Yes)
                    return;
                objUtil.RemoveBackupSet(m_CurrentBackupSet, BackupSetType.Backup, objGlobalOp.sUsername);
                cmbbox_BackupsetName.Items.Remove(m_CurrentBackupSet);
                cmbbox_BackupsetName.SelectedIndex = cmbbox_BackupsetName.FindStringExact(DEFAULT_BKPSET);
            }
            catch (Exception ex)
            {
                Write_Trace("pic_BkpsetRemove_MouseUp: " + ex.Message);
            }
        }

        /// <summary>The backup sets button opens the panel of the sets in its place.</summary>
        private void pic_MultipleBackupset_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;
            LoadXMLBackupset();
            pnl_MultelmeRaset.Visible = true;
            pnl_MultelmeRaset.BringToFront();
            pic_MultipleBackupset.Visible = false;
            lbl_MPC.Hide();
            pictEditMPC.Hide();
        }

        /// <summary>A click on the panel's title closes the panel of the sets and brings the button back.</summary>
        private void pic_MultipleBkpset_Click(object sender, EventArgs e)
        {
            pnl_MultelmeRaset.Visible = false;
            pic_MultipleBackupset.Visible = true;
            DisplayMPCname();
        }

        #endregion

        #region Exclude list

        /// <summary>
        /// Reads the items left out of backups (ExcludeFileFullpath.txt for files, ExcludeOption.txt for
        /// folders, each line the path and the flag "1" when in force) into the lists the tree marks by.
        /// </summary>
        public void RefreshExcludeList()
        {
            GlobalOperation objGlobalOp = new GlobalOperation();
            Util objUtil = new Util(objGlobalOp.sLogPath, objGlobalOp.sEXEPath);
            Excludefolderfiles.Clear();
            Excludepartialfile.Clear();
            Excludepartialfolder.Clear();
            foreach (string sFile in new[] { "ExcludeFileFullpath.txt", "ExcludeOption.txt" })
            {
                string sContent = "";
                objUtil.Read_File(objGlobalOp.sAppPath + IBCOMMON + "\\", sFile, ref sContent);
                foreach (string sLine in sContent.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries).Select(l => l.Trim()))
                {
                    if (sLine.Length < 2 || !sLine.EndsWith("1"))
                        continue;
                    string sPath = sLine.Substring(0, sLine.Length - 1).TrimEnd('\\');
                    Excludefolderfiles[sPath] = sPath;
                    (sFile == "ExcludeOption.txt" ? Excludepartialfolder : Excludepartialfile).Add(sPath);
                }
            }
        }

        /// <summary>True when the item is left out of backups: an excluded file, or anything in or under an excluded folder.</summary>
        public bool GetExcludepartialitem(bool bFolder, string sPath)
        {
            sPath = sPath.TrimEnd('\\');
            if (!bFolder && Excludepartialfile.Contains(sPath))
                return true;
            return Excludepartialfolder.Any(f => sPath == f || sPath.StartsWith(f + "\\") || sPath.StartsWith(f + "/"));
        }

        #endregion

        #region Backup now, progress, pause, stop

        /// <summary>
        /// Backs up the items of the backup set list through the engine (UElmeRa), showing the progress
        /// until it ends; with nothing selected it offers the automatic selection instead.
        /// </summary>
        public void pictBackup_Now()
        {
            GlobalOperation objGlobalOp = new GlobalOperation();
            Util objUtil = new Util(objGlobalOp.sAppPath, objGlobalOp.sEXEPath);
            if (bBackupIsRunning || !UserDetails.GetUserDetailsObj().bLogedin)
                return;
            try
            {
                List<string> lstItems = Sch_LV_bkset.Items.Cast<ListViewItem>().Select(i => i.Text).ToList();
                if (lstItems.Count == 0)
                {
                    SetDefaultBackupSet(true);
                    return;
                }
                if ((UserDetails.IDRIVEAPPLICATION == 2 || UserDetails.IDRIVEAPPLICATION == 3) && GetPortablePath() == "")
                    return;
                objUtil.WriteBackupSetContent(m_CurrentBackupSet, objGlobalOp.sUsername, lstItems, 0);
                bBackupIsRunning = true;
                bBackupShowProgreesPanel = true;
                // The run pumps the window's messages until it ends: the button lets go of the mouse
                // first, so the clicks on stop, pause and hide reach their controls.
                pictBackupNow.Capture = false;
                ShowBackupProgress();
                new UElmeRa(Handle.ToInt64(), txt_BackupLocation.Text).cont_Backup();
            }
            catch (Exception ex)
            {
                Write_Trace("pictBackup_Now: " + ex.Message);
            }
            finally
            {
                bBackupIsRunning = false;
                BackupEnd();
                if (bCloseAfterBackup)
                    ApplicationClose();
            }
        }

        private void ShowBackupProgress()
        {
            if (!bBackupHandlersWired)
            {
                bBackupHandlersWired = true;
                timer_BkpProgress.Tick += timer_BkpProgress_Tick;
                pictStopBackup.Click += pictBkpstop_Click;
                pictBackupPauseRes.Click += pictBkpPauseRes_Click;
                chkAutoPause.CheckedChanged += chkAutoPause_CheckedChanged;
            }
            GlobalOperation objGlobalOp = new GlobalOperation();
            Util.Delete(false, objGlobalOp.sLogPath + "BackupTemp\\OutputFile_Backup.txt");
            WriteTerminateFile("backup_term.txt", "0");
            bPauseBackup = false;
            progressBarBkp.Value = 0;
            lbl_BkpProgPerc.Text = lbl_BkpPerctDispaly.Text = "0%";
            lbl_BkpFilePath.Text = lblBkpTimeLeft.Text = "";
            lbl_BkpMsgDisplay.Text = "Backup in progress...";
            lblBkpTimeElapsed.Text = "Time Elapsed: 00:00:00";
            SetResetBkpProgressctl(true);
            lbl_BkpProgPerc.Visible = lbl_BkpPerctDispaly.Visible = true;
            panelBackupProg.Visible = true;
            panelBackupProg.BringToFront();
            pnl_BkpMainUI_Progress.Visible = false;
            bkp_elapsed.Reset();
            bkp_elapsed.Start();
            timer_BkpElapsed.Start();
            timer_BkpProgress.Start();
        }

        /// <summary>The progress of the running backup from the engine's output file: percent, file, time left.</summary>
        private void timer_BkpProgress_Tick(object sender, EventArgs e)
        {
            try
            {
                GlobalOperation objGlobalOp = new GlobalOperation();
                string sFile = (objGlobalOp.sLogPath + "BackupTemp\\OutputFile_Backup.txt").Replace('\\', '/');
                if (!File.Exists(sFile))
                    return;
                string sLine;
                using (var reader = new StreamReader(new FileStream(sFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete)))
                    sLine = reader.ReadToEnd().Split('\n').LastOrDefault(l => l.Contains("totpers="));
                if (sLine == null)
                    return;
                Dictionary<string, string> values = Regex.Matches(sLine, "(\\w+)=\"([^\"]*)\"").Cast<Match>().ToDictionary(m => m.Groups[1].Value, m => System.Net.WebUtility.HtmlDecode(m.Groups[2].Value));
                int iPercent = Math.Max(0, Math.Min(100, int.Parse(values["totpers"])));
                progressBarBkp.Value = iPercent;
                lbl_BkpProgPerc.Text = lbl_BkpPerctDispaly.Text = iPercent + "%";
                lbl_BkpFilePath.Text = values["fname"];
                lbl_BkpMsgDisplay.Text = bPauseBackup ? "Backup paused" : "Backup in progress... " + iPercent + "%";
                TimeSpan left = TimeSpan.FromSeconds(long.Parse(values["tleft"]));
                lblBkpTimeLeft.Text = string.Format("Time Left: {0:D2}:{1:D2}:{2:D2}", (int)left.TotalHours, left.Minutes, left.Seconds);
            }
            catch (Exception ex)
            {
                Write_Trace("timer_BkpProgress_Tick: " + ex.Message);
            }
        }

        /// <summary>Puts the Backup tab back after a backup: progress hidden, timers stopped, the terminate file cleared, space used read again.</summary>
        public void BackupEnd()
        {
            try
            {
                timer_BkpProgress_Tick(this, EventArgs.Empty);
                timer_BkpProgress.Stop();
                timer_BkpElapsed.Stop();
                bkp_elapsed.Stop();
                bPauseBackup = false;
                panelBackupProg.Visible = false;
                pnl_BkpMainUI_Progress.Visible = false;
                SetResetBkpProgressctl(false);
                // A stop asked while the run goes on (closing or logging out) stays for the engine to see;
                // the next backup's start clears it.
                if (!bBackupIsRunning)
                    WriteTerminateFile("backup_term.txt", "0");
                if (!bBackupIsRunning && (UserDetails.IDRIVEAPPLICATION == 2 || UserDetails.IDRIVEAPPLICATION == 3))
                    GetPortableQuato();
            }
            catch (Exception ex)
            {
                Write_Trace("BackupEnd: " + ex.Message);
            }
        }

        /// <summary>Pauses the running backup (the engine waits while its terminate file says "pause") or resumes it.</summary>
        private void pictBkpPauseRes_Click(object sender, EventArgs e)
        {
            if (!bBackupIsRunning)
                return;
            bPauseBackup = !bPauseBackup;
            WriteTerminateFile("backup_term.txt", bPauseBackup ? "pause" : "0");
            if (bPauseBackup)
                bkp_elapsed.Stop();
            else
                bkp_elapsed.Start();
            pictBkpPauseRes.Image = bPauseBackup ? Backup.Properties.Resources.ide_ico_resume_nor : Backup.Properties.Resources.ide_ico_pause_nor;
            lbl_BkpMsgDisplay.Text = bPauseBackup ? "Backup paused" : "Backup in progress...";
        }

        /// <summary>Stops the running backup: the engine ends after the file it is sending.</summary>
        private void pictBkpstop_Click(object sender, EventArgs e)
        {
            if (!bBackupIsRunning)
                return;
            StopBackupTransfer(false);
            lbl_BkpMsgDisplay.Text = "Stopping the backup...";
        }

        /// <summary>Hides the progress panel; the small one under the tabs goes on showing the backup.</summary>
        private void pictBkpHide_Click(object sender, EventArgs e)
        {
            bBackupShowProgreesPanel = false;
            panelBackupProg.Visible = false;
            pnl_BkpMainUI_Progress.Visible = bBackupIsRunning;
            pnl_BkpMainUI_Progress.BringToFront();
        }

        /// <summary>Shows the progress panel of the running backup again in place of the small one.</summary>
        private void pic_ShowBkPrgs_Click(object sender, EventArgs e)
        {
            bBackupShowProgreesPanel = bBackupIsRunning;
            pnl_BkpMainUI_Progress.Visible = false;
            panelBackupProg.Visible = bBackupIsRunning;
            tab_MainTabCntrl.SelectedTab = Backuptabpage;
        }

        /// <summary>Keeps the auto-pause choice (AUTOPAUSECHECK) in the profile.</summary>
        private void chkAutoPause_CheckedChanged(object sender, EventArgs e)
        {
            GlobalOperation objGlobalOp = new GlobalOperation();
            new Util(objGlobalOp.sAppPath, objGlobalOp.sEXEPath).WriteUserProfile(objGlobalOp.sAppPath + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "AUTOPAUSECHECK", chkAutoPause.Checked ? "1" : "0");
        }

        #endregion

        #region Size, drives and backup location

        /// <summary>The bytes in use on the drive (a letter or a root).</summary>
        public long GetTotalHDDSize(string sDrive)
        {
            DriveInfo drive = new DriveInfo(sDrive);
            return drive.TotalSize - drive.TotalFreeSpace;
        }

        /// <summary>
        /// Measures a folder (or file) of the backup set, keeps its size and last-write stamp, writes it
        /// into the list row and shows the set's estimated total under the list.
        /// </summary>
        public void addFoldersize(string sPath)
        {
            string sLocal = sPath.Replace('\\', '/');
            long lSize = Directory.Exists(sLocal) ? GetDirectorySize(new DirectoryInfo(sLocal)) : File.Exists(sLocal) ? new FileInfo(sLocal).Length : 0;
            FolderSizeList item = new FolderSizeList();
            item.Folderpath = sPath;
            item.FolderSize = lSize;
            item.DateTime = Convert.ToInt64(new DirectoryInfo(sLocal).LastWriteTime.ToString("yyyyMMddHHmmss"));
            FolderDataItems = FolderDataItems.Where(d => d.Folderpath != sPath).ToList();
            FolderDataItems.Add(item);
            Folderpaths[sPath] = lSize;
            MethodInvoker show = delegate
            {
                foreach (ListViewItem row in Sch_LV_bkset.Items.Cast<ListViewItem>().Where(r => r.Text == sPath && r.SubItems.Count > 1))
                    row.SubItems[1].Text = FormatSize(lSize.ToString());
                totalBkpSetSize = Sch_LV_bkset.Items.Cast<ListViewItem>().Sum(r => Folderpaths[r.Text] == null ? 0 : (long)Folderpaths[r.Text]);
                lblBkpEstTotalSize.Text = "Estimated Backup set size: " + FormatSize(totalBkpSetSize.ToString());
                pnl_bkpset_footer.Visible = Sch_LV_bkset.Items.Count > 0;
            };
            if (InvokeRequired)
                Invoke(show);
            else
                show();
        }

        /// <summary>The drive (a letter, or a root such as "/") followed by the separator, where the portable folder starts.</summary>
        private static string DriveRoot(string sDrive)
        {
            return sDrive.StartsWith("/") ? sDrive.TrimEnd('/') + "/" : sDrive + ":\\";
        }

        /// <summary>Chooses the folder of the account a backup goes to when mirror paths are off.</summary>
        private void pic_BackupLocationBrowse_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button != MouseButtons.Left || bBackupIsRunning)
                    return;
                if (m_RemoteBrowser == null || m_RemoteBrowser.IsDisposed)
                    m_RemoteBrowser = new LocalBrowse("RemoteBrowser", "*");
                m_RemoteBrowser.SetWindowType("backup");
                if (m_RemoteBrowser.ShowDialog() == DialogResult.Yes && m_RemoteBrowser.BackupPath != "")
                    txt_BackupLocation.Text = m_RemoteBrowser.BackupPath;
            }
            catch (Exception ex)
            {
                Write_Trace("pic_BackupLocationBrowse_MouseUp: " + ex.Message);
            }
        }

        #endregion
    }
}
