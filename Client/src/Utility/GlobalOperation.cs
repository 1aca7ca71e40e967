/*
 * Collects the settings for one operation as public fields: names of the cancel, error, output,
 * argument and termination files, plus source, destination, temp and log paths and credentials.
 * The constructor copies the user name, password, key, sync credentials and the application, log
 * and exe paths from the shared UserDetails instance, so constructing one also creates that
 * instance on first use. Every other field keeps its default until a caller sets it.
 * GetProxyStatus builds a Util from the log and exe paths and reports its proxy status.
 */
using System.Windows.Forms;
using System.Diagnostics;
using IDComponent.Utility;

namespace Client.Utility
{
    public class GlobalOperation
    {
        public int nTotRetryCount;
        public long frmHandle;
        public Process pWinProcess;
        public bool bNoMirrorPath = false;
        public bool bIsRelativePath = false;
        public string sPortNum;
        public string sCancelFile = "Cancel.txt";
        public string sDestPath = "";
        public string sErrorLog = "ErrorFile.txt";
        public string sErrors = "";
        public string sFilesFrom = "";
        public string sOutputLog = "OutputFile.txt";
        public string sUsername = "";
        public string sPassword = "";
        public string sPvtKey = "";
        public string sPasswordTorbetorEnc = "";
        public string sPvtKeyTorbetorEnc = "";
        public string sSyncUsername = "";
        public string sSyncPassword = "";
        public string sArgsFile = "args.txt";
        public string sBWfile = "";
        public string sSourcePath = "";
        public string OpType = "";
        public string OpName = "";
        public string sLocalTemp = "IDTEMP";
        public string sAppPath = "";
        public string sBackupTemp = "Backup";
        public string sTerminateFile = "int_term.txt";
        public string sLogPath = "";
        public string sEXEPath = "";
        public string sVSSTempPath = "";
        public string sSessionFile = "";
        public int nPortable = 1;
        public string sPortablePath = "";
        public string sNoMirrorPath = "";
        public string sBkpsetFile = "";
        public string sSSLExeName = "";
        public string sRestoreVersion = "0";

        public GlobalOperation()
        {
            // Each value is copied once here, so later changes to the shared UserDetails are not
            // seen by this object.
            sUsername = UserDetails.GetUserDetailsObj().sUsername;
            sPassword = UserDetails.GetUserDetailsObj().sPassword;
            sPvtKey   = UserDetails.GetUserDetailsObj().sPvtKey;
            sAppPath  = UserDetails.GetUserDetailsObj().sAppPath;
            sLogPath  = UserDetails.GetUserDetailsObj().sLogPath;
            sEXEPath  = UserDetails.GetUserDetailsObj().sEXEPath;
            sSyncUsername = UserDetails.GetUserDetailsObj().sSyncUsername;
            sSyncPassword = UserDetails.GetUserDetailsObj().sSyncPassword;
        }

        public bool GetProxyStatus()
        {
            Util tmpUtil = new Util(sLogPath, sEXEPath);
            try
            {
                // Only this call is guarded, and any exception from it yields false; an exception
                // from the Util constructor above reaches the caller.
                return tmpUtil.GetProxyStatus();
            }
            catch { return false; }
        }

    }
}
