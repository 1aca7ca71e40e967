// Stand-in for the product's Oracle library (OracleLib.oraclass), which drives an Oracle database and RMAN on the
// local machine. No Oracle runs here: the instance is a plain folder, named by the ORACLE_INSTANCE environment
// variable (default: OracleInstance beside the program):
//
//   oracle.ini                     Version=11g (9i, 10g, 11g)  Home=<the Oracle home>
//   <host string>/database.ini     Name=ORCL  DBID=1234567890  User=system  Password=manager  LogMode=ARCHIVELOG
//                                  OpenMode=READ WRITE  ResetlogsTime=MM/dd/yyyy HH:mm:ss (optional)
//   <host string>/datafiles/*      the data files
//   <host string>/archivelogs/<yyyyMMddHHmmss>.arc   archived redo logs: lines "<data file>\t<line>", each
//                                  applied by appending the line to that data file
//
// A backup folder (IBORACLEBackup) holds backup.ini (Database, DBID, Time=MM/dd/yyyy HH:mm:ss, LogMode, Piece,
// SCN) with datafiles/ and archivelogs/ as above. A recovery restores the backed-up data files and applies the
// archived logs after the backup time (complete: all; incomplete: up to the given date and time), writing an RMAN
// style log to <local path>IBCOMMON\IBOracle\LOGS\restore_log.txt.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using AdvanceBackup.Oracle;

namespace OracleLib
{
    public class oraclass
    {
        const string TimeFormat = "MM/dd/yyyy HH:mm:ss";
        const string ErrorStack = "RMAN-00569: =============== ERROR MESSAGE STACK FOLLOWS ===============";

        static string Root
        {
            get { return Environment.GetEnvironmentVariable("ORACLE_INSTANCE") ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "OracleInstance"); }
        }

        public OracleVersion GetOracleVersion()
        {
            string file = Path.Combine(Root, "oracle.ini");
            if (!File.Exists(file))
                return OracleVersion.None;
            switch (Read(file, "Version").ToLowerInvariant())
            {
                case "9i": return OracleVersion.Oracle9i;
                case "10g": return OracleVersion.Oracle10g;
                case "11g": return OracleVersion.Oracle11g;
                default: return OracleVersion.Oracle0;
            }
        }

        public string GetOraclehomepath()
        {
            return Read(Path.Combine(Root, "oracle.ini"), "Home");
        }

        /// <summary>Logs in to the database of the host string and gives its name, DBID, size, log mode and open mode.</summary>
        public void DatabaseStatus(string user, string password, string host, ref string dbName, ref string dbId, ref string inc0Size,
            ref string logMode, ref string openMode, ref string error)
        {
            string folder = Logon(user, password, host, ref error);
            if (folder == null)
                return;
            string ini = Path.Combine(folder, "database.ini");
            dbName = Read(ini, "Name");
            dbId = Read(ini, "DBID");
            logMode = Read(ini, "LogMode");
            openMode = Read(ini, "OpenMode");
            string data = Path.Combine(folder, "datafiles");
            inc0Size = (Directory.Exists(data) ? Directory.GetFiles(data).Sum(f => new FileInfo(f).Length) : 0).ToString();
        }

        /// <summary>The details of a backup folder: database, DBID, log mode, backup date and time, backup piece and SCN.</summary>
        public void OracleRestoreDetails(string user, string password, string host, string backupFolder, ref string dbName, ref string dbId,
            ref string logMode, ref string backupDate, ref string backupTime, ref string piece, ref string scn)
        {
            string ini = Path.Combine(Local(backupFolder), "backup.ini");
            if (!File.Exists(ini))
                return;
            dbName = Read(ini, "Database");
            dbId = Read(ini, "DBID");
            logMode = Read(ini, "LogMode");
            string[] time = Read(ini, "Time").Split(' ');
            backupDate = time[0];
            backupTime = time.Length > 1 ? time[1] : "";
            piece = Read(ini, "Piece");
            scn = Read(ini, "SCN");
        }

        public void Database_Complete_Recovery(string localPath, string user, string password, string dbName, string backupFolder, ref string error)
        {
            Recover(localPath, user, password, dbName, backupFolder, DateTime.MaxValue, false, ref error);
        }

        /// <summary>
        /// Recovery up to the date (MM/dd/yyyy) and time (HH:mm:ss). A time before the database's last RESETLOGS
        /// fails with RMAN-20207 unless retry is set (the database is then reset to its previous incarnation).
        /// </summary>
        public void Database_InComplete_Recovery(string localPath, string user, string password, string dbName, string backupFolder,
            string date, string time, bool retry, ref string error)
        {
            DateTime until;
            if (!DateTime.TryParseExact(date + " " + time, TimeFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out until))
            {
                error = "Invalid recovery date or time: " + date + " " + time;
                return;
            }
            Recover(localPath, user, password, dbName, backupFolder, until, !retry, ref error);
        }

