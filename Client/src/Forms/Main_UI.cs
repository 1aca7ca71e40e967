/*
 * Declares the fields, constants and native entry points of a Windows Forms main window: Win32
 * calls for moving, showing and reparenting windows, shell folders, INI reads and window-procedure
 * subclassing, the flags, counters, stopwatches and helper objects the window keeps, and its
 * designer-created controls. The only logic is in IsNoMirrorPath, which moves the read of
 * _NoMirrorPath onto the thread that owns the form. Static members such as m_AppMutex,
 * m_OperComplete and m_RsyncOperComplete are shared by every instance in the process.
 * SetWindowLong, CallWindowProc, lpPrevWndProc and newWndProc together form the Win32 subclassing
 * pattern, in which a replacement procedure receives messages first and hands the rest to the
 * previous one.
 */
using System;
using System.IO;
using System.Text;
using System.Drawing;
using System.Threading;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Web.Security;
using System.Collections.Generic;
using System.Security.Principal;
using System.Net.NetworkInformation;

using Microsoft.Win32;

using Client;
using Client.Utility;
using Client.TreeViews;
using AdvanceBackup;
using TreeView.Controls.Tree;
using ProgressBarControl;
using LogViewerControl;
using ITrayLocker;
using System.ComponentModel;
using Microsoft.CSharp;
using System.Diagnostics.Eventing.Reader;
namespace Client.Forms
{
    public partial class Main_UI : Form
    {
        #region DLLImports
        /// <summary>
        /// SendMessage is synchronous: it runs the target window's procedure and returns that
        /// procedure's result only after the message is handled. Calling ReleaseCapture first and
        /// then sending WM_NCLBUTTONDOWN with HT_CAPTION makes Windows treat a press anywhere as a
        /// press on the title bar, which starts its own move loop.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);

        /// <summary>
        /// Ends any mouse capture held by a window of this thread, so a following WM_NCLBUTTONDOWN
        /// is processed as a fresh non-client press.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool ReleaseCapture();

        /// <summary>
        /// The handle is passed as int here. An nCmdShow value such as SW_SHOWNORMAL (1) activates
        /// the window and restores it from a minimized or maximized state.
        /// </summary>
        [DllImport("user32")]
        private static extern int ShowWindow(int hwnd, int nCmdShow);

        /// <summary>
        /// Makes hWndChild a child of hWndNewParent and returns the old parent handle, or zero on
        /// failure. Passing IntPtr.Zero as the new parent makes the desktop the parent.
        /// </summary>
        [DllImport("user32.dll")]
        internal static extern int SetParent(IntPtr hWndChild, IntPtr hWndNewParent);

        /// <summary>
        /// On failure this returns INVALID_FILE_ATTRIBUTES (0xFFFFFFFF), which has every
        /// FileAttributes bit set. A test such as (attr &amp; FileAttributes.Directory) != 0
        /// therefore reads true for a missing path. SetLastError = true lets
        /// Marshal.GetLastWin32Error report the cause, and CharSet.Unicode binds the W export so
        /// non-ANSI names pass unchanged.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        internal static extern FileAttributes GetFileAttributes(
                                    string lpFileName);

        /// <summary>
        /// EntryPoint names the export explicitly, and the handle is passed as int. Windows returns
        /// false when it refuses to move focus, for example when the calling process may not take
        /// the foreground.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SetForegroundWindow", SetLastError = true)]
        private static extern bool SetForegroundWindow(int hWnd);

        /// <summary>
        /// uSize is lpBuffer's capacity in characters. The return is the length written, the size
        /// needed when the buffer is too small, or zero on failure, so the result must be compared
        /// with uSize before reading the buffer. Example: a capacity of 260 for C:\Windows returns
        /// 10.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
        static extern uint GetWindowsDirectory(StringBuilder lpBuffer, uint uSize);

