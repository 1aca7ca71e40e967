using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Resources;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using IDComponent.AppResource;
using IDComponent.Utility;

namespace BackupTray
{
    /// <summary>
    /// The members of the tray's main form that the other Preferences files use and none declares:
    /// the controls InitializeComponent builds, the paths and state fields, the constructor, the
    /// settings load and the handlers the designer wires.
    /// </summary>
    public partial class Preferences : Form
    {
        #region Controls
        private IContainer components;
        private BackupTray.TabControlEx tab_PrefTabCntrl;
        private CheckBox chk7DaysAlert, chkAuthentication, chkCDP, chkEncryption, chkMirrRel, chkMultiPC,
            chkProxyAuthenticate, chkRestoreDest, chkSleepMode, chkVSSforOPenfiles, chkVer, chkbandwidth, chkshutdown;
        private ColumnHeader colmn1, columnHeader1;
        private ComboBox cmbCDPFreq, cmbMapDriveList, cmbMirrRel, cmb_CDPBkpsetName;
        private ContextMenuStrip mnuTray, mnu_Empty, mnu_lvwExclFullPath, mnu_lvwExclPartPath;
        private FolderBrowserDialog folderBrowserDialog1;
        private ImageList imageListFilesDir, imglstTrayIcons;
        private Label label1, lablBandWidth, lblAlertMsg, lblAppUsername, lblBW1, lblBW2, lblBWThrottle, lblCDPFreq,
            lblCache, lblChangePswd, lblCnfEncKey, lblDrives, lblEncKey, lblExclInfo, lblExclTitle, lblMPC1, lblMPC2,
            lblMapDriveSetup, lblMessage, lblMirrorRelative2, lblMsg1, lblMsg2, lblMsg3, lblMsg4, lblMsg5, lblMsg6,
            lblPassword, lblPause, lblPort, lblPreferences, lblProxyDetails, lblProxyPassword, lblProxyUsername,
            lblServer, lblShareName, lblUsername, lbl_BlueStrip, lbl_TabControlPatch, lbl_Version;
        private ListView lvwExclFullPath, lvwExclPartPath;
        private NotifyIcon notifyIconTray;
        private NumericUpDown UpDnNotify;
        private Panel panelAdvanced, panelExclude, panelGeneral, panelNetwork, pnl_TopRight;
        private PictureBox pic_CheckUpdate, pic_Close, pic_Minimize, pic_TopSeparator, pic_Upgrade, pictAlert7days,
            pictAutoPause, pictBW, pictCDPHelp, pictExclHelp, pictHelp, pictMPC, pictMapDriveHelp, pictMapSetupHelp,
            pictOpenFile, pictOpenFileBrowse, pictProxy, pictResize, pictRestoreHelp, pictSleepModeHelp,
            pictVSStemppath, pictVerHelp, pict_Logo, pictureBox1;
        private RadioButton rbAuto, rbManual, rbNoProxy;
        private SplitContainer splitContainer1;
        private System.Windows.Forms.Timer timer_NotificMsg;
        private TabPage Advancedabpage, Excludetabpage, Generaltabpage, Networktabpage;
        private TextBox textBox_MPC, txtChfEncKey, txtEncKey, txtMapPassword, txtMapUsername, txtProxyPassword,
            txtProxyPort, txtProxyServer, txtProxyUsername, txtShareName, txtVSStemppath;
        private ToolStripMenuItem mnuBackupNow, mnuBriveDorSync, mnuBriveDorWebsite, mnuCDP, mnuCheckForUpdate,
            mnuDisableBackupSch, mnuEditScheduler, mnuExclDeleteFullPath, mnuExclDeletePartPath,
            mnuExclInserPartPathFile, mnuExclInsertFullPathDir, mnuExclInsertFullPathFile, mnuExclInsertPartPathDir,
            mnuHelp, mnuLaunchBriveDor, mnuManageAllSchJob, mnuPauseBackup, mnuPreferences, mnuQuit, mnuQuotaUpgrade,
            mnuReferral, mnuScheduler, mnuSendErrReport, mnuStatus, mnuStopSchBackup, mnuViewLogs, mnuWebManagement,
            mnu_ViewProgress;
        private ToolStripSeparator toolStripMenuItem1, toolStripMenuItem2, toolStripMenuItem3, toolStripMenuItem4,
            toolStripMenuItem5, toolStripMenuItem6, toolStripSeparator1, toolStripSeparator2, toolStripSeparator3;
        private ToolTip toolTip1, toolTips;
        private TrackBar Sliderpause, sliderBandwidth;
        private UserControls.BufferedPanel pnlMirrRel, pnl_CDPBkpsetName;
        #endregion

