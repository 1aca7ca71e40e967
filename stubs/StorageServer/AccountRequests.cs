// Part of the storage and account server stand-in (see Server.cs): the account, web-link,
// browse, version-check and error-report requests that IDComponent.Connect sends for the client
// and the tray. Reply formats follow the readers named at each handler.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Web;
using IDComponent.BackupRestore;

namespace StorageServer
{
    public partial class Server
    {
        /// <summary>A web link handed out by /account/web: what the page of its token shows.</summary>
        class WebLink
        {
            public Account Account;
            public string Operation;
            public List<string> Paths = new List<string>();
        }

        readonly Dictionary<string, WebLink> webLinks = new Dictionary<string, WebLink>();

        void AddAccountRequests()
        {
            requests["/account/usernames"] = Usernames;
            requests["/torbetor/login"] = Login;
            requests["/torbetor/configureAccount"] = ConfigureAccount;
            requests["/torbetor/browseFolder"] = BrowseFolder;
            requests["/torbetor/downloadFile"] = DownloadFile;
            requests["/account/web"] = AccountWeb;
            requests["/web"] = WebPage;
            requests["/web/file"] = WebFile;
            requests["/cgi-bin/check_version_upgrades_brivedor_torbetor_new.cgi"] = VersionCheck;
            requests["/cgi-bin/Notify_unicode"] = ErrorReport;
            foreach (string page in new[] { "/", "/upgrade", "/signup", "/forgotpassword", "/reactivate", "/download", "/help" })
                requests[page] = SitePage;
        }

        /// <summary>
        /// E-mail to account names (read by Login.ConnectServer): "Success: name:active name2:cancel",
        /// or an "Error: " line that says "not found" or "invalid characters in email".
        /// </summary>
        void Usernames(HttpListenerContext context, NameValueCollection args)
        {
            string email = (args["email"] ?? "").Trim();
            if (email.Count(c => c == '@') != 1 || email.Any(c => char.IsWhiteSpace(c) || c == '<' || c == '>' || c == '"'))
            {
                Reply(context, "Error: invalid characters in email");
                return;
            }
            List<Account> found = Accounts.FindByEmail(email);
            if (found.Count == 0)
                Reply(context, "Error: account not found for " + email);
            else
                Reply(context, "Success: " + string.Join(" ", found.Select(a => a.Name + (a.Status == "A" ? ":active" : ":cancel"))));
        }

        /// <summary>
        /// Sign-in (read by IDComponent.Connect.Authentication.Cont_login): one login element with
        /// message SUCCESS or ERROR, the account status and, on success, the account's type, plan,
        /// quota, use, encryption-key state and the server to use for its data.
        /// </summary>
        void Login(HttpListenerContext context, NameValueCollection args)
        {
            Account account = Accounts.Find(args["uid"]);
            if (account == null || account.Password != (args["pwd"] ?? ""))
            {
                Reply(context, Element("login", "message", "ERROR", "desc", "Invalid username or password."), 401);
                return;
            }
            if (account.Status != "A")
            {
                string reason = account.Status == "C" ? "Account cancelled." : account.Status == "E" ? "Account expired." : "Account under maintenance.";
                Reply(context, Element("login", "message", "ERROR", "desc", reason, "accstatus", account.Status));
                return;
            }
            Reply(context, Element("login", "message", "SUCCESS", "desc", "Login successful.",
                "accstatus", account.Status, "acctype", "IBSYNC", "plan", account.Plan,
                "quota", account.Quota, "usedquota", account.UsedBytes,
                "configstatus", account.KeyStatus, "configtype", account.KeyType,
                "webserver", context.Request.Url.Authority));
        }

        /// <summary>
        /// Sets the account's encryption-key type once (read by Login.ConfigInfoParsing):
        /// &lt;data message="SUCCESS" desc="..." configstatus="SET" configtype="PRIVATE" /&gt;.
        /// </summary>
        void ConfigureAccount(HttpListenerContext context, NameValueCollection args)
        {
            Account account = Authenticate(context, args);
            if (account == null)
                return;
            string type = (args["enctype"] ?? "").ToUpper();
            string key = args["pvtkey"] ?? "";
            if (account.KeyType != "")
                Reply(context, Element("data", "message", "ERROR", "desc", "Encryption key type is already set.", "configstatus", "SET", "configtype", account.KeyType));
            else if (type != "DEFAULT" && type != "PRIVATE")
                Reply(context, Element("data", "message", "ERROR", "desc", "Unknown encryption key type."));
            else if (type == "PRIVATE" && (key.Length < 4 || key.Length > 255))
                Reply(context, Element("data", "message", "ERROR", "desc", "The private key must have 4 to 255 characters."));
            else
            {
                account.KeyType = type;
                account.KeyHash = type == "PRIVATE" ? Account.HashKey(key) : "";
                Accounts.Save();
                Reply(context, Element("data", "message", "SUCCESS", "desc", "Successfully SET encryption key type.", "configstatus", "SET", "configtype", type));
            }
        }

