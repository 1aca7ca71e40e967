/*
 * Each test hosts one tile in a shown form and drives it through its members by name. It then
 * checks labels, list items and the files the tile and its helpers write under a fresh temp root.
 * The constructor points three environment variables at that root, seeds a four-file database
 * folder and starts a timer that answers modal forms. Dispose undoes those steps. m_Messages and
 * m_Picks are shared between a test and that timer: a test queues paths for browse dialogs and
 * asserts on the texts of message boxes, usually the last one. Restore lets worker callbacks run
 * on the test thread while the message loop keeps being pumped.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using AdvanceBackup;
using AdvanceBackup.SharePoint;
using AdvanceBackup.SQLServer;
using AdvanceBackup.SystemState;
using IDComponent.AppResource;
using IDComponent.Utility;
using UserControls;
using Xunit;

namespace Backup.Tests
{
    /// <summary>
    /// The Server tab's home grid and its SQL Server, System State and SharePoint tiles in a form, over the
    /// stand-ins (stubs/SqlServer, stubs/SystemState, stubs/SharePoint) in a temp folder. Message boxes are closed
    /// as they open and their texts kept; the login and the pickers are answered with the next queued path.
    /// The tiles look for their helpers in the test host's folder: a test copies the ones it runs there, and
    /// the files the tiles and helpers leave there go again.
    /// </summary>
    [Collection("AppPath")]
    public class AdvancedBackupTests : IDisposable
    {
        /// <summary>
        /// A new GUID in the folder name keeps each test instance's files apart; Dispose deletes
        /// the whole folder.
        /// </summary>
        private readonly string m_Root = Path.Combine(Path.GetTempPath(), "adv" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Kept so Dispose can put it back; the other two variables are only ever set here and are
        /// cleared to null.
        /// </summary>
        private readonly string m_OldData = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
        private readonly Form m_Form = new Form { Size = new Size(1000, 700) };
        private readonly List<string> m_Messages = new List<string>();
        /// <summary>
        /// First in, first out: each browse dialog the timer meets takes the next path, and one met
        /// with the queue empty still gets OK with its current text.
        /// </summary>
        private readonly Queue<string> m_Picks = new Queue<string>();
        /// <summary>
        /// Only files this test created in the startup folder, so helpers that were already there
        /// are left alone.
        /// </summary>
        private readonly List<string> m_Copied = new List<string>();
        /// <summary>
        /// A Windows Forms timer ticks through the message loop, so it keeps firing while a
        /// dialog's own modal loop runs, which is what lets the tiles' blocking dialog calls
        /// return.
        /// </summary>
        private readonly System.Windows.Forms.Timer m_Answer = new System.Windows.Forms.Timer { Interval = 100 };

        public AdvancedBackupTests()
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(m_Root, "data"));
            Environment.SetEnvironmentVariable("SQLSERVER_DATA", Path.Combine(m_Root, "sql"));
            Environment.SetEnvironmentVariable("SYSTEMSTATE_ROOT", Path.Combine(m_Root, "system"));
            ResourceDictionary.Resources.LoadResources(2);
            // Tab-separated name, data file and log file per line; the sizes below give Sales 4096
            // + 1024 = 5120 bytes (5.00 KB) and Stock 2048 + 0 bytes (2.00 KB), as the SQL list
            // test expects.
            Write("sql/MSSQLSERVER/databases.txt", "Sales\tSales.mdf\tSales_log.ldf\nStock\tStock.mdf\tStock_log.ldf\n");
            Write("sql/MSSQLSERVER/Sales.mdf", new string('s', 4096));
            Write("sql/MSSQLSERVER/Sales_log.ldf", new string('l', 1024));
            Write("sql/MSSQLSERVER/Stock.mdf", new string('t', 2048));
            Write("sql/MSSQLSERVER/Stock_log.ldf", "");
            m_Answer.Tick += (s, e) =>
            {
                // Only modal forms, so the modeless host form is skipped; ToList snapshots the
                // list because clicking and closing change OpenForms during the loop.
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    // A message box's text is its labels joined with spaces, in control order.
                    if (form is MessageBoxForm)
                        m_Messages.Add(string.Join(" ", form.Controls.OfType<Label>().Select(l => l.Text)));
                    else if (form is LocalBrowseDialog && m_Picks.Count > 0)
                        Field<TextBox>(form, "txtPath", typeof(LocalBrowseDialog)).Text = m_Picks.Dequeue();
                    (form.AcceptButton as Button ?? form.Controls.OfType<Control>().SelectMany(c => c.Controls.OfType<Button>()).First(b => b.Text == "OK")).PerformClick();
                    // These two dialog types are closed outright after OK; other modal forms are
                    // left to close from their own OK handling.
                    if (form is MessageBoxForm || form is LocalBrowseDialog)
                        form.Close();
                }
            };
            m_Answer.Start();
            m_Form.Show();
        }

        public void Dispose()
        {
            // The timer goes first so it stops ticking against forms that are being torn down.
            m_Answer.Dispose();
            m_Form.Dispose();
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", m_OldData);
            Environment.SetEnvironmentVariable("SQLSERVER_DATA", null);
            Environment.SetEnvironmentVariable("SYSTEMSTATE_ROOT", null);
            Directory.Delete(m_Root, true);
            // File.Delete does nothing for a missing file, so the outputs below can be listed
            // whether or not a test produced them.
            m_Copied.ForEach(File.Delete);
            foreach (string output in new[] { "SQLAttachLog.txt", "SQLErrorAttachFile.txt", "SysStateInput.dat" })
                File.Delete(Path.Combine(Application.StartupPath, output));
        }

        /// <summary>
        /// Copies each named helper from the test's base directory into the folder the tiles
        /// search, and only when it is absent there.
        /// </summary>
        private void Install(params string[] files)
        {
            foreach (string file in files)
            {
                string target = Path.Combine(Application.StartupPath, file);
                if (!File.Exists(target))
                {
                    File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file), target);
                    m_Copied.Add(target);
                }
            }
        }

        /// <summary>
        /// Takes a root-relative path with forward slashes, creates its folders and returns the
        /// full path, which a caller may use to find the folder.
        /// </summary>
        private string Write(string file, string text)
        {
            string path = Path.Combine(m_Root, file);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text);
            return path;
        }

        /// <summary>
        /// Fills and raises the tile so it is the one shown, then sets ApplicationDetails through
        /// T's public property. ExePath ends in a separator and UserName is the folder DataFile
        /// reads under.
        /// </summary>
        private T Host<T>(T tile) where T : Control
        {
            tile.Dock = DockStyle.Fill;
            m_Form.Controls.Add(tile);
            tile.BringToFront();
            typeof(T).GetProperty("ApplicationDetails").SetValue(tile, new AppDetails { AppDataPath = Util.GetLocalPath(), ExePath = Application.StartupPath + "\\", UserName = "alice" });
            return tile;
        }

        /// <summary>
        /// The optional type names the class that declares the member, as for the browse dialog's
        /// txtPath.
        /// </summary>
        private static T Field<T>(object owner, string name, Type type = null)
        {
            return Reflect.Field<T>(owner, name, type);
        }

        private static void Call(object owner, string name, params object[] args)
        {
            Reflect.Call(owner, name, args);
        }

        /// <summary>Runs what a worker posts to it on the thread that pumps it.</summary>
        private class PumpContext : SynchronizationContext
        {
            /// <summary>
            /// Workers post from their own threads while the test thread drains, hence a concurrent
            /// queue.
            /// </summary>
            public readonly System.Collections.Concurrent.ConcurrentQueue<Action> Posted = new System.Collections.Concurrent.ConcurrentQueue<Action>();

            /// <summary>
            /// Only Post is queued; Send keeps the base behaviour of running at once on the
            /// caller's thread.
            /// </summary>
            public override void Post(SendOrPostCallback d, object state)
            {
                Posted.Enqueue(() => d(state));
            }
        }

        /// <summary>Clicks the restore button and runs what its worker reports on this thread until done.</summary>
        private static void Restore(object tile, string handler, Func<bool> done)
        {
            // Installed before the click so callbacks posted through the current context land in
            // this queue instead of on the thread pool.
            var context = new PumpContext();
            SynchronizationContext.SetSynchronizationContext(context);
            Call(tile, handler, null, EventArgs.Empty);
            // At most 1200 rounds of 50 ms, about a minute; a timeout ends quietly and leaves the
            // test's assertions to report it.
            for (int i = 0; i < 1200 && !done(); i++)
            {
                Action posted;
                // Posted work runs first; DoEvents then lets the timer answer any dialog that work
                // opened.
                while (context.Posted.TryDequeue(out posted))
                    posted();
                Application.DoEvents();
                Thread.Sleep(50);
            }
        }

        private string DataFile(string set)
        {
            // Backup set files live under IBCOMMON, then the user name, then the set name plus
            // _bkpdata.txt, and are read as UTF-16.
            return File.ReadAllText(Util.GetLocalPath().Replace('\\', '/') + "IBCOMMON/alice/" + set + "_bkpdata.txt", Encoding.Unicode);
        }

        [Fact]
        public void HomeGridHighlightsOneTileOpensATileUnderTheClientsScreenNameAndGuardsARestore()
        {
            var home = Host(new AdvancedBackup());
            var navigations = new List<NavigationEventArgs>();
            home.Navigated += e => navigations.Add(e);
            // Hovering one tile's panel shows only that tile's buttons and tints its panel.
            Call(home, "pnlAdvBackupMouseHover", Field<Panel>(home, "pnlSysState"), EventArgs.Empty);
            Assert.True(Field<Button>(home, "btnSysStateRestore").Visible);
            Assert.False(Field<Button>(home, "btnSQLBackup").Visible);
            Assert.Equal(Color.FromArgb(187, 209, 221), Field<Panel>(home, "pnlSysState").BackColor);

            // Only the System State helper is installed, so the SharePoint tile reports its
            // missing library and no navigation is raised.
            Install("SystemStateBackup.exe");
            Call(home, "btnSharePtBackupRestore_Click", Field<Button>(home, "btnSharePtBackup"), EventArgs.Empty);
            Assert.Equal("Component 'SharepointLib.dll' is missing.", m_Messages.Last());
            Assert.Empty(navigations);

            Call(home, "btnSysStateBackupRestore_Click", Field<Button>(home, "btnSysStateBackup"), EventArgs.Empty);
            Assert.Equal(AdvanceScreen.SystemBackup, home.CurrentScreen);
            Assert.False(home.IsHomeScreenVisible);
            Assert.True(navigations.Single().FromHomeScreen);
            // With the inner tile's flag set, reading the home grid's flag reports the restore,
            // and the last message is the mode-change warning.
            Field<SystemStateControl>(home, "systemStateControl1").IsRestoreInProgress = true;
            Assert.True(home.IsRestoreInProgress);
            Assert.Equal("You cannot change the application mode while System State restore is in progress.", m_Messages.Last());
            // A reset returns to EBAAppDetails, raises a navigation not from the home screen and
            // clears the restore flag.
            home.ResetControls();
            Assert.Equal(AdvanceScreen.EBAAppDetails, home.CurrentScreen);
            Assert.True(home.IsHomeScreenVisible && !navigations.Last().FromHomeScreen && !home.IsRestoreInProgress);
        }

        [Fact]
        public void SqlTileListsTheDatabasesWithTheirSizesSchedulesTheCheckedOnesAndDeletesTheSet()
        {
            var tile = Host(new SQLServerControl());
            Assert.True(tile.Launch(true));
            ListView list = Field<ListViewControl.ListViewControl>(tile, "lvwBkpDatabases").m_ListViewControl;
            Assert.Equal(new[] { "Sales 5.00 KB", "Stock 2.00 KB" }, list.Items.Cast<ListViewItem>().Select(i => i.Text + " " + i.SubItems[1].Text));
            // Both checked, then Stock unchecked, so the size label counts only Sales: 5.00 KB.
            list.Items[0].Checked = list.Items[1].Checked = true;
            list.Items[1].Checked = false;
            Assert.Equal("5.00 KB", Field<Label>(tile, "lblBkpSizeValue").Text);

            string scheduled = null;
            tile.LaunchSchedulerScreen += e => scheduled = e.BackupSet;
            tile.txtbox_RestoreDestination.Text = m_Root;
            Field<Button>(tile, "btnSqlBkpSchNow").PerformClick();
            // The set name is the constant followed by the machine name in brackets.
            string set = Constants.SQL_BKPSET + "(" + Environment.MachineName + ")";
            Assert.Equal(set, scheduled);
            // The data file ends with the LocalPath line, then a CRLF and the checked database
            // names.
            Assert.EndsWith("LocalPath=" + m_Root + "\r\nSales", DataFile(set));

            // After a reset, launching again reads the saved set back: Sales checked and Stock
            // not.
            tile.Reset();
            Assert.True(tile.Launch(true));
            Assert.Equal(new[] { true, false }, list.Items.Cast<ListViewItem>().Select(i => i.Checked));
            Field<Button>(tile, "btnDeleteBkpset").PerformClick();
            var sets = new List<string>();
            new Util(Util.GetLocalPath(), "").ReadXMLBackupset("alice", ref sets, -1);
            Assert.Empty(sets);
            Assert.False(list.Items[0].Checked || Field<Button>(tile, "btnDeleteBkpset").Visible);
        }

        [Fact]
        public void SqlTileRestoresADumpUnderANewNameAndMarksABrokenDumpFailed()
        {
            Install("SQLBackup.exe");
            // Listed in m_Copied so Dispose removes the path file written here.
            m_Copied.Add(Path.Combine(Application.StartupPath, "IBLocalAppPath.txt"));
            File.WriteAllText(m_Copied.Last(), Util.GetLocalPath());
            // Header line, a data line and a log line (name, path, size), a blank line and then
            // the contents: with sizes 4 and 2, "rowslg" gives the data file "rows" and the log
            // "lg".
            Write("dumps/[Sales].dmp", "SQLDUMP\nD\tSales\t" + m_Root + "/old/Sales.mdf\t4\nL\tSales_log\t" + m_Root + "/old/Sales_log.ldf\t2\n\nrowslg");
            // This dump claims a 99-byte data file over a three-byte payload; the test expects its
            // restore to fail.
            Write("dumps/[Bad].dmp", "SQLDUMP\nD\tBad\t/x/Bad.mdf\t99\nL\tBad_log\t/x/Bad_log.ldf\t1\n\ncut");
            var tile = Host(new SQLServerControl());
            m_Picks.Enqueue(m_Root + "/dumps/[Sales].dmp");
            Assert.True(tile.Launch(false));
            Assert.Equal("Sales", Field<TextBox>(tile, "txtDatabaseName").Text);
            Assert.EndsWith("old\\Sales.mdf", Field<TextBox>(tile, "txtDataFileName").Text);
            // Renaming before saving the first dump's details makes the restore write Sales2.mdf
            // and add Sales2 to databases.txt.
            Field<TextBox>(tile, "txtDatabaseName").Text = "Sales2";
            Call(tile, "SaveDatabaseDetails");
            m_Picks.Enqueue(m_Root + "/dumps/[Bad].dmp");
            Call(tile, "btnBrowseDMP_Click", null, EventArgs.Empty);

            Restore(tile, "btnRestore_Click", () => !tile.IsRestoreInProgress);
            ListView list = Field<ListViewControl.ListViewControl>(tile, "lvwRstDatabases").m_ListViewControl;
            // The fourth column holds each dump's restore status, in the order the dumps were
            // added.
            Assert.Equal(new[] { "Completed", "Failed" }, list.Items.Cast<ListViewItem>().Select(i => i.SubItems[3].Text));
            Assert.Equal("rows", File.ReadAllText(Path.Combine(m_Root, "sql/MSSQLSERVER/Sales2.mdf")));
            Assert.Contains("Sales2\t", File.ReadAllText(Path.Combine(m_Root, "sql/MSSQLSERVER/databases.txt")));
            Assert.True(Field<Button>(tile, "btnViewErrorLog").Visible);

            // A helper that can't be started fails the restore.
            string helper = Path.Combine(Application.StartupPath, "SQLBackup.exe");
            // The finally moves the helper back even if Restore throws, so later tests find it.
            File.Move(helper, helper + ".off");
            try { Restore(tile, "btnRestore_Click", () => !tile.IsRestoreInProgress); }
            finally { File.Move(helper + ".off", helper); }
            Assert.Equal("Failed", list.Items[0].SubItems[3].Text);

            // The selected first dump removed: the dump that is now first shows its details.
            list.Items[0].Selected = true;
            // Removing the selected first dump selects the one that moved up, and its fields are
            // shown.
            Call(tile, "RemoveDMPFile", 0);
            Assert.Equal("Bad", Field<TextBox>(tile, "txtDatabaseName").Text);
            Assert.Equal("[Bad].dmp", Field<Label>(tile, "lblDMPFileName").Text);
        }

        [Fact]
        public void SystemStateTileSavesItsSetAndRestoresThroughItsHelper()
        {
            Install("SystemStateBackup.exe");
            var tile = Host(new SystemStateControl());
            Assert.True(tile.Launch(true));
            // Scheduling saves this path as the set's only line, which ReadBackupSetContent
            // returns below.
            Field<TextBox>(tile, "txtTempPathBkp").Text = m_Root + "/sysbackup";
            string scheduled = null;
            tile.LaunchSchedulerScreen += e => scheduled = e.BackupSet;
            Call(tile, "btnScheduleNow_Click", null, EventArgs.Empty);
            Assert.Equal(Constants.SYSST_BKPSET, scheduled);
            var saved = new List<string>();
            new Util(Util.GetLocalPath(), "").ReadBackupSetContent(Constants.SYSST_BKPSET, "alice", ref saved);
            Assert.Equal(new[] { m_Root + "/sysbackup" }, saved);

            // Write returns the metadata file; its folder is the restore source, and the metadata
            // lists the one component whose files the helper copies under SYSTEMSTATE_ROOT.
            string data = Path.GetDirectoryName(Write("IBSystemStateData/IBMetadata.xml", "<SystemState><Component Name=\"Registry\" /></SystemState>"));
            Write("IBSystemStateData/Registry/SYSTEM.reg", "hive");
            Assert.True(tile.Launch(false));
            Field<TextBox>(tile, "txtTempPathRst").Text = data;
            // The restore counts as done once its button is enabled again.
            Restore(tile, "btnRestoreNow_Click", () => Field<Button>(tile, "btnRestoreNow").Enabled);
            Assert.Equal("hive", File.ReadAllText(Path.Combine(m_Root, "system/Registry/SYSTEM.reg")));
            Assert.Equal("Do you want to restart your computer now to complete the restore process?", m_Messages.Last());
        }

        [Fact]
        public void SharePointTileSavesTheCheckedSitesAndRestoresAnItemIntoAWeb()
        {
            string farm = Path.Combine(m_Root, "farm");
            Write("farm/farm.xml", "<Farm><WebApplication Service=\"Content\" Name=\"SharePoint - 80\" DefaultServerComment=\"SharePoint - 80\">" +
                "<Site Url=\"http://127.0.0.1/sites/team\"><Web Name=\"team\"><Web Name=\"projects\" /></Web></Site>" +
                "<Site Url=\"http://127.0.0.1/sites/restore\"><Web Name=\"restore\" /></Site></WebApplication></Farm>");
            // An empty file at this path, under the CommonProgramFiles value set below.
            Write("programs/Microsoft Shared/Web Server Extensions/14/Bin/WSSADMIN.EXE", "");
            // The ini names each web application and its sites, each name ending in '#'.
            Write("spbackup/spbackup.ini", "[Webapplication]\nNames=SharePoint - 80#\n[SharePoint - 80]\nwebsites=http://127.0.0.1/sites/team#\n");
            Write("spbackup/127.0.0.1/sites/team/Manifest.xml", "<SPObjects><SPObject ObjectType=\"SPList\" Url=\"/sites/team/Lists/Tasks\" ParentWebUrl=\"/sites/team\" />" +
                "<SPObject ObjectType=\"SPListItem\" Url=\"/sites/team/Lists/Tasks/1_.000\" ParentWebUrl=\"/sites/team\"><ListItem><Field Name=\"Title\" Value=\"Call\" FieldId=\"1\" /></ListItem></SPObject></SPObjects>");
            // Set inside the try so the finally clears them and removes the IBCOMMON folder left
            // in the startup folder.
            Environment.SetEnvironmentVariable("SHAREPOINT_FARM", farm);
            Environment.SetEnvironmentVariable("CommonProgramFiles", Path.Combine(m_Root, "programs"));
            try
            {
                var tile = Host(new SharePointControl());
                Assert.True(tile.Launch(true));
                System.Windows.Forms.TreeView tree = Field<System.Windows.Forms.TreeView>(tile, "tvwFarm");
                TreeNode team = tree.Nodes[0].Nodes[0];
                team.Expand();
                team.Checked = true;
                // Checking the site node alone does not reach its webs; CheckChildren passes the
                // check down.
                Call(tile, "CheckChildren", team);
                Field<TextBox>(tile, "txtBkpLocation").Text = m_Root;
                Field<Button>(tile, "btnSchNow").PerformClick();
                Assert.Equal("LocalPath=" + m_Root + "\r\nhttp://127.0.0.1/sites/team", DataFile(Constants.SHP_BKPSET));

                m_Picks.Enqueue(m_Root + "/spbackup");
                Assert.True(tile.Launch(false));
                TreeNode node = Field<System.Windows.Forms.TreeView>(tile, "tvwBackup").Nodes[0];
                // Each level is expanded before the next name is looked up, and Single fails if a
                // level lacks that name; a list item shows with its Title in brackets.
                foreach (string name in new[] { "/sites/team", "Lists", "Tasks", "1_.000(Call)" })
                {
                    node.Expand();
                    node = node.Nodes.Cast<TreeNode>().Single(n => n.Text == name);
                }
                node.Checked = true;
                // A destination with no matching web fails the restore; the matching one below
                // succeeds and adds the item to the farm file with a web-relative Url.
                Field<ComboBox>(tile, "cmbDestination").Text = "http://127.0.0.1/sites/none";
                Restore(tile, "btnRestore_Click", () => !tile.IsRestoreInProgress);
                Assert.Equal("Unable to complete the SharePoint restore operation.", m_Messages.Last());
                Field<ComboBox>(tile, "cmbDestination").Text = "http://127.0.0.1/sites/restore";
                Restore(tile, "btnRestore_Click", () => !tile.IsRestoreInProgress);
                Assert.Equal("SharePoint restore operation has completed.", m_Messages.Last());
                Assert.Contains("<Item ObjectType=\"SPListItem\" Url=\"Lists/Tasks/1_.000\">", File.ReadAllText(Path.Combine(farm, "farm.xml")));
            }
            finally
            {
                Environment.SetEnvironmentVariable("SHAREPOINT_FARM", null);
                Environment.SetEnvironmentVariable("CommonProgramFiles", null);
                Util.Delete(true, Path.Combine(Application.StartupPath, "IBCOMMON"));
            }
        }
    }
}
