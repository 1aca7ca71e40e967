using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using IDComponent.AppResource;

namespace IDComponent.Utility
{
    /// <summary>
    /// The Server tab's backup sets: the user's list of sets with their kind (the XML file of resource
    /// BackupsetXMLFileName in the user's folder), their content and data files; sizes and small file helpers.
    /// </summary>
    public partial class Util
    {
        static readonly string[] sizeUnits = { "B", "KB", "MB", "GB", "TB" };

        string BackupSetListFile(string sUserName)
        {
            return APPDATA_PATH + IBCOMMON + "\\" + sUserName + "\\" + ResourceDictionary.Resources.GetResource("BackupsetXMLFileName");
        }

        XmlDocument LoadBackupSetList(string sUserName)
        {
            var doc = new XmlDocument();
            if (File.Exists(BackupSetListFile(sUserName)))
                doc.Load(BackupSetListFile(sUserName));
            else
                doc.AppendChild(doc.CreateElement("BackupSets"));
            return doc;
        }

        XmlElement FindBackupSet(XmlDocument doc, string sSetName)
        {
            return doc.DocumentElement.ChildNodes.OfType<XmlElement>().FirstOrDefault(e => e.GetAttribute("Name") == sSetName);
        }

        /// <summary>Adds the set to the user's list of backup sets (kept as it is when listed); false when it fails.</summary>
        public bool WriteBackupSetXML(string sSetName, string sUserName, BackupSetType type)
        {
            try
            {
                var doc = LoadBackupSetList(sUserName);
                if (FindBackupSet(doc, sSetName) == null)
                {
                    var set = doc.CreateElement("BackupSet");
                    set.SetAttribute("Name", sSetName);
                    set.SetAttribute("Type", ((int)type).ToString());
                    doc.DocumentElement.AppendChild(set);
                    Directory.CreateDirectory(Path.GetDirectoryName(BackupSetListFile(sUserName)));
                    doc.Save(BackupSetListFile(sUserName));
                }
                return true;
            }
            catch (Exception ex)
            {
                Write_Trace("Error in WriteBackupSetXML: " + ex.Message);
                return false;
            }
        }

        /// <summary>Adds the names of the user's sets of the kind iType (-1: every kind) to lstSets.</summary>
        public void ReadXMLBackupset(string sUserName, ref List<string> lstSets, int iType)
        {
            try
            {
                foreach (XmlElement set in LoadBackupSetList(sUserName).DocumentElement.ChildNodes.OfType<XmlElement>())
                    if (iType == -1 || set.GetAttribute("Type") == iType.ToString())
                        lstSets.Add(set.GetAttribute("Name"));
            }
            catch (Exception ex)
            {
                Write_Trace("Error in ReadXMLBackupset: " + ex.Message);
            }
        }

        /// <summary>Removes the set of that kind from the user's list with its content and data files; false when it isn't listed.</summary>
        public bool RemoveBackupSet(string sSetName, BackupSetType type, string sUserName)
        {
            try
            {
                var doc = LoadBackupSetList(sUserName);
                var set = FindBackupSet(doc, sSetName);
                if (set == null || set.GetAttribute("Type") != ((int)type).ToString())
                    return false;
                doc.DocumentElement.RemoveChild(set);
                doc.Save(BackupSetListFile(sUserName));
                string sFile = APPDATA_PATH + IBCOMMON + "\\" + sUserName + "\\" + GetBackupsetFilename(sSetName, sUserName, false);
                Delete(false, sFile + ".txt");
                Delete(false, sFile + "_bkpdata.txt");
                return true;
            }
            catch (Exception ex)
            {
                Write_Trace("Error in RemoveBackupSet: " + ex.Message);
                return false;
            }
        }

