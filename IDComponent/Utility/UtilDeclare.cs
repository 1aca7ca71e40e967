using System.Runtime.InteropServices;

namespace IDComponent.Utility
{
    /// <summary>
    /// Window functions of user32 that the programs call.
    /// </summary>
    public static class UtilDeclare
    {
        /// <summary>The handle of the top-level window with this class and title, or 0 when there is none.</summary>
        [DllImport("user32", CharSet = CharSet.Auto)]
        public static extern int FindWindow(string lpClassName, string lpWindowName);
    }
}
