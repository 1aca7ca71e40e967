/*
 * Runs an endless loop that asks the backup utility to merge the LDB every ten seconds. It passes
 * the app path, exe path, the application id from resources and the caller tag "Service". It
 * blocks the calling thread for as long as it runs.
 */
using System;
using System.Threading;
using IDComponent;
using IDComponent.Utility;
using IDComponent.Utility.UtilityBackup;
using IDComponent.SystemChecks;

namespace BrimeRel
{
    public class MonitorLDB
    {       
        string strLocalPath;
        Util objUtil;

        string IBCOMMON = string.Empty;
        string APPPATH = string.Empty;
        string EXEPATH = string.Empty;
        string APPLICATIONID = string.Empty;
        string GUID = string.Empty;
     
        public MonitorLDB(string sAppPath, string sExePath)
        {
            APPPATH = sAppPath;
            EXEPATH = sExePath;
            IBCOMMON = IDComponent.AppResource.ResourceDictionary.Resources.GetResource("IBCOMMON");
            APPLICATIONID = IDComponent.AppResource.ResourceDictionary.Resources.GetResource("Id");
            objUtil = new Util(APPPATH, EXEPATH);         
        }

        /// <summary>
        /// Returns false only when an exception leaves the loop. Otherwise it never returns, so
        /// callers should run it on its own thread.
        /// </summary>
        public bool MonitorForLDBMerge(string guid)
        {
            try{
            while (true) {
                Thread.Sleep(10000);
                // A new UtilityBackup is built on every pass, so no state is carried over between
                // merges.
                IDComponent.Utility.UtilityBackup.UtilityBackup objUtilityBackup = new IDComponent.Utility.UtilityBackup.UtilityBackup(APPPATH, EXEPATH);
                objUtilityBackup.AutoLDBMerge(APPPATH, EXEPATH, APPLICATIONID,"Service");
                objUtilityBackup = null;
              }
            }catch(Exception e){
                Util objUtil = new Util(APPPATH, EXEPATH);
                objUtil.Write_Trace("Error in MonitorForLDBMerge->" + e.ToString());
                return false;
            }
        }
    }
}
