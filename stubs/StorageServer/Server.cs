// Stand-in for the product's storage and account web servers (account login, e-mail lookup,
// encryption-key setup, remote browse, file download, web links, share, version check, error
// report and the transfer engine's file calls). It is not the product's server: a small HTTP
// server on 127.0.0.1 that keeps accounts and their stored files in a data folder and answers in
// the formats the client's own parsers read (Client.Utility.Parser, Login.ConfigInfoParsing,
// FolderBrowserModel, ...).
//
// How a new kind of request is added:
//   1. Write the handler in the partial file of its area (AccountRequests.cs for accounts and web
//      links, Files.cs for the transfer engine's file calls) as
//          void MyCall(HttpListenerContext context, NameValueCollection args)
//      `args` holds the query string and a form-encoded body (uid, pwd, p, ...); a handler that
//      takes a raw body (an upload) reads context.Request.InputStream itself and is sent a body
//      of another content type.
//   2. Register its path in that area's Add*Requests method: requests["/torbetor/myCall"] = MyCall;
//      (the path without the query; the dispatch in Handle looks it up case-insensitively).
//      Files.cs implements the partial method AddFileRequests for its own paths.
//   3. Answer with Reply(context, text) or, for file data, ReplyFile / the response stream. Use
//      Authenticate(context, args) for calls that carry uid and pwd, and Accounts.ResolvePath to
//      map a remote path into the account's data folder.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;

namespace StorageServer
{
    /// <summary>
    /// The HTTP front: listens on 127.0.0.1:port and sends each request to the handler registered
    /// for its path.
    /// </summary>
    public partial class Server
    {
        /// <summary>Port used when the command line names none; the resource values use it too.</summary>
        public const int DefaultPort = 8642;

        public readonly int Port;
        public readonly AccountStore Accounts;
        readonly HttpListener listener = new HttpListener();
        readonly Dictionary<string, Action<HttpListenerContext, NameValueCollection>> requests =
            new Dictionary<string, Action<HttpListenerContext, NameValueCollection>>(StringComparer.OrdinalIgnoreCase);

        public Server(int port, string dataFolder)
        {
            Port = port;
            Accounts = new AccountStore(dataFolder);
            AddAccountRequests();
            AddFileRequests();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        }

        /// <summary>The transfer engine's file calls, in Files.cs.</summary>
        partial void AddFileRequests();

        /// <summary>Starts listening; each request is served on a pool thread.</summary>
        public void Start()
        {
            listener.Start();
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context;
                    try { context = listener.GetContext(); }
                    catch (Exception) { break; }
                    ThreadPool.QueueUserWorkItem(_ => Handle(context));
                }
            }) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            listener.Stop();
        }

        void Handle(HttpListenerContext context)
        {
            try
            {
                Action<HttpListenerContext, NameValueCollection> handler;
                string path = context.Request.Url.AbsolutePath;
                if (path.Length > 1)
                    path = path.TrimEnd('/');
                if (!requests.TryGetValue(path, out handler))
                {
                    Reply(context, "Error: unknown request " + path, 404);
                    return;
                }
                handler(context, ReadArgs(context.Request));
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(context.Request.Url + ": " + ex);
                try { Reply(context, "Error: " + ex.Message, 500); } catch (Exception) { }
            }
            finally
            {
                try { context.Response.Close(); } catch (Exception) { }
            }
        }

        /// <summary>The query string, plus the body when it is form-encoded.</summary>
        static NameValueCollection ReadArgs(HttpListenerRequest request)
        {
            NameValueCollection args = HttpUtility.ParseQueryString(request.Url.Query, Encoding.UTF8);
            if (request.HasEntityBody && (request.ContentType ?? "").StartsWith("application/x-www-form-urlencoded", StringComparison.OrdinalIgnoreCase))
            {
                using (var reader = new StreamReader(request.InputStream, Encoding.UTF8))
                    args.Add(HttpUtility.ParseQueryString(reader.ReadToEnd(), Encoding.UTF8));
            }
            return args;
        }

        /// <summary>Sends a UTF-8 text reply.</summary>
        public static void Reply(HttpListenerContext context, string text, int status = 200, string contentType = "text/plain; charset=utf-8")
        {
            byte[] data = Encoding.UTF8.GetBytes(text);
            context.Response.StatusCode = status;
            context.Response.ContentType = contentType;
            context.Response.ContentLength64 = data.Length;
            context.Response.OutputStream.Write(data, 0, data.Length);
        }

        /// <summary>Sends a stored file as the reply body.</summary>
        public static void ReplyFile(HttpListenerContext context, string file)
        {
            context.Response.ContentType = "application/octet-stream";
            using (FileStream stream = File.OpenRead(file))
            {
                context.Response.ContentLength64 = stream.Length;
                stream.CopyTo(context.Response.OutputStream);
            }
        }

        /// <summary>
        /// The account named by uid whose password is pwd, or null after replying 401 with an error
        /// element (message="ERROR").
        /// </summary>
        public Account Authenticate(HttpListenerContext context, NameValueCollection args)
        {
            Account account = Accounts.Find(args["uid"]);
            if (account == null || account.Password != (args["pwd"] ?? ""))
            {
                Reply(context, Element("data", "message", "ERROR", "desc", "Invalid username or password."), 401);
                return null;
            }
            return account;
        }

        /// <summary>One self-closing element, e.g. Element("data", "message", "SUCCESS") gives &lt;data message="SUCCESS" /&gt;.</summary>
        public static string Element(string name, params object[] attributes)
        {
            var text = new StringBuilder("<" + name);
            for (int i = 0; i + 1 < attributes.Length; i += 2)
                text.Append(" " + attributes[i] + "=\"" + System.Security.SecurityElement.Escape(Convert.ToString(attributes[i + 1])) + "\"");
            return text.Append(" />").ToString();
        }
    }
}
