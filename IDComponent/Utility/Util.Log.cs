using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Xml;
using IDComponent.AppResource;

namespace IDComponent.Utility
{
    /// <summary>
    /// The operation logs: session log names, the XML log index under &lt;AppPath&gt;IBCOMMON\Session\LOGXML
    /// that <see cref="IDComponent.Log.LogManager"/> reads, and the helpers the log viewer calls.
    /// </summary>
    public partial class Util
    {
        /// <summary>The product name shown in window titles and messages.</summary>
        public static string ProductName
        {
            get { return ResourceDictionary.Resources.GetResource("ProductName"); }
        }

        /// <summary>The app data folder of the client, with a trailing backslash.</summary>
        public static string GetLocalPath()
        {
            string sAppPath = string.Empty, sExePath = string.Empty;
            new ServiceUtil().GetLocalandAppDataPath(ref sAppPath, ref sExePath);
            return sAppPath;
        }

        /// <summary>The family name of the font the system uses for dialogs.</summary>
        public static string GetSysFont()
        {
            return SystemFonts.MessageBoxFont.FontFamily.Name;
        }

        /// <summary>Fills the {0}, {1}, ... of a message text with the arguments.</summary>
        public static string GetMsg(string sFormat, params string[] args)
        {
            return string.Format(sFormat, args);
        }

        /// <summary>Creates the folder and the folders above it that are missing.</summary>
        public static void CreateDirStructure(string sPath)
        {
            Directory.CreateDirectory(sPath);
        }

        /// <summary>
        /// A new session log name from the current time, "MM-dd-yyyy  HH-mm-ss.txt"; the operations
        /// write their session log under this name in IBCOMMON\Session\&lt;operation&gt;\.
        /// </summary>
        public static bool CreateTimeStampFile(ref string sTimeStampFile)
        {
            sTimeStampFile = DateTime.Now.ToString("MM-dd-yyyy  HH-mm-ss") + ".txt";
            return true;
        }

        /// <summary>The name of the XML log that goes with a session log name (or bare time stamp).</summary>
        public static void CreateXMLTimeStampFile(string sTimeStampFile, ref string sXMLFileName)
        {
            sXMLFileName = Path.GetFileNameWithoutExtension(sTimeStampFile) + ".xml";
        }

        /// <summary>True when a file can be created in the folder (one not made yet: in its nearest existing parent).</summary>
        public bool ChkforWriteAccess_Folder(string sFolder)
        {
            try
            {
                sFolder = sFolder.TrimEnd('\\', '/');
                while (sFolder.Length > 0 && !Directory.Exists(sFolder))
                    sFolder = sFolder.Substring(0, Math.Max(0, sFolder.LastIndexOfAny(new[] { '\\', '/' })));
                string sProbe = Path.Combine(sFolder == "" ? "/" : sFolder, Guid.NewGuid().ToString("N") + ".tmp");
                File.WriteAllText(sProbe, string.Empty);
                File.Delete(sProbe);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// A part of a text file of at most iMaxChars characters, cut at the separator: mode 1 takes
        /// the start of the file, mode 2 its end. A shorter file is returned whole.
        /// </summary>
        public string ReadLogFile(string sFile, char cSeparator, int iMaxChars, int iMode)
        {
            string sText = File.ReadAllText(sFile);
            if (sText.Length <= iMaxChars)
            {
                return sText;
            }
            if (iMode == 1)
            {
                sText = sText.Substring(0, iMaxChars);
                int iCut = sText.LastIndexOf(cSeparator);
                return iCut > 0 ? sText.Substring(0, iCut + 1) : sText;
            }
            sText = sText.Substring(sText.Length - iMaxChars);
            int iStart = sText.IndexOf(cSeparator);
            return iStart >= 0 ? sText.Substring(iStart + 1) : sText;
        }

        /// <summary>
        /// Adds the record of a finished operation to the log index, a file per month in
        /// &lt;APPDATA_PATH&gt;IBCOMMON\Session\LOGXML\. sSessionFile is the session log name the operation
        /// wrote under IBCOMMON\Session\&lt;folder&gt;\; for status -2 (an old text log being imported) it is
        /// the "MM-dd-yyyy  HH-mm-ss" of a "&lt;operation&gt; MM-dd-yyyy HH-mm-ss.txt" in IBCOMMON\Session\, which
        /// the import moves to IBCOMMON\Session\OldLogFiles\ after this call. iStatus: 1 success, 0 failure, -1 cancelled.
        /// iValue1..3 and sType are kept in the record as given.
        /// </summary>
        public void WriteToXMLFile(DateTime dtStart, DateTime dtEnd, string sUserName, string sSessionFile, int iStatus, long lFiles,
            int iValue1, int iValue2, int iValue3, string sOperation, string sType)
        {
            string sSession = APPDATA_PATH + IBCOMMON + @"\Session\";
            string sLogFile = string.Empty;
            if (iStatus == -2)
            {
                // The old logs of scheduled backups are named "Schedule ...".
                sLogFile = sSession + @"OldLogFiles\" + (sOperation == "schbackup" ? "Schedule" : sOperation) + " "
                    + string.Join(" ", sSessionFile.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)) + ".txt";
            }
            else if (sSessionFile != string.Empty && Directory.Exists(sSession))
            {
                string[] found = Directory.GetFiles(sSession, sSessionFile, SearchOption.AllDirectories);
                if (found.Length > 0)
                {
                    sLogFile = found[0];
                }
            }

            string sIndex = sSession + @"LOGXML\" + dtStart.ToString("yyyy-MM") + ".xml";
            CreateDirStructure(sSession + @"LOGXML\");
            XmlDocument doc = new XmlDocument();
            if (File.Exists(sIndex))
            {
                doc.Load(sIndex);
            }
            else
            {
                doc.AppendChild(doc.CreateElement("Logs"));
            }
            XmlElement log = doc.CreateElement("Log");
            log.SetAttribute("Operation", sOperation);
            log.SetAttribute("StartTime", XmlConvert.ToString(dtStart, XmlDateTimeSerializationMode.RoundtripKind));
            log.SetAttribute("EndTime", XmlConvert.ToString(dtEnd, XmlDateTimeSerializationMode.RoundtripKind));
            log.SetAttribute("UserName", sUserName);
            log.SetAttribute("SessionFile", sSessionFile);
            log.SetAttribute("Status", iStatus.ToString());
            log.SetAttribute("Files", lFiles.ToString());
            log.SetAttribute("Value1", iValue1.ToString());
            log.SetAttribute("Value2", iValue2.ToString());
            log.SetAttribute("Value3", iValue3.ToString());
            log.SetAttribute("Type", sType);
            log.SetAttribute("LogFilePath", sLogFile);
            doc.DocumentElement.AppendChild(log);
            doc.Save(sIndex);
        }
    }
}
