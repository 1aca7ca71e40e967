/*
 * Lets the user choose Exchange mailboxes for a brick level backup set, or restore mailboxes from
 * a backup folder, using two overlapping panels in one control. Launch must run first: it creates
 * the Util that every later step uses, checks the server through the shared ExchangeServer, and
 * shows one panel. On the backup side it lists the server's mailboxes and re-checks those saved in
 * the set. Save and Schedule Now both go through SaveBackupSet. A restore runs on a
 * BackgroundWorker that reports one status per mailbox to the list's Status column.
 */
#region

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AdminLibrary;
using IDComponent.AppResource;
using IDComponent.Utility;
using UserControls;

#endregion

namespace AdvanceBackup.Exchange
{
    /// <summary>
    /// Exchange brick level (mailbox) backup / restore. Backup: the mailboxes of the Exchange server are listed, the
    /// checked ones and a local backup location are saved as the set Constants.EXCH_BRICK_BKPSET (content: one
    /// mailbox a line; location: INI key APIEXCHBRICK), which can be scheduled or deleted. Restore: the mailboxes of a
    /// brick level backup folder (one folder each) are listed and the checked ones' items restored to the server.
    /// </summary>
    public class ExchBrickControl : UserControl
    {
        #region Private Members

        /// <summary>
        /// The INI file name and section name. Launch reads and SaveBackupSet writes the
        /// APIEXCHBRICK key with them.
        /// </summary>
        private static string IBWININI = ResourceDictionary.Resources.GetResource("IBWINIDRIVEINI");
        private static string ELMERAIDRIVE = ResourceDictionary.Resources.GetResource("ELMERAIDRIVE");

        /// <summary>
        /// Shared by Launch (version check, mailbox list) and bgRestore_DoWork, which calls it from
        /// the worker thread.
        /// </summary>
        private ExchangeServer objExchangeServer = new ExchangeServer();
        private BackgroundWorker bgRestore;
        /// <summary>
        /// Created in Launch, so the save, delete and restore handlers depend on Launch having run
        /// first.
        /// </summary>
        private Util util;

        private Panel pnlBrickBackup;
        private Label lblBackupTitle;
        private Label lblExchName;
        private ListViewControl.ListViewControl lvwMailboxes;
        private Label lblTempLocation;
        private TextBox txtTempLocation;
        private Button btnBrowseBackup;
        private Button btnSaveBkpset;
        private Button btnDeleteBkpset;
        private Button btnBrickBkpSchNow;

        private Panel pnlBrickRestore;
        private Label lblRestoreTitle;
        private Label lblBackupFolder;
        private TextBox txtBackupFolder;
        private Button btnBrowseRestore;
        private ListViewControl.ListViewControl lvwRestore;
        private Label lblRestoreProgress;
        private Button btnBrickRestore;

        #endregion

        #region Constructor

        /// <summary>
        /// The restore list gets three columns because bgRestore_ProgressChanged writes into
        /// SubItems[2], the Status column.
        /// </summary>
        public ExchBrickControl()
        {
            InitializeComponent();

            lvwMailboxes.m_ListViewControl.Columns.Clear();
            lvwMailboxes.m_ListViewControl.CheckBoxes = true;
            lvwMailboxes.m_ListViewControl.Columns.Add("Mailbox", 600);
            lvwRestore.m_ListViewControl.Columns.Clear();
            lvwRestore.m_ListViewControl.CheckBoxes = true;
            lvwRestore.m_ListViewControl.Columns.Add("Mailbox", 300);
            lvwRestore.m_ListViewControl.Columns.Add("Items", 100);
            lvwRestore.m_ListViewControl.Columns.Add("Status", 200);

            // Progress reporting must be on, or the ReportProgress calls in bgRestore_DoWork
            // throw.
            bgRestore = new BackgroundWorker();
            bgRestore.WorkerReportsProgress = true;
            bgRestore.DoWork += new DoWorkEventHandler(bgRestore_DoWork);
            bgRestore.ProgressChanged += new ProgressChangedEventHandler(bgRestore_ProgressChanged);
            bgRestore.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgRestore_RunWorkerCompleted);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Must be set before Launch, which takes the app data path, exe path and user name from
        /// it.
        /// </summary>
        public AppDetails ApplicationDetails { get; set; }

        /// <summary>
        /// True from the Restore click until the worker completes; Reset also clears it.
        /// </summary>
        public bool IsRestoreInProgress { get; set; }

