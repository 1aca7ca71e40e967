/*
 * Starts a thread that first resets LDB recalculation entries for users whose database status is
 * "2". It then calls AutoRsyncLDBRestore with the GUID given to the constructor every ten seconds.
 * Paths come from the app path plus the IBCOMMON resource folder. The profile file name and
 * section come from the IBWINIDRIVEINI and ELMERAIDRIVE resources. An exception in one pass is
 * logged and the loop continues.
 */
using System;

using IDComponent.Utility;
using IDComponent.Utility.RSyncLDB;
using IDComponent.AppResource;
using System.Threading;
using System.ServiceProcess;

namespace BrimeRel
{
    public class RsyncLDB
    {
        Util objUtil;

        string IBCOMMON = string.Empty;
        string APPPATH = string.Empty;
        string EXEPATH = string.Empty;
        string GUID = string.Empty;

        public RsyncLDB(string sGuid, string sAppPath, string sExePath)
        {
            APPPATH = sAppPath;
            EXEPATH = sExePath;
            GUID = sGuid;
            IBCOMMON = ResourceDictionary.Resources.GetResource("IBCOMMON");
            objUtil = new Util(APPPATH, EXEPATH);
        }

        /// <summary>
        /// Start Rsync LDB Recreation
        /// </summary>
        public void StartRsyncLDB()
        {
            try
            {
                System.Threading.Thread Thread = new System.Threading.Thread(() =>
                {
                    MonitorLDBRecreation();
                });
                // IsBackground is not set, so this is a foreground thread that keeps the process
                // alive while its loop runs.
                Thread.Start();
            }
            catch (Exception exc)
            {
                objUtil.Write_Trace("ERROR StartRsyncLDB:" + exc.ToString());
            }
        }


        /// <summary>
        /// Start LDB Recreation
        /// </summary>
        private void MonitorLDBRecreation()
        {
            // One UtilLDB instance is shared by the reset step and every restore pass.
            UtilLDB objUtilLDB = new UtilLDB(APPPATH, EXEPATH);

            //Reset LDB Creation for Users
            ResetLDBCreation(objUtilLDB);

            // The try/catch sits inside the loop, so a failed restore is logged and retried ten
            // seconds later instead of ending the thread.
            while (true)
            {
                Thread.Sleep(10000);
                try
                {
                    objUtilLDB.AutoRsyncLDBRestore(GUID);
                }
                catch (Exception exc)
                {
                    objUtil.Write_Trace("ERROR MonitorLDBRecreation:" + exc.ToString());
                }
            }
        }

        private void ResetLDBCreation(UtilLDB objUtilLDB)
        {
            try
            {
                string lstrval = string.Empty;
                string[] lstrusr = null;

                //User Entries
                string userplistfile = ResourceDictionary.Resources.GetResource("IBWINIDRIVEINI");
                string backupdir = ResourceDictionary.Resources.GetResource("ELMERAIDRIVE");

                // Reads the "RecalculateListing" value from the user profile file, in the section
                // named by the ELMERAIDRIVE resource.
                objUtil.ReadUserProfile(APPPATH + IBCOMMON + "\\", userplistfile, backupdir, "RecalculateListing", ref lstrval);
                lstrval = Util.StripNull(lstrval, false).Trim();
                // Null characters are stripped before splitting on "<<". For example, "u1<<u2"
                // gives the entries u1 and u2, and an empty value gives none.
                lstrusr = lstrval.Split(new string[] { "<<" }, StringSplitOptions.RemoveEmptyEntries);
                if (lstrusr.Length > 0)
                {
                    foreach (string settingval in lstrusr)
                    {
                        string status = string.Empty;
                        int datecnt = 0;

                        // Fills status and datecnt for this entry. Only status is used below.
                        objUtilLDB.GetDBStatusAndDate(settingval, objUtil, ref status, ref datecnt);

                        if (status.Equals("2"))
                        {
                            // For a status of "2", the entry's "ReCalculate_" key is set to "0<<"
                            // followed by today's date in MM/dd/yyyy form.
                            objUtil.WriteUserProfile(APPPATH + IBCOMMON + "\\", userplistfile, backupdir, "ReCalculate_" + settingval, "0" + "<<" + System.DateTime.Now.ToString("MM/dd/yyyy"));
                            // ReCalculateCurrentUser is cleared once for each matching entry, so
                            // it ends up empty if any entry matched.
                            objUtil.WriteUserProfile(APPPATH + IBCOMMON + "\\", userplistfile, backupdir, "ReCalculateCurrentUser", string.Empty);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                objUtil.Write_Trace("ERROR ResetLDBCreation:" + exc.ToString());
            }
        }
    }
}