        /// <summary>
        /// Either argument may be null to match any class or any title. The handle comes back as
        /// int, or as zero when no top-level window matches.
        /// </summary>
        [DllImport("User32.dll")]
        public static extern int FindWindow(string lpClassName,string lpWindowName);

        /// <summary>
        /// nFolder takes a CSIDL id such as the two constants below, and lpszPath needs room for
        /// MAX_PATH (260) characters. With fCreate set to true, the shell creates the folder when
        /// it does not exist yet.
        /// </summary>
        [DllImport("shell32.dll")]
        private static extern bool SHGetSpecialFolderPath(IntPtr hwndOwner, [Out] StringBuilder lpszPath, int nFolder, bool fCreate);

        /// <summary>
        /// Copies the value of key in [section] of an INI-format file into retVal, or copies def
        /// when the key is absent. size is retVal's capacity, and the return is the number of
        /// characters copied without the terminating null. A longer value is cut to size-1
        /// characters.
        /// </summary>
        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);
        #endregion DLLImports


        #region Message Constants
        /// <summary>
        /// Because these are private const strings, both names are fixed at compile time and
        /// visible only inside this class.
        /// </summary>
        private const string DEFAULT_BKPSET = "Default BackupSet";
        private const string RESTORE_SET = "Restore ItemSet";

        /// <summary>
        /// SW_NORMAL and SW_SHOWNORMAL below share the Win32 value 1, so either can be passed to
        /// ShowWindow.
        /// </summary>
        private const int SW_NORMAL = 1;
        /// <summary>
        /// WM_NCLBUTTONDOWN is the left-button press in a non-client area, and HT_CAPTION is the
        /// hit-test code for the title bar.
        /// </summary>
        public const int WM_NCLBUTTONDOWN = 0xA1;
        public const int HT_CAPTION = 0x2;

        /// <summary>
        /// These four message numbers lie inside the WM_USER range 0x0400–0x7FFF, which Win32
        /// leaves to private window classes. A sender and the receiving window understand each
        /// other only while both use the same values.
        /// </summary>
        public const int WM_SCH = 23228;        
        public const int WM_SCH_PROG = 27324;
        public const int WM_PREF_EXCL = 10940;
        public const int WM_MAINUI_LOADCOMPLETE = 16350;

        public const int SW_SHOWNORMAL = 1;
        /// <summary>
        /// Window and class style bits. WS_CLIPCHILDREN keeps a parent from painting over its child
        /// controls, WS_MINIMIZEBOX and WS_MAXIMIZEBOX enable the minimize and maximize commands,
        /// WS_SYSMENU adds the system menu, and CS_DBLCLKS lets the window receive double-click
        /// messages.
        /// </summary>
        private const int WS_CLIPCHILDREN = 0x02000000;
        private const int WS_MINIMIZEBOX = 0x00020000;
        private const int WS_MAXIMIZEBOX = 0x00010000;
        private const int WS_SYSMENU = 0x00080000;
        private const int CS_DBLCLKS = 0x8;
        private const int cGrip = 8;      // Grip size

        /// <summary>
        /// GWL_WNDPROC (-4) is the SetWindowLong index that replaces a window procedure.
        /// WM_COPYDATA (0x4A) carries a COPYDATASTRUCT from another process, and Windows copies
        /// that block into the receiver only for the duration of the call.
        /// </summary>
        private const int GWL_WNDPROC = (-4);
        private const int WM_COPYDATA = 0x004A;

        /// <summary>
        /// CSIDL ids for SHGetSpecialFolderPath: 0x0e is the current user's My Videos folder and
        /// 0x1f is the all-users Favorites folder.
        /// </summary>
        private const int CSIDL_MYVIDEO = 0x0e;
        private const int CSIDL_COMMON_FAVORITES = 0x1f;

        #endregion

        #region Global Variables
        //variable to check whether first 20 files are added in restore ItemSet tree or not
        private bool bDefautAdd, IsVerificationpnlShown;
        private int m_iWindowPosX, m_iWindowPosY;
        private Size Last_formsize;

        /// <summary>
        /// A long, so byte totals above int.MaxValue (2,147,483,647) do not wrap. Ten files of 300
        /// MB (314,572,800 bytes each) already add up to 3,145,728,000 bytes.
        /// </summary>
        private long totalBkpSetSize;

        private bool bDonotLoadAgain;
        //flag to check whether sync is enabled or not.
        private bool bSyncEnabled;
        /// <summary>
        /// Being static, this single Mutex reference is shared by every Main_UI instance in the
        /// process instead of being held per window.
        /// </summary>
        static private Mutex m_AppMutex;
        //Delete form for Sync
        private SyncDeleteForm frmSyncDelete;
        private frm_PortableSyncDelete frmSyncPortableDelete;
        #endregion 

        #region Threads and Operation Variables
        //Backup and restore execute thread        
        private Client.ClientTORBETOROperations.ExecuteThread m_threadExcute;

        /// <summary>
        /// A Thread object can be started only once, so running the job again needs a new Thread
        /// assigned here.
        /// </summary>
        private Thread LDBMerge_thread;
        private IDComponent.Utility.Util objPortableLDBUtil;
        //login form
        private Login frmLogin; 
        #endregion

        #region Folder Browser
        /// <summary>
        /// Public, so other classes can reach both browse objects directly through the form.
        /// </summary>
        public LocalBrowse m_LocalBrowser;
        public LocalBrowse m_RemoteBrowser;
        #endregion  
        //Variable to check whether UI Move requried when UI is in different location
        private bool bMoveFlag;       
        //Operation complete variables
        public static Client.Utility.OperationCompleteStatus m_OperComplete;
        public static Client.Utility.RSyncOperationCompleteStatus m_RsyncOperComplete;

        /// <summary>
        /// Image holds GDI+ resources until Dispose is called on it.
        /// </summary>
        private Image m_BriveDorLogo;
        private bool IsLoadComplete = false;
        private bool bRestoreSchedule;
        #region Local Variables

        private bool m_WindowMaximized = false;
        /// <summary>
        /// A Rectangle carries location and size in one value, so a saved bounds restores both
        /// together.
        /// </summary>
        Rectangle m_prvFormPosition;
        Size m_prvMinFormSize;
        Point m_PrvPrgsPnl;

        // Indicate whether the user enters his name in the box
        bool IsUsernameFocused = false;
        private bool IsSearchWindow;
        private bool IsTrashSearch;
        private bool bShowRestoreDemo;
        private bool bIsRstDemoShown;
        private bool bIsInstallation;
        //Dummy call for first invocation which will be filtered by firewall
        private bool bDummyFirewallCall;
        private bool bShowRestoreLoc;
        public bool bIsSyncCGICalled;
        #endregion

        #region Restore variables
        private int m_LastTabIndex;
        #endregion 
        #region Pending Progress Count variable
        //Variable to check pending items in Progress list
        private int nPrgCnt;
        #endregion 

        #region Backup and Restore Panel
        //List Index variable for Double click on bkpset items
        private int Globalindex;
        //Userdefined watcher sytem for File monitoring
        private Client.Utility.WatcherSystem Drivewatcher;

        private bool bPauseBackup;
        /// <summary>
        /// Stopwatch reads the high-resolution performance counter. Stop keeps the elapsed total,
        /// and only Reset or Restart counts from zero again.
        /// </summary>
        private Stopwatch bkp_elapsed;
        private Stopwatch rst_elapsed;
        #endregion

        #region Restore Date Picker before final changes
        private TreeView.Controls.Tree.TreeViewAdv _treeView_Local;
        #endregion

        #region Xp theme handling
        private System.Windows.Forms.ListView Sch_LV_bkset;
        private System.Windows.Forms.ListView Sch_LV_Restoreset;
        private TreeView.Controls.Tree.TreeViewAdv _treeView_Remote;

        private Image shadowdown;
        private Image shadowRight;
        private Image MyBitmap;
        #endregion

        #region SubClassing Vars
        /// <summary>
        /// Holds, as an int, the previous window procedure that SetWindowLong returns.
        /// CallWindowProc takes this value to pass on the messages the replacement procedure does
        /// not handle.
        /// </summary>
        private int lpPrevWndProc;
       
        /// <summary>
        /// A delegate handed to native code as a window procedure is collected once no managed
        /// reference remains. Holding it in a field keeps it alive as long as the form.
        /// </summary>
        Win32WndProc newWndProc;
        #endregion SubClassing Vars

        #region Private variables
        private Client.Utility.Parser m_XmlParser;
        private IDComponent.Utility.TORBETORGlobals objGlobal;
        private bool bModeLoadBackupSet;
        #endregion 

        private Client.TreeViews.TreeViewControl TVControl;

        #region Sync array Lists
        /// <summary>
        /// List&lt;string&gt; keeps insertion order and accepts duplicate entries.
        /// </summary>
        private List<string> EnumCriticalDatasetTmp;
        private List<string> EnumBksetFilesTmpCont;        
        private string sTempStr;
        #endregion

        private Client.Utility.FolderBrowserModel m_FBModel;
        private Client.Utility.FolderBrowserModel m_FBLocalModel;
        private bool bPermission=false;
        public STRUCTAUTOFILELIST SimpAutoAppPath;
        private bool _NoMirrorPath;
        /// <summary>
        /// Reads and writes m_SreachPath directly with no check, so null or an empty path is stored
        /// as given.
        /// </summary>
        public string searchPath
        {
            get { return m_SreachPath; }
            set { m_SreachPath = value; }
        }
        private bool bNodeExpanded;
        /// <summary>
        /// DefaultValue, Description and Category affect only the designer's Properties grid and
        /// serialization: the property is grouped under Boolean with this help text. The
        /// auto-property itself starts at false.
        /// </summary>
        [DefaultValue("False")]
        [Description("Snapshots toggle")]
        [Category("Boolean")]
        public bool IsSnapshotsEnabled { get; set; }
        private bool isFromSchTab;
        private bool bIsDragDropRestore;
        private bool bDoDragDropRestore;
        private bool bAddBkpsetFlag = false;
        private bool loadCancelled;
        private bool bRestoreVersionClicked;

        #region Controls
        /// <summary>
        /// Disposing this IContainer disposes every component that was added to it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private TabControlEx tab_MainTabCntrl;
        private TabPage Schtabpage;
        private TabPage Logtabpage;
        private PictureBox pic_Logo;
        private Panel pnl_TopRight;
        private PictureBox pic_Close;
        private PictureBox pic_Maximize;
        private PictureBox pic_Minimize;
        private Label lbl_BlueStrip;
        private Label lbl_UserName;
        private Panel pnl_Upgrade;
        private PictureBox pic_Upgrade;
        private PictureBox pic_TopSeparator;
        private Label lbl_Header;
        private Label lbl_Version;
        private Panel pnl_NextSchTime;
        private PictureBox pic_TabSeparator1;
        private PictureBox pic_TabSeparator2;
        private Label lbl_NxtSchStatic;
        private Label lbl_NxtSchTime;
        private PictureBox pic_Back;
        private Panel pnl_BkpMainUI_Progress;
        private Label lbl_BkpMsgDisplay;
        private PictureBox pic_TabSeperator;
        private PictureBox pic_ShowBkPrgs;
        private Label lbl_BkpPerctDispaly;
        private TabPage Backuptabpage;
        private Label lbl_TabControlPatch;
        private UserControls.BufferedPanel pnl_Sync;
        private Label label6;
        private PictureBox pictureBox10;
        private UserControls.BufferedPanel pnl_SearchIcons;
        private PictureBox Restore_Search;
        private PictureBox pictureBox15;
        private PictureBox pictSearchShare;
        private SplitContainer splitContainer1;
        private Client.TreeViews.TreeControl TreeView_Local;
        private PictureBox pictBackupNow;
        private ContextMenuStrip Menu_Restore;
        private ToolStripMenuItem mnu_Version;
        private ToolStripMenuItem mnu_CreateFolder;
        private ToolStripMenuItem mnu_RefreshFolder;
        private ToolStripMenuItem mnu_Rename;
        private ToolStripTextBox mnu_RenameTextbox;
        private ToolStripTextBox mnu_CreateDirTextbox;
        private ImageList imageListFilesDir;
        private ToolStripMenuItem searchToolStripMenuItem;
        private ContextMenuStrip Menu_Search;
        private ToolStripMenuItem mnuSearchVersion;
        private ToolStripMenuItem mnuSearchShare;
        private ToolStripTextBox mnu_SearchTextBox;
        private Panel panelBackupProg;
        private UserControls.BufferedPanel pnl_BkpPrgsResumeStop;
        private PictureBox pictBkpPauseRes;
        private PictureBox pictBkpstop;
        /// <summary>
        /// Written as ProgressBarControl.ProgressBar because System.Windows.Forms also defines
        /// ProgressBar and both namespaces are imported, so the short name would be ambiguous.
        /// </summary>
        private ProgressBarControl.ProgressBar progressBarBkp;
        private PictureBox pictBkpHide;
        private CheckBox chkAutoPause;
        private Label lblBkpTimeLeft;
        private Label lblBkpTimeElapsed;
        private Label lbl_BkpProgPerc;
        private Label lbl_BkpFilePath;
        private Label lblBkpRestProg;
        private UserControls.BufferedPanel pnl_TrashIcons;
        private PictureBox Restore_Trash;
        private PictureBox pictureBox3;
        private PictureBox pictureBox4;
        private PictureBox pictureBox17;
        private UserControls.BufferedPanel pnl_RestoreIcons;
        private PictureBox pictureBox1;
        private Label label2;
        private Panel pnl_MainUI_ProgRest;
        private UserControls.BufferedPanel RestorePauseStop;
        private PictureBox pictRestorePauseRes;
        private PictureBox pictStopRestore;
        private Label lbl_RestPercDispaly;
        private PictureBox pic_ShowRestPrgs1;
        private Label lbl_RestMsgDisplay;
        private PictureBox pictureBox7;
        private UserControls.BufferedPanel BackupPauseStop;
        private PictureBox pictBackupPauseRes;
        private PictureBox pictStopBackup;
        private ToolStripMenuItem mnu_GetFolderSize;
        public ProgressBarControl.ProgressBar prgs_Quota;
        public Label lbl_Quota;
        /// <summary>
        /// Written as System.Windows.Forms.Timer because the imported System.Threading also defines
        /// Timer. A Forms timer raises Tick on the UI thread, so its handler may touch controls
        /// directly.
        /// </summary>
        private System.Windows.Forms.Timer timer_BkpProgress;
        private Label lblSearchPath;
        public SearchBarControl.SearchBar SearchBar;
        private System.Windows.Forms.Timer timer_RestoreProgress;
        public PictureBox pic_UsernameDownArrow;
        private ContextMenuStrip Menu_Local;
        private ToolStripMenuItem mnu_LocalRefresh;
        private ToolStripMenuItem mnu_ExcludeItem;
        private System.Windows.Forms.Timer timer_Message;
        private ContextMenuStrip mnu_Empty;
        private System.Windows.Forms.Timer timer_BackupMsg;
        private System.Windows.Forms.Timer timer_SchStatus;
        private TabPage Restoretabpage;
        private UserControls.BufferedPanel pnl_RestoreDestSelect;
        private PictureBox pic_RestoreLocal;
        public TextBox txtbox_RestoreDestination;
        private Label lbl_RestoreLocation;
        private Label lbl_NotSelected;
        private PictureBox pic_Processing;
        private PictureBox pictRestore;
        private UserControls.BufferedPanel pnl_OpMessage;
        private PictureBox pic_OnProcess;
        private PictureBox pic_StopOperartion;
        private Label lbl_OpeartionMessage;
        private UserControls.BufferedPanel pnl_SearchPage;
        private Label lbl_SepratorSrchPg;
        private Label lbl_SrchPgNo2;
        private Label lbl_SrchPgNo1;
        private Label lbl_SrchPgNo3;
        private PictureBox pictSearchPrev;
        private PictureBox pictSearchNext;
        private Label label7;
        private ListViewControl.ListViewControl listViewControl1;
        private SplitContainer splitContainer3;
        public Label label8;
        public Client.TreeViews.TreeControl treeControl1;
        private Panel panel1;
        private Label label9;
        private PictureBox pictureBox6;
        private ListViewControl.ListViewControl listViewControl2;
        private Panel panel2;
        private UserControls.BufferedPanel bufferedPanel1;
        private PictureBox pictureBox8;
        private ProgressBarControl.ProgressBar progressBar1;
        private PictureBox pictureBox9;
        private CheckBox checkBox1;
        private Label label10;
        private Label label12;
        private Label label13;
        private Label label14;
        private Label label15;
        private PictureBox pictureBox11;
        private PictureBox pictureBox14;
        private UserControls.BufferedPanel bufferedPanel2;
        private PictureBox pictureBox18;
        private PictureBox pictureBox19;
        private Label label16;
        private UserControls.BufferedPanel bufferedPanel3;
        private PictureBox pictureBox20;
        public TextBox textBox1;
        private Label label17;
        private UserControls.BufferedPanel bufferedPanel4;
        private Label label18;
        private Label label19;
        private Label label20;
        private Label label21;
        private PictureBox pictureBox21;
        private PictureBox pictureBox22;
        private SplitContainer splitContainer2;
        public Label lblNoItems;
        public Client.TreeViews.TreeControl TreeView_Remote;
        private Panel pnl_VersionHistory;
        private Label lblVersionFileName;
        private PictureBox pict_CloseVerHistory;
        private ListViewControl.ListViewControl listview_VersionHistory;
        private Panel panelRestoreProg;
        private UserControls.BufferedPanel pnl_PrgsResStopRest;
        private PictureBox pictReststop;
        private ProgressBarControl.ProgressBar progressBarRest;
        private PictureBox pictRestProgHide;
        private CheckBox chkRestAutoPause;
        private Label lblRestTimeLeft;
        private Label lblRestTimeElapsed;
        private Label lblProgPercRest;
        private Label lblRestFilePath;
        private Label lblRestoreProg;
        private ListViewControl.ListViewControl listView_Search;
        private PictureBox pict_VisualBkp1;
        private PictureBox pict_VisualBkp3;
        private PictureBox pict_VisualBkp2;
        private SchedulerControl.SchControl schControl;
        private ToolStripMenuItem shareToolStripMenuItem;
        private ContextMenuStrip Menu_BkpSet;
        private ToolStripMenuItem mnuDeleteItem;
        private ToolStripMenuItem mnuDeleteAllItems;
        private ToolStripMenuItem mnuViewExclusions;
        private Label lbl_SchNote;
        /// <summary>
        /// Each ToolTip component keeps its own delays and style, such as IsBalloon, for every
        /// control registered with it, so two components allow two separate styles.
        /// </summary>
        private ToolTip toolTips;
        private System.Windows.Forms.Timer timer_PanelRelocation;
        private ToolTip toolTipBalloon;
        private System.Windows.Forms.Timer timer_BkpElapsed;
        private System.Windows.Forms.Timer timer_RstElapsed;
        private Label lbl_Maximize;
        private System.Windows.Forms.Timer timer_Demo;
        private PictureBox pict_VisualRest1;
        private PictureBox pict_VisualRest3;
        private PictureBox pict_VisualRest2;
        private PictureBox pic_RefreshTooltip;
        private System.Windows.Forms.Timer timer_MPCDisplay;
        private PictureBox pic_ArchiveCleanup;
        private ContextMenuStrip Menu_Resume;
        private ContextMenuStrip Menu_SchEnable;
        private ToolStripMenuItem mnu_SchEnable;
        private ToolStripMenuItem mnu_SchResume;
        private UserControls.BufferedPanel pnl_RestorePortable;
        private PictureBox pic_RefreshPortable;
        private PictureBox pic_DeletePortable;
        private UserControls.BufferedPanel bufferedPanel5;
        private PictureBox pictureBox13;
        private PictureBox pictureBox16;
        private Label label1;
        private PictureBox pictureBox23;
        private Label label3;
        private PictureBox pictureBox24;
        private PictureBox pic_BriveDorOnlineBackup;
        private UserControls.BufferedPanel pnl_SelectDrive;
        private ComboBox cmbbox_PortableDrive;
        private PictureBox pic_SelectDrive;
        public Label lblStorageSpace;
        private ToolStripMenuItem mnu_Reindex;
        private UserControls.BufferedPanel bufferedPanel6;
        private PictureBox pictureBox25;
        private PictureBox pictureBox26;
        private Label label4;
        private PictureBox pictureBox27;
        private Label label11;
        private PictureBox pictureBox28;
        private Panel pnl_Verificationprogress;
        private PictureBox pictureBox31;
        private PictureBox pictureBox32;
        private Label label23;
        private UserControls.BufferedPanel pnl_Help;
        private PictureBox pictHelp;
        private PictureBox pictureBox29;
        private Label lbl_VisualHelp;
        private LogViewerControl.LogViewer logViewer;
        private UserControls.BufferedPanel pnl_BandwidthThrottle;
        private Label label22;
        private Label lbl_BWPercentage;
        private ToolStripMenuItem mnu_CreateDir;
        private ToolStripTextBox mnu_txtBoxCreateDir;
        private TrackBar sliderBandwidth;
        private PictureBox pic_AutoPauseHelp;
        private PictureBox pic_BWHelp;
        private TextBox textBox_MPC;
        private PictureBox pictEditMPC;
        private Label lbl_MPC;
        private PictureBox pic_VisHlpSch4;
        private PictureBox pic_VisHlpSch3;
        private PictureBox pic_VisHlpSch2;
        private PictureBox pic_VisHlpSch1;
        private TabPage Servertabpage;
        private Button btn_SchFinish;
        private UserControls.BufferedPanel pnl_MultelmeRaset;
        private UserControls.BufferedPanel pnl_RestoreInnerIcons;
        private PictureBox pictureBox1111;
        private PictureBox pictureBox12;
        private PictureBox pictTreeViewShare;
        private PictureBox pic_Snapshots;
        private PictureBox pic_MultipleBkpset;
        private PictureBox pic_BkpsetRemove;
        private PictureBox pic_BkpsetAdd;
        private PictureBox pic_MultipleBackupset;
        private AdvanceBackup.AdvancedBackup advancedBackup1;
        private ComboBox FilterLogFiles;
        private Label lbl_LogFilter;
        private UserControls.BufferedPanel pnl_LogFilter;
        private UserControls.BufferedPanel pnl_BackupLocation;
        private PictureBox pic_BackupLocationBrowse;
        public TextBox txt_BackupLocation;
        private Label label24;
        private ComboBox cmbbox_BackupsetName;
        private PictureBox pictureBox5;
        private PictureBox pictureBox2;
        private Label lbl_BackupProgress;
        private Label lbl_schstatus;
        private Panel pnl_SchBackup;
        private ListViewControl.ListViewControl Sch_LV_Restoreset_Ctrl;
        private ContextMenuStrip Menu_Restoreset;
        private ToolStripMenuItem mnu_RstsetSelItemsDelete;
        private ToolStripMenuItem mnu_RstsetAllItemsDelete;
        private UserControls.BufferedPanel pnl_RestoreSch;
        private PictureBox pic_RestoreSch;
        private Label label5;
        private PictureBox pictureBox33;
        private ToolStripMenuItem mnu_GetProperties;
        public Label lbl_WaterMarkRstset;
        private PictureBox pic_SchStop;
        private UserControls.BufferedPanel pnl_StoppingSch;
        private PictureBox pictureBox30;
        private Label label25;
        private Panel pnl_bkpset;
        public Label lbl_WaterMarkBkpset;
        private ListViewControl.ListViewControl Sch_LV_bkset_Ctrl;
        private Panel pnl_bkpset_footer;
        private Label lblBkpEstTotalSize;
        public PictureBox pic_QuotaAlert;
        private UserControls.BufferedPanel pnl_BriveDorSync;
        private PictureBox pic_BriveDorSync;
        private TabPage Synctabpage;
        private System.Windows.Forms.Timer timer_SyncRefresh;
        private PictureBox pictSelectiveSync;
        private UserControls.BufferedPanel pnl_BackupSyncSwitch;
        private PictureBox pictSwichBtn;
        private PictureBox pictBkpSyncBkgd;
        private PictureBox pict_VisualSyncExp;
        private System.Windows.Forms.Timer timer_VisualHelpSyncExp;
        private ToolStripMenuItem mnu_RestoreVersions;
        private ToolStripMenuItem latestToolStripMenuItem;
        private ToolStripMenuItem secondLastToolStripMenuItem;
        private ToolStripMenuItem thirdLastToolStripMenuItem;
        /// <summary>
        /// A ToolStripComboBox hosts a ComboBox inside the menu strip; its items and selection are
        /// read through that hosted control.
        /// </summary>
        private ToolStripComboBox versionsCombo;
        #endregion

        #region Delegates
        /// <summary>
        /// InvokeRequired is true when the caller is not on the thread that created the form's
        /// handle.
        /// </summary>
        public bool IsNoMirrorPath()
        {
            if (this.InvokeRequired)
            {
                // Invoke runs this same method on the UI thread and blocks until it returns, so
                // _NoMirrorPath is read only there; the cast unboxes the bool result. If the UI
                // thread is itself waiting on this caller, Invoke never returns.
                return (bool)this.Invoke(new delMirrorPath(IsNoMirrorPath));
            }
            else
            {
                return _NoMirrorPath;
            }
        }
        public string GetNoMirrorPath()
        {
            if (this.InvokeRequired)
            {
                return "";
            }
            else
            {
                return "";
            }
        }
        #endregion

        #region Win32 SubClass Functions
        /// <summary>
        /// With GWL_WNDPROC, this installs newProc as the window procedure and returns the previous
        /// one, which must be kept in order to chain messages to it or restore it. SetLastError
        /// lets a zero return that means failure be told apart from a real previous value.
        /// </summary>
        [DllImport("user32", EntryPoint = "SetWindowLong", SetLastError = true)]
        private static extern int SetWindowLong(IntPtr hWnd,
                                            int nIndex,
                                            int newProc);
        /// <summary>
        /// Passes a message to the procedure saved from SetWindowLong, so the messages a
        /// replacement procedure ignores keep their default handling. Its return is the result
        /// Windows expects for that message.
        /// </summary>
        [DllImport("user32")]
        private static extern int CallWindowProc(int lpPrevWndFunc, int hWnd,
                                            int Msg,
                                            IntPtr wParam,
                                            IntPtr lParam);
        #endregion Win32 SubClass Functions
    }
}
