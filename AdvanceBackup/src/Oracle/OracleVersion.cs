namespace AdvanceBackup.Oracle
{
    /// <summary>
    /// Members are numbered from zero in order; reordering changes persisted or compared values.
    /// </summary>
    public enum OracleVersion
    {
        Oracle9i,
        Oracle10g,
        Oracle11g,
        Oracle0,
        // No Oracle version found on this machine (OracleServerControl.CheckOracleVersion).
        None
    }
}
