/*
 * Runs a file search or a trash listing for the main form and fills its search list view one page
 * at a time. cont_Search refuses to start while another search or a reindex is running, builds
 * per-operation file names on a GlobalOperation, and writes "3" to older terminate files so their
 * parsing loops stop. It then either reads the rsync output file line by line in
 * AddtoListViewForRSync, or runs ExecuteThread.ThreadInterface and parses the whole decoded output
 * in AddtoListView. Both paths parse each line with Parser, add rows through
 * AddingItemsToListView, and move the form's page counters. The static flags on Main_UI are shared
 * state: they are cleared at the start of a search and set again at the end or in the catch block.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Client.Forms;
using Client.Utility;
using IDComponent.Utility;
using ListViewControl;
using UserControls;

namespace Client.ClientTORBETOROperations
{
    /// <summary>
    /// One instance handles one request, because the paging values and the starting row count are
    /// fixed when it is constructed.
    /// </summary>
    public class Search
    {
        /// <summary>
        /// Start offset as text. cont_Search passes it through Convert.ToInt64, so it must hold a
        /// number or the search falls into the catch block.
        /// </summary>
        string m_StartPage = "";
        string m_EndPage = "";
        string m_SearchTxt = "";

        /// <summary>
        /// Paging direction code. Zero moves the counters back one page and positive values move
        /// them forward. In AddtoListView, 3 passes only the last ref id to updateRefID. Values
        /// below 2 allow the direct rsync read.
        /// </summary>
        int m_FrwdBckButtton;

        /// <summary>
        /// When true, sets strucSearch.Trash instead of strucSearch.search and shows "Generating
        /// trash list" as the progress text.
        /// </summary>
        bool m_TrashSearch;
        const int GWL_WNDPROC = -4;

        /// <summary>
        /// Row count after the current fill. It feeds the "of" total when the last page is reached.
        /// </summary>
        private int m_ItemCount;
        /// <summary>
        /// Row count before this search started. When paging back, UpadateSearchCount subtracts it
        /// from SearchEndCount.
        /// </summary>
        private int m_PrvItemCount;

        /// <summary>
        /// Filled by ThreadInterface through ref. Any non-empty value is treated as a verification
        /// error and traced.
        /// </summary>
        string sVerificationCheck = "";
        ListViewControl.ListViewControl listview_Search;

        /// <summary>
        /// Sequential layout keeps the field order of the native COPYDATASTRUCT that travels with
        /// WM_COPYDATA.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct COPYDATASTRUCT
        {
            public IntPtr dwData;
            public int cbData;
            public IntPtr lpData;
        } 

        private Main_UI m_UIForm;

        const int WM_COPYDATA = 0x004A;
        IDComponent.Utility.TORBETORGlobals objGlobal;
        private string m_Path = "";
        /// <summary>
        /// Set when a paged request returns fewer rows than nMaxLimit.
        /// </summary>
        private bool m_IsLastPage = false;
        /// <summary>
        /// These four resource values are read once in the constructor and later passed to
        /// ReadUserProfile as the profile folder, file and section.
        /// </summary>
        string IBWINSERVERINI = "";
        string IBWINIDRIVEINI = "";
        string ELMERAIDRIVE = "";
        string IBCOMMON = "";
        public Search(string searchtxt, string path, string start, ref ListViewControl.ListViewControl listeview,int button, bool trashSearch, IDComponent.Utility.TORBETORGlobals objGlbParam)
        {
            objGlobal = objGlbParam;
            listview_Search = listeview;
            m_SearchTxt = searchtxt;
            m_Path = path;
            m_TrashSearch = trashSearch;
            m_StartPage = start;
            m_FrwdBckButtton = button;
            // Captured before any rows are cleared, so UpadateSearchCount can undo the previous
            // page's count.
            m_PrvItemCount = listview_Search.m_ListViewControl.Items.Count;
            this.IBWINSERVERINI = IDComponent.AppResource.ResourceDictionary.Resources.GetResource("IBWINSERVERINI");
            this.IBWINIDRIVEINI = IDComponent.AppResource.ResourceDictionary.Resources.GetResource("IBWINIDRIVEINI");
            this.ELMERAIDRIVE = IDComponent.AppResource.ResourceDictionary.Resources.GetResource("ELMERAIDRIVE");
            this.IBCOMMON = IDComponent.AppResource.ResourceDictionary.Resources.GetResource("IBCOMMON");
        }        

        /// <summary>
        /// Drives one search. It guards against overlap, prepares the files, cancels older
        /// searches, chooses the direct rsync read or the worker thread, and resets the shared
        /// flags on every path, including failures.
        /// </summary>
        public void cont_Search()
        {

            ExecuteThread threadExecute = new ExecuteThread();
            GlobalOperation GlobalOp = new GlobalOperation();

            GlobalType.SearchMethods strucSearch = new GlobalType.SearchMethods();
            GlobalType.RenameDetail rtype = new GlobalType.RenameDetail();

            Parser objXmlparser = new Parser();
            string sArgsFile = string.Empty;
            IDComponent.Utility.Util objUtil = new IDComponent.Utility.Util(GlobalOp.sLogPath, GlobalOp.sEXEPath);

            string DecrptStr = "";
            string sUserProfileStatus = string.Empty;
            string sErrorfileString = string.Empty;
            bool bOperationEnd = false;
            bool noError = false;
            DateTime startTime = System.DateTime.Now;

            string localstarttime = startTime.ToLocalTime().ToString();
            try
            {
                // A second request made while either flag is false returns here without touching
                // the list or the flags.
                if (Forms.Main_UI.m_OperComplete.IsSearchComplete == false || Forms.Main_UI.m_OperComplete.IsReindexingComplete == false)
                {
                    return;
                }

                // Claims the search slot. The flag is set back to true at the end of the try block
                // and in the catch block, so a later search is not locked out after an exception.
                Forms.Main_UI.m_OperComplete.IsSearchComplete = false;

                GlobalOp.OpType = "search";

                // VerifyAndReassignFileName returns the file name through its out argument.
                // sArgsFile is reused for the next three names and cleared before each call.
                objUtil.VerifyAndReassignFileName(GlobalOp.sAppPath, "Search_Args", ".txt", out sArgsFile);

                GlobalOp.sArgsFile = sArgsFile;

                GlobalOp.nTotRetryCount = 4;
               
        
                // If Main_UI is not open, the lookup returns null and the next line throws. The
                // catch block then resets the flags.
                m_UIForm = (Main_UI)Application.OpenForms["Main_UI"];

                m_UIForm.lblNoItems.Hide();

                // terminate and close the currently open version history window

                m_UIForm.CloseVersionHistory();

                listview_Search.Cursor = Cursors.WaitCursor;

                if (m_TrashSearch == false)
                {
                    strucSearch.search = true;

                    ShowProcessing(true, "Searching");
                }
                else
                {
                    strucSearch.Trash = true;

                    ShowProcessing(true, "Generating trash list");
                }

                // Pages are capped at 1000 rows. nStartVal is the position where reading of the
                // output begins.
                strucSearch.nStartVal = Convert.ToInt64(m_StartPage);
                strucSearch.Limit = true;
                strucSearch.nMaxLimit = 1000;

                sArgsFile = "";
                objUtil.VerifyAndReassignFileName(GlobalOp.sAppPath, "OutputFile_Search", ".txt", out sArgsFile);

                GlobalOp.sOutputLog = sArgsFile;

                sArgsFile = "";
                objUtil.VerifyAndReassignFileName(GlobalOp.sAppPath, "ErrortFile_Search", ".txt", out sArgsFile);

                GlobalOp.sErrorLog = sArgsFile;

                // Rsync paths need a separator before the term: "/docs" with "rep*" gives
                // "/docs/rep*". Other users get a plain concatenation.
                if (UserDetails.GetUserDetailsObj().bIsRsyncUser && m_Path.EndsWith("/") != true)
                {
                    GlobalOp.sSourcePath = m_Path + "/" + m_SearchTxt;
                }
                else
                {
                    GlobalOp.sSourcePath = m_Path + m_SearchTxt;
                }
        
                sArgsFile = "";
                objUtil.VerifyAndReassignFileName(GlobalOp.sAppPath, "search_term", ".txt", out sArgsFile);

                GlobalOp.sTerminateFile = sArgsFile;


                // IDRIVEAPPLICATION values 2 and 3 also set a portable path, built as the form's
                // portable path, then the user name, then a backslash.
                if (UserDetails.IDRIVEAPPLICATION == 2 || UserDetails.IDRIVEAPPLICATION == 3)
                {
                    GlobalOp.nPortable = UserDetails.IDRIVEAPPLICATION;
                    GlobalOp.sPortablePath = m_UIForm.GetPortablePath() + GlobalOp.sUsername + "\\";
                }

                // Postfix i++ builds the name first and then increments, so this writes "3" to
                // search_term1.txt, then search_term2.txt, and so on, until a numbered file is
                // missing. Paths are relative to the current directory.
                int i = 1;
                while (File.Exists("search_term" + i + ".txt"))
                {
                    m_UIForm.WriteTerminateFile("search_term"+i+++".txt", "3");
                }
                
                m_UIForm.WriteTerminateFile("search_term.txt", "3");

                m_UIForm.WriteTerminateFile(GlobalOp.sTerminateFile, "3");

                // The one-second pause gives loops that are still running time to read "3" and
                // stop. This search's own terminate file is then reset to "0" so its own loops do
                // not stop at once.
                Thread.Sleep(1000);

                m_UIForm.WriteTerminateFile(GlobalOp.sTerminateFile, "0");
                                
                string sCountdetails = "Search done for '" + m_SearchTxt + "'.\r\n";

                // Reads the ReCalculate_<user> entry. If its first "<<"-separated field is "1",
                // for example "1<<x", bOperationEnd is set, which rules out both rsync list paths
                // below.
                objUtil.ReadUserProfile(GlobalOp.sAppPath + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "ReCalculate_" + GlobalOp.sUsername, ref sUserProfileStatus);

                string[] arrUserProfileStatus = sUserProfileStatus.Split(new string[] { "<<" }, StringSplitOptions.RemoveEmptyEntries);

                if (arrUserProfileStatus != null && arrUserProfileStatus.Length > 0 && arrUserProfileStatus[0].Equals("1"))
                {
                    bOperationEnd = true;
                }
                if (UserDetails.GetUserDetailsObj().bIsRsyncUser)
                {
                    GlobalOp.sSSLExeName = IDComponent.AppResource.ResourceDictionary.Resources.GetResource("SSLRST");
                }
                else
                {
                    GlobalOp.sSSLExeName = "";
                }

                if (UserDetails.GetUserDetailsObj().bIsRsyncUser)
                {
                    Forms.Main_UI.m_RsyncOperComplete.IsSearchStopped = false;
                }

                // Direct path: it skips ThreadInterface entirely and reads the output file itself.
                // It applies only to rsync users with a direction below 2 and no ReCalculate flag.
                if (bOperationEnd == false && UserDetails.GetUserDetailsObj().bIsRsyncUser && m_FrwdBckButtton < 2)
                {
                    GlobalOp.sSSLExeName = "";

                    AddtoListViewForRSync(DecrptStr, objXmlparser, GlobalOp, strucSearch, threadExecute);

                    sCountdetails = sCountdetails + "Search operation returned with '" + listview_Search.m_ListViewControl.Items.Count.ToString() + "' record(s).";
                }
                else if (threadExecute.ThreadInterface(GlobalOp, strucSearch, rtype, ref sVerificationCheck, false) == true)
                {
                    //these part will executed only execution of the function is completed by the threadfunction
                    //or stream end found |
                    if (sVerificationCheck == "")
                    {
                        // After the thread finishes, rsync searches still read the output file
                        // line by line. Trash listings and non-rsync users parse the full decoded
                        // output instead.
                        if (bOperationEnd == false && UserDetails.GetUserDetailsObj().bIsRsyncUser && strucSearch.search)
                        {
                            AddtoListViewForRSync(DecrptStr, objXmlparser, GlobalOp, strucSearch, threadExecute);

                            sCountdetails = sCountdetails + "Search operation returned with '" + listview_Search.m_ListViewControl.Items.Count.ToString() + "' record(s).";
                        }
                        else
                        {
                            // Reads the worker's output file from the local temp folder into
                            // DecrptStr, then reads the terminate file. A value of "3" means a
                            // newer search cancelled this one, so the list is left untouched.
                            noError = objUtil.ReadUTF8file(GlobalOp.sAppPath + "\\" + GlobalOp.sLocalTemp + "\\", threadExecute.sOutData, ref DecrptStr, 0);

                            objUtil.ReadUTF8file(GlobalOp.sAppPath, GlobalOp.sTerminateFile, ref sErrorfileString, 0);

                            if (noError == true && !sErrorfileString.Equals("3"))
                            {
                                AddtoListView(DecrptStr, objXmlparser, GlobalOp, strucSearch);

                                sCountdetails = sCountdetails + "Search operation returned with '" + listview_Search.m_ListViewControl.Items.Count.ToString() + "' record(s).";
                            }     
                            else if (!sErrorfileString.Equals("3"))
                            {
                                listview_Search.m_ListViewControl.Items.Clear();
                                m_UIForm.lblNoItems.Show();                            
                                ShowProcessing(false, "");
                                listview_Search.Cursor = Cursors.Arrow;
                            }   
                        }
                    }
                    else
                    {
                        string userStatus = "";
                        Login objLoginPage = new Login();
                        if (sVerificationCheck != "")
                        {
                            Write_Trace(sVerificationCheck);
                            // For a verification failure, StatusKey "1", empty or null opens the
                            // private key screen with true as the first flag. "0" opens it with
                            // false. Any other value opens nothing.
                            if (sVerificationCheck.ToLower() == "encryption verification failed")
                            {
                                UserControls.MessageBoxForm.Show("Unable to continue the operation as the private encryption key verification has failed.", "", MessageBoxFormButtons.OK);
                                
                                objUtil.ReadUserProfile(GlobalOp.sLogPath + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "StatusKey", ref userStatus);

                                if (userStatus == "1" || userStatus == "" || userStatus == null)
                                { 
                                    m_UIForm.ShowPrivateKeyScreen(objLoginPage, GlobalOp.sUsername, GlobalOp.sPassword, true, true);
                                }
                                else if (userStatus == "0")
                                { 
                                    m_UIForm.ShowPrivateKeyScreen(objLoginPage, GlobalOp.sUsername, GlobalOp.sPassword, false, true);
                                }
                                
                                sCountdetails = sCountdetails + "Unable to continue the operation as the private encryption key verification has failed.";
                            }
                        }
                    }
                }
                else
                {
                    //These part will executed when the thread operation  got interrupted
                    //the error string is checked with user profile activation condition             
                     string userStatus = "";
                     Login objLoginPage = new Login();
                     // Same handling as the completed-thread error branch, applied when
                     // ThreadInterface returns false.
                     if (sVerificationCheck != "")
                     {
                         Write_Trace(sVerificationCheck);
                         if (sVerificationCheck.ToLower() == "encryption verification failed")
                         {
                             UserControls.MessageBoxForm.Show("Unable to continue the operation as the private encryption key verification has failed.", "", MessageBoxFormButtons.OK);

                             objUtil.ReadUserProfile(GlobalOp.sLogPath + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "StatusKey", ref userStatus);

                             if (userStatus == "1" || userStatus == "" || userStatus == null)
                             {
                                 m_UIForm.ShowPrivateKeyScreen(objLoginPage, GlobalOp.sUsername, GlobalOp.sPassword, true, true);
                             }
                             else if (userStatus == "0")
                             {
                                 m_UIForm.ShowPrivateKeyScreen(objLoginPage, GlobalOp.sUsername, GlobalOp.sPassword, false, true);
                             }

                             sCountdetails = sCountdetails + "Unable to continue the operation as the private encryption key verification has failed.";
                         }
                     }
                }

                // Releases the search slot so the guard at the top lets the next request through.
                Forms.Main_UI.m_RsyncOperComplete.IsSearchStopped = true;

                Forms.Main_UI.m_OperComplete.IsSearchComplete = true;

                if (UserDetails.GetUserDetailsObj().bIsRsyncUser)
                {
                    IDComponent.Utility.Util.IsExeRunning(IDComponent.AppResource.ResourceDictionary.Resources.GetResource("SSLRST"), true);
                }

            }
            catch (Exception er)
            {
                // Any exception lands here. The handler traces the message, hides the progress
                // display and releases both flags, so the guard does not block later searches.
                Write_Trace(er.Message);


                ShowProcessing(false, "Generating trash list");

                Forms.Main_UI.m_RsyncOperComplete.IsSearchStopped = true;

                Forms.Main_UI.m_OperComplete.IsSearchComplete = true;
            }
        }

        public static void ThreadSafe(Action action)
        {
        }

        /// <summary>
        /// Streams the rsync output file one line at a time, starting at nStartVal. It stops at end
        /// of file, after nMaxLimit matches, on a "3" in the terminate file, or on text in the
        /// error log. It returns false when nothing matched or an exception occurred.
        /// </summary>
        private bool AddtoListViewForRSync(string strData, Parser objXmlparser, GlobalOperation GlobalOp,
                                           GlobalType.SearchMethods strucSearch, ExecuteThread threadExecute)
        {
            AttributeDetails arrAttrib = new AttributeDetails();
            string sLine = "";
            long lStartIndex = 25;

            string sTerminationString = string.Empty;
            bool isEOF = false;
            long iItemCount = 0;
            int iRClick = 1;
            long lMxLmt = 0;
            bool bFlag = true;
            IDComponent.Utility.Util objUtil = new IDComponent.Utility.Util(GlobalOp.sAppPath, GlobalOp.sEXEPath);
            string sOutputLog = string.Empty;
            try
            {
                sOutputLog = GlobalOp.sAppPath + GlobalOp.sLocalTemp + "\\" +GlobalOp.sOutputLog;
                lMxLmt = strucSearch.nMaxLimit;
                // ReadUTF8FileLine advances lStartIndex by ref. After the loop it holds the read
                // position reached, which SetSearchPages stores as the ref id for the next page.
                lStartIndex = strucSearch.nStartVal;

                // Drops the leading slash so the pattern lines up with fName, whose first
                // character SearchPatternMatching removes. For example, "/docs/a*" becomes
                // "docs/a*".
                if (GlobalOp.sSourcePath.StartsWith("/") == true)
                {
                    GlobalOp.sSourcePath = GlobalOp.sSourcePath.Substring(1);
                }

                while ((isEOF == false) && ((iItemCount < lMxLmt)))
                {
                    // iItemCount counts matches only, so the check repeats on every pass until the
                    // first match and again at 100, 200 and so on.
                    if (iItemCount % 100 == 0)
                    {
                        objUtil.ReadUTF8file(GlobalOp.sAppPath, GlobalOp.sTerminateFile, ref sTerminationString, 0);

                        if (sTerminationString.Equals("3"))
                            break;

                        Thread.Sleep(10);
                    }

                    // On a failed read, text in the error log ends the loop, and so does end of
                    // file. Otherwise the loop tries again on the next pass.
                    if (!objUtil.ReadUTF8FileLine(sOutputLog, ref lStartIndex, ref sLine, ref isEOF))
                    {
                        objUtil.ReadUTF8file(GlobalOp.sAppPath + "IDTEMP\\", GlobalOp.sErrorLog, ref sTerminationString, 0);
                        
                        if(!string.IsNullOrEmpty(sTerminationString))
                        {
                            objUtil.Write_Trace(sTerminationString);
                            break;
                        }
                        if (isEOF)
                            break;
                    }
                    else if (sLine != "")
                    {
                        // Drops any prefix before the first '<': "12 <f .../>" becomes "<f .../>".
                        // Only self-closing elements are parsed.
                        int iouterIndex = sLine.IndexOf('<');
                        if (iouterIndex > 0)
                        {
                            sLine = sLine.Substring(iouterIndex);
                        }

                        if (sLine.StartsWith("<") && sLine.EndsWith("/>"))
                        {
                            objXmlparser.XMLParser(GlobalOp, sLine, ref arrAttrib);
                            // Keeps named entries that match the pattern and are not inside the
                            // backup_restore_logs_do_not_delete folder.
                            if (!string.IsNullOrEmpty(arrAttrib.fName) && 
                                SearchPatternMatching(arrAttrib, GlobalOp.sSourcePath) && 
                                arrAttrib.fName.Contains("/backup_restore_logs_do_not_delete/") == false)
                            {
                                // The first match clears the previous page's rows. If nothing
                                // matches, the old rows stay until the no-match handling after the
                                // loop.
                                if (bFlag)
                                {
                                    listview_Search.m_ListViewControl.Items.Clear();

                                    bFlag = false;
                                }

                                string refitem = "";
                                if (arrAttrib.fRefId != null || arrAttrib.fRefId != "")
                                {
                                    refitem = arrAttrib.fRefId;
                                }

                                AddingItemsToListView(arrAttrib, objUtil);

                                iItemCount++;
                            }
                        }
                    }

                    // Every 20 passes, the loop sleeps briefly and pumps window messages so the
                    // form stays responsive during long reads.
                    if (iRClick % 20 == 0)
                    {
                        iRClick = 0; Thread.Sleep(2); Application.DoEvents();
                    }
                    iRClick++;
                }

                m_ItemCount = listview_Search.m_ListViewControl.Items.Count;

                // When nothing matched, stale rows are cleared only while the list is visible. The
                // early return skips all paging updates.
                if (iItemCount == 0)
                {
                    if (listview_Search.m_ListViewControl.Visible == true)
                    {
                        if (m_ItemCount != 0)
                        {
                            listview_Search.m_ListViewControl.Items.Clear();
                        }

                        m_UIForm.lblNoItems.Show();
                    }

                    return false;
                }

                // A short page on a paged request is the last page. For example, SearchEndCount
                // "1000" with 350 rows gives "of   1350".
                if ((m_ItemCount = listview_Search.m_ListViewControl.Items.Count) < strucSearch.nMaxLimit && m_FrwdBckButtton != 0)
                {
                    m_IsLastPage = true;
                    m_UIForm.SearchTotalCount = "of   " + (Convert.ToInt32(m_UIForm.SearchEndCount) + m_ItemCount).ToString();
                }
                if (m_FrwdBckButtton > 0)
                {
                    //set search screen  start/end page number for the next and backward operation , while search return record count
                    SetSearchPages(m_StartPage, listview_Search.m_ListViewControl.Items.Count.ToString(), lStartIndex.ToString());
                }

                UpadateSearchCount(strucSearch);
            }
            catch(Exception e)
            {
                Write_Trace("AddtoListView: " + e.Message);
                return false;
            }
            finally
            {
                // Runs on every exit, including both false returns, so the progress display and
                // the wait cursor are always cleared.
                ShowProcessing(false, "");
                listview_Search.Cursor = Cursors.Arrow;
            }

            return true;
        }

        /// <summary>
        /// Case-insensitive '*' wildcard match of an entry's name against the pattern. It applies
        /// only to entries with frestype "F" and skips the two filelist .ldb files. The folder part
        /// must be a prefix of the name. Each piece of the name part must appear after the previous
        /// one, anywhere in the name.
        /// </summary>
        private bool SearchPatternMatching(Utility.AttributeDetails xmlAttrib, string searchPattern)
        {
            // Drops the first character of fName, the leading '/' that lines up with the slash
            // removed from the pattern in AddtoListViewForRSync.
            string fileName = xmlAttrib.fName.Substring(1).ToLower();
            string pathName = string.Empty;
            string[] pattern = null;
            int startIndex = -1;
            if (!string.IsNullOrEmpty(xmlAttrib.fName) && xmlAttrib.frestype.Equals("F") && !fileName.Equals("filelist_final.ldb") && !fileName.Equals("filelist.ldb"))
            {
                if (searchPattern.Equals("*") || searchPattern.Equals("*.*"))
                {
                    return true;
                }

                // Example: pattern "docs/re*rt" with fName "/docs/report". pathName is "docs/",
                // the name becomes "/report", and the pattern becomes "re*rt". A pattern without
                // '/' gives an empty pathName, which every name starts with.
                if (fileName.LastIndexOf("/") >= 0)
                {
                    pathName = searchPattern.Substring(0, searchPattern.LastIndexOf("/") + 1);
                    
                    pathName = pathName.ToLower();

                    if (!fileName.StartsWith(pathName))
                    {
                        return false;
                    }
                    fileName = fileName.Substring(fileName.LastIndexOf("/"));
                    searchPattern = searchPattern.Substring(pathName.Length);
                }

                // Pieces are matched in order, and each match consumes the text up to its end.
                // "re" is found in "/report", leaving "port", and then "rt" is found. An empty
                // piece, as in "*abc", matches at index 0.
                pattern = searchPattern.Split(new char[] { '*' });
                
                foreach (string item in pattern)
                {
                    if ((startIndex = fileName.IndexOf(item.ToLower())) == -1)
                    {
                        return false;
                    }
                    fileName = fileName.Substring(startIndex + item.Length);
                }

                return true;
            }
            return false;
        }

        /// <summary>
        /// Parses the whole decoded output at once, split on CR and LF with empty lines dropped. It
        /// fills the list and updates paging. It returns false when there are no lines, when
        /// IDRIVEAPPLICATION is outside 1 to 4, or when an exception occurs.
        /// </summary>
        private bool AddtoListView(string strData, Parser objXmlparser, GlobalOperation GlobalOp,
                                   GlobalType.SearchMethods strucSearch)
        {
            AttributeDetails arrAttrib = new AttributeDetails();
            string[] arrCompleteLines = null;
            string sLine = "";
            string sDeleteFlag = "";
            string refitem = "";

            string sTerminationString = string.Empty;
            IDComponent.Utility.Util objUtil = new IDComponent.Utility.Util(GlobalOp.sAppPath, GlobalOp.sEXEPath);
            try
            {
                arrCompleteLines = strData.Split(new string[] { "\n", "\r" }, StringSplitOptions.RemoveEmptyEntries);

                // Both halves together require at least one line and an IDRIVEAPPLICATION value
                // from 1 to 4. Any other value falls through to the no-items branch.
                if ((arrCompleteLines.Length > 0 && (UserDetails.IDRIVEAPPLICATION == 1 || UserDetails.IDRIVEAPPLICATION == 4))
                    || (arrCompleteLines.Length > 0 && (UserDetails.IDRIVEAPPLICATION == 2 || UserDetails.IDRIVEAPPLICATION ==3)))
                {
                    bool bFlag = true;

                    int arrTotCount = 0;
                    arrTotCount = arrCompleteLines.Length;

                    for (long i = 0; i < arrTotCount; i++)
                    {
                        if (i % 100 == 0)
                        {
                            objUtil.ReadUTF8file(GlobalOp.sAppPath, GlobalOp.sTerminateFile, ref sTerminationString, 0);

                            if (sTerminationString.Equals("3"))
                                break;
                        }

                        if (arrCompleteLines[i] != "")
                        {
                            sLine = arrCompleteLines[i];

                            int iouterIndex = sLine.IndexOf('<');
                            if (iouterIndex > 0)
                            {
                                sLine = sLine.Substring(iouterIndex);
                            }

                            if (sLine.StartsWith("<") && sLine.EndsWith("/>"))
                            {
                                objXmlparser.XMLParser(GlobalOp, sLine, ref arrAttrib);

                                if (arrAttrib.fName != "")
                                {
                                    if (bFlag)
                                    {
                                        listview_Search.m_ListViewControl.Items.Clear();

                                        bFlag = false;
                                    }

                                    if(arrAttrib.fRefId != null || arrAttrib.fRefId != "")
                                    {
                                        refitem = arrAttrib.fRefId;
                                    }

                                     AddingItemsToListView(arrAttrib, objUtil);
                                }
                            }
                        }

                        // Pumps window messages every 10 lines so the form repaints during large
                        // results.
                        if (i % 10 == 0)
                        {
                            Application.DoEvents();
                        }
                    }

                    if ((m_ItemCount = listview_Search.m_ListViewControl.Items.Count) < strucSearch.nMaxLimit && m_FrwdBckButtton != 0)
                    {
                        m_IsLastPage = true;
                        m_UIForm.SearchTotalCount = "of   " + (Convert.ToInt32(m_UIForm.SearchEndCount) + m_ItemCount).ToString();
                    }
                    // Direction 3 only hands the last ref id to the form. Page values and counters
                    // are left unchanged.
                    if (m_FrwdBckButtton == 3)
                    {
                        m_UIForm.updateRefID(refitem);
                    }
                    else
                    {
                        if (m_FrwdBckButtton > 0)
                        {
                            //set search screen  start/end page number for the next and backward operation , while search return record count
                            SetSearchPages(m_StartPage, listview_Search.m_ListViewControl.Items.Count.ToString(), refitem);
                        }

                        UpadateSearchCount(strucSearch);
                    }                   

                    //To display no items found label when search returns nothing
                    if (listview_Search.m_ListViewControl.Visible == true)
                    {
                        if (listview_Search.m_ListViewControl.Items.Count == 0)
                        {
                            m_UIForm.lblNoItems.Show();
                        }
                    }

                    return true;
                }
                else
                {
                    if (listview_Search.m_ListViewControl.Visible == true)
                    {
                        m_UIForm.lblNoItems.Show();
                    }

                    return false;
                }
            }
            catch (Exception e)
            {
                Write_Trace("AddtoListView: " + e.Message);
                return false;
            }
            finally
            {
                ShowProcessing(false, "");
                listview_Search.Cursor = Cursors.Arrow;
            }
        }


        /// <summary>
        /// Adds one row per file. Entries ending in '/' are skipped. A missing leading '/' is added
        /// to arrItem.fName itself. Columns are name, version (only for non-rsync users without
        /// sync enabled), formatted size and modification time, so the column count depends on the
        /// user type.
        /// </summary>
        public void AddingItemsToListView(AttributeDetails arrItem, IDComponent.Utility.Util objUtil)
        {
            System.Windows.Forms.ListViewItem item = null;

            try
            {
                if (!arrItem.fName.EndsWith("/"))
            {
                if (!arrItem.fName.StartsWith("/"))
                {
                    arrItem.fName = "/" + arrItem.fName;
                }

                m_UIForm.lblNoItems.Hide();

                item = listview_Search.m_ListViewControl.Items.Add(arrItem.fName, 0);

                    if (!UserDetails.GetUserDetailsObj().bIsRsyncUser)
                    {
                        if (!objUtil.IsSyncEnabled(UserDetails.GetUserDetailsObj().sUsername)) //check for bidrirectional
                        {
                            item.SubItems.Add(arrItem.fVersion);
                        }
                    }

                    string sSize = m_UIForm.FormatSize(arrItem.fSize);

                    item.SubItems.Add(sSize);

                    item.SubItems.Add(arrItem.fMod_Time);
                }
            }
            catch (Exception ex)
            {
                Write_Trace("AddingItemsToListView: " + ex.Message);
            }
        }

        private void ShowProcessing(bool show, string str)
        {
            m_UIForm.ShowProcessing(show, str);
        }

        private void SetSearchPages(string start, string end, string refid)
        {
            m_UIForm.SetSearchPageValues(start, end, refid);
        }

        /// <summary>
        /// Moving forward adds 1 to SearchStartCount. Moving back (0) subtracts a page from both
        /// counts: start "1001", end "2000" and a previous count of 1000 give start "1" and end
        /// "1000". Negative codes change nothing.
        /// </summary>
        private void UpadateSearchCount(GlobalType.SearchMethods strucSearch)
        {
            if (m_FrwdBckButtton > 0)
            {
                m_UIForm.SearchStartCount = (Convert.ToInt32(m_UIForm.SearchStartCount) + 1).ToString();
            }
            else if (m_FrwdBckButtton == 0)
            {
                m_UIForm.SearchStartCount = (Convert.ToInt32(m_UIForm.SearchStartCount) - strucSearch.nMaxLimit).ToString();
                m_UIForm.SearchEndCount = (Convert.ToInt32(m_UIForm.SearchEndCount) - m_PrvItemCount).ToString();
            }
        }

        /// <summary>
        /// Creates a fresh GlobalOperation and Util on each call and swallows any error, so a
        /// logging failure never interrupts a search.
        /// </summary>
        public void Write_Trace(string str)
        {
            try
            {
                Client.Utility.GlobalOperation objGlobal = new Client.Utility.GlobalOperation();
                IDComponent.Utility.Util objUtil = new IDComponent.Utility.Util(objGlobal.sLogPath, objGlobal.sEXEPath);
                objUtil.Write_Trace(str);
            }
            catch
            {
            }
        }
    }
}
