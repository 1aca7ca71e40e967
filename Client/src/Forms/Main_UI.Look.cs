using System;
using System.Drawing;
using System.Windows.Forms;
using Client.Utility;
using Res = Backup.Properties.Resources;

namespace Client.Forms
{
    /// <summary>
    /// The look of the main window as its parts change: the button images under the mouse, the lines the
    /// panels draw, the places of the controls that move with others, the tabs' headers.
    /// </summary>
    public partial class Main_UI
    {
        private void pic_BkpsetAdd_MouseHover(object sender, EventArgs e)
        {
            toolTips.SetToolTip(pic_BkpsetAdd, "Add backup set");
            pic_BkpsetAdd.Image = Res.ib_ico_bsetadd_ovr;
        }

        private void pic_BkpsetAdd_MouseLeave(object sender, EventArgs e)
        {
            pic_BkpsetAdd.Image = Res.ib_ico_bsetadd_nor;
        }

        private void pic_BkpsetAdd_MouseDown(object sender, MouseEventArgs e)
        {
            pic_BkpsetAdd.Image = Res.ib_ico_bsetadd_click;
        }

        private void pic_BkpsetRemove_MouseHover(object sender, EventArgs e)
        {
            toolTips.SetToolTip(pic_BkpsetRemove, "Remove backup set");
            pic_BkpsetRemove.Image = Res.ib_ico_bsetdelete_ovr;
        }

        private void pic_BkpsetRemove_MouseLeave(object sender, EventArgs e)
        {
            pic_BkpsetRemove.Image = Res.ib_ico_bsetdelete_nor;
        }

        private void pic_BkpsetRemove_MouseDown(object sender, MouseEventArgs e)
        {
            pic_BkpsetRemove.Image = Res.ib_ico_bsetdelete_clk;
        }

        private void pic_MultipleBackupset_MouseHover(object sender, EventArgs e)
        {
            toolTips.SetToolTip(pic_MultipleBackupset, "Backup sets");
            pic_MultipleBackupset.Image = Res.ib_btn_backupset_ovr;
        }

        private void pic_MultipleBackupset_MouseLeave(object sender, EventArgs e)
        {
            pic_MultipleBackupset.Image = Res.ib_btn_backupset_nor;
        }

        private void pic_MultipleBackupset_MouseDown(object sender, MouseEventArgs e)
        {
            pic_MultipleBackupset.Image = Res.ib_btn_backupset_clk;
        }

        /// <summary>The backup location panel follows the backup set button, shown or not.</summary>
        private void pic_MultipleBackupset_VisibleChanged(object sender, EventArgs e)
        {
            pnl_BackupLocation.Left = pic_MultipleBackupset.Visible ? pic_MultipleBackupset.Right + 10 : pic_MultipleBackupset.Left;
        }

        private void pic_BriveDorSync_MouseHover(object sender, EventArgs e)
        {
            pic_BriveDorSync.Image = Res.ide_onlinetour_ovr;
        }

        private void pic_BriveDorSync_MouseLeave(object sender, EventArgs e)
        {
            pic_BriveDorSync.Image = Res.ide_onlinetour_nor;
        }

        private void pic_BriveDorSync_MouseDown(object sender, MouseEventArgs e)
        {
            pic_BriveDorSync.Image = Res.ide_onlinetour_clk;
        }

        private void pic_RestoreSch_MouseHover(object sender, EventArgs e)
        {
            toolTips.SetToolTip(pic_RestoreSch, "Schedule restore");
            pic_RestoreSch.Image = Res.ib_schedrestore_ovr;
        }

        private void pic_RestoreSch_MouseLeave(object sender, EventArgs e)
        {
            pic_RestoreSch.Image = Res.ib_schedrestore_nor;
        }

        private void pic_RestoreSch_MouseDown(object sender, MouseEventArgs e)
        {
            pic_RestoreSch.Image = Res.ib_schedrestore_clk;
        }

        private void pictSearchNext_MouseDown(object sender, MouseEventArgs e)
        {
            pictSearchNext.Image = Res.search_next_clk;
        }

        private void pictSearchNext_MouseUp(object sender, MouseEventArgs e)
        {
            pictSearchNext.Image = Res.search_next_nor;
        }

        private void pictSearchNext_EnabledChanged(object sender, EventArgs e)
        {
            pictSearchNext.Image = pictSearchNext.Enabled ? Res.search_next_nor : Res.search_next_dis;
        }

        private void pictSearchPrev_MouseDown(object sender, MouseEventArgs e)
        {
            pictSearchPrev.Image = Res.search_prev_clk;
        }

        private void pictSearchPrev_MouseUp(object sender, MouseEventArgs e)
        {
            pictSearchPrev.Image = Res.search_prev_nor;
        }

