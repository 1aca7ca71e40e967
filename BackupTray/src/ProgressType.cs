namespace BackupTray
{
    /// <summary>What the status popup's progress shows: backup only, sync only, or both (a sync plan).</summary>
    public enum ProgressType
    {
        BriveDor,
        Sync,
        BriveDorSync
    }
}
