using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using IDComponent.LDB;
using IDComponent.Utility;

namespace IDComponent.BackupRestore
{
    /// <summary>
    /// Runs a backup or a restore through the engine's store. A backup sends the files and folders
    /// listed in the backup set file (sBksetFile) to the destination, a new version for each file
    /// changed since it was stored and none for an unchanged one; a restore brings the stored items
    /// listed there to the local destination. Progress goes to OutputFile_&lt;Backup|Restore&gt;.txt in
    /// the temp folder, the summary to IBCOMMON\Session\&lt;Backup|Restore&gt;\&lt;session file&gt;.
    /// </summary>
    public class Backup
    {
        /// <summary>
        /// Bytes sent or received by the last run.
        /// </summary>
        public long TotBackedupSize;

        private GlobalType.StructParams m_Params;
        private string m_OutputFile;
        private string m_ProgressFile;
        private Stopwatch m_Watch;

        public bool DoBackup(GlobalType.StructParams strucParams, ref string sErrors, long hwnd, Process pWinProcess)
        {
            // A run with a portable folder works on it (application types 2 and 3).
            m_Params = strucParams;
            bool backup = strucParams.sOpType.ToLower() != "restore";
            string appPath = strucParams.sAppDataPath.TrimEnd('\\', '/') + "\\";
            string tempFolder = appPath + (string.IsNullOrEmpty(strucParams.sCLUTempPath) ? "IDTEMP" : strucParams.sCLUTempPath);
            string stopFile = TORBETOROperations.WorkFile(appPath, strucParams.sCLUCloseFile);
            m_OutputFile = tempFolder + "\\OutputFile_" + (backup ? "Backup" : "Restore") + ".txt";
            // A scheduled run also keeps its latest progress line in IBCOMMON\SchProgress.txt for the tray.
            m_ProgressFile = strucParams.OpName == "schbackup" ? appPath + AppResource.ResourceDictionary.Resources.GetResource("IBCOMMON") + "\\SchProgress.txt" : null;
            m_Watch = Stopwatch.StartNew();
            DateTime start = DateTime.Now;
            List<string> done = new List<string>(), failed = new List<string>();
            int present = 0;
            try
            {
                Directory.CreateDirectory(tempFolder);
                File.WriteAllText(m_OutputFile, "");
                if (m_ProgressFile != null)
                {
                    File.WriteAllText(m_ProgressFile, TORBETOROperations.Item("fname", "", "totpers", 0, "bckstart", "0"), new UTF8Encoding(false));
                }
                IFileStore store = TORBETOROperations.OpenStore(Portable(strucParams.sPortablePath) ? 2 : 1, strucParams.sPortablePath, strucParams.sUsername, strucParams.sPassword);
                List<string[]> items = backup ? BackupItems() : RestoreItems(store);
                long total = items.Sum(i => long.Parse(i[2])), cumulative = 0;
                foreach (string[] item in items)
                {
                    while (TORBETOROperations.PauseRequested(stopFile))
                    {
                        System.Threading.Thread.Sleep(200);
                    }
                    // A scheduled run waits while the tray's "Pause the scheduled backup" holds (PAUSEBACKUP_SCH 1).
                    while (strucParams.OpName == "schbackup" && SchedulePaused(appPath) && !TORBETOROperations.StopRequested(stopFile))
                    {
                        System.Threading.Thread.Sleep(500);
                    }
                    if (TORBETOROperations.StopRequested(stopFile))
                    {
                        break;
                    }
                    try
                    {
                        StoreEntry entry;
                        if (backup)
                        {
                            entry = store.Stat(item[1]);
                            FileInfo info = new FileInfo(item[0]);
                            if (entry != null && entry.Size == info.Length && Math.Abs((entry.ModTime - info.LastWriteTimeUtc).TotalSeconds) < 2)
                            {
                                present++;
                                cumulative += info.Length;
                                continue;
                            }
                            entry = store.Put(item[1], item[0]);
                        }
                        else
                        {
                            int version;
                            int.TryParse(strucParams.sRestoreVersion, out version);
                            if (!store.Get(item[1], items.Count == 1 ? version : 0, item[0]))
                            {
                                throw new FileNotFoundException("Not found in your account", item[1]);
                            }
                            entry = new StoreEntry { Path = item[1], Size = long.Parse(item[2]), Version = version };
                        }
                        cumulative += entry.Size;
                        TotBackedupSize += entry.Size;
                        done.Add(item[backup ? 0 : 1]);
                        Progress(entry, cumulative, total, "0");
                    }
                    catch (Exception ex)
                    {
                        failed.Add(item[backup ? 0 : 1]);
                        Output(TORBETOROperations.Item("desc", "Failed to " + (backup ? "backup " : "restore ") + item[backup ? 0 : 1] + ". Reason: " + ex.Message));
                    }
                }
                if (backup && done.Count > 0)
                {
                    RecordInLocalDatabase(store is FileStore, store, items.Where(i => done.Contains(i[0])).Select(i => i[1]));
                }
                Progress(new StoreEntry(), cumulative, total, "1");
                string sessionLog = WriteSession(backup, start, items.Count, done, present, failed);
                if (backup)
                {
                    // The tray's status tells when the user's files were last backed up and whether that run succeeded.
                    Util util = new Util(appPath, strucParams.sExePath);
                    util.WriteUserProfile(appPath + util.IBCOMMON + "\\", util.IBWINIDRIVEINI, util.ELMERAIDRIVE, "LastBackupMonitor-" + strucParams.sUsername, start.ToString("MM/dd/yyyy/HH/mm/ss", System.Globalization.CultureInfo.InvariantCulture));
                    util.WriteUserProfile(appPath + util.IBCOMMON + "\\", util.IBWINIDRIVEINI, util.ELMERAIDRIVE, "LastBackupStatus-" + strucParams.sUsername, failed.Count == 0 ? "1" : "0");
                    util.WriteUserProfile(appPath + util.IBCOMMON + "\\", util.IBWINIDRIVEINI, util.ELMERAIDRIVE, "SessionFile", sessionLog);
                }
                if (failed.Count > 0)
                {
                    sErrors = failed.Count + " file(s) failed to " + (backup ? "backup" : "restore");
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                sErrors = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// True for a portable folder: a rooted path or one on a drive; a caller without a chosen
        /// drive gives only the user's name.
        /// </summary>
        private static bool Portable(string path)
        {
            path = (path ?? "").Replace('\\', '/');
            return path.StartsWith("/") || path.IndexOf(':') == 1;
        }

        private string StoreDestination()
        {
            return TORBETOROperations.StorePath(m_Params.sDestination, m_Params.sPortablePath).TrimEnd('/');
        }

        /// <summary>
        /// The files to back up as {local file, stored path, size}: every file named in the backup
        /// set file and every file under a folder named there, each stored under the destination at
        /// its own local path.
        /// </summary>
        private List<string[]> BackupItems()
        {
            List<string[]> items = new List<string[]>();
            Func<string, bool> excluded = Exclusions();
            foreach (string line in ReadList(m_Params.sBksetFile))
            {
                string local = line.Replace('\\', '/');
                IEnumerable<string> files = Directory.Exists(local) ? Directory.GetFiles(local, "*", SearchOption.AllDirectories) : File.Exists(local) ? new[] { local } : new string[0];
                foreach (string file in files)
                {
                    string stored = StoreDestination() + "/" + file.Replace(":", "").TrimStart('/');
                    if (!items.Any(i => i[1] == stored) && !excluded(file))
                    {
                        items.Add(new[] { file, stored, new FileInfo(file).Length.ToString() });
                    }
                }
            }
            return items;
        }

        /// <summary>
        /// The files to restore as {local file, stored path, size}: each stored item named in the
        /// list file, a folder with all its files. Without mirror paths an item lands in the
        /// destination by its own name, with them at its whole stored path.
        /// </summary>
        private List<string[]> RestoreItems(IFileStore store)
        {
            List<string[]> items = new List<string[]>();
            string destination = m_Params.sDestination.Replace('\\', '/').TrimEnd('/');
            foreach (string line in ReadList(m_Params.sBksetFile))
            {
                // The restore lists of the client give a file as "path:size".
                string stored = TORBETOROperations.StorePath(System.Text.RegularExpressions.Regex.Replace(line, ":[0-9]*$", ""), m_Params.sPortablePath);
                string parent = stored.TrimEnd('/').Substring(0, stored.TrimEnd('/').LastIndexOf('/') + 1);
                StoreEntry entry = store.Stat(stored);
                IEnumerable<StoreEntry> files = entry == null ? new StoreEntry[0] : entry.IsFolder ? store.Search(stored, "*", false) : new[] { entry };
                foreach (StoreEntry file in files)
                {
                    string relative = m_Params.bNoMirrorTrf ? file.Path.Substring(parent.Length) : file.Path.TrimStart('/');
                    items.Add(new[] { destination + "/" + relative, file.Path, file.Size.ToString() });
                }
            }
            return items;
        }

        /// <summary>
        /// The exclusions of the Preferences window (IBCOMMON\Exclude*.txt, each line an item and its
        /// checked flag 1/0): a checked full path excludes that file (ExcludeFileFullpath) or every file
        /// below that folder (ExcludeOption), a checked partial name every file whose name
        /// (ExcludeWldFile) or one of whose folders' names (ExcludeWldFld) holds it.
        /// </summary>
        private Func<string, bool> Exclusions()
        {
            string common = m_Params.sAppDataPath.TrimEnd('\\', '/') + "/" + AppResource.ResourceDictionary.Resources.GetResource("IBCOMMON") + "/";
            Func<string, string[]> checkedItems = name => File.Exists(common + name)
                ? ReadList(common + name).Where(l => l.EndsWith("1")).Select(l => l.Substring(0, l.Length - 1).Replace('\\', '/').TrimEnd('/')).Where(l => l != "").ToArray()
                : new string[0];
            string[] files = checkedItems("ExcludeFileFullpath.txt"), folders = checkedItems("ExcludeOption.txt");
            string[] names = checkedItems("ExcludeWldFile.txt"), folderNames = checkedItems("ExcludeWldFld.txt");
            return file => files.Contains(file) || folders.Any(f => file.StartsWith(f + "/")) || names.Any(n => Path.GetFileName(file).Contains(n))
                || folderNames.Any(n => Path.GetDirectoryName(file).Split('/').Any(d => d.Contains(n)));
        }

        private static bool SchedulePaused(string appPath)
        {
            Util util = new Util(appPath, "");
            string paused = "";
            util.ReadUserProfile(appPath + util.IBCOMMON + "\\", util.IBWINIDRIVEINI, util.ELMERAIDRIVE, "PAUSEBACKUP_SCH", ref paused);
            return paused.Trim() == "1";
        }

        private static IEnumerable<string> ReadList(string file)
        {
            return File.ReadAllLines(file.Replace('\\', '/')).Select(l => l.Trim().Trim('\0', '\uFEFF')).Where(l => l != "");
        }

        /// <summary>
        /// Appends a line to the output file, sharing it with the client's progress reader (a plain
        /// append fails under Mono while another handle reads the file).
        /// </summary>
        private void Output(string line)
        {
            using (FileStream stream = new FileStream(m_OutputFile, FileMode.Append, FileAccess.Write, FileShare.ReadWrite | FileShare.Delete))
            {
                byte[] bytes = new UTF8Encoding(false).GetBytes(line + "\r\n");
                stream.Write(bytes, 0, bytes.Length);
            }
        }

        /// <summary>
        /// One progress line: bckstart "0" for a file sent, "1" when the run ends.
        /// </summary>
        private void Progress(StoreEntry entry, long cumulative, long total, string state)
        {
            double seconds = Math.Max(m_Watch.Elapsed.TotalSeconds, 0.001);
            double rate = cumulative / seconds;
            long percent = total == 0 ? 100 : cumulative * 100 / total;
            long left = rate > 0 ? (long)((total - cumulative) / rate) : 0;
            string line = TORBETOROperations.Item("fname", entry.Path, "size", entry.Size, "file_ver", entry.Version, "cumsize", cumulative,
                "telapse", (long)seconds, "tleft", left, "totpers", percent, "totrfsize", total, "trfrate", (rate / 1024).ToString("0.00") + " kb/s",
                "bckstart", state, "type", "F");
            Output(line);
            if (m_ProgressFile != null)
            {
                File.WriteAllText(m_ProgressFile, line, new UTF8Encoding(false));
            }
        }

        /// <summary>
        /// Writes the session log (its header, the items sent, then the summary section) and adds the
        /// run to the log index; gives its full path ("" without a session file name).
        /// </summary>
        private string WriteSession(bool backup, DateTime start, int considered, List<string> done, int present, List<string> failed)
        {
            if (string.IsNullOrEmpty(m_Params.sSessionFile))
            {
                return "";
            }
            string kind = backup ? "Backup" : "Restore";
            string folder = m_Params.sAppDataPath.TrimEnd('\\', '/') + "\\" + AppResource.ResourceDictionary.Resources.GetResource("IBCOMMON") + "\\Session\\" + kind + "\\";
            Directory.CreateDirectory(folder);
            StringBuilder log = new StringBuilder();
            log.Append("[HEADER:]\r\n");
            log.Append("Username: " + m_Params.sUsername + "\r\n");
            log.Append(kind + " Location: " + m_Params.sDestination + "\r\n");
            log.Append("[DETAILS:]\r\n");
            done.ForEach(f => log.Append("[SUCCESS] " + f + "\r\n"));
            failed.ForEach(f => log.Append("[FAILED] " + f + "\r\n"));
            log.Append("[SUMMARY:]\r\n");
            log.Append(kind + " Start Time: " + start.ToString("MM/dd/yyyy HH:mm:ss") + "\r\n");
            log.Append(kind + " End Time: " + DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss") + "\r\n");
            if (backup)
            {
                log.Append("Files considered for backup: " + considered + "\r\n");
                log.Append("Files backed up now: " + done.Count + "\r\n");
                log.Append("Files already present in your account: " + present + "\r\n");
                log.Append("Files failed to backup: " + failed.Count + "\r\n");
            }
            else
            {
                log.Append("Files considered for restore : " + considered + "\r\n");
                log.Append("Files restored now : " + done.Count + "\r\n");
                log.Append("Files failed to restore : " + failed.Count + "\r\n");
            }
            File.WriteAllText(folder + m_Params.sSessionFile, log.ToString(), Encoding.Unicode);
            new Util(m_Params.sAppDataPath.TrimEnd('\\', '/') + "\\", m_Params.sExePath).WriteToXMLFile(start, DateTime.Now, m_Params.sUsername, m_Params.sSessionFile,
                failed.Count == 0 ? 1 : 0, done.Count, 0, 0, 0, (m_Params.OpName == "" ? kind : m_Params.OpName).ToLower(), "string");
            return folder + m_Params.sSessionFile;
        }

        /// <summary>
        /// Adds the files just stored to the user's local index database and merges them in.
        /// </summary>
        private void RecordInLocalDatabase(bool portable, IFileStore store, IEnumerable<string> paths)
        {
            EVSLDBOPerations ldb = portable ? new PortableEVSLDBOPerations(m_Params.sAppDataPath, m_Params.sExePath)
                : (EVSLDBOPerations)new ServerEVSLDBOperations(m_Params.sAppDataPath, m_Params.sExePath);
            ldb.DB_InitializeDB(m_Params.sAppDataPath, m_Params.sUsername, 0);
            try
            {
                foreach (string path in paths)
                {
                    StoreEntry entry = store.Stat(path);
                    if (entry != null)
                    {
                        ldb.DB_InsertRecord(entry);
                    }
                }
                ldb.DB_BackupMerge(m_Params.sUsername);
            }
            finally
            {
                ldb.DB_UnInitializeDB();
            }
        }
    }
}
