/*
 * Helpers for folder sizing and listing recalculation. Folder size comes first from a COM
 * FileSystemObject, through CalculateSize, CalcFolderSize and GetWSHFolderSize. When that yields
 * 0, a recursive Win32 FindFirstFile/FindNextFile walk in GetFolderSizeitems adds each file's size
 * into the shared Foldersize field. RecalculateListing uses a per-user INI entry, parsed by
 * GetDBStatusAndDate, to decide whether to call CallReCalculateListing, which writes that entry
 * back with status "0" and today's date. Otherwise it has the quota object recalculate and
 * display. The remaining methods return mail paths and the database folder.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.IO;
using System.Security.Cryptography;
using System.Collections;

using IDComponent.Utility;
using IDComponent.Operation;
using IDComponent.AppResource;
using IDComponent.Log;

using Client.Forms;
namespace Client.Utility
{
    public class Clientutil
        {
            
            #region Properties

            #region Variables
            
            #region File api's importing from 'Kernel32.dll'

                /// <summary>
                /// Win32 directory enumeration imports. FindFirstFile returns a search handle or
                /// INVALID_HANDLE_VALUE, and each valid handle must be passed to FindClose.
                /// </summary>
                [DllImport("kernel32", CharSet = CharSet.Unicode)]
                public static extern IntPtr FindFirstFile(string lpFileName, out  WIN32_FIND_DATA lpFindFileData);

                [DllImport("kernel32", CharSet = CharSet.Unicode)]
                public static extern bool FindNextFile(IntPtr hFindFile, out WIN32_FIND_DATA lpFindFileData);
                   
                [DllImport("kernel32.dll", SetLastError = true)]
                public static extern bool FindClose(IntPtr hFindFile);

                /// <summary>
                /// Returns the attribute bits of a path. GetFolderSizeitems compares this result
                /// against 22 before it counts an entry.
                /// </summary>
                [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
                private static extern int GetFileAttributes(string lpFileName);

                /// <summary>
                /// The FileAccess, FileShare and FileMode enums are marshalled as 32-bit unsigned
                /// values to match the native parameter types.
                /// </summary>
                [DllImport("Kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
                private static extern IntPtr CreateFile(
                  string fileName,                        // name of the file
                  [MarshalAs(UnmanagedType.U4)]FileAccess fileAccess,        // desired access
                  [MarshalAs(UnmanagedType.U4)]FileShare fileShare,         // share mode
                  IntPtr securityAttributes,              // security attributes
                  [MarshalAs(UnmanagedType.U4)]FileMode creationDisposition, // creation disposition
                  int flags,                              // flags and attributes
                  IntPtr template);                       // handle to template file

                [DllImport("kernel32", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Auto)]
                internal static extern int CloseHandle(IntPtr hObject);

            #endregion

            #endregion

            #endregion

            #region Variables

                #region Private Variables

                    /// <summary>
                    /// The Win32 value -1 that FindFirstFile returns on failure. IntPtr equality
                    /// compares by value, so returned handles can be checked against it.
                    /// </summary>
                    IntPtr INVALID_HANDLE_VALUE = new IntPtr(-1);
                    /// <summary>
                    /// Set the fixed character lengths marshalled for cFileName and cAlternate in
                    /// WIN32_FIND_DATA.
                    /// </summary>
                    public const int MAX_PATH         = 3072;
                    public const int MAX_ALTERNATE    = 14;
                    private List<string> lstFileFolderFullPath = new List<string>();
                    private List<string> lstFilePartial = new List<string>();
                    private List<string> lstFolderPartial = new List<string>();
                    public GlobalType.LocalDatabase StructLDB = new GlobalType.LocalDatabase();
                    #region Constants

                    protected string APPDATA_PATH = string.Empty;
                    protected string EXEPATH = string.Empty;
                    private String IBWINSERVERINI = String.Empty;
                    private String IBWINIDRIVEINI = String.Empty;
                    private String ELMERAIDRIVE = String.Empty;
                    protected String IBCOMMON = String.Empty;
                    #endregion 

                    GlobalOperation GlobalOp = new GlobalOperation();
                                   
                #endregion

                #region Public Variables

                    /// <summary>
                    /// Running byte total filled by GetFolderSizeitems. Nothing in this class
                    /// resets it, so a second enumeration on the same instance adds to the earlier
                    /// result.
                    /// </summary>
                    public long Foldersize = 0; 
                
                #endregion


            #endregion

            #region WIN32_FIND_DATA

                /// <summary>
                /// Sequential Unicode layout lets FindFirstFile and FindNextFile fill the struct
                /// directly. The file size arrives split into 32-bit high and low halves.
                /// </summary>
                [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
                public struct WIN32_FIND_DATA
                {
                    public FileAttributes dwFileAttributes;
                    public System.Runtime.InteropServices.FILETIME ftCreationTime;
                    public System.Runtime.InteropServices.FILETIME ftLastAccessTime;
                    public System.Runtime.InteropServices.FILETIME ftLastWriteTime;
                    public uint nFileSizeHigh;
                    public uint nFileSizeLow;
                    public uint dwReserved0;
                    public uint dwReserved1;

                    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MAX_PATH)]
                    public string cFileName;

                    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MAX_ALTERNATE)]
                    public string cAlternate;
                }

            #endregion
            
            #region Constructor and Initializer

            #endregion

            #region Functions
            
                    /*Retries GIVEN Folder*/
                    public long CalculateSize(string Folderlist)
                    {
                        // A zero from the COM route covers both a truly empty folder and any COM
                        // failure. Either way the Win32 walk runs, and its result includes
                        // whatever Foldersize already held.
                        long szFolDrivesHDpath = (long)CalcFolderSize(Folderlist);

                        if (szFolDrivesHDpath == 0)
                        {
                            szFolDrivesHDpath = GetFolderSizeitems(Folderlist, "*.*", false);
                        }
                        return szFolDrivesHDpath;
                    }


                /// <summary>
                /// Removes only trailing newline and NUL characters, so a fixed-length buffer
                /// string "abc\0\0" becomes "abc". A null input throws inside the try and returns
                /// an empty string.
                /// </summary>
                public string StripNull(string strdata, bool bflag)
                {
                    string strOut = null;
                    try
                    {
                        strOut = strdata.ToString();
                        strOut = strOut.TrimEnd('\n', '\0').ToString();
                    }
                    catch
                    {
                        strOut = "";
                        return strOut;
                    }
                    return strOut;
                }

                /// <summary>
                /// Walks one directory level per call and recurses into subfolders, adding file
                /// sizes into Foldersize and returning that field. With bFile false the path is
                /// normalised: "C" becomes "C:\", a missing trailing backslash is added, and the
                /// pattern plus a NUL is appended. For example, "C:\data" with "*.*" becomes
                /// "C:\data\*.*\0". With bFile true the path is searched as given, and sDirectory
                /// stays empty.
                /// </summary>
                public long GetFolderSizeitems(string sEnumPath, string SearchCriteria, bool bFile)
                {
                        IntPtr hFind = new IntPtr(-1);
                        String  strData=string.Empty;
                        WIN32_FIND_DATA FindFileData = new WIN32_FIND_DATA();
                        FindFileData = new WIN32_FIND_DATA();
                        bool bRead = false;
                        String sDirectory = "";
                        string sInput = "";
                        string sSourceGiven="";
                        string sLongFileCheck="\\\\?\\";
                        int counter=0;

                    
                        try
                        {
                            sSourceGiven=sEnumPath;
                            if(!bFile)
                            {
                                if (sSourceGiven.Length == 1)
                                {
                                    sSourceGiven += ":\\";
                                }
                                if (!sSourceGiven.EndsWith("\\"))
                                {
                                    sSourceGiven += "\\";
                                }
                                sInput = sSourceGiven + SearchCriteria + "\0";
                            }
                            else
                            {
                                sInput=sSourceGiven;
                            }

                            // Inputs longer than 240 characters get the \\?\ prefix, which Win32
                            // accepts for extended-length paths.
                            if(sInput.Length>240)
                            {
                                hFind = FindFirstFile(sLongFileCheck + sInput, out FindFileData);
                            }
                            else
                            {
                                hFind = FindFirstFile(sInput, out FindFileData);
                            }

                            if (hFind != INVALID_HANDLE_VALUE)
                            {
                                do
                                {
                                    // Sleeps 1 ms per entry, so a tree of 10,000 entries adds at
                                    // least 10 seconds to the walk.
                                    System.Threading.Thread.Sleep(1);

                                    counter++;

                                    strData = StripNull(FindFileData.cFileName,false);

                                    // The "." and ".." entries name the folder itself and its
                                    // parent. Skipping them keeps the recursion from looping on
                                    // the same folders.
                                    if(strData==".")
                                    {
                                        bRead = FindNextFile(hFind, out FindFileData);
                                        continue;
                                    }

                                    else if( strData=="..")
                                    {
                                        bRead = FindNextFile(hFind, out FindFileData);
                                        continue;
                                    }
                                        
                                    else
                                    {
                                        FindFileData.cFileName = StripNull(FindFileData.cFileName, false);
                                        // Entries whose name is empty after stripping are skipped
                                        // without being counted.
                                        if (FindFileData.cFileName.CompareTo("") == 0)
                                        {
                                            bRead = FindNextFile(hFind, out FindFileData);
                                            continue;
                                        }
                                        if (!bFile)
                                            sDirectory = FindFileData.cFileName;
                                        if ((counter % 10) == 0)
                                        {
                                            counter = 0;
                                        }

                                        if (GetFileAttributes(sSourceGiven + sDirectory) != 22)
                                        {
                                        
                                            // Subfolders are walked with the same pattern. Their
                                            // sizes reach the total through Foldersize, not
                                            // through the recursive call's return value, which is
                                            // discarded.
                                            if((sDirectory != "")&&((FindFileData.dwFileAttributes & FileAttributes.Directory)!=0))
                                            {
                                                GetFolderSizeitems((sSourceGiven + sDirectory), SearchCriteria,bFile);
                                            }
                                            else
                                            {
                                            
                                                // Joins the two 32-bit halves: a high part of 1 and
                                                // a low part of 5 give 4,294,967,301 bytes.
                                                long l = ((long)FindFileData.nFileSizeHigh << 32) + FindFileData.nFileSizeLow;
                                            
                                                Foldersize += l;
                                            
                                            }
                                        }
                                    }
                        
                                    bRead = FindNextFile(hFind, out FindFileData);
                                    
                                } while (bRead == true);

                                // Closes the search handle once the loop ends. An exception goes
                                // straight to the catch, which returns the total gathered so far.
                                if (hFind != INVALID_HANDLE_VALUE)
                                {
                                    FindClose(hFind);
                                    hFind = INVALID_HANDLE_VALUE;
                                }
                            }

                        if (hFind != INVALID_HANDLE_VALUE)
                        {
                            FindClose(hFind);
                            hFind = INVALID_HANDLE_VALUE;
                        }

                       
                        }
                        catch
                        {
                            
                        }
                        
                        return Foldersize;
    
    }
                /// <summary>
                /// Get the Database path
                /// </summary>
                /// <returns></returns>
                public string GetDatabasePath()
                {
                    
                    try
                    {
                        // Returns APPDATA_PATH after Util.CreateDirStructure has been asked to
                        // create it. Any exception yields an empty string.
                        String _DatabasePath = APPDATA_PATH;

                        Util.CreateDirStructure(APPDATA_PATH);

                        return _DatabasePath;
                    }
                    catch (Exception ex)
                    {
                        return string.Empty;
                    }
                }


                /// <summary>
                /// Returns true whenever Util.GetMailPaths does not throw, and false only on an
                /// exception. A missing key sets strOutMailPath to "", while an empty table leaves
                /// it as the caller passed it.
                /// </summary>
                public bool GetSpecialFolderPaths(string sKey, ref string strOutMailPath)
                {
                    try
                    {
                        Hashtable mailhashtable = new Hashtable();
                        Util.GetMailPaths(ref  mailhashtable);
                        if (mailhashtable.Count > 0)
                        {

                            if (mailhashtable.ContainsKey(sKey))
                            {
                                strOutMailPath = mailhashtable[sKey].ToString();

                            }
                            else
                            {
                                strOutMailPath = "";
                            }

                        }
                        return true;
                    }
                    catch
                    {
                        return false;
                    }
                }

                /// <summary>
                /// Decides from the stored status and day count whether to rebuild the listing.
                /// Status "0" or none always rebuilds. Status "2" rebuilds only when
                /// ReCalculateCurrentUser names someone other than the signed-in user, and from
                /// "Quota" it also needs at least one day. Status "1" rebuilds after 1 day from
                /// "Quota" or 7 days from "Login"; otherwise the quota is recalculated and
                /// displayed. Example: status "1", 3 days, called from "Login" gives 3 &lt; 7, so
                /// CalculateAndDisplay runs. Any other status does nothing further.
                /// </summary>
                public void RecalculateListing(string sCallingFrom)
                {
                    GlobalOperation OpRyn = new GlobalOperation();
                    string strData = string.Empty;
                    string sDbSyncstatus = string.Empty;
                    string prvStorageLoc = string.Empty;
                    int totalDays = 0;
                    Util _objUtilty = new Util(OpRyn.sLogPath, OpRyn.sEXEPath);

                    Client.ClientTORBETOROperations.TORBETORGetQuota _objQuota = new Client.ClientTORBETOROperations.TORBETORGetQuota();
                    // The quota stored in file is shown first, before any decision and outside the
                    // try, so its exceptions reach the caller.
                    _objQuota.RSyncQuotaDisplay("QuotaFromFile", string.Empty);

                    try
                    {
                        // A missing entry leaves sDbSyncstatus empty and totalDays at 0, which
                        // falls into the always-rebuild case.
                        GetDBStatusAndDate(UserDetails.GetUserDetailsObj().sUsername, ref sDbSyncstatus, ref totalDays);

                        if (sDbSyncstatus == "0" || sDbSyncstatus == "2" || sDbSyncstatus == string.Empty)
                        {
                            if (sDbSyncstatus.Equals("2"))
                            {
                                _objUtilty.ReadUserProfile(OpRyn.sAppPath + _objUtilty.IBCOMMON + "\\", _objUtilty.IBWINIDRIVEINI, _objUtilty.ELMERAIDRIVE,
                                                              "ReCalculateCurrentUser", ref strData);

                                if (sCallingFrom.Equals("Quota") && totalDays >= 1)
                                {
                                    if (!UserDetails.GetUserDetailsObj ().sUsername.Equals(strData))
                                    {
                                        CallReCalculateListing();
                                    }
                                }
                                else if (sCallingFrom.Equals("Login"))
                                {
                                    if (!UserDetails.GetUserDetailsObj().sUsername.Equals(strData))
                                    {
                                        CallReCalculateListing();
                                    }
                                }
                            }
                            else
                            {
                                CallReCalculateListing();
                            }

                        }
                        else if (sDbSyncstatus == "1")
                        {
                            if (totalDays >= 1 && sCallingFrom.Equals("Quota"))
                            {
                                CallReCalculateListing();
                            }
                            else if (totalDays >= 7 && sCallingFrom.Equals("Login"))
                            {
                                CallReCalculateListing();
                            }
                            else
                            {
                                _objQuota.RSyncQuotaDisplay("CalculateAndDisplay", string.Empty);
                            }
                        }
                       
                    }
                    catch (Exception ex)
                    {
                        _objUtilty.Write_Trace("RecalculateListing: " + ex.Message);
                    }
                }

                /// <summary>
                /// Starts the recalculation through SetRestLdbIniUploadListing and then records it.
                /// ReCalculate_&lt;user&gt; becomes "0&lt;&lt;" plus today's date as MM/dd/yyyy,
                /// the format GetDBStatusAndDate parses. ReCalculateCurrentUser becomes the
                /// signed-in user. A later RecalculateListing therefore sees status "0" with a day
                /// count starting from today.
                /// </summary>
                public void CallReCalculateListing()
                {
                    GlobalOperation OpRyn = new GlobalOperation();
                    Util _objUtilty = new Util(OpRyn.sLogPath, OpRyn.sEXEPath);
                    
                    try
                    {
                        Client.ClientTORBETOROperations.TORBETORGetQuota _objQuota = new Client.ClientTORBETOROperations.TORBETORGetQuota();

                        _objUtilty.SetRestLdbIniUploadListing("RecalculateListing", UserDetails.GetUserDetailsObj().sUsername, false);
                        _objUtilty.WriteUserProfile(OpRyn.sAppPath + _objUtilty.IBCOMMON + "\\",
                                              _objUtilty.IBWINIDRIVEINI, _objUtilty.ELMERAIDRIVE, "ReCalculate_" + UserDetails.GetUserDetailsObj().sUsername,
                                              "0" + "<<" + DateTime.Now.ToString("MM/dd/yyyy") + "");

                        _objUtilty.WriteUserProfile(OpRyn.sAppPath + _objUtilty.IBCOMMON + "\\",
                                              _objUtilty.IBWINIDRIVEINI, _objUtilty.ELMERAIDRIVE, "ReCalculateCurrentUser",
                                              UserDetails.GetUserDetailsObj().sUsername);

                        string strData = string.Empty;
                        string prvStorageLoc = string.Empty; 


                        
                    }
                    catch (Exception ex)
                    {
                        _objUtilty.Write_Trace("CallReCalculateListing: " + ex.Message);
                    }
                }

                /// <summary>
                /// Leaves dbStatus and totalDays untouched when the entry is blank. The entry,
                /// keyed by the signed-in user in UserDetails, is split on "&lt;&lt;": the first
                /// part is the status and the second a date read by position (month at 0–1, day at
                /// 3–4, year at 6–9). totalDays is the number of whole days from that date's
                /// midnight to now, truncated, so 1.4 days gives 1.
                /// </summary>
                public void GetDBStatusAndDate(string sUserName, ref string dbStatus, ref int totalDays)
                {
                    string strData = string.Empty;
                    string strLastDateImmTOReyclynce = string.Empty;
                    GlobalOperation OpRyn = new GlobalOperation();
                    Util _objUtilty = new Util(OpRyn.sLogPath, OpRyn.sEXEPath);

                    _objUtilty.ReadUserProfile(OpRyn.sAppPath + _objUtilty.IBCOMMON + "\\", _objUtilty.IBWINIDRIVEINI, _objUtilty.ELMERAIDRIVE,
                                              "ReCalculate_" + UserDetails.GetUserDetailsObj().sUsername, ref strData);

                    try
                    {
                        if (strData.Trim().Length > 0)
                        {
                            string[] ResArr = strData.Split(new[] {"<<"}, StringSplitOptions.RemoveEmptyEntries);
                            // An entry without "<<" sets dbStatus, then ResArr[1] throws and the
                            // catch leaves totalDays unchanged. A malformed date has the same
                            // result.
                            dbStatus = ResArr[0];
                            strLastDateImmTOReyclynce = ResArr[1];
                            DateTime storedDate = new DateTime(int.Parse(Util.ConvertToType("Int32", strLastDateImmTOReyclynce.Substring(6, 4))),
                                                                    int.Parse(Util.ConvertToType("Int32", strLastDateImmTOReyclynce.Substring(0, 2))),
                                                                    int.Parse(Util.ConvertToType("Int32",strLastDateImmTOReyclynce.Substring(3, 2))));

                            TimeSpan ts = DateTime.Now.Subtract(storedDate);
                            totalDays = (int)ts.TotalDays;

                        }
                    }
                    catch
                    {
                    }
                }
                /// <summary>
                /// Creates the COM object for the given class id, casts it to FileSystemObject, and
                /// reads the folder's Size. A missing folder or any COM error returns 0, which
                /// CalculateSize treats as a cue to enumerate instead.
                /// </summary>
                public double GetWSHFolderSize(string Fldr)
                {
                    try
                    {
                        IWshRuntimeLibrary.FileSystemObject FSO;
                        FSO = (IWshRuntimeLibrary.FileSystemObject)Activator.CreateInstance(Type.GetTypeFromCLSID(Guid.Parse("0D43FE01-F093-11CF-8940-00A0C9054228")));

                        double dSize = Convert.ToDouble(FSO.GetFolder(Fldr).Size);

                        // Releases the COM object on success instead of leaving it for
                        // finalisation.
                        Marshal.FinalReleaseComObject(FSO);

                        return dSize;

                    }
                    catch
                    {
                        return 0;
                    }

                }
                
                /// <summary>
                /// GetWSHFolderSize already catches its own errors, so this returns its value, or
                /// 0.0.
                /// </summary>
                public double CalcFolderSize(string folderPath)
                {
                    double TotalSize = 0.0;
                    try
                    {
                        TotalSize = GetWSHFolderSize(folderPath);
                        return TotalSize;
                    }
                    catch
                    {
                        return TotalSize;
                    }
                }
            #endregion
        }
}
