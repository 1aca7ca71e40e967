// Stand-in for the product's Exchange administration library (AdminLibrary), which talks to an Exchange server on
// the local machine. No Exchange server runs here: the server is a plain folder, named by the EXCHANGE_SERVER
// environment variable (default: ExchangeServer beside the program):
//
//   server.ini                            Name=MAIL01  Version=2007  InformationStore=First Organization
//                                         Running=1 (0: the Information Store service is stopped)
//   Stores/<storage group>/<db>.edb       the databases of 2000/2003/2007, in their storage groups
//   Stores/<db>.edb                       the databases of 2010/2013
//   Mailboxes/<mailbox>/<folder>/<item>   the mailboxes and their items (brick level)
//
// A backup folder (ElmeRaExchbackupset) holds ExchBackupINI.ini and the backed-up database files the same way:
//
//   [Backup]  HostName=MAIL01  Server=MAIL01  Version=2007
//             Stores=First Storage Group\Mailbox Database|First Storage Group\Public Folder Database
//   <storage group>/<db>.edb (2010/2013: <db>.edb)
//
// A restore copies the database files of the backup over the server's. A brick-level backup folder holds
// <mailbox>/<folder>/<item> files; their restore copies the items missing from the server's mailbox into it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace AdminLibrary
{
    /// <summary>The server folder and the INI files of the stand-in.</summary>
    internal static class ExchangeFolder
    {
        internal const string BackupSection = "Backup";
        internal const string RestoreSection = "Restore";

        internal static string Root
        {
            get { return Environment.GetEnvironmentVariable("EXCHANGE_SERVER") ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ExchangeServer"); }
        }

        internal static string Stores { get { return Path.Combine(Root, "Stores"); } }

        internal static string Mailboxes { get { return Path.Combine(Root, "Mailboxes"); } }

        /// <summary>A value of server.ini, "" when it or the file is missing.</summary>
        internal static string Setting(string key)
        {
            return Read(Path.Combine(Root, "server.ini"), null, key);
        }

        /// <summary>The callers build paths with '\'; on this machine they are turned into its separator.</summary>
        internal static string Local(string path)
        {
            return Path.DirectorySeparatorChar == '\\' ? path : path.Replace('\\', Path.DirectorySeparatorChar);
        }

        /// <summary>The storage groups (folders under Stores) with their databases (*.edb in them).</summary>
        internal static List<KeyValuePair<string, string[]>> StorageGroups()
        {
            if (!Directory.Exists(Stores))
                return new List<KeyValuePair<string, string[]>>();
            return Directory.GetDirectories(Stores).OrderBy(d => d)
                .Select(d => new KeyValuePair<string, string[]>(Path.GetFileName(d), Databases(d, "*"))).ToList();
        }

        /// <summary>The database names (*.edb files, without extension) of a folder matching the pattern.</summary>
        internal static string[] Databases(string folder, string pattern)
        {
            if (!Directory.Exists(folder))
                return new string[0];
            return Directory.GetFiles(folder, pattern + ".edb").Select(Path.GetFileNameWithoutExtension).OrderBy(n => n).ToArray();
        }

        /// <summary>Reads a key of an INI file (of the section, or of any section when section is null).</summary>
        internal static string Read(string file, string section, string key)
        {
            file = Local(file);
            if (!File.Exists(file))
                return "";
            string current = null;
            foreach (string raw in File.ReadAllLines(file))
            {
                string line = raw.Trim();
                if (line.StartsWith("[") && line.EndsWith("]"))
                    current = line.Substring(1, line.Length - 2);
                else if (line.Contains("=") && (section == null || string.Equals(section, current, StringComparison.OrdinalIgnoreCase))
                    && string.Equals(line.Substring(0, line.IndexOf('=')).Trim(), key, StringComparison.OrdinalIgnoreCase))
                    return line.Substring(line.IndexOf('=') + 1).Trim();
            }
            return "";
        }

        /// <summary>Replaces a section of an INI file by the given key=value lines (added at the end).</summary>
        internal static void WriteSection(string file, string section, IEnumerable<string> entries)
        {
            file = Local(file);
            List<string> lines = File.Exists(file) ? File.ReadAllLines(file).ToList() : new List<string>();
            int start = lines.FindIndex(l => string.Equals(l.Trim(), "[" + section + "]", StringComparison.OrdinalIgnoreCase));
            if (start >= 0)
            {
                int end = start + 1;
                while (end < lines.Count && !lines[end].Trim().StartsWith("["))
                    end++;
                lines.RemoveRange(start, end - start);
            }
            lines.Add("[" + section + "]");
            lines.AddRange(entries);
            File.WriteAllLines(file, lines.ToArray());
        }

        /// <summary>Copies a backed-up database file over the server's, through the temporary folder when given.</summary>
        internal static bool CopyDatabase(string source, string target, string tempFolder)
        {
            source = Local(source);
            if (!File.Exists(source) || !Directory.Exists(Path.GetDirectoryName(target)))
                return false;
            if (!string.IsNullOrEmpty(tempFolder))
            {
                string staged = Path.Combine(Local(tempFolder), Path.GetFileName(target));
                File.Copy(source, staged, true);
                File.Copy(staged, target, true);
                File.Delete(staged);
            }
            else
            {
                File.Copy(source, target, true);
            }
            return true;
        }
    }
}
