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
        SystemStateRestore,
        // The names the control (AdvancedBackup.cs) and the client (help links, start screen) use for the
        // same screens: each takes the value of its screen above, so both sides compare equal.
        EBAAppDetails = Home,
        SQLServer_BackupScreen = SQLBackup,
        SQLServer_RestoreScreen = SQLRestore,
        Exchange_BackupScreen = ExchangeBackup,
        Exchange_RestoreScreen = ExchangeRestore,
        ExchangeBrick_BackupScreen = ExchBrickBackup,
        ExchangeBrick_RestoreScreen = ExchBrickRestore,
        BrickLevelBackup = ExchBrickBackup,
        BrickLevelRestore = ExchBrickRestore,
        Sharepoint_BackupScreen = SharePointBackup,
        Sharepoint_RestoreScreen = SharePointRestore,
        OracleServer_BackupScreen = OracleBackup,
        OracleServer_RestoreScreen = OracleRestore,
        SystemState_BackupScreen = SystemStateBackup,
        SystemState_RestoreScreen = SystemStateRestore,
        SystemBackup = SystemStateBackup,
        SystemRestore = SystemStateRestore
    }
}
