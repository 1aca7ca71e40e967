/*
 * Polls every ten seconds on a background thread for an admin VSS command file in the IBCOMMON
 * folder under the local path. When the file exists, its first line is read as an executable and
 * its second line as that program's arguments. The program is started and the file is then
 * deleted. Each pass then writes "2" to the open-file launch status file.
 */
using System;
using System.Text;
using System.Threading;
using IDComponent;
using IDComponent.Utility;
using Microsoft.Win32;
using System.ServiceProcess;
using IDComponent.SystemChecks;

namespace BrimeRel
{
    public class OpenFile
    {
        string strLocalPath;
        Util objUtil;

        string IBCOMMON = string.Empty;
        string APPPATH = "";
       
        string OPEN_FILE_STATUS_LAUNCH_FILE = string.Empty;
        string ADMIN_VSS_FILE = string.Empty;

        public OpenFile(string localPath, string sAppPath)
        {
            strLocalPath = localPath;
            APPPATH = sAppPath;
            IBCOMMON = IDComponent.AppResource.ResourceDictionary.Resources.GetResource("IBCOMMON");
            OPEN_FILE_STATUS_LAUNCH_FILE = IDComponent.AppResource.ResourceDictionary.Resources.GetResource("OpenFileLaunchStatus");
            ADMIN_VSS_FILE = IDComponent.AppResource.ResourceDictionary.Resources.GetResource("admvss");
            objUtil = new Util(strLocalPath, APPPATH);
        }

        /// <summary>
        /// Reads the command file as ASCII, starts the command it holds, and deletes the file. The
        /// file is deleted even when it has fewer than two lines and nothing is started.
        /// </summary>
        private void GetCommandInfo()
        {            
            string AdminvssEXE = "";
            string AdminvssEXEArguments = "";
            string BrivedorVssFileContents = "";
            try
            {
                objUtil.Read_File_ASCII(strLocalPath + IBCOMMON + "\\", ADMIN_VSS_FILE, ref BrivedorVssFileContents);
                string[] stringSeparators = { "\n" };
                string[] Result = null;
                // Splitting on "\n" and dropping empty entries skips blank lines. For example,
                // "a.exe\r\n-x\r\n" yields "a.exe\r" and "-x\r".
                Result = BrivedorVssFileContents.Split(stringSeparators, StringSplitOptions.RemoveEmptyEntries);
                if (Result.Length >= 2)
                {                    
                    // TrimEnd removes the trailing "\r" left by CRLF line endings, so "a.exe\r"
                    // becomes "a.exe".
                    AdminvssEXE = Result[0].TrimEnd(new char[] { '\r', '\n' }); 
                    AdminvssEXEArguments = Result[1].TrimEnd(new char[] { '\r', '\n' }); 
                    Util.StartProcess(AdminvssEXE, AdminvssEXEArguments);
                }
                // Waits briefly after starting the process, before the command file is deleted.
                System.Threading.Thread.Sleep(100);
                //Deleting Admin vss file
                Util.DeleteFileEx(strLocalPath + IBCOMMON + "\\" + ADMIN_VSS_FILE);
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("ERROR GetCommandInfo:" + ex.ToString());
            }
        }

        public void StartVSS()
        {
            try
            {
                System.Threading.Thread Thread = new System.Threading.Thread(() =>
                {
                    MonitorVSSEXE();
                });
                // As a background thread, this thread does not keep the process alive once the
                // foreground threads end.
                Thread.IsBackground = true;
                Thread.Start();
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("ERROR StartVSS:" + ex.ToString());
            }
        }

        private void MonitorVSSEXE()
        {
            while (true)
            {
                Thread.Sleep(10000);
                ReadAndLaunchVSSEXE();
            }
        }

        private void ReadAndLaunchVSSEXE()
        {
            string strOpenFileVSSModule = "";
            try
            {
                strOpenFileVSSModule = strLocalPath + IBCOMMON + "\\" + ADMIN_VSS_FILE;

                if (Util.FileExists_Long(strOpenFileVSSModule))
                {
                    GetCommandInfo();
                }
                // The status file gets "2" on every pass, whether or not a command file was found.
                objUtil.WriteFile(strLocalPath + IBCOMMON + "\\", OPEN_FILE_STATUS_LAUNCH_FILE, "2", Encoding.ASCII);
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("ERROR ReadAndLaunchVSSEXE:" + ex.ToString());
            }
        }
    }
}
