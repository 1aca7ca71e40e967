using System.Collections.Generic;
using System.IO;
using System.Linq;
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
        /// Runs the cleanup for the signed-in profile user: the files of the account stored under an item of the
        /// user's backup set (at their local path, as a backup stores them) whose local file is gone are deleted
        /// from the account through the transfer engine, and their records from the local index database.
        /// </summary>
        public void AutoArchiveCleanup(string sGuid)
        {
            string sUser = objUtil.ReadProfileUser();
            List<string> lstItems = new List<string>(), lstGone = new List<string>();
            if (sUser != "")
                objUtil.ReadBackupSetContent(IDCommon.Resources.GetResource("BackupsetName"), sUser, ref lstItems);
            if (lstItems.Count == 0 || !objUtil.RunEngine("ArchiveCleanup", "search", sUser, new string[0], "/*", "", sRecord => lstGone.Add(Util.GetAttributeValue("fname=\"", sRecord))))
                return;
            lstGone.RemoveAll(sStored => !IsGone(lstItems, sStored));
            if (lstGone.Count == 0)
                return;
            var ldb = new LDB.ServerEVSLDBOperations(APPPATH, objUtil.EXE_PATH);
            ldb.DB_InitializeDB(APPPATH, sUser, 0);
            bool bDone = objUtil.RunEngine("ArchiveCleanup", "archive cleanup", sUser, lstGone, "", "", sRecord => ldb.DB_DeleteRecordDB(Util.GetAttributeValue("fname=\"", sRecord), false, 1));
            ldb.DB_DeleteRecordDB("NA", false, 2);
            ldb.DB_UnInitializeDB();
            if (bDone)
                objUtil.Write_Trace(sGuid + " (app " + APPLICATIONID + "): archive cleanup of " + sUser + " deleted " + lstGone.Count + " file(s) gone from the computer");
        }

        /// <summary>True for a stored file under an item of the backup set (stored at its local path) whose local file is gone.</summary>
        static bool IsGone(List<string> lstItems, string sStored)
        {
            foreach (string sLocal in lstItems.Select(s => s.Replace('\\', '/').TrimEnd('/')))
            {
                string sPrefix = "/" + sLocal.Replace(":", "").TrimStart('/');
                if (sStored == sPrefix || sStored.StartsWith(sPrefix + "/"))
                    return !File.Exists(sLocal + sStored.Substring(sPrefix.Length));
            }
            return false;
        }
    }
}
