/*
 * Fetches the version list of one file and shows it in a list view. cont_VersisonHistory runs the
 * whole flow. It blocks re-entry with the shared IsVersionHistryComplete flag on Main_UI and fills
 * a GlobalOperation with argument, output, error and terminate file names. In portable modes it
 * rewrites the paths under the portable folder. A background search then resolves the real source
 * path, and ExecuteThread runs the "versions" operation. The UTF-8 output is parsed line by line
 * into rows. A processing indicator is shown for the duration, and errors go through Write_Trace.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Threading;
using System.Collections.Generic;

using Client.Utility;
using Client.Modules;

using ListViewControl;
using IDComponent.Utility;
using IDComponent.LDB;

namespace Client.ClientTORBETOROperations
{
    class VersionHistory
    {
        #region "Class(PORTABLE): Global Variables Declaration"
        Client.Forms.Main_UI m_UIForm;
        private ListViewControl.ListViewControl m_VersionListView;
        private Panel pnl_VersionHistory;
        private string m_VersionPath;
        string sVerificationCheck = "";
        TORBETORGlobals objGlobal = null;

        #endregion

        #region "Constructor"

        /// <summary>
        /// The main form is looked up by the name "Main_UI" among the open forms. All later UI
        /// calls go through m_UIForm.
        /// </summary>
        public VersionHistory(ref ListViewControl.ListViewControl listview, Panel versionpanel, string path, TORBETORGlobals objGlobalParam)
        {
            objGlobal = objGlobalParam;
            m_VersionListView = listview;
            pnl_VersionHistory = versionpanel;
            m_VersionPath = path;
            m_UIForm = (Client.Forms.Main_UI)System.Windows.Forms.Application.OpenForms["Main_UI"];
        }
        #endregion

        #region "Class (PORTABLE): Public Fn: cont_VersisonHistory" 
        public void cont_VersisonHistory()
        {
            #region "Global Variable Decleration"
            string OrgPath = "";
            GlobalType.SearchMethods strucSearch = new GlobalType.SearchMethods();
            GlobalType.RenameDetail RenameCmd = new GlobalType.RenameDetail();
            
            GlobalOperation GlobalOp = new GlobalOperation();
            IDComponent.Utility.Util objUtil = new  IDComponent.Utility.Util(GlobalOp.sLogPath, GlobalOp.sEXEPath);

            AttributeDetails XMLAttribs = new AttributeDetails();
            Parser xmlparser = new Parser();
            EVSLDBOPerations objLDBOPer = null;
            Thread t1  = null;
            ExecuteThread execute_thread = new ExecuteThread();
           

            #endregion

            #region "Operation Initialization"

            try
            {
                // This write happens before the re-entry check, so it also runs when the call
                // returns early.
                m_UIForm.WriteTerminateFile("version_term.txt", "0");

                // The flag is false while a run is in progress, so a second call made during the
                // polling loop below returns here at once.
                if (Client.Forms.Main_UI.m_OperComplete.IsVersionHistryComplete == false)
                        return;

                // Cleared before any work starts. The flag is set back to true on both the normal
                // path and the exception path.
                Client.Forms.Main_UI.m_OperComplete.IsVersionHistryComplete = false;

                ShowProcessing(true);

                GlobalOp.OpType = "versions";

                string tmpPath="";
                // Each helper file name comes back through the out parameter and is stored on
                // GlobalOp for the operation to use.
                objUtil.VerifyAndReassignFileName(GlobalOp.sAppPath, "Version_args", ".txt", out tmpPath);
                GlobalOp.sArgsFile = tmpPath;

                tmpPath = "";
                objUtil.VerifyAndReassignFileName(GlobalOp.sAppPath, "OutputFile_Version", ".txt", out tmpPath);
                    GlobalOp.sOutputLog = tmpPath;

                tmpPath = "";
                objUtil.VerifyAndReassignFileName(GlobalOp.sAppPath, "ErrortFile_Version", ".txt", out tmpPath);
                    GlobalOp.sErrorLog = tmpPath;

                    GlobalOp.sSourcePath = m_VersionPath;

                tmpPath = "";
                objUtil.VerifyAndReassignFileName(GlobalOp.sAppPath, "version_term", ".txt", out tmpPath);
                    GlobalOp.sTerminateFile = tmpPath;

                    GlobalOp.nTotRetryCount = 4;

                    // Portable modes 2 and 3 take the first path segment as the file server.
                    // Example: "\srv\docs\a.txt" gives IndexOf('\\', 1) = 4, then Substring(0, 4)
                    // = "\srv", trimmed to "srv". Starting the search at 1 skips a leading
                    // backslash. With no second backslash, the whole path is trimmed instead.
                    if (UserDetails.IDRIVEAPPLICATION == 2 || UserDetails.IDRIVEAPPLICATION == 3)
                    {
                        m_VersionPath = m_VersionPath.Replace('/', '\\');

                        int tlindex = m_VersionPath.IndexOf('\\', 1);
                        string fileserver = "";
                        if (tlindex > 0)
                        {
                            fileserver = m_VersionPath.Substring(0, tlindex).Trim('\\');
                        }
                        else
                        {
                            fileserver = m_VersionPath.Trim('\\');

                        }
                        // The destination is portable root + username + server. The source is
                        // portable root + username + the original relative path.
                        GlobalOp.sDestPath = m_UIForm.GetPortablePath() + GlobalOp.sUsername + "\\" + fileserver + "\\";
                        GlobalOp.nPortable = UserDetails.IDRIVEAPPLICATION;                       
                        GlobalOp.sPortablePath = m_UIForm.GetPortablePath() + GlobalOp.sUsername + "\\";

                         string sourcepath = GlobalOp.sPortablePath + m_VersionPath;
                        GlobalOp.sSourcePath = sourcepath;

                    }
                    string strResult = string.Empty;
                    int index = -1;
                    objLDBOPer = new PortableEVSLDBOPerations(GlobalOp.sAppPath, GlobalOp.sEXEPath);
                    // These search settings apply only to the lookup below. They are reset before
                    // the same struct is passed to ThreadInterface.
                    strucSearch.delete = true;
                    strucSearch.nMaxLimit = 3;
                                       
                    // Splits the path into file name and folder. The folder keeps its trailing
                    // backslash and is converted to Unix form. Example: "\srv\docs\a.txt" gives
                    // index 9, so strResult = "a.txt" and OrgPath = "\srv\docs\". Without a
                    // backslash, OrgPath stays "" and strResult stays empty.
                    index = m_VersionPath.LastIndexOf("\\");
                    if (index >= 0)
                    {
                        strResult = m_VersionPath.Substring(index + 1);
                        OrgPath = m_VersionPath.Substring(0, index + 1);
                        OrgPath = IDComponent.Utility.Util.ConvertToUnixPath(OrgPath);
                    }
                    // To Get the actual source path
                        t1 = new Thread(() => objLDBOPer.DB_GetDatabaseOperations(GlobalOp.sAppPath, GlobalOp.sUsername, OrgPath, "search_term.txt", GlobalOp.sAppPath + @"IDTEMP\" + "OutFile_Search.txt", "\"'" + strResult + "'\"", "search", GlobalOp.sPortablePath, strucSearch));
                        t1.Start();
                        // Polling with DoEvents keeps the UI responsive while this method waits
                        // for the search thread.
                        while (t1.IsAlive)
                        {
                            Thread.Sleep(2);
                            System.Windows.Forms.Application.DoEvents();
                        }
                        // The result file is deleted after reading. A non-empty result loses its
                        // first character and is appended to the portable path to become the new
                        // source path.
                        objUtil.Read_File(GlobalOp.sAppPath + @"IDTEMP\", "OutFile_Search.txt", ref strResult);
                        File.Delete(GlobalOp.sAppPath + @"IDTEMP\" + "OutFile_Search.txt");
                        if (!string.IsNullOrEmpty(strResult))
                        {
                             GlobalOp.sSourcePath =  GlobalOp.sPortablePath + strResult.Substring(1);
                        }

                    strResult = string.Empty;
                    strucSearch.delete = false;
                    strucSearch.nMaxLimit = 0;

                // On success with no verification message, the output file named by
                // execute_thread.sOutData is read from the local temp folder. The list is cleared
                // even when that output is empty.
                if (execute_thread.ThreadInterface(GlobalOp, strucSearch, RenameCmd, ref sVerificationCheck,false))
                {
                    if (sVerificationCheck == "")
                    {
                        string m_readtext = "";
                        objUtil.ReadUTF8file(GlobalOp.sAppPath + "\\" + GlobalOp.sLocalTemp + "\\", execute_thread.sOutData, ref m_readtext, 0L);

                        ClearItemsFromListView();

                        if (m_readtext != "")
                        {
                            ShowVersionHistory();
                            AddtoListView(m_readtext, xmlparser, XMLAttribs, GlobalOp);
                        }
                    }
                }
                else
                {
                    // On failure, only a non-empty verification message is logged.
                    if (sVerificationCheck != "")
                    {
                        Write_Trace(sVerificationCheck);
                    }
                }

                ShowProcessing(false);                
                Client.Forms.Main_UI.m_OperComplete.IsVersionHistryComplete = true;
            }
            #endregion

            #region "Exception Handling: cont_VersisonHistory"

            catch (Exception e)
            {
                // The indicator and the completion flag are restored here too, so a failed run
                // does not leave the operation locked.
                Write_Trace("cont_VersisonHistory: " + e.Message);
                ShowProcessing(false);
                Client.Forms.Main_UI.m_OperComplete.IsVersionHistryComplete = true;
            }
            #endregion
        }

        #endregion
       
        #region "Function: ShowProcessing"
        private void ShowVersionHistory()
        {

            m_UIForm.ShowVersionHistory();
        }

        /// <summary>
        /// Splitting on both '\n' and '\r' turns each CRLF into an empty entry, and those entries
        /// are skipped. More than two entries are required. Example: "&lt;a/&gt;\r\n" splits into
        /// "&lt;a/&gt;", "", "", which is 3 entries and passes. Only self-closing tag lines are
        /// parsed, and each parse reuses m_XMLAttribs. If no line produced a row, selecting
        /// Items[0] throws, and the catch returns false.
        /// </summary>
        private bool AddtoListView(string strData, Parser xmlparser, AttributeDetails m_XMLAttribs, GlobalOperation m_GlobalOp)
        {
            string[] ListData = null;
            string streachLine = "";

            try
            {
                ListData = strData.Split(new char[] { '\n', '\r' });
                if (ListData.Length > 2)
                {
                    for (Int64 nLine = 0; nLine < ListData.Length; nLine++)
                    {
                        if (ListData[nLine] != "")
                        {
                            streachLine = ListData[nLine];
                             if (streachLine.StartsWith("<") && streachLine.EndsWith("/>"))
                             {
                              xmlparser.XMLParser(m_GlobalOp, streachLine, ref m_XMLAttribs);

                              AddingItemsToListView(m_XMLAttribs);
                             }
                           
                        }
                    }

                    ((System.Windows.Forms.ListView)m_VersionListView.m_ListViewControl).Items[0].Selected = true;
                    return true;
                }

                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                Write_Trace("AddtoListView: " + e.Message);
                return false;
            }
        }

        public void ClearItemsFromListView()
        {
            ((System.Windows.Forms.ListView)m_VersionListView.m_ListViewControl).Items.Clear();
        }

        /// <summary>
        /// Adds one row per version, with columns for version, formatted size and modification
        /// time, in that order.
        /// </summary>
        public void AddingItemsToListView(Client.Utility.AttributeDetails arrItem)
        {
            ListViewItem item = ((System.Windows.Forms.ListView)m_VersionListView.m_ListViewControl).Items.Add(arrItem.fVersion);
            item.SubItems.Add(m_UIForm.FormatSize(arrItem.fSize));
            item.SubItems.Add(arrItem.fMod_Time);
        }
        /// <summary>
        /// Shows or hides the main form's indicator with the fixed caption "Generating Version
        /// List".
        /// </summary>
        private void ShowProcessing(bool show)
        {
            m_UIForm.ShowProcessing(show, "Generating Version List");
        }

    

        #endregion

        #region "Function: Write_Trace"
        /// <summary>
        /// Builds a fresh GlobalOperation and Util on each call to get the log paths. Any exception
        /// is swallowed, so logging never throws into callers, including their catch blocks.
        /// </summary>
        public void Write_Trace(string str)
        {
            try
            {
                GlobalOperation GlobalOp = new GlobalOperation();
                IDComponent.Utility.Util objUtil = new IDComponent.Utility.Util(GlobalOp.sLogPath, GlobalOp.sEXEPath);

                objUtil.Write_Trace(str);
            }
            catch
            {
            }
        }
        #endregion

    }
}
