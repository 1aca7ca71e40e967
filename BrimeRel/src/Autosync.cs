/*
 * Provides a blocking loop that runs the archive cleanup from IDComponent.Utility for one GUID
 * every 10 seconds, using the application id read from resources.
 */
#region - Usings -
using System;
using System.Threading;
using System.Linq.Expressions;
using IDComponent.Utility;
using IDCommon = IDComponent.AppResource.ResourceDictionary;
#endregion

namespace BrimeRel
{
    public class AutoSync
    {
        Util objUtil;
        string IBCOMMON = string.Empty;
        string APPPATH = string.Empty, EXEPATH = string.Empty;
        string GUID = string.Empty;
        string APPLICATIONID = string.Empty;
        
        public AutoSync(string sAppPath, string sExePath)
        {
            APPPATH = sAppPath;
            EXEPATH = sExePath;
            IBCOMMON = IDCommon.Resources.GetResource("IBCOMMON");
            APPLICATIONID = IDCommon.Resources.GetResource("Id");
            objUtil = new Util(APPPATH, EXEPATH);
        }
        /// <summary>
        /// Never returns while the cleanup works. The only exit is an exception escaping the loop,
        /// which is traced and gives false. True is never returned.
        /// </summary>
        public bool StartAutoCleanup(string guid)
        {
            try
            {
                // One cleanup object is created before the loop and reused on every 10-second
                // pass.
                IDComponent.Utility.AutoSync.ArchiveCleanup objArchiveCleanupDB = new IDComponent.Utility.AutoSync.ArchiveCleanup(APPPATH, EXEPATH, APPLICATIONID);
                while (true)
                {
                    Thread.Sleep(10000);
                    objArchiveCleanupDB.AutoArchiveCleanup(guid);
                }
                
            }
            catch (Exception e)
            {
                // Any exception from the cleanup ends the loop for good. The caller has to call
                // again to resume.
                objUtil.Write_Trace("Error in StartAutoCleanup + " + e.Message);
                return false;
            }
        }
     }
}
