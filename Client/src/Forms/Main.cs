/*
 * Declares the main form's shared static flags, search-paging lists and interop structures,
 * together with small helpers used around it: a case-aware string lookup for ComboBox items, four
 * tree-node comparers and two plain data holders. Each comparer reads the Tag of both nodes as a
 * BaseItem and compares one property. If anything goes wrong while reading or parsing a value, the
 * exception is swallowed and the comparer returns 0, so the two nodes are treated as equal instead
 * of failing the sort.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Security;
using IDComponent;
using IDComponent.Utility;
using IDComponent.Security;
using IDComponent.Communication;
using Client.UserControl;
using Client.Utility;
using Client.TreeViews;
using Client.Properties;
using Client.Forms;
using System.Runtime.InteropServices;
using System.Net.NetworkInformation;
using Microsoft.Win32;
using System.Runtime.CompilerServices;

namespace Client.Forms
{
    /// <summary>
    /// This Form class implements all the interface and logics to manage the UI events and user actions.
    /// </summary>
    public partial class Main_UI : Form
    {
        #region Variables:

        /// <summary>
        /// Both search lists start with a single "0" entry rather than empty, and being static they
        /// are shared by every Main_UI instance.
        /// </summary>
        private static List<string> SearchPages = new List<string>() { "0" };
        private static List<string> SearchRefIds = new List<string>() { "0" };
        /// <summary>
        /// These public static flags are visible to the whole process, so any code can read or
        /// change them without holding a form reference.
        /// </summary>
        public static bool m_bRefreshRemoteTree = false;
        public static bool bShowQuotaExceed = true;
        public static bool STOP_PORTABLE_DELETE = false;
        public static bool bBackupIsRunning = false;
        public static bool bBackupShowProgreesPanel = false;
        public static bool bRestoreIsRunning = false;
        public static bool bRestoreShowProgreesPanel = false;
        private static double BACKUP_DUMMY_PROGRESS = 0;
        private static double RESTORE_DUMMY_PROGRESS = 0;

        /// <summary>
        /// The struct has only static members, so its two strings are process-wide values rather
        /// than per-instance data; both start as empty strings.
        /// </summary>
        public struct SearchPage
        {
            public static string  m_SearchPageStart = "";
            public static string  m_SearchPageEnd = "";
        }

        /// <summary>
        /// Sequential layout keeps the fields in their declared order when the struct is marshaled.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct STRUCTAUTOFILELIST
        {
            public string sGetLotusNotes ;
            public string sGetYahooPath ;
            public string sGetMSNPath ;
            public string sGetDesktopPath ;
            public string sGetMyDocumentsPath ;
            public string sGetMyMusicPath ;
            public string sGetMyPicturesPath ;
            public string sGetMyVideosPath ;
            public string sGetMyFavouritesPath ;
            public string sGetOutlkExpAddrBookPath ;
            public string sGetMozillaPath ;
            public string sGetAutoOutlkExpPath ;
            public string sGetAutoMSOutlkPath;       
        }
        
        // The required structure for holding the copied data.
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct  COPYDATASTRUCT 
        {
            /// <summary>
            /// Pack = 1 places the fields one after another with no padding bytes between them.
            /// </summary>
            public IntPtr dwData ;
            public          int cbData;
            public  IntPtr lpData;
        }  

        /// <summary>
        /// SuppressUnmanagedCodeSecurity skips the runtime security stack walk for calls through
        /// this delegate, and StdCall matches the calling convention of Windows window procedures.
        /// </summary>
        [SuppressUnmanagedCodeSecurity]
        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Auto)]
        private delegate int Win32WndProc(int hWnd, int msg, IntPtr Wparam, IntPtr lparam);   
   
        private delegate void ChangeTabIndex();
        private delegate void delUICall();
        private delegate string PortableDelegate();     
        private delegate string[] copydelegate();  
        #endregion

        #region Constants:

        private   delegate string delGetMirrorPath();
        private   delegate bool delMirrorPath();
        #endregion
       
        #region DelegateHandler:
        private   delegate DialogResult delDisplaySummary();
        #endregion
    }
    public static class ComboBoxExtensions
    {
        /// <summary>
        /// Items that are not strings become null through the as cast and are skipped. The method
        /// returns true at the first string that String.Compare reports as equal; for example,
        /// "Docs" matches "docs" only when ignoreCase is true. An empty collection returns false.
        /// </summary>
        public static bool ContainsString(this ComboBox.ObjectCollection collecton, String item, bool ignoreCase)
        {
            foreach (var o in collecton)
            {
                    var s = o as String;
                    if ((s != null) && String.Compare(s, item, ignoreCase) == 0)
                        return true;
            }
            return false;
        }
    }

    //compares 2 node by name
    public class CompareNames : IComparer<TreeView.Controls.Tree.TreeNodeAdv>
    {
        /// <summary>
        /// item2 holds node1's item and item1 holds node2's, so the names are still compared in
        /// node order, ignoring case. A Tag that is not a BaseItem gives a null dereference, which
        /// is caught and returns 0.
        /// </summary>
        public int Compare(TreeView.Controls.Tree.TreeNodeAdv node1, TreeView.Controls.Tree.TreeNodeAdv node2)
        {
            try
            {
                BaseItem item2 = node1.Tag as BaseItem;
                BaseItem item1 = node2.Tag as BaseItem;
                return String.Compare(item2.Name, item1.Name, true);
            }
            catch (Exception)
            {
                return 0;
            }
        }
    }

    //compares 2 node by size
    public class CompareSizes : IComparer<TreeView.Controls.Tree.TreeNodeAdv>
    {
        /// <summary>
        /// If either Tag is a FolderItem the result is 0. Only two files are ordered by size, after
        /// each size is converted with Util.GetSizeinBytes. Equal sizes, or any exception during
        /// conversion, leave result at 0.
        /// </summary>
        public int Compare(TreeView.Controls.Tree.TreeNodeAdv node1, TreeView.Controls.Tree.TreeNodeAdv node2)
        {
            int result = 0;
            try
            {
                BaseItem item1 = node1.Tag as BaseItem;
                BaseItem item2 = node2.Tag as BaseItem;
            
                if (node1.Tag is FolderItem || node2.Tag is FolderItem)
                {
                    return 0;
                }

                if (Util.GetSizeinBytes(item1.Size) > Util.GetSizeinBytes(item2.Size))
                {
                    result = 1;
                }
                else if (Util.GetSizeinBytes(item1.Size) < Util.GetSizeinBytes(item2.Size))
                {
                    result = -1;
                }
            }
            catch
            {

            }
            return result;
        }
    }

    //compares 2 node by modified date
    public class CompareModifiedDates : IComparer<TreeView.Controls.Tree.TreeNodeAdv>
    {
        /// <summary>
        /// Dates are parsed with DateTime.Parse using the current culture. A null or unparseable
        /// date throws, and the catch turns that into 0.
        /// </summary>
        public int Compare(TreeView.Controls.Tree.TreeNodeAdv node1, TreeView.Controls.Tree.TreeNodeAdv node2)
        {
            try
            {
                BaseItem item1 = node1.Tag as BaseItem;
                BaseItem item2 = node2.Tag as BaseItem;
                
                return DateTime.Parse(item1.Date).CompareTo(DateTime.Parse(item2.Date));
            }
            catch (Exception)
            {
                return 0;
            }
        }
    }


    //compares 2 node by version
    public class CompareVersions : IComparer<TreeView.Controls.Tree.TreeNodeAdv>
    {
        /// <summary>
        /// Versions are compared as integers, so "10" sorts after "9", which a string comparison
        /// would reverse. Text that is not a number makes the comparer return 0.
        /// </summary>
        public int Compare(TreeView.Controls.Tree.TreeNodeAdv node1, TreeView.Controls.Tree.TreeNodeAdv node2)
        {
            try
            {
                BaseItem item1 = node1.Tag as BaseItem;
                BaseItem item2 = node2.Tag as BaseItem;

                return int.Parse(item1.Version).CompareTo(int.Parse(item2.Version));
            }
            catch (Exception)
            {
                return 0;
            }
        }
    }

    //This class is reponsible for storing all the data for bksetname object of backupset tree node
    public class BackupsetDetails
    {
        /// <summary>
        /// The class only stores ItemCount; it does not keep it in step with lstBkpItems.Count.
        /// </summary>
        public string BackupsetName = "";
        public int ItemCount;
        public List<string> lstBkpItems = new List<string>();
    }

    public class VersionDetails
    {
        private string versionString;
        private string versionIndex;

        /// <summary>
        /// The versionName argument is stored as VersionString. Both values are set only here and
        /// can only be read afterwards.
        /// </summary>
        public VersionDetails(string versionName, string versionIndex)
        {
            this.versionString = versionName;
            this.versionIndex = versionIndex;
        }

        public string VersionString
        {
            get
            {
                return this.versionString;
            }
        }

        public string VersionIndex
        {
            get
            {
                return this.versionIndex;
            }
        }
    }
}