        /// <summary>Writes the set's content file (one item a line) in the user's folder, in Unicode; false when it fails.</summary>
        public bool WriteBackupSetContent(string sSetName, string sUserName, string sContent)
        {
            string sDir = APPDATA_PATH + IBCOMMON + "\\" + sUserName + "\\";
            Directory.CreateDirectory(sDir);
            return WriteFile(sDir, GetBackupsetFilename(sSetName, sUserName, false) + ".txt", sContent, Encoding.Unicode);
        }

        /// <summary>
        /// The data file of a database set ("&lt;set&gt;_bkpdata.txt": Key=Value lines, then one database a line):
        /// its keys with their values and the databases under "Databases" (string[]); empty when there is none.
        /// </summary>
        public Hashtable GetSQLBackupsetContent(string sUserName, string sSetName)
        {
            var content = new Hashtable();
            string sText = "";
            if (!Read_File(APPDATA_PATH + IBCOMMON + "\\" + sUserName + "\\", GetBackupsetFilename(sSetName, sUserName, false) + "_bkpdata.txt", ref sText))
                return content;
            var databases = new List<string>();
            foreach (string sLine in sText.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int iEq = sLine.IndexOf('=');
                if (iEq > 0 && databases.Count == 0 && !sLine.Substring(0, iEq).Contains(" "))
                    content[sLine.Substring(0, iEq)] = sLine.Substring(iEq + 1);
                else
                    databases.Add(sLine);
            }
            content["Databases"] = databases.ToArray();
            return content;
        }

        /// <summary>The size as text in the largest unit that keeps it at 1 or more, e.g. "1.50 MB"; "0 B" for 0.</summary>
        public static string FormatSize(long lBytes)
        {
            double dSize = lBytes;
            int iUnit = 0;
            while (Math.Abs(dSize) >= 1024 && iUnit < sizeUnits.Length - 1)
            {
                dSize /= 1024;
                iUnit++;
            }
            return iUnit == 0 ? lBytes + " B" : dSize.ToString("0.00", CultureInfo.InvariantCulture) + " " + sizeUnits[iUnit];
        }

        /// <summary>The bytes of a size written by FormatSize (or a plain number of bytes); 0 when it can't be read.</summary>
        public static long GetSizeinBytes(string sSize)
        {
            string[] parts = (sSize ?? "").Trim().Split(' ');
            double dValue;
            if (!double.TryParse(parts[0], NumberStyles.Float, CultureInfo.InvariantCulture, out dValue))
                return 0;
            int iUnit = parts.Length > 1 ? Array.IndexOf(sizeUnits, parts[1].ToUpperInvariant()) : 0;
            return (long)Math.Round(dValue * Math.Pow(1024, Math.Max(iUnit, 0)));
        }

        /// <summary>The short form of a path for a command line; this machine has no short names, so the path itself.</summary>
        public static string GetShortPath(string sPath)
        {
            return sPath;
        }

        /// <summary>Deletes the folder with its content (bFolder) or the file, when it exists; it never throws.</summary>
        public static void Delete(bool bFolder, string sPath)
        {
            try
            {
                if (bFolder && Directory.Exists(sPath))
                    Directory.Delete(sPath, true);
                else if (!bFolder && File.Exists(sPath))
                    File.Delete(sPath);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>Reads the first line of an ASCII file; false when it is missing.</summary>
        public bool Read_File_Line_ASCII(string sPath, string sFileName, ref string sLine)
        {
            string sContent = "";
            if (!ReadText(sPath + sFileName, Encoding.ASCII, ref sContent))
                return false;
            sLine = sContent.Split(new[] { '\r', '\n' })[0];
            return true;
        }

        /// <summary>Appends a time-stamped line to the session log sFile in IBCOMMON\Session\ (iMode 1: without the time).</summary>
        public void Write_Log(string sFile, string sText, int iMode)
        {
            try
            {
                string sDir = APPDATA_PATH + IBCOMMON + "\\Session\\";
                Directory.CreateDirectory(sDir);
                File.AppendAllText(sDir + sFile, (iMode == 1 ? "" : DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss") + " ") + sText + Environment.NewLine);
            }
            catch (Exception)
            {
            }
        }
    }
}
