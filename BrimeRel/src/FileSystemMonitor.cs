using System;
using System.IO;
using System.Threading;
using System.Runtime.InteropServices;
using System.ComponentModel;
using Microsoft.Win32.SafeHandles;
using IDComponent.Utility;

namespace BrimeRel
{
    /// <summary>
    /// FileSystemMonitor class encapsulates all the functionality necessary to 
    /// use the Windows ReadDirectoryChangesW 
    /// </summary>
    public class FileSystemMonitor
    {
        /// <summary>
        /// Files larger than this are never queued for backup. 524288000 = 500 * 1024 * 1024 bytes,
        /// and a file of exactly that size is still accepted.
        /// </summary>
        private const long MAX_FILE_SIZE_WATCH = 524288000L; //500 MB
        /// <summary>
        /// Size in bytes of the buffer given to each ReadDirectoryChangesW call: 32 * 1024 = 32768.
        /// </summary>
        private const int MAX_BUFFER_SIZE = 32 * 1024; // 32 K

        //default notify filters
        private const NotifyFilters defaultNotifyFilters =
            (NotifyFilters.FileName | NotifyFilters.DirectoryName |
            NotifyFilters.Size | NotifyFilters.LastWrite |
            NotifyFilters.CreationTime | NotifyFilters.Security);

        /// <summary>
        /// OR of every NotifyFilters member, built once in the static constructor and used by the
        /// NotifyFilter setter to reject unknown bits.
        /// </summary>
        private static int notifyFiltersValidMask = 0;

        static FileSystemMonitor()
        {
            // With the standard members (1, 2, 4, 8, 16, 32, 64, 256) the mask comes out as 0x17F.
            foreach (int enumValue in Enum.GetValues(typeof(NotifyFilters)))
            {
                notifyFiltersValidMask |= enumValue;
            }
        }

        #region Backup Support

        /// <summary>
        /// Access mask bits passed straight to CreateFile. Several names share one value because
        /// the same bit means one thing on a file and another on a directory, e.g. FILE_READ_DATA
        /// and FILE_LIST_DIRECTORY are both 0x0001.
        /// </summary>
        [Flags()]
        public enum EFileAccess : uint
        {
            //
            // Standart Section
            //

            AccessSystemSecurity = 0x1000000,   // AccessSystemAcl access type
            MaximumAllowed = 0x2000000,     // MaximumAllowed access type            
            Delete = 0x10000,
            ReadControl = 0x20000,
            WriteDAC = 0x40000,
            WriteOwner = 0x80000,
            Synchronize = 0x100000,
            StandardRightsRequired = 0xF0000,
            StandardRightsRead = 0x20000,
            StandardRightsWrite = 0x20000,
            StandardRightsExecute = 0x20000,
            StandardRightsAll = 0x1F0000,
            SpecificRightsAll = 0xFFFF,

            //
            // AccessSystemAcl access type
            // This is a *pseudo access type. It is associated 
            // with current process token and is used to indicate if the
            // caller has enabled the SE_SECURITY_NAME privilege in an 
            // attempt to gain access to the SACL.
            //
            ///////////////////////////////////////////////////////////////////////
            // directory specific               
            ///////////////////////////////////////////////////////////////////////
            FILE_READ_DATA = 0x0001, //The right to read data from the file.
            FILE_LIST_DIRECTORY = 0x0001, //The right to list the contents of a directory.

            FILE_WRITE_DATA = 0x0002, //The right to write data to the file.
            FILE_ADD_FILE = 0x0002, //The right to create a file in the directory.

            FILE_APPEND_DATA = 0x0004, //The right to append data to the file. The DELETE, READ_CONTROL, SYNCHRONIZE, and WRITE_DAC access rights can be added.
            FILE_ADD_SUBDIRECTORY = 0x0004, //The right to create a subdirectory.
            FILE_CREATE_PIPE_INSTANCE = 0x0004, //The right to create a named pipe.

            FILE_READ_EA = 0x0008, //The right to read extended file attributes. 
            FILE_WRITE_EA = 0x0010, //The right to write extended file attributes.
            FILE_EXECUTE = 0x0020, //The right to execute the file.

            FILE_TRAVERSE = 0x0020, //The right to traverse the directory.
            FILE_DELETE_CHILD = 0x0040, //The right to delete a directory and all the files it contains (its children), even if the files are read-only.
            FILE_READ_ATTRIBUTES = 0x0080, //The right to read file attributes.
            FILE_WRITE_ATTRIBUTES = 0x0100, //The right to write file attributes.

            //
            // Generic Section
            //
            GenericRead = 0x80000000,
            GenericWrite = 0x40000000,
            GenericExecute = 0x20000000,
            GenericAll = 0x10000000,

