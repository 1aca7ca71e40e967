using IDComponent.BackupRestore;
using IDComponent.Utility;

namespace IDComponent.WebDAV
{
    /// <summary>
    /// One item of a remote folder listing.
    /// </summary>
    public class WebDavResource
    {
        public string Name = "";
        public string Path = "";
        public long Size;
        public bool IsFolder;
    }

    /// <summary>
    /// Requests on the account's files for rsync accounts, answered by the storage server.
    /// </summary>
    public class WebDavOperations
    {
        private readonly string m_AppPath;
        private readonly string m_ExePath;

        public WebDavOperations(string appPath, string exePath)
        {
            m_AppPath = appPath;
            m_ExePath = exePath;
        }

        /// <summary>
        /// Runs the request named by rParam.OpType; for getfoldersize sMessage becomes the bytes
        /// stored under rParam.sSourcePath.
        /// </summary>
        public void WebDav_GetData(ref RSyncParameters rParam, ref string sMessage)
        {
            if (rParam.OpType.getfoldersize)
            {
                IFileStore store = TORBETOROperations.OpenStore(1, "", rParam.sUsername, rParam.sPassword);
                sMessage = store.Size(TORBETOROperations.StorePath(rParam.sSourcePath, "")).GetValue(0).ToString();
            }
        }
    }
}
