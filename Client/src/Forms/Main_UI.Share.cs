/*
 * Shares remote files and folders through an HTTP POST, runs the backup set context menu, and
 * keeps hover images, tooltips and progress panel positions on the main form up to date.
 * ShareFilesFolders collects paths from a saved restore set file, from checked or selected search
 * results, or from the selected remote tree node. It encodes them into a form body, picks the host
 * and form action from APP_ID and the stored account type, posts, and opens the returned link.
 * Both delete menu handlers ask DeleteBackUpSetConfirmationMsg first and change nothing unless it
 * returns true.
 */
#region Using
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Web;
using System.Net.NetworkInformation;
using System.IO;
using System.Text;
using System.Xml.XPath;
using System.Drawing.Imaging;
using System.Diagnostics;
using Microsoft.Win32;
using IDWindows.CustomControl;
using Backup;
using UserControls;
using Client.Utility;

using IDComponent;
using IDComponent.Utility;
using IDComponent.Managers;
using IDComponent.Archive;
using IDComponent.Report;
using IDComponent.Connect;
using IDComponent.Scanner;
using IDComponent.AppResource;
using Application = System.Windows.Forms.Application;
#endregion

namespace Client.Forms
{
    public partial class Main_UI : System.Windows.Forms.Form
    {
        #region Share Files and Folders
        /// <summary>
        /// Runs on the UI thread and builds one share request for the given source: "FromTreeView",
        /// "FromSearch" or "FromTreeViewRtClk". Any other value collects no paths and ends in the
        /// not-selected message. Files go into "&amp;filePaths=" pairs and folders into
        /// "&amp;folderPaths=" pairs.
        /// </summary>
        private void ShareFilesFolders(string strShareType)
        {
            // objGlobal supplies the log, app and exe paths and the username and password used
            // throughout. thisUtil reads profile values from the per-user server ini under the log
            // path.
            GlobalOperation objGlobal = new GlobalOperation();

            string strCGIResult = "";
            string strupdatestring = "";
            string strFilePaths = "";
            string strFilePathName = "";
            string strfolderPaths = "";
            string strPassword = "";
            bool blUseProxy = false;
            int iCount = 0;
            string strLocation = string.Empty;
            string strServerName = string.Empty;
            string strServerURL = string.Empty;
            string strFormAction = string.Empty;
            string strAccType = string.Empty;
            Util thisUtil = new Util(objGlobal.sLogPath, objGlobal.sEXEPath);

            try
            {
                // KEYTYPE lands in strPassword and is used only for the private key test below.
                // ACCTYPE later chooses the host and the success link when APP_ID is "4". Both are
                // read from the folder built as log path + IBCOMMON + "\" + username + "\".
                thisUtil.ReadUserProfile(objGlobal.sLogPath + IBCOMMON + "\\" + objGlobal.sUsername + "\\", IBWINSERVERINI, ELMERAIDRIVE, "KEYTYPE", ref strPassword);
                thisUtil.ReadUserProfile(objGlobal.sLogPath + IBCOMMON + "\\" + objGlobal.sUsername + "\\", IBWINSERVERINI, ELMERAIDRIVE, "ACCTYPE", ref strAccType);
                blUseProxy = objGlobal.GetProxyStatus();

                // The stored value is trimmed and lower-cased before the comparison, so " Private
                // " also matches. The method returns before ShowProcessing is called, so there is
                // no indicator to hide on this path.
                if (strPassword.Trim().ToLower() == "PRIVATE".Trim().ToLower())
                {
                    MessageBoxForm.Show("Your account has been configured with a private encryption key. File / folder sharing is allowed only for a default key account.", "", MessageBoxFormButtons.OK);
                    return;
                }

                // From here on, every return and the catch block call ShowProcessing(false,
                // "Sharing") first, so the indicator is closed on each exit path.
                ShowProcessing(true, "Sharing");
                
                #region "FromTreeView"
                if (strShareType == "FromTreeView")
                {
                    string sEnumDataFile = "";

                    // Reads the whole Unicode file RestoresetData.txt from the user's folder under
                    // the app path. An empty result skips this block and leaves both path strings
                    // empty, which leads to the not-selected message below.
                    thisUtil.File_ReadLineAll(objGlobal.sAppPath + IBCOMMON + "\\" + objGlobal.sUsername, "\\RestoresetData.txt", false, Encoding.Unicode, 0, ref sEnumDataFile);

                    if (sEnumDataFile != "")
                    {
                        char[] delimiters = new char[] { '\n', '\r' };
                        // Splitting on both '\n' and '\r' with RemoveEmptyEntries handles "\r\n"
                        // endings without producing blank entries; e.g. "a\r\nb\r\n" gives ["a",
                        // "b"].
                        string[] sAllLines = sEnumDataFile.Split(delimiters, StringSplitOptions.RemoveEmptyEntries);


                        // The Encrypted_Data test runs over every line before any path is added.
                        // One blocked line stops the whole share, and nothing is posted.
                        if (UserDetails.GetUserDetailsObj().bIsRsyncUser)
                        {
                            #region BlockQuotaEncryptedItems
                            foreach (string sLine in sAllLines)
                            {
                                // TrimStart removes any number of leading slashes, so
                                // "/Encrypted_Data/x" and "Encrypted_Data/x" are both caught. A
                                // '/' is added first, so a bare "Encrypted_Data" entry is caught
                                // too; one with a different case is not blocked here.
                                if ((sLine.TrimStart('/') + "/").IndexOf("Encrypted_Data/") == 0)
                                {
                                    ShowProcessing(false, "Sharing");
                                    MessageBoxForm.Show("File / folder sharing is not allowed for 'Encrypted_Data' folder.", "", MessageBoxFormButtons.OK);
                                    return;
                                }
                            }
                            #endregion
                        }
                        for (int iPos = 0; iPos < sAllLines.Length; iPos++)
                        {
                            // A line holding ':' counts as a file, and only the text before its
                            // first ':' is sent; e.g. "/Docs/a.txt:2048" becomes "/Docs/a.txt". A
                            // line without ':' is sent whole as a folder path.
                            if (sAllLines[iPos].Contains(":")) // It is a file
                            {
                                strFilePathName = sAllLines[iPos].Substring(0, sAllLines[iPos].IndexOf(":"));
                                // HttpUtility.UrlEncode turns '/' into "%2f" and a space into '+',
                                // so "/My Docs/a.txt" is appended as
                                // "&filePaths=%2fMy+Docs%2fa.txt".
                                strFilePaths = strFilePaths + "&filePaths=" + HttpUtility.UrlEncode(strFilePathName);
                            }
                            else
                            {
                                strfolderPaths = strfolderPaths + "&folderPaths=" + HttpUtility.UrlEncode(sAllLines[iPos]);
                            }
                            iCount = iCount + 1;
                            // Every tenth entry pumps the message queue so the window keeps
                            // repainting during long lists. Resetting iCount to 0 keeps it cycling
                            // through 0 to 9.
                            if (iCount % 10 == 0)
                            {
                                Application.DoEvents();
                                iCount = 0;
                            }
                        }
                    }
                }
                #endregion
                #region "FromSearch"
                else if (strShareType == "FromSearch")
                {
                    // Checked items take priority, and the selected list is used only when nothing
                    // is checked. Search results are always sent as files, never as folders.
                    if (listView_Search.m_ListViewControl.CheckedItems.Count > 0)
                    {
                        for (int iPos = 0; iPos < listView_Search.m_ListViewControl.CheckedItems.Count; iPos++)
                        {
                            strFilePathName = listView_Search.m_ListViewControl.CheckedItems[iPos].Text.Trim();


                            if (UserDetails.GetUserDetailsObj().bIsRsyncUser)
                            {
                                #region BlockQuotaEncryptedItems
                                // Here no '/' is appended, so the name must begin with
                                // "Encrypted_Data/" once its leading slashes are removed; e.g.
                                // "/Encrypted_Data/a.txt" matches. Paths already gathered from
                                // earlier items are dropped along with the return.
                                if (strFilePathName.TrimStart('/').IndexOf("Encrypted_Data/") == 0)
                                {
                                    ShowProcessing(false, "Sharing");
                                    MessageBoxForm.Show("File / folder sharing is not allowed for 'Encrypted_Data' folder.", "", MessageBoxFormButtons.OK);
                                    return;
                                }
                                #endregion
                            }
                            strFilePaths = strFilePaths + "&filePaths=" + HttpUtility.UrlEncode(strFilePathName);
                            iCount = iCount + 1;
                            if (iCount % 10 == 0)
                            {
                                Application.DoEvents();
                                iCount = 0;
                            }
                        }
                    }
                    else
                    {
                        if (listView_Search.m_ListViewControl.SelectedItems.Count > 0)
                        {
                            for (int i = 0; i < listView_Search.m_ListViewControl.SelectedItems.Count; i++)
                            {
                                strFilePathName = listView_Search.m_ListViewControl.SelectedItems[i].Text.Trim();

                                if (UserDetails.GetUserDetailsObj().bIsRsyncUser)
                                {
                                    #region BlockQuotaEncryptedItems
                                    // Selected items follow the same per-item Encrypted_Data rule
                                    // and the same encoding as checked items.
                                    if (strFilePathName.TrimStart('/').IndexOf("Encrypted_Data/") == 0)
                                    {
                                        ShowProcessing(false, "Sharing");
                                        MessageBoxForm.Show("File / folder sharing is not allowed for 'Encrypted_Data' folder.", "", MessageBoxFormButtons.OK);
                                        return;
                                    }
                                    #endregion
                                }

                                strFilePaths = strFilePaths + "&filePaths=" + HttpUtility.UrlEncode(strFilePathName);
                                iCount = iCount + 1;
                                if (iCount % 10 == 0)
                                {
                                    Application.DoEvents();
                                    iCount = 0;
                                }
                            }
                        }
                    }
                }
                #endregion
                #region "FromTreeViewRtClk"
                else if (strShareType == "FromTreeViewRtClk")
                {
                    // Only the node selected in the remote tree is shared. If no node is selected,
                    // this line throws, and the catch block hides the indicator and traces the
                    // message.
                    string Pth = TreeView_Remote.m_treeViewAdv.SelectedNode.ToString();

                    
                    // The Encrypted_Data test runs on the node text with backslashes turned into
                    // '/' and a trailing '/' added, so the folder node itself is matched as well.
                    if (UserDetails.GetUserDetailsObj().bIsRsyncUser)
                    {
                        #region BlockQuotaEncryptedItems
                        if ((Pth.Replace("\\", "/").TrimStart('/') + "/").IndexOf("Encrypted_Data/") == 0)
                        {
                            ShowProcessing(false, "Sharing");
                            MessageBoxForm.Show("File / folder sharing is not allowed for 'Encrypted_Data' folder.", "", MessageBoxFormButtons.OK);
                            return;
                        }
                        #endregion
                     }

                    // A leaf is sent as a file and any other node as a folder. Backslashes become
                    // '/' and a leading '/' is added, so "Docs\Work" becomes "/Docs/Work" as a
                    // leaf or "/Docs/Work/" as a folder. These lines assign rather than append,
                    // since only one node is sent.
                    if (TreeView_Remote.m_treeViewAdv.SelectedNode.IsLeaf == true)
                    {
                        Pth = "/" + Pth.Replace("\\", "/");
                        strFilePaths = "&filePaths=" + HttpUtility.UrlEncode(Pth);
                    }
                    else
                    {
                        Pth = "/" + Pth.Replace("\\", "/") + "/";
                        strfolderPaths = "&folderPaths=" + HttpUtility.UrlEncode(Pth);
                    }
                }
                #endregion

                // Both strings are empty here when the restore set file was empty, when no search
                // item was checked or selected, or when the share type matched no branch.
                if (strFilePaths == "" && strfolderPaths == "")
                {
                    ShowProcessing(false, "Sharing");
                    ShowNotSelected();
                    return;
                }

                // Files always come before folders in the body; e.g.
                // "op_type=share&filePaths=%2fa.txt&folderPaths=%2fDocs%2f".
                strupdatestring = "op_type=" + "share" + strFilePaths + strfolderPaths;

                HttpConnect httpObj = new HttpConnect(objGlobal.sLogPath, objGlobal.sAppPath);
                            // APP_ID "1" uses a fixed host with the "ServerParameters" resource,
                            // "4" picks by account type, and any other value leaves both host and
                            // action empty. With APP_ID "4" and an account type other than "IBWIN"
                            // or "IBSYNC", both also stay string.Empty as initialised above.
                            if (APP_ID == "1")
                            {
                                strLocation = "www.backup-service.example";
                                strFormAction = ResourceDictionary.Resources.GetResource("ServerParameters");
                            }
                            else if (APP_ID == "4")
                            {
                                if (!string.IsNullOrEmpty(strAccType) && strAccType == "IBWIN") // accType IBWIN
                                 {
                                    strLocation = "www.storage-service.example";
                                    strFormAction = ResourceDictionary.Resources.GetResource("ServerParametersrsync");
                                 }
                                else if (!string.IsNullOrEmpty(strAccType) && strAccType == "IBSYNC")// accType IBSYNC
                                 {
                                    // For "IBSYNC" the host comes from the SERVERNAME profile
                                    // value. One specific name, compared case-insensitively, is
                                    // swapped for a different host, and any other name is used as
                                    // stored. An empty SERVERNAME leaves strServerURL empty, so
                                    // strLocation ends up empty too.
                                    thisUtil.ReadUserProfile(objGlobal.sLogPath + IBCOMMON + "\\" + objGlobal.sUsername + "\\", IBWINSERVERINI, ELMERAIDRIVE, "SERVERNAME", ref strServerName);
                                    if (!string.IsNullOrEmpty(strServerName))
                                    {
                                        if (strServerName.ToLower() == "www.storage-service.example")
                                            strServerURL = "www2.storage-service.example";
                                        else
                                            strServerURL = strServerName;
                                    }

                                    strLocation = strServerURL;
                                    // IBSYNC posts with the same "ServerParameters" action as
                                    // APP_ID "1", but to the host resolved above.
                                    strFormAction = ResourceDictionary.Resources.GetResource("ServerParameters");
                                }
                            }
                            else
                            {
                                strLocation = "";
                                strFormAction = "";
                            }

                // The form action resource is expected to end where the username goes. The
                // password is URL-encoded and posted after the share data as "&pwd=". A false
                // return means the request itself did not complete, and it is handled the same way
                // as a non-success reply.
                if (httpObj.ExecutePost(strLocation, strFormAction + objGlobal.sUsername, strupdatestring + "&pwd=" + HttpUtility.UrlEncode(objGlobal.sPassword), blUseProxy, "POST", out strCGIResult))
                {
                    // Only leading and trailing '\n' and '\r' are removed before the marker test.
                    strCGIResult = strCGIResult.Trim('\n', '\r');
                    // The marker may appear anywhere in the reply, and Replace removes every
                    // occurrence. For example, "SUCCESS:abc123" leaves "abc123", which is appended
                    // to the success link resource and opened with the shell.
                    if (strCGIResult.Contains("SUCCESS:"))
                    {
                        strCGIResult = strCGIResult.Replace("SUCCESS:", "");
                        if (APP_ID == "1")
                        {
                            System.Diagnostics.Process.Start(ResourceDictionary.Resources.GetResource("SuccessLink") + strCGIResult);
                        }
                        else if (APP_ID == "4")
                        {
                            if (!string.IsNullOrEmpty(strAccType) && strAccType == "IBSYNC")
                                System.Diagnostics.Process.Start("https://" + strLocation+ ResourceDictionary.Resources.GetResource("SuccessLink") + strCGIResult);
                            else if (!string.IsNullOrEmpty(strAccType) && strAccType == "IBWIN")
                                System.Diagnostics.Process.Start(ResourceDictionary.Resources.GetResource("SuccessLinkrsync") + strCGIResult);
                        }
                    }
                    else
                    {
                        // A reply without the marker, like a failed post below, opens the
                        // "UpgradeLink" resource, and only when that resource is non-empty. No
                        // message is shown to the user on either path.
                        if (ResourceDictionary.Resources.GetResource("UpgradeLink").Length > 0)
                        {
                            System.Diagnostics.Process.Start(ResourceDictionary.Resources.GetResource("UpgradeLink"));
                        }
                    }
                }
                else
                {
                    if (ResourceDictionary.Resources.GetResource("UpgradeLink").Length > 0)
                    {
                        System.Diagnostics.Process.Start(ResourceDictionary.Resources.GetResource("UpgradeLink"));
                    }
                }
                ShowProcessing(false, "Sharing");
            }
            catch (Exception ex)
            {
                // Only ex.Message is traced and no message box appears, so to the user a failure
                // inside the share looks like the indicator simply closing.
                ShowProcessing(false, "Sharing");
                Write_Trace("ShareFilesFolders: " + ex.Message);
            }
        }
        #endregion

