/*
 * Drives the client's main window through its private handlers and controls, reached by name with
 * Call and Get, to check the quota label, the Logs tab, re-indexing, archive cleanup, the
 * scheduler and stopping a running backup. The constructor starts a storage server, builds the app
 * folder from it, writes two docs files of 4 and 8 bytes, logs alice in through the shared
 * UserDetails object and shows the window. Dispose undoes the login, the window, the server and
 * the environment variable. Most tests first back up docs with BackUpDocs, then inspect the
 * portable store or the index through UsedInIndex. The AppPath collection keeps these tests from
 * running in parallel with the others of that collection, which share the same static user
 * details.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Client.Forms;
using Client.Utility;
using IDComponent.LDB;
using IDComponent.Scheduler;
using IDComponent.Utility;
using Xunit;

namespace Backup.Tests
{
    /// <summary>
    /// The client's quota, re-index, archive cleanup, Scheduler and Logs jobs: the main window as Program
    /// makes it, shown, its user logged in, the files backed up with its Backup now into a portable folder.
    /// </summary>
    [Collection("AppPath")]
    public class ClientTabsTests : IDisposable
    {
        /// <summary>
        /// One server per test, started in the constructor and stopped in Dispose.
        /// </summary>
        readonly StorageServer.Server server;
        /// <summary>
        /// The field initializer runs before the constructor overwrites XDG_DATA_HOME, so dataHome
        /// keeps the outer value for Dispose to restore.
        /// </summary>
        readonly string appPath, home, store, dataHome = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
        readonly Main_UI ui;
        /// <summary>
        /// A single left-button click at 0,0, the argument the MouseUp handlers for cleanup and
        /// Backup now are given.
        /// </summary>
        static readonly MouseEventArgs Left = new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0);

        public ClientTabsTests()
        {
            // The scheduler control and the log list work in the app data folder of XDG_DATA_HOME.
            server = EngineTests.StartServer(out appPath);
            // Uses the server's app path, filled by the out parameter, to root XDG_DATA_HOME at
            // its share folder before the window and its controls are made.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", appPath + "share");
            // appPath is then reread from Util with backslashes turned to slashes, so the string
            // concatenations below with "/" form paths; only XDG_DATA_HOME used the earlier value.
            appPath = Util.GetLocalPath().Replace('\\', '/');
            home = appPath + "home/";
            // BackUpDocs writes alice's backup under this folder's "pc/" subfolder.
            store = appPath + "portable/alice/";
            Directory.CreateDirectory(home + "docs");
            // The two files hold 4 and 8 bytes, so a full backup uses 12, the quota the quota and
            // reindex tests expect; with b.txt cleaned up, 4 remain.
            File.WriteAllText(home + "docs/a.txt", "aaaa");
            File.WriteAllText(home + "docs/b.txt", "bbbbbbbb");
            UserDetails user = UserDetails.GetUserDetailsObj();
            // The details object is shared, which is why Dispose sets bLogedin back to false.
            user.sAppPath = user.sLogPath = appPath;
            user.sUsername = "alice";
            user.sPassword = "secret";
            user.bLogedin = true;
            Util util = new Util(appPath, appPath);
            util.WriteUserProfile(appPath + "IBCOMMON\\", "Settings.ini", "Settings", "BkpDriveDstnMsgShow", "1");
            ui = new Main_UI("", null);
            UserDetails.strPortablePath = (appPath + "portable").TrimStart('/');
            ui.Show();
            // The user name is written after Show, and LoadUserDetails is then called directly, so
            // the window loads alice from it.
            util.WriteUserProfile(appPath + "IBCOMMON\\", "Settings.ini", "Settings", "UserName", "alice");
            Call("LoadUserDetails");
        }

        public void Dispose()
        {
            // Order of teardown: the login flag, then the window, then the server, then the
            // environment variable.
            UserDetails.GetUserDetailsObj().bLogedin = false;
            ui.Dispose();
            server.Stop();
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", dataHome);
        }

        object Call(string name, params object[] args)
        {
            // Reflect.Call picks the one method with this name and as many parameters as
            // arguments, so handlers are called with a null sender and an event args object.
            return Reflect.Call(ui, name, args);
        }

        T Get<T>(string name)
        {
            // Reads a private field of the window by its designer name, such as a label or tab.
            return Reflect.Field<T>(ui, name);
        }

        /// <summary>The docs folder, after the other folders of home named, dropped on the backup set list (the default set).</summary>
        void AddDocs(params string[] others)
        {
            // Builds a FileDrop data object of home-rooted paths, the named others first and docs
            // last, and hands it to the set list's drop handler as a copy; AddDocs("many", "hold")
            // drops home/many, home/hold and home/docs.
            Call("Sch_LV_bkset_DragDrop", null, new DragEventArgs(new DataObject(DataFormats.FileDrop, others.Concat(new[] { "docs" }).Select(f => home + f).ToArray()), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
        }

        /// <summary>The docs folder made the backup set's, then backed up into the portable folder with the transfer engine.</summary>
        void BackUpDocs()
        {
            AddDocs();
            // The engine's backup set file: one line, the local docs folder.
            File.WriteAllText(appPath + "list.txt", home + "docs");
            string session = "", errors = "";
            // Fills session by reference; the engine gets it as its session file.
            Util.CreateTimeStampFile(ref session);
            // The engine is run directly rather than through Backup now, with alice's portable
            // folder as destination; the test fails unless DoBackup returns true.
            var p = new GlobalType.StructParams
            {
                sUsername = "alice", sOpType = "Backup", sBksetFile = appPath + "list.txt", sDestination = store + "pc/", sAppDataPath = appPath,
                sPortablePath = store, sCLUTempPath = "IDTEMP", sCLUCloseFile = "term.txt", sSessionFile = session
            };
            Assert.True(new IDComponent.BackupRestore.Backup().DoBackup(p, ref errors, 0, null));
        }

        string StoredDocs()
        {
            // The store mirrors each item's full local path under the pc folder, so docs is found
            // at store + "pc" + home + "docs/".
            return store + "pc" + home + "docs/";
        }

        string UsedInIndex()
        {
            // Each call opens alice's portable index afresh, reads the used quota as a string and
            // closes it, so it reflects the current database file; with PortableLDB.db deleted it
            // gives "0".
            var ldb = new PortableEVSLDBOPerations(appPath, appPath);
            ldb.DB_InitializeDB(appPath, "alice", 0);
            string used = ldb.DB_GetUsedQuotaFromLDB();
            ldb.DB_UnInitializeDB();
            return used;
        }

        [Fact]
        public void QuotaShowsTheBackedUpBytesAndLogsTabListsTheBackupByDays()
        {
            var old = new Util(appPath, appPath);
            // A backup log entry dated 20 days back, which lets the Logs tab's filters be told
            // apart from today's run.
            old.WriteToXMLFile(DateTime.Now.AddDays(-20), DateTime.Now.AddDays(-20), "alice", "", 1, 2, 0, 0, 0, "backup", "string");
            BackUpDocs();
            Call("lbl_Quota_Click", null, EventArgs.Empty);
            // The 12 backed-up bytes are compared through the window's own FormatSize, so the
            // check does not depend on its size format.
            Assert.StartsWith(ui.FormatSize("12") + " out of ", Get<Label>("lbl_Quota").Text);

            Get<TabControl>("tab_MainTabCntrl").SelectedTab = Get<TabPage>("Logtabpage");
            // The rows live in the inner ListView of the ListViewControl nested inside the log
            // viewer.
            ListView logs = Get<LogViewerControl.LogViewer>("logViewer").Controls.Find("listViewLogs", true).OfType<ListViewControl.ListViewControl>().Single().m_ListViewControl;
            // Filter 0 shows only today's run as one "Backup" row with its summary; filter 2 also
            // shows the 20-day-old entry, so two rows.
            Get<ComboBox>("FilterLogFiles").SelectedIndex = 0;
            Assert.Equal("Backup", logs.Items.Cast<ListViewItem>().Single().Text);
            Assert.Contains("Files backed up now: 2", Get<LogViewerControl.LogViewer>("logViewer").Controls.Find("rtbSummary", true)[0].Text);
            Get<ComboBox>("FilterLogFiles").SelectedIndex = 2;
            Assert.Equal(2, logs.Items.Count);
        }

        [Fact]
        public void ReindexRebuildsTheRemovedIndexFromTheBackup()
        {
            BackUpDocs();
            Assert.Equal("12", UsedInIndex());
            File.Delete(appPath + "IBCOMMON/alice/PortableLDB.db");
            Assert.Equal("0", UsedInIndex());
            // The reindex click asks before it runs; this timer ticks while the dialog's modal
            // loop runs and answers Yes to every open MessageBoxForm.
            var yes = new Timer { Interval = 50, Enabled = true };
            yes.Tick += (s, e) => Application.OpenForms.OfType<UserControls.MessageBoxForm>().ToList().ForEach(f => f.DialogResult = DialogResult.Yes);
            Call("mnu_Reindex_Click", null, EventArgs.Empty);
            Assert.Equal("12", UsedInIndex());
            // Searching the rebuilt index for 'a.txt' under docs writes the one match to
            // found.txt, showing the index holds the stored files and not just the quota.
            new PortableEVSLDBOPerations(appPath, appPath).DB_GetDatabaseOperations(appPath, "alice", "/pc" + home + "docs", "term.txt", appPath + "found.txt", "'a.txt'", "search", store, new GlobalType.SearchMethods());
            Assert.Equal("/pc" + home + "docs/a.txt", File.ReadAllText(appPath + "found.txt"));
            Assert.True(Main_UI.m_OperComplete.IsReindexingComplete);

            // A reindex that fails (its output file can't be written) ends: the click returns.
            File.Delete(appPath + "IDTEMP/OutputFile.txt");
            // A directory where the output file should be makes the reindex fail; the click must
            // still return with IsReindexingComplete true.
            Directory.CreateDirectory(appPath + "IDTEMP/OutputFile.txt");
            Call("mnu_Reindex_Click", null, EventArgs.Empty);
            // The Yes timer runs across both clicks, since the failing reindex also asks first.
            yes.Stop();
            Directory.Delete(appPath + "IDTEMP/OutputFile.txt");
            Assert.True(Main_UI.m_OperComplete.IsReindexingComplete);
        }

        [Fact]
        public void ArchiveCleanupListsTheFileGoneLocallyAndDeletesItFromTheBackup()
        {
            BackUpDocs();
            // Deleting b.txt locally makes it the one file the cleanup should list.
            File.Delete(home + "docs/b.txt");
            Call("pic_ArchiveCleanup_MouseUp", null, Left);
            frm_PortableSyncDelete form = Application.OpenForms.OfType<frm_PortableSyncDelete>().Single();
            // While the cleanup form is open the sync is not complete; it becomes complete after
            // the third click of the same button.
            Assert.False(Main_UI.m_OperComplete.IsSyncComplete);
            // The first button drives each step: the first click lists the files gone locally, the
            // second deletes them from the store, the third ends the cleanup.
            Button ok = form.Controls.OfType<Button>().First();
            ok.PerformClick();
            ListView list = form.Controls.OfType<ListView>().Single();
            Assert.Equal(new[] { "/pc" + home + "docs/b.txt" }, list.Items.Cast<ListViewItem>().Select(i => i.Text));
            ok.PerformClick();
            Assert.False(File.Exists(StoredDocs() + "b.txt"));
            Assert.True(File.Exists(StoredDocs() + "a.txt"));
            // Used quota drops from 12 to 4, the size of the remaining a.txt.
            Assert.Equal("4", UsedInIndex());
            Assert.Single(Directory.GetFiles(appPath + "IBCOMMON/Session/Archive Cleanup"));
            ok.PerformClick();
            Assert.True(Main_UI.m_OperComplete.IsSyncComplete);
        }

        [Fact]
        public void NothingGoneLocallyLeavesTheBackupAsItIs()
        {
            BackUpDocs();
            Call("pic_ArchiveCleanup_MouseUp", null, Left);
            frm_PortableSyncDelete form = Application.OpenForms.OfType<frm_PortableSyncDelete>().Single();
            form.Controls.OfType<Button>().First().PerformClick();
            // With nothing gone locally the form reports it and both stored files stay; the form
            // is closed here since no further step ends it.
            Assert.Contains("nothing to clean up", form.Controls.OfType<Label>().First().Text);
            Assert.Equal(2, Directory.GetFiles(StoredDocs()).Length);
            form.Close();
        }

        [Fact]
        public void SavedScheduleIsTheNextScheduleAndItsRunningJobCanBeStopped()
        {
            AddDocs();
            var sch = Get<SchedulerControl.SchControl>("schControl");
            foreach (CheckBox day in sch.Controls.Find("pnl_Days", true)[0].Controls)
                day.Checked = true;
            // 23:59 today, with every day checked, makes the next run fall later today.
            sch.SchDateTime = DateTime.Today.AddHours(23).AddMinutes(59);
            // btn_Save_Click is private to SchControl, so it is invoked on the control's type
            // rather than through Reflect.Call on the window.
            typeof(SchedulerControl.SchControl).GetMethod("btn_Save_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(sch, new object[] { null, EventArgs.Empty });
            var scheduler = new Scheduler(appPath);
            // The saved job is found by user and the window's current backup set.
            Assert.Equal("23:59", scheduler.ReadJobs().Single(j => j.Username == "alice" && j.BksetName == ui.m_CurrentBackupSet).Time);

            Call("timer_SchStatus_Tick", null, EventArgs.Empty);
            // The next schedule label shows 23:59 as "11.59 PM, " followed by today in invariant
            // "ddd MMM d" form.
            Assert.Equal("11.59 PM, " + DateTime.Today.ToString("ddd MMM d", System.Globalization.CultureInfo.InvariantCulture), Get<Label>("lbl_NxtSchTime").Text);
            new Util(appPath, appPath).WriteUserProfile(appPath + "IBCOMMON\\", "Settings.ini", "Settings", "DisableAllSchdulers", "1");
            Call("timer_SchStatus_Tick", null, EventArgs.Empty);
            Assert.Equal("Disabled", Get<Label>("lbl_NxtSchTime").Text);

            // After the job keyed "alice|" plus the set name is updated with "1", the status tick
            // shows the scheduled backup panel, and its stop writes "1" to backup_term.txt.
            scheduler.Update(jobs => { }, "1", "alice|" + ui.m_CurrentBackupSet);
            Call("timer_SchStatus_Tick", null, EventArgs.Empty);
            Assert.True(Get<Panel>("pnl_SchBackup").Visible);
            Call("pic_SchStop_Click", null, EventArgs.Empty);
            Assert.Equal("1", File.ReadAllText(appPath + "backup_term.txt"));
        }

        /// <summary>Closing or logging out during a backup asks, and a yes ends the backup with the files sent so far.</summary>
        [Fact]
        public void StopOfAllOperationsEndsTheRunningBackup()
        {
            Directory.CreateDirectory(home + "many");
            // 400 files of 2000 bytes; the asserts expect none of them stored once the stop lands.
            for (int i = 0; i < 400; i++)
                File.WriteAllText(home + "many/f" + i + ".txt", new string('x', 2000));
            // The engine stores home's items under the machine name in upper case.
            string sent = appPath + "portable/alice/" + Environment.MachineName.ToUpper() + home;
            // The hold folder holds the pipe; its stored folder appearing means the engine is
            // waiting on the pipe.
            using (var hold = new BackupHold(home + "hold", sent + "hold"))
            {
                AddDocs("many", "hold");
                // Polls every 20 ms; once the hold is reached it stops polling, asks the stop, and
                // only then releases the pipe, so the stop is in place before the engine goes on.
                var stop = new Timer { Interval = 20, Enabled = true };
                stop.Tick += (s, e) =>
                {
                    if (hold.Reached)
                    {
                        stop.Stop();
                        ui.TerminateAllOperations();
                        hold.Release();
                    }
                };
                var yes = new Timer { Interval = 50, Enabled = true };
                yes.Tick += (s, e) => Application.OpenForms.OfType<UserControls.MessageBoxForm>().ToList().ForEach(f => f.DialogResult = DialogResult.Yes);
                // Backup now returns only after the run ends: docs' two files and the empty pipe
                // file are stored, many is not, and the running flag is cleared.
                Call("pictBackupNow_MouseUp", null, Left);
                yes.Stop();
                stop.Stop();
                Assert.Equal(2, Directory.GetFiles(sent + "docs").Length);
                Assert.Single(Directory.GetFiles(sent + "hold"));
                Assert.False(Directory.Exists(sent + "many"));
                Assert.False(Main_UI.bBackupIsRunning);
            }
        }

        /// <summary>
        /// Closing with yes during a backup (held before its first file by the terminate file's pause) stops it, and the
        /// window closes once the run has ended, without the run's summary.
        /// </summary>
        [Fact]
        public void CloseDuringABackupClosesTheWindowOnceTheRunHasStopped()
        {
            AddDocs();
            // The progress panel turning visible marks the run's start: "pause" in the terminate
            // file holds it before its first file, and BeginInvoke queues the close click to run
            // from the message loop after this handler returns.
            Get<Panel>("panelBackupProg").VisibleChanged += (s, e) =>
            {
                if (!((Control)s).Visible)
                    return;
                File.WriteAllText(appPath + "backup_term.txt", "pause");
                ui.BeginInvoke(new Action(() => Call("pic_Close_Click", null, EventArgs.Empty)));
            };
            bool runningAtClose = true;
            // Records whether a backup was still running when the window was disposed; the test
            // requires it was not.
            ui.Disposed += (s, e) => runningAtClose = Main_UI.bBackupIsRunning;
            var asked = new List<string>();
            var yes = new Timer { Interval = 50, Enabled = true };
            // Besides answering Yes, records the text of each dialog's controls, so the test can
            // check the stop question came and no Backup Summary did.
            yes.Tick += (s, e) => Application.OpenForms.OfType<UserControls.MessageBoxForm>().ToList().ForEach(f => { asked.Add(string.Join(" ", f.Controls.Cast<Control>().Select(c => c.Text))); f.DialogResult = DialogResult.Yes; });
            Call("pictBackupNow_MouseUp", null, Left);
            yes.Stop();
            Assert.True(ui.IsDisposed);
            Assert.False(runningAtClose);
            Assert.Contains(asked, t => t.Contains("This action will stop the backup"));
            Assert.DoesNotContain(asked, t => t.Contains("Backup Summary"));
            // The run was held before its first file, so no docs folder was stored.
            Assert.False(Directory.Exists(appPath + "portable/alice/" + Environment.MachineName.ToUpper() + home + "docs"));
        }

        /// <summary>A backed-up file maps to its local path under the set's item, whatever folder the backup put it in.</summary>
        [Fact]
        public void StoredPathMapsBackUnderTheSetItemOnly()
        {
            var items = new[] { "C:\\Users\\me\\docs", "/home/me/work/" }.ToList();
            // Backslashes in a set item become slashes and the drive letter is the first folder
            // under the machine folder; workshop shares only a prefix with work, so that path maps
            // to null.
            Assert.Equal("C:/Users/me/docs/x/a.txt", SyncDeleteForm.LocalPath(items, "/PC/C/Users/me/docs/x/a.txt"));
            Assert.Equal("/home/me/work/b.txt", SyncDeleteForm.LocalPath(items, "/PC/home/me/work/b.txt"));
            Assert.Null(SyncDeleteForm.LocalPath(items, "/PC/home/me/workshop/b.txt"));
        }
    }
}