        private void pictSearchPrev_EnabledChanged(object sender, EventArgs e)
        {
            pictSearchPrev.Image = pictSearchPrev.Enabled ? Res.search_prev_nor : Res.search_prev_dis;
        }

        /// <summary>The bottom line of the blue strip under the top bar.</summary>
        private void lbl_BlueStrip_Paint(object sender, PaintEventArgs e)
        {
            Control strip = (Control)sender;
            using (Pen pen = new Pen(Color.FromArgb(200, 200, 200)))
                e.Graphics.DrawLine(pen, 0, strip.Height - 1, strip.Width, strip.Height - 1);
        }

        /// <summary>Covers the tab control's border where the tab pages meet the headers.</summary>
        private void lbl_TabControlPatch_Paint(object sender, PaintEventArgs e)
        {
            Control patch = (Control)sender;
            using (SolidBrush brush = new SolidBrush(patch.BackColor))
                e.Graphics.FillRectangle(brush, patch.ClientRectangle);
        }

        /// <summary>The frame of the backup progress panel.</summary>
        private void panelBackupProg_Paint(object sender, PaintEventArgs e)
        {
            Control panel = (Control)sender;
            using (Pen pen = new Pen(Color.FromArgb(200, 200, 200)))
                e.Graphics.DrawRectangle(pen, 0, 0, panel.Width - 1, panel.Height - 1);
        }

        /// <summary>The backup progress panel stays centred on the backup tab.</summary>
        private void panelBackupProg_Resize(object sender, EventArgs e)
        {
            Control panel = (Control)sender;
            if (panel.Parent != null)
                panel.Left = Math.Max(0, (panel.Parent.Width - panel.Width) / 2);
        }

        /// <summary>The top line of the footer under the backup set list.</summary>
        private void pnl_bkpset_footer_Paint(object sender, PaintEventArgs e)
        {
            Control footer = (Control)sender;
            using (Pen pen = new Pen(Color.FromArgb(200, 200, 200)))
                e.Graphics.DrawLine(pen, 0, 0, footer.Width, 0);
        }

        /// <summary>The backup/sync switch: the background of the side the switch stands on.</summary>
        private void pnl_BackupSyncSwitch_Paint(object sender, PaintEventArgs e)
        {
            Image background = pictSwichBtn.Left > pnl_BackupSyncSwitch.Width / 2 ? Res.switchbg_sync : Res.switchbg_backup;
            if (background != null)
                e.Graphics.DrawImage(background, pnl_BackupSyncSwitch.ClientRectangle);
        }

        /// <summary>The stop button stands right of the operation message, whatever its length.</summary>
        private void lbl_OpeartionMessage_SizeChanged(object sender, EventArgs e)
        {
            pic_StopOperartion.Left = lbl_OpeartionMessage.Right + 5;
        }

        /// <summary>The operation message is centred on the tab it shows over.</summary>
        private void pnl_OpMessage_VisibleChanged(object sender, EventArgs e)
        {
            if (pnl_OpMessage.Visible && pnl_OpMessage.Parent != null)
                pnl_OpMessage.Location = new Point((pnl_OpMessage.Parent.Width - pnl_OpMessage.Width) / 2, (pnl_OpMessage.Parent.Height - pnl_OpMessage.Height) / 2);
        }

        /// <summary>The quota alert icon and the device's space label (left of it) follow the quota text (the bar stays in the upgrade panel, right of it).</summary>
        private void lbl_Quota_LocationChanged(object sender, EventArgs e)
        {
            lbl_Quota_SizeChanged(sender, e);
            lblStorageSpace_SizeChanged(sender, e);
        }

        /// <summary>
        /// The menus' text boxes take a name and Enter. Under Mono the open drop-down takes the keys first and
        /// makes Enter a click of its selected item, which closes the menu before the text box sees the key:
        /// Enter is an input key for the drop-down and the text box, so it reaches the text box's KeyPress. The
        /// KeyPress handlers hide the menu, which under Mono leaves the text box's drop-down open: it closes too.
        /// </summary>
        private static void PassEnterToMenuTextBoxes(params ToolStripTextBox[] textBoxes)
        {
            PreviewKeyDownEventHandler enterIsInput = (sender, e) => e.IsInputKey |= e.KeyCode == Keys.Enter;
            foreach (ToolStripTextBox textBox in textBoxes)
            {
                ToolStripDropDown dropDown = (ToolStripDropDown)textBox.Owner;
                textBox.TextBox.PreviewKeyDown += enterIsInput;
                dropDown.PreviewKeyDown += enterIsInput;
                textBox.OwnerItem.Owner.VisibleChanged += (sender, e) => { if (!((Control)sender).Visible) dropDown.Close(); };
            }
        }

