using IDCommon = IDComponent.AppResource.ResourceDictionary;

namespace IDComponent.Utility.AutoSync
{
    /// <summary>
    /// Archive cleanup: removing from the account the backed-up files that are gone from the computer.
    /// </summary>
    public class ArchiveCleanup
    {
        readonly string APPPATH;
        readonly string APPLICATIONID;
        readonly Util objUtil;

        public ArchiveCleanup(string sAppPath, string sExePath, string sAppId)
        {
            APPPATH = sAppPath;
            APPLICATIONID = sAppId;
            objUtil = new Util(sAppPath, sExePath);
        }

        /// <summary>
        /// Runs the cleanup for the signed-in profile user. Comparing the account with the computer is the
        /// transfer engine's, which is not part of the library yet; the run is recorded in the trace file.
        /// </summary>
        public void AutoArchiveCleanup(string sGuid)
        {
            string sUser = "";
            objUtil.ReadUserProfile(APPPATH + objUtil.IBCOMMON + "\\", objUtil.IBWINIDRIVEINI, objUtil.ELMERAIDRIVE, "UserName", ref sUser);
            if (sUser.Trim() != "")
                objUtil.Write_Trace(sGuid + " (app " + APPLICATIONID + "): archive cleanup for " + sUser.Trim() + "; no transfer engine yet");
        }
    }
}
