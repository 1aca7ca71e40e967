using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using IDComponent.AppResource;
using IDComponent.Utility;

namespace IDComponent.Connect
{
    /// <summary>
    /// HTTP client of the account and storage web servers: a GET or form POST whose reply body is
    /// handed back whole (ExecutePost) or line by line (ExecuteRESTAPI). A host that the resource
    /// values name as a key (a host the code writes literally) is sent to the value of that key.
    /// With the proxy flag set, the proxy of the Proxy section of the common profile is used.
    /// </summary>
    public class HttpConnect
    {
        /// <summary>Receives one line of a REST reply.</summary>
        public delegate void AuthListOutputHandler(string line);

        /// <summary>Raised for each non-empty line of an ExecuteRESTAPI reply.</summary>
        public event AuthListOutputHandler AuthListOutputReceived;

        static int running;

        /// <summary>True while any request of this class runs.</summary>
        public static bool InProgress
        {
            get { return running > 0; }
        }

        Util objUtil;

        public HttpConnect(string appPath, string exePath)
        {
            objUtil = new Util(appPath, exePath);
        }

        /// <summary>
        /// Sends sData to host + sPath: in the body of a form POST, or after the query of a GET
        /// (sMethod, any case). sResponse is the reply body, also for an error status; the result
        /// is true only for a success status.
        /// </summary>
        public bool ExecutePost(string sHost, string sPath, string sData, bool bProxy, string sMethod, out string sResponse)
        {
            sResponse = "";
            bool bGet = string.Equals(sMethod, "GET", StringComparison.OrdinalIgnoreCase);
            Interlocked.Increment(ref running);
            try
            {
                HttpWebRequest request = CreateRequest(sHost, bGet ? AppendQuery(sPath, sData) : sPath, bProxy);
                if (!bGet)
                {
                    byte[] body = Encoding.UTF8.GetBytes(sData ?? "");
                    request.Method = "POST";
                    request.ContentType = "application/x-www-form-urlencoded";
                    request.ContentLength = body.Length;
                    using (Stream stream = request.GetRequestStream())
                        stream.Write(body, 0, body.Length);
                }
                using (HttpWebResponse response = GetResponse(request))
                using (var reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                {
                    sResponse = reader.ReadToEnd();
                    return (int)response.StatusCode < 300;
                }
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in HttpConnect.ExecutePost " + sHost + sPath + ": " + ex.Message);
                return false;
            }
            finally
            {
                Interlocked.Decrement(ref running);
            }
        }

        /// <summary>
        /// GETs host + sPath + sQuery and raises AuthListOutputReceived for each non-empty line of
        /// a successful reply, as it arrives; false for a failed request or an error status.
        /// </summary>
        public bool ExecuteRESTAPI(string sHost, string sPath, string sQuery, bool bProxy)
        {
            Interlocked.Increment(ref running);
            try
            {
                using (HttpWebResponse response = GetResponse(CreateRequest(sHost, AppendQuery(sPath, sQuery), bProxy)))
                {
                    if ((int)response.StatusCode >= 300)
                        return false;
                    using (var reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                    {
                        string line;
                        while ((line = reader.ReadLine()) != null)
                        {
                            if (line.Trim() != "" && AuthListOutputReceived != null)
                                AuthListOutputReceived(line.Trim());
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in HttpConnect.ExecuteRESTAPI " + sHost + sPath + ": " + ex.Message);
                return false;
            }
            finally
            {
                Interlocked.Decrement(ref running);
            }
        }

        static string AppendQuery(string sPath, string sQuery)
        {
            if (string.IsNullOrEmpty(sQuery))
                return sPath;
            if (!sPath.Contains("?"))
                return sPath + "?" + sQuery;
            return sPath.EndsWith("?") || sPath.EndsWith("&") ? sPath + sQuery : sPath + "&" + sQuery;
        }

        HttpWebRequest CreateRequest(string sHost, string sPath, bool bProxy)
        {
            string sMapped = ResourceDictionary.Resources.GetResource(sHost.Trim());
            if (sMapped != "")
                sHost = sMapped;
            string sUrl = (sHost.Contains("://") ? sHost.TrimEnd('/') : "http://" + sHost.Trim().TrimEnd('/')) + sPath;
            var request = (HttpWebRequest)WebRequest.Create(sUrl);
            request.Proxy = bProxy ? GetProxy() : null;
            request.Timeout = 120000;
            return request;
        }

        /// <summary>The reply, also for an error status (a WebException that carries one).</summary>
        static HttpWebResponse GetResponse(HttpWebRequest request)
        {
            try
            {
                return (HttpWebResponse)request.GetResponse();
            }
            catch (WebException ex)
            {
                if (ex.Response == null)
                    throw;
                return (HttpWebResponse)ex.Response;
            }
        }

        /// <summary>
        /// The proxy the Preferences window stores in the Proxy section of the common profile:
        /// ProxyName and ProxyPort, with ProxyUser and the password file ibpwtemptxt when set.
        /// </summary>
        IWebProxy GetProxy()
        {
            string sCommon = objUtil.APPDATA_PATH + objUtil.IBCOMMON + "\\";
            string sName = "", sPort = "", sUser = "", sPassword = "";
            objUtil.ReadUserProfile(sCommon, objUtil.IBWINIDRIVEINI, "Proxy", "ProxyName", ref sName);
            objUtil.ReadUserProfile(sCommon, objUtil.IBWINIDRIVEINI, "Proxy", "ProxyPort", ref sPort);
            if (sName == "" || sPort == "")
                return null;
            var proxy = new WebProxy(sName, int.Parse(sPort));
            objUtil.ReadUserProfile(sCommon, objUtil.IBWINIDRIVEINI, "Proxy", "ProxyUser", ref sUser);
            if (sUser != "")
            {
                objUtil.Read_File(sCommon, "ibpwtemptxt", ref sPassword);
                proxy.Credentials = new NetworkCredential(sUser, Util.DecryptPwd(sPassword));
            }
            return proxy;
        }
    }
}