        public event LaunchScheduleHandler LaunchSchedulerScreen;
        public event RefreshScheduleHandler RefreshSchedulerScreen;

        #endregion

        #region Public Method

        /// <summary>
        /// Returns false if Exchange is not detected, if no mailboxes are found, or if an exception
        /// is thrown. For a restore it only switches panels and returns true without touching
        /// either list.
        /// </summary>
        public bool Launch(bool isBackup)
        {
            try
            {
                // Hidden first; they become visible again only when the stored set is found below.
                btnSaveBkpset.Visible = false;
                btnDeleteBkpset.Visible = false;
                util = new Util(ApplicationDetails.AppDataPath, ApplicationDetails.ExePath);
                objExchangeServer.GetExchangeVersionInfo();
                // A zero version or a zero IsExchange result both count as no Exchange installed.
                if (objExchangeServer.sExchangeVersion == 0 || objExchangeServer.IsExchange() == 0)
                {
                    MessageBoxForm.Show("Unable to continue with the Exchange Server backup / restore operation. Ensure that Exchange Server is installed on your computer.");
                    return false;
                }
                IsRestoreInProgress = false;
                if (!isBackup)
                {
                    pnlBrickRestore.BringToFront();
                    pnlBrickRestore.Visible = true;
                    pnlBrickBackup.Visible = false;
                    return true;
                }

                pnlBrickBackup.BringToFront();
                pnlBrickBackup.Visible = true;
                pnlBrickRestore.Visible = false;
                // Cleared on every launch so that mailboxes are not listed twice.
                lvwMailboxes.m_ListViewControl.Items.Clear();
                string servername = string.Empty;
                Hashtable mailboxes = new Hashtable();
                // Fills the server name and the hashtable; the key EXCHMailboxNames holds all
                // names in one string.
                objExchangeServer.FillMailboxes(ref servername, ref mailboxes);
                lblExchName.Text = "MS Exchange Server: " + servername;
                if (mailboxes["EXCHMailboxNames"] == null)
                {
                    MessageBoxForm.Show("No mailboxes were found on the Exchange Server.");
                    return false;
                }
                // Names are separated by the backspace character, and empty entries are dropped:
                // "A\bB\b" gives A and B.
                foreach (string mailbox in mailboxes["EXCHMailboxNames"].ToString().Split(new char[] { '\b' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    lvwMailboxes.m_ListViewControl.Items.Add(mailbox);
                }

                // The stored set: its location from the INI and its mailboxes checked again.
                string location = string.Empty;
                util.ReadUserProfile(string.Format("{0}\\{1}", ApplicationDetails.AppDataPath, ResourceDictionary.Resources.GetResource("IBCOMMON")), "\\" + IBWININI, ELMERAIDRIVE, "APIEXCHBRICK", ref location);
                txtTempLocation.Text = location;
                List<string> backupsets = new List<string>();
                // Loads the names of this user's backup sets of the Backupset type, so the code
                // can tell whether the brick level set exists.
                util.ReadXMLBackupset(ApplicationDetails.UserName, ref backupsets, System.Convert.ToInt32(BackupSetType.Backupset));
                if (backupsets.Contains(Constants.EXCH_BRICK_BKPSET))
                {
                    btnSaveBkpset.Visible = true;
                    btnDeleteBkpset.Visible = true;
                    List<string> saved = new List<string>();
                    util.ReadBackupSetContent(Constants.EXCH_BRICK_BKPSET, ApplicationDetails.UserName, ref saved);
                    foreach (ListViewItem item in lvwMailboxes.m_ListViewControl.Items)
                    {
                        // Exact, case-sensitive match. Listed mailboxes that are not in the saved
                        // content are unchecked, and saved names no longer on the server are
                        // ignored.
                        item.Checked = saved.Contains(item.Text);
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                util.Write_Trace("Error in ExchBrickControl Launch. Reason : " + ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Clears lists, paths and the restore flag, but leaves panel visibility and the
        /// Save/Delete buttons as they are.
        /// </summary>
        public void Reset()
        {
            lvwMailboxes.m_ListViewControl.Items.Clear();
            lvwRestore.m_ListViewControl.Items.Clear();
            txtTempLocation.Text = string.Empty;
            txtBackupFolder.Text = string.Empty;
            lblRestoreProgress.Visible = false;
            IsRestoreInProgress = false;
        }

        #endregion

        #region Private Method

        /// <summary>
        /// Checks run in order: location first, then at least one checked mailbox. Then the
        /// location goes to the INI, and after that the set entry and its content. Because of the
        /// short-circuit ||, the content is not written if the set entry fails; the INI write stays
        /// either way.
        /// </summary>
        private bool SaveBackupSet()
        {
            try
            {
                if (txtTempLocation.Text.Trim() == string.Empty)
                {
                    MessageBoxForm.Show("Select a location for Exchange brick level backup.");
                    return false;
                }
                // Only the text of the checked rows, in list order.
                string[] mailboxes = (from item in lvwMailboxes.m_ListViewControl.CheckedItems.Cast<ListViewItem>() select item.Text).ToArray();
                if (mailboxes.Length == 0)
                {
                    MessageBoxForm.Show("Select the mailboxes for backup.");
                    return false;
                }
                util.WriteUserProfile(string.Format("{0}\\{1}", ApplicationDetails.AppDataPath, ResourceDictionary.Resources.GetResource("IBCOMMON")), "\\" + IBWININI, ELMERAIDRIVE, "APIEXCHBRICK", txtTempLocation.Text.Trim());
                // The content is one mailbox per line, so ["A","B"] becomes "A\r\nB", which
                // ReadBackupSetContent in Launch reads back.
                if (!util.WriteBackupSetXML(Constants.EXCH_BRICK_BKPSET, ApplicationDetails.UserName, BackupSetType.Backupset)
                    || !util.WriteBackupSetContent(Constants.EXCH_BRICK_BKPSET, ApplicationDetails.UserName, string.Join("\r\n", mailboxes)))
                {
                    MessageBoxForm.Show("Error while writing backupset");
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                util.Write_Trace("Error in ExchBrickControl SaveBackupSet. Reason : " + ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// The scheduler is raised only after a successful save, and only if a handler is attached.
        /// </summary>
        private void btnBrickBkpSchNow_Click(object sender, EventArgs e)
        {
            if (SaveBackupSet() && LaunchSchedulerScreen != null)
            {
                LaunchSchedulerScreen(new ScheduleEventArgs { BackupSet = Constants.EXCH_BRICK_BKPSET });
            }
        }

        private void btnSaveBkpset_Click(object sender, EventArgs e)
        {
            if (SaveBackupSet())
            {
                MessageBoxForm.Show("Backupset content saved successfully.");
            }
        }

        /// <summary>
        /// After a Yes and a successful removal, it unchecks all mailboxes, clears the location
        /// box, hides Save/Delete and asks the scheduler screen to refresh. If the removal fails,
        /// the screen is left unchanged.
        /// </summary>
        private void btnDeleteBkpset_Click(object sender, EventArgs e)
        {
            if (MessageBoxForm.Show(Util.GetMsg("Do you want to delete '{0}' ?\n\nNote: On deleting the backup set, the scheduled job for this backup set will also be deleted.",
                Constants.EXCH_BRICK_BKPSET), string.Empty, MessageBoxFormButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }
            if (util.RemoveBackupSet(Constants.EXCH_BRICK_BKPSET, BackupSetType.Backupset, ApplicationDetails.UserName))
            {
                foreach (ListViewItem item in lvwMailboxes.m_ListViewControl.CheckedItems)
                {
                    item.Checked = false;
                }
                txtTempLocation.Text = string.Empty;
                btnDeleteBkpset.Visible = false;
                btnSaveBkpset.Visible = false;
                if (RefreshSchedulerScreen != null)
                {
                    RefreshSchedulerScreen();
                }
            }
        }

        private void btnBrowseBackup_Click(object sender, EventArgs e)
        {
            LocalFolderBrowseDialog ibform = new LocalFolderBrowseDialog();
            ibform.Caption = "Select the local backup location";
            if (ibform.ShowDialog() == DialogResult.OK)
            {
                txtTempLocation.Text = ibform.SelectedFolder;
            }
        }

        /// <summary>Lists the mailboxes of the chosen brick level backup folder (its subfolders) with their item count.</summary>
        private void btnBrowseRestore_Click(object sender, EventArgs e)
        {
            // Each subfolder of the chosen folder becomes one mailbox row.
            LocalFolderBrowseDialog ibform = new LocalFolderBrowseDialog();
            ibform.Caption = "Select the Exchange brick level backup folder";
            if (ibform.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            txtBackupFolder.Text = ibform.SelectedFolder;
            lvwRestore.m_ListViewControl.Items.Clear();
            // Sorted by full path, which puts the rows in folder-name order because they share one
            // parent.
            foreach (string folder in Directory.GetDirectories(ibform.SelectedFolder).OrderBy(f => f))
            {
                ListViewItem item = new ListViewItem(Path.GetFileName(folder));
                // The Items column counts every file under the mailbox folder, including all
                // nested subfolders.
                item.SubItems.Add(Directory.GetFiles(folder, "*", SearchOption.AllDirectories).Length.ToString());
                // An empty Status cell, so SubItems[2] exists before any progress arrives.
                item.SubItems.Add(string.Empty);
                lvwRestore.m_ListViewControl.Items.Add(item);
            }
            // Shown only when the chosen folder has no subfolders.
            if (lvwRestore.m_ListViewControl.Items.Count == 0)
            {
                MessageBoxForm.Show("The selected folder holds no mailbox backup.");
            }
        }

        /// <summary>
        /// The names are collected here on the UI thread because the worker must not read controls.
        /// </summary>
        private void btnBrickRestore_Click(object sender, EventArgs e)
        {
            List<string> mailboxes = (from item in lvwRestore.m_ListViewControl.CheckedItems.Cast<ListViewItem>() select item.Text).ToList();
            if (mailboxes.Count == 0)
            {
                MessageBoxForm.Show("Select the mailboxes to restore to your Exchange server.");
                return;
            }
            IsRestoreInProgress = true;
            lblRestoreProgress.Visible = true;
            // Disabling the button keeps a second click from calling RunWorkerAsync while the
            // worker is busy, which would throw.
            btnBrickRestore.Enabled = false;
            // The argument array is [backup folder, mailbox names], unpacked in that order by
            // bgRestore_DoWork.
            bgRestore.RunWorkerAsync(new object[] { txtBackupFolder.Text.Trim(), mailboxes });
        }

        /// <summary>
        /// Restores the mailboxes one at a time. restored starts at -1, so a thrown exception
        /// counts as a failure. With results 5 and -1, the rows read "Restored 5 item(s)" and
        /// "Failed", and the result is false.
        /// </summary>
        private void bgRestore_DoWork(object sender, DoWorkEventArgs e)
        {
            object[] args = (object[])e.Argument;
            bool allRestored = true;
            foreach (string mailbox in (List<string>)args[1])
            {
                int restored = -1;
                try
                {
                    restored = objExchangeServer.RestoreMailboxItems(mailbox, args[0].ToString());
                }
                catch (Exception ex)
                {
                    util.Write_Trace("Error in ExchBrickControl restore of " + mailbox + ". Reason : " + ex.ToString());
                }
                allRestored &= restored >= 0;
                // The percentage is always 0; only the [name, status] pair carries information.
                bgRestore.ReportProgress(0, new object[] { mailbox, restored < 0 ? "Failed" : string.Format("Restored {0} item(s)", restored) });
            }
            e.Result = allRestored;
        }

        /// <summary>
        /// Runs on the UI thread. Every row whose text equals the reported mailbox name gets the
        /// status.
        /// </summary>
        private void bgRestore_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            object[] status = (object[])e.UserState;
            foreach (ListViewItem item in lvwRestore.m_ListViewControl.Items)
            {
                if (item.Text == status[0].ToString())
                {
                    item.SubItems[2].Text = status[1].ToString();
                }
            }
        }

        /// <summary>
        /// e.Error is checked first because reading e.Result throws when DoWork ended with an
        /// exception. That case shows the failure message.
        /// </summary>
        private void bgRestore_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            IsRestoreInProgress = false;
            lblRestoreProgress.Visible = false;
            btnBrickRestore.Enabled = true;
            if (e.Error == null && (bool)e.Result)
            {
                MessageBoxForm.Show("Successfully completed the Exchange brick level restore operation.");
            }
            else
            {
                MessageBoxForm.Show("Restore operation has failed for one or more mailboxes. Make sure that the mailboxes exist on the MS Exchange Server.");
            }
        }

        #endregion

        #region Component Designer generated code

        private void InitializeComponent()
        {
            // The size comes first: the anchored panels keep their distance to the edges of this size.
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "ExchBrickControl";
            this.Size = new Size(703, 478);
            Font bold = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Pixel);
            this.pnlBrickBackup = NewPanel();
            this.lblBackupTitle = NewLabel(pnlBrickBackup, "Select the mailboxes to be backed up to your account", 22, 21, bold);
            this.lblExchName = NewLabel(pnlBrickBackup, "MS Exchange Server:", 22, 47, bold);
            this.lvwMailboxes = NewList(pnlBrickBackup, 72, 280);
            this.lblTempLocation = NewLabel(pnlBrickBackup, "Exchange brick level local backup location", 22, 368, null);
            this.lblTempLocation.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.txtTempLocation = new TextBox() { Location = new Point(260, 365), Size = new Size(340, 20), Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right };
            this.pnlBrickBackup.Controls.Add(this.txtTempLocation);
            this.btnBrowseBackup = NewButton(pnlBrickBackup, "...", 606, 363, 54, AnchorStyles.Bottom | AnchorStyles.Right, btnBrowseBackup_Click);
            this.btnSaveBkpset = NewButton(pnlBrickBackup, "Save", 24, 400, 93, AnchorStyles.Bottom | AnchorStyles.Left, btnSaveBkpset_Click);
            this.btnDeleteBkpset = NewButton(pnlBrickBackup, "Delete Backupset", 122, 400, 148, AnchorStyles.Bottom | AnchorStyles.Left, btnDeleteBkpset_Click);
            this.btnBrickBkpSchNow = NewButton(pnlBrickBackup, "Schedule Now", 542, 400, 118, AnchorStyles.Bottom | AnchorStyles.Right, btnBrickBkpSchNow_Click);

            this.pnlBrickRestore = NewPanel();
            this.lblRestoreTitle = NewLabel(pnlBrickRestore, "Select the mailboxes to be restored to your Exchange server", 22, 21, bold);
            this.lblBackupFolder = NewLabel(pnlBrickRestore, "Select the Exchange brick level backup folder", 22, 50, null);
            this.txtBackupFolder = new TextBox() { Location = new Point(280, 47), Size = new Size(320, 20), ReadOnly = true, Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right };
            this.pnlBrickRestore.Controls.Add(this.txtBackupFolder);
            this.btnBrowseRestore = NewButton(pnlBrickRestore, "...", 606, 45, 54, AnchorStyles.Top | AnchorStyles.Right, btnBrowseRestore_Click);
            this.lvwRestore = NewList(pnlBrickRestore, 80, 300);
            this.lblRestoreProgress = NewLabel(pnlBrickRestore, "Restore operation is in progress, please wait ...", 22, 405, null);
            this.lblRestoreProgress.Visible = false;
            this.lblRestoreProgress.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnBrickRestore = NewButton(pnlBrickRestore, "&Restore", 542, 400, 118, AnchorStyles.Bottom | AnchorStyles.Right, btnBrickRestore_Click);

            this.Controls.Add(this.pnlBrickRestore);
            this.Controls.Add(this.pnlBrickBackup);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Both panels get the same bounds, so they overlap; Launch decides which is visible. The
        /// margins inside the 703x478 control are 12 on the right and 16 at the bottom, which
        /// anchoring keeps.
        /// </summary>
        private Panel NewPanel()
        {
            return new Panel()
            {
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
                BackColor = Color.FromArgb(235, 239, 246),
                Location = new Point(14, 9),
                Size = new Size(677, 453)
            };
        }

        /// <summary>
        /// With a null font the label keeps the font it inherits from the panel.
        /// </summary>
        private Label NewLabel(Panel panel, string text, int x, int y, Font font)
        {
            Label label = new Label() { AutoSize = true, Text = text, Location = new Point(x, y) };
            if (font != null)
            {
                label.Font = font;
            }
            panel.Controls.Add(label);
            return label;
        }

        /// <summary>
        /// Starts at x 24 with width 636, so the right edge is 660, the same as the right-hand
        /// buttons (606+54 and 542+118).
        /// </summary>
        private ListViewControl.ListViewControl NewList(Panel panel, int y, int height)
        {
            ListViewControl.ListViewControl list = new ListViewControl.ListViewControl()
            {
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
                Location = new Point(24, y),
                Size = new Size(636, height)
            };
            panel.Controls.Add(list);
            return list;
        }

        /// <summary>
        /// The click handler is wired here, so InitializeComponent passes each handler along with
        /// the button's layout.
        /// </summary>
        private Button NewButton(Panel panel, string text, int x, int y, int width, AnchorStyles anchor, EventHandler click)
        {
            Button button = new Button()
            {
                Text = text,
                Location = new Point(x, y),
                Size = new Size(width, 33),
                Anchor = anchor,
                FlatStyle = FlatStyle.Flat,
                BackColor = Color.FromArgb(57, 107, 168),
                ForeColor = SystemColors.Window,
                Font = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Pixel)
            };
            button.FlatAppearance.BorderSize = 0;
            button.Click += click;
            panel.Controls.Add(button);
            return button;
        }

        #endregion
    }
}
