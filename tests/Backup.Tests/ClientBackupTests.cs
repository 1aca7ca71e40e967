/*
 * Drives the client's main window through its private fields and handlers, reached by reflection,
 * to check the Backup tab: choosing items in the local tree or dropping them on the set list,
 * running Backup now, stopping a run, making and renaming backup sets, and the exclude list. The
 * constructor does several things before the window exists: it starts the storage server with a
 * fresh app path, makes a home folder under that path, fills the shared UserDetails object as a
 * logged-in user and writes two profile settings. After that it shows the window, loads the user
 * and hides the login panel. Sent files are looked for under the portable path. Modal dialogs are
 * answered by a UI timer started before the handler that opens them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Client.Forms;
using Client.TreeViews;
using Client.Utility;
using IDComponent.Utility;
using TreeView.Controls.Tree;
using Xunit;

namespace Backup.Tests
{
    /// <summary>The client's Backup tab: the main window as Program makes it, shown, its user logged in.</summary>
    [Collection("AppPath")]
    public class ClientBackupTests : IDisposable
    {
        readonly StorageServer.Server server;
        readonly string appPath, home, portable;
        readonly Main_UI ui;

        public ClientBackupTests()
        {
            server = EngineTests.StartServer(out appPath);
            home = appPath + "home/";
            // The backup copy of home is expected below the user's folder, then the machine name
            // in upper case, then the whole local home path again. With an app path of /tmp/x/ on
            // a machine named box, this gives /tmp/x/portable/alice/BOX/tmp/x/home/.
            portable = appPath + "portable/alice/" + Environment.MachineName.ToUpper() + appPath + "home/";
            Directory.CreateDirectory(home + "docs");
            Directory.CreateDirectory(home + "pics");
            // The shared UserDetails object is filled before Main_UI is constructed, so the window
            // starts with this user logged in.
            UserDetails user = UserDetails.GetUserDetailsObj();
            user.sAppPath = user.sLogPath = appPath;
            user.sUsername = "alice";
            user.sPassword = "secret";
            user.bLogedin = true;
            // No drive prompt; the old data beside the program (the test host's folder) is taken over already.
            new Util(appPath, appPath).WriteUserProfile(appPath + "IBCOMMON\\", "Settings.ini", "Settings", "BkpDriveDstnMsgShow", "1");
            new Util(appPath, appPath).WriteUserProfile(appPath + "IBCOMMON\\", "Settings.ini", "Settings", "BackComp", "1");
            ui = new Main_UI("", null);
            // Set after the window is made and before it is shown, without the app path's leading
            // slash.
            UserDetails.strPortablePath = (appPath + "portable").TrimStart('/');
            ui.Show();
            // LoadUserDetails runs after Show. Hiding the login panel afterwards leaves the tabs
            // free to use.
            Call("LoadUserDetails");
            Get<Form>("frmLogin").Hide();
        }

        public void Dispose()
        {
            // The UserDetails object is shared and outlives this window, so the login flag is
            // cleared here.
            UserDetails.GetUserDetailsObj().bLogedin = false;
            ui.Dispose();
            server.Stop();
        }

        /// <summary>
        /// Invokes any member of the window by name, private handlers included, through Reflect.
        /// </summary>
        object Call(string name, params object[] args)
        {
            return Reflect.Call(ui, name, args);
        }

        /// <summary>
        /// Reads a field of the window by name, such as a control the designer made.
        /// </summary>
        T Get<T>(string name)
        {
            return Reflect.Field<T>(ui, name);
        }

        /// <summary>
        /// One left click at 0,0, passed to the MouseUp handlers that the tests call.
        /// </summary>
        static readonly MouseEventArgs Left = new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0);

        /// <summary>Acts on the next dialog of type T the window opens (a timer of the UI thread, as its modal loop runs).</summary>
        static void OnDialog<T>(Action<T> act) where T : Form
        {
            // The handlers block in their modal dialogs, but a Forms timer still ticks inside a
            // modal loop. Each tick looks for the first visible open form of type T, so OnDialog
            // must be called before the code that opens the dialog. If no such form ever shows,
            // the timer keeps running.
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (form != null)
                {
                    // The timer is stopped before act runs, so a dialog that is still open on the
                    // next tick is not handled twice.
                    timer.Stop();
                    act(form);
                }
            };
            timer.Start();
        }

        /// <summary>Checks the item of the local tree as a click on its box does.</summary>
        void Check(TreeNodeAdv node)
        {
            ((BaseItem)node.Tag).IsChecked = CheckState.Checked;
            Call("ApplyCheck", Get<TreeViewAdv>("_treeView_Local"), node);
        }

        static TreeNodeAdv Child(TreeNodeAdv node, string name)
        {
            // Expanding first loads the children. Single throws if no child has the name, or if
            // more than one does.
            node.Expand();
            return node.Children.Single(n => ((BaseItem)n.Tag).Name == name);
        }

        /// <summary>Presses Backup now; the text of the summary it ends with (answered No: no log view).</summary>
        string BackupNow()
        {
            // Stays null if no MessageBoxForm shows. Answering No closes the summary without
            // opening the log view.
            string summary = null;
            OnDialog<UserControls.MessageBoxForm>(f =>
            {
                summary = string.Join(" ", f.Controls.OfType<Label>().Select(l => l.Text));
                f.DialogResult = DialogResult.No;
            });
            // The handler returns only after the summary dialog is closed, so summary is filled by
            // the time it is returned.
            Call("pictBackupNow_MouseUp", null, Left);
            return summary;
        }

        int Sent(string folder)
        {
            // Counts only the files directly in the folder. A folder the run never made counts 0.
            return Directory.Exists(portable + folder) ? Directory.GetFiles(portable + folder).Length : 0;
        }

        [Fact]
        public void BackupNowSendsCheckedItemsSkipsExcludedAndKeepsVersions()
        {
            // docs, pics and notes.txt will be checked. skip.txt is then excluded and other.txt
            // stays unchecked, so three files should be sent.
            File.WriteAllText(home + "docs/a.txt", "a");
            File.WriteAllText(home + "docs/skip.txt", "skip");
            File.WriteAllText(home + "pics/p.jpg", "p");
            File.WriteAllText(home + "notes.txt", "v1");
            File.WriteAllText(home + "other.txt", "o");
            // A last write time whose file time has the top bit of its low half set.
            DateTime written = DateTime.Today.AddHours(9);
            // A file time counts 100 ns ticks, so each second adds 10,000,000. The low 32 bits
            // therefore wrap about every 429 seconds, and the loop ends within that many steps.
            while ((written.ToFileTime() & 0x80000000L) == 0)
                written = written.AddSeconds(1);
            File.SetLastWriteTime(home + "other.txt", written);
            TreeViewAdv tree = Get<TreeViewAdv>("_treeView_Local");
            // Adding home to the special folders puts it below the first root node once the tree
            // is refreshed.
            Get<FolderBrowserModel>("m_FBLocalModel").EnumMyFilesSet.Add(appPath + "home");
            tree.SelectedNode = tree.Root.Children[0];
            ui.LocalRefreshtree(tree);
            TreeNodeAdv homeNode = Child(tree.Root.Children[0], "home");
            Check(Child(homeNode, "docs"));
            Check(Child(homeNode, "pics"));
            Check(Child(homeNode, "notes.txt"));
            // The tree's date for other.txt must equal the time written, even with that bit set.
            Assert.Equal(written.ToString(), ((BaseItem)Child(homeNode, "other.txt").Tag).Date);
            // Three checked items give three set entries. home is Indeterminate because only some
            // of its children are checked.
            Assert.Equal(3, Get<ListView>("Sch_LV_bkset").Items.Count);
            Assert.Equal(CheckState.Indeterminate, ((BaseItem)homeNode.Tag).IsChecked);
            ui.AddItemExcludeList("file", ((BaseItem)Child(Child(homeNode, "docs"), "skip.txt").Tag).ItemPath);
            // Firing Leave after setting the text commits the computer name. Backups then go under
            // MPC in place of the machine name, which is why portable is rebuilt on the next line.
            Get<TextBox>("textBox_MPC").Text = "mpc";
            Call("textBox_MPC_Leave", null, EventArgs.Empty);
            string portable = this.portable.Replace("/" + Environment.MachineName.ToUpper() + "/", "/MPC/");

            // Sent are a.txt, p.jpg and notes.txt. Their sizes, 1 + 1 + 2 bytes, give the 4 B that
            // is checked below.
            Assert.Contains("Files backed up now: 3", BackupNow());
            Assert.Equal("a", File.ReadAllText(portable + "docs/a.txt"));
            Assert.True(File.Exists(portable + "pics/p.jpg") && File.Exists(portable + "notes.txt"));
            Assert.False(File.Exists(portable + "docs/skip.txt") || File.Exists(portable + "other.txt"));
            Assert.Equal("Space used on your device: 4 B", Get<Label>("lblStorageSpace").Text);

            File.WriteAllText(home + "notes.txt", "v2, changed");
            // The write time is pushed a minute ahead so the run sees notes.txt as newer than its
            // copy.
            File.SetLastWriteTimeUtc(home + "notes.txt", DateTime.UtcNow.AddMinutes(1));
            BackupNow();
            Assert.Equal("v2, changed", File.ReadAllText(portable + "notes.txt"));
            // The replaced copy is kept as version 1, in a folder named after the file under
            // .versions and the computer name.
            Assert.Equal("v1", File.ReadAllText(appPath + "portable/alice/.versions/MPC" + appPath + "home/notes.txt/1"));

            ListView list = Get<ListView>("Sch_LV_bkset");
            // Every set entry except pics is selected, then deleted with the confirmation answered
            // Yes. One entry is left, and the tree unchecks the removed items.
            foreach (ListViewItem item in list.Items.Cast<ListViewItem>().Where(i => !i.Text.Contains("pics")))
                item.Selected = true;
            OnDialog<BackupSetDeleteForm>(f => f.DialogResult = DialogResult.Yes);
            Call("Sch_LV_bkset_KeyDown", list, new KeyEventArgs(Keys.Delete));
            Assert.Equal(1, list.Items.Count);
            Assert.Equal(CheckState.Unchecked, ((BaseItem)Child(homeNode, "notes.txt").Tag).IsChecked);
            Assert.Equal(CheckState.Unchecked, ((BaseItem)Child(homeNode, "docs").Tag).IsChecked);
        }

        [Fact]
        public void ItemsCheckedBelowTheRootDriveBackUp()
        {
            File.WriteAllText(home + "docs/a.txt", "a");
            File.WriteAllText(home + "notes.txt", "n");
            TreeViewAdv tree = Get<TreeViewAdv>("_treeView_Local");
            TreeNodeAdv node = Child(tree.Root.Children[0], "/");
            // Trimming the outer slashes lets Split give just the folder names from the root down
            // to home.
            foreach (string name in home.Trim('/').Split('/'))
                node = Child(node, name);
            Check(Child(node, "docs"));
            Check(Child(node, "notes.txt"));
            // Folders are listed with a trailing separator and files without one. Backslashes are
            // turned into slashes, and the entries are sorted before comparing.
            Assert.Equal(new[] { home + "docs/", home + "notes.txt" }, Get<ListView>("Sch_LV_bkset").Items.Cast<ListViewItem>().Select(i => i.Text.Replace('\\', '/')).OrderBy(t => t));
            Assert.Contains("Files backed up now: 2", BackupNow());
            Assert.Equal("a", File.ReadAllText(portable + "docs/a.txt"));
            Assert.Equal("n", File.ReadAllText(portable + "notes.txt"));
        }

        [Fact]
        public void BackupWithNothingSelectedIsRefused()
        {
            string message = null;
            OnDialog<UserControls.MessageBoxForm>(f =>
            {
                message = string.Join(" ", f.Controls.OfType<Label>().Select(l => l.Text));
                f.DialogResult = DialogResult.No;
            });
            Call("pictBackupNow_MouseUp", null, Left);
            Assert.Contains("There are no files / folders selected for backup", message);
            // The refused run makes no portable folder at all.
            Assert.False(Directory.Exists(portable));
        }

        [Fact]
        public void AutomaticSelectionListsAFolderInsideAnotherOnce()
        {
            List<string> special = Get<TreeViewControl>("TVControl").EnumMyFilesSet;
            special.Clear();
            // The list holds home, docs inside home, and a path that does not exist. Only home is
            // expected in the set.
            special.AddRange(new[] { appPath + "home", appPath + "home\\docs", appPath + "missing" });
            // The click asks before filling the set, and the answer is Yes.
            OnDialog<UserControls.MessageBoxForm>(f => f.DialogResult = DialogResult.Yes);
            Call("lbl_WaterMarkBkpset_Click", null, EventArgs.Empty);
            Assert.Equal(new[] { home }, Get<ListView>("Sch_LV_bkset").Items.Cast<ListViewItem>().Select(i => i.Text.Replace('\\', '/')));
        }

        [Fact]
        public void StopEndsTheBackupWithTheFilesSentSoFar()
        {
            // 400 files of 2000 bytes each make sure the many folder is still unsent when the stop
            // lands.
            for (int i = 0; i < 6; i++)
                File.WriteAllText(home + "docs/d" + i + ".txt", "d");
            Directory.CreateDirectory(home + "many");
            for (int i = 0; i < 400; i++)
                File.WriteAllText(home + "many/f" + i + ".txt", new string('x', 2000));
            using (var hold = new BackupHold(home + "hold", portable + "hold"))
            {
                // A dropped folder goes to the top of the set: docs, the hold, many.
                Call("Sch_LV_bkset_DragDrop", null, new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { home + "many", home + "hold", home + "docs" }), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
                // Polls every 20 ms. Once the engine waits on the pipe, the stop is asked first
                // and the pipe is released second, so the run ends right after the pipe.
                var timer = new Timer { Interval = 20 };
                timer.Tick += (s, e) =>
                {
                    if (hold.Reached)
                    {
                        timer.Stop();
                        Call("pictBkpstop_Click", null, EventArgs.Empty);
                        hold.Release();
                    }
                };
                timer.Start();
                string summary = BackupNow();
                // Stops polling even if the hold was never reached.
                timer.Stop();
                // The 6 docs files and the pipe, which is sent empty, give the 7 files counted.
                // many gets nothing.
                Assert.Equal(new[] { 6, 1, 0 }, new[] { Sent("docs"), Sent("hold"), Sent("many") });
                Assert.Contains("Files backed up now: 7", summary);
            }
        }

        [Fact]
        public void SecondBackupSetMadeRenamedAndSwitchedToKeepsItsItems()
        {
            File.WriteAllText(home + "one.txt", "1");
            File.WriteAllText(home + "two.txt", "2");
            ListView list = Get<ListView>("Sch_LV_bkset");
            ComboBox sets = Get<ComboBox>("cmbbox_BackupsetName");
            // Drops one file, by path, onto the set list of whichever set is current.
            Action<string> drop = f => Call("Sch_LV_bkset_DragDrop", null, new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { home + f }), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
            drop("one.txt");
            OnDialog<frmMultipleBackupset>(f =>
            {
                f.Controls.Find("txt_BackupsetName", true)[0].Text = "Work";
                // Fills in the new set's name and invokes its private save handler, which closes
                // the dialog.
                typeof(frmMultipleBackupset).GetMethod("btn_Save_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(f, new object[] { null, EventArgs.Empty });
            });
            Call("pic_BkpsetAdd_MouseUp", null, Left);
            // The new set becomes current with an empty list, and two.txt goes into it.
            Assert.Equal("Work", sets.Text);
            Assert.Equal(0, list.Items.Count);
            drop("two.txt");

            sets.Text = "Office";
            // Typing a name and pressing Enter renames the current set. The stored list shows
            // Office in place of Work.
            Call("cmbbox_BackupsetName_KeyDown", null, new KeyEventArgs(Keys.Enter));
            var names = new List<string>();
            new Util(appPath, appPath).ReadXMLBackupset("alice", ref names, (int)BackupSetType.Backup);
            Assert.Equal(new[] { "Default BackupSet", "Office" }, names);

            // Switching the combo box reloads each set's own items.
            sets.SelectedIndex = sets.FindStringExact("Default BackupSet");
            Assert.Equal(new[] { home + "one.txt" }, list.Items.Cast<ListViewItem>().Select(i => i.Text));
            sets.SelectedIndex = sets.FindStringExact("Office");
            Assert.Equal(new[] { home + "two.txt" }, list.Items.Cast<ListViewItem>().Select(i => i.Text));
        }

        [Fact]
        public void ExcludeListAndSetSizeRules()
        {
            ui.AddItemExcludeList("folder", appPath + "home\\docs");
            ui.RefreshExcludeList();
            // A path below the excluded folder is matched. docs2 only shares the folder's name as
            // a prefix and is not matched.
            Assert.True(ui.GetExcludepartialitem(false, appPath + "home\\docs\\a.txt"));
            Assert.False(ui.GetExcludepartialitem(true, appPath + "home\\docs2"));
            // After removal and a refresh, the path below docs is no longer matched.
            ui.RemoveItemExcludeList("folder", appPath + "home\\docs");
            ui.RefreshExcludeList();
            Assert.False(ui.GetExcludepartialitem(false, appPath + "home\\docs\\a.txt"));

            File.WriteAllText(home + "docs/a.txt", new string('a', 1536));
            Call("Sch_LV_bkset_DragDrop", null, new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { home + "docs" }), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
            // The one 1536-byte file makes up the whole estimated size.
            ui.addFoldersize(home + "docs\\");
            Assert.Equal("Estimated Backup set size: " + ui.FormatSize("1536"), Get<Label>("lblBkpEstTotalSize").Text);
            var item = Get<List<Main_UI.FolderSizeList>>("FolderDataItems").Single();
            // The item's DateTime is the folder's last write time, its digits from year to second
            // read as one long.
            Assert.Equal(Convert.ToInt64(new DirectoryInfo(home + "docs").LastWriteTime.ToString("yyyyMMddHHmmss")), item.DateTime);
        }
    }
}
