/*
 * Runs a background poller that waits for a command file in the IBCOMMON folder under the local
 * path and, when it appears, starts the program it names. StartMonitorAdv starts a thread that
 * checks every 10 seconds. The first three non-empty lines of the file give the executable, its
 * argument string and the name of a status file. LaunchAdvacnceProcess runs the program hidden and
 * checks that status file once a second, ending the program early when the file reads "3". It
 * records the outcome in the ADMSTATUS file, after which the command file is deleted.
 */
using System;
using System.Text;
using System.Threading;
using System.Diagnostics;
using System.Linq.Expressions;
using System.ServiceProcess;
using IDCommon = IDComponent.AppResource.ResourceDictionary;
using IDComponent.Utility;
namespace BrimeRel
{
    class AdvMonitor
    {
        /// <summary>
        /// Base folder. Status and command files live in its IBCOMMON subfolder, but the polled
        /// status file is read with this folder as the folder argument.
        /// </summary>
        private string strLocalPath;
        private string IBCOMMON = string.Empty;
        private string APPPATH = "";
        private Util objUtil;
        private string OPEN_FILE_STATUS_LAUNCH_FILE = string.Empty;
        private string ADMIN_ADV_FILE = string.Empty;
         private string ADMSTATUS = string.Empty;
        /// <summary>
        /// Resource names are looked up once here, so the file names stay fixed for the lifetime of
        /// the instance.
        /// </summary>
        public AdvMonitor(string localPath, string sAppPath)
        {
            strLocalPath = localPath;
            APPPATH = sAppPath;
            IBCOMMON = IDCommon.Resources.GetResource("IBCOMMON");
            OPEN_FILE_STATUS_LAUNCH_FILE = IDCommon.Resources.GetResource("OpenFileLaunchStatus");
            ADMIN_ADV_FILE = IDCommon.Resources.GetResource("admadv");
            ADMSTATUS = IDCommon.Resources.GetResource("admstatus");
            objUtil = new Util(strLocalPath, APPPATH);
        }
        #region - LAUNCH ADVANCE PROCESS-
        /// <summary>
        /// Blocks until the child process ends. It then writes "1" to ADMSTATUS on normal exit, "3"
        /// when it was ended because the status file read "3", and "ERROR" if anything throws,
        /// including failure to start the executable.
        /// </summary>
        private void LaunchAdvacnceProcess(string strExename, string cmdline,string termfile)
        {
            try
            {
                objUtil.Write_Trace("Entered LaunchAdvacnceProcess:" + strExename +"==="+ cmdline+"======"+ termfile);
                Process pFile = Process.Start(new ProcessStartInfo(strExename, cmdline)
                {
                    WindowStyle = ProcessWindowStyle.Hidden,
                    UseShellExecute = false,
                    ErrorDialog = false,
                    CreateNoWindow = true,
                    RedirectStandardOutput = false,
                    Verb = "runas"
                });
                {
                    // Stays true unless the loop below ends the process, so the code after the
                    // loop knows which value to write.
                    bool srcstaus = true;
                    // The status is checked before HasExited, so there is always at least one
                    // 1-second wait and one read. Example: a child that exits after 2.5 s is
                    // checked at about 1, 2 and 3 s, and then "1" is written.
                    do
                    {
                        Thread.Sleep(1000); string sStatus = string.Empty;
                        // The status file is re-read on every pass. Only its current contents
                        // matter.
                        objUtil.ReadUTF8file(strLocalPath, termfile, ref sStatus, -1);

                        // Only an exact "3" after trimming counts. An empty or missing value keeps
                        // the loop waiting.
                        if (sStatus.Trim() == "3")
                        {
                            pFile.Kill();
                            objUtil.WriteFile(strLocalPath + IBCOMMON + "\\", ADMSTATUS, "3",Encoding.Unicode);
                            // With the flag cleared, the code after the loop writes "3" again
                            // rather than "1".
                            srcstaus = false;
                            break;
                        }
                    } while (!pFile.HasExited);
                    Thread.Sleep(100);
                    if (srcstaus)
                    {
                        objUtil.WriteFile(strLocalPath + IBCOMMON + "\\", ADMSTATUS, "1",Encoding.Unicode);
                    }
                    else
                    {
                        objUtil.WriteFile(strLocalPath + IBCOMMON + "\\", ADMSTATUS, "3",Encoding.Unicode);
                    }
                }


            }
            catch (Exception ex)
            {
                objUtil.WriteFile(strLocalPath + IBCOMMON + "\\", ADMSTATUS, "ERROR", Encoding.Unicode);
                objUtil.Write_Trace("ERROR LaunchAdvacnceProcess:" + ex.ToString());
            }
        }
        #endregion

