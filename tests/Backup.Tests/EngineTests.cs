/*
 * Tests the backup engine and scheduler against an in-process StorageServer on a free loopback
 * port, then the engine's rules on a portable folder with no server. Every server test first calls
 * StartServer, which redirects the shared ResourceDictionary to that port and builds an app path
 * with the account signed in, and stops the server in a finally block. The portable tests go
 * through two helpers: Run drives DoBackup from a list file, and Execute drives
 * TORBETOR_API_EXECUTE and returns what the engine wrote to IDTEMP/out.txt. The xUnit collection
 * runs these tests one at a time with the others that share the static resources.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using IDComponent.AppResource;
using IDComponent.BackupRestore;
using IDComponent.LDB;
using IDComponent.Scheduler;
using IDComponent.Utility;
using Xunit;

namespace Backup.Tests
{
    /// <summary>
    /// The transfer engine: the service's CDP backup through it to the storage server stand-in, then
    /// the rules later jobs rest on, on a portable folder.
    /// </summary>
    [Collection("AppPath")]
    public class EngineTests
    {
        /// <summary>
        /// Returns a folder with a trailing "/" so callers can add names by plain concatenation,
        /// e.g. folder + "due.txt".
        /// </summary>
        static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "engine-" + Guid.NewGuid().ToString("N")) + "/";
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>
        /// Polls up to 600 times at 100 ms, about a minute, then tests the condition once more so a
        /// change during the last sleep still counts.
        /// </summary>
        static bool WaitFor(Func<bool> condition)
        {
            for (int i = 0; i < 600 && !condition(); i++)
                Thread.Sleep(100);
            return condition();
        }

        /// <summary>
        /// The storage server stand-in on a free port, which the resource values then name, with the account alice,
        /// and an app path where alice is signed in.
        /// </summary>
        internal static StorageServer.Server StartServer(out string appPath)
        {
            // Binding to port 0 lets the system pick a free port, which is read back and released
            // so the server can bind it.
            var free = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            free.Start();
            int port = ((System.Net.IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            // Maps the default server address to the picked port, so the "Server" resource that
            // AliceStore reads names this server.
            ResourceDictionary.Resources.Replacements["127.0.0.1:" + StorageServer.Server.DefaultPort] = "127.0.0.1:" + port;
            // Loads after the replacement is registered, so the loaded values carry the new port.
            ResourceDictionary.Resources.LoadResources(2);
            appPath = NewFolder();
            var server = new StorageServer.Server(port, NewFolder());
            server.Accounts.Add("alice", "secret", "");
            server.Start();
            var util = new Util(appPath, appPath);
            // Sign-in state is Settings.ini's UserName naming the account plus alice.txt holding
            // its encrypted password; the failure test later overwrites that file with a wrong
            // password.
            Directory.CreateDirectory(appPath + "IBCOMMON/alice");
            util.WriteUserProfile(appPath + "IBCOMMON\\", "Settings.ini", "Settings", "UserName", "alice");
            util.WriteFile(appPath + "IBCOMMON\\alice\\", "alice.txt", Util.EncryptPwd("secret"), Encoding.Unicode);
            return server;
        }

        /// <summary>A schedule of alice's set at minutes from now, every day, never run.</summary>
        static void ScheduleAt(string appPath, string set, int minutes)
        {
            // Minutes is added to now and cut to HH:mm, so -1 gives the minute just passed (due
            // now) and 120 a time two hours ahead (not yet due); e.g. at 10:30, -1 gives "10:29".
            new Scheduler(appPath).Update(jobs => jobs.Add(new Scheduler.SchJob { Username = "alice", BksetName = set, Days = "Sun,Mon,Tue,Wed,Thu,Fri,Sat", Time = DateTime.Now.AddMinutes(minutes).ToString("HH:mm") }));
        }

        [Fact]
        public void ScheduledBackupRunsTheDueSetOnce()
        {
            var server = StartServer(out string appPath);
            try
            {
                // Each set file lists one local path ending in CRLF.
                string due = appPath + "due.txt", later = appPath + "later.txt";
                File.WriteAllText(due, "1");
                File.WriteAllText(later, "2");
                File.WriteAllText(appPath + "IBCOMMON/alice/Due.txt", due + "\r\n");
                File.WriteAllText(appPath + "IBCOMMON/alice/Later.txt", later + "\r\n");
                ScheduleAt(appPath, "Due", -1);
                ScheduleAt(appPath, "Later", 120);
                string root = server.Accounts.Find("alice").FilesRoot;
                // Only the set scheduled a minute ago should run.
                new SchBackup(appPath, appPath).ExecuteSchBackup("test", "backup", 25, false);
                // The leading '/' is trimmed because Path.Combine returns the second path alone
                // when it is rooted; trimmed, the copy sits under the account's FilesRoot.
                Assert.Equal("1", File.ReadAllText(Path.Combine(root, due.TrimStart('/'))));
                // The set due in two hours has not run, so its file is absent.
                Assert.False(File.Exists(Path.Combine(root, later.TrimStart('/'))));
                // The source changes, but a second run finds nothing due, so the stored copy must
                // stay "1".
                File.WriteAllText(due, "changed");
                new SchBackup(appPath, appPath).ExecuteSchBackup("test", "backup", 25, false);
                Assert.Equal("1", File.ReadAllText(Path.Combine(root, due.TrimStart('/'))));
                Assert.Equal("2", new Util(appPath, appPath).CustomXMLReadTagValue(appPath + "IBCOMMON\\", "ScheduleData.txt", "status"));
                // With the client's drive saved the run lands in its portable folder and index, as its Backup now does.
                string drive = NewFolder();
                // Saving a portable drive makes the next scheduled run also write there.
                new Util(appPath, appPath).WriteUserProfile(appPath + "IBCOMMON\\", "Settings.ini", "Settings", "PortableDrive", drive);
                ScheduleAt(appPath, "Due", -1);
                new SchBackup(appPath, appPath).ExecuteSchBackup("test", "backup", 25, false);
                // The portable layout is drive + BackupSuite/<account>/<upper-case machine name> +
                // the absolute local path, which already starts with '/'.
                Assert.Equal("changed", File.ReadAllText(drive + "BackupSuite/alice/" + Environment.MachineName.ToUpper() + due));
                var ldb = new PortableEVSLDBOPerations(appPath, appPath);
                ldb.DB_InitializeDB(appPath, "alice", 0);
                // Portable index quota is 7 because the one file copied there holds "changed", 7
                // bytes.
                Assert.Equal("7", ldb.DB_GetUsedQuotaFromLDB());
                ldb.DB_UnInitializeDB();
            }
            finally
            {
                server.Stop();
            }
        }

        static RemoteFileStore AliceStore()
        {
            // Only valid after StartServer, since the "Server" resource carries the redirected
            // port.
            return new RemoteFileStore("http://" + ResourceDictionary.Resources.GetResource("Server") + "/", "alice", "secret");
        }

        [Fact]
        public void CdpBackupStoresChangedFileOnServer()
        {
            var server = StartServer(out string appPath);
            var util = new Util(appPath, appPath);
            string ibcommon = appPath + "IBCOMMON\\";
            // CDP is switched on with Real-Time frequency, so the watcher picks up the list
            // without a schedule.
            util.WriteUserProfile(ibcommon, "Settings.ini", "Settings", "CDPCHECKED", "1");
            util.WriteUserProfile(ibcommon, "Settings.ini", "Settings", "CDPFREQ", "Real-Time");
            string local = appPath + "docs/report.txt";
            Directory.CreateDirectory(appPath + "docs");
            File.WriteAllText(local, "first");
            // TempCDPList.txt lists the paths to send, one per line, in Unicode; rewriting it
            // later starts each further pass.
            util.WriteFile(ibcommon + "alice\\", "TempCDPList.txt", local + Environment.NewLine, Encoding.Unicode);
            // Background thread, so a loop still running cannot keep the test process alive; it is
            // aborted in finally.
            var cdp = new Thread(() => new BrimeRel.CDPUtil(appPath, appPath).StartCDPBackup("brimerel", new SchBackup(appPath, appPath))) { IsBackground = true };
            cdp.Start();
            try
            {
                string stored = Path.Combine(server.Accounts.Find("alice").FilesRoot, local.TrimStart('/'));
                Assert.True(WaitFor(() => File.Exists(stored) && File.ReadAllText(stored) == "first"));
                File.WriteAllText(local, "second, changed");
                // The write time is moved a minute ahead so it differs from the time of the copy
                // already sent.
                File.SetLastWriteTimeUtc(local, DateTime.UtcNow.AddMinutes(1));
                util.WriteFile(ibcommon + "alice\\", "TempCDPList.txt", local + Environment.NewLine, Encoding.Unicode);
                Assert.True(WaitFor(() => File.ReadAllText(stored) == "second, changed"));
                var versions = AliceStore().Versions(local);
                // Two uploads of the same path leave versions 1 and 2 on the server.
                Assert.Equal(new[] { 1, 2 }, versions.Select(v => v.Version));
                // At least one session log's summary must report one file for this pass.
                Assert.Contains(Directory.GetFiles(appPath + "IBCOMMON/Session/Backup"),
                    log => IDComponent.Log.LogManager.Instance.GetLogSummarySection(log).Contains("Files backed up now: 1"));
                string drive = NewFolder();
                util.WriteUserProfile(ibcommon, "Settings.ini", "Settings", "PortableDrive", drive);
                // Rewriting the list after saving the drive starts a pass that also fills the
                // portable folder.
                util.WriteFile(ibcommon + "alice\\", "TempCDPList.txt", local + Environment.NewLine, Encoding.Unicode);
                Assert.True(WaitFor(() => File.Exists(drive + "BackupSuite/alice/" + Environment.MachineName.ToUpper() + local)));
            }
            finally
            {
                cdp.Abort();
                server.Stop();
            }
        }

        [Fact]
        public void CdpBackupLeavesFailedFilesListedForTheNextRun()
        {
            var server = StartServer(out string appPath);
            try
            {
                var util = new Util(appPath, appPath);
                string user = appPath + "IBCOMMON\\alice\\", local = appPath + "d.txt", reset = "";
                File.WriteAllText(local, "d");
                util.WriteFile(user, "TempCDPList.txt", local + Environment.NewLine, Encoding.Unicode);
                // A wrong stored password makes the first run's upload fail.
                util.WriteFile(user, "alice.txt", Util.EncryptPwd("wrong"), Encoding.Unicode);
                new SchBackup(appPath, appPath).ExecuteCDPBackup("test", "backup", 26, true);
                util.ReadUserProfile(appPath + "IBCOMMON\\", "WatcherStatus.ini", "CDP", "resetfile", ref reset);
                // After a failed run resetfile must not read "1", so the listed file stays for the
                // next run.
                Assert.NotEqual("1", reset);
                util.WriteFile(user, "alice.txt", Util.EncryptPwd("secret"), Encoding.Unicode);
                new SchBackup(appPath, appPath).ExecuteCDPBackup("test", "backup", 26, true);
                util.ReadUserProfile(appPath + "IBCOMMON\\", "WatcherStatus.ini", "CDP", "resetfile", ref reset);
                // With the right password the run succeeds, sets resetfile to "1", and the file is
                // on the server.
                Assert.Equal("1", reset);
                Assert.NotNull(AliceStore().Stat(local));
            }
            finally
            {
                server.Stop();
            }
        }

        [Fact]
        public void ArchiveCleanupDeletesOnlyBackupSetFilesGoneLocally()
        {
            var server = StartServer(out string appPath);
            try
            {
                string docs = appPath + "docs/", other = appPath + "other.txt";
                Directory.CreateDirectory(docs);
                File.WriteAllText(docs + "gone.txt", "g");
                File.WriteAllText(docs + "kept.txt", "k");
                File.WriteAllText(other, "o");
                // The set lists the docs folder, so both files inside it are backed up.
                File.WriteAllText(appPath + "IBCOMMON/alice/Default BackupSet.txt", docs + "\r\n");
                ScheduleAt(appPath, "Default BackupSet", -1);
                new SchBackup(appPath, appPath).ExecuteSchBackup("test", "schbackup", 0, false);
                var store = AliceStore();
                // This file goes up directly, outside any backup set.
                store.Put(other, other);
                File.Delete(docs + "gone.txt");
                File.Delete(other);
                // Cleanup must delete only the server copy of the deleted file under the set's
                // folder; the other deleted file was never in a set and stays.
                new IDComponent.Utility.AutoSync.ArchiveCleanup(appPath, appPath, "2").AutoArchiveCleanup("test");
                Assert.Null(store.Stat(docs + "gone.txt"));
                Assert.NotNull(store.Stat(docs + "kept.txt"));
                Assert.NotNull(store.Stat(other));
            }
            finally
            {
                server.Stop();
            }
        }

        [Fact]
        public void LdbRecalculationRecreatesIndexAndLeavesStatusTheClientReads()
        {
            var server = StartServer(out string appPath);
            try
            {
                string local = appPath + "f.txt", ibcommon = appPath + "IBCOMMON\\";
                File.WriteAllText(local, "12345");
                // A 5-byte file on the server gives the index something to count.
                AliceStore().Put(local, local);
                var util = new Util(appPath, appPath);
                util.WriteUserProfile(ibcommon, "Settings.ini", "Settings", "RecalculateListing", "alice");
                // The value is "0<<" followed by today's date in MM/dd/yyyy under the invariant
                // culture, so the status read later reports 0 days.
                util.WriteUserProfile(ibcommon, "Settings.ini", "Settings", "ReCalculate_alice", "0<<" + DateTime.Now.ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture));
                util.WriteUserProfile(ibcommon, "Settings.ini", "Settings", "ReCalculateCurrentUser", "alice");
                var utilLdb = new IDComponent.Utility.RSyncLDB.UtilLDB(appPath, appPath);
                utilLdb.AutoRsyncLDBRestore("test");
                string status = "";
                int days = -1;
                // After the recalculation the status is expected to be "1" with 0 days.
                utilLdb.GetDBStatusAndDate("alice", util, ref status, ref days);
                Assert.Equal("1", status);
                Assert.Equal(0, days);
                var ldb = new ServerEVSLDBOperations(appPath, appPath);
                ldb.DB_InitializeDB(appPath, "alice", 0);
                // Quota 5 is the length of "12345", the one stored file.
                Assert.Equal("5", ldb.DB_GetUsedQuotaFromLDB());
                ldb.DB_UnInitializeDB();
            }
            finally
            {
                server.Stop();
            }
        }

        /// <summary>Runs a backup or restore of the listed items on the portable folder.</summary>
        static bool Run(string appPath, string portable, string op, string list, string destination, string version = "0")
        {
            // The list is written to a file because DoBackup takes its items through sBksetFile.
            File.WriteAllText(appPath + "list.txt", list);
            var p = new GlobalType.StructParams
            {
                sUsername = "bob", sOpType = op, sBksetFile = appPath + "list.txt", sDestination = destination, sAppDataPath = appPath,
                sPortablePath = portable, sCLUTempPath = "IDTEMP", sCLUCloseFile = "term.txt", sSessionFile = "session.txt", sRestoreVersion = version
            };
            string errors = "";
            // Success needs both a true return and empty error text.
            return new IDComponent.BackupRestore.Backup().DoBackup(p, ref errors, 0, null) && errors == "";
        }

        static string Execute(string appPath, string portable, string op, string source, string filesFrom = "", GlobalType.SearchMethods search = null)
        {
            // InitializeOpStruct turns the operation name into the OperationTypes flags passed to
            // the call.
            var engine = new TORBETOROperations(appPath, appPath, false);
            var types = new GlobalType.OperationTypes();
            engine.InitializeOpStruct(op, ref types);
            string errors = "";
            // A failed call puts the engine's error text in the assertion message.
            Assert.True(engine.TORBETOR_API_EXECUTE(new TORBETORGlobals { IDRIVEAPPLICATION = 2, sPortablePath = portable }, types,
                search ?? new GlobalType.SearchMethods(), new GlobalType.RenameDetail(), "bob", "", "term.txt", filesFrom, source,
                "out.txt", "err.txt", "", "", "", "IDTEMP", "", ref errors, "", 0, false, 0, false, "", "", op, false, "", "", false, "", "", 0), errors);
            // The engine writes its result under the temp folder named in the call, IDTEMP.
            return File.ReadAllText(appPath + "IDTEMP/out.txt");
        }

        [Fact]
        public void BackupKeepsVersionsOnlyOfChangedFilesAndRestoresAnyVersion()
        {
            ResourceDictionary.Resources.LoadResources(2);
            string appPath = NewFolder(), portable = NewFolder(), source = NewFolder();
            File.WriteAllText(source + "a.txt", "one");
            File.WriteAllText(source + "b.txt", "same");
            // The first run copies both files into the "pc/" folder of the portable drive.
            Assert.True(Run(appPath, portable, "Backup", source, portable + "pc/"));
            File.WriteAllText(source + "a.txt", "two!");
            // The time is pushed ahead so the second run treats only a.txt as changed.
            File.SetLastWriteTimeUtc(source + "a.txt", DateTime.UtcNow.AddMinutes(1));
            Assert.True(Run(appPath, portable, "Backup", source, portable + "pc/"));
            // E.g. a source of "/tmp/engine-ab/" is stored as "/pc/tmp/engine-ab".
            string stored = "/pc" + source.TrimEnd('/');
            // The session log is Unicode; it should report only a.txt for the second run.
            Assert.Contains("Files backed up now: 1", File.ReadAllText(appPath + "IBCOMMON/Session/Backup/session.txt", Encoding.Unicode));
            Assert.Contains("ver=\"2\"", Execute(appPath, portable, "versions", stored + "/a.txt"));
            // b.txt was unchanged, so it has no second version.
            Assert.DoesNotContain("ver=\"2\"", Execute(appPath, portable, "versions", stored + "/b.txt"));
            Assert.Contains("totpers=\"100\"", File.ReadAllText(appPath + "IDTEMP/OutputFile_Backup.txt"));

            string target = NewFolder();
            Assert.True(Run(appPath, portable, "Restore", stored + "/a.txt", target, "1"));
            // The restore lands under the target at the stored path without its leading '/';
            // version "1" brings back "one".
            Assert.Equal("one", File.ReadAllText(target + stored.TrimStart('/') + "/a.txt"));

            var ldb = new ServerEVSLDBOperations(appPath, appPath);
            ldb.DB_InitializeDB(appPath, "bob", 0);
            // A portable backup leaves the server index untouched, so its quota is 0.
            Assert.Equal("0", ldb.DB_GetUsedQuotaFromLDB());
            ldb.DB_UnInitializeDB();
            var portableLdb = new PortableEVSLDBOPerations(appPath, appPath);
            // The search writes each match to found.txt; the only match is the stored a.txt.
            portableLdb.DB_GetDatabaseOperations(appPath, "bob", stored, "term.txt", appPath + "found.txt", "\"'a.txt'\"", "search", portable, new GlobalType.SearchMethods());
            Assert.Equal(stored + "/a.txt", File.ReadAllText(appPath + "found.txt"));
            portableLdb.DB_InitializeDB(appPath, "bob", 0);
            // 8 is the latest versions only: "two!" (4) plus "same" (4); the earlier "one" does
            // not count.
            Assert.Equal("8", portableLdb.DB_GetUsedQuotaFromLDB());
            portableLdb.DB_DeleteRecordDB(stored.TrimStart('/') + "/", true, 1);
            portableLdb.DB_DeleteRecordDB("NA", false, 2);
            // After both delete calls the index counts nothing.
            Assert.Equal("0", portableLdb.DB_GetUsedQuotaFromLDB());

            // Reindex: the engine's records rebuild the index through DB_RecreateDatabase.
            portableLdb.DB_InitializeDB(appPath, "bob", 4);
            // Holds the result of the last record handled, so the rebuild counts only if the final
            // DB_RecreateDatabase call returns true.
            bool complete = false;
            var engine = new TORBETOROperations(appPath, appPath, false);
            engine.AuthListOutputReceived += record => complete = portableLdb.DB_RecreateDatabase(record);
            string errors = "";
            Assert.True(engine.TORBETOR_API_EXECUTE(new TORBETORGlobals { sPortablePath = portable }, new GlobalType.OperationTypes { reindex = true },
                new GlobalType.SearchMethods(), new GlobalType.RenameDetail(), "bob", "", "reindex_term.txt", "", "", "", "", "", "", "", "",
                "", ref errors, "", 0, false, 0, true, "", appPath, "reindex", false, "", "", true, "", "", 0));
            Assert.True(complete);
            // The rebuilt index counts the same 8 bytes as before the deletes.
            Assert.Equal("8", portableLdb.DB_GetUsedQuotaFromLDB());
            portableLdb.DB_UnInitializeDB();
        }

        [Fact]
        public void DeletedItemsGoToTrashAndBackAndTerminateFileStopsSearch()
        {
            ResourceDictionary.Resources.LoadResources(2);
            string appPath = NewFolder(), portable = NewFolder();
            Directory.CreateDirectory(portable + "docs");
            File.WriteAllText(portable + "docs/x.txt", "x");
            File.WriteAllText(portable + "docs/y.doc", "yy");
            Directory.CreateDirectory(appPath + "IDTEMP");
            // Execute passes "files.txt" as the files-from list, read from IDTEMP.
            File.WriteAllText(appPath + "IDTEMP/files.txt", "/docs/x.txt\r\n");
            // Deleting reports the path with one item deleted.
            Assert.Contains("fname=\"/docs/x.txt\" tot_items_deleted=\"1\"", Execute(appPath, portable, "delete", "", "files.txt"));
            Assert.DoesNotContain("x.txt", Execute(appPath, portable, "authlist", "", search: null));
            // A trash search still finds the deleted item.
            string trash = Execute(appPath, portable, "search", "/*.txt", search: new GlobalType.SearchMethods { Trash = true });
            Assert.Contains("fname=\"/docs/x.txt\"", trash);
            // The move brings the item back to its place with its content.
            Assert.Contains("tot_items_moved=\"1\"", Execute(appPath, portable, "mto", "", "files.txt"));
            Assert.Equal("x", File.ReadAllText(portable + "docs/x.txt"));
            // 3 bytes is x.txt (1) plus y.doc (2), two files.
            Assert.Contains("folder_size=\"3\" files_count=\"2\"", Execute(appPath, portable, "getsize", "/docs/"));

            // With term.txt holding "3" the search writes nothing; with "0" it runs and reports a
            // first result.
            File.WriteAllText(appPath + "term.txt", "3");
            Assert.Equal("", Execute(appPath, portable, "search", "/*.txt", search: new GlobalType.SearchMethods { search = true }));
            File.WriteAllText(appPath + "term.txt", "0");
            Assert.Contains("ref_id=\"1\"", Execute(appPath, portable, "search", "/*.txt", search: new GlobalType.SearchMethods { search = true }));
        }
    }
}
