/*
 * Works out the total size of one remote folder, shows it to the user and returns it as a
 * formatted string. cont_GetFolderSize normalizes the path and fills a GlobalOperation with
 * get-size settings, then takes one of two routes. For rsync users it runs RSyncGetFolderSize on a
 * worker thread, which stores its formatted result in m_RysncSize. Otherwise it runs the operation
 * through ExecuteThread and reads the size from an XML output file. A flag on
 * Main_UI.m_OperComplete turns away overlapping calls, and once set it is cleared again on both
 * the normal and the exception exit.
 */
using System;
using Microsoft.Win32;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using Client.Forms;
using Client.ClientTORBETOROperations;
using Client.Utility;
using IDComponent.Utility;
using IDComponent.WebDAV;
using Common;
using Common.ResumeBackup;
using IDComponent.AppResource;
using UserControls;
namespace Client.ClientTORBETOROperations
{
    class TORBETORGetFolderSize
    {
        /// <summary>
        /// Remote path given to the constructor; cont_GetFolderSize rewrites it in place to slash
        /// form, so a repeated call works on the already normalized value.
        /// </summary>
        string m_sPath = "";
        /// <summary>
        /// Filled by ThreadInterface by reference: empty text means no verification problem, while
        /// other text is logged and compared against the encryption verification message.
        /// </summary>
        string sVerificationCheck = "";
        Client.Forms.Main_UI m_MainUI;
        /// <summary>
        /// Formatted size that cont_GetFolderSize returns; it stays empty when no size was found.
        /// </summary>
        string m_TotalSpaceUsed = "";
        IDComponent.Utility.TORBETORGlobals objGlobal = null;

        /// <summary>
        /// These three resource values are read once in the constructor and used only to find the
        /// profile entry that holds StatusKey.
        /// </summary>
        string IBWINIDRIVEINI = "";
        string ELMERAIDRIVE = "";
        string IBCOMMON = "";
        /// <summary>
        /// Written by the worker thread and read by the UI thread only after that thread has ended.
        /// </summary>
        string m_RysncSize = "";

        public TORBETORGetFolderSize(string path, IDComponent.Utility.TORBETORGlobals objGlobalParam)
        {
            objGlobal = objGlobalParam;
            this.m_sPath = path;
            this.IBWINIDRIVEINI = ResourceDictionary.Resources.GetResource("IBWINIDRIVEINI");
            this.ELMERAIDRIVE = ResourceDictionary.Resources.GetResource("ELMERAIDRIVE");
            this.IBCOMMON = ResourceDictionary.Resources.GetResource("IBCOMMON");
        }

