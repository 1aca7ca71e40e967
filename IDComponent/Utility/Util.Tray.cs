using System;
using System.IO;
using System.Reflection;
using IDComponent.AppResource;

namespace IDComponent.Utility
{
    /// <summary>The members the tray calls: its account and folder checks and the release date.</summary>
    public partial class Util
    {
        /// <summary>The date the running program was built, as MM/dd/yyyy.</summary>
        public static string GetReleaseDate()
        {
            Assembly assembly = Assembly.GetEntryAssembly() ?? typeof(Util).Assembly;
            return File.GetLastWriteTime(assembly.Location).ToString("MM/dd/yyyy");
        }

        /// <summary>
        /// The account status the login kept for the user (ACCSTATUS of the user's server INI under
        /// sAppPath, or the app data folder when it is ""): "C" cancelled, "E" expired, "A" active.
        /// False when no status is kept.
        /// </summary>
        public bool CheckForCancelAccount(string sUserName, string sAppPath, ref string sStatus)
        {
            string sPath = (sAppPath == "" ? APPDATA_PATH : sAppPath) + IBCOMMON + "\\" + sUserName.Trim() + "\\";
            ReadUserProfile(sPath, ResourceDictionary.Resources.GetResource("IBWINSERVERINI"), ELMERAIDRIVE, "ACCSTATUS", ref sStatus);
            sStatus = sStatus.Trim().ToUpper();
            return sStatus != "";
        }

        /// <summary>True when the program (sCaller, for the trace) can write in the app data folder.</summary>
        public bool CheckUserWritePermission(string sCaller)
        {
            Directory.CreateDirectory(APPDATA_PATH + IBCOMMON);
            if (ChkforWriteAccess_Folder(APPDATA_PATH + IBCOMMON))
                return true;
            Console.Error.WriteLine(sCaller + ": no write permission in " + APPDATA_PATH + IBCOMMON);
            return false;
        }
    }
}
