/*
 * Watches one drive root, including all subfolders, and records changed files for backup. Created
 * and Changed events pass through OnChanged. That handler ignores directories and files over
 * MAX_FILE_SIZE_WATCH, collapses runs of backslashes, and adds the path to Global.listbackup under
 * Global.syncLock. The IBCOMMON and APPPATH fields are static, so every construction overwrites
 * them and the static handler uses the most recent values. Buffer overflows and handler failures
 * switch the watcher off and back on.
 */
using System;
using System.IO;
using IDComponent.Utility;
namespace BrimeRel
{
    public class CDPWatcher
    {
        /// <summary>
        /// 524288000 bytes is 500 × 1024 × 1024, or 500 MiB. Larger files are not queued.
        /// </summary>
        const long MAX_FILE_SIZE_WATCH = 524288000;
        /// <summary>
        /// Watcher buffer of 32768 bytes (32 KiB). Bursts of events beyond what it holds raise
        /// InternalBufferOverflowException through OnError.
        /// </summary>
        const int MAX_BUFFER_SIZE = 32768;
        /// <summary>
        /// Static, so it is shared by all instances and read by the static OnChanged. It holds the
        /// first constructor argument, which CDPUtil passes as its local path.
        /// </summary>
        static string IBCOMMON = "";
        static string APPPATH = "";
        ServiceUtil objSerUtil;
        Util objUtil;
        public CDPWatcher(string sIBCommon, string sAppPath)
        {
            IBCOMMON = sIBCommon;
            APPPATH = sAppPath;
            objSerUtil = new ServiceUtil();
            objUtil = new Util(IBCOMMON, APPPATH);
        }
        public void WatcherFileFolder(string watch_dir_path)
        {
            try
            {
                FileSystemWatcher watcher = new FileSystemWatcher();
                watcher.Path = watch_dir_path;
                watcher.InternalBufferSize = MAX_BUFFER_SIZE;
                // Renamed and Deleted are not subscribed below, so only Created and Changed events
                // reach the list.
                watcher.NotifyFilter = NotifyFilters.FileName | NotifyFilters.DirectoryName
                                                             | NotifyFilters.LastWrite | NotifyFilters.CreationTime |
                                                              NotifyFilters.Security;
                watcher.Filter = "*";
                watcher.Changed += new FileSystemEventHandler(OnChanged);
                watcher.Created += new FileSystemEventHandler(OnChanged);
                watcher.Error += new ErrorEventHandler(OnError);
                watcher.IncludeSubdirectories = true;
                watcher.EnableRaisingEvents = true;
            }
            catch (Exception exp)
            {
                objUtil.Write_Trace("ERROR WatcherFileFolder:" + exp.ToString());
            }
        }

        /// <summary>
        /// A new Util is built for each event because the method is static. Since Global.listbackup
        /// is a HashSet, repeated events for the same file leave one entry.
        /// </summary>
        private static void OnChanged(object source, FileSystemEventArgs e)
        {
            try
            {
                Util objUtil = new Util(IBCOMMON, APPPATH);
                string fileObj;
                long filesize;
                fileObj = e.FullPath;
                lock (Global.syncLock)
                {
                    try
                    {
                        filesize = 0;
                        if (String.IsNullOrEmpty(fileObj)) return;
                        // The "\\?\" prefix makes this an extended-length path. The call reports
                        // both whether the path is a directory and its size, through filesize.
                        if (objUtil.IsDirectory("\\\\?\\" + fileObj, out filesize))
                        {
                            return;
                        }
                        else
                        {
                            if (filesize <= MAX_FILE_SIZE_WATCH)
                            {
                                // Collapses runs of backslashes, longest first. Example:
                                // "C:\a\\\\b" becomes "C:\a\b".
                                fileObj = fileObj.Replace(@"\\\\", @"\");
                                fileObj = fileObj.Replace(@"\\\", @"\");
                                fileObj = fileObj.Replace(@"\\", @"\");
                                Global.listbackup.Add(fileObj);
                            }
                        }
                    }
                    catch { }
                }
            }
            catch
            {
                ((FileSystemWatcher)source).EnableRaisingEvents = false;
                try
                {
                    ((FileSystemWatcher)source).EnableRaisingEvents = true;
                }
                catch { }
            }
        }
        /// <summary>
        /// Handles only buffer overflows, by switching events off and on. No rescan is done here,
        /// and other error types are ignored.
        /// </summary>
        private void OnError(object source, ErrorEventArgs e)
        {
            try
            {
                if (e.GetException().GetType() == typeof(InternalBufferOverflowException))
                {
                    ((FileSystemWatcher)source).EnableRaisingEvents = false;
                    try
                    {
                        ((FileSystemWatcher)source).EnableRaisingEvents = true;
                    }
                    catch { }
                }
            }
            catch { }
        }
    }
}
