// Stand-in for the SQL Server helper programs of the SQL tile (AdvanceBackup SQLInstance.cs), IB_ID_SQLBACKUPEXE (this
// program as SQLBackup.exe) and IB_ID_SQLDBLISTEXE (as SQLDBList.exe), and for the SQL Server they command:
// no SQL Server runs here. The server is a data folder, $SQLSERVER_DATA or else SqlServerData beside this
// program: a folder per instance ("HOST\NAME" is NAME, the default instance MSSQLSERVER) whose databases.txt
// lists one database a line, tab-separated: name, data file, log file (a relative path is under the
// instance folder). The library SQLSrvBackup.dll
// (sqlsrvbackup.c) reads the same folder and the dump format below.
//   1 server [db] user password folder appPath outputLog errorLog statusFile traceFile       back up to folder\[db].dmp
//   2 server db user password folder appPath outputLog errorLog fileList traceFile           restore folder\db.dmp as it was
//   5 server dump user password folder appPath outputLog errorLog fileList traceFile name dataFolder logFolder
//                                                                                               restore folder\dump.dmp as name
//   3server<<user<<password                                     (SQLDBList) the instance's files into IBCOMMON\IBSQLRestoreDetails.ini
// A dump (.dmp) is the line SQLDUMP, a line "D|L <tab> logical name <tab> file path <tab> bytes" for the data
// and the log file, an empty line, then the bytes of both files. A failure is written to appPath\errorLog.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace SqlServerStandIn
{
    static class Program
    {
        /// <summary>This program's folder (a caller may start it by a path with backslashes, which Mono keeps in the base directory).</summary>
        static readonly string Folder = Path.GetDirectoryName(typeof(Program).Assembly.Location.Replace('\\', '/'));

        static string Unix(string path)
        {
            return path.Replace('\\', '/');
        }

        static string BareName(string name)
        {
            return name.TrimStart('[').TrimEnd(']');
        }

        static string InstanceFolder(string server)
        {
            string root = Environment.GetEnvironmentVariable("SQLSERVER_DATA");
            if (string.IsNullOrEmpty(root))
                root = Path.Combine(Folder, "SqlServerData");
            int slash = server.IndexOf('\\');
            return Path.Combine(root, slash >= 0 && slash < server.Length - 1 ? server.Substring(slash + 1) : "MSSQLSERVER");
        }

        /// <summary>The instance's databases: name, data file, log file.</summary>
        static List<string[]> ReadDatabases(string server)
        {
            string list = Path.Combine(InstanceFolder(server), "databases.txt");
            if (!Directory.Exists(InstanceFolder(server)))
                throw new IOException("Cannot connect to the SQL Server instance '" + server + "'.");
            return File.Exists(list) ? File.ReadAllLines(list).Select(l => l.Split('\t')).Where(f => f.Length == 3)
                .Select(f => new[] { f[0], Path.Combine(InstanceFolder(server), f[1]), Path.Combine(InstanceFolder(server), f[2]) }).ToList() : new List<string[]>();
        }

        static void WriteDatabases(string server, List<string[]> databases)
        {
            File.WriteAllLines(Path.Combine(InstanceFolder(server), "databases.txt"), databases.Select(d => string.Join("\t", d)));
        }

        static int Main(string[] args)
        {
            string appPath = args.Length > 6 ? Unix(args[6]) : "";
            string errorLog = args.Length > 8 ? args[8] : "SQLError.txt";
            try
            {
                if (args.Length == 1 && args[0].StartsWith("3"))
                    ListForRestore(args[0].Substring(1).Split(new[] { "<<" }, StringSplitOptions.None)[0]);
                else if (args.Length >= 11 && args[0] == "1")
                    Backup(args[1], BareName(args[2]), args[2], Unix(args[5]));
                else if (args.Length >= 11 && args[0] == "2")
                    Restore(args[1], Path.Combine(Unix(args[5]), args[2] + ".dmp"), BareName(args[2]), null, null);
                else if (args.Length >= 14 && args[0] == "5")
                    Restore(args[1], Path.Combine(Unix(args[5]), args[2] + ".dmp"), BareName(args[11]), Unix(args[12]), Unix(args[13]));
                else
                    throw new ArgumentException("Unknown command line: " + string.Join(" ", args));
                if (args.Length > 7)
                {
                    Directory.CreateDirectory(appPath);
                    File.AppendAllText(Path.Combine(appPath, args[7]), "Completed " + args[0] + " " + args[2] + Environment.NewLine);
                }
                return 0;
            }
            catch (Exception ex)
            {
                try { File.AppendAllText(Path.Combine(appPath, errorLog), ex.Message + Environment.NewLine); } catch (Exception) { }
                Console.Error.WriteLine(ex.Message);
                return 1;
            }
        }

        /// <summary>Writes the data and log file of the database into folder\&lt;dump name&gt;.dmp.</summary>
        static void Backup(string server, string name, string dumpName, string folder)
        {
            string[] db = ReadDatabases(server).FirstOrDefault(d => d[0].Equals(name, StringComparison.OrdinalIgnoreCase));
            if (db == null)
                throw new IOException("Database '" + name + "' does not exist.");
            Directory.CreateDirectory(folder);
            using (var dump = File.Create(Path.Combine(folder, dumpName + ".dmp")))
            {
                byte[] data = File.ReadAllBytes(db[1]), log = File.ReadAllBytes(db[2]);
                byte[] header = Encoding.UTF8.GetBytes(string.Format("SQLDUMP\nD\t{0}\t{1}\t{2}\nL\t{0}_log\t{3}\t{4}\n\n", db[0], db[1], data.Length, db[2], log.Length));
                dump.Write(header, 0, header.Length);
                dump.Write(data, 0, data.Length);
                dump.Write(log, 0, log.Length);
            }
        }

        /// <summary>
        /// Writes the dump's data and log file back, to their own paths (dataFolder null) or as name.mdf and
        /// name_log.ldf in the given folders, and lists the database under name on the instance.
        /// </summary>
        static void Restore(string server, string dumpFile, string name, string dataFolder, string logFolder)
        {
            List<string[]> databases = ReadDatabases(server);
            byte[] dump = File.ReadAllBytes(dumpFile);
            int end = Encoding.UTF8.GetString(dump).IndexOf("\n\n", StringComparison.Ordinal);
            string[] lines = end < 0 ? new string[0] : Encoding.UTF8.GetString(dump, 0, end).Split('\n');
            if (lines.Length != 3 || lines[0] != "SQLDUMP")
                throw new IOException("'" + dumpFile + "' is not a database backup file.");
            string[] dataEntry = lines[1].Split('\t'), logEntry = lines[2].Split('\t');
            string dataFile = dataFolder == null ? dataEntry[2] : Path.Combine(dataFolder, name + ".mdf");
            string logFile = logFolder == null ? logEntry[2] : Path.Combine(logFolder, name + "_log.ldf");
            int offset = Encoding.UTF8.GetByteCount(Encoding.UTF8.GetString(dump, 0, end)) + 2, dataBytes = int.Parse(dataEntry[3]);
            Directory.CreateDirectory(Path.GetDirectoryName(dataFile));
            Directory.CreateDirectory(Path.GetDirectoryName(logFile));
            using (var f = File.Create(dataFile))
                f.Write(dump, offset, dataBytes);
            using (var f = File.Create(logFile))
                f.Write(dump, offset + dataBytes, int.Parse(logEntry[3]));
            databases.RemoveAll(d => d[0].Equals(name, StringComparison.OrdinalIgnoreCase));
            databases.Add(new[] { name, dataFile, logFile });
            WriteDatabases(server, databases);
        }

        /// <summary>Writes a section per database of the instance, its data and log file as "name\bpath", into IBCOMMON\IBSQLRestoreDetails.ini.</summary>
        static void ListForRestore(string server)
        {
            var ini = new StringBuilder();
            foreach (string[] db in ReadDatabases(server))
            {
                string data = db[0] + "\b" + db[1], log = db[0] + "_log\b" + db[2];
                ini.AppendFormat("[{0}]\nDMPName={1}\nDMPLog={2}\nRstData={1}\nRstLog={2}\n", db[0], data, log);
            }
            string folder = Path.Combine(Folder, "IBCOMMON");
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "IBSQLRestoreDetails.ini"), ini.ToString());
        }
    }
}