            SPECIFIC_RIGHTS_ALL = 0x0000FFFF,
            /// <summary>
            /// 0xF0000 | 0x100000 | 0x1FF = 0x1F01FF.
            /// </summary>
            FILE_ALL_ACCESS = StandardRightsRequired | Synchronize | 0x1FF,
            /// <summary>
            /// 0x20000 | 0x1 | 0x80 | 0x8 | 0x100000 = 0x120089.
            /// </summary>
            FILE_GENERIC_READ = StandardRightsRead | FILE_READ_DATA | FILE_READ_ATTRIBUTES | FILE_READ_EA | Synchronize,
            FILE_GENERIC_WRITE = StandardRightsWrite | FILE_WRITE_DATA | FILE_WRITE_ATTRIBUTES | FILE_WRITE_EA | FILE_APPEND_DATA | Synchronize,
            FILE_GENERIC_EXECUTE = StandardRightsExecute | FILE_READ_ATTRIBUTES | FILE_EXECUTE | Synchronize
        }

        /// <summary>
        /// Attribute bits (low) and open flags (high) share one dwFlagsAndAttributes argument.
        /// BackupSemantics is the flag that lets CreateFile open a directory.
        /// </summary>
        [Flags]
        public enum EFileAttributes : uint
        {
            Readonly = 0x00000001,
            Hidden = 0x00000002,
            System = 0x00000004,
            Directory = 0x00000010,
            Archive = 0x00000020,
            Device = 0x00000040,
            Normal = 0x00000080,
            Temporary = 0x00000100,
            SparseFile = 0x00000200,
            ReparsePoint = 0x00000400,
            Compressed = 0x00000800,
            Offline = 0x00001000,
            NotContentIndexed = 0x00002000,
            Encrypted = 0x00004000,
            Write_Through = 0x80000000,
            Overlapped = 0x40000000,
            NoBuffering = 0x20000000,
            RandomAccess = 0x10000000,
            SequentialScan = 0x08000000,
            DeleteOnClose = 0x04000000,
            BackupSemantics = 0x02000000,
            PosixSemantics = 0x01000000,
            OpenReparsePoint = 0x00200000,
            OpenNoRecall = 0x00100000,
            FirstPipeInstance = 0x00080000
        }

        #region Share Mode

        [Flags]
        public enum EFileShare : uint
        {
            None = 0x00000000,
            /// <summary>
            /// Enables subsequent open operations on an object to request read access. 
            /// Otherwise, other processes cannot open the object if they request read access. 
            /// If this flag is not specified, but the object has been opened for read access, the function fails.
            /// </summary>
            Read = 0x00000001,
            /// <summary>
            /// Enables subsequent open operations on an object to request write access. 
            /// Otherwise, other processes cannot open the object if they request write access. 
            /// If this flag is not specified, but the object has been opened for write access, the function fails.
            /// </summary>
            Write = 0x00000002,
            Delete = 0x00000004

        }

        #endregion

        /// <summary>
        /// Values are the Win32 creation disposition codes and are passed through unchanged, so
        /// they must stay 1 to 5.
        /// </summary>
        public enum ECreationDisposition : uint
        {
            /// <summary>
            /// Creates a new file. The function fails if a specified file exists.
            /// </summary>
            New = 1,
            /// <summary>
            /// Creates a new file, always. 
            /// If a file exists, the function overwrites the file, clears the existing attributes, combines the specified file attributes, 
            /// and flags with FILE_ATTRIBUTE_ARCHIVE, but does not set the security descriptor that the SECURITY_ATTRIBUTES structure specifies.
            /// </summary>
            CreateAlways = 2,
            /// <summary>
            /// Opens a file. The function fails if the file does not exist.
            /// </summary>
            OpenExisting = 3,
            /// <summary>
            /// Opens a file, always. 
            /// If a file does not exist, the function creates a file as if dwCreationDisposition is CREATE_NEW.
            /// </summary>
            OpenAlways = 4,
            /// <summary>
            /// Opens a file and truncates it so that its size is 0 (zero) bytes. The function fails if the file does not exist.
            /// The calling process must open the file with the GENERIC_WRITE access right.
            /// </summary>
            TruncateExisting = 5
        }

        /// <summary>
        /// SetLastError lets the failure code be read back with Marshal.GetHRForLastWin32Error
        /// after an invalid handle is returned.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("kernel32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
        public static extern SafeFileHandle CreateFile(string lpFileName, EFileAccess dwDesiredAccess, EFileShare dwShareMode, IntPtr lpSecurityAttributes, ECreationDisposition dwCreationDisposition, EFileAttributes dwFlagsAndAttributes, IntPtr hTemplateFile);

        #endregion

        /// <summary>
        /// Signature used for the completion routine argument. It is always passed as null here,
        /// together with a zero overlapped pointer, so each call blocks until changes arrive.
        /// </summary>
        public delegate void ReadDirectoryChangesDelegate();

