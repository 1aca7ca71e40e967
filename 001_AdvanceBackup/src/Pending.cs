// TEMPORARY, removed when branch i14 (issue 14: Exchange, brick level and Oracle tiles) is merged: the three
// controls of those tiles, kept out of the build until their libraries compile, as controls that don't open.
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
