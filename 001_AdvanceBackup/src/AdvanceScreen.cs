namespace AdvanceBackup
{
    /// <summary>
    /// Members take implicit values from zero in declaration order, so inserting or reordering
    /// changes stored numeric values.
    /// </summary>
    public enum AdvanceScreen
    {
        Home,
        SQLBackup,
        SQLRestore,
        ExchangeBackup,
        ExchangeRestore,
        ExchBrickBackup,
        ExchBrickRestore,
        SharePointBackup,
        SharePointRestore,
        OracleBackup,
        OracleRestore,
        SystemStateBackup,
        SystemStateRestore
    }
}
