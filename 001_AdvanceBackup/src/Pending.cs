// TEMPORARY: the control of the SharePoint tile (being written), as a control that doesn't open.
using System.Windows.Forms;
using IDComponent.Utility;

namespace AdvanceBackup.SharePoint
{
    public class SharePointControl : UserControl
    {
        public AppDetails ApplicationDetails { get; set; }
        public bool IsRestoreInProgress { get; set; }
        public event LaunchScheduleHandler LaunchSchedulerScreen;
        public event RefreshScheduleHandler RefreshSchedulerScreen;
        public bool Launch(bool isBackup) { return false; }
        public void Reset() { }
    }
}
