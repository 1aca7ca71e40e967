using System.Drawing;
using System.Windows.Forms;

namespace BackupTray
{
    /// <summary>
    /// "Manage all the scheduled jobs": a window that holds the scheduler control (ManageSch), whose
    /// list shows every job of the schedule file.
    /// </summary>
    public class ManageScheduler : Form
    {
        public SchedulerControl.SchControl ManageSch;

        public ManageScheduler()
        {
            Text = "Manage all the scheduled jobs";
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            ManageSch = new SchedulerControl.SchControl { Dock = DockStyle.Fill };
            ClientSize = new Size(ManageSch.Width > 0 ? ManageSch.Width : 800, ManageSch.Height > 0 ? ManageSch.Height : 500);
            Controls.Add(ManageSch);
        }
    }
}