        void Recover(string localPath, string user, string password, string dbName, string backupFolder, DateTime until, bool checkResetlogs, ref string error)
        {
            var log = new StringBuilder("Recovery Manager: Release " + Read(Path.Combine(Root, "oracle.ini"), "Version") + Environment.NewLine);
            string logFolder = Local(localPath + "IBCOMMON\\IBOracle\\LOGS");
            try
            {
                string host = Directory.Exists(Root) ? Directory.GetDirectories(Root).Select(Path.GetFileName)
                    .FirstOrDefault(h => Read(Path.Combine(Root, h, "database.ini"), "Name") == dbName) : null;
                string folder = Logon(user, password, host ?? dbName, ref error);
                if (folder == null)
                {
                    log.AppendLine(ErrorStack).AppendLine(error);
                    return;
                }
                log.AppendLine("connected to target database: " + dbName + " (DBID=" + Read(Path.Combine(folder, "database.ini"), "DBID") + ")");
                string backup = Local(backupFolder);
                string backupIni = Path.Combine(backup, "backup.ini");
                DateTime backupTime, resetlogs;
                if (Read(backupIni, "Database") != dbName || !DateTime.TryParseExact(Read(backupIni, "Time"), TimeFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out backupTime))
                {
                    error = "RMAN-06026: some targets not found - aborting restore";
                    log.AppendLine(ErrorStack).AppendLine(error);
                    return;
                }
                if (checkResetlogs && DateTime.TryParseExact(Read(Path.Combine(folder, "database.ini"), "ResetlogsTime"), TimeFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out resetlogs)
                    && until < resetlogs)
                {
                    error = "RMAN-20207: UNTIL TIME or RECOVERY WINDOW is before RESETLOGS time";
                    log.AppendLine(ErrorStack).AppendLine(error);
                    return;
                }
                if (until < backupTime)
                {
                    error = "RMAN-06026: some targets not found - aborting restore (no backup before " + until.ToString(TimeFormat, CultureInfo.InvariantCulture) + ")";
                    log.AppendLine(ErrorStack).AppendLine(error);
                    return;
                }

                string data = Path.Combine(folder, "datafiles");
                Directory.CreateDirectory(data);
                foreach (string file in Directory.GetFiles(Path.Combine(backup, "datafiles")))
                {
                    File.Copy(file, Path.Combine(data, Path.GetFileName(file)), true);
                    log.AppendLine("channel ORA_DISK_1: restoring datafile " + Path.GetFileName(file));
                }
                // The archived logs of the backup and of the database, each once, in time order.
                var logs = new SortedDictionary<string, string>();
                foreach (string dir in new[] { Path.Combine(backup, "archivelogs"), Path.Combine(folder, "archivelogs") })
                    if (Directory.Exists(dir))
                        foreach (string file in Directory.GetFiles(dir, "*.arc"))
                            logs[Path.GetFileName(file)] = file;
                foreach (KeyValuePair<string, string> arc in logs)
                {
                    DateTime at;
                    if (!DateTime.TryParseExact(Path.GetFileNameWithoutExtension(arc.Key), "yyyyMMddHHmmss", CultureInfo.InvariantCulture, DateTimeStyles.None, out at)
                        || at <= backupTime || at > until)
                        continue;
                    foreach (string change in File.ReadAllLines(arc.Value).Where(l => l.Contains("\t")))
                        File.AppendAllText(Path.Combine(data, change.Substring(0, change.IndexOf('\t'))), change.Substring(change.IndexOf('\t') + 1) + Environment.NewLine);
                    log.AppendLine("archived log file name=" + arc.Key);
                }
                if (until != DateTime.MaxValue)
                {
                    // An incomplete recovery opens the database with RESETLOGS: a new incarnation.
                    string ini = Path.Combine(folder, "database.ini");
                    var lines = File.ReadAllLines(ini).Where(l => !l.StartsWith("ResetlogsTime=")).ToList();
                    lines.Add("ResetlogsTime=" + DateTime.Now.ToString(TimeFormat, CultureInfo.InvariantCulture));
                    File.WriteAllLines(ini, lines.ToArray());
                    log.AppendLine("database opened with RESETLOGS");
                }
                log.AppendLine("media recovery complete");
                log.AppendLine("Recovery Manager complete.");
            }
            catch (Exception ex)
            {
                error = ex.Message;
                log.AppendLine(ErrorStack).AppendLine(ex.Message);
            }
            finally
            {
                Directory.CreateDirectory(logFolder);
                File.WriteAllText(Path.Combine(logFolder, "restore_log.txt"), log.ToString());
            }
        }

        /// <summary>The folder of the host string's database when the user and password are its own, else null and the ORA error.</summary>
        string Logon(string user, string password, string host, ref string error)
        {
            string ini = Path.Combine(Root, host ?? "", "database.ini");
            if (string.IsNullOrEmpty(host) || !File.Exists(ini))
            {
                error = "ORA-12154: TNS:could not resolve the connect identifier specified";
                return null;
            }
            if (!string.Equals(Read(ini, "User"), user, StringComparison.OrdinalIgnoreCase) || Read(ini, "Password") != password)
            {
                error = "ORA-01017: invalid username/password; logon denied";
                return null;
            }
            return Path.GetDirectoryName(ini);
        }

        static string Local(string path)
        {
            return Path.DirectorySeparatorChar == '\\' ? path : path.Replace('\\', Path.DirectorySeparatorChar);
        }

        static string Read(string file, string key)
        {
            if (!File.Exists(file))
                return "";
            string line = File.ReadAllLines(file).FirstOrDefault(l => l.StartsWith(key + "=", StringComparison.OrdinalIgnoreCase));
            return line == null ? "" : line.Substring(key.Length + 1).Trim();
        }
    }
}