        #region Constants and fields
        /// <summary>The length limit of the proxy server and port boxes, and a tab index of the designer.</summary>
        private const int cCaption = 25;
        private const int WM_NCLBUTTONDOWN = 0xA1;
        private const int HT_CAPTION = 0x2;
        private const int GWL_WNDPROC = -4;
        private const int WM_COPYDATA = 0x4A;

        private string LOCALPATH = string.Empty;
        private string FILEPATHNAME = string.Empty;
        private string IBCOMMON = string.Empty;
        private string IBWINIDRIVEINI = string.Empty;
        private string IBWINSERVERINI = string.Empty;
        private string ELMERAIDRIVE = string.Empty;
        private string BRIVEDOR_GUI_EXE_NAME = string.Empty;
        private string SCHDATAFILE = string.Empty;
        private string BACKUP_LOCATION = string.Empty;
        private string SUPPORT_FILE = "avoidbackupforsupport";
        private string RESTORE_SET = "Restore ItemSet";
        /// <summary>The stop files of the scheduled backup and restore under the app data folder.</summary>
        private string SCH_TERM_FILE = "backup_term.txt";
        private string SCH_RESTORE_TERM_FILE = "restore_term.txt";
        private string AppID = string.Empty;
        private string strPortable = string.Empty;
        private string sUserName = string.Empty;
        private string sSchedulerDateTime = string.Empty, sSmallDate = string.Empty, sBackupsetname = string.Empty, sDesktopName = string.Empty;
        private string strNextTrfValue = string.Empty;
        private string strBalloonTipText = string.Empty;
        private string brivedorTrayToolTipText = string.Empty;
        private string sDTPrvStatus = string.Empty;
        /// <summary>The argument the tray was started with: "", "min", "proxytab", "excltab" or "senderr".</summary>
        private string strStartArg = string.Empty;

        private DateTime dtPrvStatus = DateTime.Now;
        private DateTime ProcessRestartTimer = DateTime.Now;
        private int nCount, nPauseCount, bCount, nDefaultCount;
        private int lpPrevWndProc;
        private bool bOverQuotaIcon, bLoadCalled, bpReceiveCall, bBallonVisible, bShowBallon, bFromMainUI;
        private bool bIsRSyncUser, bDonotLoadAgain, IsLoadComplete, _NoMirrorPath;

        private Util objUtil;
        private ResourceManager resourceManager = BackupTray.Properties.Resources.ResourceManager;
        private COPYDATASTRUCT dt_struct;
        private List<MapDetails> arrMapDetails = new List<MapDetails>();
        private Mutex m_AppMutex;
        private Image m_BriveDorLogo;
        private Icon trayIcon;
        private Win32WndProc newWndProc;
        private BackupProgress frmProgress;
        private DesktopNotify frmNotifyBackupStatus, frmStatusNotify;
        private SendErrorReport frmSendReport;
        private ManageScheduler frm_ManageSch;
        private FileSystemWatcher cdpBkpsetWatcher;
        #endregion

