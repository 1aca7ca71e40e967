namespace IDComponent.Utility
{
    /// <summary>
    /// The product details a host hands to the Server tab (AdvanceBackup) after login: the app data folder,
    /// the install folder and the logged-in user.
    /// </summary>
    public class AppDetails
    {
        public string AppDataPath { get; set; }
        public string ExePath { get; set; }
        public string UserName { get; set; }
    }

    /// <summary>The backup set a screen asks the host to open its scheduler for.</summary>
    public class ScheduleEventArgs
    {
        public string BackupSet { get; set; }
    }

    /// <summary>
    /// A screen change of the Server tab: FromHomeScreen is true when a sub-screen opened from the tile grid,
    /// false when the grid is shown again; HeaderText is the title the host shows.
    /// </summary>
    public class NavigationEventArgs
    {
        public bool FromHomeScreen { get; set; }
        public string HeaderText { get; set; }
    }

    /// <summary>One database of a SQL Server instance: its name and size in kilobytes.</summary>
    public class DatabaseDetail
    {
        public string Name { get; set; }
        public string Size { get; set; }
    }

    /// <summary>
    /// The kind of a backup set in the user's backup set list (Backup: a file set of the client; Backupset:
    /// Exchange; Database: SQL Server; Oracle; SYSSTATE: System State; SHAREPOINT) and the kinds of server
    /// application whose components the Server tab checks (PRODUCTION_APP is SQL Server).
    /// </summary>
    public enum BackupSetType
    {
        Backup,
        Backupset,
        Database,
        Oracle,
        SYSSTATE,
        PRODUCTION_APP,
        ORACLE,
        SHAREPOINT,
        EXCHANGE,
        EXCHANGE_BRICK_LEVEL,
        SYSTEM_STATE
    }

    /// <summary>
    /// The names of the Server tab's backup sets (a SQL Server set is SQL_BKPSET followed by "(server)") and
    /// of the folders its backups are kept in.
    /// </summary>
    public static class Constants
    {
        public const string SQL_BKPSET = "MSSQLServer";
        public const string SQL_BKP_FOLDER = "SQLBackup";
        public const string EXCH_BKPSET = "MSExchangeServer";
        public const string EXCH_BRICK_BKPSET = "MSExchangeBrickLevel";
        public const string EXCH_BACKUP_FOLDER = "ElmeRaExchbackupset";
        public const string ORACLE_BKPSET_NAME = "OracleServer";
        public const string ORACLE_BACKUP_FOLDER = "IBORACLEBackup";
        public const string ORC_BACKUP_FOLDER = "IBORACLEBackup";
        public const string ORACLE_LOG_FILE = "OracleBackupLog";
        public const string SHP_BKPSET = "MSSharePointServer";
        public const string SYSST_BKPSET = "SystemState";
        public const string SYS_BACKUP_FOLDER = "IBSystemStateData";
    }
}
