using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using IDComponent.Utility;
using IDCommon = IDComponent.AppResource.ResourceDictionary;

namespace IDComponent.Scheduler
{
    /// <summary>
    /// The service's backup runner: it starts the scheduled backup of the set of the schedule that is due and
    /// the continuous (CDP) backup of the changed files the CDP watcher listed.
    /// </summary>
    public class SchBackup
    {
        readonly string APPPATH;
        readonly string EXEPATH;
        readonly Util objUtil;
        readonly string IBCOMMON = IDCommon.Resources.GetResource("IBCOMMON");
        /// <summary>The terminate file of the service's runs (under the app path): anything but "0" stops the run.</summary>
        const string SCH_TERM_FILE = "backup_term.txt";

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

        /// <summary>
        /// Backs up the backup set of the schedule that is due (Scheduler.DueSlot: its day and time have come and it
        /// has not run for that time yet), unless all the scheduled jobs are disabled. The start time is marked as
        /// run first; while the set is backed up the schedule file's status is 1 with "&lt;user&gt;|&lt;set&gt;", then 2.
        /// The run stops at the schedule's cut-off time. The settings tell the tray it is a backup (SCH_JOBTYPE 1); its
        /// progress goes to IBCOMMON\SchProgress.txt, which the tray's progress window reads.
        /// </summary>
        public void ExecuteSchBackup(string sCaller, string sOperation, int iState, bool bFlag)
        {
            string sDisabled = "";
            objUtil.ReadUserProfile(APPPATH + IBCOMMON + "\\", objUtil.IBWINIDRIVEINI, objUtil.ELMERAIDRIVE, "DisableAllSchdulers", ref sDisabled);
            if (sDisabled.Trim() == "1")
                return;
            Scheduler.SchJob due = null;
            DateTime? slot = null;
            DateTime now = DateTime.Now;
            new Scheduler(APPPATH).Update(jobs =>
            {
                due = jobs.FirstOrDefault(j => j.BksetName != "Restore ItemSet" && Scheduler.DueSlot(j, now) != null);
                if (due == null)
                    return;
                slot = Scheduler.DueSlot(due, now);
                due.LastRun = slot.Value.ToString("yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture);
            });
            if (due == null)
                return;
            string sSetFile = APPPATH + IBCOMMON + "\\" + due.Username + "\\" + objUtil.GetBackupsetFilename(due.BksetName, due.Username, false) + ".txt";
            if (!Util.FileExists_Long(sSetFile))
            {
                objUtil.Write_Trace(sCaller + " " + sOperation + ": the backup set " + due.BksetName + " of " + due.Username + " has no content file " + sSetFile);
                return;
            }
            string sStopFile = APPPATH + SCH_TERM_FILE;
            File.WriteAllText(sStopFile, "0");
            DateTime? cutoff = Scheduler.CutoffOf(due, slot.Value);
            TimeSpan untilCutoff = cutoff == null ? Timeout.InfiniteTimeSpan : new TimeSpan(Math.Max(0, (cutoff.Value - DateTime.Now).Ticks));
            using (new Timer(_ => File.WriteAllText(sStopFile, "1"), null, untilCutoff, Timeout.InfiniteTimeSpan))
            {
                objUtil.WriteUserProfile(APPPATH + IBCOMMON + "\\", objUtil.IBWINIDRIVEINI, objUtil.ELMERAIDRIVE, "SCH_JOBTYPE", "1");
                objUtil.ChangeSchFileData("1", due.Username + "|" + due.BksetName);
                RunBackup(due.Username, sSetFile, sCaller, sOperation, iState, bFlag);
                objUtil.ChangeSchFileData("2", due.Username + "|" + due.BksetName);
            }
            File.WriteAllText(sStopFile, "0");
        }

        /// <summary>
        /// The transfer starts here: the files listed in sFilesFrom go through the transfer engine
        /// (IDComponent.BackupRestore.Backup) to the portable folder where the client's Backup now sends them
        /// (&lt;drive&gt;\StrPortablePath\&lt;user&gt;\&lt;computer&gt;\ on the drive it saved as PortableDrive), else to
        /// the user's account, signed in with the password the login stored (IBCOMMON\&lt;user&gt;\&lt;user&gt;.txt).
        /// </summary>
        bool RunBackup(string sUser, string sFilesFrom, string sCaller, string sOperation, int iState, bool bFlag)
        {
            string sErrors = "";
            string sSession = "";
            string sDrive = "";
            objUtil.ReadUserProfile(APPPATH + IBCOMMON + "\\", objUtil.IBWINIDRIVEINI, objUtil.ELMERAIDRIVE, "PortableDrive", ref sDrive);
            string sPortable = sDrive == "" ? "" : (Path.IsPathRooted(sDrive) ? sDrive.TrimEnd('/', '\\') + "\\" : sDrive + ":\\") + IDCommon.Resources.GetResource("StrPortablePath") + "\\" + sUser + "\\";
            Util.CreateTimeStampFile(ref sSession);
            var strucParams = new GlobalType.StructParams
            {
                sUsername = sUser, sPassword = objUtil.ReadStoredPassword(sUser), sOpType = "Backup",
                OpName = iState == (int)CurrentSchedulerState.SystemState.CDP_BACKUP ? "cdp" : "schbackup",
                sDestination = sPortable == "" ? "/" : sPortable + objUtil.GetCompName(sUser) + "\\", sPortablePath = sPortable, sBksetFile = sFilesFrom, sAppDataPath = APPPATH, sExePath = EXEPATH, sCLUTempPath = "BackupTemp",
                sCLUCloseFile = SCH_TERM_FILE, sSessionFile = sSession
            };
            bool bDone = new BackupRestore.Backup().DoBackup(strucParams, ref sErrors, 0, null);
            objUtil.Write_Trace(sCaller + " " + sOperation + " (state " + iState + ") for " + sUser + " of the files in " + sFilesFrom + (bDone ? ": done" : ": " + sErrors));
            return bDone;
        }
    }
}
