namespace IDComponent.Utility.UtilityBackup
{
    /// <summary>
    /// Service-side upkeep of the local index database (LDB): merging the backup records of the last runs.
    /// </summary>
    public class UtilityBackup
    {
        readonly Util objUtil;

        public UtilityBackup(string sAppPath, string sExePath)
        {
            objUtil = new Util(sAppPath, sExePath);
        }

        /// <summary>
        /// Merges the profile user's LDB records. The LDB belongs to the transfer engine, which is not part
        /// of the library yet; the run is recorded in the trace file.
        /// </summary>
        public void AutoLDBMerge(string sAppPath, string sExePath, string sAppId, string sCaller)
        {
            string sUser = "";
            objUtil.ReadUserProfile(sAppPath + objUtil.IBCOMMON + "\\", objUtil.IBWINIDRIVEINI, objUtil.ELMERAIDRIVE, "UserName", ref sUser);
            if (sUser.Trim() != "")
                objUtil.Write_Trace(sCaller + " (app " + sAppId + "): LDB merge for " + sUser.Trim() + "; no transfer engine yet");
        }
    }
}
