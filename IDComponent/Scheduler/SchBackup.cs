using System;
using System.Linq;
using System.Text;
using IDComponent.Utility;
using IDCommon = IDComponent.AppResource.ResourceDictionary;

namespace IDComponent.Scheduler
{
    /// <summary>
    /// The service's backup runner: it starts the scheduled backup of the profile user's backup set and
    /// the continuous (CDP) backup of the changed files the CDP watcher listed.
    /// </summary>
    public class SchBackup
    {
        readonly string APPPATH;
        readonly string EXEPATH;
        readonly Util objUtil;
        readonly string IBCOMMON = IDCommon.Resources.GetResource("IBCOMMON");

        public SchBackup(string sAppPath, string sExePath)
        {
            APPPATH = sAppPath;
            EXEPATH = sExePath;
            objUtil = new Util(sAppPath, sExePath);
        }

        /// <summary>
        /// Backs up the files of the profile user's temporary CDP list: the list moves into the CDP list
        /// file of this run (each file once); once they are backed up, resetfile tells the list builder to
        /// start a new temporary list, after a failed backup they stay listed for the next run. Nothing
        /// happens without a user or with an empty list.
        /// </summary>
        public void ExecuteCDPBackup(string sCaller, string sOperation, int iState, bool bFlag)
        {
            string sUser = objUtil.ReadProfileUser();
            if (sUser == "")
                return;
            string sUserPath = APPPATH + IBCOMMON + "\\" + sUser + "\\";
            string sList = "";
            objUtil.Read_File(sUserPath, IDCommon.Resources.GetResource("TempCDPListFileName"), ref sList);
            string[] files = sList.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries).Distinct().ToArray();
            if (files.Length == 0)
                return;
            string sListFile = IDCommon.Resources.GetResource("CDPListFileName");
            objUtil.WriteFile(sUserPath, sListFile, string.Join(Environment.NewLine, files) + Environment.NewLine, Encoding.Unicode);
            if (RunBackup(sUser, sUserPath + sListFile, sCaller, sOperation, iState, bFlag))
                objUtil.WriteUserProfile(APPPATH + IBCOMMON + "\\", IDCommon.Resources.GetResource("WatcherStatusIni"), IDCommon.Resources.GetResource("WatcherIniSection"), "resetfile", "1");
        }

        /// <summary>Backs up the items of the profile user's backup set, when the set has a content file.</summary>
        public void ExecuteSchBackup(string sCaller, string sOperation, int iState, bool bFlag)
        {
            string sUser = objUtil.ReadProfileUser();
            if (sUser == "")
                return;
            string sSetFile = APPPATH + IBCOMMON + "\\" + sUser + "\\" + objUtil.GetBackupsetFilename(IDCommon.Resources.GetResource("BackupsetName"), sUser, false) + ".txt";
            if (Util.FileExists_Long(sSetFile))
                RunBackup(sUser, sSetFile, sCaller, sOperation, iState, bFlag);
        }

        /// <summary>
        /// The transfer starts here: the files listed in sFilesFrom go through the transfer engine
        /// (IDComponent.BackupRestore.Backup) to the user's account, signed in with the password the
        /// login stored (IBCOMMON\&lt;user&gt;\&lt;user&gt;.txt).
        /// </summary>
        bool RunBackup(string sUser, string sFilesFrom, string sCaller, string sOperation, int iState, bool bFlag)
        {
            string sErrors = "";
            string sSession = "";
            Util.CreateTimeStampFile(ref sSession);
            var strucParams = new GlobalType.StructParams
            {
                sUsername = sUser, sPassword = objUtil.ReadStoredPassword(sUser), sOpType = "Backup",
                OpName = iState == (int)CurrentSchedulerState.SystemState.CDP_BACKUP ? "cdp" : "schbackup",
                sDestination = "/", sBksetFile = sFilesFrom, sAppDataPath = APPPATH, sExePath = EXEPATH, sCLUTempPath = "BackupTemp",
                sCLUCloseFile = "backup_term.txt", sSessionFile = sSession
            };
            bool bDone = new BackupRestore.Backup().DoBackup(strucParams, ref sErrors, 0, null);
            objUtil.Write_Trace(sCaller + " " + sOperation + " (state " + iState + ") for " + sUser + " of the files in " + sFilesFrom + (bDone ? ": done" : ": " + sErrors));
            return bDone;
        }
    }
}
