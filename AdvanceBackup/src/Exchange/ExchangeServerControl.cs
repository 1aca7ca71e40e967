/*
 * Lets the user pick Exchange Server storage groups or databases for a saved backup set, and
 * restore selected databases from a downloaded backup folder. Launch must run first: it detects
 * the Exchange version, and that number picks a tree view (2000, 2003, 2007) or a list view (2010,
 * 2013) for every later step. In backup mode, a worker thread reads server data while the UI
 * thread pumps messages, and a stored selection is checked again from a text file. Saving writes a
 * backup-set entry plus that text file, and Schedule Now then raises LaunchSchedulerScreen. A
 * restore reads the backup folder's INI file and runs on a BackgroundWorker whose completion
 * handler reports success or failure.
 */
#region

using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using AdminLibrary;
using IDComponent;
using IDComponent.AppResource;
using IDComponent.Utility;
using ListViewControl;
using AdvancedBackup;
using UserControls;
using AdvanceBackup.Properties;
using System.Text;


#endregion

namespace AdvanceBackup.Exchange
{
    public partial class ExchangeServerControl : UserControl
    {
        #region Private Members

        /// <summary>
        /// Resource lookups run once, when the type is first used. This value is the file name
        /// passed to ReadUserProfile, joined after a backslash, when Launch reads the stored backup
        /// location.
        /// </summary>
        private static string IBWININI = ResourceDictionary.Resources.GetResource("IBWINIDRIVEINI");
        /// <summary>
        /// Folder name that the restore browse handler insists on as the last path segment. It is
        /// also shown in the restore label text.
        /// </summary>
        private static string ELMERAIDRIVEEXCHBACKUPSET = ResourceDictionary.Resources.GetResource("ELMERAIDRIVEEXCHBACKUPSET");
        /// <summary>
        /// Passed to ReadUserProfile together with "APIEXCHANGE" to read the stored local backup
        /// location.
        /// </summary>
        private static string ELMERAIDRIVE = ResourceDictionary.Resources.GetResource("ELMERAIDRIVE");

        /// <summary>
        /// Created with the control and shared by version detection, 2003 data loading, INI reading
        /// and the 2000/2003/2007 restore path.
        /// </summary>
        private ExchangeServer objExchangeServer = new ExchangeServer();
        /// <summary>
        /// Created only by Launch when the version is 2010 or 2013. GetExchange2010Data and the
        /// 2010/2013 restore branch both depend on it.
        /// </summary>
        private ExchangeServer2010 objExchangeServer2010;

        private string ibLocalpath = string.Empty;
        /// <summary>
        /// Exchange version as a year number; 0 means detection found nothing. Every branch in the
        /// control tests it against 2000, 2003, 2007, 2010 or 2013.
        /// </summary>
        private long sExchangeVersion = 0;

        /// <summary>
        /// Runs the restore off the UI thread. Its handlers are hooked once in the constructor.
        /// </summary>
        private BackgroundWorker bgRestore;
        /// <summary>
        /// Set to true by Launch before each data-loading thread starts. The loader sets it to
        /// false when the server returns no storage, and Launch then stops with an error.
        /// </summary>
        private bool isMISrunning = false;
        /// <summary>
        /// Assigned in Launch. SaveBackupSet, SetStoredValues and the delete handler use it, so
        /// Launch must have run before any of them.
        /// </summary>
        private Util util;
        /// <summary>
        /// Re-entrancy guard for tvExchange_AfterCheck. It is false only while that handler sets a
        /// parent's check state, so the parent's own AfterCheck does not push the new state back
        /// down to its children.
        /// </summary>
        private bool bCall = true;

        #endregion


        #region Constructor
        /// <summary>
        /// Builds the designer controls, then replaces the list views' columns. The backup list
        /// gets one column as wide as the control. The restore list gets four fixed columns (250,
        /// 112, 143 and 119 pixels, 624 in all).
        /// </summary>
        public ExchangeServerControl()
        {
            InitializeComponent();


            // Columns are cleared before they are added, so the custom list control's own columns
            // are not kept.
            lvwExchBackup.m_ListViewControl.Columns.Clear();
            lvwExchBackup.m_ListViewControl.CheckBoxes = true;
            lvwExchBackup.m_ListViewControl.Columns.Add("Databasename", lvwExchBackup.m_ListViewControl.Width);
            lvwExchRestore.m_ListViewControl.Columns.Clear();
            lvwExchRestore.m_ListViewControl.CheckBoxes = true;
            // The fill methods set only the item text and one empty subitem, so the Size, Modified
            // Date and Status columns stay blank.
            lvwExchRestore.m_ListViewControl.Columns.Add("Database Backup file", 250);
            lvwExchRestore.m_ListViewControl.Columns.Add("Size", 112);
            lvwExchRestore.m_ListViewControl.Columns.Add("Modified Date", 143);
            lvwExchRestore.m_ListViewControl.Columns.Add("Status", 119);

            // DoWork runs on a pool thread. RunWorkerCompleted comes back to the UI thread, where
            // it can touch controls.
            bgRestore = new BackgroundWorker();
            bgRestore.DoWork += new DoWorkEventHandler(bgRestore_DoWork);
            bgRestore.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgRestore_RunWorkerCompleted);
            // The label is AutoSize, so this text sets its width, and Launch later positions the
            // restore text box from that width.
            lblSelBkpFolderRest.Text = "Select the Exchange Backup folder '" + ELMERAIDRIVEEXCHBACKUPSET + "'";
        }

        #endregion

        #region Properties

        /// <summary>
        /// Must be set before Launch. AppDataPath, ExePath and UserName feed every Util call and
        /// every backup-set read or write.
        /// </summary>
        public AppDetails ApplicationDetails { get; set; }

        #endregion

        #region Public Method

