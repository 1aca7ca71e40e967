using System;
using System.Collections.Generic;
using System.IO;

namespace IDComponent.Utility
{
    /// <summary>
    /// The service's jobs on the user's account through the transfer engine.
    /// </summary>
    public partial class Util
    {
        /// <summary>The user the settings name (UserName in the settings INI), trimmed; "" when none.</summary>
        public string ReadProfileUser()
        {
            string sUser = "";
            ReadUserProfile(APPDATA_PATH + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "UserName", ref sUser);
            return sUser.Trim();
        }

        /// <summary>The password the login stored for sUser (IBCOMMON\&lt;user&gt;\&lt;user&gt;.txt), decrypted.</summary>
        public string ReadStoredPassword(string sUser)
        {
            string sPassword = "";
            Read_File(APPDATA_PATH + IBCOMMON + "\\" + sUser + "\\", sUser + ".txt", ref sPassword);
            return DecryptPwd(sPassword);
        }

        /// <summary>
        /// Runs one operation of the transfer engine (TORBETOROperations) on the account of sUser, signed in with
        /// the password the login stored (IBCOMMON\&lt;user&gt;\&lt;user&gt;.txt). Its work files are in IDTEMP\&lt;sJob&gt;,
        /// the items it works on (lstItems) among them; each output record goes to onRecord. A failure is traced.
        /// </summary>
        public bool RunEngine(string sJob, string sOpType, string sUser, IEnumerable<string> lstItems, string sSource, string sDest, Action<string> onRecord)
        {
            string sTemp = "IDTEMP/" + sJob, sErrors = "";
            Directory.CreateDirectory(APPDATA_PATH + sTemp);
            File.WriteAllLines(APPDATA_PATH + sTemp + "/FilesFrom.txt", lstItems);
            var engine = new TORBETOROperations(APPDATA_PATH, EXE_PATH, false);
            var opTypes = new GlobalType.OperationTypes();
            engine.InitializeOpStruct(sOpType, ref opTypes);
            engine.AuthListOutputReceived += sRecord => onRecord?.Invoke(sRecord);
            bool bDone = engine.TORBETOR_API_EXECUTE(new TORBETORGlobals(), opTypes, new GlobalType.SearchMethods(), new GlobalType.RenameDetail(), sUser,
                ReadStoredPassword(sUser), "", "FilesFrom.txt", sSource, "", "", "", "", sDest, sTemp, "", ref sErrors, "", 0, false, 0, false, "",
                APPDATA_PATH, sOpType, false, "", "", false, "", "", 0);
            if (!bDone)
                Write_Trace(sJob + ": " + sOpType + " for " + sUser + " failed: " + sErrors);
            return bDone;
        }
    }
}
