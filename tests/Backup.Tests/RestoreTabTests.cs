/*
 * Restore tab tests that drive Main_UI by calling its private event handlers through Reflect.
 * RestoreClient, an xUnit class fixture shared by every test of the class, starts the server and
 * runs four engine backups of a small source tree into a portable folder. It then opens Main_UI,
 * waits for its own login, points it at that folder and loads the remote tree. A WinForms timer
 * answers every MessageBoxForm with Yes and keeps its text in m_Messages, which each test clears
 * and then checks or adds to failure messages through Trace. The portable folder and static flags
 * persist between tests, so the trash restore and refresh tests put back what they change.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Client.Forms;
using Client.TreeViews;
using IDComponent.Utility;
using TreeView.Controls.Tree;
using Xunit;

namespace Backup.Tests
{
    /// <summary>
    /// The client's restore tab (id 2), through Main_UI as Program creates it, logged in by itself to the
    /// storage server stand-in, on a portable folder the engine's backup filled.
    /// </summary>
    public class RestoreClient : IDisposable
    {
        readonly StorageServer.Server m_Server;
        public readonly Main_UI m_Form;
        public readonly string m_Source, m_Portable, m_Drive;
        public readonly List<string> m_Messages = new List<string>();
        /// <summary>
        /// Polls the open forms every 100 ms for message boxes; started before Main_UI exists so
        /// boxes shown during login are answered too.
        /// </summary>
        readonly System.Windows.Forms.Timer m_Answer = new System.Windows.Forms.Timer { Interval = 100 };

        public RestoreClient()
        {
            m_Server = EngineTests.StartServer(out string appPath);
            m_Server.Accounts.Find("alice").KeyType = "DEFAULT";
            var user = Client.Utility.UserDetails.GetUserDetailsObj();
            user.sAppPath = user.sLogPath = appPath;
            // Cleared so the wait below sees the form's own login, not a leftover flag.
            user.bLogedin = false;
            var util = new Util(appPath, appPath);
            util.WriteUserProfile(appPath + "IBCOMMON\\", "Settings.ini", "Settings", "StatusKey", "1");
            util.WriteUserProfile(appPath + "IBCOMMON\\", "Settings.ini", "Settings", "BackComp", "1");

            m_Drive = appPath + "drive";
            // The portable folder lies under the drive folder that is added to the drive list
            // below, and Backup writes into its pc/ subfolder.
            m_Portable = m_Drive + "/BackupSuite/alice/";
            m_Source = appPath + "src/";
            Directory.CreateDirectory(m_Source + "docs");
            Directory.CreateDirectory(m_Source + "many");
            for (int i = 0; i < 3; i++)
            {
                File.WriteAllText(m_Source + "docs/report_q1.txt", "version " + (i + 1));
                // Stamps run 5, 4 and 3 minutes back, so each of the three backups stores a
                // distinct, newer version; the last holds "version 3".
                File.SetLastWriteTimeUtc(m_Source + "docs/report_q1.txt", DateTime.UtcNow.AddMinutes(i - 5));
                Backup();
            }
            File.WriteAllText(m_Source + "docs/notes.txt", "notes");
            Directory.CreateDirectory(m_Source + "ren");
            File.WriteAllText(m_Source + "ren/notes.txt", "notes");
            Backup();

            m_Answer.Tick += (s, e) =>
            {
                foreach (var box in Application.OpenForms.OfType<UserControls.MessageBoxForm>().ToList())
                {
                    m_Messages.Add(((Label)typeof(UserControls.MessageBoxForm).GetField("lblMessage", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box)).Text);
                    box.DialogResult = DialogResult.Yes;
                }
            };
            m_Answer.Start();
            m_Form = new Main_UI("", new Mutex());
            m_Form.Show();
            // On timeout the failure message lists every message box text seen so far.
            Assert.True(RestoreTabTests.WaitFor(() => Client.Utility.UserDetails.GetUserDetailsObj().bLogedin), string.Join("|", m_Messages));
            var drives = (ComboBox)typeof(Main_UI).GetField("cmbbox_PortableDrive", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(m_Form);
            drives.Items.Add(m_Drive);
            // The drive is selected with bLogedin false and the flag is set true again afterwards,
            // before LoadRemoteTree is invoked directly to build the remote tree.
            Client.Utility.UserDetails.GetUserDetailsObj().bLogedin = false;
            drives.SelectedIndex = drives.Items.Count - 1;
            Client.Utility.UserDetails.GetUserDetailsObj().bLogedin = true;
            typeof(Main_UI).GetMethod("LoadRemoteTree", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(m_Form, null);
        }

        public void Dispose()
        {
            // The timer stops before the form goes, then the login flag is cleared so a later
            // client starts logged out.
            m_Answer.Stop();
            Client.Utility.UserDetails.GetUserDetailsObj().bLogedin = false;
            m_Form.Dispose();
            m_Server.Stop();
        }

        public void Backup()
        {
            // The backup set file is a single line naming the source folder; it sits next to src,
            // in appPath.
            File.WriteAllText(m_Source + "../list.txt", m_Source);
            string errors = "";
            Assert.True(new IDComponent.BackupRestore.Backup().DoBackup(new GlobalType.StructParams
            {
                sUsername = "alice", sOpType = "Backup", sBksetFile = m_Source + "../list.txt", sDestination = m_Portable + "pc/",
                sAppDataPath = m_Source + "../", sPortablePath = m_Portable, sCLUTempPath = "IDTEMP", sCLUCloseFile = "term.txt", sSessionFile = "s.txt"
            }, ref errors, 0, null), errors);
        }

    }

    /// <summary>The restore tab's jobs, in one client (one login) on one portable folder.</summary>
    [Collection("AppPath")]
    public class RestoreTabTests : IClassFixture<RestoreClient>
    {
        readonly Main_UI m_Form;
        readonly string m_Source, m_Portable;
        readonly List<string> m_Messages;
        readonly RestoreClient m_Client;

        public RestoreTabTests(RestoreClient client)
        {
            m_Client = client;
            m_Form = client.m_Form;
            m_Source = client.m_Source;
            m_Portable = client.m_Portable;
            m_Messages = client.m_Messages;
            // The fixture's list is shared, so it is emptied for each test to see only its own
            // boxes.
            m_Messages.Clear();
        }

        internal static bool WaitFor(Func<bool> condition)
        {
            // At most 1200 rounds of pumping messages and sleeping 50 ms, about a minute; the
            // condition is checked once more for the result.
            for (int i = 0; i < 1200 && !condition(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
            return condition();
        }

        T Field<T>(string name)
        {
            return Reflect.Field<T>(m_Form, name);
        }

        object Call(string name, params object[] args)
        {
            return Reflect.Call(m_Form, name, args);
        }

        void Click(string handler)
        {
            // Handlers take (sender, EventArgs); the form stands in as sender.
            Call(handler, m_Form, EventArgs.Empty);
        }

        /// <summary>Expands the backed-up tree down the stored path of a source item and selects it.</summary>
        TreeNodeAdv Select(string sourceItem)
        {
            TreeViewAdv tree = Field<TreeViewAdv>("_treeView_Remote");
            TreeNodeAdv node = tree.Root.Children[0];
            // A source path such as /a/src/docs becomes pc, a, src, docs; TrimStart drops the
            // leading slash so no empty name appears.
            foreach (string name in ("pc/" + sourceItem.TrimStart('/')).Split('/'))
            {
                node.Expand();
                // Children load as the node expands, so each level waits for the wanted name; if
                // it never comes, First throws.
                WaitFor(() => node.Children.Any(c => ((BaseItem)c.Tag).Name == name));
                node = node.Children.First(c => ((BaseItem)c.Tag).Name == name);
            }
            tree.SelectedNode = node;
            return node;
        }

        string Trace()
        {
            string app = Client.Utility.UserDetails.GetUserDetailsObj().sAppPath;
            // Box texts plus the client's trace file, used as the failure message.
            return string.Join("|", m_Messages) + File.ReadAllText(app + "IBCOMMON/TraceFile.txt");
        }

        ListView SearchList()
        {
            return Field<ListViewControl.ListViewControl>("listView_Search").m_ListViewControl;
        }

        void Type(string textBox, string text)
        {
            var box = Field<ToolStripTextBox>(textBox);
            box.Text = text;
            // Enter ('\r') sent to the box's KeyPress handler commits the typed text.
            Call(textBox + "_KeyPress", box, new KeyPressEventArgs('\r'));
        }

        [Fact]
        public void RestoreOfCheckedFolderWritesItsFilesToTheTypedDestinationAndNeedsOne()
        {
            ((BaseItem)Select(m_Source + "docs").Tag).IsChecked = CheckState.Checked;
            var destination = Field<TextBox>("txtbox_RestoreDestination");
            destination.Text = "";
            // With an empty destination the restore only asks for one.
            Call("pictRestore_MouseUp", m_Form, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
            Assert.True(m_Messages.Contains("Select the restore location"), Trace());

            destination.Text = m_Source + "../restored";
            // Enter in the destination box starts the restore of the checked folder.
            Call("txtbox_RestoreDestination_KeyDown", destination, new KeyEventArgs(Keys.Enter));
            Assert.True(File.Exists(m_Source + "../restored/docs/report_q1.txt"), Trace());
            // The newest of the three stored versions is restored.
            Assert.Equal("version 3", File.ReadAllText(m_Source + "../restored/docs/report_q1.txt"));
            Assert.True(File.Exists(m_Source + "../restored/docs/notes.txt"));
        }

        [Fact]
        public void SearchFindsPartOfANameAndPagesForwardAndBack()
        {
            for (int i = 0; i < 1003; i++)
                File.WriteAllText(m_Source + "many/item_" + i + ".dat", "x");
            m_Client.Backup();
            Field<SearchBarControl.SearchBar>("SearchBar").m_RoundTextbox.Text = "item_";
            Call("SearchBar_txt_KeyPress", m_Form, new KeyPressEventArgs('\r'));
            Assert.Equal(1000, SearchList().Items.Count);
            Assert.Equal("1", m_Form.SearchStartCount);
            Click("pictSearchNext_Click");
            Assert.Equal(3, SearchList().Items.Count);
            // The second page covers items 1001 to 1003 of 1003.
            Assert.Equal(new[] { "1001", "1003", "of   1003" }, new[] { m_Form.SearchStartCount, m_Form.SearchEndCount, m_Form.SearchTotalCount });
            Click("pictSearchPrev_Click");
            Assert.Equal(1000, SearchList().Items.Count);
            Assert.Equal(new[] { "1", "1000" }, new[] { m_Form.SearchStartCount, m_Form.SearchEndCount });
            Click("pictSearchNext_Click");
            Assert.Equal("1001", m_Form.SearchStartCount);
        }

        [Fact]
        public void VersionsAreListedAndTheSecondMostRecentRestoresTheOlderContent()
        {
            Select(m_Source + "docs/report_q1.txt");
            Click("mnu_Version_Click");
            Assert.Equal(3, Field<ListViewControl.ListViewControl>("listview_VersionHistory").m_ListViewControl.Items.Count);
            Field<TextBox>("txtbox_RestoreDestination").Text = m_Source + "../old";
            // The second-last menu item is passed as sender, selecting the middle of the three
            // versions, "version 2".
            Call("mnu_RestoreVersions_Click", Field<ToolStripMenuItem>("secondLastToolStripMenuItem"), EventArgs.Empty);
            Assert.Equal("version 2", File.ReadAllText(m_Source + "../old/report_q1.txt"));
        }

        [Fact]
        public void RenameDeleteToTrashMoveBackAndDeleteForGoodChangeThePortableFolder()
        {
            // The portable folder mirrors the source path under pc.
            string stored = m_Portable + "pc" + m_Source + "ren/";
            Select(m_Source + "ren/notes.txt");
            Type("mnu_RenameTextbox", "memo.txt");
            Assert.True(File.Exists(stored + "memo.txt") && !File.Exists(stored + "notes.txt"), Trace());

            ((BaseItem)Select(m_Source + "ren/memo.txt").Tag).IsChecked = CheckState.Checked;
            // Checked item and this button move it into .trash, under the same pc path.
            Click("pictureBox12_Click");
            Assert.True(File.Exists(m_Portable + ".trash/pc" + m_Source + "ren/memo.txt") && !File.Exists(stored + "memo.txt"), Trace());

            Click("pictureBox1_Click");
            // The one trashed file is listed in the search list.
            Assert.True(1 == SearchList().Items.Count, Trace());
            Click("pictureBox3_Click");
            // Without a ticked item nothing moves and the processing panel is not shown.
            Assert.False(Field<Panel>("pnl_OpMessage").Visible, "nothing ticked to move back, and the processing indicator stays");
            SearchList().Items[0].Checked = true;
            Click("pictureBox3_Click");
            Assert.True(File.Exists(stored + "memo.txt"), Trace());

            // FileStore puts the file straight into the trash again for the permanent delete.
            new IDComponent.BackupRestore.FileStore(m_Portable).Delete(new[] { "/pc" + m_Source + "ren/memo.txt" });
            Click("pictureBox1_Click");
            SearchList().Items[0].Checked = true;
            Click("pictureBox4_Click");
            Assert.False(File.Exists(m_Portable + ".trash/pc" + m_Source + "ren/memo.txt"));
            Assert.Equal(0, SearchList().Items.Count);
        }

        [Fact]
        public void RestoreFromTheTrashListWritesTheDeletedFileToTheTypedDestination()
        {
            var store = new IDComponent.BackupRestore.FileStore(m_Portable);
            store.Delete(new[] { "/pc" + m_Source + "docs/notes.txt" });
            Click("pictureBox1_Click");
            SearchList().Items.Cast<ListViewItem>().Single(i => i.Text.EndsWith("docs/notes.txt")).Checked = true;
            Field<TextBox>("txtbox_RestoreDestination").Text = m_Source + "../fromtrash";
            Click("Restore_Trash_Click");
            // Put back before the asserts, so even on failure docs/notes.txt stays in the store
            // for the folder restore test.
            store.MoveToOriginal(new[] { "/pc" + m_Source + "docs/notes.txt" });
            Assert.True(File.Exists(m_Source + "../fromtrash/notes.txt"), Trace());
            Assert.Equal("notes", File.ReadAllText(m_Source + "../fromtrash/notes.txt"));
        }

        [Fact]
        public void RefreshRefusedWhileAListingRunsDoesNotBlockTheNextOne()
        {
            // A false flag makes RefreshTree refuse; it is set back right after so later refreshes
            // in the shared client run.
            Main_UI.m_OperComplete.IsAuthlistComplete = false;
            m_Form.RefreshTree(Field<TreeViewAdv>("_treeView_Remote"));
            Main_UI.m_OperComplete.IsAuthlistComplete = true;
            // The refused refresh must still leave bRefreshCompleted true, or the next refresh
            // would be blocked.
            Assert.True(Field<bool>("bRefreshCompleted"));
        }
    }
}
