/*
 * Shows one of two panels, picked by Launch: a backup screen over the SharePoint farm or a restore
 * screen over a backup folder, both through one Sharepoint object that Launch creates. On the
 * backup side, Launch loads the saved set's location and site list and adds the web applications.
 * Each tree node loads its children only when first expanded, through a blank placeholder child.
 * Save writes the checked webs to the set's XML entry and a Unicode data file; Schedule now saves
 * and then raises LaunchSchedulerScreen. On the restore side, a folder's spbackup.ini fills the
 * tree and every farm web fills the destination list. Restore now passes the checked items to a
 * BackgroundWorker, which restores each one and reports when it finishes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using IDComponent.Utility;
using SharepointLib;
using UserControls;

namespace AdvanceBackup.SharePoint
{
    /// <summary>
    /// The SharePoint tile, over SharepointLib. Backup: the farm as a tree (web applications, site collections,
    /// subsites), the checked sites (a checked web brings its subsites) and a local backup folder saved as the
    /// SHP_BKPSET backup set (its data file holds "LocalPath=" and one site URL a line), scheduled through the host. Restore: a backup folder (its
    /// spbackup.ini) opened as the restore tree, and the checked sites and items restored into a web of the farm.
    /// </summary>
    public class SharePointControl : UserControl
    {
        /// <summary>What a tree node stands for: the library's node, the backup site it is in and its path there.</summary>
        private class NodeInfo
        {
            public SPNode Node;
            /// <summary>
            /// Null on the farm tree; on the restore tree, the Text of the top backup node, which
            /// all of its descendants inherit.
            /// </summary>
            public string Site;
            /// <summary>
            /// Null on the farm tree; empty for a top restore node, then the child texts joined
            /// with "/", e.g. "Lists", then "Lists/Tasks".
            /// </summary>
            public string Path;
        }

        private readonly Panel pnlBackup, pnlRestore;
        private readonly TreeView tvwFarm, tvwBackup;
        private readonly TextBox txtBkpLocation, txtBackupFolder;
        private readonly ComboBox cmbDestination;
        private readonly Button btnSchNow, btnSaveBkpset, btnDeleteBkpset, btnRestore, btnViewLog;
        private readonly Label lblRestoreProgress;
        private readonly BackgroundWorker bgRestore;
        /// <summary>
        /// Created by Launch after the version check; the expand handlers, AddWebUrls,
        /// LoadBackupFolder and the restore worker all depend on it.
        /// </summary>
        private Sharepoint sp;
        /// <summary>
        /// URLs of the saved set; a farm node whose URL is listed starts checked when its parent is
        /// expanded. Launch and Save replace it, and Delete clears it.
        /// </summary>
        private List<string> savedSites = new List<string>();

        public event LaunchScheduleHandler LaunchSchedulerScreen;
        public event RefreshScheduleHandler RefreshSchedulerScreen;

        public AppDetails ApplicationDetails { get; set; }
        /// <summary>
        /// True from the start of a restore until its completion handler runs; Launch and Reset
        /// also clear it.
        /// </summary>
        public bool IsRestoreInProgress { get; set; }

        /// <summary>
        /// Kept under StartupPath, not AppDataPath; the worker deletes it before each run, and View
        /// log opens it with the shell's file association.
        /// </summary>
        private static string RestoreLog
        {
            get { return Application.StartupPath + "\\IBCOMMON\\IBShareptrestore.txt"; }
        }

        public SharePointControl()
        {
            BackColor = Color.FromArgb(234, 241, 248);
            pnlBackup = new Panel() { Dock = DockStyle.Fill, Visible = false };
            tvwFarm = new TreeView() { CheckBoxes = true, Location = new Point(20, 40), Size = new Size(640, 300) };
            tvwFarm.BeforeExpand += tvwFarm_BeforeExpand;
            // Action is Unknown for checks made by code, so only a user click cascades; the
            // assignments made by CheckChildren don't start a cascade of their own, and the method
            // recurses itself instead.
            tvwFarm.AfterCheck += (s, e) => { if (e.Action != TreeViewAction.Unknown) CheckChildren(e.Node); };
            txtBkpLocation = new TextBox() { Location = new Point(180, 356), Width = 380, ReadOnly = true };
            var btnBrowseBkp = new Button() { Text = "Browse...", Location = new Point(570, 354), Width = 90 };
            btnBrowseBkp.Click += btnBrowseBkp_Click;
            btnSchNow = new Button() { Text = "Schedule now", Location = new Point(20, 396), Width = 120 };
            btnSchNow.Click += btnSchNow_Click;
            btnSaveBkpset = new Button() { Text = "Save", Location = new Point(150, 396), Width = 90 };
            btnSaveBkpset.Click += (s, e) => { if (SaveBackupSet()) MessageBoxForm.Show("Backupset content saved successfully."); };
            btnDeleteBkpset = new Button() { Text = "Delete", Location = new Point(250, 396), Width = 90 };
            btnDeleteBkpset.Click += btnDeleteBkpset_Click;
            pnlBackup.Controls.AddRange(new Control[] {
                new Label() { Text = "Select the SharePoint sites to back up", Location = new Point(20, 14), AutoSize = true }, tvwFarm,
                new Label() { Text = "Local backup location", Location = new Point(20, 359), AutoSize = true }, txtBkpLocation, btnBrowseBkp,
                btnSchNow, btnSaveBkpset, btnDeleteBkpset });

            pnlRestore = new Panel() { Dock = DockStyle.Fill, Visible = false };
            txtBackupFolder = new TextBox() { Location = new Point(180, 14), Width = 380, ReadOnly = true };
            var btnBrowseRst = new Button() { Text = "Browse...", Location = new Point(570, 12), Width = 90 };
            btnBrowseRst.Click += (s, e) => { string folder = BrowseBackupFolder(); if (folder != null) LoadBackupFolder(folder); };
            tvwBackup = new TreeView() { CheckBoxes = true, Location = new Point(20, 46), Size = new Size(640, 290) };
            tvwBackup.BeforeExpand += tvwBackup_BeforeExpand;
            tvwBackup.AfterCheck += (s, e) => { if (e.Action != TreeViewAction.Unknown) CheckChildren(e.Node); };
            cmbDestination = new ComboBox() { Location = new Point(180, 352), Width = 480 };
            btnRestore = new Button() { Text = "Restore now", Location = new Point(20, 392), Width = 120 };
            btnRestore.Click += btnRestore_Click;
            btnViewLog = new Button() { Text = "View log", Location = new Point(150, 392), Width = 90, Visible = false };
            // A failure to open the log is only traced, with no message to the user.
            btnViewLog.Click += (s, e) => { try { if (File.Exists(RestoreLog)) Process.Start(RestoreLog); } catch (Exception ex) { NewUtil().Write_Trace("View log. Reason : " + ex.ToString()); } };
            lblRestoreProgress = new Label() { Text = "Restore in progress...", Location = new Point(260, 397), AutoSize = true, Visible = false };
            pnlRestore.Controls.AddRange(new Control[] {
                new Label() { Text = "SharePoint backup folder", Location = new Point(20, 17), AutoSize = true }, txtBackupFolder, btnBrowseRst, tvwBackup,
                new Label() { Text = "Restore into the web", Location = new Point(20, 355), AutoSize = true }, cmbDestination,
                btnRestore, btnViewLog, lblRestoreProgress });
            Controls.Add(pnlBackup);
            Controls.Add(pnlRestore);

            // Created on the UI thread, so its completion handler runs there and can touch the
            // controls.
            bgRestore = new BackgroundWorker();
            bgRestore.DoWork += bgRestore_DoWork;
            bgRestore.RunWorkerCompleted += bgRestore_RunWorkerCompleted;
        }

        private Util NewUtil()
        {
            // A new Util on each call, built from ApplicationDetails, which must be set before any
            // method that calls this runs.
            return new Util(ApplicationDetails.AppDataPath, ApplicationDetails.ExePath);
        }

        /// <summary>
        /// Opens the backup screen on the farm, or the restore screen on a backup folder the user picks; false
        /// (nothing shown) when no SharePoint server is found, the folder pick is cancelled or it holds no backup.
        /// </summary>
        public bool Launch(bool isBackup)
        {
            try
            {
                // The folder that holds RestoreLog.
                Directory.CreateDirectory(Application.StartupPath + "\\IBCOMMON");
                int version = 0;
                // A false result stops here; the version number it fills isn't used further.
                if (!Sharepoint.GetSharePointVersion(ref version))
                {
                    MessageBoxForm.Show("Unable to continue with the operation. Ensure that MS SharePoint Server 2007 / 2010 is installed on your computer.");
                    return false;
                }
                sp = new Sharepoint();
                IsRestoreInProgress = false;
                if (isBackup)
                {
                    // Missing or wrongly typed "LocalPath" and "Databases" entries become an empty
                    // text and an empty list through the as and ?? casts.
                    var content = NewUtil().GetSQLBackupsetContent(ApplicationDetails.UserName, Constants.SHP_BKPSET);
                    txtBkpLocation.Text = content["LocalPath"] as string ?? string.Empty;
                    savedSites = new List<string>(content["Databases"] as string[] ?? new string[0]);
                    tvwFarm.Nodes.Clear();
                    foreach (SPNode app in sp.GetWebApplications())
                        AddNode(tvwFarm.Nodes, app, null, null).Expand();
                    var sets = new List<string>();
                    NewUtil().ReadXMLBackupset(ApplicationDetails.UserName, ref sets, (int)BackupSetType.SHAREPOINT);
                    // Save and Delete appear only when the set exists among the SHAREPOINT sets;
                    // Schedule now, which saves first, is always shown.
                    btnSaveBkpset.Visible = btnDeleteBkpset.Visible = sets.Contains(Constants.SHP_BKPSET);
                }
                else
                {
                    string folder = BrowseBackupFolder();
                    // A cancelled pick or an empty folder returns before any panel changes, and
                    // LoadBackupFolder leaves the restore tree as it was.
                    if (folder == null || !LoadBackupFolder(folder))
                        return false;
                    cmbDestination.Items.Clear();
                    // Lists each site collection of every web application, and through AddWebUrls
                    // all of their subsites, as destinations.
                    foreach (SPNode app in sp.GetWebApplications())
                        foreach (SPNode site in sp.GetWebSites(app.Tag))
                            AddWebUrls(site);
                    btnViewLog.Visible = false;
                }
                // Only one of the two panels is visible at a time.
                pnlBackup.Visible = isBackup;
                pnlRestore.Visible = !isBackup;
                Visible = true;
                BringToFront();
                return true;
            }
            catch (Exception ex)
            {
                // Any exception while reading the farm ends the launch with a trace, a message and
                // false.
                NewUtil().Write_Trace("Error in SharePoint Launch. Reason : " + ex.ToString());
                MessageBoxForm.Show("Unable to read the SharePoint farm.");
                return false;
            }
        }

        /// <summary>Clears both screens.</summary>
        public void Reset()
        {
            tvwFarm.Nodes.Clear();
            tvwBackup.Nodes.Clear();
            // Clearing the combo's Text leaves its Items in place; savedSites and sp aren't
            // touched.
            txtBkpLocation.Text = txtBackupFolder.Text = cmbDestination.Text = string.Empty;
            btnViewLog.Visible = lblRestoreProgress.Visible = false;
            IsRestoreInProgress = false;
        }

        private static string UrlOf(SPNode node)
        {
            // The text before the first space, e.g. "A B" gives "A"; a text with no space is
            // returned whole.
            return node.Text.Split(' ')[0];
        }

        private TreeNode AddNode(TreeNodeCollection nodes, SPNode spNode, string site, string path)
        {
            TreeNode node = nodes.Add(spNode.Text);
            node.Tag = new NodeInfo() { Node = spNode, Site = site, Path = path };
            // The blank child shows the expand glyph and marks the node as not yet loaded. Web
            // applications always get one, even when HasChildren is false.
            if (spNode.HasChildren || spNode.Type == SPNodeType.WEBAPP)
                node.Nodes.Add(string.Empty);
            return node;
        }

        private static void CheckChildren(TreeNode node)
        {
            foreach (TreeNode child in node.Nodes)
            {
                // The placeholder has a null Tag and stays unchecked; children loaded later copy
                // the parent's check in the BeforeExpand handlers.
                if (child.Tag == null)
                    continue;
                child.Checked = node.Checked;
                CheckChildren(child);
            }
        }

        /// <summary>Fills a farm node: a web application with its site collections, a web with its subsites.</summary>
        private void tvwFarm_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            // Only a node whose sole child is the placeholder is loaded; a loaded node with one
            // real child has a non-null Tag and isn't reloaded.
            if (e.Node.Nodes.Count != 1 || e.Node.Nodes[0].Tag != null)
                return;
            e.Node.Nodes.Clear();
            SPNode spNode = ((NodeInfo)e.Node.Tag).Node;
            // A web application's children are its site collections, and a web's children are its
            // subsites, both looked up by the library node's Tag.
            List<SPNode> children = spNode.Type == SPNodeType.WEBAPP ? sp.GetWebSites(spNode.Tag) : sp.GetSPSites(spNode.Tag);
            foreach (SPNode child in children)
            {
                TreeNode node = AddNode(e.Node.Nodes, child, null, null);
                // A saved URL is checked even when its parent isn't; this assignment is made by
                // code, so it doesn't cascade.
                node.Checked = e.Node.Checked || savedSites.Contains(UrlOf(child));
            }
        }

        /// <summary>Fills a restore node: a backup site with its content, a folder of it with its items.</summary>
        private void tvwBackup_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            if (e.Node.Nodes.Count != 1 || e.Node.Nodes[0].Tag != null)
                return;
            e.Node.Nodes.Clear();
            var info = (NodeInfo)e.Node.Tag;
            foreach (SPNode child in sp.GetNodeData(info.Node, info.Path, txtBackupFolder.Text))
            {
                // The Replace collapses a doubled slash, e.g. a parent "Lists/" and a child
                // "Tasks" give "Lists//Tasks", which becomes "Lists/Tasks".
                string path = info.Path == string.Empty ? child.Text : (info.Path + "/" + child.Text).Replace("//", "/");
                AddNode(e.Node.Nodes, child, info.Site, path).Checked = e.Node.Checked;
            }
        }

        private void AddWebUrls(SPNode web)
        {
            cmbDestination.Items.Add(UrlOf(web));
            // Depth first: each web is listed before its subsites.
            foreach (SPNode sub in sp.GetSPSites(web.Tag))
                AddWebUrls(sub);
        }

        private string BrowseBackupFolder()
        {
            var browse = new LocalFolderBrowseDialog() { Caption = "Select the SharePoint backup folder" };
            // Null for any result other than OK.
            return browse.ShowDialog() == DialogResult.OK ? browse.SelectedFolder : null;
        }

        /// <summary>Opens the backup folder's spbackup.ini as the restore tree; false with a message when it holds no backup.</summary>
        private bool LoadBackupFolder(string folder)
        {
            // A missing ini file counts as an empty backup, so both cases get the same message.
            List<SPNode> sites = File.Exists(folder + "\\spbackup.ini") ? sp.ParseBackupData(folder + "\\spbackup.ini") : new List<SPNode>();
            if (sites.Count == 0)
            {
                MessageBoxForm.Show("The selected folder holds no SharePoint backup data.");
                return false;
            }
            txtBackupFolder.Text = folder;
            tvwBackup.Nodes.Clear();
            foreach (SPNode site in sites)
                AddNode(tvwBackup.Nodes, site, site.Text, string.Empty);
            return true;
        }

        private void btnBrowseBkp_Click(object sender, EventArgs e)
        {
            var browse = new LocalFolderBrowseDialog() { Caption = "Select the local backup location" };
            if (browse.ShowDialog() == DialogResult.OK)
                txtBkpLocation.Text = browse.SelectedFolder.Trim();
        }

        /// <summary>
        /// Pre-order walk: a parent comes before its children. Children of unchecked nodes are
        /// visited too, and placeholders are skipped.
        /// </summary>
        private static IEnumerable<TreeNode> CheckedNodes(TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                if (node.Checked && node.Tag != null)
                    yield return node;
                foreach (TreeNode child in CheckedNodes(node.Nodes))
                    yield return child;
            }
        }

        /// <summary>Saves the checked sites and the backup location as the SHP_BKPSET set; false with a message when either is missing.</summary>
        private bool SaveBackupSet()
        {
            Util util = NewUtil();
            try
            {
                // A checked web brings its subsites, so only the checked webs below no checked web are listed.
                List<string> sites = CheckedNodes(tvwFarm.Nodes).Where(n => n.Parent == null || !n.Parent.Checked || ((NodeInfo)n.Parent.Tag).Node.Type == SPNodeType.WEBAPP)
                    .Select(n => ((NodeInfo)n.Tag).Node).Where(n => n.Type == SPNodeType.WEBSITE).Select(UrlOf).Distinct().ToList();
                // E.g. with web application A, its site collection S and S's subsite T all
                // checked, S is kept because its parent is a web application, T is dropped because
                // S is checked, and A is dropped because it isn't a WEBSITE.
                if (sites.Count == 0)
                {
                    MessageBoxForm.Show("Select the SharePoint sites to back up.");
                    return false;
                }
                if (string.IsNullOrEmpty(txtBkpLocation.Text))
                {
                    MessageBoxForm.Show("Select a location for SharePoint backup operation.");
                    return false;
                }
                // "LocalPath=" plus the folder, then one URL a line, with CRLF separators and no
                // trailing newline.
                string content = "LocalPath=" + txtBkpLocation.Text + "\r\n" + string.Join("\r\n", sites.ToArray());
                // AppDataPath is joined without a separator, so it has to end in one.
                string dir = ApplicationDetails.AppDataPath + "IBCOMMON\\" + ApplicationDetails.UserName + "\\";
                Directory.CreateDirectory(dir);
                // Because of the short-circuit, the data file is written only after the XML entry
                // succeeds.
                if (!util.WriteBackupSetXML(Constants.SHP_BKPSET, ApplicationDetails.UserName, BackupSetType.SHAREPOINT) ||
                    !util.WriteFile(dir, util.GetBackupsetFilename(Constants.SHP_BKPSET, ApplicationDetails.UserName, false) + "_bkpdata.txt", content, Encoding.Unicode))
                {
                    MessageBoxForm.Show("Error while writing backup set.");
                    return false;
                }
                // Later expansions pre-check the sites just saved.
                savedSites = sites;
                btnSaveBkpset.Visible = btnDeleteBkpset.Visible = true;
                return true;
            }
            catch (Exception ex)
            {
                util.Write_Trace("Error in SharePoint SaveBackupSet. Reason : " + ex.ToString());
                return false;
            }
        }

        private void btnSchNow_Click(object sender, EventArgs e)
        {
            // The scheduler opens only after a successful save; with no handler attached, the
            // click just saves.
            if (SaveBackupSet() && LaunchSchedulerScreen != null)
                LaunchSchedulerScreen(new ScheduleEventArgs() { BackupSet = Constants.SHP_BKPSET });
        }

        private void btnDeleteBkpset_Click(object sender, EventArgs e)
        {
            // Any answer but Yes leaves the set in place.
            if (MessageBoxForm.Show(Util.GetMsg("Do you want to delete '{0}' ?\n\nNote: On deleting the backup set, the scheduled job for this backup set will also be deleted.", Constants.SHP_BKPSET),
                string.Empty, MessageBoxFormButtons.YesNo) != DialogResult.Yes)
                return;
            // If the removal fails, the screen stays unchanged.
            if (NewUtil().RemoveBackupSet(Constants.SHP_BKPSET, BackupSetType.SHAREPOINT, ApplicationDetails.UserName))
            {
                savedSites.Clear();
                // ToList takes the checked nodes first, so the iterator doesn't filter on checks
                // that the loop is clearing; code-set unchecks don't cascade, so each node is
                // cleared one by one.
                foreach (TreeNode node in CheckedNodes(tvwFarm.Nodes).ToList())
                    node.Checked = false;
                txtBkpLocation.Text = string.Empty;
                btnSaveBkpset.Visible = btnDeleteBkpset.Visible = false;
                if (RefreshSchedulerScreen != null)
                    RefreshSchedulerScreen();
            }
        }

        /// <summary>Restores the checked nodes whose parent isn't checked (a checked parent brings its content) into the chosen web.</summary>
        private void btnRestore_Click(object sender, EventArgs e)
        {
            // Unlike the backup filter, node type doesn't matter here: a checked site with checked
            // items below it yields only the site.
            List<NodeInfo> items = CheckedNodes(tvwBackup.Nodes).Where(n => n.Parent == null || !n.Parent.Checked).Select(n => (NodeInfo)n.Tag).ToList();
            if (items.Count == 0)
            {
                MessageBoxForm.Show("Select the sites or items to restore.");
                return;
            }
            // The combo box is editable, so typed text passes this check as long as it contains
            // "http".
            if (!cmbDestination.Text.Contains("http"))
            {
                MessageBoxForm.Show("Select the web to restore into.");
                return;
            }
            // Disabling the button keeps RunWorkerAsync from being called while the worker is
            // busy, which would throw.
            btnRestore.Enabled = false;
            btnViewLog.Visible = false;
            lblRestoreProgress.Visible = true;
            IsRestoreInProgress = true;
            // The values are read here on the UI thread, so the worker never touches the controls.
            bgRestore.RunWorkerAsync(new object[] { items, txtBackupFolder.Text, cmbDestination.Text.Trim() });
        }

        private void bgRestore_DoWork(object sender, DoWorkEventArgs e)
        {
            var args = (object[])e.Argument;
            // Deleted first, so View log, shown afterwards only when the file exists, never opens
            // a log from an earlier run.
            Util.Delete(false, RestoreLog);
            // A failed import doesn't stop the other items; the first failure is reported at the end.
            Exception failure = null;
            foreach (NodeInfo item in (List<NodeInfo>)args[0])
            {
                try
                {
                    // The last argument is the item's path with a trailing "/", e.g.
                    // "Lists/Tasks/", or empty for a top site.
                    sp.RestoreSPData((string)args[1], (string)args[2], item.Site, item.Node, item.Path == string.Empty ? string.Empty : item.Path + "/");
                }
                catch (Exception ex)
                {
                    failure = failure ?? ex;
                }
            }
            if (failure != null)
                throw failure;
        }

        private void bgRestore_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            btnRestore.Enabled = true;
            lblRestoreProgress.Visible = false;
            IsRestoreInProgress = false;
            // Shown only when this run left a log file behind.
            btnViewLog.Visible = File.Exists(RestoreLog);
            if (e.Error != null)
                NewUtil().Write_Trace("Error in SharePoint restore. Reason : " + e.Error.ToString());
            MessageBoxForm.Show(e.Error == null ? "SharePoint restore operation has completed." : "Unable to complete the SharePoint restore operation.");
        }
    }
}
