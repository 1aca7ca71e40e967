using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Microsoft.Win32;
using IDComponent.AppResource;

namespace IDComponent.Utility
{
    /// <summary>
    /// The members the client calls: sizes and conversions, the registry, the client's work files
    /// and links. The backup-set XML members belong to the backup tab's issue.
    /// </summary>
    public partial class Util
    {
        /// <summary>The prefix of the help links (resource HelpURL).</summary>
        public static string HelpURL
        {
            get { return ResourceDictionary.Resources.GetResource("HelpURL"); }
        }

        /// <summary>The sign-up link of the product (resource SignupLink).</summary>
        public static string ProductSignUpLink
        {
            get { return ResourceDictionary.Resources.GetResource("SignupLink"); }
        }

        /// <summary>True for a co-branded build (resource CoBrand "1"): it shows no own links.</summary>
        public static bool IsCoBrandProduct
        {
            get { return ResourceDictionary.Resources.GetResource("CoBrand") == "1"; }
        }

        /// <summary>The value as the named type ("int16", "int32", "int64", "double", "bool") in its text form; "0" (or "False") when it doesn't parse.</summary>
        public static string ConvertToType(string sType, string sValue)
        {
            sValue = (sValue ?? "").Trim();
            switch (sType.ToLower())
            {
                case "int16": short s; return short.TryParse(sValue, out s) ? s.ToString() : "0";
                case "int32": int i; return int.TryParse(sValue, out i) ? i.ToString() : "0";
                case "int64": long l; return long.TryParse(sValue, out l) ? l.ToString() : "0";
                case "double": double d; return double.TryParse(sValue, out d) ? d.ToString() : "0";
                case "bool": bool b; return bool.TryParse(sValue, out b) ? b.ToString() : "False";
                default: return sValue;
            }
        }

        /// <summary>The byte count of a size as text (FormatSize's form or plain), as the restore lists keep it.</summary>
        public static string GetProperBytes(string sSize)
        {
            return GetSizeinBytes(sSize).ToString();
        }

        /// <summary>A path with forward slashes.</summary>
        public static string ConvertToUnixPath(string sPath)
        {
            return (sPath ?? "").Replace('\\', '/');
        }

        /// <summary>The version of the running program.</summary>
        public static string GetAppVersion()
        {
            var assembly = System.Reflection.Assembly.GetEntryAssembly() ?? typeof(Util).Assembly;
            return assembly.GetName().Version.ToString();
        }

        /// <summary>
        /// The name of this computer as the account keeps its backups under it: the folder name the
        /// user gave (IBMPC.txt of the user's folder), else the machine's name in capitals, as the client's
        /// folder name box keeps it.
        /// </summary>
        public string GetCompName(string sUserName)
        {
            string sName = "";
            Read_File(APPDATA_PATH + ResourceDictionary.Resources.GetResource("IBCOMMON") + "\\" + sUserName + "\\", "IBMPC.txt", ref sName);
            return sName.Trim() != "" ? sName.Trim() : Environment.MachineName.ToUpper();
        }

        static RegistryKey Hive(string sHive)
        {
            return sHive == "HKEY_LOCAL_MACHINE" ? Registry.LocalMachine : Registry.CurrentUser;
        }

