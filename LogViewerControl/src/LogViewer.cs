/*
 * Shows operation logs in a list, with Summary and Details tabs beneath it, and lets the user
 * remove entries or copy their log files to a folder. LoadLogs first moves older text logs into
 * the XML log store, once per profile. It then fills the list from LogManager and selects the top
 * row, which drives listViewLogs_SelectedIndexChanged to fill both rich text boxes and add or
 * remove their tab pages. m_logFolder, m_filePath and m_PrevIndex carry state between handlers, so
 * deletes and the details link depend on an earlier LoadLogs or selection. Inserted links are
 * matched by exact text in the click handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using IDComponent.AppMessages;
using IDComponent.AppResource;
using IDComponent.Configuration;
using IDComponent.GenericConfig;
using IDComponent.Log;
using IDComponent.RxJob;
using IDComponent.Utility;

using ListViewControl;
using UserControls;

using ListView = System.Windows.Forms.ListView;

namespace LogViewerControl
{
    public partial class LogViewer : UserControl
    {
        #region Variables & Constants

        /// <summary>
        /// Static, so every new LogViewer overwrites the value for all instances when its
        /// constructor reads the system font.
        /// </summary>
        public static string strFontName = "Arial";
        private const string IBCOMMON = "IBCOMMON";
        private string IBWINIDRIVEINI = string.Empty;
        private string ELMERAIDRIVE = string.Empty;

        /// <summary>
        /// Set by LoadLogs and passed by DeleteLogItems to LogManager, so deleting before any
        /// LoadLogs passes an empty folder.
        /// </summary>
        private string m_logFolder = string.Empty;
        /// <summary>
        /// Remembers the large log whose trimmed view is shown in rtbDetails, so the "View Entire
        /// Log" link can open the full file.
        /// </summary>
        private string m_filePath = string.Empty;
        /// <summary>
        /// List index of the item whose log is currently shown, or -1 when none is; lets the
        /// selection handler skip reloading the same row.
        /// </summary>
        private int m_PrevIndex = -1;
        private ToolTip mTooltip = new ToolTip();
        /// <summary>
        /// Starts at a point no real mouse event reports, so the first move over the list always
        /// counts as a change of position.
        /// </summary>
        private Point mLastPos = new Point(-1, -1);

        #endregion

        #region Constructor

        public LogViewer()
        {
            // Must run before InitializeComponent so the static font name is set when the control
            // is built.
            strFontName = IDComponent.Utility.Util.GetSysFont();
            InitializeComponent();
            // Has to follow InitializeComponent, because it hooks events on and adds columns to
            // the listViewLogs instance created there.
            InitializeListView();
            tcLogs.DrawMode = TabDrawMode.OwnerDrawFixed;
            // These two resource strings are passed along with every ReadUserProfile and
            // WriteUserProfile call in this class.
            IBWINIDRIVEINI = ResourceDictionary.Resources.GetResource("IBWINIDRIVEINI");
            ELMERAIDRIVE = ResourceDictionary.Resources.GetResource("ELMERAIDRIVE");
        }
        #endregion

        #region Properties

        // [Read-Write Only]
        public string AppPath { get; set; }

        // [Read-Write Only]
        public string ExePath { get; set; }
        // [Read-Write Only]
        public string UserName { get; set; }

        #endregion

        /// <summary>
        /// Recomputes both paths on every call, so values a caller assigned to AppPath or ExePath
        /// are replaced whenever LoadLogs runs; on failure the error is only traced and the old
        /// values stay.
        /// </summary>
        void InitializePath()
        {
            try
            {

                AppPath = IDComponent.Utility.Util.GetLocalPath();
                // The trailing backslash is required because later code joins AppPath directly
                // with relative parts such as "IBCOMMON\Session\".
                if (!AppPath.EndsWith(@"\"))
                {
                    AppPath = AppPath + @"\";
                }
                ExePath = Application.StartupPath + @"\";
            }
            catch (Exception ex)
            {
                Write_Trace("InitializePath: " + ex.Message);
            }
        }

        /// <summary>
        /// Wires the inner ListView of the custom list control, builds five text columns plus a
        /// delete image column, and attaches the context menu and icons; any exception is traced
        /// and leaves the list partly set up.
        /// </summary>
        private void InitializeListView()
        {
            try
            {
                ((ListView)this.listViewLogs.m_ListViewControl).SelectedIndexChanged += new EventHandler(listViewLogs_SelectedIndexChanged);
                ((ListView)this.listViewLogs.m_ListViewControl).MouseMove += new MouseEventHandler(m_ListViewControl_MouseMove);
                ((ListView)this.listViewLogs.m_ListViewControl).CheckBoxes = false;
                ((ListView)this.listViewLogs.m_ListViewControl).FullRowSelect = true;
                this.listViewLogs.PropagateItemDrawEvent = true;

                // The delete icon drawn in every row of the image column at position 5, right
                // after the five text columns.
                Image imgConvert = Resources.Delete;
                ListViewExtender extender = new ListViewExtender(this.listViewLogs);
                ListViewImageColumn deleteColumn = new ListViewImageColumn(5, imgConvert);

                deleteColumn.Click += new EventHandler<ListViewColumnMouseEventArgs>(deleteColumn_Click);
                deleteColumn.FixedWidth = true;
                // DrawIfEmpty lets the icon show even though LoadLogs gives that sub-item an empty
                // string.
                deleteColumn.DrawIfEmpty = true;

                ((ListView)this.listViewLogs.m_ListViewControl).Columns.Clear();

                // Each header's Tag holds the name of the value type shown in that column.
                ColumnHeader chOp = new ColumnHeader() { Text = "Operation", Width = 280, Tag = "string" };
                ((ListView)this.listViewLogs.m_ListViewControl).Columns.Add(chOp);

                chOp = new ColumnHeader() { Text = "Date Time", Width = 280, Tag = "DateTime" };
                ((ListView)this.listViewLogs.m_ListViewControl).Columns.Add(chOp);

                chOp = new ColumnHeader() { Text = "Duration", Width = 250, Tag = "TimeSpan" };
                ((ListView)this.listViewLogs.m_ListViewControl).Columns.Add(chOp);

                chOp = new ColumnHeader() { Text = "Status", Width = 200, Tag = "string" };
                ((ListView)this.listViewLogs.m_ListViewControl).Columns.Add(chOp);

                chOp = new ColumnHeader() { Text = "Files", Width = 80, Tag = "long" };
                ((ListView)this.listViewLogs.m_ListViewControl).Columns.Add(chOp);

                // Added after the text columns so the image column follows them.
                extender.AddColumn(deleteColumn);
                ((Control)this.listViewLogs).ContextMenuStrip = Menu_Logs;
                ((ListView)this.listViewLogs.m_ListViewControl).SmallImageList = imgListLogs;
            }
            catch (Exception ex)
            {
                Write_Trace("Error in 'InitializeListView'" + ex.Message);
            }
        }

        /// <summary>
        /// Shows a hint naming the action of the image column under the cursor; the position check
        /// stops repeated events at the same point from re-showing the tooltip.
        /// </summary>
        void m_ListViewControl_MouseMove(object sender, MouseEventArgs e)
        {
            ListViewHitTestInfo info = ((ListView)this.listViewLogs.m_ListViewControl).HitTest(e.X, e.Y);

            if (this.mLastPos != e.Location)
            {
                if (info.Item != null && info.SubItem != null)
                {
                    // Sub-item position within the row: 5 is the delete image column, and 6 would
                    // be a column to its right.
                    int intIndex = info.Item.SubItems.IndexOf(info.SubItem);

                    string str;

                    switch (intIndex)
                    {
                        case 5:
                            str = "Delete";

                            break;
                        case 6:
                            str = "Archive";

                            break;
                       default:
                            str = string.Empty;

                           break;
                    }
                    
                    // Shown 20 pixels above the cursor for 5000 ms; over text columns the string
                    // is empty.
                    this.mTooltip.Show(str, info.Item.ListView, e.X, e.Y - 20, 5000);
                }
                else
                {
                    // Leaving all items clears the tooltip text on the inner list.
                    mTooltip.SetToolTip(((ListView)this.listViewLogs.m_ListViewControl), string.Empty);
                }
            }
            this.mLastPos = e.Location;
        }

        #region MySummary

        /// <summary>
        /// Loads Logs
        /// </summary>
        public void LoadLogs(int days)
        {
            // Paths are reset first because the profile read, the log folder and the migration all
            // build on AppPath.
            InitializePath();
            Util objUtil = new Util(AppPath, ExePath);
            try
            {
                string strValue = string.Empty;
                objUtil.ReadUserProfile(AppPath + IBCOMMON + @"\", IBWINIDRIVEINI, ELMERAIDRIVE, "OldLogLoaded", ref strValue);
                // Any value other than "1", including a missing entry that leaves strValue empty,
                // runs the one-time migration of old text logs.
                if (strValue != "1")
                {
                    CreateOldLogsXML();
                }

                m_logFolder = AppPath + @"IBCOMMON\Session\LOGXML\";

                ((ListView)this.listViewLogs.m_ListViewControl).Items.Clear();
                // Reset because the list was just emptied, so no old index can match a new item by
                // chance.
                m_PrevIndex = -1;

                if (Directory.Exists(m_logFolder))
                {
                    // The cut-off is midnight of today minus the given days; for example days = 7
                    // asks for logs from midnight seven days ago onward.
                    DataTable dtLogContents = LogManager.Instance.GetLogDetails(m_logFolder, DateTime.Now.Date.Subtract(new TimeSpan(days, 0, 0, 0, 0)));

                    // An empty filter keeps every row; rows are ordered newest first by the
                    // DateTime column.
                    DataRow[] drLog = dtLogContents.Select(string.Empty, "DateTime DESC");

                    foreach (DataRow row in drLog)
                    {
                        // Sized to the column count, so positions match the headers built in
                        // InitializeListView.
                        string[] strItems = new string[((ListView)this.listViewLogs.m_ListViewControl).Columns.Count];

                        object[] rowItemArray = row.ItemArray;

                        // Copies row values by position into every column except the last one,
                        // whose slot stays null.
                        for (int i = 0; i < (((ListView)this.listViewLogs.m_ListViewControl).Columns.Count - 1); i++)
                        {
                            if (i == 1)
                            {
                                // Position 1 is the Date Time column; an empty value is shown as
                                // the current time so the row still has a date.
                                if (string.IsNullOrEmpty(rowItemArray[i].ToString()))
                                    strItems[i] = DateTime.Now.ToString();
                                else
                                    strItems[i] = rowItemArray[i].ToString().Trim();
                            }
                            else
                                strItems[i] = rowItemArray[i].ToString().Trim();
                        }
                        // TryParse leaves 0 on a value it cannot parse, so bad or missing
                        // operation indexes fall back to the first icon in imgListLogs.
                        int imageIndex = 0;
                        if (row["OperationIndex"] != null && row["OperationIndex"] != DBNull.Value)
                        {
                            int.TryParse(row["OperationIndex"].ToString(), out imageIndex);
                        }
                        ListViewItem listViewItem = new ListViewItem(strItems, imageIndex);
                        if (row["LogFilePath"] != null)
                        {
                            // A DBNull path becomes an empty string, which the selection handler
                            // treats as nothing to show.
                            listViewItem.Tag = row["LogFilePath"].ToString();
                        }

                        ListViewItem addedItem = ((ListView)this.listViewLogs.m_ListViewControl).Items.Add(listViewItem);
                        // Adds one more empty sub-item at the end of the row.
                        addedItem.SubItems.Add("");
                    }
                }

                // Selecting the first row raises SelectedIndexChanged, which fills the Summary and
                // Details tabs for it.
                if (((ListView)this.listViewLogs.m_ListViewControl).Items.Count > 0)
                {
                    ((ListView)this.listViewLogs.m_ListViewControl).Items[0].Selected = true;

                    splitContainer4.Panel2Collapsed = false;
                    lbl_WaterMarkNoItemsFound.Hide();
                }
                else
                {
                    // With no rows, the watermark is shown and the details tab and summary text
                    // are cleared so nothing from an earlier load remains.
                    lbl_WaterMarkNoItemsFound.Show();
                    tcLogs.TabPages.Remove(tpDetails);
                    rtbSummary.Clear();
                }

                // Re-sorts by the Date Time column, newest first, through the custom control's own
                // sort.
                listViewLogs.Sort(((ListView)this.listViewLogs.m_ListViewControl).Columns[1], SortOrder.Descending);
            }
            catch (Exception ex)
            {
                Write_Trace("Error in LoadLogs : " + ex.Message);
            }
        }

        /// <summary>
        /// A left click on the delete icon runs the same confirm-and-remove path as the context
        /// menu, acting on the current selection.
        /// </summary>
        private void deleteColumn_Click(object sender, ListViewColumnMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                tsmnuDeleteSelectedLogs_Click(sender, e);
            }
        }

        /// <summary>
        /// Only acts for an item with a non-empty file path tag and a sub-item under the mouse,
        /// then runs the archive path on the current selection.
        /// </summary>
        private void saveColumn_Click(object sender, ListViewColumnMouseEventArgs e)
        {
            if (e.Item != null && e.Item.Tag != null && !string.IsNullOrEmpty(e.Item.Tag.ToString()) && e.SubItem != null)
            {
                tsmnuArchiveLog_Click(sender, e);
            }
        }

        /// <summary>
        /// Loads the selected log's summary and details into the tabs. The Details tab is removed
        /// first and added back only when there is something to show, while the Summary tab is
        /// removed when the summary is empty.
        /// </summary>
        private void listViewLogs_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // No item or no selection: forget the shown index so the next selection always
                // loads.
                if (((ListView)this.listViewLogs.m_ListViewControl).Items.Count == 0 || ((ListView)this.listViewLogs.m_ListViewControl).SelectedItems.Count == 0 || ((ListView)this.listViewLogs.m_ListViewControl).SelectedItems[0] == null)
                {
                    m_PrevIndex = -1;
                    return;
                }
                else if (((ListView)this.listViewLogs.m_ListViewControl).SelectedItems.Count > 0 && ((ListView)this.listViewLogs.m_ListViewControl).SelectedItems[0] != null && ((ListView)this.listViewLogs.m_ListViewControl).SelectedItems[0].Tag != null)
                {
                    // Selecting the row already shown does nothing, which avoids rereading the
                    // file on repeated events.
                    if (((ListView)this.listViewLogs.m_ListViewControl).SelectedIndices[0] == m_PrevIndex)
                    {
                        return;
                    }

                    string selectedFilePath = ((ListView)this.listViewLogs.m_ListViewControl).SelectedItems[0].Tag.ToString();
                    // Both views are reset before loading, so a failure part way leaves empty tabs
                    // rather than the previous log.
                    tcLogs.TabPages.Remove(tpDetails);
                    this.rtbSummary.Text = string.Empty;
                    ((Control)this.listViewLogs.m_ListViewControl).Focus();
                    string thisLogSummary = "";

                    // An empty path returns early and leaves m_PrevIndex unchanged, so selecting
                    // this row again tries once more.
                    if (string.IsNullOrEmpty(selectedFilePath))
                    {
                        return;
                    }
                    try
                    {
                        thisLogSummary = LogManager.Instance.GetLogSummarySection(selectedFilePath).Trim();
                    }
                    catch
                    {
                        // If the summary cannot be read, the Details tab is shown empty and
                        // loading goes on with an empty summary.
                        tcLogs.TabPages.Add(tpDetails);
                        rtbDetails.Text = "";
                    }

                    // No summary text hides the Summary tab; the Contains check avoids adding it
                    // twice.
                    if (string.IsNullOrEmpty(thisLogSummary))
                    {
                        tcLogs.TabPages.Remove(tpSummary);
                    }
                    else
                    {
                        if (!tcLogs.TabPages.Contains(tpSummary))
                            tcLogs.TabPages.Add(tpSummary);

                        AddLinksToSummary(thisLogSummary);

                    }

                    if (File.Exists(selectedFilePath))
                    {
                        FileInfo objFileInfo = new FileInfo(selectedFilePath);
                        // Files under 512000 bytes are shown in full; larger ones get a trimmed
                        // view and a link to the whole file.
                        if (objFileInfo.Length < 512000)
                        {
                            // Files moved into OldLogFiles by CreateOldLogsXML are read as plain
                            // text, since they have no summary and details sections.
                            if (!selectedFilePath.Contains("OldLogFiles"))
                            {
                                string thisLogDetails = LogManager.Instance.GetLogDetailsSection(selectedFilePath);
                                if (!string.IsNullOrEmpty(thisLogDetails))
                                {
                                    tcLogs.TabPages.Add(tpDetails);
                                    rtbDetails.Text = thisLogDetails.Trim();
                                }
                            }
                            else
                            {
                                StreamReader objStreamReader = new StreamReader(selectedFilePath);
                                string logText = objStreamReader.ReadToEnd();
                                objStreamReader.Close();
                                tcLogs.TabPages.Add(tpDetails);
                                rtbDetails.Text = logText.Trim();
                            }

                        }
                        else
                        {
                            // For large files this Util needs no paths and is used only to read
                            // part of the log.
                            Util objUtilLogFile = new Util("", "");
                            string selectedLogDetails = objUtilLogFile.ReadLogFile(selectedFilePath, '\n', 102400, 2);

                            if (selectedLogDetails.Length > 1)
                            {
                                // Cuts everything from the last summary marker onward, since the
                                // summary is already in its own tab.
                                int indexSummary = selectedLogDetails.LastIndexOf("[SUMMARY:]");

                                if (indexSummary >= 0)
                                {
                                    selectedLogDetails = selectedLogDetails.Remove(indexSummary);
                                }
                                if (selectedLogDetails.Contains("[DETAILS:]"))
                                {
                                    // The details marker is shown to the user as "[FILES]".
                                    selectedLogDetails = selectedLogDetails.Replace("[DETAILS:]", "[FILES]");
                                }
                                tcLogs.TabPages.Add(tpDetails);
                                rtbDetails.Clear();
                                // After Clear the caret is at the end, so each SelectedText
                                // assignment appends text and the link follows the details.
                                rtbDetails.SelectedText = selectedLogDetails.TrimStart() + Environment.NewLine;
                                rtbDetails.InsertLink("View Entire Log");
                                // Stored so rtbDetails_LinkClicked knows which file the link
                                // opens.
                                m_filePath = selectedFilePath;
                            }
                            else
                            {
                                // When nothing usable was read, the message is appended to the
                                // details box without adding the Details tab.
                                rtbDetails.SelectedText = "No items found";
                            }
                        }
                    }

                    // Recorded only after a full load, so the early returns above do not mark the
                    // row as shown.
                    m_PrevIndex = ((ListView)this.listViewLogs.m_ListViewControl).SelectedIndices[0];
                }
            }
            catch (Exception ex)
            {
                new Util(AppPath, ExePath);
                Write_Trace("Error in listViewLogs_SelectedIndexChanged : " + ex.Message);
            }
        }

        /// <summary>
        /// Writes the summary into rtbSummary and appends links for two known messages. The link
        /// texts must match the strings rtbSummary_LinkClicked compares, or clicks do nothing.
        /// </summary>
        private void AddLinksToSummary(string strSummary)
        {
            string strWarning = string.Empty;
            try
            {
                this.rtbSummary.Clear();
                // The long exclusion message is shortened by dropping its last sentence, and its
                // remaining text is followed by a link instead.
                if (strSummary.Contains("Some of the files / folders you have chosen may have been excluded from backup. This means that the backup of these particular files / folders will not take place. To view the list of the excluded files / folders, select the 'Preferences' from System Tray."))
                {
                    strSummary = strSummary.Replace("Some of the files / folders you have chosen may have been excluded from backup. This means that the backup of these particular files / folders will not take place. To view the list of the excluded files / folders, select the 'Preferences' from System Tray.", "Some of the files / folders you have chosen may have been excluded from backup. This means that the backup of these particular files / folders will not take place.");
                    // Points one character past the end of the shortened message, skipping the
                    // separator after it, so the rest of the summary can be split off as a
                    // trailing warning.
                    int indexOfWarning = strSummary.IndexOf("Some of the files / folders you have chosen may have been excluded from backup. This means that the backup of these particular files / folders will not take place.") + "Some of the files / folders you have chosen may have been excluded from backup. This means that the backup of these particular files / folders will not take place.".Length + 1;
                    if (indexOfWarning != -1 && indexOfWarning < strSummary.Length)
                    {
                        // Text after the message is held back and written below the link.
                        strWarning = strSummary.Substring(indexOfWarning);
                        strSummary = strSummary.Remove(indexOfWarning);
                    }

                    // Each SelectedText assignment appends at the caret, which Clear left at the
                    // end, so the text comes out in call order.
                    rtbSummary.SelectedText = (strSummary + Environment.NewLine);
                    rtbSummary.InsertLink("Click here to view excluded files / folders.");
                    rtbSummary.SelectedText = Environment.NewLine + Environment.NewLine;
                    strWarning = strWarning.Trim();
                    if (!string.IsNullOrEmpty(strWarning))
                    {
                        // A trailing cut-off warning gets its own link on the next line.
                        if (strWarning.Contains("Operation aborted due to scheduled backup cut-off time : "))
                        {
                            rtbSummary.SelectedText = (strWarning);
                            rtbSummary.SelectedText = Environment.NewLine;
                            rtbSummary.InsertLink("Click here to edit the cut-off time.");
                        }
                        else
                        {
                            rtbSummary.SelectedText = (Environment.NewLine + strWarning);
                        }
                    }

                }
                else if (strSummary.Contains("Operation aborted due to scheduled backup cut-off time : "))
                {
                    // Strips NUL characters from both ends before display.
                    strSummary = strSummary.Trim(new Char[] { '\0' });
                    rtbSummary.SelectedText = (strSummary);
                    // Adds a line break only when the text does not already end with one, so the
                    // link always starts on its own line.
                    if (!strSummary.EndsWith("\n"))
                    {
                        rtbSummary.SelectedText = Environment.NewLine;
                    }
                    rtbSummary.InsertLink("Click here to edit the cut-off time.");
                }
                else
                {
                    rtbSummary.SelectedText = (strSummary);
                }
            }
            catch (Exception ex)
            {
                new Util(AppPath, ExePath);
                Write_Trace("Error in AddLinksToSummary : " + ex.Message);
            }
        }

        /// <summary>
        /// Removes the selected items after a Yes answer; the empty-list check runs after either
        /// answer and resets the watermark and tabs once nothing is left.
        /// </summary>
        private void tsmnuDeleteSelectedLogs_Click(object sender, EventArgs e)
        {
            try
            {
                if (MessageBoxForm.Show("Would you like to remove the selected item(s)?", "", MessageBoxFormButtons.YesNo) == DialogResult.Yes)
                {
                    // Copied into a new list first, because removing items from the ListView
                    // changes SelectedItems while it is being walked.
                    List<ListViewItem> items = ((ListView)this.listViewLogs.m_ListViewControl).SelectedItems.Cast<ListViewItem>().ToList();
                    DeleteLogItems(items);
                }
                if (((ListView)this.listViewLogs.m_ListViewControl).Items.Count == 0)
                {
                    lbl_WaterMarkNoItemsFound.Show();
                    tcLogs.TabPages.Remove(tpDetails);
                    rtbSummary.Clear();
                    
                    m_PrevIndex = -1;
                }
            }
            catch (Exception ex)
            {
                Write_Trace("Error in 'tsmnuDeleteSelectedLogs_Click'" + ex.Message);
            }
        }

        /// <summary>
        /// Removes every item after a Yes answer and then puts the view into its empty state,
        /// showing the watermark.
        /// </summary>
        private void tsmnuDeleteAllLogs_Click(object sender, EventArgs e)
        {
            try
            {
                if (MessageBoxForm.Show("Would you like to remove all item(s)?", "", MessageBoxFormButtons.YesNo) == DialogResult.Yes)
                {
                    // A copy of all items, for the same reason as in the selected-items delete.
                    List<ListViewItem> items = ((ListView)this.listViewLogs.m_ListViewControl).Items.Cast<ListViewItem>().ToList();
                    DeleteLogItems(items);
                    lbl_WaterMarkNoItemsFound.Show();
                    tcLogs.TabPages.Remove(tpDetails);
                    rtbSummary.Clear();
                    m_PrevIndex = -1;
                }
            }
            catch (Exception ex)
            {
                Write_Trace("Error in 'tsmnuDeleteAllLogs_Click'" + ex.Message);
            }
        }

        /// <summary>
        /// Deletes each item's entry through LogManager and then takes it off the list. Null items
        /// are skipped, and the first exception stops the loop and is traced, leaving later items
        /// in place.
        /// </summary>
        private void DeleteLogItems(List<ListViewItem> items)
        {
            try
            {
                foreach (ListViewItem item in items)
                {
                    if (item != null)
                    {
                        // Removed from the XML store before the list, using the folder that
                        // LoadLogs set.
                        LogManager.Instance.DeleteFromXMLFile(this.m_logFolder, item);
                        ((ListView)this.listViewLogs.m_ListViewControl).Items.Remove(item);
                    }
                }

                // Selecting the first remaining row raises SelectedIndexChanged so the tabs show a
                // log that still exists.
                if (((ListView)this.listViewLogs.m_ListViewControl).Items.Count > 0)
                {
                    ((ListView)this.listViewLogs.m_ListViewControl).Items[0].Selected = true;
                    return;
                }
                else
                {
                    tcLogs.TabPages.Remove(tpDetails);
                    this.rtbSummary.Clear();
                }
            }
            catch (Exception ex)
            {
                Write_Trace(" Error in DeleteLogItems : " + ex.Message);
            }
        }

        /// <summary>
        /// Copies the file behind each selected item, under its own file name, into a folder the
        /// user picks; items without a path are skipped.
        /// </summary>
        private void tsmnuArchiveLog_Click(object sender, EventArgs e)
        {
            try
            {
                FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
                folderBrowserDialog.Description = "Select folder to archive.";

                if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
                {
                    Util objUtil = new Util(AppPath, ExePath);
                    // A folder without write access is refused with a message, and nothing is
                    // copied.
                    if (objUtil.ChkforWriteAccess_Folder(folderBrowserDialog.SelectedPath))
                    {
                        string saveLoc = folderBrowserDialog.SelectedPath;
                        List<ListViewItem> items = ((ListView)this.listViewLogs.m_ListViewControl).SelectedItems.Cast<ListViewItem>().ToList();
                        foreach (ListViewItem item in items)
                        {
                            if (item != null && item.Tag != null && !string.IsNullOrEmpty(item.Tag.ToString()))
                            {
                                string strOrgFile = item.Tag.ToString();
                                // Only the file name is kept, so two selected logs with the same
                                // name in different folders target the same destination path.
                                string strfileName = System.IO.Path.GetFileName(strOrgFile);
                                LogManager.Instance.CopyLogFile(strOrgFile, saveLoc + @"\" + strfileName);
                            }
                        }
                    }
                    else
                    {
                        MessageBoxForm.Show(Util.GetMsg("You cannot select '{0}'. Reason: Write permission is denied.", folderBrowserDialog.SelectedPath), "", MessageBoxFormButtons.OK);
                    }
                }
            }
            catch (Exception ex)
            {
                Write_Trace("Error in 'tsmnuArchiveLog_Click'" + ex.Message);
            }
        }

        private void RichTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            // We want the 'ctrl + c' and 'shift + c' to be functional, so nothing has been excluded.
        }

        private void RichTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // We want the 'ctrl + c' and 'shift + c' to be functional, so nothing has been excluded.
        }
        #endregion

        /// <summary>
        /// Once the list control loads, selects the top row and gives the inner list focus inside
        /// the custom control.
        /// </summary>
        private void listViewLogs_Load(object sender, EventArgs e)
        {
            try
            {
                if (((ListView)listViewLogs.m_ListViewControl).Items.Count > 0)
                {
                    ((ListView)listViewLogs.m_ListViewControl).Items[0].Selected = true;
                    this.listViewLogs.ActiveControl = this.listViewLogs.m_ListViewControl;
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Public so a host can call it; when becoming visible with items present, it makes the
        /// inner list the active control again.
        /// </summary>
        public void LogViewer_VisibleChanged(object sender, EventArgs e)
        {
            try
            {
                if (((ListView)listViewLogs.m_ListViewControl).Items.Count > 0)
                {
                    this.listViewLogs.ActiveControl = this.listViewLogs.m_ListViewControl;
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Opens the file stored in m_filePath with notepad.exe, quoting the path so spaces
        /// survive; any link in the details box does this, and errors are ignored.
        /// </summary>
        private void rtbDetails_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            try
            {
                // Empty until a large log has been shown, so the link does nothing before then.
                if (m_filePath != "")
                {
                    if (File.Exists(m_filePath))
                    {
                        System.Diagnostics.Process.Start(@"notepad.exe", "\"" + m_filePath + "\"");
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Writes a trace line through a new Util built from the current paths; any failure while
        /// tracing is swallowed so it cannot throw out of the calling handler.
        /// </summary>
        public void Write_Trace(string str)
        {
            try
            {
                Util objUtil = new Util(AppPath, ExePath);
                objUtil.Write_Trace(str);
            }
            catch
            {

            }
        }



        /// <summary>
        /// With no selected item the menu does not open at all, so neither delete nor archive can
        /// run on an empty selection.
        /// </summary>
        private void Menu_Logs_Opening(object sender, CancelEventArgs e)
        {
            if(((ListView)listViewLogs.m_ListViewControl).SelectedItems.Count == 0)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Paints one tab header of tcLogs, which is set to owner drawing. Each call also repaints
        /// the page area and the empty strip right of the last tab in the same light color, so the
        /// whole control looks uniform.
        /// </summary>
        private void tcLogs_DrawItem(object sender, DrawItemEventArgs e)
        {
            Rectangle r;
            Font f;

            SolidBrush fillBrush = new SolidBrush(Color.FromArgb(251, 251, 251));
            SolidBrush textBrush = new SolidBrush(Color.Black);

            Rectangle backGroundRect = tcLogs.ClientRectangle;
            
            // Covers the page area below the tab headers, starting a few pixels down and extending
            // past the right edge.
            Rectangle rect = new Rectangle(backGroundRect.Left + 2, tcLogs.ClientRectangle.Top + e.Bounds.Height + 6, tcLogs.ClientSize.Width + 50, tcLogs.ClientRectangle.Height - e.Bounds.Height - 7);
            e.Graphics.FillRectangle(fillBrush, rect);

            try
            {
                // The selected tab uses a new bold italic font in its own bounds; other tabs fill
                // a rectangle grown by 4 pixels left and up and 6 pixels wider and taller.
                if (e.Index == tcLogs.SelectedIndex)
                {
                    f = new Font(e.Font, FontStyle.Bold | FontStyle.Italic);
                    r = e.Bounds;
                }
                else
                {
                    f = e.Font;
                    Rectangle boundRect = e.Bounds;
                    r = new Rectangle(boundRect.X - 4, e.Bounds.Y - 4, e.Bounds.Width + 6, e.Bounds.Height + 6);
                }

                string txt = tcLogs.TabPages[e.Index].Text;

                StringFormat sFormat = new StringFormat();
                sFormat.Alignment = StringAlignment.Center;
                // Fill the header background before drawing the text on top.
                e.Graphics.FillRectangle(fillBrush, r);
                Rectangle eBounds = e.Bounds;
                // Text is drawn 4 pixels lower than the tab bounds and centered horizontally.
                Rectangle tempRect = new Rectangle(eBounds.X, eBounds.Y + 4, eBounds.Width, eBounds.Height);
                e.Graphics.DrawString(txt, f, textBrush, tempRect, sFormat);

                // Matches the page color to the painted background.
                tcLogs.TabPages[e.Index].BackColor = Color.FromArgb(251, 251, 251);
                sFormat.Dispose();
                // Only the font created for the selected tab is disposed, since e.Font belongs to
                // the event and must not be disposed.
                if (e.Index == tcLogs.SelectedIndex)
                {
                    f.Dispose();
                    fillBrush.Dispose();
                }
                else
                {
                    fillBrush.Dispose();
                    textBrush.Dispose();
                }

                //For remainder part of the tabcontrol
                SolidBrush brush = new SolidBrush(Color.FromArgb(251, 251, 251));
                // Fills from the right edge of the last tab to the control's right edge, 2 pixels
                // taller than the tab, so the unused header area matches the tabs.
                Rectangle lastTab = this.tcLogs.GetTabRect(this.tcLogs.TabPages.Count - 1);
                Rectangle bounds = new Rectangle();
                bounds.Location = new Point(lastTab.Right, 0);
                bounds.Size = new Size(this.tcLogs.Right - bounds.Left, lastTab.Height + 2);
                e.Graphics.FillRectangle(brush, bounds);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Forces the tab control and its children to repaint after resizing so the custom drawing
        /// covers the new size.
        /// </summary>
        private void tcLogs_Resize(object sender, EventArgs e)
        {
            try
            {
                tcLogs.Invalidate(true);
            }
            catch
            {

            }
        }

        /// <summary>
        /// Resizing the bottom panel repaints the tabs for the same reason.
        /// </summary>
        private void splitContainer4_Panel2_Resize(object sender, EventArgs e)
        {
            try
            {
                tcLogs.Invalidate(true);
            }
            catch
            {

            }
        }

        /// <summary>
        /// Repaints the tabs when the whole control is resized; unlike the other resize handlers,
        /// an exception here is not caught.
        /// </summary>
        private void LogViewer_Resize(object sender, EventArgs e)
        {
            tcLogs.Invalidate(true);
        }

        /// <summary>
        /// Registers the newest text logs in the XML store and moves them into OldLogFiles, then
        /// sets the profile flag so LoadLogs skips this work next time. Files that fail are
        /// skipped, and the flag is written even when some fail.
        /// </summary>
        private void CreateOldLogsXML()
        {
            Util objUtil = new Util(AppPath, ExePath);
            try
            {
                List<FileInfo> dirLogs = new List<FileInfo>();

                Util.CreateDirStructure(AppPath + @"IBCOMMON\Session\OldLogFiles\");
                try
                {
                    // Only files directly in Session are read, newest 50 by creation time; if
                    // listing fails the list stays empty and the flag is still set.
                    dirLogs = new DirectoryInfo(AppPath + @"IBCOMMON\Session\").GetFiles().OrderByDescending(f => f.CreationTime).Take(50).ToList();
                }
                catch
                {

                }
                foreach (FileInfo fileInfo in dirLogs)
                {
                    try
                    {
                        // A name is expected as an operation word, a date part and a time part,
                        // separated by spaces.
                        string[] strSplitfileName = fileInfo.Name.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);

                        // The date and time are joined with two spaces to match the parse format
                        // below, and the time part loses its ".txt" extension.
                        string strDateandTime = strSplitfileName[1] + "  " + strSplitfileName[2].Replace(".txt", string.Empty);
                        string strTimestamp = string.Empty;
                        Util.CreateXMLTimeStampFile(strDateandTime, ref strTimestamp);

                        // Parsed with the invariant culture so the result does not depend on the
                        // user's locale; a name with too few parts or a bad date throws and is
                        // skipped.
                        DateTime dtDateandTime = DateTime.ParseExact(strDateandTime, "MM-dd-yyyy  HH-mm-ss", System.Globalization.CultureInfo.InvariantCulture);
                        // "Schedule" is recorded as the operation "schbackup"; other names pass
                        // through unchanged.
                        string strOperationName = strSplitfileName[0].Equals("Schedule") ? "schbackup" : strSplitfileName[0];
                        // Only backup, restore and scheduled backup logs, in any letter case, are
                        // registered and moved; other files stay in Session.
                        if (strOperationName.ToLower().Equals("backup") || strOperationName.ToLower().Equals("restore") || strOperationName.ToLower().Equals("schbackup"))
                        {
                            objUtil.WriteToXMLFile(dtDateandTime, dtDateandTime, string.Empty, strDateandTime, -2, 0, 0, 0, 0, strOperationName, "string");
                            // The move happens after the XML write, so a file is never moved
                            // unless its entry was written.
                            System.IO.File.Move(fileInfo.FullName, AppPath + @"IBCOMMON\Session\OldLogFiles\" + fileInfo.Name);
                        }
                    }
                    catch
                    {
                        continue;
                    }
                }
                // Written after the loop so the migration runs once, even if some files were
                // skipped.
                objUtil.WriteUserProfile(AppPath + IBCOMMON + @"\", IBWINIDRIVEINI, ELMERAIDRIVE, "OldLogLoaded", "1");
            }
            catch (Exception ex)
            {
                Write_Trace("Error in 'CreateOldLogsXML'" + ex.Message);
            }
        }

        /// <summary>
        /// Handles the links added by AddLinksToSummary by setting profile keys or reporting that
        /// no scheduled jobs exist. Before that it starts the tray program if no Preferences window
        /// is open.
        /// </summary>
        private void rtbSummary_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            string strIniFile = string.Empty;
            string strTempFile = ResourceDictionary.Resources.GetResource("schDataFile");
            try
            {
                Util objUtil = new Util(AppPath, ExePath);
                // Looks up a top-level window by its exact title; 0 means none was found.
                int hWnd = UtilDeclare.FindWindow(null, Util.ProductName + " Preferences");
                string strTray = ResourceDictionary.Resources.GetResource("StrTrayExeName");
                // The tray program is started for either link, and only when the window is missing
                // and the program file exists under ExePath.
                if (hWnd == 0 && File.Exists(ExePath + strTray))
                {
                    System.Diagnostics.Process.Start(ExePath + strTray);
                }
                // Compared by exact text, so these strings must match what AddLinksToSummary
                // inserts.
                if (e.LinkText.Trim() == ("Click here to view excluded files / folders.").Trim())
                {
                    objUtil.WriteUserProfile(AppPath + @"IBCOMMON\", IBWINIDRIVEINI, ELMERAIDRIVE, "WM_PREF_EXCL", "1");
                }
                else if (e.LinkText.Trim() == ("Click here to edit the cut-off time.").Trim())
                { 
                    // A failed read of the schedule data file counts as having no scheduled jobs.
                    if (objUtil.Read_File(AppPath + @"IBCOMMON\",strTempFile, ref strIniFile))
                    {    
                        // The content must be longer than 10 characters and contain "bksetname=",
                        // in any letter case, before the WM_MNGALLSCH key is set.
                        if (strIniFile.Length > 10 && strIniFile.ToLower().Contains("bksetname="))
                        {
                            objUtil.WriteUserProfile(AppPath + @"IBCOMMON\\", IBWINIDRIVEINI, ELMERAIDRIVE, "WM_MNGALLSCH", "1");
                        }
                        else
                        {
                            MessageBoxForm.Show("There are no scheduled jobs.", "", MessageBoxFormButtons.OK);
                        }
                    }
                    else
                    {
                        MessageBoxForm.Show("There are no scheduled jobs.", "", MessageBoxFormButtons.OK);
                    }
                }
            }
            catch (Exception ex)
            {
                Write_Trace("rtbSummary_LinkClicked: " + ex.Message);
            }
        }
    }
}
