using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using IDComponent.AppResource;

namespace IDComponent.Utility
{
    /// <summary>
    /// Backup sets: the content file of a set, one item path a line, in the user's folder.
    /// </summary>
    public partial class Util
    {
        /// <summary>
        /// The file name (without ".txt") of the set's content file in the user's folder: the set name with the
        /// characters a file name can't hold replaced by '_'. Every caller passes bFlag false.
        /// </summary>
        public string GetBackupsetFilename(string sSetName, string sUserName, bool bFlag = false)
        {
            foreach (char c in "\\/:*?\"<>|")
                sSetName = sSetName.Replace(c, '_');
            return sSetName;
        }

        /// <summary>Adds the items of the user's backup set (one a line, blank lines skipped) to lstItems.</summary>
        public void ReadBackupSetContent(string sSetName, string sUserName, ref List<string> lstItems)
        {
            string sContent = "";
            if (Read_File(APPDATA_PATH + IBCOMMON + "\\" + sUserName + "\\", GetBackupsetFilename(sSetName, sUserName, false) + ".txt", ref sContent))
                lstItems.AddRange(sContent.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries).Select(s => s.Trim()).Where(s => s != ""));
        }
    }
}
