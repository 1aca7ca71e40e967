namespace IDComponent.Common
{
    /// <summary>
    /// Application ids (resource "Id") of the online backup programs, whose error reports carry the
    /// schedule data file; the portable ones are 2 and 3.
    /// </summary>
    public enum enumApplication
    {
        OBM = 1,
        BackupOnly = 4
    }
}
