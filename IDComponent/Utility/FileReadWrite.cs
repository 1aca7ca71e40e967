using System.IO;

namespace IDComponent.Utility
{
    /// <summary>The application paths the programs share.</summary>
    public class FileReadWrite
    {
        /// <summary>
        /// The app data folder and the program folder, each with a trailing separator. The program
        /// folder ends with the system's own separator: the programs are started by that path, and
        /// Mono starts a program only by a path in its own form.
        /// </summary>
        public void GetLocalandAppDataPath(ref string sAppPath, ref string sExePath)
        {
            new ServiceUtil().GetLocalandAppDataPath(ref sAppPath, ref sExePath);
            sExePath = Path.GetDirectoryName(typeof(FileReadWrite).Assembly.Location) + Path.DirectorySeparatorChar;
        }
    }
}
