// TEMPORARY: the controls of the Exchange, brick level and Oracle tiles (kept out of the build until branch i14
// is merged) and of the SharePoint tile (being written), as controls that don't open.
using System.Windows.Forms;
using IDComponent.Utility;

namespace AdvanceBackup.Exchange
{
    public class ExchangeServerControl : UserControl
    {
        public AppDetails ApplicationDetails { get; set; }
        public bool IsRestoreInProgress { get; set; }
        public event LaunchScheduleHandler LaunchSchedulerScreen;
        public event RefreshScheduleHandler RefreshSchedulerScreen;
        public bool Launch(bool isBackup) { return false; }
        public void Reset() { }
    }

    public class ExchBrickControl : ExchangeServerControl { }
}

namespace AdvanceBackup.Oracle
{
    public class OracleServerControl : Exchange.ExchangeServerControl { }
}

namespace AdvanceBackup.SharePoint
{
    public class SharePointControl : Exchange.ExchangeServerControl { }
}
