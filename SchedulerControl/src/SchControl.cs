using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

using IDComponent.AppResource;
using IDComponent.Scheduler;
using IDComponent.Utility;

namespace SchedulerControl
{
    /// <summary>
    /// The schedule of a backup set: its days, start time, cut-off time, e-mail and desktop notification and
    /// "run a missed backup", saved into the schedule file (IDComponent.Scheduler.Scheduler), the next scheduled
    /// time, and the list of every scheduled job. The service runs each schedule at its time.
    /// </summary>
    public partial class SchControl : UserControl
    {
        private const string EMAIL_HINT = "Example:";
        private static readonly string[] DAYS = { "Sun", "Mon", "Tue", "Wed", "Thu", "Fri", "Sat" };

        private SchGlobalOperation m_GlobalOp;
        private Scheduler m_Scheduler;
        private List<Scheduler.SchJob> m_Jobs = new List<Scheduler.SchJob>();
        private string m_CurrentBackupset = "";
        private string m_EditUser = "";
        private string m_SchStatus = "";
        private string m_SchData = "";
        private bool m_ShowMultiBkpset;
        private bool m_ShowBackupsetCmbBox;

        public SchControl()
        {
            InitializeComponent();
            foreach (string day in DAYS)
                pnl_Days.Controls.Add(new CheckBox { Name = "chk_" + day, Text = day, AutoSize = true });
            string sAppPath = "", sExePath = "";
            new ServiceUtil().GetLocalandAppDataPath(ref sAppPath, ref sExePath);
            m_GlobalOp = new SchGlobalOperation(sAppPath, sExePath, "");
            m_Scheduler = new Scheduler(sAppPath);
            ShowBackupsetCmbBox = false;
        }

        #region Properties

        /// <summary>While true the schedule is shown but not saved.</summary>
        public bool BlockUpdateSch { get; set; }

        /// <summary>The backup set whose schedule the control shows and saves.</summary>
        public string CurrentBackupsetName
        {
            get { return m_CurrentBackupset; }
            set
            {
                m_CurrentBackupset = value ?? "";
                m_EditUser = "";
                ShowBackupsetName(m_CurrentBackupset);
                if (IsHandleCreated)
                    LoadSchedule();
            }
        }

        public DateTime CutoffTime
        {
            get { return dtp_Cutoff.Value; }
            set { dtp_Cutoff.Value = value; }
        }

        public DateTime SchDateTime
        {
            get { return dtp_Time.Value; }
            set { dtp_Time.Value = value; }
        }

        public bool DesktopNotify
        {
            get { return chk_DesktopNotify.Checked; }
            set { chk_DesktopNotify.Checked = value; }
        }

        public bool MissedBackup
        {
            get { return chk_MissedBackup.Checked; }
            set { chk_MissedBackup.Checked = value; }
        }

        /// <summary>The e-mail addresses (separated by ';'); a text starting with "Example:" is the hint shown for none.</summary>
        public string EmailNotification
        {
            get { return txt_Email.Text.StartsWith(EMAIL_HINT) ? "" : txt_Email.Text.Trim(); }
            set
            {
                txt_Email.Text = value ?? "";
                txt_Email.ForeColor = txt_Email.Text.StartsWith(EMAIL_HINT) ? Color.Gray : SystemColors.WindowText;
                if (txt_Email.Text.StartsWith(EMAIL_HINT))
                    m_EmailHint = txt_Email.Text;
            }
        }
        private string m_EmailHint = EMAIL_HINT + " name@mail.example";

        /// <summary>Shows the backup set as a list to choose from instead of its name.</summary>
        public bool ShowBackupsetCmbBox
        {
            get { return m_ShowBackupsetCmbBox; }
            set
            {
                m_ShowBackupsetCmbBox = value;
                cmb_Bkpset.Visible = value;
                CurrentBackupsetName = m_CurrentBackupset;
            }
        }

        /// <summary>The backup set list holds every set of the user with a schedule, not the current set only.</summary>
        public bool ShowMultiBkpset
        {
            get { return m_ShowMultiBkpset; }
            set { m_ShowMultiBkpset = value; }
        }

        /// <summary>Shows the list of the scheduled jobs.</summary>
        public bool ShowSchListview
        {
            get { return Sch_list_lv.Visible; }
            set { Sch_list_lv.Visible = value; }
        }

        #endregion

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            LoadSchedule();
        }

        /// <summary>The user the schedules are for: the one the settings name (UserName).</summary>
        private string CurrentUser()
        {
            m_GlobalOp.sUsername = new Util(m_GlobalOp.sAppPath, m_GlobalOp.sEXEPath).ReadProfileUser();
            return m_GlobalOp.sUsername;
        }

