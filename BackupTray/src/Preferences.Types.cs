/*
 * Holds nested types and delegates used by the `Preferences` form. `COPYDATASTRUCT` mirrors the
 * Win32 block sent between windows. `ExclItems` and `MapDetails` hold exclusion entries and
 * drive-mapping settings. The delegate types let work be invoked with matching signatures.
 */
using System;
using System.Windows.Forms;

using Microsoft.Win32;
using System.Security;
using System.Security.Cryptography;
using System.Web;
using System.Xml.Serialization;
using System.Runtime.InteropServices;

namespace BackupTray
{
    public partial class Preferences : Form
    {
        /// <summary>
        /// Sequential layout keeps the field order the native struct expects when it is marshalled.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct COPYDATASTRUCT
        {
            public IntPtr dwData;
            /// <summary>
            /// Byte count of the data block that `lpData` points to.
            /// </summary>
            public int cbData;
            public IntPtr lpData;
        }
        private static bool m_MainUILoadComplete = true;
        private delegate void RemoteLoadDelegate();
        public static string strData = "";
        public delegate void DataReceiveHandler(string message);
        private struct ExclItems
        {
            public string strItemName;
            /// <summary>
            /// Distinguishes a file entry from a folder entry with the same name.
            /// </summary>
            public bool bIsFile;
            public bool bIsChecked;
        }
        public struct MapDetails
        {
            public string driveletter;
            public string sharepath;
            public string username;
            public string Password;
            public int authenticate;
        }
        #region Win32 API
        private delegate void delegateAddcmbItems();
        private delegate void delegateLoadPref();
        private delegate Int32 Win32WndProc(Int32 hWnd, Int32 msg, IntPtr Wparam, IntPtr lparam);
        #endregion Win32 API
    }
}
