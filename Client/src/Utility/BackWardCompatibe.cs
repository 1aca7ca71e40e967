using System;
using System.IO;
using IDComponent.AppResource;
using IDComponent.Utility;

namespace Client.Utility
{
    /// <summary>
    /// Brings the common data of an older install, kept beside the program, into the app data folder
    /// once; the profile flag BackComp=1 marks it done.
    /// </summary>
    public class BackWardCompatibe
    {
        private readonly string m_AppPath;
        private readonly string m_ExePath;

        public BackWardCompatibe(string sAppPath, string sEXEPath)
        {
            m_AppPath = sAppPath;
            m_ExePath = sEXEPath;
        }

        /// <summary>Copies the files of &lt;exe folder&gt;IBCOMMON that the app data folder lacks, then sets BackComp=1.</summary>
        public void MoveOldIBCommonData(string sAppPath)
        {
            string common = ResourceDictionary.Resources.GetResource("IBCOMMON");
            string oldDir = Path.Combine(m_ExePath, common);
            string newDir = Path.Combine(sAppPath, common);
            if (Directory.Exists(oldDir) && !string.Equals(Path.GetFullPath(oldDir), Path.GetFullPath(newDir)))
            {
                foreach (string file in Directory.GetFiles(oldDir, "*", SearchOption.AllDirectories))
                {
                    string target = Path.Combine(newDir, file.Substring(oldDir.Length).TrimStart('/', '\\'));
                    if (File.Exists(target))
                        continue;
                    Directory.CreateDirectory(Path.GetDirectoryName(target));
                    File.Copy(file, target);
                }
            }
            Directory.CreateDirectory(newDir);
            new Util(m_AppPath, m_ExePath).WriteUserProfile(newDir + "\\", ResourceDictionary.Resources.GetResource("IBWINIDRIVEINI"),
                ResourceDictionary.Resources.GetResource("ELMERAIDRIVE"), "BackComp", "1");
        }
    }
}
