using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using IDComponent.AppResource;

namespace IDComponent.Utility
{
    /// <summary>
    /// Profile INI files: the private-profile reads and writes of the settings under the app path.
    /// </summary>
    public partial class Util
    {
        static readonly object profileLock = new object();

        /// <summary>The common folder name under the app path (resource IBCOMMON).</summary>
        public string IBCOMMON { get { return ResourceDictionary.Resources.GetResource("IBCOMMON"); } }

        /// <summary>The settings INI file name (resource IBWINIDRIVEINI).</summary>
        public string IBWINIDRIVEINI { get { return ResourceDictionary.Resources.GetResource("IBWINIDRIVEINI"); } }

        /// <summary>The settings section name (resource ELMERAIDRIVE).</summary>
        public string ELMERAIDRIVE { get { return ResourceDictionary.Resources.GetResource("ELMERAIDRIVE"); } }

        /// <summary>
        /// Reads the key of the section in the INI file sFile of the folder sPath, as GetPrivateProfileString
        /// does: sValue becomes "" when the file, section or key is missing. Names compare without case.
        /// </summary>
        public void ReadUserProfile(string sPath, string sFile, string sSection, string sKey, ref string sValue)
        {
            sValue = "";
            lock (profileLock)
            {
                string[] lines = ReadProfileLines(ProfileFile(sPath, sFile));
                int start, end;
                FindSection(lines, sSection, out start, out end);
                for (int i = start; i < end; i++)
                {
                    int eq = lines[i].IndexOf('=');
                    if (eq > 0 && string.Equals(lines[i].Substring(0, eq).Trim(), sKey, StringComparison.OrdinalIgnoreCase))
                    {
                        sValue = lines[i].Substring(eq + 1).Trim();
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Writes the key into the section of the INI file sFile of the folder sPath, as
        /// WritePrivateProfileString does: the key or the section is added when missing, the file is created.
        /// The file is held against the other programs (the client, the tray and the service share Settings.ini)
        /// from the read to the write, so that no program's key is lost.
        /// </summary>
        public void WriteUserProfile(string sPath, string sFile, string sSection, string sKey, string sValue)
        {
            try
            {
                string sIniFile = ProfileFile(sPath, sFile);
                lock (profileLock)
                using (HoldProfile(sIniFile))
                {
                    var lines = new List<string>(ReadProfileLines(sIniFile));
                    int start, end;
                    FindSection(lines.ToArray(), sSection, out start, out end);
                    string entry = sKey + "=" + sValue;
                    if (start < 0)
                    {
                        lines.Add("[" + sSection + "]");
                        lines.Add(entry);
                    }
                    else
                    {
                        int i = start;
                        while (i < end && !(lines[i].IndexOf('=') > 0 && string.Equals(lines[i].Substring(0, lines[i].IndexOf('=')).Trim(), sKey, StringComparison.OrdinalIgnoreCase)))
                            i++;
                        if (i < end)
                            lines[i] = entry;
                        else
                            lines.Insert(end, entry);
                    }
                    File.WriteAllLines(sIniFile, lines.ToArray());
                }
            }
            catch (Exception ex)
            {
                Write_Trace("Error in WriteUserProfile " + sFile + ": " + ex.Message);
            }
        }

        /// <summary>True when the user's server INI has SyncEnabled "1" in its Sync section.</summary>
        public bool IsSyncEnabled(string sUserName)
        {
            string sValue = "";
            ReadUserProfile(APPDATA_PATH + IBCOMMON + "\\" + sUserName + "\\", ResourceDictionary.Resources.GetResource("IBWINSERVERINI"), "Sync", "SyncEnabled", ref sValue);
            return sValue == "1";
        }

        /// <summary>The file sFile (an INI file, or a text file of WriteFile) in the folder sPath; callers give the folder with or without its closing separator.</summary>
        static string ProfileFile(string sPath, string sFile)
        {
            return string.IsNullOrEmpty(sPath) || sPath.EndsWith("\\") || sPath.EndsWith("/") || sFile.StartsWith("\\") ? sPath + sFile : sPath + "\\" + sFile;
        }

        /// <summary>Holds the INI file sFile for one read-change-write: an exclusive lock of the file sFile.lock beside it,
        /// waited for up to about 10 seconds (FileShare doesn't reach other processes under Mono, a lock does).</summary>
        static FileStream HoldProfile(string sFile)
        {
            for (int i = 0; ; i++)
            {
                var hold = new FileStream(sFile + ".lock", FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite);
                try
                {
                    hold.Lock(0, 1);
                    return hold;
                }
                catch (IOException)
                {
                    hold.Dispose();
                    if (i == 400)
                        throw;
                    Thread.Sleep(25);
                }
            }
        }

        static string[] ReadProfileLines(string sFile)
        {
            return File.Exists(sFile) ? File.ReadAllLines(sFile) : new string[0];
        }

        /// <summary>The key lines of the section run from start to end (exclusive); start is -1 without it.</summary>
        static void FindSection(string[] lines, string sSection, out int start, out int end)
        {
            start = -1;
            end = lines.Length;
            for (int i = 0; i < lines.Length; i++)
            {
                string line = lines[i].Trim();
                if (!line.StartsWith("[") || !line.EndsWith("]"))
                    continue;
                if (start >= 0)
                {
                    end = i;
                    return;
                }
                if (string.Equals(line.Substring(1, line.Length - 2).Trim(), sSection, StringComparison.OrdinalIgnoreCase))
                    start = i + 1;
            }
            if (start < 0)
                end = -1;
        }
    }
}
