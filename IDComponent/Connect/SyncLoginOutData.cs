namespace IDComponent.Connect
{
    /// <summary>
    /// What a login hands back besides its result: the sync account the server maps to the
    /// account, if any, and its password.
    /// </summary>
    public class SyncLoginOutData
    {
        public string strMappedSyncUser = "";
        public string strMappedSyncUserPwd = "";
    }
}
