/*
 * Tests the tray's background jobs against a temporary app data folder and a storage server
 * started per test. The constructor starts the server, points XDG_DATA_HOME at a new folder, signs
 * in a user with an encrypted password and writes an engine trace file. Dispose stops the server
 * and restores the variable. The tests reach the forms' private members through reflection, write
 * the schedule, progress and settings files the tray reads, and use Pump to run the message loop
 * until the forms react. One test starts two external processes to write Settings.ini at the same
 * time.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using BackupTray;
using IDComponent.AppResource;
using IDComponent.Utility;
using Xunit;

namespace Backup.Tests
{
    /// <summary>
    /// The tray's background jobs on an app data folder where alice is signed in: the scheduled backup's
    /// progress and its stop, the status, the error report to the storage server stand-in, the requests
    /// of the other programs.
    /// </summary>
    [Collection("AppPath")]
    public class TrayTests : IDisposable
    {
        /// <summary>
        /// The old data home is captured before the constructor changes it, so Dispose can put it
        /// back.
        /// </summary>
        readonly string m_OldData = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
        readonly string m_App, m_Common;
        readonly Util m_Util;
        StorageServer.Server m_Server;

        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own server and data
        /// folder.
        /// </summary>
        public TrayTests()
        {
            // The server is started before the data home changes, and the out value is not used.
            m_Server = EngineTests.StartServer(out string unused);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Path.GetTempPath(), "tray" + Guid.NewGuid().ToString("N")));
            m_App = Util.GetLocalPath();
            m_Common = m_App + "IBCOMMON\\";
            m_Util = new Util(m_App, m_App);
            Directory.CreateDirectory(m_App + "IBCOMMON/alice");
            Ini("UserName", "alice");
            // The password file is written encrypted in UTF-16 under the user's folder.
            m_Util.WriteFile(m_Common + "alice\\", "alice.txt", Util.EncryptPwd("secret"), Encoding.Unicode);
            // The error report test looks for this file's name and line in the report it sends.
            File.WriteAllText(m_App + "IBCOMMON/TraceFile.txt", "trace line of the engine\n");
        }

        public void Dispose()
        {
            // Stopping the server here also covers tests that already stopped it themselves.
            m_Server.Stop();
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", m_OldData);
        }

        void Ini(string key, string value)
        {
            m_Util.WriteUserProfile(m_Common, "Settings.ini", "Settings", key, value);
        }

        static object Field(object o, string name)
        {
            return Reflect.Field<object>(o, name);
        }

        static void Call(object o, string name, params object[] args)
        {
            Reflect.Call(o, name, args);
        }

        /// <summary>
        /// Runs the message loop up to 1200 times with 50 ms sleeps, about a minute, so the forms'
        /// timers and queued calls run on this thread while the condition is polled.
        /// </summary>
        static bool Pump(Func<bool> condition)
        {
            for (int i = 0; i < 1200 && !condition(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
            return condition();
        }

        void Schedule(string status, string days)
        {
            // One job at 10:00 on the given days, with lastrun set to now. The status value is
            // what the tests set to 1 to mark a running job and to 0 for an idle one.
            m_Util.WriteFile(m_Common, "ScheduleData.txt", "[status]\r\nstatus=" + status + "\r\ndata=alice|Default Backupset\r\n[1]\r\nusername=alice\r\n" +
                "bksetname=Default Backupset\r\ndays=" + days + "\r\ntime=10:00\r\ncutoff=\r\nlastrun=" + DateTime.Now.ToString("yyyy-MM-dd HH:mm") + "\r\n", Encoding.Unicode);
        }

        /// <summary>A scheduled run of the engine that backs up a.txt of the app folder to a portable store.</summary>
        bool ScheduledBackup()
        {
            File.WriteAllText(m_App + "a.txt", "abc");
            // The backup set file lists a.txt, which is backed up to the store folder under the
            // app path.
            m_Util.WriteFile(m_App, "set.txt", m_App + "a.txt", Encoding.UTF8);
            string errors = "";
            return new IDComponent.BackupRestore.Backup().DoBackup(new GlobalType.StructParams
            {
                sUsername = "alice", sOpType = "Backup", OpName = "schbackup", sDestination = "/", sBksetFile = m_App + "set.txt",
                sAppDataPath = m_App, sExePath = m_App, sPortablePath = m_App + "store", sCLUCloseFile = "term.txt", sSessionFile = "session.txt"
            }, ref errors, 0, null);
        }

        [Fact]
        public void ScheduledBackupProgressShowsAndStopEndsTheJob()
        {
            Assert.True(ScheduledBackup());
            // The finished backup's last progress line has the start flag set to 1 and the total
            // at 100 percent.
            new Parser().XMLParser(File.ReadAllText(m_App + "IBCOMMON/SchProgress.txt"), out AttributeDetails end);
            Assert.Equal(new[] { "1", "100" }, new[] { end.fBkupstart, end.fTotpercentage });

            Schedule("1", "Mon");
            // The progress file written here claims 42 percent with a running schedule, so the
            // shown progress bar must move to 42.
            File.WriteAllText(m_App + "IBCOMMON/SchProgress.txt", "<item fname=\"/docs/b.txt\" totpers=\"42\" bckstart=\"0\"/>");
            using (var pref = new Preferences("min", null))
            {
                pref.Show();
                var bar = (ProgressBarControl.ProgressBar)Field(Field(pref, "frmProgress"), "prgBar");
                Assert.True(Pump(() => bar.Value == 42));
                // The stop handler is called directly with null sender and event arguments.
                Call(pref, "mnuStopSchBackup_Click", null, null);
            }
            // The file is trimmed of NULs, a byte order mark and spaces before it is compared with
            // "3".
            Assert.Equal("3", File.ReadAllText(m_App + "backup_term.txt").Trim('\0', '\uFEFF', ' '));
            // Stopping also sets the schedule status back to 0.
            Assert.Equal("0", m_Util.CustomXMLReadTagValue(m_Common, "ScheduleData.txt", "status"));
        }

        [Fact]
        public void TwoProgramsWritingSettingsAtOnceKeepEveryKey()
        {
            // Two processes (as the client and the tray at a login) write 200 keys each into Settings.ini at the same time.
            var writers = new Process[2];
            // Each process runs a short C# snippet through Mono's csharp tool, which writes key0_0
            // to key0_199 or key1_0 to key1_199.
            for (int p = 0; p < 2; p++)
                writers[p] = Process.Start(new ProcessStartInfo("csharp", "-r:" + typeof(Util).Assembly.Location + " -e 'for (int i = 0; i < 200; i++) new IDComponent.Utility.Util()" +
                    ".WriteUserProfile(@\"" + m_Common + "\", \"Settings.ini\", \"Settings\", \"key" + p + "_\" + i, \"1\");'") { UseShellExecute = false });
            foreach (Process writer in writers)
                writer.WaitForExit();
            string value = "";
            for (int i = 0; i < 400; i++)
            {
                // i / 200 picks the writer and i % 200 picks the key, so i = 250 reads key1_50.
                m_Util.ReadUserProfile(m_Common, "Settings.ini", "Settings", "key" + i / 200 + "_" + i % 200, ref value);
                Assert.Equal("1", value);
            }
            // The UserName written by the constructor must also survive the concurrent writes.
            m_Util.ReadUserProfile(m_Common, "Settings.ini", "Settings", "UserName", ref value);
            Assert.Equal("alice", value);
        }

        [Fact]
        public void ParserTakesTheLastItemLine()
        {
            // The last item line carries only a description, so its name and percentage come back
            // empty, and the trailing blank lines are skipped.
            new Parser().XMLParser("<item fname=\"/a\" totpers=\"10\" bckstart=\"0\"/>\r\n<item desc=\"Failed to backup /b\"/>\r\n\r\n", out AttributeDetails a);
            Assert.Equal(new[] { "Failed to backup /b", "", "" }, new[] { a.fDesc, a.fName, a.fTotpercentage });
        }

        [Fact]
        public void StatusTellsTheLastBackupAndTheNextJobOrTheRunningOne()
        {
            // The last backup is 2 hours and 1 minute old, so the status reads "2 hour(s) 1
            // minute(s) ago".
            Ini("LastBackupMonitor-alice", DateTime.Now.AddHours(-2).AddMinutes(-1).ToString("MM/dd/yyyy/HH/mm/ss"));
            Ini("LastBackupStatus-alice", "1");
            Schedule("0", "Sun,Mon,Tue,Wed,Thu,Fri,Sat");
            using (var pref = new Preferences("min", null))
            {
                Call(pref, "mnuStatus_Click", null, null);
                string status = ((Label)Field(Field(pref, "frmStatusNotify"), "lblNextSchStatus")).Text;
                Assert.StartsWith("Files backed up 2 hour(s) 1 minute(s) ago" + Environment.NewLine + "Your next scheduled backup will start on ", status);
                // With the schedule status set to 1, the next-job text reports the running job
                // instead.
                Schedule("1", "Mon");
                pref.BackupNotificaiton(true, out _, out _, out _, out _, out string next);
                Assert.Equal("The scheduled job is in progress.", next);
                // The pause flag takes precedence over the running job in the same text.
                Ini("PAUSEBACKUP_SCH", "1");
                pref.BackupNotificaiton(true, out _, out _, out _, out _, out next);
                Assert.Equal("Backup: Paused", next);
            }
        }

        [Fact]
        public void ManageAllTheScheduledJobsListsTheSchedules()
        {
            Schedule("0", "Mon");
            using (var pref = new Preferences("min", null))
            {
                Call(pref, "mnuManageAllSchJob_Click", null, null);
                // The click handler creates and shows the manage form, which lists the saved job
                // with the set name in its second column.
                var manage = (ManageScheduler)Field(pref, "frm_ManageSch");
                Assert.True(manage.Visible);
                Assert.Equal("Default Backupset", manage.ManageSch.Sch_list_lv.Items[0].SubItems[1].Text);
            }
        }

        /// <summary>
        /// Fills both text boxes, clicks Send, and returns the still-open form so the caller can
        /// wait on it and dispose it.
        /// </summary>
        SendErrorReport Report(string message)
        {
            var report = new SendErrorReport("");
            report.Show();
            ((TextBox)Field(report, "textBox_EmailId")).Text = "alice@mail.example";
            ((TextBox)Field(report, "textBox_Message")).Text = message;
            ((Button)Field(report, "btnSend")).PerformClick();
            return report;
        }

        [Fact]
        public void ErrorReportLandsInReportsWithTheTraces()
        {
            Assert.True(ScheduledBackup());
            using (var report = Report("Backup stops at 17%"))
            {
                string folder = Path.Combine(m_Server.Accounts.DataFolder, "reports");
                // A successful send leaves exactly one file in the server's reports folder and
                // hides the form.
                Assert.True(Pump(() => Directory.Exists(folder) && Directory.GetFiles(folder).Length == 1 && !report.Visible));
                string text = File.ReadAllText(Directory.GetFiles(folder)[0]);
                Assert.Contains("Backup stops at 17%", text);
                Assert.Contains("TraceFile", text);
                Assert.Contains("trace line of the engine", text);
                // The count comes from the scheduled backup run at the start of this test.
                Assert.Contains("Files backed up now: 1", text);
            }
        }

        [Fact]
        public void ErrorReportWithoutMessageIsRefusedAndAFailedSendIsTold()
        {
            // A message of only a space is refused before anything is sent.
            using (var report = Report(" "))
                Assert.Equal("Enter your feedback / query. ", ((Label)Field(report, "lblErrorMessage")).Text);
            // With the server stopped, the second send fails, and the form stays visible with the
            // failure message.
            m_Server.Stop();
            using (var report = Report("second"))
                Assert.True(Pump(() => ((Label)Field(report, "lblErrorMessage")).Text.StartsWith("The report could not be sent") && report.Visible));
        }

        [Fact]
        public void ProfileFlagOpensTheTabItNames()
        {
            using (var pref = new Preferences("min", null))
            {
                pref.Show();
                // The preferences form is created with "min" and hides itself after it is shown.
                Assert.True(Pump(() => !pref.Visible));
                Ini("WM_PREF_EXCL", "1");
                // Writing WM_PREF_EXCL to Settings.ini makes the form show again on the tab at
                // index 1.
                Assert.True(Pump(() => pref.Visible));
                Assert.Equal(1, ((TabControl)Field(pref, "tab_PrefTabCntrl")).SelectedIndex);
            }
        }
    }
}
