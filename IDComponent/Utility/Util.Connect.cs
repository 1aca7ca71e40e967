using System;
using System.Security;
using IDComponent.AppResource;
using IDComponent.Connect;

namespace IDComponent.Utility
{
    /// <summary>
    /// The server side of the profile: replies of the account server, the user's server profile
    /// that a login fills, and the proxy choice of the Preferences window.
    /// </summary>
    public partial class Util
    {
        /// <summary>
        /// The value of an attribute of a server reply; sAttribName includes the opening quote
        /// (message=" reads message="SUCCESS"). The name must start a word, so size=" does not
        /// match the end of cumsize=". "" when the reply lacks it.
        /// </summary>
        public static string GetAttributeValue(string sAttribName, string sData)
        {
            if (string.IsNullOrEmpty(sData))
                return "";
            int iPos = -1;
            while ((iPos = sData.IndexOf(sAttribName, iPos + 1, StringComparison.Ordinal)) > 0 && !char.IsWhiteSpace(sData[iPos - 1]))
            {
            }
            if (iPos < 0)
                return "";
            int iStart = iPos + sAttribName.Length;
            int iEnd = sData.IndexOf('"', iStart);
            if (iEnd < 0)
                return "";
            return sData.Substring(iStart, iEnd - iStart).Replace("&lt;", "<").Replace("&gt;", ">").Replace("&quot;", "\"").Replace("&apos;", "'").Replace("&amp;", "&");
        }

        /// <summary>Writes a key of the user's server profile (IBWINSERVERINI in the user's folder).</summary>
        public void WriteUserServerProfile(string sKey, string sValue, string sUserName)
        {
            WriteUserProfile(APPDATA_PATH + IBCOMMON + "\\" + sUserName.Trim() + "\\", ResourceDictionary.Resources.GetResource("IBWINSERVERINI"), ELMERAIDRIVE, sKey, sValue);
        }

        /// <summary>
        /// Reads a key of the user's server profile in sPath + user; when it is empty, signs the
        /// user in so that the server fills the profile, and reads it again. True when a value is found.
        /// </summary>
        public bool ReadServerProfile(string sPath, string sFile, string sSection, string sKey, string sUserName, string sPassword, ref string sValue)
        {
            string sUserPath = sPath + sUserName.Trim() + "\\";
            ReadUserProfile(sUserPath, sFile, sSection, sKey, ref sValue);
            if (sValue == "")
            {
                string sError = "";
                SyncLoginOutData objData = new SyncLoginOutData();
                new Authentication(APPDATA_PATH, EXE_PATH).Cont_login(sUserName, sPassword, GetProxyStatus(), ref sError, ref objData);
                ReadUserProfile(sUserPath, sFile, sSection, sKey, ref sValue);
            }
            return sValue != "";
        }

        /// <summary>True when the Proxy section of the common profile names a proxy server and port.</summary>
        public bool GetProxyStatus()
        {
            string sName = "", sPort = "";
            ReadUserProfile(APPDATA_PATH + IBCOMMON + "\\", IBWINIDRIVEINI, "Proxy", "ProxyName", ref sName);
            ReadUserProfile(APPDATA_PATH + IBCOMMON + "\\", IBWINIDRIVEINI, "Proxy", "ProxyPort", ref sPort);
            return sName != "" && sPort != "";
        }
    }
}