        /// <summary>
        /// Lists one remote folder (read line by line by FolderBrowserModel through Parser's
        /// "authlist" format for REST replies): one item element a line with resname, size, ver
        /// (the number of versions kept), lmd and restype (1 file, 0 folder).
        /// </summary>
        void BrowseFolder(HttpListenerContext context, NameValueCollection args)
        {
            Account account = Authenticate(context, args);
            if (account == null)
                return;
            string folder = AccountStore.ResolvePath(account, args["p"]);
            if (folder == null || !Directory.Exists(folder))
            {
                Reply(context, Element("data", "message", "ERROR", "desc", "No such folder."), 404);
                return;
            }
            var lines = new StringBuilder();
            foreach (StoreEntry entry in new FileStore(account.FilesRoot, account.Folder).List(args["p"]))
                lines.Append(Element("item", "resname", entry.Name, "size", entry.Size, "ver", entry.IsFolder ? "" : entry.Version.ToString(),
                    "lmd", entry.ModTime.ToLocalTime().ToString("yyyy/MM/dd HH:mm:ss"), "restype", entry.IsFolder ? 0 : 1)).Append('\n');
            Reply(context, lines.ToString());
        }

        /// <summary>
        /// A stored file's content (the device list of FolderBrowserModel.GetDeviceList), as the
        /// engine's download call sends it; 404 when absent.
        /// </summary>
        void DownloadFile(HttpListenerContext context, NameValueCollection args)
        {
            args["path"] = args["p"];
            FileCall("download", context, args);
        }

        /// <summary>
        /// A web page for the account (op_type account, upgrade, referral, home, pwd_change, ...)
        /// or a share link for posted filePaths / folderPaths (op_type share): "SUCCESS:token",
        /// which the callers append to the SuccessLink resource value (read by Login,
        /// Preferences.CallBriveDorWebLinks and Main_UI.ShareFilesFolders).
        /// </summary>
        void AccountWeb(HttpListenerContext context, NameValueCollection args)
        {
            Account account = Accounts.Find(args["uid"]);
            if (account == null || account.Password != (args["pwd"] ?? ""))
            {
                Reply(context, "ERROR: Invalid username or password.", 401);
                return;
            }
            var link = new WebLink { Account = account, Operation = (args.GetValues("op_type") ?? new[] { "" })[0] };
            if (link.Operation == "share")
            {
                foreach (string path in (args.GetValues("filePaths") ?? new string[0]).Concat(args.GetValues("folderPaths") ?? new string[0]))
                {
                    string local = AccountStore.ResolvePath(account, path);
                    if (local == null || (!File.Exists(local) && !Directory.Exists(local)))
                    {
                        Reply(context, "ERROR: " + path + " is not in the account.");
                        return;
                    }
                    link.Paths.Add(local);
                }
                if (link.Paths.Count == 0)
                {
                    Reply(context, "ERROR: nothing to share.");
                    return;
                }
            }
            string token = Guid.NewGuid().ToString("N");
            lock (webLinks)
                webLinks[token] = link;
            Reply(context, "SUCCESS:" + token);
        }

        WebLink FindLink(NameValueCollection args)
        {
            WebLink link;
            lock (webLinks)
                return webLinks.TryGetValue(args["t"] ?? "", out link) ? link : null;
        }