        /// <summary>The value of the registry key as text, or null when the key or the value is not there.</summary>
        public static string ReadFromRegistry(string sHive, string sKey, string sName)
        {
            try
            {
                using (RegistryKey key = Hive(sHive).OpenSubKey(sKey))
                {
                    object value = key == null ? null : key.GetValue(sName);
                    return value == null ? null : Convert.ToString(value);
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>Writes the registry value, creating the key; sType "String" or "DWord".</summary>
        public static bool WriteIntoRegistry(string sHive, string sKey, string sName, string sValue, string sType)
        {
            try
            {
                using (RegistryKey key = Hive(sHive).CreateSubKey(sKey))
                {
                    if (sType == "DWord")
                        key.SetValue(sName, int.Parse(sValue), RegistryValueKind.DWord);
                    else
                        key.SetValue(sName, sValue, RegistryValueKind.String);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>Adds the names of the subkeys of the key to lstKeys.</summary>
        public void ReadSubKeysFromRegistry(string sHive, string sKey, ref List<string> lstKeys)
        {
            try
            {
                using (RegistryKey key = Hive(sHive).OpenSubKey(sKey))
                    if (key != null)
                        lstKeys.AddRange(key.GetSubKeyNames());
            }
            catch (Exception ex)
            {
                Write_Trace("Error in ReadSubKeysFromRegistry: " + ex.Message);
            }
        }

        /// <summary>The mail folders of this user (Outlook data files, Outlook Express store) that exist, by name.</summary>
        public static void GetMailPaths(ref Hashtable mailPaths)
        {
            string local = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            string[,] folders = { { "Outlook", Path.Combine(local, "Microsoft", "Outlook") }, { "OutlookExpress", Path.Combine(local, "Identities") } };
            for (int i = 0; i < folders.GetLength(0); i++)
                if (Directory.Exists(folders[i, 1]))
                    mailPaths[folders[i, 0]] = folders[i, 1];
        }

        /// <summary>
        /// The work file sName+sExt of the folder sPath, emptied for a new run; when it is held by another
        /// run, the next free numbered name (sName_1, sName_2, ...). sFile is the name without the folder.
        /// </summary>
        public void VerifyAndReassignFileName(string sPath, string sName, string sExt, out string sFile)
        {
            for (int i = 0; ; i++)
            {
                sFile = i == 0 ? sName + sExt : sName + "_" + i + sExt;
                string full = sPath + sFile;
                try
                {
                    if (File.Exists(full))
                        File.Delete(full);
                    return;
                }
                catch (IOException)
                {
                }
                catch (UnauthorizedAccessException)
                {
                }
            }
        }

        /// <summary>Writes sData (plus a line end when bNewLine) to the file, appended or in place of it.</summary>
        public void File_WriteAppend(string sPath, string sFileName, string sData, bool bAppend, bool bNewLine, int iMode, Encoding encoding)
        {
            try
            {
                Directory.CreateDirectory(sPath);
                string text = bNewLine ? sData + Environment.NewLine : sData;
                if (bAppend)
                    File.AppendAllText(sPath + sFileName, text, encoding);
                else
                    File.WriteAllText(sPath + sFileName, text, encoding);
            }
            catch (Exception ex)
            {
                Write_Trace("Error in File_WriteAppend " + sFileName + ": " + ex.Message);
            }
        }

        /// <summary>Writes sData as UTF-8 to the file, appended or in place of it.</summary>
        public void WriteintoUTF8file(string sPath, string sFileName, string sData, bool bOverwrite)
        {
            File_WriteAppend(sPath.EndsWith("\\") ? sPath : sPath + "\\", sFileName, sData, !bOverwrite, false, 0, new UTF8Encoding(false));
        }

        /// <summary>The whole file sPath+sFileName in the encoding given (a byte order mark decides otherwise); "" when missing.</summary>
        public bool File_ReadLineAll(string sPath, string sFileName, bool bFlag, Encoding encoding, int iMode, ref string sContent)
        {
            return ReadText(sPath + sFileName, encoding, ref sContent);
        }

        /// <summary>The first line of the file (Unicode or with its byte order mark); false when missing.</summary>
        public bool Read_File_Line(string sPath, string sFileName, ref string sLine)
        {
            string sContent = "";
            if (!ReadText(sPath + sFileName, Encoding.Unicode, ref sContent))
                return false;
            sLine = sContent.Split(new[] { "\r\n", "\n" }, StringSplitOptions.None)[0];
            return true;
        }

        /// <summary>Reads the whole file of sPath+sFileName as UTF-8; false when missing.</summary>
        public bool ReadUTF8file(string sPath, string sFileName, out string sContent)
        {
            sContent = "";
            return ReadUTF8file(sPath, sFileName, ref sContent, 0);
        }

        /// <summary>
        /// Reads the next line of the UTF-8 file from the byte offset lStart, moving lStart past it; bEOF
        /// tells that the file ends there. False when the file can't be read.
        /// </summary>
        public bool ReadUTF8FileLine(string sFile, ref long lStart, ref string sLine, ref bool bEOF)
        {
            try
            {
                using (var stream = new FileStream(sFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
                {
                    stream.Position = Math.Min(lStart, stream.Length);
                    var bytes = new List<byte>();
                    int b;
                    while ((b = stream.ReadByte()) >= 0 && b != '\n')
                        bytes.Add((byte)b);
                    lStart = stream.Position;
                    bEOF = stream.Position >= stream.Length;
                    sLine = Encoding.UTF8.GetString(bytes.ToArray()).TrimEnd('\r');
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Reads up to iChunk bytes of the UTF-8 file from lStart, ending at the last whole record (from
        /// sStart to sEnd); the records go to sData and lStart past them. True while more is left.
        /// </summary>
        public bool ReadUTF8file(string sFile, ref long lStart, int iChunk, string sStart, string sEnd, ref string sData, ref bool bReadFromLastStopped)
        {
            try
            {
                using (var stream = new FileStream(sFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
                {
                    stream.Position = Math.Min(lStart, stream.Length);
                    byte[] buffer = new byte[iChunk];
                    int read = stream.Read(buffer, 0, iChunk);
                    string text = Encoding.UTF8.GetString(buffer, 0, read);
                    int end = text.LastIndexOf(sEnd, StringComparison.Ordinal);
                    bool more = stream.Position < stream.Length;
                    if (more && end >= 0)
                        text = text.Substring(0, end + sEnd.Length);
                    sData = text;
                    lStart += Encoding.UTF8.GetByteCount(text);
                    bReadFromLastStopped = more;
                    return more;
                }
            }
            catch (Exception)
            {
                sData = "";
                return false;
            }
        }

        #region Members of the later client issues (#18 backup, #19 restore, #20 other tabs): they replace these bodies

        /// <summary>Sets the user's flag sKey of the index upload ("BgdLdb": the background index listing) to 1 or 0 in the server profile.</summary>
        public void SetRestLdbIniUploadListing(string sKey, string sUserName, bool bFlag)
        {
            WriteUserServerProfile(sKey, bFlag ? "1" : "0", sUserName);
        }

        /// <summary>
        /// The snapshot folder a line of an rsync root listing names: a plain line (not an item element)
        /// ending in "/", as "snapshot_2020-01-01/"; "" for any other line or the user's own folder.
        /// </summary>
        public static string ParseSnapShotFolders(string sData, string sUserName)
        {
            string sLine = (sData ?? "").Trim();
            if (sLine.StartsWith("<") || !sLine.EndsWith("/"))
                return "";
            string sName = sLine.TrimEnd('/');
            sName = sName.Substring(sName.LastIndexOf('/') + 1);
            return string.Equals(sName, sUserName, StringComparison.OrdinalIgnoreCase) ? "" : sName;
        }

        /// <summary>The session log name of an archive cleanup run, from the time it ends.</summary>
        public static string CreateCDPTimeStampFile()
        {
            string sTimeStampFile = "";
            CreateTimeStampFile(ref sTimeStampFile);
            return sTimeStampFile;
        }

        #endregion
    }
}
