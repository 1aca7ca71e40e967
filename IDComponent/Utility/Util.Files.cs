using System;
using System.IO;
using System.Text;

namespace IDComponent.Utility
{
    /// <summary>
    /// Text files of the app: whole-file reads and writes in the encoding each name gives, appends,
    /// deletes and existence checks that accept the long-path prefix.
    /// </summary>
    public partial class Util
    {
        /// <summary>Writes sContent as the whole file sFileName of the folder sPath; false when it fails.</summary>
        public bool WriteFile(string sPath, string sFileName, string sContent, Encoding encoding)
        {
            try
            {
                File.WriteAllText(ProfileFile(sPath, sFileName), sContent, encoding);
                return true;
            }
            catch (Exception ex)
            {
                Write_Trace("Error in WriteFile " + sFileName + ": " + ex.Message);
                return false;
            }
        }

        /// <summary>Appends sContent to the file sFileName of the folder sPath, creating it when missing.</summary>
        public void WriteFile_Append(string sPath, string sFileName, string sContent, Encoding encoding)
        {
            try
            {
                File.AppendAllText(sPath + sFileName, sContent, encoding);
            }
            catch (Exception ex)
            {
                Write_Trace("Error in WriteFile_Append " + sFileName + ": " + ex.Message);
            }
        }

        /// <summary>Reads the whole file as Unicode (a byte order mark decides otherwise); false when missing.</summary>
        public bool Read_File(string sPath, string sFileName, ref string sContent)
        {
            return ReadText(sPath + sFileName, Encoding.Unicode, ref sContent);
        }

        /// <summary>Reads the whole file as ASCII; false when missing.</summary>
        public bool Read_File_ASCII(string sPath, string sFileName, ref string sContent)
        {
            return ReadText(sPath + sFileName, Encoding.ASCII, ref sContent);
        }

        /// <summary>Reads the file as UTF-8 from the byte offset lStart (below 0: from the start); false when missing.</summary>
        public bool ReadUTF8file(string sPath, string sFileName, ref string sContent, long lStart)
        {
            try
            {
                using (var stream = new FileStream(sPath + sFileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
                {
                    stream.Position = Math.Max(0, Math.Min(lStart, stream.Length));
                    using (var reader = new StreamReader(stream, Encoding.UTF8))
                        sContent = reader.ReadToEnd();
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        bool ReadText(string sFile, Encoding encoding, ref string sContent)
        {
            try
            {
                using (var stream = new FileStream(sFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
                using (var reader = new StreamReader(stream, encoding, true))
                    sContent = reader.ReadToEnd();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>True when sPath (with or without the \\?\ prefix) is a folder; else sizeOut is the file's size.</summary>
        public bool IsDirectory(string sPath, out long sizeOut)
        {
            sizeOut = 0;
            string path = LongPath(sPath);
            if (Directory.Exists(path))
                return true;
            var info = new FileInfo(path);
            if (info.Exists)
                sizeOut = info.Length;
            return false;
        }

        /// <summary>File.Exists for a path that may carry the \\?\ long-path prefix.</summary>
        public static bool FileExists_Long(string sPath)
        {
            return File.Exists(LongPath(sPath));
        }

        /// <summary>Deletes the file when it exists; a path with the long-path prefix is accepted.</summary>
        public static void DeleteFileEx(string sPath)
        {
            string path = LongPath(sPath);
            if (File.Exists(path))
                File.Delete(path);
        }

        /// <summary>Removes trailing line feeds and NUL characters, as left by marshalled buffers; null gives "".</summary>
        public static string StripNull(string strData, bool bFlag)
        {
            return strData == null ? "" : strData.TrimEnd('\n', '\0');
        }

        /// <summary>The path without the \\?\ (or \\?\UNC\) long-path prefix that Windows file APIs take.</summary>
        static string LongPath(string sPath)
        {
            if (sPath.StartsWith(@"\\?\UNC\"))
                return @"\\" + sPath.Substring(8);
            return sPath.StartsWith(@"\\?\") ? sPath.Substring(4) : sPath;
        }
    }
}
