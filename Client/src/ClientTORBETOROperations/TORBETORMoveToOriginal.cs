/*
 * Runs the operation typed "mto" on the items ticked in a search list view, then updates that list
 * to match. cont_MTO first checks the static completion flags on Main_UI, so the operation cannot
 * start while another run, or a delete, is still active. It then names the working files on a
 * fresh GlobalOperation and has WritetoMoveFile write the ticked keys into one of them. It hands
 * the work to ExecuteThread.ThreadInterface. The reported outcome then decides the next step:
 * remove the moved items and refresh the counts or search, or handle a failed encryption
 * verification by showing the private key screen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ListViewControl;
using IDComponent.Utility;
using UserControls;

namespace Client.ClientTORBETOROperations
{
    /// <summary>
    /// Each instance is bound to one list view and one TORBETORGlobals object, and holds the main
    /// form found when it was built.
    /// </summary>
    class TORBETORMoveToOriginal
    {

        #region DECLARATIONS

            /// <summary>
            /// Looked up by form name in the constructor; if no form named "Main_UI" is open, this
            /// stays null and the calls made on it fail inside their try blocks.
            /// </summary>
            Client.Forms.Main_UI m_UIForm;

            /// <summary>
            /// A new login form is created with each instance and passed to ShowPrivateKeyScreen
            /// when key verification fails.
            /// </summary>
            Client.Forms.Login frmLogin = new Client.Forms.Login();

            ListViewControl.ListViewControl listview_Search;

            IDComponent.Utility.TORBETORGlobals objGlobal;
            /// <summary>
            /// ThreadInterface writes into this by ref; an empty value after a successful call is
            /// what lets cont_MTO treat the run as finished.
            /// </summary>
            string sVerificationCheck = "";

            /// <summary>
            /// These four resource values are read once in the constructor; three of them build the
            /// profile lookup for "StatusKey" after a verification failure.
            /// </summary>
            string IBWINSERVERINI = "";
            string IBWINIDRIVEINI = "";
            string ELMERAIDRIVE = "";
            string IBCOMMON = "";

        #endregion DECLARATIONS

        #region CONSTRUCTORS

            public TORBETORMoveToOriginal(ref ListViewControl.ListViewControl listview, IDComponent.Utility.TORBETORGlobals objGlobalParam)
            {
                objGlobal = objGlobalParam;
                listview_Search = listview;
                m_UIForm = (Client.Forms.Main_UI)System.Windows.Forms.Application.OpenForms["Main_UI"];

                IBWINSERVERINI = IDComponent.AppResource.ResourceDictionary.Resources.GetResource("IBWINSERVERINI");
                IBWINIDRIVEINI = IDComponent.AppResource.ResourceDictionary.Resources.GetResource("IBWINIDRIVEINI");
                ELMERAIDRIVE = IDComponent.AppResource.ResourceDictionary.Resources.GetResource("ELMERAIDRIVE");
                IBCOMMON = IDComponent.AppResource.ResourceDictionary.Resources.GetResource("IBCOMMON");                
            }

        #endregion CONSTRUCTORS




        #region PUBLIC FUNCTIONS

            public void cont_MTO()
            {
                ExecuteThread objET = new ExecuteThread();
                IDComponent.Utility.GlobalType.SearchMethods objSearchMethods = new IDComponent.Utility.GlobalType.SearchMethods();
                IDComponent.Utility.GlobalType.RenameDetail objRenameDetail = new IDComponent.Utility.GlobalType.RenameDetail();
                Client.Utility.GlobalOperation m_GlobalOp = new Client.Utility.GlobalOperation();
                IDComponent.Utility.Util objUtil = new IDComponent.Utility.Util(m_GlobalOp.sLogPath, m_GlobalOp.sAppPath);
                Client.Utility.WriteLog writeLog = new Client.Utility.WriteLog();
                string status = "";
                DateTime startTime = DateTime.Now;
                try
                {
                    // Returns before touching any flag, so a click during a running move or delete
                    // is ignored rather than queued.
                    if (!Client.Forms.Main_UI.m_OperComplete.IsMTOComplete || !Client.Forms.Main_UI.m_OperComplete.IsDeleteComplete)
                        return;

                    // Every path after this line sets the flag back to true, either at the end of
                    // the try block or in the catch, so one exception cannot lock out later runs.
                    Client.Forms.Main_UI.m_OperComplete.IsMTOComplete = false;


                    m_GlobalOp.OpType = "mto";

                    string strOutPutfilename = "";
                    // Each call returns a file name through the out variable, which is stored on
                    // m_GlobalOp before the variable is cleared for the next call.
                    objUtil.VerifyAndReassignFileName(m_GlobalOp.sAppPath, "OutputFile_MTO", ".txt", out strOutPutfilename);
                    m_GlobalOp.sOutputLog = strOutPutfilename;
                    strOutPutfilename = "";
                    objUtil.VerifyAndReassignFileName(m_GlobalOp.sAppPath, "ErrorFile_MTO", ".txt", out strOutPutfilename);
                    m_GlobalOp.sErrorLog = strOutPutfilename;
                    strOutPutfilename = "";
                    objUtil.VerifyAndReassignFileName(m_GlobalOp.sAppPath, "MTO_Args", ".txt", out strOutPutfilename);
                    m_GlobalOp.sArgsFile = strOutPutfilename;
                    strOutPutfilename = "";
                    objUtil.VerifyAndReassignFileName(m_GlobalOp.sAppPath, "MTOFile", ".txt", out strOutPutfilename);
                    m_GlobalOp.sFilesFrom = strOutPutfilename;
                    strOutPutfilename = "";
                    objUtil.VerifyAndReassignFileName(m_GlobalOp.sAppPath, "mto_term", ".txt", out strOutPutfilename);
                    m_GlobalOp.sTerminateFile = strOutPutfilename;
                    m_GlobalOp.nTotRetryCount = 4;
                    // The portable fields are set only for the values 2 and 3, and the path gets
                    // the user name plus a trailing backslash.
                    if (Client.Utility.UserDetails.IDRIVEAPPLICATION == 2 || Client.Utility.UserDetails.IDRIVEAPPLICATION == 3)
                    {
                        m_GlobalOp.nPortable = Client.Utility.UserDetails.IDRIVEAPPLICATION;
                        m_GlobalOp.sPortablePath = m_UIForm.GetPortablePath() + m_GlobalOp.sUsername + "\\";
                    }

                    ShowProcessing(true);


                    // Nothing runs and no message is traced when the file list cannot be written
                    // or nothing is ticked. The processing indicator shown above is turned off
                    // below in that case.
                    if (WritetoMoveFile(m_GlobalOp, objUtil))
                    {
                        // A true result alone is not success; the verification text must also come
                        // back empty.
                        if (objET.ThreadInterface(m_GlobalOp, objSearchMethods, objRenameDetail, ref sVerificationCheck, false))
                        {
                            if (sVerificationCheck == "")
                            {
                                // The moved entries are removed from the cache and the list before
                                // the counts below are read, so those counts reflect what is left.
                                DeleteListViewItems();
                                Client.Forms.Main_UI.m_bRefreshRemoteTree = true;
                                // This exact label text, with two spaces, triggers a fresh search
                                // in place of a recount.
                                if (m_UIForm.SearchTotalCount == "of  many")
                                {
                                    Search objTORBETORSearch = new Search(m_UIForm.SearchBar.m_RoundTextbox.Text, "/", m_UIForm.GetRefID(), ref listview_Search, 2, true, objGlobal);
                                    objTORBETORSearch.cont_Search();
                                }
                                else
                                {

                                    // With 7 rows left, the total label becomes " of   7" and the
                                    // end count "7".
                                    m_UIForm.SearchTotalCount = " of   " + listview_Search.m_ListViewControl.Items.Count.ToString();
                                    m_UIForm.SearchEndCount = listview_Search.m_ListViewControl.Items.Count.ToString();
                                }
                                writeLog.OperationWriteLog(objUtil, m_GlobalOp, startTime);
                                ShowProcessing(false);
                            }
                            else
                            {
                                Write_Trace(sVerificationCheck);

                                // The match ignores case; any other non-empty message is only
                                // traced, with no dialog.
                                if (sVerificationCheck.ToLower() == "encryption verification failed")
                                {
                                    MessageBoxForm.Show("Unable to continue the operation as the private encryption key verification has failed.", "", MessageBoxFormButtons.OK);
                                    objUtil.ReadUserProfile(m_GlobalOp.sLogPath + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "StatusKey", ref status);

                                    // A null, empty or "1" status opens the key screen with true
                                    // as its first flag, "0" opens it with false, and any other
                                    // value opens nothing.
                                    if (status == "1" || status == "" || status == null)    // Encryption is turned ON
                                        m_UIForm.ShowPrivateKeyScreen(frmLogin, m_GlobalOp.sUsername, m_GlobalOp.sPassword, true, true);
                                    else if (status == "0") // Encryption is turned OFF
                                        m_UIForm.ShowPrivateKeyScreen(frmLogin, m_GlobalOp.sUsername, m_GlobalOp.sPassword, false, true);
                                }
                            }
                        }
                        else
                        {
                            // Same handling as the verification branch above, for a call that
                            // returned false; an empty message here leaves no trace.
                            if (sVerificationCheck != "")
                            {
                                Write_Trace(sVerificationCheck);
                                if (sVerificationCheck.ToLower() == "encryption verification failed")
                                {
                                    MessageBoxForm.Show("Unable to continue the operation as the private encryption key verification has failed.", "", MessageBoxFormButtons.OK);
                                    objUtil.ReadUserProfile(m_GlobalOp.sLogPath + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "StatusKey", ref status);
                                    if (status == "1" || status == "" || status == null)    // Encryption is turned ON
                                        m_UIForm.ShowPrivateKeyScreen(frmLogin, m_GlobalOp.sUsername, m_GlobalOp.sPassword, true, true);
                                    else if (status == "0") // Encryption is turned OFF
                                        m_UIForm.ShowPrivateKeyScreen(frmLogin, m_GlobalOp.sUsername, m_GlobalOp.sPassword, false, true);
                                }
                            }
                        }
                    }

                    // Turns the indicator off on every path that reaches here, including an empty
                    // selection and failed runs; on success it repeats the call made above.
                    ShowProcessing(false);
                    Client.Forms.Main_UI.m_OperComplete.IsMTOComplete = true;
                    // Clears the select-all state after each completed attempt, whatever its
                    // outcome.
                    this.listview_Search.ChkSelectAll = false;
                }
                catch (Exception ex)
                {
                    // Only the message is traced; the list and cache are left as they were when
                    // the error occurred.
                    Write_Trace(ex.Message);
                    ShowProcessing(false);
                    Client.Forms.Main_UI.m_OperComplete.IsMTOComplete = true;
                }
            }

        #endregion PUBLIC FUNCTIONS


            #region PRIVATE FUNCTIONS
            /// <summary>
            /// This function is used for writing the selected items into MTO file.
            /// </summary>
            private bool WritetoMoveFile(Client.Utility.GlobalOperation m_GlobalOp, IDComponent.Utility.Util objUtil)
            {
                try
                {
                    string sFiles = "";
                    System.Windows.Forms.ListView.CheckedListViewItemCollection objItemCollection = null;
                    // The checked rows serve only to detect an empty selection; the keys written
                    // come from Search_Cache entries whose value is true.
                    objItemCollection = listview_Search.m_ListViewControl.CheckedItems;
                    if (objItemCollection.Count <= 0)
                    {

                        // The user is told nothing is selected, and cont_MTO then skips the
                        // operation.
                        m_UIForm.ShowNotSelected();
                        return false;
                    }
                    foreach (string iKey in listview_Search.Search_Cache.Keys)
                    {
                        // Keys are joined in cache order with newlines; a cache of {a:true,
                        // b:false, c:true} gives "a", a newline, then "c".
                        if (listview_Search.Search_Cache[iKey])
                        {
                            if (sFiles == "")
                                sFiles = iKey;
                            else
                                sFiles = sFiles + System.Environment.NewLine + iKey;
                        }

                    }
                    // The file goes into sLocalTemp under the application path, named by the
                    // sFilesFrom value set in cont_MTO.
                    objUtil.WriteintoUTF8file(m_GlobalOp.sAppPath + "\\" + m_GlobalOp.sLocalTemp, m_GlobalOp.sFilesFrom, sFiles, true);
                    return true;
                }
                catch (Exception ex)
                {
                    // Returning false stops cont_MTO from starting the operation, the same as an
                    // empty selection.
                    Write_Trace("WritetoMoveFile:  " + ex.Message);
                    return false;
                }
            }

            /// <summary>
            ///  This function is for removing the selected items from list view
            /// </summary>
            private void DeleteListViewItems()
            {
                try
                {
                    System.Windows.Forms.ListView.CheckedListViewItemCollection objListCollection = listview_Search.m_ListViewControl.CheckedItems;
                    // Keys are copied into a list first, so entries can be removed from the cache
                    // while looping over that copy.
                    List<string> keys = listview_Search.Search_Cache.Keys.ToList();
                    foreach (var key in keys)
                    {
                        if (listview_Search.Search_Cache[key] == true)
                            listview_Search.Search_Cache.Remove(key);
                    }

                    // BeginUpdate and EndUpdate hold back redrawing while the checked rows are
                    // removed one by one.
                    listview_Search.m_ListViewControl.BeginUpdate();
                    foreach (System.Windows.Forms.ListViewItem objItem in objListCollection)
                    {
                        listview_Search.m_ListViewControl.Items.Remove(objItem);
                    }
                    listview_Search.m_ListViewControl.EndUpdate();
                }
                catch (Exception ex)
                {
                    Write_Trace("DeleteListViewItems:  " + ex.Message);
                }
            }
            /// <summary>
            /// This function is for displaying the processing image in the main screen
            /// </summary>
            private void ShowProcessing(bool show)
            {
                try
                {
                    // The indicator always carries the text "Moving"; errors from the form are
                    // traced, not thrown.
                    m_UIForm.ShowProcessing(show, "Moving");

                }
                catch (Exception ex)
                {
                    Write_Trace("ShowProcessing:  " + ex.Message);
                }
            }

        #endregion PRIVATE FUNCTIONS

        #region UTILITY FUNCTIONS
            /// <summary>
            /// Builds its own GlobalOperation and Util on each call, using sEXEPath, and swallows
            /// every error, so tracing never throws back to the caller.
            /// </summary>
            public void Write_Trace(string str)
            {

                try
                {
                    Client.Utility.GlobalOperation m_GlobalOp = new Client.Utility.GlobalOperation();
                    IDComponent.Utility.Util objUtil = new IDComponent.Utility.Util(m_GlobalOp.sLogPath, m_GlobalOp.sEXEPath);
                    objUtil.Write_Trace(str);
                }
                catch
                {
                }
            }
        #endregion UTILITY FUNCTIONS
    }
}
