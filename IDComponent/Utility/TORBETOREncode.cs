using System;
using System.IO;
using System.Text;

namespace IDComponent.Utility
{
    /// <summary>
    /// The engine's "stringencodekey" operation: turns the private key the user entered (file
    /// ibwtemptxt of the user's folder) into the encoded key file the transfers use (ibwtempenctxt).
    /// </summary>
    public class TORBETOREncode
    {
        private readonly string m_Username;
        private readonly string m_OpType;
        private readonly Util m_Util;
        private readonly int m_AppType;
        private readonly bool m_Rsync;

        public TORBETOREncode(string sUsername, string sOpType, Util objUtil, int nAppType, bool bRsync)
        {
            m_Username = sUsername;
            m_OpType = sOpType;
            m_Util = objUtil;
            m_AppType = nAppType;
            m_Rsync = bRsync;
        }

        public void cont_TORBETOREncode()
        {
            string folder = Path.Combine(m_Util.APPDATA_PATH.Replace('\\', '/'), AppResource.ResourceDictionary.Resources.GetResource("IBCOMMON"), m_Username);
            string keyFile = Path.Combine(folder, "ibwtemptxt");
            if (m_OpType == "stringencodekey" && File.Exists(keyFile))
            {
                string key = File.ReadAllText(keyFile).Trim();
                File.WriteAllText(Path.Combine(folder, "ibwtempenctxt"), Convert.ToBase64String(Encoding.UTF8.GetBytes(key)));
            }
        }
    }
}