        /// <summary>The page behind a token of /account/web.</summary>
        void WebPage(HttpListenerContext context, NameValueCollection args)
        {
            WebLink link = FindLink(args);
            if (link == null)
            {
                Reply(context, Page("Link expired", "<p>This link is not known.</p>"), 404, "text/html; charset=utf-8");
                return;
            }
            Account a = link.Account;
            var body = new StringBuilder();
            if (link.Operation == "share")
            {
                body.Append("<p>Shared by " + Html(a.Name) + ":</p><ul>");
                var files = link.Paths.SelectMany(p => File.Exists(p) ? new[] { p } : Directory.GetFiles(p, "*", SearchOption.AllDirectories));
                foreach (string file in files.Distinct().OrderBy(f => f))
                {
                    string remote = file.Substring(a.FilesRoot.Length).Replace('\\', '/');
                    body.Append("<li><a href=\"/web/file?t=" + HttpUtility.UrlEncode(args["t"]) + "&amp;p=" + HttpUtility.UrlEncode(remote) + "\">" + Html(remote) + "</a></li>");
                }
                body.Append("</ul>");
            }
            else
            {
                body.Append("<table><tr><td>Account</td><td>" + Html(a.Name) + "</td></tr><tr><td>E-mail</td><td>" + Html(a.Email) +
                            "</td></tr><tr><td>Plan</td><td>" + Html(a.Plan) + "</td></tr><tr><td>Storage used</td><td>" + a.UsedBytes +
                            " of " + a.Quota + " bytes</td></tr><tr><td>Encryption key</td><td>" + Html(a.KeyStatus + " " + a.KeyType) + "</td></tr></table>");
            }
            Reply(context, Page(link.Operation == "" ? "Account" : link.Operation, body.ToString()), 200, "text/html; charset=utf-8");
        }

        /// <summary>One file of a share link.</summary>
        void WebFile(HttpListenerContext context, NameValueCollection args)
        {
            WebLink link = FindLink(args);
            string file = link == null ? null : AccountStore.ResolvePath(link.Account, args["p"]);
            if (file == null || !File.Exists(file) || !link.Paths.Any(p => file == p || file.StartsWith(p.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar)))
                Reply(context, "Error: file not shared", 404);
            else
                ReplyFile(context, file);
        }

        /// <summary>The site pages the link resource values open (home, upgrade, signup, ...).</summary>
        void SitePage(HttpListenerContext context, NameValueCollection args)
        {
            string name = context.Request.Url.AbsolutePath.Trim('/');
            string text = name == "upgrade" ? "<p>Plans are not sold by this stand-in; every account stays on its plan.</p>"
                        : name == "signup" ? "<p>Accounts are added with the server's --account option or its accounts.txt.</p>"
                        : "<p>Storage server stand-in on this machine.</p>";
            Reply(context, Page(name == "" ? "Home" : name, text), 200, "text/html; charset=utf-8");
        }

        /// <summary>
        /// Update check of the tray (read by Preferences.CheckForUpdates): "N" when the version
        /// sent is not older than the one listed for the application in versions.txt of the data
        /// folder (lines appln=version), else "Y".
        /// </summary>
        void VersionCheck(HttpListenerContext context, NameValueCollection args)
        {
            string file = Path.Combine(Accounts.DataFolder, "versions.txt");
            string latest = File.Exists(file)
                ? File.ReadAllLines(file).Select(l => l.Split(new[] { '=' }, 2)).Where(f => f.Length == 2 && string.Equals(f[0].Trim(), args["appln"], StringComparison.OrdinalIgnoreCase)).Select(f => f[1].Trim()).FirstOrDefault()
                : null;
            Version sent, listed;
            bool newer = latest != null && Version.TryParse(latest, out listed) && (!Version.TryParse(args["version"] ?? "", out sent) || listed > sent);
            Reply(context, newer ? "Y" : "N");
        }

        /// <summary>Error report of the tray (SendErrorReport.SendReport): stored in reports/ of the data folder.</summary>
        void ErrorReport(HttpListenerContext context, NameValueCollection args)
        {
            string folder = Path.Combine(Accounts.DataFolder, "reports");
            Directory.CreateDirectory(folder);
            string file = Path.Combine(folder, "report-" + DateTime.Now.ToString("yyyyMMdd-HHmmss-fff") + ".txt");
            File.WriteAllText(file, "To: " + args["EMAIL"] + "\nFrom: " + args["user_email"] + "\nSubject: " + args["SUBJECT"] + "\n\n" + args["CONTENT"], new UTF8Encoding(false));
            Reply(context, "SUCCESS");
        }

        static string Html(string text)
        {
            return WebUtility.HtmlEncode(text ?? "");
        }

        static string Page(string title, string body)
        {
            return "<!DOCTYPE html><html><head><meta charset=\"utf-8\"><title>" + Html(title) + "</title></head><body><h1>" + Html(title) + "</h1>" + body + "</body></html>";
        }
    }
}
