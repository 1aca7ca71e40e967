using System;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Client.Utility;
using IDComponent.Utility;
using Res = Backup.Properties.Resources;

namespace Client.Forms
{
    /// <summary>
    /// The Scheduler, Logs and Server tabs of the main window: the next-schedule panel and its menus, the
    /// scheduled job's progress panel, schedule restore, the log list and its days filter, the advanced
    /// backup tab's events; and the backup/sync switch of the online application types.
    /// </summary>
    public partial class Main_UI
    {
        #region Logs tab

        /// <summary>
        /// Once logged in, lists the logs of the days the filter names ("Last 7 days"; "All", or none chosen,
        /// is every log since the first of 1970).
        /// </summary>
        private void LoadLogs()
        {
            if (!UserDetails.GetUserDetailsObj().bLogedin)
                return;
            int days;
            string[] words = FilterLogFiles.Text.Split(' ');
            if (words.Length < 2 || !int.TryParse(words[1], out days))
                days = (int)(DateTime.Now.Date - new DateTime(1970, 1, 1)).TotalDays;
            logViewer.LoadLogs(days);
        }

        #endregion

        #region Scheduler tab

        /// <summary>Opens the Scheduler tab on the schedule of a set (bRestore: the restore set's).</summary>
        private void OpenScheduler(string sSetName, bool bRestore)
        {
            schControl.CurrentBackupsetName = sSetName;
            lbl_Header.Text = bRestore ? "Schedule  restore" : "Schedule  backup";
            tab_MainTabCntrl.SelectedTab = Schtabpage;
        }

        /// <summary>
        /// The next-schedule panel: while all the scheduled jobs are disabled it offers to enable them, while
        /// they are paused to resume them; else it opens the Scheduler tab on the current backup set.
        /// </summary>
        private void NextScheduleClick(object sender, EventArgs e)
        {
            if (!UserDetails.GetUserDetailsObj().bLogedin)
                return;
            GlobalOperation g = new GlobalOperation();
            Util objUtil = new Util(g.sAppPath, g.sEXEPath);
            string sDisabled = "", sPaused = "";
            objUtil.ReadUserProfile(g.sAppPath + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "DisableAllSchdulers", ref sDisabled);
            objUtil.ReadUserProfile(g.sAppPath + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "PAUSEBACKUP_SCH", ref sPaused);
            if (sDisabled.Trim() == "1")
                Menu_SchEnable.Show(Cursor.Position);
            else if (sPaused.Trim() == "1")
                Menu_Resume.Show(Cursor.Position);
            else
                OpenScheduler(m_CurrentBackupSet, false);
        }

        /// <summary>Schedule restore: the items of the restore set become the restore set's schedule content.</summary>
        private void pic_RestoreSch_MouseUp(object sender, MouseEventArgs e)
        {
            pic_RestoreSch.Image = Res.ib_schedrestore_nor;
            if (e.Button != MouseButtons.Left)
                return;
            if (TVControl.EnumRstSet.Count == 0)
            {
                UserControls.MessageBoxForm.Show("Select the files / folders to restore, then schedule their restore.");
                return;
            }
            GlobalOperation g = new GlobalOperation();
            new Util(g.sAppPath, g.sEXEPath).WriteBackupSetContent(RESTORE_SET, g.sUsername, TVControl.EnumRstSet, 0, false);
            OpenScheduler(RESTORE_SET, true);
        }

        /// <summary>
        /// The next-schedule panel: the next start of this user's scheduled jobs ("None" without one, "Disabled"
        /// while they are disabled).
        /// </summary>
        private void ShowNextSchedule()
        {
            GlobalOperation g = new GlobalOperation();
            string sDisabled = "";
            new Util(g.sAppPath, g.sEXEPath).ReadUserProfile(g.sAppPath + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "DisableAllSchdulers", ref sDisabled);
            DateTime? next = new IDComponent.Scheduler.Scheduler(g.sAppPath).ReadJobs().Where(j => j.Username.Equals(g.sUsername, StringComparison.OrdinalIgnoreCase))
                .Select(j => IDComponent.Scheduler.Scheduler.NextRun(j, DateTime.Now)).Where(t => t != null).OrderBy(t => t).FirstOrDefault();
            lbl_NxtSchTime.Text = sDisabled.Trim() == "1" ? "Disabled" : next == null ? "None" : next.Value.ToString("h.mm tt, ddd MMM d", CultureInfo.InvariantCulture);
            pnl_NextSchTime.BringToFront();
        }

        /// <summary>
        /// The status of the schedule file: 1 while a scheduled job runs, 2 when it ended, else 0; the scheduler
        /// control reads the job's user and set along (IsSchForCurrentUser).
        /// </summary>
        public int CheckSchBkpStatus()
        {
            string sStatus, sData;
            new IDComponent.Scheduler.Scheduler(new GlobalOperation().sAppPath).ReadStatus(out sStatus, out sData);
            schControl.CurrentSchUsername();
            int iStatus;
            return int.TryParse(sStatus, out iStatus) ? iStatus : 0;
        }

