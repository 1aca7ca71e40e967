/*
 * Drives change-based backup. StartCDPWatcher starts a background thread that calls
 * ManageCDPJobList every 10 seconds, then puts a CDPWatcher on each fixed drive. The watchers add
 * changed file paths to Global.listbackup. ManageCDPJobList drains that set under Global.syncLock
 * and keeps only paths under the user's backup-set entries. It writes them to the user's temporary
 * list file, either appending or rewriting. LoadDefBackupsetItems loads the entries into
 * Global.g_arrDefBackupsetItems and reloads only when the set file's last-write time differs from
 * Global.g_lLMD4BSD. StartCDPBackup is a separate endless loop that runs a scheduler backup
 * whenever the list file has content. Settings are read with Util.ReadUserProfile.
 */
using System;
using System.IO;
using System.Text;
using System.Linq;
using System.Collections.Generic;
using System.Threading;
using IDComponent.Utility;
using IDCommon = IDComponent.AppResource.ResourceDictionary;
namespace BrimeRel
{
    public class CDPUtil
    {
        const long MAX_FILE_SIZE_WATCH = 524288000;
        const int MAX_BUFFER_SIZE = 32768;
        ServiceUtil objSerUtil;
        Util objUtil;

        #region API-
        /// <summary>
        /// Fills the buffer with null-terminated root strings such as "C:\" followed by one extra
        /// null. It returns the length without that final null, or 0 on failure.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("kernel32.dll")]
        static extern uint GetLogicalDriveStrings(uint nBufferLength, [System.Runtime.InteropServices.Out] char[] lpBuffer);

