/*
 * Implements IFileStore against a storage server over HTTP, one request per public call. Request
 * builds the URL: the call name under evs/, then the account name and password, then escaped
 * name/value pairs. Most methods pass that request to Call, which sends an optional UTF-8 body and
 * turns an error reply into an IOException. Entries parses file-listing replies line by line into
 * StoreEntry values, while Rename, Size and Quota read a bare value instead. Put and Get stream
 * file contents and carry the last write time as UTC ticks, so a download restores the time sent
 * at upload.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using IDComponent.Utility;

namespace IDComponent.BackupRestore
{
    /// <summary>
    /// The account's files on the storage server: each call is one HTTP request to its file calls
    /// (/evs/&lt;call&gt;), signed in with the account's name and password (uid, pwd).
    /// </summary>
    public class RemoteFileStore : IFileStore
    {
        private readonly string m_Server;
        private readonly string m_User;
        private readonly string m_Password;

        /// <param name="server">Base address of the server, e.g. http://127.0.0.1:8080/</param>
        public RemoteFileStore(string server, string user, string password)
        {
            m_Server = server.EndsWith("/") ? server : server + "/";
            m_User = user;
            m_Password = password;
        }

        private HttpWebRequest Request(string call, string method, params string[] query)
        {
            // The credentials go into every URL, and a null name or password is sent as empty.
            StringBuilder url = new StringBuilder(m_Server + "evs/" + call + "?uid=" + Uri.EscapeDataString(m_User ?? "") + "&pwd=" + Uri.EscapeDataString(m_Password ?? ""));
            // query holds name/value pairs, and a trailing name without a value is dropped. Only
            // values are escaped, e.g. ("path", "/a b") appends "&path=%2Fa%20b".
            for (int i = 0; i + 1 < query.Length; i += 2)
            {
                url.Append("&").Append(query[i]).Append('=').Append(Uri.EscapeDataString(query[i + 1] ?? ""));
            }
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url.ToString());
            request.Method = method;
            // With no proxy set, the request goes straight to the server.
            request.Proxy = null;
            return request;
        }

        /// <summary>
        /// Sends a request with an optional body and returns the response text; a refused request
        /// throws with the server's reason.
        /// </summary>
        private string Call(HttpWebRequest request, string body = null)
        {
            // Only the POST calls that list paths pass a body; GET calls send none.
            if (body != null)
            {
                byte[] data = Encoding.UTF8.GetBytes(body);
                request.ContentLength = data.Length;
                using (Stream stream = request.GetRequestStream())
                {
                    stream.Write(data, 0, data.Length);
                }
            }
            try
            {
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                {
                    string text = reader.ReadToEnd();
                    // A success status can still carry message="ERROR", so the reply text is
                    // checked as well.
                    if (text.Contains("message=\"ERROR\""))
                    {
                        throw new IOException(Util.GetAttributeValue("desc=\"", text));
                    }
                    return text;
                }
            }
            catch (WebException ex) when (ex.Response != null)
            {
                using (StreamReader reader = new StreamReader(ex.Response.GetResponseStream(), Encoding.UTF8))
                {
                    string text = reader.ReadToEnd();
                    throw new IOException(text.Contains("desc=\"") ? Util.GetAttributeValue("desc=\"", text) : text, ex);
                }
            }
        }

        private static List<StoreEntry> Entries(string text)
        {
            // Blank lines and lines that StoreEntry.Parse rejects with null are skipped, so an
            // empty reply yields an empty list.
            return text.Split('\n').Where(l => l.Trim() != "").Select(StoreEntry.Parse).Where(e => e != null).ToList();
        }

        public StoreEntry Stat(string path)
        {
            // null when the server lists no entry for the path.
            return Entries(Call(Request("stat", "GET", "path", path))).FirstOrDefault();
        }

        public StoreEntry Put(string path, string localFile)
        {
            // mtime is the local file's UTC write time in ticks; Get reads it back from the
            // X-Mtime header.
            HttpWebRequest request = Request("upload", "POST", "path", path, "mtime", File.GetLastWriteTimeUtc(localFile).Ticks.ToString());
            // Unbuffered streaming needs ContentLength set before the request stream is opened,
            // which the next line does.
            request.AllowWriteStreamBuffering = false;
            request.ContentLength = new FileInfo(localFile).Length;
            using (Stream stream = request.GetRequestStream())
            using (FileStream file = new FileStream(localFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
            {
                file.CopyTo(stream);
            }
            return Entries(Call(request)).FirstOrDefault();
        }

        public bool Get(string path, int version, string localFile)
        {
            HttpWebRequest request = Request("download", "GET", "path", path, "ver", version.ToString());
            try
            {
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                {
                    // The folder and file are made only after a successful response, so a missing
                    // version leaves nothing on disk.
                    Directory.CreateDirectory(Path.GetDirectoryName(localFile));
                    using (Stream stream = response.GetResponseStream())
                    using (FileStream file = File.Create(localFile))
                    {
                        stream.CopyTo(file);
                    }
                    File.SetLastWriteTimeUtc(localFile, new DateTime(long.Parse(response.Headers["X-Mtime"]), DateTimeKind.Utc));
                    return true;
                }
            }
            catch (WebException ex) when (ex.Response is HttpWebResponse && ((HttpWebResponse)ex.Response).StatusCode == HttpStatusCode.NotFound)
            {
                return false;
            }
        }

        public List<StoreEntry> List(string folder)
        {
            return Entries(Call(Request("list", "GET", "path", folder)));
        }

        public List<StoreEntry> Search(string folder, string pattern, bool trash)
        {
            return Entries(Call(Request("search", "GET", "path", folder, "pattern", pattern, "trash", trash ? "1" : "0")));
        }

        public List<StoreEntry> Versions(string path)
        {
            return Entries(Call(Request("versions", "GET", "path", path)));
        }

        public List<StoreEntry> Delete(IEnumerable<string> paths)
        {
            // The paths go one per line in the POST body, not in the query.
            return Entries(Call(Request("delete", "POST"), string.Join("\n", paths)));
        }

        public List<StoreEntry> MoveToOriginal(IEnumerable<string> paths)
        {
            return Entries(Call(Request("mto", "POST"), string.Join("\n", paths)));
        }

        public List<StoreEntry> Purge(IEnumerable<string> paths)
        {
            return Entries(Call(Request("purge", "POST"), string.Join("\n", paths)));
        }

        public bool Rename(string path, string newPath)
        {
            // The server answers "1" when the rename succeeded.
            return Call(Request("rename", "GET", "path", path, "to", newPath)).Trim() == "1";
        }

        public long[] Size(string folder)
        {
            // The reply is tab-separated integers, e.g. "10\t20" gives [10, 20].
            return Call(Request("size", "GET", "path", folder)).Trim().Split('\t').Select(long.Parse).ToArray();
        }

        public long[] Quota()
        {
            return Call(Request("quota", "GET")).Trim().Split('\t').Select(long.Parse).ToArray();
        }
    }
}
