/*
 * Backs up and restores SQL Server databases through external helper programs and a native
 * library, and lists SQL Server instances and databases. For a backup, settings read from a user
 * profile become a command line for the backup helper. For a restore, m_Dmplist is first filled
 * with one DMPDetails per dump file, either by asking the native library about the dump or by
 * reading a saved INI. RestoreDB then matches requested dump paths against that list and runs the
 * helper once for each match. The string properties are shared state, so ServerName, the
 * credentials, AppPath, the log names and Database must be set before the loading and restore
 * calls; most methods catch every exception and fall back to a default.
 */
using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Text;
using System.Threading;
using IDComponent.Utility;
using IDComponent.AppResource;
using System.Data;
using System.Data.Sql;
using System.Data.SqlClient;

namespace AdvanceBackup
{
    /// <summary>
    /// Holds connection settings and the per-dump restore list for one session; the same instance
    /// must be used to load the list and to call RestoreDB, since m_Dmplist lives on the instance.
    /// </summary>
    public class SQLInstance
    {
        /// <summary>
        /// Native call that GetFilelistfromfile makes first with iType 3 and the full dump path,
        /// then with iType 4 and the derived database name, parsing AppPath\OutputLog after each
        /// call.
        /// </summary>
        [DllImport("SQLSrvBackup.dll", EntryPoint = "GetFilePaths", ExactSpelling = false, CharSet = CharSet.Ansi, SetLastError = false)]
        static extern bool GetFilePaths(string sServerName, string sDataBase, string sUsername, string sPassword, string sError, string sAppPath, string sOutputLog, string sErrorLog, string sTraceFile, int iType);
        
        /// <summary>
        /// Native database listing, called by GetDatabaseFromDLL with the instance's properties;
        /// the managed GetDatabaseList() overload below reads AppPath + OutputLog as name and size
        /// lines.
        /// </summary>
        [DllImport("SQLSrvBackup.dll", EntryPoint = "GetDatabaseList", ExactSpelling = false, CharSet = CharSet.Ansi, SetLastError = false)]
        static extern bool GetDatabaseList(string sServerName, string sUsername, string sPassword, string sError, string sAppPath, string sOutputLog, string sErrorLog, string sTraceFile);

        /// <summary>
        /// Win32 INI reader used by IniReadValue; it writes at most size characters into retVal and
        /// returns the default when the key is missing.
        /// </summary>
        [DllImport("kernel32")]
        static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);

        /// <summary>
        /// Gets the local application path from the IBLocalAppPath.txt file
        /// </summary>
        public string GetLocalpath()
        {
            string sLocalAppPath = "";
            try
            {
                Util LocalAppPath = new Util("", "");
                // Reads StartupPath\IBLocalAppPath.txt; if this throws, the empty default is
                // returned, and AppPath values built from LocalAppPath then start at "\IBCOMMON".
                LocalAppPath.Read_File_Line_ASCII(Application.StartupPath, "\\IBLocalAppPath.txt", ref sLocalAppPath);
            }
            catch (Exception)
            { }
            return sLocalAppPath;
        }

        //Created structure to hold the DMP file paths
        public class DMPDetails
        {
            /// <summary>
            /// Fields starting with sDMP describe the data and log files recorded in the dump
            /// (logical name and path); the sRst fields say where they will be restored and under
            /// which database name. sDMPName holds the full dump path and is the lookup key for
            /// RestoreDB and Savedatabasedetails.
            /// </summary>
            public string sDMPName;
            public string sDMPDataName;
            public string sDMPLogName;
            public string sDMPDataPath;
            public string sDMPLogPath;
            public string sRstDataName;
            public string sRstLogName;
            public string sRstDataPath;
            public string sRstLogPath;
            public string sRstDataBaseName;
        }
        /// <summary>
        /// One entry per loaded dump, appended by GetFilelistfromfile and FillStructure; loading
        /// the same dump twice adds a duplicate, and RestoreDB uses the first match.
        /// </summary>
        public List<DMPDetails> m_Dmplist;
        /// <summary>
        /// Profile file and section names come from resource keys; BackuptodiskCmdline passes
        /// IBWININI and ELMERAIDRIVE to ReadUserProfile.
        /// </summary>
        private string IBWININI = ResourceDictionary.Resources.GetResource("IBWINIDRIVEINI");
        /// <summary>
        /// Helper executable names, resolved from resources; the database-list helper runs from the
        /// folder passed to GetFilelistforVista, the backup helper from the startup folder.
        /// </summary>
        private static string IB_ID_SQLDBLISTEXE = ResourceDictionary.Resources.GetResource("IB_ID_SQLDBLISTEXE");
        private static string IB_ID_SQLBACKUPEXE = ResourceDictionary.Resources.GetResource("IB_ID_SQLBACKUPEXE");
        private static string ELMERAIDRIVE = ResourceDictionary.Resources.GetResource("ELMERAIDRIVE");
        const int MAXINS = 1024;

