/*
 * Hosts two SQL Server screens in one control: a backup panel for choosing databases and saving
 * them as a backup set, and a restore panel for loading '.dmp' files and restoring them. Launch
 * opens the SQL login dialog, keeps the returned SQLInstance in objSqlInst and then sets up one
 * panel; the handlers here expect Launch to have run and ApplicationDetails to be set. On the
 * backup side, check changes keep a running byte total. A save checks free space, registers the
 * set and writes a text file; the schedule button saves and then raises LaunchSchedulerScreen. On
 * the restore side, each loaded file adds one entry to objSqlInst.m_Dmplist and one list row in
 * the same order, and the row index is used to read that list. The restore itself runs on a
 * BackgroundWorker, and per-file results come back through ReportProgress into the Status column.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using AdvancedBackup;
using IDComponent.Utility;
using ListViewControl;
using UserControls;
using BackupSetType = IDComponent.Utility.BackupSetType;
using MessageBox = UserControls.MessageBoxForm;
using Util = IDComponent.Utility.Util;

namespace AdvanceBackup.SQLServer
{
    /// <summary>
    /// This class handles the SQL Server Control
    /// </summary>
    
    public class SQLServerControl : UserControl
    {
        /// <summary>
        /// Index of the next m_Dmplist entry to show after a load. It goes up by one per loaded
        /// file, down by one per removed file, and back to 0 in Reset.
        /// </summary>
        int nGlobalindex;
        /// <summary>
        /// Row of lvwRstDatabases whose details are in the restore text boxes. The selection
        /// handler moves the highlight back here while bRevertSelection is set.
        /// </summary>
        int selectedIndex;
        /// <summary>
        /// Running total in bytes of the checked databases, kept by m_ListViewControl_ItemCheck.
        /// Launch sets it to 0 when the screen opens.
        /// </summary>
        private long bkpSize;
        /// <summary>
        /// Runs RestoreDB off the UI thread. RunWorkerAsync throws while the worker is busy, so
        /// btnRestore_Click disables the Restore button until RunWorkerCompleted turns it back on.
        /// </summary>
        private readonly BackgroundWorker bgWorkerRestore;
        /// <summary>
        /// Trace logger created in Launch. Handlers that log through this field instead of a local
        /// Util need Launch to have run first.
        /// </summary>
        private Util util;
        /// <summary>
        /// Server connection returned by the login dialog in Launch. Its server name and
        /// credentials feed the backup set, and its m_Dmplist holds the loaded dump entries that
        /// the restore rows mirror one for one.
        /// </summary>
        private SQLInstance objSqlInst;
        /// <summary>
        /// Replaced by a new dialog on each folder browse click, so only the most recent one stays
        /// referenced.
        /// </summary>
        private LocalFolderBrowseDialog folderBrowserDialog1;
        /// <summary>
        /// Set while RemoveDMPFile moves the selection itself, so the selection handler does not
        /// treat that move as a user click to revert.
        /// </summary>
        private bool bLoading;
        /// <summary>
        /// Set by txtDatabaseName_Leave when the database name is left empty. While it is true, the
        /// user cannot select another row.
        /// </summary>
        private bool bRevertSelection;
        /// <summary>
        /// Supplies AppDataPath, ExePath and UserName for trace logging and backup set files. It
        /// must be set before Launch, because almost every method reads it, including inside its
        /// catch block.
        /// </summary>
        public AppDetails ApplicationDetails { get; set; }
        /// <summary>
        /// True from the start of a restore until RunWorkerCompleted, and set false by Launch and
        /// Reset. Because it is public, the hosting form can read it to see whether a restore is
        /// running.
        /// </summary>
        public bool IsRestoreInProgress { get; set; }
        /// <summary>
        /// Column setup happens after InitializeComponent because it works on the inner list views
        /// the designer creates. The backup list uses checkboxes; the restore list uses single
        /// selection instead.
        /// </summary>
        public SQLServerControl()
        {
            InitializeComponent();

            lvwBkpDatabases.chk_Selectall.Visible = true;
            lvwBkpDatabases.m_ListViewControl.CheckBoxes = true;
            lvwBkpDatabases.m_ListViewControl.Columns.Clear();
            lvwBkpDatabases.m_ListViewControl.Columns.Add("Database Name", 417);
            lvwBkpDatabases.m_ListViewControl.Columns.Add("Size", 250);
            // Keeps bkpSize and the size label in step with every check change, including the ones
            // Launch makes in code when it re-checks a saved set.
            lvwBkpDatabases.m_ListViewControl.ItemCheck += m_ListViewControl_ItemCheck;

            lvwRstDatabases.m_ListViewControl.Columns.Clear();
            lvwRstDatabases.m_ListViewControl.CheckBoxes = false;
            lvwRstDatabases.m_ListViewControl.Columns.Add("Database Backup file", 317);
            lvwRstDatabases.m_ListViewControl.Columns.Add("Size", 112);
            lvwRstDatabases.m_ListViewControl.Columns.Add("Modified Date", 143);
            lvwRstDatabases.m_ListViewControl.Columns.Add("Status", 119);
            // Selection is the way the restore text boxes get filled from m_Dmplist.
            lvwRstDatabases.m_ListViewControl.SelectedIndexChanged += m_ListViewControl_SelectedIndexChanged;
            lvwRstDatabases.m_ListViewControl.KeyDown += m_ListViewControl_KeyDown;
            // With single selection, SelectedItems[0] and SelectedIndices[0] always mean the one
            // selected row.
            lvwRstDatabases.m_ListViewControl.MultiSelect = false;

            // The worker is created on the UI thread, so its ProgressChanged and
            // RunWorkerCompleted handlers run on the UI thread. That lets them update controls
            // directly.
            bgWorkerRestore = new BackgroundWorker();
            bgWorkerRestore.DoWork += bgWorkerRestore_DoWork;
            bgWorkerRestore.ProgressChanged += bgWorkerRestore_ProgressChanged;
            bgWorkerRestore.RunWorkerCompleted += bgWorkerRestore_RunWorkerCompleted;
            // Without this, the ReportProgress call made from UpdateProgress would throw
            // InvalidOperationException.
            bgWorkerRestore.WorkerReportsProgress = true;
        }

        #region Private Functions and Events

        /// <summary>
        /// Delete key removes the selected dump file. MultiSelect is off, so the loop visits at
        /// most one index.
        /// </summary>
        private void m_ListViewControl_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // KeyData includes the modifier keys, so it equals Keys.Delete only when Delete is
                // pressed alone; Shift+Delete removes nothing.
                if (e.KeyData == Keys.Delete && lvwRstDatabases.m_ListViewControl.SelectedItems.Count > 0)
                {
                    foreach (int index in lvwRstDatabases.m_ListViewControl.SelectedIndices)
                    {
                        // If the user answers No to the confirmation, this does nothing.
                        RemoveDMPFile(index);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Loads the stored restore details of the newly selected dump file into the text boxes.
        /// Row index and m_Dmplist index must stay in step, because the row index is used to read
        /// m_Dmplist.
        /// </summary>
        private void m_ListViewControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Comparing with selectedIndex skips events that report the row already shown. The
                // count check skips the empty-selection event raised when the old row is
                // deselected before the new one is selected.
                if (lvwRstDatabases.m_ListViewControl.SelectedItems.Count != 0 &&
                    lvwRstDatabases.m_ListViewControl.SelectedIndices[0] != selectedIndex)
                {
                    // An empty database name was left behind. The handler puts the selection back
                    // on the old row and refocuses the name box, so the name must be filled in
                    // before moving on.
                    if (!bLoading && bRevertSelection)
                    {
                        lvwRstDatabases.m_ListViewControl.Items[selectedIndex].Selected = true;
                        txtDatabaseName.Focus();
                        return;
                    }
                    // The row index is valid here because LoadSelectedDMPFiles appends to
                    // m_Dmplist and to the list together, and RemoveDMPFile removes from both.
                    string sDataFile = objSqlInst.m_Dmplist[lvwRstDatabases.m_ListViewControl.SelectedItems[0].Index].sDMPDataPath;
                    string sLogFile = objSqlInst.m_Dmplist[lvwRstDatabases.m_ListViewControl.SelectedItems[0].Index].sDMPLogPath;
                    string sRstDBName = objSqlInst.m_Dmplist[lvwRstDatabases.m_ListViewControl.SelectedItems[0].Index].sRstDataBaseName;
                    string sRstDataPath = objSqlInst.m_Dmplist[lvwRstDatabases.m_ListViewControl.SelectedItems[0].Index].sRstDataPath;
                    string sRstLogPath = objSqlInst.m_Dmplist[lvwRstDatabases.m_ListViewControl.SelectedItems[0].Index].sRstLogPath;
                    string sDMPName = objSqlInst.m_Dmplist[lvwRstDatabases.m_ListViewControl.SelectedItems[0].Index].sDMPName;
                    // The source data and log paths recorded in the dump are shown unchanged, in
                    // read-only boxes.
                    txtDataFileName.Text = sDataFile;
                    txtLogFileName.Text = sLogFile;
                    // A null field is skipped, so that box keeps whatever text it showed before.
                    if (sRstDBName != null)
                    {
                        // Removes the square brackets kept around the stored name, so "[Sales]" is
                        // shown as "Sales".
                        txtDatabaseName.Text = sRstDBName.TrimStart('[').TrimEnd(']');
                    }
                    if (sRstDataPath != null)
                    {
                        // Keeps only the folder part of the path: "C:\Data\Sales.mdf" becomes
                        // "C:\Data". A path with no backslash makes Substring throw, and the catch
                        // below logs it.
                        txtRstDataFileName.Text = sRstDataPath.Substring(0, sRstDataPath.LastIndexOf('\\'));
                    }
                    // Unlike the data path, an empty log path is skipped here too.
                    if (!string.IsNullOrEmpty(sRstLogPath))
                    {
                        txtRstLogFileName.Text = sRstLogPath.Substring(0, sRstLogPath.LastIndexOf('\\'));
                    }
                    // Shows only the file name: "D:\Dumps\Sales.dmp" becomes "Sales.dmp".
                    lblDMPFileName.Text = sDMPName.Substring(sDMPName.LastIndexOf(@"\") + 1);
                    // Recorded last, so a failure above keeps the previous row as the revert
                    // target.
                    selectedIndex = lvwRstDatabases.m_ListViewControl.SelectedIndices[0];
                }
            }
            catch (Exception ex)
            {
                // Logs through a local Util built from ApplicationDetails rather than through the
                // util field.
                Util util = new Util(ApplicationDetails.AppDataPath, ApplicationDetails.ExePath);
                util.Write_Trace("m_ListViewControl_SelectedIndexChanged. Reason : " + ex.ToString());
            }
        }

        /// <summary>
        /// ItemCheck fires before the check state changes, so the handler reads e.NewValue. The
        /// row's formatted size is added to or taken from the running total.
        /// </summary>
        private void m_ListViewControl_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            try
            {
                long sizeinbytes = 0;
                // The Size column holds text formatted by Util.FormatSize, so it is turned back
                // into bytes before adding.
                sizeinbytes = Util.GetSizeinBytes(lvwBkpDatabases.m_ListViewControl.Items[e.Index].SubItems[1].Text);
                // CheckState.Indeterminate matches neither branch and leaves the total unchanged.
                if (e.NewValue == CheckState.Checked)
                {
                    // Example: with rows of 1,048,576 and 524,288 bytes checked, bkpSize is
                    // 1,572,864; unchecking the first row leaves 524,288, as far as GetSizeinBytes
                    // gives back the formatted value.
                    bkpSize = bkpSize + sizeinbytes;
                }
                else if (e.NewValue == CheckState.Unchecked)
                {
                    bkpSize = bkpSize - sizeinbytes;
                }

                // CheckIsSpaceAvailable later parses this label text back into bytes.
                lblBkpSizeValue.Text = Util.FormatSize(bkpSize);
                // Repaints the size label at once, which matters during "select all" when many
                // rows are checked in a row.
                Application.DoEvents();
            }
            catch (Exception ex)
            {
                Util util = new Util(ApplicationDetails.AppDataPath, ApplicationDetails.ExePath);
                util.Write_Trace("m_ListViewControl_ItemCheck. Reason : " + ex.ToString());
            }
        }

        /// <summary>
        /// Compares the shown backup size with the free space on the destination drive. It returns
        /// true when no destination is set, and false when the check itself throws.
        /// </summary>
        private bool CheckIsSpaceAvailable()
        {
            // A local Util is used for logging, so this check does not depend on the util field.
            Util util = new Util(ApplicationDetails.AppDataPath, ApplicationDetails.ExePath);
            try
            {
                // Because of Trim, a destination made only of spaces counts as unset, and the
                // check passes.
                string destpath = txtbox_RestoreDestination.Text.Trim();
                if (!string.IsNullOrEmpty(destpath))
                {
                    // The first character of the destination path is taken as the drive letter, as
                    // in "E:\Backups" giving "E". A network path does not start with a drive
                    // letter.
                    string driveletter = destpath.Substring(0, 1);
                    // DriveInfo accepts a single letter such as "E". If the first character is not
                    // a letter, the constructor throws, and the catch turns that into false.
                    DriveInfo info = new DriveInfo(driveletter);

                    // The size is read back from the label text, so it is only as exact as the
                    // label's formatting.
                    long backupdatasize = Util.GetSizeinBytes(lblBkpSizeValue.Text.Trim());
                    // Example: 3 GB shown against 2 GB free shows the message and returns false;
                    // equal sizes pass.
                    if (backupdatasize > info.AvailableFreeSpace)
                    {
                        MessageBox.Show("The backup set size is more than available free space in drive.");
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {

                util.Write_Trace("Error in CheckIsSpaceAvailable, Reason:" + ex.ToString());
                return false;
            }
            return true;
        }
        #endregion

        #region Controls Events

        /// <summary>
        /// Adds more dump files to a restore list that is already open, using the same dialog
        /// settings as the restore branch of Launch.
        /// </summary>
        private void btnBrowseDMP_Click(object sender, EventArgs e)
        {
            try
            {
                LocalFileBrowseDialog browseFileDlg = new LocalFileBrowseDialog();
                browseFileDlg.Filter = "*.dmp";
                browseFileDlg.IsMultiSelect = true;
                browseFileDlg.IncludeNetworkDrive = false;
                browseFileDlg.Caption = "Select the database backup file ('.dmp') to be restored to your MS SQL Server";
                if (browseFileDlg.ShowDialog() == DialogResult.OK)
                {
                    // The chosen paths go through the same load path as the first load in Launch.
                    LoadSelectedDMPFiles(browseFileDlg.FileNames.ToArray());
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Loads each chosen dump file into objSqlInst and adds one row per file to the restore
        /// list, then selects the last row.
        /// </summary>
        private void LoadSelectedDMPFiles(string[] dmpFiles)
        {
            try
            {
                string error;
                Thread t1;
                foreach (var dmpFile in dmpFiles)
                {
                    // objSqlInst is given the log file names and the dump path before each load,
                    // because LoadintoStructure takes its input from these properties.
                    error = string.Empty;

                    objSqlInst.AppPath = Application.StartupPath;
                    objSqlInst.TraceFile = "SQLAttachTraceFile.txt";
                    objSqlInst.OutputLog = "SQLAttachLog.txt";
                    objSqlInst.ErrorLog = "SQLErrorAttachFile.txt";
                    // Error is set to an empty string before every load.
                    objSqlInst.Error = error;
                    objSqlInst.Database = dmpFile;

                    // A dump file already in the list is skipped; the files after it in the same
                    // choice are loaded.
                    if (objSqlInst.m_Dmplist != null && objSqlInst.m_Dmplist.Count > 0 &&
                        objSqlInst.m_Dmplist.Any(item => item.sDMPName.Equals(dmpFile)))
                        continue;

                    // The wait cursor stays on for all the files and is put back once, by the
                    // finally block.
                    Cursor = Cursors.WaitCursor;
                    // The load runs on its own thread while this loop pumps messages every 100 ms.
                    // The window keeps repainting, but the method does not continue until the load
                    // ends.
                    t1 = new Thread(objSqlInst.LoadintoStructure);
                    t1.Start();
                    while (t1.IsAlive)
                    {
                        Application.DoEvents();
                        Thread.Sleep(100);
                    }

                    // The loaded entry is read at nGlobalindex, which expects each load to add
                    // exactly one entry at the end of m_Dmplist.
                    string sDataFile = objSqlInst.m_Dmplist[nGlobalindex].sDMPDataPath;
                    string sLogFile = objSqlInst.m_Dmplist[nGlobalindex].sDMPLogPath;
                    string sRstDBName = objSqlInst.m_Dmplist[nGlobalindex].sRstDataBaseName;
                    string sRstDataPath = objSqlInst.m_Dmplist[nGlobalindex].sRstDataPath;
                    string sRstLogPath = objSqlInst.m_Dmplist[nGlobalindex].sRstLogPath;
                    string sDMPName = objSqlInst.m_Dmplist[nGlobalindex].sDMPName;
                    // Unlike the selection handler, this step skips a null or empty dump name.
                    if (!string.IsNullOrEmpty(sDMPName)) lblDMPFileName.Text = sDMPName.Substring((sDMPName.LastIndexOf(@"\") + 1));
                    txtDataFileName.Text = sDataFile;
                    txtLogFileName.Text = sLogFile;
                    if (sRstDBName != null)
                        txtDatabaseName.Text = sRstDBName.Substring(1, (sRstDBName.Length - 2));
                    if (sRstDataPath != null)
                    {
                        // Keeps the folder part, for example "C:\Data\Sales.mdf" gives "C:\Data".
                        string path = sRstDataPath.Substring(0, sRstDataPath.LastIndexOf('\\'));
                        // A folder that does not exist on this machine is shown as empty, so the
                        // user has to choose a target folder.
                        if (Directory.Exists(path))
                        {
                            txtRstDataFileName.Text = path;
                        }
                        else
                        {
                            txtRstDataFileName.Text = string.Empty;
                        }
                    }
                    if (sRstLogPath != null)
                    {
                        string path = sRstLogPath.Substring(0, sRstLogPath.LastIndexOf('\\'));
                        if (Directory.Exists(path))
                        {
                            txtRstLogFileName.Text = path;
                        }
                        else
                        {
                            txtRstLogFileName.Text = string.Empty;
                        }
                    }
                    // Advanced only after a load is read back. A skipped duplicate does not move
                    // it, and an exception exits the loop before this line.
                    nGlobalindex++;
                   
                    var file = new FileInfo(dmpFile);
                    long fs = Convert.ToInt64(file.Length);
                    string filesize = Util.FormatSize(fs);
                    // ToString uses the current culture's default date and time format.
                    string filemodlastWrite = File.GetLastWriteTime(dmpFile).ToString();
                    var item = new ListViewItem
                                   {
                                       Text = dmpFile
                                   };
                    item.SubItems.Add(filesize);
                    item.SubItems.Add(filemodlastWrite);
                    // Empty Status cell. ProgressChanged later writes "Completed" or "Failed" into
                    // this fourth column, SubItems[3].
                    item.SubItems.Add(string.Empty);
                    // Inserting at Count adds the row at the end, keeping row order the same as
                    // m_Dmplist order.
                    lvwRstDatabases.m_ListViewControl.Items.Insert(lvwRstDatabases.m_ListViewControl.Items.Count,
                                                                   item);
                }

                // If every chosen file was a duplicate, the last existing row is still selected
                // again.
                if (lvwRstDatabases.m_ListViewControl.Items.Count > 0)
                {
                    // Selecting the last row fires the selection handler, which fills the boxes
                    // for the file added last.
                    lvwRstDatabases.m_ListViewControl.Items[lvwRstDatabases.m_ListViewControl.Items.Count - 1].Selected =
                        true;
                    // Focus moves to the list so the Delete key works on the selected row straight
                    // away.
                    lvwRstDatabases.m_ListViewControl.Focus();
                }
            }
            catch (Exception ex)
            {
                Util util = new Util(ApplicationDetails.AppDataPath, ApplicationDetails.ExePath);
                util.Write_Trace("LoadSelectedDMPFiles. Reason : " + ex.ToString());
            }
            finally
            {
                // Runs after success and after failure, so this method never leaves the wait
                // cursor showing.
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// After a folder is chosen, it is saved straight into the selected dump entry.
        /// </summary>
        private void pictDataBrowse_Click(object sender, EventArgs e)
        {
            try
            {
                folderBrowserDialog1 = new LocalFolderBrowseDialog
                                           {
                                               Caption = "Select folder - Data file location"
                                           };
                if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
                {
                    // The folder is stored without a trailing backslash; SaveDatabaseDetails adds
                    // it.
                    txtRstDataFileName.Text = folderBrowserDialog1.SelectedFolder.Trim();
                    // Saving at once keeps the choice when another row is selected, because the
                    // selection handler reloads the boxes from m_Dmplist.
                    SaveDatabaseDetails();
                }
            }
            catch (Exception ex)
            {
                Util util = new Util(ApplicationDetails.AppDataPath, ApplicationDetails.ExePath);
                util.Write_Trace("pictDataBrowse_Click. Reason : " + ex.ToString());
            }
        }

        /// <summary>
        /// Same steps as the data folder browse, for the transaction log folder.
        /// </summary>
        private void pictLogBrowse_Click(object sender, EventArgs e)
        {
            try
            {
                folderBrowserDialog1 = new LocalFolderBrowseDialog
                                           {
                                               Caption = "Select folder - Log file location"
                                           };
                if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
                {
                    txtRstLogFileName.Text = folderBrowserDialog1.SelectedFolder.Trim();
                    SaveDatabaseDetails();
                }
            }
            catch (Exception ex)
            {
                Util util = new Util(ApplicationDetails.AppDataPath, ApplicationDetails.ExePath);
                util.Write_Trace("pictLogBrowse_Click. Reason : " + ex.ToString());
            }
        }

        /// <summary>
        /// Writes the edited name and folders into the m_Dmplist entry of the selected row. Each
        /// folder gets a trailing backslash, and the entry is found by the row's dump path.
        /// </summary>
        private void SaveDatabaseDetails()
        {
            try
            {
                // With no row selected, nothing is saved.
                if (lvwRstDatabases.m_ListViewControl.SelectedItems.Count > 0)
                {
                    // Example: name "Sales" with folders "D:\Data" and "D:\Logs" is passed as
                    // "Sales", "D:\Data\" and "D:\Logs\". m_Dmplist goes by ref, so the call may
                    // replace the list object itself.
                    objSqlInst.Savedatabasedetails(
                        ref
                        objSqlInst.m_Dmplist, lvwRstDatabases.m_ListViewControl.SelectedItems[0].Text, txtDatabaseName.Text,
                        txtRstDataFileName.Text + "\\", txtRstLogFileName.Text + "\\");
                }
            }
            catch (Exception ex)
            {
                Util util = new Util(ApplicationDetails.AppDataPath, ApplicationDetails.ExePath);
                util.Write_Trace("SaveDatabaseDetails. Reason : " + ex.ToString());
            }
        }

        /// <summary>
        /// Asks for a SQL Server login first and returns false if it is cancelled. Then it sets up
        /// either the backup panel, or the restore panel after at least one dump file is chosen.
        /// </summary>
        public bool Launch(bool isBackup)
        {
            // Sets the util field that later handlers log through.
            util = new Util(ApplicationDetails.AppDataPath, ApplicationDetails.ExePath);
            try
            {
                // Hidden at the start and shown again further down only when a saved set exists
                // for this server.
                btnSaveBkpset.Visible = false;
                btnDeleteBkpset.Visible = false;
                SQLLogin sqlLogin = null;
                // Reset before saved databases are checked again, because each of those checks
                // adds its size through ItemCheck.
                bkpSize = 0;
                IsRestoreInProgress = false;
                sqlLogin = new SQLLogin();

                // Cancelling the login returns false before any panel is shown, and objSqlInst
                // keeps its earlier value.
                if (sqlLogin.ShowDialog() == DialogResult.OK)
                {
                    objSqlInst = sqlLogin.SQLInstance;
                }
                else
                {
                    return false;
                }

                if (isBackup)
                {
                    Parent.Cursor = Cursors.WaitCursor;
                    // Both panels sit at the same location inside pnlSqlServer, so BringToFront
                    // and Visible decide which one is seen.
                    pnlSqlBackup.BringToFront();
                    pnlSqlBackup.Visible = true;
                    // The controls are placed one after another from the right edge of the
                    // previous control, so the layout follows the label widths.
                    txtbox_RestoreDestination.Left = lblLocalBkpPath.Right + 5;
                    pic_RestoreLocal.Left = txtbox_RestoreDestination.Right + 5;
                    pictBrowseHelp.Left = pic_RestoreLocal.Right + 10;
                    lblBkpSizeValue.Left = lblBkpSize.Right + 5;
                    btnDeleteBkpset.Left = btnSaveBkpset.Right + 5;
                    // The chained assignment lines up the Save and Delete buttons with the
                    // schedule button.
                    btnSaveBkpset.Top = btnDeleteBkpset.Top = btnSqlBkpSchNow.Top;
                }
                else
                {
                    var browseFileDlg = new LocalFileBrowseDialog();
                    browseFileDlg.IsMultiSelect = true;
                    browseFileDlg.IncludeNetworkDrive = false;
                    browseFileDlg.Filter = "*.dmp";
                    browseFileDlg.Caption = "Select the database backup file ('.dmp') to be restored to your MS SQL Server";
                    // Restore mode needs at least one file. Cancelling, or choosing none, returns
                    // false and no panel is shown.
                    if (browseFileDlg.ShowDialog() == DialogResult.OK &&
                        browseFileDlg.FileNames != null && browseFileDlg.FileNames.Count > 0)
                    {
                        Parent.Cursor = Cursors.WaitCursor;
                        LoadSelectedDMPFiles(browseFileDlg.FileNames.ToArray());
                        Parent.Cursor = Cursors.Default;
                    }
                    else
                    {
                        return false;
                    }

                    pnlSqlRestore.BringToFront();
                    pnlSqlRestore.Visible = true;
                    // Puts the add button just below the list, and the progress label 10 pixels
                    // below the details table.
                    btnBrowseDMP.Top = lvwRstDatabases.Bottom;
                    lblRestoreProgress.Top = tableLayoutPanel1.Bottom + 10;
                }

                BringToFront();
                
                if (isBackup)
                {
                    // Clearing items does not raise ItemCheck, so bkpSize is untouched here; it
                    // was already set to 0 above.
                    lvwBkpDatabases.m_ListViewControl.Items.Clear();
                    // The database list comes from the login dialog that was just confirmed.
                    var databases = sqlLogin.Databases;
                    if (databases != null && databases.Count > 0)
                    {
                        databases.ForEach(database =>
                            {
                                var item = new ListViewItem();
                                item.Text = database.Name;
                                long dbSize = 0;
                                long.TryParse(database.Size, out dbSize);
                                // The database size is parsed as kilobytes and multiplied by 1024:
                                // "2048" becomes 2,097,152 bytes. Text that fails to parse shows
                                // as 0.
                                item.SubItems.Add(Util.FormatSize(dbSize * 1024));
                                lvwBkpDatabases.m_ListViewControl.Items.Add(item);
                            });
                        // The backup set name is the prefix plus the server name, with each
                        // backslash turned into "##". For example, server "HOST\SQLEXPRESS" gives
                        // prefix + "(HOST##SQLEXPRESS)". The same name is built in the save,
                        // schedule and delete handlers.
                        var xmlData = util.GetSQLBackupsetContent(ApplicationDetails.UserName, string.Format("{0}({1})", Constants.SQL_BKPSET, objSqlInst.ServerName.Replace("\\", "##")));
                        // With no saved content, no database is checked and the destination box
                        // keeps its current text.
                        if (xmlData.Count > 0)
                        {
                            if (xmlData["LocalPath"] != null)
                            {
                                txtbox_RestoreDestination.Text = xmlData["LocalPath"].ToString();
                            }
                            // The type check skips a Databases value that is not a string array.
                            if (xmlData["Databases"] != null && xmlData["Databases"] is string[])
                            {
                                var dbArray = xmlData["Databases"] as string[];
                                foreach (ListViewItem item in lvwBkpDatabases.m_ListViewControl.Items)
                                {
                                    // Databases stored in the saved set are checked again, which
                                    // also adds their sizes to the running total through
                                    // ItemCheck.
                                    if (new List<string>(dbArray).Contains(item.Text))
                                        item.Checked = true;
                                }
                            }
                        }

                        var backupsets = new List<string>();
                        var type = Convert.ToInt32(BackupSetType.Database);
                        // backupsets is passed by ref and then searched for this server's set
                        // name.
                        util.ReadXMLBackupset(ApplicationDetails.UserName, ref backupsets, type);
                        // Save and Delete buttons appear only when a backup set already exists for
                        // this server.
                        if (backupsets.Count > 0 &&
                            backupsets.Contains(string.Format("{0}({1})", Constants.SQL_BKPSET, objSqlInst.ServerName.Replace("\\", "##"))))
                        {
                            btnSaveBkpset.Visible = true;
                            btnDeleteBkpset.Visible = true;
                        }
                    }
                }
                // Both modes reach this point only after the login and, for restore, at least one
                // loaded file.
                return true;

            }
            catch (Exception ex)
            {
                // Any exception during setup is logged, and Launch reports failure.
                util.Write_Trace("Error in SQL Launch. Reason : " + ex.ToString());
                return false;
            }
            finally
            {
                // Runs on every return, including the early false ones, so the parent cursor is
                // always restored.
                Parent.Cursor = Cursors.Default;
            }
        }


        /// <summary>
        /// The set is saved before the scheduler opens, so the scheduler always gets the current
        /// selection.
        /// </summary>
        private void btnSqlBkpSchNow_Click(object sender, EventArgs e)
        {
            try
            {
                // A failed save, whether from no destination, too little space or a write error,
                // stops here without opening the scheduler.
                if (SaveBackupSet())
                {
                    var backupset = String.Format("{0}({1})", Constants.SQL_BKPSET, objSqlInst.ServerName.Replace(@"\", @"##"));
                    // With no subscriber, nothing happens after the save.
                    if (LaunchSchedulerScreen != null) LaunchSchedulerScreen(new ScheduleEventArgs { BackupSet = backupset });
                }
            }
            catch (Exception ex)
            {
                util.Write_Trace("Error in SQL btnSqlBkpSchNow_Click. Reason : " + ex.ToString());
            }
        }

        /// <summary>
        /// Stops on a missing destination or too little free space. Otherwise it registers the set,
        /// then writes server, user, encrypted password, local path and one line per checked
        /// database to the set's data file in Unicode.
        /// </summary>
        private bool SaveBackupSet()
        {
            try
            {
                // The destination box is read only and gets text from the folder dialog, so an
                // empty box means no folder was chosen.
                if (string.IsNullOrEmpty(txtbox_RestoreDestination.Text))
                {
                    MessageBox.Show("Select a location for SQL Server backup operation.");
                    return false;
                }
                // CheckIsSpaceAvailable shows its own message when space is short.
                if (!CheckIsSpaceAvailable()) return false;
                var files = new List<string>();

                // CheckedItems follows list order, so the databases are written in the order they
                // are shown.
                foreach (ListViewItem oListItem in lvwBkpDatabases.m_ListViewControl.CheckedItems)
                {
                    if (oListItem != null) files.Add(oListItem.Text);

                }
                var backupsetname = String.Format("{0}({1})", Constants.SQL_BKPSET, objSqlInst.ServerName.Replace(@"\", @"##"));
                // The set is registered first, and the data file is written only if that succeeds.
                if (util.WriteBackupSetXML(backupsetname, ApplicationDetails.UserName, BackupSetType.Database))
                {
                    // Example: server "HOST" with two databases gives the lines Server=HOST,
                    // Username=..., Password=<encrypted>, LocalPath=E:\Backups, then "Sales" and
                    // "Hr", each on its own line.
                    var strContent = string.Format("Server={0}", objSqlInst.ServerName);
                    strContent = string.Format("{0}\r\n{1}", strContent, "Username=" + objSqlInst.Username);
                    strContent = string.Format("{0}\r\n{1}", strContent, "Password=" + Util.EncryptPwd(objSqlInst.Password));
                    strContent = string.Format("{0}\r\n{1}", strContent, "LocalPath=" + txtbox_RestoreDestination.Text);
                    // With no database checked, the joined text is empty, so the content ends with
                    // a line break after LocalPath.
                    strContent = string.Format("{0}\r\n{1}", strContent, string.Join(Environment.NewLine, files.ToArray()));
                    var backupsetFile = util.GetBackupsetFilename(backupsetname, ApplicationDetails.UserName, false);

                    // Written under AppDataPath\IBCOMMON\<UserName>\ as the set's file name plus
                    // "_bkpdata.txt", in UTF-16 (Encoding.Unicode).
                    if (!util.WriteFile(ApplicationDetails.AppDataPath + @"\" + "IBCOMMON" + @"\" + ApplicationDetails.UserName + @"\", backupsetFile + "_bkpdata.txt", strContent, System.Text.Encoding.Unicode))
                    {
                        MessageBox.Show("Error while writing backup set.");
                        return false;
                    }
                }
                else
                {
                    MessageBox.Show("Error while writing backup set.");
                    return false;
                }
            }
            catch (Exception ex)
            {
                util.Write_Trace("Error in SQL SaveBackupSet. Reason : " + ex.ToString());
                return false;
            }
            return true;
        }

        /// <summary>
        /// All listed files are restored, not only the selected one. The error log is deleted
        /// first, so whether it exists afterwards shows whether this run had errors.
        /// </summary>
        private void btnRestore_Click(object sender, EventArgs e)
        {
            try
            {
                // An empty list shows a message instead of starting the worker.
                if (lvwRstDatabases.m_ListViewControl.Items.Count > 0)
                {
                    var selectedFiles = new List<string>();

                    foreach (ListViewItem item in lvwRstDatabases.m_ListViewControl.Items)
                    {
                        selectedFiles.Add(item.Text);
                    }

                    lblRestoreProgress.Visible = true;
                    btnViewErrorLog.Visible = false;
                    btnRestore.Enabled = false;
                    // The flag stays true until RunWorkerCompleted clears it.
                    IsRestoreInProgress = true;

                    string sErrLog = "\\SQLRestoreError.txt";
                    string path = string.Format("{0}\\{1}\\{2}", ApplicationDetails.AppDataPath, "IBCOMMON", sErrLog);
                    Util.Delete(false, path);

                    foreach (ListViewItem item in lvwRstDatabases.m_ListViewControl.Items)
                    {
                        // Clears the Status column from any earlier run.
                        item.SubItems[3].Text = string.Empty;
                    }
                    // Adding files is blocked during a restore because the worker is using the
                    // file list.
                    btnBrowseDMP.Enabled = false;
                    // The path list reaches DoWork as e.Argument.
                    bgWorkerRestore.RunWorkerAsync(selectedFiles);
                }
                else
                {
                    MessageBox.Show("Select dmp file(s) to restore.");
                }
            }
            catch (Exception ex)
            {
                util.Write_Trace("Error in SQL btnRestore_Click. Reason : " + ex.ToString());
            }
        }

        /// <summary>
        /// Sets the backup destination. The box is read only and ignores editing keys, so this
        /// dialog is the way to fill it.
        /// </summary>
        private void pic_RestoreLocal_Click(object sender, EventArgs e)
        {
            try
            {
                folderBrowserDialog1 = new LocalFolderBrowseDialog();
                folderBrowserDialog1.Caption = "Select the local backup location";

                if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
                {
                    txtbox_RestoreDestination.Text = folderBrowserDialog1.SelectedFolder.Trim();
                }
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Removes one dump file from the list and from m_Dmplist after the user confirms. The
        /// m_Dmplist entry is matched by path, because list rows and m_Dmplist entries are only
        /// linked by order.
        /// </summary>
        private bool RemoveDMPFile(int index)
        {
            Util util = new Util(ApplicationDetails.AppDataPath, ApplicationDetails.ExePath);
            try
            {
                // A negative index returns false without asking the user.
                if (index < 0) return false;
                if (MessageBox.Show("Do you want to remove selected 'dmp' file from the list?", "",
                                    MessageBoxFormButtons.YesNo) == DialogResult.Yes)
                {
                    string dmpName = lvwRstDatabases.m_ListViewControl.Items[index].Text;
                    // First throws when no entry has this path. The catch then logs it and returns
                    // false before anything is removed.
                    SQLInstance.DMPDetails itemToRemove =
                        objSqlInst.m_Dmplist.Cast<SQLInstance.DMPDetails>().Where(dmp => dmp.sDMPName.Equals(dmpName))
                            .First();
                    // The row and its entry are both removed, so later row indexes still match
                    // m_Dmplist indexes.
                    lvwRstDatabases.m_ListViewControl.Items.Remove(lvwRstDatabases.m_ListViewControl.Items[index]);
                    objSqlInst.m_Dmplist.Remove(itemToRemove);

                    // The boxes are cleared so the removed file's details do not stay on screen;
                    // selecting a neighbour fills them again.
                    txtDatabaseName.Text = string.Empty;
                    txtDataFileName.Text = string.Empty;
                    txtLogFileName.Text = string.Empty;
                    txtRstDataFileName.Text = string.Empty;
                    txtRstLogFileName.Text = string.Empty;
                    bLoading = true;
                    // -1 matches no row, so the selection handler treats the next selection as new
                    // and loads it.
                    selectedIndex = -1;
                    if (lvwRstDatabases.m_ListViewControl.Items.Count > 0)
                    {
                        // Selects the row before the removed one, or the new first row when the
                        // first row was removed.
                        int nIndex = index > 0 ? index - 1 : index;
                        // Example: with rows 0 to 2, removing row 2 selects row 1, and removing
                        // row 0 selects the row that was 1 and is now 0.
                        lvwRstDatabases.m_ListViewControl.Items[nIndex].Selected = true;
                    }
                    // Keeps nGlobalindex equal to the number of loaded entries, so the next load
                    // reads the new last entry.
                    nGlobalindex--;
                    bLoading = false;
                    return true;
                }
            }
            catch (Exception ex)
            {
                util.Write_Trace("RemoveDMPFile. Reason : " + ex.ToString());
            }
            return false;
        }

        /// <summary>
        /// Clears both panels and the load index so the control can be used again with a new login.
        /// </summary>
        public void Reset()
        {
            try
            {
                // bkpSize itself is not changed here; Launch sets it to 0 when the screen opens
                // again.
                lblBkpSizeValue.Text = "0 B";
                lvwBkpDatabases.m_ListViewControl.Items.Clear();
                txtbox_RestoreDestination.Text = string.Empty;
                txtDatabaseName.Text = string.Empty;
                txtDataFileName.Text = string.Empty;
                txtLogFileName.Text = string.Empty;
                txtRstDataFileName.Text = string.Empty;
                txtRstLogFileName.Text = string.Empty;
                lvwRstDatabases.m_ListViewControl.Items.Clear();
                // Back to 0 so the next load reads the first entry of a fresh m_Dmplist.
                nGlobalindex = 0;
                lblRestoreProgress.Visible = false;
                IsRestoreInProgress = false;
                btnViewErrorLog.Visible = false;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Raised by the schedule button, after a successful save, with the backup set name.
        /// </summary>
        public event LaunchScheduleHandler LaunchSchedulerScreen;

        /// <summary>
        /// Raised with no arguments after a backup set has been deleted.
        /// </summary>
        public event RefreshScheduleHandler RefreshSchedulerScreen;

        /// <summary>
        /// Makes the path boxes accept only caret movement keys, so their text can only change
        /// through the folder dialogs.
        /// </summary>
        private void txtbox_AvoidKeyEvents(object sender, KeyEventArgs e)
        {
            try
            {
                // Every other key is marked handled, including Delete and Backspace.
                if (e.KeyCode != Keys.Right && e.KeyCode != Keys.Left && e.KeyCode != Keys.Home && e.KeyCode != Keys.End)
                {
                    e.Handled = true;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// An empty name blocks switching to another row; a non-empty name is saved to the selected
        /// entry, which is then deselected.
        /// </summary>
        private void txtDatabaseName_Leave(object sender, EventArgs e)
        {
            try
            {
                // Only empty text is rejected, so a name made of spaces is accepted.
                if (string.IsNullOrEmpty(txtDatabaseName.Text))
                {
                    MessageBox.Show("Database name should not be empty.");
                    bRevertSelection = true;
                    return;
                }
                bRevertSelection = false;
                // The name is saved together with both folder boxes, each given a trailing
                // backslash.
                SaveDatabaseDetails();
                // Deselecting raises SelectedIndexChanged with no selected item, which the handler
                // skips.
                lvwRstDatabases.m_ListViewControl.Items[selectedIndex].Selected = false;
            }
            catch (Exception)
            {
            }

        }

        /// <summary>
        /// Runs on the UI thread when the restore ends. It turns the controls back on and shows the
        /// error log button only if the log file was created.
        /// </summary>
        private void bgWorkerRestore_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // Turns back on the controls that btnRestore_Click turned off.
                btnBrowseDMP.Enabled = true;
                btnRestore.Enabled = true;
                lblRestoreProgress.Visible = false;
                IsRestoreInProgress = false;
                string sErrLog = "SQLRestoreError.txt";
                string path = string.Format("{0}\\{1}\\{2}", ApplicationDetails.AppDataPath, "IBCOMMON", sErrLog);
                btnViewErrorLog.Visible = File.Exists(path);
                // Shown whether or not individual files failed; the Status column and the error
                // log button show the details.
                MessageBox.Show("SQL database restore operation has completed.");
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Progress 100 marks the file "Completed"; any other value marks it "Failed". The row is
        /// found by comparing its text with the dump path sent as UserState.
        /// </summary>
        private void bgWorkerRestore_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            string status;
            try
            {
                // UserState is the AsyncState that UpdateProgress passed on.
                string dmpfile = e.UserState.ToString();
                // Example: a report of 100 shows "Completed", and a report of 0 shows "Failed".
                status = e.ProgressPercentage == 100 ? "Completed" : "Failed";
                // Gives the index of the first row whose text equals the reported path.
                var selectedItem = (from ListViewItem item in lvwRstDatabases.m_ListViewControl.Items where item.Text.Equals(dmpfile) select item).Select(item => lvwRstDatabases.m_ListViewControl.Items.IndexOf(item)).FirstOrDefault();
                lvwRstDatabases.m_ListViewControl.Items[selectedItem].SubItems[3].Text = status;
            }
            catch (Exception)
            {

            }

        }

        /// <summary>
        /// Runs on the worker thread. RestoreDB calls UpdateProgress for each file, so
        /// UpdateProgress runs on that thread too.
        /// </summary>
        private void bgWorkerRestore_DoWork(object sender, DoWorkEventArgs e)
        {

            try
            {
                // Any other argument type does nothing, and the run completes at once.
                if (e.Argument is List<string>)
                {
                    var dmpFiles = e.Argument as List<string>;
                    // dmpFiles goes by ref, and UpdateProgress is passed as the callback for each
                    // file.
                    objSqlInst.RestoreDB(ref dmpFiles, UpdateProgress);
                }

            }
            catch (Exception ex)
            {
                // An exception ends the run; RunWorkerCompleted still follows and turns the
                // controls back on.
                util.Write_Trace("Error in bgWorkerRestore_DoWork, Reason : " + ex.ToString());
            }
        }

        /// <summary>
        /// Passes the file's result to the UI thread through ReportProgress: 100 if the async
        /// result completed, 0 if not.
        /// </summary>
        public void UpdateProgress(IAsyncResult asyncres)
        {
            try
            {
                // IsCompleted false reports 0, which ProgressChanged shows as "Failed".
                int val = asyncres.IsCompleted ? 100 : 0;
                // AsyncState carries the value that ProgressChanged compares with row text to find
                // the row.
                bgWorkerRestore.ReportProgress(val, asyncres.AsyncState);
            }
            catch (Exception ex)
            {
                util.Write_Trace("Error in UpdateProgress, Reason : " + ex.ToString());
            }
        }

        private void btnViewErrorLog_Click(object sender, EventArgs e)
        {
            string sErrLog = "\\SQLRestoreError.txt";
            string path = string.Format("{0}\\{1}\\{2}", ApplicationDetails.AppDataPath, "IBCOMMON", sErrLog);
            try
            {
                if (File.Exists(path))
                {
                    // Process.Start on a file path opens the file in the program associated with
                    // its extension.
                    Process.Start(path);
                }
            }
            catch (Exception ex)
            {
                Util util = new Util(ApplicationDetails.AppDataPath, ApplicationDetails.ExePath);
                util.Write_Trace("btnViewErrorLog_Click. Reason : " + ex.ToString());
            }
        }

        /// <summary>
        /// Context menu Delete, with the same removal as the Delete key.
        /// </summary>
        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (lvwRstDatabases.m_ListViewControl.SelectedItems.Count > 0)
                {
                    foreach (int index in lvwRstDatabases.m_ListViewControl.SelectedIndices)
                    {
                        RemoveDMPFile(index);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The Delete menu is not shown when no row is selected.
        /// </summary>
        private void contextMenuStrip1_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = lvwRstDatabases.m_ListViewControl.SelectedItems.Count <= 0;
        }

        /// <summary>
        /// The tooltip is set on click, so it appears on later hovers; pnlSqlBackup_MouseMove
        /// clears it when the mouse moves over the panel.
        /// </summary>
        private void pictBrowseHelp_Click(object sender, EventArgs e)
        {
            toolTip1.SetToolTip(pictBrowseHelp, "Help for SQL Browse");
        }

        private void pnlSqlBackup_MouseMove(object sender, MouseEventArgs e)
        {
            toolTip1.RemoveAll();
        }
        /// <summary>
        /// Shows the full text of a path box that may be too narrow to display it.
        /// </summary>
        private void TextBox_MouseHover(object sender, EventArgs e)
        {
            if (sender is TextBox)
            {
                var txtBox = sender as TextBox;
                txtBoxToolTip.SetToolTip(txtBox, txtBox.Text);
            }
        }
        private void TextBox_MouseLeave(object sender, EventArgs e)
        {
            txtBoxToolTip.RemoveAll();
        }

        private void btnDeleteBkpset_Click(object sender, EventArgs e)
        {
            try
            {
                var backupset = string.Format("{0}({1})", Constants.SQL_BKPSET, objSqlInst.ServerName.Replace(@"\", @"##"));
                // Any answer other than Yes returns without deleting anything.
                if (MessageBox.Show(Util.GetMsg("Do you want to delete '{0}' ?\n\nNote: On deleting the backup set, the scheduled job for this backup set will also be deleted.",
                    backupset), string.Empty, MessageBoxFormButtons.YesNo) != DialogResult.Yes) return;
                if (util.RemoveBackupSet(backupset, BackupSetType.Database, ApplicationDetails.UserName))
                {
                    // Unchecking each row raises ItemCheck, which takes its size off bkpSize and
                    // updates the label.
                    foreach (ListViewItem oListItem in lvwBkpDatabases.m_ListViewControl.CheckedItems)
                    {
                        if (oListItem != null) oListItem.Checked = false;
                    }
                    txtbox_RestoreDestination.Text = string.Empty;
                    btnDeleteBkpset.Visible = false;
                    btnSaveBkpset.Visible = false;
                    // Lets the scheduler screen drop the job that was tied to the deleted set.
                    if (RefreshSchedulerScreen != null) RefreshSchedulerScreen();
                }
            }
            catch (Exception ex)
            {
                util.Write_Trace("Error in btnDeleteBkpset_Click. Reason : " + ex.ToString());
            }
        }

        private void btnSaveBkpset_Click(object sender, EventArgs e)
        {
            // SaveBackupSet shows its own error messages, so only success is reported here.
            if (SaveBackupSet())
            {
                MessageBox.Show("Backupset content saved successfully.");
            }
        }
        #endregion

        #region Component Designer generated code

        private IContainer components;
        private Panel pnlSqlServer;
        private Panel pnlSqlRestore;
        private TextBox txtRstLogFileName;
        private TextBox txtLogFileName;
        private TextBox txtDatabaseName;
        private TextBox txtRstDataFileName;
        private TextBox txtDataFileName;
        private PictureBox pictLogBrowse;
        private PictureBox pictDataBrowse;
        private Label label10;
        private Label label9;
        private Label label5;
        private Label label8;
        private Label label4;
        private Label label7;
        private Label label11;
        private Label label12;
        private Panel pnlSqlBackup;
        private Label lblBkpSizeValue;
        private ListViewControl.ListViewControl lvwBkpDatabases;
        private PictureBox pic_RestoreLocal;
        /// <summary>
        /// Public, unlike the other controls, so code outside this control can read or set the
        /// backup destination.
        /// </summary>
        public TextBox txtbox_RestoreDestination;
        private Label lblLocalBkpPath;
        private Label lblBkpSize;
        private Label lblInfo;
        private Button btnSqlBkpSchNow;
        private ListViewControl.ListViewControl lvwRstDatabases;
        private Label lblDMPFileName;
        private Button btnRestore;
        private BufferedPanel bufferedPanel1;
        private TableLayoutPanel tableLayoutPanel1;
        private BufferedPanel bufferedPanel2;
        private Button btnBrowseDMP;
        private Button btnViewErrorLog;
        private Label lblRestoreProgress;
        private ToolTip toolTip1;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem deleteToolStripMenuItem;
        private PictureBox pictBrowseHelp;
        private ToolTip txtBoxToolTip;
        private Label label1;
        private Button btnSaveBkpset;
        private Button btnDeleteBkpset;

        /// <summary>
        /// Frees the components container, which holds the context menu and the tooltips.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The components container holds the context menu and both tooltips, which were
            // created with it.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires the click, key, hover and Leave handlers. Both panels get
        /// the location (14, 9) inside pnlSqlServer, which is why Launch picks the visible one with
        /// BringToFront.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SQLServerControl));
            pnlSqlServer = new Panel();
            pnlSqlBackup = new Panel();
            btnSaveBkpset = new Button();
            btnDeleteBkpset = new Button();
            pictBrowseHelp = new PictureBox();
            btnSqlBkpSchNow = new Button();
            lblBkpSizeValue = new Label();
            lvwBkpDatabases = new ListViewControl.ListViewControl();
            pic_RestoreLocal = new PictureBox();
            txtbox_RestoreDestination = new TextBox();
            lblLocalBkpPath = new Label();
            lblBkpSize = new Label();
            lblInfo = new Label();
            pnlSqlRestore = new Panel();
            lblRestoreProgress = new Label();
            btnBrowseDMP = new Button();
            tableLayoutPanel1 = new TableLayoutPanel();
            bufferedPanel1 = new BufferedPanel();
            label1 = new Label();
            label11 = new Label();
            label4 = new Label();
            lblDMPFileName = new Label();
            label5 = new Label();
            txtDataFileName = new TextBox();
            txtLogFileName = new TextBox();
            bufferedPanel2 = new BufferedPanel();
            label7 = new Label();
            label8 = new Label();
            label9 = new Label();
            label10 = new Label();
            txtRstLogFileName = new TextBox();
            pictDataBrowse = new PictureBox();
            txtDatabaseName = new TextBox();
            pictLogBrowse = new PictureBox();
            txtRstDataFileName = new TextBox();
            btnRestore = new Button();
            lvwRstDatabases = new ListViewControl.ListViewControl();
            contextMenuStrip1 = new ContextMenuStrip(components);
            deleteToolStripMenuItem = new ToolStripMenuItem();
            label12 = new Label();
            btnViewErrorLog = new Button();
            toolTip1 = new ToolTip(components);
            txtBoxToolTip = new ToolTip(components);
            pnlSqlServer.SuspendLayout();
            pnlSqlBackup.SuspendLayout();
            ((ISupportInitialize)pictBrowseHelp).BeginInit();
            ((ISupportInitialize)pic_RestoreLocal).BeginInit();
            pnlSqlRestore.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            bufferedPanel1.SuspendLayout();
            bufferedPanel2.SuspendLayout();
            ((ISupportInitialize)pictDataBrowse).BeginInit();
            ((ISupportInitialize)pictLogBrowse).BeginInit();
            contextMenuStrip1.SuspendLayout();
            SuspendLayout();
            // 
            // pnlSqlServer
            // 
            pnlSqlServer.BackColor = Color.Transparent;
            pnlSqlServer.Controls.Add(pnlSqlBackup);
            pnlSqlServer.Controls.Add(pnlSqlRestore);
            pnlSqlServer.Dock = DockStyle.Fill;
            pnlSqlServer.Location = new Point(0, 0);
            pnlSqlServer.Name = "pnlSqlServer";
            pnlSqlServer.Size = new Size(748, 482);
            pnlSqlServer.TabIndex = 0;
            // 
            // pnlSqlBackup
            // 
            pnlSqlBackup.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            pnlSqlBackup.BackColor = Color.FromArgb(235, 239, 246);
            pnlSqlBackup.Controls.Add(btnSaveBkpset);
            pnlSqlBackup.Controls.Add(btnDeleteBkpset);
            pnlSqlBackup.Controls.Add(pictBrowseHelp);
            pnlSqlBackup.Controls.Add(btnSqlBkpSchNow);
            pnlSqlBackup.Controls.Add(lblBkpSizeValue);
            pnlSqlBackup.Controls.Add(lvwBkpDatabases);
            pnlSqlBackup.Controls.Add(pic_RestoreLocal);
            pnlSqlBackup.Controls.Add(txtbox_RestoreDestination);
            pnlSqlBackup.Controls.Add(lblLocalBkpPath);
            pnlSqlBackup.Controls.Add(lblBkpSize);
            pnlSqlBackup.Controls.Add(lblInfo);
            pnlSqlBackup.Location = new Point(14, 9);
            pnlSqlBackup.Margin = new Padding(20);
            pnlSqlBackup.Name = "pnlSqlBackup";
            pnlSqlBackup.Size = new Size(721, 458);
            pnlSqlBackup.TabIndex = 1;
            pnlSqlBackup.MouseMove += pnlSqlBackup_MouseMove;
            // 
            // btnSaveBkpset
            // 
            btnSaveBkpset.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnSaveBkpset.AutoSize = true;
            btnSaveBkpset.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            btnSaveBkpset.BackColor = Color.Transparent;
            btnSaveBkpset.Cursor = Cursors.Default;
            btnSaveBkpset.FlatAppearance.BorderSize = 0;
            btnSaveBkpset.FlatAppearance.MouseDownBackColor = Color.Transparent;
            btnSaveBkpset.FlatAppearance.MouseOverBackColor = Color.Transparent;
            btnSaveBkpset.FlatStyle = FlatStyle.Flat;
            btnSaveBkpset.Font = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Pixel);
            btnSaveBkpset.ForeColor = SystemColors.Window;
            btnSaveBkpset.Image = global::AdvanceBackup.Properties.Resources.ide_btn_small_nor;
            btnSaveBkpset.Location = new Point(29, 408);
            btnSaveBkpset.Name = "btnSaveBkpset";
            btnSaveBkpset.Size = new Size(93, 33);
            btnSaveBkpset.TabIndex = 67;
            btnSaveBkpset.Text = "Save";
            btnSaveBkpset.UseVisualStyleBackColor = false;
            btnSaveBkpset.Visible = false;
            btnSaveBkpset.Click += btnSaveBkpset_Click;
            // 
            // btnDeleteBkpset
            // 
            btnDeleteBkpset.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnDeleteBkpset.AutoSize = true;
            btnDeleteBkpset.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            btnDeleteBkpset.BackColor = Color.Transparent;
            btnDeleteBkpset.FlatAppearance.BorderColor = Color.FromArgb(217, 230, 241);
            btnDeleteBkpset.FlatAppearance.BorderSize = 0;
            btnDeleteBkpset.FlatAppearance.MouseDownBackColor = Color.Transparent;
            btnDeleteBkpset.FlatAppearance.MouseOverBackColor = Color.Transparent;
            btnDeleteBkpset.FlatStyle = FlatStyle.Flat;
            btnDeleteBkpset.Font = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Pixel, ((byte)(0)));
            btnDeleteBkpset.ForeColor = SystemColors.Window;
            btnDeleteBkpset.Image = global::AdvanceBackup.Properties.Resources.ide_btn_big_nor;
            btnDeleteBkpset.Location = new Point(124, 408);
            btnDeleteBkpset.Margin = new Padding(2, 3, 2, 3);
            btnDeleteBkpset.Name = "btnDeleteBkpset";
            btnDeleteBkpset.Size = new Size(148, 33);
            btnDeleteBkpset.TabIndex = 66;
            btnDeleteBkpset.Text = "Delete Backupset";
            btnDeleteBkpset.UseVisualStyleBackColor = false;
            btnDeleteBkpset.Visible = false;
            btnDeleteBkpset.Click += btnDeleteBkpset_Click;
            // 
            // pictBrowseHelp
            // 
            pictBrowseHelp.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            pictBrowseHelp.BackColor = Color.Transparent;
            pictBrowseHelp.Image = global::AdvanceBackup.Properties.Resources.ide_help12_1;
            pictBrowseHelp.Location = new Point(542, 404);
            pictBrowseHelp.Name = "pictBrowseHelp";
            pictBrowseHelp.Size = new Size(12, 12);
            pictBrowseHelp.SizeMode = PictureBoxSizeMode.AutoSize;
            pictBrowseHelp.TabIndex = 65;
            pictBrowseHelp.TabStop = false;
            pictBrowseHelp.Visible = false;
            pictBrowseHelp.Click += pictBrowseHelp_Click;
            // 
            // btnSqlBkpSchNow
            // 
            btnSqlBkpSchNow.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnSqlBkpSchNow.AutoSize = true;
            btnSqlBkpSchNow.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            btnSqlBkpSchNow.BackColor = Color.Transparent;
            btnSqlBkpSchNow.FlatAppearance.BorderColor = Color.FromArgb(217, 230, 241);
            btnSqlBkpSchNow.FlatAppearance.BorderSize = 0;
            btnSqlBkpSchNow.FlatAppearance.MouseDownBackColor = Color.Transparent;
            btnSqlBkpSchNow.FlatAppearance.MouseOverBackColor = Color.Transparent;
            btnSqlBkpSchNow.FlatStyle = FlatStyle.Flat;
            btnSqlBkpSchNow.Font = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Pixel, ((byte)(0)));
            btnSqlBkpSchNow.ForeColor = SystemColors.Window;
            btnSqlBkpSchNow.Image = global::AdvanceBackup.Properties.Resources.ide_btn_medium_nor;
            btnSqlBkpSchNow.Location = new Point(579, 406);
            btnSqlBkpSchNow.Margin = new Padding(2, 3, 2, 3);
            btnSqlBkpSchNow.Name = "btnSqlBkpSchNow";
            btnSqlBkpSchNow.Size = new Size(118, 33);
            btnSqlBkpSchNow.TabIndex = 3;
            btnSqlBkpSchNow.Text = "Schedule Now";
            btnSqlBkpSchNow.UseVisualStyleBackColor = false;
            btnSqlBkpSchNow.Click += btnSqlBkpSchNow_Click;
            // 
            // lblBkpSizeValue
            // 
            lblBkpSizeValue.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            lblBkpSizeValue.AutoSize = true;
            lblBkpSizeValue.BackColor = Color.Transparent;
            lblBkpSizeValue.Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            lblBkpSizeValue.Location = new Point(641, 352);
            lblBkpSizeValue.Name = "lblBkpSizeValue";
            lblBkpSizeValue.Size = new Size(47, 15);
            lblBkpSizeValue.TabIndex = 64;
            lblBkpSizeValue.Text = "0 Bytes";
            // 
            // lvwBkpDatabases
            // 
            lvwBkpDatabases.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lvwBkpDatabases.ChkSelectAll = false;
            lvwBkpDatabases.EnableDynamicColumns = true;
            lvwBkpDatabases.Font = new Font("Arial", 11F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            lvwBkpDatabases.IsSorting = false;
            lvwBkpDatabases.Location = new Point(35, 41);
            lvwBkpDatabases.Name = "lvwBkpDatabases";
            lvwBkpDatabases.Size = new Size(655, 303);
            lvwBkpDatabases.TabIndex = 2;
            // 
            // pic_RestoreLocal
            // 
            pic_RestoreLocal.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            pic_RestoreLocal.BackColor = Color.Transparent;
            pic_RestoreLocal.Image = ((Image)(resources.GetObject("pic_RestoreLocal.Image")));
            pic_RestoreLocal.Location = new Point(678, 376);
            pic_RestoreLocal.Margin = new Padding(2, 3, 2, 3);
            pic_RestoreLocal.Name = "pic_RestoreLocal";
            pic_RestoreLocal.Size = new Size(27, 21);
            pic_RestoreLocal.SizeMode = PictureBoxSizeMode.AutoSize;
            pic_RestoreLocal.TabIndex = 61;
            pic_RestoreLocal.TabStop = false;
            pic_RestoreLocal.Click += pic_RestoreLocal_Click;
            // 
            // txtbox_RestoreDestination
            // 
            txtbox_RestoreDestination.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            txtbox_RestoreDestination.BackColor = Color.White;
            txtbox_RestoreDestination.Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            txtbox_RestoreDestination.Location = new Point(205, 377);
            txtbox_RestoreDestination.Margin = new Padding(2, 3, 2, 3);
            txtbox_RestoreDestination.Name = "txtbox_RestoreDestination";
            txtbox_RestoreDestination.ReadOnly = true;
            txtbox_RestoreDestination.Size = new Size(483, 21);
            txtbox_RestoreDestination.TabIndex = 1;
            txtbox_RestoreDestination.TabStop = false;
            txtbox_RestoreDestination.KeyDown += txtbox_AvoidKeyEvents;
            // 
            // lblLocalBkpPath
            // 
            lblLocalBkpPath.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            lblLocalBkpPath.AutoSize = true;
            lblLocalBkpPath.BackColor = Color.Transparent;
            lblLocalBkpPath.Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            lblLocalBkpPath.Location = new Point(35, 380);
            lblLocalBkpPath.Name = "lblLocalBkpPath";
            lblLocalBkpPath.Size = new Size(168, 15);
            lblLocalBkpPath.TabIndex = 57;
            lblLocalBkpPath.Text = "SQL Server local backup path";
            // 
            // lblBkpSize
            // 
            lblBkpSize.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            lblBkpSize.AutoSize = true;
            lblBkpSize.BackColor = Color.Transparent;
            lblBkpSize.Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            lblBkpSize.Location = new Point(568, 352);
            lblBkpSize.Name = "lblBkpSize";
            lblBkpSize.Size = new Size(76, 15);
            lblBkpSize.TabIndex = 58;
            lblBkpSize.Text = "Backup size:";
            // 
            // lblInfo
            // 
            lblInfo.AutoSize = true;
            lblInfo.BackColor = Color.Transparent;
            lblInfo.Font = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Pixel, ((byte)(0)));
            lblInfo.Location = new Point(34, 21);
            lblInfo.Name = "lblInfo";
            lblInfo.Size = new Size(364, 15);
            lblInfo.TabIndex = 56;
            lblInfo.Text = "Select the database(s) that you want to backup to your account";
            // 
            // pnlSqlRestore
            // 
            pnlSqlRestore.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            pnlSqlRestore.BackColor = Color.FromArgb(235, 239, 246);
            pnlSqlRestore.Controls.Add(lblRestoreProgress);
            pnlSqlRestore.Controls.Add(btnBrowseDMP);
            pnlSqlRestore.Controls.Add(tableLayoutPanel1);
            pnlSqlRestore.Controls.Add(btnRestore);
            pnlSqlRestore.Controls.Add(lvwRstDatabases);
            pnlSqlRestore.Controls.Add(label12);
            pnlSqlRestore.Controls.Add(btnViewErrorLog);
            pnlSqlRestore.Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            pnlSqlRestore.Location = new Point(14, 9);
            pnlSqlRestore.Name = "pnlSqlRestore";
            pnlSqlRestore.Size = new Size(721, 458);
            pnlSqlRestore.TabIndex = 2;
            // 
            // lblRestoreProgress
            // 
            lblRestoreProgress.AutoSize = true;
            lblRestoreProgress.BackColor = Color.Transparent;
            lblRestoreProgress.Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            lblRestoreProgress.ForeColor = Color.Red;
            lblRestoreProgress.Location = new Point(26, 421);
            lblRestoreProgress.Name = "lblRestoreProgress";
            lblRestoreProgress.Size = new Size(266, 15);
            lblRestoreProgress.TabIndex = 108;
            lblRestoreProgress.Text = "Restore operation is in progress, please wait ...";
            lblRestoreProgress.Visible = false;
            // 
            // btnBrowseDMP
            // 
            btnBrowseDMP.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnBrowseDMP.AutoSize = true;
            btnBrowseDMP.BackColor = Color.Transparent;
            btnBrowseDMP.FlatAppearance.BorderColor = Color.FromArgb(217, 230, 241);
            btnBrowseDMP.FlatAppearance.BorderSize = 0;
            btnBrowseDMP.FlatAppearance.MouseDownBackColor = Color.Transparent;
            btnBrowseDMP.FlatAppearance.MouseOverBackColor = Color.Transparent;
            btnBrowseDMP.FlatStyle = FlatStyle.Flat;
            btnBrowseDMP.Font = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Pixel, ((byte)(0)));
            btnBrowseDMP.ForeColor = SystemColors.Window;
            btnBrowseDMP.Image = global::AdvanceBackup.Properties.Resources.ids_btn_serverlogin_normal;
            btnBrowseDMP.Location = new Point(516, 196);
            btnBrowseDMP.Margin = new Padding(2, 3, 2, 3);
            btnBrowseDMP.Name = "btnBrowseDMP";
            btnBrowseDMP.Size = new Size(178, 38);
            btnBrowseDMP.TabIndex = 5;
            btnBrowseDMP.Text = "Add database files to list";
            btnBrowseDMP.UseVisualStyleBackColor = false;
            btnBrowseDMP.Click += btnBrowseDMP_Click;
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            tableLayoutPanel1.ColumnCount = 3;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 48.73096F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 0.5076142F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50.76142F));
            tableLayoutPanel1.Controls.Add(bufferedPanel1, 0, 0);
            tableLayoutPanel1.Controls.Add(bufferedPanel2, 2, 0);
            tableLayoutPanel1.Location = new Point(29, 235);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 1;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.Size = new Size(678, 177);
            tableLayoutPanel1.TabIndex = 106;
            // 
            // bufferedPanel1
            // 
            bufferedPanel1.Controls.Add(label1);
            bufferedPanel1.Controls.Add(label11);
            bufferedPanel1.Controls.Add(label4);
            bufferedPanel1.Controls.Add(lblDMPFileName);
            bufferedPanel1.Controls.Add(label5);
            bufferedPanel1.Controls.Add(txtDataFileName);
            bufferedPanel1.Controls.Add(txtLogFileName);
            bufferedPanel1.Dock = DockStyle.Fill;
            bufferedPanel1.Location = new Point(3, 3);
            bufferedPanel1.Name = "bufferedPanel1";
            bufferedPanel1.Size = new Size(324, 171);
            bufferedPanel1.TabIndex = 104;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.BackColor = Color.Transparent;
            label1.Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            label1.Location = new Point(11, 106);
            label1.Name = "label1";
            label1.Size = new Size(50, 15);
            label1.TabIndex = 103;
            label1.Text = "Log file:";
            // 
            // label11
            // 
            label11.AutoSize = true;
            label11.BackColor = Color.Transparent;
            label11.Font = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Pixel, ((byte)(0)));
            label11.Location = new Point(3, 11);
            label11.Name = "label11";
            label11.Size = new Size(170, 15);
            label11.TabIndex = 88;
            label11.Text = "Database backup file details:";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.BackColor = Color.Transparent;
            label4.Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            label4.Location = new Point(6, 37);
            label4.Name = "label4";
            label4.Size = new Size(65, 15);
            label4.TabIndex = 89;
            label4.Text = "File name:";
            // 
            // lblDMPFileName
            // 
            lblDMPFileName.AutoSize = true;
            lblDMPFileName.BackColor = Color.Transparent;
            lblDMPFileName.Location = new Point(60, 37);
            lblDMPFileName.Name = "lblDMPFileName";
            lblDMPFileName.Size = new Size(10, 15);
            lblDMPFileName.TabIndex = 102;
            lblDMPFileName.Text = ":";
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.BackColor = Color.Transparent;
            label5.Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            label5.Location = new Point(6, 64);
            label5.Name = "label5";
            label5.Size = new Size(55, 15);
            label5.TabIndex = 83;
            label5.Text = "Data file:";
            // 
            // txtDataFileName
            // 
            txtDataFileName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtDataFileName.BackColor = Color.White;
            txtDataFileName.Location = new Point(6, 82);
            txtDataFileName.Name = "txtDataFileName";
            txtDataFileName.ReadOnly = true;
            txtDataFileName.Size = new Size(303, 21);
            txtDataFileName.TabIndex = 7;
            txtDataFileName.MouseLeave += TextBox_MouseLeave;
            txtDataFileName.MouseHover += TextBox_MouseHover;
            // 
            // txtLogFileName
            // 
            txtLogFileName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtLogFileName.BackColor = Color.White;
            txtLogFileName.Location = new Point(6, 126);
            txtLogFileName.Name = "txtLogFileName";
            txtLogFileName.ReadOnly = true;
            txtLogFileName.Size = new Size(303, 21);
            txtLogFileName.TabIndex = 8;
            txtLogFileName.MouseLeave += TextBox_MouseLeave;
            txtLogFileName.MouseHover += TextBox_MouseHover;
            // 
            // bufferedPanel2
            // 
            bufferedPanel2.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            bufferedPanel2.Controls.Add(label7);
            bufferedPanel2.Controls.Add(label8);
            bufferedPanel2.Controls.Add(label9);
            bufferedPanel2.Controls.Add(label10);
            bufferedPanel2.Controls.Add(txtRstLogFileName);
            bufferedPanel2.Controls.Add(pictDataBrowse);
            bufferedPanel2.Controls.Add(txtDatabaseName);
            bufferedPanel2.Controls.Add(pictLogBrowse);
            bufferedPanel2.Controls.Add(txtRstDataFileName);
            bufferedPanel2.Location = new Point(336, 3);
            bufferedPanel2.Name = "bufferedPanel2";
            bufferedPanel2.Size = new Size(339, 171);
            bufferedPanel2.TabIndex = 105;
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.BackColor = Color.Transparent;
            label7.Font = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Pixel, ((byte)(0)));
            label7.Location = new Point(12, 9);
            label7.Name = "label7";
            label7.Size = new Size(152, 15);
            label7.TabIndex = 90;
            label7.Text = "Restore database details:";
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.BackColor = Color.Transparent;
            label8.Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            label8.Location = new Point(12, 35);
            label8.Name = "label8";
            label8.Size = new Size(99, 15);
            label8.TabIndex = 84;
            label8.Text = "Database name:";
            // 
            // label9
            // 
            label9.AutoSize = true;
            label9.BackColor = Color.Transparent;
            label9.Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            label9.Location = new Point(12, 62);
            label9.Name = "label9";
            label9.Size = new Size(101, 15);
            label9.TabIndex = 85;
            label9.Text = "Data file location:";
            // 
            // label10
            // 
            label10.AutoSize = true;
            label10.BackColor = Color.Transparent;
            label10.Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            label10.Location = new Point(12, 106);
            label10.Name = "label10";
            label10.Size = new Size(145, 15);
            label10.TabIndex = 86;
            label10.Text = "Transaction Log location:";
            // 
            // txtRstLogFileName
            // 
            txtRstLogFileName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtRstLogFileName.BackColor = Color.White;
            txtRstLogFileName.Location = new Point(12, 124);
            txtRstLogFileName.Name = "txtRstLogFileName";
            txtRstLogFileName.ReadOnly = true;
            txtRstLogFileName.Size = new Size(269, 21);
            txtRstLogFileName.TabIndex = 10;
            txtRstLogFileName.MouseLeave += TextBox_MouseLeave;
            txtRstLogFileName.KeyDown += txtbox_AvoidKeyEvents;
            txtRstLogFileName.MouseHover += TextBox_MouseHover;
            // 
            // pictDataBrowse
            // 
            pictDataBrowse.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            pictDataBrowse.BackColor = Color.Transparent;
            pictDataBrowse.Image = ((Image)(resources.GetObject("pictDataBrowse.Image")));
            pictDataBrowse.Location = new Point(288, 79);
            pictDataBrowse.Margin = new Padding(2, 3, 2, 3);
            pictDataBrowse.Name = "pictDataBrowse";
            pictDataBrowse.Size = new Size(27, 21);
            pictDataBrowse.SizeMode = PictureBoxSizeMode.AutoSize;
            pictDataBrowse.TabIndex = 93;
            pictDataBrowse.TabStop = false;
            pictDataBrowse.Click += pictDataBrowse_Click;
            // 
            // txtDatabaseName
            // 
            txtDatabaseName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtDatabaseName.Location = new Point(103, 32);
            txtDatabaseName.Name = "txtDatabaseName";
            txtDatabaseName.Size = new Size(178, 21);
            txtDatabaseName.TabIndex = 97;
            txtDatabaseName.Leave += txtDatabaseName_Leave;
            // 
            // pictLogBrowse
            // 
            pictLogBrowse.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            pictLogBrowse.BackColor = Color.Transparent;
            pictLogBrowse.Image = ((Image)(resources.GetObject("pictLogBrowse.Image")));
            pictLogBrowse.Location = new Point(288, 123);
            pictLogBrowse.Margin = new Padding(2, 3, 2, 3);
            pictLogBrowse.Name = "pictLogBrowse";
            pictLogBrowse.Size = new Size(27, 21);
            pictLogBrowse.SizeMode = PictureBoxSizeMode.AutoSize;
            pictLogBrowse.TabIndex = 92;
            pictLogBrowse.TabStop = false;
            pictLogBrowse.Click += pictLogBrowse_Click;
            // 
            // txtRstDataFileName
            // 
            txtRstDataFileName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtRstDataFileName.BackColor = Color.White;
            txtRstDataFileName.Location = new Point(12, 80);
            txtRstDataFileName.Name = "txtRstDataFileName";
            txtRstDataFileName.ReadOnly = true;
            txtRstDataFileName.Size = new Size(269, 21);
            txtRstDataFileName.TabIndex = 9;
            txtRstDataFileName.MouseLeave += TextBox_MouseLeave;
            txtRstDataFileName.KeyDown += txtbox_AvoidKeyEvents;
            txtRstDataFileName.MouseHover += TextBox_MouseHover;
            // 
            // btnRestore
            // 
            btnRestore.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnRestore.AutoSize = true;
            btnRestore.BackColor = Color.Transparent;
            btnRestore.Cursor = Cursors.Hand;
            btnRestore.FlatAppearance.BorderSize = 0;
            btnRestore.FlatAppearance.MouseDownBackColor = Color.Transparent;
            btnRestore.FlatAppearance.MouseOverBackColor = Color.Transparent;
            btnRestore.FlatStyle = FlatStyle.Flat;
            btnRestore.Font = new Font("Arial", 13F, FontStyle.Bold, GraphicsUnit.Pixel);
            btnRestore.ForeColor = SystemColors.Window;
            btnRestore.Image = global::AdvanceBackup.Properties.Resources.ide_btn_small_nor;
            btnRestore.Location = new Point(603, 408);
            btnRestore.Name = "btnRestore";
            btnRestore.Size = new Size(93, 33);
            btnRestore.TabIndex = 11;
            btnRestore.Text = "Restore";
            btnRestore.UseVisualStyleBackColor = false;
            btnRestore.Click += btnRestore_Click;
            // 
            // lvwRstDatabases
            // 
            lvwRstDatabases.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lvwRstDatabases.ChkSelectAll = false;
            lvwRstDatabases.ContextMenuStrip = contextMenuStrip1;
            lvwRstDatabases.EnableDynamicColumns = true;
            lvwRstDatabases.Font = new Font("Arial", 11F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            lvwRstDatabases.IsSorting = false;
            lvwRstDatabases.Location = new Point(29, 48);
            lvwRstDatabases.Name = "lvwRstDatabases";
            lvwRstDatabases.Size = new Size(661, 149);
            lvwRstDatabases.TabIndex = 6;
            // 
            // contextMenuStrip1
            // 
            contextMenuStrip1.Items.AddRange(new ToolStripItem[] {
            deleteToolStripMenuItem});
            contextMenuStrip1.Name = "contextMenuStrip1";
            contextMenuStrip1.Size = new Size(108, 26);
            contextMenuStrip1.Opening += contextMenuStrip1_Opening;
            // 
            // deleteToolStripMenuItem
            // 
            deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            deleteToolStripMenuItem.Size = new Size(107, 22);
            deleteToolStripMenuItem.Text = "Delete";
            deleteToolStripMenuItem.Click += deleteToolStripMenuItem_Click;
            // 
            // label12
            // 
            label12.AutoSize = true;
            label12.BackColor = Color.Transparent;
            label12.Font = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Pixel, ((byte)(0)));
            label12.Location = new Point(26, 18);
            label12.Name = "label12";
            label12.Size = new Size(444, 15);
            label12.TabIndex = 87;
            label12.Text = "Select the database backup file ('.dmp') to be restored to your MS SQL Server";
            // 
            // btnViewErrorLog
            // 
            btnViewErrorLog.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnViewErrorLog.AutoSize = true;
            btnViewErrorLog.BackColor = Color.Transparent;
            btnViewErrorLog.Cursor = Cursors.Hand;
            btnViewErrorLog.FlatAppearance.BorderSize = 0;
            btnViewErrorLog.FlatAppearance.MouseDownBackColor = Color.Transparent;
            btnViewErrorLog.FlatAppearance.MouseOverBackColor = Color.Transparent;
            btnViewErrorLog.FlatStyle = FlatStyle.Flat;
            btnViewErrorLog.Font = new Font("Arial", 13F, FontStyle.Bold, GraphicsUnit.Pixel);
            btnViewErrorLog.ForeColor = SystemColors.Window;
            btnViewErrorLog.Image = global::AdvanceBackup.Properties.Resources.ide_btn_medium_nor;
            btnViewErrorLog.Location = new Point(476, 408);
            btnViewErrorLog.Name = "btnViewErrorLog";
            btnViewErrorLog.Size = new Size(118, 33);
            btnViewErrorLog.TabIndex = 107;
            btnViewErrorLog.Text = "View Error Log";
            btnViewErrorLog.UseVisualStyleBackColor = false;
            btnViewErrorLog.Visible = false;
            btnViewErrorLog.Click += btnViewErrorLog_Click;
            // 
            // toolTip1
            // 
            toolTip1.IsBalloon = true;
            // 
            // SQLServerControl
            // 
            AutoScaleMode = AutoScaleMode.Inherit;
            Controls.Add(pnlSqlServer);
            Name = "SQLServerControl";
            Size = new Size(748, 482);
            pnlSqlServer.ResumeLayout(false);
            pnlSqlBackup.ResumeLayout(false);
            pnlSqlBackup.PerformLayout();
            ((ISupportInitialize)pictBrowseHelp).EndInit();
            ((ISupportInitialize)pic_RestoreLocal).EndInit();
            pnlSqlRestore.ResumeLayout(false);
            pnlSqlRestore.PerformLayout();
            tableLayoutPanel1.ResumeLayout(false);
            bufferedPanel1.ResumeLayout(false);
            bufferedPanel1.PerformLayout();
            bufferedPanel2.ResumeLayout(false);
            bufferedPanel2.PerformLayout();
            ((ISupportInitialize)pictDataBrowse).EndInit();
            ((ISupportInitialize)pictLogBrowse).EndInit();
            contextMenuStrip1.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
    }
}
