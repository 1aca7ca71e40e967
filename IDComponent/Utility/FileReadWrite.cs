namespace IDComponent.Utility
{
    /// <summary>The application paths the programs share.</summary>
    public class FileReadWrite
    {
        /// <summary>The app data folder and the program folder, each with a trailing backslash.</summary>
        public void GetLocalandAppDataPath(ref string sAppPath, ref string sExePath)
        {
            new ServiceUtil().GetLocalandAppDataPath(ref sAppPath, ref sExePath);
        }
    }
}
