// Part of the storage and account server stand-in (see Server.cs): the account store.
// Accounts live in <data folder>/accounts.txt, one account a line, tab-separated:
//   name  password  e-mail  status  plan  quota-bytes  key-type  key-hash
// status A (active), C (cancelled), E (expired) or M (maintenance); plan is not read back: every
// account is "Unpaid", only a test's own call sets Account.Plan; key-type empty (not set), DEFAULT or PRIVATE. Lines starting with # are
// comments. Each account has a folder <data folder>/<name>/ (Account.Folder); its files/ holds the
// current content of each stored file at its remote path, which browse, download and share read.
// Other data of an account (older versions, trash, ...) goes into other subfolders of Account.Folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace StorageServer
{
    /// <summary>One account of the store.</summary>
    public class Account
    {
        public string Name;
        public string Password;
        public string Email = "";
        public string Status = "A";
        public string Plan = "Unpaid";
        public long Quota = 5L * 1024 * 1024 * 1024;
        public string KeyType = "";
        public string KeyHash = "";

        /// <summary>The account's own folder in the data folder.</summary>
        public string Folder;

        /// <summary>The folder that holds the account's stored files (Folder/files).</summary>
        public string FilesRoot;

        /// <summary>Bytes used by all the account stores (files, versions, ...).</summary>
        public long UsedBytes
        {
            get
            {
                if (!Directory.Exists(Folder))
                    return 0;
                return new DirectoryInfo(Folder).EnumerateFiles("*", SearchOption.AllDirectories).Sum(f => f.Length);
            }
        }

        /// <summary>"SET" once an encryption key type is chosen, else "NOT SET".</summary>
        public string KeyStatus
        {
            get { return KeyType == "" ? "NOT SET" : "SET"; }
        }

        /// <summary>Hash kept for a private key, so that the key itself is never stored.</summary>
        public static string HashKey(string key)
        {
            using (SHA256 sha = SHA256.Create())
                return Convert.ToBase64String(sha.ComputeHash(Encoding.UTF8.GetBytes(key)));
        }
    }

    /// <summary>The accounts of the data folder; changes are written back to accounts.txt.</summary>
    public class AccountStore
    {
        public readonly string DataFolder;
        readonly string file;
        readonly List<Account> accounts = new List<Account>();

        public AccountStore(string dataFolder)
        {
            DataFolder = Path.GetFullPath(dataFolder);
            Directory.CreateDirectory(DataFolder);
            file = Path.Combine(DataFolder, "accounts.txt");
            if (File.Exists(file))
            {
                foreach (string line in File.ReadAllLines(file, Encoding.UTF8))
                {
                    if (line.Trim() == "" || line.StartsWith("#"))
                        continue;
                    string[] f = line.Split('\t');
                    var account = new Account { Name = f[0].Trim(), Password = f.Length > 1 ? f[1] : "" };
                    if (f.Length > 2) account.Email = f[2].Trim();
                    if (f.Length > 3 && f[3].Trim() != "") account.Status = f[3].Trim().ToUpper();
                    if (f.Length > 5 && f[5].Trim() != "") account.Quota = long.Parse(f[5].Trim());
                    if (f.Length > 6) account.KeyType = f[6].Trim().ToUpper();
                    if (f.Length > 7) account.KeyHash = f[7].Trim();
                    Add(account);
                }
            }
        }

        void Add(Account account)
        {
            account.Folder = Path.Combine(DataFolder, account.Name);
            account.FilesRoot = Path.Combine(account.Folder, "files");
            Directory.CreateDirectory(account.FilesRoot);
            accounts.RemoveAll(a => string.Equals(a.Name, account.Name, StringComparison.OrdinalIgnoreCase));
            accounts.Add(account);
        }

        /// <summary>Adds (or replaces) an active, unpaid account and saves the store.</summary>
        public Account Add(string name, string password, string email)
        {
            var account = new Account { Name = name, Password = password, Email = email ?? "" };
            lock (accounts)
            {
                Add(account);
                Save();
            }
            return account;
        }

        /// <summary>The account of that name (any case), or null.</summary>
        public Account Find(string name)
        {
            lock (accounts)
                return accounts.FirstOrDefault(a => string.Equals(a.Name, (name ?? "").Trim(), StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>The accounts registered with that e-mail address (any case).</summary>
        public List<Account> FindByEmail(string email)
        {
            lock (accounts)
                return accounts.Where(a => a.Email != "" && string.Equals(a.Email, (email ?? "").Trim(), StringComparison.OrdinalIgnoreCase)).ToList();
        }

        /// <summary>Writes the store back to accounts.txt.</summary>
        public void Save()
        {
            lock (accounts)
            {
                var lines = new List<string> { "# name\tpassword\te-mail\tstatus\tplan\tquota-bytes\tkey-type\tkey-hash" };
                lines.AddRange(accounts.Select(a => string.Join("\t", a.Name, a.Password, a.Email, a.Status, a.Plan, a.Quota, a.KeyType, a.KeyHash)));
                File.WriteAllLines(file, lines, new UTF8Encoding(false));
            }
        }

        /// <summary>
        /// The local path of a remote path ("/docs/a.txt", "\docs\a.txt", "//") inside the account's
        /// files folder; null when it would leave that folder.
        /// </summary>
        public static string ResolvePath(Account account, string remotePath)
        {
            string relative = (remotePath ?? "").Replace('\\', '/').Trim('/');
            string full = Path.GetFullPath(Path.Combine(account.FilesRoot, relative.Replace('/', Path.DirectorySeparatorChar)));
            string root = Path.GetFullPath(account.FilesRoot);
            if (full != root && !full.StartsWith(root.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar))
                return null;
            return full;
        }
    }
}