        [System.Runtime.InteropServices.DllImport("kernel32.dll")]
        static extern private bool ReadDirectoryChangesW(IntPtr hDirectory, IntPtr lpBuffer, uint nBufferLength, bool bWatchSubtree, uint dwNotifyFilter, out uint lpBytesReturned, IntPtr lpOverlapped, ReadDirectoryChangesDelegate lpCompletionRoutine);

        private string IBCOMMON = String.Empty;
        private string APPPATH = String.Empty;
        private Util objUtil;

        /// <summary>
        /// Read on every pass of the watch loop, so a new value set through NotifyFilter applies
        /// from the next call.
        /// </summary>
        private NotifyFilters notifyFilters = defaultNotifyFilters;

        public FileSystemMonitor(string sIBCommon, string sAppPath)
        {
            IBCOMMON = sIBCommon;
            APPPATH = sAppPath;
            objUtil = new Util(IBCOMMON, IBCOMMON);
        }

        private void Restart()
        {
        }

        /// <summary>
        /// Specifies the types of changes to watch for.
        /// </summary>
        [DefaultValue(defaultNotifyFilters)]
        public NotifyFilters NotifyFilter
        {
            get { return notifyFilters; }
            set
            {
                // Any bit outside the mask is rejected. For example 0x80, which no member uses,
                // gives 0x17F | 0x80 = 0x1FF, which is not equal to the mask.
                if ((notifyFiltersValidMask | (int)value) != notifyFiltersValidMask)
                {
                    throw new InvalidEnumArgumentException("value", (int)value, typeof(NotifyFilters));
                }

                if (notifyFilters != value)
                {
                    notifyFilters = value;
                }
            }
        }