        #region - GET COMMAND INFO AND LAUNCH-
        /// <summary>
        /// Reads the command file, launches the command synchronously, and then deletes the file.
        /// This stops the 10-second poller on this same thread from starting the same command
        /// twice.
        /// </summary>
        private void GetCommandInfoandLunch()
        {
            string exePath = string.Empty;
            string sClientGUID = string.Empty;

            string strCommands = "";
            string strcontent = string.Empty;
            string termfileloc = string.Empty;
            try
            {
                objUtil.Read_File(strLocalPath + IBCOMMON + "\\", ADMIN_ADV_FILE, ref strCommands);
                // Splitting on "\n" and dropping empty entries means blank lines do not count. The
                // TrimEnd calls below remove the "\r" of CRLF files. Example:
                // "a.exe\r\nargs\r\nterm.txt\r\n" yields "a.exe", "args" and "term.txt".
                string[] arrVal = strCommands.Split(new string[] { "\n" }, StringSplitOptions.RemoveEmptyEntries);
                if (arrVal.Length >= 3)
                {
                    exePath = arrVal[0].TrimEnd(new char[] { '\r', '\n' });
                    // The whole second line goes to the process as its command-line argument
                    // string.
                    sClientGUID = arrVal[1].TrimEnd(new char[] { '\r', '\n' });
                    termfileloc = arrVal[2].TrimEnd(new char[] { '\r', '\n' });

                    LaunchAdvacnceProcess(exePath, sClientGUID, termfileloc);
                }
                Thread.Sleep(100);
                // The file is deleted even when it had fewer than three lines, so a malformed file
                // is not retried. If an exception escapes before this point, the file stays and
                // the next poll tries again.
                Util.DeleteFileEx(strLocalPath + IBCOMMON + "\\" + ADMIN_ADV_FILE);
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("ERROR GetCommandInfo:" + ex.ToString());
            }
        }
        #endregion
        #region - START MONITOR-
        /// <summary>
        /// Returns at once. The new thread loops forever, and since IsBackground is not set it is a
        /// foreground thread.
        /// </summary>
        public void StartMonitorAdv()
        {
            try
            {
                Thread thrObj = new Thread(new ThreadStart(() =>
                {
                    LaunchAdvThread();
                }));
                thrObj.Start();
            }
            catch (Exception exp)
            {
                objUtil.Write_Trace("ERROR StartVSS:" + exp.ToString());
            }
        }
        #endregion
        #region - READ AND LAUNCH ADVANCE PROCESS-
        /// <summary>
        /// Launches only when the command file exists. Otherwise this poll does nothing.
        /// </summary>
        private void StartAdvBackup()
        {
            string advfilename = "";
            try
            {
                advfilename = strLocalPath + IBCOMMON + "\\" + ADMIN_ADV_FILE;
                {
                    if (Util.FileExists_Long(advfilename))
                    {
                        GetCommandInfoandLunch();
                    }
                }
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("ERROR ReadAndLaunchVSSEXE:" + ex.ToString());
            }

        }
        #endregion
        #region - LAUNCH MONITOR THREAD-
        /// <summary>
        /// Waits 10 seconds before each check, so the first check comes 10 seconds after start.
        /// </summary>
        private void LaunchAdvThread()
        {
            while (true)
            {
                Thread.Sleep(10000); 
               StartAdvBackup();
            }
        }
        #endregion
    }

}
