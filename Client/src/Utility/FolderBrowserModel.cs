/*
 * Provides a tree model that lists local folders and remote account folders. For local trees,
 * GetChildren builds the "My Local" level from extra folders, drive roots and registry network
 * entries, lists other folders with FindFirstFile/FindNextFile, and caches each list by item path.
 * For remote trees, GetChildren names the output, error, terminate and argument files, and
 * StartCLUThread runs GetAuthList on a new thread; it calls either a REST browse endpoint or
 * ExecuteThread. Each output line reaches threadExecute_AuthListOutputReceived, which sorts items
 * into buckets that AddNodesToTreeView raises as NodesInserted, using the shared strPath and
 * parentNode. TORBETORResponseReceived then sets bDataReceiveCompleted, copies the output to a
 * per-folder file and restores the UI. "More..." items later read that output back in 1024000-byte
 * pages.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.IO;
using System.Collections;
using TreeView.Controls.Tree;
using IDComponent.Utility;
using ListViewControl;
using System.Linq;
using IDComponent.Connect;
using IDComponent.WebDAV;
using Client.TreeViews;
using Client.ClientTORBETOROperations;
using Device = Client.Utility.Device;

namespace Client.Utility
{
    /// <summary>
    /// Tree model behind both the local and remote tree views. It serves a level through
    /// GetChildren or, for remote listings, through NodesInserted events, and treats only FileItem
    /// nodes as leaves.
    /// </summary>
    public class FolderBrowserModel : ITreeModel
    {
        #region Customized Data structure definitions
        /// <summary>
        /// Managed copy of the Win32 find-data record, laid out in sequence with Unicode strings so
        /// FindFirstFile and FindNextFile can fill it through their out parameter.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct WIN32_FIND_DATA
        {
            /// <summary>
            /// Typed as the FileAttributes enum, so the directory test below can use
            /// FileAttributes.Directory directly.
            /// </summary>
            public FileAttributes dwFileAttributes;
            public System.Runtime.InteropServices.FILETIME ftCreationTime;
            public System.Runtime.InteropServices.FILETIME ftLastAccessTime;
            /// <summary>
            /// The only time stamp read here; GetLocalFolderContents turns it into the item's Date
            /// text.
            /// </summary>
            public System.Runtime.InteropServices.FILETIME ftLastWriteTime;
            /// <summary>
            /// The high and low halves are joined into one 64-bit size for files.
            /// </summary>
            public UInt32 nFileSizeHigh;
            public UInt32 nFileSizeLow;
            public UInt32 dwReserved0;
            public UInt32 dwReserved1;
            /// <summary>
            /// Fixed inline character buffer, marshaled into a string; its length comes from
            /// MAX_PATH below.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MAX_PATH)]
            public string cFileName;
            /// <summary>
            /// Short-name buffer; it is filled by the API but not read in this class.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MAX_ALTERNATE)]
            public string cAlternate;
        }
        #endregion

        #region PInvoke Definition
        /// <summary>
        /// Starts a directory search and returns a search handle, or INVALID_HANDLE_VALUE (-1) when
        /// nothing matches or the path fails; on success it also fills the first entry.
        /// </summary>
        [DllImport("kernel32", EntryPoint="FindFirstFile", CharSet=CharSet.Unicode)]
        public static extern IntPtr FindFirstFile(string lpFileName, out WIN32_FIND_DATA lpFindFileData);

        /// <summary>
        /// Advances the search handle to the next entry and returns false once there are none left,
        /// which ends the do-while loop in GetLocalFolderContents.
        /// </summary>
        [DllImport("kernel32", EntryPoint="FindNextFile", CharSet=CharSet.Unicode)]
        public static extern bool FindNextFile(IntPtr hFindFile, out WIN32_FIND_DATA lpFindFileData);
        
        /// <summary>
        /// Releases a handle from FindFirstFile; it is called once, and only for a valid handle.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern bool FindClose(IntPtr hFindFile);
        
        /// <summary>
        /// Returns the attribute bits of a path, or -1 when the query fails.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Auto)]
        private static extern int GetFileAttributes(string lpFileName);

        /// <summary>
        /// Layout of the record that arrives with WM_COPYDATA; pReceiveMsg copies it out of lParam.
        /// </summary>
        public struct COPYDATASTRUCT
        {
            public IntPtr dwData; //Any value the sender chooses.
            public int cbData; //The count of bytes in the message.
            public IntPtr lpData; //The address of the message.
        }

        /// <summary>
        /// With GWL_WNDPROC this replaces a window's procedure and returns the previous one, which
        /// pHook keeps in lpPrevWndProc.
        /// </summary>
        [DllImport("user32", EntryPoint = "SetWindowLong", SetLastError = true)]
        private static extern int SetWindowLong(IntPtr hWnd, int nIndex, int newProc);

        /// <summary>
        /// Passes a message on to the window procedure that fWindowProc replaced.
        /// </summary>
        [DllImport("user32")]
        private static extern int CallWindowProc(int lpPrevWndFunc, int hWnd, int Msg, IntPtr wParam, IntPtr lParam);
        #endregion

        #region Constant definition
        /// <summary>
        /// Character count of the inline cFileName buffer; changing it changes the marshaled size
        /// of WIN32_FIND_DATA.
        /// </summary>
        public const int MAX_PATH = 3072;
        /// <summary>
        /// Character count of the cAlternate buffer.
        /// </summary>
        public const int MAX_ALTERNATE = 14;
        /// <summary>
        /// Same bit value as FileAttributes.Directory (0x10).
        /// </summary>
        public const int FILE_ATTRIBUTE_DIRECTORY = 0x00000010;
        #endregion

        #region Data Members
        /// <summary>
        /// Window-procedure signature; an instance is turned into a native function pointer in
        /// pHook.
        /// </summary>
        private delegate int Win32WndProc( Int32 hWnd, Int32 msg, IntPtr Wparam, IntPtr lparam);
        #endregion

        #region Data Members

        /// <summary>
        /// Looked up again from Application.OpenForms at the start of every GetChildren call, so it
        /// is null when no "Main_UI" form is open; remote listings use it for FormatSize and for
        /// enabling the tree.
        /// </summary>
        Client.Forms.Main_UI m_mainUI;
        long nLUniqueCount = 0;
        /// <summary>
        /// Chooses the behaviour: GetChildren takes the remote branch for any type containing
        /// "remote" in any case, but only the exact value "Remote" gets file entries, the
        /// non-_Browser work-file names and the UI busy state.
        /// </summary>
        private string m_TreeType = "Local";
        /// <summary>
        /// Set false when a listing starts and true in TORBETORResponseReceived. GetChildren polls it to
        /// know when the background listing has ended.
        /// </summary>
        bool bDataReceiveCompleted;
        /// <summary>
        /// Its AuthListOutputReceived event is wired to threadExecute_AuthListOutputReceived in
        /// both constructors, so ExecuteThread listings feed the same buckets as HTTP listings.
        /// </summary>
        ExecuteThread threadExecute;
        readonly static object _lockobject = new object();                
        /// <summary>
        /// The value FindFirstFile returns on failure, compared before looping and before
        /// FindClose.
        /// </summary>
        IntPtr INVALID_HANDLE_VALUE = (IntPtr)(-1);
        /// <summary>
        /// False while an expansion or listing is under way; GetOperationFinished reports it to
        /// callers.
        /// </summary>
        bool OPER_EXPAND_COMPLETE = true;
        /// <summary>
        /// Extra folder paths shown first under "My Local"; duplicates are removed each time that
        /// level is listed, and empty strings are skipped.
        /// </summary>
        public List<string> EnumMyFilesSet = new List<string>();
		IDComponent.Utility.GlobalType.OperationTypes strucOptType = new IDComponent.Utility.GlobalType.OperationTypes();
        List<WebDavResource> m_lstWebDavResource;
        /// <summary>
        /// Children by item path, with "ROOT" for the top level. This class only adds to it, and
        /// only in the local branch, so a local folder listed once is returned from here on every
        /// later expansion.
        /// </summary>
        public Dictionary<string, List<BaseItem>> _cache = new Dictionary<string, List<BaseItem>>();
        bool bParse = true;
        bool bFailAuthlist = false;
        string sOutlookExpPath;
        string sOutlookPath;
        int BRIVEDOR_APPLICATION;
        Node tmpNode;
        /// <summary>
        /// Reports progress whose UserState is raised as NodesChanged for that item; GetChildren
        /// starts it whenever it is idle after a listing.
        /// </summary>
        System.ComponentModel.BackgroundWorker _worker;
        /// <summary>
        /// Collects every item returned by a local listing that was not already cached.
        /// </summary>
        List<BaseItem> _itemsToRead;
        /// <summary>
        /// These four resource names are filled lazily by SetMemberVariables and then used to build
        /// the INI paths that GetAuthList and GetDeviceList read.
        /// </summary>
        string IBWINSERVERINI = string.Empty;
        string IBWINIDRIVEINI = string.Empty;
        string ELMERAIDRIVE = string.Empty;
        string IBCOMMON = string.Empty;

        #endregion

        #region Constructor
        /// <summary>
        /// Fetches each resource name only while its field is still empty, so calling it again
        /// costs nothing once all four are set.
        /// </summary>
        void SetMemberVariables()
        {
            if(string.IsNullOrEmpty(IBWINSERVERINI))
                IBWINSERVERINI = IDComponent.AppResource.ResourceDictionary.Resources.GetResource("IBWINSERVERINI");
            if (string.IsNullOrEmpty(IBWINIDRIVEINI))
                IBWINIDRIVEINI = IDComponent.AppResource.ResourceDictionary.Resources.GetResource("IBWINIDRIVEINI");
            if (string.IsNullOrEmpty(ELMERAIDRIVE))
                ELMERAIDRIVE = IDComponent.AppResource.ResourceDictionary.Resources.GetResource("ELMERAIDRIVE");
            if (string.IsNullOrEmpty(IBCOMMON))
                IBCOMMON = IDComponent.AppResource.ResourceDictionary.Resources.GetResource("IBCOMMON");
        }

        /// <summary>
        /// Catches and logs any failure instead of throwing, and creates no window-procedure
        /// delegate, unlike the constructor that takes a window handle.
        /// </summary>
        public FolderBrowserModel(string strTreeType)
        {
            try
            {
                SetMemberVariables();
                _itemsToRead = new List<BaseItem>();
                _worker = new System.ComponentModel.BackgroundWorker();
                _worker.WorkerReportsProgress = true;
                _worker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(ProgressChanged);
                m_TreeType = strTreeType;
                threadExecute = new ExecuteThread();
                threadExecute.AuthListOutputReceived += new ExecuteThread.AuthListOutputHandler(threadExecute_AuthListOutputReceived);
            }
            catch (Exception ex)
            {
                Write_Trace("Failed in FolderBrowserModel constructor.Reason: " + ex.Message);
            }
        }

        /// <summary>
        /// Same setup as the other constructor, without the try/catch, and it also keeps the handle
        /// and builds the delegate that pHook needs.
        /// </summary>
        public FolderBrowserModel(long hwnd, string strTreeType)
        {
            SetMemberVariables();
            _itemsToRead = new List<BaseItem>();
            _worker = new System.ComponentModel.BackgroundWorker();
            _worker.WorkerReportsProgress = true;
            _worker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(ProgressChanged);
            // The delegate is stored in a field so it stays reachable for as long as native code
            // may hold its function pointer.
            newWndProc = new Win32WndProc( new Win32WndProc(fWindowProc));
            nFromeHandle = hwnd;
            m_TreeType = strTreeType;
            threadExecute = new ExecuteThread();
            threadExecute.AuthListOutputReceived += new ExecuteThread.AuthListOutputHandler(threadExecute_AuthListOutputReceived);
        }
        #endregion

        #region WorkerThread
        /// <summary>
        /// Forwards each progress report to the tree as a change of the reported item.
        /// </summary>
        private void ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            OnNodesChanged(e.UserState as BaseItem);
        }

        #endregion

        #region Member Functions
        /// <summary>
        /// Builds the path the tree control needs by walking Parent links up from the item and
        /// pushing each one. Stack.ToArray gives them in pop order, root first: for a file f in
        /// folder a under root r, it pushes f, a, r and yields [r, a, f]. A null item, or any
        /// exception, gives TreePath.Empty.
        /// </summary>
        TreePath GetPath(BaseItem item)
        {
            try
            {
                if (item == null)
                    return TreePath.Empty;
                Stack<object> stack = new Stack<object>();
                while (item != null)
                {
                    stack.Push(item);
                    item = item.Parent;
                }
                return new TreePath(stack.ToArray());
            }
            catch (Exception ex)
            {
                Write_Trace("Failed in GetPath.Reason: " + ex.ToString());
                return TreePath.Empty;
            }
        }

        #region LocalMachineFolders
        /// <summary>
        /// Lists one directory using the ftype pattern. Folders keep their find order at the front,
        /// and files follow only for "Local" trees. Whatever has been collected is returned even
        /// when an exception stops the listing, which is then logged.
        /// </summary>
        public List<BaseItem> GetLocalFolderContents(BaseItem ParentPath, string ftype, bool Dontshowfile)
        {
            //  Constants
            IntPtr h = (IntPtr)(-1);
            string fname = "";
            //  Search object handle, filename, result
            WIN32_FIND_DATA f;
            f = new WIN32_FIND_DATA();
            bool r = false;
            string s = "";
            long FileSize = 0;
            string sDate = "";
            string searchpath = "";
            int DirCount = 0;
            string sPrefix;
            // Counts entries since the last message pump.
            int cleaner = 0;
            List<BaseItem> rs = new List<BaseItem>();

            try
            {
                //  Get the path
                string path = ParentPath.ItemPath;
                // Display names of shell folders are turned into their real paths before
                // searching, for example "Documents" becomes the user's Personal folder.
                switch (path)
                {
                    case "My Desktop":
                    case "Desktop":
                        {
                            path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop);
                        }
                        break;
                    case "My Documents":
                    case "Documents":
                        {
                            path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
                        }
                        break;
                    case "Favorites":
                        {
                            path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Favorites);
                        }
                        break;
                }
                // A bare drive letter from the "My Local" level becomes a root, for example "C"
                // becomes "C:\"; a root without a letter ("/") is one already and its children are
                // joined to it as it stands ("/tmp", not "/\tmp").
                if (path.Length == 1 && path != "/")
                    path = path + ":\\";
                // Makes sure names can be appended directly, for example "D:\Data" becomes
                // "D:\Data\" and a child "x" becomes "D:\Data\x".
                if (!path.EndsWith("\\") && path != "/")
                    path = path + "\\";

                //  Begin search for '*.*'
                searchpath = path + ftype + '\0';
                // Longer search strings get the "\\?\" extended-length prefix, which lets the wide
                // API accept paths past the usual 260-character limit.
                if (searchpath.Length > 240)
                {
                    sPrefix = @"\\?\";
                    h = FindFirstFile(sPrefix + searchpath, out f);
                }
                else
                    h = FindFirstFile(searchpath, out f);

                //  If we have something
                if (h != INVALID_HANDLE_VALUE)
                {
                    // Repeat the previous search for next matching filename
                    do
                    {
                        // Reset for each entry so one entry never shows the previous entry's size
                        // or date.
                        FileSize = 0;
                        sDate = "";
                        //  Extract zero-terminated filename, store result

                        fname = StripNull(f.cFileName);

                        // The "." and ".." entries are skipped but still advance the search below.
                        if ((fname == ".") || (fname == ".."))
                        {
                        }
                        else
                        {

                            f.cFileName = StripNull(f.cFileName);
                            // An entry whose name is empty fetches the next one itself and
                            // continues. In a do-while loop, continue jumps straight to the r ==
                            // true test, so the FindNextFile call and the cleaner count further
                            // down are skipped for this entry.
                            if (f.cFileName.CompareTo("") == 0)
                            {
                                r = FindNextFile(h, out f);
                                continue;
                            }
                            fname = f.cFileName;
                            if (GetFileAttributes(path + fname) != 22)
                            {
                                // Directories become FolderItems; every other entry is handled as
                                // a file.
                                if ((f.dwFileAttributes & FileAttributes.Directory) != 0)
                                {
                                    try
                                    {
                                        // FILETIME is two 32-bit halves of a 64-bit count of
                                        // 100-ns ticks since 1601. The high half is shifted left
                                        // 32 bits and the low half added as unsigned. Out-of-range values
                                        // throw, and the date is then left empty.
                                        DateTime oDate = DateTime.FromFileTime((((long)f.ftLastWriteTime.dwHighDateTime) << 32) + (uint)f.ftLastWriteTime.dwLowDateTime);
                                        sDate = oDate.ToString();
                                    }
                                    catch (Exception)
                                    {
                                        sDate = "";
                                    }

                                    // The constructor receives the path with a doubled separator,
                                    // but ItemPath is then overwritten with the single-separator
                                    // form, which is the form cache keys and later listings use.
                                    FolderItem item = new FolderItem(path + "\\" + fname, ParentPath, this);
                                    item.Date = sDate;
                                    item.ItemPath = path + fname;
                                    // Items inherit the parent's nPortable code, so the whole
                                    // subtree keeps the value set at its top.
                                    item.nPortable = ParentPath.nPortable;
                                    // Inserting at DirCount keeps folders ahead of files, which
                                    // are appended. For example, folder A, then file x, then
                                    // folder B gives [A], then [A, x], then B is inserted at index
                                    // 1 to give [A, B, x].
                                    rs.Insert(DirCount, item);
                                    DirCount++;
                                    item = null;
                                }
                                else
                                {
                                    // Only "Local" trees show files; other tree types get folders
                                    // only from this listing.
                                    if (m_TreeType == "Local")
                                    {
                                        // Joins the two 32-bit halves: high 1 and low 5 give
                                        // 4294967296 + 5 = 4294967301 bytes.
                                        FileSize = ((((long)f.nFileSizeHigh) << 32) + f.nFileSizeLow);
                                        try
                                        {
                                            DateTime oDate = DateTime.FromFileTime((((long)f.ftLastWriteTime.dwHighDateTime) << 32) + (uint)f.ftLastWriteTime.dwLowDateTime);
                                            sDate = oDate.ToString();
                                        }
                                        catch (Exception)
                                        {
                                            sDate = "";
                                        }

                                        FileItem item = new FileItem(path + fname, ParentPath, this);
                                        item.Date = sDate;
                                        item.Size = FileSize.ToString();
                                        item.ItemPath = path + fname;
                                        item.nPortable = ParentPath.nPortable;
                                        rs.Add(item);
                                        item = null;
                                    }
                                }
                            }
                        }
                        //  search for the next entry
                        r = FindNextFile(h, out f);
                        // Every 20 entries, Application.DoEvents pumps pending window messages so
                        // the UI keeps responding during a long listing, and the counter starts
                        // again.
                        cleaner++;

                        if (cleaner % 20 == 0)
                        {
                            System.Windows.Forms.Application.DoEvents();
                            cleaner = 0;
                        }
                    }
                    while (r == true);
                }

                //  release the resource
                if (h != INVALID_HANDLE_VALUE)
                    FindClose(h);

                rs.SortEx();
                return rs;
            }
            catch (Exception ex)
            {
                // The failure is logged through a fresh Util built from a new GlobalOperation's
                // log paths.
                GlobalOperation oGlobalOp = new GlobalOperation();
                Util oUtil = new Util(oGlobalOp.sLogPath, oGlobalOp.sEXEPath);
                oUtil.Write_Trace("Failed in GetLocalFolderContents.Reason: " + ex.Message);
                return rs;
            }
        }
        #endregion

        #region RemoteMachineFolders
        /// <summary>
        /// Runs on the thread started by StartCLUThread. For application codes 1 and 4 backslashes
        /// become slashes, and every code except 2 and 3 wraps the path in slashes, so "Docs\2020"
        /// with code 1 becomes "/Docs/2020/" and an empty root path becomes "//". Entries reach the
        /// tree through the output handler, not through the returned list, and the callback runs in
        /// the finally block on every path.
        /// </summary>
        public List<BaseItem> GetAuthList(string itempath, GlobalOperation GlobalOp, AsyncCallback callBack, string parent)
        {
            if (!UserDetails.GetUserDetailsObj().bDeviceList)
            {
                UserDetails.GetUserDetailsObj().bDeviceList = true;
            }
            // The result starts as a success and is flipped only by a failed call or an exception.
            CallBackResult _lastCallBackResult = new CallBackResult(GlobalOp, itempath); _lastCallBackResult.IsSuccess = true;
            if (UserDetails.IDRIVEAPPLICATION == 1 || UserDetails.IDRIVEAPPLICATION == 4)
                itempath = itempath.Replace('\\', '/');
            string sErrMsg = "";
            Util util = new Util(GlobalOp.sLogPath, GlobalOp.sEXEPath);
            List<BaseItem> authlist = new List<BaseItem>(); GlobalType.SearchMethods searchMethod = new GlobalType.SearchMethods(); GlobalType.RenameDetail renameDtl = new GlobalType.RenameDetail();
            m_lstWebDavResource = new List<WebDavResource>();
            if (UserDetails.IDRIVEAPPLICATION != 2 && UserDetails.IDRIVEAPPLICATION != 3)
                itempath = "/" + itempath + "/";
            try
            {
                // Both flags go false before any work starts, so GetChildren's wait loop and
                // GetOperationFinished see the listing as still running.
                OPER_EXPAND_COMPLETE = false;
                bDataReceiveCompleted = false;
                GlobalOp.sDestPath = itempath;
                string sEncryptionON = string.Empty;
                // Rsync users browsing the "Remote" tree get the SSLRST executable name; every
                // other case clears it.
                if(UserDetails.GetUserDetailsObj().bIsRsyncUser && m_TreeType == "Remote")
                    GlobalOp.sSSLExeName=IDComponent.AppResource.ResourceDictionary.Resources.GetResource("SSLRST");
                else
                    GlobalOp.sSSLExeName = "";
                // For code 4 in a non-"Remote" tree with rsync, the user profile's ENCON value
                // decides the destination. When it is "1", the account root maps to
                // "/Encrypted_Data/" and "/Docs/" maps to "/Encrypted_Data/Docs/".
                if (UserDetails.IDRIVEAPPLICATION == 4 && m_TreeType != "Remote" && UserDetails.GetUserDetailsObj().bIsRsyncUser)
                {
                    util.ReadUserProfile(GlobalOp.sLogPath + IBCOMMON + "\\" + GlobalOp.sUsername + "\\", IBWINSERVERINI, ELMERAIDRIVE, "ENCON", ref sEncryptionON);
                    if (sEncryptionON == "1")
                    {
                        if (parent == "My Account")
                        {
                            GlobalOp.sDestPath = "/Encrypted_Data/";
                        }
                        else
                        {
                            GlobalOp.sDestPath = "/Encrypted_Data" + itempath;
                        }
                    }
                }
                // Users without rsync whose code is not 2 or 3 browse over HTTP. HttpConnect
                // raises the same output handler for each line, and the handler is detached again
                // after the call.
                if (!UserDetails.GetUserDetailsObj().bIsRsyncUser && (UserDetails.IDRIVEAPPLICATION != 2 && UserDetails.IDRIVEAPPLICATION != 3))
                {
                    string hostname = string.Empty;
                    HttpConnect httpconnect = new HttpConnect(GlobalOp.sAppPath, GlobalOp.sEXEPath);
                    httpconnect.AuthListOutputReceived += new HttpConnect.AuthListOutputHandler(threadExecute_AuthListOutputReceived);
                    util.ReadServerProfile(GlobalOp.sAppPath+IBCOMMON+"\\",IBWINSERVERINI,ELMERAIDRIVE,"QUOTASERVER", GlobalOp.sUsername.Trim(), GlobalOp.sPassword.Trim(), ref hostname);
                    // While another HttpConnect request is in progress, "3" is written to the
                    // terminate file every 100 ms and window messages are pumped, until that
                    // request clears its flag.
                    while (HttpConnect.InProgress)
                    {
                        util.WriteintoUTF8file(GlobalOp.sAppPath, GlobalOp.sTerminateFile, "3", true);
                        System.Threading.Thread.Sleep(100);
                        Application.DoEvents();
                    }
                    // The user name, password and wrapped path are URL-encoded into the browse
                    // query; a false return marks the result as failed, but the callback still
                    // runs.
                    if (!httpconnect.ExecuteRESTAPI(hostname.Trim(), "/torbetor/browseFolder?", "uid=" + System.Web.HttpUtility.UrlEncode(GlobalOp.sUsername.Trim())
                        + "&pwd=" + System.Web.HttpUtility.UrlEncode(GlobalOp.sPassword.Trim()) + "&p=" + System.Web.HttpUtility.UrlEncode(itempath), false))
                    { _lastCallBackResult.IsSuccess = false; }
                    httpconnect.AuthListOutputReceived -= new HttpConnect.AuthListOutputHandler(threadExecute_AuthListOutputReceived);
                }
                else if (!threadExecute.ThreadInterface(GlobalOp, searchMethod, renameDtl, ref sErrMsg, false))
                {
                    if (sErrMsg != "")
                        Write_Trace(sErrMsg);
                    _lastCallBackResult.IsSuccess = false;
                }                
                if(UserDetails.GetUserDetailsObj().bIsRsyncUser) Util.IsExeRunning(IDComponent.AppResource.ResourceDictionary.Resources.GetResource("SSLRST"),true);
                // Set only when the try block completes; after an exception the flag stays false
                // until GetChildren sets it at the end of its own call.
                OPER_EXPAND_COMPLETE = true;
            }
            catch
            {
                util.Write_Trace("Failed to get the directery content. Reason: " + sErrMsg);
                _lastCallBackResult.IsSuccess = false;
            }
            finally { if (callBack != null) callBack(_lastCallBackResult); }
            return authlist;
        }

        /// <summary>
        /// Lines handled since TORBETORResponseReceived last reset it; it sets the flush rhythm
        /// below.
        /// </summary>
        private int itemCount = 0;
        /// <summary>
        /// Handles one output line of the running listing on the thread that raises it. It builds
        /// items under the shared parentNode with the shared strPath prefix, so those two must be
        /// set before the listing thread starts, as StartCLUThread does. Entries wait in the four
        /// buckets until AddNodesToTreeView raises them.
        /// </summary>
        void threadExecute_AuthListOutputReceived(string authlist)
        {
            try
            {
                Util ltilObj = new IDComponent.Utility.Util(GlobalOp.sLogPath, GlobalOp.sEXEPath);
                AttributeDetails XmlAttrib;
                GlobalOp.OpType = "authlist";
                XmlAttrib = new AttributeDetails();
                string sParams = string.Empty;
                if (UserDetails.GetUserDetailsObj().bIsRsyncUser)
                {
                    // For rsync users the line's UTF-8 bytes are converted to windows-1252 bytes,
                    // and those bytes are read back as UTF-8.
                    byte[] tempStr = System.Text.Encoding.UTF8.GetBytes(authlist);
                    byte[] utf8_win12 = System.Text.Encoding.Convert(System.Text.Encoding.UTF8, System.Text.Encoding.GetEncoding("windows-1252"), tempStr);
                    authlist = System.Text.Encoding.UTF8.GetString(utf8_win12);
                }
                string authItem = authlist;
                // At the account root (empty strPath), rsync lines are also checked for a snapshot
                // folder name; it is used only when the line is not an XML entry.
                if (UserDetails.GetUserDetailsObj().bIsRsyncUser && string.IsNullOrEmpty(strPath))
                {
                    sParams = objXmlparser.ParseSnapShotFolders(authItem);
                }
                // Only lines that look like one self-closing element, "<.../>", are parsed as file
                // or folder entries.
                if (authItem.StartsWith("<") && authItem.EndsWith("/>"))
                {
                    objXmlparser.XMLParser(GlobalOp, authItem, ref XmlAttrib);

                    // Files appear only in the "Remote" tree, and at "My Account" for rsync users,
                    // filelist.ldb and filelist_final.ldb are dropped whatever their case.
                    if (XmlAttrib.frestype == "F" && m_TreeType == "Remote")
                    {
                        if (UserDetails.GetUserDetailsObj().bIsRsyncUser && parentNode.Name == "My Account" && (XmlAttrib.fName.ToLower() == "filelist_final.ldb" || XmlAttrib.fName.ToLower() == "filelist.ldb"))
                        {

                        }
                        else
                        {
                            FileItem item = new FileItem(strPath + XmlAttrib.fName, parentNode, this);
                            item.Date = XmlAttrib.fMod_Time;
                            // FormatSize comes from the main form, so m_mainUI must already be
                            // set; GetChildren sets it before any listing starts.
                            item.Size = m_mainUI.FormatSize(XmlAttrib.fSize);
                            item.Version = XmlAttrib.fVersion;
                            item.nPortable = UserDetails.IDRIVEAPPLICATION;
                            item.ItemPath = strPath + XmlAttrib.fName;
                            lstFileitems.Add(item);
                        }
                    }
                    else if (XmlAttrib.frestype == "D")
                    {                        
                        // These two service folders are never shown.
                        if (XmlAttrib.fName != "IBThumbImages" && XmlAttrib.fName != "backup_restore_logs_do_not_delete")
                        {
                            string sMachineName = string.Empty;
                            // The display name comes from the first device whose RefFolder equals
                            // "/name/", ignoring case: folder "ABC" matches RefFolder "/abc/".
                            // When none match, First throws and the catch falls back to the folder
                            // name.
                            if (devices != null && devices.Count > 0)
                            {
                                try
                                {
                                    var devicesList = devices.Cast<Device>();
                                    sMachineName = devicesList.Where(dev => string.Compare(dev.RefFolder, "/" + XmlAttrib.fName + "/", true) == 0).Select(dev => dev.Name).ToList().First();
                                }
                                catch { sMachineName = XmlAttrib.fName; }
                            }
                            if (string.IsNullOrEmpty(sMachineName))
                                sMachineName = XmlAttrib.fName;
                            FolderItem item = new FolderItem(strPath + XmlAttrib.fName, parentNode, this);                       
                            item.Date = XmlAttrib.fMod_Time;
                            item.Size = "";
                            item.ItemPath = strPath + XmlAttrib.fName;
                            if (!string.IsNullOrEmpty(sMachineName)) { item.DisplayName = sMachineName; }
                            else { item.DisplayName = XmlAttrib.fName; }
                            item.nPortable = UserDetails.IDRIVEAPPLICATION;
                            // For rsync users, "Encrypted_Data" goes into the snapshot bucket at
                            // snapShotCount and names ending in "-PC" go into the PC bucket; every
                            // other folder goes into the plain folder bucket.
                            if (XmlAttrib.fName == "Encrypted_Data" && UserDetails.GetUserDetailsObj().bIsRsyncUser)
                                lstSnapShotFolder.Insert(snapShotCount, item);
                            else if (XmlAttrib.fName.EndsWith("-PC") && UserDetails.GetUserDetailsObj().bIsRsyncUser)
                                lstPCFolder.Add(item);
                            else
                            {
                                lstFolderitems.Add(item);
                                DirectoryIndex++;
                            }
                        }
                    }
                }
                else if (sParams.Trim() != "")
                {
                    FolderItem item = new FolderItem(strPath + sParams, parentNode, this);
                    item.Date = DateTime.Now.ToString();
                    item.Size = "";
                    item.ItemPath = strPath + sParams;
                    item.nPortable = UserDetails.IDRIVEAPPLICATION;
                    lstSnapShotFolder.Insert(snapShotCount, item);
                    snapShotCount++;
                }
                // Flushes buckets to the tree every 5000 lines once more than 5000 have arrived,
                // so the first flush happens at 10000. The remainder is flushed by
                // TORBETORResponseReceived.
                if (itemCount > 5000 && (itemCount % 5000) == 0)
                    AddNodesToTreeView();
                itemCount++;
            }
            catch (Exception ex)
            {
                Write_Trace("Error in threadExecute_AuthListOutputReceived : " + ex.ToString());
            }
        }

        /// <summary>
        /// Buckets are filled by the output handler and emptied by each AddNodesToTreeView flush;
        /// they live on the model, so only one remote listing can fill them at a time.
        /// </summary>
        List<BaseItem> lstPCFolder = new List<BaseItem>();
        List<BaseItem> lstSnapShotFolder = new List<BaseItem>();
        List<BaseItem> lstFolderitems = new List<BaseItem>();
        List<BaseItem> lstFileitems = new List<BaseItem>();        
        /// <summary>
        /// Raises each non-empty bucket as its own NodesInserted under parentNode, in this order:
        /// snapshots with PC folders sorted by Name after them, then folders sorted by Name, then
        /// files sorted by Name. Sorting covers one flush only, so a later flush of 5000 lines
        /// inserts its own sorted run rather than merging with earlier ones.
        /// </summary>
        private void AddNodesToTreeView()
        {
            try
            {
                if (lstPCFolder.Count > 0)
                {
                    lstPCFolder.Sort(delegate(TreeViews.BaseItem c1, TreeViews.BaseItem c2) { return c1.Name.CompareTo(c2.Name); });
                    lstSnapShotFolder.AddRange(lstPCFolder);
                }
                // Without subscribers nothing is raised, but the buckets are still cleared below.
                if (lstSnapShotFolder.Count > 0 && NodesInserted != null)
                {
                    NodesInserted(this, new TreeModelEventArgs(GetPath(parentNode), lstSnapShotFolder.Cast<object>().ToArray()));
                }

                if (lstFolderitems.Count > 0)
                {
                    lstFolderitems.Sort(delegate(TreeViews.BaseItem c1, TreeViews.BaseItem c2) { return c1.Name.CompareTo(c2.Name); });
                    if (NodesInserted != null)
                        NodesInserted(this, new TreeModelEventArgs(GetPath(parentNode), lstFolderitems.Cast<object>().ToArray()));
                }

                if (lstFileitems.Count > 0)
                {
                    lstFileitems.Sort(delegate(TreeViews.BaseItem c1, TreeViews.BaseItem c2) { return c1.Name.CompareTo(c2.Name); });
                    if (NodesInserted != null)
                        NodesInserted(this, new TreeModelEventArgs(GetPath(parentNode), lstFileitems.Cast<object>().ToArray()));
                }

                // Clearing is needed because the buckets are reused; otherwise the next flush
                // would insert the same items again.
                lstPCFolder.Clear();
                lstSnapShotFolder.Clear();
                lstFolderitems.Clear();
                lstFileitems.Clear();
                // The snapshot insert position restarts for the next batch.
                snapShotCount = 0;
            }
            catch (Exception ex) { Write_Trace("Error in AddNodesToTreeView : " + ex.ToString()); }
        }
        /// <summary>
        /// Prefix put before each listed name to form its ItemPath; set by StartCLUThread, or by
        /// GetChildren for a new listing.
        /// </summary>
        private string strPath = string.Empty;
        /// <summary>
        /// Shared with the output handler, which sets OpType and passes it to the XML parser.
        /// </summary>
        GlobalOperation GlobalOp = new GlobalOperation();
        Parser objXmlparser = new Parser();
        #endregion

        #endregion
        
        #region ITreeModel Members
        /// <summary>
        /// Returns a level of the tree. The local branch lists synchronously and caches. The remote
        /// branch holds a lock on the model, disables the tree, names the work files and either
        /// returns a root item, starts a listing whose children arrive later through NodesInserted
        /// (returning an empty list), or, for a "More..." item, reads the next page of saved output
        /// and returns it directly.
        /// </summary>
        public System.Collections.IEnumerable GetChildren(TreePath treePath)
        {
            m_mainUI = (Client.Forms.Main_UI)Application.OpenForms["Main_UI"];
            List<BaseItem> items = null;
            bool bLoadRestoreSet = false;
            // Any type whose lower-case form contains "remote" takes the remote branch; all others
            // are local.
            if (!m_TreeType.ToLower().Contains("remote"))
            {
                try
                {
                    GlobalOperation oGlobalOp = new GlobalOperation();
                    Util oUtil = new Util(oGlobalOp.sAppPath, oGlobalOp.sEXEPath);
                    // An empty path means the top level: the cached "ROOT" list if present, or
                    // else a single "My Local" root.
                    if (treePath.IsEmpty())
                    {
                        if (_cache.ContainsKey("ROOT"))
                            items = _cache["ROOT"];
                        else
                        {
                            items = new List<BaseItem>();
                            RootItem item = new RootItem("My Local", this);
                            items.Add(item);
                        }
                    }
                    else
                    {
                        BaseItem node = treePath.LastNode as BaseItem;
                        if (node != null)
                        {
                            // A cache hit returns the same list instance that was stored, without
                            // listing again.
                            if (_cache.ContainsKey(node.ItemPath))
                                items = _cache[node.ItemPath];
                            else
                            {
                                items = new List<BaseItem>();
                                try
                                {
                                    // "My Local" lists extra folders first, then drive roots, then
                                    // network entries.
                                    if (node.ItemPath == "My Local")
                                    {
                                        // Duplicates are removed before listing and the
                                        // deduplicated list is stored back in the field.
                                        EnumMyFilesSet = EnumMyFilesSet.Distinct().ToList();
                                        foreach (string s in EnumMyFilesSet)
                                        {
                                            if (s != "")
                                            {
                                                FolderItem item = new FolderItem(s, node, this);
                                                items.Add(item);
                                            }
                                        }
                                        string[] logicalDatabse = Environment.GetLogicalDrives().Distinct().ToArray();

                                        foreach (string item in logicalDatabse)
                                        {
                                            if (item.Trim().Length > 0)
                                            {
                                                // Only the drive letter is kept, for example "C:\"
                                                // becomes "C". GetLocalFolderContents expands it
                                                // back to "C:\". A root without a letter (a mount
                                                // point such as "/" or "/mnt/usb") stays whole.
                                                string s = item.Trim().EndsWith(":\\") ? item.Trim().Substring(0, 1) : item.Trim();
                                                FolderItem folderitem = new FolderItem(s, node, this);
                                                items.Add(folderitem);
                                            }
                                        }

                                        List<string> lstNetworkDrives = new List<string>();
                                        // Subkey names under "Network" are read from the current
                                        // user, and from the local machine only when the user has
                                        // none.
                                        oUtil.ReadSubKeysFromRegistry("HKEY_CURRENT_USER", "Network", ref lstNetworkDrives);
                                        if (lstNetworkDrives.Count <= 0)
                                            oUtil.ReadSubKeysFromRegistry("HKEY_LOCAL_MACHINE", "Network", ref lstNetworkDrives);
                                        // A network entry equal to an item path already listed,
                                        // such as a mapped drive letter "Z" that is also a drive
                                        // root, is removed so it shows only once.
                                        foreach (BaseItem m_item in items)
                                        {
                                            if (lstNetworkDrives.Contains(m_item.ItemPath))
                                                lstNetworkDrives.Remove(m_item.ItemPath);
                                        }
                                        for (int i = 0; i < lstNetworkDrives.Count; i++)
                                        {
                                            items.Add(new FolderItem(lstNetworkDrives[i], node, this));
                                        }
                                    }
                                    else
                                        items = GetLocalFolderContents(node, "*.*", false);
                                }
                                catch (Exception ex) { Write_Trace("Error in GetChildern : " + ex.Message); }
                                // Whatever was collected is cached, even an empty list after an
                                // exception; the ContainsKey check above keeps Add from meeting a
                                // duplicate key.
                                _cache.Add(node.ItemPath, items);
                                // New items are queued for the background worker, which is started
                                // only if it is idle.
                                _itemsToRead.AddRange(items);
                                if (!_worker.IsBusy)
                                    _worker.RunWorkerAsync();
                            }
                        }
                    }
                    return items;
                }
                catch (Exception ex) { Write_Trace("Error in GetChildern : " + ex.Message); return items; }
            }
            else
            {
                // Locking on the model lets only one remote GetChildren call run at a time.
                lock (this)
                {
                    OPER_EXPAND_COMPLETE = false;
                    // Only the "Remote" tree is disabled and shows "Retrieving data", through
                    // Invoke when called off the UI thread.
                    if (m_mainUI != null && m_TreeType == "Remote")
                        if (m_mainUI.TreeView_Remote.InvokeRequired)
                            m_mainUI.TreeView_Remote.Invoke((MethodInvoker)delegate()
                            {
                                Client.Forms.Main_UI.m_OperComplete.IsAuthlistComplete = false;
                                m_mainUI.TreeView_Remote.Enabled = false;
                                m_mainUI.TreeView_Remote.Cursor = Cursors.WaitCursor;
                                m_mainUI.ShowProcessing(true, "Retrieving data");
                            });
                        else
                        {
                            Client.Forms.Main_UI.m_OperComplete.IsAuthlistComplete = false;
                            m_mainUI.TreeView_Remote.Enabled = false;
                            m_mainUI.TreeView_Remote.Cursor = Cursors.WaitCursor;
                            m_mainUI.ShowProcessing(true, "Retrieving data");
                        }
                    GlobalOperation oGlobalOp = new GlobalOperation();
                    Util oUtil = new Util(oGlobalOp.sLogPath, oGlobalOp.sEXEPath);

                    Parser oXmlparser = new Parser();
                    oGlobalOp.OpType = "authlist";
                    bFailAuthlist = false;
                    string[] authlist = null;
                    string path = "";
                    AttributeDetails XmlAttrib = new AttributeDetails();

                    int DirCount = 0;
                    string sPrefix = string.Empty;
                    // "Remote" and other remote-like trees use different base names (the latter
                    // end in "_Browser"), so their listings keep separate work files. Each call
                    // returns a name in sPrefix, which is stored on oGlobalOp.
                    if (m_TreeType == "Remote")
                    {
                        //1.Creating Outfile_Authlist1.txt
                        oUtil.VerifyAndReassignFileName(oGlobalOp.sAppPath, "Outfile_Authlist", ".txt", out sPrefix);
                        oGlobalOp.sOutputLog = sPrefix;
                        sPrefix = "";
                        //2.Creating ErrorFile_Authlist1.txt
                        oUtil.VerifyAndReassignFileName(oGlobalOp.sAppPath, "ErrorFile_Authlist", ".txt", out sPrefix);
                        oGlobalOp.sErrorLog = sPrefix;
                        sPrefix = "";
                        //3.Creating authlist_term1.txt for saving the info like abort or process completed.
                        oUtil.VerifyAndReassignFileName(oGlobalOp.sAppPath, "authlist_term", ".txt", out sPrefix);
                        oGlobalOp.sTerminateFile = sPrefix;
                        sPrefix = "";
                        // Creating Authlist_Args1.txt
                        oUtil.VerifyAndReassignFileName(oGlobalOp.sAppPath, "Authlist_Args", ".txt", out sPrefix);
                        oGlobalOp.sArgsFile = sPrefix;
                        oGlobalOp.nPortable = UserDetails.IDRIVEAPPLICATION;
                        // The "Remote" tree writes "0" to its new terminate file before the
                        // listing starts.
                        m_mainUI.WriteTerminateFile(oGlobalOp.sTerminateFile, "0");
                    }
                    else
                    {
                        //1.Creating Outfile_Authlist1.txt
                        oUtil.VerifyAndReassignFileName(oGlobalOp.sAppPath, "Outfile_Authlist_Browser", ".txt", out sPrefix);
                        oGlobalOp.sOutputLog = sPrefix;
                        sPrefix = "";
                        //2.Creating ErrorFile_Authlist1.txt
                        oUtil.VerifyAndReassignFileName(oGlobalOp.sAppPath, "ErrorFile_Authlist_Browser", ".txt", out sPrefix);
                        oGlobalOp.sErrorLog = sPrefix;
                        sPrefix = "";
                        //3.Creating authlist_term1.txt for saving the info like abort or process completed.
                        oUtil.VerifyAndReassignFileName(oGlobalOp.sAppPath, "authlist_term_Browser", ".txt", out sPrefix);
                        oGlobalOp.sTerminateFile = sPrefix;
                        sPrefix = "";
                        // Creating Authlist_Args1.txt
                        oUtil.VerifyAndReassignFileName(oGlobalOp.sAppPath, "Authlist_Args_Browser", ".txt", out sPrefix);
                        oGlobalOp.sArgsFile = sPrefix;
                        oGlobalOp.nPortable = UserDetails.IDRIVEAPPLICATION;
                    }
                    oGlobalOp.nTotRetryCount = 4;
                    // The remote top level is "My Device" for codes 2 and 3, carrying the code in
                    // nPortable, and "My Account" otherwise.
                    if (treePath.IsEmpty())
                    {
                        if (_cache.ContainsKey("ROOT"))
                            items = _cache["ROOT"];
                        else
                        {
                            items = new List<BaseItem>();
                            if (UserDetails.IDRIVEAPPLICATION == 2 || UserDetails.IDRIVEAPPLICATION == 3)
                            {
                                RootItem item = new RootItem("My Device", this);
                                item.nPortable = UserDetails.IDRIVEAPPLICATION;
                                items.Add(item);
                            }
                            else
                            {
                                RootItem item = new RootItem("My Account", this);
                                items.Add(item);
                            }
                        }
                        // The root is no listing: the tree is usable again at once.
                        if (m_mainUI != null && m_TreeType == "Remote")
                            m_mainUI.Invoke((MethodInvoker)delegate()
                            {
                                Client.Forms.Main_UI.m_OperComplete.IsAuthlistComplete = true;
                                m_mainUI.TreeView_Remote.Enabled = true;
                                m_mainUI.TreeView_Remote.Cursor = Cursors.Arrow;
                                m_mainUI.ShowProcessing(false, "Retrieving data");
                            });
                    }
                    else
                    {
                        BaseItem node = treePath.LastNode as BaseItem;
                        if (node != null)
                        {
                            // For an ordinary folder this list stays empty; its children arrive
                            // through NodesInserted while the listing runs.
                            items = new List<BaseItem>();

                            string sFile = string.Empty;
                            string sLastRow = string.Empty;
                            Int64 lastIndex = 0;
                            bool bReadFromLastStopped = true;
                            string sTempFile = string.Empty;
                            string sTmpLogFile;
                            // Per-folder copy of the listing output: ItemPath with backslashes
                            // turned to underscores plus the tree type, so "Docs\2020" in "Remote"
                            // gives "Docs_2020_Remote.txt" in the temp folder.
                            sTmpLogFile = oGlobalOp.sAppPath + "\\" + oGlobalOp.sLocalTemp + "\\" + node.ItemPath.Replace("\\", "_") + "_" + m_TreeType + ".txt";
                            // The live output log that the running listing writes to.
                            string sLogPath = oGlobalOp.sAppPath + "\\" + oGlobalOp.sLocalTemp + "\\" + oGlobalOp.sOutputLog;
                            string sParams = "";

                            try
                            {                                    
                                AsyncCallback TORBETOROpCallback = new AsyncCallback(TORBETORResponseReceived);
                                
                                // When the expanded node shows as "My Account", the restore set is
                                // loaded once the UI is restored.
                                if (node.ToString() == "My Account")
                                    bLoadRestoreSet = true;
                                else
                                    bLoadRestoreSet = false;
                                // The special-character form of the path is what
                                // TORBETORResponseReceived uses to name the copy, so it is needed
                                // to find that file again.
                                sTempFile = node.ItemPath;
                                ReplaceSpecialChars(ref sTempFile);
                                bool bExpander = false;
                                bool bListingStarted = true;
                                // A "More..." item continues an earlier listing. Work moves to its
                                // parent folder and resumes at the saved file position; a new
                                // listing starts only when the previous one has finished and its
                                // per-folder copy no longer exists.
                                if (node.GetType() == typeof(ExpanderItem))
                                {
                                    bExpander = true;
                                    ExpanderItem expanderItem = node as ExpanderItem;
                                    sFile = expanderItem.LogFile;
                                    node = node.Parent;
                                    lastIndex = expanderItem.FileSeekPosition;                                        
                                    // sTempFile still holds the expander's own path; when it is
                                    // "More..." or equals the parent's path, the parent's copy
                                    // name is used.
                                    if (!sTempFile.Equals("More...") && !sTempFile.Equals(node.ItemPath))
                                        sTmpLogFile = oGlobalOp.sAppPath + "\\" + oGlobalOp.sLocalTemp + "\\" + sTempFile.Replace("\\", "_") + "_" + m_TreeType + ".txt";
                                    else
                                        sTmpLogFile = oGlobalOp.sAppPath + "\\" + oGlobalOp.sLocalTemp + "\\" + node.ItemPath.Replace("\\", "_") + "_" + m_TreeType + ".txt";
                                    
                                    FileInfo ftemplog = new FileInfo(sTmpLogFile);
                                    if (bDataReceiveCompleted && !ftemplog.Exists)
                                    {
                                        StartCLUThread(node, oUtil, oGlobalOp, ref path, TORBETOROpCallback);
                                    }
                                    else
                                    {
                                        // No new listing starts, so strPath and parentNode stay as
                                        // they are and any listing still running keeps attaching
                                        // its lines to its own folder.
                                        bListingStarted = false;
                                        path = GetBrowsePath(node);
                                    }
                                }
                                else
                                {
                                    StartCLUThread(node, oUtil, oGlobalOp, ref path, TORBETOROpCallback);
                                }

                                if (bListingStarted)
                                {
                                    strPath = path;
                                    parentNode = node;
                                }

                                // An ordinary expansion waits in 200 ms steps, pumping messages,
                                // until the callback marks the listing as done or failed.
                                if (!bExpander)
                                {
                                    while (!bDataReceiveCompleted && !bFailAuthlist)
                                    {
                                        System.Threading.Thread.Sleep(200);
                                        Application.DoEvents();
                                    }
                                }
                                else
                                {
                                    FileInfo fobj = new FileInfo(sLogPath);
                                    // A page is ready once the live log holds 1024000 bytes past
                                    // the saved position: lastIndex 2048000 waits for 3072001
                                    // bytes, a first page waits for 1024000. The wait also ends
                                    // when the listing finishes or fails.
                                    Int64 length = lastIndex > 0 ? (lastIndex + 1 + 1024000) : 1024000;
                                    while ((!fobj.Exists || fobj.Length < length) && !bDataReceiveCompleted && !bFailAuthlist)
                                    {
                                        System.Threading.Thread.Sleep(200);
                                        Application.DoEvents();
                                        fobj = new FileInfo(sLogPath);
                                    }
                                    // A finished listing is read from its per-folder copy, which
                                    // TORBETORResponseReceived wrote; a running one is read
                                    // straight from the live log.
                                    if (bDataReceiveCompleted)
                                    {
                                        if (!sTempFile.Equals("More...") && !sTempFile.Equals(node.ItemPath))
                                            sFile = oGlobalOp.sAppPath + "\\" + oGlobalOp.sLocalTemp + "\\" + sTempFile.Replace("\\", "_") + "_" + m_TreeType + ".txt";
                                        else
                                            sFile = oGlobalOp.sAppPath + "\\" + oGlobalOp.sLocalTemp + "\\" + node.ItemPath.Replace("\\", "_") + "_" + m_TreeType + ".txt";
                                    }
                                    else
                                    {
                                        sFile = sLogPath;
                                    }

                                    // The return value and sLastRow decide whether anything is
                                    // shown; lastIndex is stored on the next "More..." item;
                                    // bReadFromLastStopped chooses between deleting sFile and
                                    // adding that item.
                                    bool bMore = oUtil.ReadUTF8file(sFile, ref lastIndex, 1024000, "<", "/>", ref sLastRow, ref bReadFromLastStopped);
                                    if (bMore && !string.IsNullOrEmpty(sLastRow))
                                    {
                                        // Splitting on both CR and LF leaves empty strings between
                                        // CRLF pairs; those are skipped below.
                                        authlist = sLastRow.Trim().Split(new char[] { '\n', '\r' });

                                        if (authlist.Length >= 0)
                                        {
                                            int iSortFolderIndex = 0;
                                            List<BaseItem> lstPCFolder = new List<BaseItem>();
                                            List<BaseItem> lstSnapShotFolder = new List<BaseItem>();
                                            List<BaseItem> lstFolderitems = new List<BaseItem>();
                                            List<BaseItem> lstFileitems = new List<BaseItem>();
                                            // Rsync listings are sorted as whole lines before they
                                            // are turned into items.
                                            if (UserDetails.GetUserDetailsObj().bIsRsyncUser)
                                            {
                                                Array.Sort(authlist);
                                            }
                                            for (long j = 0; j < authlist.Length; j++)
                                            {
                                                if (authlist[j] != "")
                                                {
                                                    string authItem = authlist[j];
                                                    if (UserDetails.GetUserDetailsObj().bIsRsyncUser)
                                                    {
                                                        // Snapshot names are only looked for at the account
                                                        // root, where path is empty.
                                                        if (path == "")
                                                        {
                                                            sParams = oXmlparser.ParseSnapShotFolders(authItem);
                                                        }
                                                        else
                                                            sParams = "";
                                                    }
                                                    else
                                                        sParams = "";
                                                    // Same parsing and filtering as the output handler,
                                                    // but folders keep their raw names, with no
                                                    // device-name lookup.
                                                    if (authItem.StartsWith("<") && authItem.EndsWith("/>"))
                                                    {
                                                        oXmlparser.XMLParser(oGlobalOp, authItem, ref XmlAttrib);

                                                        if (XmlAttrib.frestype == "F" && m_TreeType == "Remote")
                                                        {
                                                            FileItem item = new FileItem(path + XmlAttrib.fName, node, this);
                                                            item.Date = XmlAttrib.fMod_Time;
                                                            item.Size = m_mainUI.FormatSize(XmlAttrib.fSize);
                                                            item.Version = XmlAttrib.fVersion;
                                                            item.nPortable = UserDetails.IDRIVEAPPLICATION;
                                                            item.ItemPath = path + XmlAttrib.fName;
                                                            if (UserDetails.GetUserDetailsObj().bIsRsyncUser && node.Name == "My Account")
                                                            {
                                                                if (XmlAttrib.fName.ToLower() == "filelist_final.ldb" || XmlAttrib.fName.ToLower() == "filelist.ldb")
                                                                    item = null;
                                                                else
                                                                    lstFileitems.Add(item);
                                                            }
                                                            else
                                                                lstFileitems.Add(item);
                                                            item = null;
                                                        }
                                                        else if (XmlAttrib.frestype == "D" && XmlAttrib.fName != "IBThumbImages" && XmlAttrib.fName != "backup_restore_logs_do_not_delete")
                                                        {
                                                            FolderItem item = new FolderItem(path + XmlAttrib.fName, node, this);
                                                            item.Date = XmlAttrib.fMod_Time;
                                                            item.Size = "";
                                                            item.ItemPath = path + XmlAttrib.fName;
                                                            item.nPortable = UserDetails.IDRIVEAPPLICATION;
                                                            // Encrypted_Data goes in at the current snapshot
                                                            // index, which only snapshots advance, so it ends up
                                                            // after the snapshots already read.
                                                            if (XmlAttrib.fName == "Encrypted_Data" && UserDetails.GetUserDetailsObj().bIsRsyncUser)
                                                                lstSnapShotFolder.Insert(iSortFolderIndex, item);
                                                            else if (XmlAttrib.fName.EndsWith("-PC") && UserDetails.GetUserDetailsObj().bIsRsyncUser)
                                                                lstPCFolder.Add(item);
                                                            else
                                                            {
                                                                lstFolderitems.Add(item);
                                                                DirCount++;
                                                            }
                                                            item = null;
                                                        }
                                                    }
                                                    else if (sParams.Trim() != "")
                                                    {
                                                        FolderItem item = new FolderItem(path + sParams, node, this);
                                                        item.Date = DateTime.Now.ToString();
                                                        item.Size = "";
                                                        item.ItemPath = path + sParams;
                                                        item.nPortable = UserDetails.IDRIVEAPPLICATION;
                                                        lstSnapShotFolder.Insert(iSortFolderIndex, item);
                                                        iSortFolderIndex++;
                                                        item = null;
                                                    }
                                                }
                                            }
                                            // The page is assembled in the same order as a flush:
                                            // snapshots and sorted PC folders at the front, then
                                            // sorted folders, then sorted files.
                                            if (lstPCFolder.Count > 0)
                                            {
                                                lstPCFolder.Sort(delegate(TreeViews.BaseItem c1, TreeViews.BaseItem c2) { return c1.Name.CompareTo(c2.Name); });
                                                lstSnapShotFolder.AddRange(lstPCFolder);
                                            }
                                            if (lstSnapShotFolder.Count > 0)
                                            {
                                                items.InsertRange(0, lstSnapShotFolder);
                                            }

                                            if (lstFolderitems.Count > 0)
                                            {
                                                lstFolderitems.Sort(delegate(TreeViews.BaseItem c1, TreeViews.BaseItem c2) { return c1.Name.CompareTo(c2.Name); });
                                                items.AddRange(lstFolderitems);
                                            }
                                            
                                            if (lstFileitems.Count > 0)
                                            {
                                                lstFileitems.Sort(delegate(TreeViews.BaseItem c1, TreeViews.BaseItem c2) { return c1.Name.CompareTo(c2.Name); });
                                                items.AddRange(lstFileitems);
                                            }
                                              
                                            // When the read reached the end, the file is removed;
                                            // otherwise a new "More..." item carries the file and
                                            // the next position, so expanding it continues from
                                            // there.
                                            if (bReadFromLastStopped)
                                                IDComponent.Utility.Util.Delete(false, sFile);
                                            else
                                                items.Add(new ExpanderItem("More...", node, this) { LogFile = sFile, FileSeekPosition = lastIndex });


                                        }
                                    }
                                    // The "Remote" tree is re-enabled on the UI thread, and "My
                                    // Account" reloads the restore set.
                                    if (m_mainUI != null && m_TreeType == "Remote")
                                        if (m_mainUI.TreeView_Remote.InvokeRequired)
                                            m_mainUI.TreeView_Remote.Invoke((MethodInvoker)delegate()
                                            {
                                                Client.Forms.Main_UI.m_OperComplete.IsAuthlistComplete = true;
                                                m_mainUI.TreeView_Remote.Cursor = Cursors.Arrow;
                                                m_mainUI.TreeView_Remote.Enabled = true;
                                                m_mainUI.ShowProcessing(false, "Retrieving data");
                                                if(bLoadRestoreSet)
                                                    m_mainUI.LoadRestoreSet();
                                            });
                                        else
                                        {
                                            Client.Forms.Main_UI.m_OperComplete.IsAuthlistComplete = true;
                                            m_mainUI.TreeView_Remote.Cursor = Cursors.Arrow;
                                            m_mainUI.TreeView_Remote.Enabled = true;
                                            m_mainUI.ShowProcessing(false, "Retrieving data");
                                            if (bLoadRestoreSet)
                                                m_mainUI.LoadRestoreSet();
                                        }
                                }
                            }
                            catch (Exception ex) { Write_Trace("Error in GetChildern " + ex.Message); }
                            // The background worker is started only if it is idle.
                            if (!_worker.IsBusy)
                                _worker.RunWorkerAsync();
                        }
                    }
                    // Expansion is reported finished before returning, even when the listing it
                    // started is still running.
                    OPER_EXPAND_COMPLETE = true;
                    return items;
                }
            }
        }
        /// <summary>
        /// To start the Authlist thread
        /// </summary>
        /// <param name="parent">BaseItem</param>
        /// <param name="utility">Util Object</param>
        /// <param name="GlobalOp">GlobalOperation</param>
        private void StartCLUThread(BaseItem parent, Util utility, GlobalOperation GlobalOp,ref string path, AsyncCallback callBack)
        {
            #region Local variable Declaration
            // Both flags are reset before the thread starts, so GetChildren's wait loop cannot see
            // a true value left over from an earlier listing.
            OPER_EXPAND_COMPLETE = false;
            bDataReceiveCompleted = false;
            string parentPath = string.Empty;
            string tmplogfile = "";
            string sLogPath;
            string itemPath = string.Empty;
            tmplogfile = GlobalOp.sAppPath + "\\" + GlobalOp.sLocalTemp + "\\" + parent.ItemPath.Replace("\\", "_") + "_" + m_TreeType + ".txt";
            sLogPath = GlobalOp.sAppPath + "\\" + GlobalOp.sLocalTemp + "\\" + GlobalOp.sOutputLog;
            #endregion
            // The account root passes an empty path, which GetAuthList then wraps into "//".
            if (parent.ItemPath == "My Account" && parent.Parent == null)
            {    
                itemPath = string.Empty;
            }
            else if (parent.nPortable == 2 || parent.nPortable == 3)
            {
                GlobalOp.nPortable = parent.nPortable;
                GlobalOp.sPortablePath = m_mainUI.GetPortablePath() + GlobalOp.sUsername + "\\";
                GlobalOp.sSourcePath = m_mainUI.GetPortablePath() + GlobalOp.sUsername + "\\";
                if (parent.ItemPath == "My Device")
                    itemPath = "\\";
                else
                    itemPath = parent.ItemPath + "\\";
                if (!itemPath.StartsWith("\\"))
                    itemPath = "\\" + itemPath;
            }
            else
            {
                itemPath = parent.ItemPath;
            }
            path = GetBrowsePath(parent);
            // The listing runs on its own thread. The lambda captures itemPath after it has been
            // set above.
            // The listing's lines are attached under these as they arrive, so they are set first.
            strPath = path;
            parentNode = parent;
            // parent.Name reaches GetAuthList as its parent argument, where "My Account" selects
            // the encrypted root path.
            System.Threading.Thread CLUTHread = new System.Threading.Thread(new System.Threading.ThreadStart(() => GetAuthList(itemPath, GlobalOp, callBack, parent.Name)));
            CLUTHread.Start();
        }
        /// <summary>
        /// The path a listing of parent gives its children, ending in a backslash: empty for the
        /// account and device roots, else the item's path (without a leading backslash).
        /// </summary>
        private string GetBrowsePath(BaseItem parent)
        {
            if (parent.ItemPath == "My Account" && parent.Parent == null)
                return string.Empty;
            // For codes 2 and 3, "Docs" gives "Docs\" and "My Device" gives "\", which the trim
            // turns into an empty string; other items give "Docs\", or an empty string when the
            // path is empty.
            if (parent.nPortable == 2 || parent.nPortable == 3)
                return (parent.ItemPath == "My Device" ? "\\" : parent.ItemPath + "\\").TrimStart('\\');
            return parent.ItemPath != "" ? parent.ItemPath + "\\" : string.Empty;
        }
        /// <summary>
        /// Device records that the output handler uses to show device names in place of the
        /// referencing folder names.
        /// </summary>
        public List<Device> devices { get; set; }
        /// <summary>
        /// Downloads the user's device list XML and maps each Device element's Name, Type,
        /// Identifier and ReferencingFolder into devices. A failed request or empty body leaves
        /// devices as it was, and any exception, such as a missing child element, is swallowed with
        /// the same effect.
        /// </summary>
        public void GetDeviceList(GlobalOperation GlobalOp)
        {
            var str = string.Empty;
            string hostName = string.Empty;
            HttpConnect httpconnect = new HttpConnect(GlobalOp.sAppPath, GlobalOp.sEXEPath);
            Util util = new Util(GlobalOp.sLogPath, GlobalOp.sEXEPath);
            try
            {
                util.ReadServerProfile(GlobalOp.sAppPath + IBCOMMON + "\\", IBWINSERVERINI, ELMERAIDRIVE, "QUOTASERVER", GlobalOp.sUsername.Trim(), GlobalOp.sPassword.Trim(), ref hostName);
                // The file sits in the service folder that listings hide, named after the trimmed
                // user name.
                if (httpconnect.ExecutePost(hostName.Trim(), "/torbetor/downloadFile?", "uid=" + System.Web.HttpUtility.UrlEncode(GlobalOp.sUsername.Trim()) + "&pwd=" + System.Web.HttpUtility.UrlEncode(GlobalOp.sPassword.Trim()) + "&p=" + System.Web.HttpUtility.UrlEncode("/backup_restore_logs_do_not_delete/" + GlobalOp.sUsername.Trim()+"_DeviceList.xml") + "&logs=yes", false, "post", out str))
                {
                    if (!string.IsNullOrEmpty(str))
                    {
                        var xmldoc = new System.Xml.XmlDocument();

                        xmldoc.LoadXml(str);

                        devices = xmldoc.GetElementsByTagName("Device").Cast<System.Xml.XmlNode>().Select(node => new Device()
                        {
                            Name = node["Name"].InnerText
                            ,
                            Type = node["Type"].InnerText
                            ,
                            ID = node["Identifier"].InnerText
                            ,
                            RefFolder = node["ReferencingFolder"].InnerText 
                        }).ToList();
                        
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Runs on the listing thread once GetAuthList finishes. It copies the output for later
        /// "More..." reads, marks the listing done (also when that fails), flushes the remaining
        /// buckets, and restores the UI.
        /// </summary>
        private void TORBETORResponseReceived(IAsyncResult asyncResult)
        {
            try
            {
                CallBackResult oCallBackResult = asyncResult as CallBackResult;
                List<object> list = asyncResult.AsyncState as List<object>;
                string sBrowsePath;
                GlobalOperation oGlobalOp = list[0] as GlobalOperation;
                
                // The listed path names the copy file; an empty path maps to "My Account" and "\"
                // to "My Device", matching the ItemPath names GetChildren uses for those roots.
                sBrowsePath = list[1].ToString();
                string sRemotePath = string.Empty;

                if (string.IsNullOrEmpty(sBrowsePath))
                    sBrowsePath = "My Account";
                else if (sBrowsePath.Equals(@"\"))
                    sBrowsePath = "My Device";

                // Reset so the next listing starts its flush count from zero.
                itemCount = 0;
                string strActualFileName = sBrowsePath;
                ReplaceSpecialChars(ref strActualFileName); // Replace specialchars to non-specialchars
                string tmpLogFile = string.Empty;
                // Special characters become "(_)", surrounding backslashes are trimmed and inner
                // ones become underscores, so "Docs\2020" in "Remote" gives
                // "Docs_2020_Remote.txt", the name GetChildren builds for a "More..." read.
                if (!strActualFileName.Equals(sBrowsePath))
                    tmpLogFile = oGlobalOp.sAppPath + "\\" + oGlobalOp.sLocalTemp + "\\" + strActualFileName.Trim(new char[] { '\\' }).Replace("\\", "_") + "_" + m_TreeType + ".txt";
                else
                    tmpLogFile = oGlobalOp.sAppPath + "\\" + oGlobalOp.sLocalTemp + "\\" + sBrowsePath.Trim(new char[] { '\\' }).Replace("\\", "_") + "_" + m_TreeType + ".txt";
                string sOutputFile = oGlobalOp.sAppPath + "\\" + oGlobalOp.sLocalTemp + "\\" + oGlobalOp.sOutputLog;
                // The failure flag is set before completion, so GetChildren's wait loop can end on
                // either flag.
                bFailAuthlist = !oCallBackResult.IsSuccess;
                if (File.Exists(sOutputFile))
                {
                    // The live output is copied over any older copy, so later "More..." pages read
                    // from this folder's own file.
                    File.Copy(sOutputFile, tmpLogFile, true);
                }
                // The listing is marked done before the last flush, so the remaining bucket
                // contents are raised after GetChildren's wait can end.
                bDataReceiveCompleted = true;
                AddNodesToTreeView();
            }
            catch (Exception ex) { Write_Trace("TORBETORResponseReceived : " + ex.Message); }
            finally { bDataReceiveCompleted = true; HideProgressStatus(); }
        }

        /// <summary>
        /// Re-enables the "Remote" tree on the UI thread, clears the busy state and, when the
        /// listed folder shows as "My Account", reloads the restore set; errors are only logged.
        /// </summary>
        private void HideProgressStatus()
        {
            try
            {
                if (m_mainUI != null && m_TreeType == "Remote")
                    if (m_mainUI.TreeView_Remote.InvokeRequired)
                        m_mainUI.TreeView_Remote.Invoke((MethodInvoker)delegate()
                        {
                            Client.Forms.Main_UI.m_OperComplete.IsAuthlistComplete = true;
                            m_mainUI.TreeView_Remote.Cursor = Cursors.Arrow;
                            m_mainUI.TreeView_Remote.Enabled = true;
                            m_mainUI.ShowProcessing(false, "Retrieving data");
                            if (parentNode.ToString() == "My Account")
                                m_mainUI.LoadRestoreSet();
                        });
                    else
                    {
                        Client.Forms.Main_UI.m_OperComplete.IsAuthlistComplete = true;
                        m_mainUI.TreeView_Remote.Cursor = Cursors.Arrow;
                        m_mainUI.TreeView_Remote.Enabled = true;
                        m_mainUI.ShowProcessing(false, "Retrieving data");
                        if (parentNode.ToString() == "My Account")
                            m_mainUI.LoadRestoreSet();
                    }
            }
            catch (Exception ex) { Write_Trace("Error in HideProgressStatus : " + ex.ToString()); }
        }
                
        /// <summary>
        /// Replaces each of the eight characters with "(_)", so "a:b?c" becomes "a(_)b(_)c".
        /// Backslashes are not in the list; callers turn them into underscores separately.
        /// </summary>
        private void ReplaceSpecialChars(ref string fileName) //Replace special chars in filename to log file name found in _result file
        {
            char[] filters = new char[] { '*', '/', ':', '"', '<', '>', '|', '?' };
            foreach (char currentFilter in filters)
            { 
                if( fileName.Contains(currentFilter))
                    fileName = fileName.Replace(currentFilter.ToString(), "(_)");
            }                
        }
        /// <summary>
        /// To check the operation is finieshed or not  
        /// </summary>
        /// <returns>Returns boolean True or False</returns>
        public bool GetOperationFinished()
        {
            // False while a listing or expansion is running, as set by GetAuthList, StartCLUThread
            // and GetChildren.
            return OPER_EXPAND_COMPLETE;
        }
        delegate void ValueDelegate(bool value);
        /// <summary>
        /// Calls itself again through Invoke when called off the UI thread and returns, so the tree
        /// is only toggled on the UI thread.
        /// </summary>
        private void EnableTreeViewMode(bool enable)
        {
            if (m_mainUI.InvokeRequired)
            {
                m_mainUI.Invoke(new ValueDelegate(EnableTreeViewMode), new object[] { enable });
                return;
            }
            try
            {
                if (enable == true)
                {
                    m_mainUI.ShowProcessing(false, "Retrieving data");
                    m_mainUI.TreeView_Remote.m_treeViewAdv.Enabled = true;
                }
                else
                {
                    m_mainUI.ShowProcessing(true, "Retrieving data");
                    m_mainUI.TreeView_Remote.m_treeViewAdv.Enabled = false;
                }
            }
            catch (Exception ex) { Write_Trace("EnableTreeViewMode: " + ex.Message); }
        }

        /// <summary>
        /// Only file items are leaves; folders and "More..." items can be expanded.
        /// </summary>
        public bool IsLeaf(TreePath treePath)
        {
            return treePath.LastNode is FileItem;
        }

        public event EventHandler<TreeModelEventArgs> NodesChanged;
        /// <summary> Rise the event when a node has changed. </summary>
        internal void OnNodesChanged(BaseItem item)
        {
            if (NodesChanged != null)
            {
                TreePath path = GetPath(item.Parent);
                NodesChanged(this, new TreeModelEventArgs(path, new object[] { item }));
            }
        }
        /// <summary>
        /// Looks first for a carriage return and then for a NUL, acting on each only when it is
        /// found past index 0, and shortens the text before it. A string with neither comes back
        /// unchanged; any exception is logged and gives an empty string.
        /// </summary>
        public string StripNull(string WhatStr)
        {
            try
            {
                int sPos = 0;
                string sRetStr = "";

                sPos = WhatStr.IndexOf('\r');
                if (sPos > 0)
                    sRetStr = WhatStr.Substring(0, sPos - 1);
                else
                    sRetStr = WhatStr;

                sPos = WhatStr.IndexOf((char)0);
                if (sPos > 0)
                    return sRetStr.Substring(0, sPos - 1);
                else
                    return sRetStr;
            }
            catch (Exception ex)
            {
                Write_Trace("Failed in StripNull.Reason: " + ex.Message);
                return "";
            }
        }
        /// <summary>
        /// Raised by AddNodesToTreeView once for each non-empty bucket.
        /// </summary>
        public event EventHandler<TreeModelEventArgs> NodesInserted;
        public event EventHandler<TreeModelEventArgs> NodesRemoved;
        public event EventHandler<TreePathEventArgs> StructureChanged;
        /// <summary>
        /// Raised with empty arguments, which is the whole-tree form of the event.
        /// </summary>
        public void OnStructureChanged()
        {
            if (StructureChanged != null)
            {
                StructureChanged(this, new TreePathEventArgs());
            }
        }
        /// <summary>
        /// Window handle passed to the second constructor.
        /// </summary>
        long nFromeHandle;

        /// <summary>
        /// Builds a fresh Util for each message, and swallows any logging failure so it never
        /// reaches the caller.
        /// </summary>
        public void Write_Trace(string str)
        {
            try
            {
                GlobalOperation GlobalOp = new GlobalOperation();
                Util oUtil = new Util(GlobalOp.sLogPath, GlobalOp.sEXEPath);
                oUtil.Write_Trace(str);
            }
            catch { }
        }

        /// <summary>
        /// Folder the running remote listing attaches its items to; shared by StartCLUThread,
        /// GetChildren, AddNodesToTreeView and HideProgressStatus.
        /// </summary>
        BaseItem parentNode;
        /// <summary>
        /// Counts plain folders added by the output handler.
        /// </summary>
        int DirectoryIndex = 0;
        /// <summary>
        /// Index that makes SetWindowLong replace the window procedure.
        /// </summary>
        const int GWL_WNDPROC = -4;
        /// <summary>
        /// Message number of WM_COPYDATA (0x4A).
        /// </summary>
        const int WM_COPYDATA = 74;
        COPYDATASTRUCT dt_struct;
        /// <summary>
        /// Previous window procedure returned by SetWindowLong; fWindowProc forwards to it and
        /// pUnHook puts it back.
        /// </summary>
        int lpPrevWndProc = 0;

        /// <summary>
        /// Turns newWndProc into a native function pointer and installs it, keeping the procedure
        /// it replaces; failures are only logged.
        /// </summary>
        private void pHook()
        {
            try
            {
                int pFunction = Marshal.GetFunctionPointerForDelegate(newWndProc).ToInt32();
                lpPrevWndProc = SetWindowLong((IntPtr)0, GWL_WNDPROC, pFunction);
            }
            catch (Exception ex) { Write_Trace(ex.Message); }
        }

        /// <summary>
        /// Puts back the procedure saved by pHook.
        /// </summary>
        private void pUnHook()
        {
            SetWindowLong((IntPtr)0, GWL_WNDPROC, lpPrevWndProc);
        }

        /// <summary>
        /// Copies the record out of lParam, and when dwData is positive reads lpData as a Unicode
        /// string.
        /// </summary>
        private void pReceiveMsg(IntPtr lparam)
        {
            dt_struct = new COPYDATASTRUCT();
            dt_struct = (FolderBrowserModel.COPYDATASTRUCT)Marshal.PtrToStructure(lparam, typeof(FolderBrowserModel.COPYDATASTRUCT));
            if ((int)dt_struct.dwData > 0)
            {
                string sMsg;
                sMsg = Marshal.PtrToStringUni(dt_struct.lpData);
            }
        }

        /// <summary>
        /// Handles WM_COPYDATA and then passes every message, including that one, on to the
        /// previous procedure.
        /// </summary>
        private int fWindowProc(Int32 hWnd, Int32 msg, IntPtr Wparam, IntPtr lparam)
        {
            
            if (msg == WM_COPYDATA)
            {
                pReceiveMsg(lparam);
            }
            return CallWindowProc(lpPrevWndProc, hWnd, msg, Wparam, lparam);
        }

        /// <summary>
        /// Kept as a field so the delegate is not collected while its native pointer is installed.
        /// </summary>
        Win32WndProc newWndProc;
        /// <summary>
        /// Insert position for snapshot folders in the current batch; AddNodesToTreeView resets it.
        /// </summary>
        int snapShotCount = 0;

        #endregion
    }
}
