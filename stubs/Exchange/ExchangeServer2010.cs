// Stand-in for AdminLibrary.ExchangeServer2010 (Exchange 2010/2013: databases without storage groups), over the
// folder of ExchangeFolder.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace AdminLibrary
{
    public class ExchangeServer2010
    {
        public long ExchVersion { get; set; }

        /// <summary>
        /// The databases: ["EXCHDatabaseNames"] = "db1\bdb2\b", those matching filter (a wildcard, "" = all).
        /// Nothing when the Information Store service is stopped.
        /// </summary>
        public void Fillexchangetreeview(ref string server, ref Hashtable data, ref string filter)
        {
            if (ExchangeFolder.Setting("Running") == "0")
                return;
            server = ExchangeFolder.Setting("Name");
            string[] databases = ExchangeFolder.Databases(ExchangeFolder.Stores, filter == "" ? "*" : filter);
            if (databases.Length > 0)
                data["EXCHDatabaseNames"] = string.Concat(databases.Select(db => db + "\b").ToArray());
        }

        /// <summary>
        /// Restores the databases from the backup folder (backupFolder\db.edb over the server's), logging each to
        /// the server's restore.log under the user's name. True when every one was restored.
        /// </summary>
        public bool ExchangeRestore(List<string> databases, string user, string backupFolder)
        {
            long version;
            if (databases.Count == 0 || !long.TryParse(ExchangeFolder.Setting("Version"), out version) || version != ExchVersion
                || ExchangeFolder.Setting("Running") == "0")
                return false;
            bool all = true;
            foreach (string db in databases)
            {
                bool done = ExchangeFolder.CopyDatabase(backupFolder + "\\" + db + ".edb", Path.Combine(ExchangeFolder.Stores, db + ".edb"), null);
                File.AppendAllText(Path.Combine(ExchangeFolder.Root, "restore.log"),
                    string.Format("{0:yyyy-MM-dd HH:mm:ss} {1} {2} {3}{4}", DateTime.Now, user, db, done ? "restored" : "failed", Environment.NewLine));
                all &= done;
            }
            return all;
        }
    }
}