        /// <summary>
        /// The tray's form. Paths and names come from the resource values and the app data paths;
        /// the progress, status and error report windows are made here, before Load uses them. With
        /// no argument or "min" the form starts hidden to the tray; "proxytab" and "excltab" open it
        /// at the tab with the proxy settings or the exclusions; "senderr" opens the error report.
        /// </summary>
        public Preferences(string strArgs, Mutex mutex)
        {
            m_AppMutex = mutex;
            strStartArg = (strArgs ?? string.Empty).Trim().ToLower();

            IBCOMMON = ResourceDictionary.Resources.GetResource("IBCOMMON");
            IBWINIDRIVEINI = ResourceDictionary.Resources.GetResource("IBWINIDRIVEINI");
            IBWINSERVERINI = ResourceDictionary.Resources.GetResource("IBWINSERVERINI");
            ELMERAIDRIVE = ResourceDictionary.Resources.GetResource("ELMERAIDRIVE");
            BRIVEDOR_GUI_EXE_NAME = ResourceDictionary.Resources.GetResource("GUI_EXE_NAME");
            SCHDATAFILE = ResourceDictionary.Resources.GetResource("schDataFile");
            BACKUP_LOCATION = ResourceDictionary.Resources.GetResource("BackupLocation");
            strPortable = ResourceDictionary.Resources.GetResource("StrPortable");
            AppID = ResourceDictionary.Resources.GetResource("Id");

            new FileReadWrite().GetLocalandAppDataPath(ref LOCALPATH, ref FILEPATHNAME);
            if (string.IsNullOrEmpty(LOCALPATH))
                LOCALPATH = Path.GetDirectoryName(Application.ExecutablePath) + "\\";
            if (string.IsNullOrEmpty(FILEPATHNAME))
                FILEPATHNAME = Path.GetDirectoryName(Application.ExecutablePath) + "\\";
            Directory.CreateDirectory(LOCALPATH + IBCOMMON + "\\");
            objUtil = new Util(LOCALPATH, FILEPATHNAME);
            // Checked before any window exists, so a second tray ends at once.
            if (Util.IsOtherInstanceRunning(LOCALPATH + IBCOMMON + "\\", "BackupTray"))
                Environment.Exit(0);

            InitializeComponent();
            Text = Util.ProductName + " Preferences";
            trayIcon = notifyIconTray.Icon;
            frmProgress = new BackupProgress();
            frmSendReport = new SendErrorReport("");
            frmStatusNotify = new DesktopNotify();
            frm_ManageSch = new ManageScheduler();

            if (strStartArg == "" || strStartArg == "min" || strStartArg == "senderr")
            {
                WindowState = FormWindowState.Minimized;
                Shown += (s, e) => { Hide(); WindowState = FormWindowState.Normal; };
            }
            else if (strStartArg == "proxytab" || strStartArg == "excltab")
            {
                Shown += (s, e) => tab_PrefTabCntrl.SelectedIndex = strStartArg == "excltab" ? 1 : 0;
            }
            if (strStartArg == "senderr")
                Shown += (s, e) => OpenSendErrReport();
        }

        #region Settings
        /// <summary>
        /// Fills the General, Exclude and Network controls from the settings the handlers write:
        /// the common INI, the user's server INI and the files of the common and the user folder.
        /// </summary>
        private void LoadPreferences()
        {
            string sValue = string.Empty;
            string sCommon = LOCALPATH + IBCOMMON + "\\";
            try
            {
                objUtil.ReadUserProfile(sCommon, IBWINIDRIVEINI, ELMERAIDRIVE, "UserName", ref sUserName);
                sUserName = sUserName.Trim();
                string sUserDir = sCommon + sUserName + "\\";
                SetDefaultINIKeys();

                objUtil.ReadUserProfile(sCommon, IBWINIDRIVEINI, ELMERAIDRIVE, "CDPCHECKED", ref sValue);
                chkCDP.Checked = sValue.Trim() == "1" && !bIsRSyncUser;
                chkCDP.Enabled = !bIsRSyncUser;
                objUtil.ReadUserProfile(sCommon, IBWINIDRIVEINI, ELMERAIDRIVE, "CDPFREQ", ref sValue);
                int nFreq = cmbCDPFreq.FindStringExact(sValue.Trim());
                cmbCDPFreq.SelectedIndex = nFreq >= 0 ? nFreq : 0;

                objUtil.ReadUserProfile(sCommon, IBWINIDRIVEINI, ELMERAIDRIVE, "USEVSS", ref sValue);
                chkVSSforOPenfiles.Checked = sValue.Trim() == "1";
                txtVSStemppath.Enabled = pictVSStemppath.Enabled = chkVSSforOPenfiles.Checked;
                sValue = string.Empty;
                if (sUserName != "")
                    objUtil.Read_File_Line(sUserDir, ResourceDictionary.Resources.GetResource("openfilepath"), ref sValue);
                txtVSStemppath.Text = sValue.Trim();

                objUtil.ReadUserProfile(sCommon, IBWINIDRIVEINI, ELMERAIDRIVE, "MultiPC", ref sValue);
                chkMultiPC.Checked = sValue.Trim() == "1";
                sValue = string.Empty;
                objUtil.Read_File(sUserDir, "IBMPC.txt", ref sValue);
                textBox_MPC.Text = sValue.Trim() != "" ? sValue.Trim().ToUpper() : Environment.MachineName.ToUpper();

                objUtil.ReadUserProfile(sUserDir, IBWINSERVERINI, ELMERAIDRIVE, "MIRROR", ref sValue);
                _NoMirrorPath = sValue.Trim() == "0";
                bDonotLoadAgain = true;
                cmbMirrRel.SelectedIndex = _NoMirrorPath ? 1 : 0;
                bDonotLoadAgain = false;

                objUtil.ReadUserProfile(sCommon, IBWINIDRIVEINI, ELMERAIDRIVE, "VERSIONS", ref sValue);
                chkVer.Checked = sValue.Trim() == "1";
                objUtil.ReadUserProfile(sCommon, IBWINIDRIVEINI, ELMERAIDRIVE, "RESTORELOC", ref sValue);
                chkRestoreDest.Checked = sValue.Trim() == "1";
                objUtil.ReadUserProfile(sCommon, IBWINIDRIVEINI, ELMERAIDRIVE, "SLEEPMODE", ref sValue);
                chkSleepMode.Checked = sValue.Trim() == "1";
                objUtil.ReadUserProfile(sUserDir, IBWINSERVERINI, ELMERAIDRIVE, "SchAlert", ref sValue);
                chk7DaysAlert.Checked = sValue.Trim() == "1";
                objUtil.ReadUserProfile(sCommon, IBWINIDRIVEINI, ELMERAIDRIVE, "NOTIFYDAYS", ref sValue);
                int nDays;
                if (int.TryParse(sValue.Trim(), out nDays) && nDays >= UpDnNotify.Minimum && nDays <= UpDnNotify.Maximum)
                    UpDnNotify.Value = nDays;
                objUtil.ReadUserProfile(sCommon, IBWINIDRIVEINI, ELMERAIDRIVE, "SHUTDOWN", ref sValue);
                chkshutdown.Checked = sValue.Trim() == "1";

                objUtil.ReadUserProfile(sUserDir, IBWINSERVERINI, ELMERAIDRIVE, "ENCON", ref sValue);
                chkEncryption.Checked = sValue.Trim() == "1";
                RSyscUserSettings();

                LoadExcludes();

                // Setting Checked raises chkbandwidth_CheckedChanged, which reads the sliders back.
                objUtil.ReadUserProfile(sCommon, IBWINIDRIVEINI, ELMERAIDRIVE, "AUTOPAUSECHECK", ref sValue);
                bool bAutoPause = sValue.Trim() == "1";
                if (chkbandwidth.Checked == bAutoPause)
                    chkbandwidth_CheckedChanged(chkbandwidth, EventArgs.Empty);
                else
                    chkbandwidth.Checked = bAutoPause;
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.LoadPreferences: " + ex.Message);
            }
        }

