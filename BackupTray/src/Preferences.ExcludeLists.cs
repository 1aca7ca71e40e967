/*
 * Handles the preferences window's mapped-drive fields, its two exclusion list views, tray and
 * menu commands, and tooltips, and it also polls a profile file for request flags. Mapped-drive
 * entries are kept in arrMapDetails. Each edit of a drive field writes the selected entry back at
 * its index and then calls SaveMapDriveDetails, which rebuilds the whole text file from the list.
 * The full-path and partial-path exclusion lists are changed through menu and mouse handlers,
 * which add or remove list items and then call SaveExcludes. A column click regroups either list
 * so that folders come before files. When RemoteLoadMethod runs off the UI thread, it loops
 * forever, reading eight flags from the profile file on each pass. When a flag is "1", it runs one
 * pass on the UI thread through Invoke; that pass resets the flag to "0" and opens the matching
 * window or action.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using BackupTray.VALRARIXAppControl;
using BackupTray.UserControl;
using IDComponent.Utility;
using IDComponent.Scheduler;
using IDComponent.AppResource;
using System.Threading;
using System.Diagnostics;

using IDComponent.Utility.UNMP;
using Analytics;
using IDComponent.Utility.UNC;
using IDComponent.Utility.Crypto;

namespace BackupTray
{
    public partial class Preferences : System.Windows.Forms.Form
    {
        #region...SaveMapDriveDetails()...

        /// <summary>
        /// Rebuilds the mapped-drive file from arrMapDetails by deleting it and then appending one
        /// item line per entry, in list order. The username, password and authentication handlers
        /// call it after every change, so the file follows each keystroke. If an exception is
        /// thrown partway through, it is only traced. In that case the file holds just the lines
        /// written before the failure, because the old file was already deleted.
        /// </summary>
        private void SaveMapDriveDetails()
        {
            string strEntry, strMapDriveDetails, strMachine;
            string strEncryptPwd = "";
            try
            {
                strMapDriveDetails = LOCALPATH + IBCOMMON + @"\IDMappedDrives.txt";
                // The writes below only append, so the old file must be removed first. Without
                // this, every save would add a second copy of every entry.
                Util.Delete(false, strMapDriveDetails);
                foreach (MapDetails obj in arrMapDetails)
                {
                    strMachine = obj.sharepath;
                    if (!string.IsNullOrEmpty(strMachine))
                    {
                        // The search below starts at index 2, so paths shorter than two characters
                        // skip the extraction and keep the whole path as the machine value.
                        if (strMachine.Length >= 2)
                        {
                            // For a UNC path the first two characters are the leading backslashes,
                            // so the search for the separator after the machine name starts at
                            // index 2, and the machine name is what stands between them.
                            int nIndex = strMachine.IndexOf('\\', 2);
                            // IndexOf returns either -1 or an index of at least 2, so this test
                            // only asks whether a separator was found. Example: "\\srv\data" gives
                            // nIndex 5, and Substring(2, 3) gives "srv". "\\srv" alone gives -1,
                            // and the whole string is kept.
                            if (nIndex > 1)
                                strMachine = strMachine.Substring(2, nIndex - 2);
                        }
                    }
                    else
                    {
                        strMachine = "";
                    }
                    // Only the written copy is encrypted through Util.EncryptPwd. The Password
                    // held in arrMapDetails stays as the user typed it.
                    strEncryptPwd = obj.Password;
                    strEncryptPwd = Util.EncryptPwd(strEncryptPwd);
                    // The line is built by plain concatenation. The attribute names, including the
                    // spelling "authunticate", are what any reader of this file must match. The
                    // authenticate value is written as its number, for example "1".
                    strEntry = @"<item drive=""" + obj.driveletter + @""" unc=""" + obj.sharepath + @""" authunticate=""" + string.Format("{0}", obj.authenticate) + @""" machine=""" + strMachine + @""" username=""" + obj.username + @""" password=""" + strEncryptPwd + @"""/>" + Environment.NewLine;
                    // Entity text is turned back into the literal characters before writing, so
                    // the file never holds "&amp;" or "&apos;" for these two.
                    strEntry = strEntry.Replace("&amp;", "&");
                    strEntry = strEntry.Replace("&apos;", "'");
                    // Every entry is appended with Encoding.Unicode, so the whole file is written
                    // as UTF-16 text.
                    objUtil.WriteFile_Append((LOCALPATH + IBCOMMON + @"\"), "IDMappedDrives.txt", strEntry, Encoding.Unicode);
                }
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.SaveMapDriveDetails: " + ex.Message);
            }
        }
        #endregion

        #region...UI Events...

        /// <summary>
        /// Shows the selected drive's entry in the share, authentication, username and password
        /// controls. First it compares the stored share path with the UNC path that UncUtil reports
        /// for the same drive letter. Setting these controls raises their change handlers, and each
        /// of those writes to the selected entry and calls SaveMapDriveDetails. Selecting a drive
        /// can therefore rewrite the mapped-drive file.
        /// </summary>
        private void cmbMapDriveList_SelectedIndexChanged(object sender, EventArgs e)
        {
            UncUtil UncUtil = new UncUtil(LOCALPATH, FILEPATHNAME);
            try
            {
                // SelectedIndex -1 (no selection) makes this indexer throw, and the catch below
                // only traces the error.
                MapDetails objMapDetails = arrMapDetails[cmbMapDriveList.SelectedIndex];
                string strUndoSymbol = arrMapDetails[cmbMapDriveList.SelectedIndex].sharepath;
                string strSharePath = UncUtil.GetUNCPath(arrMapDetails[cmbMapDriveList.SelectedIndex].driveletter);
                // Entity text is undone before the comparison, so a stored path such as
                // "\\srv\a&amp;b" matches a live path of "\\srv\a&b".
                strUndoSymbol = strUndoSymbol.Replace("&amp;", "&");
                strUndoSymbol = strUndoSymbol.Replace("&apos;", "'");
                // The entry is replaced only when the live path differs from the stored one and
                // contains no ':'. A drive-letter style result therefore leaves the stored entry
                // untouched.
                if ((strUndoSymbol != strSharePath) && !(strSharePath.Contains(":")))
                {
                    // A replaced entry takes the live share path, has authentication switched on
                    // and its password cleared, and uses the current Windows user name.
                    objMapDetails.authenticate = 1;
                    objMapDetails.Password = "";
                    objMapDetails.sharepath = UncUtil.GetUNCPath(arrMapDetails[cmbMapDriveList.SelectedIndex].driveletter);
                    objMapDetails.username = Environment.UserName;
                    // The entry is read, changed and then stored back at the same index, the same
                    // pattern the edit handlers below use.
                    arrMapDetails[cmbMapDriveList.SelectedIndex] = objMapDetails;
                }
                txtShareName.Text = arrMapDetails[cmbMapDriveList.SelectedIndex].sharepath;
                if (arrMapDetails[cmbMapDriveList.SelectedIndex].authenticate == 1)
                {
                    // The checkbox is set before the username and password boxes are filled, so
                    // its CheckedChanged handler runs first.
                    chkAuthentication.Checked = true;
                }
                else
                {
                    chkAuthentication.Checked = false;
                }
                txtMapUsername.Text = arrMapDetails[cmbMapDriveList.SelectedIndex].username;
                txtMapPassword.Text = arrMapDetails[cmbMapDriveList.SelectedIndex].Password;
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.cmbMapDriveList_SelectedIndexChanged: " + ex.Message);
            }
        }

        /// <summary>
        /// Copies the typed username into the selected entry and saves the file on every text
        /// change.
        /// </summary>
        private void txtMapUsername_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // SelectedIndex is -1 when no drive is selected, and then nothing is stored.
                if (cmbMapDriveList.SelectedIndex < 0)
                    return;
                MapDetails objMapDetails = arrMapDetails[cmbMapDriveList.SelectedIndex];
                objMapDetails.username = txtMapUsername.Text;
                arrMapDetails[cmbMapDriveList.SelectedIndex] = objMapDetails;
                SaveMapDriveDetails();
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.txtMapUsername_TextChanged: " + ex.Message);
            }
        }

        /// <summary>
        /// Copies the typed password into the selected entry as plain text and saves the file.
        /// SaveMapDriveDetails encrypts only the copy it writes.
        /// </summary>
        private void txtMapPassword_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (cmbMapDriveList.SelectedIndex < 0)
                    return;
                MapDetails objMapDetails = arrMapDetails[cmbMapDriveList.SelectedIndex];
                objMapDetails.Password = txtMapPassword.Text;
                arrMapDetails[cmbMapDriveList.SelectedIndex] = objMapDetails;
                SaveMapDriveDetails();
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.txtMapPassword_TextChanged: " + ex.Message);
            }
        }
        /// <summary>
        /// Enables and Disables Username and Password text boxes using flag whether CheckBox is Checked or not.
        /// </summary>      
        private void chkAuthentication_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if(cmbMapDriveList.Text == null)
                {
                    chkAuthentication.Checked = false;
                }
                if (cmbMapDriveList.SelectedIndex < 0 || cmbMapDriveList.SelectedIndex > arrMapDetails.Count)
                    return;
                // The entry is read before the boxes are cleared below, and it is stored back only
                // after the branch has run.
                MapDetails objMapDetails = arrMapDetails[cmbMapDriveList.SelectedIndex];
                if (chkAuthentication.Checked)
                {
                    txtMapUsername.Enabled = true;
                    txtMapPassword.Enabled = true;
                    objMapDetails.authenticate = 1;
                }
                else
                {
                    txtMapUsername.Enabled = false;
                    txtMapPassword.Enabled = false;
                    // Clearing the boxes raises their TextChanged handlers. Those handlers write
                    // empty values to the selected entry and save the file before this handler
                    // stores its entry below.
                    txtMapPassword.Text = "";
                    txtMapUsername.Text = "";
                    objMapDetails.authenticate = 0;
                }
                arrMapDetails[cmbMapDriveList.SelectedIndex] = objMapDetails;
                // The file is rewritten after every toggle, so a switched-off entry is saved with
                // authenticate 0.
                SaveMapDriveDetails();
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.chkAuthentication_CheckedChanged: " + ex.Message);
            }
        }

        /// <summary>
        /// The tooltip is set only on a right-button release, so its text appears on hover after
        /// the first right-click. The text comes from TextMessages under the key "Preferences."
        /// followed by the control's name.
        /// </summary>
        private void lblBWThrottle_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Right)
                {
                    toolTip1.SetToolTip(lblBWThrottle, TextMessages.ToolTipMessage("Preferences.lblBWThrottle"));
                }
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.lblBWThrottle_MouseUp: " + ex.Message);
            }
        }

        /// <summary>
        /// This handler follows the same right-click tooltip pattern, using this control's own
        /// message key.
        /// </summary>
        private void rbManual_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Right)
                {
                    toolTip1.SetToolTip(rbManual, TextMessages.ToolTipMessage("Preferences.rbManual"));
                }
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.rbManual_MouseUp: " + ex.Message);
            }
        }
        /// <summary>
        /// This handler follows the same right-click tooltip pattern, using this control's own
        /// message key.
        /// </summary>
        private void rbAuto_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Right)
                {
                    toolTip1.SetToolTip(rbAuto, TextMessages.ToolTipMessage("Preferences.rbAuto"));
                }
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.rbAuto_MouseUp: " + ex.Message);
            }
        }

        /// <summary>
        /// This handler follows the same right-click tooltip pattern, using this control's own
        /// message key.
        /// </summary>
        private void chkProxyAuthenticate_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Right)
                {
                    toolTip1.SetToolTip(chkProxyAuthenticate, TextMessages.ToolTipMessage("Preferences.chkProxyAuthenticate"));
                }
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.chkProxyAuthenticate_MouseUp: " + ex.Message);
            }
        }

        /// <summary>
        /// Any mouse button opens the folder browser here, unlike the tooltip handlers. Cancelling
        /// leaves the path box unchanged. The browse image is then reset to its normal state after
        /// pictVSStemppath_MouseDown showed the pressed image.
        /// </summary>
        private void pictVSStemppath_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                folderBrowserDialog1.Description = "Select open file backup location";
                if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
                {
                    txtVSStemppath.Text = folderBrowserDialog1.SelectedPath;
                }
                pictVSStemppath.Image = BackupTray.Properties.Resources.ide_btn_filebrowse_nor;
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.pictVSStemppath_MouseUp: " + ex.Message);
            }
        }

        /// <summary>
        /// This handler follows the same right-click tooltip pattern, using this control's own
        /// message key.
        /// </summary>
        private void chkshutdown_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Right)
                {
                    toolTip1.SetToolTip(chkshutdown, TextMessages.ToolTipMessage("Preferences.chkshutdown"));
                }
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.chkshutdown_MouseUp: " + ex.Message);
            }
        }

        #endregion
        #region...UI Menu Events...

        /// <summary>
        /// When the user is logged in, the upgrade request goes through CallBriveDorWebLinks with
        /// the current user name. Otherwise the UpgradeLink resource is opened with Process.Start.
        /// The sender and event arguments are not read, so pic_Upgrade_Click can pass null for
        /// both.
        /// </summary>
        private void mnuUpgradeAccount_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                bool isLoggedIn = CheckforAppLogin();
                if (isLoggedIn)
                {
                    CallBriveDorWebLinks("upgrade", sUserName);
                }
                else
                {
                    // An empty UpgradeLink resource means nothing is opened.
                    if (ResourceDictionary.Resources.GetResource("UpgradeLink").Length > 0)
                        Process.Start(ResourceDictionary.Resources.GetResource("UpgradeLink"));
                }
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.mnuUpgradeAccount_Click: " + ex.Message);
            }
        }

        /// <summary>
        /// Restores the window and reloads preferences, mapped drives and proxy settings from
        /// storage, in that order, before raising the window. The tab is not changed here, so a tab
        /// chosen by the caller beforehand, as RemoteLoadMethod does, stays selected.
        /// </summary>
        private void mnuPreferences_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                this.WindowState = FormWindowState.Normal;
                // Pending messages, such as the repaint after the restore, are handled before the
                // loads start.
                Application.DoEvents();
                LoadPreferences();
                LoadMapDriveDetails();
                LoadProxyDetails();

                // 1 is the Win32 show-normal command. Together with the calls below it, this
                // brings the restored window to the front.
                ShowWindow(this.Handle.ToInt32(), 1);
                SetForegroundWindow(this.Handle.ToInt32());
                this.Focus();
                this.BringToFront();
                Application.DoEvents();
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.mnuPreferences_Click: " + ex.Message);
            }
        }

        private void mnuShutdownIndicator_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                ApplicationClose();
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.mnuShutdownIndicator_Click: " + ex.Message);
            }
        }

        /// <summary>
        /// The steps run in this order: pending messages are handled, pUnHook runs, the mutex is
        /// released if one is held, and Application.Exit is called. Killing the current process at
        /// the end ends the process even while worker threads, such as the RemoteLoadMethod loop,
        /// are still running. No code after this method's last line runs.
        /// </summary>
        private void ApplicationClose()
        {
            Application.DoEvents();

            pUnHook();

            if (m_AppMutex != null)
                m_AppMutex.ReleaseMutex();
            Application.Exit();
            Process.GetCurrentProcess().Kill();
        }

        /// <summary>
        /// Adds the picked files to the full-path exclusions with image index 0, which the
        /// column-click grouping treats as a file. Each item is keyed by its own path, so
        /// ContainsKey skips a file that is already listed. SaveExcludes runs whether the dialog is
        /// confirmed or cancelled.
        /// </summary>
        private void mnuExclInsertFullPathFile_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                OpenFileDialog OpenFileDlg = new OpenFileDialog();
                OpenFileDlg.Title = ELMERAIDRIVE;
                OpenFileDlg.Multiselect = true;
                if (OpenFileDlg.ShowDialog() == DialogResult.OK)
                {
                    string[] arrAddFiles;
                    arrAddFiles = OpenFileDlg.FileNames;
                    foreach (string strFile in arrAddFiles)
                    {
                        lvwExclFullPath.SmallImageList = imageListFilesDir;
                        if (!(lvwExclFullPath.Items.ContainsKey(strFile)))
                            lvwExclFullPath.Items.Add(strFile, strFile, 0);
                        lvwExclFullPath.Items[lvwExclFullPath.Items.Count - 1].Checked = true;
                    }

                    lvwExclFullPath.EnsureVisible(lvwExclFullPath.Items.Count - 1);
                }
                SaveExcludes();
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.mnuExclInsertFullPathFile_Click: " + ex.Message);
            }
        }

        /// <summary>
        /// Adds the chosen folder to the full-path exclusions with image index 1, which marks a
        /// folder. The folder is checked and scrolled into view, and then the excludes are saved.
        /// </summary>
        private void mnuExclInsertFullPathDir_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                folderBrowserDialog1.Description = "Select folder to exclude from backup";
                if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
                {
                    // Paths of three characters or fewer, such as the drive root "D:\", are
                    // rejected, and the method returns without calling SaveExcludes. "D:\Temp"
                    // (seven characters) passes.
                    if (folderBrowserDialog1.SelectedPath.Length <= 3)
                        return;
                    foreach (ListViewItem litem in lvwExclFullPath.Items)
                    {
                        // The duplicate test compares the selected path with each item's text
                        // exactly as it is stored.
                        if (folderBrowserDialog1.SelectedPath == litem.Text)
                            return;
                    }

                    lvwExclFullPath.SmallImageList = imageListFilesDir;
                    // A trailing backslash is trimmed before the item is added, so "D:\Temp\" is
                    // stored as "D:\Temp".
                    lvwExclFullPath.Items.Add(folderBrowserDialog1.SelectedPath.TrimEnd('\\'), 1);
                    lvwExclFullPath.Items[lvwExclFullPath.Items.Count - 1].Checked = true;
                    lvwExclFullPath.EnsureVisible(lvwExclFullPath.Items.Count - 1);
                }
                SaveExcludes();
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.mnuExclInsertFullPathDir_Click: " + ex.Message);
            }
        }

        /// <summary>
        /// Removes selected full-path items, but only those at index nDefaultCount or later. For
        /// example, with nDefaultCount 3, the items at indexes 0 to 2 always stay. The excludes are
        /// saved afterwards in every case.
        /// </summary>
        private void mnuExclDeleteFullPath_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                foreach (ListViewItem lvItem in lvwExclFullPath.SelectedItems)
                {
                    if (lvItem.Index > nDefaultCount - 1)
                        lvwExclFullPath.Items.Remove(lvItem);
                }
                SaveExcludes();
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.mnuExclDeleteFullPath_Click: " + ex.Message);
            }
        }

        /// <summary>
        /// Adds a checked placeholder file entry and starts label editing on it so the user can
        /// type a pattern. Nothing is saved here; blank and duplicate entries are dropped and the
        /// list is saved in lvwExclPartPath_MouseUp.
        /// </summary>
        private void mnuExclInserPartPathFile_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                lvwExclPartPath.Items.Add("New Item", 0);
                lvwExclPartPath.Items[lvwExclPartPath.Items.Count - 1].Checked = true;
                lvwExclPartPath.Items[lvwExclPartPath.Items.Count - 1].BeginEdit();
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.mnuExclInserPartPathFile_Click: " + ex.Message);
            }
        }

        /// <summary>
        /// Works the same way as the file variant, but uses image index 1 so the new entry counts
        /// as a folder.
        /// </summary>
        private void mnuExclInsertPartPathDir_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                lvwExclPartPath.Items.Add("New Item", 1);
                lvwExclPartPath.Items[lvwExclPartPath.Items.Count - 1].Checked = true;
                lvwExclPartPath.Items[lvwExclPartPath.Items.Count - 1].BeginEdit();
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.mnuExclInsertPartPathDir_Click: " + ex.Message);
            }
        }

        /// <summary>
        /// Removes selected partial-path items only when AppID is "2" or "3". For any other AppID
        /// nothing is removed, but SaveExcludes still runs.
        /// </summary>
        private void mnuExclDeletePartPath_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                foreach (ListViewItem lvItem in lvwExclPartPath.SelectedItems)
                {
                    if (AppID == "2" || AppID == "3")
                    {
                        // An item whose text equals strPortable with every space removed is never
                        // deleted. For example, a strPortable of "A B" protects the item "AB".
                        if (lvItem.Text != strPortable.Replace(" ", string.Empty))
                            lvwExclPartPath.Items.Remove(lvItem);
                    }
                }
                SaveExcludes();
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.mnuExclDeletePartPath_Click: " + ex.Message);
            }
        }
        #endregion

        #region...Control Events...

        private void chk7DaysAlert_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                // The notify up-down control can be used only while the alert checkbox is checked.
                UpDnNotify.Enabled = chk7DaysAlert.Checked;
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.chk7DaysAlert_CheckedChanged: " + ex.Message);
            }
        }

        /// <summary>
        /// Takes no event arguments, so it forwards to the upgrade menu handler with null sender
        /// and args.
        /// </summary>
        private void pic_Upgrade_Click()
        {
            try
            {
                mnuUpgradeAccount_Click(null, null);
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.pic_Upgrade_Click: " + ex.Message);
            }
        }

        /// <summary>
        /// Regroups the full-path list, whatever column is clicked: folders (image 1) come first,
        /// then files (image 0). Each group keeps its original order, and no alphabetical sort is
        /// applied. For example, [fileA, dirB, fileC] becomes [dirB, fileA, fileC], with each
        /// item's checked state kept. The new order is not saved here; it reaches storage on the
        /// next SaveExcludes call.
        /// </summary>
        private void lvwExclFullPath_ColumnClick(Object sender, ColumnClickEventArgs e)
        {
            List<ExclItems> arrList = new List<ExclItems>();
            try
            {
                ExclItems objExclItem = new ExclItems();
                foreach (ListViewItem litem in lvwExclFullPath.Items)
                {
                    objExclItem.strItemName = litem.Text;
                    objExclItem.bIsChecked = litem.Checked;
                    if (litem.ImageIndex == 0)
                        objExclItem.bIsFile = true;
                    else if (litem.ImageIndex == 1)
                        objExclItem.bIsFile = false;
                    arrList.Add(objExclItem);
                }
                // The list is cleared only after every item has been copied to arrList, so the two
                // passes below rebuild it entirely from that copy.
                lvwExclFullPath.Items.Clear();
                lvwExclFullPath.SmallImageList = imageListFilesDir;

                //For Sorting - Folder on Top and then Files.
                foreach (ExclItems oListItem in arrList)
                {
                    if (!oListItem.bIsFile)
                    {
                        lvwExclFullPath.Items.Add(oListItem.strItemName, 1);
                        lvwExclFullPath.Items[lvwExclFullPath.Items.Count - 1].Checked = oListItem.bIsChecked;
                    }
                }
                foreach (ExclItems oListItem in arrList)
                {
                    if (oListItem.bIsFile)
                    {
                        lvwExclFullPath.Items.Add(oListItem.strItemName, 0);
                        lvwExclFullPath.Items[lvwExclFullPath.Items.Count - 1].Checked = oListItem.bIsChecked;
                    }
                }
                arrList.Clear();
                arrList = null;
            }
            catch (Exception ex)
            {
                arrList.Clear();
                arrList = null;
                objUtil.Write_Trace("Error in Preferences.lvwExclFullPath_ColumnClick: " + ex.Message);
            }
        }

        /// <summary>
        /// Applies the same folders-then-files regrouping to the partial-path list, again keeping
        /// each group's order and checked state without saving.
        /// </summary>
        private void lvwExclPartPath_ColumnClick(System.Object sender, System.Windows.Forms.ColumnClickEventArgs e)
        {
            List<ExclItems> arrList = new List<ExclItems>();
            try
            {
                ExclItems objExclItem = new ExclItems();
                foreach (ListViewItem litem in lvwExclPartPath.Items)
                {
                    objExclItem.strItemName = litem.Text;
                    objExclItem.bIsChecked = litem.Checked;
                    if (litem.ImageIndex == 0)
                        objExclItem.bIsFile = true;
                    else if (litem.ImageIndex == 1)
                        objExclItem.bIsFile = false;
                    arrList.Add(objExclItem);
                }
                lvwExclPartPath.Items.Clear();
                lvwExclPartPath.SmallImageList = imageListFilesDir;

                //For Sorting - Folder on Top and then Files.
                foreach (ExclItems oListItem in arrList)
                {
                    if (!oListItem.bIsFile)
                    {
                        lvwExclPartPath.Items.Add(oListItem.strItemName, 1);
                        lvwExclPartPath.Items[lvwExclPartPath.Items.Count - 1].Checked = oListItem.bIsChecked;
                    }
                }
                foreach (ExclItems oListItem in arrList)
                {
                    if (oListItem.bIsFile)
                    {
                        lvwExclPartPath.Items.Add(oListItem.strItemName, 0);
                        lvwExclPartPath.Items[lvwExclPartPath.Items.Count - 1].Checked = oListItem.bIsChecked;
                    }
                }
                arrList.Clear();
                arrList = null;
            }
            catch (Exception ex)
            {
                arrList.Clear();
                arrList = null; 
                objUtil.Write_Trace("Error in Preferences.lvwExclPartPath_ColumnClick: " + ex.Message);
            }
        }

        /// <summary>
        /// Runs after a mouse release on the partial-path list, which is where a newly added or
        /// edited entry is checked. The last item is removed if another item has the same text and
        /// the same image index, and also if its text is blank. The list is then saved. An empty
        /// list only disables the delete menu item.
        /// </summary>
        private void lvwExclPartPath_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                if (lvwExclPartPath.Items.Count > 0)
                {
                    mnuExclDeletePartPath.Enabled = true;
                    for (int i = 0; i < lvwExclPartPath.Items.Count - 1; i++)
                    {
                        // A duplicate needs the same text and the same type. For example, "*.tmp"
                        // as a file and "*.tmp" as a folder are both kept.
                        if ((lvwExclPartPath.Items[i].Text == lvwExclPartPath.Items[lvwExclPartPath.Items.Count - 1].Text) && lvwExclPartPath.Items[i].ImageIndex == lvwExclPartPath.Items[lvwExclPartPath.Items.Count - 1].ImageIndex)
                        {
                            lvwExclPartPath.Items[lvwExclPartPath.Items.Count - 1].Remove();
                        }
                    }
                    // A blank entry, such as a label edited down to spaces, is dropped so that it
                    // is never saved.
                    if (lvwExclPartPath.Items[lvwExclPartPath.Items.Count - 1].Text.Trim() == "")
                    {
                        lvwExclPartPath.Items[lvwExclPartPath.Items.Count - 1].Remove();
                    }
                    SaveExcludes();
                }
                else
                {
                    mnuExclDeletePartPath.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.lvwExclPartPath_MouseUp: " + ex.Message);
            }
        }

        #endregion

        #region...UI Button Events...

        /// <summary>
        /// A right-click only sets the tooltip. Any other button hides the form and shows the tray
        /// icon, leaving the application running in the tray.
        /// </summary>
        private void pic_Close_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Right)
                {
                    toolTip1.SetToolTip(pic_Close, "Minimise to tray");
                }
                else
                {
                    notifyIconTray.Visible = true;
                    this.Hide();
                }
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.pic_Close_MouseUp: " + ex.Message);
            }
        }

        private bool SaveSettings(bool bExcludesave)
        {
            try
            {
                return true;
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.SaveSettings: " + ex.Message);
                return false;
            }
        }

        private void pic_Minimize_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                // Only the left button minimizes; other buttons do nothing here.
                if (e.Button == MouseButtons.Left)
                {
                    this.WindowState = FormWindowState.Minimized;
                }
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.pic_Minimize_MouseUp: " + ex.Message);
            }
        }

        private void pictVSStemppath_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                // Shows the pressed image while the button is held. pictVSStemppath_MouseUp
                // restores the normal image.
                pictVSStemppath.Image = BackupTray.Properties.Resources.ide_btn_filebrowse_clk;
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.pictVSStemppath_MouseDown: " + ex.Message);
            }
        }

        #endregion

        #region...System Functions...

        private void lblMPCSettings_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                // Switches the form's cursor to a hand while the pointer moves over the label.
                this.Cursor = Cursors.Hand;
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.lblMPCSettings_MouseMove: " + ex.Message);
            }
        }

        #endregion

        #region...SendErrorReport()...

        private void mnuTray_DoubleClick(object sender, System.EventArgs e)
        {
            try
            {
                // Double-clicking the tray menu shows the form again after pic_Close_MouseUp hid
                // it.
                this.Show();
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.mnuTray_DoubleClick: " + ex.Message);
            }
        }

        private void txtProxyPort_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Digits, control keys such as Backspace, and '.' are let through. Any other
                // character is swallowed by setting Handled.
                e.Handled = !char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar) && !(e.KeyChar == '.');
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.txtProxyPort_KeyPress: " + ex.Message);
            }
        }
        #endregion

        private void pictMapSetupHelp_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                // Any mouse button sets this tooltip, and the text comes from the message key for
                // chkAuthentication.
                toolTip1.SetToolTip(pictMapSetupHelp, TextMessages.ToolTipMessage("Preferences.chkAuthentication"));
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.pictMapSetupHelp_MouseUp: " + ex.Message);
            }
        }
        #region "Remote load method"
        /// <summary>
        /// Polls the profile file for request flags in an endless loop when run off the UI thread.
        /// On a worker thread, a "1" flag leads to Invoke, which runs this same method on the UI
        /// thread. There, InvokeRequired is false, so that run handles every flag that is set,
        /// resets each one to "0", and returns at the check before ScheduleProgressDetails. The
        /// worker then continues from the top. Any exception outside the inner try blocks,
        /// including from reading the file, reaches the outer catch and ends the polling for good.
        /// </summary>
        private void RemoteLoadMethod()
        {
            String sValue;
            int nhwnd;
            MethodInvoker methodInvokerDelegate = null;
            // Passed by reference to ScheduleProgressDetails on every worker pass, so its value
            // carries from one pass to the next.
            bool bSchProgressOnce = false;
            try
            {
                // The loop has no exit condition. It ends only through the UI-thread return
                // further down or through an exception caught by the outer catch.
                while (true)
                {
                    sValue = string.Empty;
                    // Reads the flag value from the ini file in the common folder. sValue is
                    // cleared first so that a failed read leaves it empty rather than holding the
                    // previous flag.
                    objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + @"\", IBWINIDRIVEINI, ELMERAIDRIVE, "WM_PREF", ref sValue);
                    if (sValue == "1")
                    {
                        try
                        {
                            // When called off the UI thread, one pass of the method is run on the UI
                            // thread through Invoke, and the worker polls again.
                            if (tab_PrefTabCntrl.InvokeRequired)
                            {
                                Invoke(new RemoteLoadDelegate(RemoteLoadMethod));
                                continue;
                            }
                            if (sValue != "0" && sValue != "")
                            {
                                // Inside this branch sValue is "1", so the flag is reset before
                                // the window is shown. A failure in mnuPreferences_Click is
                                // therefore not retried on every pass.
                                objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + @"\", IBWINIDRIVEINI, ELMERAIDRIVE, "WM_PREF", "0");
                            }
                            // Tab 0 is used for the general request and for proxy (its controls are
                            // moved to the General tab at load), tab 1 for exclusions below.
                            tab_PrefTabCntrl.SelectedIndex = 0;
                            mnuPreferences_Click(null, null);
                        }
                        catch
                        {
                        }
                    }
                    //============Proxy======
                    sValue = string.Empty;
                    // The proxy request shows the same tab and window as the general request, and
                    // its flag is reset first in the same way.
                    objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + @"\", IBWINIDRIVEINI, ELMERAIDRIVE, "WM_PREF_PROXY", ref sValue);
                    if (sValue == "1")
                    {
                        try
                        {
                            if (tab_PrefTabCntrl.InvokeRequired)
                            {
                                Invoke(new RemoteLoadDelegate(RemoteLoadMethod));
                                continue;
                            }
                            if (sValue != "0" && sValue != "")
                            {
                                objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + @"\", IBWINIDRIVEINI, ELMERAIDRIVE, "WM_PREF_PROXY", "0");
                            }
                            tab_PrefTabCntrl.SelectedIndex = 0;
                            mnuPreferences_Click(null, null);
                        }
                        catch
                        {
                        }
                    }
                    //============WM_PREF_EXCL======
                    sValue = string.Empty;
                    objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + @"\", IBWINIDRIVEINI, ELMERAIDRIVE, "WM_PREF_EXCL", ref sValue);
                    if (sValue == "1")
                    {
                        try
                        {
                            if (tab_PrefTabCntrl.InvokeRequired)
                            {
                                // This Invoke goes through the tab control rather than the form,
                                // but it runs this method on the thread that the InvokeRequired
                                // check tested.
                                tab_PrefTabCntrl.Invoke(new RemoteLoadDelegate(RemoteLoadMethod));
                                continue;
                            }
                            if (sValue != "" && sValue == "1")
                            {
                                objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + @"\", IBWINIDRIVEINI, ELMERAIDRIVE, "WM_PREF_EXCL", "0");
                            }
                            tab_PrefTabCntrl.SelectedIndex = 1;
                            mnuPreferences_Click(null, null);
                        }
                        catch
                        {
                        }
                    }
                    //============Schedule Progress====
                    sValue = string.Empty;
                    // The schedule-progress request does not open the preferences window; it calls
                    // notifyIconTray_Progress with true after resetting its flag.
                    objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + @"\", IBWINIDRIVEINI, ELMERAIDRIVE, "WM_SCH_PROG", ref sValue);
                    if (sValue == "1")//WM_SCH_PROG
                    {
                        try
                        {
                            if (tab_PrefTabCntrl.InvokeRequired)
                            {
                                Invoke(new RemoteLoadDelegate(RemoteLoadMethod));
                                continue;
                            }
                            if (sValue != "0" && sValue != "")
                            {
                                objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + @"\", IBWINIDRIVEINI, ELMERAIDRIVE, "WM_SCH_PROG", "0");
                            }
                            tab_PrefTabCntrl.SelectedIndex = 0;
                            notifyIconTray_Progress(true);
                        }
                        catch
                        {
                        }
                    }
                    //============ Minimimze the app UI on clicking Back button of Login
                    sValue = string.Empty;
                    // This flag is reset before anything else and has no inner try or continue, so
                    // an exception here ends the loop. Only the tray and hide step is marshalled,
                    // through a MethodInvoker that is created once and reused on later passes.
                    objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + @"\", IBWINIDRIVEINI, ELMERAIDRIVE, "MainAppMin", ref sValue);
                    if (sValue == "1")
                    {
                        objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + @"\", IBWINIDRIVEINI, ELMERAIDRIVE, "MainAppMin", "0");
                        if (this.InvokeRequired)
                        {
                            if (methodInvokerDelegate == null)
                            {
                                methodInvokerDelegate = new MethodInvoker(delegate()
                                {
                                    notifyIconTray.Visible = true;
                                    // The form is hidden only when it is visible and in the Normal
                                    // state, so a minimized window is left as it is.
                                    if ((this.Visible == true) && (this.WindowState == FormWindowState.Normal))
                                    {
                                        this.Hide();
                                    }
                                });
                            }
                            this.Invoke(methodInvokerDelegate);
                        }
                        else
                        {
                            notifyIconTray.Visible = true;
                            if ((this.Visible == true) && (this.WindowState == FormWindowState.Normal))
                            {
                                this.Hide();
                            }
                        }
                    }
                    //============Send Error Report ==========
                    sValue = string.Empty;
                    // The error report request disposes the current frmSendReport and replaces it
                    // with a new "FromMain" instance before opening it.
                    objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + @"\", IBWINIDRIVEINI, ELMERAIDRIVE, "WM_ERR_REP", ref sValue);
                    if (sValue == "1")
                    {
                        try
                        {
                            if (tab_PrefTabCntrl.InvokeRequired)
                            {
                                Invoke(new RemoteLoadDelegate(RemoteLoadMethod));
                                continue;
                            }
                            if (sValue != "0" && sValue != "")
                            {
                                objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + @"\", IBWINIDRIVEINI, ELMERAIDRIVE, "WM_ERR_REP", "0");
                            }
                            tab_PrefTabCntrl.SelectedIndex = 0;
                            frmSendReport.Dispose();
                            frmSendReport = new SendErrorReport("FromMain");
                            OpenSendErrReport();
                            // FindWindow searches by the window title alone, with any class. A
                            // result of 0 means no window was found, and then the window is not
                            // raised.
                            nhwnd = FindWindow(null, "SendErrorReport");
                            if (nhwnd != 0)
                            {
                                SetForegroundWindow(nhwnd);
                            }
                        }
                        catch
                        {
                        }
                    }
                    //============Account Change Or Profile Change=========
                    sValue = string.Empty;
                    // An account or profile change only reloads the preferences and does not show
                    // the window.
                    objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + @"\", IBWINIDRIVEINI, ELMERAIDRIVE, "WM_LOGIN_CHANGE", ref sValue);
                    if (sValue == "1")
                    {
                        try
                        {
                            if (tab_PrefTabCntrl.InvokeRequired)
                            {
                                Invoke(new RemoteLoadDelegate(RemoteLoadMethod));
                                continue;
                            }
                            if (sValue != "0" && sValue != "")
                            {
                                objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + @"\", IBWINIDRIVEINI, ELMERAIDRIVE, "WM_LOGIN_CHANGE", "0");
                            }
                            LoadPreferences();
                        }
                        catch
                        {
                        }
                    }
                    //========Manage All Schedule Job from MenuBar =========
                    sValue = string.Empty;
                    // The schedule request sets bFromMainUI and queues mnuManageAllSchJob_Click
                    // with a null sender and empty args through BeginInvoke.
                    objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + @"\", IBWINIDRIVEINI, ELMERAIDRIVE, "WM_MNGALLSCH", ref sValue);
                    if (sValue == "1")
                    {
                        try
                        {
                            if (tab_PrefTabCntrl.InvokeRequired)
                            {
                                Invoke(new RemoteLoadDelegate(RemoteLoadMethod));
                                continue;
                            }
                            if (sValue != "0" && sValue != "")
                            {
                                objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + @"\", IBWINIDRIVEINI, ELMERAIDRIVE, "WM_MNGALLSCH", "0");
                            }
                            // The flag tells the schedule manager the request came from the main
                            // program. The window opens after this pass, so the polling goes on while it is open.
                            bFromMainUI = true;
                            BeginInvoke(new EventHandler(mnuManageAllSchJob_Click), null, EventArgs.Empty);
                        }
                        catch
                        {
                        }
                    }

                    // A pass run on the UI thread (through Invoke above) handles the requests and
                    // returns; the worker goes on polling and reads the scheduled job's progress.
                    if (!tab_PrefTabCntrl.InvokeRequired)
                        return;
                    // This is reached only on the worker thread, after a pass in which no flag was
                    // "1".
                    ScheduleProgressDetails(ref bSchProgressOnce);
                    // Each pass reads eight flags and then waits 300 ms, so a request is picked up
                    // within about a third of a second plus the time taken by the reads.
                    Thread.Sleep(300);
                } //While loop
            }
            catch { }
        }
        #endregion

    }
}
