namespace IDComponent.Utility
{
    /// <summary>
    /// The central helper: profile INI, files, processes and formatting. An instance resolves its files
    /// under the application data path and the exe path given to it. The members are split by area
    /// over the Util.*.cs files.
    /// </summary>
    public partial class Util
    {
        public string APPDATA_PATH;
        public string EXE_PATH;

        public Util()
        {
        }

        public Util(string appDataPath, string exePath)
        {
            APPDATA_PATH = appDataPath;
            EXE_PATH = exePath;
        }
    }
}