        /// <summary>
        /// Default constructor
        /// </summary>
        public SQLInstance()
        {
            try
            {
                m_Dmplist = new List<DMPDetails>();
                // LocalAppPath is read once here; BackuptodiskCmdline and RestoreDB build AppPath
                // from it.
                LocalAppPath = GetLocalpath();
            }
            catch (Exception)
            {}
        }

        #region properties used for the Restore
        /// <summary>
        /// Set by callers or by BackuptodiskCmdline; the list, dump-loading and restore methods
        /// pass these values straight into native calls or helper arguments.
        /// </summary>
        public string ServerName
        {
            set;
            get;
        }

        public string Username
        {
            set;
            get;
        }

        public string Database
        {
            set;
            get;
        }

        public string Password
        {
            set;
            get;
        }

        public string Error
        {
            set;
            get;
        }

        public string AppPath
        {
            set;
            get;
        }

        public string OutputLog
        {
            set;
            get;
        }

        public string ErrorLog
        {
            set;
            get;
        }

        public string TraceFile
        {
            set;
            get;
        }

        public string ExePath
        {
            set;
            get;
        }

        public string LocalAppPath
        {
            set;
            get;
        }
        #endregion

        /// <summary>
        /// Prepares the cmd line
        /// </summary>
        public string BackuptodiskCmdline()
        {
            string cmd = "";
            try
            {
                string statusFile = "";
                string folder = "";
                string szDevicePhyPath;

                // Util is built with the local app path and startup folder and supplies the
                // profile reads, tracing and logging used below.
                Util profilepath = new Util(LocalAppPath, Application.StartupPath);
                
                string sValue = "";
                // Server, SQL user and password come from the profile section named by
                // ELMERAIDRIVE, under the keys SerNM, SqlUN and SqlPS.
                profilepath.ReadUserProfile(LocalAppPath, IBWININI,ELMERAIDRIVE, "SerNM", ref sValue);
                ServerName = sValue;

                profilepath.ReadUserProfile(LocalAppPath, IBWININI, ELMERAIDRIVE, "SqlUN", ref sValue);
                Username = sValue;

                profilepath.ReadUserProfile(LocalAppPath, IBWININI, ELMERAIDRIVE,"SqlPS", ref sValue);
                Password = sValue;

                TraceFile = "SQLBackupTraceFile.txt";
                ErrorLog = "SQLErrorBackupFile.txt";
                OutputLog = "SQLBackupLog.txt";
                statusFile = "sqlserverstatus.txt";
                AppPath = LocalAppPath + "\\IBCOMMON\\";
                // An empty server name becomes "(local)", which also makes the device-folder key
                // below "SQLTEMP(local)".
                if (this.ServerName == "")
                {
                    this.ServerName = "(local)";
                }
                // Status and command files left in IBCOMMON from an earlier run are removed before
                // a new command is built.
                Util.Delete(false, AppPath + "SqlLaunchStatus.txt");
                Util.Delete(false, AppPath + "SqlLaunchCmd.txt");
                Util.Delete(false, AppPath + "SqlLaunchStatus.txt");

                // Empty credentials become a literal pair of quotes so the helper still receives
                // an argument in that position; other values are quoted, as in the restore command.
                if (Username == "")
                {
                    Username = "\"\"";
                }
                // Username and Password keep the literal quote pair after this method returns, so
                // any later call on the same instance passes it as the credential value.
                if (Password == "")
                {
                    Password = "\"\"";
                }

                sValue = "";
                // The backup device folder is stored per server. When it is absent, the backup
                // folder under the startup path is used and created if missing.
                profilepath.ReadUserProfile(LocalAppPath, IBWININI, ELMERAIDRIVE, ("SQLTEMP" + ServerName), ref sValue);
                szDevicePhyPath = sValue;

                if (szDevicePhyPath == "")
                {
                    szDevicePhyPath = Application.StartupPath + "\\" + Constants.SQL_BKP_FOLDER;
                }
                if (!Directory.Exists(szDevicePhyPath))
                {
                    Directory.CreateDirectory(szDevicePhyPath);
                }
                // Both folders go through Util.GetShortPath before being placed in the command
                // line.
                szDevicePhyPath = Util.GetShortPath(szDevicePhyPath);
                folder = Util.GetShortPath(Application.StartupPath + "\\");
                // Argument order: mode 1, the server, the database name in square brackets, user,
                // password, device folder and AppPath, then the output, error, status and trace
                // file names, then three empty quoted arguments. With server (local), database
                // Sales and empty credentials the tail reads "(local)" "[Sales]" "" "" "<device
                // folder>" and so on.
                cmd = @"""" + folder + IB_ID_SQLBACKUPEXE + " " + @"""" + "1 " + @"""" + this.ServerName + @"""" + " " + @"""" + "[" + Database + "]" + @"""" + " " + (Username == "\"\"" ? Username : @"""" + Username + @"""") + " " + (Password == "\"\"" ? Password : @"""" + Password + @"""") + " " + @"""" + szDevicePhyPath + @"""" + " " + @"""" + AppPath + @"""" + " " + OutputLog + " " + ErrorLog + " " + statusFile + " " + TraceFile + "  " + @"""" + @"""" + " " + @"""" + @"""" + " " + @"""" + @"""";
                string traceCmd = cmd;
                // The password is masked before tracing. The match needs its quotes and spaces on
                // both sides, so a password that also appears elsewhere in the command as a quoted
                // argument is replaced there too.
                if (!string.IsNullOrEmpty(Password) && Password != "\"\"")
                {
                    traceCmd = cmd.Replace(" \"" + Password + "\" ", " **** ");
                }
                profilepath.Write_Trace("SQL Cmdline : " + traceCmd);

                string StartBackupLogFile = "";
                // StartBackupLogFile is filled by Util.CreateTimeStampFile and then receives the
                // start entry naming the database and device folder.
                Util.CreateTimeStampFile(ref StartBackupLogFile);

                int iMode = 0;
                profilepath.Write_Log(StartBackupLogFile, "Started backup of database '" + Database + "' to '" + szDevicePhyPath + "' ", iMode);
            }
            catch (Exception)
            { }
            // An exception before the command is built returns ""; one raised while tracing or
            // logging still returns the full command.
            return cmd;
        }

