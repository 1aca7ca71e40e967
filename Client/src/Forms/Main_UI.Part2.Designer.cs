using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Client.Forms
{
    public partial class Main_UI : System.Windows.Forms.Form
    {
        /// <summary>
        /// The designer sections from Menu_Search to FilterLogFiles: the search, local tree, backup set,
        /// restore set and schedule menus, the mini restore progress, the top bar's pictures, the timers,
        /// the visual help, the help button, the schedule status and the log filter.
        /// </summary>
        private void InitializeComponentPart2()
        {
            // 
            // Menu_Search
            // 
            this.Menu_Search.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuSearchShare,
            this.mnuSearchVersion});
            this.Menu_Search.Name = "Menu_Search";
            this.Menu_Search.Size = new System.Drawing.Size(211, 48);
            this.Menu_Search.Opening += new System.ComponentModel.CancelEventHandler(this.Menu_Search_Opening);
            // 
            // mnuSearchShare
            // 
            this.mnuSearchShare.Image = global::Backup.Properties.Resources.ide_context_share.ToBitmap();
            this.mnuSearchShare.Name = "mnuSearchShare";
            this.mnuSearchShare.Size = new System.Drawing.Size(190, 22);
            this.mnuSearchShare.Text = "Share";
            this.mnuSearchShare.Click += new System.EventHandler(this.mnuSearchShare_Click);
            // 
            // mnuSearchVersion
            // 
            this.mnuSearchVersion.Image = global::Backup.Properties.Resources.ide_context_version.ToBitmap();
            this.mnuSearchVersion.Name = "mnuSearchVersion";
            this.mnuSearchVersion.Size = new System.Drawing.Size(190, 22);
            this.mnuSearchVersion.Text = "View previous versions";
            // 
            // pnl_MainUI_ProgRest
            // 
            this.pnl_MainUI_ProgRest.BackColor = System.Drawing.Color.Transparent;
            this.pnl_MainUI_ProgRest.Controls.Add(this.RestorePauseStop);
            this.pnl_MainUI_ProgRest.Controls.Add(this.lbl_RestPercDispaly);
            this.pnl_MainUI_ProgRest.Controls.Add(this.pic_ShowRestPrgs1);
            this.pnl_MainUI_ProgRest.Controls.Add(this.lbl_RestMsgDisplay);
            this.pnl_MainUI_ProgRest.Controls.Add(this.pictureBox7);
            this.pnl_MainUI_ProgRest.Location = new System.Drawing.Point(2, 520);
            this.pnl_MainUI_ProgRest.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pnl_MainUI_ProgRest.Name = "pnl_MainUI_ProgRest";
            this.pnl_MainUI_ProgRest.Size = new System.Drawing.Size(187, 62);
            this.pnl_MainUI_ProgRest.TabIndex = 20;
            this.pnl_MainUI_ProgRest.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnl_MainUI_ProgRest.Visible = false;
            // 
            // RestorePauseStop
            // 
            this.RestorePauseStop.BackColor = System.Drawing.Color.Transparent;
            this.RestorePauseStop.Controls.Add(this.pictRestorePauseRes);
            this.RestorePauseStop.Controls.Add(this.pictStopRestore);
            this.RestorePauseStop.Location = new System.Drawing.Point(88, 35);
            this.RestorePauseStop.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.RestorePauseStop.Name = "RestorePauseStop";
            this.RestorePauseStop.Size = new System.Drawing.Size(56, 25);
            this.RestorePauseStop.TabIndex = 24;
            this.RestorePauseStop.Visible = false;
            // 
            // pictRestorePauseRes
            // 
            this.pictRestorePauseRes.BackColor = System.Drawing.Color.Transparent;
            this.pictRestorePauseRes.Image = global::Backup.Properties.Resources.ide_ico_pause_nor;
            this.pictRestorePauseRes.Location = new System.Drawing.Point(6, 4);
            this.pictRestorePauseRes.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pictRestorePauseRes.Name = "pictRestorePauseRes";
            this.pictRestorePauseRes.Size = new System.Drawing.Size(18, 18);
            this.pictRestorePauseRes.TabIndex = 7;
            this.pictRestorePauseRes.TabStop = false;
            this.pictRestorePauseRes.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            // 
            // pictStopRestore
            // 
            this.pictStopRestore.BackColor = System.Drawing.Color.Transparent;
            this.pictStopRestore.Image = global::Backup.Properties.Resources.ide_ico_stop_nor;
            this.pictStopRestore.Location = new System.Drawing.Point(32, 4);
            this.pictStopRestore.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pictStopRestore.Name = "pictStopRestore";
            this.pictStopRestore.Size = new System.Drawing.Size(18, 18);
            this.pictStopRestore.TabIndex = 8;
            this.pictStopRestore.TabStop = false;
            this.pictStopRestore.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            // 
            // lbl_RestPercDispaly
            // 
            this.lbl_RestPercDispaly.AutoSize = true;
            this.lbl_RestPercDispaly.BackColor = System.Drawing.Color.Transparent;
            this.lbl_RestPercDispaly.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lbl_RestPercDispaly.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(56)))), ((int)(((byte)(143)))), ((int)(((byte)(201)))));
            this.lbl_RestPercDispaly.Location = new System.Drawing.Point(45, 20);
            this.lbl_RestPercDispaly.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_RestPercDispaly.Name = "lbl_RestPercDispaly";
            this.lbl_RestPercDispaly.TabIndex = 22;
            this.lbl_RestPercDispaly.Text = "0%";
            this.lbl_RestPercDispaly.Visible = false;
            // 
            // pic_ShowRestPrgs1
            // 
            this.pic_ShowRestPrgs1.BackColor = System.Drawing.Color.Transparent;
            this.pic_ShowRestPrgs1.Image = global::Backup.Properties.Resources.ide_main_ico_collapsearrow;
            this.pic_ShowRestPrgs1.Location = new System.Drawing.Point(161, 20);
            this.pic_ShowRestPrgs1.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pic_ShowRestPrgs1.Name = "pic_ShowRestPrgs1";
            this.pic_ShowRestPrgs1.Size = new System.Drawing.Size(16, 16);
            this.pic_ShowRestPrgs1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pic_ShowRestPrgs1.TabIndex = 21;
            this.pic_ShowRestPrgs1.TabStop = false;
            this.pic_ShowRestPrgs1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pic_ShowRestPrgs1.Click += new System.EventHandler(this.pic_ShowRestPrgs1_Click);
            this.pic_ShowRestPrgs1.MouseHover += new System.EventHandler(this.pic_ShowRestPrgs1_MouseHover);
            // 
            // lbl_RestMsgDisplay
            // 
            this.lbl_RestMsgDisplay.AutoSize = true;
            this.lbl_RestMsgDisplay.BackColor = System.Drawing.Color.Transparent;
            this.lbl_RestMsgDisplay.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lbl_RestMsgDisplay.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.lbl_RestMsgDisplay.Location = new System.Drawing.Point(20, 4);
            this.lbl_RestMsgDisplay.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_RestMsgDisplay.Name = "lbl_RestMsgDisplay";
            this.lbl_RestMsgDisplay.TabIndex = 20;
            this.lbl_RestMsgDisplay.Text = "Restore is underway...";
            // 
            // pictureBox7
            // 
            this.pictureBox7.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox7.Image = global::Backup.Properties.Resources.ide_main_scheduleseparator;
            this.pictureBox7.Location = new System.Drawing.Point(0, 0);
            this.pictureBox7.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pictureBox7.Name = "pictureBox7";
            this.pictureBox7.Size = new System.Drawing.Size(187, 2);
            this.pictureBox7.TabIndex = 19;
            this.pictureBox7.TabStop = false;
            this.pictureBox7.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // timer_BkpProgress
            // 
            this.timer_BkpProgress.Interval = 1000;
            // 
            // lblSearchPath
            // 
            this.lblSearchPath.AutoSize = true;
            this.lblSearchPath.BackColor = System.Drawing.Color.Transparent;
            this.lblSearchPath.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblSearchPath.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.lblSearchPath.Location = new System.Drawing.Point(210, 120);
            this.lblSearchPath.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblSearchPath.Name = "lblSearchPath";
            this.lblSearchPath.TabIndex = 40;
            this.lblSearchPath.Text = "";
            this.lblSearchPath.Visible = false;
            // 
            // Menu_Local
            // 
            this.Menu_Local.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnu_LocalRefresh,
            this.mnu_ExcludeItem,
            this.mnu_CreateDir});
            this.Menu_Local.Name = "Menu_Local";
            this.Menu_Local.Size = new System.Drawing.Size(211, 70);
            this.Menu_Local.Opening += new System.ComponentModel.CancelEventHandler(this.Menu_Local_Opening);
            // 
            // mnu_LocalRefresh
            // 
            this.mnu_LocalRefresh.Image = global::Backup.Properties.Resources.ide_context_refresh.ToBitmap();
            this.mnu_LocalRefresh.Name = "mnu_LocalRefresh";
            this.mnu_LocalRefresh.Size = new System.Drawing.Size(190, 22);
            this.mnu_LocalRefresh.Text = "Refresh";
            this.mnu_LocalRefresh.Click += new System.EventHandler(this.mnu_LocalRefresh_Click);
            // 
            // mnu_ExcludeItem
            // 
            this.mnu_ExcludeItem.Image = global::Backup.Properties.Resources.ide_context_exclude.ToBitmap();
            this.mnu_ExcludeItem.Name = "mnu_ExcludeItem";
            this.mnu_ExcludeItem.Size = new System.Drawing.Size(190, 22);
            this.mnu_ExcludeItem.Text = "Exclude this item";
            this.mnu_ExcludeItem.Click += new System.EventHandler(this.mnu_ExcludeItem_Click);
            // 
            // mnu_CreateDir
            // 
            this.mnu_CreateDir.Image = global::Backup.Properties.Resources.createfolder;
            this.mnu_CreateDir.Name = "mnu_CreateDir";
            this.mnu_CreateDir.Size = new System.Drawing.Size(190, 22);
            this.mnu_CreateDir.Text = "Create new folder";
            this.mnu_CreateDir.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnu_txtBoxCreateDir});
            this.mnu_CreateDir.MouseHover += new System.EventHandler(this.mnu_CreateDir_MouseHover);
            // 
            // mnu_txtBoxCreateDir
            // 
            this.mnu_txtBoxCreateDir.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnu_txtBoxCreateDir.Name = "mnu_txtBoxCreateDir";
            this.mnu_txtBoxCreateDir.Size = new System.Drawing.Size(150, 23);
            this.mnu_txtBoxCreateDir.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.mnu_txtBoxCreateDir_KeyPress);
            PassEnterToMenuTextBoxes(this.mnu_txtBoxCreateDir, this.mnu_CreateDirTextbox, this.mnu_RenameTextbox, this.mnu_SearchTextBox);
            // 
            // timer_RestoreProgress
            // 
            this.timer_RestoreProgress.Interval = 1000;
            // 
            // pic_Back
            // 
            this.pic_Back.BackColor = System.Drawing.Color.Transparent;
            this.pic_Back.Image = global::Backup.Properties.Resources.ide_back_nor;
            this.pic_Back.Location = new System.Drawing.Point(10, 10);
            this.pic_Back.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pic_Back.Name = "pic_Back";
            this.pic_Back.TabIndex = 0;
            this.pic_Back.TabStop = false;
            this.pic_Back.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pic_Back.Visible = false;
            this.pic_Back.VisibleChanged += new System.EventHandler(this.pic_Back_VisibleChanged);
            this.pic_Back.MouseHover += new System.EventHandler(this.pic_Back_MouseHover);
            this.pic_Back.MouseLeave += new System.EventHandler(this.pic_Back_MouseLeave);
            this.pic_Back.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pic_Back_MouseDown);
            this.pic_Back.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pic_Back_MouseUp);
            // 
            // pic_TopSeparator
            // 
            this.pic_TopSeparator.BackColor = System.Drawing.Color.Transparent;
            this.pic_TopSeparator.Image = global::Backup.Properties.Resources.ide_main_topseparator;
            this.pic_TopSeparator.Location = new System.Drawing.Point(198, 30);
            this.pic_TopSeparator.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pic_TopSeparator.Name = "pic_TopSeparator";
            this.pic_TopSeparator.Size = new System.Drawing.Size(750, 2);
            this.pic_TopSeparator.TabIndex = 1;
            this.pic_TopSeparator.TabStop = false;
            this.pic_TopSeparator.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // pic_UsernameDownArrow
            // 
            this.pic_UsernameDownArrow.BackColor = System.Drawing.Color.Transparent;
            this.pic_UsernameDownArrow.Image = global::Backup.Properties.Resources.ide_win_arrow01;
            this.pic_UsernameDownArrow.Location = new System.Drawing.Point(779, 11);
            this.pic_UsernameDownArrow.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pic_UsernameDownArrow.Name = "pic_UsernameDownArrow";
            this.pic_UsernameDownArrow.Size = new System.Drawing.Size(9, 6);
            this.pic_UsernameDownArrow.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pic_UsernameDownArrow.TabIndex = 2;
            this.pic_UsernameDownArrow.TabStop = false;
            this.pic_UsernameDownArrow.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pic_UsernameDownArrow.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lbl_UserName_MouseUp);
            // 
            // pic_Logo
            // 
            this.pic_Logo.BackColor = System.Drawing.Color.Transparent;
            this.pic_Logo.Image = global::Backup.Properties.Resources.main_logo;
            this.pic_Logo.Location = new System.Drawing.Point(10, 24);
            this.pic_Logo.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pic_Logo.Name = "pic_Logo";
            this.pic_Logo.Size = new System.Drawing.Size(180, 50);
            this.pic_Logo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pic_Logo.TabIndex = 3;
            this.pic_Logo.TabStop = false;
            this.pic_Logo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pic_Logo.Click += new System.EventHandler(this.pic_Logo_Click);
            // 
            // timer_Message
            // 
            this.timer_Message.Interval = 3000;
            // 
            // mnu_Empty
            // 
            this.mnu_Empty.Name = "mnu_Empty";
            this.mnu_Empty.Size = new System.Drawing.Size(61, 4);
            // 
            // timer_BackupMsg
            // 
            this.timer_BackupMsg.Interval = 3000;
            // 
            // timer_SchStatus
            // 
            this.timer_SchStatus.Interval = 5000;
            this.timer_SchStatus.Enabled = true;
            this.timer_SchStatus.Tick += new System.EventHandler(this.timer_SchStatus_Tick);
            // 
            // splitContainer3
            // 
            this.splitContainer3.Location = new System.Drawing.Point(0, 0);
            this.splitContainer3.Name = "splitContainer3";
            this.splitContainer3.Panel1.Controls.Add(this.panel1);
            this.splitContainer3.Panel1.Controls.Add(this.treeControl1);
            this.splitContainer3.Panel1.Controls.Add(this.label7);
            this.splitContainer3.Panel2.Controls.Add(this.panel2);
            this.splitContainer3.Panel2.Controls.Add(this.listViewControl2);
            this.splitContainer3.Panel2.Controls.Add(this.bufferedPanel1);
            this.splitContainer3.Panel2.Controls.Add(this.label8);
            this.splitContainer3.Size = new System.Drawing.Size(725, 297);
            this.splitContainer3.SplitterDistance = 480;
            this.splitContainer3.TabIndex = 0;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(3, 3);
            this.label7.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label7.Name = "label7";
            this.label7.TabIndex = 0;
            this.label7.Text = "Select files and folders for backup";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(3, 3);
            this.label8.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label8.Name = "label8";
            this.label8.TabIndex = 0;
            this.label8.Text = "Contents of Backup set";
            // 
            // treeControl1
            // 
            this.treeControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeControl1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.treeControl1.Location = new System.Drawing.Point(0, 0);
            this.treeControl1.Name = "treeControl1";
            this.treeControl1.Size = new System.Drawing.Size(480, 297);
            this.treeControl1.TabIndex = 1;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add(this.label9);
            this.panel1.Controls.Add(this.pictureBox6);
            this.panel1.Location = new System.Drawing.Point(0, 270);
            this.panel1.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(480, 27);
            this.panel1.TabIndex = 2;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.BackColor = System.Drawing.Color.Transparent;
            this.label9.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.label9.Location = new System.Drawing.Point(25, 6);
            this.label9.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label9.Name = "label9";
            this.label9.TabIndex = 0;
            this.label9.Text = "Drag and drop files here";
            // 
            // pictureBox6
            // 
            this.pictureBox6.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox6.Image = global::Backup.Properties.Resources.ide_ico_alert12;
            this.pictureBox6.Location = new System.Drawing.Point(3, 5);
            this.pictureBox6.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pictureBox6.Name = "pictureBox6";
            this.pictureBox6.Size = new System.Drawing.Size(16, 16);
            this.pictureBox6.TabIndex = 1;
            this.pictureBox6.TabStop = false;
            // 
            // listViewControl2
            // 
            this.listViewControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewControl2.Location = new System.Drawing.Point(0, 0);
            this.listViewControl2.Name = "listViewControl2";
            this.listViewControl2.Size = new System.Drawing.Size(241, 297);
            this.listViewControl2.TabIndex = 1;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            this.panel2.Controls.Add(this.pictureBox8);
            this.panel2.Controls.Add(this.progressBar1);
            this.panel2.Controls.Add(this.pictureBox9);
            this.panel2.Controls.Add(this.checkBox1);
            this.panel2.Location = new System.Drawing.Point(0, 230);
            this.panel2.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(241, 40);
            this.panel2.TabIndex = 2;
            // 
            // pictureBox8
            // 
            this.pictureBox8.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox8.Image = global::Backup.Properties.Resources.ide_ico_pause_nor;
            this.pictureBox8.Location = new System.Drawing.Point(3, 3);
            this.pictureBox8.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pictureBox8.Name = "pictureBox8";
            this.pictureBox8.Size = new System.Drawing.Size(18, 18);
            this.pictureBox8.TabIndex = 0;
            this.pictureBox8.TabStop = false;
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(26, 5);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(150, 14);
            this.progressBar1.TabIndex = 1;
            // 
            // pictureBox9
            // 
            this.pictureBox9.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox9.Image = global::Backup.Properties.Resources.ide_ico_stop_nor;
            this.pictureBox9.Location = new System.Drawing.Point(181, 3);
            this.pictureBox9.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pictureBox9.Name = "pictureBox9";
            this.pictureBox9.Size = new System.Drawing.Size(18, 18);
            this.pictureBox9.TabIndex = 2;
            this.pictureBox9.TabStop = false;
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.checkBox1.Location = new System.Drawing.Point(3, 22);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(100, 17);
            this.checkBox1.TabIndex = 3;
            this.checkBox1.Text = "Auto pause";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // bufferedPanel1
            // 
            this.bufferedPanel1.BackColor = System.Drawing.Color.Transparent;
            this.bufferedPanel1.Controls.Add(this.label10);
            this.bufferedPanel1.Controls.Add(this.label12);
            this.bufferedPanel1.Controls.Add(this.label13);
            this.bufferedPanel1.Controls.Add(this.label14);
            this.bufferedPanel1.Controls.Add(this.label15);
            this.bufferedPanel1.Controls.Add(this.pictureBox11);
            this.bufferedPanel1.Controls.Add(this.pictureBox14);
            this.bufferedPanel1.Location = new System.Drawing.Point(0, 270);
            this.bufferedPanel1.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.bufferedPanel1.Name = "bufferedPanel1";
            this.bufferedPanel1.Size = new System.Drawing.Size(241, 27);
            this.bufferedPanel1.TabIndex = 3;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.BackColor = System.Drawing.Color.Transparent;
            this.label10.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.label10.Location = new System.Drawing.Point(3, 6);
            this.label10.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label10.Name = "label10";
            this.label10.TabIndex = 0;
            this.label10.Text = "Size:";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.BackColor = System.Drawing.Color.Transparent;
            this.label12.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.label12.Location = new System.Drawing.Point(40, 6);
            this.label12.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label12.Name = "label12";
            this.label12.TabIndex = 1;
            this.label12.Text = "0 bytes";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.BackColor = System.Drawing.Color.Transparent;
            this.label13.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.label13.Location = new System.Drawing.Point(100, 6);
            this.label13.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label13.Name = "label13";
            this.label13.TabIndex = 2;
            this.label13.Text = "Files:";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.BackColor = System.Drawing.Color.Transparent;
            this.label14.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.label14.Location = new System.Drawing.Point(140, 6);
            this.label14.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label14.Name = "label14";
            this.label14.TabIndex = 3;
            this.label14.Text = "0";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.BackColor = System.Drawing.Color.Transparent;
            this.label15.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.label15.Location = new System.Drawing.Point(170, 6);
            this.label15.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label15.Name = "label15";
            this.label15.TabIndex = 4;
            this.label15.Text = "Time left:";
            // 
            // pictureBox11
            // 
            this.pictureBox11.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox11.Image = global::Backup.Properties.Resources.ide_ico_alert12;
            this.pictureBox11.Location = new System.Drawing.Point(215, 5);
            this.pictureBox11.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pictureBox11.Name = "pictureBox11";
            this.pictureBox11.Size = new System.Drawing.Size(16, 16);
            this.pictureBox11.TabIndex = 5;
            this.pictureBox11.TabStop = false;
            // 
            // pictureBox14
            // 
            this.pictureBox14.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox14.Image = global::Backup.Properties.Resources.ide_ico_alert12;
            this.pictureBox14.Location = new System.Drawing.Point(225, 5);
            this.pictureBox14.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pictureBox14.Name = "pictureBox14";
            this.pictureBox14.Size = new System.Drawing.Size(16, 16);
            this.pictureBox14.TabIndex = 6;
            this.pictureBox14.TabStop = false;
            // 
            // pict_VisualBkp1
            // 
            this.pict_VisualBkp1.BackColor = System.Drawing.Color.Transparent;
            this.pict_VisualBkp1.Image = global::Backup.Properties.Resources.ide_visualbackup01;
            this.pict_VisualBkp1.Location = new System.Drawing.Point(220, 170);
            this.pict_VisualBkp1.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pict_VisualBkp1.Name = "pict_VisualBkp1";
            this.pict_VisualBkp1.Size = new System.Drawing.Size(200, 80);
            this.pict_VisualBkp1.TabIndex = 60;
            this.pict_VisualBkp1.TabStop = false;
            this.pict_VisualBkp1.Visible = false;
            // 
            // pict_VisualBkp3
            // 
            this.pict_VisualBkp3.BackColor = System.Drawing.Color.Transparent;
            this.pict_VisualBkp3.Image = global::Backup.Properties.Resources.ide_visualbackup03;
            this.pict_VisualBkp3.Location = new System.Drawing.Point(560, 430);
            this.pict_VisualBkp3.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pict_VisualBkp3.Name = "pict_VisualBkp3";
            this.pict_VisualBkp3.Size = new System.Drawing.Size(200, 80);
            this.pict_VisualBkp3.TabIndex = 62;
            this.pict_VisualBkp3.TabStop = false;
            this.pict_VisualBkp3.Visible = false;
            // 
            // pict_VisualBkp2
            // 
            this.pict_VisualBkp2.BackColor = System.Drawing.Color.Transparent;
            this.pict_VisualBkp2.Image = global::Backup.Properties.Resources.ide_visualbackup02;
            this.pict_VisualBkp2.Location = new System.Drawing.Point(600, 230);
            this.pict_VisualBkp2.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pict_VisualBkp2.Name = "pict_VisualBkp2";
            this.pict_VisualBkp2.Size = new System.Drawing.Size(200, 80);
            this.pict_VisualBkp2.TabIndex = 61;
            this.pict_VisualBkp2.TabStop = false;
            this.pict_VisualBkp2.Visible = false;
            // 
            // Menu_BkpSet
            // 
            this.Menu_BkpSet.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuDeleteItem,
            this.mnuDeleteAllItems,
            this.mnuViewExclusions});
            this.Menu_BkpSet.Name = "Menu_BkpSet";
            this.Menu_BkpSet.Size = new System.Drawing.Size(211, 70);
            this.Menu_BkpSet.Opening += new System.ComponentModel.CancelEventHandler(this.Menu_BkpSet_Opening);
            // 
            // mnuDeleteItem
            // 
            this.mnuDeleteItem.Image = global::Backup.Properties.Resources.deleteSelected;
            this.mnuDeleteItem.Name = "mnuDeleteItem";
            this.mnuDeleteItem.Size = new System.Drawing.Size(190, 22);
            this.mnuDeleteItem.Text = "Remove selected item(s)  ";
            this.mnuDeleteItem.Click += new System.EventHandler(this.mnuDeleteItem_Click);
            // 
            // mnuDeleteAllItems
            // 
            this.mnuDeleteAllItems.Image = global::Backup.Properties.Resources.deleteAll;
            this.mnuDeleteAllItems.Name = "mnuDeleteAllItems";
            this.mnuDeleteAllItems.Size = new System.Drawing.Size(190, 22);
            this.mnuDeleteAllItems.Text = "Remove all items";
            this.mnuDeleteAllItems.Click += new System.EventHandler(this.mnuDeleteAllItems_Click);
            // 
            // mnuViewExclusions
            // 
            this.mnuViewExclusions.Name = "mnuViewExclusions";
            this.mnuViewExclusions.Size = new System.Drawing.Size(190, 22);
            this.mnuViewExclusions.Text = "View exclusions";
            this.mnuViewExclusions.Click += new System.EventHandler(this.mnuViewExclusions_Click);
            // 
            // toolTips
            // 
            this.toolTips.AutomaticDelay = 300;
            // 
            // lbl_BackupProgress
            // 
            this.lbl_BackupProgress.AutoSize = true;
            this.lbl_BackupProgress.BackColor = System.Drawing.Color.Transparent;
            this.lbl_BackupProgress.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lbl_BackupProgress.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.lbl_BackupProgress.Location = new System.Drawing.Point(10, 5);
            this.lbl_BackupProgress.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_BackupProgress.Name = "lbl_BackupProgress";
            this.lbl_BackupProgress.TabIndex = 0;
            this.lbl_BackupProgress.Text = "Backup is in progress";
            // 
            // pictSelectiveSync
            // 
            this.pictSelectiveSync.BackColor = System.Drawing.Color.Transparent;
            this.pictSelectiveSync.Image = global::Backup.Properties.Resources.ide_selsync_nor;
            this.pictSelectiveSync.Location = new System.Drawing.Point(620, 38);
            this.pictSelectiveSync.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pictSelectiveSync.Name = "pictSelectiveSync";
            this.pictSelectiveSync.Size = new System.Drawing.Size(24, 24);
            this.pictSelectiveSync.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictSelectiveSync.TabIndex = 70;
            this.pictSelectiveSync.TabStop = false;
            this.pictSelectiveSync.Visible = false;
            // 
            // pictEditMPC
            // 
            this.pictEditMPC.BackColor = System.Drawing.Color.Transparent;
            this.pictEditMPC.Image = global::Backup.Properties.Resources.ide_mpc_edit_nor;
            this.pictEditMPC.Location = new System.Drawing.Point(500, 5);
            this.pictEditMPC.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pictEditMPC.Name = "pictEditMPC";
            this.pictEditMPC.Size = new System.Drawing.Size(16, 16);
            this.pictEditMPC.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictEditMPC.TabIndex = 71;
            this.pictEditMPC.TabStop = false;
            this.pictEditMPC.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictEditMPC.Click += new System.EventHandler(this.pictEditMPC_Click);
            this.pictEditMPC.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictEditMPC_MouseDown);
            this.pictEditMPC.MouseHover += new System.EventHandler(this.pictEditMPC_MouseHover);
            this.pictEditMPC.MouseLeave += new System.EventHandler(this.pictEditMPC_MouseLeave);
            this.pictEditMPC.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictEditMPC_MouseUp);
            // 
            // pnl_Help
            // 
            this.pnl_Help.BackColor = System.Drawing.Color.Transparent;
            this.pnl_Help.Controls.Add(this.pictHelp);
            this.pnl_Help.Controls.Add(this.pictureBox29);
            this.pnl_Help.Location = new System.Drawing.Point(905, 35);
            this.pnl_Help.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pnl_Help.Name = "pnl_Help";
            this.pnl_Help.Size = new System.Drawing.Size(40, 32);
            this.pnl_Help.TabIndex = 72;
            this.pnl_Help.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // pictHelp
            // 
            this.pictHelp.BackColor = System.Drawing.Color.Transparent;
            this.pictHelp.Image = global::Backup.Properties.Resources.ide_ico_help_nor;
            this.pictHelp.Location = new System.Drawing.Point(8, 2);
            this.pictHelp.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pictHelp.Name = "pictHelp";
            this.pictHelp.Size = new System.Drawing.Size(28, 28);
            this.pictHelp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictHelp.TabIndex = 0;
            this.pictHelp.TabStop = false;
            this.pictHelp.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictHelp.Click += new System.EventHandler(this.pictHelp_Click);
            this.pictHelp.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictHelp_MouseDown);
            this.pictHelp.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictHelp_MouseUp);
            this.pictHelp.MouseHover += new System.EventHandler(this.pictHelp_MouseHover);
            this.pictHelp.MouseLeave += new System.EventHandler(this.pictHelp_MouseLeave);
            // 
            // pictureBox29
            // 
            this.pictureBox29.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox29.Image = global::Backup.Properties.Resources.ide_main_scheduleseparator;
            this.pictureBox29.Location = new System.Drawing.Point(0, 4);
            this.pictureBox29.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pictureBox29.Name = "pictureBox29";
            this.pictureBox29.Size = new System.Drawing.Size(2, 24);
            this.pictureBox29.TabIndex = 1;
            this.pictureBox29.TabStop = false;
            this.pictureBox29.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // timer_PanelRelocation
            // 
            this.timer_PanelRelocation.Interval = 500;
            this.timer_PanelRelocation.Enabled = true;
            this.timer_PanelRelocation.Tick += new System.EventHandler(this.timer_PanelRelocation_Tick);
            // 
            // toolTipBalloon
            // 
            this.toolTipBalloon.IsBalloon = true;
            // 
            // timer_BkpElapsed
            // 
            this.timer_BkpElapsed.Interval = 1000;
            this.timer_BkpElapsed.Tick += new System.EventHandler(this.timer_BkpElapsed_Tick);
            // 
            // timer_RstElapsed
            // 
            this.timer_RstElapsed.Interval = 1000;
            this.timer_RstElapsed.Tick += new System.EventHandler(this.timer_RstElapsed_Tick);
            // 
            // lbl_Maximize
            // 
            this.lbl_Maximize.BackColor = System.Drawing.Color.Transparent;
            this.lbl_Maximize.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lbl_Maximize.Location = new System.Drawing.Point(0, 0);
            this.lbl_Maximize.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_Maximize.Name = "lbl_Maximize";
            this.lbl_Maximize.Size = new System.Drawing.Size(630, 30);
            this.lbl_Maximize.TabIndex = 73;
            this.lbl_Maximize.Text = "";
            this.lbl_Maximize.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lbl_Maximize_MouseDoubleClick);
            this.lbl_Maximize.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lbl_Maximize_MouseDown);
            this.lbl_Maximize.Move += new System.EventHandler(this.lbl_Maximize_Move);
            this.lbl_Maximize.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lbl_Maximize_MouseUp);
            this.lbl_Maximize.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lbl_Maximize_MouseMove);
            // 
            // timer_Demo
            // 
            this.timer_Demo.Interval = 1000;
            this.timer_Demo.Enabled = true;
            // 
            // pict_VisualRest1
            // 
            this.pict_VisualRest1.BackColor = System.Drawing.Color.Transparent;
            this.pict_VisualRest1.Image = global::Backup.Properties.Resources.ide_visualrestore01;
            this.pict_VisualRest1.Location = new System.Drawing.Point(220, 170);
            this.pict_VisualRest1.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pict_VisualRest1.Name = "pict_VisualRest1";
            this.pict_VisualRest1.Size = new System.Drawing.Size(200, 80);
            this.pict_VisualRest1.TabIndex = 63;
            this.pict_VisualRest1.TabStop = false;
            this.pict_VisualRest1.Visible = false;
            // 
            // pict_VisualRest3
            // 
            this.pict_VisualRest3.BackColor = System.Drawing.Color.Transparent;
            this.pict_VisualRest3.Image = global::Backup.Properties.Resources.ide_visualrestore03;
            this.pict_VisualRest3.Location = new System.Drawing.Point(560, 430);
            this.pict_VisualRest3.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pict_VisualRest3.Name = "pict_VisualRest3";
            this.pict_VisualRest3.Size = new System.Drawing.Size(200, 80);
            this.pict_VisualRest3.TabIndex = 65;
            this.pict_VisualRest3.TabStop = false;
            this.pict_VisualRest3.Visible = false;
            // 
            // pict_VisualRest2
            // 
            this.pict_VisualRest2.BackColor = System.Drawing.Color.Transparent;
            this.pict_VisualRest2.Image = global::Backup.Properties.Resources.ide_visualrestore02;
            this.pict_VisualRest2.Location = new System.Drawing.Point(600, 230);
            this.pict_VisualRest2.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pict_VisualRest2.Name = "pict_VisualRest2";
            this.pict_VisualRest2.Size = new System.Drawing.Size(200, 80);
            this.pict_VisualRest2.TabIndex = 64;
            this.pict_VisualRest2.TabStop = false;
            this.pict_VisualRest2.Visible = false;
            // 
            // pic_RefreshTooltip
            // 
            this.pic_RefreshTooltip.BackColor = System.Drawing.Color.Transparent;
            this.pic_RefreshTooltip.Image = global::Backup.Properties.Resources.ide_refresh_tooltip;
            this.pic_RefreshTooltip.Location = new System.Drawing.Point(460, 120);
            this.pic_RefreshTooltip.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pic_RefreshTooltip.Name = "pic_RefreshTooltip";
            this.pic_RefreshTooltip.Size = new System.Drawing.Size(250, 40);
            this.pic_RefreshTooltip.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pic_RefreshTooltip.TabIndex = 74;
            this.pic_RefreshTooltip.TabStop = false;
            this.pic_RefreshTooltip.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pic_RefreshTooltip.Visible = false;
            this.pic_RefreshTooltip.Click += new System.EventHandler(this.pic_RefreshTooltip_Click);
            // 
            // timer_MPCDisplay
            // 
            this.timer_MPCDisplay.Interval = 5000;
            this.timer_MPCDisplay.Enabled = true;
            this.timer_MPCDisplay.Tick += new System.EventHandler(this.timer_MPCDisplay_Tick);
            // 
            // Menu_Resume
            // 
            this.Menu_Resume.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnu_SchResume});
            this.Menu_Resume.Name = "Menu_Resume";
            this.Menu_Resume.Size = new System.Drawing.Size(161, 26);
            // 
            // mnu_SchResume
            // 
            this.mnu_SchResume.Name = "mnu_SchResume";
            this.mnu_SchResume.Size = new System.Drawing.Size(160, 22);
            this.mnu_SchResume.Text = "Resume scheduled backups";
            this.mnu_SchResume.Click += new System.EventHandler(this.mnu_SchResume_Click);
            // 
            // Menu_SchEnable
            // 
            this.Menu_SchEnable.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnu_SchEnable});
            this.Menu_SchEnable.Name = "Menu_SchEnable";
            this.Menu_SchEnable.Size = new System.Drawing.Size(161, 26);
            // 
            // mnu_SchEnable
            // 
            this.mnu_SchEnable.Name = "mnu_SchEnable";
            this.mnu_SchEnable.Size = new System.Drawing.Size(160, 22);
            this.mnu_SchEnable.Text = "Enable scheduled backups";
            this.mnu_SchEnable.Click += new System.EventHandler(this.mnu_SchEnable_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(20, 600);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.TabIndex = 75;
            this.label1.Text = "";
            this.label1.Visible = false;
            // 
            // pictureBox23
            // 
            this.pictureBox23.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox23.Image = global::Backup.Properties.Resources.ide_ico_alert12;
            this.pictureBox23.Location = new System.Drawing.Point(3, 5);
            this.pictureBox23.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pictureBox23.Name = "pictureBox23";
            this.pictureBox23.Size = new System.Drawing.Size(12, 12);
            this.pictureBox23.TabIndex = 0;
            this.pictureBox23.TabStop = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.label3.Location = new System.Drawing.Point(20, 4);
            this.label3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label3.Name = "label3";
            this.label3.TabIndex = 1;
            this.label3.Text = "Verifying files...";
            // 
            // pictureBox24
            // 
            this.pictureBox24.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox24.Image = global::Backup.Properties.Resources.ide_ico_alert12;
            this.pictureBox24.Location = new System.Drawing.Point(3, 25);
            this.pictureBox24.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pictureBox24.Name = "pictureBox24";
            this.pictureBox24.Size = new System.Drawing.Size(12, 12);
            this.pictureBox24.TabIndex = 2;
            this.pictureBox24.TabStop = false;
            // 
            // pic_BriveDorOnlineBackup
            // 
            this.pic_BriveDorOnlineBackup.BackColor = System.Drawing.Color.Transparent;
            this.pic_BriveDorOnlineBackup.Image = global::Backup.Properties.Resources.ide_onlinetour_nor;
            this.pic_BriveDorOnlineBackup.Location = new System.Drawing.Point(620, 36);
            this.pic_BriveDorOnlineBackup.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pic_BriveDorOnlineBackup.Name = "pic_BriveDorOnlineBackup";
            this.pic_BriveDorOnlineBackup.Size = new System.Drawing.Size(120, 30);
            this.pic_BriveDorOnlineBackup.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pic_BriveDorOnlineBackup.TabIndex = 76;
            this.pic_BriveDorOnlineBackup.TabStop = false;
            this.pic_BriveDorOnlineBackup.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pic_BriveDorOnlineBackup.Click += new System.EventHandler(this.pic_BriveDorOnlineBackup_Click);
            // 
            // lblStorageSpace
            // 
            this.lblStorageSpace.AutoSize = true;
            this.lblStorageSpace.BackColor = System.Drawing.Color.Transparent;
            this.lblStorageSpace.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblStorageSpace.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(56)))), ((int)(((byte)(143)))), ((int)(((byte)(201)))));
            this.lblStorageSpace.Location = new System.Drawing.Point(480, 48);
            this.lblStorageSpace.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblStorageSpace.Name = "lblStorageSpace";
            this.lblStorageSpace.TabIndex = 77;
            this.lblStorageSpace.Text = "";
            this.lblStorageSpace.Click += new System.EventHandler(this.lblStorageSpace_Click);
            this.lblStorageSpace.SizeChanged += new System.EventHandler(this.lblStorageSpace_SizeChanged);
            this.lblStorageSpace.LocationChanged += new System.EventHandler(this.lblStorageSpace_SizeChanged);
            this.lblStorageSpace.Cursor = System.Windows.Forms.Cursors.Hand;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.label4.Location = new System.Drawing.Point(20, 24);
            this.label4.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label4.Name = "label4";
            this.label4.TabIndex = 3;
            this.label4.Text = "Checking backup set...";
            // 
            // pictureBox27
            // 
            this.pictureBox27.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox27.Image = global::Backup.Properties.Resources.ide_ico_alert12;
            this.pictureBox27.Location = new System.Drawing.Point(3, 45);
            this.pictureBox27.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pictureBox27.Name = "pictureBox27";
            this.pictureBox27.Size = new System.Drawing.Size(12, 12);
            this.pictureBox27.TabIndex = 4;
            this.pictureBox27.TabStop = false;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.BackColor = System.Drawing.Color.Transparent;
            this.label11.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.label11.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.label11.Location = new System.Drawing.Point(20, 44);
            this.label11.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label11.Name = "label11";
            this.label11.TabIndex = 5;
            this.label11.Text = "Comparing with stored files...";
            // 
            // pictureBox28
            // 
            this.pictureBox28.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox28.Image = global::Backup.Properties.Resources.ide_ico_alert12;
            this.pictureBox28.Location = new System.Drawing.Point(3, 65);
            this.pictureBox28.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pictureBox28.Name = "pictureBox28";
            this.pictureBox28.Size = new System.Drawing.Size(12, 12);
            this.pictureBox28.TabIndex = 6;
            this.pictureBox28.TabStop = false;
            // 
            // pnl_Verificationprogress
            // 
            this.pnl_Verificationprogress.BackColor = System.Drawing.Color.Transparent;
            this.pnl_Verificationprogress.Controls.Add(this.pictureBox23);
            this.pnl_Verificationprogress.Controls.Add(this.label3);
            this.pnl_Verificationprogress.Controls.Add(this.pictureBox24);
            this.pnl_Verificationprogress.Controls.Add(this.label4);
            this.pnl_Verificationprogress.Controls.Add(this.pictureBox27);
            this.pnl_Verificationprogress.Controls.Add(this.label11);
            this.pnl_Verificationprogress.Controls.Add(this.pictureBox28);
            this.pnl_Verificationprogress.Controls.Add(this.label23);
            this.pnl_Verificationprogress.Controls.Add(this.pictureBox31);
            this.pnl_Verificationprogress.Controls.Add(this.pictureBox32);
            this.pnl_Verificationprogress.Location = new System.Drawing.Point(300, 250);
            this.pnl_Verificationprogress.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pnl_Verificationprogress.Name = "pnl_Verificationprogress";
            this.pnl_Verificationprogress.Size = new System.Drawing.Size(300, 110);
            this.pnl_Verificationprogress.TabIndex = 78;
            this.pnl_Verificationprogress.Visible = false;
            // 
            // pictureBox31
            // 
            this.pictureBox31.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox31.Image = global::Backup.Properties.Resources.ide_ico_alert12;
            this.pictureBox31.Location = new System.Drawing.Point(3, 85);
            this.pictureBox31.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pictureBox31.Name = "pictureBox31";
            this.pictureBox31.Size = new System.Drawing.Size(12, 12);
            this.pictureBox31.TabIndex = 7;
            this.pictureBox31.TabStop = false;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.BackColor = System.Drawing.Color.Transparent;
            this.label23.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.label23.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.label23.Location = new System.Drawing.Point(20, 84);
            this.label23.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label23.Name = "label23";
            this.label23.TabIndex = 8;
            this.label23.Text = "Preparing backup...";
            // 
            // pictureBox32
            // 
            this.pictureBox32.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox32.Image = global::Backup.Properties.Resources.ide_connecting2;
            this.pictureBox32.Location = new System.Drawing.Point(280, 3);
            this.pictureBox32.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pictureBox32.Name = "pictureBox32";
            this.pictureBox32.Size = new System.Drawing.Size(16, 16);
            this.pictureBox32.TabIndex = 9;
            this.pictureBox32.TabStop = false;
            this.pictureBox32.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            // 
            // lbl_VisualHelp
            // 
            this.lbl_VisualHelp.AutoSize = true;
            this.lbl_VisualHelp.BackColor = System.Drawing.Color.Transparent;
            this.lbl_VisualHelp.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lbl_VisualHelp.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(56)))), ((int)(((byte)(143)))), ((int)(((byte)(201)))));
            this.lbl_VisualHelp.Location = new System.Drawing.Point(60, 605);
            this.lbl_VisualHelp.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_VisualHelp.Name = "lbl_VisualHelp";
            this.lbl_VisualHelp.TabIndex = 79;
            this.lbl_VisualHelp.Text = "Visual help";
            this.lbl_VisualHelp.Click += new System.EventHandler(this.lbl_VisualHelp_Click);
            this.lbl_VisualHelp.Cursor = System.Windows.Forms.Cursors.Hand;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(56)))), ((int)(((byte)(143)))), ((int)(((byte)(201)))));
            this.label2.Location = new System.Drawing.Point(30, 560);
            this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.TabIndex = 80;
            this.label2.Text = "Trash";
            this.label2.Visible = false;
            this.label2.MouseHover += new System.EventHandler(this.label2_MouseHover);
            this.label2.MouseLeave += new System.EventHandler(this.label2_MouseLeave);
            this.label2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.label2_MouseDown);
            this.label2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.label2_MouseUp);
            // 
            // Menu_Restoreset
            // 
            this.Menu_Restoreset.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnu_RstsetSelItemsDelete,
            this.mnu_RstsetAllItemsDelete,
            this.mnu_GetProperties});
            this.Menu_Restoreset.Name = "Menu_Restoreset";
            this.Menu_Restoreset.Size = new System.Drawing.Size(211, 70);
            // 
            // mnu_RstsetSelItemsDelete
            // 
            this.mnu_RstsetSelItemsDelete.Image = global::Backup.Properties.Resources.deleteSelected;
            this.mnu_RstsetSelItemsDelete.Name = "mnu_RstsetSelItemsDelete";
            this.mnu_RstsetSelItemsDelete.Size = new System.Drawing.Size(190, 22);
            this.mnu_RstsetSelItemsDelete.Text = "Delete selected item(s)";
            // 
            // mnu_RstsetAllItemsDelete
            // 
            this.mnu_RstsetAllItemsDelete.Image = global::Backup.Properties.Resources.deleteAll;
            this.mnu_RstsetAllItemsDelete.Name = "mnu_RstsetAllItemsDelete";
            this.mnu_RstsetAllItemsDelete.Size = new System.Drawing.Size(190, 22);
            this.mnu_RstsetAllItemsDelete.Text = "Delete all items";
            // 
            // mnu_GetProperties
            // 
            this.mnu_GetProperties.Name = "mnu_GetProperties";
            this.mnu_GetProperties.Size = new System.Drawing.Size(190, 22);
            this.mnu_GetProperties.Text = "Properties";
            // 
            // pictureBox5
            // 
            this.pictureBox5.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox5.Image = global::Backup.Properties.Resources.ide_main_scheduleseparator;
            this.pictureBox5.Location = new System.Drawing.Point(0, 0);
            this.pictureBox5.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new System.Drawing.Size(187, 2);
            this.pictureBox5.TabIndex = 0;
            this.pictureBox5.TabStop = false;
            this.pictureBox5.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox2.Image = global::Backup.Properties.Resources.ide_connecting2;
            this.pictureBox2.Location = new System.Drawing.Point(3, 22);
            this.pictureBox2.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(16, 16);
            this.pictureBox2.TabIndex = 1;
            this.pictureBox2.TabStop = false;
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            // 
            // lbl_schstatus
            // 
            this.lbl_schstatus.AutoSize = true;
            this.lbl_schstatus.BackColor = System.Drawing.Color.Transparent;
            this.lbl_schstatus.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lbl_schstatus.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.lbl_schstatus.Location = new System.Drawing.Point(22, 22);
            this.lbl_schstatus.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_schstatus.Name = "lbl_schstatus";
            this.lbl_schstatus.TabIndex = 2;
            this.lbl_schstatus.Text = "Scheduled backup is in progress";
            this.lbl_schstatus.MouseHover += new System.EventHandler(this.lbl_schstatus_MouseHover);
            this.lbl_schstatus.Click += new System.EventHandler(this.lbl_schstatus_Click);
            // 
            // pnl_SchBackup
            // 
            this.pnl_SchBackup.BackColor = System.Drawing.Color.Transparent;
            this.pnl_SchBackup.Controls.Add(this.pictureBox5);
            this.pnl_SchBackup.Controls.Add(this.pictureBox2);
            this.pnl_SchBackup.Controls.Add(this.lbl_schstatus);
            this.pnl_SchBackup.Controls.Add(this.pnl_StoppingSch);
            this.pnl_SchBackup.Controls.Add(this.pic_SchStop);
            this.pnl_SchBackup.Location = new System.Drawing.Point(2, 535);
            this.pnl_SchBackup.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pnl_SchBackup.Name = "pnl_SchBackup";
            this.pnl_SchBackup.Size = new System.Drawing.Size(187, 62);
            this.pnl_SchBackup.TabIndex = 81;
            this.pnl_SchBackup.Visible = false;
            this.pnl_SchBackup.MouseHover += new System.EventHandler(this.pnl_SchBackup_MouseHover);
            // 
            // pnl_StoppingSch
            // 
            this.pnl_StoppingSch.BackColor = System.Drawing.Color.Transparent;
            this.pnl_StoppingSch.Controls.Add(this.pictureBox30);
            this.pnl_StoppingSch.Controls.Add(this.label25);
            this.pnl_StoppingSch.Location = new System.Drawing.Point(22, 40);
            this.pnl_StoppingSch.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pnl_StoppingSch.Name = "pnl_StoppingSch";
            this.pnl_StoppingSch.Size = new System.Drawing.Size(160, 20);
            this.pnl_StoppingSch.TabIndex = 3;
            this.pnl_StoppingSch.Visible = false;
            // 
            // pictureBox30
            // 
            this.pictureBox30.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox30.Image = global::Backup.Properties.Resources.ide_connecting2;
            this.pictureBox30.Location = new System.Drawing.Point(0, 2);
            this.pictureBox30.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pictureBox30.Name = "pictureBox30";
            this.pictureBox30.Size = new System.Drawing.Size(16, 16);
            this.pictureBox30.TabIndex = 0;
            this.pictureBox30.TabStop = false;
            this.pictureBox30.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.BackColor = System.Drawing.Color.Transparent;
            this.label25.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.label25.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.label25.Location = new System.Drawing.Point(20, 2);
            this.label25.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label25.Name = "label25";
            this.label25.TabIndex = 1;
            this.label25.Text = "Stopping...";
            // 
            // pic_SchStop
            // 
            this.pic_SchStop.BackColor = System.Drawing.Color.Transparent;
            this.pic_SchStop.Image = global::Backup.Properties.Resources.ide_ico_stop_nor;
            this.pic_SchStop.Location = new System.Drawing.Point(22, 40);
            this.pic_SchStop.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pic_SchStop.Name = "pic_SchStop";
            this.pic_SchStop.Size = new System.Drawing.Size(18, 18);
            this.pic_SchStop.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pic_SchStop.TabIndex = 4;
            this.pic_SchStop.TabStop = false;
            this.pic_SchStop.Click += new System.EventHandler(this.pic_SchStop_Click);
            this.pic_SchStop.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            // 
            // pic_QuotaAlert
            // 
            this.pic_QuotaAlert.BackColor = System.Drawing.Color.Transparent;
            this.pic_QuotaAlert.Image = global::Backup.Properties.Resources.ide_ico_alert12;
            this.pic_QuotaAlert.Location = new System.Drawing.Point(500, 48);
            this.pic_QuotaAlert.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pic_QuotaAlert.Name = "pic_QuotaAlert";
            this.pic_QuotaAlert.Size = new System.Drawing.Size(12, 12);
            this.pic_QuotaAlert.TabIndex = 82;
            this.pic_QuotaAlert.TabStop = false;
            this.pic_QuotaAlert.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pic_QuotaAlert.Visible = false;
            // 
            // timer_SyncRefresh
            // 
            this.timer_SyncRefresh.Interval = 60000;
            // 
            // pnl_LogFilter
            // 
            this.pnl_LogFilter.BackColor = System.Drawing.Color.Transparent;
            this.pnl_LogFilter.Controls.Add(this.lbl_LogFilter);
            this.pnl_LogFilter.Controls.Add(this.FilterLogFiles);
            this.pnl_LogFilter.Location = new System.Drawing.Point(640, 85);
            this.pnl_LogFilter.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pnl_LogFilter.Name = "pnl_LogFilter";
            this.pnl_LogFilter.Size = new System.Drawing.Size(290, 26);
            this.pnl_LogFilter.TabIndex = 83;
            this.pnl_LogFilter.Visible = false;
            this.pnl_LogFilter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // FilterLogFiles
            // 
            this.FilterLogFiles.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.FilterLogFiles.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.FilterLogFiles.FormattingEnabled = true;
            this.FilterLogFiles.Items.AddRange(new object[] {
            "Last 7 days",
            "Last 15 days",
            "Last 30 days",
            "Last 60 days",
            "Last 90 days",
            "All"});
            this.FilterLogFiles.Location = new System.Drawing.Point(112, 2);
            this.FilterLogFiles.Name = "FilterLogFiles";
            this.FilterLogFiles.Size = new System.Drawing.Size(170, 22);
            this.FilterLogFiles.TabIndex = 38;
        }
    }
}