        /// <summary>
        /// Prepares the control for backup (isBackup true) or restore and returns false when it
        /// cannot go on. It detects the version, shows the matching panel and view, and in backup
        /// mode loads server data and re-checks the saved selection. Any exception also returns
        /// false, and the finally block always restores the parent's cursor.
        /// </summary>
        public bool Launch(bool isBackup)
        {
            try
            {
                btnSaveBkpset.Visible = false;
                btnDeleteBkpset.Visible = false;
                // Detection fills sExchangeVersion on the shared object; it is copied below and
                // drives every branch that follows.
                this.objExchangeServer.GetExchangeVersionInfo();
                IsRestoreInProgress = false;
                this.sExchangeVersion = this.objExchangeServer.sExchangeVersion;
                util = new Util(ApplicationDetails.AppDataPath, ApplicationDetails.ExePath);
                // A version of 0 stops both backup and restore before any panel is shown.
                if (this.sExchangeVersion == 0)
                {
                    MessageBoxForm.Show("Unable to continue with the Exchange Server backup / restore operation. Ensure that Exchange Server is installed on your computer.");
                    return false;
                }
                // Only 2010 and 2013 get the separate server object; for other versions
                // objExchangeServer2010 stays null.
                if (this.sExchangeVersion == 2010 || this.sExchangeVersion == 2013)
                {
                    objExchangeServer2010 = new ExchangeServer2010
                    {
                        ExchVersion = this.sExchangeVersion
                    };
                }
                // Restore mode lays out the restore panel, then shows either the tree or the list
                // for the detected version.
                if (!isBackup)
                {
                    this.pnlExchngRestore.BringToFront();
                    this.pnlExchngRestore.Visible = true;
                    this.pnlExchngBakup.Visible = false;
                    // The text box starts 5 pixels right of the label, and the browse icon is
                    // right-aligned to the list's right edge. For example, with the list at left
                    // 23 and width 630, its right edge is 653 and the 27-pixel icon goes to 626.
                    // If the label ends at 353, the box starts at 358 and is 626 - 353 - 10 = 263
                    // pixels wide.
                    this.txtExchBkpDir.Left = this.lblSelBkpFolderRest.Right + 5;
                    this.pictExchRstBkpFolderBrowse.Left = this.lvwExchRestore.Right - this.pictExchRstBkpFolderBrowse.Width;
                    this.txtExchBkpDir.Width = this.pictExchRstBkpFolderBrowse.Left - this.lblSelBkpFolderRest.Right - 10;
                    this.txtExchTmpLoc.Width = this.txtExchBkpDir.Width;
                    this.pictExchRestTempLocBrowse.Left = this.pictExchRstBkpFolderBrowse.Left;
                    this.pictExchRstHelp.Location = new System.Drawing.Point(this.pictExchRstBkpFolderBrowse.Right + 5, this.pictExchRstBkpFolderBrowse.Top + 5);

                    // Older versions need a temporary restore location, so the tree view and the
                    // temp-location row stay visible.
                    if (this.sExchangeVersion == 2000 || this.sExchangeVersion == 2003 || this.sExchangeVersion == 2007)
                    {
                        this.tvExchRestore.BringToFront();
                        this.tvExchRestore.Visible = true;
                        this.lvwExchRestore.Visible = false;
                        this.lblExchName.Visible = false;
                        this.lblMSExchServer.Visible = false;
                        this.txtExchTmpLoc.Left = this.lblSelectTempLoc.Right+5;
                        this.pictExchRestTempLocBrowse.Left = this.txtExchTmpLoc.Right + 5;
                    }
                    else if (this.sExchangeVersion == 2010 || this.sExchangeVersion == 2013)
                    {
                        this.tvExchRestore.Visible = false;
                        this.lvwExchRestore.BringToFront();
                        this.lvwExchRestore.Visible = true;
                        this.lblExchName.Visible = true;
                        this.lblMSExchServer.Visible = true;
                        // The 2010/2013 restore never reads txtExchTmpLoc, so its row is hidden.
                        // The list then moves up to 20 pixels below the folder label and stretches
                        // to 7 pixels above the Restore button.
                        this.pnlSelectTempLoc.Visible = false;

                        this.lvwExchRestore.Top = this.lblSelBkpFolderRest.Bottom + 20;
                        this.lvwExchRestore.Height = this.btnExchRestore.Top - this.lvwExchRestore.Top - 7;
                    }
                }
                else
                {
                    // Backup mode clears both views before loading, so each Launch rebuilds the
                    // server data from scratch.
                    this.pnlExchngBakup.BringToFront();
                    this.pnlExchngBakup.Visible = true;
                    this.pnlExchngRestore.Visible = false;
                    this.lvwExchBackup.m_ListViewControl.Items.Clear();
                    this.tvExchange.Nodes.Clear();
                    var hshManife = new Hashtable();
                    this.ibLocalpath = this.objExchangeServer.IBLocalpath;
                    this.txtTempLocation.Left = this.lblTempLocation.Right + 5;
                    this.pictExchBkpFolderBrowse.Left = 5 + this.txtTempLocation.Right;
                    this.btnDeleteBkpset.Left = this.btnSaveBkpset.Right + 5;
                    this.btnSaveBkpset.Top = this.btnDeleteBkpset.Top = this.btnExchBkpSchNow.Top;
                    // This local Util serves only the profile read and the backup-set list below;
                    // the field of the same name is set earlier in this method.
                    Util util = new Util(ApplicationDetails.AppDataPath, ApplicationDetails.ExePath);
                    string _location = string.Empty;
                    // A stored location, when found, fills the read-only location box; otherwise
                    // the user has to browse for one before saving.
                    util.ReadUserProfile(string.Format("{0}\\{1}", ApplicationDetails.AppDataPath, ResourceDictionary.Resources.GetResource("IBCOMMON")), "\\" + IBWININI, ELMERAIDRIVE, "APIEXCHANGE", ref _location);

                    if (!string.IsNullOrEmpty(_location))
                    {
                        txtTempLocation.Text = _location;
                    }
                    // The wait cursor is set on the parent and reset in the finally block,
                    // whichever return path is taken.
                    this.Parent.Cursor = Cursors.WaitCursor;
                    if (this.sExchangeVersion == 2003)
                    {
                        this.lvwExchBackup.Visible = false;
                        this.tvExchange.BringToFront();
                        this.tvExchange.Visible = true;
                        this.lblTempLocation.Top = tvExchange.Bottom + 10;
                        this.txtTempLocation.Top = tvExchange.Bottom + 10;
                        this.pictExchBkpFolderBrowse.Top = this.lvwExchBackup.Bottom + 10;
                        // A result of 0 from IsExchange ends the 2003 backup with the
                        // not-installed message.
                        var m_InfoStore = this.objExchangeServer.IsExchange();
                        if (m_InfoStore == 0)
                        {
                            this.Cursor = Cursors.Default;
                            MessageBoxForm.Show("Unable to continue with the Exchange Server backup / restore operation. Ensure that Exchange Server is installed on your computer.");
                            return false;
                        }
                        // The flag is set before the thread starts, so only the worker's
                        // empty-data branch can turn it false.
                        this.isMISrunning = true;
                        // The worker fills the view with Control.Invoke, which blocks until the UI
                        // thread handles the call. Pumping with DoEvents every 100 ms lets that
                        // call run. Waiting with Join instead would block the UI thread while the
                        // worker waits on it.
                        var cthread = new Thread(GetExchangeData);
                        cthread.Start();
                        while (cthread.IsAlive)
                        {
                            Application.DoEvents();
                            Thread.Sleep(100);
                        }
                        // False here means the server returned no storage groups, which is
                        // reported as the Information Store service not running.
                        if (!this.isMISrunning)
                        {
                            this.Cursor = Cursors.Default;
                            MessageBoxForm.Show("Exchange Information Store service is not running. Restart the required service.");
                            return false;
                        }
                    }
                    else if (this.sExchangeVersion == 2007)
                    {
                        this.lvwExchBackup.Visible = false;
                        this.tvExchange.BringToFront();
                        this.tvExchange.Visible = true;
                        this.lblTempLocation.Top = tvExchange.Bottom + 10;
                        this.txtTempLocation.Top = tvExchange.Bottom + 10;
                        this.pictExchBkpFolderBrowse.Top = this.lvwExchBackup.Bottom + 10;
                        // The 2007 path uses a separate ExchangeServer2007 object for both the
                        // check and the data load; the shared objExchangeServer is not used.
                        var objExchangeServer2007 = new ExchangeServer2007();
                        var m_InfoStore2007 = objExchangeServer2007.IsExchange();
                        if (m_InfoStore2007 == 0)
                        {
                            this.Cursor = Cursors.Default;
                            MessageBoxForm.Show("Unable to continue with the Exchange Server backup / restore operation. Ensure that Exchange Server is installed on your computer.");
                            return false;
                        }
                        this.isMISrunning = true;
                        var cthread = new Thread(GetExchange2007Data);
                        cthread.Start();
                        while (cthread.IsAlive)
                        {
                            Application.DoEvents();
                            Thread.Sleep(100);
                        }
                        if (!this.isMISrunning)
                        {
                            this.Cursor = Cursors.Default;
                            MessageBoxForm.Show("Exchange Information Store service is not running. Restart the required service.");
                            return false;
                        }
                    }
                    else if (this.sExchangeVersion == 2010 || this.sExchangeVersion == 2013)
                    {
                        this.lvwExchBackup.BringToFront();
                        this.lvwExchBackup.Visible = true;
                        this.tvExchange.Visible = false;
                        this.lblTempLocation.Top = lvwExchBackup.Bottom + 10;
                        this.txtTempLocation.Top = lvwExchBackup.Bottom + 10;
                        this.pictExchBkpFolderBrowse.Top = this.lvwExchBackup.Bottom + 10;
                        // For 2010/2013 there is no IsExchange check. Empty data from the worker
                        // is reported with the not-installed message instead of the service
                        // message.
                        this.isMISrunning = true;
                        var cthread = new Thread(GetExchange2010Data);
                        cthread.Start();
                        while (cthread.IsAlive)
                        {
                            Application.DoEvents();
                            Thread.Sleep(100);
                        }
                        
                        if (!this.isMISrunning)
                        {
                            this.Cursor = Cursors.Default;
                            MessageBoxForm.Show("Unable to continue with the Exchange Server backup / restore operation. Ensure that Exchange Server is installed on your computer.");
                            return false;
                        }
                    }
                    this.Cursor = Cursors.Default;
                    // A saved Exchange backup set shows the Save and Delete buttons.
                    // SetStoredValues then runs either way and re-checks whatever the selection
                    // file holds.
                    List<string> enumBackupSets = new List<string>();
                    int backupsetType = System.Convert.ToInt32(BackupSetType.Backupset);
                    util.ReadXMLBackupset(ApplicationDetails.UserName, ref enumBackupSets, backupsetType);
                    if (enumBackupSets.Count > 0)
                    {
                        if (enumBackupSets.Contains(Constants.EXCH_BKPSET))
                        {
                            btnSaveBkpset.Visible = true;
                            btnDeleteBkpset.Visible = true;
                        }
                    }
                    // Has to run after the view is filled, because it only checks items or nodes
                    // that already exist.
                    SetStoredValues();
                }

                return true;
            }
            catch (Exception)
            { return false; }
            finally
            {
                this.Parent.Cursor = Cursors.Default;
            }
        }
       
