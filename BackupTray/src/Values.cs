namespace BackupTray
{
    /// <summary>The application modes the tray tests IDRIVEAPPLICATION against.</summary>
    public enum Values
    {
        eElmeRa = 1,
        eElmeRaTray = 2,
        eIBwin = 3,
        eRSync = 4
    }

    /// <summary>The install types the tray menu tests IDRIVEAPPLICATION against.</summary>
    public enum INSTALLTYPE
    {
        PRO = 1,
        DP = 5,
        OEM = 6
    }
}
