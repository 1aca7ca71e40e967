/*
 * Handles the main window's context-menu and panel events. These cover starting a remote search
 * from the menu's text box, laying out and toggling the restore progress panel, and writing
 * checked search rows to a restore list file. They also refresh the local and remote trees and
 * keep the local exclude lists on disk. Shared form state gates most actions: rsync users' search
 * and refresh are blocked by the backup and restore running flags, m_OperComplete flags
 * (reindexing, authlist, restore-file write) stop overlapping work, and bRefreshCompleted keeps
 * RefreshTree from running twice at once. Exclude-list lines hold a path followed by a
 * one-character flag, and both list methods rewrite the whole file after deleting it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Linq;

using Client.Utility;
using Client.Formatter;
using Client.TreeViews;
using AmazonS3;
using Client.ClientTORBETOROperations;
using Client.Scheduler;
using Client.Archiver;
using Client.ErrorViewer;
using UserControls;
using AdvanceBackup;
using TreeView.Controls.Tree;
using System.Web;
using Client.Restore;
using ComputerBackupAndRestoreLibrary;
using IDComponent;
using IDComponent.Utility;


namespace Client.Forms
{
    public partial class Main_UI : Form
    {

        #region ContextMenu Search Events
        /// <summary>
        /// Starts a search when Enter is pressed in the context menu's search box. Rsync users are
        /// refused while a backup or restore runs, and every user is refused until reindexing is
        /// complete. Old results are cleared and the selected remote node is shown as the search
        /// location. The search root is then built from the node's ItemPath, and the typed text and
        /// root are handed to a Search object.
        /// </summary>
        void mnu_SearchTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            string sSearchPath = "";

            try
            {
                // Character 13 is the carriage return sent by Enter; any other key passes through
                // with no effect.
                if (e.KeyChar == 13)
                {
                    if (UserDetails.GetUserDetailsObj().bIsRsyncUser)
                    {
                        if (bBackupIsRunning)
                        {
                            MessageBoxForm.Show("Unable to proceed as the backup operation is underway. Try later.");
                            return;
                        }

                        if (bRestoreIsRunning)
                        {
                            MessageBoxForm.Show("Unable to proceed as the restore operation is underway. Try later.");
                            return; 
                        }
                    } 


                    if (m_OperComplete.IsReindexingComplete)
                    {
                        Menu_Restore.Visible = false;
                        listView_Search.m_ListViewControl.Items.Clear();

                        if (TreeView_Remote.m_treeViewAdv.SelectedNode != null)
                        {
                            string path = TreeView_Remote.m_treeViewAdv.SelectedNode.ToString().Trim();

                            path = path.Replace("\\", "/");

                            // The display path is capped: a 60-character path becomes its first 50
                            // characters followed by "...", so the label and m_SreachPath here may
                            // hold a shortened form.
                            if (path.Length > 50)
                            {
                                path = path.Substring(0, 50);
                                path += "...";
                            }

                            // IDRIVEAPPLICATION values 1 and 4 get "/path", while 2 and 3 get
                            // "/path/". Any other value leaves both the label and m_SreachPath
                            // unchanged.
                            if ((UserDetails.IDRIVEAPPLICATION == 1) || (UserDetails.IDRIVEAPPLICATION == 4))
                            {
                                lblSearchPath.Text = "[Search Location: /" + path + " ]";
                                m_SreachPath = "/" + path;
                            }
                            else if ((UserDetails.IDRIVEAPPLICATION == 2) || (UserDetails.IDRIVEAPPLICATION == 3))
                            {
                                m_SreachPath = "/" + path + "/";
                                lblSearchPath.Text = "[Search Location: " + m_SreachPath +" ]";
                            }

                            SearchBar.m_RoundTextbox.Text = mnu_SearchTextBox.Text.Trim();
                        }

                        UpdateSearchWindow();

                        Client.TreeViews.BaseItem node = (Client.TreeViews.BaseItem)_treeView_Remote.SelectedNode.Tag;
                        // The two root nodes search from "/" and keep the display value of
                        // m_SreachPath set above. Any other node replaces it with the full,
                        // untruncated ItemPath with backslashes turned into slashes and wrapped in
                        // slashes, e.g. "Docs\Tax" becomes "/Docs/Tax/".
                        if (node.ItemPath != "My Account" && node.ItemPath != "My Device") 
                        {
                            sSearchPath = "/" + (node.ItemPath).Replace('\\', '/') + "/";
                            m_SreachPath = sSearchPath;
                        }
                        else
                        {
                            sSearchPath = "/";
                        }

                        Client.ClientTORBETOROperations.Search objSearch = new Client.ClientTORBETOROperations.Search(mnu_SearchTextBox.Text, sSearchPath, "0", ref listView_Search, 2, false, objGlobal);
                        objSearch.cont_Search();

                        // Menu_Restore was already made invisible before the search; it is hidden
                        // again once the search call returns.
                        Menu_Restore.Hide();
                    }
                    else
                        MessageBoxForm.Show("Unable to proceed as database reindexing is underway.");
                }
            }
            catch (Exception me)
            {
                Write_Trace("mnu_SearchTextBox_KeyPress: " + me.ToString());
            }
        }

        /// <summary>
        /// Pre-fills the rename box with the selected remote node's Name and selects all of it, so
        /// typing replaces the old name. The box is cleared first, so a node with a null Tag leaves
        /// it empty.
        /// </summary>
        void mnu_Rename_MouseHover(object sender, EventArgs e)
        {
            try
            {
                Client.TreeViews.BaseItem node = (Client.TreeViews.BaseItem)_treeView_Remote.SelectedNode.Tag;
                mnu_RenameTextbox.Text = "";

                if (node != null)
                {
                    mnu_RenameTextbox.Text = node.Name;
                    mnu_RenameTextbox.SelectAll();
                }
            }
            catch (Exception ex)
            {
                Write_Trace("mnu_Rename_MouseHover: " + ex.ToString());
            }
        }

        private void mnu_RenameTextbox_VisibleChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Sets which search-result menu items appear before the menu opens; with no selected row
        /// the opening is cancelled. For IDRIVEAPPLICATION 2 the version item is hidden while sync
        /// is enabled for the user. Rsync users never see the version item.
        /// </summary>
        private void Menu_Search_Opening(object sender, CancelEventArgs e)
        {
            try
            {
                // bool.Parse accepts only "true" or "false" (any case); any other resource value
                // throws into the catch, leaving the remaining items as they were from the last
                // opening.
                mnuSearchShare.Visible = bool.Parse(IDComponent.AppResource.ResourceDictionary.Resources.GetResource("MenuSearchShareVisible"));

                if (listView_Search.m_ListViewControl.SelectedItems.Count > 0)
                {
                    // Values 2 and 3 always hide the share item, whatever the resource says.
                    if ((UserDetails.IDRIVEAPPLICATION == 2) || (UserDetails.IDRIVEAPPLICATION == 3))
                    {
                        mnuSearchShare.Visible = false;

                        if (UserDetails.IDRIVEAPPLICATION == 2)
                        {
                            if (objPortableLDBUtil.IsSyncEnabled(UserDetails.GetUserDetailsObj().sUsername)) 
                                mnuSearchVersion.Visible = false;
                            else
                                mnuSearchVersion.Visible = true;
                        }                        
                    }

                    if (!UserDetails.GetUserDetailsObj().bIsRsyncUser)
                    {
                        ListViewItem item = listView_Search.m_ListViewControl.SelectedItems[0];
                        // Only the first selected row is checked. Its second column is read as a
                        // count: "3" enables the version item and "1" or "0" disables it. An empty
                        // column keeps the previous Enabled state, and non-numeric text throws
                        // into the trace.
                        if (item != null && item.SubItems[1].Text != "")
                        {
                            if (Convert.ToInt32(item.SubItems[1].Text) <= 1)
                                mnuSearchVersion.Enabled = false;
                            else
                                mnuSearchVersion.Enabled = true;
                        }
                    }  
                    else
                        mnuSearchVersion.Visible = false; 
                }
                else
                {
                    e.Cancel = true;
                    return;
                }
            }
            catch (Exception me)
            {
                Write_Trace("Menu_Search_Opening :  " + me.Message);
            }
        }

        #endregion 

        #region RestoreProgs Panel and Status
        /// <summary>
        /// Draws a bevelled border from the panel bounds: dark grey (143) lines along the top and
        /// left, and light lines along the bottom and right, drawn one pixel inside those edges.
        /// </summary>
        private void panelRestoreProg_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                Rectangle top = panelRestoreProg.Bounds;
                e.Graphics.DrawLine(new Pen((Color.FromArgb(255, 143, 143, 143))), top.X, top.Y, top.Right, top.Y);
                e.Graphics.DrawLine(new Pen((Color.FromArgb(255, 143, 143, 143))), top.X, top.Y, top.X, top.Bottom);
                e.Graphics.DrawLine(new Pen((Color.FromArgb(255, 242, 240, 228))), top.Left, top.Bottom - 1, top.Right, top.Bottom - 1);
                e.Graphics.DrawLine(new Pen((Color.FromArgb(255, 242, 240, 228))), top.Right-1, top.Top, top.Right-1, top.Bottom);
            }
            catch (Exception me)
            {
                Write_Trace("panelRestoreProg_Paint :  " + me.Message);
            }
        }

        private void panelRestoreProg_Resize(object sender, EventArgs e)
        {
            try
            {
                // Re-anchors controls to the right edge on each resize. Example: panel 800 wide,
                // stop panel 120 wide, bar starting at x=20; the stop panel moves to x=630 and the
                // bar becomes 600 wide. The bar's text is then placed at x=200, which is 100 px
                // left of the bar's centre.
                pictRestProgHide.Location = new Point(panelRestoreProg.Width - pictRestProgHide.Width - 5, 5);
                pnl_PrgsResStopRest.Location = new Point(panelRestoreProg.Width - pnl_PrgsResStopRest.Width - 50, 85);
                progressBarRest.Width = pnl_PrgsResStopRest.Left - progressBarRest.Left - 10;
                progressBarRest.ProgressTextLocation = new Point((  progressBarRest.Width / 2) - 100, 2);
            }
            catch (Exception me)
            {
                Write_Trace("panelRestoreProg_Resize :  " + me.Message);
            }
        }

        /// <summary>
        /// Undoes pic_ShowRestPrgs1_Click: the full restore progress panel is hidden and the
        /// compact pnl_MainUI_ProgRest and restore image come back. The splitter that was locked
        /// when expanding is unlocked.
        /// </summary>
        private void pictRestProgHide_Click(object sender, EventArgs e)
        {
            try
            {
                panelRestoreProg.Hide();
                panelRestoreProg.SendToBack();
                pnl_MainUI_ProgRest.Visible = true; 
                pict_VisualSyncExp.Hide();
                pictRestore.Visible = true; 
                splitContainer2.IsSplitterFixed = false; 
            }
            catch (Exception me)
            {
                Write_Trace("pictRestProgHide_Click :  " + me.Message);
            }
        }

        /// <summary>
        /// Expands restore progress into the second tab, filling it, and hides the compact panel
        /// and version history. While the search list is visible, a false result from
        /// CheckforOperationandCancel stops the switch before anything changes.
        /// </summary>
        private void pic_ShowRestPrgs1_Click(object sender, EventArgs e)
        {
            try
            {      
                if (listView_Search.Visible) 
                    if (!CheckforOperationandCancel()) return;

                panelRestoreProg.Show();
                panelRestoreProg.BringToFront();
                pnl_MainUI_ProgRest.Visible = false;
                tab_MainTabCntrl.Invalidate();
                tab_MainTabCntrl.SelectedTab = tab_MainTabCntrl.TabPages[1];
                pictRestore.Visible = false;
                splitContainer2.Panel2Collapsed = false; 
                pnl_VersionHistory.Visible = false;
                panelRestoreProg.Visible = true;

                // Leaves 160 px below the splitter: with splitContainer1 700 px high the distance
                // becomes 540. This applies only when splitContainer2 is taller than 160 px.
                if (splitContainer2.Height > 160)
                    splitContainer2.SplitterDistance = splitContainer1.Height - 160;

                // The splitter stays fixed until pictRestProgHide_Click releases it.
                splitContainer2.IsSplitterFixed = true; 

                lblRestoreProg.ForeColor = Color.Black; 
                lblRestFilePath.ForeColor = Color.Black;
                lblProgPercRest.ForeColor = Color.Black;
                chkRestAutoPause.ForeColor = Color.Black;
                lblRestTimeElapsed.ForeColor = Color.Black;
                lblRestTimeLeft.ForeColor = Color.Black;

                panelRestoreProg.Dock = DockStyle.Fill;
                panelRestoreProg.Left = 0;
                panelRestoreProg.Top = 0; 

                // DoEvents lets the docking and colour changes paint at once instead of after the
                // handler returns.
                Application.DoEvents();
            }
            catch (Exception me)
            {
                Write_Trace("pic_ShowRestPrgs1_Click :  " + me.Message);
            }
        }
        
        /// <summary>
        /// Sets the backup running and show-progress flags and shows the backup progress panel;
        /// nothing else is started here. These are the flags the rsync checks in search and refresh
        /// read.
        /// </summary>
        private void button1_Click_1(object sender, EventArgs e)
        {
            bBackupIsRunning = true; 
            bBackupShowProgreesPanel = true;
            this.pnl_BkpMainUI_Progress.Visible = true;  
        }

        /// <summary>
        /// Restore counterpart: sets the restore running and show-progress flags and shows the
        /// compact restore panel.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            bRestoreIsRunning = true; 
            bRestoreShowProgreesPanel = true;
            pnl_MainUI_ProgRest.Visible = true;  
        }

        /// <summary>
        /// Shows the login form non-modally near the user name arrow. It does nothing if the form
        /// is already visible, and it builds a new form if the old one was disposed, since a
        /// disposed form cannot be shown again. Errors are written through a new Util built from
        /// GlobalOperation's log and exe paths.
        /// </summary>
        public void ShowLoginScreen(string strWinType, string encSet)
        {
            try
            {
                if (frmLogin.Visible) return;

                if (frmLogin.IsDisposed)
                {
                    frmLogin = new Login();
                }

                if (!UserDetails.GetUserDetailsObj().bLogedin)
                {
                    // Only during installation with no logged-in user are the visual images
                    // switched before the login form appears.
                    if (bIsInstallation)
                    {
                        ShowHideVisualImg(true, "backup", false); 
                    }
                }

                frmLogin.InitialPanelSettings(strWinType, encSet);
                LoginLocation(frmLogin);
                frmLogin.Show();
                
                frmLogin.Activate();
            }
            catch (Exception e1)
            {
                GlobalOperation objLogs = new GlobalOperation();
                Util objCommonUtil = new Util(objLogs.sLogPath, objLogs.sEXEPath); 

                objCommonUtil.Write_Trace("Error in ShowLoginScreen. Reason: " + e1.ToString()); 

                objCommonUtil = null;

            } 
        }

        /// <summary>
        /// Places the login form so its right edge sits 80 px past the arrow's right edge and its
        /// top sits 11 px below the arrow. Example: arrow at (900,10), 12x12, form 300 wide gives
        /// (692,33).
        /// </summary>
        public void LoginLocation(System.Windows.Forms.Form frmLogin)
        {
            try
            {
                Point p = frmLogin.PointToScreen(this.pic_UsernameDownArrow.Location);
                p = frmLogin.PointToClient(p);
                frmLogin.Location = new Point(p.X + this.pic_UsernameDownArrow.Width - frmLogin.Width + 80, p.Y + this.pic_UsernameDownArrow.Height + 11); 
            }
            catch (Exception me)
            {
                Write_Trace("LoginLocation :  " + me.Message);
            }
        }

        /// <summary>
        /// Rsync users get a listing recalculation tagged "Quota"; everyone else gets
        /// CalculateQuota(true). The quota progress bar's click routes here too.
        /// </summary>
        private void lbl_Quota_Click(object sender, EventArgs e)
        {
            if (UserDetails.GetUserDetailsObj().bIsRsyncUser)
            {
                Clientutil objclnt = new Clientutil();
                objclnt.RecalculateListing("Quota");
            }
            else
                CalculateQuota(true); 
        }

        /// <summary>
        /// Requests the size of the selected remote folder, with the two root nodes mapped to "/".
        /// GetSize_term.txt is reset to "0" before the request, and nothing is requested while
        /// reindexing is underway.
        /// </summary>
        private void mnu_GetFolderSize_Click(object sender, EventArgs e)
        {
            Client.TreeViews.BaseItem node = (Client.TreeViews.BaseItem)_treeView_Remote.SelectedNode.Tag;

            try
            {
                WriteTerminateFile("GetSize_term.txt", "0");

                if (node != null)
                {
                    Client.ClientTORBETOROperations.TORBETORGetFolderSize objFolderSize;
                    if (node.ItemPath == "My Account" || node.ItemPath == "My Device") 
                    {
                        objFolderSize = new Client.ClientTORBETOROperations.TORBETORGetFolderSize("/", objGlobal);
                    }
                    else
                    {
                        objFolderSize = new Client.ClientTORBETOROperations.TORBETORGetFolderSize(node.ItemPath, objGlobal);
                    }                    

                    if (m_OperComplete.IsReindexingComplete)
                        objFolderSize.cont_GetFolderSize(true);
                    else
                        MessageBoxForm.Show("Unable to proceed as database reindexing is underway.");
                }
            }
            catch (Exception me)
            {
                Write_Trace("mnu_GetFolderSize_Click :  " + me.Message);
            }
        }

        /// <summary>
        /// Both this trash restore and the search restore below call StartRestore(true, "0"). They
        /// do so only when no restore list write is in progress; otherwise the click is ignored
        /// without a message.
        /// </summary>
        private void Restore_Trash_Click(object sender, EventArgs e)
        {
            if (m_OperComplete.IsRestoreFileWriteComplete)
            {
                StartRestore(true, "0");
            }
        }

        private void Restore_Search_Click(object sender, EventArgs e)
        {
            if (m_OperComplete.IsRestoreFileWriteComplete)
            {
                StartRestore(true, "0");
            }
        }

        /// <summary>
        /// Writes the checked search rows to ListViewRestoreSet.txt in the user's folder, one
        /// "path:bytes" entry per row. Each entry is preceded by a newline, so the file starts with
        /// one. It returns false when nothing is checked, when no entry was built, or on any
        /// exception, and true after the write. The processing indicator and
        /// IsRestoreFileWriteComplete are cleared during the work and restored in finally on every
        /// path.
        /// </summary>
        bool WriteDataToRestoreFile()
        {
            string bfilesize = "";
            StringBuilder objRestoreItems = new StringBuilder();
            // This local objGlobal hides the form's field of the same name, so the paths here come
            // from a fresh instance.
            GlobalOperation objGlobal = new GlobalOperation();
            Util objutil = new Util(objGlobal.sAppPath, objGlobal.sEXEPath); 
            try
            {
                if (listView_Search.m_ListViewControl.CheckedItems.Count > 0)
                {
                    ShowProcessing(true, "Initiating Restore");
                    m_OperComplete.IsRestoreFileWriteComplete = false; 
                    for (int i = 0; i < listView_Search.m_ListViewControl.CheckedItems.Count; i++)
                    {
                        // The size column depends on the mode. IDRIVEAPPLICATION 1, or 4 for
                        // non-rsync users, reads it from the third column. Modes 2, 3 and 4 for
                        // rsync users read the second column. Util.GetProperBytes converts that
                        // text before it follows the colon.
                        if ((UserDetails.IDRIVEAPPLICATION == 1) || ((UserDetails.IDRIVEAPPLICATION == 4) && (!UserDetails.GetUserDetailsObj().bIsRsyncUser)))
                        {
                            bfilesize = Environment.NewLine + listView_Search.m_ListViewControl.CheckedItems[i].Text + ":" + Util.GetProperBytes(listView_Search.m_ListViewControl.CheckedItems[i].SubItems[2].Text);
                        }
                        else if ((UserDetails.IDRIVEAPPLICATION == 2) || (UserDetails.IDRIVEAPPLICATION == 3) || ((UserDetails.IDRIVEAPPLICATION == 4) && (UserDetails.GetUserDetailsObj().bIsRsyncUser)))
                        {
                            // A row of the trash list names the item's original path; the portable folder keeps it
                            // under .trash/ at that path (where put back takes it from), so the restore reads it there.
                            bfilesize = Environment.NewLine + (IsTrashSearch ? "/" + IDComponent.BackupRestore.FileStore.TRASH : "") + listView_Search.m_ListViewControl.CheckedItems[i].Text + ":" + Util.GetProperBytes(listView_Search.m_ListViewControl.CheckedItems[i].SubItems[1].Text);
                        }

                        objRestoreItems.Append(bfilesize);

                        // DoEvents on rows 0, 10, 20 and so on keeps the window responsive on
                        // large selections without pumping messages for every row.
                        if (i % 10 == 0)
                        {
                            Application.DoEvents();
                        }
                    }
                }
                else
                {
                    return false;
                }

                // bfilesize holds the last entry built, so it is empty only when no row matched an
                // IDRIVEAPPLICATION branch.
                if (bfilesize != "")
                {
                    if (!Directory.Exists(objGlobal.sAppPath + "\\" + IBCOMMON + "\\" + objGlobal.sUsername))
                    {
                        Directory.CreateDirectory(objGlobal.sAppPath + "\\" + IBCOMMON + "\\" + objGlobal.sUsername);
                    }

                    // A failed delete is ignored; WriteAllText below overwrites the file anyway.
                    if (File.Exists(objGlobal.sAppPath + "\\" + IBCOMMON + "\\" + objGlobal.sUsername + "\\ListViewRestoreSet.txt"))
                    {
                        try
                        {
                            File.Delete(objGlobal.sAppPath + "\\" + IBCOMMON + "\\" + objGlobal.sUsername + "\\ListViewRestoreSet.txt");
                        }
                        catch
                        {
                        }
                    }
                    // Encoding.Unicode writes UTF-16 little-endian with a byte-order mark, so
                    // readers of this file must decode it the same way.
                    File.WriteAllText(objGlobal.sAppPath + "\\" + IBCOMMON + "\\" + objGlobal.sUsername + "\\ListViewRestoreSet.txt", objRestoreItems.ToString(), Encoding.Unicode);
                    
                    return true;
                }
		        else
                {
		             return false;
                } 
            
            }
            catch
            {
                return false; 
            }
            finally
            {
                ShowProcessing(false, "Initiating Restore");
                m_OperComplete.IsRestoreFileWriteComplete = true;
            }
        }

        /// <summary>
        /// Rsync users read the quota display from a file; others fetch it with
        /// cont_GetQuota(false). The overload below passes its flag straight through and swallows
        /// any error.
        /// </summary>
        private void CalculateQuota()
        {
            Client.ClientTORBETOROperations.TORBETORGetQuota objQuota = new Client.ClientTORBETOROperations.TORBETORGetQuota();
            if (Client.Utility.UserDetails.GetUserDetailsObj().bIsRsyncUser)
            {                 
                objQuota.RSyncQuotaDisplay("QuotaFromFile", string.Empty);
            }
            else
                objQuota.cont_GetQuota(false); 
        }

        private void CalculateQuota(bool bQuotaFrom)
        {
            try
            {
                Client.ClientTORBETOROperations.TORBETORGetQuota objQuota = new Client.ClientTORBETOROperations.TORBETORGetQuota();
                objQuota.cont_GetQuota(bQuotaFrom); 
            }
            catch
            {
            }
        }

        private void prgs_Quota_Click(object sender, EventArgs e)
        {
            lbl_Quota_Click(null, null);
        }

        #endregion

        #region SearchResults paging
        /// <summary>
        /// Returns search paging to its first page. The counter shows "of  many" with start 1 and
        /// end 0, Next is enabled and Prev disabled, and the result cache is cleared.
        /// </summary>
        private void ResetSearchPages()
        {
            try
            {
                SearchTotalCount = "of  many";
                SearchStartCount = "1";
                SearchEndCount = "0";

                pictSearchNext.Enabled = true;
                pictSearchPrev.Enabled = false;

                listView_Search.Search_Cache.Clear();

                // Both lists are replaced with new ones seeded with a single "0", the key for the
                // first page. Code holding the old list objects keeps their old contents.
                SearchPages = new List<string>();
                SearchPages.Add("0");

                SearchRefIds = new List<string>();
                SearchRefIds.Add("0");

                Application.DoEvents();
            }
            catch (Exception me)
            {
                Write_Trace("ResetSearchPages :  " + me.Message);
            }
        }
        #endregion

        //Region For Top Navigation
        private void lbl_Quota_SizeChanged(object sender, System.EventArgs e)
        {
            // Keeps the quota label's right edge on pnl_Upgrade's left edge as its text width
            // changes. The alert icon sits 5 px to its left and 1 px lower.
            lbl_Quota.Left = this.pnl_Upgrade.Left - lbl_Quota.Width;
            pic_QuotaAlert.Left = this.lbl_Quota.Left - this.pic_QuotaAlert.Width - 5;
            pic_QuotaAlert.Top = this.lbl_Quota.Top + 1; 
        }

        private void lbl_UserName_SizeChanged(object sender, System.EventArgs e)
        {
            // The user name label ends 2 px before the arrow. lbl_Maximize fills the space left of
            // it, 5 px short of it, and runs to 3 px above the name label's bottom.
            lbl_UserName.Left = this.pic_UsernameDownArrow.Location.X - 2 - lbl_UserName.Width;
            lbl_Maximize.Width = lbl_UserName.Left - 5;
            lbl_Maximize.Height = (lbl_UserName.Bottom - 3);
        }

        #region ListView COntext Menu Events

        /// <summary>
        /// Shows the pressed image while the button is held; MouseUp restores the normal image.
        /// </summary>
        private void pic_RestoreLocal_MouseDown(object sender, MouseEventArgs e)
        {
            this.pic_RestoreLocal.Image = Backup.Properties.Resources.ide_btn_filebrowse_clk;
        }

        private void pic_RestoreLocal_MouseUp(object sender, MouseEventArgs e)
        {
            this.pic_RestoreLocal.Image = Backup.Properties.Resources.ide_btn_filebrowse_nor;
        }

        /// <summary>
        /// Opens the local browser modally in "browse" mode after refreshing its contents.
        /// </summary>
        private void pic_RestoreLocal_Click(object sender, EventArgs e)
        {
            m_LocalBrowser.SetWindowType("browse"); 
            m_LocalBrowser.RefreshAll();
            m_LocalBrowser.ShowDialog();
        }

        private void mnu_LocalRefresh_Click(object sender, System.EventArgs e)
        {
            LocalRefreshtree(_treeView_Local);
        }

        /// <summary>
        /// Reloads the selected local node from disk. It first drops every cached listing under
        /// that path from m_FBLocalModel._cache so ReadChilds cannot reuse stale entries, then
        /// collapses and expands the node to redraw it. There is no refresh with no tree, no
        /// selection, or a root selection without a parent. For "My Local" it also reloads the
        /// backup set list, clears the whole cache and calls LoadRefPath afterwards.
        /// </summary>
        public void LocalRefreshtree(TreeViewAdv treeView)
        {
            try
            {
                RefreshExcludeList();
                TreeViewAdv objTreeview = treeView;
                if (objTreeview == null || objTreeview.SelectedNode == null || objTreeview.SelectedNode.Parent == null)
                    return;
                treeView.Cursor = Cursors.WaitCursor;
                if (objTreeview.SelectedNode.ToString() == "My Local")
                {
                    Sch_LV_bkset.Items.Clear();
                    LoadBackupSet();

                    traverse(_treeView_Local);     
                }

                if (objTreeview.SelectedNode.Parent == null || objTreeview.SelectedNode.ToString() == "My Local")
                    objTreeview.SelectedNode.Collapse();

                string path = objTreeview.SelectedNode.ToString();
                List<string> caches = new List<string>();
                if (path == "My Local")
                    m_FBLocalModel._cache.Clear();
                else
                {
                    // Builds the cache key prefix. A drive letter "C" becomes "C:\", and a folder
                    // gets a trailing backslash so "D:\Work" does not also match "D:\Workshop". A
                    // leaf keeps its own path.
                    if (path.Length == 1)
                        path += ":\\";
                    else if (!objTreeview.SelectedNode.IsLeaf)
                        path += "\\";

                    // Matching keys are gathered first and removed in a second loop because
                    // removing from a dictionary while enumerating it throws.
                    foreach (string key in m_FBLocalModel._cache.Keys)
                    {
                        if (key.StartsWith(path))
                            caches.Add(key);
                    }

                    foreach (string key in caches)
                    {
                        m_FBLocalModel._cache.Remove(key);
                    }

                    // The selection's own key without the trailing separator is removed as well.
                    if (m_FBLocalModel._cache.ContainsKey(objTreeview.SelectedNode.ToString()))
                        m_FBLocalModel._cache.Remove(objTreeview.SelectedNode.ToString());
                }

                objTreeview.ReadChilds(objTreeview.SelectedNode, true);
                objTreeview.Refresh();

                if (objTreeview.SelectedNode.ToString() == "My Local")
                {
                    objTreeview.SelectedNode.Expand();
                    LoadRefPath();
                }

                objTreeview.SelectedNode.Collapse();
                objTreeview.SelectedNode.Expand();
                
            }
            catch (Exception ME)
            {
                Write_Trace("LocalRefreshtree :  " + ME.Message);
            }
            finally
            {
                // The finally restores the arrow cursor on every path, including the early return.
                treeView.Cursor = Cursors.Arrow;
                
            }
        }
        /// <summary>
        /// Lets RefreshTree marshal itself onto the tree's UI thread.
        /// </summary>
        public delegate void valueDelegate();
        /// <summary>
        /// Reloads the children of the selected node in the local or remote tree. Called from
        /// another thread, it re-invokes itself synchronously on the UI thread. bRefreshCompleted
        /// refuses overlapping refreshes, and IsAuthlistComplete skips the refresh while another
        /// listing is running.
        /// </summary>
        public void RefreshTree(TreeViewAdv treeView)
        {
            try
            {
                // The sort column is cleared before the thread check, so it also happens on the
                // calling thread.
                treeView.SortedColumn = null;

                if (treeView.InvokeRequired)
                {
                    treeView.Invoke(new valueDelegate(delegate() { this.RefreshTree(treeView); }));
                }
                else
                {
                    // A refresh already running makes this call return at once with no message.
                    if (!bRefreshCompleted)
                        return;

                    // From here on, every path out sets bRefreshCompleted back to true, or later
                    // refreshes are refused.
                    bRefreshCompleted = false;

                    if (UserDetails.GetUserDetailsObj().bIsRsyncUser)
                    {
                        if (bBackupIsRunning && treeView == _treeView_Remote)
                        {
                            MessageBoxForm.Show("Unable to proceed as the backup operation is underway. Try later.");
                            bRefreshCompleted = true;
                            return;
                        }

                        if (bRestoreIsRunning && treeView == _treeView_Remote)
                        {
                            MessageBoxForm.Show("Unable to proceed as the restore operation is underway. Try later.");
                            bRefreshCompleted = true;
                            return;
                        }
                    } 

                    if (!m_OperComplete.IsAuthlistComplete)
                    {
                        bRefreshCompleted = true;
                        return ;
                    }

                    TreeViewAdv objTreeview = treeView;

                    // With no selection the first child of the root is selected; an empty root
                    // throws here and the catch resets both flags.
                    if (treeView.SelectedNode == null)
                    {
                        treeView.SelectedNode = treeView.Root.Children[0];
                    }

                    Client.TreeViews.BaseItem selNode = (Client.TreeViews.BaseItem)objTreeview.SelectedNode.Tag;

                    if (selNode != null)
                    {
                        objTreeview.Cursor = Cursors.WaitCursor;

                        m_OperComplete.IsAuthlistComplete = false;

                        if (objTreeview.SelectedNode != null)
                        {
                            // The two root nodes are unchecked before reloading so their check
                            // state does not carry over to the new children.
                            if (objTreeview.SelectedNode.ToString() == "My Account" || objTreeview.SelectedNode.ToString() == "My Device")
                                selNode.IsChecked = CheckState.Unchecked;

                            objTreeview.SelectedNode.Collapse();
                        }

                        objTreeview.ReadChilds(objTreeview.SelectedNode, true);

                        // IsAuthlistComplete is set false again after ReadChilds and stays false
                        // until the reload and re-expansion finish.
                        m_OperComplete.IsAuthlistComplete = false;

                        if (objTreeview.SelectedNode != null)
                        {
                            if (objTreeview.SelectedNode.CanExpand)
                            {
                                objTreeview.SelectedNode.Collapse();
                                objTreeview.SelectedNode.Expand();
                            }
                        }

                        objTreeview.Cursor = Cursors.Arrow;
                    }

                    m_OperComplete.IsAuthlistComplete = true;

                    bRefreshCompleted = true;
                }
            }
            catch (Exception exp)
            {
                Write_Trace("mnu_RefreshFolder_Click :  " + exp.Message);
                treeView.Cursor = Cursors.Arrow;
                // The catch releases both flags so one failure does not block later listings and
                // refreshes.
                m_OperComplete.IsAuthlistComplete = true;
                bRefreshCompleted = true;
            }
        }

        /// <summary>
        /// Sets the local tree menu before it opens, cancelling it when nothing is selected.
        /// Refresh is disabled for files. Create-folder is disabled for files and "My Local".
        /// </summary>
        private void Menu_Local_Opening(object sender, CancelEventArgs e)
        {
            BaseItem node = null;

            try
            {
                if (_treeView_Local.SelectedNode != null)
                {
                    node = (BaseItem)_treeView_Local.SelectedNode.Tag;
                }
                else
                {
                    e.Cancel = true;
                    return;
                }

                if (node.IsFile)
                {
                    mnu_LocalRefresh.Enabled = false;
                }
                else
                {
                    mnu_LocalRefresh.Enabled = true;
                }

                // The exclude item is disabled for "My Local" and for a one-character ItemPath
                // such as a drive letter "C". For other nodes its text and image follow the node's
                // _isExlude mark.
                if (node.ItemPath != "My Local" && node.ItemPath.Length != 1)
                {
                    if (_treeView_Local.SelectedNode._isExlude)
                    {
                        mnu_ExcludeItem.Text = "Remove this item from exclude";
                        mnu_ExcludeItem.Image = Backup.Properties.Resources.ide_context_removexclude.ToBitmap();
                    }
                    else
                    {
                        mnu_ExcludeItem.Text = "Exclude this item from backup";
                        mnu_ExcludeItem.Image = Backup.Properties.Resources.ide_context_exclude.ToBitmap();
                    }
                    mnu_ExcludeItem.Enabled = true;
                }
                else
                {
                    mnu_ExcludeItem.Enabled = false;
                }

                if (node.ItemPath == "My Local" || node.IsFile)
                    mnu_CreateDir.Enabled = false;
                else
                    mnu_CreateDir.Enabled = true;
            }
            catch(Exception me)
            {
                Write_Trace("Menu_Local_Opening :  " + me.Message);
            }
        }

        /// <summary>
        /// Acts on the menu item's current text, set by Menu_Local_Opening, so it must match
        /// "Exclude this item from backup" exactly to exclude. Excluding marks the node and adds it
        /// to the file or folder list, with folder paths stored without a trailing backslash. Any
        /// other text unmarks the node and removes it from its list.
        /// </summary>
        private void mnu_ExcludeItem_Click(object sender, EventArgs e)
        {
            Client.Utility.GlobalOperation objGlobal = new Utility.GlobalOperation();
            Util objCommon = new Util(objGlobal.sLogPath, objGlobal.sEXEPath);
            try
            {
                if (_treeView_Local.SelectedNode == null) return;

                BaseItem node = (BaseItem)_treeView_Local.SelectedNode.Tag;
                if (node != null)
                {
                    if (mnu_ExcludeItem.Text == "Exclude this item from backup")
                    {
                        _treeView_Local.SelectedNode._isExlude = true;
                        if (node.IsFile)
                        {
                            AddItemExcludeList("file", node.ToString());
                        }
                        else
                        {
                            AddItemExcludeList("folder", node.ToString().TrimEnd('\\'));
                        }
                    }
                    else
                    {
                        _treeView_Local.SelectedNode._isExlude = false;
                        RemoveExcludedItem(node);
                    }
                    // Refreshing the tree redraws the node with its new exclude mark.
                    _treeView_Local.SelectedNode.Tree.Refresh();
                }
                else
                {
                    return;
                }
            }
            catch (Exception me)
            {
                Write_Trace("mnu_ExcludeItem_Click :  " + me.Message);
            }
        }

        /// <summary>
        /// Removes a path from the file list ExcludeFileFullpath.txt or the folder list
        /// ExcludeOption.txt; any other kind does nothing. Lines whose path differs from the item
        /// are kept, the file is deleted, and the kept lines are appended back with "\r" each. An
        /// empty or missing file leaves everything as it is.
        /// </summary>
        public void RemoveItemExcludeList(string strFileOrFolder, string strItemToRemove)
        {
            List<string> lstItems = new List<string>();
            Client.Utility.GlobalOperation objGlobal = new Utility.GlobalOperation();
            Util objCommon = new Util(objGlobal.sLogPath, objGlobal.sEXEPath);


            string readContents = "";
            string sFileName = "";
            try
            {
                if (strFileOrFolder.Trim().ToLower() == "file")
                {
                    sFileName = "ExcludeFileFullpath.txt";
                }
                else if (strFileOrFolder.Trim().ToLower() == "folder")
                {
                    sFileName = "ExcludeOption.txt";
                }
                else
                {
                    return;
                }

                objCommon.Read_File(objGlobal.sAppPath + IBCOMMON + "\\", sFileName, ref readContents);
                if (!string.IsNullOrEmpty(readContents))
                {
                    string[] arrItems = readContents.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);

                    string sItem = "";
                    foreach (string item in arrItems)
                    {
                        if (!string.IsNullOrEmpty(item))
                        {
                            sItem = item.Trim();

                            // The last character of each line is its flag, so it is cut before
                            // comparing. Example: "D:\Work1" with the item "D:\Work\" compares
                            // "D:\Work" to "D:\Work" and is dropped.
                            sItem = sItem.Remove(sItem.Length - 1, 1) ;

                            string sNewStr = sItem.TrimEnd('\\');
                            // String.CompareTo uses the current culture and is case-sensitive, so
                            // "C:\Data" and "c:\data" count as different paths.
                            if (sNewStr.CompareTo(strItemToRemove.TrimEnd('\\')) != 0)
                            {
                                lstItems.Add(item);
                            }
                        }

                    }
                    try
                    {
                        File.Delete(objGlobal.sAppPath + IBCOMMON + "\\" + sFileName);
                    }
                    catch { }

                    // Kept lines are written back unchanged, flag character included.
                    foreach (string item in lstItems)
                    {
                        objCommon.WriteFile_Append(objGlobal.sAppPath + IBCOMMON + "\\", sFileName, item + "\r", Encoding.Unicode);
                    }
                }
            }
            catch(Exception me)
            {
                Write_Trace("Error in function - RemoveItemExcludeList:  " + me.Message);
            }
        }

        /// <summary>
        /// Adds a path to the file or folder exclude list with flag "1". An existing line with the
        /// same path has its flag replaced by "1", e.g. "D:\Tmp0" becomes "D:\Tmp1"; otherwise a
        /// new line is appended. The file is then deleted and rewritten from the list.
        /// </summary>
        public void AddItemExcludeList(string strFileOrFolder, string strItemToAdd)
        {
            List<string> lstItems = new List<string>();
            Client.Utility.GlobalOperation objGlobal = new Utility.GlobalOperation();
            Util objCommon = new Util(objGlobal.sLogPath, objGlobal.sEXEPath);

            string readContents = "";
            string sFileName = "";
            bool bAvailablity = false;
            try
            {
                if (strFileOrFolder.Trim().ToLower() == "file")
                {
                    sFileName = "ExcludeFileFullpath.txt";
                }
                else if (strFileOrFolder.Trim().ToLower() == "folder")
                {
                    sFileName = "ExcludeOption.txt";
                }
                else
                {
                    return;
                }

                objCommon.Read_File(objGlobal.sAppPath + IBCOMMON + "\\", sFileName, ref readContents);
                if (!string.IsNullOrEmpty(readContents))
                {
                    string[] arrItems = readContents.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);

                    string sItem = "";
                    foreach (string item in arrItems)
                    {
                        sItem = item.Trim();
                        sItem = sItem.Remove(sItem.Length - 1, 1);
                        // Unlike RemoveItemExcludeList, trailing backslashes are not trimmed
                        // before this comparison, so the path must match exactly.
                        if (    sItem.CompareTo(strItemToAdd) != 0)
                        {
                            lstItems.Add(item);
                        }
                        else
                        {
                            lstItems.Add(sItem + "1");
                            bAvailablity = true;
                        }

                    }
                }
                // No existing line matched, so a new entry is added at the end.
                if (!bAvailablity)
                {
                    lstItems.Add(strItemToAdd + "1");
                }
                if (File.Exists(objGlobal.sAppPath + IBCOMMON + "\\" + sFileName))
                {
                    try
                    {
                        File.Delete(objGlobal.sAppPath + IBCOMMON + "\\" + sFileName);
                    }
                    catch { }
                }
                {
                    string sItem = string.Empty;
                    // Lines are written in their original order; empty entries are skipped and
                    // each line ends with "\r".
                    foreach (string item in lstItems)
                    {
                        sItem = item;
                        if (!string.IsNullOrEmpty(sItem))
                        {
                            if (sItem.EndsWith("\\"))
                            {
                                sItem = item.TrimEnd('\\');
                            }
                            objCommon.WriteFile_Append(objGlobal.sAppPath + IBCOMMON + "\\", sFileName, sItem  + "\r", Encoding.Unicode);
                        }
                    }
                }
            }
            catch (Exception me)
            {
                Write_Trace("Error in function - RemoveItemExcludeList:  " + me.Message);
            }
        }

        /// <summary>
        /// Picks the file or folder list from IsFile and removes the node's ItemPath from it. A
        /// folder path matches with or without a trailing backslash.
        /// </summary>
        private void RemoveExcludedItem(BaseItem node)
        {
            try
            {
                if (node.IsFile)
                {
                    RemoveItemExcludeList("file",node.ItemPath);
                }
                else
                {
                    RemoveItemExcludeList("folder", node.ItemPath);
                }
            }
            catch (Exception me)
            {
                Write_Trace("mnu_ExcludeItem_Click :  " + me.Message);
            }
        }

        #endregion
    }
}