        /// <summary>
        /// Clears both views, all three path boxes, the progress label and the restore flag. The
        /// detected version and the server objects are kept until the next Launch.
        /// </summary>
        public void Reset()
        {
            this.tvExchange.Nodes.Clear();
            this.tvExchRestore.Nodes.Clear();
            this.lvwExchBackup.m_ListViewControl.Items.Clear();
            this.lvwExchRestore.m_ListViewControl.Items.Clear();
            this.txtExchBkpDir.Text = string.Empty;
            this.txtExchTmpLoc.Text = string.Empty;
            this.txtTempLocation.Text = string.Empty;
            this.lblRestoreProgress.Visible = false;
            IsRestoreInProgress = false;
        }

        #endregion

        #region Private Method

        /// <summary>
        /// Runs on the thread started by Launch for 2003. It asks the shared server object for the
        /// server name and a hashtable of storage data. A non-empty result is passed to
        /// FillExchangeBackupTreeView on the UI thread; an empty one clears isMISrunning. An
        /// exception is swallowed and leaves the flag as Launch set it.
        /// </summary>
        private void GetExchangeData()
        {
            try
            {
                var servername = string.Empty;
                var dtstorage = new Hashtable();
                Application.DoEvents();
                // The hashtable holds the server name mapped to '#'-separated storage groups, each
                // group mapped to '#'-separated databases, and an "EXCHAnnotName" entry for the
                // second tree level.
                this.objExchangeServer.FillExchangeview(ref servername, ref dtstorage);
                if (dtstorage.Count > 0)
                {
                    // On this worker thread InvokeRequired is true, so the tree is filled through
                    // Invoke on the control's own thread.
                    if (this.InvokeRequired)
                    {
                        this.Invoke(new MethodInvokerDelegate(this.FillExchangeBackupTreeView), new object[] { servername, dtstorage });
                    }
                    else
                    {
                        this.FillExchangeBackupTreeView(servername, dtstorage);
                    }
                }
                else
                {
                    this.isMISrunning = false;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Same flow as GetExchangeData, but the data comes from a new ExchangeServer2007 object,
        /// in the same hashtable layout for the tree view.
        /// </summary>
        private void GetExchange2007Data()
        {
            try
            {
                var servername = string.Empty;
                var dtstorage = new Hashtable();
                Application.DoEvents();
                var objExchangeServer2007 = new ExchangeServer2007();
                objExchangeServer2007.FillExchangeTreefor2007(ref servername, ref dtstorage);
                if (dtstorage.Count > 0)
                {
                    if (this.InvokeRequired)
                    {
                        this.Invoke(new MethodInvokerDelegate(this.FillExchangeBackupTreeView), new object[] { servername, dtstorage });
                    }
                    else
                    {
                        this.FillExchangeBackupTreeView(servername, dtstorage);
                    }
                }
                else
                {
                    this.isMISrunning = false;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 2010/2013 loader. It reads database names through objExchangeServer2010, so Launch must
        /// have created that object first. Non-empty data goes to FillExchangeBackupListView on the
        /// UI thread; empty data clears isMISrunning.
        /// </summary>
        private void GetExchange2010Data()
        {
            try
            {
                string servername = "";
                Hashtable dtstorage = new Hashtable();
                string filter = "";
                Application.DoEvents();
                // The filter argument is passed but its value is not used after the call.
                objExchangeServer2010.Fillexchangetreeview(ref servername, ref dtstorage, ref filter);
                if (dtstorage.Count > 0)
                {
                    if (this.InvokeRequired)
                    {
                        this.Invoke(new MethodInvokerDelegate(FillExchangeBackupListView), new object[] { servername, dtstorage });
                    }
                    else
                    {
                        FillExchangeBackupListView(servername, dtstorage);
                    }
                }
                else
                {
                    this.isMISrunning = false;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Adds one checkable list item per database name found under "EXCHDatabaseNames", split on
        /// the backspace character (char 8). Empty pieces are skipped, so "DB1\bDB2\b" gives two
        /// items. It also sets the server label and resets this control's cursor.
        /// </summary>
        private void FillExchangeBackupListView(string servername, Hashtable m_ExchDb)
        {
            this.BringToFront();
            this.Visible = true;
            try
            {
                // A server name of "0" adds nothing and leaves the label unchanged.
                if (servername != "0")
                {
                    lblExchName.Text = "MS Exchange Server: " + servername;
                    System.Object oservertext = m_ExchDb["EXCHDatabaseNames"];
                    if (oservertext != null)
                    {
                        string[] m_ServerList = (oservertext.ToString().Split(new char[] { '\b' }));

                        for (int value = 0; value < m_ServerList.Length; value++)
                        {
                            if (m_ServerList[value] != "")
                            {
                                ListViewItem examplelistviewitem = new ListViewItem();
                                examplelistviewitem.Text = m_ServerList[value];
                                examplelistviewitem.SubItems.Add("");
                                lvwExchBackup.m_ListViewControl.Items.Add(examplelistviewitem);
                            }
                        }
                    }

                }
            }
            catch (System.Exception)
            {

            }
            Refresh();
            Cursor = Cursors.Default;
            
        }

        /// <summary>
        /// Builds the backup tree as server, then the "EXCHAnnotName" label, then storage groups
        /// named "SG", then databases named "Databases". The two top levels get the Tag "ROOT",
        /// which tvExchange_AfterCheck uses to keep them unchecked. A missing server key makes
        /// ToString throw on null; the catch then leaves only the two top nodes.
        /// </summary>
        private void FillExchangeBackupTreeView(string sServerName, Hashtable exchangeDataTable)
        {
            this.tvExchange.Nodes.Clear();

            try
            {
                // Nodes[0] is always this server node, because the collection is cleared first.
                TreeNode serverNode = this.tvExchange.Nodes.Add(sServerName);
                serverNode.Tag = "ROOT";
                string m_AnnotName = string.Empty;
                if (exchangeDataTable["EXCHAnnotName"] != null)
                {
                    m_AnnotName = exchangeDataTable["EXCHAnnotName"].ToString();
                }

                // With no "EXCHAnnotName" entry this node gets empty text, and
                // CheckChildren_ParentSelected then skips it and everything below it.
                TreeNode serverNodeFirst = serverNode.Nodes.Add(m_AnnotName);
                serverNodeFirst.Tag = "ROOT";
                if (exchangeDataTable.Count > 0)
                {
                    // "SG1#SG2#" splits into "SG1", "SG2" and an empty piece; the empty piece is
                    // skipped. Each storage name is then used as a key for its own database list.
                    string[] storages = exchangeDataTable[sServerName].ToString().Split(new char[] { '#' });
                    foreach (string storage in storages)
                    {
                        if (storage != string.Empty)
                        {
                            // The node Name "SG" is what GetCheckedNodes and GetCheckedChildren
                            // test for, so it must not change.
                            serverNodeFirst.Nodes.Add("SG", storage);
                            string[] databases = exchangeDataTable[storage].ToString().Split(new char[] { '#' });
                            foreach (string database in databases)
                            {
                                if (database != string.Empty)
                                {
                                    // Databases are added under the storage group added just
                                    // above, which is the last node at that level.
                                    serverNodeFirst.Nodes[serverNodeFirst.Nodes.Count - 1].Nodes.Add("Databases", database);
                                }
                            }
                        }
                    }
                }
                // Expands only the server node, so the annotation level shows but the storage
                // groups stay collapsed.
                if (this.tvExchange.Nodes[0].Nodes.Count > 0)
                {
                    this.tvExchange.Nodes[0].Expand();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Schedule Now saves first. The scheduler screen is requested only when the save succeeds
        /// and a handler is attached.
        /// </summary>
        private void btnExchBkpSchNow_Click(object sender, EventArgs e)
        {
            if (this.SaveBackupSet())
            {
                if (LaunchSchedulerScreen != null)
                {
                    LaunchSchedulerScreen(new ScheduleEventArgs { BackupSet = Constants.EXCH_BKPSET });
                }
            }
        }

        /// <summary>
        /// Validates and saves the backup set, returning false after showing a message for each
        /// failure. The order is: location present, selection built for the version, selection not
        /// empty, destination and version written, backup-set XML entry written, then the selection
        /// file written as ASCII. The file is AppDataPath\IBCOMMON\TmpExchangeBackupSet.txt, the
        /// same path SetStoredValues reads.
        /// </summary>
        private bool SaveBackupSet()
        {
            try
            {
                // Only an exactly empty string fails here; the box is read-only and is filled by
                // the browse dialog or the stored profile.
                if (this.txtTempLocation.Text == "")
                {
                    MessageBoxForm.Show("Select a location for Exchange Server backup.");
                    return false;
                }
               
                string checkednodes = string.Empty;
                if (sExchangeVersion == 2000 || sExchangeVersion == 2003 || sExchangeVersion == 2007)
                {
                    // Entries come back as "D_<path>" for a checked storage group or "F_<path>"
                    // for a checked database, one per line.
                    checkednodes = this.GetCheckedNodes(this.tvExchange.Nodes, true);
                    string[] splitline = checkednodes.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
                    // Every entry is given a trailing backslash plus CRLF, including the last one.
                    // SetStoredValues splits on exactly that sequence and strips the trailing
                    // backslash, so both sides must change together. No entry: empty.
                    checkednodes = splitline.Length > 0 ? string.Join("\\\r\n", splitline) + "\\\r\n" : string.Empty;
                }
                else if (sExchangeVersion == 2010 || sExchangeVersion == 2013)
                {
                    // Names of checked list items joined with the backspace character, for example
                    // "DB1\bDB2". SetStoredValues splits on the same character.
                    string[] _nodes = (from lstItem in lvwExchBackup.m_ListViewControl.CheckedItems.Cast<ListViewItem>() select lstItem.Text).ToArray();
                    checkednodes = string.Join(('\b').ToString(), _nodes);
                }

                // An empty selection of either branch is stopped here.
                if (string.IsNullOrEmpty(checkednodes))
                {
                    MessageBoxForm.Show("Select the Public Folder Store / Mailbox Stores(s) for backup.");
                    return false;
                }

                // Written before the XML entry and the file, so the destination and version are
                // stored even when a later step fails.
                ExchangeUtil.WriteDestinationAndVersion(this.txtTempLocation.Text, this.sExchangeVersion.ToString());
                // When the XML entry cannot be written, the selection file is not touched.
                bool bret = util.WriteBackupSetXML(Constants.EXCH_BKPSET, ApplicationDetails.UserName, BackupSetType.Backupset);
                if (bret)
                {
                    if (!util.WriteFile(string.Format("{0}\\{1}\\", ApplicationDetails.AppDataPath, "IBCOMMON"),
                        "TmpExchangeBackupSet.txt", checkednodes, Encoding.ASCII))
                    {
                        MessageBoxForm.Show("Error while writing backupset");
                        return false;
                    }
                }
                else
                {
                    MessageBoxForm.Show("Error while writing backupset");
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                util.Write_Trace("Error in SaveBackupSet. Reason : " + ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Raised after a successful save from Schedule Now, carrying Constants.EXCH_BKPSET as the
        /// backup set.
        /// </summary>
        public event LaunchScheduleHandler LaunchSchedulerScreen;
        /// <summary>
        /// Raised after the backup set is deleted, so the host can refresh its schedule display.
        /// </summary>
        public event RefreshScheduleHandler RefreshSchedulerScreen;

        /// <summary>
        /// Sets the backup location only when the dialog returns OK; a cancelled dialog keeps the
        /// old value.
        /// </summary>
        private void pictExchBkpTempLocBrowse_Click(object sender, EventArgs e)
        {
            LocalFolderBrowseDialog ibform = new LocalFolderBrowseDialog();
            ibform.Caption = "Select the local backup location";
            if (ibform.ShowDialog() == DialogResult.OK)
            {
                this.txtTempLocation.Text = ibform.SelectedFolder;
            }
        }

        private void RecursiveNode(TreeNode node)
        {
            try
            {
                if (node.Nodes.Count > 0)
                {
                    this.RecursiveNode(node.Nodes[0]);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Walks the tree depth-first and returns one line per checked node. In backup mode the
        /// line is "D_" plus the full path for a storage group (Name "SG") and "F_" plus the full
        /// path otherwise. In restore mode it is the path with char 8 appended, and non-group nodes
        /// also get the parent's text and a backslash in front. The result is trimmed.
        /// </summary>
        private string GetCheckedNodes(TreeNodeCollection tnc, bool isBackup)
        {
            StringBuilder allcheckednodes = new StringBuilder();
            try
            {
                foreach (TreeNode node in tnc)
                {
                    if (node.Checked)
                    {
                        String sFolderPath = node.FullPath.Trim();
                        if (sFolderPath.Length > 0)
                        {
                            // A checked group ends with continue, so its children are not visited.
                            // With SG1 checked over DB1 and DB2 the output is only
                            // "D_Server\Annot\SG1". With only DB1 checked it is
                            // "F_Server\Annot\SG1\DB1".
                            if (node.Name == "SG")
                            {
                                sFolderPath = isBackup ? string.Format("D_{0}", sFolderPath) : string.Format("{0}{1}", sFolderPath, (char)8);
                                allcheckednodes.AppendLine(sFolderPath);
                                continue;
                            }
                            sFolderPath = isBackup ? string.Format("F_{0}", sFolderPath) : string.Format("{0}\\{1}{2}", node.Parent.Text, sFolderPath, (char)8);
                            allcheckednodes.AppendLine(sFolderPath);
                        }
                    }
                    // Child results are already trimmed, so each one is appended as a single block
                    // with a line break after it.
                    string strchildnodes = this.GetCheckedNodes(node.Nodes, isBackup);
                    if (strchildnodes.Length > 0)
                    {
                        allcheckednodes.AppendLine(strchildnodes);
                    }
                }
            }
            catch (Exception)
            {
            }
            // Trimming drops the final line break, so an empty selection returns an empty string,
            // which both callers test for.
            return allcheckednodes.ToString().Trim();
        }

        /// <summary>
        /// Sets the temporary restore location used by the 2000/2003/2007 restore. Cancelling the
        /// dialog leaves the box as it was.
        /// </summary>
        private void pictExchRestTempLocBrowse_Click(object sender, EventArgs e)
        {
            try
            {
                LocalFolderBrowseDialog ibform = new LocalFolderBrowseDialog();
                ibform.Caption = "Select a folder to be used as a temporary location for the Exchange Server restore operation.";
                if (ibform.ShowDialog() == DialogResult.OK)
                {
                    this.txtExchTmpLoc.Text = ibform.SelectedFolder;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Asks for the downloaded backup folder until its last path segment equals the required
        /// folder name, or until the user cancels. It then loads ExchBackupINI.ini from that folder
        /// and fills the restore tree or list for the detected version.
        /// </summary>
        private void pictExchRstBkpFolderBrowse_Click(object sender, EventArgs e)
        {
            string pathfolder = "";
            string remoteExchPath = "";
            string exchini = "";
            string myhostname = "";
            string myMacAddress = "";
            System.Collections.Hashtable exchbackup = new System.Collections.Hashtable();
            try
            {
                LocalFolderBrowseDialog ibform = new LocalFolderBrowseDialog();
                ibform.Caption = string.Format("Select the Exchange Backup folder '{0}'.", ELMERAIDRIVEEXCHBACKUPSET);
                // Each wrong folder shows a message and opens the dialog again; Cancel returns
                // without changing anything.
                do
                {
                    if (ibform.ShowDialog() == DialogResult.OK)
                    {
                        pathfolder = ibform.SelectedFolder;
                    }
                    else
                    {
                        return;
                    }
                    // The last segment is found after trimming outer backslashes.
                    // "C:\Data\Folder\" becomes "C:\Data\Folder", then "\Folder" from the last
                    // backslash, then "Folder".
                    remoteExchPath = pathfolder.Trim(new char[] { '\\' });
                    remoteExchPath = remoteExchPath.Substring(remoteExchPath.LastIndexOf('\\'), remoteExchPath.Length - remoteExchPath.LastIndexOf('\\'));
                    remoteExchPath = remoteExchPath.Trim(new char[] { '\\' });
                    if (remoteExchPath != ELMERAIDRIVEEXCHBACKUPSET)
                    {
                        MessageBoxForm.Show(string.Format("Select the Exchange Backup folder '{0}'.", ELMERAIDRIVEEXCHBACKUPSET));
                    }
                } while (remoteExchPath != ELMERAIDRIVEEXCHBACKUPSET);
                // Both views are cleared only after a valid folder is chosen, so an earlier
                // selection survives a cancelled browse.
                this.txtExchBkpDir.Text = ibform.SelectedFolder;
                exchini = pathfolder + "\\ExchBackupINI.ini";
                this.lvwExchRestore.m_ListViewControl.Items.Clear();
                this.tvExchRestore.Nodes.Clear();
                ExchangeServer objEx = new ExchangeServer();
                // Fills the host name, a second value and the backup hashtable from the INI. The
                // host name is then the key for the fill methods.
                objEx.ReadExchnageBackupIni(exchini, ref myhostname, ref myMacAddress, ref exchbackup);
                // Version 0 matches neither branch, so the INI is read but no view is filled.
                if (this.sExchangeVersion == 2003 || this.sExchangeVersion == 2007 || this.sExchangeVersion == 2000)
                {
                    this.FillExchangeRestoreTreeView(myhostname, exchbackup);
                }
                else if (this.sExchangeVersion == 2010 || this.sExchangeVersion == 2013)
                {
                    this.FillExchangeListView(myhostname, exchbackup);
                }
            }
            catch (Exception)
            {
            }
        }


       
        /// <summary>
        /// Builds the restore tree with two fixed ROOT levels, "Exchange Backupset" and "Exchange
        /// Backupset Files". Below them come storage groups named "SG", read from the host-name
        /// entry, and databases named "DB", read from each group's entry. Both lists are split on
        /// char 8.
        /// </summary>
        private void FillExchangeRestoreTreeView(string sServerName, Hashtable exchangeDataTable)
        {
            tvExchRestore.BringToFront();
            this.lvwExchRestore.Hide();
            try
            {
                this.tvExchRestore.Nodes.Clear();

                // Both ROOT nodes are rejected by tvExchange_AfterCheck, which also handles this
                // tree, so only groups and databases can stay checked.
                TreeNode serverNode = new TreeNode("Exchange Backupset");
                serverNode.Tag = "ROOT";
                tvExchRestore.Nodes.Add(serverNode);
                TreeNode serverNodeFirst = new TreeNode();
                serverNodeFirst = this.tvExchRestore.Nodes[0].Nodes.Add("Exchange Backupset Files");
                serverNodeFirst.Tag = "ROOT";
                // An empty piece from a trailing char 8 is skipped, so "SG1\bSG2\b" gives two
                // groups.
                string[] storages = exchangeDataTable[sServerName].ToString().Split(new char[] { '\b' });
                foreach (string storage in storages)
                {
                    if (storage != string.Empty)
                    {
                        TreeNode node = serverNodeFirst.Nodes.Add("SG", storage);
                        string[] databases = exchangeDataTable[storage].ToString().Split(new char[] { '\b' });
                        foreach (string database in databases)
                        {
                            if (database != string.Empty)
                            {
                                node.Nodes.Add("DB", database);
                            }
                        }
                    }
                }

                // Expands both fixed levels, so the storage groups are visible straight away.
                if (tvExchRestore.Nodes[0].Nodes.Count > 0)
                {
                    tvExchRestore.Nodes[0].Expand();
                    tvExchRestore.Nodes[0].Nodes[0].Expand();
                }
            }
            catch (Exception)
            {

            }
        }
        
        /// <summary>
        /// Adds one restore list item per char 8-separated name stored under the host name. A host
        /// name of "0" adds nothing and leaves the server label unchanged.
        /// </summary>
        private void FillExchangeListView(string sServerName, Hashtable exchangeDataTable)
        {
            this.lvwExchRestore.BringToFront();
            this.tvExchRestore.Hide();
            try
            {
                // The server label is updated only after this check, so "0" keeps the previous
                // text.
                if (sServerName != "0")
                {
                    object oservertext = exchangeDataTable[sServerName];
                    this.lblExchName.Text = "MS Exchange Server: " + sServerName;
                    if (oservertext != null)
                    {
                        string[] m_ServerList = (oservertext.ToString().Split(new char[] { '\b' }));
                        for (int value = 0; value < m_ServerList.Length; value++)
                        {
                            if (m_ServerList[value] != "")
                            {
                                ListViewItem examplelistviewitem = new ListViewItem();
                                examplelistviewitem.Text = m_ServerList[value];
                                examplelistviewitem.SubItems.Add("");
                                lvwExchRestore.m_ListViewControl.Items.Add(examplelistviewitem);
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Hover swaps in the highlighted button image; MouseLeave puts the normal one back.
        /// </summary>
        private void btnExchBkpSchNow_MouseHover(object sender, EventArgs e)
        {
            btnExchBkpSchNow.Image = (System.Drawing.Image)global::AdvanceBackup.Properties.Resources.ide_btn_medium_ovr;
        }

        private void btnExchBkpSchNow_MouseDown(object sender, MouseEventArgs e)
        {
            btnExchBkpSchNow.Image = (System.Drawing.Image)global::AdvanceBackup.Properties.Resources.ide_btn_medium_clk;
        }

        private void btnExchBkpSchNow_MouseUp(object sender, MouseEventArgs e)
        {
            btnExchBkpSchNow.Image = (System.Drawing.Image)global::AdvanceBackup.Properties.Resources.ide_btn_medium_nor;
        }

        private void btnExchBkpSchNow_MouseLeave(object sender, System.EventArgs e)
        {
            btnExchBkpSchNow.Image = (System.Drawing.Image)global::AdvanceBackup.Properties.Resources.ide_btn_medium_nor;
        }

        /// <summary>
        /// Set to true inside bgRestore_DoWork and false by RunWorkerCompleted, Launch and Reset,
        /// so the host can tell whether a restore is still running.
        /// </summary>
        public bool IsRestoreInProgress { get; set; }
       
        /// <summary>
        /// Validates the restore selection, confirms through the steps dialog, and starts the
        /// BackgroundWorker with an argument array. For 2000/2003/2007 the array is the backup
        /// folder, the temp location and a string array of "Group\Database" entries. For 2010/2013
        /// it is the backup folder and a list of item names. Exceptions are only traced.
        /// </summary>
        private void btnExchRestore_Click(object sender, EventArgs e)
        {
            try
            {
                string sCheckedNodes = string.Empty;
                // Only the older versions need the temporary location; the 2010/2013 path never
                // reads it.
                if (sExchangeVersion == 2000 || sExchangeVersion == 2003 || sExchangeVersion == 2007)
                {
                    if (string.IsNullOrEmpty(this.txtExchTmpLoc.Text.Trim()))
                    {
                        MessageBoxForm.Show("Select location for the Exchange Server restore operation.");
                        return;
                    }

                    // Used here only to test for an empty selection; the restore list itself comes
                    // from GetCheckedChildren below.
                    sCheckedNodes = this.GetCheckedNodes(this.tvExchRestore.Nodes, false);
                }
                else if (sExchangeVersion == 2010 || sExchangeVersion == 2013)
                {
                    string[] _nodes = (from lstItem in lvwExchRestore.m_ListViewControl.CheckedItems.Cast<ListViewItem>() select lstItem.Text).ToArray();
                    // Joined only so that an empty selection gives an empty string for the test
                    // below.
                    sCheckedNodes = string.Join("\r\n", _nodes);
                }
                if (string.IsNullOrEmpty(sCheckedNodes))
                {
                    MessageBoxForm.Show("Select the Public Folder Store / Mailbox Stores(s) to restore to your Exchange server.");
                    return;
                }
                // The restore starts only when the steps dialog returns OK; any other result does
                // nothing.
                ExchangeRestoreSteps form = new ExchangeRestoreSteps(true);
                form.ExchVersion = this.sExchangeVersion;
                if (form.ShowDialog() == DialogResult.OK)
                {
                    // Only 2000 and 2003 refresh the server status before a restore.
                    if (sExchangeVersion == 2000 || sExchangeVersion == 2003)
                    {
                        this.objExchangeServer.GetExchangeStatusinfo();
                    }
                    // The button is disabled before the worker starts and enabled again on
                    // completion, so a second click cannot start the busy worker again.
                    this.lblRestoreProgress.Visible = true;
                    this.btnExchRestore.Enabled = false;
                    if (sExchangeVersion == 2000 || sExchangeVersion == 2003 || sExchangeVersion == 2007)
                    {
                        // Only checked databases whose parent is a group reach the restore, as
                        // "Group\Database". A checked group whose children were not checked adds
                        // nothing here, and an empty array makes DoWork report failure.
                        string treenodes = this.GetCheckedChildren(this.tvExchRestore.Nodes);
                        string[] arrnodes = treenodes.Trim().Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);

                        // The argument order must match the indexes bgRestore_DoWork reads: 0
                        // folder, 1 temp location, 2 databases.
                        bgRestore.RunWorkerAsync(new object[] { this.txtExchBkpDir.Text.Trim(), this.txtExchTmpLoc.Text.Trim(), arrnodes });
                    }
                    else if (sExchangeVersion == 2010 || sExchangeVersion == 2013)
                    {
                        List<string> _nodes = (from item in lvwExchRestore.m_ListViewControl.CheckedItems.Cast<ListViewItem>() select item.Text).ToList();
                        // Here index 1 is a List<string>, which the 2010/2013 branch of DoWork
                        // casts back.
                        bgRestore.RunWorkerAsync(new object[] { this.txtExchBkpDir.Text.Trim(), _nodes });
                    }

                }
            }
            catch (Exception ex)
            {
                Util util = new Util(ApplicationDetails.AppDataPath, ApplicationDetails.ExePath);
                util.Write_Trace("btnExchRestore_Click, Reason : " + ex.ToString());
            }
        }

        /// <summary>
        /// Shared by the backup and restore trees. A checked ROOT node is unchecked at once, with a
        /// message only for mouse clicks; the programmatic uncheck fires this handler again and
        /// returns. Other nodes push their state to all descendants, then set the parent to checked
        /// only when all of its children are checked.
        /// </summary>
        private void tvExchange_AfterCheck(object sender, TreeViewEventArgs e)
        {
            try
            {
                // When a child's update checks a ROOT parent, the Action is not ByMouse, so the
                // parent is unchecked again without a message.
                if (e.Node.Tag != null && string.Compare(e.Node.Tag.ToString(), "ROOT", true) == 0)
                {
                    if (e.Node.Checked)
                    {
                        if (e.Action == TreeViewAction.ByMouse)
                        {
                            MessageBoxForm.Show("Invalid folder for backup");
                        }
                        e.Node.Checked = false;
                    }
                    return;
                }
                // False only while the parent is being updated below, so that update does not
                // cascade back to the siblings.
                if (!bCall)
                {
                    return;
                }
                // Each child set here raises this handler for itself while bCall is still true, so
                // deeper levels and their parents are handled by those calls.
                this.CheckChildren_ParentSelected(e.Node, e.Node.Checked);

                // Example: a group with DB1 and DB2 both checked, and DB1 is unchecked. The parent
                // is set to false, but with bCall false its handler returns early, so DB2 stays
                // checked.
                bCall = false;

                if (e.Node.Parent != null)
                {
                    if (IsAllChildChecked(e.Node.Parent))
                    {
                        e.Node.Parent.Checked = true;
                    }
                    else
                    {
                        e.Node.Parent.Checked = false;
                    }
                }
                bCall = true;

            }
            catch (System.Exception)
            {

            }
        }

        /// <summary>
        /// Signature shared by FillExchangeBackupTreeView and FillExchangeBackupListView, so the
        /// loader threads can pass either one to Invoke with the server name and hashtable.
        /// </summary>
        public delegate void MethodInvokerDelegate(string serverName, System.Collections.Hashtable arrData);
        /// <summary>
        /// Sets every descendant to the given state, depth-first.
        /// </summary>
        private void CheckChildren_ParentSelected(TreeNode node, bool isChecked)
        {
            try
            {
                foreach (TreeNode item in node.Nodes)
                {
                    // A node whose text is blank is skipped together with its whole subtree,
                    // because the recursion is skipped with it.
                    if (item.Text.Trim() == "")
                    {
                        continue;
                    }
                    item.Checked = isChecked;
                    if (item.Nodes.Count > 0)
                    {
                        CheckChildren_ParentSelected(item, isChecked);
                    }
                }
            }
            catch (Exception)
            {

            }

        }

        /// <summary>
        /// True when every direct child is checked, and also for a node with no children;
        /// grandchildren are not examined.
        /// </summary>
        private bool IsAllChildChecked(TreeNode currentNode)
        {
            foreach (TreeNode item in currentNode.Nodes)
            {
                if (!item.Checked)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Runs after the restore worker finishes. It re-enables Restore, hides the progress label
        /// and clears the restore flag before showing the result.
        /// </summary>
        private void bgRestore_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.btnExchRestore.Enabled = true;
            this.lblRestoreProgress.Visible = false;
            this.IsRestoreInProgress = false;
            // DoWork assigns its bool result on its last line, after its own catch, so a message
            // is shown whenever DoWork gets that far.
            if (e.Result is bool)
            {
                bool iret = (bool)e.Result;
                if (iret)
                {
                    MessageBoxForm.Show("Successfully completed the MS Exchange Server restore operation.");
                }
                else
                {
                    MessageBoxForm.Show("Restore operation has failed. Make sure that you follow the instructions provided before performing the MS Exchange Server restore operation.");
                }
            }
        }

        /// <summary>
        /// Reads ExchBackupINI.ini from the backup folder, then restores either each database in
        /// turn (2000/2003/2007) or the whole list in one call (2010/2013). Progress goes to the
        /// trace log. The bool result is false for a missing argument, an empty list or an
        /// exception before success.
        /// </summary>
        void bgRestore_DoWork(object sender, DoWorkEventArgs e)
        {
            string InfoServer = "";
            string InfoStore = "";
            int ipdbNameCount = 0;
            int ipdbValueCount = 0;
            bool bresult = false;
            System.Collections.Hashtable exchbackup = new System.Collections.Hashtable();
            Util util = new Util(ApplicationDetails.AppDataPath, ApplicationDetails.ExePath);
            try
            {
                if (e.Argument != null && e.Argument is object[])
                {
                    // The flag is raised here on the worker thread, not at the click.
                    IsRestoreInProgress = true;
                    object[] objarg = e.Argument as object[];
                    // InfoServer and InfoStore are filled but not read afterwards; exchbackup is
                    // passed to every WriteExchangeProfile call.
                    this.objExchangeServer.ReadExchnageBackupIni(objarg[0].ToString() + "\\ExchBackupINI.ini", ref InfoServer, ref InfoStore, ref exchbackup);
                    util.Write_Trace("Started ExchangeServer  restore operation.");
                    if (this.sExchangeVersion == 2000 || this.sExchangeVersion == 2003 || this.sExchangeVersion == 2007)
                    {
                        string[] dbs = objarg[2] as string[];
                        if (dbs != null)
                        {
                            // Starting from the length test makes an empty database list report
                            // failure rather than success.
                            bresult = dbs.Length > 0;
                            foreach (string database in dbs)
                            {
                                // The profile counters are reset after each database, so every
                                // database starts its profile from zero. bresult is true only when
                                // every database was restored.
                                objExchangeServer.WriteExchangeProfile(ref exchbackup, objarg[0].ToString() + "\\", database, (int)this.sExchangeVersion, ref ipdbNameCount, ref ipdbValueCount);
                                // The restore call is evaluated before bresult, so every database
                                // is still attempted after one fails. Writing bresult first would
                                // short-circuit and skip the later restores.
                                bresult = this.objExchangeServer.ExchSrvrRestore(objarg[1].ToString(), objarg[0].ToString() + "\\ExchBackupINI.ini", this.sExchangeVersion) && bresult;
                                ipdbNameCount = 0;
                                ipdbValueCount = 0;
                            }
                        }
                    }
                    else if (this.sExchangeVersion == 2010 || this.sExchangeVersion == 2013)
                    {
                        // Uses objExchangeServer2010, which Launch creates for these versions, and
                        // passes the user name and the backup folder.
                        List<string> nodes = objarg[1] as List<string>;
                        bresult = this.objExchangeServer2010.ExchangeRestore(nodes, ApplicationDetails.UserName, objarg[0].ToString());
                    }
                    util.Write_Trace("Completed ExchangeServer  restore operation.");
                }
                else
                {
                    util.Write_Trace("Null arguments for  bgRestore_DoWork of ExchServer.");
                }
            }
            catch (Exception ex)
            {
                util.Write_Trace("Error in bgRestore_DoWork of ExchServer. Reason : " + ex.ToString());
            }
            // Assigned outside the try, so the completion handler also gets false after a caught
            // exception.
            e.Result = bresult;
        }

        /// <summary>
        /// Depth-first collection of checked nodes whose parent's Name is "SG", each as
        /// "Group\Database", one per line and trimmed. In the restore tree these are exactly the
        /// checked database nodes.
        /// </summary>
        private string GetCheckedChildren(TreeNodeCollection tnc)
        {
            StringBuilder nodes = new StringBuilder();
            try
            {
                foreach (TreeNode node in tnc)
                {
                    // The parent test also filters out the ROOT nodes and the groups themselves,
                    // so checking a group contributes only through its checked databases.
                    if (node.Checked && node.Parent != null && node.Parent.Name == "SG")
                    {
                        String sFolderPath = node.Parent.Text + "\\" + node.Text;
                        nodes.AppendLine(sFolderPath);
                    }
                    string strchildnodes = this.GetCheckedChildren(node.Nodes);
                    if (strchildnodes.Length > 0)
                    {
                        nodes.AppendLine(strchildnodes);
                    }
                }
            }
            catch (Exception)
            {
            }
            return nodes.ToString().Trim();
        }

        /// <summary>
        /// Draws a one-pixel outline around the sending panel through DrawRoundedRectangle, with a
        /// transparent fill.
        /// </summary>
        private void PanelsPaint(object sender, PaintEventArgs e)
        {
            try
            {
                Graphics g = e.Graphics;
                // The rectangle starts one pixel outside the panel and DrawRoundedRectangle
                // shrinks it by the pen width. For a 677x453 panel, (-1,-1,678,454) becomes
                // (0,0,676,452), so the right and bottom edges fall on the last pixel row and
                // column.
                Rectangle r = new Rectangle(-1, -1, (sender as Panel).Width + 1, (sender as Panel).Height + 1);
                Pen p = new Pen(Color.FromArgb(120, 150, 166));
                Graphics gfx = this.CreateGraphics();
                DrawRoundedRectangle(g, r, 1, p, Color.Transparent);
                p.Dispose();
                gfx.Dispose();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Builds a closed path from four corner arcs, going clockwise from the top-left, then
        /// fills it and draws its outline.
        /// </summary>
        private void DrawRoundedRectangle(Graphics gfx, Rectangle Bounds, int CornerRadius, Pen DrawPen,
                                     Color FillColor)
        {
            try
            {
                // The pen width is rounded up and the bounds shrink by that much on every side, so
                // the stroke stays inside the original rectangle.
                int strokeOffset = Convert.ToInt32(Math.Ceiling(DrawPen.Width));
                Bounds = Rectangle.Inflate(Bounds, -strokeOffset, -strokeOffset);
                DrawPen.EndCap = DrawPen.StartCap = LineCap.Round;
                GraphicsPath gfxPath = new GraphicsPath();
                // CornerRadius is the width and height of each arc's bounding box; with 1, as
                // PanelsPaint passes, the corners are practically square.
                gfxPath.AddArc(Bounds.X, Bounds.Y, CornerRadius, CornerRadius, 180, 90);
                gfxPath.AddArc(Bounds.X + Bounds.Width - CornerRadius, Bounds.Y, CornerRadius, CornerRadius, 270, 90);
                gfxPath.AddArc(Bounds.X + Bounds.Width - CornerRadius, Bounds.Y + Bounds.Height - CornerRadius, CornerRadius, CornerRadius, 0, 90);
                gfxPath.AddArc(Bounds.X, Bounds.Y + Bounds.Height - CornerRadius, CornerRadius, CornerRadius, 90, 90);
                gfxPath.CloseAllFigures();
                gfx.FillPath(new SolidBrush(FillColor), gfxPath);
                gfx.DrawPath(DrawPen, gfxPath);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Opens the restore steps dialog in its informational mode (false) for the detected
        /// version; the result is not used.
        /// </summary>
        private void lblRestoreHints_Click(object sender, EventArgs e)
        {
            ExchangeRestoreSteps ExchService = new ExchangeRestoreSteps(false);
            ExchService.ExchVersion = this.sExchangeVersion;
            ExchService.ShowDialog();
        }

        /// <summary>
        /// Sets the balloon tooltip text on click, so the restore help appears only after the icon
        /// has been clicked.
        /// </summary>
        private void pictExchRstHelp_Click(object sender, EventArgs e)
        {
            string sMessage = string.Format("\nStep 1. Download '{0}' folder \nthat contains your {1} backup data \nfrom your {2} account to your local computer.\n\nStep 2. Select the '{0}' folder from\nyour local computer for the restore operation.",
                Constants.EXCH_BACKUP_FOLDER, "Exchange server", "Exchange server");

            toolTip1.ToolTipTitle = string.Format("Steps to select '{0}' folder:", Constants.EXCH_BACKUP_FOLDER);
            toolTip1.SetToolTip(this.pictExchRstHelp, sMessage);
        }

        private void pnlExchRestLocal_MouseHover(object sender, EventArgs e)
        {
            // Hovering the surrounding panel clears all tooltips, so the help text has to be set
            // again by another click on the icon.
            this.toolTip1.RemoveAll();
        }

        /// <summary>
        /// After a Yes confirmation, clears the on-screen selection, removes the Exchange backup
        /// set, and on success clears the location, hides both buttons and raises
        /// RefreshSchedulerScreen. The selection file written by SaveBackupSet is not deleted here.
        /// </summary>
        private void btnDeleteBkpset_Click(object sender, EventArgs e)
        {
            if (MessageBoxForm.Show(Util.GetMsg("Do you want to delete '{0}' ?\n\nNote: On deleting the backup set, the scheduled job for this backup set will also be deleted.",
                Constants.EXCH_BKPSET), string.Empty, MessageBoxFormButtons.YesNo) == DialogResult.Yes)
            {
                // Only the visible view is cleared; in the tree only the top-level nodes are set
                // to unchecked.
                if (lvwExchBackup.Visible)
                {
                    foreach (ListViewItem item in lvwExchBackup.m_ListViewControl.CheckedItems)
                    {
                        item.Checked = false;
                    }
                }
                else if (tvExchange.Visible)
                {
                    foreach (TreeNode item in tvExchange.Nodes)
                    {
                        item.Checked = false;
                    }
                }

                // When the removal fails, the location and buttons stay as they are and no refresh
                // event is raised.
                bool isDeleted = util.RemoveBackupSet(Constants.EXCH_BKPSET,BackupSetType.Backupset,ApplicationDetails.UserName);
                if (isDeleted)
                {
                    txtTempLocation.Text = string.Empty;
                    btnDeleteBkpset.Visible = false;
                    btnSaveBkpset.Visible = false;
                    if (RefreshSchedulerScreen != null)
                    {
                        RefreshSchedulerScreen();
                    }
                }
            }
        }

        /// <summary>
        /// Saves without opening the scheduler and confirms only when SaveBackupSet returns true.
        /// </summary>
        private void btnSaveBkpset_Click(object sender, EventArgs e)
        {
            if (SaveBackupSet())
            {
                MessageBoxForm.Show("Backupset content saved successfully.");
            }
        }
        /// <summary>
        /// Re-checks the saved selection from TmpExchangeBackupSet.txt in the view for the detected
        /// version. Entries that match nothing in the current view are ignored, and an empty file
        /// checks nothing.
        /// </summary>
        private void SetStoredValues()
        {
            string bkpset = string.Empty;
            // The path must match the one SaveBackupSet writes.
            util.Read_File_ASCII(string.Format("{0}\\{1}\\", ApplicationDetails.AppDataPath, "IBCOMMON"), "TmpExchangeBackupSet.txt", ref bkpset);
            string[] folders = null;
            if (sExchangeVersion == 2003 || sExchangeVersion == 2007 || sExchangeVersion == 2000)
            {
                // Example: "D_Srv\Annot\SG1\\\r\n" splits to "D_Srv\Annot\SG1". The two-character
                // prefix is then removed and CheckUncheckTree receives "Srv\Annot\SG1".
                folders = bkpset.Split(new string[] { "\\\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string folder in folders)
                {
                    // Entries of two characters or fewer have no path after the prefix.
                    if (folder.Length > 2)
                    {
                        CheckUncheckTree(tvExchange.Nodes, folder.Substring(2).TrimEnd(new char[] { '\\' }));
                    }
                }
            }
            else if (sExchangeVersion == 2010 || sExchangeVersion == 2013)
            {
                // Splits on char 8, the separator SaveBackupSet uses for 2010/2013.
                folders = bkpset.Split(new string[] { ((char)8).ToString() }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string folder in folders)
                {
                    // Matches by exact, case-sensitive item text; checking an item here fires no
                    // tree handler.
                    ListViewItem item = (from lstItem in lvwExchBackup.m_ListViewControl.Items.Cast<ListViewItem>() where folder.Equals(lstItem.Text) select lstItem).FirstOrDefault();
                    if (item != null)
                    {
                        item.Checked = true;
                    }
                }
            }
        }

        /// <summary>
        /// Follows a backslash-separated path down the tree one segment per level, expanding each
        /// matched ancestor, and checks the node that matches the last segment. Checking it raises
        /// tvExchange_AfterCheck, which also checks its children and updates its parent.
        /// </summary>
        private void CheckUncheckTree(TreeNodeCollection nodes, string text)
        {
            string[] texts = text.Split(new string[] { "\\" }, StringSplitOptions.RemoveEmptyEntries);
            foreach (TreeNode node in nodes)
            {
                // Only the first node with matching text is followed; a segment with no match ends
                // the walk silently.
                if (node.Text.Equals(texts[0]))
                {
                    // "Srv\Annot\SG1" at the top level matches "Srv", expands it, and recurses
                    // with "Annot\SG1", and then with "SG1", which is checked.
                    if (texts.Length > 1)
                    {
                        node.Expand();
                        CheckUncheckTree(node.Nodes, text.Substring(text.IndexOf('\\') + 1));
                        break;
                    }
                    node.Checked = true;
                    break;
                }
            }
        }


        #endregion
    }
}
