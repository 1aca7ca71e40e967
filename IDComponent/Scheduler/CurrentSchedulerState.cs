namespace IDComponent.Scheduler
{
    /// <summary>The states a scheduler run is started in.</summary>
    public static class CurrentSchedulerState
    {
        /// <summary>The state numbers passed to SchBackup; the CDP trigger passes 26 for its backups.</summary>
        public enum SystemState
        {
            SCHEDULED_BACKUP = 25,
            CDP_BACKUP = 26
        }
    }
}
