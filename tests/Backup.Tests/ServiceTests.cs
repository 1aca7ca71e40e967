/*
 * Tests the background service end to end on a temporary app data folder. ServiceFixture writes
 * one user's settings and backup set, starts the service through its non-public OnStart, and
 * watches the temporary root, so every test in the class shares one running service. The tests
 * write files and then poll the lists the service keeps under the user's folder, or start the CDP
 * trigger thread on separate app paths to see when it turns a temporary list into the CDP list.
 * WaitFor and ReadList do the polling and reading.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using BrimeRel;
using IDComponent.AppResource;
using IDComponent.Scheduler;
using IDComponent.Utility;
using Xunit;

namespace Backup.Tests
{
    /// <summary>
    /// The background service started once as mono-service starts it (its OnStart), on an app data
    /// folder with a signed-in user whose backup set holds the folder docs, CDP on at 60 minutes.
    /// </summary>
    public class ServiceFixture
    {
        /// <summary>
        /// A unique temporary root per fixture keeps these files apart from other runs.
        /// </summary>
        public readonly string Root = Path.Combine(Path.GetTempPath(), "svc" + Guid.NewGuid().ToString("N"));
        public readonly string AppPath;
        public readonly string Docs;

        /// <summary>
        /// xUnit builds this once for the test class, so the service and its watcher start once and
        /// all tests share them.
        /// </summary>
        public ServiceFixture()
        {
            string dataHome = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
            // The data home is switched before the resources load and before the app data path is
            // resolved, so AppPath falls under Root.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Root);
            ResourceDictionary.Resources.LoadResources((int)ResourceDictionary.AppName.BRIMEREL);
            string exePath = "";
            AppPath = "";
            new ServiceUtil().GetLocalandAppDataPath(ref AppPath, ref exePath);
            Docs = Path.Combine(Root, "docs");
            Directory.CreateDirectory(Docs);
            // docsX shares the prefix "docs" with the backup set folder, so tests can check that a
            // plain string prefix match is not enough.
            Directory.CreateDirectory(Path.Combine(Root, "docsX"));
            ServiceTests.MakeProfile(AppPath, "60 minutes", Docs);
            // IDBgLauncher is not public, so it is found by name in CDPUtil's assembly and created
            // with its non-public constructor allowed.
            Type service = typeof(CDPUtil).Assembly.GetType("BrimeRel.IDBgLauncher");
            object instance = Activator.CreateInstance(service, true);
            // OnStart is invoked with an empty argument array.
            service.GetMethod("OnStart", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(instance, new object[] { new string[0] });
            // The old value is restored once OnStart has run, and AppPath keeps the folder that
            // was resolved while Root was set.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", dataHome);
            // Each fixed drive gets this watcher; the drive list is the Win32 stand-in's, and under Mono a
            // recursive watch of "/" is refused, so the folder that holds the backup set is watched here.
            new CDPWatcher(AppPath, exePath).WatcherFileFolder(Root);
        }
    }

    /// <summary>
    /// Membership in the AppPath collection keeps these tests from running alongside the other
    /// classes that change XDG_DATA_HOME.
    /// </summary>
    [Collection("AppPath")]
    public class ServiceTests : IClassFixture<ServiceFixture>
    {
        readonly ServiceFixture svc;

        /// <summary>
        /// xUnit passes in the shared fixture, so every test sees the same running service.
        /// </summary>
        public ServiceTests(ServiceFixture fixture)
        {
            svc = fixture;
        }

        /// <summary>Settings of user1 under the app path: CDP on at the frequency, a backup set of one folder written as
        /// the client writes its set ("Default BackupSet", the folder in backslash form: /\tmp\docs\).</summary>
        internal static void MakeProfile(string appPath, string frequency, string item)
        {
            var util = new Util(appPath, "");
            string common = appPath + "IBCOMMON\\", user = common + "user1\\";
            Directory.CreateDirectory(user);
            util.WriteUserProfile(common, "Settings.ini", "Settings", "UserName", "user1");
            util.WriteUserProfile(common, "Settings.ini", "Settings", "CDPCHECKED", "1");
            util.WriteUserProfile(common, "Settings.ini", "Settings", "CDPFREQ", frequency);
            util.WriteUserProfile(user, "Server.ini", "Settings", "ACCTYPE", "IBSYNC");
            // For item /tmp/docs the line becomes /\tmp\docs\ followed by CRLF, and the file is
            // written as UTF-16.
            util.WriteFile(user, "Default BackupSet.txt", "/" + item.Replace('/', '\\') + "\\\r\n", Encoding.Unicode);
        }

        /// <summary>
        /// An empty string comes back when the file is missing or unread, because text starts
        /// empty.
        /// </summary>
        static string ReadList(string appPath, string name)
        {
            string text = "";
            new Util(appPath, "").Read_File(appPath + "IBCOMMON\\user1\\", name, ref text);
            return text;
        }

        /// <summary>
        /// Checks four times a second for up to the given seconds, then checks once more, so 30
        /// means at most 120 sleeps of 250 ms.
        /// </summary>
        static bool WaitFor(Func<bool> done, int seconds)
        {
            for (int i = 0; i < seconds * 4 && !done(); i++)
                Thread.Sleep(250);
            return done();
        }

        [Fact]
        public void CdpListHoldsChangedFilesUnderTheBackupSetFolder()
        {
            // Only a1.txt is under the backup set folder. c1.txt lies in the sibling folder with
            // the same prefix, and b1.txt lies in the watched root.
            File.WriteAllText(Path.Combine(svc.Docs, "a1.txt"), "x");
            File.WriteAllText(Path.Combine(svc.Root, "docsX", "c1.txt"), "x");
            File.WriteAllText(Path.Combine(svc.Root, "b1.txt"), "x");
            // The positive case is awaited first, so the absence checks below run only after the
            // service has handled the changes.
            Assert.True(WaitFor(() => ReadList(svc.AppPath, "TempCDPList.txt").Contains(Path.Combine(svc.Docs, "a1.txt")), 30));
            string list = ReadList(svc.AppPath, "TempCDPList.txt");
            Assert.DoesNotContain("c1.txt", list);
            Assert.DoesNotContain("b1.txt", list);
            string active = "";
            new Util(svc.AppPath, "").Read_File(svc.AppPath + "IBCOMMON\\", "CDPActive.txt", ref active);
            Assert.Equal("CDP is Active", active);
        }

        [Fact]
        public void ResetFileMakesTheNextListStartAnew()
        {
            var util = new Util(svc.AppPath, "");
            File.WriteAllText(Path.Combine(svc.Docs, "r1.txt"), "x");
            Assert.True(WaitFor(() => ReadList(svc.AppPath, "TempCDPList.txt").Contains("r1.txt"), 30));
            // Setting resetfile to 1 tells the service to drop the current list when the next
            // change arrives.
            util.WriteUserProfile(svc.AppPath + "IBCOMMON\\", "WatcherStatus.ini", "CDP", "resetfile", "1");
            File.WriteAllText(Path.Combine(svc.Docs, "r2.txt"), "x");
            Assert.True(WaitFor(() => ReadList(svc.AppPath, "TempCDPList.txt").Contains("r2.txt"), 30));
            // Once r2 has arrived, r1 must be gone, which shows that the list was started anew.
            Assert.DoesNotContain("r1.txt", ReadList(svc.AppPath, "TempCDPList.txt"));
            string reset = "";
            util.ReadUserProfile(svc.AppPath + "IBCOMMON\\", "WatcherStatus.ini", "CDP", "resetfile", ref reset);
            // The service sets the flag back to 0, so the following changes are appended.
            Assert.Equal("0", reset);
            // Without the flag the next changes are added to the list.
            File.WriteAllText(Path.Combine(svc.Docs, "r3.txt"), "x");
            Assert.True(WaitFor(() => ReadList(svc.AppPath, "TempCDPList.txt").Contains("r3.txt"), 30));
            Assert.Contains("r2.txt", ReadList(svc.AppPath, "TempCDPList.txt"));
        }

        [Fact]
        public void BackupSetItemsAreTheEntriesAndWhatLiesBelowThem()
        {
            // A file one folder below the set entry counts as inside, and a file in the sibling
            // folder with the shared prefix does not.
            string inside = Path.Combine(svc.Docs, "sub", "i.txt"), sibling = Path.Combine(svc.Root, "docsX", "s.txt");
            Directory.CreateDirectory(Path.GetDirectoryName(inside));
            File.WriteAllText(inside, "x");
            File.WriteAllText(sibling, "x");
            var cdp = new CDPUtil(svc.AppPath, "");
            // Polled, because the inside file is expected to count only once the check succeeds
            // for it.
            Assert.True(WaitFor(() => cdp.IsBackupsetItem(inside), 30));
            Assert.False(cdp.IsBackupsetItem(sibling));
            // A path under the set folder that does not exist on disk is not counted as an item.
            Assert.False(cdp.IsBackupsetItem(Path.Combine(svc.Docs, "missing.txt")));
        }

        [Fact]
        public void OpenFileHelperIsStartedFromTheAdmvssFile()
        {
            string common = svc.AppPath + "IBCOMMON\\", ran = Path.Combine(svc.Root, "helper-ran");
            // The file holds a program line and an argument line, so the service is expected to
            // run /bin/touch on the helper-ran path.
            new Util(svc.AppPath, "").WriteFile(common, "admvss.txt", "/bin/touch\r\n" + ran + "\r\n", Encoding.ASCII);
            Assert.True(WaitFor(() => File.Exists(ran), 30));
            // The service removes admvss.txt after starting the helper.
            Assert.True(WaitFor(() => !Util.FileExists_Long(common + "admvss.txt"), 30));
            string status = "";
            // Read_File_ASCII must succeed and the launch status must read "2".
            Assert.True(WaitFor(() => new Util(svc.AppPath, "").Read_File_ASCII(common, "OpenFileLaunchStatus.txt", ref status) && status == "2", 30));
        }

        /// <summary>The CDP trigger thread on its own app path, as OnStart starts it.</summary>
        static string StartTrigger(string root, string frequency)
        {
            // Each caller passes its own root, so the triggers do not share settings or lists with
            // the fixture's service or with each other.
            string appPath = root + "\\BackupSuite\\";
            MakeProfile(appPath, frequency, Path.Combine(root, "docs"));
            // The seeded list repeats one path, so the test can see whether duplicates are
            // collapsed.
            new Util(appPath, "").WriteFile(appPath + "IBCOMMON\\user1\\", "TempCDPList.txt", "/data/f.txt\r\n/data/f.txt\r\n", Encoding.Unicode);
            var cdp = new CDPUtil(appPath, "");
            // A background thread does not keep the test process alive when the run ends.
            new Thread(() => cdp.StartCDPBackup("BrimeRel", new SchBackup(appPath, ""))) { IsBackground = true }.Start();
            return appPath;
        }

        [Fact]
        public void CdpTriggerRunsTheCdpBackupOfTheList()
        {
            string appPath = StartTrigger(svc.Root + "/t1", "Real-time");
            Assert.True(WaitFor(() => ReadList(appPath, "CDPList.txt") != "", 20));
            // The duplicated line appears only once in CDPList.txt.
            Assert.Equal("/data/f.txt" + Environment.NewLine, ReadList(appPath, "CDPList.txt"));
            string reset = "";
            // After the run the trigger sets resetfile to 1, so the watcher's next list starts
            // anew.
            Assert.True(WaitFor(() => { new Util(appPath, "").ReadUserProfile(appPath + "IBCOMMON\\", "WatcherStatus.ini", "CDP", "resetfile", ref reset); return reset == "1"; }, 20));
        }

        [Fact]
        public void CdpFrequencyNamesMinutesAndAnythingElseIsAtOnce()
        {
            // A frequency that names minutes waits that long, while "hourly" names no minutes and
            // is handled at once.
            string later = StartTrigger(svc.Root + "/t2", "10 minutes");
            string other = StartTrigger(svc.Root + "/t3", "hourly");
            Assert.True(WaitFor(() => ReadList(other, "CDPList.txt") != "", 20));
            // The extra two seconds give the 10-minute trigger time to act if it were wrongly
            // immediate, yet its list stays empty.
            Thread.Sleep(2000);
            Assert.Equal("", ReadList(later, "CDPList.txt"));
        }
    }
}
