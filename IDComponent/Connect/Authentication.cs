using System;
using System.IO;
using IDComponent.AppResource;
using IDComponent.Utility;

namespace IDComponent.Connect
{
    /// <summary>
    /// Signs an account in at the account server (resource Server) and stores what the server
    /// reports about it in the user's server profile: status, type, plan, quota and use,
    /// encryption-key state and the server that holds its data.
    /// </summary>
    public class Authentication
    {
        /// <summary>Set for a login of the sync side; sent to the server as sync=1.</summary>
        public bool bSync;

        Util objUtil;

        public Authentication(string logPath, string exePath)
        {
            objUtil = new Util(logPath, exePath);
        }

        /// <summary>
        /// Signs in; true on success. On failure sErrorMsg holds the server's reason ("" when the
        /// server could not be reached), and a status the server reports (ACCSTATUS C, E or M)
        /// is stored all the same, so that the caller can word its message.
        /// </summary>
        public bool Cont_login(string sUserName, string sPassword, bool bProxy, ref string sErrorMsg, ref SyncLoginOutData objOutData)
        {
            string sReply;
            sErrorMsg = "";
            sUserName = sUserName.Trim();
            new HttpConnect(objUtil.APPDATA_PATH, objUtil.EXE_PATH).ExecutePost(ResourceDictionary.Resources.GetResource("Server"), "/torbetor/login?",
                "uid=" + Uri.EscapeDataString(sUserName) + "&pwd=" + Uri.EscapeDataString(sPassword) + (bSync ? "&sync=1" : ""), bProxy, "POST", out sReply);
            string sMessage = Util.GetAttributeValue("message=\"", sReply);
            if (sMessage == "")
            {
                objUtil.Write_Trace("Cont_login: no reply from the account server for " + sUserName);
                return false;
            }
            Directory.CreateDirectory(objUtil.APPDATA_PATH + objUtil.IBCOMMON + "\\" + sUserName);
            string sStatus = Util.GetAttributeValue("accstatus=\"", sReply);
            if (sStatus != "")
                objUtil.WriteUserServerProfile("ACCSTATUS", sStatus, sUserName);
            if (sMessage != "SUCCESS")
            {
                sErrorMsg = Util.GetAttributeValue("desc=\"", sReply);
                return false;
            }
            objUtil.WriteUserServerProfile("ACCTYPE", Util.GetAttributeValue("acctype=\"", sReply), sUserName);
            objUtil.WriteUserServerProfile("PLAN", Util.GetAttributeValue("plan=\"", sReply), sUserName);
            objUtil.WriteUserServerProfile("TQUOTA", Util.GetAttributeValue("quota=\"", sReply), sUserName);
            objUtil.WriteUserServerProfile("USPACEBYTES", Util.GetAttributeValue("usedquota=\"", sReply), sUserName);
            objUtil.WriteUserServerProfile("KEYSTATUS", Util.GetAttributeValue("configstatus=\"", sReply), sUserName);
            objUtil.WriteUserServerProfile("KEYTYPE", Util.GetAttributeValue("configtype=\"", sReply), sUserName);
            objUtil.WriteUserServerProfile("QUOTASERVER", Util.GetAttributeValue("webserver=\"", sReply), sUserName);
            objUtil.WriteUserServerProfile("SERVERNAME", Util.GetAttributeValue("webserver=\"", sReply), sUserName);
            objOutData.strMappedSyncUser = Util.GetAttributeValue("syncuser=\"", sReply);
            objOutData.strMappedSyncUserPwd = Util.GetAttributeValue("syncpwd=\"", sReply);
            return true;
        }
    }
}
