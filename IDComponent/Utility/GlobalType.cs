namespace IDComponent.Utility
{
    /// <summary>
    /// The data types handed to the transfer engine (TORBETOROperations) and to the backup runner.
    /// </summary>
    public static class GlobalType
    {
        /// <summary>
        /// The local index database settings of a session.
        /// </summary>
        public class LocalDatabase
        {
            public string sDatabaseFile = "";
        }

        /// <summary>
        /// One flag per engine operation; TORBETOROperations.InitializeOpStruct sets the one named by
        /// the operation type.
        /// </summary>
        public class OperationTypes
        {
            public bool backup;
            public bool restore;
            public bool authlist;
            public bool search;
            public bool versions;
            public bool getfoldersize;
            public bool getquotasize;
            public bool getquotafrom;
            public bool mto;
            public bool delete;
            public bool rename;
            public bool bandwidth_up;
            public bool bandwidth_dn;
            public bool reindex;
            public bool stringencodekey;
        }

        /// <summary>
        /// Search and paging options: search or Trash selects the list, nStartVal and nMaxLimit page
        /// it when Limit is set; delete marks a search made to find an item's stored path.
        /// </summary>
        public class SearchMethods
        {
            public bool search;
            public bool Trash;
            public bool Limit;
            public bool delete;
            public long nStartVal;
            public int nMaxLimit;
        }

        /// <summary>
        /// The item to rename (sOldName) and its new name (sNewName), both as stored paths.
        /// </summary>
        public class RenameDetail
        {
            public string sOldName = "";
            public string sNewName = "";
        }

        /// <summary>
        /// The parameters of one backup or restore run (IDComponent.BackupRestore.Backup.DoBackup).
        /// </summary>
        public class StructParams
        {
            public string sUsername = "";
            public string sPassword = "";
            public string sPvtKey = "";
            public string sSourcePath = "";
            public string sDestination = "";
            public int nRetryCnt;
            public string sCLUTempPath = "";
            public string sOpType = "";
            public string OpName = "";
            public bool bProxy;
            public string sCLUCloseFile = "";
            public string sAppDataPath = "";
            public string sExePath = "";
            public string sVSSTemp = "";
            public string sBWFile = "";
            public short nAppID;
            public string sPortablePath = "";
            public string sSessionFile = "";
            public bool bRsync;
            public string sPortNum = "";
            public string sBksetFile = "";
            public string sCuttoffTime = "";
            public string sRestoreVersion = "";
            public bool bNoMirrorTrf;
            public bool bDoubleEngine;
            public bool bRsyncEncStorage;
            public string sNoMirrorPath = "";
        }
    }

    /// <summary>
    /// The engine's settings for one call: the application type (2 and 3 work on a portable folder;
    /// 0, not set, works on the portable folder when one is given), that folder, and the abort and
    /// cancel state.
    /// </summary>
    public class TORBETORGlobals
    {
        public int IDRIVEAPPLICATION;
        public string sPortablePath = "";
        public bool OPER_ABORT;
        public bool OPER_CANCEL;
    }

    /// <summary>
    /// The parameters of a WebDAV request (IDComponent.WebDAV.WebDavOperations).
    /// </summary>
    public class RSyncParameters
    {
        public GlobalType.OperationTypes OpType = new GlobalType.OperationTypes();
        public string sUsername = "";
        public string sPassword = "";
        public bool proxy;
        public string sSourcePath = "";
        public string sDestination = "";
        public string sPORT = "";
    }
}
