using System;
using System.Collections.Generic;
using System.IO;
using TreeView.Controls.Tree;

namespace Client.Utility
{
    /// <summary>
    /// Watches the drives while a remote item is dragged out of the restore tree, and reports the
    /// folder it was dropped in (StartDragDropRestore) so that it is restored there.
    /// </summary>
    public class WatcherSystem
    {
        public delegate void DragDropRestoreHandler(string sTargetPath);

        public event DragDropRestoreHandler StartDragDropRestore;

        /// <summary>The node being dragged.</summary>
        public TreeNodeAdv objDragItem;

        /// <summary>The name the dragged stand-in file has (Main_UI's ItemDrag writes it in the temp folder).</summary>
        public const string DragFilePrefix = "__DragNDrop__Temp__";

        private readonly List<FileSystemWatcher> m_Watchers = new List<FileSystemWatcher>();

        /// <summary>
        /// Watches every ready fixed or removable drive (a drive that is the system root "/" is the
        /// user's home folder, as a watch of the whole root is refused) for the dragged stand-in file.
        /// </summary>
        public void CreateFileWatchers()
        {
            if (m_Watchers.Count > 0)
            {
                EnableFileWatchers(true);
                return;
            }
            foreach (DriveInfo drive in DriveInfo.GetDrives())
            {
                if (!drive.IsReady || (drive.DriveType != DriveType.Fixed && drive.DriveType != DriveType.Removable))
                    continue;
                string sRoot = drive.RootDirectory.FullName == "/" ? Environment.GetFolderPath(Environment.SpecialFolder.UserProfile) : drive.RootDirectory.FullName;
                try
                {
                    FileSystemWatcher watcher = new FileSystemWatcher(sRoot, DragFilePrefix + "*.tmp") { IncludeSubdirectories = true };
                    watcher.Created += Watcher_Created;
                    watcher.Renamed += Watcher_Created;
                    m_Watchers.Add(watcher);
                }
                catch (Exception)
                {
                }
            }
            EnableFileWatchers(true);
        }

        public void EnableFileWatchers(bool bEnable)
        {
            foreach (FileSystemWatcher watcher in m_Watchers)
            {
                try
                {
                    watcher.EnableRaisingEvents = bEnable;
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>The stand-in file landed outside the temp folder: it goes, and its folder is the restore destination.</summary>
        private void Watcher_Created(object sender, FileSystemEventArgs e)
        {
            string sFolder = Path.GetDirectoryName(e.FullPath);
            if (string.Equals(sFolder.TrimEnd('/', '\\'), Path.GetTempPath().TrimEnd('/', '\\'), StringComparison.OrdinalIgnoreCase))
                return;
            EnableFileWatchers(false);
            try
            {
                File.Delete(e.FullPath);
            }
            catch (IOException)
            {
            }
            OnStartDragDropRestore(sFolder + Path.DirectorySeparatorChar);
        }

        protected void OnStartDragDropRestore(string sTargetPath)
        {
            if (StartDragDropRestore != null)
                StartDragDropRestore(sTargetPath);
        }
    }
}
