// Stand-in for AdminLibrary.ExchangeServer (Exchange 2000/2003 and the version check), over the folder of
// ExchangeFolder.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace AdminLibrary
{
    public class ExchangeServer
    {
        /// <summary>The installed version (2000, 2003, 2007, 2010, 2013), 0 when none is found.</summary>
        public long sExchangeVersion;

        /// <summary>The server's local folder.</summary>
        public string IBLocalpath = string.Empty;

        /// <summary>Whether the Information Store service runs, as last read by GetExchangeStatusinfo.</summary>
        public bool IsStoreRunning;

        public void GetExchangeVersionInfo()
        {
            long version;
            sExchangeVersion = long.TryParse(ExchangeFolder.Setting("Version"), out version) ? version : 0;
            IBLocalpath = ExchangeFolder.Root;
        }

        /// <summary>1 when the server has an Information Store (a name and a Stores folder), else 0.</summary>
        public int IsExchange()
        {
            return ExchangeFolder.Setting("Name") != "" && Directory.Exists(ExchangeFolder.Stores) ? 1 : 0;
        }

        public void GetExchangeStatusinfo()
        {
            IsStoreRunning = ExchangeFolder.Setting("Running") != "0";
        }

        /// <summary>
        /// The storage groups and databases: [server] = "SG1#SG2#", [SG] = "DB1#DB2#", ["EXCHAnnotName"] = the
        /// Information Store's name. Nothing when the Information Store service is stopped.
        /// </summary>
        public void FillExchangeview(ref string server, ref Hashtable data)
        {
            FillStorageGroups(ref server, ref data);
        }

        internal static void FillStorageGroups(ref string server, ref Hashtable data)
        {
            if (ExchangeFolder.Setting("Running") == "0")
                return;
            server = ExchangeFolder.Setting("Name");
            data["EXCHAnnotName"] = ExchangeFolder.Setting("InformationStore");
            string groups = "";
            foreach (KeyValuePair<string, string[]> group in ExchangeFolder.StorageGroups())
            {
                groups += group.Key + "#";
                data[group.Key] = string.Concat(group.Value.Select(db => db + "#").ToArray());
            }
            data[server] = groups;
        }

        /// <summary>
        /// Reads ExchBackupINI.ini of a backup folder: host and server name, and the stores backed up as
        /// [host] = "SG\b..." with [SG] = "DB\b..." (2010/2013: [host] = "DB\b...").
        /// </summary>
        public void ReadExchnageBackupIni(string ini, ref string host, ref string server, ref Hashtable data)
        {
            host = ExchangeFolder.Read(ini, ExchangeFolder.BackupSection, "HostName");
            server = ExchangeFolder.Read(ini, ExchangeFolder.BackupSection, "Server");
            string top = "";
            foreach (string store in ExchangeFolder.Read(ini, ExchangeFolder.BackupSection, "Stores").Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int slash = store.IndexOf('\\');
                if (slash < 0)
                {
                    top += store + "\b";
                    continue;
                }
                string group = store.Substring(0, slash);
                if (!data.ContainsKey(group))
                {
                    top += group + "\b";
                    data[group] = "";
                }
                data[group] = data[group] + store.Substring(slash + 1) + "\b";
            }
            data[host] = top;
        }

        /// <summary>
        /// Writes the restore profile of one database ("SG\DB") into the [Restore] section of the backup folder's
        /// ExchBackupINI.ini; an empty section when the backup doesn't hold it. Counts the names and values written.
        /// </summary>
        public void WriteExchangeProfile(ref Hashtable data, string folder, string database, int version, ref int nameCount, ref int valueCount)
        {
            var entries = new List<string>();
            int slash = database.IndexOf('\\');
            if (slash > 0)
            {
                string group = database.Substring(0, slash), db = database.Substring(slash + 1);
                if (data[group] != null && data[group].ToString().Split('\b').Contains(db))
                {
                    entries.Add("StorageGroup=" + group);
                    entries.Add("Database=" + db);
                    entries.Add("File=" + folder + group + "\\" + db + ".edb");
                    entries.Add("Version=" + version);
                    nameCount += 2;
                }
            }
            valueCount += entries.Count;
            ExchangeFolder.WriteSection(folder + "ExchBackupINI.ini", ExchangeFolder.RestoreSection, entries);
        }

        /// <summary>
        /// Restores the database of the profile in the INI: its backed-up file, staged in the temporary folder,
        /// replaces the server's in the same storage group. False when the version differs from the server's, the
        /// store service is stopped, or the file or the storage group is missing.
        /// </summary>
        public bool ExchSrvrRestore(string tempFolder, string ini, long version)
        {
            GetExchangeVersionInfo();
            GetExchangeStatusinfo();
            string group = ExchangeFolder.Read(ini, ExchangeFolder.RestoreSection, "StorageGroup");
            string db = ExchangeFolder.Read(ini, ExchangeFolder.RestoreSection, "Database");
            if (version != sExchangeVersion || !IsStoreRunning || group == "" || db == "")
                return false;
            return ExchangeFolder.CopyDatabase(ExchangeFolder.Read(ini, ExchangeFolder.RestoreSection, "File"),
                Path.Combine(ExchangeFolder.Stores, group, db + ".edb"), tempFolder);
        }

        /// <summary>The mailboxes of the server: ["EXCHMailboxNames"] = "name1\bname2\b".</summary>
        public void FillMailboxes(ref string server, ref Hashtable data)
        {
            server = ExchangeFolder.Setting("Name");
            if (Directory.Exists(ExchangeFolder.Mailboxes))
                data["EXCHMailboxNames"] = string.Concat(Directory.GetDirectories(ExchangeFolder.Mailboxes)
                    .Select(d => Path.GetFileName(d) + "\b").OrderBy(n => n).ToArray());
        }

        /// <summary>
        /// Copies the items of a mailbox's brick-level backup (backupFolder\mailbox\folder\item) that the server's
        /// mailbox doesn't hold into it. The number of items restored; -1 when the server has no such mailbox.
        /// </summary>
        public int RestoreMailboxItems(string mailbox, string backupFolder)
        {
            string target = Path.Combine(ExchangeFolder.Mailboxes, mailbox);
            string source = Path.Combine(ExchangeFolder.Local(backupFolder), mailbox);
            if (!Directory.Exists(target) || !Directory.Exists(source))
                return -1;
            int restored = 0;
            foreach (string item in Directory.GetFiles(source, "*", SearchOption.AllDirectories))
            {
                string copy = Path.Combine(target, item.Substring(source.Length + 1));
                if (File.Exists(copy))
                    continue;
                Directory.CreateDirectory(Path.GetDirectoryName(copy));
                File.Copy(item, copy);
                restored++;
            }
            return restored;
        }
    }
}