        /// <summary>
        /// Reads the schedule file: its schedules and the user and set of the scheduled job running. bCurrentUser
        /// keeps the current user's schedules only; bFillList fills Sch_list_lv with them.
        /// </summary>
        public void ReadSchData(bool bCurrentUser, bool bFillList)
        {
            try
            {
                m_Scheduler.ReadStatus(out m_SchStatus, out m_SchData);
                string sUser = CurrentUser();
                m_Jobs = m_Scheduler.ReadJobs().Where(j => !bCurrentUser || j.Username.Equals(sUser, StringComparison.OrdinalIgnoreCase)).ToList();
                if (!bFillList)
                    return;
                Sch_list_lv.BeginUpdate();
                Sch_list_lv.Items.Clear();
                foreach (Scheduler.SchJob job in m_Jobs)
                {
                    DateTime? next = Scheduler.NextRun(job, DateTime.Now);
                    var item = new ListViewItem(new[] { job.Username, job.BksetName, job.Days, job.Time, job.Cutoff, next == null ? "" : next.Value.ToString("g") });
                    item.Tag = job;
                    Sch_list_lv.Items.Add(item);
                }
                Sch_list_lv.EndUpdate();
            }
            catch (Exception ex)
            {
                new Util(m_GlobalOp.sAppPath, m_GlobalOp.sEXEPath).Write_Trace("Error in SchControl.ReadSchData: " + ex.Message);
            }
        }

