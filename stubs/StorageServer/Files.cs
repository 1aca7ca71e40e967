// Part of the storage and account server stand-in (see Server.cs): the transfer engine's file
// calls (IDComponent.BackupRestore.RemoteFileStore). Each call works on the account's files folder
// (older versions and trash in .versions and .trash of the account folder) through
// IDComponent.BackupRestore.FileStore, the same store the engine keeps a portable drive in, and
// answers with one StoreEntry line per item.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using IDComponent.BackupRestore;

namespace StorageServer
{
    public partial class Server
    {
        partial void AddFileRequests()
        {
            foreach (string call in new[] { "stat", "upload", "download", "list", "search", "versions", "delete", "mto", "purge", "rename", "size", "quota" })
            {
                string name = call;
                requests["/evs/" + name] = (context, args) => FileCall(name, context, args);
            }
        }

        static string Lines(IEnumerable<StoreEntry> entries)
        {
            return string.Join("\n", entries.Where(e => e != null).Select(e => e.ToString()));
        }

        /// <summary>
        /// Runs one file call for the account signed in with uid and pwd; the paths come in "path"
        /// (and "to" for a rename), a list of paths as the body of delete and mto.
        /// </summary>
        void FileCall(string call, HttpListenerContext context, NameValueCollection args)
        {
            Account account = Authenticate(context, args);
            if (account == null)
                return;
            FileStore store = new FileStore(account.FilesRoot, account.Folder) { TotalQuota = account.Quota };
            string path = args["path"] ?? "/";
            switch (call)
            {
                case "stat":
                    Reply(context, Lines(new[] { store.Stat(path) }));
                    break;
                case "upload":
                    string temp = Path.GetTempFileName();
                    try
                    {
                        using (FileStream file = File.Create(temp))
                            context.Request.InputStream.CopyTo(file);
                        File.SetLastWriteTimeUtc(temp, new DateTime(long.Parse(args["mtime"]), DateTimeKind.Utc));
                        Reply(context, Lines(new[] { store.Put(path, temp) }));
                    }
                    finally
                    {
                        File.Delete(temp);
                    }
                    break;
                case "download":
                    string copy = Path.GetTempFileName();
                    try
                    {
                        if (!store.Get(path, int.Parse(args["ver"] ?? "0"), copy))
                        {
                            Reply(context, "Error: not found " + path, 404);
                            break;
                        }
                        context.Response.Headers["X-Mtime"] = File.GetLastWriteTimeUtc(copy).Ticks.ToString();
                        ReplyFile(context, copy);
                    }
                    finally
                    {
                        File.Delete(copy);
                    }
                    break;
                case "list":
                    Reply(context, Lines(store.List(path)));
                    break;
                case "search":
                    Reply(context, Lines(store.Search(path, args["pattern"], args["trash"] == "1")));
                    break;
                case "versions":
                    Reply(context, Lines(store.Versions(path)));
                    break;
                case "delete":
                case "mto":
                case "purge":
                    string[] paths = new StreamReader(context.Request.InputStream).ReadToEnd().Split('\n');
                    Reply(context, Lines(call == "delete" ? store.Delete(paths) : call == "mto" ? store.MoveToOriginal(paths) : store.Purge(paths)));
                    break;
                case "rename":
                    Reply(context, store.Rename(path, args["to"] ?? "") ? "1" : "0");
                    break;
                case "size":
                    Reply(context, string.Join("\t", store.Size(path)));
                    break;
                case "quota":
                    Reply(context, string.Join("\t", store.Quota()));
                    break;
            }
        }
    }
}
