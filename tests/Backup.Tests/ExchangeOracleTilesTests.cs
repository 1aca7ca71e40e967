/*
 * Drives the Server tab's Exchange, brick level and Oracle controls inside a shown form, with
 * environment variables pointing the Exchange server and Oracle instance at folders under a temp
 * root made for each test. A WinForms timer records and closes each message box, fills and
 * confirms folder pickers, and accepts restore step dialogs, so modal UI cannot stall a test.
 * Private members are reached by reflection, and Restore runs a control's restore worker on the
 * test thread so its result can be checked. Dispose stops the timer, puts the environment back and
 * deletes the root.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using AdvanceBackup.Exchange;
using AdvanceBackup.Oracle;
using IDComponent.AppResource;
using IDComponent.Utility;
using UserControls;
using Xunit;

namespace Backup.Tests
{
    /// <summary>
    /// The Server tab's Exchange, brick level and Oracle tiles in a form, over an Exchange server and an Oracle
    /// instance of the stand-ins (stubs/Exchange, stubs/OracleLib) in a temp folder. Message boxes are closed as
    /// they open and their texts kept.
    /// </summary>
    [Collection("AppPath")]
    public class ExchangeOracleTilesTests : IDisposable
    {
        /// <summary>
        /// Every file a test writes lives under this root, which Dispose deletes.
        /// </summary>
        private readonly string m_Root = Path.Combine(Path.GetTempPath(), "tiles" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Kept so Dispose can put the variable back.
        /// </summary>
        private readonly string m_OldData = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
        private readonly Form m_Form = new Form { Size = new Size(900, 600) };
        private readonly List<string> m_Messages = new List<string>();
        /// <summary>
        /// A WinForms timer ticks on the UI thread while messages are pumped, which modal dialogs
        /// and DoEvents do.
        /// </summary>
        private readonly Timer m_Closer = new Timer { Interval = 100 };

        public ExchangeOracleTilesTests()
        {
            // Set before resources load and before any control is created.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(m_Root, "data"));
            Environment.SetEnvironmentVariable("EXCHANGE_SERVER", Path.Combine(m_Root, "exch"));
            Environment.SetEnvironmentVariable("ORACLE_INSTANCE", Path.Combine(m_Root, "ora"));
            ResourceDictionary.Resources.LoadResources(2);
            m_Closer.Tick += (s, e) =>
            {
                // ToList copies the open forms first, because closing a form changes
                // Application.OpenForms.
                foreach (MessageBoxForm box in Application.OpenForms.OfType<MessageBoxForm>().ToList())
                {
                    m_Messages.Add(string.Join(" ", box.Controls.OfType<Label>().Select(l => l.Text)));
                    box.Close();
                }
                foreach (LocalFolderBrowseDialog pick in Application.OpenForms.OfType<LocalFolderBrowseDialog>().ToList())
                {
                    // The picker's fields are declared on LocalBrowseDialog, so the lookup names
                    // that type; the path typed is the Exchange backup folder the restore test
                    // writes.
                    Reflect.Field<TextBox>(pick, "txtPath", typeof(LocalBrowseDialog)).Text = Path.Combine(m_Root, "ElmeRaExchbackupset");
                    Reflect.Field<Button>(pick, "btnOK", typeof(LocalBrowseDialog)).PerformClick();
                }
                foreach (ExchangeRestoreSteps steps in Application.OpenForms.OfType<ExchangeRestoreSteps>().ToList())
                    (steps.AcceptButton as Button).PerformClick();
            };
            m_Closer.Start();
            m_Form.Show();
        }

        public void Dispose()
        {
            // The timer goes first so no tick runs against the disposed form; the two server
            // variables are cleared rather than restored.
            m_Closer.Dispose();
            m_Form.Dispose();
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", m_OldData);
            Environment.SetEnvironmentVariable("EXCHANGE_SERVER", null);
            Environment.SetEnvironmentVariable("ORACLE_INSTANCE", null);
            Directory.Delete(m_Root, true);
        }

        private string Write(string file, string text)
        {
            // Parent folders are created first; the full path is returned so callers can take its
            // folder.
            string path = Path.Combine(m_Root, file);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text);
            return path;
        }

        private string Read(string file)
        {
            return File.ReadAllText(Path.Combine(m_Root, file));
        }

        private T Host<T>(T tile) where T : Control
        {
            tile.Dock = DockStyle.Fill;
            m_Form.Controls.Add(tile);
            // ApplicationDetails is set by reflection on T so any control type works; data comes
            // from Util.GetLocalPath for the test account.
            typeof(T).GetProperty("ApplicationDetails").SetValue(tile, new AppDetails { AppDataPath = Util.GetLocalPath(), ExePath = AppDomain.CurrentDomain.BaseDirectory, UserName = "alice" });
            return tile;
        }

        private static T Field<T>(object tile, string name)
        {
            return Reflect.Field<T>(tile, name);
        }

        private static void Set(object tile, string name, object value)
        {
            // GetField on the runtime type does not return private fields declared on base
            // classes, so only fields of the control's own class can be set.
            tile.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(tile, value);
        }

        private static object Call(object tile, string name, params object[] args)
        {
            return Reflect.Call(tile, name, args);
        }

        /// <summary>Runs the restore worker of the tile on this thread with the arguments its Restore button passes.</summary>
        private static object Restore(object tile, string worker, object argument)
        {
            // The worker is called with a null sender; its outcome is read from
            // DoWorkEventArgs.Result.
            var args = new DoWorkEventArgs(argument);
            Call(tile, worker, null, args);
            return args.Result;
        }

        private void Exchange(string version, params string[] databases)
        {
            // Each database file holds "live <name>", so a later read tells a live file from a
            // restored one.
            Write(@"exch/server.ini", "Name=MAIL01\nVersion=" + version + "\nInformationStore=First Organization\nRunning=1\n");
            foreach (string db in databases)
                Write("exch/Stores/" + db + ".edb", "live " + db);
        }

        [Fact]
        public void Exchange2007TileListsTheStoresSavesTwoDatabasesReadsThemBackAndRestoresBothOnlyWhenEveryDatabaseIsRestored()
        {
            // Three databases across two storage groups, SG1 and SG2.
            Exchange("2007", "SG1/Mailbox", "SG1/Public", "SG2/Sales");
            var tile = Host(new ExchangeServerControl());
            Assert.True(tile.Launch(true));
            // The tree runs root, organization, storage groups, then their databases.
            TreeNode store = Field<System.Windows.Forms.TreeView>(tile, "tvExchange").Nodes[0].Nodes[0];
            Assert.Equal("First Organization", store.Text);
            Assert.Equal(new[] { "SG1", "SG2" }, store.Nodes.Cast<TreeNode>().Select(n => n.Text));
            Assert.Equal(new[] { "Mailbox", "Public" }, store.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));

            string scheduled = null;
            tile.LaunchSchedulerScreen += e => scheduled = e.BackupSet;
            Field<TextBox>(tile, "txtTempLocation").Text = m_Root;
            Field<Button>(tile, "btnExchBkpSchNow").PerformClick();
            Assert.Null(scheduled);
            // With nothing checked the click schedules nothing and the last message asks for the
            // Public Folder Store.
            Assert.Contains("Select the Public Folder Store", m_Messages.Last());
            store.Nodes[0].Nodes[0].Checked = true;
            store.Nodes[1].Nodes[0].Checked = true;
            Field<Button>(tile, "btnExchBkpSchNow").PerformClick();
            Assert.Equal(Constants.EXCH_BKPSET, scheduled);
            // The partly checked SG1 is saved as an F_ line naming its database, and SG2, whose
            // only database is checked, as a D_ line naming just the group.
            Assert.Equal("F_MAIL01\\First Organization\\SG1\\Mailbox\\\r\nD_MAIL01\\First Organization\\SG2\\\r\n",
                File.ReadAllText(Util.GetLocalPath().Replace('\\', '/') + "IBCOMMON/TmpExchangeBackupSet.txt"));
            tile.Reset();
            Assert.True(tile.Launch(true));
            store = Field<System.Windows.Forms.TreeView>(tile, "tvExchange").Nodes[0].Nodes[0];
            // After Reset and a new Launch the checks come back from the saved set: Mailbox,
            // Public, Sales.
            Assert.Equal(new[] { true, false, true }, store.Nodes.Cast<TreeNode>().SelectMany(g => g.Nodes.Cast<TreeNode>()).Select(n => n.Checked));

            // The backup folder lists all three stores but holds files for only two.
            string backup = Path.GetDirectoryName(Write("ElmeRaExchbackupset/ExchBackupINI.ini",
                "[Backup]\nHostName=MAIL01\nServer=MAIL01\nVersion=2007\nStores=SG1\\Mailbox|SG1\\Public|SG2\\Sales\n"));
            Write("ElmeRaExchbackupset/SG1/Mailbox.edb", "backed up");
            Write("ElmeRaExchbackupset/SG2/Sales.edb", "backed up sales");
            Assert.True(tile.Launch(false));
            // The timer fills the picker opened here with the backup folder.
            Call(tile, "pictExchRstBkpFolderBrowse_Click", null, EventArgs.Empty);
            TreeNode files = Field<System.Windows.Forms.TreeView>(tile, "tvExchRestore").Nodes[0].Nodes[0];
            files.Nodes[0].Nodes[0].Checked = true;
            files.Nodes[1].Nodes[0].Checked = true;
            Field<TextBox>(tile, "txtExchTmpLoc").Text = m_Root;
            // The sync context lets the worker's completion post back to this thread, which
            // DoEvents pumps; the loop waits up to 1000 × 10 ms for the button to re-enable.
            System.Threading.SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            Button restore = Field<Button>(tile, "btnExchRestore");
            restore.PerformClick();
            for (int i = 0; i < 1000 && !restore.Enabled; i++)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
            Assert.Contains("Successfully completed", m_Messages.Last());
            Assert.Equal("backed up", Read("exch/Stores/SG1/Mailbox.edb"));
            Assert.Equal("backed up sales", Read("exch/Stores/SG2/Sales.edb"));
            // Public has no backed-up file, so the worker returns false and the live Public file
            // stays unchanged.
            Assert.Equal(false, Restore(tile, "bgRestore_DoWork", new object[] { backup, m_Root, new[] { "SG1\\Public", "SG1\\Mailbox" } }));
            Assert.Equal("live SG1/Public", Read("exch/Stores/SG1/Public.edb"));
        }

        [Fact]
        public void Exchange2010TileListsTheDatabasesAndChecksTheSavedOnesAgain()
        {
            Exchange("2010", "DB01", "DB02");
            var tile = Host(new ExchangeServerControl());
            Assert.True(tile.Launch(true));
            // A 2010 server shows a flat list of databases instead of the tree.
            ListView list = Field<ListViewControl.ListViewControl>(tile, "lvwExchBackup").m_ListViewControl;
            Assert.Equal(new[] { "DB01", "DB02" }, list.Items.Cast<ListViewItem>().Select(i => i.Text));
            list.Items[1].Checked = true;
            Field<TextBox>(tile, "txtTempLocation").Text = m_Root;
            Assert.True((bool)Call(tile, "SaveBackupSet"));

            tile.Reset();
            Assert.True(tile.Launch(true));
            // The list fetched before Reset is read again, so the relaunch must re-check items in
            // that same control.
            Assert.Equal(new[] { false, true }, list.Items.Cast<ListViewItem>().Select(i => i.Checked));
            Assert.Equal(m_Root, Field<TextBox>(tile, "txtTempLocation").Text);
        }

        [Fact]
        public void BrickLevelTileListsTheMailboxesSavesItsSetAndRestoresTheMissingItems()
        {
            Exchange("2010", "DB01");
            Write("exch/Mailboxes/alice/Inbox/a.eml", "live a");
            Write("exch/Mailboxes/bob/Inbox/b.eml", "live b");
            var tile = Host(new ExchBrickControl());
            Assert.True(tile.Launch(true));
            ListView list = Field<ListViewControl.ListViewControl>(tile, "lvwMailboxes").m_ListViewControl;
            // One mailbox folder each, with one message apiece.
            Assert.Equal(new[] { "alice", "bob" }, list.Items.Cast<ListViewItem>().Select(i => i.Text));
            list.Items[1].Checked = true;
            Field<TextBox>(tile, "txtTempLocation").Text = m_Root;
            string scheduled = null;
            tile.LaunchSchedulerScreen += e => scheduled = e.BackupSet;
            Field<Button>(tile, "btnBrickBkpSchNow").PerformClick();
            Assert.Equal(Constants.EXCH_BRICK_BKPSET, scheduled);
            var saved = new List<string>();
            new Util(Util.GetLocalPath(), "").ReadBackupSetContent(Constants.EXCH_BRICK_BKPSET, "alice", ref saved);
            // The saved set holds only the checked mailbox.
            Assert.Equal(new[] { "bob" }, saved);

            Write("brick/alice/Inbox/a.eml", "backed up a");
            Write("brick/alice/Sent/c.eml", "backed up c");
            // One listed mailbox has no backup folder, so the worker returns false.
            Assert.Equal(false, Restore(tile, "bgRestore_DoWork", new object[] { Path.Combine(m_Root, "brick"), new List<string> { "alice", "carol" } }));
            // The live message is left as it was, and only the message missing live is copied
            // back.
            Assert.Equal("live a", Read("exch/Mailboxes/alice/Inbox/a.eml"));
            Assert.Equal("backed up c", Read("exch/Mailboxes/alice/Sent/c.eml"));
        }

        /// <summary>An instance with the database ORCL and its backup folder (two archived logs after it): the folder.</summary>
        private string Oracle()
        {
            // The backup datafile holds row1, and each archived log adds a row to users01.dbf, so
            // the rows show how many logs were applied.
            Write("ora/oracle.ini", "Version=11g\nHome=/u01/app/oracle\n");
            Write("ora/ORCL/database.ini", "Name=ORCL\nDBID=42\nUser=system\nPassword=manager\nLogMode=ARCHIVELOG\n");
            Write("IBORACLEBackup/datafiles/users01.dbf", "row1\n");
            Write("IBORACLEBackup/archivelogs/20261211080000.arc", "users01.dbf\trow2\n");
            Write("IBORACLEBackup/archivelogs/20261212090000.arc", "users01.dbf\trow3\n");
            return Path.GetDirectoryName(Write("IBORACLEBackup/backup.ini", "Database=ORCL\nDBID=42\nTime=12/10/2026 22:00:00\nLogMode=ARCHIVELOG\n"));
        }

        [Fact]
        public void OracleTileRefusesAWrongPasswordShowsTheStatusSavesItsSetAndRecovers()
        {
            string backup = Oracle();
            var tile = Host(new OracleServerControl());
            Set(tile, "userName", "system");
            Set(tile, "password", "wrong");
            Set(tile, "hostString", "ORCL");
            Call(tile, "LoadDbListview");
            // A wrong password leaves the refusal in the last message.
            Assert.Contains("ORA-01017", m_Messages.Last());

            Set(tile, "password", "manager");
            Call(tile, "LoadDbListview");
            ListViewItem db = Field<ListViewControl.ListViewControl>(tile, "lvwOracleBackup").m_ListViewControl.Items[0];
            // The subitems are name, log mode and DBID from database.ini.
            Assert.Equal(new[] { "ORCL", "ARCHIVELOG", "42" }, db.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text));
            Field<TextBox>(tile, "txtOracleBackupLoc").Text = m_Root;
            Assert.True((bool)Call(tile, "SaveBackupSet"));
            // The set is saved under ORACLE_BKPSET_NAME + "(ORCL_DB)", with LocalPath set to the
            // chosen folder.
            Assert.Equal(m_Root, new Util(Util.GetLocalPath(), "").GetSQLBackupsetContent("alice", Constants.ORACLE_BKPSET_NAME + "(ORCL_DB)")["LocalPath"]);

            Set(tile, "m_dbname", "ORCL");
            Set(tile, "m_Backuppath", backup);
            Restore(tile, "bgOracleRestore_DoWork", true);
            // With argument true both archived logs are applied after the backup row.
            Assert.Equal("row1\nrow2\nrow3\n", Read("ora/ORCL/datafiles/users01.dbf").Replace("\r", ""));
            Assert.Equal("", Field<string>(tile, "sError"));
        }

        [Fact]
        public void OracleIncompleteRecoveryStopsAtTheDateAndTimeAndFailsBeforeTheLastResetlogs()
        {
            string backup = Oracle();
            var tile = Host(new OracleServerControl());
            Set(tile, "userName", "system");
            Set(tile, "password", "manager");
            Set(tile, "m_dbname", "ORCL");
            Set(tile, "m_Backuppath", backup);
            Set(tile, "m_Date", "12/11/2026");
            Set(tile, "m_time", "12:00:00");
            // The stop date and time fall between the two logs, so only the first one is applied.
            Restore(tile, "bgOracleRestore_DoWork", false);
            Assert.Equal("row1\nrow2\n", Read("ora/ORCL/datafiles/users01.dbf").Replace("\r", ""));
            Assert.Equal("", Field<string>(tile, "sError"));

            // The recovery opened a new incarnation: the same time is now before its RESETLOGS.
            Restore(tile, "bgOracleRestore_DoWork", false);
            // The second run fails, leaving sError non-empty and a failure message.
            Assert.NotEqual("", Field<string>(tile, "sError"));
            Assert.Contains("Failed to perform the Oracle database restore", m_Messages.Last());
        }
    }
}
