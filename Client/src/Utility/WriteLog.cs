/*
 * Writes session and per-computer log files for delete, put-back and archive cleanup runs, removes
 * the matching records from the local database, and drives a database reindex. OperationWriteLog
 * reads the operation's output log from the local temp folder and turns each XML line into a file
 * name. It appends that name to a Session file and to a per-user, per-computer log file, deletes
 * the matching records in batches, and also reads Delete.txt when present.
 * WriteDeleteLogForPortable does the same from a list of items it is given. Both set the shared
 * foldername field before calling CreateHeader, which reads it. DBRecreation starts a reindex run
 * and waits on IsReindexComplete, which ps_ReindexOutputReceived sets.
 */
using System;
using System.Collections.Generic;
using System.Text;
using IDComponent;
using System.IO;
#region DLL Import
using IDComponent.Utility;
using IDComponent.DataBase;
using IDComponent.LDB;
using IDComponent.BackupRestore;
using IDComponent.SecurityConstraints;

using System.Threading;
using System.Globalization;
using UserControls;
using System.Windows.Forms;
using Client.Utility.BackupSet;
#endregion
namespace Client.Utility
{
    /// <summary>
    /// Holds state that persists between calls, so one instance carries foldername and
    /// IsReindexComplete from one method call to the next.
    /// </summary>
    public class WriteLog
    {
        /// <summary>
        /// Session subfolder that entries are written into. It stays "Others" when the operation
        /// type matches no branch, and otherwise keeps the value set by the last call.
        /// </summary>
        private string foldername = "Others";
        /// <summary>
        /// Common folder name taken from the resource dictionary. It is used as a path segment
        /// under sAppPath for both the Session and logs trees.
        /// </summary>
        private string IBCOMMON = string.Empty;
        /// <summary>
        /// Starts true so the wait loop in DBRecreation is idle until a run begins. DBRecreation
        /// clears it before starting and ps_ReindexOutputReceived sets it again.
        /// </summary>
        private bool IsReindexComplete = true;
        public WriteLog()
        {
            IBCOMMON = IDComponent.AppResource.ResourceDictionary.Resources.GetResource("IBCOMMON");

        }
        /// <summary>
        /// Returns true only when the output log has more than two split entries and a timestamp
        /// file was created. Every other path returns false, and every path closes the database.
        /// </summary>
        public bool OperationWriteLog(IDComponent.Utility.Util objUtil, GlobalOperation m_GlobalOp, DateTime strSartTime)
        {
            string sData = "";
            AttributeDetails fNameDetail = new AttributeDetails();
            string[] sarrData = null;
            string sLog = "";
            Parser objParser = new Parser();
            string sTimestampFile = "";
            long lDeletedCount = 0;
            EVSLDBOPerations ldbobj = null;
            string sCompName = "";
            string xmlfilename = "";
            long dAccessCount = 0;
            bool bStatus = false;
            try
            {
                // bStatus records whether a timestamp file name was produced. The archive cleanup
                // branch below replaces both the name and the status.
                bStatus = Util.CreateTimeStampFile(ref sTimestampFile);
                // Type checks compare the lowercased OpType. "dft" goes into the same folders as
                // "delete", with the folder chosen by whether sync has completed.
                if (m_GlobalOp.OpType.ToLower() == "delete" || m_GlobalOp.OpType.ToLower() == "dft")
                {
                    if (!Client.Forms.Main_UI.m_OperComplete.IsSyncComplete)
                    {
                        foldername = "Archive Cleanup";
                    }
                    else
                    {
                        foldername = "Delete";
                    }
                }
                else if (m_GlobalOp.OpType.ToLower() == "mto")
                {
                    foldername = "PutBack";
                }
                else if (m_GlobalOp.OpType.ToLower() == "archive cleanup")
                {
                    foldername = "Archive Cleanup";
                    // Archive cleanup uses a CDP timestamp name and forces bStatus to true, so
                    // only the read of the output log can stop it.
                    sTimestampFile = Util.CreateCDPTimeStampFile();
                    bStatus = true;
                }
                
                // The output log is read as UTF-8 from sAppPath + sLocalTemp. sFilestatus and
                // sData are checked only after the database has been opened.
                bool sFilestatus = objUtil.ReadUTF8file(m_GlobalOp.sAppPath + m_GlobalOp.sLocalTemp + "\\", m_GlobalOp.sOutputLog, out sData);
                // Derives the XML log file name from the timestamp name. That name is used for the
                // per-computer copy of every entry.
                Util.CreateXMLTimeStampFile(sTimestampFile, ref xmlfilename);
                ldbobj = new ServerEVSLDBOperations(m_GlobalOp.sAppPath, m_GlobalOp.sEXEPath);
                // The database is opened before the output log is validated, and every path out
                // closes it.
                ldbobj.DB_InitializeDB(m_GlobalOp.sAppPath, m_GlobalOp.sUsername, 0);
                if (sFilestatus && sData != "")
                {
                    if (bStatus)
                    {
                        // Splitting on both '\r' and '\n' leaves an empty element between the two
                        // characters of each CRLF, so "a\r\nb" gives ["a", "", "b"]. Empty
                        // elements are skipped in the loop.
                        sarrData = sData.Split('\n', '\r');
                        // The count includes those empty elements, so a single CRLF-terminated
                        // line already exceeds two. Output with two or fewer elements closes the
                        // database and returns false.
                        if (sarrData.Length > 2)
                        {
                            CreateHeader(m_GlobalOp, objUtil, sTimestampFile, xmlfilename);
                            sCompName = objUtil.GetCompName(m_GlobalOp.sUsername.Trim());
                            string status = "[SUCCESS]" + System.Environment.NewLine;
                            for (long lCount = 0; lCount < sarrData.Length; lCount++)
                            {
                                if (sarrData[lCount] != "")
                                {
                                    sLog = sarrData[lCount];
                                    // Any text before the first '<' is cut off. A line with no '<'
                                    // at all keeps IndexOf at -1, stays unchanged, and then fails
                                    // the StartsWith test below.
                                    int startIndex = sLog.IndexOf('<');
                                    if (startIndex > 0)
                                    {
                                        sLog = sLog.Substring(startIndex);
                                    }
                                    // Only self-closing XML elements are parsed; other lines are
                                    // ignored apart from the fTotalItems check below.
                                    if (sLog.StartsWith("<") && sLog.EndsWith(@"/>"))
                                    {
                                        objParser.XMLParser(m_GlobalOp, sLog, ref fNameDetail);
                                        // An empty fName means the parser found no file name.
                                        // Nothing is logged and no record is deleted, but the
                                        // delete counter still advances.
                                        if (fNameDetail.fName != "")
                                        {
                                            if (!string.IsNullOrEmpty(status))
                                                status = string.Empty;
                                            // Appends the name to the Session timestamp file.
                                            // Entries use flag value 1, while the header written
                                            // by CreateHeader uses 0.
                                            objUtil.File_WriteAppend(m_GlobalOp.sAppPath + @"\" + IBCOMMON + @"\Session\" + foldername + @"\",
                                                sTimestampFile, fNameDetail.fName, true,
                                                true, 1, (UnicodeEncoding.Unicode));

                                            // Writes the same entry into the logs folder under the
                                            // user name and the computer name returned by
                                            // GetCompName.
                                            objUtil.File_WriteAppend(m_GlobalOp.sAppPath + @"\" + IBCOMMON + @"\logs\" + m_GlobalOp.sUsername + @"\" + sCompName + @"\log\",
                                                xmlfilename, fNameDetail.fName, true,
                                                true, 1, (UnicodeEncoding.Unicode));
                                        }
                                        if (m_GlobalOp.OpType.ToLower() == "delete" || m_GlobalOp.OpType.ToLower() == "archive cleanup")
                                        {
                                            // The check runs before each record. Once 1000 mode-1
                                            // deletions are counted, a "NA" call with mode 2 is
                                            // made and the count restarts. With 2500 records this
                                            // happens before records 1001 and 2001, and the last
                                            // 500 are handled after the loop. Only "delete" gets
                                            // these periodic calls; "archive cleanup" counts up
                                            // until the end.
                                            if ((lDeletedCount % 1000) == 0 && lDeletedCount != 0 && ldbobj != null && m_GlobalOp.OpType.ToLower() == "delete")
                                            {
                                                ldbobj.DB_DeleteRecordDB(@"NA", false, 2);
                                                lDeletedCount = 0;
                                            }

                                            if (m_GlobalOp.OpType.ToLower() == "delete" || m_GlobalOp.OpType.ToLower() == "archive cleanup")
                                            {
                                                if (ldbobj != null)
                                                {
                                                    if (fNameDetail.fName != "")
                                                    {
                                                        // A trailing '/' marks the name as a folder, so the
                                                        // second argument is true; any other name is passed
                                                        // with false.
                                                        if (fNameDetail.fName.EndsWith(@"/"))
                                                        {
                                                            ldbobj.DB_DeleteRecordDB(fNameDetail.fName, true, 1);
                                                        }
                                                        else
                                                        {
                                                            ldbobj.DB_DeleteRecordDB(fNameDetail.fName, false, 1);
                                                        }
                                                    }
                                                    lDeletedCount = lDeletedCount + 1;

                                                }
                                            }
                                        }
                                    }

                                    // Keeps the latest nonzero fTotalItems seen. It becomes the
                                    // item count written to the XML summary and is subtracted in
                                    // the Delete.txt step.
                                    if (fNameDetail.fTotalItems != 0)
                                    { 
                                        dAccessCount = fNameDetail.fTotalItems; 
                                    }
                                }
                            }

                            // Final mode-2 call for the records counted since the last batch.
                            // Resetting the counter lets the Delete.txt loop count from zero.
                            if (lDeletedCount > 0 && ldbobj != null)
                            {
                                ldbobj.DB_DeleteRecordDB(@"NA", false, 2);
                                lDeletedCount = 0;
                            }

                            #region Delete.txt information
                            // Delete.txt in the same temp folder lists more entries to remove from
                            // the database. They are not written to the log files.
                            if (File.Exists(m_GlobalOp.sAppPath + m_GlobalOp.sLocalTemp + @"\Delete.txt"))
                            {
                                sFilestatus = objUtil.ReadUTF8file(m_GlobalOp.sAppPath + m_GlobalOp.sLocalTemp + "\\", "Delete.txt", out sData);
                                if (sFilestatus && !string.IsNullOrEmpty(sData))
                                {
                                    sarrData = sData.Split('\n', '\r');

                                    List<String> Items = new List<string>();
                                    Items.AddRange(sarrData);

                                    // Estimates how many lines in Delete.txt still need deleting
                                    // from the split length, which counts CRLF gaps. With
                                    // "a\r\nb\r\nc\r\nd" the split gives 7 elements, 7 / 2 + 1 =
                                    // 4, and with dAccessCount 1 that leaves 3.
                                    long folderitems = (sarrData.Length / 2) + 1 - dAccessCount;

                                    // A zero or negative estimate skips the whole list.
                                    if (sarrData.Length > 0 && folderitems > 0)
                                    {
                                        for (long lCount = 0; lCount < sarrData.Length; lCount++)
                                        {
                                            if (m_GlobalOp.OpType.ToLower() == "delete" || m_GlobalOp.OpType.ToLower() == "archive cleanup")
                                            {
                                                if ((lDeletedCount % 1000) == 0 && lDeletedCount != 0 && ldbobj != null && m_GlobalOp.OpType.ToLower() == "delete")
                                                {
                                                    ldbobj.DB_DeleteRecordDB(@"NA", false, 2);
                                                    lDeletedCount = 0;
                                                }

                                                if (m_GlobalOp.OpType.ToLower() == "delete" || m_GlobalOp.OpType.ToLower() == "archive cleanup")
                                                {
                                                    if (ldbobj != null)
                                                    {
                                                        if (!string.IsNullOrEmpty(sarrData[lCount]))
                                                        {
                                                            if (sarrData[lCount].EndsWith(@"/"))
                                                            {
                                                                ldbobj.DB_DeleteRecordDB(sarrData[lCount], true, 1);
                                                            }
                                                            else
                                                            {
                                                                ldbobj.DB_DeleteRecordDB(Convert.ToString(sarrData[lCount]), false, 1);
                                                            }
                                                            lDeletedCount = lDeletedCount + 1;
                                                        }

                                                        // Stops once the number of deletions equals the
                                                        // estimate, so in the example above "d" is not
                                                        // processed.
                                                        if (lDeletedCount == folderitems) break;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            #endregion


                            // Mode-2 call for any records counted in the Delete.txt loop.
                            if (lDeletedCount > 0 && ldbobj != null)
                            {
                                ldbobj.DB_DeleteRecordDB(@"NA", false, 2);
                            }
                            if (ldbobj != null)
                            {
                                // For application type 1 or 4 the upload listing flag is cleared
                                // before the database is closed.
                                if (UserDetails.IDRIVEAPPLICATION == 1 || UserDetails.IDRIVEAPPLICATION == 4)
                                {
                                    objUtil.SetRestLdbIniUploadListing("BgdLdb", m_GlobalOp.sUsername, false);
                                }
                                ldbobj.DB_UnInitializeDB();
                            }
                            // Writes the run summary with the start time passed in, the current
                            // time, and dAccessCount as the item count.
                            objUtil.WriteToXMLFile(strSartTime, DateTime.Now, m_GlobalOp.sUsername, sTimestampFile, 1, dAccessCount, 0, 0, 0, m_GlobalOp.OpType.ToLower(), "string");

                            if (m_GlobalOp.OpType.ToLower() == "archive cleanup")
                            {
                                // Only archive cleanup is also recorded through Write_Log, using
                                // the relative Session path and mode 5.
                                objUtil.Write_Log("\\Session\\" + foldername + "\\" + sTimestampFile, "", 5);
                            }
                            return true;
                        }
                        // Reached when the split output has two or fewer elements.
                        ldbobj.DB_UnInitializeDB();
                        return false;
                    }
                }
                // Reached when the read failed, the output was empty, or bStatus was false.
                ldbobj.DB_UnInitializeDB();
                return false;
            }
            catch (Exception)
            {
                // If the failure came before the database object was created, there is nothing to
                // close and only false is returned.
                if (ldbobj != null)
                {
                    if (UserDetails.IDRIVEAPPLICATION == 1 || UserDetails.IDRIVEAPPLICATION == 4)
                    {
                        objUtil.SetRestLdbIniUploadListing("BgdLdb", m_GlobalOp.sUsername, false);
                    }
                    ldbobj.DB_UnInitializeDB();
                }
                return false;
            }
        }



        /// <summary>
        /// Writes the same header text to the Session file and the logs file. It reads the
        /// foldername field, so callers must set that first. Any exception gives false, and
        /// OperationWriteLog ignores the result.
        /// </summary>
        private bool CreateHeader(GlobalOperation GlobalOp, Util objUtil, string filename, string sXMLFileName)
        {
            string sData = string.Empty;
            string sCompName = string.Empty;
            bool retvalue;
            try
            {
                // The start time uses the default ToString format of the current culture.
                sData = "[HEADER:]" + System.Environment.NewLine + "[Username: " + GlobalOp.sUsername + " ]" + System.Environment.NewLine + "[Start Time: " + System.DateTime.Now.ToString() + " ]" + System.Environment.NewLine;
                // "dft" gets the same Delete labels as "delete". Other types, such as "mto" or
                // unmatched ones, get only the user and time lines plus any label from their own
                // branch.
                if (GlobalOp.OpType.ToLower() == "delete" || GlobalOp.OpType.ToLower() == "dft")
                {
                    sData = sData + "[Delete Operation]" + System.Environment.NewLine + "[Deleted Content]";
                }
                else if (GlobalOp.OpType.ToLower() == "mto")
                {
                    sData = sData + "[PutBack Operation]" + System.Environment.NewLine + "[Moved Content]";
                }
                else if (GlobalOp.OpType.ToLower().Equals("archive cleanup"))
                {
                    // Archive cleanup discards the header built above and uses an End Time instead
                    // of a Start Time. It adds the current backup set from the open Main_UI form,
                    // so that form must be open or the cast fails and false is returned.
                    sData = "[HEADER:]" + System.Environment.NewLine + "[Username: " + GlobalOp.sUsername + " ]" + System.Environment.NewLine +
                        "[Backup set: " + ((Client.Forms.Main_UI)Application.OpenForms["Main_UI"]).m_CurrentBackupSet + " ]" + System.Environment.NewLine +
                        "[End Time: " + System.DateTime.Now.ToString(CultureInfo.CurrentCulture.DateTimeFormat) + " ]" + System.Environment.NewLine;
                    sData = sData + "[Archive Cleanup Operation]" + System.Environment.NewLine + "[Deleted Content]";
                }

                // Flag value 0 is used for the header, while individual entries use 1.
                objUtil.File_WriteAppend(GlobalOp.sAppPath + @"\" + IBCOMMON + @"\Session\" + foldername + @"\"
                    , filename, sData, true, true, 0, (UnicodeEncoding.Unicode));

                sCompName = objUtil.GetCompName(GlobalOp.sUsername.Trim());

                objUtil.File_WriteAppend(GlobalOp.sAppPath + @"\" + IBCOMMON + @"\logs\" + GlobalOp.sUsername + @"\" + sCompName + @"\log\",
                    sXMLFileName, sData, true, true, 0, (UnicodeEncoding.Unicode));
                // Reached only after both writes have been made.
                retvalue = true;
            }
            catch
            {
                retvalue = false;
            }
            return retvalue;
        }

        /// <summary>
        /// Logs and deletes a list of items the caller has already collected, instead of parsing an
        /// output log. It returns true after the summary is written and false on any exception,
        /// after closing the database.
        /// </summary>
        public bool WriteDeleteLogForPortable(Util objUtil, GlobalOperation m_GlobalOp, DateTime strSartTime, List<string> deleteditems)
        {
            string optvalues = "";
            AttributeDetails fNameDetail = new AttributeDetails();
            string filename = "";
            Parser objParser = new Parser();
            string sTimestampFile = "";
            long lDeletedCount = 0;
            EVSLDBOPerations ldbobj = null;
            string sCompName = "";
            string xmlfilename = "";
            try
            {
                // The folder depends only on whether sync has completed, not on OpType.
                if (!Client.Forms.Main_UI.m_OperComplete.IsSyncComplete)
                {
                    foldername = "Archive Cleanup";
                }
                else
                {
                    foldername = "Delete";
                }

                Client.Forms.Main_UI backupForm = (Client.Forms.Main_UI)Application.OpenForms["Main_UI"];
                bool sFilestatus = objUtil.ReadUTF8file(m_GlobalOp.sAppPath + m_GlobalOp.sLocalTemp + "\\", m_GlobalOp.sOutputLog, out optvalues);
                // The status from CreateTimeStampFile is not checked here, unlike in
                // OperationWriteLog.
                Util.CreateTimeStampFile(ref sTimestampFile);
                Util.CreateXMLTimeStampFile(sTimestampFile, ref xmlfilename);
                objUtil.Write_Trace("Entered in WriteLog");
                // The record store class depends on bIsRsyncUser, and both are used through the
                // EVSLDBOPerations type.
                if (UserDetails.GetUserDetailsObj().bIsRsyncUser)
                {
                    ldbobj = new ServerEVSLDBOperations(m_GlobalOp.sAppPath, m_GlobalOp.sEXEPath);
                }
                else
                {
                    ldbobj = new PortableEVSLDBOPerations(m_GlobalOp.sAppPath, m_GlobalOp.sEXEPath);
                }
                string sTTimestampFile = "";
                Util.CreateTimeStampFile(ref sTTimestampFile);
                sTTimestampFile = sTTimestampFile.Replace(" ", "_");
                bool bIsSyncUser = false;
                // With sync enabled, the database is opened under the sync user name, while the
                // log paths below still use sUsername.
                if (objUtil.IsSyncEnabled(m_GlobalOp.sUsername))
                    bIsSyncUser = true;
                if (bIsSyncUser)
                    ldbobj.DB_InitializeDB(m_GlobalOp.sAppPath, m_GlobalOp.sSyncUsername, 0);
                else
                    ldbobj.DB_InitializeDB(m_GlobalOp.sAppPath, m_GlobalOp.sUsername, 0);
                // The header is written before the loop, even when deleteditems is empty.
                CreateHeader(m_GlobalOp, objUtil, sTimestampFile, xmlfilename);
                sCompName = objUtil.GetCompName(m_GlobalOp.sUsername.Trim());

                for (int i = 0; i < deleteditems.Count; i++)
                {
                    if (deleteditems[i] != "")
                    {
                        // Backslashes become forward slashes, so Windows folder paths that end in
                        // '\' are treated as folders by the EndsWith("/") test.
                        filename = deleteditems[i].Replace('\\', '/');
                        if (filename != "")
                        {
                            objUtil.File_WriteAppend(m_GlobalOp.sAppPath + @"\" + IBCOMMON + @"\Session\" + foldername + @"\",
                            sTimestampFile, filename, true,
                            true, 1, (UnicodeEncoding.Unicode));

                            objUtil.File_WriteAppend(m_GlobalOp.sAppPath + @"\" + IBCOMMON + @"\logs\" + m_GlobalOp.sUsername + @"\" + sCompName + @"\log\",
                                xmlfilename, filename, true,
                                true, 1, (UnicodeEncoding.Unicode));
                        }
                        // Only the "delete" type changes the database. For other types the items
                        // are logged but not removed.
                        if (m_GlobalOp.OpType.ToLower() == "delete")
                        {
                            // Same batching as in OperationWriteLog: a "NA" mode-2 call is made
                            // before the record that follows every 1000 counted deletions.
                            if ((lDeletedCount % 1000) == 0 && lDeletedCount != 0 && ldbobj != null && m_GlobalOp.OpType.ToLower() == "delete")
                            {
                                ldbobj.DB_DeleteRecordDB(@"NA", false, 2);
                                lDeletedCount = 0;
                            }

                            if (m_GlobalOp.OpType.ToLower() == "delete")
                            {
                                if (ldbobj != null)
                                {
                                    if (filename != "")
                                    {
                                        if (filename.EndsWith(@"/"))
                                        {
                                            ldbobj.DB_DeleteRecordDB(filename, true, 1);
                                        }
                                        else
                                        {
                                            ldbobj.DB_DeleteRecordDB(filename, false, 1);
                                        }
                                    }
                                    lDeletedCount = lDeletedCount + 1;
                                }
                            }
                        }
                    }
                }

                // The total line goes only to the Session file, and it uses flag value 0 like the
                // header.
                if (deleteditems.Count != 0)
                {
                    objUtil.File_WriteAppend(m_GlobalOp.sAppPath + @"\" + IBCOMMON + @"\Session\" + foldername + @"\",
                        sTimestampFile, "Total Number of Items : " + deleteditems.Count, true,
                        true, 0, (UnicodeEncoding.Unicode));

                    objUtil.File_WriteAppend(m_GlobalOp.sAppPath + @"\" + IBCOMMON + @"\logs\" + m_GlobalOp.sUsername + @"\" + sCompName + @"\log\",
                        xmlfilename, fNameDetail.fName, true,
                        true, 0, (UnicodeEncoding.Unicode));
                }

                if (lDeletedCount > 0 && ldbobj != null)
                {
                    ldbobj.DB_DeleteRecordDB(@"NA", false, 2);
                }
                if (ldbobj != null)
                {

                    // In this method only application type 1 clears the upload listing on success,
                    // while the catch block does it for both 1 and 4.
                    if (UserDetails.IDRIVEAPPLICATION == 1)
                    {
                        objUtil.SetRestLdbIniUploadListing("BgdLdb", m_GlobalOp.sUsername, false);
                    }

                    ldbobj.DB_UnInitializeDB();

                    // Types 2 and 3 run a cleanup and a backup merge on the store after it has
                    // been uninitialized, then uninitialize it again.
                    if (UserDetails.IDRIVEAPPLICATION == 2 || UserDetails.IDRIVEAPPLICATION == 3)
                    {
                        ldbobj.DB_CleanupDB(m_GlobalOp.sUsername);
                        ldbobj.DB_BackupMerge(m_GlobalOp.sUsername);
                        ldbobj.DB_UnInitializeDB();
                    }
                }
                // Passes foldername where OperationWriteLog passes the operation type, with the
                // item count taken from the list.
                objUtil.WriteToXMLFile(strSartTime, DateTime.Now, m_GlobalOp.sUsername, sTimestampFile, 1, deleteditems.Count, 0, 0, 0, foldername, "string");
                return true;
            }
            catch (Exception ex)
            {
                // Closes the database if it was created, then traces the message and returns
                // false.
                if (ldbobj != null)
                {
                    if (UserDetails.IDRIVEAPPLICATION == 1 || UserDetails.IDRIVEAPPLICATION == 4)
                    {
                        objUtil.SetRestLdbIniUploadListing("BgdLdb", m_GlobalOp.sUsername, false);
                    }
                    ldbobj.DB_UnInitializeDB();
                }
                objUtil.Write_Trace("WriteDeleteLogForPortable: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Rebuilds the local database by running a reindex through TORBETOR_API_EXECUTE. It blocks the
        /// UI thread while pumping messages until the reindex output marks it complete.
        /// </summary>
        public void DBRecreation()
        {
            // Paths, user names and keys all come from a new GlobalOperation rather than from a
            // caller.
            GlobalOperation GlobalOp = new GlobalOperation();
            IDComponent.Utility.Util objUtil = new IDComponent.Utility.Util(GlobalOp.sAppPath, GlobalOp.sEXEPath);
            TORBETOROperations TorbetorObj = new TORBETOROperations(GlobalOp.sAppPath, GlobalOp.sEXEPath, UserDetails.GetUserDetailsObj().bIsRsyncUser);

            TORBETORGlobals global = new TORBETORGlobals();
            IDComponent.Utility.GlobalType.OperationTypes OptDetail = new IDComponent.Utility.GlobalType.OperationTypes();
            IDComponent.Utility.GlobalType.SearchMethods SearchDetail = new IDComponent.Utility.GlobalType.SearchMethods();
            IDComponent.Utility.GlobalType.RenameDetail RenDetail = new IDComponent.Utility.GlobalType.RenameDetail();
            string PvtKey = string.Empty;

            string UserName = "";
            string sPassword = "";

            PortableEVSLDBOPerations ldbobj = null;

            try
            {
                GlobalOp.sTerminateFile = GlobalOp.sAppPath + "IDTEMP\\terminate_reindex.txt";
                // Writes "1" to terminate_reindex.txt before the run. The terminate path handed to
                // the run is then changed to reindex_term.txt.
                objUtil.WriteFile(GlobalOp.sAppPath + "IDTEMP\\", "terminate_reindex.txt", "1", UnicodeEncoding.Unicode);
                var backupForm = (Client.Forms.Main_UI)Application.OpenForms["Main_UI"];
                ldbobj = new PortableEVSLDBOPerations(GlobalOp.sAppPath, GlobalOp.sEXEPath);
                // The terminate file, error log and argument file are reindex-specific so they are
                // kept apart from other operations' temp files.
                GlobalOp.sTerminateFile = GlobalOp.sAppPath + "IDTEMP\\reindex_term.txt";
                GlobalOp.sErrorLog = GlobalOp.sAppPath + "IDTEMP\\ErrorFile_reindex.txt";
                GlobalOp.sArgsFile = "ReindexArgs.txt";
                OptDetail.reindex = true;
                // Main_UI must be open: both the portable path and the processing display come
                // from that form.
                global.sPortablePath = backupForm.GetPortablePath();

                // Output lines flow from TorbetorObj to ps_ReindexOutputReceived and then to
                // DB_RecreateDatabase. Both handlers must be attached before the run starts, or
                // output is lost or the event is null when raised. Each call adds them again.
                TorbetorObj.AuthListOutputReceived += new TORBETOROperations.AuthListOutputHandler(ps_ReindexOutputReceived);
                ReindexOutputReceived += new ReindexOutputHandler(ldbobj.DB_RecreateDatabase);
                if (objUtil.IsSyncEnabled(GlobalOp.sUsername))
                {
                    UserName = GlobalOp.sSyncUsername;
                    sPassword = GlobalOp.sSyncPassword;
                }
                else
                {
                    UserName = GlobalOp.sUsername;
                    sPassword = GlobalOp.sPassword;
                }
                // The account's files lie in its own folder of the portable path.
                global.sPortablePath += UserName + "\\";

                // Opens the portable database for the chosen user with mode 4 before the run
                // starts, so DB_RecreateDatabase can write into it.
                ldbobj.DB_InitializeDB(GlobalOp.sAppPath, UserName, 4);
                IsReindexComplete = false;
                // Runs the reindex with OptDetail.reindex set and the "reindex" label. The boolean
                // result decides whether the wait loop runs at all.
                var evsoutput = TorbetorObj.TORBETOR_API_EXECUTE(global, OptDetail, SearchDetail, RenDetail, UserName,
                    sPassword, GlobalOp.sTerminateFile, string.Empty, GlobalOp.sPortablePath, GlobalOp.sOutputLog, GlobalOp.sErrorLog,
                    string.Empty, GlobalOp.sArgsFile, string.Empty, string.Empty, string.Empty, ref PvtKey,
                    GlobalOp.sPvtKey, 0, false, 0, true, string.Empty, GlobalOp.sAppPath, "reindex", UserDetails.GetUserDetailsObj().bIsRsyncUser, string.Empty, string.Empty, true, string.Empty, string.Empty, 0);

                // Called before and after the wait with the same arguments.
                backupForm.ShowProcessing(false, "Re-Indexing Database");

                // Sleeps 20 ms at a time and pumps messages so the form stays responsive and the
                // output events can be handled. The loop has no timeout: it ends when
                // DB_RecreateDatabase returns true, or at once when the run failed.
                while (evsoutput && !IsReindexComplete)
                {
                    System.Threading.Thread.Sleep(20);
                    System.Windows.Forms.Application.DoEvents();
                }

                backupForm.ShowProcessing(false, "Re-Indexing Database");
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("DBRecreation: " + ex.Message);
            }
        }
        /// <summary>
        /// Returns true when a record shows the rebuild has finished.
        /// </summary>
        delegate bool ReindexOutputHandler(string sRecord);
        private event ReindexOutputHandler ReindexOutputReceived;
        /// <summary>
        /// Receives each output record from the reindex run and passes non-empty ones to
        /// DB_RecreateDatabase through the event. Empty or null records are ignored.
        /// </summary>
        private void ps_ReindexOutputReceived(string sRecord)
        {
            if (!string.IsNullOrEmpty(sRecord))
            {
                // With several handlers attached, a multicast delegate returns only the last
                // handler's result, so that handler decides completion.
                if (ReindexOutputReceived(sRecord))
                {
                    IsReindexComplete = true;
                }

            }

        }

        /// <summary>
        /// Hides the given message form and shows a completion message if the form is visible.
        /// </summary>
        private static void ShowReindexComleted(MessageBoxForm msgForm)
        {
            if (msgForm.InvokeRequired)
            {
                // Off the UI thread, the method calls itself again on the form's thread through
                // Delegatefunc.
                Delegatefunc d = new Delegatefunc(ShowReindexComleted);
                msgForm.Invoke(d, new object[] { msgForm });
            }
            // A form that is already hidden shows no message.
            if (msgForm.Visible)
            {
                msgForm.Visible = false;
                MessageBoxForm.Show("Reindexing Express data completed.", "", MessageBoxFormButtons.OK);

            }
        }
        /// <summary>
        /// Matches the signature of ShowReindexComleted so it can be passed to Invoke.
        /// </summary>
        delegate void Delegatefunc(MessageBoxForm msgFormbox);
    }
}
