/*
 * Reads the current user's browser proxy from the registry and splits the chosen entry into host
 * and port.
 */
using System;
using Microsoft.Win32;

namespace IDComponent.Utility.UNC
{
    /// <summary>Common network helpers.</summary>
    public static class ClsCommon
    {
        /// <summary>
        /// The proxy the system browser uses: Internet Settings ProxyEnable/ProxyServer ("host:port", or
        /// "http=host:port;..." per protocol). False when no proxy is set.
        /// </summary>
        public static bool GetProxyFromIE(ref string server, ref string port)
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Internet Settings"))
            {
                if (key == null || Convert.ToInt32(key.GetValue("ProxyEnable", 0)) != 1)
                    return false;
                string proxy = key.GetValue("ProxyServer", "") as string ?? "";
                // Takes the first entry with no protocol prefix, or the http one;
                // "ftp=f:21;http=h:8080" gives "h:8080". When none matches, the whole string is
                // kept.
                foreach (string part in proxy.Split(';'))
                    if (!part.Contains("=") || part.StartsWith("http="))
                    {
                        // For an entry without "=", IndexOf gives -1, so the whole entry is kept.
                        proxy = part.Substring(part.IndexOf('=') + 1);
                        break;
                    }
                int colon = proxy.LastIndexOf(':');
                // An empty ProxyServer counts as no proxy, even when ProxyEnable is 1.
                if (proxy.Length == 0)
                    return false;
                // Splits at the last colon; with none, the port is "80".
                server = colon > 0 ? proxy.Substring(0, colon) : proxy;
                port = colon > 0 ? proxy.Substring(colon + 1) : "80";
                return true;
            }
        }
    }
}