        /// <summary>
        /// Gets the database list through the SQL backup library.
        /// </summary>
        public void GetDatabaseFromDLL()
        {
            try
            {
                // Exceptions from the native call, such as a missing DLL, are swallowed, so the
                // caller sees no difference between a failed call and one that produced nothing.
                GetDatabaseList(ServerName, Username, Password, Error, AppPath, OutputLog, ErrorLog, TraceFile);
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Appends the helper's error log to SQLRestoreError.txt under LocalAppPath\IBCOMMON, so
        /// errors from every dump in one RestoreDB run collect in one file; content of one
        /// character or less is ignored.
        /// </summary>
        private void ReadErrorfile(string path)
        {
            try
            {
                string filename = "\\SQLRestoreError.txt";
                string iMessage = string.Empty;
                using (StreamReader sr = new StreamReader(path))
                {
                    iMessage = sr.ReadToEnd();
                    sr.Close();
                }
                if (iMessage.Length > 1)
                {
                    using (StreamWriter sw = new StreamWriter(LocalAppPath + "\\IBCOMMON\\" + filename, true))
                    {
                        sw.Write(iMessage);
                        sw.Close();
                    }
                }

            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// The actual function that restores the Database
        /// </summary>
        public void RestoreDB(ref List<string> DbCollection, AsyncCallback callback)
        {
            string DMPCompfolder = string.Empty;
            try
            {
                string cmd = "";
                string SqlFileList = "SQLAttachStatus.txt";
                string sqlErrorFile = "\\SQLRestoreError.txt";
                // AppPath is reset to LocalAppPath\IBCOMMON without a trailing backslash, so the
                // paths below join it with "\\". This replaces the value BackuptodiskCmdline set,
                // and GetDatabaseList(), which appends OutputLog directly, needs the trailing
                // form.
                AppPath = LocalAppPath + @"\IBCOMMON";
                // Errors from a previous run are cleared, so after the loop SQLRestoreError.txt
                // holds only this run's messages.
                Util.Delete(false, AppPath + "\\" + sqlErrorFile);
                Util.Delete(false, AppPath + "\\" + ErrorLog);
                DMPDetails tmpDmp = new DMPDetails();
                // Each requested dump path is matched case-insensitively against sDMPName; only
                // the first matching entry is used, and a path with no entry gets no callback at
                // all.
                for (int nyy = 0; nyy < DbCollection.Count; nyy++)
                {
                    string restorepath = DbCollection[nyy];
                    for (int ny = 0; ny < m_Dmplist.Count; ny++)
                    {
                        tmpDmp = m_Dmplist[ny];
                        if (restorepath.ToLower() == tmpDmp.sDMPName.ToLower())
                        {
                            //Database name or folder path is empty (or was never read from the dump): the file fails and the next one is restored.
                            if (string.IsNullOrEmpty(tmpDmp.sDMPDataPath) || string.IsNullOrEmpty(tmpDmp.sDMPLogPath) || string.IsNullOrEmpty(tmpDmp.sRstDataBaseName) || string.IsNullOrEmpty(tmpDmp.sRstDataPath) || string.IsNullOrEmpty(tmpDmp.sRstLogPath))
                            {
                                cmd = "2 "  + @"""" + ServerName + @"""" + " " + @"""" + tmpDmp.sRstDataBaseName + @"""" + " " + @"""" + Username + @"""" + " " + @"""" + Password + @"""" + " " + @"""" + DMPCompfolder + @"""" + " " + @"""" + AppPath + @"""" + " " + OutputLog + " " + ErrorLog + " " + SqlFileList + " " + TraceFile + " " + @"""" + @"""" + " " + @"""" + @"""" + " " + @"""" + @"""";
                                // Failure is reported with the dump path as AsyncState and
                                // IsCompleted false; the break moves on to the next requested
                                // path.
                                callback(new SqlProgress(restorepath, false));
                                break;
                            }
                            // restorepath must contain a backslash; otherwise Substring throws and
                            // the catch ends the whole run with no further callbacks. For
                            // D:\Bk\Sales.dmp the folder is D:\Bk and the name is Sales.
                            int folder1 = restorepath.LastIndexOf('\\');
                            DMPCompfolder = restorepath.Substring(0, folder1);
                            string DMPCompedpath = restorepath.Substring(folder1 + 1);
                            // Replace removes every occurrence and is case-sensitive, so Sales.DMP
                            // keeps its extension and won't equal sRstDataBaseName below.
                            DMPCompedpath = DMPCompedpath.Replace(".dmp", "");

                            // Each stored file path is cut to its folder, so E:\Data\Sales.mdf
                            // gives E:\Data; a stored value with no backslash throws here and ends
                            // the run.
                            string logpath = tmpDmp.sRstLogPath.Substring(0, tmpDmp.sRstLogPath.LastIndexOf('\\'));
                            string Datapath = tmpDmp.sRstDataPath.Substring(0, tmpDmp.sRstDataPath.LastIndexOf('\\'));
                            string ICompdataPath = tmpDmp.sDMPDataPath.Substring(0, tmpDmp.sDMPDataPath.LastIndexOf('\\'));
                            string ICompLogPath = tmpDmp.sDMPLogPath.Substring(0, tmpDmp.sDMPLogPath.LastIndexOf('\\'));

                            // Mode 2 restores in place: the dump file name equals the target
                            // database name and the dump's data and log folders equal the target
                            // folders, compared case-insensitively. Otherwise mode 5 restores
                            // under sRstDataBaseName into Datapath and logpath, so a target name
                            // of Sales2 or a data folder of F:\Data selects mode 5.
                            if (DMPCompedpath.ToLower() == tmpDmp.sRstDataBaseName.ToLower() && ICompdataPath.ToLower() == Datapath.ToLower() && ICompLogPath.ToLower() == logpath.ToLower())
                            {
                                cmd = "2 " + @"""" + ServerName + @"""" + " " + @"""" + tmpDmp.sRstDataBaseName + @"""" + " " + @"""" + Username + @"""" + " " + @"""" + Password + @"""" + " " + @"""" + DMPCompfolder + @"""" + " " + @"""" + AppPath + @"""" + " " + OutputLog + " " + ErrorLog + " " + SqlFileList + " " + TraceFile + " " + @"""" + @"""" + " " + @"""" + @"""" + " " + @"""" + @"""";
                            }
                            else
                            {
                                // Drops one trailing backslash so the folder arguments end without
                                // a separator.
                                if (Datapath.EndsWith("\\"))
                                {
                                    Datapath = Datapath.Substring(0, Datapath.LastIndexOf("\\"));
                                }
                                if (logpath.EndsWith("\\"))
                                {
                                    logpath = logpath.Substring(0, logpath.LastIndexOf("\\"));
                                }
                                cmd = "5 " + @"""" + this.ServerName + @"""" + " " + @"""" + DMPCompedpath + @"""" + " " + @"""" + Username + @"""" + " " + @"""" + Password + @"""" + " " + @"""" + DMPCompfolder + @"""" + " " + @"""" + AppPath + @"""" + " " + OutputLog + " " + ErrorLog + " " + SqlFileList + " " + TraceFile + " " + @"""" + tmpDmp.sRstDataBaseName + @"""" + " " + @"""" + Datapath + @"""" + " " + @"""" + logpath + @"""";
                            }
                            // The error log is deleted before each run, so if it exists afterwards
                            // it belongs to this dump.
                            Util.Delete(false, AppPath + "\\" + ErrorLog);
                            // Blocks until the helper exits; here the helper runs from
                            // Application.StartupPath, not from the short-path folder used in the
                            // backup command.
                            bool bStarted = ShellExecuteforSQlExchange((Application.StartupPath + "\\" + IB_ID_SQLBACKUPEXE),cmd);
                            if (File.Exists(AppPath+ "\\" +ErrorLog))
                            {
                                // Its text is appended to SQLRestoreError.txt. The log itself
                                // stays in place, which makes the success check below false.
                                ReadErrorfile(AppPath + "\\" + ErrorLog);
                            }
                            // Success is reported as a helper that started and left no error log.
                            callback(new SqlProgress(restorepath, bStarted && (!File.Exists(AppPath + "\\" + ErrorLog))));
                            break;
                        }
                    }
                }
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Saves the database details into Dmpstructure class
        /// </summary>
        public void Savedatabasedetails(ref List<DMPDetails> DmpStructure,string DMPNamepath, string dbname, string Datapath, string LogPath)
        {
            try
            {
                // Every entry whose sDMPName equals DMPNamepath exactly, case included, is
                // updated. RestoreDB compares without case, so a path that differs only in case is
                // found there but not here.
                for (int ny = 0; ny < DmpStructure.Count; ny++)
                {
                    DMPDetails tmpDmp = DmpStructure[ny];
                    if (DmpStructure[ny].sDMPName == DMPNamepath)
                    {
                        // An empty argument keeps the stored value; a null argument is not equal
                        // to "" and overwrites the field with null.
                        if (dbname != "")
                        {
                            tmpDmp.sRstDataBaseName = dbname;
                        }
                        if (Datapath != "")
                        {
                            tmpDmp.sRstDataPath = Datapath;
                        }
                        if (LogPath != "")
                        {
                            tmpDmp.sRstLogPath = LogPath;
                        }
                    }
                    // DMPDetails is a class, so tmpDmp already refers to the list entry, and this
                    // write stores the same reference back.
                    DmpStructure[ny] = tmpDmp;
                }
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Fills the dump-side fields of tmpDmp from the helper output file. Each line holds name,
        /// path and type separated by backspace characters: type D sets sDMPDataName and
        /// sDMPDataPath, and L sets the log pair. When several D or L lines appear, the last one
        /// wins.
        /// </summary>
        public void RespthtoStruct(string Filepath, ref DMPDetails tmpDmp)
        {
            try
            {
                if (File.Exists(Filepath))
                {
                    StreamReader objReader = new StreamReader(Filepath);
                    if (objReader != null)
                    {
                        string sLine = objReader.ReadToEnd();
                        objReader.Close();

                        string[] controlfiles = sLine.Split('\n');
                        for (int i = 0; i < controlfiles.Length; i++)
                        {
                            // The marker is checked on the first line only. If it is present,
                            // every line is tried, and any line that doesn't split into exactly
                            // three fields is skipped.
                            if (controlfiles[0].Contains("-RestoreFileList"))
                            {
                                string[] colResult = controlfiles[i].Split('\b');
                                if (colResult.Length == 3)
                                {
                                    // Only the type field is trimmed of a trailing carriage
                                    // return; name and path are stored as they are.
                                    if (colResult[2].ToString().Trim('\r') == "D")
                                    {
                                        tmpDmp.sDMPDataName = colResult[0];
                                        tmpDmp.sDMPDataPath = colResult[1];
                                    }
                                    if (colResult[2].ToString().Trim('\r') == "L")
                                    {
                                        tmpDmp.sDMPLogName = colResult[0];
                                        tmpDmp.sDMPLogPath = colResult[1];
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Same line format as RespthtoStruct, with the -LocalFileList marker: "data only" fills
        /// the restore data name and path, and "log only" fills the restore log pair.
        /// </summary>
        public void Localpathtostruct(string Filepath, ref DMPDetails tmpDmp)
        {
            try
            {
                if (File.Exists(Filepath))
                {
                    StreamReader objReader = new StreamReader(Filepath);
                    if (objReader != null)
                    {
                        string sLine = objReader.ReadToEnd();
                        objReader.Close();

                        string[] controlfiles = sLine.Split('\n');
                        for (int i = 0; i < controlfiles.Length; i++)
                        {
                            if (controlfiles[0].Contains("-LocalFileList"))
                            {
                                string[] colResult = controlfiles[i].Split('\b');
                                if (colResult.Length == 3)
                                {
                                    if (colResult[2].ToString().Trim('\r') == "data only")
                                    {
                                        tmpDmp.sRstDataName = colResult[0];
                                        tmpDmp.sRstDataPath = colResult[1];
                                    }
                                    if (colResult[2].ToString().Trim('\r') == "log only")
                                    {
                                        tmpDmp.sRstLogName = colResult[0];
                                        tmpDmp.sRstLogPath = colResult[1];
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Creates Dmp structure while loading DMP files
        /// </summary>
        public void GetFilelistfromfile()
        {
            try
            {
                // Type 3 is asked about the full dump path in Database. Its output is parsed into
                // the dump-side fields only when Error equals "" exactly, so a null Error skips
                // parsing.
                GetFileListfromDmp(ServerName, Database, Username, Password, Error, AppPath, OutputLog, ErrorLog, TraceFile,3);
                DMPDetails tmpDmp = new DMPDetails();
                if (Error == "")
                {
                    RespthtoStruct(AppPath + "\\" + OutputLog, ref tmpDmp);
                }
                // The database name is the dump file name without .dmp, so D:\Bk\Sales.dmp gives
                // Sales; with no backslash LastIndexOf is -1 and the whole string is used.
                int folder = Database.LastIndexOf('\\');
                string dbname = Database.Substring(folder + 1);
                dbname = dbname.Replace(".dmp", "");
                // Type 4 is asked about that name, and the same OutputLog file is parsed again,
                // this time for the restore-side fields.
                GetFileListfromDmp(ServerName, dbname, Username, Password, Error, AppPath, OutputLog, ErrorLog, TraceFile,4);
                if (Error == "")
                {
                    Localpathtostruct(AppPath + "\\" + OutputLog, ref tmpDmp);
                }
                // The entry is added even when neither parse filled anything; RestoreDB's
                // empty-field check then reports that dump as failed.
                tmpDmp.sDMPName = Database;
                tmpDmp.sRstDataBaseName = dbname;
                m_Dmplist.Add(tmpDmp);

            }
            catch (Exception)
            { }
        }

        public string IniReadValue(string Section, string Key, string path)
        {
            // The buffer holds 1055 characters, so longer values come back cut short; a missing
            // section or key gives "".
            StringBuilder temp = new StringBuilder(255+800);
            GetPrivateProfileString(Section, Key, "", temp, 255+800, path);
            return temp.ToString();
        }

        /// <summary>
        /// Creates Dmp structure while Selecting the Registered DMP file for Restore
        /// </summary>
        public void FillStructure()
        {
            try
            {
                // dbname is the INI section name, derived from the dump file name as in
                // GetFilelistfromfile.
                int folder = Database.LastIndexOf('\\');
                string dbname = Database.Substring(folder + 1);
                dbname = dbname.Replace(".dmp", "");
                DMPDetails tmpDmp = new DMPDetails();
                string val = "";
                // AppPath here must be the base folder, since IBCOMMON is appended to it; if the
                // INI file doesn't exist, no entry is added.
                if (File.Exists(AppPath + "\\IBCOMMON\\IBSQLRestoreDetails.ini"))
                {
                    
                    val = IniReadValue(dbname, "DMPName", AppPath + "\\IBCOMMON\\IBSQLRestoreDetails.ini");
                    if (val != "")
                    {
                        // Each value is a name and a path separated by a backspace character; a
                        // value without one makes colResult[1] throw, and the catch then skips
                        // adding the entry.
                        string[] colResult = val.Split('\b');
                        tmpDmp.sDMPDataName = colResult[0];
                        tmpDmp.sDMPDataPath = colResult[1];
                    }
                    else
                    {
                        tmpDmp.sDMPDataName = "";
                        tmpDmp.sDMPDataPath = "";
                    }

                    val = IniReadValue(dbname, "DMPLog", AppPath + "\\IBCOMMON\\IBSQLRestoreDetails.ini");
                    if (val != "")
                    {
                        string[] colResult = val.Split('\b');
                        tmpDmp.sDMPLogName = colResult[0];
                        tmpDmp.sDMPLogPath = colResult[1];
                    }
                    else
                    {
                        tmpDmp.sDMPLogName = "";
                        tmpDmp.sDMPLogPath = "";
                    }
                    val = IniReadValue(dbname, "RstData", AppPath + "\\IBCOMMON\\IBSQLRestoreDetails.ini");
                    if (val != "")
                    {
                        string[] colResult = val.Split('\b');
                        tmpDmp.sRstDataName = colResult[0];
                        tmpDmp.sRstDataPath = colResult[1];
                    }
                    else
                    {
                        tmpDmp.sRstDataName = "";
                        tmpDmp.sRstDataPath = "";
                    }
                    val = IniReadValue(dbname, "RstLog", AppPath + "\\IBCOMMON\\IBSQLRestoreDetails.ini");
                    if (val != "")
                    {
                        string[] colResult = val.Split('\b');
                        tmpDmp.sRstLogName = colResult[0];
                        tmpDmp.sRstLogPath = colResult[1];
                    }
                    else
                    {
                        tmpDmp.sRstLogName = "";
                        tmpDmp.sRstLogPath = "";
                    }
                    // The entry is added whichever keys were empty, so missing keys show up as a
                    // failure in RestoreDB.
                    tmpDmp.sDMPName = Database;
                    tmpDmp.sRstDataBaseName = dbname;
                    m_Dmplist.Add(tmpDmp);
                }
            }
            catch (Exception)
            { }
        }

        public void GetFilelistfromIni()
        {
            try
            {
                // AppPath is passed as the folder that holds the list helper.
                GetFilelistforVista(ServerName, Username, Password, AppPath);
            }
            catch (Exception)
            { }
        }

        
        public void LoadintoStructure()
        {
            try
            {
                OperatingSystem os = Environment.OSVersion;
                string sos = os.Version.ToString();
                // If the first character of the version string isn't a digit, this throws and the
                // catch skips GetFilelistfromfile.
                Convert.ToInt32(sos.Substring(0, 1));
                GetFilelistfromfile();
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Runs the helper hidden and blocks the calling thread until it exits. There is no
        /// timeout, so a helper that never exits hangs the caller. False when it can't be started.
        /// </summary>
        public static bool ShellExecuteforSQlExchange(String Executepath, String sCmdLine)
        {

            try
            {
                
                // Standard output is redirected and read to the end before waiting, so the child
                // can't stall on a full output pipe; the text itself is not kept.
                ProcessStartInfo RestorePersonal = new ProcessStartInfo(Executepath, sCmdLine);
                RestorePersonal.UseShellExecute = false;
                RestorePersonal.ErrorDialog = false;
                RestorePersonal.CreateNoWindow = true;
                RestorePersonal.RedirectStandardOutput = true;

                Process pro = Process.Start(RestorePersonal);
                StreamReader myStreamReader = pro.StandardOutput;
                myStreamReader.ReadToEnd();
                // Polls every millisecond until exit. A helper that starts and then fails still
                // returns true, so RestoreDB checks its error log for the outcome.
                do { Thread.Sleep(1); } while (pro.HasExited == false);


            }
            catch (Exception)
            { return false; }
            return true;
        }

        public void GetFilelistforVista(string sServerName, string sUsername, string sPassword, string Exepath)
        {
            try
            {
                // Mode 3 is joined directly to the server name, and the fields are separated by
                // "<<": server PC1, user u and password p give 3PC1<<u<<p.
                string args = "3" + sServerName + "<<" + sUsername + "<<" + sPassword;

                ProcessStartInfo RestorePersonal = new ProcessStartInfo(Exepath + "\\" + IB_ID_SQLDBLISTEXE, args);
                RestorePersonal.UseShellExecute = false;
                RestorePersonal.ErrorDialog = false;
                RestorePersonal.CreateNoWindow = true;
                RestorePersonal.RedirectStandardOutput = true;

                Process pro = Process.Start(RestorePersonal);
                StreamReader myStreamReader = pro.StandardOutput;
                myStreamReader.ReadToEnd();
                do { Thread.Sleep(1); } while (pro.HasExited == false);
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Same as the overload above, but reads the server and credentials from another instance
        /// instead of from parameters.
        /// </summary>
        public void GetFilelistforVista(ref SQLInstance Objinstance, string Exepath)
        {
            try
            {
                string args = "3" + Objinstance.ServerName + "<<" + Objinstance.Username + "<<" + Objinstance.Password;

                ProcessStartInfo RestorePersonal = new ProcessStartInfo(Exepath + "\\" + IB_ID_SQLDBLISTEXE, args);
                RestorePersonal.UseShellExecute = false;
                RestorePersonal.ErrorDialog = false;
                RestorePersonal.CreateNoWindow = true;
                RestorePersonal.RedirectStandardOutput = true;

                Process pro = Process.Start(RestorePersonal);
                StreamReader myStreamReader = pro.StandardOutput;
                myStreamReader.ReadToEnd();
                do { Thread.Sleep(1); } while (pro.HasExited == false);
            }
            catch (Exception)
            { }
        }

        public void GetFileListfromDmp(string sServerName, string sDataBase, string sUsername, string sPassword, string sError, string sAppPath, string sOutputLog, string sErrorLog, string sTraceFile,int iType)
        {
            try
            {
                // Exceptions, such as a missing SQLSrvBackup.dll, are swallowed and the boolean
                // result is dropped, so callers learn the outcome only from Error and the output
                // file.
                GetFilePaths(sServerName, sDataBase, sUsername, sPassword, sError, sAppPath, sOutputLog, sErrorLog, sTraceFile,iType);
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Lists local instances found by SqlDataSourceEnumerator, which queries the network. Only
        /// rows whose ServerName exactly equals the machine name are kept. The default instance
        /// (MSSQLSERVER or an empty name) maps to the machine name, and a named instance to
        /// MACHINE\NAME.
        /// </summary>
        public string[] GetSQLInsfrmEnm()
        {
            List<string> sqlInses = new List<string>();
            try
            {
                // Retrieve the enumerator instance and then the data.
                SqlDataSourceEnumerator instance = SqlDataSourceEnumerator.Instance;
                DataTable table = instance.GetDataSources();

                // Collect the instances of the local machine.
                foreach (DataRow row in table.Rows)
                {
                    string t2 = string.Empty;
                    if (row["ServerName"] != DBNull.Value && row["ServerName"].ToString() == System.Environment.MachineName)
                    {
                        t2 = row["InstanceName"].ToString();
                        if (t2 == "MSSQLSERVER")
                        {
                            sqlInses.Add(System.Environment.MachineName);
                        }
                        else if (t2 == "")
                        {
                            sqlInses.Add(System.Environment.MachineName);
                        }
                        else
                        {
                            sqlInses.Add(System.Environment.MachineName + "\\" + t2);
                        }
                    }
                }
            }
            catch (Exception)
            { }
            // On an exception, the instances gathered so far are returned.
            return sqlInses.ToArray();
        }

        /// <summary>
        /// Reads the InstalledInstances value under the SQL Server registry key: MSSQLSERVER
        /// becomes the machine name and any other entry becomes MACHINE\NAME. When the key or value
        /// is missing or empty, the machine name alone is returned; a value of another type makes
        /// the cast throw and yields an empty array.
        /// </summary>
        public string[] GetSQLInstances()
        {
            List<string> sqlInses = new List<string>();
            try
            {
                Environment.GetEnvironmentVariable("PROCESSOR_ARCHITECTURE");
                string sKey = "SOFTWARE\\Microsoft\\Microsoft SQL Server";

                RegistryKey regKey = Registry.LocalMachine.OpenSubKey(sKey);
                string[] sInsNames;
                if (regKey != null)
                {
                    sInsNames = (string[])regKey.GetValue("InstalledInstances");
                    regKey.Close();
                }
                else
                {
                    sInsNames = null;
                }
                if (sInsNames != null && sInsNames.Length > 0)
                {
                    foreach (string s in sInsNames)
                    {
                        if (s == "MSSQLSERVER")
                        {
                            sqlInses.Add(System.Environment.MachineName);
                        }
                        else
                        {
                            sqlInses.Add(System.Environment.MachineName + "\\" + s);
                        }
                    }
                }
                else
                {
                    sqlInses.Add(System.Environment.MachineName);
                }
            }
            catch (Exception)
            { }
            return sqlInses.ToArray();
        }

        /// <summary>
        /// SqlConnectionStringBuilder escapes the values, so a ; or = in a name or password stays
        /// inside its keyword; with WinAuth the user and password are ignored.
        /// </summary>
        public string[] GetDatabases(string Servername,string username,string Password, bool WinAuth)
        {
            string conn = "";
            SqlConnectionStringBuilder connBuilder = new SqlConnectionStringBuilder();
            connBuilder.DataSource = Servername ?? "";
            if (WinAuth)
            {
                connBuilder.IntegratedSecurity = true;
            }
            else
            {
                connBuilder.UserID = username ?? "";
                connBuilder.Password = Password ?? "";
            }
            conn = connBuilder.ConnectionString;
            List<string> dbsList = new List<string>();
            try
            {
                using (SqlConnection SConn = new SqlConnection(conn))
                {
                    SConn.Open();
                    SqlCommand cmd = new SqlCommand
                    {
                        Connection = SConn,
                        CommandType = CommandType.StoredProcedure,
                        CommandText = "sys.sp_databases"
                    };

                    SqlDataReader Sdr = cmd.ExecuteReader();

                    while (Sdr.Read())
                    {
                        // Each entry is the name and size joined by a backspace character, the
                        // same separator the restore files use: master with size 7296 gives
                        // master, a backspace, then 7296.
                        dbsList.Add(Sdr["DATABASE_NAME"].ToString() +'\b'+ Sdr["DATABASE_SIZE"].ToString());
                    }
                }
            }
            catch (Exception)
            { }
            // A connection or query failure returns the databases read so far, which may be none.
            return dbsList.ToArray();
        }

        /// <summary>
        /// Reads AppPath + OutputLog with no separator added, so AppPath must end in a backslash,
        /// as BackuptodiskCmdline leaves it. Blank lines are dropped and the rest pair up as name
        /// then size; an odd count makes the last contents[i] throw, and this method has no catch.
        /// </summary>
        public List<DatabaseDetail> GetDatabaseList()
        {
            List<DatabaseDetail> dbList = new List<DatabaseDetail>();
            if (File.Exists(AppPath + OutputLog))
            {
                StreamReader objReader = new StreamReader(AppPath + OutputLog);
                if (objReader != null)
                {
                    string sLine = objReader.ReadToEnd();
                    objReader.Close();
                    objReader.Dispose();

                    char[] dlmtr = { '\n', '\r' };
                    string[] contents = sLine.Split(dlmtr, StringSplitOptions.RemoveEmptyEntries);
                    for (int i = 0; i < contents.Length; i++)
                    {
                        DatabaseDetail dbDetail = new DatabaseDetail();
                        dbDetail.Name = contents[i];
                        // Steps to the size line; the loop's own increment then moves on to the
                        // next name.
                        ++i;
                        dbDetail.Size = contents[i];
                        dbList.Add(dbDetail);
                    }
                }
            }
            return dbList;
        }

        /// <summary>
        /// Carries a per-dump result to RestoreDB's callback: AsyncState is the dump path, and
        /// IsCompleted is true on success and false on failure.
        /// </summary>
        public class SqlProgress : IAsyncResult
        {
            private bool isCompleted;
            private object asyncState;

            public SqlProgress(object asyncstate, bool iscompleted)
            {
                this.asyncState = asyncstate;
                this.isCompleted = iscompleted;
            }

            public object AsyncState
            {
                get { return asyncState; }
            }

            public System.Threading.WaitHandle AsyncWaitHandle
            {
                // Each read returns a new, already signalled event, so waiting on it returns at
                // once.
                get { return new ManualResetEvent(true); }
            }

            public bool CompletedSynchronously
            {
                // Results are created only after the helper has exited, so the operation reports
                // itself as synchronous.
                get { return true; }
            }

            public bool IsCompleted
            {
                get { return isCompleted; }
            }
        }
    }
}