        /// <summary>
        /// Monitors the DriveToWatch directory for any type of chnage speciffied by
        /// the NotifyFilters enums.
        /// </summary>
        /// <param name="DriveToWatch">Full Path to be monitored</param>
        public void MonitorSystemDrive(String DriveToWatch)
        {
            SafeFileHandle directoryHandle = null;
            IntPtr eventDirectoryHandle = new IntPtr(-1);
            IntPtr buffer = new IntPtr(0);
            IntPtr currentBuffer = new IntPtr(0);

            objUtil.Write_Trace("DriveToWatch = " + DriveToWatch);
            try
            {
                // FILE_READ_DATA has the same bit as FILE_LIST_DIRECTORY, the right
                // ReadDirectoryChangesW needs. Full sharing lets other processes keep writing,
                // renaming and deleting inside the watched tree.
                directoryHandle = CreateFile(DriveToWatch, EFileAccess.FILE_READ_DATA, EFileShare.Read | EFileShare.Write | EFileShare.Delete, IntPtr.Zero, ECreationDisposition.OpenExisting, EFileAttributes.BackupSemantics, IntPtr.Zero);

                if (directoryHandle.IsInvalid)
                {
                    objUtil.Write_Trace("Error in MonitorSystemDrive directoryHandle is invalid for " + DriveToWatch);
                    // The exception raised here is caught by the outer handler, which traces it
                    // and ends the method.
                    Marshal.ThrowExceptionForHR(Marshal.GetHRForLastWin32Error());
                    return;
                }

                uint readBytes;

                System.Threading.Overlapped overlapped = new System.Threading.Overlapped();

                // The raw handle is only valid while directoryHandle remains open.
                eventDirectoryHandle = directoryHandle.DangerousGetHandle();

                if (buffer == (IntPtr)0)
                {
                    try
                    {
                        // AllocHGlobal reports failure by throwing, in which case nothing is
                        // watched.
                        buffer = Marshal.AllocHGlobal(MAX_BUFFER_SIZE);
                    }
                    catch (OutOfMemoryException)
                    {
                        objUtil.Write_Trace("Error in MonitorSystemDrive in OutOfMemoryException for " + DriveToWatch);
                        return;
                    }
                }

                ulong buf = unchecked((ulong)(long)(IntPtr)buffer);
                overlapped.OffsetHigh = (int)(buf >> 32);
                overlapped.OffsetLow = (int)buf;

                while (true)
                {
                    bool result = false;

                    try
                    {
                        // bWatchSubtree is true, so changes anywhere below DriveToWatch are
                        // reported. A failed call waits 5 seconds and retries on the same handle,
                        // with no limit on retries.
                        result = ReadDirectoryChangesW(eventDirectoryHandle, buffer, MAX_BUFFER_SIZE, true, (uint)notifyFilters, out readBytes, IntPtr.Zero, null);
                        if (!result)
                        {
                            System.Threading.Thread.Sleep(5000);
                            continue;
                        }
                        // No records to walk. ReadDirectoryChangesW also returns zero bytes when
                        // more changes occurred than fit in the buffer, and those changes are not
                        // reported.
                        if (readBytes == 0)
                        {
                            continue;
                        }
                    }
                    catch
                    {
                        break;
                    }

                    // Each record is FILE_NOTIFY_INFORMATION: NextEntryOffset at byte 0, Action at
                    // 4, FileNameLength in bytes at 8, and a UTF-16 name with no terminator at 12.
                    // A 7-character name has FileNameLength 14, read as 14 / 2 = 7 chars.
                    int offset = 0, NextEntryOffset, Action, FilenameLength;
                    do
                    {

                        // offset is always counted from the start of buffer.
                        currentBuffer = buffer;
                        if (currentBuffer == (IntPtr)0)
                            break;
                        try
                        {
                            // get data begin
                            NextEntryOffset = Marshal.ReadInt32((IntPtr)((Int64)((IntPtr)currentBuffer) + offset));
                            Action = Marshal.ReadInt32((IntPtr)((Int64)((IntPtr)currentBuffer) + offset + 4));
                            FilenameLength = Marshal.ReadInt32((IntPtr)((Int64)((IntPtr)currentBuffer) + offset + 8));
                            String fileName = Marshal.PtrToStringUni((IntPtr)((Int64)((IntPtr)currentBuffer) + offset + 12), FilenameLength / 2);

                            // The name is relative to the watched directory, so DriveToWatch must
                            // end with a separator for the joined path to be valid. Every kind of
                            // change leads to the same call.
                            if (!String.IsNullOrEmpty(fileName))
                            {
                                ProcessForCDPBackup(DriveToWatch + fileName);
                            }
                            // get data end
                            offset += NextEntryOffset;

                        }
                        catch
                        {
                            // A record that cannot be read drops the rest of this batch.
                            break;
                        }
                    } while (NextEntryOffset != 0);

                    if (buffer != (IntPtr)0)
                    {
                        try
                        {
                            Marshal.FreeHGlobal(buffer);
                            buffer = Marshal.AllocHGlobal(MAX_BUFFER_SIZE); // alocate a new one
                        }
                        catch
                        {
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Only traced; the caller sees a normal return.
                objUtil.Write_Trace("Error in MonitorSystemDrive + " + ex.Message);
            }
        }

        /// <summary>
        /// Check if the selected file/folder is Excluded File/Folder for Changes & if it is not excluded run the Backup
        /// </summary>
        /// <param name="bksetdata"></param>
        public void ProcessForCDPBackup(string bksetdata)
        {
            try
            {
                // Global.listbackup is only added to under Global.syncLock. Any other reader or
                // writer of the list must take the same lock.
                lock (Global.syncLock)
                {
                    try
                    {
                        long lFileSize = 0;

                        // Null or empty paths are ignored.
                        if (string.IsNullOrEmpty(bksetdata))
                        {
                            return;
                        }

                        // The \\?\ prefix lets paths longer than MAX_PATH be checked. Directories
                        // are never queued, and the file size comes from the out parameter.
                        if (objUtil.IsDirectory(@"\\?\" + bksetdata, out lFileSize))
                        {
                            return;
                        }
                        if (lFileSize <= MAX_FILE_SIZE_WATCH)
                        {
                            // Repeated backslashes are collapsed before the path is queued.
                            bksetdata = bksetdata.Replace(@"\\", @"\");
                            bksetdata = bksetdata.Replace(@"\\\", @"\");
                            bksetdata = bksetdata.Replace(@"\\\\", @"\");
                            // No duplicate check is done, so a file is added once per notification
                            // that names it.
                            Global.listbackup.Add(bksetdata);
                        }
                    }
                    catch
                    {
                    }
                }
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in ProcessForCDPBackup + " + ex.Message);
            }
        }

        /// <summary>
        /// Opens with attribute-read access only and BackupSemantics, so both files and directories
        /// can be probed. Any invalid handle, whatever the cause, gives false. An exception gives
        /// true.
        /// </summary>
        public bool FileFolderExists(string FilePath)
        {
            SafeFileHandle objFileHandle = null;
            try
            {
                objFileHandle = CreateFile(FilePath, EFileAccess.FILE_READ_ATTRIBUTES, EFileShare.Read | EFileShare.Write | EFileShare.Delete, IntPtr.Zero, ECreationDisposition.OpenExisting, EFileAttributes.BackupSemantics, IntPtr.Zero);
                if (objFileHandle.IsInvalid)
                {
                    return false;
                }
                objFileHandle.Close();
                return true;
            }
            catch (Exception ex)
            {
                if (!objFileHandle.IsInvalid)
                {
                    objFileHandle.Close();
                }
                objUtil.Write_Trace("Error in FileFolderExists + " + ex.Message);
                return true;
            }
        }
    }


}//namespace