        /// <summary>
        /// Fills both exclude lists: the default folders first (they can't be deleted), then the
        /// four files SaveExcludes writes (each line the path and a checked flag 1/0), whose flag
        /// also holds for a default listed there.
        /// </summary>
        private void LoadExcludes()
        {
            string sCommon = LOCALPATH + IBCOMMON + "\\";
            lvwExclFullPath.Items.Clear();
            lvwExclPartPath.Items.Clear();
            lvwExclFullPath.SmallImageList = lvwExclPartPath.SmallImageList = imageListFilesDir;
            LoadDefaultExcludes();
            AddExcludeItems(lvwExclFullPath, sCommon, "ExcludeOption.txt", 1);
            AddExcludeItems(lvwExclFullPath, sCommon, "ExcludeFileFullpath.txt", 0);
            AddExcludeItems(lvwExclPartPath, sCommon, "ExcludeWldFld.txt", 1);
            AddExcludeItems(lvwExclPartPath, sCommon, "ExcludeWldFile.txt", 0);
        }

        private void AddExcludeItems(ListView lstExclude, string sPath, string sFile, int nImage)
        {
            string sContent = string.Empty;
            if (!File.Exists(sPath + sFile) || !objUtil.Read_File(sPath, sFile, ref sContent))
                return;
            foreach (string sLine in sContent.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string sItem = sLine.Substring(0, sLine.Length - 1);
                if (sItem == "")
                    continue;
                ListViewItem lstItem = lstExclude.Items.ContainsKey(sItem) ? lstExclude.Items[sItem] : lstExclude.Items.Add(sItem, sItem, nImage);
                lstItem.Checked = sLine.EndsWith("1");
            }
        }

        /// <summary>
        /// Saves the proxy boxes into the Proxy section of the common INI, where the connections
        /// read it (ProxyName, ProxyPort, ProxyUser), and the password, encrypted, into ibpwtemptxt.
        /// Without authentication the user and the password are cleared. The window saves once it
        /// has been shown (IsLoadComplete): while Load fills it, the proxy type is set before the
        /// boxes are.
        /// </summary>
        private void SaveProxyDetailsForSync()
        {
            if (!IsLoadComplete)
                return;
            try
            {
                string sCommon = LOCALPATH + IBCOMMON + "\\";
                bool bAuth = chkProxyAuthenticate.Checked;
                objUtil.WriteUserProfile(sCommon, IBWINIDRIVEINI, "Proxy", "ProxyName", txtProxyServer.Text.Trim());
                objUtil.WriteUserProfile(sCommon, IBWINIDRIVEINI, "Proxy", "ProxyPort", txtProxyPort.Text.Trim());
                objUtil.WriteUserProfile(sCommon, IBWINIDRIVEINI, "Proxy", "ProxyUser", bAuth ? txtProxyUsername.Text.Trim() : "");
                objUtil.WriteFile(sCommon, "ibpwtemptxt", bAuth && txtProxyPassword.Text != "" ? Util.EncryptPwd(txtProxyPassword.Text) : "", System.Text.Encoding.Unicode);
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.SaveProxyDetailsForSync: " + ex.Message);
            }
        }