        /// <summary>
        /// Returns "" at once when a size or reindexing operation is still running, and also after
        /// any exception. showMsgbox only affects the non-rsync route; the rsync route always shows
        /// its message box.
        /// </summary>
        public string cont_GetFolderSize(bool showMsgbox)
        {
            string[] arr;
            string line = "", tempUsage = "";
            Parser parser = new Parser();
            ExecuteThread executeThread = new ExecuteThread();
            GlobalOperation m_GlobalOp = new GlobalOperation();
            Util objUtil = new Util(m_GlobalOp.sLogPath, m_GlobalOp.sEXEPath);
            GlobalType.SearchMethods strucSearch = new GlobalType.SearchMethods();
            GlobalType.RenameDetail strucRename = new GlobalType.RenameDetail();
            try
            {
                if (!Main_UI.m_OperComplete.IsGetFldSizeComplete || !Main_UI.m_OperComplete.IsReindexingComplete)
                {
                    return "";
                }
                // Marks the size operation busy so that overlapping calls stop at the guard above.
                Main_UI.m_OperComplete.IsGetFldSizeComplete = false;
                // Example: "Docs\Sub" becomes "/Docs/Sub/".
                m_sPath = m_sPath.Replace("\\", "/");
                if (!m_sPath.StartsWith("/"))
                {
                    m_sPath = "/" + m_sPath;
                }
                if (!m_sPath.EndsWith("/"))
                {
                    m_sPath = m_sPath + "/";
                }
                // The main form is found by its name and used for the processing indicator, the
                // cursor, the portable path and the login screen.
                m_MainUI = (Client.Forms.Main_UI)System.Windows.Forms.Application.OpenForms["Main_UI"];

                m_GlobalOp.OpType = "getsize";
                m_GlobalOp.sArgsFile = "GetSize_Args.txt";
                m_GlobalOp.sSourcePath = m_sPath;
                m_GlobalOp.nTotRetryCount = 4;
                m_GlobalOp.frmHandle = 0;
                m_GlobalOp.pWinProcess = Process.GetCurrentProcess();
                m_GlobalOp.sTerminateFile = "GetSize_term.txt";
                m_GlobalOp.sLocalTemp = "IDTEMP";
                m_GlobalOp.sOutputLog = "OutputFile_GetFolderSize.txt";
                m_GlobalOp.sErrorLog = "ErrorFile_GetFolderSize.txt";

                // Only for the values 2 and 3 are the portable mode and a per-user folder under
                // the portable path passed on.
                if (UserDetails.IDRIVEAPPLICATION == 2 || UserDetails.IDRIVEAPPLICATION == 3)
                {
                    m_GlobalOp.nPortable = UserDetails.IDRIVEAPPLICATION;
                    m_GlobalOp.sPortablePath = m_MainUI.GetPortablePath() + m_GlobalOp.sUsername + "\\";
                }
                m_MainUI.TreeView_Remote.m_treeViewAdv.Cursor = Cursors.WaitCursor;
                m_MainUI.ShowProcessing(true, "Calculating Folder Size");

                if (UserDetails.GetUserDetailsObj().bIsRsyncUser)
                {
                    m_RysncSize = "";
                    // Runs the WebDAV request off the UI thread. The loop below pumps window
                    // messages every 100 ms, so the window stays responsive while this method
                    // still waits for the worker to end.
                    Thread thread = new Thread(() => RSyncGetFolderSize(strucSearch, strucRename, m_GlobalOp, objUtil));
                    thread.Start();
                    while (thread.IsAlive)
                    {
                        Thread.Sleep(100);
                        Application.DoEvents();
                    }
                    // If the worker failed, m_RysncSize stays empty and the message box shows an
                    // empty size; m_TotalSpaceUsed takes the same value, so an empty size is returned.
                    m_TotalSpaceUsed = m_RysncSize;
                    m_MainUI.ShowProcessing(false, "Calculating Folder Size");
                    MessageBoxForm.Show(IDComponent.Utility.Util.GetMsg("Folder Size: {0}", m_RysncSize, ""), "", MessageBoxFormButtons.OK);
                }
                else if (executeThread.ThreadInterface(m_GlobalOp, strucSearch, strucRename, ref sVerificationCheck, false))
                {
                    if (sVerificationCheck == "")
                    {
                        string xmlData = "";
                        AttributeDetails attributeDet = new AttributeDetails();
                        bool status = objUtil.ReadUTF8file(m_GlobalOp.sAppPath + "\\" + m_GlobalOp.sLocalTemp + "\\", executeThread.sOutData, ref xmlData, 0);
                        if (status && xmlData != "")
                        {
                            // Splitting on both '\n' and '\r' leaves empty entries for CRLF line
                            // ends, and those entries are skipped below.
                            arr = xmlData.Split(new char[] { '\n', '\r' });
                            // Data without any line break is not parsed, so no size is returned
                            // and no message is shown.
                            if (arr.Length > 1)
                            {
                                for (long cnt = 0; cnt < arr.Length; cnt++)
                                {
                                    if (arr[cnt] != "")
                                    {
                                        line = arr[cnt];
                                        // Text before the first '<' is cut off, so a line with a
                                        // leading prefix can still match the self-closing tag
                                        // check.
                                        int nIndex = line.IndexOf('<');
                                        if (nIndex > 0)
                                        {
                                            line = line.Substring(nIndex);
                                        }
                                        if (line.StartsWith("<") && line.EndsWith("/>"))
                                        {
                                            // Each self-closing tag is parsed into the same
                                            // attributeDet, so the last non-empty fSize is the one
                                            // reported, and the file count shown is whatever the
                                            // last parse left.
                                            if (parser.XMLParser(m_GlobalOp, line, ref attributeDet))
                                            {
                                                if (attributeDet.fSize != "")
                                                {
                                                    tempUsage = attributeDet.fSize;
                                                }
                                            }
                                        }
                                    }
                                }
                                m_MainUI.ShowProcessing(false, "Calculating Folder Size");
                                // Example: "1024 Bytes" becomes "1024", which is converted to
                                // Int64 and then formatted by Util.FormatSize.
                                string strSpaceUsed = tempUsage.Replace("Bytes", "").Trim();
                                strSpaceUsed = Util.FormatSize(Int64.Parse(Util.ConvertToType("int64", strSpaceUsed)));
                                m_TotalSpaceUsed = strSpaceUsed;
                                if (showMsgbox)
                                    MessageBoxForm.Show(IDComponent.Utility.Util.GetMsg("Folder Size: {0}\nFile Count: {1}", strSpaceUsed, attributeDet.fCount), "", MessageBoxFormButtons.OK);
                            }
                        }
                    }
                }
                else
                {
                    string strStatusKey = "";
                    Login objLogin = new Login();
                    // Only the encryption verification failure message leads to further action;
                    // any other message is only logged.
                    if (sVerificationCheck != "")
                    {
                        Util objUtil1 = new Util(m_GlobalOp.sAppPath, m_GlobalOp.sEXEPath);
                        Write_Trace(sVerificationCheck);
                        if (sVerificationCheck.ToLower() == "encryption verification failed")
                        {
                            MessageBoxForm.Show("Unable to continue the operation as the private encryption key verification has failed.", "", MessageBoxFormButtons.OK);
                            // The StatusKey read from the user profile picks the branch. "1",
                            // empty, null and "0" all save the login details and open the private
                            // key login screen, while any other value only shows the message box.
                            objUtil1.ReadUserProfile(m_GlobalOp.sLogPath + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "StatusKey", ref strStatusKey);
                            if (strStatusKey == "1" || strStatusKey == "" || strStatusKey == null)
                            {
                                objLogin.setLoginDetails(m_GlobalOp.sUsername, m_GlobalOp.sPassword, true);
                                m_MainUI.ShowLoginScreen("privatekey", "private");
                            }
                            else if (strStatusKey == "0")
                            {
                                objLogin.setLoginDetails(m_GlobalOp.sUsername, m_GlobalOp.sPassword, true);
                                m_MainUI.ShowLoginScreen("privatekey", "private");
                            }
                        }
                    }
                }
                // Clears the busy flag, hides the indicator and restores the cursor; the catch
                // block below repeats these steps so that a failure does not leave the operation
                // marked busy.
                Main_UI.m_OperComplete.IsGetFldSizeComplete = true;
                m_MainUI.ShowProcessing(false, "Calculating Folder Size");
                m_MainUI.TreeView_Remote.m_treeViewAdv.Cursor = Cursors.Arrow;
                return m_TotalSpaceUsed;
            }
            catch (Exception ex)
            {
                // Any exception in the steps above ends here, including one raised while
                // converting the size text, and the caller receives "".
                Write_Trace("cont_GetFolderSize: " + ex.Message);
                Main_UI.m_OperComplete.IsGetFldSizeComplete = true;
                m_MainUI.ShowProcessing(false, "Calculating Folder Size");
                m_MainUI.TreeView_Remote.m_treeViewAdv.Cursor = Cursors.Arrow;
                return "";
            }
        }

