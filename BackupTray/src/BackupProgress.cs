using System;
using System.Drawing;
using System.Windows.Forms;

namespace BackupTray
{
    /// <summary>
    /// The tray's progress window of the running scheduled backup or restore ("Backup - Progress",
    /// the title the tray finds it by): the user, the file being sent, the percentage bar, the time
    /// elapsed and left, the transfer rate and bandwidth, and the paused state. Every setter may be
    /// called from another thread.
    /// </summary>
    public class BackupProgress : Form
    {
        private Label lblTitle, lblUser, lblFile, lblPercent, lblTime, lblRate, lblBW, lblStatus;
        private ProgressBarControl.ProgressBar prgBar;
        private bool m_bPaused;

        public BackupProgress()
        {
            Text = "Backup - Progress";
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(420, 190);
            BackColor = Color.White;
            ShowInTaskbar = false;
            lblTitle = AddLabel(10, new Font(Font.FontFamily, 10f, FontStyle.Bold));
            lblUser = AddLabel(35, Font);
            lblFile = AddLabel(60, Font);
            prgBar = new ProgressBarControl.ProgressBar { Location = new Point(12, 85), Size = new Size(396, 18), StartColor = Color.SteelBlue };
            Controls.Add(prgBar);
            lblPercent = AddLabel(108, Font);
            lblTime = AddLabel(128, Font);
            lblRate = AddLabel(148, Font);
            lblBW = AddLabel(168, Font);
            lblStatus = AddLabel(108, Font);
            lblStatus.Visible = false;
            SetTitle("Backup");
            // Closing only hides the window: the tray shows it again while the job runs.
            FormClosing += (s, e) => { if (e.CloseReason == CloseReason.UserClosing) { e.Cancel = true; Hide(); } };
            // The handle belongs to the thread that creates the window, so the setters can tell when to Invoke.
            CreateHandle();
        }

        private Label AddLabel(int y, Font font)
        {
            Label lbl = new Label { Location = new Point(12, y), Size = new Size(396, 18), Font = font, AutoEllipsis = true };
            Controls.Add(lbl);
            return lbl;
        }

        private void OnUI(Action action)
        {
            if (InvokeRequired)
                Invoke(action);
            else
                action();
        }

        /// <summary>Hides the window from any thread (the tray's progress poll runs on a worker).</summary>
        public new void Hide()
        {
            OnUI(base.Hide);
        }

        public string UserName
        {
            set { OnUI(() => lblUser.Text = "Username: " + value); }
        }

        /// <summary>"Backup" or "Restore".</summary>
        public void SetTitle(string strType)
        {
            OnUI(() => lblTitle.Text = strType + " in progress" + (m_bPaused ? " (paused)" : ""));
        }

        public void SetProgressBarValue(int nValue)
        {
            OnUI(() => { prgBar.Value = Math.Max(0, Math.Min(100, nValue)); prgBar.ProgressText = prgBar.Value + "%"; });
        }

        /// <summary>Shows the transfer details (file, percentage, times, rate) or hides them for a status line.</summary>
        public void SetResetBkpProgressctl(bool bVisible)
        {
            OnUI(() =>
            {
                lblFile.Visible = lblPercent.Visible = lblTime.Visible = lblRate.Visible = bVisible;
                lblStatus.Visible = !bVisible;
            });
        }

        /// <summary>A status line (an error, the job's end) in place of the transfer details.</summary>
        public void SetLablebox(string strText)
        {
            OnUI(() => lblStatus.Text = strText ?? "");
        }

        public void SetBWValue(string strValue)
        {
            OnUI(() => lblBW.Text = "Bandwidth: " + strValue);
        }

        /// <summary>Shows whether the scheduled job is paused (PAUSEBACKUP_SCH).</summary>
        public void SetRestPauseStatus(bool bPaused)
        {
            m_bPaused = bPaused;
            OnUI(() => lblTitle.Text = lblTitle.Text.Replace(" (paused)", "") + (bPaused ? " (paused)" : ""));
        }

        /// <summary>Shows one progress line; nType is 1 for a backup and 2 for a restore.</summary>
        public void UpdateProgressBar(AttributeDetails stAttrDtls, int nType)
        {
            int nPercent;
            int.TryParse(stAttrDtls.fTotpercentage, out nPercent);
            if (nType == 1 || nType == 2)
                SetTitle(nType == 1 ? "Backup" : "Restore");
            SetProgressBarValue(nPercent);
            OnUI(() =>
            {
                lblFile.Text = "File: " + stAttrDtls.fName;
                lblPercent.Text = nPercent + "% completed";
                lblTime.Text = "Time elapsed: " + Seconds(stAttrDtls.fTotelapse) + "   Time left: " + Seconds(stAttrDtls.fTotleft);
                lblRate.Text = "Transfer rate: " + stAttrDtls.fTrfrate;
            });
        }

        private static string Seconds(string strSeconds)
        {
            long nSeconds;
            return long.TryParse(strSeconds, out nSeconds) ? TimeSpan.FromSeconds(nSeconds).ToString() : "";
        }
    }
}
