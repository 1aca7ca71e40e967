using System;
using System.IO;
using System.Linq;

namespace IDComponent.Utility
{
    /// <summary>
    /// The schedule file (IDComponent.Scheduler.Scheduler) as the tray reads and changes it: the status of the
    /// scheduled job and the set it runs.
    /// </summary>
    public partial class Util
    {
        /// <summary>Sets the status of the schedule file ("0" idle, "1" running, "2" ended) and its data ("&lt;user&gt;|&lt;set&gt;").</summary>
        public void ChangeSchFileData(string sStatus, string sData)
        {
            try
            {
                new Scheduler.Scheduler(APPDATA_PATH).Update(null, sStatus, sData);
            }
            catch (Exception ex)
            {
                Write_Trace("Error in ChangeSchFileData: " + ex.Message);
            }
        }

        /// <summary>The backup set of the scheduled job the schedule file's status names; "" when none.</summary>
        public string GetCurrentScheduledBackupSetName()
        {
            string sStatus, sData;
            new Scheduler.Scheduler(APPDATA_PATH).ReadStatus(out sStatus, out sData);
            return sData.IndexOf('|') < 0 ? "" : sData.Substring(sData.IndexOf('|') + 1);
        }

        /// <summary>
        /// The first iBits characters of the status of the status file sFile in the common folder (the schedule
        /// file's status: "1" while a scheduled job runs); false when the file is missing.
        /// </summary>
        public bool ReadFileBits(string sFile, int iBits, ref string sBits)
        {
            string sValue = CustomXMLReadTagValue(APPDATA_PATH + IBCOMMON + "\\", sFile, "status");
            if (!File.Exists(APPDATA_PATH + IBCOMMON + "\\" + sFile))
                return false;
            sBits = sValue.Length > iBits ? sValue.Substring(0, iBits) : sValue;
            return true;
        }

        /// <summary>The value of the first key sTag of the INI-like file sFile of the folder sPath; "" when missing.</summary>
        public string CustomXMLReadTagValue(string sPath, string sFile, string sTag)
        {
            string sContent = "";
            if (!Read_File(sPath, sFile, ref sContent))
                return "";
            string line = sContent.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries)
                .FirstOrDefault(l => l.IndexOf('=') > 0 && l.Substring(0, l.IndexOf('=')).Trim().Equals(sTag, StringComparison.OrdinalIgnoreCase));
            return line == null ? "" : line.Substring(line.IndexOf('=') + 1).Trim();
        }
    }
}