        /// <summary>The window's default size and the header controls at their designer places.</summary>
        private void AlignCtrlDefault()
        {
            Size = new Size(793, 545);
            tab_PrefTabCntrl.Size = new Size(Width - 33, Height - 115);
            pnl_TopRight.Left = Width - 81;
            pictHelp.Left = Width - 42;
            pic_Upgrade.Left = Width - 112;
            lblChangePswd.Left = (pic_Upgrade.Visible ? pic_Upgrade.Left : pictHelp.Left) - lblChangePswd.Width - 10;
            lblAppUsername.Left = Width - 361;
            lbl_BlueStrip.Width = Width - 175;
            pic_TopSeparator.Left = Width - 393;
        }

        /// <summary>
        /// The CDP backup-set list: the user's backup sets (Util.ReadXMLBackupset), filled again when
        /// the watcher sees the user's files change.
        /// </summary>
        private void OnChanged(object source, FileSystemEventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action(() => OnChanged(source, e)));
                return;
            }
            string sSelected = cmb_CDPBkpsetName.Text;
            List<string> lstSets = new List<string>();
            objUtil.ReadXMLBackupset(sUserName, ref lstSets, -1);
            cmb_CDPBkpsetName.Items.Clear();
            cmb_CDPBkpsetName.Items.AddRange(lstSets.ToArray());
            cmb_CDPBkpsetName.SelectedIndex = Math.Max(cmb_CDPBkpsetName.FindStringExact(sSelected), lstSets.Count > 0 ? 0 : -1);
            pnl_CDPBkpsetName.Visible = chkCDP.Checked;
        }

        /// <summary>Starts (bStop false) or stops the watcher of the user's files.</summary>
        private void CDPBkpsetWatcher(bool bStop)
        {
            if (cdpBkpsetWatcher != null)
            {
                cdpBkpsetWatcher.Dispose();
                cdpBkpsetWatcher = null;
            }
            string sUserDir = LOCALPATH + IBCOMMON + "\\" + sUserName;
            if (bStop || sUserName == "" || !Directory.Exists(sUserDir))
                return;
            cdpBkpsetWatcher = new FileSystemWatcher(sUserDir.Replace('\\', Path.DirectorySeparatorChar));
            cdpBkpsetWatcher.Changed += OnChanged;
            cdpBkpsetWatcher.Created += OnChanged;
            cdpBkpsetWatcher.EnableRaisingEvents = true;
        }
        #endregion

        #region Account and operations
        /// <summary>
        /// True when the upgrade entries apply to the user: an unpaid plan, or a paid plan whose used
        /// space reached the quota (USPACEBYTES, TQUOTA of the user's server INI); never for a
        /// sub-account or an RSync account. bNotify asks only, without changing the menu.
        /// </summary>
        private bool IsShowUpgrade(string strUserName, bool bNotify)
        {
            string sSubAcc = "", sAccType = "", sPlan = "", sUsed = "", sQuota = "";
            try
            {
                if (string.IsNullOrEmpty(strUserName))
                    return !bNotify;
                string sUserDir = LOCALPATH + IBCOMMON + "\\" + strUserName.Trim() + "\\";
                objUtil.ReadUserProfile(sUserDir, IBWINSERVERINI, ELMERAIDRIVE, "SUBACC", ref sSubAcc);
                objUtil.ReadUserProfile(sUserDir, IBWINSERVERINI, ELMERAIDRIVE, "ACCTYPE", ref sAccType);
                if (sSubAcc.Trim().ToLower() == "true" || sAccType.Trim().ToLower() == "ibwin")
                    return false;
                objUtil.ReadUserProfile(sUserDir, IBWINSERVERINI, ELMERAIDRIVE, "PLAN", ref sPlan);
                objUtil.ReadUserProfile(sUserDir, IBWINSERVERINI, ELMERAIDRIVE, "USPACEBYTES", ref sUsed);
                objUtil.ReadUserProfile(sUserDir, IBWINSERVERINI, ELMERAIDRIVE, "TQUOTA", ref sQuota);
                long nUsed, nQuota;
                long.TryParse(sUsed, out nUsed);
                long.TryParse(sQuota, out nQuota);
                string sPlanLower = sPlan.Trim().ToLower();
                if (sPlanLower == "business")
                    return false;
                if (sPlanLower == "personal" || sPlanLower == "paid")
                    return nQuota <= nUsed;
                return true;
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.IsShowUpgrade: " + ex.Message);
                return !bNotify;
            }
        }

        /// <summary>True when the support marker file is in the program or the app data folder.</summary>
        private bool ProceedWithOperation()
        {
            return ProceedWithOperation(false);
        }

        /// <summary>
        /// Shows the completion pop-up of a backup or restore (strJobType) of strPath with its counts
        /// and the next transfer time, made once and reused.
        /// </summary>
        private void ShowBackupNotificationScreen(ref DesktopNotify frmNotify, string strUserName, long lFiles, long lFolders,
            long lDeletedFiles, long lDeletedFolders, string strPath, string strJobType, bool bQuotaExceed)
        {
            if (frmNotify == null || frmNotify.IsDisposed)
                frmNotify = new DesktopNotify();
            DesktopNotify frm = frmNotify;
            MethodInvoker show = delegate
            {
                frm.SetUserName(strUserName);
                frm.InitialPanelSettings("desktopnotification", lFiles, lFolders, lDeletedFiles, lDeletedFolders, strNextTrfValue, bQuotaExceed, false);
                frm.Show();
            };
            if (InvokeRequired)
                Invoke(show);
            else
                show();
        }
        #endregion

        #region Window calls
        // The window calls act on this process's own forms, found by handle or title; a window of
        // another program is looked up through the system (UtilDeclare.FindWindow).
        private static Form FormOf(int hWnd)
        {
            return Control.FromHandle((IntPtr)hWnd) as Form;
        }

        private static int FindWindow(string lpClassName, string lpWindowName)
        {
            foreach (Form frm in Application.OpenForms)
                if (frm.Text == lpWindowName)
                    return frm.Handle.ToInt32();
            return UtilDeclare.FindWindow(lpClassName, lpWindowName);
        }

        /// <summary>Command 0 hides the window; any other shows it in its normal state.</summary>
        private static bool ShowWindow(int hWnd, int nCmdShow)
        {
            Form frm = FormOf(hWnd);
            if (frm == null)
                return false;
            if (nCmdShow == 0)
                frm.Hide();
            else
            {
                frm.Show();
                frm.WindowState = FormWindowState.Normal;
            }
            return true;
        }

        private static bool SetForegroundWindow(int hWnd)
        {
            Form frm = FormOf(hWnd);
            if (frm == null)
                return false;
            frm.Activate();
            return true;
        }

        [DllImport("user32.dll")]
        private static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);

        [DllImport("user32.dll")]
        private static extern int CallWindowProc(int lpPrevWndFunc, int hWnd, int Msg, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll")]
        private static extern bool ReleaseCapture();

        [DllImport("user32.dll")]
        private static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);
        #endregion

        #region Form and header handlers
        /// <summary>A press on the borderless form drags it, as on a title bar.</summary>
        private void Form1_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Left)
                {
                    ReleaseCapture();
                    SendMessage(Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
                }
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.Form1_MouseDown: " + ex.Message);
            }
        }

        private void Preferences_MouseMove(object sender, MouseEventArgs e)
        {
            Cursor = Cursors.Default;
        }

        private void Preferences_Move(object sender, EventArgs e)
        {
            Invalidate();
        }

        private void Panel_MouseMove(object sender, MouseEventArgs e)
        {
            Cursor = Cursors.Default;
        }

        /// <summary>The tab panels are outlined.</summary>
        private void PaintBorder(object sender, PaintEventArgs e)
        {
            Control ctl = (Control)sender;
            ControlPaint.DrawBorder(e.Graphics, ctl.ClientRectangle, Color.FromArgb(148, 196, 191), ButtonBorderStyle.Solid);
        }

        private void panelGeneral_Paint(object sender, PaintEventArgs e) { PaintBorder(sender, e); }
        private void panelAdvanced_Paint(object sender, PaintEventArgs e) { PaintBorder(sender, e); }
        private void panelNetwork_Paint(object sender, PaintEventArgs e) { PaintBorder(sender, e); }

        /// <summary>The strip above the tab pages, shaded from the tab control's blue to white.</summary>
        private void lbl_BlueStrip_Paint(object sender, PaintEventArgs e)
        {
            using (var brush = new System.Drawing.Drawing2D.LinearGradientBrush(lbl_BlueStrip.ClientRectangle, Color.FromArgb(211, 227, 238), Color.White, System.Drawing.Drawing2D.LinearGradientMode.Vertical))
                e.Graphics.FillRectangle(brush, lbl_BlueStrip.ClientRectangle);
        }

        /// <summary>The patch covers the tab control's edge under it with its own colour.</summary>
        private void lbl_TabControlPatch_Paint(object sender, PaintEventArgs e)
        {
            e.Graphics.Clear(lbl_TabControlPatch.BackColor);
        }

        private void lblChangePswd_MouseMove(object sender, MouseEventArgs e)
        {
            lblChangePswd.Cursor = Cursors.Hand;
        }

        /// <summary>Going to a tab saves the exclusions, so the lists on disk follow the Exclude tab.</summary>
        private void tab_MainTabCntrl_Selected(object sender, TabControlEventArgs e)
        {
            if (e.TabPageIndex != 1)
                SaveExcludes();
        }

        private void pic_CheckUpdate_MouseDown(object sender, MouseEventArgs e)
        {
            pic_CheckUpdate.Image = BackupTray.Properties.Resources.ide_btn_chkupdate_clk;
        }

        private void pic_CheckUpdate_MouseHover(object sender, EventArgs e)
        {
            pic_CheckUpdate.Image = BackupTray.Properties.Resources.ide_btn_chkupdate_ovr;
            toolTips.SetToolTip(pic_CheckUpdate, "Check for the latest version of " + strPortable);
        }

        private void pic_CheckUpdate_MouseLeave(object sender, EventArgs e)
        {
            pic_CheckUpdate.Image = BackupTray.Properties.Resources.ide_btn_chkupdate_nor;
        }

        private void pic_CheckUpdate_MouseUp(object sender, MouseEventArgs e)
        {
            pic_CheckUpdate.Image = BackupTray.Properties.Resources.ide_btn_chkupdate_nor;
            if (e.Button == MouseButtons.Left)
                mnuCheckForUpdate_Click(sender, e);
        }

        private void pic_Upgrade_MouseDown(object sender, MouseEventArgs e)
        {
            pic_Upgrade.Image = BackupTray.Properties.Resources.ide_btn_upgrade_clk;
        }

        private void pic_Upgrade_MouseLeave(object sender, EventArgs e)
        {
            pic_Upgrade.Image = BackupTray.Properties.Resources.ide_btn_upgrade_nor;
        }

        private void pic_Upgrade_MouseUp(object sender, MouseEventArgs e)
        {
            pic_Upgrade.Image = BackupTray.Properties.Resources.ide_btn_upgrade_nor;
            if (e.Button == MouseButtons.Left)
                pic_Upgrade_Click();
        }

        // The small help icons of the tabs: the pictures follow the mouse on the icon sent.
        private void pictHelp_MouseDown(object sender, MouseEventArgs e)
        {
            ((PictureBox)sender).Image = BackupTray.Properties.Resources.ide_ico_helpsm_clk;
        }

        private void pictHelp_MouseUp(object sender, MouseEventArgs e)
        {
            ((PictureBox)sender).Image = BackupTray.Properties.Resources.ide_ico_helpsm_nor;
        }

        private void pictHelp_MouseHover(object sender, EventArgs e)
        {
            ((PictureBox)sender).Image = BackupTray.Properties.Resources.ide_ico_helpsm_ovr;
        }

        private void pictHelp_MouseLeave(object sender, EventArgs e)
        {
            ((PictureBox)sender).Image = BackupTray.Properties.Resources.ide_ico_helpsm_nor;
        }

        private void pictExclHelp_Click(object sender, EventArgs e)
        {
            toolTip1.SetToolTip(pictExclHelp, TextMessages.ToolTipMessage("Preferences.pictExclHelp"));
        }
        #endregion

        #region Tray menu handlers
        /// <summary>Opens the log viewer of the main program (its Logs tab), started when it doesn't run.</summary>
        private void mnuViewLogs_Click(object sender, EventArgs e)
        {
            try
            {
                int idwindow = FindWindow(null, ELMERAIDRIVE);
                if (idwindow != 0 && Util.IsExeRunning(BRIVEDOR_GUI_EXE_NAME, false))
                {
                    ShowWindow(idwindow, 1);
                    SetForegroundWindow(idwindow);
                }
                else if (File.Exists(FILEPATHNAME + BRIVEDOR_GUI_EXE_NAME))
                {
                    Process.Start(FILEPATHNAME + BRIVEDOR_GUI_EXE_NAME, "logtab");
                }
            }
            catch (Exception er)
            {
                objUtil.Write_Trace("Error in mnuViewLogs_Click, reason: " + er.Message);
            }
        }

        /// <summary>Opens the online help of the product.</summary>
        private void mnuHelp_Click(object sender, EventArgs e)
        {
            try
            {
                if (!string.IsNullOrEmpty(Util.HelpURL) && !string.IsNullOrEmpty(ResourceDictionary.Resources.GetResource("HelpDefaultLink")))
                    Process.Start(Util.HelpURL + ResourceDictionary.Resources.GetResource("HelpDefaultLink"));
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in mnuHelp_Click, reason: " + ex.Message);
            }
        }
        #endregion

        #region General tab handlers
        /// <summary>CDP on or off (CDPCHECKED), with the frequency shown; the service reads both.</summary>
        private void chkCDP_Click(object sender, EventArgs e)
        {
            try
            {
                objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "CDPCHECKED", chkCDP.Checked ? "1" : "0");
                objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "CDPFREQ", chkCDP.Checked ? cmbCDPFreq.Text.Trim() : "");
                if (chkCDP.Checked)
                    objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + "\\", "WatcherStatus.ini", "CDP", "dllstat", "0");
                mnuCDP.Checked = chkCDP.Checked;
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.chkCDP_Click: " + ex.Message);
            }
        }

        /// <summary>The backup set CDP watches (CDPBKSET).</summary>
        private void cmb_CDPBkpsetName_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmb_CDPBkpsetName.SelectedIndex >= 0)
                objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "CDPBKSET", cmb_CDPBkpsetName.Text);
        }

        /// <summary>The open-file backup location, kept in the user's open-file path file the backup reads.</summary>
        private void txtVSStemppath_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (sUserName.Trim() != "")
                    objUtil.WriteFile(LOCALPATH + IBCOMMON + "\\" + sUserName.Trim() + "\\", ResourceDictionary.Resources.GetResource("openfilepath"), txtVSStemppath.Text.Trim(), System.Text.Encoding.Unicode);
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.txtVSStemppath_TextChanged: " + ex.Message);
            }
        }

        private void pictVSStemppath_MouseHover(object sender, EventArgs e)
        {
            pictVSStemppath.Image = BackupTray.Properties.Resources.ide_btn_filebrowse_ovr;
        }

        private void pictVSStemppath_MouseLeave(object sender, EventArgs e)
        {
            pictVSStemppath.Image = BackupTray.Properties.Resources.ide_btn_filebrowse_nor;
        }

        /// <summary>Enter in the backup location box saves it.</summary>
        private void textBox_MPC_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                SaveBackupLocation();
        }

        /// <summary>The backup location is a computer name: characters a folder name can't hold are refused.</summary>
        private void textBox_MPC_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = !char.IsControl(e.KeyChar) && "\\/:*?\"<>|".IndexOf(e.KeyChar) >= 0;
        }

        /// <summary>The number of days of the failure alert (NOTIFYDAYS).</summary>
        private void UpDnNotify_ValueChanged(object sender, EventArgs e)
        {
            objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "NOTIFYDAYS", UpDnNotify.Value.ToString());
        }

        /// <summary>Power off after the scheduled backup (SHUTDOWN).</summary>
        private void chkshutdown_Click(object sender, EventArgs e)
        {
            objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "SHUTDOWN", chkshutdown.Checked ? "1" : "0");
        }
        #endregion

        #region Network handlers
        /// <summary>Leaving the automatic proxy makes its server and port editable again.</summary>
        private void rbAuto_CheckedChanged(object sender, EventArgs e)
        {
            if (!rbAuto.Checked)
                txtProxyServer.ReadOnly = txtProxyPort.ReadOnly = false;
        }

        // Each proxy box is saved as it changes, while a proxy is chosen.
        private void txtProxyServer_TextChanged(object sender, EventArgs e) { SaveProxyOnChange(); }
        private void txtProxyUsername_TextChanged(object sender, EventArgs e) { SaveProxyOnChange(); }
        private void txtProxyPassword_TextChanged(object sender, EventArgs e) { SaveProxyOnChange(); }

        private void txtProxyPort_TextChanged(object sender, EventArgs e) { SaveProxyOnChange(); }

        private void SaveProxyOnChange()
        {
            if (!rbNoProxy.Checked && (rbAuto.Checked || rbManual.Checked))
                SaveProxyDetailsForSync();
        }
        #endregion
    }

    /// <summary>The picture tab control of TabControls under the name the tray's designer uses.</summary>
    public class TabControlEx : global::TabControlEx
    {
    }
}
