/*
 * Drives the log viewer inside a real, shown WinForms form. Each test writes session log files and
 * their index records through Util into a per-test data folder, then calls LoadLogs with a day
 * window. It then checks the list view, the summary and details boxes, the watermark label and
 * profile keys, reaching the viewer's private controls by name through Reflect. The constructor
 * redirects XDG_DATA_HOME before asking Util for the app path and marks the old text logs as
 * already imported; Dispose undoes both. Confirmation and folder dialogs are modal, so Answer
 * replies to them from a timer that runs inside the dialog's own message loop.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using IDComponent.AppResource;
using IDComponent.Log;
using IDComponent.Utility;
using LogViewerControl;
using Xunit;

namespace Backup.Tests
{
    /// <summary>
    /// The Logs tab: a LogViewer in a form over logs written, as the operations write them, to a temp app
    /// path (the local application data folder points into a temp folder for the test).
    /// </summary>
    [Collection("AppPath")]
    public class LogViewerTests : IDisposable
    {
        /// <summary>
        /// A fresh folder per test instance; the GUID in "N" form is 32 hex digits without hyphens,
        /// so runs do not share logs.
        /// </summary>
        private readonly string m_Data = Path.Combine(Path.GetTempPath(), "lvtest" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Saved so Dispose can put the variable back; if it was unset this is null, and setting
        /// null removes it again.
        /// </summary>
        private readonly string m_OldData = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
        private readonly string m_AppPath;
        private readonly Util m_Util;
        private readonly Form m_Form = new Form { Size = new Size(900, 560) };
        private readonly LogViewer m_Viewer = new LogViewer { Dock = DockStyle.Fill };

        public LogViewerTests()
        {
            // Set before Util.GetLocalPath is called below, so the app path it returns is the one
            // under m_Data.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", m_Data);
            ResourceDictionary.Resources.LoadResources(2);
            m_AppPath = Util.GetLocalPath();
            m_Util = new Util(m_AppPath, AppDomain.CurrentDomain.BaseDirectory);
            // The old text logs are imported once; these tests start after that.
            m_Util.WriteUserProfile(m_AppPath + @"IBCOMMON\", ResourceDictionary.Resources.GetResource("IBWINIDRIVEINI"), ResourceDictionary.Resources.GetResource("ELMERAIDRIVE"), "OldLogLoaded", "1");
            // Showing the form creates the window handles before any test loads logs or selects
            // items.
            m_Form.Controls.Add(m_Viewer);
            m_Form.Show();
        }

        public void Dispose()
        {
            // The form and viewer are closed before their data folder is deleted recursively.
            m_Form.Dispose();
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", m_OldData);
            Directory.Delete(m_Data, true);
        }

        /// <summary>Writes a session log under Session\folder and its record in the log index, as the client's WriteLog does.</summary>
        private string WriteLog(string folder, string operation, DateTime start, string text, int files = 2)
        {
            string session = string.Empty;
            Util.CreateTimeStampFile(ref session);
            // CreateTimeStampFile fills the name through ref; six characters of a fresh GUID go in
            // before ".txt", so two logs created within the same stamp still get different names.
            session = session.Replace(".txt", "-" + Guid.NewGuid().ToString("N").Substring(0, 6) + ".txt");
            string dir = m_AppPath + @"IBCOMMON\Session\" + folder + @"\";
            Util.CreateDirStructure(dir);
            File.WriteAllText(dir + session, text, Encoding.Unicode);
            // The record ends two minutes after start, which the first test reads back as
            // 00:02:00, and files becomes the count column, such as 5 for its restore log.
            m_Util.WriteToXMLFile(start, start.AddMinutes(2), "user", session, 1, files, 0, 0, 0, operation, "string");
            return dir + session;
        }

        private static string Log(string details, string summary)
        {
            // No separator is added between the parts, so details and summary must each end in
            // \r\n; Log("a\r\n", "done\r\n") gives six lines, the last one done.
            return "[HEADER:]\r\n[Username: user ]\r\n[DETAILS:]\r\n" + details + "[SUMMARY:]\r\n" + summary;
        }

        private T Field<T>(string name)
        {
            return Reflect.Field<T>(m_Viewer, name);
        }

        private ListView List
        {
            get { return Field<ListViewControl.ListViewControl>("listViewLogs").m_ListViewControl; }
        }

        private string Profile(string key)
        {
            // Starts empty, so a key never written reads back as string.Empty, which the schedule
            // link check relies on.
            string value = string.Empty;
            m_Util.ReadUserProfile(m_AppPath + @"IBCOMMON\", ResourceDictionary.Resources.GetResource("IBWINIDRIVEINI"), ResourceDictionary.Resources.GetResource("ELMERAIDRIVE"), key, ref value);
            return value;
        }

        /// <summary>Runs the click; the modal dialog it opens is answered by the given action.</summary>
        private static void Answer(Action click, Action<Form> answer)
        {
            bool answered = false;
            // A WinForms timer ticks on the UI thread; while click blocks in the modal dialog's
            // message loop, that loop keeps delivering ticks every 100 ms.
            using (Timer timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
                    if (dialog != null)
                    {
                        // Stopped before answering so a later tick cannot answer the same or
                        // another dialog.
                        timer.Stop();
                        answered = true;
                        answer(dialog);
                    }
                };
                timer.Start();
                click();
            }
            // If the click returned without a modal form ever appearing, the tick never found one
            // and this fails.
            Assert.True(answered, "no dialog was shown");
        }

        private static void Press(Form dialog, DialogResult result)
        {
            // Single throws unless the dialog has exactly one FlowLayoutPanel directly on it,
            // holding exactly one button with the wanted result.
            dialog.Controls.OfType<FlowLayoutPanel>().Single().Controls.OfType<Button>().Single(b => b.DialogResult == result).PerformClick();
        }

        [Fact]
        public void ListsTheLogsOfTheLastDaysNewestFirstWithTheirOperationIcons()
        {
            // Four logs: restore an hour ago, archive cleanup one day, backup two days and backup
            // nine days ago; only the last falls outside the seven-day window.
            WriteLog("Backup", "backup", DateTime.Now.AddDays(-2), Log("a\r\n", "done\r\n"));
            WriteLog("Restore", "restore", DateTime.Now.AddHours(-1), Log("a\r\n", "done\r\n"), 5);
            WriteLog("Archive Cleanup", "archive cleanup", DateTime.Now.AddDays(-1), Log("a\r\n", "done\r\n"));
            WriteLog("Backup", "backup", DateTime.Now.AddDays(-9), Log("a\r\n", "done\r\n"));

            m_Viewer.LoadLogs(7);

            // Newest first: restore (-1 h), archive cleanup (-1 d), backup (-2 d).
            Assert.Equal(new[] { "Restore", "Archive Cleanup", "Backup" }, List.Items.Cast<ListViewItem>().Select(i => i.Text));
            Assert.Equal(new[] { 3, 8, 1 }, List.Items.Cast<ListViewItem>().Select(i => i.ImageIndex));
            ListViewItem first = List.Items[0];
            Assert.Equal(new[] { "00:02:00", "Success", "5" }, new[] { first.SubItems[2].Text, first.SubItems[3].Text, first.SubItems[4].Text });
            Assert.False(Field<Label>("lbl_WaterMarkNoItemsFound").Visible);
        }

        [Fact]
        public void ShowsTheSummaryAndDetailsOfTheSelectedLogAndOnlyTheEndOfABigOne()
        {
            // Lines file0.txt to file29999.txt make a details section big enough that only its end
            // is shown.
            string big = string.Concat(Enumerable.Range(0, 30000).Select(i => "/home/user/file" + i + ".txt\r\n"));
            WriteLog("Backup", "backup", DateTime.Now.AddHours(-2), Log(big, "Files considered for backup: 30000\r\n"));
            WriteLog("Backup", "backup", DateTime.Now.AddHours(-1), Log("/home/user/a.txt\r\n", "Files considered for backup: 1\r\n"));

            m_Viewer.LoadLogs(7);

            TabControl tabs = Field<TabControl>("tcLogs");
            // Nothing has been selected yet, but the newer one-file log is already shown after
            // loading.
            Assert.Contains("Files considered for backup: 1", Field<RichTextBox>("rtbSummary").Text);
            // Carriage returns are dropped before comparing; the file list appears under [FILES],
            // with no summary.
            Assert.Equal("[HEADER:]\n[Username: user ]\n[FILES]\n/home/user/a.txt", m_Viewer.rtbDetails.Text.Replace("\r", ""));
            Assert.Equal(new[] { "Summary", "Details" }, tabs.TabPages.Cast<TabPage>().Select(p => p.Text));

            // Clearing first leaves exactly one item selected when the older log is picked.
            List.SelectedItems.Clear();
            List.Items[1].Selected = true;

            Assert.Contains("Files considered for backup: 30000", Field<RichTextBox>("rtbSummary").Text);
            string details = m_Viewer.rtbDetails.Text;
            Assert.EndsWith("/home/user/file29999.txt\n\nView Entire Log", details.Replace("\r", ""));
            Assert.DoesNotContain("[SUMMARY:]", details);
            Assert.DoesNotContain("/home/user/file0.txt", details);
        }

        [Fact]
        public void DeletesTheSelectedLogsAndThenAllOfThem()
        {
            // Sorted newest first the list reads Delete, Restore, Backup, so index 1 is the
            // restore log.
            WriteLog("Backup", "backup", DateTime.Now.AddHours(-3), Log("a\r\n", "done\r\n"));
            WriteLog("Restore", "restore", DateTime.Now.AddHours(-2), Log("a\r\n", "done\r\n"));
            WriteLog("Delete", "delete", DateTime.Now.AddHours(-1), Log("a\r\n", "done\r\n"));
            m_Viewer.LoadLogs(7);
            List.SelectedItems.Clear();
            List.Items[1].Selected = true;

            Answer(() => Field<ToolStripMenuItem>("tsmnuDeleteSelectedLogs").PerformClick(), d => Press(d, DialogResult.Yes));

            Assert.Equal(new[] { "Delete", "Backup" }, List.Items.Cast<ListViewItem>().Select(i => i.Text));
            // Reloading shows the deletion reached the log index, not only the list.
            m_Viewer.LoadLogs(7);
            Assert.Equal(new[] { "Delete", "Backup" }, List.Items.Cast<ListViewItem>().Select(i => i.Text));

            Answer(() => Field<ToolStripMenuItem>("tsmnuDeleteAllLogs").PerformClick(), d => Press(d, DialogResult.No));
            Assert.Equal(2, List.Items.Count);
            Answer(() => Field<ToolStripMenuItem>("tsmnuDeleteAllLogs").PerformClick(), d => Press(d, DialogResult.Yes));

            Assert.Empty(List.Items);
            Assert.True(Field<Label>("lbl_WaterMarkNoItemsFound").Visible);
            // DateTime.MinValue asks the index in Session\LOGXML for every record; none is left.
            Assert.Equal(0, LogManager.Instance.GetLogDetails(m_AppPath + @"IBCOMMON\Session\LOGXML\", DateTime.MinValue).Rows.Count);
        }

        [Fact]
        public void ArchivesTheSelectedLogsToAFolder()
        {
            string restore = WriteLog("Restore", "restore", DateTime.Now.AddHours(-2), Log("a\r\n", "restored\r\n"));
            WriteLog("Backup", "backup", DateTime.Now.AddHours(-1), Log("a\r\n", "done\r\n"));
            string archive = Path.Combine(m_Data, "archive");
            Directory.CreateDirectory(archive);
            m_Viewer.LoadLogs(7);
            List.SelectedItems.Clear();
            List.Items[1].Selected = true;

            // The folder dialog is answered as the user would: the folder chosen, then OK.
            Answer(() => Field<ToolStripMenuItem>("tsmnuArchiveLog").PerformClick(), d =>
            {
                // The folder dialog form keeps its FolderBrowserDialog in a private field: the
                // first instance field whose type is a CommonDialog.
                FieldInfo owner = d.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic).First(f => typeof(CommonDialog).IsAssignableFrom(f.FieldType));
                ((FolderBrowserDialog)owner.GetValue(d)).SelectedPath = archive;
                // Setting DialogResult on the modal form closes it with OK, as a user's choice
                // would.
                d.DialogResult = DialogResult.OK;
            });

            Assert.Equal(new[] { Path.GetFileName(restore) }, Directory.GetFiles(archive).Select(Path.GetFileName));
            Assert.Equal(File.ReadAllBytes(restore), File.ReadAllBytes(Path.Combine(archive, Path.GetFileName(restore))));
        }

        [Fact]
        public void ImportsTheOldTextLogsOnce()
        {
            string session = m_AppPath + @"IBCOMMON\Session\";
            Util.CreateDirStructure(session);
            // Old logs are named by operation word and a local stamp in MM-dd-yyyy HH-mm-ss form,
            // a day old so they fall in the window.
            string stamp = DateTime.Now.AddDays(-1).ToString("MM-dd-yyyy HH-mm-ss");
            File.WriteAllText(session + "Schedule " + stamp + ".txt", "old scheduled backup log");
            File.WriteAllText(session + "Restore " + stamp + ".txt", "old restore log");
            File.WriteAllText(session + "Search " + stamp + ".txt", "old search log");
            // Resets the flag the constructor set, so the next load imports the old logs.
            m_Util.WriteUserProfile(m_AppPath + @"IBCOMMON\", ResourceDictionary.Resources.GetResource("IBWINIDRIVEINI"), ResourceDictionary.Resources.GetResource("ELMERAIDRIVE"), "OldLogLoaded", "0");

            m_Viewer.LoadLogs(7);

            // Sorting makes the check independent of list order; the Schedule file shows as
            // Scheduled Backup.
            Assert.Equal(new[] { "Restore", "Scheduled Backup" }, List.Items.Cast<ListViewItem>().Select(i => i.Text).OrderBy(t => t));
            // Imported files leave the Session folder itself, while the Search file is not
            // imported and stays.
            Assert.Equal(new[] { "Search " + stamp + ".txt" }, Directory.GetFiles(session).Select(Path.GetFileName));
            Assert.Equal("1", Profile("OldLogLoaded"));
            ListViewItem restore = List.Items.Cast<ListViewItem>().Single(i => i.Text == "Restore");
            List.SelectedItems.Clear();
            restore.Selected = true;
            Assert.Equal("old restore log", m_Viewer.rtbDetails.Text);

            File.WriteAllText(session + "Backup " + stamp + ".txt", "another old log");
            // With the flag back at 1, a newly written old-style file is ignored: the count stays
            // 2 and the file stays put.
            m_Viewer.LoadLogs(7);
            Assert.Equal(2, List.Items.Count);
            Assert.True(File.Exists(session + "Backup " + stamp + ".txt"));
        }

        /// <summary>Clicks the summary box on the first character of the link text.</summary>
        private void ClickLink(string link)
        {
            RichTextBox summary = Field<RichTextBox>("rtbSummary");
            // IndexOf(link) + 1 is the link's second character; a missing link gives -1 + 1, the
            // box's first character. The point is nudged 1 px right and 2 px down into the glyph.
            Point at = summary.GetPositionFromCharIndex(summary.Text.IndexOf(link) + 1);
            // OnMouseUp is protected on Control, so it is invoked through reflection to raise
            // MouseUp as a left click would.
            typeof(Control).GetMethod("OnMouseUp", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(summary, new object[] { new MouseEventArgs(MouseButtons.Left, 1, at.X + 1, at.Y + 2, 0) });
        }

        [Fact]
        public void SummaryLinksAskTheTrayForTheExcludedFilesAndTheScheduleScreens()
        {
            WriteLog("Backup", "backup", DateTime.Now.AddHours(-1), Log("a\r\n", "Files considered for backup: 1\r\n" +
                "Some of the files / folders you have chosen may have been excluded from backup. This means that the backup of these particular files / folders will not take place. To view the list of the excluded files / folders, select the 'Preferences' from System Tray.\r\n" +
                "Operation aborted due to scheduled backup cut-off time : 10:00 PM\r\n"));
            m_Viewer.LoadLogs(7);

            ClickLink("Click here to view excluded files / folders.");
            Assert.Equal("1", Profile("WM_PREF_EXCL"));

            // Without scheduled jobs the schedule screen is not asked for.
            Answer(() => ClickLink("Click here to edit the cut-off time."), d => Press(d, DialogResult.OK));
            // The dialog was answered OK and the key stayed unwritten, so Profile returns
            // string.Empty.
            Assert.Equal(string.Empty, Profile("WM_MNGALLSCH"));

            // One scheduled job for Default Backupset in the schedule data file lets the link go
            // ahead.
            m_Util.WriteFile(m_AppPath + @"IBCOMMON\", ResourceDictionary.Resources.GetResource("schDataFile"), "[1]\r\nbksetname=Default Backupset\r\n", Encoding.Unicode);
            // Called without Answer: no modal dialog is expected here, and one would block the
            // test.
            ClickLink("Click here to edit the cut-off time.");
            Assert.Equal("1", Profile("WM_MNGALLSCH"));
        }
    }
}