        /// <summary>
        /// Runs on the worker thread. It sends a WebDAV request for the folder size over port 443,
        /// with the credentials, proxy setting and paths taken from m_GlobalOp, then turns the
        /// reply into a formatted size. On an exception m_RysncSize keeps the empty value set
        /// before the thread started.
        /// </summary>
        private void RSyncGetFolderSize(GlobalType.SearchMethods strucSearch, GlobalType.RenameDetail strucRename, GlobalOperation m_GlobalOp, Util objUtil)
        {
            RSyncParameters rParam = new RSyncParameters();
            String strMessage = string.Empty;
            GlobalType.OperationTypes opTypeSize = new GlobalType.OperationTypes { getfoldersize = true };
            rParam.OpType = opTypeSize;
            rParam.sUsername = m_GlobalOp.sUsername;
            rParam.sPassword = m_GlobalOp.sPassword;
            rParam.proxy = m_GlobalOp.GetProxyStatus();
            rParam.sSourcePath = m_GlobalOp.sSourcePath;
            rParam.sDestination = m_GlobalOp.sDestPath;
            rParam.sPORT = "443";
            try
            {
                WebDavOperations objWebDav = new WebDavOperations(m_GlobalOp.sAppPath,m_GlobalOp.sEXEPath);
                objWebDav.WebDav_GetData(ref rParam, ref strMessage);
                // Takes the byte count out of the reply text before it is converted to Int64 and
                // formatted.
                string strSize = IDComponent.Utility.Util.GetProperBytes(strMessage);
                m_RysncSize = IDComponent.Utility.Util.FormatSize(Convert.ToInt64(IDComponent.Utility.Util.ConvertToType("int64", strSize)));
            }
            catch (Exception ex)
            {
                Write_Trace("RSyncGetFolderSize: " + ex.Message);
            }
        }

        /// <summary>
        /// Builds a new GlobalOperation and Util to get the log path and passes the text on. All
        /// exceptions are swallowed so that logging never breaks the caller, including the catch
        /// block of cont_GetFolderSize.
        /// </summary>
        public void Write_Trace(string str)
        {
            try
            {
                GlobalOperation m_GlobalOp = new GlobalOperation();
                Util objUtil = new Util(m_GlobalOp.sLogPath, m_GlobalOp.sEXEPath);
                objUtil.Write_Trace(str);
            }
            catch
            {
                // Donothing
            }
        }
    }
}
