using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using IDComponent.BackupRestore;

namespace IDComponent.Utility
{
    /// <summary>
    /// The transfer engine. It runs one operation on the account's stored files (on the storage
    /// server, or in a folder for the portable application types 2 and 3), writes one
    /// "&lt;item .../&gt;" line per result to the output file in the form Client.Utility.Parser reads,
    /// raises each line through AuthListOutputReceived, writes errors to the error file and stops
    /// when the terminate or cancel file holds a stop value.
    /// </summary>
    public class TORBETOROperations
    {
        public delegate void AuthListOutputHandler(string authlist);
        public event AuthListOutputHandler AuthListOutputReceived;

        private readonly string m_AppPath;
        private readonly string m_ExePath;
        private readonly bool m_Rsync;
        private string m_OutputFile = "";
        private string m_StopFile = "";
        private string m_CancelFile = "";

        public TORBETOROperations(string appPath, string exePath, bool isRsync)
        {
            m_AppPath = appPath ?? "";
            m_ExePath = exePath ?? "";
            m_Rsync = isRsync;
        }

        /// <summary>
        /// Sets the flag of the named operation ("dft" and "archive cleanup" are deletes).
        /// </summary>
        public void InitializeOpStruct(string opType, ref GlobalType.OperationTypes opTypes)
        {
            switch ((opType ?? "").Trim().ToLower())
            {
                case "backup": opTypes.backup = true; break;
                case "restore": opTypes.restore = true; break;
                case "authlist": opTypes.authlist = true; break;
                case "search": opTypes.search = true; break;
                case "versions": opTypes.versions = true; break;
                case "getsize": opTypes.getfoldersize = true; break;
                case "getquota": opTypes.getquotasize = true; break;
                case "getquotafrom": opTypes.getquotafrom = true; break;
                case "mto": opTypes.mto = true; break;
                case "delete":
                case "dft":
                case "archive cleanup": opTypes.delete = true; break;
                case "rename": opTypes.rename = true; break;
                case "bandwidth_up": opTypes.bandwidth_up = true; break;
                case "bandwidth_dn": opTypes.bandwidth_dn = true; break;
                case "reindex": opTypes.reindex = true; break;
                case "stringencodekey": opTypes.stringencodekey = true; break;
            }
        }

        /// <summary>
        /// The store the operations work on: the portable folder for application types 2 and 3 (and
        /// for a caller that sets only the portable path),
        /// else the account on the storage server (resource "Server").
        /// </summary>
        public static IFileStore OpenStore(int appType, string portablePath, string user, string password)
        {
            if ((appType == 0 || appType == 2 || appType == 3) && !string.IsNullOrEmpty(portablePath))
            {
                return new FileStore(portablePath.Replace('\\', '/'));
            }
            return new RemoteFileStore("http://" + AppResource.ResourceDictionary.Resources.GetResource("Server") + "/", user, password);
        }

        /// <summary>
        /// A path given by the caller as a path in the store: forward slashes, and without the
        /// portable folder when a caller gives the full local path.
        /// </summary>
        public static string StorePath(string path, string portablePath)
        {
            path = (path ?? "").Replace('\\', '/');
            string root = (portablePath ?? "").Replace('\\', '/').TrimEnd('/');
            if (root != "" && path.StartsWith(root, StringComparison.OrdinalIgnoreCase))
            {
                path = path.Substring(root.Length);
            }
            return path.StartsWith("/") ? path : "/" + path;
        }

        /// <summary>
        /// The full name of a work file: as given when rooted, else under the folder.
        /// </summary>
        public static string WorkFile(string folder, string name)
        {
            if (string.IsNullOrEmpty(name) || Path.IsPathRooted(name.Replace('\\', '/')))
            {
                return name ?? "";
            }
            return folder.TrimEnd('\\', '/') + "\\" + name;
        }

        /// <summary>
        /// True while the terminate file holds "pause": the client's pause of a backup; a run waits for
        /// another value.
        /// </summary>
        public static bool PauseRequested(string file)
        {
            try
            {
                return !string.IsNullOrEmpty(file) && File.Exists(file) && File.ReadAllText(file).Trim().Trim('\0', '\uFEFF') == "pause";
            }
            catch (IOException)
            {
                return false;
            }
        }

        /// <summary>
        /// True when the terminate or the cancel file asks the run to stop (any value but "0" and "pause").
        /// </summary>
        public static bool StopRequested(params string[] files)
        {
            foreach (string file in files)
            {
                try
                {
                    if (!string.IsNullOrEmpty(file) && File.Exists(file))
                    {
                        string value = File.ReadAllText(file).Trim().Trim('\0', '\uFEFF');
                        if (value != "" && value != "0" && value != "pause")
                        {
                            return true;
                        }
                    }
                }
                catch (IOException)
                {
                }
            }
            return false;
        }

        private bool Stopped()
        {
            return StopRequested(m_StopFile, m_CancelFile);
        }

