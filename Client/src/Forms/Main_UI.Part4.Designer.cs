using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

using Microsoft.Win32;

using Backup;

using TreeCtrl;
using TabControls;
using ProgressBarControl;
using SearchBarControl;
using SchedulerControl;
using LogViewerControl;
using UserControls;
using ListViewControl;
using AdvanceBackup;

namespace Client
{
    namespace Forms
    {
        public partial class Main_UI : Form
        {
            #region InitializeComponentPart4
            private void InitializeComponentPart4()
            {
                ComponentResourceManager resources = new ComponentResourceManager(typeof(Main_UI));
                // 
                // lbl_SepratorSrchPg
                // 
                this.lbl_SepratorSrchPg.Location = new System.Drawing.Point(84, 4);
                this.lbl_SepratorSrchPg.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
                this.lbl_SepratorSrchPg.Name = "lbl_SepratorSrchPg";
                this.lbl_SepratorSrchPg.Size = new System.Drawing.Size(11, 15);
                this.lbl_SepratorSrchPg.TabIndex = 12;
                this.lbl_SepratorSrchPg.Text = "-";
                this.lbl_SepratorSrchPg.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
                // 
                // lbl_SrchPgNo2
                // 
                this.lbl_SrchPgNo2.AutoSize = true;
                this.lbl_SrchPgNo2.BackColor = System.Drawing.Color.Transparent;
                this.lbl_SrchPgNo2.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
                this.lbl_SrchPgNo2.Location = new System.Drawing.Point(91, 5);
                this.lbl_SrchPgNo2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
                this.lbl_SrchPgNo2.Name = "lbl_SrchPgNo2";
                this.lbl_SrchPgNo2.Size = new System.Drawing.Size(56, 15);
                this.lbl_SrchPgNo2.TabIndex = 11;
                this.lbl_SrchPgNo2.Text = "1234567";
                this.lbl_SrchPgNo2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
                // 
                // lbl_SrchPgNo1
                // 
                this.lbl_SrchPgNo1.AutoSize = true;
                this.lbl_SrchPgNo1.BackColor = System.Drawing.Color.Transparent;
                this.lbl_SrchPgNo1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
                this.lbl_SrchPgNo1.Location = new System.Drawing.Point(26, 5);
                this.lbl_SrchPgNo1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
                this.lbl_SrchPgNo1.Name = "lbl_SrchPgNo1";
                this.lbl_SrchPgNo1.Size = new System.Drawing.Size(56, 15);
                this.lbl_SrchPgNo1.TabIndex = 10;
                this.lbl_SrchPgNo1.Text = "1234567";
                this.lbl_SrchPgNo1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
                // 
                // lbl_SrchPgNo3
                // 
                this.lbl_SrchPgNo3.AutoSize = true;
                this.lbl_SrchPgNo3.BackColor = System.Drawing.Color.Transparent;
                this.lbl_SrchPgNo3.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
                this.lbl_SrchPgNo3.Location = new System.Drawing.Point(151, 5);
                this.lbl_SrchPgNo3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
                this.lbl_SrchPgNo3.Name = "lbl_SrchPgNo3";
                this.lbl_SrchPgNo3.Size = new System.Drawing.Size(69, 15);
                this.lbl_SrchPgNo3.TabIndex = 9;
                this.lbl_SrchPgNo3.Text = "of 1234567";
                this.lbl_SrchPgNo3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
                // 
                // pictSearchPrev
                // 
                this.pictSearchPrev.BackColor = System.Drawing.Color.Transparent;
                this.pictSearchPrev.Enabled = false;
                this.pictSearchPrev.Image = ((System.Drawing.Image)(resources.GetObject("pictSearchPrev.Image")));
                this.pictSearchPrev.Location = new System.Drawing.Point(235, 5);
                this.pictSearchPrev.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
                this.pictSearchPrev.Name = "pictSearchPrev";
                this.pictSearchPrev.Size = new System.Drawing.Size(17, 17);
                this.pictSearchPrev.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
                this.pictSearchPrev.TabIndex = 7;
                this.pictSearchPrev.TabStop = false;
                this.pictSearchPrev.EnabledChanged += new System.EventHandler(this.pictSearchPrev_EnabledChanged);
                this.pictSearchPrev.Click += new System.EventHandler(this.pictSearchPrev_Click);
                this.pictSearchPrev.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictSearchPrev_MouseDown);
                this.pictSearchPrev.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictSearchPrev_MouseUp);
                // 
                // pictSearchNext
                // 
                this.pictSearchNext.BackColor = System.Drawing.Color.Transparent;
                this.pictSearchNext.Image = ((System.Drawing.Image)(resources.GetObject("pictSearchNext.Image")));
                this.pictSearchNext.Location = new System.Drawing.Point(255, 5);
                this.pictSearchNext.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
                this.pictSearchNext.Name = "pictSearchNext";
                this.pictSearchNext.Size = new System.Drawing.Size(17, 17);
                this.pictSearchNext.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
                this.pictSearchNext.TabIndex = 8;
                this.pictSearchNext.TabStop = false;
                this.pictSearchNext.EnabledChanged += new System.EventHandler(this.pictSearchNext_EnabledChanged);
                this.pictSearchNext.Click += new System.EventHandler(this.pictSearchNext_Click);
                this.pictSearchNext.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictSearchNext_MouseDown);
                this.pictSearchNext.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictSearchNext_MouseUp);
                // 
                // pnl_OpMessage
                // 
                this.pnl_OpMessage.AutoSize = true;
                this.pnl_OpMessage.Controls.Add(this.pic_OnProcess);
                this.pnl_OpMessage.Controls.Add(this.pic_StopOperartion);
                this.pnl_OpMessage.Controls.Add(this.lbl_OpeartionMessage);
                this.pnl_OpMessage.Location = new System.Drawing.Point(44, 459);
                this.pnl_OpMessage.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
                this.pnl_OpMessage.Name = "pnl_OpMessage";
                this.pnl_OpMessage.Size = new System.Drawing.Size(143, 30);
                this.pnl_OpMessage.TabIndex = 35;
                this.pnl_OpMessage.Visible = false;
                this.pnl_OpMessage.VisibleChanged += new System.EventHandler(this.pnl_OpMessage_VisibleChanged);
                // 
                // pic_OnProcess
                // 
                this.pic_OnProcess.Image = global::Backup.Properties.Resources.ide_connecting2;
                this.pic_OnProcess.Location = new System.Drawing.Point(85, CSIDL_MYVIDEO);
                this.pic_OnProcess.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
                this.pic_OnProcess.Name = "pic_OnProcess";
                this.pic_OnProcess.Size = new System.Drawing.Size(23, 5);
                this.pic_OnProcess.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
                this.pic_OnProcess.TabIndex = 35;
                this.pic_OnProcess.TabStop = false;
                // 
                // pic_StopOperartion
                // 
                this.pic_StopOperartion.Image = ((System.Drawing.Image)(resources.GetObject("pic_StopOperartion.Image")));
                this.pic_StopOperartion.Location = new System.Drawing.Point(116, 6);
                this.pic_StopOperartion.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
                this.pic_StopOperartion.Name = "pic_StopOperartion";
                this.pic_StopOperartion.Size = new System.Drawing.Size(18, 18);
                this.pic_StopOperartion.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
                this.pic_StopOperartion.TabIndex = 35;
                this.pic_StopOperartion.TabStop = false;
                this.pic_StopOperartion.Click += new System.EventHandler(this.pic_StopOperartion_Click);
                this.pic_StopOperartion.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pic_StopOperartion_MouseDown);
                this.pic_StopOperartion.MouseLeave += new System.EventHandler(this.pic_StopOperartion_MouseLeave);
                this.pic_StopOperartion.MouseHover += new System.EventHandler(this.pic_StopOperartion_MouseHover);
                this.pic_StopOperartion.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pic_StopOperartion_MouseMove);
                // 
                // lbl_OpeartionMessage
                // 
                this.lbl_OpeartionMessage.AutoSize = true;
                this.lbl_OpeartionMessage.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
                this.lbl_OpeartionMessage.ForeColor = System.Drawing.Color.FromArgb(0, 113, 188);
                this.lbl_OpeartionMessage.Location = new System.Drawing.Point(2, 9);
                this.lbl_OpeartionMessage.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
                this.lbl_OpeartionMessage.Name = "lbl_OpeartionMessage";
                this.lbl_OpeartionMessage.Size = new System.Drawing.Size(85, CSIDL_MYVIDEO);
                this.lbl_OpeartionMessage.TabIndex = 34;
                this.lbl_OpeartionMessage.Text = "OperationMsg";
                this.lbl_OpeartionMessage.SizeChanged += new System.EventHandler(this.lbl_OpeartionMessage_SizeChanged);
                // 
                // Schtabpage
                // 
                this.Schtabpage.BackColor = System.Drawing.Color.FromArgb(251, ((int)(((byte)(251)))), ((int)(((byte)(251)))));
                this.Schtabpage.Controls.Add(this.btn_SchFinish);
                this.Schtabpage.Controls.Add(pic_VisHlpSch4);
                this.Schtabpage.Controls.Add(pic_VisHlpSch3);
                this.Schtabpage.Controls.Add(pic_VisHlpSch2);
                this.Schtabpage.Controls.Add(pic_VisHlpSch1);
                this.Schtabpage.Controls.Add(this.lbl_SchNote);
                this.Schtabpage.Controls.Add(this.schControl);
                this.Schtabpage.Location = new System.Drawing.Point(204, 4);
                this.Schtabpage.Margin = new System.Windows.Forms.Padding(0);
                this.Schtabpage.Name = "Schtabpage";
                this.Schtabpage.Size = new System.Drawing.Size(0, 92);
                this.Schtabpage.TabIndex = 2;
                this.Schtabpage.Text = "tabPage3";
                // 
                // btn_SchFinish
                // 
                this.btn_SchFinish.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
                this.btn_SchFinish.AutoSize = true;
                this.btn_SchFinish.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(217, 230, 241);
                this.btn_SchFinish.FlatAppearance.BorderSize = 0;
                this.btn_SchFinish.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
                this.btn_SchFinish.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
                this.btn_SchFinish.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
                this.btn_SchFinish.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
                this.btn_SchFinish.ForeColor = System.Drawing.SystemColors.Window;
                this.btn_SchFinish.Image = global::Backup.Properties.Resources.ide_btn_small_nor;
                this.btn_SchFinish.Location = new System.Drawing.Point(-112, 54);
                this.btn_SchFinish.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
                this.btn_SchFinish.Name = "btn_SchFinish";
                this.btn_SchFinish.Size = new System.Drawing.Size(93, 33);
                this.btn_SchFinish.TabIndex = 39;
                this.btn_SchFinish.Text = "Finish";
                this.btn_SchFinish.UseVisualStyleBackColor = true;
                this.btn_SchFinish.Visible = false;
                // 
                // pic_VisHlpSch4
                // 
                this.pic_VisHlpSch4.BackColor = System.Drawing.Color.FromArgb(235, 239, 246);
                this.pic_VisHlpSch4.Image = global::Backup.Properties.Resources.ide_sched_vh04;
                this.pic_VisHlpSch4.Location = new System.Drawing.Point(557, 293);
                this.pic_VisHlpSch4.Name = "pic_VisHlpSch4";
                this.pic_VisHlpSch4.Size = new System.Drawing.Size(174, 34);
                this.pic_VisHlpSch4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
                this.pic_VisHlpSch4.TabIndex = 5;
                this.pic_VisHlpSch4.TabStop = false;
                this.pic_VisHlpSch4.Visible = false;
                this.pic_VisHlpSch4.Click += new System.EventHandler(this.timer_Demo_Tick);
                // 
                // pic_VisHlpSch3
                // 
                this.pic_VisHlpSch3.BackColor = System.Drawing.Color.FromArgb(235, 239, 246);
                this.pic_VisHlpSch3.Image = global::Backup.Properties.Resources.ide_sched_vh03;
                this.pic_VisHlpSch3.Location = new System.Drawing.Point(557, 216);
                this.pic_VisHlpSch3.Name = "pic_VisHlpSch3";
                this.pic_VisHlpSch3.Size = new System.Drawing.Size(174, 34);
                this.pic_VisHlpSch3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
                this.pic_VisHlpSch3.TabIndex = 4;
                this.pic_VisHlpSch3.TabStop = false;
                this.pic_VisHlpSch3.Visible = false;
                this.pic_VisHlpSch3.Click += new System.EventHandler(this.timer_Demo_Tick);
                // 
                // pic_VisHlpSch2
                // 
                this.pic_VisHlpSch2.BackColor = System.Drawing.Color.FromArgb(235, 239, 246);
                this.pic_VisHlpSch2.Image = global::Backup.Properties.Resources.ide_sched_vh02;
                this.pic_VisHlpSch2.Location = new System.Drawing.Point(557, 107);
                this.pic_VisHlpSch2.Name = "pic_VisHlpSch2";
                this.pic_VisHlpSch2.Size = new System.Drawing.Size(163, 60);
                this.pic_VisHlpSch2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
                this.pic_VisHlpSch2.TabIndex = 3;
                this.pic_VisHlpSch2.TabStop = false;
                this.pic_VisHlpSch2.Visible = false;
                this.pic_VisHlpSch2.Click += new System.EventHandler(this.timer_Demo_Tick);
                // 
                // pic_VisHlpSch1
                // 
                this.pic_VisHlpSch1.BackColor = System.Drawing.Color.FromArgb(235, 239, 246);
                this.pic_VisHlpSch1.Image = global::Backup.Properties.Resources.ide_sched_vh01;
                this.pic_VisHlpSch1.Location = new System.Drawing.Point(314, 23);
                this.pic_VisHlpSch1.Name = "pic_VisHlpSch1";
                this.pic_VisHlpSch1.Size = new System.Drawing.Size(260, 34);
                this.pic_VisHlpSch1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
                this.pic_VisHlpSch1.TabIndex = 2;
                this.pic_VisHlpSch1.TabStop = false;
                this.pic_VisHlpSch1.Visible = false;
                this.pic_VisHlpSch1.Click += new System.EventHandler(this.timer_Demo_Tick);
                // 
                // lbl_SchNote
                // 
                this.lbl_SchNote.AutoSize = true;
                this.lbl_SchNote.Font = new System.Drawing.Font("Arial", 11.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
                this.lbl_SchNote.ForeColor = System.Drawing.Color.FromArgb(0, 113, 188);
                this.lbl_SchNote.Location = new System.Drawing.Point(26, 478);
                this.lbl_SchNote.Name = "lbl_SchNote";
                this.lbl_SchNote.Size = new System.Drawing.Size(513, 15);
                this.lbl_SchNote.TabIndex = 1;
                this.lbl_SchNote.Text = "Note: Changes to the scheduled job will not be saved as the scheduled backup is un" +
                    "derway. ";
                this.lbl_SchNote.Visible = false;
                // 
                // schControl
                // 
                this.schControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
                this.schControl.BackColor = System.Drawing.Color.FromArgb(251, ((int)(((byte)(251)))), ((int)(((byte)(251)))));
                this.schControl.BlockUpdateSch = false;
                this.schControl.CurrentBackupsetName = "Default Backupset";
                this.schControl.CutoffTime = new System.DateTime(2012, 7, 19, 20, 0, 0, 0);
                this.schControl.DesktopNotify = true;
                this.schControl.EmailNotification = "Example: test@myworld.example;test@sample.example";
                this.schControl.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
                this.schControl.Location = new System.Drawing.Point(25, 17);
                this.schControl.MissedBackup = false;
                this.schControl.Name = "schControl";
                this.schControl.SchDateTime = new System.DateTime(2012, 7, 19, 23, 45, 0, 0);
                this.schControl.ShowBackupsetCmbBox = false;
                this.schControl.ShowMultiBkpset = false;
                this.schControl.ShowSchListview = false;
                this.schControl.Size = new System.Drawing.Size(2554, 479);
                this.schControl.TabIndex = 0;
                this.schControl.MouseDown += new System.Windows.Forms.MouseEventHandler(this.schControl_MouseDown);
                // 
                // Synctabpage
                // 
                this.Synctabpage.BackColor = System.Drawing.Color.FromArgb(251, ((int)(((byte)(251)))), ((int)(((byte)(251)))));
                this.Synctabpage.Location = new System.Drawing.Point(195, 4);
                this.Synctabpage.Name = "Synctabpage";
                this.Synctabpage.Size = new System.Drawing.Size(739, 509);
                this.Synctabpage.TabIndex = 5;
                this.Synctabpage.Text = "tabPage1";
                // 
                // Logtabpage
                // 
                this.Logtabpage.BackColor = System.Drawing.Color.FromArgb(251, ((int)(((byte)(251)))), ((int)(((byte)(251)))));
                this.Logtabpage.Controls.Add(this.logViewer);
                this.Logtabpage.Location = new System.Drawing.Point(195, 4);
                this.Logtabpage.Margin = new System.Windows.Forms.Padding(0);
                this.Logtabpage.Name = "Logtabpage";
                this.Logtabpage.Size = new System.Drawing.Size(739, 509);
                this.Logtabpage.TabIndex = 3;
                this.Logtabpage.Text = "tabPage4";
                this.Logtabpage.UseVisualStyleBackColor = true;
                // 
                // logViewer
                // 
                this.logViewer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                            | System.Windows.Forms.AnchorStyles.Left)
                            | System.Windows.Forms.AnchorStyles.Right));
                this.logViewer.AppPath = null;
                this.logViewer.ExePath = null;
                this.logViewer.Location = new System.Drawing.Point(0, 0);
                this.logViewer.Margin = new System.Windows.Forms.Padding(4);
                this.logViewer.Name = "logViewer";
                this.logViewer.Size = new System.Drawing.Size(743, 509);
                this.logViewer.TabIndex = 0;
                this.logViewer.UserName = null;
                // 
                // Servertabpage
                // 
                this.Servertabpage.BackColor = System.Drawing.Color.FromArgb(251, ((int)(((byte)(251)))), ((int)(((byte)(251)))));
                this.Servertabpage.Controls.Add(this.advancedBackup1);
                this.Servertabpage.Location = new System.Drawing.Point(195, 4);
                this.Servertabpage.Margin = new System.Windows.Forms.Padding(0);
                this.Servertabpage.Name = "Servertabpage";
                this.Servertabpage.Size = new System.Drawing.Size(739, 509);
                this.Servertabpage.TabIndex = 4;
                this.Servertabpage.Text = "tabPage5";
                this.Servertabpage.UseVisualStyleBackColor = true;
                // 
                // advancedBackup1
                // 
                this.advancedBackup1.ApplicationDetails = null;
                this.advancedBackup1.CurrentScreen = AdvanceBackup.AdvanceScreen.EBAAppDetails;
                this.advancedBackup1.Dock = System.Windows.Forms.DockStyle.Fill;
                this.advancedBackup1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
                this.advancedBackup1.HeaderText = null;
                this.advancedBackup1.Location = new System.Drawing.Point(0, 0);
                this.advancedBackup1.Margin = new System.Windows.Forms.Padding(4);
                this.advancedBackup1.Name = "advancedBackup1";
                this.advancedBackup1.Size = new System.Drawing.Size(739, 509);
                this.advancedBackup1.TabIndex = 0;
                // 
                // listViewControl1
                // 
                this.listViewControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                            | System.Windows.Forms.AnchorStyles.Left)
                            | System.Windows.Forms.AnchorStyles.Right));
                this.listViewControl1.ChkSelectAll = false;
                this.listViewControl1.ContextMenuStrip = Menu_Search;
                this.listViewControl1.EnableDynamicColumns = false;
                this.listViewControl1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
                this.listViewControl1.IsSorting = false;
                this.listViewControl1.Location = new System.Drawing.Point(25, WM_NCLBUTTONDOWN);
                this.listViewControl1.Name = "listViewControl1";
                this.listViewControl1.Size = new System.Drawing.Size(300, 63);
                this.listViewControl1.TabIndex = 4;
                this.listViewControl1.Visible = false;
                // 
                // pict_VisualSyncExp
                // 
                this.pict_VisualSyncExp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
                this.pict_VisualSyncExp.BackColor = System.Drawing.Color.Transparent;
                this.pict_VisualSyncExp.Location = new System.Drawing.Point(950, 450);
                this.pict_VisualSyncExp.Name = "pict_VisualSyncExp";
                this.pict_VisualSyncExp.Size = new System.Drawing.Size(25, 25);
                this.pict_VisualSyncExp.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
                this.pict_VisualSyncExp.TabIndex = 85;
                this.pict_VisualSyncExp.TabStop = false;
                this.pict_VisualSyncExp.Visible = false;
                // 
                // timer_VisualHelpSyncExp
                // 
                this.timer_VisualHelpSyncExp.Interval = 5000;
                // 
                // pnl_BackupSyncSwitch
                // 
                this.pnl_BackupSyncSwitch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
                this.pnl_BackupSyncSwitch.BackColor = System.Drawing.Color.Transparent;
                this.pnl_BackupSyncSwitch.Controls.Add(this.pictSwichBtn);
                this.pnl_BackupSyncSwitch.Controls.Add(this.pictBkpSyncBkgd);
                this.pnl_BackupSyncSwitch.Location = new System.Drawing.Point(950, 350);
                this.pnl_BackupSyncSwitch.Name = "pnl_BackupSyncSwitch";
                this.pnl_BackupSyncSwitch.Size = new System.Drawing.Size(182, 88);
                this.pnl_BackupSyncSwitch.TabIndex = 84;
                this.pnl_BackupSyncSwitch.Visible = false;
                // 
                // pictSwichBtn
                // 
                this.pictSwichBtn.BackColor = System.Drawing.Color.Transparent;
                this.pictSwichBtn.Image = global::Backup.Properties.Resources.switchbtn_backup_nor;
                this.pictSwichBtn.Location = new System.Drawing.Point(70, CSIDL_MYVIDEO);
                this.pictSwichBtn.Name = "pictSwichBtn";
                this.pictSwichBtn.Size = new System.Drawing.Size(65, 32);
                this.pictSwichBtn.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
                this.pictSwichBtn.TabIndex = 1;
                this.pictSwichBtn.TabStop = false;
                // 
                // pictBkpSyncBkgd
                // 
                this.pictBkpSyncBkgd.BackColor = System.Drawing.Color.Transparent;
                this.pictBkpSyncBkgd.Image = global::Backup.Properties.Resources.switchbg_backup;
                this.pictBkpSyncBkgd.Location = new System.Drawing.Point(1, 1);
                this.pictBkpSyncBkgd.Name = "pictBkpSyncBkgd";
                this.pictBkpSyncBkgd.Size = new System.Drawing.Size(180, 86);
                this.pictBkpSyncBkgd.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
                this.pictBkpSyncBkgd.TabIndex = 0;
                this.pictBkpSyncBkgd.TabStop = false;
                // 
                // pnl_BriveDorSync
                // 
                this.pnl_BriveDorSync.AutoSize = true;
                this.pnl_BriveDorSync.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
                this.pnl_BriveDorSync.BackColor = System.Drawing.Color.Transparent;
                this.pnl_BriveDorSync.Controls.Add(this.pic_BriveDorSync);
                this.pnl_BriveDorSync.Location = new System.Drawing.Point(620, 700);
                this.pnl_BriveDorSync.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
                this.pnl_BriveDorSync.Name = "pnl_BriveDorSync";
                this.pnl_BriveDorSync.Size = new System.Drawing.Size(97, 19);
                this.pnl_BriveDorSync.TabIndex = 79;
                this.pnl_BriveDorSync.Visible = false;
                // 
                // pic_BriveDorSync
                // 
                this.pic_BriveDorSync.Cursor = System.Windows.Forms.Cursors.Hand;
                this.pic_BriveDorSync.Dock = System.Windows.Forms.DockStyle.Fill;
                this.pic_BriveDorSync.Image = global::Backup.Properties.Resources.ide_onlinetour_nor;
                this.pic_BriveDorSync.Location = new System.Drawing.Point(0, 0);
                this.pic_BriveDorSync.Name = "pic_BriveDorSync";
                this.pic_BriveDorSync.Size = new System.Drawing.Size(97, 19);
                this.pic_BriveDorSync.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
                this.pic_BriveDorSync.TabIndex = 4;
                this.pic_BriveDorSync.TabStop = false;
                this.pic_BriveDorSync.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pic_BriveDorSync_MouseDown);
                this.pic_BriveDorSync.MouseLeave += new System.EventHandler(this.pic_BriveDorSync_MouseLeave);
                this.pic_BriveDorSync.MouseHover += new System.EventHandler(this.pic_BriveDorSync_MouseHover);
                this.pic_BriveDorSync.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pic_BriveDorSync_MouseUp);
                // 
                // pnl_RestoreSch
                // 
                this.pnl_RestoreSch.AutoSize = true;
                this.pnl_RestoreSch.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
                this.pnl_RestoreSch.BackColor = System.Drawing.Color.Transparent;
                this.pnl_RestoreSch.Controls.Add(this.pic_RestoreSch);
                this.pnl_RestoreSch.Controls.Add(label5);
                this.pnl_RestoreSch.Controls.Add(pictureBox33);
                this.pnl_RestoreSch.Location = new System.Drawing.Point(879, 711);
                this.pnl_RestoreSch.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
                this.pnl_RestoreSch.Name = "pnl_RestoreSch";
                this.pnl_RestoreSch.Size = new System.Drawing.Size(128, 27);
                this.pnl_RestoreSch.TabIndex = 76;
                this.pnl_RestoreSch.Visible = false;
                // 
                // pic_RestoreSch
                // 
                this.pic_RestoreSch.Cursor = System.Windows.Forms.Cursors.Hand;
                this.pic_RestoreSch.Dock = System.Windows.Forms.DockStyle.Fill;
                this.pic_RestoreSch.Image = global::Backup.Properties.Resources.ib_schedrestore_nor;
                this.pic_RestoreSch.Location = new System.Drawing.Point(0, 0);
                this.pic_RestoreSch.Name = "pic_RestoreSch";
                this.pic_RestoreSch.Size = new System.Drawing.Size(128, 27);
                this.pic_RestoreSch.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
                this.pic_RestoreSch.TabIndex = 4;
                this.pic_RestoreSch.TabStop = false;
                this.pic_RestoreSch.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pic_RestoreSch_MouseDown);
                this.pic_RestoreSch.MouseLeave += new System.EventHandler(this.pic_RestoreSch_MouseLeave);
                this.pic_RestoreSch.MouseHover += new System.EventHandler(this.pic_RestoreSch_MouseHover);
                this.pic_RestoreSch.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pic_RestoreSch_MouseUp);
                // 
                // label5
                // 
                this.label5.AutoSize = true;
                this.label5.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
                this.label5.ForeColor = System.Drawing.Color.White;
                this.label5.Location = new System.Drawing.Point(25, 2);
                this.label5.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
                this.label5.Name = "label5";
                this.label5.Size = new System.Drawing.Size(99, 15);
                this.label5.TabIndex = 3;
                this.label5.Text = "Archive Cleanup";
                // 
                // pictureBox33
                // 
                this.pictureBox33.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox33.Image")));
                this.pictureBox33.Location = new System.Drawing.Point(5, 0);
                this.pictureBox33.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
                this.pictureBox33.Name = "pictureBox33";
                this.pictureBox33.Size = new System.Drawing.Size(19, 20);
                this.pictureBox33.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
                this.pictureBox33.TabIndex = 2;
                this.pictureBox33.TabStop = false;
                // 
                // pnl_BackupLocation
                // 
                this.pnl_BackupLocation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                            | System.Windows.Forms.AnchorStyles.Right)));
                this.pnl_BackupLocation.AutoSize = true;
                this.pnl_BackupLocation.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
                this.pnl_BackupLocation.BackColor = System.Drawing.Color.Transparent;
                this.pnl_BackupLocation.Controls.Add(this.pic_BackupLocationBrowse);
                this.pnl_BackupLocation.Controls.Add(this.txt_BackupLocation);
                this.pnl_BackupLocation.Controls.Add(label24);
                this.pnl_BackupLocation.Location = new System.Drawing.Point(223, 647);
                this.pnl_BackupLocation.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
                this.pnl_BackupLocation.Name = "pnl_BackupLocation";
                this.pnl_BackupLocation.Size = new System.Drawing.Size(440, 27);
                this.pnl_BackupLocation.TabIndex = 75;
                this.pnl_BackupLocation.Visible = false;
                // 
                // pic_BackupLocationBrowse
                // 
                this.pic_BackupLocationBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
                this.pic_BackupLocationBrowse.BackColor = System.Drawing.Color.Transparent;
                this.pic_BackupLocationBrowse.Image = ((System.Drawing.Image)(resources.GetObject("pic_BackupLocationBrowse.Image")));
                this.pic_BackupLocationBrowse.Location = new System.Drawing.Point(411, 3);
                this.pic_BackupLocationBrowse.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
                this.pic_BackupLocationBrowse.Name = "pic_BackupLocationBrowse";
                this.pic_BackupLocationBrowse.Size = new System.Drawing.Size(27, 21);
                this.pic_BackupLocationBrowse.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
                this.pic_BackupLocationBrowse.TabIndex = 35;
                this.pic_BackupLocationBrowse.TabStop = false;
                this.pic_BackupLocationBrowse.VisibleChanged += new System.EventHandler(this.pic_BackupLocationBrowse_VisibleChanged);
                this.pic_BackupLocationBrowse.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pic_BackupLocationBrowse_MouseUp);
                // 
                // txt_BackupLocation
                // 
                this.txt_BackupLocation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                            | System.Windows.Forms.AnchorStyles.Right)));
                this.txt_BackupLocation.ContextMenuStrip = mnu_Empty;
                this.txt_BackupLocation.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
                this.txt_BackupLocation.Location = new System.Drawing.Point(103, 3);
                this.txt_BackupLocation.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
                this.txt_BackupLocation.Name = "txt_BackupLocation";
                this.txt_BackupLocation.Size = new System.Drawing.Size(304, 21);
                this.txt_BackupLocation.TabIndex = 34;
                this.txt_BackupLocation.TabStop = false;
                this.txt_BackupLocation.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtbox_RestoreDestination_KeyDown);
                // 
                // label24
                // 
                this.label24.AutoSize = true;
                this.label24.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
                this.label24.Location = new System.Drawing.Point(-2, 6);
                this.label24.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
                this.label24.Name = "label24";
                this.label24.Size = new System.Drawing.Size(94, 15);
                this.label24.TabIndex = 33;
                this.label24.Text = "Backup location";
                // 
                // pnl_RestorePortable
                // 
                this.pnl_RestorePortable.Controls.Add(this.pic_RefreshPortable);
                this.pnl_RestorePortable.Controls.Add(this.pic_DeletePortable);
                this.pnl_RestorePortable.Location = new System.Drawing.Point(732, 709);
                this.pnl_RestorePortable.Name = "pnl_RestorePortable";
                this.pnl_RestorePortable.Size = new System.Drawing.Size(67, 24);
                this.pnl_RestorePortable.TabIndex = 60;
                this.pnl_RestorePortable.Visible = false;
                // 
                // pic_RefreshPortable
                // 
                this.pic_RefreshPortable.Image = ((System.Drawing.Image)(resources.GetObject("pic_RefreshPortable.Image")));
                this.pic_RefreshPortable.Location = new System.Drawing.Point(2, 1);
                this.pic_RefreshPortable.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
                this.pic_RefreshPortable.Name = "pic_RefreshPortable";
                this.pic_RefreshPortable.Size = new System.Drawing.Size(17, 22);
                this.pic_RefreshPortable.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
                this.pic_RefreshPortable.TabIndex = 11;
                this.pic_RefreshPortable.TabStop = false;
                this.pic_RefreshPortable.Click += new System.EventHandler(this.pictureBox1111_Click);
                this.pic_RefreshPortable.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox1111_MouseDown);
                this.pic_RefreshPortable.MouseLeave += new System.EventHandler(this.pictureBox1111_MouseLeave);
                this.pic_RefreshPortable.MouseHover += new System.EventHandler(this.pictureBox1111_MouseHover);
                this.pic_RefreshPortable.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBox1111_MouseUp);
                // 
                // pic_DeletePortable
                // 
                this.pic_DeletePortable.Image = ((System.Drawing.Image)(resources.GetObject("pic_DeletePortable.Image")));
                this.pic_DeletePortable.Location = new System.Drawing.Point(44, 2);
                this.pic_DeletePortable.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
                this.pic_DeletePortable.Name = "pic_DeletePortable";
                this.pic_DeletePortable.Size = new System.Drawing.Size(20, 21);
                this.pic_DeletePortable.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
                this.pic_DeletePortable.TabIndex = 10;
                this.pic_DeletePortable.TabStop = false;
                this.pic_DeletePortable.Click += new System.EventHandler(this.pictureBox12_Click);
                this.pic_DeletePortable.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox12_MouseDown);
                this.pic_DeletePortable.MouseLeave += new System.EventHandler(this.pictureBox12_MouseLeave);
                this.pic_DeletePortable.MouseHover += new System.EventHandler(this.pictureBox12_MouseHover);
                this.pic_DeletePortable.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBox12_MouseUp);
                // 
                // pnl_RestoreIcons
                // 
                this.pnl_RestoreIcons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
                this.pnl_RestoreIcons.BackColor = System.Drawing.Color.Transparent;
                this.pnl_RestoreIcons.Controls.Add(this.pic_Snapshots);
                this.pnl_RestoreIcons.Controls.Add(this.pnl_RestoreInnerIcons);
                this.pnl_RestoreIcons.Controls.Add(pictureBox1);
                this.pnl_RestoreIcons.Location = new System.Drawing.Point(85, 705);
                this.pnl_RestoreIcons.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
                this.pnl_RestoreIcons.Name = "pnl_RestoreIcons";
                this.pnl_RestoreIcons.Size = new System.Drawing.Size(350, 29);
                this.pnl_RestoreIcons.TabIndex = 29;
                this.pnl_RestoreIcons.Visible = false;
                this.pnl_RestoreIcons.VisibleChanged += new System.EventHandler(this.pnl_RestoreIcons_VisibleChanged);
                // 
                // pic_Snapshots
                // 
                this.pic_Snapshots.Image = global::Backup.Properties.Resources.ib_ico_snapshots_unchk;
                this.pic_Snapshots.Location = new System.Drawing.Point(170, 5);
                this.pic_Snapshots.Name = "pic_Snapshots";
                this.pic_Snapshots.Size = new System.Drawing.Size(87, 20);
                this.pic_Snapshots.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
                this.pic_Snapshots.TabIndex = 11;
                this.pic_Snapshots.TabStop = false;
                this.pic_Snapshots.Visible = false;
                this.pic_Snapshots.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pic_Snapshots_MouseDown);
                // 
                // pnl_RestoreInnerIcons
                // 
                this.pnl_RestoreInnerIcons.Controls.Add(this.pictureBox1111);
                this.pnl_RestoreInnerIcons.Controls.Add(this.pictureBox12);
                this.pnl_RestoreInnerIcons.Controls.Add(this.pictTreeViewShare);
                this.pnl_RestoreInnerIcons.Location = new System.Drawing.Point(49, 1);
                this.pnl_RestoreInnerIcons.Name = "pnl_RestoreInnerIcons";
                this.pnl_RestoreInnerIcons.Size = new System.Drawing.Size(108, 27);
                this.pnl_RestoreInnerIcons.TabIndex = 10;
                // 
                // pictureBox1111
                // 
                this.pictureBox1111.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1111.Image")));
                this.pictureBox1111.Location = new System.Drawing.Point(17, 2);
                this.pictureBox1111.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
                this.pictureBox1111.Name = "pictureBox1111";
                this.pictureBox1111.Size = new System.Drawing.Size(17, 22);
                this.pictureBox1111.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
                this.pictureBox1111.TabIndex = 12;
                this.pictureBox1111.TabStop = false;
                this.pictureBox1111.Click += new System.EventHandler(this.pictureBox1111_Click);
                this.pictureBox1111.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox1111_MouseDown);
                this.pictureBox1111.MouseLeave += new System.EventHandler(this.pictureBox1111_MouseLeave);
                this.pictureBox1111.MouseHover += new System.EventHandler(this.pictureBox1111_MouseHover);
                this.pictureBox1111.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBox1111_MouseUp);
                // 
                // pictureBox12
                // 
                this.pictureBox12.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox12.Image")));
                this.pictureBox12.Location = new System.Drawing.Point(51, 3);
                this.pictureBox12.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
                this.pictureBox12.Name = "pictureBox12";
                this.pictureBox12.Size = new System.Drawing.Size(20, 21);
                this.pictureBox12.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
                this.pictureBox12.TabIndex = 11;
                this.pictureBox12.TabStop = false;
                this.pictureBox12.Click += new System.EventHandler(this.pictureBox12_Click);
                this.pictureBox12.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox12_MouseDown);
                this.pictureBox12.MouseLeave += new System.EventHandler(this.pictureBox12_MouseLeave);
                this.pictureBox12.MouseHover += new System.EventHandler(this.pictureBox12_MouseHover);
                this.pictureBox12.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBox12_MouseUp);
                // 
                // pictTreeViewShare
                // 
                this.pictTreeViewShare.Image = ((System.Drawing.Image)(resources.GetObject("pictTreeViewShare.Image")));
                this.pictTreeViewShare.Location = new System.Drawing.Point(88, 3);
                this.pictTreeViewShare.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
                this.pictTreeViewShare.Name = "pictTreeViewShare";
                this.pictTreeViewShare.Size = new System.Drawing.Size(17, 22);
                this.pictTreeViewShare.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
                this.pictTreeViewShare.TabIndex = 10;
                this.pictTreeViewShare.TabStop = false;
                this.pictTreeViewShare.Click += new System.EventHandler(this.pictTreeViewShare_Click);
                this.pictTreeViewShare.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictTreeViewShare_MouseDown);
                this.pictTreeViewShare.MouseLeave += new System.EventHandler(this.pictTreeViewShare_MouseLeave);
                this.pictTreeViewShare.MouseHover += new System.EventHandler(this.pictTreeViewShare_MouseHover);
                this.pictTreeViewShare.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictTreeViewShare_MouseUp);
                // 
                // pictureBox1
                // 
                this.pictureBox1.Image = global::Backup.Properties.Resources.ide_main_ico_trash_nor;
                this.pictureBox1.Location = new System.Drawing.Point(273, 5);
                this.pictureBox1.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
                this.pictureBox1.Name = "pictureBox1";
                this.pictureBox1.Size = new System.Drawing.Size(55, 20);
                this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
                this.pictureBox1.TabIndex = 6;
                this.pictureBox1.TabStop = false;
                this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
                this.pictureBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseDown);
                this.pictureBox1.MouseLeave += new System.EventHandler(this.pictureBox1_MouseLeave);
                this.pictureBox1.MouseHover += new System.EventHandler(this.pictureBox1_MouseHover);
                this.pictureBox1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseUp);
                // 
                // pnl_TrashIcons
                // 
                this.pnl_TrashIcons.Controls.Add(this.Restore_Trash);
                this.pnl_TrashIcons.Controls.Add(this.pictureBox3);
                this.pnl_TrashIcons.Controls.Add(this.pictureBox4);
                this.pnl_TrashIcons.Controls.Add(this.pictureBox17);
                this.pnl_TrashIcons.Location = new System.Drawing.Point(230, 664);
                this.pnl_TrashIcons.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
                this.pnl_TrashIcons.Name = "pnl_TrashIcons";
                this.pnl_TrashIcons.Size = new System.Drawing.Size(154, 29);
                this.pnl_TrashIcons.TabIndex = 28;
                this.pnl_TrashIcons.Visible = false;
                // 
                // Restore_Trash
                // 
                this.Restore_Trash.Image = global::Backup.Properties.Resources.ide_main_ico_restore_nor;
                this.Restore_Trash.Location = new System.Drawing.Point(124, 6);
                this.Restore_Trash.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
                this.Restore_Trash.Name = "Restore_Trash";
                this.Restore_Trash.Size = new System.Drawing.Size(28, 18);
                this.Restore_Trash.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
                this.Restore_Trash.TabIndex = 8;
                this.Restore_Trash.TabStop = false;
                this.Restore_Trash.Click += new System.EventHandler(this.Restore_Trash_Click);
                this.Restore_Trash.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Restore_Trash_MouseDown);
                this.Restore_Trash.MouseLeave += new System.EventHandler(this.Restore_Trash_MouseLeave);
                this.Restore_Trash.MouseHover += new System.EventHandler(this.Restore_Trash_MouseHover);
                this.Restore_Trash.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Restore_Trash_MouseUp);
                // 
                // pictureBox3
                // 
                this.pictureBox3.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox3.Image")));
                this.pictureBox3.Location = new System.Drawing.Point(53, 4);
                this.pictureBox3.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
                this.pictureBox3.Name = "pictureBox3";
                this.pictureBox3.Size = new System.Drawing.Size(19, 20);
                this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
                this.pictureBox3.TabIndex = 7;
                this.pictureBox3.TabStop = false;
                this.pictureBox3.Click += new System.EventHandler(this.pictureBox3_Click);
                this.pictureBox3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox3_MouseDown);
                this.pictureBox3.MouseLeave += new System.EventHandler(this.pictureBox3_MouseLeave);
                this.pictureBox3.MouseHover += new System.EventHandler(this.pictureBox3_MouseHover);
                this.pictureBox3.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBox3_MouseUp);
                // 
                // pictureBox4
                // 
                this.pictureBox4.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox4.Image")));
                this.pictureBox4.Location = new System.Drawing.Point(88, 4);
                this.pictureBox4.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
                this.pictureBox4.Name = "pictureBox4";
                this.pictureBox4.Size = new System.Drawing.Size(20, 21);
                this.pictureBox4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
                this.pictureBox4.TabIndex = 6;
                this.pictureBox4.TabStop = false;
                this.pictureBox4.Click += new System.EventHandler(this.pictureBox4_Click);
                this.pictureBox4.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox12_MouseDown);
                this.pictureBox4.MouseLeave += new System.EventHandler(this.pictureBox12_MouseLeave);
                this.pictureBox4.MouseHover += new System.EventHandler(this.pictureBox4_MouseHover);
                this.pictureBox4.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBox12_MouseUp);
                // 
                // pictureBox17
                // 
                this.pictureBox17.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox17.Image")));
                this.pictureBox17.Location = new System.Drawing.Point(5, 1);
                this.pictureBox17.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
                this.pictureBox17.Name = "pictureBox17";
                this.pictureBox17.Size = new System.Drawing.Size(17, 22);
                this.pictureBox17.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
                this.pictureBox17.TabIndex = 5;
                this.pictureBox17.TabStop = false;
                this.pictureBox17.Visible = false;
                // 
                // pnl_SearchIcons
                // 
                this.pnl_SearchIcons.Controls.Add(this.Restore_Search);
                this.pnl_SearchIcons.Controls.Add(this.pictureBox15);
                this.pnl_SearchIcons.Controls.Add(this.pictSearchShare);
                this.pnl_SearchIcons.Location = new System.Drawing.Point(500, 664);
                this.pnl_SearchIcons.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
                this.pnl_SearchIcons.Name = "pnl_SearchIcons";
                this.pnl_SearchIcons.Size = new System.Drawing.Size(109, 29);
                this.pnl_SearchIcons.TabIndex = 23;
                this.pnl_SearchIcons.Visible = false;
                // 
                // Restore_Search
                // 
                this.Restore_Search.Image = ((System.Drawing.Image)(resources.GetObject("Restore_Search.Image")));
                this.Restore_Search.Location = new System.Drawing.Point(1, 6);
                this.Restore_Search.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
                this.Restore_Search.Name = "Restore_Search";
                this.Restore_Search.Size = new System.Drawing.Size(28, 18);
                this.Restore_Search.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
                this.Restore_Search.TabIndex = 7;
                this.Restore_Search.TabStop = false;
                this.Restore_Search.Click += new System.EventHandler(this.Restore_Search_Click);
                this.Restore_Search.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Restore_Trash_MouseDown);
                this.Restore_Search.MouseLeave += new System.EventHandler(this.Restore_Trash_MouseLeave);
                this.Restore_Search.MouseHover += new System.EventHandler(this.Restore_Search_MouseHover);
                this.Restore_Search.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Restore_Trash_MouseUp);
                // 
                // pictureBox15
                // 
                this.pictureBox15.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox15.Image")));
                this.pictureBox15.Location = new System.Drawing.Point(48, 4);
                this.pictureBox15.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
                this.pictureBox15.Name = "pictureBox15";
                this.pictureBox15.Size = new System.Drawing.Size(20, 21);
                this.pictureBox15.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
                this.pictureBox15.TabIndex = 6;
                this.pictureBox15.TabStop = false;
                this.pictureBox15.Click += new System.EventHandler(this.pictureBox15_Click);
                this.pictureBox15.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox12_MouseDown);
                this.pictureBox15.MouseLeave += new System.EventHandler(this.pictureBox12_MouseLeave);
                this.pictureBox15.MouseHover += new System.EventHandler(this.pictureBox15_MouseHover);
                this.pictureBox15.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBox12_MouseUp);
                // 
                // pictSearchShare
                // 
                this.pictSearchShare.Image = ((System.Drawing.Image)(resources.GetObject("pictSearchShare.Image")));
                this.pictSearchShare.Location = new System.Drawing.Point(86, 3);
                this.pictSearchShare.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
                this.pictSearchShare.Name = "pictSearchShare";
                this.pictSearchShare.Size = new System.Drawing.Size(17, 22);
                this.pictSearchShare.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
                this.pictSearchShare.TabIndex = 5;
                this.pictSearchShare.TabStop = false;
                this.pictSearchShare.Click += new System.EventHandler(this.mnuSearchShare_Click);
                this.pictSearchShare.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictTreeViewShare_MouseDown);
                this.pictSearchShare.MouseLeave += new System.EventHandler(this.pictTreeViewShare_MouseLeave);
                this.pictSearchShare.MouseHover += new System.EventHandler(this.pictSearchShare_MouseHover);
                this.pictSearchShare.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictTreeViewShare_MouseUp);
                // 
                // pnl_Sync
                // 
                this.pnl_Sync.AutoSize = true;
                this.pnl_Sync.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
                this.pnl_Sync.BackColor = System.Drawing.Color.Transparent;
                this.pnl_Sync.Controls.Add(this.pic_ArchiveCleanup);
                this.pnl_Sync.Controls.Add(label6);
                this.pnl_Sync.Controls.Add(pictureBox10);
                this.pnl_Sync.Location = new System.Drawing.Point(488, 702);
                this.pnl_Sync.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
                this.pnl_Sync.Name = "pnl_Sync";
                this.pnl_Sync.Size = new System.Drawing.Size(128, 27);
                this.pnl_Sync.TabIndex = 21;
                // 
                // pic_ArchiveCleanup
                // 
                this.pic_ArchiveCleanup.Cursor = System.Windows.Forms.Cursors.Hand;
                this.pic_ArchiveCleanup.Dock = System.Windows.Forms.DockStyle.Fill;
                this.pic_ArchiveCleanup.Image = global::Backup.Properties.Resources.ide_btn_archiveCleanup_nor;
                this.pic_ArchiveCleanup.Location = new System.Drawing.Point(0, 0);
                this.pic_ArchiveCleanup.Name = "pic_ArchiveCleanup";
                this.pic_ArchiveCleanup.Size = new System.Drawing.Size(128, 27);
                this.pic_ArchiveCleanup.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
                this.pic_ArchiveCleanup.TabIndex = 4;
                this.pic_ArchiveCleanup.TabStop = false;
                this.pic_ArchiveCleanup.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pic_ArchiveCleanup_MouseDown);
                this.pic_ArchiveCleanup.MouseLeave += new System.EventHandler(this.pic_ArchiveCleanup_MouseLeave);
                this.pic_ArchiveCleanup.MouseHover += new System.EventHandler(this.pic_ArchiveCleanup_MouseHover);
                this.pic_ArchiveCleanup.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pic_ArchiveCleanup_MouseUp);
                // 
                // label6
                // 
                this.label6.AutoSize = true;
                this.label6.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
                this.label6.ForeColor = System.Drawing.Color.White;
                this.label6.Location = new System.Drawing.Point(25, 2);
                this.label6.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
                this.label6.Name = "label6";
                this.label6.Size = new System.Drawing.Size(99, 15);
                this.label6.TabIndex = 3;
                this.label6.Text = "Archive Cleanup";
                this.label6.MouseHover += new System.EventHandler(this.label6_MouseHover);
                this.label6.MouseUp += new System.Windows.Forms.MouseEventHandler(this.label6_MouseUp);
                // 
                // pictureBox10
                // 
                this.pictureBox10.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox10.Image")));
                this.pictureBox10.Location = new System.Drawing.Point(5, 0);
                this.pictureBox10.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
                this.pictureBox10.Name = "pictureBox10";
                this.pictureBox10.Size = new System.Drawing.Size(19, 20);
                this.pictureBox10.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
                this.pictureBox10.TabIndex = 2;
                this.pictureBox10.TabStop = false;
                this.pictureBox10.MouseHover += new System.EventHandler(this.pictureBox10_MouseHover);
                this.pictureBox10.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBox10_MouseUp);
                // 
                // bufferedPanel2
                // 
                this.bufferedPanel2.AutoSize = true;
                this.bufferedPanel2.Controls.Add(this.pictureBox18);
                this.bufferedPanel2.Controls.Add(this.pictureBox19);
                this.bufferedPanel2.Controls.Add(this.label16);
                this.bufferedPanel2.Location = new System.Drawing.Point(44, 459);
                this.bufferedPanel2.Name = "bufferedPanel2";
                this.bufferedPanel2.Size = new System.Drawing.Size(143, 30);
                this.bufferedPanel2.TabIndex = 35;
                this.bufferedPanel2.Visible = false;
                // 
                // pictureBox18
                // 
                this.pictureBox18.Image = global::Backup.Properties.Resources.ide_connecting2;
                this.pictureBox18.Location = new System.Drawing.Point(85, 15);
                this.pictureBox18.Name = "pictureBox18";
                this.pictureBox18.Size = new System.Drawing.Size(23, 5);
                this.pictureBox18.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
                this.pictureBox18.TabIndex = 35;
                this.pictureBox18.TabStop = false;
                // 
                // pictureBox19
                // 
                this.pictureBox19.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox19.Image")));
                this.pictureBox19.Location = new System.Drawing.Point(117, 6);
                this.pictureBox19.Name = "pictureBox19";
                this.pictureBox19.Size = new System.Drawing.Size(18, 18);
                this.pictureBox19.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
                this.pictureBox19.TabIndex = 35;
                this.pictureBox19.TabStop = false;
                // 
                // label16
                // 
                this.label16.AutoSize = true;
                this.label16.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.label16.ForeColor = System.Drawing.Color.FromArgb(0, 113, 188);
                this.label16.Location = new System.Drawing.Point(2, 8);
                this.label16.Name = "label16";
                this.label16.Size = new System.Drawing.Size(87, 15);
                this.label16.TabIndex = 34;
                this.label16.Text = "OperationMsg";
                // 
                // bufferedPanel3
                // 
                this.bufferedPanel3.Controls.Add(this.pictureBox20);
                this.bufferedPanel3.Controls.Add(this.textBox1);
                this.bufferedPanel3.Controls.Add(this.label17);
                this.bufferedPanel3.Location = new System.Drawing.Point(5, 472);
                this.bufferedPanel3.Name = "bufferedPanel3";
                this.bufferedPanel3.Size = new System.Drawing.Size(467, 34);
                this.bufferedPanel3.TabIndex = 33;
                // 
                // pictureBox20
                // 
                this.pictureBox20.BackColor = System.Drawing.Color.Transparent;
                this.pictureBox20.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox20.Image")));
                this.pictureBox20.Location = new System.Drawing.Point(402, 7);
                this.pictureBox20.Name = "pictureBox20";
                this.pictureBox20.Size = new System.Drawing.Size(27, 21);
                this.pictureBox20.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
                this.pictureBox20.TabIndex = 35;
                this.pictureBox20.TabStop = false;
                // 
                // textBox1
                // 
                this.textBox1.ContextMenuStrip = mnu_Empty;
                this.textBox1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
                this.textBox1.Location = new System.Drawing.Point(107, 7);
                this.textBox1.Name = "textBox1";
                this.textBox1.Size = new System.Drawing.Size(292, 21);
                this.textBox1.TabIndex = 34;
                this.textBox1.TabStop = false;
                // 
                // label17
                // 
                this.label17.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
                this.label17.Location = new System.Drawing.Point(-3, 10);
                this.label17.Name = "label17";
                this.label17.Size = new System.Drawing.Size(104, 18);
                this.label17.TabIndex = 33;
                this.label17.Text = "Restore Location";
                // 
                // bufferedPanel4
                // 
                this.bufferedPanel4.Controls.Add(this.label18);
                this.bufferedPanel4.Controls.Add(this.label19);
                this.bufferedPanel4.Controls.Add(this.label20);
                this.bufferedPanel4.Controls.Add(this.label21);
                this.bufferedPanel4.Controls.Add(this.pictureBox21);
                this.bufferedPanel4.Controls.Add(this.pictureBox22);
                this.bufferedPanel4.Location = new System.Drawing.Point(541, 477);
                this.bufferedPanel4.Name = "bufferedPanel4";
                this.bufferedPanel4.Size = new System.Drawing.Size(170, 25);
                this.bufferedPanel4.TabIndex = 15;
                this.bufferedPanel4.Visible = false;
                // 
                // label18
                // 
                this.label18.AutoSize = true;
                this.label18.BackColor = System.Drawing.Color.Transparent;
                this.label18.Location = new System.Drawing.Point(CSIDL_COMMON_FAVORITES, 6);
                this.label18.Name = "label18";
                this.label18.Size = new System.Drawing.Size(10, 13);
                this.label18.TabIndex = 12;
                this.label18.Text = "-";
                this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
                // 
                // label19
                // 
                this.label19.AutoSize = true;
                this.label19.BackColor = System.Drawing.Color.Transparent;
                this.label19.Location = new System.Drawing.Point(45, 6);
                this.label19.Name = "label19";
                this.label19.Size = new System.Drawing.Size(13, 13);
                this.label19.TabIndex = 11;
                this.label19.Text = "0";
                this.label19.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
                // 
                // label20
                // 
                this.label20.AutoSize = true;
                this.label20.BackColor = System.Drawing.Color.Transparent;
                this.label20.Location = new System.Drawing.Point(3, 7);
                this.label20.Name = "label20";
                this.label20.Size = new System.Drawing.Size(13, 13);
                this.label20.TabIndex = 10;
                this.label20.Text = "1";
                this.label20.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
                // 
                // label21
                // 
                this.label21.AutoSize = true;
                this.label21.BackColor = System.Drawing.Color.Transparent;
                this.label21.Location = new System.Drawing.Point(80, 6);
                this.label21.Name = "label21";
                this.label21.Size = new System.Drawing.Size(44, 13);
                this.label21.TabIndex = 9;
                this.label21.Text = "of many";
                this.label21.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
                // 
                // pictureBox21
                // 
                this.pictureBox21.BackColor = System.Drawing.Color.Transparent;
                this.pictureBox21.Enabled = false;
                this.pictureBox21.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox21.Image")));
                this.pictureBox21.Location = new System.Drawing.Point(128, 4);
                this.pictureBox21.Name = "pictureBox21";
                this.pictureBox21.Size = new System.Drawing.Size(17, 17);
                this.pictureBox21.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
                this.pictureBox21.TabIndex = 7;
                this.pictureBox21.TabStop = false;
                // 
                // pictureBox22
                // 
                this.pictureBox22.BackColor = System.Drawing.Color.Transparent;
                this.pictureBox22.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox22.Image")));
                this.pictureBox22.Location = new System.Drawing.Point(148, 4);
                this.pictureBox22.Name = "pictureBox22";
                this.pictureBox22.Size = new System.Drawing.Size(17, 17);
                this.pictureBox22.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
                this.pictureBox22.TabIndex = 8;
                this.pictureBox22.TabStop = false;
                // 
                // bufferedPanel5
                // 
                this.bufferedPanel5.Controls.Add(this.pictureBox13);
                this.bufferedPanel5.Controls.Add(this.pictureBox16);
                this.bufferedPanel5.Location = new System.Drawing.Point(92, 33);
                this.bufferedPanel5.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
                this.bufferedPanel5.Name = "bufferedPanel5";
                this.bufferedPanel5.Size = new System.Drawing.Size(56, 25);
                this.bufferedPanel5.TabIndex = 23;
                this.bufferedPanel5.Visible = false;
                // 
                // pictureBox13
                // 
                this.pictureBox13.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox13.Image")));
                this.pictureBox13.Location = new System.Drawing.Point(6, 4);
                this.pictureBox13.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
                this.pictureBox13.Name = "pictureBox13";
                this.pictureBox13.Size = new System.Drawing.Size(18, 18);
                this.pictureBox13.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
                this.pictureBox13.TabIndex = 7;
                this.pictureBox13.TabStop = false;
                // 
                // pictureBox16
                // 
                this.pictureBox16.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox16.Image")));
                this.pictureBox16.Location = new System.Drawing.Point(32, 4);
                this.pictureBox16.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
                this.pictureBox16.Name = "pictureBox16";
                this.pictureBox16.Size = new System.Drawing.Size(18, 18);
                this.pictureBox16.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
                this.pictureBox16.TabIndex = 8;
                this.pictureBox16.TabStop = false;
                // 
                // bufferedPanel6
                // 
                this.bufferedPanel6.Controls.Add(this.pictureBox25);
                this.bufferedPanel6.Controls.Add(this.pictureBox26);
                this.bufferedPanel6.Location = new System.Drawing.Point(88, 35);
                this.bufferedPanel6.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
                this.bufferedPanel6.Name = "bufferedPanel6";
                this.bufferedPanel6.Size = new System.Drawing.Size(56, 25);
                this.bufferedPanel6.TabIndex = 24;
                this.bufferedPanel6.Visible = false;
                // 
                // pictureBox25
                // 
                this.pictureBox25.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox25.Image")));
                this.pictureBox25.Location = new System.Drawing.Point(6, 4);
                this.pictureBox25.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
                this.pictureBox25.Name = "pictureBox25";
                this.pictureBox25.Size = new System.Drawing.Size(18, 18);
                this.pictureBox25.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
                this.pictureBox25.TabIndex = 7;
                this.pictureBox25.TabStop = false;
                // 
                // pictureBox26
                // 
                this.pictureBox26.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox26.Image")));
                this.pictureBox26.Location = new System.Drawing.Point(32, 4);
                this.pictureBox26.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
                this.pictureBox26.Name = "pictureBox26";
                this.pictureBox26.Size = new System.Drawing.Size(18, 18);
                this.pictureBox26.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
                this.pictureBox26.TabIndex = 8;
                this.pictureBox26.TabStop = false;
                // 
                // Main_UI
                // 
                this.AllowDrop = true;
                this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
                this.ClientSize = new System.Drawing.Size(1020, 679);
                this.Controls.Add(this.pict_VisualSyncExp);
                this.Controls.Add(this.pnl_BackupSyncSwitch);
                this.Controls.Add(this.pnl_BriveDorSync);
                this.Controls.Add(this.pic_QuotaAlert);
                this.Controls.Add(this.pic_Logo);
                this.Controls.Add(this.pnl_RestoreSch);
            }
            #endregion
        }
    }
}
