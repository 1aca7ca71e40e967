/*
 * Checks two parts of scheduling. The first test saves a weekly job through one SchControl on a
 * fresh data folder, lists it through a second control that reads the saved data, and has
 * Scheduler return it as the immediate job with its date strings. The second test passes fixed
 * times to the static DueSlot and NextRun to pin down the grace time, missed-backup, cut-off and
 * last-run rules.
 */
using System;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using IDComponent.AppResource;
using IDComponent.Scheduler;
using IDComponent.Utility;
using SchedulerControl;
using Xunit;

namespace Backup.Tests
{
    /// <summary>
    /// xUnit runs the classes of one collection one after another, so their changes to
    /// XDG_DATA_HOME do not overlap.
    /// </summary>
    [Collection("AppPath")]
    public class SchedulerTests
    {
        /// <summary>A schedule set in SchControl is saved, listed by a second control and is the tray's next job.</summary>
        [Fact]
        public void ScheduleSavedInControlIsReadBackAsNextJob()
        {
            // The old value is kept for the finally block, and appPath and exePath are filled by
            // reference below.
            string dataHome = Environment.GetEnvironmentVariable("XDG_DATA_HOME"), appPath = "", exePath = "";
            // Each run gets a new folder, so no schedule or settings from an earlier run can be
            // read back.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Path.GetTempPath(), "sch" + Guid.NewGuid().ToString("N")));
            try
            {
                ResourceDictionary.Resources.LoadResources(2);
                new ServiceUtil().GetLocalandAppDataPath(ref appPath, ref exePath);
                Directory.CreateDirectory(appPath + "IBCOMMON");
                var util = new Util(appPath, exePath);
                util.WriteUserProfile(appPath + "IBCOMMON\\", "Settings.ini", "Settings", "UserName", "alice");
                // The job is tomorrow at 10:30, so the checkbox picked below is tomorrow's day,
                // for example chk_Thu when tomorrow is a Thursday.
                DateTime next = DateTime.Today.AddDays(1).AddHours(10).AddMinutes(30);
                using (var form = new Form())
                {
                    var control = new SchControl { ShowSchListview = true };
                    form.Controls.Add(control);
                    form.Show();
                    control.CurrentBackupsetName = "Docs";
                    ((CheckBox)control.Controls.Find("chk_" + next.DayOfWeek.ToString().Substring(0, 3), true)[0]).Checked = true;
                    control.SchDateTime = next;
                    ((Button)control.Controls.Find("btn_Save", true)[0]).PerformClick();
                    var second = new SchControl();
                    // This control was never shown and reads the saved data itself, so the listed
                    // row comes from what was saved and not from the first control's memory.
                    second.ReadSchData(false, true);
                    Assert.Equal(new[] { "alice", "Docs" }, new[] { second.Sch_list_lv.Items[0].Text, second.Sch_list_lv.Items[0].SubItems[1].Text });
                }
                string sDate = "", sSmall = "", sSet = "", sArg = "";
                bool bNow = true;
                // bNow starts true, so the assertion below proves the call set it false for a job
                // that is not due yet.
                new Scheduler(appPath).GetImmediateSchedulerData("alice", util, "IBCOMMON", ref sDate, ref sSmall, ref sSet, ref sArg, ref bNow);
                // The full date comes back as MM-dd-yyyy with a 24-hour clock, and the short form
                // as yyyyMMddHHmm, which ends in 1030 for this job.
                Assert.Equal(next, DateTime.ParseExact(sDate, "MM-dd-yyyy H:mm:ss", CultureInfo.InvariantCulture));
                Assert.Equal(next.ToString("yyyyMMddHHmm"), sSmall);
                Assert.Equal("Docs", sSet);
                Assert.False(bNow);
            }
            finally
            {
                // Restoring the variable keeps later tests of the collection on their own data
                // folder.
                Environment.SetEnvironmentVariable("XDG_DATA_HOME", dataHome);
            }
        }

        /// <summary>A start time is due within the grace time, later only with "run a missed backup" before its cut-off, once.</summary>
        [Fact]
        public void DueStartTimeFollowsGraceMissedBackupCutoffAndLastRun()
        {
            // The test time is a Wednesday at noon, and the job runs on Mondays and Wednesdays.
            DateTime now = new DateTime(2026, 12, 16, 12, 0, 0);
            var job = new Scheduler.SchJob { Days = "Mon,Wed", Time = "11:55" };
            // The 11:55 slot is five minutes late, which is inside the grace time, so it is due
            // and the next run is now.
            Assert.Equal(now.AddMinutes(-5), Scheduler.DueSlot(job, now));
            Assert.Equal(now, Scheduler.NextRun(job, now));
            job.Time = "11:30";
            // At thirty minutes late the slot is past the grace time, so nothing is due and the
            // next run moves to the following Monday at 11:30.
            Assert.Null(Scheduler.DueSlot(job, now));
            Assert.Equal(new DateTime(2026, 12, 21, 11, 30, 0), Scheduler.NextRun(job, now));
            job.MissedBackup = true;
            // With MissedBackup set, the missed 11:30 slot becomes due again.
            Assert.Equal(now.AddMinutes(-30), Scheduler.DueSlot(job, now));
            job.Cutoff = "11:45";
            // A cut-off of 11:45 has already passed at noon, so the missed slot is dropped.
            Assert.Null(Scheduler.DueSlot(job, now));
            job.Cutoff = "01:00";
            // A last run stamped at the slot's own time keeps that slot from running a second
            // time.
            job.LastRun = "2026-12-16 11:30";
            Assert.Null(Scheduler.DueSlot(job, now));
        }
    }
}