        /// <summary>
        /// The Win32 result is read as System.IO.DriveType, whose numeric values match the Win32
        /// drive codes, so 3 reads as Fixed.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("kernel32.dll")]
        static extern DriveType GetDriveType([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string lpRootPathName);
        #endregion
        #region Private Members -

        private string strExePath = "";
        private string BACKUPSET_NAME = string.Empty;
        private string BACKUPSET_FILE_NAME = string.Empty;
        private string CDP_TEMP_DUMP_FNAME=string.Empty;
        private string CDP_DUMP_FNAME = string.Empty;
        private string CDP_ACTIVE_FNAME = string.Empty;
        private string IBCOMMON =  string.Empty;
        private string strLocalPath = string.Empty;
        private string IBWINIDRIVEINI = string.Empty;
        private string IBWINSERVERINI = string.Empty;
        private string ELMERAIDRIVE = string.Empty;
        private string APPLICATIONID = string.Empty;
        private string WATCHERSTATUSINI  = string.Empty;
        private string INI_SEC_CDP  = string.Empty;
        #endregion

        #region Public -
        public CDPUtil(string localPath, string sExePath)
        {
            strLocalPath = localPath;
            strExePath = sExePath;
            objSerUtil = new ServiceUtil();
            objUtil = new Util(strLocalPath, sExePath);
            IBCOMMON = IDCommon.Resources.GetResource("IBCOMMON");
            IBWINIDRIVEINI = IDCommon.Resources.GetResource("IBWINIDRIVEINI");
            IBWINSERVERINI = IDCommon.Resources.GetResource("IBWINSERVERINI");
            ELMERAIDRIVE = IDCommon.Resources.GetResource("ELMERAIDRIVE");
            APPLICATIONID = IDCommon.Resources.GetResource("Id");
            WATCHERSTATUSINI = IDCommon.Resources.GetResource("WatcherStatusIni");
            INI_SEC_CDP = IDCommon.Resources.GetResource("WatcherIniSection");
            BACKUPSET_NAME = IDCommon.Resources.GetResource("BackupsetName");
            BACKUPSET_FILE_NAME = IDCommon.Resources.GetResource("BackupsetFileName");
            CDP_TEMP_DUMP_FNAME = IDCommon.Resources.GetResource("TempCDPListFileName");
            CDP_DUMP_FNAME = IDCommon.Resources.GetResource("CDPListFileName");
            CDP_ACTIVE_FNAME = IDCommon.Resources.GetResource("CDPActiveFileName");
            
        }
        /// <summary>
        /// Check whether the requested file or folder is a valid backupset item or not 
        /// </summary>
        public bool IsBackupsetItem(string strItem)
        {
            bool bRetVal = false;
            try
            {
                // A path that no longer exists, such as a file deleted after its change event,
                // never counts as a backup-set item.
                if (!Util.FileExists_Long(strItem))
                {
                    System.Threading.Thread.Sleep(1);
                    return bRetVal;
                }

                // Distinct drops duplicate entries. The scan runs over that copy.
                foreach (string strDefBItem in (Global.g_arrDefBackupsetItems.Distinct().ToList()))
                {
                    // Both sides with the engine's separator (a backslash is a '/' to it), runs of separators as one.
                    string strArrayVal = strDefBItem.Replace('\\', '/').Replace("////", "/");
                    strArrayVal = strArrayVal.Replace("///", "/");
                    strArrayVal = strArrayVal.Replace("//", "/");

                    string strVal = strItem.Replace('\\', '/').Replace("////", "/");
                    strVal = strVal.Replace("///", "/");
                    strVal = strVal.Replace("//", "/");

                    // The item is the backup-set entry itself or lies below it (entry plus a separator).
                    string strSetItem = strArrayVal.ToLower().TrimEnd('\\', '/');
                    // Both sides are compared in lower case, so the match ignores case. Example:
                    // entry "C:\Data\" becomes "c:/data". Item "C:\Data\Sub\a.txt" matches through
                    // "c:/data/", but "C:\Database\x" does not.
                    if (strVal.ToLower() == strSetItem || strVal.ToLower().StartsWith(strSetItem + @"\") || strVal.ToLower().StartsWith(strSetItem + "/"))
                    {
                        bRetVal = true;
                        break;
                    }
                }
                return bRetVal;
            }
            catch (Exception e)
            {
                objUtil.Write_Trace("ERROR IsBackupsetItem:" + e.ToString());
                return bRetVal;
            }
        }

        /// <summary>
        /// Load the backup folders which need to watch for CDP
        /// </summary>
        /// <returns></returns>
        public bool LoadDefBackupsetItems()
        {
            try
            {
                string strUname = "";
                objUtil.ReadUserProfile(strLocalPath + IBCOMMON + @"\", IBWINIDRIVEINI, ELMERAIDRIVE, "UserName", ref strUname);
                if (string.IsNullOrEmpty(strUname))
                {
                    return false;
                }
                if (strUname!= "")
                {
                    strUname = strUname.Trim();
                }
                string strUserName = strUname;
                string sBkst_Filename = objUtil.GetBackupsetFilename(BACKUPSET_NAME, strUserName, false);
                string BackupsetFile = strLocalPath + IBCOMMON + "\\" + strUserName + "\\" + sBkst_Filename + ".txt";

                string strSetFileTime;
                if (Util.FileExists_Long(BackupsetFile))
                {
                    FileInfo finfo = new FileInfo(BackupsetFile);                    
                    // The time is compared as text at one-second resolution, so two writes within
                    // the same second look unchanged.
                    strSetFileTime = finfo.LastWriteTime.ToString("MM/dd/yyyy H:mm:ss");
                    if (strSetFileTime == Global.g_lLMD4BSD)
                    {
                        return true;
                    }
                }
                else
                    return false;

                lock (Global.syncLock)
                {
                    try
                    {
                        // The old list is cleared before the MIRROR check. A false return from
                        // that check therefore leaves the list empty.
                        Global.g_arrDefBackupsetItems.Clear();
                    }
                    catch { }
                }
                #region Check backupset mirror for the user -
                string strBkpMirror = "";
                objUtil.ReadUserProfile(strLocalPath + IBCOMMON + "\\" + strUserName + "\\", IBWINSERVERINI, ELMERAIDRIVE, "MIRROR", ref strBkpMirror);
                if (string.IsNullOrEmpty(strBkpMirror))
                {
                    // A missing MIRROR value counts as "1", so loading goes ahead unless the
                    // setting says otherwise.
                    strBkpMirror = "1";
                }
                if (!string.IsNullOrEmpty(strBkpMirror))
                {
                    strBkpMirror = strBkpMirror.Trim();
                }
                if (strBkpMirror != "1")
                {
                    return false;
                }
                #endregion
                lock (Global.syncLock)
                {
                    try
                    {
                        // Filled under the lock that the watcher and drain code also take. If the
                        // read fails, the empty timestamp stored below forces a reload on the next
                        // call.
                        objUtil.ReadBackupSetContent(BACKUPSET_NAME, strUserName, ref Global.g_arrDefBackupsetItems);
                    }
                    catch { strSetFileTime = ""; }
                }
                Global.g_lLMD4BSD = strSetFileTime;

                return true;
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("ERROR LoadDefBackupsetItems:" + ex.ToString());
                return false;
            }
        }
        
        #endregion

        #region Watcher -
        /// <summary>
        /// Runs every 10 seconds from DumpCDPData. Work happens only when four things hold: a user
        /// name is set, CDPCHECKED is "1", the account type is not "ibwin" in any case, and sync is
        /// not enabled for the user. Otherwise the shared lists and the cached timestamp are reset.
        /// </summary>
        private void ManageCDPJobList()
        {
            try
            {
                string cdpstatus = "";
                string strInput = "";
                string strUserName = string.Empty;
                string strAcctype = string.Empty;
                bool bSyncEnabled = false;
                objUtil.ReadUserProfile(strLocalPath + IBCOMMON + @"\", IBWINIDRIVEINI, ELMERAIDRIVE, "UserName", ref cdpstatus);
                strUserName = cdpstatus;
                cdpstatus = "";
                objUtil.ReadUserProfile(strLocalPath + IBCOMMON + @"\", IBWINIDRIVEINI, ELMERAIDRIVE, "CDPCHECKED", ref cdpstatus);
                objUtil.ReadUserProfile(strLocalPath + IBCOMMON + "\\" + strUserName + "\\", IBWINSERVERINI, ELMERAIDRIVE, "ACCTYPE", ref strAcctype);

                if (string.IsNullOrEmpty(strAcctype))
                {
                    // A missing account type becomes "IBWIN", which fails the gate below, so a
                    // missing setting means nothing is tracked.
                    strAcctype = "IBWIN";
                }
                bSyncEnabled = objUtil.IsSyncEnabled(strUserName);
                if (!string.IsNullOrEmpty(strUserName) && !string.IsNullOrEmpty(cdpstatus) && cdpstatus.Length > 0 && strAcctype.ToLower() != "ibwin" && cdpstatus == "1" && !bSyncEnabled)
                {
                    objUtil.WriteFile(strLocalPath + IBCOMMON + "\\", CDP_ACTIVE_FNAME, "CDP is Active",Encoding.Unicode);

                    long lfilecount = 0;
                    if(!LoadDefBackupsetItems())
                    {
                        lfilecount = 0;
                    }
                    else
                       lfilecount = Global.g_arrDefBackupsetItems.Count;
                    List<string> cLstBkp = new List<string>();
                    
                    // The changed paths are copied and cleared in one locked step. Paths a watcher
                    // adds after this go to the next cycle, not this one.
                    lock (Global.syncLock)
                    {
                        try
                        {
                            cLstBkp.AddRange(Global.listbackup);
                            Global.listbackup.Clear();
                        }
                        catch { }
                    }
                    if (lfilecount <= 0)
                    {
                        // With no backup-set entries, the drained paths are thrown away and not
                        // kept for later.
                        cLstBkp.Clear();
                    }

                    if (lfilecount > 0)
                    {
                        if (cLstBkp.Count() > 0)
                        {
                            // Sorting gives the list file a path order no matter how events
                            // arrived.
                            cLstBkp.Sort();

                            foreach (string strfileadded in cLstBkp)
                            {
                                if (strfileadded.Trim() != "")
                                {
                                    if (IsBackupsetItem(strfileadded))
                                    {
                                        // Each accepted path becomes one line. Example: two
                                        // matching files give "p1" + NewLine + "p2" + NewLine.
                                        strInput = strInput + strfileadded + Environment.NewLine;
                                    }
                                }
                            }
                            cLstBkp.Clear();
                        }

                        bool bWriteFlag = false;
                        cdpstatus = "";
                        objUtil.ReadUserProfile(strLocalPath + IBCOMMON + @"\", WATCHERSTATUSINI, INI_SEC_CDP, "resetfile", ref cdpstatus);
                        // A resetfile value of "1" makes this cycle overwrite the list file and
                        // sets the flag back to "0". Any other value appends to the existing file.
                        if (!string.IsNullOrEmpty(cdpstatus) && cdpstatus == "1")
                        {
                            bWriteFlag = true;
                            objUtil.WriteUserProfile(strLocalPath + IBCOMMON + @"\", WATCHERSTATUSINI, INI_SEC_CDP, "resetfile", "0");
                        }
                        else
                            bWriteFlag = false;

                        if (!bWriteFlag)
                        {
                            objUtil.WriteFile_Append(strLocalPath + IBCOMMON + "\\" + strUserName + "\\", CDP_TEMP_DUMP_FNAME, strInput,Encoding.Unicode);
                        }
                        else
                        {
                            objUtil.WriteFile(strLocalPath + IBCOMMON + "\\" + strUserName + "\\", CDP_TEMP_DUMP_FNAME, strInput,Encoding.Unicode);
                        }
                    }
                    Thread.Sleep(2);
                }
                else
                {
                    lock (Global.syncLock)
                    {
                        try
                        {
                            // Clearing g_lLMD4BSD makes the next LoadDefBackupsetItems reread the
                            // set file once tracking is turned back on.
                            Global.listbackup.Clear();
                            Global.g_arrDefBackupsetItems.Clear();
                            Global.g_lLMD4BSD = "";
                        }
                        catch { }
                    }
                }
            }
            catch (Exception exc)
            {
                objUtil.Write_Trace("ERROR manage_cdp_job_list:" + exc.ToString());
            }
        }

        /// <summary>
        /// Endless loop with a 10-second wait before each cycle. It runs on the background thread
        /// started by StartCDPWatcher.
        /// </summary>
        private void DumpCDPData()
        {
            while (true)
            {
                Thread.Sleep(10000);
                ManageCDPJobList();
            }
        }

        /// <summary>
        /// The drain thread starts before the drives are listed, so it keeps running even if drive
        /// listing fails and returns early.
        /// </summary>
        public void StartCDPWatcher()
        {
            char[] szTemp = new char[512];
            uint bufferSize;
            DriveType driveType;
            List<string> lstDrives = new List<string>();
            Thread thrObj = new Thread(new ThreadStart(() =>
            {
                DumpCDPData();
            }));
            thrObj.IsBackground = true;
            thrObj.Start();
            try
            {
                bufferSize = GetLogicalDriveStrings(512, szTemp);
                if (bufferSize == 0)
                {
                    return;
                }
                int startIndex = 0;
                // Splits the buffer at each null. Example: "C:\",0,"D:\",0,0 returns 8, giving
                // "C:\" at index 3 and "D:\" at index 7.
                for (int i = 0; i < bufferSize; i++)
                {
                    if (szTemp[i] == 0)
                    {
                        String drive = new string(szTemp, startIndex, i - startIndex);
                        driveType = GetDriveType(drive);
                        // Compares the enum name, so only drives reported as Fixed are watched.
                        // Removable, network and optical drives are skipped.
                        if (driveType.ToString() == "Fixed")
                        {
                            lstDrives.Add(drive);
                        }
                        startIndex = i + 1;
                    }
                }
                foreach (string sDrive in lstDrives.Distinct().ToList())
                {
                    CDPWatcher workerObject = new CDPWatcher(strLocalPath, strExePath);
                    // Each loop pass has its own sDrive and workerObject, so each background
                    // thread watches its own drive. Threads start one second apart.
                    Thread t = new Thread(() => workerObject.WatcherFileFolder(sDrive));
                    t.IsBackground = true;
                    t.Start();
                    System.Threading.Thread.Sleep(1000);
                }
            }
            catch (Exception exp)
            {
                objUtil.Write_Trace("ERROR StartCDP:" + exp.ToString());
            }
        }
        #endregion

        #region Start Backup -
        /// <summary>
        /// Returns the trimmed CDPFREQ value, or an empty string when reading fails.
        /// </summary>
        private string GetCDPFrequency()
        {
            string strRegValue = "";
            try
            {
                objUtil.ReadUserProfile(strLocalPath + IBCOMMON + @"\", IBWINIDRIVEINI, ELMERAIDRIVE, "CDPFREQ", ref strRegValue);
                return strRegValue.Trim();
            }
            catch (Exception excp)
            {
                objUtil.Write_Trace("Error in GetCDPFrequency. Reason: " + excp.ToString());
                return "";
            }
        }
        /// <summary>
        /// True only when CDPCHECKED trims to exactly "1". Any other value, or a read error, gives
        /// false.
        /// </summary>
        private bool CheckForCDPStatus()
        {
            string strRegValue = "";
            try
            {
                objUtil.ReadUserProfile(strLocalPath + IBCOMMON + @"\", IBWINIDRIVEINI, ELMERAIDRIVE, "CDPCHECKED", ref strRegValue);


                if (strRegValue.Trim().ToLower() == "1")
                {
                    return true;
                }
                return false;
            }
            catch (Exception excp)
            {
                objUtil.Write_Trace("Error in CheckForCDPStatus. Reason: " + excp.ToString());
                return false;
            }
        }
        /// <summary>
        /// Never returns. Each pass ends with a 10-second wait, and errors are traced and the loop
        /// goes on.
        /// </summary>
        public void StartCDPBackup(string sGuid, IDComponent.Scheduler.SchBackup objSch)
        {
            string frequency = "";
            int iFreqSec = 0;
            while (true)
            {
                try
                {
                    if (CheckForCDPStatus())
                    {
                        frequency = GetCDPFrequency().ToLower();
                        // The values are milliseconds for Thread.Sleep. "10 minutes" gives 600000,
                        // "30 minutes" gives 1800000 and "60 minutes" gives 3600000. "real-time"
                        // and any unknown value give 10 ms.
                        switch (frequency.ToLower().Trim())
                        {
                            case "10 minutes":
                                iFreqSec = 10 * 60 * 1000;
                                break;
                            case "30 minutes":
                                iFreqSec = 30 * 60 * 1000;
                                break;
                            case "60 minutes":
                                iFreqSec = 60 * 60 * 1000;
                                break;
                            case "real-time":
                                iFreqSec = 10;
                                break;
                            default:
                                iFreqSec = (10);
                                break;
                        }
                    }
                    else
                    {
                        // Zero skips the rest of the pass, so nothing runs while the CDP setting
                        // is off.
                        iFreqSec = 0;
                    }
                    if (iFreqSec > 0)
                    {
                        string sUserName = string.Empty, sTMPList = string.Empty;
                        objUtil.ReadUserProfile(strLocalPath + IBCOMMON + @"\", IBWINIDRIVEINI, ELMERAIDRIVE, "UserName", ref sUserName);
                        if (!string.IsNullOrEmpty(sUserName))
                        {
                            System.Threading.Thread.Sleep(5000);
                            sTMPList = "";
                            objUtil.Read_File(strLocalPath + IBCOMMON + "\\" + sUserName.Trim() + "\\", CDP_TEMP_DUMP_FNAME, ref sTMPList);
                            // A backup needs both an existing list file and non-empty content.
                            // Example at "30 minutes": 5 s wait, then 1800 s wait, then the
                            // backup, then 10 s before the next pass.
                            if (Util.FileExists_Long(strLocalPath + IBCOMMON + "\\" + sUserName.Trim() + "\\" + CDP_TEMP_DUMP_FNAME))
                            {
                                if (!string.IsNullOrEmpty(sTMPList))
                                {
                                    System.Threading.Thread.Sleep(iFreqSec);
                                    // The backup runs only when the GUID is "brimerel" in any
                                    // case. Other GUIDs still wait through the interval but start
                                    // nothing.
                                    if (sGuid.ToLower() == "brimerel")
                                    {
                                        objSch.ExecuteCDPBackup("Service", "backup", 26, true);
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception excp)
                {
                    objUtil.Write_Trace("Error in StartCDPBackup. Reason: " + excp.ToString());
                }
                System.Threading.Thread.Sleep(10000);
            }
        }
        #endregion
    }
}
