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

        /// <summary>Every 10 minutes backs up the user's job logs (IBCOMMON\logs\&lt;user&gt;).</summary>
        public void StartUtilityBackup(string sGuid)
        {
            Run("logs", "backup_restore_logs_do_not_delete");
        }

        /// <summary>Every 10 minutes backs up the user's thumbnails (IBCOMMON\IBThumbImages\&lt;user&gt;).</summary>
        public void StartThumbBackup(string sGuid)
        {
            Run("IBThumbImages", "IBThumbImages");
        }

        /// <summary>
        /// Backs up the user's folder in IBCOMMON\sLocal through the transfer engine into the account folder
        /// sFolder, where each file is kept at its local path; an unchanged file is not sent again.
        /// </summary>
        void Run(string sLocal, string sFolder)
        {
            while (true)
            {
                Thread.Sleep(600000);
                string sUser = objUtil.ReadProfileUser();
                if (sUser != "")
                    objUtil.RunEngine(sFolder, "backup", sUser, new[] { APPPATH + objUtil.IBCOMMON + "\\" + sLocal + "\\" + sUser }, "", "/" + sFolder, null);
            }
        }
    }
}
