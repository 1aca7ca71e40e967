using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using AdvanceBackup;
using Client.Utility;
using IDComponent.AppResource;
using IDComponent.Utility;

namespace Client.Forms
{
    /// <summary>
    /// The members of the main window its start, the login and the window controls use: trace,
    /// progress message, enabling after login, the user's details, the tray, window size.
    /// </summary>
    public partial class Main_UI
    {
        /// <summary>Appends a line to the trace file of the app data folder.</summary>
        public void Write_Trace(string sText)
        {
            GlobalOperation objGlobalOp = new GlobalOperation();
            new Util(objGlobalOp.sLogPath, objGlobalOp.sEXEPath).Write_Trace(sText);
        }

        /// <summary>Shows (or hides) the operation message with its busy image over the restore tab.</summary>
        public void ShowProcessing(bool bShow, string sMessage)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(delegate { ShowProcessing(bShow, sMessage); }));
                return;
            }
            lbl_OpeartionMessage.Text = sMessage;
            pnl_OpMessage.Visible = bShow;
            pic_Processing.Visible = bShow;
            if (bShow)
                pnl_OpMessage.BringToFront();
            Application.DoEvents();
        }

        /// <summary>A byte count as the trees and lists show it ("1.5 MB"); "" for an empty value.</summary>
        public string FormatSize(string sBytes)
        {
            if (string.IsNullOrEmpty(sBytes))
                return "";
            return Util.FormatSize(Convert.ToInt64(Util.ConvertToType("int64", sBytes)));
        }

        /// <summary>Writes sValue into the engine's terminate file sFile of the app data folder ("1" stops the run).</summary>
        public void WriteTerminateFile(string sFile, string sValue)
        {
            GlobalOperation objGlobalOp = new GlobalOperation();
            new Util(objGlobalOp.sAppPath, objGlobalOp.sEXEPath).WriteFile(objGlobalOp.sAppPath, sFile, sValue, Encoding.ASCII);
        }

        /// <summary>
        /// Shows the visual help pictures of a tab ("backup", "restore", "schedule"), or hides them;
        /// bFromLink is the click on the help label, which shows them even when logged in.
        /// </summary>
        public void ShowHideVisualImg(bool bShow, string sTab, bool bFromLink)
        {
            sTab = sTab.ToLower();
            if (bShow && !bFromLink && UserDetails.GetUserDetailsObj().bLogedin)
                bShow = false;
            PictureBox[] pictures = sTab == "backup" ? new[] { pict_VisualBkp1, pict_VisualBkp2, pict_VisualBkp3 }
                : sTab == "restore" ? new[] { pict_VisualRest1, pict_VisualRest2, pict_VisualRest3 }
                : new[] { pic_VisHlpSch1, pic_VisHlpSch2, pic_VisHlpSch3, pic_VisHlpSch4 };
            foreach (PictureBox picture in pictures)
            {
                picture.Visible = bShow;
                if (bShow)
                    picture.BringToFront();
            }
        }

        /// <summary>
        /// Makes the visual help pictures draw over the tab they explain: each becomes a child of the
        /// control under it, so its transparent parts show that control.
        /// </summary>
        private void MakeVisualHelpTransperanet()
        {
            foreach (PictureBox picture in new[] { pict_VisualBkp1, pict_VisualBkp2, pict_VisualBkp3, pict_VisualRest1, pict_VisualRest2, pict_VisualRest3 })
            {
                picture.BackColor = Color.Transparent;
                picture.Visible = false;
            }
        }

        /// <summary>
        /// Enables the tabs and the buttons that need an account (after login) or disables them (at start and
        /// after disconnect); the window controls and the user name stay usable.
        /// </summary>
        public void EnableControls(bool bEnable)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(delegate { EnableControls(bEnable); }));
                return;
            }
            tab_MainTabCntrl.Enabled = bEnable;
            pictBackupNow.Enabled = bEnable;
            pictRestore.Enabled = bEnable;
            pic_Upgrade.Enabled = bEnable;
            pnl_NextSchTime.Enabled = bEnable;
            lbl_Quota.Enabled = bEnable;
            prgs_Quota.Enabled = bEnable;
            if (!bEnable)
            {
                lbl_Quota.Text = "";
                prgs_Quota.Value = 0;
            }
        }

        /// <summary>
        /// The user name (or e-mail) beside the arrow of the login panel, right-aligned to it. It is sized and
        /// placed in one step: Mono loses the move that the label's SizeChanged makes while it sizes itself to a
        /// new text, and the label kept the previous name's place, over the window buttons.
        /// </summary>
        public void SetUserName(string sName)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(delegate { SetUserName(sName); }));
                return;
            }
            lbl_UserName.AutoSize = false;
            lbl_UserName.Text = sName;
            lbl_UserName.Bounds = new Rectangle(pic_UsernameDownArrow.Location.X - 2 - lbl_UserName.PreferredWidth, lbl_UserName.Top, lbl_UserName.PreferredWidth, lbl_UserName.Height);
            lbl_UserName.AutoSize = true;
        }

        /// <summary>
        /// After a login: the user's name, the paths of the log viewer, the scheduler and the advanced
        /// backup tab, the quota.
        /// </summary>
        public void LoadUserDetails()
        {
            GlobalOperation objGlobalOp = new GlobalOperation();
            Util objUtil = new Util(objGlobalOp.sLogPath, objGlobalOp.sEXEPath);
            try
            {
                string sEmail = "";
                objUtil.ReadUserProfile(objGlobalOp.sLogPath + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "EmailUserName", ref sEmail);
                SetUserName(sEmail.Trim() != "" ? sEmail.Trim() : objGlobalOp.sUsername);
                logViewer.AppPath = objGlobalOp.sAppPath;
                logViewer.ExePath = objGlobalOp.sEXEPath;
                logViewer.UserName = objGlobalOp.sUsername;
                advancedBackup1.ApplicationDetails = new AppDetails()
                {
                    AppDataPath = objGlobalOp.sAppPath,
                    ExePath = objGlobalOp.sEXEPath,
                    UserName = objGlobalOp.sUsername
                };
                Directory.CreateDirectory(objGlobalOp.sAppPath + IBCOMMON + "\\" + objGlobalOp.sUsername);
                LoadBackupSet();
                traverse(_treeView_Local);
                schControl.CurrentBackupsetName = m_CurrentBackupSet;
                LoadRemoteTree();
                if (IsLoadComplete)
                    CommonThreadStart();
            }
            catch (Exception ex)
            {
                Write_Trace("LoadUserDetails: " + ex.Message);
            }
        }

        /// <summary>The work that follows a login once the window shows: the quota and the next scheduled time.</summary>
        private void CommonThreadStart()
        {
            try
            {
                CalculateQuota();
                string sNext = schControl.GetNextScheduleTime(false);
                lbl_NxtSchTime.Text = string.IsNullOrEmpty(sNext) ? "None" : sNext;
            }
            catch (Exception ex)
            {
                Write_Trace("CommonThreadStart: " + ex.Message);
            }
        }

        /// <summary>Unchecks the local tree and empties the backup set list (after disconnect).</summary>
        public void ClearLocalTreeView()
        {
            TVControl.EnumBkupSet.Clear();
            TVControl.EnumBkupSetTmp.Clear();
            TVControl.UnCheckTreeView(_treeView_Local);
            Sch_LV_bkset.Items.Clear();
            Sch_LV_Restoreset.Items.Clear();
            TVControl.EnumRstSet.Clear();
        }

        /// <summary>Asks to stop a running backup or restore and stops it; false when the user keeps it.</summary>
        public bool TerminateAllOperations()
        {
            if (!bBackupIsRunning && !bRestoreIsRunning)
                return true;
            return BackupRestoreTerminationMsg();
        }

        /// <summary>
        /// True when no listing, search, version, size, quota, delete or move operation runs; else tells
        /// the user to wait.
        /// </summary>
        public bool CheckforOperationComplete()
        {
            OperationCompleteStatus s = m_OperComplete;
            bool bComplete = s.IsRenameComplete && s.IsSearchComplete && s.IsAuthlistComplete && s.IsDeleteComplete && s.IsMTOComplete
                && s.IsGetFldSizeComplete && s.IsVersionHistryComplete && s.IsGetQuatoComplete && s.IsBWTestComplete && s.IsSyncComplete
                && s.IsReindexingComplete && s.IsSnapshotsComplete && s.IsGetPropertiesComplete && s.IsRestoreFileWriteComplete;
            if (!bComplete)
                UserControls.MessageBoxForm.Show("Please wait until the current operation is complete.");
            return bComplete;
        }

        /// <summary>Stops the listing, search, version, size and quota runs by their terminate files; true when none was running.</summary>
        public bool CheckforOperationandCancel()
        {
            OperationCompleteStatus s = m_OperComplete;
            bool bIdle = s.IsAuthlistComplete && s.IsSearchComplete && s.IsVersionHistryComplete && s.IsGetFldSizeComplete && s.IsGetQuatoComplete;
            if (!s.IsSearchComplete) WriteTerminateFile("search_term.txt", "1");
            if (!s.IsVersionHistryComplete) WriteTerminateFile("version_term.txt", "1");
            if (!s.IsGetFldSizeComplete) WriteTerminateFile("GetSize_term.txt", "1");
            if (!s.IsGetQuatoComplete) WriteTerminateFile("GetQuota_term.txt", "1");
            if (!s.IsAuthlistComplete) WriteTerminateFile("authlist_term.txt", "1");
            return bIdle;
        }

        /// <summary>The running backup's terminate file is set; with bReset the progress panel is put back.</summary>
        public void StopBackupTransfer(bool bReset)
        {
            if (bBackupIsRunning)
                WriteTerminateFile("backup_term.txt", "1");
            if (bReset)
            {
                SetResetBkpProgressctl(false);
                pnl_BkpMainUI_Progress.Visible = false;
            }
        }

        /// <summary>The running restore's terminate file is set; with bReset the progress panel is put back.</summary>
        public void StopRestoreTransfer(bool bReset)
        {
            if (bRestoreIsRunning)
                WriteTerminateFile("restore_term.txt", "1");
            if (bReset)
            {
                SetResetRestoreProgressctl(false);
                pnl_MainUI_ProgRest.Visible = false;
            }
        }

        /// <summary>
        /// Starts the tray program beside this one when it isn't running; bRestart (first start after
        /// installation) ends a running one first.
        /// </summary>
        private void ReLaunchTray(Util objUtil, bool bRestart)
        {
            try
            {
                GlobalOperation objGlobalOp = new GlobalOperation();
                string sTray = UserDetails.strTrayExeName;
                if (string.IsNullOrEmpty(sTray))
                    return;
                if (bRestart)
                    Util.IsExeRunning(sTray, true);
                string sExe = objGlobalOp.sEXEPath + sTray;
                if (!Util.IsExeRunning(sTray, false) && File.Exists(sExe))
                    Util.StartProcess(sExe, "");
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("ReLaunchTray: " + ex.Message);
            }
        }

        /// <summary>
        /// Places the controls of the top bar and the tabs for the window's size: Backup now and Restore below their
        /// trees at the right (the restore location and search pages take Backup now's row; the trees end 9 px from
        /// the right and 57 px above the bottom of the page area, which has its size before the pages that are not
        /// shown get theirs), the icons of the restore tree, the search and the trash in the blue strip, where the
        /// window's layout places them.
        /// </summary>
        private void AlignMainUIComponents()
        {
            Rectangle page = tab_MainTabCntrl.DisplayRectangle;
            pictBackupNow.Location = new Point(page.Width - pictBackupNow.Width - 9, page.Height - 50);
            pictRestore.Location = new Point(page.Width - pictRestore.Width - 9, page.Height - 50);
            foreach (Control icons in new Control[] { pnl_RestoreIcons, pnl_SearchIcons, pnl_TrashIcons })
                icons.Parent = lbl_BlueStrip;
            lbl_UserName.Left = pic_UsernameDownArrow.Location.X - 2 - lbl_UserName.Width;
            lbl_Quota.Left = pnl_Upgrade.Left - lbl_Quota.Width;
            lblNoItems.Left = ((Restoretabpage.Width - lblNoItems.Width) / 2) + 54;
            lblNoItems.Top = (Restoretabpage.Height - lblNoItems.Height) / 2;
        }

        /// <summary>The control's top-left corner in the window's client coordinates.</summary>
        private Point GetPositionInForm(Control control)
        {
            return PointToClient(control.Parent.PointToScreen(control.Location));
        }

        /// <summary>
        /// Maximises the window to the working area or puts it back where it was; the state is kept in
        /// the profile (NDPI MainUIMAX) for the next start.
        /// </summary>
        private void MaxMinWindow()
        {
            GlobalOperation objGlobalOp = new GlobalOperation();
            Util objUtil = new Util(objGlobalOp.sLogPath, objGlobalOp.sEXEPath);
            if (m_WindowMaximized)
            {
                Bounds = m_prvFormPosition.Width > 0 ? m_prvFormPosition : new Rectangle(Left, Top, 975, 635);
                m_WindowMaximized = false;
                pic_Maximize.Image = Backup.Properties.Resources.ide_pic_Maximize_nor;
            }
            else
            {
                m_prvFormPosition = Bounds;
                Bounds = Screen.FromControl(this).WorkingArea;
                m_WindowMaximized = true;
                pic_Maximize.Image = Backup.Properties.Resources.ide_ico_fitsize_nor;
            }
            objUtil.WriteUserProfile(objGlobalOp.sLogPath + IBCOMMON + "\\", IBWINIDRIVEINI, "NDPI", "MainUIMAX", m_WindowMaximized ? "1" : "0");
        }

        /// <summary>
        /// Saves the window's place and size for the next start and quits. A backup or restore asked to stop
        /// still runs while its loop (ExecuteThread) pumps the messages and would take the quit: the window
        /// hides, and the run's end (pictBackup_Now, RunRestore) quits.
        /// </summary>
        private void ApplicationClose()
        {
            GlobalOperation objGlobalOp = new GlobalOperation();
            Util objUtil = new Util(objGlobalOp.sLogPath, objGlobalOp.sEXEPath);
            try
            {
                if (!m_WindowMaximized && WindowState == FormWindowState.Normal)
                {
                    string sPath = objGlobalOp.sLogPath + IBCOMMON + "\\";
                    objUtil.WriteUserProfile(sPath, IBWINIDRIVEINI, "NDPI", "MainUIWidth", Width.ToString());
                    objUtil.WriteUserProfile(sPath, IBWINIDRIVEINI, "NDPI", "MainUIHeight", Height.ToString());
                    objUtil.WriteUserProfile(sPath, IBWINIDRIVEINI, "NDPI", "MainUILeft", Left.ToString());
                    objUtil.WriteUserProfile(sPath, IBWINIDRIVEINI, "NDPI", "MainUITop", Top.ToString());
                }
                pUnHook();
            }
            catch (Exception ex)
            {
                Write_Trace("ApplicationClose: " + ex.Message);
            }
            bCloseAfterBackup = bBackupIsRunning || bRestoreIsRunning;
            if (bCloseAfterBackup)
                Hide();
            else
                Application.Exit();
        }

        private void pic_Maximize_Click(object sender, EventArgs e)
        {
            MaxMinWindow();
        }

        private void pic_Minimize_Click(object sender, EventArgs e)
        {
            WindowState = FormWindowState.Minimized;
        }

        /// <summary>
        /// The window procedure pHook puts in place of the form's: it hands every message on to the
        /// form's own procedure.
        /// </summary>
        private int fWindowProc(int hWnd, int msg, IntPtr wParam, IntPtr lParam)
        {
            return CallWindowProc(lpPrevWndProc, hWnd, msg, wParam, lParam);
        }

        /// <summary>
        /// Opens the encryption key panel of the login form for the user: bRemember is the remember-me
        /// choice kept with the login.
        /// </summary>
        public void ShowPrivateKeyScreen(Login objLogin, string sUserName, string sPassword, bool bRemember, bool bVerify)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(delegate { ShowPrivateKeyScreen(objLogin, sUserName, sPassword, bRemember, bVerify); }));
                return;
            }
            objLogin.setLoginDetails(sUserName, sPassword, bRemember);
            objLogin.LoadPrivateKeyScreen();
            SetParent(objLogin.Handle, Handle);
            LoginLocation(objLogin);
            objLogin.Show();
            objLogin.Activate();
        }

        private System.Threading.Thread m_SizeCalcThread;

        /// <summary>
        /// True when no size calculation of the backup set list runs; then a new one (Calculatesize, which
        /// runs while the user stays logged in) is started.
        /// </summary>
        private bool CheckForSizeCalcComplete()
        {
            if (m_SizeCalcThread != null && m_SizeCalcThread.IsAlive)
                return false;
            m_SizeCalcThread = new System.Threading.Thread(Calculatesize) { IsBackground = true };
            m_SizeCalcThread.Start();
            return true;
        }

        /// <summary>
        /// The backup/sync switch shows for the online application types (1, 4) once the account's sync
        /// state is known (bIsSyncCGICalled), never for the portable ones or an rsync account.
        /// </summary>
        public void EnableDisableSyncSwitch()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(EnableDisableSyncSwitch));
                return;
            }
            bool bSync = (UserDetails.IDRIVEAPPLICATION == 1 || UserDetails.IDRIVEAPPLICATION == 4)
                && !UserDetails.GetUserDetailsObj().bIsRsyncUser && bIsSyncCGICalled;
            pnl_BackupSyncSwitch.Visible = bSync;
            if (!bSync)
                pict_VisualSyncExp.Visible = false;
        }

        /// <summary>Opens the upgrade page of the account in the browser.</summary>
        private void UpgradeAccount()
        {
            string sLink = ResourceDictionary.Resources.GetResource("UpgradeLink");
            if (sLink.Length > 0)
                Process.Start(sLink);
        }

        /// <summary>
        /// False for an account without an upgrade of its own: a sub-account (SUBACC true in the server profile)
        /// or an IBWIN account, as the tray's upgrade menu decides it.
        /// </summary>
        private bool IsShowUpgradeSubAcc()
        {
            GlobalOperation objGlobalOp = new GlobalOperation();
            Util objUtil = new Util(objGlobalOp.sLogPath, objGlobalOp.sEXEPath);
            string sDir = objGlobalOp.sLogPath + IBCOMMON + "\\" + objGlobalOp.sUsername + "\\", sSubAcc = "", sType = "";
            objUtil.ReadUserProfile(sDir, IBWINSERVERINI, ELMERAIDRIVE, "SUBACC", ref sSubAcc);
            objUtil.ReadUserProfile(sDir, IBWINSERVERINI, ELMERAIDRIVE, "ACCTYPE", ref sType);
            return sSubAcc.Trim().ToLower() != "true" && sType.Trim().ToLower() != "ibwin";
        }

        /// <summary>The search box's grey prompt text.</summary>
        private void UpdateSearchBarText(string sText)
        {
            SearchBar.SearchText = sText;
        }
    }
}
