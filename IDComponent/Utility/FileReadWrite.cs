namespace IDComponent.Utility
{
    /// <summary>The application paths the programs share.</summary>
    public class FileReadWrite
    {
        /// <summary>
        /// The app data folder with a trailing backslash and the program folder with a trailing separator of this
        /// system: a program started as folder + exe name must have its own folder in its path to find its libraries.
        /// </summary>
        public void GetLocalandAppDataPath(ref string sAppPath, ref string sExePath)
        {
            new ServiceUtil().GetLocalandAppDataPath(ref sAppPath, ref sExePath);
            sExePath = sExePath.TrimEnd('\\') + System.IO.Path.DirectorySeparatorChar;
        }
    }
}
