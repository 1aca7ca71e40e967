#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Security.Permissions;
using System.IO;
using Microsoft.Win32;


using Microsoft.Win32.SafeHandles;
#endregion

namespace Client.Forms
{
	public  partial class Main_UI : System.Windows.Forms.Form
	{
		private void InitializeComponentPart3()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Main_UI));
            this.FilterLogFiles.SelectedIndexChanged += new System.EventHandler(this.FilterLogFiles_SelectedIndexChanged);
            this.lbl_LogFilter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_LogFilter.AutoSize = true;
            this.lbl_LogFilter.BackColor = System.Drawing.Color.Transparent;
            this.lbl_LogFilter.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel,
                ((byte)(0)));
            this.lbl_LogFilter.Location = new System.Drawing.Point(4, 4);
            this.lbl_LogFilter.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_LogFilter.Name = "lbl_LogFilter";
            this.lbl_LogFilter.Size = new System.Drawing.Size(103, 16);
            this.lbl_LogFilter.TabIndex = 37;
            this.lbl_LogFilter.Text = "View logs from";
            //
            // SearchBar
            //
            this.SearchBar.BackColor = System.Drawing.Color.Transparent;
            this.SearchBar.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel,
                ((byte)(0)));
            this.SearchBar.ForeColor = System.Drawing.SystemColors.ControlText;
            this.SearchBar.Location = new System.Drawing.Point(199, 35);
            this.SearchBar.Margin = new System.Windows.Forms.Padding(2, 1, 2, 1);
            this.SearchBar.Name = "SearchBar";
            this.SearchBar.SearchText = "";
            this.SearchBar.Size = new System.Drawing.Size(255, 27);
            this.SearchBar.TabIndex = 10;
            this.SearchBar.TabStop = false;
            //
            // tab_MainTabCntrl
            //
            this.tab_MainTabCntrl.Alignment = System.Windows.Forms.TabAlignment.Left;
            this.tab_MainTabCntrl.Controls.Add(this.Backuptabpage);
            this.tab_MainTabCntrl.Controls.Add(this.Restoretabpage);
            this.tab_MainTabCntrl.Controls.Add(this.Schtabpage);
            this.tab_MainTabCntrl.Controls.Add(this.Synctabpage);
            this.tab_MainTabCntrl.Controls.Add(this.Logtabpage);
            this.tab_MainTabCntrl.Controls.Add(this.Servertabpage);
            this.tab_MainTabCntrl.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
            this.tab_MainTabCntrl.HeaderAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.tab_MainTabCntrl.HeaderFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
                ((byte)(0)));
            this.tab_MainTabCntrl.ItemSize = new System.Drawing.Size(54, 191);
            this.tab_MainTabCntrl.Location = new System.Drawing.Point(7, 116);
            this.tab_MainTabCntrl.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.tab_MainTabCntrl.Multiline = true;
            this.tab_MainTabCntrl.Name = "tab_MainTabCntrl";
            this.tab_MainTabCntrl.SelectedIndex = 0;
            this.tab_MainTabCntrl.Size = new System.Drawing.Size(938, 517);
            this.tab_MainTabCntrl.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tab_MainTabCntrl.TabIndex = 0;
            this.tab_MainTabCntrl.SelectedIndexChanged += new System.EventHandler(this.tab_MainTabCntrl_SelectedIndexChanged);
            this.tab_MainTabCntrl.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tab_MainTabCntrl_Selecting);
            this.tab_MainTabCntrl.Selected += new System.Windows.Forms.TabControlEventHandler(this.tab_MainTabCntrl_Selected);
            this.tab_MainTabCntrl.Click += new System.EventHandler(this.tab_MainTabCntrl_Click);
            this.tab_MainTabCntrl.Resize += new System.EventHandler(this.tab_MainTabCntrl_Resize);
            //
            // Backuptabpage
            //
            this.Backuptabpage.BackColor = System.Drawing.Color.FromArgb(
                ((int)(((byte)(251)))),
                ((int)(((byte)(251)))),
                ((int)(((byte)(251)))));
            this.Backuptabpage.Controls.Add(this.pnl_MultelmeRaset);
            this.Backuptabpage.Controls.Add(this.textBox_MPC);
            this.Backuptabpage.Controls.Add(this.pictEditMPC);
            this.Backuptabpage.Controls.Add(this.pnl_SelectDrive);
            this.Backuptabpage.Controls.Add(this.pictBackupNow);
            this.Backuptabpage.Controls.Add(this.splitContainer1);
            this.Backuptabpage.Controls.Add(this.lbl_MPC);
            this.Backuptabpage.Controls.Add(this.pic_MultipleBackupset);
            this.Backuptabpage.Location = new System.Drawing.Point(195, 4);
            this.Backuptabpage.Margin = new System.Windows.Forms.Padding(0);
            this.Backuptabpage.Name = "Backuptabpage";
            this.Backuptabpage.Size = new System.Drawing.Size(739, 509);
            this.Backuptabpage.TabIndex = 0;
            this.Backuptabpage.Text = "tabPage1";
            this.Backuptabpage.Click += new System.EventHandler(this.Backuptabpage_Click);
            //
            // pnl_MultelmeRaset
            //
            this.pnl_MultelmeRaset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pnl_MultelmeRaset.AutoSize = true;
            this.pnl_MultelmeRaset.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnl_MultelmeRaset.Controls.Add(this.cmbbox_BackupsetName);
            this.pnl_MultelmeRaset.Controls.Add(this.pic_BkpsetRemove);
            this.pnl_MultelmeRaset.Controls.Add(this.pic_BkpsetAdd);
            this.pnl_MultelmeRaset.Controls.Add(this.pic_MultipleBkpset);
            this.pnl_MultelmeRaset.Location = new System.Drawing.Point(6, 461);
            this.pnl_MultelmeRaset.Name = "pnl_MultelmeRaset";
            this.pnl_MultelmeRaset.Size = new System.Drawing.Size(273, 33);
            this.pnl_MultelmeRaset.TabIndex = 48;
            this.pnl_MultelmeRaset.Visible = false;
            //
            // cmbbox_BackupsetName
            //
            this.cmbbox_BackupsetName.FormattingEnabled = true;
            this.cmbbox_BackupsetName.Location = new System.Drawing.Point(7, 4);
            this.cmbbox_BackupsetName.Name = "cmbbox_BackupsetName";
            this.cmbbox_BackupsetName.Size = new System.Drawing.Size(189, 23);
            this.cmbbox_BackupsetName.TabIndex = 77;
            this.cmbbox_BackupsetName.SelectedIndexChanged += new System.EventHandler(this.cmbbox_BackupsetName_SelectedIndexChanged);
            this.cmbbox_BackupsetName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmbbox_BackupsetName_KeyDown);
            this.cmbbox_BackupsetName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cmbbox_BackupsetName_KeyPress);
            this.cmbbox_BackupsetName.Leave += new System.EventHandler(this.cmbbox_BackupsetName_Leave);
            //
            // pic_BkpsetRemove
            //
            this.pic_BkpsetRemove.BackColor = System.Drawing.Color.FromArgb(
                ((int)(((byte)(181)))),
                ((int)(((byte)(221)))),
                ((int)(((byte)(245)))));
            this.pic_BkpsetRemove.Image = global::Backup.Properties.Resources.ib_ico_bsetdelete_nor;
            this.pic_BkpsetRemove.Location = new System.Drawing.Point(232, 8);
            this.pic_BkpsetRemove.Name = "pic_BkpsetRemove";
            this.pic_BkpsetRemove.Size = new System.Drawing.Size(14, 14);
            this.pic_BkpsetRemove.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pic_BkpsetRemove.TabIndex = 76;
            this.pic_BkpsetRemove.TabStop = false;
            this.pic_BkpsetRemove.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pic_BkpsetRemove_MouseDown);
            this.pic_BkpsetRemove.MouseLeave += new System.EventHandler(this.pic_BkpsetRemove_MouseLeave);
            this.pic_BkpsetRemove.MouseHover += new System.EventHandler(this.pic_BkpsetRemove_MouseHover);
            this.pic_BkpsetRemove.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pic_BkpsetRemove_MouseUp);
            //
            // pic_BkpsetAdd
            //
            this.pic_BkpsetAdd.BackColor = System.Drawing.Color.FromArgb(
                ((int)(((byte)(181)))),
                ((int)(((byte)(221)))),
                ((int)(((byte)(245)))));
            this.pic_BkpsetAdd.Image = global::Backup.Properties.Resources.ib_ico_bsetadd_nor;
            this.pic_BkpsetAdd.Location = new System.Drawing.Point(213, 8);
            this.pic_BkpsetAdd.Name = "pic_BkpsetAdd";
            this.pic_BkpsetAdd.Size = new System.Drawing.Size(14, 14);
            this.pic_BkpsetAdd.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pic_BkpsetAdd.TabIndex = 2;
            this.pic_BkpsetAdd.TabStop = false;
            this.pic_BkpsetAdd.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pic_BkpsetAdd_MouseDown);
            this.pic_BkpsetAdd.MouseLeave += new System.EventHandler(this.pic_BkpsetAdd_MouseLeave);
            this.pic_BkpsetAdd.MouseHover += new System.EventHandler(this.pic_BkpsetAdd_MouseHover);
            this.pic_BkpsetAdd.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pic_BkpsetAdd_MouseUp);
            //
            // pic_MultipleBkpset
            //
            this.pic_MultipleBkpset.BackColor = System.Drawing.Color.Transparent;
            this.pic_MultipleBkpset.Image = global::Backup.Properties.Resources.ib_bg_backupset;
            this.pic_MultipleBkpset.Location = new System.Drawing.Point(3, 0);
            this.pic_MultipleBkpset.Name = "pic_MultipleBkpset";
            this.pic_MultipleBkpset.Size = new System.Drawing.Size(267, 30);
            this.pic_MultipleBkpset.TabIndex = 71;
            this.pic_MultipleBkpset.TabStop = false;
            this.pic_MultipleBkpset.Click += new System.EventHandler(this.pic_MultipleBkpset_Click);
            //
            // textBox_MPC
            //
            this.textBox_MPC.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.textBox_MPC.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox_MPC.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel,
                ((byte)(0)));
            this.textBox_MPC.ForeColor = System.Drawing.Color.Black;
            this.textBox_MPC.Location = new System.Drawing.Point(269, 466);
            this.textBox_MPC.MaxLength = 40;
            this.textBox_MPC.Name = "textBox_MPC";
            this.textBox_MPC.Size = new System.Drawing.Size(176, 21);
            this.textBox_MPC.TabIndex = 70;
            this.textBox_MPC.Visible = false;
            this.textBox_MPC.Click += new System.EventHandler(this.textBox_MPC_Click);
            this.textBox_MPC.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_MPC_KeyDown);
            this.textBox_MPC.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_MPC_KeyPress);
            this.textBox_MPC.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBox_MPC_KeyUp);
            this.textBox_MPC.Leave += new System.EventHandler(this.textBox_MPC_Leave);
            //
            // pnl_SelectDrive
            //
            this.pnl_SelectDrive.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pnl_SelectDrive.AutoSize = true;
            this.pnl_SelectDrive.Controls.Add(this.cmbbox_PortableDrive);
            this.pnl_SelectDrive.Controls.Add(this.pic_SelectDrive);
            this.pnl_SelectDrive.Location = new System.Drawing.Point(471, 460);
            this.pnl_SelectDrive.Name = "pnl_SelectDrive";
            this.pnl_SelectDrive.Size = new System.Drawing.Size(268, 43);
            this.pnl_SelectDrive.TabIndex = 67;
            this.pnl_SelectDrive.Visible = false;
            //
            // cmbbox_PortableDrive
            //
            this.cmbbox_PortableDrive.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbbox_PortableDrive.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
                ((byte)(0)));
            this.cmbbox_PortableDrive.FormattingEnabled = true;
            this.cmbbox_PortableDrive.Location = new System.Drawing.Point(206, 10);
            this.cmbbox_PortableDrive.Name = "cmbbox_PortableDrive";
            this.cmbbox_PortableDrive.Size = new System.Drawing.Size(49, 24);
            this.cmbbox_PortableDrive.TabIndex = 66;
            this.cmbbox_PortableDrive.DropDown += new System.EventHandler(this.cmbbox_PortableDrive_DropDown);
            this.cmbbox_PortableDrive.SelectedIndexChanged += new System.EventHandler(this.cmbbox_PortableDrive_SelectedIndexChanged);
            this.cmbbox_PortableDrive.DropDownClosed += new System.EventHandler(this.cmbbox_PortableDrive_DropDownClosed);
            this.cmbbox_PortableDrive.Click += new System.EventHandler(this.cmbbox_PortableDrive_Click_1);
            //
            // pic_SelectDrive
            //
            this.pic_SelectDrive.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pic_SelectDrive.Image = ((System.Drawing.Image)(resources.GetObject("pic_SelectDrive.Image")));
            this.pic_SelectDrive.Location = new System.Drawing.Point(3, 4);
            this.pic_SelectDrive.Name = "pic_SelectDrive";
            this.pic_SelectDrive.Size = new System.Drawing.Size(262, 36);
            this.pic_SelectDrive.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pic_SelectDrive.TabIndex = 65;
            this.pic_SelectDrive.TabStop = false;
            //
            // pictBackupNow
            //
            this.pictBackupNow.BackColor = System.Drawing.Color.Transparent;
            this.pictBackupNow.Location = new System.Drawing.Point(644, 373);
            this.pictBackupNow.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pictBackupNow.Name = "pictBackupNow";
            this.pictBackupNow.Size = new System.Drawing.Size(150, 39);
            this.pictBackupNow.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictBackupNow.TabIndex = 11;
            this.pictBackupNow.TabStop = false;
            this.pictBackupNow.Click += new System.EventHandler(this.pictBackupNow_Click);
            this.pictBackupNow.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictBackupNow_MouseDown);
            this.pictBackupNow.MouseLeave += new System.EventHandler(this.pictBackupNow_MouseLeave);
            this.pictBackupNow.MouseHover += new System.EventHandler(this.pictBackupNow_MouseHover);
            this.pictBackupNow.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictBackupNow_MouseUp);
            //
            // splitContainer1
            //
            this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer1.BackColor = System.Drawing.Color.Transparent;
            this.splitContainer1.Location = new System.Drawing.Point(7, 3);
            this.splitContainer1.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            //
            // splitContainer1.Panel1
            //
            this.splitContainer1.Panel1.Controls.Add(this.TreeView_Local);
            this.splitContainer1.Panel1MinSize = 200;
            //
            // splitContainer1.Panel2
            //
            this.splitContainer1.Panel2.Controls.Add(this.pnl_bkpset);
            this.splitContainer1.Panel2.Controls.Add(this.lbl_WaterMarkBkpset);
            this.splitContainer1.Panel2.Controls.Add(this.panelBackupProg);
            this.splitContainer1.Panel2MinSize = 100;
            this.splitContainer1.Size = new System.Drawing.Size(725, 451);
            this.splitContainer1.SplitterDistance = 297;
            this.splitContainer1.TabIndex = 9;
            //
            // TreeView_Local
            //
            this.TreeView_Local.AutoSize = true;
            this.TreeView_Local.ContextMenuStrip = this.Menu_Local;
            this.TreeView_Local.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TreeView_Local.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel,
                ((byte)(0)));
            this.TreeView_Local.Location = new System.Drawing.Point(0, 0);
            this.TreeView_Local.Margin = new System.Windows.Forms.Padding(2, 1, 2, 1);
            this.TreeView_Local.Name = "TreeView_Local";
            this.TreeView_Local.Size = new System.Drawing.Size(725, 297);
            this.TreeView_Local.TabIndex = 0;
            //
            // pnl_bkpset
            //
            this.pnl_bkpset.Controls.Add(this.pnl_bkpset_footer);
            this.pnl_bkpset.Controls.Add(this.Sch_LV_bkset_Ctrl);
            this.pnl_bkpset.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnl_bkpset.Location = new System.Drawing.Point(0, 0);
            this.pnl_bkpset.Name = "pnl_bkpset";
            this.pnl_bkpset.Size = new System.Drawing.Size(725, 150);
            this.pnl_bkpset.TabIndex = 48;
            //
            // pnl_bkpset_footer
            //
            this.pnl_bkpset_footer.Controls.Add(this.lblBkpEstTotalSize);
            this.pnl_bkpset_footer.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnl_bkpset_footer.ForeColor = System.Drawing.SystemColors.ControlText;
            this.pnl_bkpset_footer.Location = new System.Drawing.Point(0, 130);
            this.pnl_bkpset_footer.Name = "pnl_bkpset_footer";
            this.pnl_bkpset_footer.Size = new System.Drawing.Size(725, 20);
            this.pnl_bkpset_footer.TabIndex = 3;
            this.pnl_bkpset_footer.Visible = false;
            this.pnl_bkpset_footer.Paint += new System.Windows.Forms.PaintEventHandler(this.pnl_bkpset_footer_Paint);
            //
            // lblBkpEstTotalSize
            //
            this.lblBkpEstTotalSize.AutoSize = true;
            this.lblBkpEstTotalSize.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel,
                ((byte)(0)));
            this.lblBkpEstTotalSize.Location = new System.Drawing.Point(550, 2);
            this.lblBkpEstTotalSize.Name = "lblBkpEstTotalSize";
            this.lblBkpEstTotalSize.Size = new System.Drawing.Size(139, 14);
            this.lblBkpEstTotalSize.TabIndex = 2;
            this.lblBkpEstTotalSize.Text = "Estimated Backup set size: ";
            this.lblBkpEstTotalSize.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // Sch_LV_bkset_Ctrl
            //
            this.Sch_LV_bkset_Ctrl.AutoSize = true;
            this.Sch_LV_bkset_Ctrl.ChkSelectAll = false;
            this.Sch_LV_bkset_Ctrl.ContextMenuStrip = this.Menu_BkpSet;
            this.Sch_LV_bkset_Ctrl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Sch_LV_bkset_Ctrl.EnableDynamicColumns = false;
            this.Sch_LV_bkset_Ctrl.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel,
                ((byte)(0)));
            this.Sch_LV_bkset_Ctrl.IsSorting = true;
            this.Sch_LV_bkset_Ctrl.Location = new System.Drawing.Point(0, 0);
            this.Sch_LV_bkset_Ctrl.Margin = new System.Windows.Forms.Padding(2, 1, 2, 1);
            this.Sch_LV_bkset_Ctrl.Name = "Sch_LV_bkset_Ctrl";
            this.Sch_LV_bkset_Ctrl.Size = new System.Drawing.Size(725, 150);
            this.Sch_LV_bkset_Ctrl.TabIndex = 1;
            //
            // lbl_WaterMarkBkpset
            //
            this.lbl_WaterMarkBkpset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_WaterMarkBkpset.AutoSize = true;
            this.lbl_WaterMarkBkpset.BackColor = System.Drawing.Color.White;
            this.lbl_WaterMarkBkpset.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,
                ((byte)(0)));
            this.lbl_WaterMarkBkpset.ForeColor = System.Drawing.SystemColors.ActiveBorder;
            this.lbl_WaterMarkBkpset.Location = new System.Drawing.Point(186, 48);
            this.lbl_WaterMarkBkpset.Name = "lbl_WaterMarkBkpset";
            this.lbl_WaterMarkBkpset.Size = new System.Drawing.Size(263, 22);
            this.lbl_WaterMarkBkpset.TabIndex = 28;
            this.lbl_WaterMarkBkpset.Text = "Add contents to backup set";
            this.lbl_WaterMarkBkpset.Visible = false;
            this.lbl_WaterMarkBkpset.Click += new System.EventHandler(this.lbl_WaterMarkBkpset_Click);
            //
            // panelBackupProg
            //
            this.panelBackupProg.BackColor = System.Drawing.Color.FromArgb(
                ((int)(((byte)(246)))),
                ((int)(((byte)(246)))),
                ((int)(((byte)(246)))));
            this.panelBackupProg.Controls.Add(this.lbl_BkpFilePath);
            this.panelBackupProg.Controls.Add(this.pnl_BkpPrgsResumeStop);
            this.panelBackupProg.Controls.Add(this.progressBarBkp);
            this.panelBackupProg.Controls.Add(this.pictBkpHide);
            this.panelBackupProg.Controls.Add(this.chkAutoPause);
            this.panelBackupProg.Controls.Add(this.lblBkpTimeLeft);
            this.panelBackupProg.Controls.Add(this.lblBkpTimeElapsed);
            this.panelBackupProg.Controls.Add(this.lbl_BkpProgPerc);
            this.panelBackupProg.Controls.Add(this.lblBkpRestProg);
            this.panelBackupProg.Controls.Add(this.pnl_BandwidthThrottle);
            this.panelBackupProg.Location = new System.Drawing.Point(0, 0);
            this.panelBackupProg.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.panelBackupProg.Name = "panelBackupProg";
            this.panelBackupProg.Size = new System.Drawing.Size(725, 147);
            this.panelBackupProg.TabIndex = 26;
            this.panelBackupProg.Visible = false;
            this.panelBackupProg.VisibleChanged += new System.EventHandler(this.panelBackupProg_VisibleChanged);
            this.panelBackupProg.Paint += new System.Windows.Forms.PaintEventHandler(this.panelBackupProg_Paint);
            this.panelBackupProg.Resize += new System.EventHandler(this.panelBackupProg_Resize);
            //
            // lbl_BkpFilePath
            //
            this.lbl_BkpFilePath.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel,
                ((byte)(0)));
            this.lbl_BkpFilePath.Location = new System.Drawing.Point(16, 40);
            this.lbl_BkpFilePath.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_BkpFilePath.Name = "lbl_BkpFilePath";
            this.lbl_BkpFilePath.Size = new System.Drawing.Size(698, 33);
            this.lbl_BkpFilePath.TabIndex = 1;
            //
            // pnl_BkpPrgsResumeStop
            //
            this.pnl_BkpPrgsResumeStop.Controls.Add(this.pictBkpPauseRes);
            this.pnl_BkpPrgsResumeStop.Controls.Add(this.pictBkpstop);
            this.pnl_BkpPrgsResumeStop.Location = new System.Drawing.Point(571, 84);
            this.pnl_BkpPrgsResumeStop.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pnl_BkpPrgsResumeStop.Name = "pnl_BkpPrgsResumeStop";
            this.pnl_BkpPrgsResumeStop.Size = new System.Drawing.Size(56, 25);
            this.pnl_BkpPrgsResumeStop.TabIndex = 11;
            this.pnl_BkpPrgsResumeStop.MouseHover += new System.EventHandler(this.pnl_BkpPrgsResumeStop_MouseHover);
            //
            // pictBkpPauseRes
            //
            this.pictBkpPauseRes.Image = ((System.Drawing.Image)(resources.GetObject("pictBkpPauseRes.Image")));
            this.pictBkpPauseRes.Location = new System.Drawing.Point(6, 4);
            this.pictBkpPauseRes.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pictBkpPauseRes.Name = "pictBkpPauseRes";
            this.pictBkpPauseRes.Size = new System.Drawing.Size(18, 18);
            this.pictBkpPauseRes.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictBkpPauseRes.TabIndex = 7;
            this.pictBkpPauseRes.TabStop = false;
            this.pictBkpPauseRes.Click += new System.EventHandler(this.pictBkpPauseRes_Click);
            this.pictBkpPauseRes.MouseLeave += new System.EventHandler(this.pictBkpPauseRes_MouseLeave);
            this.pictBkpPauseRes.MouseHover += new System.EventHandler(this.pictBkpPauseRes_MouseHover);
            //
            // pictBkpstop
            //
            this.pictBkpstop.Image = ((System.Drawing.Image)(resources.GetObject("pictBkpstop.Image")));
            this.pictBkpstop.Location = new System.Drawing.Point(32, 4);
            this.pictBkpstop.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pictBkpstop.Name = "pictBkpstop";
            this.pictBkpstop.Size = new System.Drawing.Size(18, 18);
            this.pictBkpstop.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictBkpstop.TabIndex = 8;
            this.pictBkpstop.TabStop = false;
            this.pictBkpstop.Click += new System.EventHandler(this.pictBkpstop_Click);
            this.pictBkpstop.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictBkpstop_MouseDown);
            this.pictBkpstop.MouseLeave += new System.EventHandler(this.pictBkpstop_MouseLeave);
            this.pictBkpstop.MouseHover += new System.EventHandler(this.pictBkpstop_MouseHover);
            this.pictBkpstop.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictBkpstop_MouseUp);
            //
            // progressBarBkp
            //
            this.progressBarBkp.BackColor = System.Drawing.Color.Transparent;
            this.progressBarBkp.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel,
                ((byte)(0)));
            this.progressBarBkp.Location = new System.Drawing.Point(54, 88);
            this.progressBarBkp.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.progressBarBkp.Name = "progressBarBkp";
            this.progressBarBkp.ProgressTextLocation = new System.Drawing.Point(0, 0);
            this.progressBarBkp.RedEnd = false;
            this.progressBarBkp.Size = new System.Drawing.Size(515, 19);
            this.progressBarBkp.TabIndex = 10;
            //
            // pictBkpHide
            //
            this.pictBkpHide.Image = ((System.Drawing.Image)(resources.GetObject("pictBkpHide.Image")));
            this.pictBkpHide.Location = new System.Drawing.Point(702, 3);
            this.pictBkpHide.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pictBkpHide.Name = "pictBkpHide";
            this.pictBkpHide.Size = new System.Drawing.Size(16, 16);
            this.pictBkpHide.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictBkpHide.TabIndex = 9;
            this.pictBkpHide.TabStop = false;
            this.pictBkpHide.Click += new System.EventHandler(this.pictBkpHide_Click);
            this.pictBkpHide.MouseHover += new System.EventHandler(this.pictBkpHide_MouseHover);
            //
            // chkAutoPause
            //
            this.chkAutoPause.AutoSize = true;
            this.chkAutoPause.Location = new System.Drawing.Point(238, 12);
            this.chkAutoPause.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.chkAutoPause.Name = "chkAutoPause";
            this.chkAutoPause.Size = new System.Drawing.Size(90, 19);
            this.chkAutoPause.TabIndex = 5;
            this.chkAutoPause.Text = "Auto-Pause";
            this.chkAutoPause.UseVisualStyleBackColor = true;
            this.chkAutoPause.Visible = false;
            //
            // lblBkpTimeLeft
            //
            this.lblBkpTimeLeft.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblBkpTimeLeft.AutoSize = true;
            this.lblBkpTimeLeft.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel,
                ((byte)(0)));
            this.lblBkpTimeLeft.Location = new System.Drawing.Point(522, 126);
            this.lblBkpTimeLeft.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblBkpTimeLeft.Name = "lblBkpTimeLeft";
            this.lblBkpTimeLeft.Size = new System.Drawing.Size(171, 15);
            this.lblBkpTimeLeft.TabIndex = 4;
            this.lblBkpTimeLeft.Text = "Estimated Time Left: 00:00:15";
            this.lblBkpTimeLeft.Visible = false;
            //
            // lblBkpTimeElapsed
            //
            this.lblBkpTimeElapsed.AutoSize = true;
            this.lblBkpTimeElapsed.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel,
                ((byte)(0)));
            this.lblBkpTimeElapsed.Location = new System.Drawing.Point(522, 13);
            this.lblBkpTimeElapsed.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblBkpTimeElapsed.Name = "lblBkpTimeElapsed";
            this.lblBkpTimeElapsed.Size = new System.Drawing.Size(138, 15);
            this.lblBkpTimeElapsed.TabIndex = 3;
            this.lblBkpTimeElapsed.Text = "Time Elapsed: 00:00:15";
            this.lblBkpTimeElapsed.Visible = false;
            this.lblBkpTimeElapsed.VisibleChanged += new System.EventHandler(this.lblBkpTimeElapsed_VisibleChanged);
            //
            // lbl_BkpProgPerc
            //
            this.lbl_BkpProgPerc.AutoSize = true;
            this.lbl_BkpProgPerc.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel,
                ((byte)(0)));
            this.lbl_BkpProgPerc.Location = new System.Drawing.Point(16, 90);
            this.lbl_BkpProgPerc.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_BkpProgPerc.Name = "lbl_BkpProgPerc";
            this.lbl_BkpProgPerc.Size = new System.Drawing.Size(30, 16);
            this.lbl_BkpProgPerc.TabIndex = 2;
            this.lbl_BkpProgPerc.Text = "0 %";
            this.lbl_BkpProgPerc.Visible = false;
            //
            // lblBkpRestProg
            //
            this.lblBkpRestProg.AutoSize = true;
            this.lblBkpRestProg.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel,
                ((byte)(0)));
            this.lblBkpRestProg.Location = new System.Drawing.Point(16, 10);
            this.lblBkpRestProg.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblBkpRestProg.Name = "lblBkpRestProg";
            this.lblBkpRestProg.Size = new System.Drawing.Size(105, 15);
            this.lblBkpRestProg.TabIndex = 0;
            this.lblBkpRestProg.Text = "Backup progress";
            //
            // pnl_BandwidthThrottle
            //
            this.pnl_BandwidthThrottle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.pnl_BandwidthThrottle.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnl_BandwidthThrottle.Controls.Add(this.pic_AutoPauseHelp);
            this.pnl_BandwidthThrottle.Controls.Add(this.pic_BWHelp);
            this.pnl_BandwidthThrottle.Controls.Add(this.sliderBandwidth);
            this.pnl_BandwidthThrottle.Controls.Add(this.lbl_BWPercentage);
            this.pnl_BandwidthThrottle.Controls.Add(this.label22);
            this.pnl_BandwidthThrottle.Location = new System.Drawing.Point(16, 124);
            this.pnl_BandwidthThrottle.Name = "pnl_BandwidthThrottle";
            this.pnl_BandwidthThrottle.Size = new System.Drawing.Size(343, 31);
            this.pnl_BandwidthThrottle.TabIndex = 47;
            //
            // pic_AutoPauseHelp
            //
            this.pic_AutoPauseHelp.Image = global::Backup.Properties.Resources.ide_ico_alert12;
            this.pic_AutoPauseHelp.Location = new System.Drawing.Point(296, 5);
            this.pic_AutoPauseHelp.Name = "pic_AutoPauseHelp";
            this.pic_AutoPauseHelp.Size = new System.Drawing.Size(12, 12);
            this.pic_AutoPauseHelp.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pic_AutoPauseHelp.TabIndex = 52;
            this.pic_AutoPauseHelp.TabStop = false;
            this.pic_AutoPauseHelp.Visible = false;
            this.pic_AutoPauseHelp.Click += new System.EventHandler(this.pic_AutoPauseHelp_Click);
            //
            // pic_BWHelp
            //
            this.pic_BWHelp.Image = global::Backup.Properties.Resources.ide_help12_1;
            this.pic_BWHelp.Location = new System.Drawing.Point(278, 5);
            this.pic_BWHelp.Name = "pic_BWHelp";
            this.pic_BWHelp.Size = new System.Drawing.Size(12, 12);
            this.pic_BWHelp.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pic_BWHelp.TabIndex = 51;
            this.pic_BWHelp.TabStop = false;
            this.pic_BWHelp.Click += new System.EventHandler(this.pic_BWHelp_Click);
            //
            // sliderBandwidth
            //
            this.sliderBandwidth.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.sliderBandwidth.AutoSize = false;
            this.sliderBandwidth.BackColor = System.Drawing.Color.FromArgb(
                ((int)(((byte)(246)))),
                ((int)(((byte)(246)))),
                ((int)(((byte)(246)))));
            this.sliderBandwidth.Location = new System.Drawing.Point(114, 0);
            this.sliderBandwidth.Maximum = 100;
            this.sliderBandwidth.Minimum = 1;
            this.sliderBandwidth.Name = "sliderBandwidth";
            this.sliderBandwidth.Size = new System.Drawing.Size(112, 21);
            this.sliderBandwidth.TabIndex = 50;
            this.sliderBandwidth.TickStyle = System.Windows.Forms.TickStyle.None;
            this.sliderBandwidth.Value = 100;
            this.sliderBandwidth.Scroll += new System.EventHandler(this.sliderBandwidth_Scroll);
            this.sliderBandwidth.ValueChanged += new System.EventHandler(this.sliderBandwidth_ValueChanged);
            //
            // lbl_BWPercentage
            //
            this.lbl_BWPercentage.AutoSize = true;
            this.lbl_BWPercentage.Location = new System.Drawing.Point(235, 4);
            this.lbl_BWPercentage.Name = "lbl_BWPercentage";
            this.lbl_BWPercentage.Size = new System.Drawing.Size(39, 15);
            this.lbl_BWPercentage.TabIndex = 49;
            this.lbl_BWPercentage.Text = "100%";
            //
            // label22
            //
            this.label22.AutoSize = true;
            this.label22.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel,
                ((byte)(0)));
            this.label22.Location = new System.Drawing.Point(3, 3);
            this.label22.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(108, 15);
            this.label22.TabIndex = 48;
            this.label22.Text = "Bandwidth Usage:";
            //
            // lbl_MPC
            //
            this.lbl_MPC.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lbl_MPC.AutoSize = true;
            this.lbl_MPC.BackColor = System.Drawing.Color.Transparent;
            this.lbl_MPC.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel,
                ((byte)(0)));
            this.lbl_MPC.ForeColor = System.Drawing.Color.FromArgb(
                ((int)(((byte)(0)))),
                ((int)(((byte)(113)))),
                ((int)(((byte)(188)))));
            this.lbl_MPC.Location = new System.Drawing.Point(126, 468);
            this.lbl_MPC.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_MPC.Name = "lbl_MPC";
            this.lbl_MPC.Size = new System.Drawing.Size(213, 15);
            this.lbl_MPC.TabIndex = 68;
            this.lbl_MPC.Text = "Application is configured to backup to ";
            //
            // pic_MultipleBackupset
            //
            this.pic_MultipleBackupset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pic_MultipleBackupset.Image = global::Backup.Properties.Resources.ib_btn_backupset_nor;
            this.pic_MultipleBackupset.Location = new System.Drawing.Point(7, 461);
            this.pic_MultipleBackupset.Name = "pic_MultipleBackupset";
            this.pic_MultipleBackupset.Size = new System.Drawing.Size(114, 30);
            this.pic_MultipleBackupset.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pic_MultipleBackupset.TabIndex = 71;
            this.pic_MultipleBackupset.TabStop = false;
            this.pic_MultipleBackupset.VisibleChanged += new System.EventHandler(this.pic_MultipleBackupset_VisibleChanged);
            this.pic_MultipleBackupset.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pic_MultipleBackupset_MouseDown);
            this.pic_MultipleBackupset.MouseLeave += new System.EventHandler(this.pic_MultipleBackupset_MouseLeave);
            this.pic_MultipleBackupset.MouseHover += new System.EventHandler(this.pic_MultipleBackupset_MouseHover);
            this.pic_MultipleBackupset.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pic_MultipleBackupset_MouseUp);
            //
            // Restoretabpage
            //
            this.Restoretabpage.BackColor = System.Drawing.Color.FromArgb(
                ((int)(((byte)(251)))),
                ((int)(((byte)(251)))),
                ((int)(((byte)(251)))));
            this.Restoretabpage.Controls.Add(this.splitContainer2);
            this.Restoretabpage.Controls.Add(this.lbl_NotSelected);
            this.Restoretabpage.Controls.Add(this.pic_Processing);
            this.Restoretabpage.Controls.Add(this.pictRestore);
            this.Restoretabpage.Controls.Add(this.pnl_RestoreDestSelect);
            this.Restoretabpage.Controls.Add(this.pnl_SearchPage);
            this.Restoretabpage.Controls.Add(this.pnl_OpMessage);
            this.Restoretabpage.Location = new System.Drawing.Point(195, 4);
            this.Restoretabpage.Margin = new System.Windows.Forms.Padding(0);
            this.Restoretabpage.Name = "Restoretabpage";
            this.Restoretabpage.Size = new System.Drawing.Size(739, 509);
            this.Restoretabpage.TabIndex = 1;
            this.Restoretabpage.Text = "tabPage2";
            this.Restoretabpage.Click += new System.EventHandler(this.Restoretabpage_Click);
            //
            // splitContainer2
            //
            this.splitContainer2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer2.BackColor = System.Drawing.Color.Transparent;
            this.splitContainer2.ForeColor = System.Drawing.Color.Transparent;
            this.splitContainer2.Location = new System.Drawing.Point(7, 3);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            //
            // splitContainer2.Panel1
            //
            this.splitContainer2.Panel1.Controls.Add(this.lblNoItems);
            this.splitContainer2.Panel1.Controls.Add(this.TreeView_Remote);
            this.splitContainer2.Panel1.Controls.Add(this.listView_Search);
            this.splitContainer2.Panel1MinSize = 200;
            //
            // splitContainer2.Panel2
            //
            this.splitContainer2.Panel2.Controls.Add(this.Sch_LV_Restoreset_Ctrl);
            this.splitContainer2.Panel2.Controls.Add(this.panelRestoreProg);
            this.splitContainer2.Panel2.Controls.Add(this.pnl_VersionHistory);
            this.splitContainer2.Panel2MinSize = 100;
            this.splitContainer2.Size = new System.Drawing.Size(725, 450);
            this.splitContainer2.SplitterDistance = 288;
            this.splitContainer2.SplitterWidth = 5;
            this.splitContainer2.TabIndex = 37;
            //
            // lblNoItems
            //
            this.lblNoItems.AutoSize = true;
            this.lblNoItems.BackColor = System.Drawing.Color.White;
            this.lblNoItems.Font = new System.Drawing.Font("Arial", 27.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel,
                ((byte)(0)));
            this.lblNoItems.ForeColor = System.Drawing.SystemColors.ActiveBorder;
            this.lblNoItems.Location = new System.Drawing.Point(189, 210);
            this.lblNoItems.Name = "lblNoItems";
            this.lblNoItems.Size = new System.Drawing.Size(219, 33);
            this.lblNoItems.TabIndex = 20;
            this.lblNoItems.Text = "No items found";
            this.lblNoItems.Visible = false;
            //
            // TreeView_Remote
            //
            this.TreeView_Remote.AutoSize = true;
            this.TreeView_Remote.ContextMenuStrip = this.Menu_Restore;
            this.TreeView_Remote.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TreeView_Remote.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel,
                ((byte)(0)));
            this.TreeView_Remote.Location = new System.Drawing.Point(0, 0);
            this.TreeView_Remote.Name = "TreeView_Remote";
            this.TreeView_Remote.Size = new System.Drawing.Size(725, 288);
            this.TreeView_Remote.TabIndex = 2;
            //
            // listView_Search
            //
            this.listView_Search.ChkSelectAll = false;
            this.listView_Search.ContextMenuStrip = this.Menu_Search;
            this.listView_Search.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView_Search.EnableDynamicColumns = false;
            this.listView_Search.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel,
                ((byte)(0)));
            this.listView_Search.IsSorting = true;
            this.listView_Search.Location = new System.Drawing.Point(0, 0);
            this.listView_Search.Name = "listView_Search";
            this.listView_Search.Size = new System.Drawing.Size(725, 288);
            this.listView_Search.TabIndex = 21;
            this.listView_Search.Visible = false;
            this.listView_Search.Load += new System.EventHandler(this.listView_Search_Load);
            this.listView_Search.MouseMove += new System.Windows.Forms.MouseEventHandler(this.listView_Search_MouseMove);
            //
            // Sch_LV_Restoreset_Ctrl
            //
            this.Sch_LV_Restoreset_Ctrl.AutoSize = true;
            this.Sch_LV_Restoreset_Ctrl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Sch_LV_Restoreset_Ctrl.ChkSelectAll = false;
            this.Sch_LV_Restoreset_Ctrl.ContextMenuStrip = this.Menu_Restoreset;
            this.Sch_LV_Restoreset_Ctrl.Controls.Add(this.lbl_WaterMarkRstset);
            this.Sch_LV_Restoreset_Ctrl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Sch_LV_Restoreset_Ctrl.EnableDynamicColumns = false;
            this.Sch_LV_Restoreset_Ctrl.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel,
                ((byte)(0)));
            this.Sch_LV_Restoreset_Ctrl.IsSorting = true;
            this.Sch_LV_Restoreset_Ctrl.Location = new System.Drawing.Point(0, 0);
            this.Sch_LV_Restoreset_Ctrl.Margin = new System.Windows.Forms.Padding(2, 1, 2, 1);
            this.Sch_LV_Restoreset_Ctrl.Name = "Sch_LV_Restoreset_Ctrl";
            this.Sch_LV_Restoreset_Ctrl.Size = new System.Drawing.Size(725, 157);
            this.Sch_LV_Restoreset_Ctrl.TabIndex = 12;
            this.Sch_LV_Restoreset_Ctrl.Visible = false;
            //
            // lbl_WaterMarkRstset
            //
            this.lbl_WaterMarkRstset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_WaterMarkRstset.AutoSize = true;
            this.lbl_WaterMarkRstset.BackColor = System.Drawing.Color.White;
            this.lbl_WaterMarkRstset.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,
                ((byte)(0)));
            this.lbl_WaterMarkRstset.ForeColor = System.Drawing.SystemColors.ActiveBorder;
            this.lbl_WaterMarkRstset.Location = new System.Drawing.Point(231, 70);
            this.lbl_WaterMarkRstset.Name = "lbl_WaterMarkRstset";
            this.lbl_WaterMarkRstset.Size = new System.Drawing.Size(273, 22);
            this.lbl_WaterMarkRstset.TabIndex = 34;
            this.lbl_WaterMarkRstset.Text = "Add files / folders for restore";
            this.lbl_WaterMarkRstset.Visible = false;
            this.lbl_WaterMarkRstset.VisibleChanged += new System.EventHandler(this.lbl_WaterMarkRstset_VisibleChanged);
            //
            // panelRestoreProg
            //
            this.panelRestoreProg.BackColor = System.Drawing.Color.FromArgb(
                ((int)(((byte)(246)))),
                ((int)(((byte)(246)))),
                ((int)(((byte)(246)))));
            this.panelRestoreProg.Controls.Add(this.pnl_PrgsResStopRest);
            this.panelRestoreProg.Controls.Add(this.progressBarRest);
            this.panelRestoreProg.Controls.Add(this.pictRestProgHide);
            this.panelRestoreProg.Controls.Add(this.chkRestAutoPause);
            this.panelRestoreProg.Controls.Add(this.lblRestTimeLeft);
            this.panelRestoreProg.Controls.Add(this.lblRestTimeElapsed);
            this.panelRestoreProg.Controls.Add(this.lblProgPercRest);
            this.panelRestoreProg.Controls.Add(this.lblRestoreProg);
            this.panelRestoreProg.Controls.Add(this.lblRestFilePath);
            this.panelRestoreProg.Location = new System.Drawing.Point(1, -1);
            this.panelRestoreProg.Name = "panelRestoreProg";
            this.panelRestoreProg.Size = new System.Drawing.Size(323, 148);
            this.panelRestoreProg.TabIndex = 30;
            this.panelRestoreProg.Visible = false;
            this.panelRestoreProg.Click += new System.EventHandler(this.panelRestoreProg_Click);
            this.panelRestoreProg.Paint += new System.Windows.Forms.PaintEventHandler(this.panelRestoreProg_Paint);
            this.panelRestoreProg.Resize += new System.EventHandler(this.panelRestoreProg_Resize);
            //
            // pnl_PrgsResStopRest
            //
            this.pnl_PrgsResStopRest.Controls.Add(this.pictReststop);
            this.pnl_PrgsResStopRest.Location = new System.Drawing.Point(575, 82);
            this.pnl_PrgsResStopRest.Name = "pnl_PrgsResStopRest";
            this.pnl_PrgsResStopRest.Size = new System.Drawing.Size(34, 25);
            this.pnl_PrgsResStopRest.TabIndex = 11;
            this.pnl_PrgsResStopRest.MouseHover += new System.EventHandler(this.pnl_PrgsResStopRest_MouseHover);
            //
            // pictReststop
            //
            this.pictReststop.Image = ((System.Drawing.Image)(resources.GetObject("pictReststop.Image")));
            this.pictReststop.Location = new System.Drawing.Point(6, 4);
            this.pictReststop.Name = "pictReststop";
            this.pictReststop.Size = new System.Drawing.Size(18, 18);
            this.pictReststop.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictReststop.TabIndex = 8;
            this.pictReststop.TabStop = false;
            this.pictReststop.Click += new System.EventHandler(this.pictReststop_Click);
            this.pictReststop.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictReststop_MouseDown);
            this.pictReststop.MouseLeave += new System.EventHandler(this.pictReststop_MouseLeave);
            this.pictReststop.MouseHover += new System.EventHandler(this.pictReststop_MouseHover);
            this.pictReststop.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictReststop_MouseUp);
            //
            // progressBarRest
            //
            this.progressBarRest.BackColor = System.Drawing.Color.Transparent;
            this.progressBarRest.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel,
                ((byte)(0)));
            this.progressBarRest.Location = new System.Drawing.Point(54, 88);
            this.progressBarRest.Name = "progressBarRest";
            this.progressBarRest.ProgressTextLocation = new System.Drawing.Point(0, 0);
            this.progressBarRest.RedEnd = false;
            this.progressBarRest.Size = new System.Drawing.Size(515, 19);
            this.progressBarRest.TabIndex = 10;
            //
            // pictRestProgHide
            //
            this.pictRestProgHide.Image = ((System.Drawing.Image)(resources.GetObject("pictRestProgHide.Image")));
            this.pictRestProgHide.Location = new System.Drawing.Point(702, 3);
            this.pictRestProgHide.Name = "pictRestProgHide";
            this.pictRestProgHide.Size = new System.Drawing.Size(16, 16);
            this.pictRestProgHide.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictRestProgHide.TabIndex = 9;
            this.pictRestProgHide.TabStop = false;
            this.pictRestProgHide.Click += new System.EventHandler(this.pictRestProgHide_Click);
            this.pictRestProgHide.MouseHover += new System.EventHandler(this.pictRestProgHide_MouseHover);
            //
            // chkRestAutoPause
            //
            this.chkRestAutoPause.AutoSize = true;
            this.chkRestAutoPause.ForeColor = System.Drawing.Color.Black;
            this.chkRestAutoPause.Location = new System.Drawing.Point(322, 122);
            this.chkRestAutoPause.Name = "chkRestAutoPause";
            this.chkRestAutoPause.Size = new System.Drawing.Size(90, 19);
            this.chkRestAutoPause.TabIndex = 5;
            this.chkRestAutoPause.Text = "Auto-Pause";
            this.chkRestAutoPause.UseVisualStyleBackColor = true;
            this.chkRestAutoPause.Visible = false;
            //
            // lblRestTimeLeft
            //
            this.lblRestTimeLeft.AutoSize = true;
            this.lblRestTimeLeft.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel,
                ((byte)(0)));
            this.lblRestTimeLeft.ForeColor = System.Drawing.Color.Black;
            this.lblRestTimeLeft.Location = new System.Drawing.Point(543, 125);
            this.lblRestTimeLeft.Name = "lblRestTimeLeft";
            this.lblRestTimeLeft.Size = new System.Drawing.Size(171, 15);
            this.lblRestTimeLeft.TabIndex = 4;
            this.lblRestTimeLeft.Text = "Estimated Time Left: 00:00:15";
            //
            // lblRestTimeElapsed
            //
            this.lblRestTimeElapsed.AutoSize = true;
            this.lblRestTimeElapsed.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel,
                ((byte)(0)));
            this.lblRestTimeElapsed.ForeColor = System.Drawing.Color.Black;
            this.lblRestTimeElapsed.Location = new System.Drawing.Point(16, 125);
            this.lblRestTimeElapsed.Name = "lblRestTimeElapsed";
            this.lblRestTimeElapsed.Size = new System.Drawing.Size(138, 15);
            this.lblRestTimeElapsed.TabIndex = 3;
            this.lblRestTimeElapsed.Text = "Time Elapsed: 00:00:15";
            //
            // lblProgPercRest
            //
            this.lblProgPercRest.AutoSize = true;
            this.lblProgPercRest.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel,
                ((byte)(0)));
            this.lblProgPercRest.ForeColor = System.Drawing.Color.Black;
            this.lblProgPercRest.Location = new System.Drawing.Point(16, 90);
            this.lblProgPercRest.Name = "lblProgPercRest";
            this.lblProgPercRest.Size = new System.Drawing.Size(30, 16);
            this.lblProgPercRest.TabIndex = 2;
            this.lblProgPercRest.Text = "0 %";
            //
            // lblRestoreProg
            //
            this.lblRestoreProg.AutoSize = true;
            this.lblRestoreProg.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel,
                ((byte)(0)));
            this.lblRestoreProg.ForeColor = System.Drawing.Color.Black;
            this.lblRestoreProg.Location = new System.Drawing.Point(16, 10);
            this.lblRestoreProg.Name = "lblRestoreProg";
            this.lblRestoreProg.Size = new System.Drawing.Size(107, 15);
            this.lblRestoreProg.TabIndex = 0;
            this.lblRestoreProg.Text = "Restore progress";
            //
            // lblRestFilePath
            //
            this.lblRestFilePath.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel,
                ((byte)(0)));
            this.lblRestFilePath.ForeColor = System.Drawing.Color.Black;
            this.lblRestFilePath.Location = new System.Drawing.Point(16, 41);
            this.lblRestFilePath.Name = "lblRestFilePath";
            this.lblRestFilePath.Size = new System.Drawing.Size(698, 33);
            this.lblRestFilePath.TabIndex = 1;
            //
            // pnl_VersionHistory
            //
            this.pnl_VersionHistory.BackColor = System.Drawing.Color.FromArgb(
                ((int)(((byte)(246)))),
                ((int)(((byte)(246)))),
                ((int)(((byte)(246)))));
            this.pnl_VersionHistory.Controls.Add(this.listview_VersionHistory);
            this.pnl_VersionHistory.Controls.Add(this.lblVersionFileName);
            this.pnl_VersionHistory.Controls.Add(this.pict_CloseVerHistory);
            this.pnl_VersionHistory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnl_VersionHistory.Location = new System.Drawing.Point(0, 0);
            this.pnl_VersionHistory.Name = "pnl_VersionHistory";
            this.pnl_VersionHistory.Size = new System.Drawing.Size(725, 157);
            this.pnl_VersionHistory.TabIndex = 33;
            this.pnl_VersionHistory.Visible = false;
            this.pnl_VersionHistory.Resize += new System.EventHandler(this.pnl_VersionHistory_Resize);
            //
            // listview_VersionHistory
            //
            this.listview_VersionHistory.ChkSelectAll = true;
            this.listview_VersionHistory.EnableDynamicColumns = false;
            this.listview_VersionHistory.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel,
                ((byte)(0)));
            this.listview_VersionHistory.IsSorting = false;
            this.listview_VersionHistory.Location = new System.Drawing.Point(5, 22);
            this.listview_VersionHistory.Name = "listview_VersionHistory";
            this.listview_VersionHistory.Size = new System.Drawing.Size(720, 123);
            this.listview_VersionHistory.TabIndex = 13;
            //
            // lblVersionFileName
            //
            this.lblVersionFileName.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblVersionFileName.AutoSize = true;
            this.lblVersionFileName.BackColor = System.Drawing.Color.Transparent;
            this.lblVersionFileName.ForeColor = System.Drawing.Color.Black;
            this.lblVersionFileName.Location = new System.Drawing.Point(4, 4);
            this.lblVersionFileName.Name = "lblVersionFileName";
            this.lblVersionFileName.Size = new System.Drawing.Size(70, 15);
            this.lblVersionFileName.TabIndex = 15;
            this.lblVersionFileName.Text = "File Name: ";
            //
            // pict_CloseVerHistory
            //
            this.pict_CloseVerHistory.Image = ((System.Drawing.Image)(resources.GetObject("pict_CloseVerHistory.Image")));
            this.pict_CloseVerHistory.Location = new System.Drawing.Point(710, 5);
            this.pict_CloseVerHistory.Name = "pict_CloseVerHistory";
            this.pict_CloseVerHistory.Size = new System.Drawing.Size(9, 10);
            this.pict_CloseVerHistory.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pict_CloseVerHistory.TabIndex = 14;
            this.pict_CloseVerHistory.TabStop = false;
            this.pict_CloseVerHistory.Click += new System.EventHandler(this.pict_CloseVerHistory_Click);
            //
            // lbl_NotSelected
            //
            this.lbl_NotSelected.AutoSize = true;
            this.lbl_NotSelected.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel,
                ((byte)(0)));
            this.lbl_NotSelected.ForeColor = System.Drawing.Color.FromArgb(
                ((int)(((byte)(0)))),
                ((int)(((byte)(113)))),
                ((int)(((byte)(188)))));
            this.lbl_NotSelected.Location = new System.Drawing.Point(206, 456);
            this.lbl_NotSelected.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_NotSelected.Name = "lbl_NotSelected";
            this.lbl_NotSelected.Size = new System.Drawing.Size(107, 14);
            this.lbl_NotSelected.TabIndex = 36;
            this.lbl_NotSelected.Text = "No items selected";
            this.lbl_NotSelected.Visible = false;
            //
            // pic_Processing
            //
            this.pic_Processing.BackColor = System.Drawing.Color.Transparent;
            this.pic_Processing.Image = ((System.Drawing.Image)(resources.GetObject("pic_Processing.Image")));
            this.pic_Processing.Location = new System.Drawing.Point(353, 238);
            this.pic_Processing.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pic_Processing.Name = "pic_Processing";
            this.pic_Processing.Size = new System.Drawing.Size(32, 32);
            this.pic_Processing.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pic_Processing.TabIndex = 17;
            this.pic_Processing.TabStop = false;
            this.pic_Processing.Visible = false;
            //
            // pictRestore
            //
            this.pictRestore.BackColor = System.Drawing.Color.Transparent;
            this.pictRestore.Image = global::Backup.Properties.Resources.ide_main_btn_restore_nor;
            this.pictRestore.Location = new System.Drawing.Point(560, 438);
            this.pictRestore.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pictRestore.Name = "pictRestore";
            this.pictRestore.Size = new System.Drawing.Size(150, 39);
            this.pictRestore.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictRestore.TabIndex = 3;
            this.pictRestore.TabStop = false;
            this.pictRestore.Click += new System.EventHandler(this.pictRestore_Click);
            this.pictRestore.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictRestore_MouseDown);
            this.pictRestore.MouseLeave += new System.EventHandler(this.pictRestore_MouseLeave);
            this.pictRestore.MouseHover += new System.EventHandler(this.pictRestore_MouseHover);
            this.pictRestore.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictRestore_MouseUp);
            //
            // pnl_RestoreDestSelect
            //
            this.pnl_RestoreDestSelect.AutoSize = true;
            this.pnl_RestoreDestSelect.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnl_RestoreDestSelect.Controls.Add(this.pic_RestoreLocal);
            this.pnl_RestoreDestSelect.Controls.Add(this.txtbox_RestoreDestination);
            this.pnl_RestoreDestSelect.Controls.Add(this.lbl_RestoreLocation);
            this.pnl_RestoreDestSelect.Location = new System.Drawing.Point(5, 472);
            this.pnl_RestoreDestSelect.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pnl_RestoreDestSelect.Name = "pnl_RestoreDestSelect";
            this.pnl_RestoreDestSelect.Size = new System.Drawing.Size(431, 31);
            this.pnl_RestoreDestSelect.TabIndex = 33;
            this.pnl_RestoreDestSelect.SizeChanged += new System.EventHandler(this.pnl_RestoreDestSelect_SizeChanged);
            //
            // pic_RestoreLocal
            //
            this.pic_RestoreLocal.BackColor = System.Drawing.Color.Transparent;
            this.pic_RestoreLocal.Image = ((System.Drawing.Image)(resources.GetObject("pic_RestoreLocal.Image")));
            this.pic_RestoreLocal.Location = new System.Drawing.Point(402, 7);
            this.pic_RestoreLocal.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pic_RestoreLocal.Name = "pic_RestoreLocal";
            this.pic_RestoreLocal.Size = new System.Drawing.Size(27, 21);
            this.pic_RestoreLocal.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pic_RestoreLocal.TabIndex = 35;
            this.pic_RestoreLocal.TabStop = false;
            this.pic_RestoreLocal.Click += new System.EventHandler(this.pic_RestoreLocal_Click);
            this.pic_RestoreLocal.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pic_RestoreLocal_MouseDown);
            this.pic_RestoreLocal.MouseLeave += new System.EventHandler(this.pic_RestoreLocal_MouseLeave);
            this.pic_RestoreLocal.MouseHover += new System.EventHandler(this.pic_RestoreLocal_MouseHover);
            this.pic_RestoreLocal.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pic_RestoreLocal_MouseUp);
            //
            // txtbox_RestoreDestination
            //
            this.txtbox_RestoreDestination.ContextMenuStrip = this.mnu_Empty;
            this.txtbox_RestoreDestination.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel,
                ((byte)(0)));
            this.txtbox_RestoreDestination.Location = new System.Drawing.Point(107, 7);
            this.txtbox_RestoreDestination.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.txtbox_RestoreDestination.Name = "txtbox_RestoreDestination";
            this.txtbox_RestoreDestination.Size = new System.Drawing.Size(292, 21);
            this.txtbox_RestoreDestination.TabIndex = 34;
            this.txtbox_RestoreDestination.TabStop = false;
            this.txtbox_RestoreDestination.Click += new System.EventHandler(this.txtbox_RestoreDestination_Click);
            this.txtbox_RestoreDestination.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtbox_RestoreDestination_KeyDown);
            this.txtbox_RestoreDestination.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtbox_RestoreDestination_KeyPress);
            this.txtbox_RestoreDestination.MouseHover += new System.EventHandler(this.txtbox_RestoreDestination_MouseHover);
            this.txtbox_RestoreDestination.Resize += new System.EventHandler(this.txtbox_RestoreDestination_Resize);
            //
            // lbl_RestoreLocation
            //
            this.lbl_RestoreLocation.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel,
                ((byte)(0)));
            this.lbl_RestoreLocation.Location = new System.Drawing.Point(-2, 10);
            this.lbl_RestoreLocation.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_RestoreLocation.Name = "lbl_RestoreLocation";
            this.lbl_RestoreLocation.Size = new System.Drawing.Size(104, 17);
            this.lbl_RestoreLocation.TabIndex = 33;
            this.lbl_RestoreLocation.Text = "Restore location";
            //
            // pnl_SearchPage
            //
            this.pnl_SearchPage.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnl_SearchPage.Controls.Add(this.lbl_SepratorSrchPg);
            this.pnl_SearchPage.Controls.Add(this.lbl_SrchPgNo2);
            this.pnl_SearchPage.Controls.Add(this.lbl_SrchPgNo1);
            this.pnl_SearchPage.Controls.Add(this.lbl_SrchPgNo3);
            this.pnl_SearchPage.Controls.Add(this.pictSearchPrev);
            this.pnl_SearchPage.Controls.Add(this.pictSearchNext);
            this.pnl_SearchPage.Location = new System.Drawing.Point(453, 480);
            this.pnl_SearchPage.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pnl_SearchPage.Name = "pnl_SearchPage";
            this.pnl_SearchPage.Size = new System.Drawing.Size(276, 24);
            this.pnl_SearchPage.TabIndex = 15;
            this.pnl_SearchPage.Visible = false;
            this.pnl_SearchPage.VisibleChanged += new System.EventHandler(this.pnl_SearchPage_VisibleChanged);
            //
            // lbl_SepratorSrchPg
            //
            this.lbl_SepratorSrchPg.AutoSize = true;
            this.lbl_SepratorSrchPg.BackColor = System.Drawing.Color.Transparent;
            this.lbl_SepratorSrchPg.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel,
                ((byte)(0)));
        }
	}
}
