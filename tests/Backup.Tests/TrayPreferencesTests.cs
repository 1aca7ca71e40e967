/*
 * Tests the tray's preferences form by calling its private handlers and fields through reflection.
 * They check the settings files it writes under the shared IBCOMMON folder, and that the
 * scheduler, backup engine and account link act on those files. The constructor points
 * XDG_DATA_HOME at a fresh temp folder before it loads resources and reads the local path, so
 * every file below is written under m_Data. It then logs user1 in through the profile files and
 * builds the form. Dispose closes the form, restores the variable and deletes the folder. Ini,
 * Get, Call, Click and Item are the helpers that every test goes through.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using BackupTray;
using IDComponent.AppResource;
using IDComponent.Utility;
using Xunit;

namespace Backup.Tests
{
    /// <summary>
    /// The tray's form made as its Main makes it (resource set 2, no argument), over a temp app data
    /// folder where user1 is logged in through the profile files (user name, stored password).
    /// </summary>
    [Collection("AppPath")]
    public class TrayPreferencesTests : IDisposable
    {
        /// <summary>
        /// A new folder for each test, since xUnit builds a new instance of the class per test; the
        /// "N" format gives the Guid's 32 hex digits without hyphens.
        /// </summary>
        readonly string m_Data = Path.Combine(Path.GetTempPath(), "tray" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Kept so Dispose can put it back; if the variable was unset this is null, and setting
        /// null removes it again.
        /// </summary>
        readonly string m_OldData = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
        /// <summary>
        /// Built with backslashes and a trailing separator; direct file calls swap them for '/'
        /// first.
        /// </summary>
        readonly string m_Common;
        readonly Util m_Util;
        /// <summary>
        /// Not readonly: two tests dispose it and build a new one to stand for the next start.
        /// </summary>
        Preferences m_Tray;

        public TrayPreferencesTests()
        {
            // Must come before LoadResources and GetLocalPath so that the paths they produce fall
            // under m_Data.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", m_Data);
            ResourceDictionary.Resources.LoadResources(2);
            m_Common = Util.GetLocalPath() + "IBCOMMON\\";
            m_Util = new Util(Util.GetLocalPath(), "");
            // The user's own folder must exist before the stored password file is written into it.
            Directory.CreateDirectory((m_Common + "user1\\").Replace('\\', '/'));
            Ini("UserName", "user1");
            // The password file holds the encrypted password as UTF-16 text; its presence keeps
            // user1 logged in, and deleting it logs the user out.
            File.WriteAllText((m_Common + "user1\\user1.txt").Replace('\\', '/'), Util.EncryptPwd("pw"), Encoding.Unicode);
            // Empty argument and null, as the tray's Main builds it.
            m_Tray = new Preferences("", null);
        }

        public void Dispose()
        {
            // The form is closed before the environment is restored and the folder it used is
            // deleted.
            m_Tray.Dispose();
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", m_OldData);
            Directory.Delete(m_Data, true);
        }

        /// <summary>
        /// Writes key=value into the section when a value is given, then reads the key back either
        /// way. Ini("X") only reads, and the proxy test expects "" for a key never written.
        /// </summary>
        string Ini(string key, string value = null, string section = "Settings")
        {
            if (value != null)
                m_Util.WriteUserProfile(m_Common, "Settings.ini", section, key, value);
            string read = "";
            m_Util.ReadUserProfile(m_Common, "Settings.ini", section, key, ref read);
            return read;
        }

        T Get<T>(string name)
        {
            return Reflect.Field<T>(m_Tray, name);
        }

        /// <summary>
        /// Picks the private overload whose parameter types match the runtime types of args. A null
        /// argument matches only a parameter declared object, and no arguments selects the
        /// parameterless method.
        /// </summary>
        object Call(string name, params object[] args)
        {
            return typeof(Preferences).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic, null,
                Array.ConvertAll(args, a => a == null ? typeof(object) : a.GetType()), null).Invoke(m_Tray, args);
        }

        /// <summary>
        /// Runs a private event handler as a click would, with a null sender and EventArgs.Empty.
        /// </summary>
        void Click(string handler)
        {
            typeof(Preferences).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(m_Tray, new object[] { null, EventArgs.Empty });
        }

        ToolStripMenuItem Item(string name) { return Get<ToolStripMenuItem>(name); }

        /// <summary>
        /// Writes ScheduleData.txt with one job for user1's Default Backupset. The status line is
        /// what the menu reads: "1" stands for a running scheduled job and "0" for none.
        /// </summary>
        void Schedule(string status)
        {
            File.WriteAllText((m_Common + "ScheduleData.txt").Replace('\\', '/'), "[status]\r\nstatus=" + status + "\r\ndata=user1|Default Backupset\r\n[1]\r\nusername=user1\r\nbksetname=Default Backupset\r\n", Encoding.Unicode);
        }

        [Fact]
        public void MenuOpeningFollowsTheScheduledJobAndTheLogin()
        {
            Schedule("0");
            // The menu's Opening handler sets each item's Enabled and Text from the files as they
            // are now.
            typeof(Preferences).GetMethod("mnuTray_Opening", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(m_Tray, new object[] { null, null });
            Assert.False(Item("mnuPauseBackup").Enabled);
            Assert.False(Item("mnuStopSchBackup").Enabled);
            Assert.True(Item("mnuManageAllSchJob").Enabled && Item("mnuDisableBackupSch").Enabled && Item("mnuWebManagement").Enabled);
            Schedule("1");
            // With all schedulers off, the item offers to enable them again.
            Ini("DisableAllSchdulers", "1");
            File.Delete((m_Common + "user1\\user1.txt").Replace('\\', '/'));
            typeof(Preferences).GetMethod("mnuTray_Opening", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(m_Tray, new object[] { null, null });
            Assert.True(Item("mnuPauseBackup").Enabled && Item("mnuStopSchBackup").Enabled);
            Assert.Equal("Enable all the scheduled jobs", Item("mnuDisableBackupSch").Text);
            // A running job keeps "disable all" off; logged out, the account items are off.
            Assert.False(Item("mnuDisableBackupSch").Enabled);
            Assert.False(Item("mnuWebManagement").Enabled || Item("mnuStatus").Enabled || Item("mnuCDP").Enabled);
        }

        [Fact]
        public void SchedulerItemsWriteWhatTheSchedulerReads()
        {
            Schedule("1");
            // The text chooses the branch, so the first click pauses and writes "1"; the second
            // click sees the changed text and resumes, writing "0".
            Item("mnuPauseBackup").Text = "Pause the scheduled backup";
            Click("mnuPauseBackup_Click");
            Assert.Equal("1", Ini("PAUSEBACKUP_SCH"));
            Click("mnuPauseBackup_Click");
            Assert.Equal("0", Ini("PAUSEBACKUP_SCH"));
            Click("mnuDisableBackupSch_Click");
            Assert.Equal("1", Ini("DisableAllSchdulers"));
            Click("mnuStopSchBackup_Click");
            // Stopping the job sets the status tag that Schedule wrote back to "0".
            Assert.Equal("0", m_Util.CustomXMLReadTagValue(m_Common, "ScheduleData.txt", "status"));
        }

        [Fact]
        public void PausedScheduledBackupWaitsUntilResumed()
        {
            string src = m_Data + "/src/", portable = m_Data + "/portable/";
            Directory.CreateDirectory(src);
            File.WriteAllText(src + "a.txt", "x");
            // The backup set file lists the one source folder.
            File.WriteAllText(m_Data + "/list.txt", src);
            Item("mnuPauseBackup").Text = "Pause the scheduled backup";
            // Paused before the backup starts, so the run has to wait.
            Click("mnuPauseBackup_Click");
            // OpName "schbackup" is the only field that differs from the unpaused run in
            // ExcludedItemsAreLeftOutOfTheBackup.
            var run = new GlobalType.StructParams
            {
                sUsername = "bob", sOpType = "Backup", OpName = "schbackup", sBksetFile = m_Data + "/list.txt", sDestination = portable + "pc/",
                sAppDataPath = Util.GetLocalPath(), sPortablePath = portable, sCLUTempPath = "IDTEMP", sCLUCloseFile = "term.txt", sSessionFile = "s.txt"
            };
            string errors = "";
            // Runs on a pool thread so the test can resume it while it waits.
            var backup = System.Threading.Tasks.Task.Run(() => new IDComponent.BackupRestore.Backup().DoBackup(run, ref errors, 0, null));
            Assert.False(backup.Wait(1500));
            // A stored file's path is the destination plus the full source path. Because src
            // starts with '/', it becomes portable + "pc/tmp.../src/a.txt".
            Assert.False(File.Exists(portable + "pc" + src + "a.txt"));
            Click("mnuPauseBackup_Click");
            // The error text is shown if the run fails or takes longer than 60 seconds.
            Assert.True(backup.Wait(60000) && backup.Result, errors);
            Assert.True(File.Exists(portable + "pc" + src + "a.txt"));
        }

        [Fact]
        public void GeneralSettingsAreSavedAndReadBackOnTheNextStart()
        {
            Call("LoadPreferences");
            Get<CheckBox>("chkCDP").Checked = true;
            // Checked is set before the handler runs, since the handler reads the box's state.
            Click("chkCDP_Click");
            Get<CheckBox>("chkVer").Checked = true;
            Click("chkVer_Click");
            Assert.Equal("1", Ini("CDPCHECKED"));
            Assert.Equal("Real-time", Ini("CDPFREQ"));
            m_Tray.Dispose();
            // A new form over the same files stands for the next start.
            m_Tray = new Preferences("", null);
            Call("LoadPreferences");
            Assert.True(Get<CheckBox>("chkCDP").Checked && Get<CheckBox>("chkVer").Checked);
        }

        [Fact]
        public void ExcludeListsRoundTripWithDefaultsKeptOnce()
        {
            Call("LoadPreferences");
            ListView full = Get<ListView>("lvwExclFullPath"), part = Get<ListView>("lvwExclPartPath");
            int defaults = full.Items.Count;
            // Loading the defaults a second time adds no duplicate entries.
            Call("LoadDefaultExcludes");
            Assert.Equal(defaults, full.Items.Count);
            // The arguments are key, text and image index; here index 1 goes with folders and 0
            // with files.
            full.Items.Add("/data/big.iso", "/data/big.iso", 0).Checked = true;
            // Item 0 is a default entry; the test expects it to come back unchecked.
            full.Items[0].Checked = false;
            part.Items.Add("cache", "cache", 1).Checked = true;
            Call("SaveExcludes");
            string files = "";
            m_Util.Read_File(m_Common, "ExcludeFileFullpath.txt", ref files);
            // Only the added full path is written, followed by 1 and a carriage return; the
            // unchecked default has no line.
            Assert.Equal("/data/big.iso1\r", files);
            m_Tray.Dispose();
            m_Tray = new Preferences("", null);
            Call("LoadPreferences");
            full = Get<ListView>("lvwExclFullPath");
            // The defaults are loaded once, plus the one saved path.
            Assert.Equal(defaults + 1, full.Items.Count);
            Assert.False(full.Items[0].Checked);
            Assert.Equal("cache", Get<ListView>("lvwExclPartPath").Items[0].Text);
        }

        [Fact]
        public void ExcludedItemsAreLeftOutOfTheBackup()
        {
            string src = m_Data + "/src/", portable = m_Data + "/portable/";
            Directory.CreateDirectory(src + "cache");
            Directory.CreateDirectory(src + "old");
            foreach (string file in new[] { "keep.txt", "skip.tmp", "cache/c.txt", "old/o.txt", "no.txt" })
                File.WriteAllText(src + file, "x");
            Call("LoadPreferences");
            ListView full = Get<ListView>("lvwExclFullPath"), part = Get<ListView>("lvwExclPartPath");
            // The default exclusions hold the temp folder, where this source is.
            foreach (ListViewItem item in full.Items)
                item.Checked = false;
            // Full-path entries exclude one folder and one file by their exact paths.
            full.Items.Add(src + "old", src + "old", 1).Checked = true;
            full.Items.Add(src + "no.txt", src + "no.txt", 0).Checked = true;
            // Partial entries match by fragment: ".tmp" catches skip.tmp, and "cache" catches the
            // cache folder.
            part.Items.Add(".tmp", ".tmp", 0).Checked = true;
            part.Items.Add("cache", "cache", 1).Checked = true;
            Call("SaveExcludes");
            File.WriteAllText(m_Data + "/list.txt", src);
            var run = new GlobalType.StructParams
            {
                sUsername = "bob", sOpType = "Backup", sBksetFile = m_Data + "/list.txt", sDestination = portable + "pc/", sAppDataPath = Util.GetLocalPath(),
                sPortablePath = portable, sCLUTempPath = "IDTEMP", sCLUCloseFile = "term.txt", sSessionFile = "s.txt"
            };
            string errors = "";
            Assert.True(new IDComponent.BackupRestore.Backup().DoBackup(run, ref errors, 0, null), errors);
            string stored = portable + "pc" + src;
            Assert.True(File.Exists(stored + "keep.txt"));
            // Each of the four exclusion entries has to take effect.
            Assert.False(File.Exists(stored + "skip.tmp") || File.Exists(stored + "cache/c.txt") || File.Exists(stored + "old/o.txt") || File.Exists(stored + "no.txt"));
        }

        [Fact]
        public void ProxyIsSavedFromTheShownWindowOnlyAndThePortTakesNoLetters()
        {
            Get<RadioButton>("rbManual").Checked = true;
            Get<TextBox>("txtProxyServer").Text = "proxy.local";
            // Until IsLoadComplete is set, changing a field writes nothing.
            Assert.Equal("", Ini("ProxyName", null, "Proxy"));
            // Set as it would be once the window is shown; after this, each change is saved at
            // once.
            typeof(Preferences).GetField("IsLoadComplete", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(m_Tray, true);
            Get<CheckBox>("chkProxyAuthenticate").Checked = true;
            // Both the port and the authentication settings are written as they change.
            Get<TextBox>("txtProxyPort").Text = "3128";
            Get<TextBox>("txtProxyUsername").Text = "pu";
            Get<TextBox>("txtProxyPassword").Text = "pp";
            Assert.Equal("proxy.local", Ini("ProxyName", null, "Proxy"));
            Assert.Equal("3128", Ini("ProxyPort", null, "Proxy"));
            Assert.Equal("Manual", Ini("ProxyType", null, "Proxy"));
            string pw = "";
            m_Util.Read_File(m_Common, "ibpwtemptxt", ref pw);
            // The proxy password is stored encrypted in its own file, not in Settings.ini.
            Assert.Equal("pp", Util.DecryptPwd(pw));
            var key = new KeyPressEventArgs('a');
            typeof(Preferences).GetMethod("txtProxyPort_KeyPress", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(m_Tray, new object[] { null, key });
            // Handled set to true means the handler rejects the letter.
            Assert.True(key.Handled);
        }

        [Fact]
        public void MappedDriveCredentialsAreSavedEncryptedWithTheMachineName()
        {
            // Stands in a mapped drive Q: in the current user's registry, as the form reads it.
            using (var key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Network\Q"))
                key.SetValue("RemotePath", @"\\srv\share");
            try
            {
                Call("LoadMapDriveDetails");
                ComboBox drives = Get<ComboBox>("cmbMapDriveList");
                // Selecting a drive is what enables saving for it; the fields set next are written
                // at once.
                drives.SelectedIndex = drives.FindStringExact("Q:");
                Get<TextBox>("txtMapUsername").Text = "bob";
                Get<TextBox>("txtMapPassword").Text = "pw1";
                string saved = "";
                m_Util.Read_File(m_Common, "IDMappedDrives.txt", ref saved);
                // Compared in lower case. The machine is the host part of the UNC path, and
                // "authunticate" is the attribute name as the file holds it.
                Assert.Contains("drive=\"q:\" unc=\"\\\\srv\\share\" authunticate=\"1\" machine=\"srv\" username=\"bob\"", saved.ToLower());
                // The password is not saved as plain text.
                Assert.DoesNotContain("pw1", saved);
                // Read back, the saved drive is listed once (the registry's entry for it is skipped).
                Call("LoadMapDriveDetails");
                drives.SelectedIndex = drives.FindStringExact("Q:");
                Assert.Single(drives.Items.Cast<string>(), d => d.ToUpper() == "Q:");
                // The password is read back and decrypted into the box.
                Assert.Equal("pw1", Get<TextBox>("txtMapPassword").Text);
            }
            finally
            {
                // With false, no exception is thrown if the key is already gone.
                Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree(@"Network\Q", false);
            }
        }

        [Fact]
        public void AccountLinkPostsThePasswordInTheBodyNotTheUrl()
        {
            // Binding to port 0 lets the system choose a free port; the listener is stopped so the
            // HTTP listener can take that port.
            var free = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            free.Start();
            // key is the default server address the resources use; mapping it to host sends the
            // account request to this listener.
            string host = "127.0.0.1:" + ((System.Net.IPEndPoint)free.LocalEndpoint).Port, key = "127.0.0.1:" + StorageServer.Server.DefaultPort, old;
            free.Stop();
            using (var listener = new System.Net.HttpListener())
            {
                listener.Prefixes.Add("http://" + host + "/");
                listener.Start();
                // A token reply with no account type opens no page.
                var request = listener.GetContextAsync().ContinueWith(t =>
                {
                    // Records the raw URL, a space, then the request body.
                    string seen = t.Result.Request.RawUrl + " " + new StreamReader(t.Result.Request.InputStream).ReadToEnd();
                    byte[] reply = Encoding.UTF8.GetBytes("SUCCESS:tok");
                    t.Result.Response.Close(reply, false);
                    return seen;
                });
                // The earlier replacement, if any, is kept so it can be restored.
                ResourceDictionary.Resources.Replacements.TryGetValue(key, out old);
                ResourceDictionary.Resources.Replacements[key] = host;
                // Reloaded so the replacement takes effect in the resource strings.
                ResourceDictionary.Resources.LoadResources(2);
                Ini("StatusKey", "1");
                typeof(Preferences).GetField("IDRIVEAPPLICATION", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(m_Tray, (int)Values.eElmeRa); // as Preferences_Load sets it
                Click("mnuBriveDorWebsite_Click");
                // Restored before the asserts, so a failure does not leave the replacement in
                // place for later tests.
                if (old == null) ResourceDictionary.Resources.Replacements.TryRemove(key, out old); else ResourceDictionary.Resources.Replacements[key] = old;
                Assert.True(request.Wait(30000));
                // The user name travels in the query string; the password and op_type travel in
                // the body.
                Assert.Equal("/account/web?uid=user1 pwd=pw&op_type=home", request.Result);
            }
        }

        [Fact]
        public void StalePidFileDoesNotStopTheStart()
        {
            string pidFile = (m_Common + "BackupTray.pid").Replace('\\', '/');
            // A live process of another program, used for its PID.
            using (Process other = Process.Start(new ProcessStartInfo("sleep", "30") { UseShellExecute = false }))
            {
                File.WriteAllText(pidFile, other.Id.ToString());
                // A PID file naming a running process that is not this program does not count as
                // another instance.
                Assert.False(Util.IsOtherInstanceRunning(m_Common, "BackupTray"));
                other.Kill();
            }
            // The check then rewrites the file with this process's own PID.
            Assert.Equal(Process.GetCurrentProcess().Id.ToString(), File.ReadAllText(pidFile));
        }
    }
}
