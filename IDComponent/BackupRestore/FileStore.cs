using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace IDComponent.BackupRestore
{
    /// <summary>
    /// One stored file or folder: its path in the account ("/" separated, from the account root),
    /// size, version and time of last change.
    /// </summary>
    public class StoreEntry
    {
        public string Path = "";
        public long Size;
        public int Version;
        public DateTime ModTime;
        public bool IsFolder;

        public string Name
        {
            get { return Path.TrimEnd('/').Substring(Path.TrimEnd('/').LastIndexOf('/') + 1); }
        }

        /// <summary>
        /// The entry as one tab-separated line, the form the storage server sends it in.
        /// </summary>
        public override string ToString()
        {
            return string.Join("\t", Path, Size, Version, ModTime.ToUniversalTime().Ticks, IsFolder ? "D" : "F");
        }

        public static StoreEntry Parse(string line)
        {
            string[] parts = line.TrimEnd('\r').Split('\t');
            if (parts.Length < 5)
            {
                return null;
            }
            return new StoreEntry
            {
                Path = parts[0],
                Size = long.Parse(parts[1]),
                Version = int.Parse(parts[2]),
                ModTime = new DateTime(long.Parse(parts[3]), DateTimeKind.Utc),
                IsFolder = parts[4] == "D"
            };
        }
    }

    /// <summary>
    /// The stored files of one account, as the engine sees them: kept in a folder (portable drive)
    /// or on the storage server.
    /// </summary>
    public interface IFileStore
    {
        StoreEntry Stat(string path);
        StoreEntry Put(string path, string localFile);
        bool Get(string path, int version, string localFile);
        List<StoreEntry> List(string folder);
        List<StoreEntry> Search(string folder, string pattern, bool trash);
        List<StoreEntry> Versions(string path);
        List<StoreEntry> Delete(IEnumerable<string> paths);
        List<StoreEntry> MoveToOriginal(IEnumerable<string> paths);
        List<StoreEntry> Purge(IEnumerable<string> paths);
        bool Rename(string path, string newPath);
        long[] Size(string folder);
        long[] Quota();
    }

    /// <summary>
    /// The account's files kept in a folder: the latest version of each file at its own path, older
    /// versions under .versions/&lt;path&gt;/&lt;n&gt;, deleted items under .trash/&lt;path&gt; (of the folder, or
    /// of a second folder when one is given). The portable mode of the engine works on it directly and
    /// the storage server keeps each account in one.
    /// </summary>
    public class FileStore : IFileStore
    {
        private const string VERSIONS = ".versions";
        public const string TRASH = ".trash";
        private readonly string m_Root;
        private readonly string m_AsideRoot;
        public long TotalQuota;

        public FileStore(string root, string asideRoot = null)
        {
            m_Root = root;
            m_AsideRoot = asideRoot ?? root;
            Directory.CreateDirectory(root);
        }

        /// <summary>
        /// The local path of a stored path under the given area (none, versions or trash).
        /// </summary>
        private string Local(string path, string area = null)
        {
            string[] parts = path.Split(new[] { '/', '\\' }, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Any(p => p == ".." || p == "."))
            {
                throw new ArgumentException("Invalid path: " + path);
            }
            string local = area == null ? m_Root : System.IO.Path.Combine(m_AsideRoot, area);
            return parts.Length == 0 ? local : System.IO.Path.Combine(local, System.IO.Path.Combine(parts));
        }

        private static string Normal(string path)
        {
            return "/" + string.Join("/", path.Split(new[] { '/', '\\' }, StringSplitOptions.RemoveEmptyEntries));
        }

        private int VersionCount(string path)
        {
            string dir = Local(path, VERSIONS);
            return Directory.Exists(dir) ? Directory.GetFiles(dir).Length : 0;
        }

        private StoreEntry Entry(string path, string local, bool trash)
        {
            path = Normal(path);
            if (Directory.Exists(local))
            {
                return new StoreEntry { Path = path.TrimEnd('/') + "/", ModTime = Directory.GetLastWriteTimeUtc(local), IsFolder = true };
            }
            FileInfo info = new FileInfo(local);
            return new StoreEntry { Path = path, Size = info.Length, Version = VersionCount(path) + 1, ModTime = info.LastWriteTimeUtc };
        }

        public StoreEntry Stat(string path)
        {
            string local = Local(path);
            return File.Exists(local) || Directory.Exists(local) ? Entry(path, local, false) : null;
        }

        /// <summary>
        /// Stores a local file at the path; an earlier content becomes the previous version.
        /// </summary>
        public StoreEntry Put(string path, string localFile)
        {
            string local = Local(path);
            Directory.CreateDirectory(System.IO.Path.GetDirectoryName(local));
            if (File.Exists(local))
            {
                string dir = Local(path, VERSIONS);
                Directory.CreateDirectory(dir);
                File.Move(local, System.IO.Path.Combine(dir, (VersionCount(path) + 1).ToString()));
            }
            File.Copy(localFile, local);
            File.SetLastWriteTimeUtc(local, File.GetLastWriteTimeUtc(localFile));
            return Entry(path, local, false);
        }

        /// <summary>
        /// Copies a version of a stored file to a local file; version 0 or the latest one is the
        /// file itself.
        /// </summary>
        public bool Get(string path, int version, string localFile)
        {
            string local = Local(path);
            if (version > 0 && version <= VersionCount(path))
            {
                local = System.IO.Path.Combine(Local(path, VERSIONS), version.ToString());
            }
            if (!File.Exists(local))
            {
                return false;
            }
            Directory.CreateDirectory(System.IO.Path.GetDirectoryName(localFile));
            File.Copy(local, localFile, true);
            File.SetLastWriteTimeUtc(localFile, File.GetLastWriteTimeUtc(local));
            return true;
        }

        public List<StoreEntry> List(string folder)
        {
            string local = Local(folder);
            List<StoreEntry> list = new List<StoreEntry>();
            if (Directory.Exists(local))
            {
                foreach (string item in Directory.GetFileSystemEntries(local).OrderBy(s => s, StringComparer.Ordinal))
                {
                    string name = System.IO.Path.GetFileName(item);
                    if (Normal(folder) == "/" && name.StartsWith("."))
                    {
                        continue;
                    }
                    list.Add(Entry(Normal(folder).TrimEnd('/') + "/" + name, item, false));
                }
            }
            return list;
        }

        /// <summary>
        /// The files under a folder (of the stored files, or of the trash) whose name matches the
        /// pattern anywhere in it, as the client's own search matches; '*' and '?' are wildcards, the
        /// match ignores case.
        /// </summary>
        public List<StoreEntry> Search(string folder, string pattern, bool trash)
        {
            Regex regex = new Regex(Regex.Escape(string.IsNullOrEmpty(pattern) ? "*" : pattern).Replace("\\*", ".*").Replace("\\?", "."), RegexOptions.IgnoreCase);
            string area = trash ? TRASH : null;
            string local = Local(folder, area);
            string root = Local("/", area);
            List<StoreEntry> list = new List<StoreEntry>();
            if (!Directory.Exists(local))
            {
                return list;
            }
            foreach (string file in Directory.GetFiles(local, "*", SearchOption.AllDirectories).OrderBy(s => s, StringComparer.Ordinal))
            {
                string path = Normal(file.Substring(root.Length));
                if (!trash && path.StartsWith("/."))
                {
                    continue;
                }
                if (regex.IsMatch(System.IO.Path.GetFileName(file)))
                {
                    list.Add(Entry(path, file, trash));
                }
            }
            return list;
        }

        /// <summary>
        /// Every version of a stored file, the oldest first.
        /// </summary>
        public List<StoreEntry> Versions(string path)
        {
            List<StoreEntry> list = new List<StoreEntry>();
            string local = Local(path);
            if (!File.Exists(local))
            {
                return list;
            }
            int count = VersionCount(path);
            for (int version = 1; version <= count; version++)
            {
                FileInfo info = new FileInfo(System.IO.Path.Combine(Local(path, VERSIONS), version.ToString()));
                list.Add(new StoreEntry { Path = Normal(path), Size = info.Length, Version = version, ModTime = info.LastWriteTimeUtc });
            }
            list.Add(Entry(path, local, false));
            return list;
        }

        /// <summary>
        /// Moves items between the stored files and the trash, keeping their paths.
        /// </summary>
        private List<StoreEntry> Move(IEnumerable<string> paths, string fromArea, string toArea)
        {
            List<StoreEntry> moved = new List<StoreEntry>();
            foreach (string path in paths.Where(p => !string.IsNullOrEmpty(p.Trim())))
            {
                string from = Local(path, fromArea), to = Local(path, toArea);
                if (!File.Exists(from) && !Directory.Exists(from))
                {
                    continue;
                }
                StoreEntry entry = Entry(path, from, fromArea != null);
                Directory.CreateDirectory(System.IO.Path.GetDirectoryName(to));
                if (Directory.Exists(to))
                {
                    Directory.Delete(to, true);
                }
                else if (File.Exists(to))
                {
                    File.Delete(to);
                }
                if (entry.IsFolder)
                {
                    Directory.Move(from, to);
                }
                else
                {
                    File.Move(from, to);
                }
                moved.Add(entry);
            }
            return moved;
        }

        public List<StoreEntry> Delete(IEnumerable<string> paths)
        {
            return Move(paths, null, TRASH);
        }

        public List<StoreEntry> MoveToOriginal(IEnumerable<string> paths)
        {
            return Move(paths, TRASH, null);
        }

        /// <summary>
        /// Deletes items of the trash for good.
        /// </summary>
        public List<StoreEntry> Purge(IEnumerable<string> paths)
        {
            List<StoreEntry> deleted = new List<StoreEntry>();
            foreach (string path in paths.Where(p => !string.IsNullOrEmpty(p.Trim())))
            {
                string local = Local(path, TRASH);
                if (File.Exists(local) || Directory.Exists(local))
                {
                    deleted.Add(Entry(path, local, true));
                    if (Directory.Exists(local))
                        Directory.Delete(local, true);
                    else
                        File.Delete(local);
                }
            }
            return deleted;
        }

        public bool Rename(string path, string newPath)
        {
            string from = Local(path), to = Local(newPath);
            if (File.Exists(to) || Directory.Exists(to) || Normal(path) == "/")
            {
                return false;
            }
            Directory.CreateDirectory(System.IO.Path.GetDirectoryName(to));
            if (Directory.Exists(from))
            {
                Directory.Move(from, to);
            }
            else if (File.Exists(from))
            {
                File.Move(from, to);
                if (Directory.Exists(Local(path, VERSIONS)))
                {
                    Directory.CreateDirectory(System.IO.Path.GetDirectoryName(Local(newPath, VERSIONS)));
                    Directory.Move(Local(path, VERSIONS), Local(newPath, VERSIONS));
                }
            }
            else
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// The bytes and the number of the latest versions of the files under a folder.
        /// </summary>
        public long[] Size(string folder)
        {
            List<StoreEntry> files = Search(folder, "*", false);
            return new long[] { files.Sum(f => f.Size), files.Count };
        }

        /// <summary>
        /// The total quota, the used bytes and the file count of the account. Without a set quota
        /// the total is the size of the drive that holds the folder.
        /// </summary>
        public long[] Quota()
        {
            long[] used = Size("/");
            long total = TotalQuota > 0 ? TotalQuota : new DriveInfo(System.IO.Path.GetPathRoot(System.IO.Path.GetFullPath(m_Root))).TotalSize;
            return new long[] { total, used[0], used[1] };
        }
    }
}