        /// <summary>True when the scheduled job of the schedule file's status is the user's.</summary>
        public bool IsSchForCurrentUser(string sUser)
        {
            return sUser != null && sUser.Trim() != "" && SchDataPart(0).Equals(sUser.Trim(), StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>The user of the scheduled job running ("" when none).</summary>
        public string CurrentSchUsername()
        {
            m_Scheduler.ReadStatus(out m_SchStatus, out m_SchData);
            return SchDataPart(0);
        }

        /// <summary>The backup set of the scheduled job running ("" when none).</summary>
        public string CurrentSchBkpsetName()
        {
            m_Scheduler.ReadStatus(out m_SchStatus, out m_SchData);
            return SchDataPart(1);
        }

        private string SchDataPart(int index)
        {
            string[] parts = m_SchData.Split(new[] { '|' }, 2);
            return parts.Length > index ? parts[index] : "";
        }

        /// <summary>The schedule of a renamed backup set of the current user follows its new name.</summary>
        public void RenameBckSetName(string sOldName, string sNewName)
        {
            string sUser = CurrentUser();
            m_Scheduler.Update(jobs =>
            {
                foreach (Scheduler.SchJob job in jobs.Where(j => Scheduler.Same(j, sUser, sOldName)))
                    job.BksetName = sNewName;
            });
            if (m_CurrentBackupset.Equals(sOldName, StringComparison.OrdinalIgnoreCase))
                m_CurrentBackupset = sNewName;
            ReadSchData(false, ShowSchListview);
        }

        /// <summary>
        /// Shows and returns the next scheduled time of the current user's schedules (bCurrentSet: of the current
        /// set's only); none while all the scheduled jobs are disabled.
        /// </summary>
        public string GetNextScheduleTime(bool bCurrentSet)
        {
            string sText;
            string sDisabled = "";
            Util objUtil = new Util(m_GlobalOp.sAppPath, m_GlobalOp.sEXEPath);
            objUtil.ReadUserProfile(m_GlobalOp.sAppPath + objUtil.IBCOMMON + "\\", objUtil.IBWINIDRIVEINI, objUtil.ELMERAIDRIVE, "DisableAllSchdulers", ref sDisabled);
            string sUser = CurrentUser();
            DateTime now = DateTime.Now;
            DateTime? next = m_Scheduler.ReadJobs().Where(j => j.Username.Equals(sUser, StringComparison.OrdinalIgnoreCase)
                    && (!bCurrentSet || j.BksetName.Equals(m_CurrentBackupset, StringComparison.OrdinalIgnoreCase)))
                .Select(j => Scheduler.NextRun(j, now)).Where(t => t != null).OrderBy(t => t).FirstOrDefault();
            if (sDisabled.Trim() == "1")
                sText = "All the scheduled jobs are disabled.";
            else if (next == null)
                sText = bCurrentSet ? "The backup set has no schedule." : "There are no scheduled jobs.";
            else if (next.Value == now)
                sText = "The next scheduled job will start immediately.";
            else
                sText = "Next scheduled job: " + next.Value.ToString("dddd, MMMM d, yyyy HH:mm", CultureInfo.InvariantCulture);
            lbl_NextSch.Text = sText;
            return sText;
        }

        /// <summary>Shows the schedule of the current set (or of the job chosen in the list), or the defaults without one.</summary>
        private void LoadSchedule(bool bFillList = true)
        {
            ReadSchData(false, bFillList && ShowSchListview);
            string sUser = m_EditUser != "" ? m_EditUser : CurrentUser();
            Scheduler.SchJob job = m_Jobs.FirstOrDefault(j => Scheduler.Same(j, sUser, m_CurrentBackupset));
            FillBackupsetList(sUser);
            foreach (CheckBox chk in pnl_Days.Controls)
                chk.Checked = job != null && Scheduler.RunsOn(job, (DayOfWeek)Array.IndexOf(DAYS, chk.Text));
            if (job != null)
            {
                SchDateTime = DateTime.Today + ParseTime(job.Time);
                chk_Cutoff.Checked = job.Cutoff != "";
                if (job.Cutoff != "")
                    CutoffTime = DateTime.Today + ParseTime(job.Cutoff);
                EmailNotification = job.Email == "" ? m_EmailHint : job.Email;
                DesktopNotify = job.DesktopNotify;
                MissedBackup = job.MissedBackup;
            }
            btn_Remove.Enabled = job != null;
            GetNextScheduleTime(true);
        }

        private void ShowBackupsetName(string sName)
        {
            lbl_Bkpset.Text = m_ShowBackupsetCmbBox ? "Backup set:" : "Backup set: " + sName;
        }

        private void FillBackupsetList(string sUser)
        {
            cmb_Bkpset.SelectedIndexChanged -= cmb_Bkpset_SelectedIndexChanged;
            cmb_Bkpset.Items.Clear();
            var sets = new List<string> { m_CurrentBackupset };
            if (m_ShowMultiBkpset)
                sets.AddRange(m_Jobs.Where(j => j.Username.Equals(sUser, StringComparison.OrdinalIgnoreCase)).Select(j => j.BksetName));
            foreach (string set in sets.Where(s => s != "").Distinct(StringComparer.OrdinalIgnoreCase))
                cmb_Bkpset.Items.Add(set);
            cmb_Bkpset.SelectedItem = m_CurrentBackupset;
            cmb_Bkpset.SelectedIndexChanged += cmb_Bkpset_SelectedIndexChanged;
        }

        private static TimeSpan ParseTime(string sTime)
        {
            TimeSpan time;
            return TimeSpan.TryParse(sTime, CultureInfo.InvariantCulture, out time) ? time : TimeSpan.Zero;
        }

        /// <summary>Saves the schedule shown for the current set; no day chosen removes it.</summary>
        private void btn_Save_Click(object sender, EventArgs e)
        {
            if (BlockUpdateSch)
            {
                MessageBox.Show("The schedule can't be changed now. Try later.", Text);
                return;
            }
            string sUser = m_EditUser != "" ? m_EditUser : CurrentUser();
            if (sUser == "" || m_CurrentBackupset == "")
            {
                MessageBox.Show("Log in and choose a backup set to schedule.", Text);
                return;
            }
            m_Scheduler.SaveJob(new Scheduler.SchJob
            {
                Username = sUser, BksetName = m_CurrentBackupset,
                Days = string.Join(",", pnl_Days.Controls.Cast<CheckBox>().Where(c => c.Checked).Select(c => c.Text)),
                Time = SchDateTime.ToString("HH:mm", CultureInfo.InvariantCulture),
                Cutoff = chk_Cutoff.Checked ? CutoffTime.ToString("HH:mm", CultureInfo.InvariantCulture) : "",
                Email = EmailNotification, DesktopNotify = DesktopNotify, MissedBackup = MissedBackup
            });
            LoadSchedule();
        }

        private void btn_Remove_Click(object sender, EventArgs e)
        {
            if (BlockUpdateSch)
                return;
            string sUser = m_EditUser != "" ? m_EditUser : CurrentUser();
            m_Scheduler.Update(jobs => jobs.RemoveAll(j => Scheduler.Same(j, sUser, m_CurrentBackupset)));
            LoadSchedule();
        }

        private void chk_Cutoff_CheckedChanged(object sender, EventArgs e)
        {
            dtp_Cutoff.Enabled = chk_Cutoff.Checked;
        }

        private void txt_Email_Enter(object sender, EventArgs e)
        {
            if (txt_Email.Text.StartsWith(EMAIL_HINT))
                EmailNotification = "";
        }

        private void cmb_Bkpset_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmb_Bkpset.SelectedItem != null)
                CurrentBackupsetName = cmb_Bkpset.SelectedItem.ToString();
        }

        /// <summary>A job chosen in the list is shown for editing, whoever's it is.</summary>
        private void Sch_list_lv_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Sch_list_lv.SelectedItems.Count == 0)
                return;
            var job = (Scheduler.SchJob)Sch_list_lv.SelectedItems[0].Tag;
            m_CurrentBackupset = job.BksetName;
            ShowBackupsetName(job.BksetName + " (" + job.Username + ")");
            m_EditUser = job.Username;
            LoadSchedule(false);
        }
    }
}