        /// <summary>
        /// Writes one output line to the output file and hands it to the listeners.
        /// </summary>
        private void Output(string line)
        {
            File.AppendAllText(m_OutputFile, line + "\r\n", new UTF8Encoding(false));
            AuthListOutputReceived?.Invoke(line);
        }

        /// <summary>
        /// An XML element "&lt;item a="v" .../&gt;" with its values escaped (Util.GetAttributeValue reads
        /// them back).
        /// </summary>
        public static string Item(params object[] attributes)
        {
            StringBuilder line = new StringBuilder("<item");
            for (int i = 0; i + 1 < attributes.Length; i += 2)
            {
                line.Append(' ').Append(attributes[i]).Append("=\"").Append(System.Security.SecurityElement.Escape(Convert.ToString(attributes[i + 1]))).Append('"');
            }
            return line.Append("/>").ToString();
        }

        private static string Time(DateTime time)
        {
            return time.ToLocalTime().ToString("yyyy/MM/dd HH:mm:ss");
        }

        /// <summary>
        /// Runs one operation (the flag set in opTypes). Returns false with the reason in sErrors
        /// when it fails; a run stopped through the terminate or cancel file ends without error.
        /// </summary>
        public bool TORBETOR_API_EXECUTE(TORBETORGlobals objGlobal, GlobalType.OperationTypes opTypes, GlobalType.SearchMethods strucSearch,
            GlobalType.RenameDetail strucRename, string sUsername, string sPassword, string sTerminateFile, string sFilesFrom,
            string sSourcePath, string sOutputLog, string sErrorLog, string sCancelFile, string sArgsFile, string sDestPath,
            string sLocalTemp, string sReserved, ref string sErrors, string sPvtKey, int nRetryCount, bool bProxy, int nReserved,
            bool bReserved, string sTimeStampFile, string sAppPath, string sOpType, bool bRsync, string sPortNum, string sReserved2,
            bool bReserved2, string sReserved3, string sSSLExeName, int nReserved2)
        {
            string appPath = string.IsNullOrEmpty(sAppPath) ? m_AppPath : sAppPath;
            string tempFolder = appPath.TrimEnd('\\', '/') + "\\" + (string.IsNullOrEmpty(sLocalTemp) ? "IDTEMP" : sLocalTemp);
            string errorFile = WorkFile(tempFolder, string.IsNullOrEmpty(sErrorLog) ? "ErrorFile.txt" : sErrorLog);
            m_OutputFile = WorkFile(tempFolder, string.IsNullOrEmpty(sOutputLog) ? "OutputFile.txt" : sOutputLog);
            m_StopFile = WorkFile(appPath, sTerminateFile);
            m_CancelFile = WorkFile(appPath, sCancelFile);
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(m_OutputFile.Replace('\\', '/')));
                File.WriteAllText(m_OutputFile, "");
                if (File.Exists(errorFile))
                {
                    File.Delete(errorFile);
                }
                IFileStore store = OpenStore(objGlobal.IDRIVEAPPLICATION, objGlobal.sPortablePath, sUsername, sPassword);
                string source = StorePath(sSourcePath, objGlobal.sPortablePath);
                if (opTypes.authlist)
                {
                    foreach (StoreEntry entry in store.List(StorePath(sDestPath, objGlobal.sPortablePath)))
                    {
                        if (Stopped()) break;
                        Output(Item("fname", entry.Name, "size", entry.Size, "file_ver", entry.Version, "mod_time", Time(entry.ModTime), "restype", entry.IsFolder ? "D" : "F"));
                    }
                }
                else if (opTypes.search || strucSearch.search || strucSearch.Trash)
                {
                    int slash = source.LastIndexOf('/');
                    List<StoreEntry> found = store.Search(source.Substring(0, slash + 1), source.Substring(slash + 1), strucSearch.Trash);
                    for (int index = 0; index < found.Count; index++)
                    {
                        if (strucSearch.Limit && (index + 1 <= strucSearch.nStartVal || index + 1 > strucSearch.nStartVal + strucSearch.nMaxLimit)) continue;
                        if (Stopped()) break;
                        StoreEntry entry = found[index];
                        Output(Item("fname", entry.Path, "size", entry.Size, "file_ver", entry.Version, "ref_id", index + 1, "mod_time", Time(entry.ModTime), "restype", "F"));
                    }
                }
                else if (opTypes.versions)
                {
                    foreach (StoreEntry entry in store.Versions(source))
                    {
                        Output(Item("fname", entry.Path, "size", entry.Size, "ver", entry.Version, "mod_time", Time(entry.ModTime)));
                    }
                }
                else if (opTypes.getfoldersize)
                {
                    long[] size = store.Size(source);
                    Output(Item("folder_size", size[0], "files_count", size[1]));
                }
                else if (opTypes.getquotasize)
                {
                    // The total is the account's quota, for a portable folder too: the one the login keeps in the
                    // user's server INI (TQUOTA), which the client's quota-from read shows.
                    if (store is FileStore)
                    {
                        string total = "";
                        Util util = new Util(appPath, m_ExePath);
                        util.ReadUserProfile(appPath.TrimEnd('\\', '/') + "\\" + util.IBCOMMON + "\\" + sUsername + "\\", AppResource.ResourceDictionary.Resources.GetResource("IBWINSERVERINI"), util.ELMERAIDRIVE, "TQUOTA", ref total);
                        long.TryParse(total, out ((FileStore)store).TotalQuota);
                    }
                    long[] quota = store.Quota();
                    Output(Item("message", "SUCCESS", "totalquota", quota[0], "usedquota", quota[1], "files_count", quota[2]));
                }
                else if (opTypes.getquotafrom)
                {
                    long[] quota = store.Quota();
                    Output(Item("quota_used", quota[1] + " bytes", "files_count", quota[2]));
                }
                else if (opTypes.delete || opTypes.mto)
                {
                    List<string> items = File.ReadAllLines(WorkFile(tempFolder, sFilesFrom).Replace('\\', '/')).Select(p => StorePath(p.Trim(), objGlobal.sPortablePath)).Where(p => p != "/").ToList();
                    // "dft" deletes items of the trash for good.
                    List<StoreEntry> done = !opTypes.delete ? store.MoveToOriginal(items) : (sOpType ?? "").ToLower() == "dft" ? store.Purge(items) : store.Delete(items);
                    foreach (StoreEntry entry in done)
                    {
                        Output(Item("fname", entry.Path, opTypes.delete ? "tot_items_deleted" : "tot_items_moved", done.Count));
                    }
                }
                else if (opTypes.rename)
                {
                    if (!store.Rename(StorePath(strucRename.sOldName, objGlobal.sPortablePath), StorePath(strucRename.sNewName, objGlobal.sPortablePath)))
                    {
                        throw new IOException("Unable to rename " + strucRename.sOldName);
                    }
                    Output(Item("fname", strucRename.sNewName, "desc", "renamed"));
                }
                else if (opTypes.bandwidth_up || opTypes.bandwidth_dn)
                {
                    Output(Item("trf_rate", BandwidthTest(store, tempFolder, opTypes.bandwidth_up)));
                }
                else if (opTypes.reindex)
                {
                    List<StoreEntry> files = store.Search("/", "*", false);
                    foreach (StoreEntry entry in files)
                    {
                        if (Stopped()) break;
                        Output(Item("fname", entry.Path, "size", entry.Size, "file_ver", entry.Version, "mod_time", Time(entry.ModTime)));
                    }
                    Output(Item("desc", "reindex completed", "files_count", files.Count));
                }
                else if (opTypes.backup || opTypes.restore)
                {
                    GlobalType.StructParams strucParams = new GlobalType.StructParams
                    {
                        sUsername = sUsername, sPassword = sPassword, sSourcePath = sSourcePath, sDestination = sDestPath,
                        sOpType = opTypes.backup ? "Backup" : "Restore", sAppDataPath = appPath, sExePath = m_ExePath,
                        sCLUTempPath = sLocalTemp, sCLUCloseFile = sTerminateFile, sBksetFile = WorkFile(tempFolder, sFilesFrom),
                        sPortablePath = objGlobal.IDRIVEAPPLICATION == 2 || objGlobal.IDRIVEAPPLICATION == 3 ? objGlobal.sPortablePath : "", sSessionFile = sTimeStampFile
                    };
                    return new Backup().DoBackup(strucParams, ref sErrors, 0, null);
                }
                return true;
            }
            catch (Exception ex)
            {
                sErrors = ex.Message;
                try
                {
                    File.AppendAllText(errorFile, ex.Message + "\r\n", new UTF8Encoding(false));
                }
                catch (IOException)
                {
                }
                return false;
            }
        }

        /// <summary>
        /// Times the upload (or download) of 1 MB to a hidden test file of the account and returns
        /// the rate in kb/s.
        /// </summary>
        private static string BandwidthTest(IFileStore store, string tempFolder, bool upload)
        {
            string local = Path.Combine(tempFolder.Replace('\\', '/'), "bwtest.dat");
            Directory.CreateDirectory(Path.GetDirectoryName(local));
            File.WriteAllBytes(local, new byte[1024 * 1024]);
            Stopwatch watch = Stopwatch.StartNew();
            if (upload || store.Stat("/.bwtest/bwtest.dat") == null)
            {
                store.Put("/.bwtest/bwtest.dat", local);
            }
            if (!upload)
            {
                watch.Restart();
                store.Get("/.bwtest/bwtest.dat", 0, local);
            }
            double seconds = Math.Max(watch.Elapsed.TotalSeconds, 0.001);
            File.Delete(local);
            return (1024 / seconds).ToString("0.00", System.Globalization.CultureInfo.InvariantCulture) + " kb/s";
        }
    }
}
