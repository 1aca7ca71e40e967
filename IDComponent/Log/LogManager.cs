using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace IDComponent.Log
{
    /// <summary>
    /// Reads the operation logs: the log index that Util.WriteToXMLFile keeps (a file per month in
    /// &lt;AppPath&gt;IBCOMMON\Session\LOGXML\) and the sections of the session logs it points to
    /// ("[HEADER:]", "[DETAILS:]", "[SUMMARY:]").
    /// </summary>
    public class LogManager
    {
        private const string SUMMARY = "[SUMMARY:]";

        /// <summary>Operation names of the index, with the label and the icon index the log list shows.</summary>
        private static readonly Dictionary<string, KeyValuePair<string, int>> Operations = new Dictionary<string, KeyValuePair<string, int>>(StringComparer.OrdinalIgnoreCase)
        {
            { "backup", new KeyValuePair<string, int>("Backup", 1) },
            { "schbackup", new KeyValuePair<string, int>("Scheduled Backup", 2) },
            { "restore", new KeyValuePair<string, int>("Restore", 3) },
            { "search", new KeyValuePair<string, int>("Search", 4) },
            { "delete", new KeyValuePair<string, int>("Delete", 5) },
            { "dft", new KeyValuePair<string, int>("Delete", 5) },
            { "rename", new KeyValuePair<string, int>("Rename", 6) },
            { "cdp", new KeyValuePair<string, int>("CDP Backup", 7) },
            { "archive cleanup", new KeyValuePair<string, int>("Archive Cleanup", 8) },
            { "mto", new KeyValuePair<string, int>("PutBack", 9) },
            { "putback", new KeyValuePair<string, int>("PutBack", 9) },
            { "syncbackup", new KeyValuePair<string, int>("Sync Backup", 12) },
            { "syncrestore", new KeyValuePair<string, int>("Sync Restore", 13) },
            { "syncrename", new KeyValuePair<string, int>("Sync Rename", 14) },
            { "syncdelete", new KeyValuePair<string, int>("Sync Delete", 15) }
        };

        private static readonly LogManager instance = new LogManager();

        private LogManager()
        {
        }

        public static LogManager Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// The logs of operations started at or after dtFrom, from the index files of the folder: columns
        /// Operation, DateTime, Duration, Status, Files (in the order of the log list), then
        /// OperationIndex (the icon) and LogFilePath.
        /// </summary>
        public DataTable GetLogDetails(string sLogFolder, DateTime dtFrom)
        {
            DataTable table = new DataTable("Logs");
            table.Columns.Add("Operation", typeof(string));
            table.Columns.Add("DateTime", typeof(DateTime));
            table.Columns.Add("Duration", typeof(string));
            table.Columns.Add("Status", typeof(string));
            table.Columns.Add("Files", typeof(long));
            table.Columns.Add("OperationIndex", typeof(int));
            table.Columns.Add("LogFilePath", typeof(string));

            foreach (string sIndex in Directory.GetFiles(sLogFolder, "*.xml"))
            {
                foreach (XmlElement log in LoadIndex(sIndex).DocumentElement.SelectNodes("Log"))
                {
                    DateTime dtStart = StartTime(log);
                    if (dtStart < dtFrom)
                    {
                        continue;
                    }
                    TimeSpan duration = XmlConvert.ToDateTime(log.GetAttribute("EndTime"), XmlDateTimeSerializationMode.RoundtripKind) - dtStart;
                    KeyValuePair<string, int> operation;
                    if (!Operations.TryGetValue(log.GetAttribute("Operation"), out operation))
                    {
                        operation = new KeyValuePair<string, int>(log.GetAttribute("Operation"), 0);
                    }
                    table.Rows.Add(operation.Key, dtStart, TimeSpan.FromSeconds(Math.Max(0, Math.Round(duration.TotalSeconds))).ToString(),
                        StatusText(log.GetAttribute("Status")), long.Parse(log.GetAttribute("Files")), operation.Value, log.GetAttribute("LogFilePath"));
                }
            }
            return table;
        }

        /// <summary>The "[SUMMARY:]" section of a session log, from its heading to the end; "" when it has none.</summary>
        public string GetLogSummarySection(string sLogFile)
        {
            string sText = File.ReadAllText(sLogFile);
            int iSummary = sText.LastIndexOf(SUMMARY);
            return iSummary < 0 ? string.Empty : sText.Substring(iSummary);
        }

        /// <summary>
        /// A session log without its summary section, the "[DETAILS:]" heading shown as "[FILES]".
        /// </summary>
        public string GetLogDetailsSection(string sLogFile)
        {
            string sText = File.ReadAllText(sLogFile);
            int iSummary = sText.LastIndexOf(SUMMARY);
            if (iSummary >= 0)
            {
                sText = sText.Remove(iSummary);
            }
            return sText.Replace("[DETAILS:]", "[FILES]");
        }

        /// <summary>
        /// Removes the record of a log list item (its Tag is the log file, its second column the start
        /// time) from the index files of the folder.
        /// </summary>
        public void DeleteFromXMLFile(string sLogFolder, ListViewItem item)
        {
            string sLogFile = Convert.ToString(item.Tag);
            foreach (string sIndex in Directory.GetFiles(sLogFolder, "*.xml"))
            {
                XmlDocument doc = LoadIndex(sIndex);
                bool bChanged = false;
                foreach (XmlElement log in doc.DocumentElement.SelectNodes("Log"))
                {
                    if (log.GetAttribute("LogFilePath") == sLogFile && StartTime(log).ToString() == item.SubItems[1].Text)
                    {
                        doc.DocumentElement.RemoveChild(log);
                        bChanged = true;
                    }
                }
                if (bChanged)
                {
                    doc.Save(sIndex);
                }
            }
        }

        /// <summary>Copies a log file to the destination path, replacing a file there.</summary>
        public void CopyLogFile(string sSource, string sDestination)
        {
            File.Copy(sSource, sDestination, true);
        }

        private static XmlDocument LoadIndex(string sIndex)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(sIndex);
            return doc;
        }

        private static DateTime StartTime(XmlElement log)
        {
            return XmlConvert.ToDateTime(log.GetAttribute("StartTime"), XmlDateTimeSerializationMode.RoundtripKind);
        }

        private static string StatusText(string sStatus)
        {
            switch (sStatus)
            {
                case "1":
                    return "Success";
                case "0":
                    return "Failure";
                case "-1":
                    return "Cancelled";
                default:
                    return "Unknown";
            }
        }
    }
}