        /// <summary>
        /// Every 5 s while logged in: while a scheduled job of this user runs its progress panel shows in the place
        /// of the next-schedule panel, which otherwise shows the next scheduled time.
        /// </summary>
        private void timer_SchStatus_Tick(object sender, EventArgs e)
        {
            try
            {
                bool bLoggedIn = UserDetails.GetUserDetailsObj().bLogedin;
                bool bRunning = bLoggedIn && CheckSchBkpStatus() == 1 && schControl.IsSchForCurrentUser(new GlobalOperation().sUsername);
                if (bRunning && !pnl_SchBackup.Visible)
                {
                    lbl_schstatus.Text = schControl.CurrentSchBkpsetName().ToLower() == RESTORE_SET.ToLower() ? "Scheduled restore is in progress" : "Scheduled backup is in progress";
                    pic_SchStop.Visible = true;
                    pic_SchStop.BringToFront();
                    pnl_NextSchTime.Hide();
                    pnl_SchBackup.Show();
                    pnl_SchBackup.BringToFront();
                }
                else if (!bRunning && pnl_SchBackup.Visible)
                {
                    pnl_StoppingSch.Visible = false;
                    pnl_SchBackup.Hide();
                    pnl_NextSchTime.Visible = bool.Parse(IDComponent.AppResource.ResourceDictionary.Resources.GetResource("PnlNextSchTimeVisible"));
                }
                if (bLoggedIn && !bRunning)
                    ShowNextSchedule();
            }
            catch (Exception ex)
            {
                Write_Trace("timer_SchStatus_Tick: " + ex.Message);
            }
        }

        /// <summary>Stops the scheduled job that runs: the service's run ends at its terminate file.</summary>
        private void pic_SchStop_Click(object sender, EventArgs e)
        {
            if (CheckSchBkpStatus() != 1)
                return;
            WriteTerminateFile("backup_term.txt", "1");
            pic_SchStop.Visible = false;
            pnl_StoppingSch.Visible = true;
            pnl_StoppingSch.BringToFront();
        }

        /// <summary>A click on the scheduled job's status shows its progress in the tray.</summary>
        private void lbl_schstatus_Click(object sender, EventArgs e)
        {
            pnl_SchBackup_Progress();
        }

        #endregion

        #region Server tab

        /// <summary>The advanced backup tab schedules a saved set: the Scheduler tab opens on it.</summary>
        private void advancedBackup1_LaunchSchedulerScreen(ScheduleEventArgs e)
        {
            OpenScheduler(e.BackupSet, false);
        }

        /// <summary>A screen change of the advanced backup tab: its title (the help link follows its screen).</summary>
        private void advancedBackup1_Navigated(NavigationEventArgs e)
        {
            lbl_Header.Text = e.HeaderText;
        }

        /// <summary>A set of the advanced backup tab changed: the schedule shown and the next schedule are read again.</summary>
        private void advancedBackup1_RefreshSchedulerScreen()
        {
            schControl.CurrentBackupsetName = schControl.CurrentBackupsetName;
            ShowNextSchedule();
        }

        #endregion

        #region Backup/sync switch (application types 1, 4)

        private bool IsSyncSide
        {
            get { return pictSwichBtn.Left > pnl_BackupSyncSwitch.Width / 2; }
        }

        /// <summary>The sync tour link opens the sync help page.</summary>
        private void pic_BriveDorSync_MouseUp(object sender, MouseEventArgs e)
        {
            pic_BriveDorSync.Image = Res.ide_onlinetour_nor;
            string sLink = IDComponent.AppResource.ResourceDictionary.Resources.GetResource("HelpSyncLink");
            if (e.Button == MouseButtons.Left && sLink != "" && !string.IsNullOrEmpty(Util.HelpURL))
                Process.Start(Util.HelpURL + sLink);
        }

        private void pictSwichBtn_MouseDown(object sender, MouseEventArgs e)
        {
            pictSwichBtn.Image = IsSyncSide ? Res.switchbtn_sync_clk : Res.switchbtn_backup_clk;
        }

        /// <summary>
        /// The switch moves to the other side: sync on (the user's server profile, [Sync] SyncEnabled) or off;
        /// turning it on shows the sync help picture for 5 s.
        /// </summary>
        private void pictSwichBtn_MouseUp(object sender, MouseEventArgs e)
        {
            bool bSync = !IsSyncSide;
            pictSwichBtn.Left = bSync ? pnl_BackupSyncSwitch.Width - pictSwichBtn.Width - 10 : 70;
            pictSwichBtn.Image = bSync ? Res.switchbtn_sync_nor : Res.switchbtn_backup_nor;
            pictBkpSyncBkgd.Image = bSync ? Res.switchbg_sync : Res.switchbg_backup;
            pnl_BackupSyncSwitch.Invalidate();
            GlobalOperation g = new GlobalOperation();
            new Util(g.sAppPath, g.sEXEPath).WriteUserProfile(g.sAppPath + IBCOMMON + "\\" + g.sUsername + "\\", IBWINSERVERINI, "Sync", "SyncEnabled", bSync ? "1" : "0");
            pict_VisualSyncExp.Visible = bSync;
            if (bSync)
            {
                pict_VisualSyncExp.BringToFront();
                timer_VisualHelpSyncExp.Start();
            }
        }

        private void pict_VisualSyncExp_Click(object sender, EventArgs e)
        {
            timer_VisualHelpSyncExp.Stop();
            pict_VisualSyncExp.Visible = false;
        }

        private void timer_VisualHelpSyncExp_Tick(object sender, EventArgs e)
        {
            pict_VisualSyncExp_Click(sender, e);
        }

        #endregion
    }
}
