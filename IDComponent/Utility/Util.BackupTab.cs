using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;

namespace IDComponent.Utility
{
    /// <summary>
    /// The members the client's Backup tab calls: the content and the name of a backup set, the
    /// destination of a backup and the kind of a drive.
    /// </summary>
    public partial class Util
    {
        /// <summary>
        /// The folder of the account a backup goes to: the no-mirror path when one is chosen, else the
        /// computer's folder (sClientName) at the top of the account.
        /// </summary>
        public string BuildBackupDestination(string sUserName, bool bRsyncUser, ref string sProfilePath, string sClientName, string sNoMirrorPath)
        {
            if (!string.IsNullOrEmpty(sNoMirrorPath))
                return sNoMirrorPath;
            return "/" + sClientName + "/";
        }

        /// <summary>Writes the set's items (one a line) in place of its content (iMode 0) or after it, and lists the set.</summary>
        public bool WriteBackupSetContent(string sSetName, string sUserName, List<string> lstItems, int iMode)
        {
            return WriteBackupSetContent(sSetName, sUserName, lstItems, iMode, true);
        }

        /// <summary>
        /// Writes the set's items (one a line) in place of its content (iMode 0) or after it; bList adds the
        /// set to the user's list of backup sets when it isn't there.
        /// </summary>
        public bool WriteBackupSetContent(string sSetName, string sUserName, List<string> lstItems, int iMode, bool bList)
        {
            var items = new List<string>();
            if (iMode != 0)
                ReadBackupSetContent(sSetName, sUserName, ref items);
            items.AddRange(lstItems.Where(i => !items.Contains(i)));
            if (bList && !WriteBackupSetXML(sSetName, sUserName, BackupSetType.Backup))
                return false;
            return WriteBackupSetContent(sSetName, sUserName, string.Join("\r\n", items) + (items.Count > 0 ? "\r\n" : ""));
        }

        /// <summary>Gives the set sOldName the name sNewName in the user's list and its content file; false when it fails.</summary>
        public bool UpdateBackupSetXML(string sOldName, string sNewName, string sUserName)
        {
            try
            {
                XmlDocument doc = LoadBackupSetList(sUserName);
                XmlElement set = FindBackupSet(doc, sOldName);
                if (set == null)
                    return WriteBackupSetXML(sNewName, sUserName, BackupSetType.Backup);
                set.SetAttribute("Name", sNewName);
                doc.Save(BackupSetListFile(sUserName));
                string sDir = APPDATA_PATH + IBCOMMON + "\\" + sUserName + "\\";
                string sOld = sDir + GetBackupsetFilename(sOldName, sUserName, false) + ".txt";
                string sNew = sDir + GetBackupsetFilename(sNewName, sUserName, false) + ".txt";
                if (File.Exists(sOld) && !File.Exists(sNew))
                    File.Move(sOld, sNew);
                return true;
            }
            catch (Exception ex)
            {
                Write_Trace("Error in UpdateBackupSetXML: " + ex.Message);
                return false;
            }
        }

        /// <summary>True when the drive (a letter or a root) is a removable one.</summary>
        public bool IsUSBDrive(string sDrive)
        {
            try
            {
                return new DriveInfo(sDrive).DriveType == DriveType.Removable;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