        private void Main_UI_Activated(object sender, EventArgs e)
        {
        }
        #region "ContextMenuStrip Delete backupset Item"

        /// <summary>
        /// Confirms first, then passes a synthetic Delete key press to Sch_LV_bkset_KeyDown so the
        /// removal runs through the same handler as the keyboard. The selected items are then
        /// removed from the list control itself.
        /// </summary>
        private void mnuDeleteItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (DeleteBackUpSetConfirmationMsg("selected", false))
                {
                    //Event parameter to call the listview keyDown event
                    var Ktest = new KeyEventArgs(Keys.Delete);
                    Sch_LV_bkset_KeyDown(sender, Ktest);
                    ListView.SelectedListViewItemCollection selectedItems = Sch_LV_bkset_Ctrl.m_ListViewControl.SelectedItems;
                    foreach (ListViewItem selectedItem in selectedItems)
                    {
                        Sch_LV_bkset_Ctrl.m_ListViewControl.Items.Remove(selectedItem);
                    }
                }
            }
            catch (Exception ex)
            {
                Write_Trace("mnuDeleteItem_Click: " + ex.Message);
            }
        }

        /// <summary>
        /// Returns true only when the result equals DialogResult.Yes; any other result, or any
        /// exception, returns false, so callers change nothing. message is both a mode switch and
        /// text: "selected" may show the list form, while any other value, such as "all", goes
        /// straight into the "{0}" slot, giving "remove the all item(s)". IsRestore picks the
        /// restore set list and wording instead of the backup set.
        /// </summary>
        private bool DeleteBackUpSetConfirmationMsg(string message, bool IsRestore)
        {
            try
            {
                // Every branch below replaces this starting value, so it never decides the result
                // on its own.
                DialogResult dgsresult = DialogResult.Yes;
                if (message.Equals("selected"))
                {
                    if (IsRestore == false)
                    {
                        // With more than one selected item, BackupSetDeleteForm lists them and its
                        // ShowDialog result is used. One selected item, or none, gets the plain
                        // Yes/No box.
                        if (Sch_LV_bkset_Ctrl.m_ListViewControl.SelectedItems.Count > 1)
                        {
                            BackupSetDeleteForm deleteSetform = new BackupSetDeleteForm();
                            // Assigning backupetlistview to listview inside form
                            deleteSetform.DisplayFiles(Sch_LV_bkset_Ctrl.m_ListViewControl);
                            dgsresult = deleteSetform.ShowDialog();


                        }
                        else
                        {
                            dgsresult = MessageBoxForm.Show(Util.GetMsg("Are you sure you want to remove the {0} item(s) from the backup set?\n", message), "", MessageBoxFormButtons.YesNo);
                        }
                    }
                    else
                    {
                        if (Sch_LV_Restoreset_Ctrl.m_ListViewControl.SelectedItems.Count > 1)
                        {
                            BackupSetDeleteForm deleteSetform = new BackupSetDeleteForm();
                            // Assigning backupetlistview to listview inside form
                            deleteSetform.DisplayFiles(Sch_LV_Restoreset_Ctrl.m_ListViewControl);
                            dgsresult = deleteSetform.ShowDialog();


                        }
                        else
                        {
                            dgsresult = MessageBoxForm.Show(Util.GetMsg("Are you sure you want to remove the {0} item(s) from the restore set?\n", message), "", MessageBoxFormButtons.YesNo);
                        }
                    }
                }
                else
                {
                    if (IsRestore == false)
                    {
                        dgsresult = MessageBoxForm.Show(Util.GetMsg("Are you sure you want to remove the {0} item(s) from the backup set?\n", message), "", MessageBoxFormButtons.YesNo);
                    }
                    else
                    {
                        dgsresult = MessageBoxForm.Show(Util.GetMsg("Are you sure you want to remove the {0} item(s) from the restore set?\n", message), "", MessageBoxFormButtons.YesNo);
                    }
                }
                return dgsresult.Equals(DialogResult.Yes) ? true : false;
            }
            catch (Exception ex)
            {
                Write_Trace("DeleteBackUpSetConfirmationMsg: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// After a Yes, the on-screen list, the EnumBkupSet and EnumBkupSetTmp collections and the
        /// check marks in the local tree are cleared. The empty-state watermark is shown, the size
        /// label emptied and the footer hidden.
        /// </summary>
        private void mnuDeleteAllItems_Click(object sender, EventArgs e)
        {
            try
            {
                if (DeleteBackUpSetConfirmationMsg("all", false))
                {
                    Sch_LV_bkset.Items.Clear();
                    TVControl.EnumBkupSet.Clear();
                    TVControl.EnumBkupSetTmp.Clear();
                    TVControl.UnCheckTreeView(_treeView_Local);
                    _treeView_Local.Refresh();
                    lbl_WaterMarkBkpset.Show();
                    lblBkpEstTotalSize.Text = string.Empty;
                    pnl_bkpset_footer.Visible = false;

                    GlobalOperation objGlobalOperation = new GlobalOperation();
                    Util objUtil = new Util(objGlobalOperation.sAppPath, objGlobalOperation.sEXEPath);
                    // The saved set file lives in the user's folder under the app path, named by
                    // GetBackupsetFilename for m_CurrentBackupSet plus ".txt". It is deleted only
                    // when it exists.
                    if (File.Exists(objGlobalOperation.sAppPath + "\\" + IBCOMMON + "\\" + objGlobalOperation.sUsername + "\\" + objUtil.GetBackupsetFilename(m_CurrentBackupSet, objGlobalOperation.sUsername, false) + ".txt"))
                        Util.Delete(false, objGlobalOperation.sAppPath + "\\" + IBCOMMON + "\\" + objGlobalOperation.sUsername + "\\" + objUtil.GetBackupsetFilename(m_CurrentBackupSet, objGlobalOperation.sUsername, false) + ".txt");
                }
            }
            catch (Exception ex)
            {
                Write_Trace("mnuDeleteAllItems_Click: " + ex.Message);
            }
        }

        /// <summary>
        /// Opens the exclusions view in the separate tray program. If the preferences window is not
        /// found or the tray process is not running, the exe is started with the "excltab"
        /// argument, provided it exists in the exe folder; otherwise nothing happens. If both are
        /// present, WM_PREF_EXCL is set to "1" in the shared ini before the found window is
        /// restored and brought to the front.
        /// </summary>
        private void mnuViewExclusions_Click(object sender, EventArgs e)
        {
            string sProcessName = "";
            try
            {
                GlobalOperation objGlobal = new GlobalOperation();
                Util thisUtil = new Util(objGlobal.sLogPath, objGlobal.sEXEPath);

                int WindowName = 0;
                // FindWindow is given a null class name, so any top-level window with exactly this
                // title matches; 0 means none was found.
                WindowName = FindWindow(null, UserDetails.strPrefWindow);
                sProcessName = UserDetails.strTrayExeName;

                if (WindowName == 0 || !Util.IsExeRunning(sProcessName, false))
                {
                    if (File.Exists(objGlobal.sEXEPath + sProcessName))
                    {
                        Process.Start(objGlobal.sEXEPath + sProcessName, "excltab");
                    }
                }
                else
                {
                    thisUtil.WriteUserProfile(objGlobal.sAppPath + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "WM_PREF_EXCL", "1");
                    Application.DoEvents();

                    ShowWindow(WindowName, SW_SHOWNORMAL);
                    SetForegroundWindow(WindowName);
                    Application.DoEvents();
                }
            }
            catch (Exception ex)
            {
                Write_Trace("mnuViewExclusions_Click: " + ex.Message);
            }
        }

        /// <summary>
        /// The menu is cancelled while the login form is visible or the backup set list is empty.
        /// The delete item is enabled only when something is selected, and that state is set even
        /// when opening is cancelled.
        /// </summary>
        private void Menu_BkpSet_Opening(object sender, CancelEventArgs e)
        {
            try
            {
                if (frmLogin.Visible)
                {
                    e.Cancel = true;
                }
                else if (Sch_LV_bkset.Items.Count <= 0)
                {
                    e.Cancel = true;
                }
                if (Sch_LV_bkset.SelectedItems.Count > 0)
                {
                    mnuDeleteItem.Enabled = true;
                }
                else
                {
                    mnuDeleteItem.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                Write_Trace("Menu_BkpSet_Opening: " + ex.Message);
            }
        }
        #endregion

        #region "Sync ContextMenuStrip"
        /// <summary>
        /// The sync tree's context menu shares only the selected remote node, through the
        /// "FromTreeViewRtClk" path.
        /// </summary>
        private void shareToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShareFilesFolders("FromTreeViewRtClk");
        }
        #endregion

        /// <summary>
        /// Hovering either the trash label or its picture sets the same colour and the same image
        /// on both, so the pair highlights as one.
        /// </summary>
        private void label2_MouseHover(object sender, EventArgs e)
        {
            toolTips.SetToolTip(label2, "Trash");

            label2.ForeColor = Color.FromArgb(255, 223, 238, 247);
            pictureBox1.Image = Backup.Properties.Resources.ide_main_ico_trash_ovr;
        }

        private void pictureBox1_MouseHover(object sender, EventArgs e)
        {
            pictureBox1.Image = Backup.Properties.Resources.ide_main_ico_trash_ovr;
            label2.ForeColor = Color.FromArgb(255, 223, 238, 247);
            toolTips.SetToolTip(pictureBox1, "Trash");
        }

        private void pictTreeViewShare_MouseHover(object sender, EventArgs e)
        {
            pictTreeViewShare.Image = Backup.Properties.Resources.ide_main_ico_share_ovr;
            toolTips.SetToolTip(pictTreeViewShare, "Share files / folders");
        }

        /// <summary>
        /// Works on whichever PictureBox raised the event rather than on a named field, so this one
        /// handler can serve several delete buttons.
        /// </summary>
        private void pictureBox12_MouseHover(object sender, EventArgs e)
        {
            PictureBox pictB = sender as PictureBox;

            pictB.Image = Backup.Properties.Resources.ide_main_ico_delete_ovr;
            toolTips.SetToolTip(pictB, "Delete files / folders");
        }

        /// <summary>
        /// Like the delete hover, this uses the sender, so the same refresh handler can be attached
        /// to several picture boxes.
        /// </summary>
        private void pictureBox1111_MouseHover(object sender, EventArgs e)
        {
            PictureBox pictB = sender as PictureBox;

            pictB.Image = Backup.Properties.Resources.ide_main_ico_refresh_ovr;
            toolTipBalloon.Hide(pictB); // to avoid displaying the balloon tooltip.
            toolTips.SetToolTip(pictB, "Click here to retrieve the latest contents");
        }

        private void Restore_Trash_MouseHover(object sender, EventArgs e)
        {
            Restore_Trash.Image = Backup.Properties.Resources.ide_main_ico_restore_ovr;
            toolTips.SetToolTip(Restore_Trash, "Restore deleted files");
        }

        private void pictureBox4_MouseHover(object sender, EventArgs e)
        {
            pictureBox4.Image = Backup.Properties.Resources.ide_main_ico_delete_ovr;
            toolTips.SetToolTip(pictureBox4, "Delete the Trash files permanently");
        }

        private void pictureBox3_MouseHover(object sender, EventArgs e)
        {
            pictureBox3.Image = Backup.Properties.Resources.ide_main_ico_putback_ovr;
            toolTips.SetToolTip(pictureBox3, "Move the Trash files back to original location");
        }

        private void pictSearchShare_MouseHover(object sender, EventArgs e)
        {
            pictSearchShare.Image = Backup.Properties.Resources.ide_main_ico_share_ovr;
            toolTips.SetToolTip(pictSearchShare, "Share files");
        }

        private void pictureBox15_MouseHover(object sender, EventArgs e)
        {
            toolTips.SetToolTip(pictureBox15, "Delete files");
        }

        private void Restore_Search_MouseHover(object sender, EventArgs e)
        {
            Restore_Search.Image = Backup.Properties.Resources.ide_main_ico_restore_ovr;
            toolTips.SetToolTip(Restore_Search, "Restore files");
        }

        private void label6_MouseHover(object sender, EventArgs e)
        {
            toolTips.SetToolTip(label6, "Archive Cleanup");
        }

        private void pictureBox10_MouseHover(object sender, EventArgs e)
        {
            toolTips.SetToolTip(pictureBox10, "Archive Cleanup");
        }

        private void pic_RestoreLocal_MouseHover(object sender, EventArgs e)
        {
            toolTips.SetToolTip(pic_RestoreLocal, "Browse");
            pic_RestoreLocal.Image = Backup.Properties.Resources.ide_btn_filebrowse_ovr;
        }

        private void pnl_PrgsResStopRest_MouseHover(object sender, EventArgs e)
        {
        }

        private void pictReststop_MouseHover(object sender, EventArgs e)
        {
            pictReststop.Image = Backup.Properties.Resources.ide_ico_stop_ovr;
            toolTips.SetToolTip(pictReststop, "Stop the restore operation");
        }

        private void pnl_BkpPrgsResumeStop_MouseHover(object sender, EventArgs e)
        {
            toolTips.SetToolTip(pnl_BkpPrgsResumeStop, "Stop the backup operation");
        }

        /// <summary>
        /// The image and text follow bPauseBackup at hover time: while the backup is paused, the
        /// resume icon and text are shown; otherwise the pause ones.
        /// </summary>
        private void pictBkpPauseRes_MouseHover(object sender, EventArgs e)
        {
            if (bPauseBackup)
            {
                pictBkpPauseRes.Image = Backup.Properties.Resources.ide_ico_resume_ovr;
                toolTips.SetToolTip(pictBkpPauseRes, "Resume the backup operation");
            }
            else
            {
                pictBkpPauseRes.Image = Backup.Properties.Resources.ide_ico_pause_ovr;
                toolTips.SetToolTip(pictBkpPauseRes, "Pause the backup operation");
            }
        }

        private void pictBkpstop_MouseHover(object sender, EventArgs e)
        {
            pictBkpstop.Image = Backup.Properties.Resources.ide_ico_stop_ovr;
            toolTips.SetToolTip(pictBkpstop, "Stop the backup operation");
        }

        private void pic_ShowRestPrgs1_MouseHover(object sender, EventArgs e)
        {
            toolTips.SetToolTip(pic_ShowRestPrgs1, "Show Progress");
        }

        private void pic_ShowBkPrgs_MouseHover(object sender, EventArgs e)
        {
            toolTips.SetToolTip(pic_ShowBkPrgs, "Show Progress");
        }

        private void pictRestProgHide_MouseHover(object sender, EventArgs e)
        {
            toolTips.SetToolTip(pictRestProgHide, "Hide/Close the Progress");
        }

        private void pictBkpHide_MouseHover(object sender, EventArgs e)
        {
            toolTips.SetToolTip(pictBkpHide, "Hide/Close the Progress");
        }

        private void pic_Upgrade_MouseHover(object sender, EventArgs e)
        {
            toolTips.SetToolTip(pic_Upgrade, "Upgrade to a higher storage plan");
            pic_Upgrade.Image = Backup.Properties.Resources.ide_pic_Upgrade_ovr;
        }

        private void pic_Close_MouseHover(object sender, EventArgs e)
        {
            pic_Close.Image = Backup.Properties.Resources.ide_pic_Close_ovr;
            toolTips.SetToolTip(pic_Close, "Close");
        }

        /// <summary>
        /// Only the tooltip changes here, no image; it reads m_WindowMaximized, so a maximized
        /// window offers "Restore Window".
        /// </summary>
        private void pic_Maximize_MouseHover(object sender, EventArgs e)
        {
            if (m_WindowMaximized)
            {
                toolTips.SetToolTip(pic_Maximize, "Restore Window");
            }
            else
            {
                toolTips.SetToolTip(pic_Maximize, "Maximize");
            }
        }

        private void pic_Minimize_MouseHover(object sender, EventArgs e)
        {
            pic_Minimize.Image = Backup.Properties.Resources.ide_ico_minimize_ovr;
            toolTips.SetToolTip(pic_Minimize, "Minimize");
        }

        /// <summary>
        /// Sets the tooltip on lbl_BackupProgress. An empty scheduled username leaves it unchanged.
        /// Otherwise a set name equal to RESTORE_SET, ignoring case, gives the restore wording, and
        /// any other name the backup wording.
        /// </summary>
        private void label5_MouseHover(object sender, EventArgs e)
        {
            string schuser = schControl.CurrentSchUsername();
            if (schuser != "")
            {
                if (schControl.CurrentSchBkpsetName().ToLower() != RESTORE_SET.ToLower())
                    toolTips.SetToolTip(lbl_BackupProgress, Util.GetMsg("Schedule backup is in progress for the account \"{0}\"", schuser));
                else
                    toolTips.SetToolTip(lbl_BackupProgress, Util.GetMsg("Schedule restore is in progress for the account \"{0}\"", schuser));
            }
        }

        /// <summary>
        /// Same username and set-name rule as above, applied to lbl_schstatus.
        /// </summary>
        private void lbl_schstatus_MouseHover(object sender, EventArgs e)
        {
            string schuser = schControl.CurrentSchUsername();
            if (schuser != "")
            {
                if (schControl.CurrentSchBkpsetName().ToLower() != RESTORE_SET.ToLower())
                    toolTips.SetToolTip(lbl_schstatus, Util.GetMsg("Schedule backup is in progress for the account \"{0}\"", schuser));
                else
                    toolTips.SetToolTip(lbl_schstatus, Util.GetMsg("Schedule restore is in progress for the account \"{0}\"", schuser));
            }
        }

        /// <summary>
        /// Same rule again for the scheduled backup panel's own tooltip.
        /// </summary>
        private void pnl_SchBackup_MouseHover(object sender, EventArgs e)
        {
            string schuser = schControl.CurrentSchUsername();
            if (schuser != "")
            {
                if (schControl.CurrentSchBkpsetName().ToLower() != RESTORE_SET.ToLower())
                    toolTips.SetToolTip(pnl_SchBackup, Util.GetMsg("Schedule backup is in progress for the account \"{0}\"", schuser));
                else
                    toolTips.SetToolTip(pnl_SchBackup, Util.GetMsg("Schedule restore is in progress for the account \"{0}\"", schuser));
            }
        }

        /// <summary>
        /// Acts only while a backup or restore progress panel is flagged for display. Both panels
        /// are brought to the front and stacked according to the application type. For type 1 the
        /// top panel goes below the tab headers at LastTabBounds.Height times the page count, plus
        /// the tab control's Top, plus 20; e.g. 30 × 5 + 40 + 20 = 210.
        /// </summary>
        private void timer_PanelRelocation_Tick(object sender, EventArgs e)
        {
            if (bBackupShowProgreesPanel || bRestoreShowProgreesPanel)
            {
                pnl_BkpMainUI_Progress.BringToFront();
                pnl_MainUI_ProgRest.BringToFront();
                if (UserDetails.IDRIVEAPPLICATION == 1)
                {
                    if (!pnl_BkpMainUI_Progress.Visible)
                    {
                        pnl_MainUI_ProgRest.Top = (tab_MainTabCntrl.LastTabBounds.Height * tab_MainTabCntrl.TabPages.Count) + tab_MainTabCntrl.Top + 20;
                    }
                    else
                    {
                        pnl_BkpMainUI_Progress.Top = (tab_MainTabCntrl.LastTabBounds.Height * tab_MainTabCntrl.TabPages.Count) + tab_MainTabCntrl.Top + 20;
                        // The restore panel sits 15 pixels below the backup panel when both are
                        // visible.
                        pnl_MainUI_ProgRest.Top = (pnl_BkpMainUI_Progress.Bottom + 15);
                    }

                    // The next-schedule panel is hidden while the restore panel reaches into it
                    // and shown again once it does not. The scheduled backup panel below is only
                    // ever hidden here, never reshown.
                    if (pnl_MainUI_ProgRest.Visible && pnl_MainUI_ProgRest.Bottom > (pnl_NextSchTime.Top))
                        pnl_NextSchTime.Hide();
                    else
                        pnl_NextSchTime.Show();

                    if (pnl_SchBackup.Visible && pnl_MainUI_ProgRest.Visible && pnl_MainUI_ProgRest.Bottom > (pnl_SchBackup.Top))
                        pnl_SchBackup.Hide();
                }
                else if (UserDetails.IDRIVEAPPLICATION == 2 && pnl_BackupSyncSwitch.Visible)
                {
                    // For type 2 with the switch panel visible, the panels stack upward above it
                    // with 10-pixel gaps: restore first, then backup above restore.
                    pnl_MainUI_ProgRest.Top = pnl_BackupSyncSwitch.Top - pnl_MainUI_ProgRest.Height - 10;
                    pnl_BkpMainUI_Progress.Top = pnl_MainUI_ProgRest.Top - pnl_BkpMainUI_Progress.Height - 10;
                }
                else
                {
                    // Otherwise they stack above the next-schedule panel. For example, a Top of
                    // 500 and a restore height of 60 put the restore panel at 430, and a backup
                    // height of 80 puts the backup panel at 340.
                    pnl_MainUI_ProgRest.Top = pnl_NextSchTime.Top - pnl_MainUI_ProgRest.Height - 10;
                    pnl_BkpMainUI_Progress.Top = pnl_MainUI_ProgRest.Top - pnl_BkpMainUI_Progress.Height - 10;
                }

                // Repaints the tab control after the panels have moved.
                tab_MainTabCntrl.Invalidate();
            }
        }

        /// <summary>
        /// Keeps the label and the list 9 pixels narrower than the panel, lets the list fill the
        /// height left below the label, and keeps the close picture 5 pixels from the right edge.
        /// For example, a 300-wide panel gives a 291-wide list.
        /// </summary>
        private void pnl_VersionHistory_Resize(object sender, EventArgs e)
        {
            lblVersionFileName.Width = pnl_VersionHistory.Width - 9;
            listview_VersionHistory.Width = (pnl_VersionHistory.Width - 9);
            listview_VersionHistory.Height = (pnl_VersionHistory.Height - lblVersionFileName.Height);
            pict_CloseVerHistory.Left = pnl_VersionHistory.Width - pict_CloseVerHistory.Width - 5;
        }

        /// <summary>
        /// For rsync users, each hover queries GetDBStatusAndDate. A status of "1" gives the hand
        /// cursor and the used-space text and hides the alert; any other status gives the wait
        /// cursor, "Calculating Quota..." and the alert picture. Other users always get the
        /// used-space text with the alert hidden. Errors are traced with ex.ToString(), which
        /// includes the stack trace.
        /// </summary>
        private void prgs_Quota_MouseHover(object sender, EventArgs e)
        {
            try
            {
                if (UserDetails.GetUserDetailsObj().bIsRsyncUser)
                {
                    string Status = string.Empty;
                    int period = 0;
                    Clientutil clientmach = new Clientutil();
                    clientmach.GetDBStatusAndDate(UserDetails.GetUserDetailsObj().sUsername, ref Status, ref period);
                    if (Status == "1")
                    {
                        prgs_Quota.Cursor = Cursors.Hand;
                        toolTips.SetToolTip(prgs_Quota, "Total storage space used");
                        pic_QuotaAlert.Visible = false;
                    }
                    else
                    {
                        prgs_Quota.Cursor = Cursors.WaitCursor;
                        toolTips.SetToolTip(prgs_Quota, "Calculating Quota...");
                        pic_QuotaAlert.Visible = true;
                    }
                }
                else
                {
                    toolTips.SetToolTip(prgs_Quota, "Total storage space used");
                    pic_QuotaAlert.Visible = false;
                }
            }
            catch (Exception ex)
            {
                Write_Trace("prgs_Quota_MouseHover: " + ex.ToString());
            }
        }

        /// <summary>
        /// Same status rule as the quota bar, applied to lbl_Quota's cursor and tooltip. Both
        /// handlers share pic_QuotaAlert, so hovering either control can show or hide it.
        /// </summary>
        private void lbl_Quota_MouseHover(object sender, EventArgs e)
        {
            try
            {
                if (UserDetails.GetUserDetailsObj().bIsRsyncUser)
                {
                    string Status = string.Empty;
                    int period = 0;
                    Clientutil clientmach = new Clientutil();
                    clientmach.GetDBStatusAndDate(UserDetails.GetUserDetailsObj().sUsername, ref Status, ref period);
                    if (Status == "1")
                    {
                        lbl_Quota.Cursor = Cursors.Hand;
                        toolTips.SetToolTip(lbl_Quota, "Total storage space used");
                        pic_QuotaAlert.Visible = false;
                    }
                    else
                    {
                        lbl_Quota.Cursor = Cursors.WaitCursor;
                        toolTips.SetToolTip(lbl_Quota, "Calculating Quota...");
                        pic_QuotaAlert.Visible = true;
                    }
                }
                else
                {
                    pic_QuotaAlert.Visible = false;
                    toolTips.SetToolTip(lbl_Quota, "Total storage space used");
                }
            }
            catch (Exception ex)
            {
                Write_Trace("lbl_Quota_MouseHover: " + ex.ToString());
            }
        }
    }
}
