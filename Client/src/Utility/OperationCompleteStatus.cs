/*
 * Holds completion flags for client operations, each starting true so a new instance reports
 * nothing as running; RSyncOperationCompleteStatus likewise tracks whether search and delete are
 * stopped.
 */
namespace Client.Utility
{
    public class OperationCompleteStatus
    {
        /// <summary>
        /// Nothing in these classes changes the flags; callers set them false and back to true
        /// themselves.
        /// </summary>
        public bool IsRenameComplete      = true;
        public bool IsSearchComplete      = true;
        public bool IsAuthlistComplete    = true;
        public bool IsDeleteComplete      = true;
        public bool IsMTOComplete         = true;
        public bool IsGetFldSizeComplete  = true;
        public bool IsVersionHistryComplete = true;
        public bool IsGetQuatoComplete = true;
        public bool IsBWTestComplete      = true;
        public bool IsSyncComplete = true;
        public bool IsReindexingComplete  = true;
        public bool IsSnapshotsComplete   = true;
        public bool IsGetPropertiesComplete = true;
        public bool IsRestoreFileWriteComplete = true;
    }

    public class RSyncOperationCompleteStatus
    {
        public bool IsSearchStopped= true;
        public bool IsDeleteStopped= true;
    }
}
