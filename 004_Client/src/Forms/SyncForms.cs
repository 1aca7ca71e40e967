using System.Windows.Forms;

namespace Client.Forms
{
    /// <summary>The archive cleanup (sync) screen of the online application types (1, 4).</summary>
    public class SyncDeleteForm : Form
    {
        public void ShowSyncScreen(string sScreen)
        {
            throw new System.NotImplementedException("archive cleanup: issue #20");
        }
    }

    /// <summary>The archive cleanup (sync) screen of the portable application types (2, 3).</summary>
    public class frm_PortableSyncDelete : Form
    {
        public void ShowSyncScreen(string sScreen)
        {
            throw new System.NotImplementedException("archive cleanup: issue #20");
        }
    }
}
