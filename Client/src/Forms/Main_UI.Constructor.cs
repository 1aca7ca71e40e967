/*
 * Builds the main backup window: it loads the resource dictionary for application type 2, copies
 * configuration strings such as file names and paths from it into private fields, and uses further
 * entries to show, hide, place and decorate controls. It then wires the local and remote trees,
 * the backup-set and restore-set lists, the search bar and the advanced-backup screen to their
 * handlers, and moves old common data when the user profile's BackComp value is not "1". Dragging
 * a remote-tree node starts a shell drag of an empty temporary file. If the pointer leaves the
 * tree during that drag, the drive watcher is armed and the node's path is written to
 * DragDropRestoreSet.txt. The watcher's StartDragDropRestore event then runs a restore to the
 * reported target on the UI thread.
 */
#region Usings

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Security.Principal;
using System.Text;
using System.Threading;
using System.Windows.Forms;

//Using required custom libraries & UI

using ListViewEx;
using TreeView.Controls.Tree;
using TreeView.Controls.Tree.ExtendedCells;
using Client.Utility;
using Client.TreeViews;
using NBS.Service;
using Backup;
using Client.ClientTORBETOROperations;
using IDComponent.Utility;
using IDComponent.Controls;

#endregion

namespace Client.Forms
{
    public partial class Main_UI : Form
    {
        #region Definitions
        /// <summary>
        /// Holds this default until the constructor finds a non-empty "PvtKeyFile" resource, which
        /// then replaces it.
        /// </summary>
        private string PVT_KEY = "ibwtemptxt";
        /// <summary>
        /// Folder name placed between the application path and the user or ini file in several
        /// paths. It is assigned the "IBCOMMON" resource without a length check, so it can stay
        /// empty.
        /// </summary>
        private string IBCOMMON = "";

        #region Private Members
        // Please do not change the name of the below variables
        private string IBWINSERVERINI = string.Empty;
        /// <summary>
        /// These configuration fields stay empty unless the matching resource entry has text. The
        /// ini file name and section are passed together to ReadUserProfile when the BackComp flag
        /// is read.
        /// </summary>
        private string IBWINIDRIVEINI = string.Empty;
        private string ELMERAIDRIVE = string.Empty;
        private string APP_VERSION = string.Empty;
        private string SCHDATAFILE = string.Empty;
        private string BKPSETXML = string.Empty;
        private string BACKUP_LOCATION = string.Empty;
        private string APP_ID = string.Empty;
        private string IBLOCAL_PATH_FILE_NAME = string.Empty;
        private string m_ItemCount = "";

        /// <summary>
        /// Collected folder size entries, kept with the folder path table below.
        /// </summary>
        private List<FolderSizeList> FolderDataItems = new List<FolderSizeList>();
        /// <summary>
        /// Folder path table, a Hashtable with keys and values of type object.
        /// </summary>
        private Hashtable Folderpaths = new Hashtable();
        #endregion

        /// <summary>
        /// Previously handled item, starting empty.
        /// </summary>
        private string sPrvItem = "";
        private string g_strCmdOptions = "";
        /// <summary>
        /// Exclusion rules are public so that code outside this form can fill or read them. Whole
        /// paths are kept in the Hashtable, and partial file and folder names are kept in the two
        /// lists.
        /// </summary>
        public Hashtable Excludefolderfiles = new Hashtable();
        public List<string> Excludepartialfile = new List<string>();
        public List<string> Excludepartialfolder = new List<string>();
        private List<string> lstExcludefolderfiles = new List<string>();
        /// <summary>
        /// File name used for version listings, starting empty.
        /// </summary>
        private string m_VersionFileName = "";
        String m_SreachPath = "";
        private string sPrvSizeCalcBackupset = string.Empty;

        /// <summary>
        /// Built in the constructor: this list receives a single "More..." entry with the value
        /// "-100", kept apart from the numbered entries.
        /// </summary>
        private List<VersionDetails> VerDetailInitList = new List<VersionDetails>();
        /// <summary>
        /// Filled in the constructor with seven entries, "4th Most Recent" through "10th Most
        /// Recent".
        /// </summary>
        private List<VersionDetails> VersionDetailsLst = new List<VersionDetails>();

        /// <summary>
        /// Hashtable under this name, created empty.
        /// </summary>
        Hashtable HASH_DUPLICATE = new Hashtable();
        /// <summary>
        /// Log filter span in days, with a default of 7.
        /// </summary>
        int m_LogFilterDays = 7;
        public string sOutlookExpPath = "";
        public string sOutlookPath = "";
        private string strSnapshotErrorString = string.Empty;

        /// <summary>
        /// Looks up icons and images by the names that resource-dictionary entries return, as the
        /// fallback when a compiled resource is missing.
        /// </summary>
        System.Resources.ResourceManager resourceManager = Backup.Properties.Resources.ResourceManager;

        /// <summary>
        /// Starts true, so no refresh counts as pending when the form opens.
        /// </summary>
        private bool bRefreshCompleted = true;
        private string sPrevBkpset = string.Empty;
        /// <summary>
        /// Public so that other code can set it. The constructor reads it to decide whether the
        /// backup-set column header shows a set name.
        /// </summary>
        public string m_CurrentBackupSet = string.Empty;

