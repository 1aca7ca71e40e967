using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using IDComponent.BackupRestore;
using IDComponent.Utility;
using Microsoft.Data.Sqlite;

namespace IDComponent.LDB
{
    /// <summary>
    /// The local index database (LDB) of a user's stored files, a SQLite file under
    /// IBCOMMON\&lt;user&gt;\. Table files holds one row per stored file; backup_files collects the rows
    /// of a backup until DB_BackupMerge merges them; a row marked deleted leaves at the next batch
    /// commit (DB_DeleteRecordDB mode 2) or DB_CleanupDB.
    /// </summary>
    public class EVSLDBOPerations
    {
        protected string m_AppPath;
        protected string m_ExePath;
        protected SqliteConnection m_Connection;
        private readonly string m_FileName;

        protected EVSLDBOPerations(string appPath, string exePath, string fileName)
        {
            m_AppPath = appPath;
            m_ExePath = exePath;
            m_FileName = fileName;
        }

        /// <summary>
        /// Opens the user's database, creating its tables; mode 4 starts it empty (reindex).
        /// </summary>
        public void DB_InitializeDB(string appPath, string user, int mode)
        {
            DB_UnInitializeDB();
            string folder = Path.Combine(appPath.Replace('\\', '/'), AppResource.ResourceDictionary.Resources.GetResource("IBCOMMON"), user.Trim());
            Directory.CreateDirectory(folder);
            // Unpooled: a database file removed while the program runs is made anew at the next open.
            m_Connection = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = Path.Combine(folder, m_FileName), Pooling = false }.ToString());
            m_Connection.Open();
            if (mode == 4)
            {
                Execute("DROP TABLE IF EXISTS files");
                Execute("DROP TABLE IF EXISTS backup_files");
            }
            foreach (string table in new[] { "files", "backup_files" })
            {
                Execute("CREATE TABLE IF NOT EXISTS " + table + " (path TEXT PRIMARY KEY, name TEXT, size INTEGER, version INTEGER, mod_time TEXT, deleted INTEGER DEFAULT 0)");
            }
        }

        public void DB_UnInitializeDB()
        {
            if (m_Connection != null)
            {
                m_Connection.Dispose();
                m_Connection = null;
            }
        }

        protected int Execute(string sql, params object[] values)
        {
            using (SqliteCommand command = Command(sql, values))
            {
                return command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// A command with its values bound as parameters @p0, @p1, ...
        /// </summary>
        protected SqliteCommand Command(string sql, params object[] values)
        {
            SqliteCommand command = m_Connection.CreateCommand();
            command.CommandText = sql;
            for (int i = 0; i < values.Length; i++)
            {
                command.Parameters.AddWithValue("@p" + i, values[i] ?? DBNull.Value);
            }
            return command;
        }

        /// <summary>
        /// Adds a file just stored by a backup to backup_files.
        /// </summary>
        public void DB_InsertRecord(StoreEntry entry)
        {
            Execute("INSERT OR REPLACE INTO backup_files (path, name, size, version, mod_time) VALUES (@p0, @p1, @p2, @p3, @p4)",
                entry.Path, entry.Name, entry.Size, entry.Version, entry.ModTime.ToString("yyyy/MM/dd HH:mm:ss"));
        }

        /// <summary>
        /// Mode 1 marks the file (or, for a folder, everything under it) deleted; mode 2 commits the
        /// marked rows of the batch.
        /// </summary>
        public void DB_DeleteRecordDB(string path, bool isFolder, int mode)
        {
            if (mode == 2)
            {
                Execute("DELETE FROM files WHERE deleted = 1");
            }
            else if (isFolder)
            {
                Execute("UPDATE files SET deleted = 1 WHERE substr(path, 1, length(@p0)) = @p0", "/" + path.Replace('\\', '/').Trim('/') + "/");
            }
            else
            {
                Execute("UPDATE files SET deleted = 1 WHERE path = @p0", "/" + path.Replace('\\', '/').TrimStart('/'));
            }
        }

        /// <summary>
        /// Removes the rows marked deleted and compacts the database.
        /// </summary>
        public void DB_CleanupDB(string user)
        {
            EnsureOpen(user);
            Execute("DELETE FROM files WHERE deleted = 1");
            Execute("VACUUM");
        }

        /// <summary>
        /// Merges the rows of the last backup into files.
        /// </summary>
        public void DB_BackupMerge(string user)
        {
            EnsureOpen(user);
            Execute("INSERT OR REPLACE INTO files (path, name, size, version, mod_time) SELECT path, name, size, version, mod_time FROM backup_files");
            Execute("DELETE FROM backup_files");
        }

        private void EnsureOpen(string user)
        {
            if (m_Connection == null)
            {
                DB_InitializeDB(m_AppPath, user, 0);
            }
        }

        /// <summary>
        /// Searches the index: the stored paths of the files under folder whose name matches the
        /// quoted term ('*' a wildcard), at most nMaxLimit of them when set, one a line into
        /// outFile. Stops when the terminate file asks it to.
        /// </summary>
        public void DB_GetDatabaseOperations(string appPath, string user, string folder, string termFile, string outFile, string term,
            string operation, string portablePath, GlobalType.SearchMethods strucSearch)
        {
            StringBuilder found = new StringBuilder();
            try
            {
                DB_InitializeDB(appPath, user, 0);
                string name = term.Trim('"', '\'').Replace("*", "%");
                string prefix = "/" + (folder ?? "").Replace('\\', '/').Trim('/');
                prefix = prefix == "/" ? prefix : prefix + "/";
                using (SqliteCommand command = Command("SELECT path FROM files WHERE deleted = 0 AND substr(path, 1, length(@p0)) = @p0 AND name LIKE @p1 ORDER BY path" +
                    (strucSearch.nMaxLimit > 0 ? " LIMIT @p2" : ""), prefix, name, strucSearch.nMaxLimit))
                using (SqliteDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read() && !TORBETOROperations.StopRequested(TORBETOROperations.WorkFile(appPath, termFile)))
                    {
                        found.Append(reader.GetString(0)).Append("\r\n");
                    }
                }
            }
            finally
            {
                DB_UnInitializeDB();
                // The client reads it as UTF-16 (Util.Read_File).
                File.WriteAllText(outFile.Replace('\\', '/'), found.ToString().TrimEnd(), Encoding.Unicode);
            }
        }

        /// <summary>
        /// The bytes of the files in the index.
        /// </summary>
        public string DB_GetUsedQuotaFromLDB()
        {
            using (SqliteCommand command = Command("SELECT COALESCE(SUM(size), 0) FROM files WHERE deleted = 0"))
            {
                return Convert.ToString(command.ExecuteScalar());
            }
        }

        /// <summary>
        /// Takes one record of the engine's reindex output into files; true once the record that
        /// ends the reindex arrives.
        /// </summary>
        public bool DB_RecreateDatabase(string sRecord)
        {
            string name = Util.GetAttributeValue("fname=\"", sRecord);
            if (name != "")
            {
                StoreEntry entry = new StoreEntry
                {
                    Path = name,
                    Size = long.Parse("0" + Util.GetAttributeValue("size=\"", sRecord)),
                    Version = int.Parse("0" + Util.GetAttributeValue("file_ver=\"", sRecord))
                };
                Execute("INSERT OR REPLACE INTO files (path, name, size, version, mod_time) VALUES (@p0, @p1, @p2, @p3, @p4)",
                    entry.Path, entry.Name, entry.Size, entry.Version, Util.GetAttributeValue("mod_time=\"", sRecord));
                return false;
            }
            return Util.GetAttributeValue("desc=\"", sRecord) == "reindex completed";
        }
    }

    /// <summary>
    /// The index of the files stored in the portable folder.
    /// </summary>
    public class PortableEVSLDBOPerations : EVSLDBOPerations
    {
        public PortableEVSLDBOPerations(string appPath, string exePath) : base(appPath, exePath, "PortableLDB.db")
        {
        }
    }

    /// <summary>
    /// The index of the files stored on the server.
    /// </summary>
    public class ServerEVSLDBOperations : EVSLDBOPerations
    {
        public ServerEVSLDBOperations(string appPath, string exePath) : base(appPath, exePath, "ServerLDB.db")
        {
        }
    }
}
