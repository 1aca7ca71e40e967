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
        /// Merges the backup records of the profile user's local index database (LDB) into its file list.
        /// </summary>
        public void AutoLDBMerge(string sAppPath, string sExePath, string sAppId, string sCaller)
        {
            string sUser = "";
            objUtil.ReadUserProfile(sAppPath + objUtil.IBCOMMON + "\\", objUtil.IBWINIDRIVEINI, objUtil.ELMERAIDRIVE, "UserName", ref sUser);
            if (sUser.Trim() == "")
                return;
            var ldb = new LDB.ServerEVSLDBOperations(sAppPath, sExePath);
            ldb.DB_BackupMerge(sUser.Trim());
            ldb.DB_UnInitializeDB();
        }
    }
}