        /// <summary>
        /// AppMutex is stored in m_AppMutex. An argument of "1" marks a launch from installation,
        /// and "schtab" opens the Scheduler tab. Failures inside the outer try end construction at
        /// that point with only a trace message, so every later step is skipped.
        /// </summary>
        public Main_UI(string strArgString, Mutex AppMutex)
        {
            // The outer catch logs only the exception message. Controls not configured before the
            // failure keep their designer state.
            try
            {
                // Must run before any GetResource call, because every later lookup in the
                // constructor reads the dictionary loaded here for type 2.
                IDComponent.AppResource.ResourceDictionary.Resources.LoadResources(2);
                // Later branches in this constructor test this value, such as the version-label,
                // Reindex-menu and backup-set header checks.
                Client.Utility.UserDetails.IDRIVEAPPLICATION = 2;
                // The inner try lets construction continue after a designer or icon failure,
                // logging the full exception text instead of just the message.
                try
                {
                    InitializeComponent();
                    
                    Icon icoform = null;

                    icoform = Backup.Properties.Resources.form_icon;

                    // Falls back to the resource-manager icon named by the "Icon" entry only when
                    // the compiled form icon is null. If both are missing, the form's icon is set
                    // to null.
                    if (icoform == null)
                    {
                        if (IDComponent.AppResource.ResourceDictionary.Resources.GetResource("Icon").Length > 0)
                        {
                            icoform = (Icon)resourceManager.GetObject(IDComponent.AppResource.ResourceDictionary.Resources.GetResource("Icon"));
                        }
                    }

                    this.Icon = icoform;

                    VerDetailInitList.Add(new VersionDetails("More...", "-100"));

                    // Loop runs i = 4 to 10, pairing each label with i - 1. For example i = 4
                    // gives ("4th Most Recent", "3") and i = 10 gives ("10th Most Recent", "9"),
                    // seven entries in all.
                    for (int i = 4; i < 11; i++)
                    {
                        VersionDetailsLst.Add(new VersionDetails(i + "th Most Recent", (i - 1).ToString()));
                    }
                }
                catch (Exception e5)
                {
                    Write_Trace("InitializeComponent: " + e5.ToString());
                }
                 
                // Each of these checks keeps the field's current value when the resource entry is
                // empty, so only non-empty entries overwrite defaults.
                if (IDComponent.AppResource.ResourceDictionary.Resources.GetResource("Id").Length > 0)
                {
                    APP_ID = IDComponent.AppResource.ResourceDictionary.Resources.GetResource("Id");
                }

                if (IDComponent.AppResource.ResourceDictionary.Resources.GetResource("PvtKeyFile").Length > 0)
                {
                    PVT_KEY = IDComponent.AppResource.ResourceDictionary.Resources.GetResource("PvtKeyFile");
                }

                if (IDComponent.AppResource.ResourceDictionary.Resources.GetResource("schDataFile").Length > 0)
                {
                    SCHDATAFILE = IDComponent.AppResource.ResourceDictionary.Resources.GetResource("schDataFile");
                }

                if (IDComponent.AppResource.ResourceDictionary.Resources.GetResource("IBWINSERVERINI").Length > 0)
                {
                    IBWINSERVERINI = IDComponent.AppResource.ResourceDictionary.Resources.GetResource("IBWINSERVERINI");
                }

                if (IDComponent.AppResource.ResourceDictionary.Resources.GetResource("IBWINIDRIVEINI").Length > 0)
                {
                    IBWINIDRIVEINI = IDComponent.AppResource.ResourceDictionary.Resources.GetResource("IBWINIDRIVEINI");
                }

                if (IDComponent.AppResource.ResourceDictionary.Resources.GetResource("ELMERAIDRIVE").Length > 0)
                {
                    ELMERAIDRIVE = IDComponent.AppResource.ResourceDictionary.Resources.GetResource("ELMERAIDRIVE");
                }

                if (IDComponent.AppResource.ResourceDictionary.Resources.GetResource("Version").Length > 0)
                {
                    APP_VERSION = IDComponent.AppResource.ResourceDictionary.Resources.GetResource("Version");
                }

                // Unlike its neighbours this entry is not length-checked, so an empty resource
                // makes the paths built from IBCOMMON collapse that segment.
                IBCOMMON = IDComponent.AppResource.ResourceDictionary.Resources.GetResource("IBCOMMON");

                if (IDComponent.AppResource.ResourceDictionary.Resources.GetResource("StrPortable").Length > 0)
                {
                    Client.Utility.UserDetails.strPortable = IDComponent.AppResource.ResourceDictionary.Resources.GetResource("StrPortable");
                }

                if (IDComponent.AppResource.ResourceDictionary.Resources.GetResource("StrPortablePath").Length > 0)
                {
                    Client.Utility.UserDetails.strPortablePath = IDComponent.AppResource.ResourceDictionary.Resources.GetResource("StrPortablePath");
                }

                // Builds the preferences window title from the product name, e.g. "<ProductName>
                // Preferences".
                Client.Utility.UserDetails.strPrefWindow = Util.ProductName + " Preferences";

                if (IDComponent.AppResource.ResourceDictionary.Resources.GetResource("StrTrayExeName").Length > 0)
                {
                    Client.Utility.UserDetails.strTrayExeName = IDComponent.AppResource.ResourceDictionary.Resources.GetResource("StrTrayExeName");
                }

                if (Client.Utility.UserDetails.IDRIVEAPPLICATION == 1 || Client.Utility.UserDetails.IDRIVEAPPLICATION == 4)
                {
                    lbl_VisualHelp.Hide();
                }
                else
                {
                    lbl_VisualHelp.Hide();
                }

                // These three names are assigned unconditionally and may be empty if the resources
                // are.
                IBLOCAL_PATH_FILE_NAME = IDComponent.AppResource.ResourceDictionary.Resources.GetResource("IBLocalAppPathFName");

                BKPSETXML = IDComponent.AppResource.ResourceDictionary.Resources.GetResource("BackupsetXMLFileName");

                BACKUP_LOCATION = IDComponent.AppResource.ResourceDictionary.Resources.GetResource("BackupLocation");

                this.Text = IDComponent.Utility.Util.ProductName;

                if (IDComponent.AppResource.ResourceDictionary.Resources.GetResource("MainTabControlType").Length > 0)
                {
                    // int.Parse throws on a non-numeric entry, which the outer catch turns into an
                    // early end of construction.
                    tab_MainTabCntrl.SetControlType(int.Parse(IDComponent.AppResource.ResourceDictionary.Resources.GetResource("MainTabControlType")));
                }

                if (IDComponent.AppResource.ResourceDictionary.Resources.GetResource("MainTabControlRemovePage").Length > 0)
                {
                    // Removes the tab page whose key matches the resource value. A key with no
                    // matching page removes nothing.
                    tab_MainTabCntrl.TabPages.RemoveByKey(IDComponent.AppResource.ResourceDictionary.Resources.GetResource("MainTabControlRemovePage"));
                }

                #region Set Resources

                if (IDComponent.AppResource.ResourceDictionary.Resources.GetResource("RefreshTooltipImage").Length > 0)
                {
                    pic_RefreshTooltip.Image = (Image)(resourceManager.GetObject(IDComponent.AppResource.ResourceDictionary.Resources.GetResource("RefreshTooltipImage")));
                }

                if (IDComponent.AppResource.ResourceDictionary.Resources.GetResource("BriveDorOnlineBackupImage").Length > 0)
                {
                    pic_BriveDorOnlineBackup.Image = (Image)(resourceManager.GetObject(IDComponent.AppResource.ResourceDictionary.Resources.GetResource("BriveDorOnlineBackupImage")));
                }
                #endregion

                // Stored for use elsewhere in the form.
                m_AppMutex = AppMutex;

                #region Initialize Objects
                // Starts with the second panel of the split container hidden.
                splitContainer2.Panel2Collapsed = true;
                // Thread runner and completion-status holders are created before any handler that
                // could use them is wired below.
                m_threadExcute = new ExecuteThread();
                m_OperComplete = new OperationCompleteStatus();
                m_RsyncOperComplete = new RSyncOperationCompleteStatus();

                String sTemp = "";
                GlobalOperation objGlobalOperation = new GlobalOperation();
                BackWardCompatibe ObjBackwardComp = new BackWardCompatibe(objGlobalOperation.sAppPath, objGlobalOperation.sEXEPath);
                Util objUtil = new Util(objGlobalOperation.sAppPath, objGlobalOperation.sEXEPath);
                // Reads the "BackComp" value from the ini under <AppPath><IBCOMMON>\ into sTemp.
                // An empty result is treated as "0", so only an explicit "1" skips
                // MoveOldIBCommonData.
                objUtil.ReadUserProfile(objGlobalOperation.sAppPath + IBCOMMON + @"\", IBWINIDRIVEINI, ELMERAIDRIVE, "BackComp", ref sTemp);
                if (String.IsNullOrEmpty(sTemp))
                {
                    sTemp = "0";
                }

                if (sTemp != "1")
                    ObjBackwardComp.MoveOldIBCommonData(objGlobalOperation.sAppPath);

                #endregion
                #region Handle QS Argument
                // "1" sets bIsInstallation, which is later passed to ReLaunchTray, and
                // bDummyFirewallCall. A null argument falls through both checks and leaves the
                // default tab selected.
                if (!string.IsNullOrEmpty(strArgString) && strArgString == "1")
                {
                    bIsInstallation = true;
                    bDummyFirewallCall = true;
                }
                // The tray starts the window with "schtab" to show its Scheduler tab.
                else if (strArgString == "schtab")
                {
                    // Selecting the page here, before handlers are attached, shows the Scheduler
                    // tab when the window opens.
                    tab_MainTabCntrl.SelectedTab = Schtabpage;
                }
                #endregion

                #region Event(s) From New Search Controls
                // Routes key presses, clicks, mouse-downs and key-downs from the custom search
                // bar's inner textbox to this form's handlers.
                SearchBar.txt_KeyPress += new KeyPressEventHandler(SearchBar_txt_KeyPress);
                SearchBar.m_RoundTextbox.Click += new EventHandler(m_RoundTextbox_Click);
                SearchBar.m_RoundTextbox.MouseDown += new MouseEventHandler(m_RoundTextbox_MouseDown);
                SearchBar.m_RoundTextbox.KeyDown += new KeyEventHandler(m_RoundTextbox_KeyDown);

                // Bandwidth slider scrolls are handled by sliderBandwidth_Scroll.
                sliderBandwidth.Scroll += new EventHandler(sliderBandwidth_Scroll);

                if (IDComponent.AppResource.ResourceDictionary.Resources.GetResource("UpdateSearchBarText").Length > 0)
                {
                    // Search bar text comes from the resource entry and is applied only when the
                    // entry is non-empty.
                    UpdateSearchBarText(IDComponent.AppResource.ResourceDictionary.Resources.GetResource("UpdateSearchBarText"));
                }

                #endregion

                ((Control)listview_VersionHistory.m_ListViewControl).MouseDown += new MouseEventHandler(m_ListViewControl_MouseDown);

                ((Control)listView_Search.m_ListViewControl).MouseDown += new MouseEventHandler(Search_MouseDown);
                // Centers the "no items" label in the restore page and then shifts it 54 pixels
                // right. For example a page 800 wide with a label 200 wide gives (800 - 200) / 2 +
                // 54 = 354.
                lblNoItems.Left = ((Restoretabpage.Width - lblNoItems.Width) / 2) + 54;
                lblNoItems.Top = (Restoretabpage.Height - lblNoItems.Height) / 2;
                // Keeps the progress panel's designer location so that it can be put back after
                // being moved.
                m_PrvPrgsPnl = pnl_BkpMainUI_Progress.Location;
                // Double buffering with AllPaintingInWmPaint paints off-screen in one pass, and
                // ResizeRedraw repaints the whole form on each resize, which reduces flicker
                // during custom painting.
                this.DoubleBuffered = true;
                SetStyle(ControlStyles.ResizeRedraw, true);
                SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
                SetStyle(ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint, true);
                // Records the starting size for later comparison with resized sizes.
                Last_formsize = this.Size;
                Image imLogo = Backup.Properties.Resources.main_logo;
                if (imLogo == null)
                {
                    if (IDComponent.AppResource.ResourceDictionary.Resources.GetResource("Logo").Length > 0)
                    {
                        imLogo = (Image)(resourceManager.GetObject(IDComponent.AppResource.ResourceDictionary.Resources.GetResource("Logo")));
                    }
                }
                // The same fallback as the icon: the "Logo" entry is used only if the compiled
                // logo is null. The chosen image is also kept in m_BriveDorLogo.
                this.pic_Logo.Image = m_BriveDorLogo = imLogo;
                pic_Logo.Top = lbl_Maximize.Bottom;
                lbl_Version.Top = pic_Logo.Bottom;

                #region Resources of Application

                // bool.Parse accepts only "True" or "False" in any case. A missing or other value
                // throws, and the outer catch then skips all remaining setup.
                pnl_SelectDrive.Visible = bool.Parse(IDComponent.AppResource.ResourceDictionary.Resources.GetResource("PnlSelectDriveVisible"));
                cmbbox_PortableDrive.Visible = bool.Parse(IDComponent.AppResource.ResourceDictionary.Resources.GetResource("CmbBoxPortableDriveVisible"));
                lblStorageSpace.Visible = bool.Parse(IDComponent.AppResource.ResourceDictionary.Resources.GetResource("LblStorageSpaceVisible"));
                pic_BriveDorOnlineBackup.Visible = bool.Parse(IDComponent.AppResource.ResourceDictionary.Resources.GetResource("PicBriveDorOnlineBackupVisible"));
                // Offsets the version label by the resource value minus 2. For example
                // "LblVersionTop" = "12" places it 10 pixels below the logo.
                lbl_Version.Top = pic_Logo.Bottom + (int.Parse(IDComponent.AppResource.ResourceDictionary.Resources.GetResource("LblVersionTop")) - 2);
                pnl_NextSchTime.Visible = bool.Parse(IDComponent.AppResource.ResourceDictionary.Resources.GetResource("PnlNextSchTimeVisible"));
                lbl_Quota.Visible = bool.Parse(IDComponent.AppResource.ResourceDictionary.Resources.GetResource("LblQuotaVisible"));
                prgs_Quota.Visible = bool.Parse(IDComponent.AppResource.ResourceDictionary.Resources.GetResource("PrgsQuotaVisible"));
                pnl_Upgrade.Visible = bool.Parse(IDComponent.AppResource.ResourceDictionary.Resources.GetResource("PnlUpgradeVisible"));
                pictSearchShare.Visible = bool.Parse(IDComponent.AppResource.ResourceDictionary.Resources.GetResource("PictSearchShareVisible"));
                pnl_BandwidthThrottle.Visible = bool.Parse(IDComponent.AppResource.ResourceDictionary.Resources.GetResource("PnlBandWidthVisible"));
                // The portable data's index is rebuilt from the restore tree's menu of the portable types.
                mnu_Reindex.Visible = Client.Utility.UserDetails.IDRIVEAPPLICATION == 2 || Client.Utility.UserDetails.IDRIVEAPPLICATION == 3;
                // Sets the Backup Now button to its normal-state image.
                pictBackupNow.Image = (Image)(Backup.Properties.Resources.ide_main_btn_backup_nor);

                #endregion

                // Shadow images kept in fields for later drawing.
                shadowdown = Backup.Properties.Resources.tshadowdown;
                shadowRight = Backup.Properties.Resources.tshadowright;

                // The login form is created here so that its handle exists for the SetParent call
                // below.
                frmLogin = new Login();
                objGlobal = new TORBETORGlobals();
                m_XmlParser = new Parser();
                // Local file browser created with the "*" pattern.
                m_LocalBrowser = new LocalBrowse("LocalBrowse", "*");

                // Drops the third column of the local tree. The former fourth column becomes index
                // 2, so indexes 0 to 2 below all refer to the remaining columns.
                TreeView_Local.m_treeViewAdv.Columns.RemoveAt(2);
                _treeView_Local = TreeView_Local.m_treeViewAdv;
                _treeView_Local.Columns[0].Sortable = true;
                _treeView_Local.Columns[1].Sortable = true;
                _treeView_Local.Columns[2].Sortable = true;
                _treeView_Local.Columns[0].SortOrder = SortOrder.Ascending;
                _treeView_Local.Columns[1].SortOrder = SortOrder.Ascending;
                _treeView_Local.Columns[2].SortOrder = SortOrder.Ascending;
                // The local and remote trees share the click, expand, mouse-down, key-up,
                // node-check, node-click and column-click handlers. Drag and drop on the local
                // tree accepts incoming drops.
                _treeView_Local.MouseClick += new MouseEventHandler(_treeView_MouseClick1);
                _treeView_Local.Expanded += new EventHandler<TreeView.Controls.Tree.TreeViewAdvEventArgs>(_treeView_Expanded);
                _treeView_Local.MouseDown += new MouseEventHandler(_treeView_MouseDown);
                _treeView_Local.KeyUp += new KeyEventHandler(_treeView_KeyUp);
                _treeView_Local.NodeCheck += new EventHandler<TreeNodeAdvMouseEventArgs>(NodeCheck);
                _treeView_Local.NodeMouseClick += new EventHandler<TreeNodeAdvMouseEventArgs>(NodeMouseClick);

                _treeView_Local.AllowDrop = true;
                _treeView_Local.DragEnter += new DragEventHandler(_treeView_Local_DragEnter);
                _treeView_Local.DragDrop += new DragEventHandler(_treeView_Local_DragDrop);
                
                _treeView_Local.ColumnClicked += new EventHandler<TreeColumnEventArgs>(_treeView_ColumnClicked);

                // Keeps the inner list view of the backup-set control in Sch_LV_bkset. Items
                // dropped on it or key and mouse input on it go to the Sch_LV_bkset handlers.
                Sch_LV_bkset = Sch_LV_bkset_Ctrl.m_ListViewControl;
                Sch_LV_bkset.CheckBoxes = false;
                Sch_LV_bkset.SmallImageList = imageListFilesDir;
                Sch_LV_bkset.AllowDrop = true;
                Sch_LV_bkset.DragDrop += new DragEventHandler(Sch_LV_bkset_DragDrop);
                Sch_LV_bkset.DragEnter += new DragEventHandler(Sch_LV_bkset_DragEnter);
                Sch_LV_bkset.KeyDown += new KeyEventHandler(Sch_LV_bkset_KeyDown);

                Sch_LV_bkset.MouseClick += new MouseEventHandler(Sch_LV_bkset_MouseClick);
                Sch_LV_bkset.MouseDown += new MouseEventHandler(Sch_LV_bkset_MouseDown);
                Sch_LV_bkset.MouseUp += new MouseEventHandler(Sch_LV_bkset_MouseUp);

                // Created empty here, before the handlers that fill it can run.
                EnumBksetFilesTmpCont = new List<string>();

                TVControl = new Client.TreeViews.TreeViewControl();


                // Both fields point to the same FolderBrowserModel instance, so a change through
                // either one is seen through the other.
                m_FBModel = new FolderBrowserModel("Local");
                m_FBLocalModel = m_FBModel;

                GetMyFilesSet();

                // The tree is given a sorted wrapper around the model rather than the model
                // itself, after GetMyFilesSet has run against the model.
                _treeView_Local.Model = new SortedTreeModel(m_FBModel);
                EnumCriticalDatasetTmp = new List<string>();
                // Create Column & Initialize Value

                LoadRefPath();

                // The remote tree keeps all four columns sortable. Unlike the local tree it is a
                // drag source: ItemDrag starts the drag, DragOver sets the allowed effect, and
                // MouseLeave records the dragged path.
                _treeView_Remote = TreeView_Remote.m_treeViewAdv;
                _treeView_Remote.Name = "_treeViewRemote";
                _treeView_Remote.Columns[0].Sortable = true;
                _treeView_Remote.Columns[1].Sortable = true;
                _treeView_Remote.Columns[2].Sortable = true;
                _treeView_Remote.Columns[3].Sortable = true;
                _treeView_Remote.Columns[0].SortOrder = SortOrder.Ascending;
                _treeView_Remote.Columns[1].SortOrder = SortOrder.Ascending;
                _treeView_Remote.Columns[2].SortOrder = SortOrder.Ascending;
                _treeView_Remote.Columns[3].SortOrder = SortOrder.Ascending;
                _treeView_Remote.MouseClick += new MouseEventHandler(_treeView_MouseClick1);
                _treeView_Remote.Expanded += new EventHandler<TreeView.Controls.Tree.TreeViewAdvEventArgs>(_treeView_Expanded);
                _treeView_Remote.MouseDown += new MouseEventHandler(_treeView_MouseDown);
                _treeView_Remote.NodeCheck += new EventHandler<TreeNodeAdvMouseEventArgs>(NodeCheck);
                _treeView_Remote.NodeMouseClick += new EventHandler<TreeNodeAdvMouseEventArgs>(NodeMouseClick);
                _treeView_Remote.KeyUp += new KeyEventHandler(_treeView_KeyUp);
                _treeView_Remote.ColumnClicked += new EventHandler<TreeColumnEventArgs>(_treeView_ColumnClicked);
                _treeView_Remote.AllowDrop = true;            
                _treeView_Remote.ItemDrag += new ItemDragEventHandler(_treeView_Remote_ItemDrag);
                _treeView_Remote.DragOver += new DragEventHandler(_treeView_Remote_DragOver);                
                _treeView_Remote.MouseLeave += new EventHandler(_treeView_Remote_MouseLeave);

                //For Restore Set Listview Content
                Sch_LV_Restoreset_Ctrl.EnableDynamicColumns = true;
                // Designer columns are cleared and replaced by one "Contents of Restore set"
                // column tagged "string".
                Sch_LV_Restoreset_Ctrl.m_ListViewControl.Columns.Clear();
                Sch_LV_Restoreset_Ctrl.m_ListViewControl.Columns.Add(new ColumnHeader() { Text = "Contents of Restore set", Tag = "string" });
                Sch_LV_Restoreset = Sch_LV_Restoreset_Ctrl.m_ListViewControl;
                Sch_LV_Restoreset.CheckBoxes = false;
                Sch_LV_Restoreset.SmallImageList = imageListFilesDir;
                // Only key presses are handled on the restore-set list, and it has no checkboxes.
                Sch_LV_Restoreset.KeyDown += new KeyEventHandler(Sch_LV_Restoreset_KeyDown);

                #endregion

                #region Form controls

                // Lays out the main components after the resource-driven visibility and position
                // changes above.
                AlignMainUIComponents();

                // Procedure added to enable automatic focus of Login form
                SetParent(frmLogin.Handle, this.Handle);

                // Both transfer states are put into their stopped form with the flag true before
                // the user can start anything.
                StopBackupTransfer(true);
                StopRestoreTransfer(true);

                // The set name is added to the header only for application type 4 with a non-empty
                // current set. For example a set "Docs" gives "Contents of Backup set - 'Docs'".
                if (Client.Utility.UserDetails.IDRIVEAPPLICATION == 4 && m_CurrentBackupSet != "")
                {
                    Sch_LV_bkset_Ctrl.m_ListViewControl.Columns[0].Text = "Contents of Backup set - '" + m_CurrentBackupSet + "'";
                }
                else
                {
                    Sch_LV_bkset_Ctrl.m_ListViewControl.Columns[0].Text = "Contents of Backup set";
                }

                Sch_LV_Restoreset_Ctrl.m_ListViewControl.Columns[0].Text = "Contents of Restore set";

                // Backup and restore timers start stopped at zero.
                bkp_elapsed = new Stopwatch();
                rst_elapsed = new Stopwatch();

                bkp_elapsed.Reset();
                rst_elapsed.Reset();

                // Handlers let the advanced-backup control open or refresh the scheduler screen
                // and report navigation.
                advancedBackup1.LaunchSchedulerScreen += new AdvanceBackup.AdvancedBackup.LaunchScheduleHandler(advancedBackup1_LaunchSchedulerScreen);
                advancedBackup1.Navigated += new AdvanceBackup.AdvancedBackup.ScreenNavigationHandler(advancedBackup1_Navigated);
                advancedBackup1.RefreshSchedulerScreen += new AdvanceBackup.AdvancedBackup.RefreshScheduleHandler(advancedBackup1_RefreshSchedulerScreen);

                #endregion

                //Pass "true" if trayapp has to be restarted, "false" otherwise
                ReLaunchTray(objUtil, bIsInstallation);

                // Only the local tree gets an Expanding handler, attached after the tray is
                // relaunched.
                _treeView_Local.Expanding += new EventHandler<TreeView.Controls.Tree.TreeViewAdvEventArgs>(_treeView_Local_Expanding);

                // The drive watcher raises StartDragDropRestore with a target path, which starts a
                // drag-and-drop restore.
                Drivewatcher = new WatcherSystem();
                Drivewatcher.StartDragDropRestore += WatcherSystem_StartDragDropRestore;

                // The Sync tab is removed from the tab control, although its switch and
                // visual-help handlers are still wired below.
                tab_MainTabCntrl.TabPages.Remove(Synctabpage);

                //Switch Button
                try
                {
                    // Failures while wiring the switch and sync-help handlers are caught here so
                    // that the last step below still runs.
                    pictSwichBtn.MouseDown += new MouseEventHandler(pictSwichBtn_MouseDown);
                    pictSwichBtn.MouseUp += new MouseEventHandler(pictSwichBtn_MouseUp);
                    pnl_BackupSyncSwitch.Paint += new PaintEventHandler(pnl_BackupSyncSwitch_Paint);

                    pict_VisualSyncExp.Click +=new EventHandler(pict_VisualSyncExp_Click);
                    timer_VisualHelpSyncExp.Tick += new EventHandler(timer_VisualHelpSyncExp_Tick);
                }
                catch (Exception e1) { Write_Trace("Error in Main_UI.SwitchSyncEnableDisable: " + e1.Message); }

                // The versions menu's drop-down is custom-painted by DropDown_Paint.
                mnu_RestoreVersions.DropDown.Paint += new PaintEventHandler(DropDown_Paint);
            }
            catch (Exception e1) { Write_Trace("Main_UI: " + e1.Message); }
        }
        /// <summary>
        /// Draws the "more" folder-version image at x = 5 beside each ToolStripComboBox in the
        /// versions menu. Any exception is dropped so that painting goes on.
        /// </summary>
        private void DropDown_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                float fX, fY;
                foreach (ToolStripItem objTSItem in mnu_RestoreVersions.DropDownItems)
                {
                    if (objTSItem.GetType() == typeof(ToolStripComboBox))
                    {
                        fX = 5;
                        Rectangle rect = objTSItem.Bounds;
                        // Integer division of the height. For example an item at Y = 40 with
                        // height 22 gives 40 + (11 - 8) = 43.
                        fY = (rect.Y) + (((objTSItem.Bounds.Height / 2) - 8));
                        e.Graphics.DrawImage(Backup.Properties.Resources.BriveDor_folderver_more, fX, fY);
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Runs when the pointer leaves the remote tree while a drag started by ItemDrag is under
        /// way, and does nothing otherwise. It arms the drive watcher with the dragged node and
        /// writes the node's remote path for the restore to pick up.
        /// </summary>
        void _treeView_Remote_MouseLeave(object sender, EventArgs e)
        {
            try
            {
                if (!bIsDragDropRestore)
                    return;

                Client.Utility.GlobalOperation ObjGlobOpObj = new GlobalOperation();

                if (_treeView_Remote.SelectedNode != null)
                {
                    // The watcher gets the selected node and creates its file watchers before the
                    // "My Account" check, so the watchers are armed even for that node.
                    Drivewatcher.objDragItem = (TreeNodeAdv)_treeView_Remote.SelectedNode;
                    Drivewatcher.CreateFileWatchers();

                    BaseItem objTreeNode = _treeView_Remote.SelectedNode.Tag as BaseItem;

                    if (objTreeNode.Name == "My Account")
                    {
                        return;
                    }

                    // Makes the path use forward slashes with a leading slash. Folders get a
                    // trailing slash, and files get ":" plus the formatted size. For example
                    // folder "Docs\Work" becomes "/Docs/Work/".
                    string sPath = objTreeNode.ItemPath.Replace("\\", "/");
                    if (!sPath.StartsWith("/"))
                        sPath = "/" + sPath;

                    if (!objTreeNode.IsFile)
                    {
                        if (!sPath.EndsWith("/"))
                            sPath += "/";
                    }
                    else
                    {
                        sPath = sPath + ":" + Util.GetProperBytes(objTreeNode.Size);
                    }


                    // Overwrites DragDropRestoreSet.txt under <AppPath>\<IBCOMMON>\<username>\
                    // with the single path, written as UTF-16.
                    File.WriteAllText(ObjGlobOpObj.sAppPath + "\\" + IBCOMMON + @"\" + ObjGlobOpObj.sUsername + @"\DragDropRestoreSet.txt", sPath, Encoding.Unicode);
                }
            }
            catch (Exception ex)
            {

                Write_Trace("_treeView_Remote_MouseLeave: " + ex.Message);
            }
        }

        /// <summary>
        /// Shows no drop effect while the "My Account" node is selected and a copy effect for any
        /// other node. Exceptions such as a missing selection are only logged.
        /// </summary>
        void _treeView_Remote_DragOver(object sender, DragEventArgs e)
        {
            try
            {
                BaseItem objTreeNode = _treeView_Remote.SelectedNode.Tag as BaseItem;
                if (objTreeNode.Name == "My Account")
                {
                    e.Effect = DragDropEffects.None;
                    return;
                }
                e.Effect = DragDropEffects.Copy;
            }
            catch (Exception ex)
            {
                Write_Trace("_treeView_Remote_DragOver: " + ex.Message);
            }
        }

        /// <summary>
        /// Starts a shell drag of an empty temporary file named after the node and sets
        /// bIsDragDropRestore so that MouseLeave will record the path. If the drop is cancelled,
        /// the flags are cleared and the watchers disabled. The temp file is deleted once the drag
        /// ends.
        /// </summary>
        void _treeView_Remote_ItemDrag(object sender, ItemDragEventArgs e)
        {
            FileStream objFileStream = null;
            try
            {
                BaseItem objTreeNode = _treeView_Remote.SelectedNode.Tag as BaseItem;
                if (objTreeNode.Name == "My Account")
                {
                    return;
                }
                // Path.GetTempPath ends with a separator. For example a node named "report.doc"
                // gives <temp>\__DragNDrop__Temp__report.doc.tmp.
                string sDragObj = string.Format("{0}{1}{2}.tmp", Path.GetTempPath(), "__DragNDrop__Temp__", objTreeNode.Name);
                bIsDragDropRestore = true;
                try
                {
                    // FileMode.Create makes an empty file or truncates an existing one. An
                    // IOException is logged and the drag still goes ahead with the path.
                    objFileStream = new FileStream(sDragObj, FileMode.Create);
                }
                catch (IOException ex)
                {
                    Write_Trace("_treeView_Remote_ItemDrag stream: " + ex.Message);
                }
                
                if (objFileStream != null)
                {
                    objFileStream.Flush();
                    objFileStream.Close();
                    objFileStream.Dispose();
                }
                string[] strArrFiles = new string[1];
                strArrFiles[0] = sDragObj;
                // The data object carries the one temp path in file-drop format.
                DataObject objDataObj = new DataObject(DataFormats.FileDrop, strArrFiles);

                try
                {
                    // DoDragDrop blocks until the drop ends. A result of None means nothing
                    // accepted the drop, so restore state is reset and the watchers are turned
                    // off.
                    if (_treeView_Remote.DoDragDrop(objDataObj, DragDropEffects.Move) == DragDropEffects.None)
                    {
                        bDoDragDropRestore = false;
                        bIsDragDropRestore = false;
                        Drivewatcher.EnableFileWatchers(false);
                    }
                }
                catch
                {
                }

                // The temporary file is removed whether or not the drop succeeded.
                if (File.Exists(sDragObj))
                    File.Delete(sDragObj);


            }
            catch (Exception ex)
            {
                Write_Trace("_treeView_Remote_ItemDrag: " + ex.Message);
            }
        }

        /// <summary>
        /// Handler for the drive watcher's event, which can fire off the UI thread. It re-invokes
        /// itself synchronously on the UI thread, stores the target path and starts a restore.
        /// </summary>
        private void WatcherSystem_StartDragDropRestore(string sTargetPath)
        {
            delUICall del = null;
            try
            {
                // Invoke waits for the UI-thread call to finish, so the finally block on this
                // thread runs only after StartRestore has returned.
                if (this.InvokeRequired)
                {
                    if (del == null)
                        del = delegate { WatcherSystem_StartDragDropRestore(sTargetPath); };
                    this.Invoke(del);
                }
                else
                {
                    // The target path is stored before StartRestore runs, and bDoDragDropRestore
                    // is set for the duration of the call.
                    Client.Utility.UserDetails.GetUserDetailsObj().sDragDropTarget = sTargetPath;
                    bDoDragDropRestore = true;
                    bIsDragDropRestore = false;
                    StartRestore(false,"0");
                }
            }
            catch (Exception e)
            {
                Write_Trace("WatcherSystem_StartDragDropRestore: " + e.Message);
            }
            finally
            {
                // Both flags are cleared on every path, including after an exception, so the next
                // ordinary restore is not treated as a drag-and-drop one.
                bDoDragDropRestore = false;
                bIsDragDropRestore = false;
            }
        }

        /// <summary>
        /// Sorts only for sortable columns, starting from the tree's first top-level node, then
        /// forces a full redraw so that the new order shows.
        /// </summary>
        void _treeView_ColumnClicked(object sender, TreeView.Controls.Tree.TreeColumnEventArgs e)
        {

            try
            {
                if (sender is TreeView.Controls.Tree.TreeViewAdv)
                {
                    TreeView.Controls.Tree.TreeViewAdv curTreeView = sender as TreeView.Controls.Tree.TreeViewAdv;

                    if (e.Column.Sortable == true)
                    {
                        SortTreeview(curTreeView.Root.Children[0], e.Column);
                        curTreeView.FullUpdate();
                    }
                }
            }
            catch (Exception ex)
            {
                Write_Trace("_treeView_ColumnClicked :  " + ex.ToString());
            }


        }
    }
}
