using System;
using System.Globalization;
using IDCommon = IDComponent.AppResource.ResourceDictionary;

namespace IDComponent.Utility.RSyncLDB
{
    /// <summary>
    /// The recalculation of a user's local index database (LDB) from the server listing. Its state is the
    /// settings key ReCalculate_&lt;user&gt; = "status&lt;&lt;MM/dd/yyyy": "0" asked for, "2" running (the
    /// user is in ReCalculateCurrentUser), "1" done.
    /// </summary>
    public class UtilLDB
    {
        readonly string APPPATH;
        readonly Util objUtil;

        public UtilLDB(string sAppPath, string sExePath)
        {
            APPPATH = sAppPath;
            objUtil = new Util(sAppPath, sExePath);
        }

        /// <summary>The user's recalculation status and the whole days since its date; unchanged when none is stored.</summary>
        public void GetDBStatusAndDate(string sUserName, Util objProfile, ref string sStatus, ref int iDays)
        {
            string sData = "";
            objProfile.ReadUserProfile(APPPATH + objProfile.IBCOMMON + "\\", objProfile.IBWINIDRIVEINI, objProfile.ELMERAIDRIVE, "ReCalculate_" + sUserName, ref sData);
            string[] parts = sData.Split(new[] { "<<" }, StringSplitOptions.RemoveEmptyEntries);
            DateTime date;
            if (parts.Length < 2 || !DateTime.TryParseExact(parts[1].Trim(), "MM/dd/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
                return;
            sStatus = parts[0].Trim();
            iDays = (DateTime.Today - date).Days;
        }

        /// <summary>
        /// Runs the recalculation asked for ("0") of the users listed in RecalculateListing, one at a time: each
        /// is marked running ("2") with today's date and becomes ReCalculateCurrentUser, its LDB is recreated
        /// from the transfer engine's reindex of its account, and it is marked done ("1"), or asked for again
        /// ("0") when the reindex fails.
        /// </summary>
        public void AutoRsyncLDBRestore(string sGuid)
        {
            string sPath = APPPATH + objUtil.IBCOMMON + "\\", sUsers = "";
            objUtil.ReadUserProfile(sPath, objUtil.IBWINIDRIVEINI, objUtil.ELMERAIDRIVE, "RecalculateListing", ref sUsers);
            foreach (string sUser in Util.StripNull(sUsers, false).Split(new[] { "<<" }, StringSplitOptions.RemoveEmptyEntries))
            {
                string sStatus = "";
                int iDays = 0;
                GetDBStatusAndDate(sUser, objUtil, ref sStatus, ref iDays);
                if (sStatus != "0")
                    continue;
                objUtil.WriteUserProfile(sPath, objUtil.IBWINIDRIVEINI, objUtil.ELMERAIDRIVE, "ReCalculate_" + sUser, "2<<" + DateTime.Now.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture));
                objUtil.WriteUserProfile(sPath, objUtil.IBWINIDRIVEINI, objUtil.ELMERAIDRIVE, "ReCalculateCurrentUser", sUser);
                var ldb = new LDB.ServerEVSLDBOperations(APPPATH, objUtil.EXE_PATH);
                ldb.DB_InitializeDB(APPPATH, sUser, 4);
                bool bDone = objUtil.RunEngine("RsyncLDB", "reindex", sUser, new string[0], "", "", sRecord => ldb.DB_RecreateDatabase(sRecord));
                ldb.DB_UnInitializeDB();
                objUtil.WriteUserProfile(sPath, objUtil.IBWINIDRIVEINI, objUtil.ELMERAIDRIVE, "ReCalculate_" + sUser, (bDone ? "1" : "0") + "<<" + DateTime.Now.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture));
                objUtil.Write_Trace(sGuid + ": LDB recalculation of " + sUser + (bDone ? " done" : " failed"));
            }
        }
    }
}