        /// <summary>The backup location text box ends where its browse button begins, or at the panel's end without it.</summary>
        private void pic_BackupLocationBrowse_VisibleChanged(object sender, EventArgs e)
        {
            txt_BackupLocation.Width = (pic_BackupLocationBrowse.Visible ? pic_BackupLocationBrowse.Left : pnl_BackupLocation.Width) - txt_BackupLocation.Left - 5;
        }

        /// <summary>The "no items" mark of the restore set list shows over the list.</summary>
        private void lbl_WaterMarkRstset_VisibleChanged(object sender, EventArgs e)
        {
            if (lbl_WaterMarkRstset.Visible)
                lbl_WaterMarkRstset.BringToFront();
        }

        /// <summary>The restore icons and the restore destination don't overlap: the destination moves up when the icons show.</summary>
        private void pnl_RestoreIcons_VisibleChanged(object sender, EventArgs e)
        {
            AlignRstDestinationPnl();
            if (pnl_RestoreIcons.Visible)
                pnl_RestoreIcons.BringToFront();
        }

        /// <summary>The header moves right of the back picture while it shows.</summary>
        private void pic_Back_VisibleChanged(object sender, EventArgs e)
        {
            lbl_Header.Left = lbl_BlueStrip.Left + (pic_Back.Visible ? 10 + pic_Back.Width + 5 : 12);
        }

        /// <summary>The last column of the search results fills the width the others leave.</summary>
        private void listView_Search_Load(object sender, EventArgs e)
        {
            listView_Search.EnableDynamicColumns = true;
        }

        /// <summary>A click on the free part of the restore tab ends an edit in its lists.</summary>
        private void Restoretabpage_Click(object sender, EventArgs e)
        {
            Restoretabpage.Focus();
        }

        private void tab_MainTabCntrl_Resize(object sender, EventArgs e)
        {
            AlignMainUIComponents();
        }

        /// <summary>
        /// The header names the selected tab (and the restore tab's list, the scheduler's set); the blue strip's
        /// archive cleanup shows on the Backup tab, schedule restore on the restore tab's tree. The Logs tab
        /// lists the logs again when it is selected after a login, of the days its filter names; the filter
        /// shows on the Logs tab alone.
        /// </summary>
        private void tab_MainTabCntrl_Selected(object sender, TabControlEventArgs e)
        {
            lbl_Header.Text = e.TabPage == Backuptabpage ? "Select  files / folders  for backup"
                : e.TabPage == Restoretabpage ? (!IsSearchWindow ? "Restore" : IsTrashSearch ? "Trash" : "Search")
                : e.TabPage == Schtabpage ? (schControl.CurrentBackupsetName == RESTORE_SET ? "Schedule  restore" : "Schedule  backup")
                : e.TabPage == Logtabpage ? "Logs" : e.TabPage == Synctabpage ? "Sync" : advancedBackup1.HeaderText ?? "Advanced backup / restore";
            pnl_Sync.Visible = e.TabPage == Backuptabpage && !IsNoMirrorPath();
            pnl_RestoreSch.Visible = e.TabPage == Restoretabpage && !IsSearchWindow;
            pnl_LogFilter.Visible = e.TabPage == Logtabpage;
            if (e.TabPage != Logtabpage)
                return;
            pnl_LogFilter.BringToFront();
            LoadLogs();
        }

        /// <summary>The visual help pictures belong to the tab that was left: they are hidden.</summary>
        private void tab_MainTabCntrl_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tab_MainTabCntrl.SelectedTab != Backuptabpage)
                ShowHideVisualImg(false, "backup", false);
            if (tab_MainTabCntrl.SelectedTab != Restoretabpage)
                ShowHideVisualImg(false, "restore", false);
            pnl_RestoreIcons.Visible = tab_MainTabCntrl.SelectedTab == Restoretabpage && !IsSearchWindow;
            if (tab_MainTabCntrl.SelectedTab != Schtabpage)
                ShowHideVisualImg(false, "schedule", false);
        }

        /// <summary>The first item of the search result page (the label left of the dash).</summary>
        public string SearchStartCount
        {
            get { return lbl_SrchPgNo1.Text; }
            set { lbl_SrchPgNo1.Text = value; }
        }

        /// <summary>The last item of the search result page (right of the dash).</summary>
        public string SearchEndCount
        {
            get { return lbl_SrchPgNo2.Text; }
            set { lbl_SrchPgNo2.Text = value; }
        }

        /// <summary>The total of the search results ("of  many" until it is known).</summary>
        public string SearchTotalCount
        {
            get { return lbl_SrchPgNo3.Text; }
            set { lbl_SrchPgNo3.Text = value; }
        }
    }
}
