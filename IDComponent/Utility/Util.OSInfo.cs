using System;

namespace IDComponent.Utility
{
    /// <summary>The operating system facts the error report gives.</summary>
    public partial class Util
    {
        /// <summary>The Windows release by its version ("XP", "2003", "Vista", "7", "8"); "" on any other system.</summary>
        public static string GetOSVersion()
        {
            OperatingSystem os = Environment.OSVersion;
            if (os.Platform != PlatformID.Win32NT)
                return "";
            switch (os.Version.Major * 10 + os.Version.Minor)
            {
                case 51: return "XP";
                case 52: return "2003";
                case 60: return "Vista";
                case 61: return "7";
                case 62: return "8";
                default: return "";
            }
        }

        /// <summary>32 or 64, the bits of the operating system.</summary>
        public static int getOSArchitecture()
        {
            return Environment.Is64BitOperatingSystem ? 64 : 32;
        }
    }
}
