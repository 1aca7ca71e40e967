/*
 * Keeps one shared UserDetails holding the signed-in user's credentials and the application, log
 * and exe folders. GetUserDetailsObj creates it on the first call. The private constructor reads
 * four resource strings. Then the static portable, preferences-window and tray names are read from
 * resources or built from the product name. The app folder name is set from the portable path, and
 * the exe, log and app paths are filled in. The log path is built from that folder name, so
 * SetAppDirName must run before GetAppDataPath. Every later call returns the same instance.
 */
using System;
using IDComponent.Utility;
using IDComponent.AppResource;

namespace Client.Utility
{
    public class UserDetails
    {
        public bool bLogedin = false;
	    public bool bDeviceList = false;
		private string LOCALPATH = "";
        private string FILEPATHNAME = "";
        public string sUsername = "";
        public string sPassword = "";
        public string sSyncUsername = "";
        public string sSyncPassword = "";
        public string sPvtKey = "";
        public string sAppPath = "";
        public string sLogPath = "";
        public string sEXEPath = "";
        private string sPortablepath = "";
        public string sDragDropTarget = string.Empty;
        public static int IDRIVEAPPLICATION = 3;
        public static string strPortable;
        public static string strPortablePath;
        public static string strPrefWindow;
        public static string strTrayExeName;
        /// <summary>
        /// Folder name under local application data; empty until SetAppDirName copies
        /// strPortablePath into it.
        /// </summary>
        private static string IDRIVEAPPDIR = "";
        private string IBWINSERVERINI;
        private string IBWINIDRIVEINI;
        private string ELMERAIDRIVE;
        private string IBCOMMON;
        private static UserDetails m_UserDetails;
        public bool bIsRsyncUser = false;
        public bool bRsyncEncStorage = false;

        private UserDetails()
        {
			IBWINSERVERINI = ResourceDictionary.Resources.GetResource("IBWINSERVERINI");
			IBWINIDRIVEINI = ResourceDictionary.Resources.GetResource("IBWINIDRIVEINI");
			ELMERAIDRIVE = ResourceDictionary.Resources.GetResource("ELMERAIDRIVE");
			IBCOMMON = ResourceDictionary.Resources.GetResource("IBCOMMON");
        }
        public static UserDetails GetUserDetailsObj()
        {
            if (m_UserDetails == null)
            {
                m_UserDetails = new UserDetails();              
                strPortable = ResourceDictionary.Resources.GetResource("StrPortable");
				strPortablePath = ResourceDictionary.Resources.GetResource("StrPortablePath");
				strPrefWindow = Util.ProductName + " Preferences";
                strTrayExeName = ResourceDictionary.Resources.GetResource("StrTrayExeName");
                SetAppDirName();
                // Paths keep a trailing separator so callers can append file names directly; the
                // exe folder's is the system's own, as the programs started from it (the tray) are
                // found by their path ("\" on Windows, "/" under Mono elsewhere).
                m_UserDetails.sEXEPath = System.Windows.Forms.Application.StartupPath + System.IO.Path.DirectorySeparatorChar;
                m_UserDetails.sLogPath = m_UserDetails.GetAppDataPath();
                m_UserDetails.sAppPath = m_UserDetails.sLogPath;
            }
            return m_UserDetails;
        }

        private static void SetAppDirName()
        {
            {
                IDRIVEAPPDIR = strPortablePath;
            }
        }

        private string GetAppDataPath()
        {
            string appDataPath = "";
            try
            {
                // A major version above 5 (Vista and later) uses the per-user local application
                // data folder plus the app folder name; version 5 or lower uses the exe folder.
                if (Environment.OSVersion.Version.Major > 5)
                    appDataPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\" + IDRIVEAPPDIR + @"\";
                else
                    appDataPath = System.Windows.Forms.Application.StartupPath + @"\";

                return appDataPath;
            }
            catch
            {
                // On any exception the log and app paths become empty strings, so file names
                // appended to them resolve against the current directory.
                return "";
            }
        }
    }
}
