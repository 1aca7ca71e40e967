using Microsoft.Win32;

namespace IDComponent.Utility.UNC
{
    /// <summary>
    /// The share behind a mapped drive letter: the RemotePath the system keeps for the drive under
    /// HKEY_CURRENT_USER\Network\&lt;letter&gt;.
    /// </summary>
    public class UncUtil
    {
        private readonly Util objUtil;

        public UncUtil(string appDataPath, string exePath)
        {
            objUtil = new Util(appDataPath, exePath);
        }

        /// <summary>The UNC path of the drive ("Z:" or "Z"), or "" when the drive is not mapped.</summary>
        public string GetUNCPath(string drive)
        {
            try
            {
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Network\" + drive.Substring(0, 1)))
                    return key?.GetValue("RemotePath") as string ?? "";
            }
            catch (System.Exception ex)
            {
                objUtil.Write_Trace("Error in UncUtil.GetUNCPath: " + ex.Message);
                return "";
            }
        }
    }
}
