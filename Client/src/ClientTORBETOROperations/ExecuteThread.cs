/*
 * Runs one backup, restore or other engine operation on a worker thread while the calling UI
 * thread waits for it. ThreadInterface picks the port, builds a TORBETOROperations object and
 * forwards its auth-list event. LaunchThread then starts BackupThread for the "Backup" and
 * "Restore" op types and ThreadMethod for every other type. The worker and the waiting thread
 * share three volatile flags and the sTORBETORErrors string: the worker fills the string and sets
 * COMPLETE last, and the caller polls COMPLETE while pumping window messages, joins the thread and
 * reads the result. GetError and GetBackupThreadStatus expose the same state to other code.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using IDComponent.Utility;
using IDComponent.Log;
using IDComponent.BackupRestore;
using Client.Forms;
using Client.Utility;

namespace Client.ClientTORBETOROperations
{
    class ExecuteThread
    {
        /// <summary>
        /// Set true when the worker finishes, or by LaunchThread when the thread is not started or
        /// could not be created; it is the only way out of the wait loop in ThreadInterface.
        /// volatile makes a write on the worker visible to the polling thread.
        /// </summary>
        public volatile bool THREAD_ENGINE_COMPLETE;
        /// <summary>
        /// True when the engine call returned false or thread creation threw; it is read only after
        /// COMPLETE is true.
        /// </summary>
        private volatile bool THREAD_ENGINE_ERROR;
        private volatile bool THREAD_ENGINE_STATUS;
        private Thread thrBackupEnum;
        public string sOutData = "";
        public string sErrorData = "";
        /// <summary>
        /// Filled by reference by the engine call on the worker thread, and handed to callers only
        /// after COMPLETE is seen and the thread is joined.
        /// </summary>
        string sTORBETORErrors = "";
        /// <summary>
        /// These four resource values are resolved once in the constructor. Profile lookups combine
        /// them as base path + IBCOMMON + "\" + username + "\", with IBWINSERVERINI or
        /// IBWINIDRIVEINI and ELMERAIDRIVE passed to ReadUserProfile beside a key name.
        /// </summary>
        private string IBWINSERVERINI = string.Empty;
        private string IBWINIDRIVEINI = string.Empty;
        private string ELMERAIDRIVE = string.Empty;
        private string IBCOMMON = string.Empty;
        public ExecuteThread()
        {
            IBWINSERVERINI = IDComponent.AppResource.ResourceDictionary.Resources.GetResource("IBWINSERVERINI");
            IBWINIDRIVEINI = IDComponent.AppResource.ResourceDictionary.Resources.GetResource("IBWINIDRIVEINI");
            ELMERAIDRIVE = IDComponent.AppResource.ResourceDictionary.Resources.GetResource("ELMERAIDRIVE");
            IBCOMMON = IDComponent.AppResource.ResourceDictionary.Resources.GetResource("IBCOMMON");
        }
        /// <summary>
        /// Returns false when no thread was ever created or when Join throws. Join throws
        /// ThreadStateException for a thread that was created but never started because abort or
        /// cancel was already set.
        /// </summary>
        private bool JoinBackupThread()
        {
            try
            {
                if (thrBackupEnum != null)
                {
                    //wait until the thread is completed
                    thrBackupEnum.Join();
                    return true;
                }
                else
                    return false;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// True only while a worker exists and STATUS is set, which is from just before Start until
        /// the worker's last step.
        /// </summary>
        public bool GetBackupThreadStatus()
        {
            try
            {
                if (thrBackupEnum != null)
                {
                    if (THREAD_ENGINE_STATUS)
                        return true;
                    else
                        return false;
                }
                else
                    return false;
            }
            catch
            {
                return false;
            }
        }
        //To check errors from the worker thread
        public bool GetError(ref string sErrors)
        {
            try
            {
                // Before the worker completes, this returns true and leaves sErrors untouched, so
                // true here means no error has been reported yet, not that the operation
                // succeeded.
                if (THREAD_ENGINE_COMPLETE)
                {
                    JoinBackupThread();
                    if (!THREAD_ENGINE_ERROR)
                    {
                        sErrors = "";
                        return true;
                    }
                    else
                    {
                        sErrors = sTORBETORErrors;
                        return false;
                    }
                }
                else
                    return true;

            }
            catch
            {
                return false;
            }

        }
        //Launch the thread
        private void LaunchThread(TORBETOROperations objExecute, GlobalOperation objEngine
                                , GlobalType.OperationTypes strucOptType, GlobalType.SearchMethods strucSearch
                                , GlobalType.RenameDetail strucRename, bool otherRestore)
        {
            TORBETORGlobals objGlobal;
            try
            {
                // Both flags are reset before a new thread is chosen, so a COMPLETE left true by
                // an earlier run on this instance cannot end the next wait at once.
                THREAD_ENGINE_COMPLETE = false;
                THREAD_ENGINE_ERROR = false;
                objGlobal = new TORBETORGlobals();
                if (objEngine.OpType == "Backup" || objEngine.OpType == "Restore")
                {
                    // Backup and restore go through the backup engine; every other operation type
                    // goes through the TORBETOR API path.
                    thrBackupEnum = new Thread(() => BackupThread(objEngine, otherRestore));
                }
                else
                {
                    // The lambdas capture the arguments, so the worker uses the same
                    // GlobalOperation object the caller holds. Both workers write its sPvtKey, and
                    // ThreadMethod also writes bNoMirrorPath.
                    thrBackupEnum = new Thread(() => ThreadMethod(objExecute, objEngine, strucOptType, strucSearch, strucRename));
                }
                // If the abort or cancel flags are already set, the thread is never started and
                // COMPLETE is set here instead.
                if (!objGlobal.OPER_ABORT && !objGlobal.OPER_CANCEL)
                {
                    THREAD_ENGINE_STATUS = true;
                    thrBackupEnum.Start();
                }
                else
                {
                    THREAD_ENGINE_COMPLETE = true;
                }
            }
            catch (Exception ex)
            {
                // Setting all three flags here makes ThreadInterface's loop end and report
                // failure. sTORBETORErrors is left unchanged, so the caller may get empty error
                // text.
                GlobalOperation m_GlobalOperation = new GlobalOperation();
                Util m_util = new Util(m_GlobalOperation.sLogPath, m_GlobalOperation.sEXEPath);
                m_util.Write_Trace("Error in backup thread creation - " + ex.ToString());
                m_util = null;
                THREAD_ENGINE_ERROR = true;
                THREAD_ENGINE_STATUS = false;
                THREAD_ENGINE_COMPLETE = true;
            }
        }
        public delegate void AuthListOutputHandler(string authlist);
        public event AuthListOutputHandler AuthListOutputReceived;

        //Executes the backup commands
        private void ThreadMethod(TORBETOROperations objExecute, GlobalOperation objEngine
                                , GlobalType.OperationTypes strucOptType, GlobalType.SearchMethods strucSearch
                                , GlobalType.RenameDetail strucRename)
        {

            string sTimeStampFile = "";
            string sSyncUName = string.Empty, sSyncPwd = string.Empty;
            String sUNCTorbetorPath = string.Empty;

            TORBETORGlobals objGlobal = new TORBETORGlobals();

            Util m_util = new Util(objEngine.sLogPath, objEngine.sEXEPath);

            Util.CreateTimeStampFile(ref sTimeStampFile);

            sOutData = objEngine.sOutputLog;
            sErrorData = objEngine.sErrorLog;
            string sNoMirror = string.Empty;
            // Only a MIRROR value of "0" sets bNoMirrorPath true; any other value, empty included,
            // sets it false. The result is written on the caller's objEngine.
            m_util.ReadUserProfile(objEngine.sAppPath + IBCOMMON + "\\" + objEngine.sUsername + "\\", IBWINSERVERINI, ELMERAIDRIVE, "MIRROR", ref sNoMirror);
            if (sNoMirror == "0")
            {
                objEngine.bNoMirrorPath = true;
            }
            else
            {
                objEngine.bNoMirrorPath = false;
            }
            // Non-rsync users with no private key get "DEFAULTACCOUNT", and that value is also
            // written back on objEngine.
            if (!Client.Utility.UserDetails.GetUserDetailsObj().bIsRsyncUser)
            {
                if (objEngine.sPvtKey == null || objEngine.sPvtKey == "")
                {
                    objEngine.sPvtKey = "DEFAULTACCOUNT";
                }
            }
            objGlobal.IDRIVEAPPLICATION = objEngine.nPortable;
            objGlobal.sPortablePath = objEngine.sPortablePath;
            if (m_util.IsSyncEnabled(objEngine.sUsername) && objEngine.nPortable == 2 && !strucOptType.getquotasize)
            {
                sSyncUName = Client.Utility.UserDetails.GetUserDetailsObj().sSyncUsername;
                sSyncPwd = Client.Utility.UserDetails.GetUserDetailsObj().sSyncPassword;
                objGlobal.sPortablePath = objGlobal.sPortablePath.Replace("\\" + Client.Utility.UserDetails.GetUserDetailsObj().sUsername + "\\", "\\" + Client.Utility.UserDetails.GetUserDetailsObj().sSyncUsername + "\\");
                sUNCTorbetorPath = objEngine.sSourcePath.Replace("\\" + Client.Utility.UserDetails.GetUserDetailsObj().sUsername + "\\", "\\" + Client.Utility.UserDetails.GetUserDetailsObj().sSyncUsername + "\\");
            }
            else
            {
                sSyncUName = Client.Utility.UserDetails.GetUserDetailsObj().sUsername;
                sSyncPwd = Client.Utility.UserDetails.GetUserDetailsObj().sPassword;
                sUNCTorbetorPath = objEngine.sSourcePath;
            }

            // Its boolean result alone decides ERROR. ThreadInterface also counts non-empty
            // sTORBETORErrors as a failure.
            if (objExecute.TORBETOR_API_EXECUTE(objGlobal, strucOptType, strucSearch, strucRename,
                                sSyncUName, sSyncPwd, objEngine.sTerminateFile, objEngine.sFilesFrom,
                                sUNCTorbetorPath, objEngine.sOutputLog, objEngine.sErrorLog,
                                 objEngine.sCancelFile, objEngine.sArgsFile,
                                 objEngine.sDestPath, objEngine.sLocalTemp, "",
                                 ref sTORBETORErrors, objEngine.sPvtKey, objEngine.nTotRetryCount, objEngine.GetProxyStatus(),
                                 0, false, sTimeStampFile, "", objEngine.OpType, Client.Utility.UserDetails.GetUserDetailsObj().bIsRsyncUser,
                                  objEngine.sPortNum, "", false, "0", objEngine.sSSLExeName,0))
            {
                THREAD_ENGINE_ERROR = false;
            }
            else
            {
                THREAD_ENGINE_ERROR = true;
            }
            // COMPLETE is written after ERROR. Because both are volatile, a thread that reads
            // COMPLETE as true also sees the final ERROR value.
            THREAD_ENGINE_COMPLETE = true;
            THREAD_ENGINE_STATUS = false;
        }

        //Public Interfaces for thread

        #region ThreadInterface

        #region implementation

        //To start a background backup thread
        private void BackupThread(GlobalOperation objEngine, bool otherRestore)
        {
            // Copies the operation settings from objEngine into a StructParams, then passes it to
            // Backup.DoBackup on the worker thread.
            IDComponent.BackupRestore.Backup newBackup = new IDComponent.BackupRestore.Backup();

            IDComponent.Utility.GlobalType.StructParams strucParams = new IDComponent.Utility.GlobalType.StructParams();

            strucParams.sUsername = objEngine.sUsername;
            strucParams.sPassword = objEngine.sPassword;
            strucParams.sPvtKey = objEngine.sPvtKey;
            strucParams.sSourcePath = objEngine.sSourcePath;
            strucParams.sDestination = objEngine.sDestPath;
            strucParams.nRetryCnt = objEngine.nTotRetryCount;
            strucParams.sCLUTempPath = objEngine.sLocalTemp;
            strucParams.sOpType = objEngine.OpType;
            strucParams.OpName = objEngine.OpName;
            strucParams.bProxy = objEngine.GetProxyStatus();
            strucParams.sCLUCloseFile = objEngine.sTerminateFile;

            strucParams.sAppDataPath = objEngine.sLogPath;
            strucParams.sExePath = objEngine.sEXEPath;
            strucParams.sVSSTemp = objEngine.sVSSTempPath;
            strucParams.sBWFile = objEngine.sBWfile;
            // The application id comes from the "Id" resource, converted to a 16-bit integer. It
            // sets bDoubleEngine below, which is false only for ids 2 and 3.
            strucParams.nAppID = Int16.Parse(IDComponent.Utility.Util.ConvertToType("int16", IDComponent.AppResource.ResourceDictionary.Resources.GetResource("Id")));
            strucParams.sPortablePath = objEngine.sPortablePath;
            strucParams.sSessionFile = objEngine.sSessionFile;
            strucParams.bRsync = Client.Utility.UserDetails.GetUserDetailsObj().bIsRsyncUser;
            strucParams.sPortNum = objEngine.sPortNum;
            strucParams.sBksetFile = objEngine.sBkpsetFile;
            strucParams.sCuttoffTime = "";
            strucParams.sRestoreVersion = objEngine.sRestoreVersion;
            GlobalOperation m_GlobalOperation = new GlobalOperation();
            string sStatus = string.Empty;
            Util m_util = new Util(m_GlobalOperation.sLogPath, m_GlobalOperation.sEXEPath);
            string sNoMirror = string.Empty;
            m_util.ReadUserProfile(objEngine.sAppPath + IBCOMMON + "\\" + objEngine.sUsername + "\\", IBWINSERVERINI, ELMERAIDRIVE, "MIRROR", ref sNoMirror);
            if (sNoMirror == "0")
            {
                strucParams.bNoMirrorTrf = true;
            }
            else
            {
                strucParams.bNoMirrorTrf = false;
            }
            if (strucParams.nAppID == 2 || strucParams.nAppID == 3)
            {
                strucParams.bDoubleEngine = false; 
            }
            else
            {
                strucParams.bDoubleEngine = true;
            }
            // For rsync users, the ENCON profile value sets the shared user-details flag, which is
            // true only for "1". For all other users the flag is forced false. The flag is then
            // copied into the parameters.
            if (Client.Utility.UserDetails.GetUserDetailsObj().bIsRsyncUser)
            {
                m_util.ReadUserProfile(m_GlobalOperation.sLogPath + IBCOMMON + "\\" + m_GlobalOperation.sUsername + "\\", IBWINSERVERINI, ELMERAIDRIVE, "ENCON", ref sStatus);
                if (sStatus == "1")
                {
                    Client.Utility.UserDetails.GetUserDetailsObj().bRsyncEncStorage = true;
                }
                else
                    Client.Utility.UserDetails.GetUserDetailsObj().bRsyncEncStorage = false;
            }
            else
            {
                Client.Utility.UserDetails.GetUserDetailsObj().bRsyncEncStorage = false;
            }
            strucParams.bRsyncEncStorage = Client.Utility.UserDetails.GetUserDetailsObj().bRsyncEncStorage;
            // This replaces the value taken from the MIRROR entry above: otherRestore forces
            // false, and otherwise the caller's bNoMirrorPath is used.
            if (otherRestore)
            {
                strucParams.bNoMirrorTrf = false;
            }
            else
            {
                strucParams.bNoMirrorTrf = objEngine.bNoMirrorPath;
            }
            strucParams.sNoMirrorPath = objEngine.sNoMirrorPath;
            if (!strucParams.bRsync)
            {
                if (objEngine.sPvtKey == null || objEngine.sPvtKey == "")
                {
                    objEngine.sPvtKey = "DEFAULTACCOUNT";
                }
            }
            strucParams.sPvtKey = objEngine.sPvtKey;
            newBackup.TotBackedupSize = 0;
            // DoBackup receives the form handle and process from objEngine and fills
            // sTORBETORErrors by reference; its result alone sets ERROR.
            if (newBackup.DoBackup(strucParams, ref sTORBETORErrors, objEngine.frmHandle, objEngine.pWinProcess))
            {
                THREAD_ENGINE_ERROR = false;
            }
            else
            {
                THREAD_ENGINE_ERROR = true;
            }
            // STATUS is cleared here, so GetBackupThreadStatus returns false after a backup or
            // restore ends.
            THREAD_ENGINE_COMPLETE = true;
            THREAD_ENGINE_STATUS = false;
        }

        //Entry point for back ground thread
        public bool ThreadInterface(GlobalOperation objEngine, GlobalType.SearchMethods strucSearch,
                                        GlobalType.RenameDetail strucRename, ref string sErrors, bool otherRestore)
        {
            String _strPort = string.Empty;
            Util m_Util = new Util(objEngine.sLogPath, objEngine.sEXEPath);

            GlobalType.OperationTypes strucOptType;
            strucOptType = new GlobalType.OperationTypes();
            // Non-rsync users keep "443". Rsync users read SSL_Enabled: "1" or empty keeps "443",
            // and any other value gives "65367". An empty sSSLExeName gives "65367" whatever the
            // setting, so SSL_Enabled "1" with no SSL exe name still yields "65367". The result is
            // stored on objEngine, and both workers read it as sPortNum.
            _strPort = "443";
            if (Client.Utility.UserDetails.GetUserDetailsObj().bIsRsyncUser)
            {
                m_Util.ReadUserProfile(objEngine.sAppPath + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "SSL_Enabled", ref _strPort);
                if (_strPort == "1" || _strPort == "")
                {
                    _strPort = "443";
                }
                else
                {
                    _strPort = "65367";
                }
                if (string.IsNullOrEmpty(objEngine.sSSLExeName))
                {
                    _strPort = "65367";
                }
            }
            objEngine.sPortNum = _strPort;
            TORBETOROperations objExecute = new TORBETOROperations(objEngine.sLogPath, objEngine.sEXEPath, Client.Utility.UserDetails.GetUserDetailsObj().bIsRsyncUser);
            objExecute.AuthListOutputReceived += new TORBETOROperations.AuthListOutputHandler(objExecute_AuthListOutputReceived);
            try
            {
                Main_UI m_UIForm = (Main_UI)System.Windows.Forms.Application.OpenForms["Main_UI"];
                // Fills strucOptType from OpType before launch. ThreadMethod receives it, and its
                // getquotasize member affects the sync-account choice there.
                objExecute.InitializeOpStruct(objEngine.OpType, ref strucOptType);
                LaunchThread(objExecute, objEngine, strucOptType, strucSearch, strucRename, otherRestore);
                int iCounter = 0;
                // Polls every 2 ms and pumps messages about every 40 ms, so the window stays
                // responsive while this call blocks. If the thread never started, LaunchThread has
                // already set COMPLETE so this loop ends.
                while (true)
                {
                    iCounter++;
                    Thread.Sleep(2);
                    if ((iCounter % 20) == 0)
                    {
                        Application.DoEvents();
                        iCounter = 0;
                    }
                    if (THREAD_ENGINE_COMPLETE)
                        break;
                }

                // A new delegate instance can remove the earlier handler because delegates compare
                // equal when their target and method match.
                objExecute.AuthListOutputReceived -= new TORBETOROperations.AuthListOutputHandler(objExecute_AuthListOutputReceived);

                // The join ensures the worker has finished before its error text is read. It
                // returns false without waiting if the thread never started.
                JoinBackupThread();
                // Success needs both a clear ERROR flag and empty error text. An engine call that
                // returns true but writes error text therefore still returns false, with that
                // text.
                if (!THREAD_ENGINE_ERROR && sTORBETORErrors == "")
                {
                    sErrors = "";
                    return true;
                }
                sErrors = sTORBETORErrors;
                return false;
            }
            catch (Exception e)
            {
                sErrors = e.ToString();
                return false;
            }
        }

        private void objExecute_AuthListOutputReceived(string authlist)
        {
         
            // With no subscriber on this class the auth list is dropped.
            if (AuthListOutputReceived != null)
            {
                AuthListOutputReceived(authlist);
            }
           
        }
        #endregion implementation

        #endregion ThreadInterface
    }
}
