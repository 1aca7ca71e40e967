using System;
using System.Drawing;
using Microsoft.Win32;
using System.Windows.Forms;
using System.ComponentModel;
using System.Threading;
using System.Security.Principal;

using Client.Common;
using Client.TreeViews;

namespace Client.Forms
{
	public partial class Main_UI : Form
	{
		#region Designer Code
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Main_UI));
            this.pnl_TopRight = new System.Windows.Forms.Panel();
            this.pic_Close = new System.Windows.Forms.PictureBox();
            this.pic_Maximize = new System.Windows.Forms.PictureBox();
            this.pic_Minimize = new System.Windows.Forms.PictureBox();
            this.lbl_BlueStrip = new System.Windows.Forms.Label();
            this.lbl_UserName = new System.Windows.Forms.Label();
            this.pnl_Upgrade = new System.Windows.Forms.Panel();
            this.prgs_Quota = new ProgressBarControl.ProgressBar();
            this.pic_Upgrade = new System.Windows.Forms.PictureBox();
            this.lbl_Quota = new System.Windows.Forms.Label();
            this.lbl_Header = new System.Windows.Forms.Label();
            this.lbl_Version = new System.Windows.Forms.Label();
            this.pnl_NextSchTime = new System.Windows.Forms.Panel();
            this.lbl_NxtSchTime = new System.Windows.Forms.Label();
            this.lbl_NxtSchStatic = new System.Windows.Forms.Label();
            this.pic_TabSeparator2 = new System.Windows.Forms.PictureBox();
            this.pic_TabSeparator1 = new System.Windows.Forms.PictureBox();
            this.pnl_BkpMainUI_Progress = new System.Windows.Forms.Panel();
            this.BackupPauseStop = new UserControls.BufferedPanel();
            this.pictBackupPauseRes = new System.Windows.Forms.PictureBox();
            this.pictStopBackup = new System.Windows.Forms.PictureBox();
            this.lbl_BkpPerctDispaly = new System.Windows.Forms.Label();
            this.pic_ShowBkPrgs = new System.Windows.Forms.PictureBox();
            this.lbl_BkpMsgDisplay = new System.Windows.Forms.Label();
            this.pic_TabSeperator = new System.Windows.Forms.PictureBox();
            this.lbl_TabControlPatch = new System.Windows.Forms.Label();
            this.Menu_Restore = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnu_RefreshFolder = new System.Windows.Forms.ToolStripMenuItem();
            this.searchToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_SearchTextBox = new System.Windows.Forms.ToolStripTextBox();
            this.shareToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_Rename = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_RenameTextbox = new System.Windows.Forms.ToolStripTextBox();
            this.mnu_GetFolderSize = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_RestoreVersions = new System.Windows.Forms.ToolStripMenuItem();
            this.latestToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.secondLastToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.thirdLastToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.versionsCombo = new System.Windows.Forms.ToolStripComboBox();
            this.mnu_Version = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_CreateFolder = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_CreateDirTextbox = new System.Windows.Forms.ToolStripTextBox();
            this.mnu_Reindex = new System.Windows.Forms.ToolStripMenuItem();
            this.imageListFilesDir = new System.Windows.Forms.ImageList(this.components);
            this.Menu_Search = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuSearchShare = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSearchVersion = new System.Windows.Forms.ToolStripMenuItem();
            this.pnl_MainUI_ProgRest = new System.Windows.Forms.Panel();
            this.RestorePauseStop = new UserControls.BufferedPanel();
            this.pictRestorePauseRes = new System.Windows.Forms.PictureBox();
            this.pictStopRestore = new System.Windows.Forms.PictureBox();
            this.lbl_RestPercDispaly = new System.Windows.Forms.Label();
            this.pic_ShowRestPrgs1 = new System.Windows.Forms.PictureBox();
            this.lbl_RestMsgDisplay = new System.Windows.Forms.Label();
            this.pictureBox7 = new System.Windows.Forms.PictureBox();
            this.timer_BkpProgress = new System.Windows.Forms.Timer(this.components);
            this.lblSearchPath = new System.Windows.Forms.Label();
            this.Menu_Local = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnu_LocalRefresh = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_ExcludeItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_CreateDir = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_txtBoxCreateDir = new System.Windows.Forms.ToolStripTextBox();
            this.timer_RestoreProgress = new System.Windows.Forms.Timer(this.components);
            this.pic_Back = new System.Windows.Forms.PictureBox();
            this.pic_TopSeparator = new System.Windows.Forms.PictureBox();
            this.pic_UsernameDownArrow = new System.Windows.Forms.PictureBox();
            this.pic_Logo = new System.Windows.Forms.PictureBox();
            this.timer_Message = new System.Windows.Forms.Timer(this.components);
            this.mnu_Empty = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.timer_BackupMsg = new System.Windows.Forms.Timer(this.components);
            this.timer_SchStatus = new System.Windows.Forms.Timer(this.components);
            this.label7 = new System.Windows.Forms.Label();
            this.splitContainer3 = new System.Windows.Forms.SplitContainer();
            this.label8 = new System.Windows.Forms.Label();
            this.treeControl1 = new Client.TreeViews.TreeControl();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label9 = new System.Windows.Forms.Label();
            this.pictureBox6 = new System.Windows.Forms.PictureBox();
            this.listViewControl2 = new ListViewControl.ListViewControl();
            this.panel2 = new System.Windows.Forms.Panel();
            this.bufferedPanel1 = new UserControls.BufferedPanel();
            this.pictureBox8 = new System.Windows.Forms.PictureBox();
            this.progressBar1 = new ProgressBarControl.ProgressBar();
            this.pictureBox9 = new System.Windows.Forms.PictureBox();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.pictureBox11 = new System.Windows.Forms.PictureBox();
            this.pictureBox14 = new System.Windows.Forms.PictureBox();
            this.pict_VisualBkp1 = new System.Windows.Forms.PictureBox();
            this.pict_VisualBkp3 = new System.Windows.Forms.PictureBox();
            this.pict_VisualBkp2 = new System.Windows.Forms.PictureBox();
            this.Menu_BkpSet = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuDeleteItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDeleteAllItems = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuViewExclusions = new System.Windows.Forms.ToolStripMenuItem();
            this.toolTips = new System.Windows.Forms.ToolTip(this.components);
            this.lbl_BackupProgress = new System.Windows.Forms.Label();
            this.pictSelectiveSync = new System.Windows.Forms.PictureBox();
            this.pictEditMPC = new System.Windows.Forms.PictureBox();
            this.pnl_Help = new UserControls.BufferedPanel();
            this.pictHelp = new System.Windows.Forms.PictureBox();
            this.pictureBox29 = new System.Windows.Forms.PictureBox();
            this.timer_PanelRelocation = new System.Windows.Forms.Timer(this.components);
            this.toolTipBalloon = new System.Windows.Forms.ToolTip(this.components);
            this.timer_BkpElapsed = new System.Windows.Forms.Timer(this.components);
            this.timer_RstElapsed = new System.Windows.Forms.Timer(this.components);
            this.lbl_Maximize = new System.Windows.Forms.Label();
            this.timer_Demo = new System.Windows.Forms.Timer(this.components);
            this.pict_VisualRest1 = new System.Windows.Forms.PictureBox();
            this.pict_VisualRest3 = new System.Windows.Forms.PictureBox();
            this.pict_VisualRest2 = new System.Windows.Forms.PictureBox();
            this.pic_RefreshTooltip = new System.Windows.Forms.PictureBox();
            this.timer_MPCDisplay = new System.Windows.Forms.Timer(this.components);
            this.Menu_Resume = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnu_SchResume = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_SchEnable = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnu_SchEnable = new System.Windows.Forms.ToolStripMenuItem();
            this.label1 = new System.Windows.Forms.Label();
            this.pictureBox23 = new System.Windows.Forms.PictureBox();
            this.label3 = new System.Windows.Forms.Label();
            this.pictureBox24 = new System.Windows.Forms.PictureBox();
            this.pic_BriveDorOnlineBackup = new System.Windows.Forms.PictureBox();
            this.lblStorageSpace = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.pictureBox27 = new System.Windows.Forms.PictureBox();
            this.label11 = new System.Windows.Forms.Label();
            this.pictureBox28 = new System.Windows.Forms.PictureBox();
            this.pnl_Verificationprogress = new System.Windows.Forms.Panel();
            this.pictureBox31 = new System.Windows.Forms.PictureBox();
            this.label23 = new System.Windows.Forms.Label();
            this.pictureBox32 = new System.Windows.Forms.PictureBox();
            this.lbl_VisualHelp = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.Menu_Restoreset = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnu_RstsetSelItemsDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_RstsetAllItemsDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_GetProperties = new System.Windows.Forms.ToolStripMenuItem();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.lbl_schstatus = new System.Windows.Forms.Label();
            this.pnl_SchBackup = new System.Windows.Forms.Panel();
            this.pnl_StoppingSch = new UserControls.BufferedPanel();
            this.pictureBox30 = new System.Windows.Forms.PictureBox();
            this.label25 = new System.Windows.Forms.Label();
            this.pic_SchStop = new System.Windows.Forms.PictureBox();
            this.pic_QuotaAlert = new System.Windows.Forms.PictureBox();
            this.timer_SyncRefresh = new System.Windows.Forms.Timer(this.components);
            this.pnl_LogFilter = new UserControls.BufferedPanel();
            this.FilterLogFiles = new System.Windows.Forms.ComboBox();
            this.lbl_LogFilter = new System.Windows.Forms.Label();
            this.SearchBar = new SearchBarControl.SearchBar();
            this.tab_MainTabCntrl = new TabControlEx();
            this.Backuptabpage = new System.Windows.Forms.TabPage();
            this.pnl_MultelmeRaset = new UserControls.BufferedPanel();
            this.cmbbox_BackupsetName = new System.Windows.Forms.ComboBox();
            this.pic_BkpsetRemove = new System.Windows.Forms.PictureBox();
            this.pic_BkpsetAdd = new System.Windows.Forms.PictureBox();
            this.pic_MultipleBkpset = new System.Windows.Forms.PictureBox();
            this.textBox_MPC = new System.Windows.Forms.TextBox();
            this.pnl_SelectDrive = new UserControls.BufferedPanel();
            this.cmbbox_PortableDrive = new System.Windows.Forms.ComboBox();
            this.pic_SelectDrive = new System.Windows.Forms.PictureBox();
            this.pictBackupNow = new System.Windows.Forms.PictureBox();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.TreeView_Local = new Client.TreeViews.TreeControl();
            this.pnl_bkpset = new System.Windows.Forms.Panel();
            this.pnl_bkpset_footer = new System.Windows.Forms.Panel();
            this.lblBkpEstTotalSize = new System.Windows.Forms.Label();
            this.Sch_LV_bkset_Ctrl = new ListViewControl.ListViewControl();
            this.lbl_WaterMarkBkpset = new System.Windows.Forms.Label();
            this.panelBackupProg = new System.Windows.Forms.Panel();
            this.lbl_BkpFilePath = new System.Windows.Forms.Label();
            this.pnl_BkpPrgsResumeStop = new UserControls.BufferedPanel();
            this.pictBkpPauseRes = new System.Windows.Forms.PictureBox();
            this.pictBkpstop = new System.Windows.Forms.PictureBox();
            this.progressBarBkp = new ProgressBarControl.ProgressBar();
            this.pictBkpHide = new System.Windows.Forms.PictureBox();
            this.chkAutoPause = new System.Windows.Forms.CheckBox();
            this.lblBkpTimeLeft = new System.Windows.Forms.Label();
            this.lblBkpTimeElapsed = new System.Windows.Forms.Label();
            this.lbl_BkpProgPerc = new System.Windows.Forms.Label();
            this.lblBkpRestProg = new System.Windows.Forms.Label();
            this.pnl_BandwidthThrottle = new UserControls.BufferedPanel();
            this.pic_AutoPauseHelp = new System.Windows.Forms.PictureBox();
            this.pic_BWHelp = new System.Windows.Forms.PictureBox();
            this.sliderBandwidth = new System.Windows.Forms.TrackBar();
            this.lbl_BWPercentage = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.lbl_MPC = new System.Windows.Forms.Label();
            this.pic_MultipleBackupset = new System.Windows.Forms.PictureBox();
            this.Restoretabpage = new System.Windows.Forms.TabPage();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.lblNoItems = new System.Windows.Forms.Label();
            this.TreeView_Remote = new Client.TreeViews.TreeControl();
            this.listView_Search = new ListViewControl.ListViewControl();
            this.Sch_LV_Restoreset_Ctrl = new ListViewControl.ListViewControl();
            this.lbl_WaterMarkRstset = new System.Windows.Forms.Label();
            this.panelRestoreProg = new System.Windows.Forms.Panel();
            this.pnl_PrgsResStopRest = new UserControls.BufferedPanel();
            this.pictReststop = new System.Windows.Forms.PictureBox();
            this.progressBarRest = new ProgressBarControl.ProgressBar();
            this.pictRestProgHide = new System.Windows.Forms.PictureBox();
            this.chkRestAutoPause = new System.Windows.Forms.CheckBox();
            this.lblRestTimeLeft = new System.Windows.Forms.Label();
            this.lblRestTimeElapsed = new System.Windows.Forms.Label();
            this.lblProgPercRest = new System.Windows.Forms.Label();
            this.lblRestoreProg = new System.Windows.Forms.Label();
            this.lblRestFilePath = new System.Windows.Forms.Label();
            this.pnl_VersionHistory = new System.Windows.Forms.Panel();
            this.listview_VersionHistory = new ListViewControl.ListViewControl();
            this.lblVersionFileName = new System.Windows.Forms.Label();
            this.pict_CloseVerHistory = new System.Windows.Forms.PictureBox();
            this.lbl_NotSelected = new System.Windows.Forms.Label();
            this.pic_Processing = new System.Windows.Forms.PictureBox();
            this.pictRestore = new System.Windows.Forms.PictureBox();
            this.pnl_RestoreDestSelect = new UserControls.BufferedPanel();
            this.pic_RestoreLocal = new System.Windows.Forms.PictureBox();
            this.txtbox_RestoreDestination = new System.Windows.Forms.TextBox();
            this.lbl_RestoreLocation = new System.Windows.Forms.Label();
            this.pnl_SearchPage = new UserControls.BufferedPanel();
            this.lbl_SepratorSrchPg = new System.Windows.Forms.Label();
            this.lbl_SrchPgNo2 = new System.Windows.Forms.Label();
            this.lbl_SrchPgNo1 = new System.Windows.Forms.Label();
            this.lbl_SrchPgNo3 = new System.Windows.Forms.Label();
            this.pictSearchPrev = new System.Windows.Forms.PictureBox();
            this.pictSearchNext = new System.Windows.Forms.PictureBox();
            this.pnl_OpMessage = new UserControls.BufferedPanel();
            this.pic_OnProcess = new System.Windows.Forms.PictureBox();
            this.pic_StopOperartion = new System.Windows.Forms.PictureBox();
            this.lbl_OpeartionMessage = new System.Windows.Forms.Label();
            this.Schtabpage = new System.Windows.Forms.TabPage();
            this.btn_SchFinish = new System.Windows.Forms.Button();
            this.pic_VisHlpSch4 = new System.Windows.Forms.PictureBox();
            this.pic_VisHlpSch3 = new System.Windows.Forms.PictureBox();
            this.pic_VisHlpSch2 = new System.Windows.Forms.PictureBox();
            this.pic_VisHlpSch1 = new System.Windows.Forms.PictureBox();
            this.lbl_SchNote = new System.Windows.Forms.Label();
            this.schControl = new SchedulerControl.SchControl();
            this.Synctabpage = new System.Windows.Forms.TabPage();
            this.Logtabpage = new System.Windows.Forms.TabPage();
            this.logViewer = new LogViewerControl.LogViewer();
            this.Servertabpage = new System.Windows.Forms.TabPage();
            this.advancedBackup1 = new AdvanceBackup.AdvancedBackup();
            this.listViewControl1 = new ListViewControl.ListViewControl();
            this.pict_VisualSyncExp = new System.Windows.Forms.PictureBox();
            this.timer_VisualHelpSyncExp = new System.Windows.Forms.Timer(this.components);
            this.pnl_BackupSyncSwitch = new UserControls.BufferedPanel();
            this.pictSwichBtn = new System.Windows.Forms.PictureBox();
            this.pictBkpSyncBkgd = new System.Windows.Forms.PictureBox();
            this.pnl_BriveDorSync = new UserControls.BufferedPanel();
            this.pic_BriveDorSync = new System.Windows.Forms.PictureBox();
            this.pnl_RestoreSch = new UserControls.BufferedPanel();
            this.pic_RestoreSch = new System.Windows.Forms.PictureBox();
            this.label5 = new System.Windows.Forms.Label();
            this.pictureBox33 = new System.Windows.Forms.PictureBox();
            this.pnl_BackupLocation = new UserControls.BufferedPanel();
            this.pic_BackupLocationBrowse = new System.Windows.Forms.PictureBox();
            this.txt_BackupLocation = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.pnl_RestorePortable = new UserControls.BufferedPanel();
            this.pic_RefreshPortable = new System.Windows.Forms.PictureBox();
            this.pic_DeletePortable = new System.Windows.Forms.PictureBox();
            this.pnl_RestoreIcons = new UserControls.BufferedPanel();
            this.pic_Snapshots = new System.Windows.Forms.PictureBox();
            this.pnl_RestoreInnerIcons = new UserControls.BufferedPanel();
            this.pictureBox1111 = new System.Windows.Forms.PictureBox();
            this.pictureBox12 = new System.Windows.Forms.PictureBox();
            this.pictTreeViewShare = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pnl_TrashIcons = new UserControls.BufferedPanel();
            this.Restore_Trash = new System.Windows.Forms.PictureBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.pictureBox17 = new System.Windows.Forms.PictureBox();
            this.pnl_SearchIcons = new UserControls.BufferedPanel();
            this.Restore_Search = new System.Windows.Forms.PictureBox();
            this.pictureBox15 = new System.Windows.Forms.PictureBox();
            this.pictSearchShare = new System.Windows.Forms.PictureBox();
            this.pnl_Sync = new UserControls.BufferedPanel();
            this.pic_ArchiveCleanup = new System.Windows.Forms.PictureBox();
            this.label6 = new System.Windows.Forms.Label();
            this.pictureBox10 = new System.Windows.Forms.PictureBox();
            this.bufferedPanel2 = new UserControls.BufferedPanel();
            this.pictureBox18 = new System.Windows.Forms.PictureBox();
            this.pictureBox19 = new System.Windows.Forms.PictureBox();
            this.label16 = new System.Windows.Forms.Label();
            this.bufferedPanel3 = new UserControls.BufferedPanel();
            this.pictureBox20 = new System.Windows.Forms.PictureBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.bufferedPanel4 = new UserControls.BufferedPanel();
            this.label18 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.pictureBox21 = new System.Windows.Forms.PictureBox();
            this.pictureBox22 = new System.Windows.Forms.PictureBox();
            this.bufferedPanel5 = new UserControls.BufferedPanel();
            this.pictureBox13 = new System.Windows.Forms.PictureBox();
            this.pictureBox16 = new System.Windows.Forms.PictureBox();
            this.bufferedPanel6 = new UserControls.BufferedPanel();
            this.pictureBox25 = new System.Windows.Forms.PictureBox();
            this.pictureBox26 = new System.Windows.Forms.PictureBox();
            this.pnl_TopRight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Close)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Maximize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Minimize)).BeginInit();
            this.pnl_Upgrade.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Upgrade)).BeginInit();
            this.pnl_NextSchTime.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_TabSeparator2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_TabSeparator1)).BeginInit();
            this.pnl_BkpMainUI_Progress.SuspendLayout();
            this.BackupPauseStop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictBackupPauseRes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictStopBackup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_ShowBkPrgs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_TabSeperator)).BeginInit();
            this.Menu_Restore.SuspendLayout();
            this.Menu_Search.SuspendLayout();
            this.pnl_MainUI_ProgRest.SuspendLayout();
            this.RestorePauseStop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictRestorePauseRes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictStopRestore)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_ShowRestPrgs1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).BeginInit();
            this.Menu_Local.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Back)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_TopSeparator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_UsernameDownArrow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Logo)).BeginInit();
            this.splitContainer3.Panel1.SuspendLayout();
            this.splitContainer3.Panel2.SuspendLayout();
            this.splitContainer3.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).BeginInit();
            this.panel2.SuspendLayout();
            this.bufferedPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pict_VisualBkp1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pict_VisualBkp3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pict_VisualBkp2)).BeginInit();
            this.Menu_BkpSet.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictSelectiveSync)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictEditMPC)).BeginInit();
            this.pnl_Help.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictHelp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox29)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pict_VisualRest1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pict_VisualRest3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pict_VisualRest2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_RefreshTooltip)).BeginInit();
            this.Menu_Resume.SuspendLayout();
            this.Menu_SchEnable.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox23)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox24)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_BriveDorOnlineBackup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox27)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox28)).BeginInit();
            this.pnl_Verificationprogress.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox31)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox32)).BeginInit();
            this.Menu_Restoreset.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.pnl_SchBackup.SuspendLayout();
            this.pnl_StoppingSch.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox30)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_SchStop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_QuotaAlert)).BeginInit();
            this.pnl_LogFilter.SuspendLayout();
            this.tab_MainTabCntrl.SuspendLayout();
            this.Backuptabpage.SuspendLayout();
            this.pnl_MultelmeRaset.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_BkpsetRemove)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_BkpsetAdd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_MultipleBkpset)).BeginInit();
            this.pnl_SelectDrive.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_SelectDrive)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictBackupNow)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.pnl_bkpset.SuspendLayout();
            this.pnl_bkpset_footer.SuspendLayout();
            this.panelBackupProg.SuspendLayout();
            this.pnl_BkpPrgsResumeStop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictBkpPauseRes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictBkpstop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictBkpHide)).BeginInit();
            this.pnl_BandwidthThrottle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_AutoPauseHelp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_BWHelp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sliderBandwidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_MultipleBackupset)).BeginInit();
            this.Restoretabpage.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.Sch_LV_Restoreset_Ctrl.SuspendLayout();
            this.panelRestoreProg.SuspendLayout();
            this.pnl_PrgsResStopRest.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictReststop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictRestProgHide)).BeginInit();
            this.pnl_VersionHistory.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pict_CloseVerHistory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Processing)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictRestore)).BeginInit();
            this.pnl_RestoreDestSelect.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_RestoreLocal)).BeginInit();
            this.pnl_SearchPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictSearchPrev)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictSearchNext)).BeginInit();
            this.pnl_OpMessage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_OnProcess)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_StopOperartion)).BeginInit();
            this.Schtabpage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_VisHlpSch4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_VisHlpSch3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_VisHlpSch2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_VisHlpSch1)).BeginInit();
            this.Logtabpage.SuspendLayout();
            this.Servertabpage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pict_VisualSyncExp)).BeginInit();
            this.pnl_BackupSyncSwitch.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictSwichBtn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictBkpSyncBkgd)).BeginInit();
            this.pnl_BriveDorSync.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_BriveDorSync)).BeginInit();
            this.pnl_RestoreSch.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_RestoreSch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox33)).BeginInit();
            this.pnl_BackupLocation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_BackupLocationBrowse)).BeginInit();
            this.pnl_RestorePortable.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_RefreshPortable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_DeletePortable)).BeginInit();
            this.pnl_RestoreIcons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Snapshots)).BeginInit();
            this.pnl_RestoreInnerIcons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1111)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictTreeViewShare)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.pnl_TrashIcons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Restore_Trash)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox17)).BeginInit();
            this.pnl_SearchIcons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Restore_Search)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictSearchShare)).BeginInit();
            this.pnl_Sync.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_ArchiveCleanup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox10)).BeginInit();
            this.bufferedPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox18)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox19)).BeginInit();
            this.bufferedPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox20)).BeginInit();
            this.bufferedPanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox21)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox22)).BeginInit();
            this.bufferedPanel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox16)).BeginInit();
            this.bufferedPanel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox25)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox26)).BeginInit();
            this.SuspendLayout();
            // 
            // pnl_TopRight
            // 
            this.pnl_TopRight.AutoSize = true;
            this.pnl_TopRight.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnl_TopRight.BackColor = System.Drawing.Color.Transparent;
            this.pnl_TopRight.Controls.Add(this.pic_Close);
            this.pnl_TopRight.Controls.Add(this.pic_Maximize);
            this.pnl_TopRight.Controls.Add(this.pic_Minimize);
            this.pnl_TopRight.Location = new System.Drawing.Point(836, 7);
            this.pnl_TopRight.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pnl_TopRight.Name = "pnl_TopRight";
            this.pnl_TopRight.Size = new System.Drawing.Size(65, 17);
            this.pnl_TopRight.TabIndex = 2;
            // 
            // pic_Close
            // 
            this.pic_Close.Image = ((System.Drawing.Image)(resources.GetObject("pic_Close.Image")));
            this.pic_Close.Location = new System.Drawing.Point(54, 4);
            this.pic_Close.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pic_Close.Name = "pic_Close";
            this.pic_Close.Size = new System.Drawing.Size(9, 10);
            this.pic_Close.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pic_Close.TabIndex = 2;
            this.pic_Close.TabStop = false;
            this.pic_Close.Click += new System.EventHandler(this.pic_Close_Click);
            this.pic_Close.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pic_Close_MouseDown);
            this.pic_Close.MouseLeave += new System.EventHandler(this.pic_Close_MouseLeave);
            this.pic_Close.MouseHover += new System.EventHandler(this.pic_Close_MouseHover);
            this.pic_Close.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pic_Close_MouseUp);
            // 
            // pic_Maximize
            // 
            this.pic_Maximize.Image = ((System.Drawing.Image)(resources.GetObject("pic_Maximize.Image")));
            this.pic_Maximize.Location = new System.Drawing.Point(CSIDL_COMMON_FAVORITES, 4);
            this.pic_Maximize.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pic_Maximize.Name = "pic_Maximize";
            this.pic_Maximize.Size = new System.Drawing.Size(9, 10);
            this.pic_Maximize.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pic_Maximize.TabIndex = 1;
            this.pic_Maximize.TabStop = false;
            this.pic_Maximize.Click += new System.EventHandler(this.pic_Maximize_Click);
            this.pic_Maximize.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pic_Maximize_MouseDown);
            this.pic_Maximize.MouseLeave += new System.EventHandler(this.pic_Maximize_MouseLeave);
            this.pic_Maximize.MouseHover += new System.EventHandler(this.pic_Maximize_MouseHover);
            this.pic_Maximize.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pic_Maximize_MouseUp);
            // 
            // pic_Minimize
            // 
            this.pic_Minimize.Image = global::Backup.Properties.Resources.ide_ico_minimize_nor;
            this.pic_Minimize.Location = new System.Drawing.Point(8, 4);
            this.pic_Minimize.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pic_Minimize.Name = "pic_Minimize";
            this.pic_Minimize.Size = new System.Drawing.Size(9, 10);
            this.pic_Minimize.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pic_Minimize.TabIndex = 0;
            this.pic_Minimize.TabStop = false;
            this.pic_Minimize.Click += new System.EventHandler(this.pic_Minimize_Click);
            this.pic_Minimize.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pic_Minimize_MouseDown);
            this.pic_Minimize.MouseLeave += new System.EventHandler(this.pic_Minimize_MouseLeave);
            this.pic_Minimize.MouseHover += new System.EventHandler(this.pic_Minimize_MouseHover);
            this.pic_Minimize.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pic_Minimize_MouseUp);
            // 
            // lbl_BlueStrip
            // 
            this.lbl_BlueStrip.BackColor = System.Drawing.SystemColors.ControlDark;
            this.lbl_BlueStrip.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_BlueStrip.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.lbl_BlueStrip.Location = new System.Drawing.Point(198, 78);
            this.lbl_BlueStrip.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_BlueStrip.Name = "lbl_BlueStrip";
            this.lbl_BlueStrip.Size = new System.Drawing.Size(613, 40);
            this.lbl_BlueStrip.TabIndex = 3;
            this.lbl_BlueStrip.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbl_BlueStrip.Paint += new System.Windows.Forms.PaintEventHandler(this.lbl_BlueStrip_Paint);
            this.lbl_BlueStrip.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lbl_BlueStrip_MouseClick);
            // 
            // lbl_UserName
            // 
            this.lbl_UserName.AutoSize = true;
            this.lbl_UserName.BackColor = System.Drawing.Color.Transparent;
            this.lbl_UserName.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl_UserName.Location = new System.Drawing.Point(652, 6);
            this.lbl_UserName.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_UserName.Name = "lbl_UserName";
            this.lbl_UserName.Size = new System.Drawing.Size(123, 15);
            this.lbl_UserName.TabIndex = 6;
            this.lbl_UserName.Text = "Login to your account";
            this.lbl_UserName.SizeChanged += new System.EventHandler(this.lbl_UserName_SizeChanged);
            this.lbl_UserName.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lbl_UserName_MouseUp);
            // 
            // pnl_Upgrade
            // 
            this.pnl_Upgrade.AutoSize = true;
            this.pnl_Upgrade.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnl_Upgrade.BackColor = System.Drawing.Color.Transparent;
            this.pnl_Upgrade.Controls.Add(this.prgs_Quota);
            this.pnl_Upgrade.Controls.Add(this.pic_Upgrade);
            this.pnl_Upgrade.Location = new System.Drawing.Point(588, 38);
            this.pnl_Upgrade.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pnl_Upgrade.Name = "pnl_Upgrade";
            this.pnl_Upgrade.Size = new System.Drawing.Size(211, 33);
            this.pnl_Upgrade.TabIndex = 7;
            // 
            // prgs_Quota
            // 
            this.prgs_Quota.AutoSize = true;
            this.prgs_Quota.BackColor = System.Drawing.Color.Transparent;
            this.prgs_Quota.Cursor = System.Windows.Forms.Cursors.Hand;
            this.prgs_Quota.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.prgs_Quota.Location = new System.Drawing.Point(7, 9);
            this.prgs_Quota.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.prgs_Quota.Name = "prgs_Quota";
            this.prgs_Quota.ProgressText = "0%";
            this.prgs_Quota.ProgressTextLocation = new System.Drawing.Point(0, 0);
            this.prgs_Quota.RedEnd = true;
            this.prgs_Quota.Size = new System.Drawing.Size(100, 17);
            this.prgs_Quota.StartColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(211)))), ((int)(((byte)(40)))));
            this.prgs_Quota.TabIndex = 1;
            this.prgs_Quota.Click += new System.EventHandler(this.prgs_Quota_Click);
            this.prgs_Quota.MouseHover += new System.EventHandler(this.prgs_Quota_MouseHover);
            // 
            // pic_Upgrade
            // 
            this.pic_Upgrade.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pic_Upgrade.Image = ((System.Drawing.Image)(resources.GetObject("pic_Upgrade.Image")));
            this.pic_Upgrade.Location = new System.Drawing.Point(127, 6);
            this.pic_Upgrade.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pic_Upgrade.Name = "pic_Upgrade";
            this.pic_Upgrade.Size = new System.Drawing.Size(82, 24);
            this.pic_Upgrade.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pic_Upgrade.TabIndex = 0;
            this.pic_Upgrade.TabStop = false;
            this.pic_Upgrade.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pic_Upgrade_MouseDown);
            this.pic_Upgrade.MouseLeave += new System.EventHandler(this.pic_Upgrade_MouseLeave);
            this.pic_Upgrade.MouseHover += new System.EventHandler(this.pic_Upgrade_MouseHover);
            this.pic_Upgrade.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pic_Upgrade_MouseUp);
            // 
            // lbl_Quota
            // 
            this.lbl_Quota.AutoSize = true;
            this.lbl_Quota.BackColor = System.Drawing.Color.Transparent;
            this.lbl_Quota.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl_Quota.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lbl_Quota.Location = new System.Drawing.Point(520, 48);
            this.lbl_Quota.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_Quota.Name = "lbl_Quota";
            this.lbl_Quota.Size = new System.Drawing.Size(64, CSIDL_MYVIDEO);
            this.lbl_Quota.TabIndex = 8;
            this.lbl_Quota.Text = "Quota Used";
            this.lbl_Quota.LocationChanged += new System.EventHandler(this.lbl_Quota_LocationChanged);
            this.lbl_Quota.SizeChanged += new System.EventHandler(this.lbl_Quota_SizeChanged);
            this.lbl_Quota.Click += new System.EventHandler(this.lbl_Quota_Click);
            this.lbl_Quota.MouseHover += new System.EventHandler(this.lbl_Quota_MouseHover);
          
            // 
            // lbl_Header
            // 
            this.lbl_Header.AutoSize = true;
            this.lbl_Header.BackColor = System.Drawing.SystemColors.ControlDark;
            this.lbl_Header.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lbl_Header.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.lbl_Header.Location = new System.Drawing.Point(210, 88);
            this.lbl_Header.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_Header.Name = "lbl_Header";
            this.lbl_Header.Size = new System.Drawing.Size(250, 19);
            this.lbl_Header.TabIndex = 11;
            this.lbl_Header.Text = "Select  files / folders  for backup";
            // 
            // lbl_Version
            // 
            this.lbl_Version.AutoSize = true;
            this.lbl_Version.BackColor = System.Drawing.Color.Transparent;
            this.lbl_Version.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lbl_Version.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(137)))), ((int)(((byte)(137)))), ((int)(((byte)(137)))));
            this.lbl_Version.Location = new System.Drawing.Point(50, 79);
            this.lbl_Version.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_Version.Name = "lbl_Version";
            this.lbl_Version.Size = new System.Drawing.Size(71, 12);
            this.lbl_Version.TabIndex = 12;
            this.lbl_Version.Text = "Version  6.0.0.4";
            // 
            // pnl_NextSchTime
            // 
            this.pnl_NextSchTime.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnl_NextSchTime.BackColor = System.Drawing.Color.Transparent;
            this.pnl_NextSchTime.Controls.Add(this.lbl_NxtSchTime);
            this.pnl_NextSchTime.Controls.Add(this.lbl_NxtSchStatic);
            this.pnl_NextSchTime.Controls.Add(this.pic_TabSeparator2);
            this.pnl_NextSchTime.Controls.Add(this.pic_TabSeparator1);
            this.pnl_NextSchTime.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pnl_NextSchTime.Location = new System.Drawing.Point(4, 537);
            this.pnl_NextSchTime.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pnl_NextSchTime.Name = "pnl_NextSchTime";
            this.pnl_NextSchTime.Size = new System.Drawing.Size(185, 59);
            this.pnl_NextSchTime.TabIndex = 13;
            this.pnl_NextSchTime.Click += new System.EventHandler(this.NextScheduleClick);
            // 
            // lbl_NxtSchTime
            // 
            this.lbl_NxtSchTime.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lbl_NxtSchTime.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(56)))), ((int)(((byte)(143)))), ((int)(((byte)(201)))));
            this.lbl_NxtSchTime.Location = new System.Drawing.Point(0, 33);
            this.lbl_NxtSchTime.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_NxtSchTime.Name = "lbl_NxtSchTime";
            this.lbl_NxtSchTime.Size = new System.Drawing.Size(185, 15);
            this.lbl_NxtSchTime.TabIndex = 3;
            this.lbl_NxtSchTime.Text = "11.30 PM, Mon Wed Fri";
            this.lbl_NxtSchTime.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbl_NxtSchTime.Click += new System.EventHandler(this.NextScheduleClick);

            // 
            // lbl_NxtSchStatic
            // 
            this.lbl_NxtSchStatic.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lbl_NxtSchStatic.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(55)))), ((int)(((byte)(55)))), ((int)(((byte)(56)))));
            this.lbl_NxtSchStatic.Location = new System.Drawing.Point(0, 13);
            this.lbl_NxtSchStatic.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_NxtSchStatic.Name = "lbl_NxtSchStatic";
            this.lbl_NxtSchStatic.Size = new System.Drawing.Size(185, 15);
            this.lbl_NxtSchStatic.TabIndex = 2;
            this.lbl_NxtSchStatic.Text = "Next Scheduled Event";
            this.lbl_NxtSchStatic.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbl_NxtSchStatic.Click += new System.EventHandler(this.NextScheduleClick);
            // 
            // pic_TabSeparator2
            // 
            this.pic_TabSeparator2.BackColor = System.Drawing.Color.Transparent;
            this.pic_TabSeparator2.Image = ((System.Drawing.Image)(resources.GetObject("pic_TabSeparator2.Image")));
            this.pic_TabSeparator2.Location = new System.Drawing.Point(5, 56);
            this.pic_TabSeparator2.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pic_TabSeparator2.Name = "pic_TabSeparator2";
            this.pic_TabSeparator2.Size = new System.Drawing.Size(178, 1);
            this.pic_TabSeparator2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pic_TabSeparator2.TabIndex = 1;
            this.pic_TabSeparator2.TabStop = false;
            // 
            // pic_TabSeparator1
            // 
            this.pic_TabSeparator1.BackColor = System.Drawing.Color.Transparent;
            this.pic_TabSeparator1.Image = ((System.Drawing.Image)(resources.GetObject("pic_TabSeparator1.Image")));
            this.pic_TabSeparator1.Location = new System.Drawing.Point(5, 3);
            this.pic_TabSeparator1.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pic_TabSeparator1.Name = "pic_TabSeparator1";
            this.pic_TabSeparator1.Size = new System.Drawing.Size(178, 1);
            this.pic_TabSeparator1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pic_TabSeparator1.TabIndex = 0;
            this.pic_TabSeparator1.TabStop = false;
            // 
            // pnl_BkpMainUI_Progress
            // 
            this.pnl_BkpMainUI_Progress.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnl_BkpMainUI_Progress.BackColor = System.Drawing.Color.Transparent;
            this.pnl_BkpMainUI_Progress.Controls.Add(this.BackupPauseStop);
            this.pnl_BkpMainUI_Progress.Controls.Add(this.lbl_BkpPerctDispaly);
            this.pnl_BkpMainUI_Progress.Controls.Add(this.pic_ShowBkPrgs);
            this.pnl_BkpMainUI_Progress.Controls.Add(this.lbl_BkpMsgDisplay);
            this.pnl_BkpMainUI_Progress.Controls.Add(this.pic_TabSeperator);
            this.pnl_BkpMainUI_Progress.Location = new System.Drawing.Point(2, 454);
            this.pnl_BkpMainUI_Progress.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pnl_BkpMainUI_Progress.Name = "pnl_BkpMainUI_Progress";
            this.pnl_BkpMainUI_Progress.Size = new System.Drawing.Size(187, 62);
            this.pnl_BkpMainUI_Progress.TabIndex = 19;
            this.pnl_BkpMainUI_Progress.Visible = false;
            // 
            // BackupPauseStop
            // 
            this.BackupPauseStop.Controls.Add(this.pictBackupPauseRes);
            this.BackupPauseStop.Controls.Add(this.pictStopBackup);
            this.BackupPauseStop.Location = new System.Drawing.Point(88, 35);
            this.BackupPauseStop.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.BackupPauseStop.Name = "BackupPauseStop";
            this.BackupPauseStop.Size = new System.Drawing.Size(56, 25);
            this.BackupPauseStop.TabIndex = 24;
            this.BackupPauseStop.Visible = false;
            // 
            // pictBackupPauseRes
            // 
            this.pictBackupPauseRes.Image = ((System.Drawing.Image)(resources.GetObject("pictBackupPauseRes.Image")));
            this.pictBackupPauseRes.Location = new System.Drawing.Point(6, 4);
            this.pictBackupPauseRes.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pictBackupPauseRes.Name = "pictBackupPauseRes";
            this.pictBackupPauseRes.Size = new System.Drawing.Size(18, 18);
            this.pictBackupPauseRes.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictBackupPauseRes.TabIndex = 7;
            this.pictBackupPauseRes.TabStop = false;
            // 
            // pictStopBackup
            // 
            this.pictStopBackup.Image = ((System.Drawing.Image)(resources.GetObject("pictStopBackup.Image")));
            this.pictStopBackup.Location = new System.Drawing.Point(32, 4);
            this.pictStopBackup.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pictStopBackup.Name = "pictStopBackup";
            this.pictStopBackup.Size = new System.Drawing.Size(18, 18);
            this.pictStopBackup.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictStopBackup.TabIndex = 8;
            this.pictStopBackup.TabStop = false;
            // 
            // lbl_BkpPerctDispaly
            // 
            this.lbl_BkpPerctDispaly.AutoSize = true;
            this.lbl_BkpPerctDispaly.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lbl_BkpPerctDispaly.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(56)))), ((int)(((byte)(143)))), ((int)(((byte)(201)))));
            this.lbl_BkpPerctDispaly.Location = new System.Drawing.Point(65, 39);
            this.lbl_BkpPerctDispaly.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_BkpPerctDispaly.Name = "lbl_BkpPerctDispaly";
            this.lbl_BkpPerctDispaly.Size = new System.Drawing.Size(23, 15);
            this.lbl_BkpPerctDispaly.TabIndex = 22;
            this.lbl_BkpPerctDispaly.Text = "0%";
            this.lbl_BkpPerctDispaly.Visible = false;


            // 
            // pic_ShowBkPrgs
            // 
            this.pic_ShowBkPrgs.Image = ((System.Drawing.Image)(resources.GetObject("pic_ShowBkPrgs.Image")));
            this.pic_ShowBkPrgs.Location = new System.Drawing.Point(WM_NCLBUTTONDOWN, 20);
            this.pic_ShowBkPrgs.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pic_ShowBkPrgs.Name = "pic_ShowBkPrgs";
            this.pic_ShowBkPrgs.Size = new System.Drawing.Size(16, 16);
            this.pic_ShowBkPrgs.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pic_ShowBkPrgs.TabIndex = 21;
            this.pic_ShowBkPrgs.TabStop = false;
            this.pic_ShowBkPrgs.Click += new System.EventHandler(this.pic_ShowBkPrgs_Click);
            this.pic_ShowBkPrgs.MouseHover += new System.EventHandler(this.pic_ShowBkPrgs_MouseHover);
            
            // 
            // lbl_BkpMsgDisplay
            // 
            this.lbl_BkpMsgDisplay.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lbl_BkpMsgDisplay.Location = new System.Drawing.Point(24, 19);
            this.lbl_BkpMsgDisplay.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_BkpMsgDisplay.Name = "lbl_BkpMsgDisplay";
            this.lbl_BkpMsgDisplay.Size = new System.Drawing.Size(134, 19);
            this.lbl_BkpMsgDisplay.TabIndex = 20;
            this.lbl_BkpMsgDisplay.Text = "Backup is underway...";
            // 
            // pic_TabSeperator
            // 
            this.pic_TabSeperator.BackColor = System.Drawing.Color.Transparent;
            this.pic_TabSeperator.Image = ((System.Drawing.Image)(resources.GetObject("pic_TabSeperator.Image")));
            this.pic_TabSeperator.Location = new System.Drawing.Point(4, 4);
            this.pic_TabSeperator.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pic_TabSeperator.Name = "pic_TabSeperator";
            this.pic_TabSeperator.Size = new System.Drawing.Size(178, 1);
            this.pic_TabSeperator.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pic_TabSeperator.TabIndex = 19;
            this.pic_TabSeperator.TabStop = false;
            // 
            // lbl_TabControlPatch
            // 
            this.lbl_TabControlPatch.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(251)))), ((int)(((byte)(251)))));
            this.lbl_TabControlPatch.Location = new System.Drawing.Point(209, 116);
            this.lbl_TabControlPatch.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_TabControlPatch.Name = "lbl_TabControlPatch";
            this.lbl_TabControlPatch.Size = new System.Drawing.Size(79, 9);
            this.lbl_TabControlPatch.TabIndex = 20;
            this.lbl_TabControlPatch.Paint += new System.Windows.Forms.PaintEventHandler(this.lbl_TabControlPatch_Paint);
            // 
            // Menu_Restore
            // 
            this.Menu_Restore.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnu_RefreshFolder,
            this.searchToolStripMenuItem,
            this.shareToolStripMenuItem,
            this.mnu_Rename,
            this.mnu_GetFolderSize,
            this.mnu_RestoreVersions,
            this.mnu_Version,
            this.mnu_CreateFolder,
            this.mnu_Reindex});
            this.Menu_Restore.Name = "Menu_Restore";
            this.Menu_Restore.Size = new System.Drawing.Size(194, 224);
            this.Menu_Restore.Opening += new System.ComponentModel.CancelEventHandler(this.Menu_Restore_Opening);
            // 
            // mnu_RefreshFolder
            // 
            this.mnu_RefreshFolder.Image = ((System.Drawing.Image)(resources.GetObject("mnu_RefreshFolder.Image")));
            this.mnu_RefreshFolder.Name = "mnu_RefreshFolder";
            this.mnu_RefreshFolder.Size = new System.Drawing.Size(193, 22);
            this.mnu_RefreshFolder.Text = "Refresh";
            this.mnu_RefreshFolder.Click += new System.EventHandler(this.mnu_RefreshFolder_Click);
            // 
            // searchToolStripMenuItem
            // 
            this.searchToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnu_SearchTextBox});
            this.searchToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("searchToolStripMenuItem.Image")));
            this.searchToolStripMenuItem.Name = "searchToolStripMenuItem";
            this.searchToolStripMenuItem.Size = new System.Drawing.Size(193, 22);
            this.searchToolStripMenuItem.Text = "Search";
            // 
            // mnu_SearchTextBox
            // 
            this.mnu_SearchTextBox.AutoSize = false;
            this.mnu_SearchTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.mnu_SearchTextBox.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mnu_SearchTextBox.Name = "mnu_SearchTextBox";
            this.mnu_SearchTextBox.Size = new System.Drawing.Size(250, 25);
            this.mnu_SearchTextBox.Text = "*.*";
            this.mnu_SearchTextBox.ToolTipText = "Enter search criteria";
            this.mnu_SearchTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.mnu_SearchTextBox_KeyPress);
            // 
            // shareToolStripMenuItem
            // 
            this.shareToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("shareToolStripMenuItem.Image")));
            this.shareToolStripMenuItem.Name = "shareToolStripMenuItem";
            this.shareToolStripMenuItem.Size = new System.Drawing.Size(193, 22);
            this.shareToolStripMenuItem.Text = "Share";
            this.shareToolStripMenuItem.Click += new System.EventHandler(this.shareToolStripMenuItem_Click);
            // 
            // mnu_Rename
            // 
            this.mnu_Rename.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnu_RenameTextbox});
            this.mnu_Rename.Image = ((System.Drawing.Image)(resources.GetObject("mnu_Rename.Image")));
            this.mnu_Rename.Name = "mnu_Rename";
            this.mnu_Rename.Size = new System.Drawing.Size(193, 22);
            this.mnu_Rename.Text = "Rename To";
            this.mnu_Rename.MouseHover += new System.EventHandler(this.mnu_Rename_MouseHover);
            // 
            // mnu_RenameTextbox
            // 
            this.mnu_RenameTextbox.AutoSize = false;
            this.mnu_RenameTextbox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.mnu_RenameTextbox.MaxLength = 255;
            this.mnu_RenameTextbox.Name = "mnu_RenameTextbox";
            this.mnu_RenameTextbox.Size = new System.Drawing.Size(250, 23);
            this.mnu_RenameTextbox.ToolTipText = "Enter new name";
            this.mnu_RenameTextbox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.mnu_RenameTextbox_KeyPress);
            this.mnu_RenameTextbox.VisibleChanged += new System.EventHandler(this.mnu_RenameTextbox_VisibleChanged);
            // 
            // mnu_GetFolderSize
            // 
            this.mnu_GetFolderSize.Image = ((System.Drawing.Image)(resources.GetObject("mnu_GetFolderSize.Image")));
            this.mnu_GetFolderSize.Name = "mnu_GetFolderSize";
            this.mnu_GetFolderSize.Size = new System.Drawing.Size(193, 22);
            this.mnu_GetFolderSize.Text = "Get folder size";
            this.mnu_GetFolderSize.Click += new System.EventHandler(this.mnu_GetFolderSize_Click);
            // 
            // mnu_RestoreVersions
            // 
            this.mnu_RestoreVersions.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.latestToolStripMenuItem,
            this.secondLastToolStripMenuItem,
            this.thirdLastToolStripMenuItem,
            this.versionsCombo});
            this.mnu_RestoreVersions.Image = global::Backup.Properties.Resources.ide_context_folderversionrst;
            this.mnu_RestoreVersions.Name = "mnu_RestoreVersions";
            this.mnu_RestoreVersions.Size = new System.Drawing.Size(193, 22);
            this.mnu_RestoreVersions.Text = "Restore Versions";
            // 
            // latestToolStripMenuItem
            // 
            this.latestToolStripMenuItem.Image = global::Backup.Properties.Resources.BriveDor_folderver_latest;
            this.latestToolStripMenuItem.Name = "latestToolStripMenuItem";
            this.latestToolStripMenuItem.Size = new System.Drawing.Size(181, 22);
            this.latestToolStripMenuItem.Tag = "0";
            this.latestToolStripMenuItem.Text = "Most Recent";
            this.latestToolStripMenuItem.Click += new System.EventHandler(this.mnu_RestoreVersions_Click);
            // 
            // secondLastToolStripMenuItem
            // 
            this.secondLastToolStripMenuItem.Image = global::Backup.Properties.Resources.BriveDor_folderver_2ndlast;
            this.secondLastToolStripMenuItem.Name = "secondLastToolStripMenuItem";
            this.secondLastToolStripMenuItem.Size = new System.Drawing.Size(181, 22);
            this.secondLastToolStripMenuItem.Tag = "1";
            this.secondLastToolStripMenuItem.Text = "2nd Most Recent";
            this.secondLastToolStripMenuItem.Click += new System.EventHandler(this.mnu_RestoreVersions_Click);
            // 
            // thirdLastToolStripMenuItem
            // 
            this.thirdLastToolStripMenuItem.Image = global::Backup.Properties.Resources.BriveDor_folderver_3rdlast;
            this.thirdLastToolStripMenuItem.Name = "thirdLastToolStripMenuItem";
            this.thirdLastToolStripMenuItem.Size = new System.Drawing.Size(181, 22);
            this.thirdLastToolStripMenuItem.Tag = "2";
            this.thirdLastToolStripMenuItem.Text = "3rd Most Recent";
            this.thirdLastToolStripMenuItem.Click += new System.EventHandler(this.mnu_RestoreVersions_Click);
            // 
            // versionsCombo
            // 
            this.versionsCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.versionsCombo.Name = "versionsCombo";
            this.versionsCombo.Size = new System.Drawing.Size(121, 23);
            this.versionsCombo.DropDown += new System.EventHandler(this.versionsCombo_DropDown);
            this.versionsCombo.DropDownClosed += new System.EventHandler(this.versionsCombo_DropDownClosed);
            this.versionsCombo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.versionsCombo_KeyDown);
            // 
            // mnu_Version
            // 
            this.mnu_Version.Image = ((System.Drawing.Image)(resources.GetObject("mnu_Version.Image")));
            this.mnu_Version.Name = "mnu_Version";
            this.mnu_Version.Size = new System.Drawing.Size(193, 22);
            this.mnu_Version.Text = "View previous versions";
            this.mnu_Version.Click += new System.EventHandler(this.mnu_Version_Click);
           
            // 
            // mnu_CreateFolder
            // 
            this.mnu_CreateFolder.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnu_CreateDirTextbox});
            this.mnu_CreateFolder.Name = "mnu_CreateFolder";
            this.mnu_CreateFolder.Size = new System.Drawing.Size(193, 22);
            this.mnu_CreateFolder.Text = "Create new folder";
            this.mnu_CreateFolder.Visible = false;
            this.mnu_CreateFolder.Click += new System.EventHandler(this.mnu_CreateFolder_Click);
            // 
            // mnu_CreateDirTextbox
            // 
            this.mnu_CreateDirTextbox.Name = "mnu_CreateDirTextbox";
            this.mnu_CreateDirTextbox.Size = new System.Drawing.Size(100, 23);
            this.mnu_CreateDirTextbox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.mnu_CreateDirTextbox_KeyPress);
            // 
            // mnu_Reindex
            // 
            this.mnu_Reindex.Image = ((System.Drawing.Image)(resources.GetObject("mnu_Reindex.Image")));
            this.mnu_Reindex.Name = "mnu_Reindex";
            this.mnu_Reindex.Size = new System.Drawing.Size(193, 22);
            this.mnu_Reindex.Text = "Re-index portable data";
            this.mnu_Reindex.Visible = false;
            this.mnu_Reindex.Click += new System.EventHandler(this.mnu_Reindex_Click);
            // 
            // imageListFilesDir
            // 
            this.imageListFilesDir.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListFilesDir.ImageStream")));
            InitializeComponentPart2();
            InitializeComponentPart3();
            InitializeComponentPart4();
            InitializeComponentPart5();
          
        }
		#endregion
	}
}
