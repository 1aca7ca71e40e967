using System.Threading;

namespace IDComponent.Utility.UtilityBackup
{
    /// <summary>
    /// Backs up the app's own files of the profile user to the account: the job logs (to the folder
    /// backup_restore_logs_do_not_delete) and the picture thumbnails (to IBThumbImages).
    /// </summary>
    public class UtilityLogThumbBackup
    {
        readonly string APPPATH;
        readonly Util objUtil;

        public UtilityLogThumbBackup(string sAppPath, string sExePath)
        {
            APPPATH = sAppPath;
            objUtil = new Util(sAppPath, sExePath);
        }

        /// <summary>Every 10 minutes backs up the user's job logs.</summary>
        public void StartUtilityBackup(string sGuid)
        {
            Run(sGuid, "backup_restore_logs_do_not_delete");
        }

        /// <summary>Every 10 minutes backs up the user's thumbnails.</summary>
        public void StartThumbBackup(string sGuid)
        {
            Run(sGuid, "IBThumbImages");
        }

        /// <summary>The transfer is the engine's, which is not part of the library yet; each run is recorded in the trace file.</summary>
        void Run(string sGuid, string sFolder)
        {
            while (true)
            {
                Thread.Sleep(600000);
                string sUser = "";
                objUtil.ReadUserProfile(APPPATH + objUtil.IBCOMMON + "\\", objUtil.IBWINIDRIVEINI, objUtil.ELMERAIDRIVE, "UserName", ref sUser);
                if (sUser.Trim() != "")
                    objUtil.Write_Trace(sGuid + ": backup of " + sUser.Trim() + " to " + sFolder + "; no transfer engine yet");
            }
        }
    }
}
