using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Client.Forms
{
    /// <summary>
    /// Members of the main window whose jobs belong to the later client issues (#18 the backup tab,
    /// #19 the restore tab, #20 the other tabs): each of those issues replaces these bodies.
    /// </summary>
    public partial class Main_UI
    {
        #region Issue #20: the other tabs

        private void NextScheduleClick(object sender, EventArgs e)
        {
            throw new NotImplementedException("issue #20");
        }

        private void pic_RestoreSch_MouseUp(object sender, MouseEventArgs e)
        {
            throw new NotImplementedException("issue #20");
        }

        private void pic_BriveDorSync_MouseUp(object sender, MouseEventArgs e)
        {
            throw new NotImplementedException("issue #20");
        }

        private void pictSwichBtn_MouseDown(object sender, MouseEventArgs e)
        {
            throw new NotImplementedException("issue #20");
        }

        private void pictSwichBtn_MouseUp(object sender, MouseEventArgs e)
        {
            throw new NotImplementedException("issue #20");
        }

        private void pict_VisualSyncExp_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException("issue #20");
        }

        private void timer_VisualHelpSyncExp_Tick(object sender, EventArgs e)
        {
            throw new NotImplementedException("issue #20");
        }

        public int CheckSchBkpStatus()
        {
            throw new NotImplementedException("issue #20");
        }

        private void advancedBackup1_LaunchSchedulerScreen(IDComponent.Utility.ScheduleEventArgs e)
        {
            throw new NotImplementedException("issue #20");
        }

        private void advancedBackup1_Navigated(IDComponent.Utility.NavigationEventArgs e)
        {
            throw new NotImplementedException("issue #20");
        }

        private void advancedBackup1_RefreshSchedulerScreen()
        {
            throw new NotImplementedException("issue #20");
        }

        #endregion
    }
}
