using System.Resources;
using System.ComponentModel;



namespace BackupTray
{
	partial class DesktopNotify  
    {
		/// <summary>
		/// Required designer variable.
		/// </summary>
        
		private System.ComponentModel.IContainer components = null;

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DesktopNotify));
            this.lblUnameTitle = new System.Windows.Forms.Label();
            this.lblQuota = new System.Windows.Forms.Label();
            this.pnl_DesktopNotify = new System.Windows.Forms.Panel();
            this.lblBackupStatus = new System.Windows.Forms.Label();
            this.lblNextSchedule = new System.Windows.Forms.Label();
            this.lblInError = new System.Windows.Forms.Label();
            this.lblInErrorCount = new System.Windows.Forms.Label();
            this.lblInSyncCount = new System.Windows.Forms.Label();
            this.lblMore = new System.Windows.Forms.Label();
            this.lblBackedUpCount = new System.Windows.Forms.Label();
            this.lblConsideredCount = new System.Windows.Forms.Label();
            this.lblBackedUp = new System.Windows.Forms.Label();
            this.lblInSync = new System.Windows.Forms.Label();
            this.lblConsidered = new System.Windows.Forms.Label();
            this.pic_Close = new System.Windows.Forms.PictureBox();
            this.pict_Logo = new System.Windows.Forms.PictureBox();
            this.pnl_Upgrade = new System.Windows.Forms.Panel();
            this.lblMoreSpace = new System.Windows.Forms.Label();
            this.lblUpto5GB = new System.Windows.Forms.Label();
            this.pictUpgradeIcon = new System.Windows.Forms.PictureBox();
            this.pictUpgradeNow = new System.Windows.Forms.PictureBox();
            this.pnl_Status = new System.Windows.Forms.Panel();
            this.lnklbl_Sch = new System.Windows.Forms.LinkLabel();
            this.lblNextSchStatus = new System.Windows.Forms.Label();
            this.toolTips = new System.Windows.Forms.ToolTip(this.components);
            this.lnklbl_Reactivate = new System.Windows.Forms.LinkLabel();
            this.pnlSyncProgress = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.lblSyncProgress = new System.Windows.Forms.Label();
            this.lblSyncStatus = new System.Windows.Forms.Label();
            this.prgs_Quota = new ProgressBarControl.ProgressBar();
            this.pnl_Error = new System.Windows.Forms.Panel();
            this.lblErrorMessage = new System.Windows.Forms.LinkLabel();
            this.pnl_DesktopNotify.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Close)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pict_Logo)).BeginInit();
            this.pnl_Upgrade.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictUpgradeIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictUpgradeNow)).BeginInit();
            this.pnl_Status.SuspendLayout();
            this.pnlSyncProgress.SuspendLayout();
            this.pnl_Error.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblUnameTitle
            // 
            this.lblUnameTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblUnameTitle.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblUnameTitle.Location = new System.Drawing.Point(153, 6);
            this.lblUnameTitle.Name = "lblUnameTitle";
            this.lblUnameTitle.Size = new System.Drawing.Size(268, 18);
            this.lblUnameTitle.TabIndex = 29;
            this.lblUnameTitle.Text = "user@mail.example";
            this.lblUnameTitle.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblUnameTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblUnameTitle_MouseDown);
            // 
            // lblQuota
            // 
            this.lblQuota.BackColor = System.Drawing.Color.Transparent;
            this.lblQuota.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblQuota.Location = new System.Drawing.Point(166, 35);
            this.lblQuota.Name = "lblQuota";
            this.lblQuota.Size = new System.Drawing.Size(198, 15);
            this.lblQuota.TabIndex = 30;
            this.lblQuota.Text = "450.25 MB out of 5 GB";
            this.lblQuota.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblQuota.MouseHover += new System.EventHandler(this.lblQuota_MouseHover);
            // 
            // pnl_DesktopNotify
            // 
            this.pnl_DesktopNotify.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(224)))), ((int)(((byte)(239)))));
            this.pnl_DesktopNotify.Controls.Add(this.lblBackupStatus);
            this.pnl_DesktopNotify.Controls.Add(this.lblNextSchedule);
            this.pnl_DesktopNotify.Controls.Add(this.lblInError);
            this.pnl_DesktopNotify.Controls.Add(this.lblInErrorCount);
            this.pnl_DesktopNotify.Controls.Add(this.lblInSyncCount);
            this.pnl_DesktopNotify.Controls.Add(this.lblMore);
            this.pnl_DesktopNotify.Controls.Add(this.lblBackedUpCount);
            this.pnl_DesktopNotify.Controls.Add(this.lblConsideredCount);
            this.pnl_DesktopNotify.Controls.Add(this.lblBackedUp);
            this.pnl_DesktopNotify.Controls.Add(this.lblInSync);
            this.pnl_DesktopNotify.Controls.Add(this.lblConsidered);
            this.pnl_DesktopNotify.Location = new System.Drawing.Point(20, 100);
            this.pnl_DesktopNotify.Name = "pnl_DesktopNotify";
            this.pnl_DesktopNotify.Size = new System.Drawing.Size(418, 152);
            this.pnl_DesktopNotify.TabIndex = 35;
            this.pnl_DesktopNotify.Paint += new System.Windows.Forms.PaintEventHandler(this.pnl_DesktopNotify_Paint);
            // 
            // lblBackupStatus
            // 
            this.lblBackupStatus.AutoSize = true;
            this.lblBackupStatus.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblBackupStatus.Location = new System.Drawing.Point(12, 6);
            this.lblBackupStatus.Name = "lblBackupStatus";
            this.lblBackupStatus.Size = new System.Drawing.Size(89, 15);
            this.lblBackupStatus.TabIndex = 43;
            this.lblBackupStatus.Text = "Backup status";
            // 
            // lblNextSchedule
            // 
            this.lblNextSchedule.AutoSize = true;
            this.lblNextSchedule.BackColor = System.Drawing.Color.Transparent;
            this.lblNextSchedule.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblNextSchedule.Location = new System.Drawing.Point(11, 131);
            this.lblNextSchedule.Name = "lblNextSchedule";
            this.lblNextSchedule.Size = new System.Drawing.Size(215, 15);
            this.lblNextSchedule.TabIndex = 42;
            this.lblNextSchedule.Text = "Your next scheduled event will start on";
            // 
            // lblInError
            // 
            this.lblInError.AutoSize = true;
            this.lblInError.BackColor = System.Drawing.Color.Transparent;
            this.lblInError.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblInError.Location = new System.Drawing.Point(11, 74);
            this.lblInError.Name = "lblInError";
            this.lblInError.Size = new System.Drawing.Size(126, 15);
            this.lblInError.TabIndex = 41;
            this.lblInError.Text = "Files failed to backup:";
            // 
            // lblInErrorCount
            // 
            this.lblInErrorCount.AutoSize = true;
            this.lblInErrorCount.BackColor = System.Drawing.Color.Transparent;
            this.lblInErrorCount.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblInErrorCount.Location = new System.Drawing.Point(251, 74);
            this.lblInErrorCount.Name = "lblInErrorCount";
            this.lblInErrorCount.Size = new System.Drawing.Size(49, 16);
            this.lblInErrorCount.TabIndex = 40;
            this.lblInErrorCount.Text = "10 files";
            // 
            // lblInSyncCount
            // 
            this.lblInSyncCount.AutoSize = true;
            this.lblInSyncCount.BackColor = System.Drawing.Color.Transparent;
            this.lblInSyncCount.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblInSyncCount.Location = new System.Drawing.Point(251, 51);
            this.lblInSyncCount.Name = "lblInSyncCount";
            this.lblInSyncCount.Size = new System.Drawing.Size(49, 16);
            this.lblInSyncCount.TabIndex = 40;
            this.lblInSyncCount.Text = "25 files";
            // 
            // lblMore
            // 
            this.lblMore.AutoSize = true;
            this.lblMore.BackColor = System.Drawing.Color.Transparent;
            this.lblMore.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblMore.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblMore.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(113)))), ((int)(((byte)(188)))));
            this.lblMore.Location = new System.Drawing.Point(339, 94);
            this.lblMore.Name = "lblMore";
            this.lblMore.Size = new System.Drawing.Size(45, 16);
            this.lblMore.TabIndex = 39;
            this.lblMore.Text = "[more]";
            this.lblMore.Click += new System.EventHandler(this.lblMore_Click);
            // 
            // lblBackedUpCount
            // 
            this.lblBackedUpCount.AutoSize = true;
            this.lblBackedUpCount.BackColor = System.Drawing.Color.Transparent;
            this.lblBackedUpCount.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblBackedUpCount.Location = new System.Drawing.Point(251, 96);
            this.lblBackedUpCount.Name = "lblBackedUpCount";
            this.lblBackedUpCount.Size = new System.Drawing.Size(56, 16);
            this.lblBackedUpCount.TabIndex = 39;
            this.lblBackedUpCount.Text = "450 files";
            // 
            // lblConsideredCount
            // 
            this.lblConsideredCount.AutoSize = true;
            this.lblConsideredCount.BackColor = System.Drawing.Color.Transparent;
            this.lblConsideredCount.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblConsideredCount.Location = new System.Drawing.Point(251, 29);
            this.lblConsideredCount.Name = "lblConsideredCount";
            this.lblConsideredCount.Size = new System.Drawing.Size(56, 16);
            this.lblConsideredCount.TabIndex = 38;
            this.lblConsideredCount.Text = "375 files";
            // 
            // lblBackedUp
            // 
            this.lblBackedUp.AutoSize = true;
            this.lblBackedUp.BackColor = System.Drawing.Color.Transparent;
            this.lblBackedUp.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblBackedUp.Location = new System.Drawing.Point(11, 96);
            this.lblBackedUp.Name = "lblBackedUp";
            this.lblBackedUp.Size = new System.Drawing.Size(126, 15);
            this.lblBackedUp.TabIndex = 36;
            this.lblBackedUp.Text = "Files backed up now :";
            // 
            // lblInSync
            // 
            this.lblInSync.AutoSize = true;
            this.lblInSync.BackColor = System.Drawing.Color.Transparent;
            this.lblInSync.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblInSync.Location = new System.Drawing.Point(11, 51);
            this.lblInSync.Name = "lblInSync";
            this.lblInSync.Size = new System.Drawing.Size(213, 15);
            this.lblInSync.TabIndex = 35;
            this.lblInSync.Text = "Files already present in your account :";
            // 
            // lblConsidered
            // 
            this.lblConsidered.AutoSize = true;
            this.lblConsidered.BackColor = System.Drawing.Color.Transparent;
            this.lblConsidered.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblConsidered.Location = new System.Drawing.Point(11, 29);
            this.lblConsidered.Name = "lblConsidered";
            this.lblConsidered.Size = new System.Drawing.Size(165, 15);
            this.lblConsidered.TabIndex = 32;
            this.lblConsidered.Text = "Files considered for backup: ";
            // 
            // pic_Close
            // 
            this.pic_Close.BackColor = System.Drawing.Color.Transparent;
            this.pic_Close.Image = global::BackupTray.Properties.Resources.ide_pic_Close;
            this.pic_Close.Location = new System.Drawing.Point(432, 10);
            this.pic_Close.Name = "pic_Close";
            this.pic_Close.Size = new System.Drawing.Size(9, 10);
            this.pic_Close.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pic_Close.TabIndex = 37;
            this.pic_Close.TabStop = false;
            this.pic_Close.Click += new System.EventHandler(this.pic_Close_Click);
            this.pic_Close.MouseHover += new System.EventHandler(this.pic_Close_MouseHover);
            // 
            // pict_Logo
            // 
            this.pict_Logo.BackColor = System.Drawing.Color.Transparent;
            this.pict_Logo.Image = global::BackupTray.Properties.Resources.ide_pref_logo;
            this.pict_Logo.Location = new System.Drawing.Point(20, 11);
            this.pict_Logo.Name = "pict_Logo";
            this.pict_Logo.Size = new System.Drawing.Size(91, 36);
            this.pict_Logo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pict_Logo.TabIndex = 38;
            this.pict_Logo.TabStop = false;
            // 
            // pnl_Upgrade
            // 
            this.pnl_Upgrade.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(236)))), ((int)(((byte)(236)))));
            this.pnl_Upgrade.Controls.Add(this.lblMoreSpace);
            this.pnl_Upgrade.Controls.Add(this.lblUpto5GB);
            this.pnl_Upgrade.Controls.Add(this.pictUpgradeIcon);
            this.pnl_Upgrade.Controls.Add(this.pictUpgradeNow);
            this.pnl_Upgrade.Location = new System.Drawing.Point(20, 270);
            this.pnl_Upgrade.Name = "pnl_Upgrade";
            this.pnl_Upgrade.Size = new System.Drawing.Size(418, 182);
            this.pnl_Upgrade.TabIndex = 42;
            this.pnl_Upgrade.Paint += new System.Windows.Forms.PaintEventHandler(this.pnl_Upgrade_Paint);
            // 
            // lblMoreSpace
            // 
            this.lblMoreSpace.BackColor = System.Drawing.Color.Transparent;
            this.lblMoreSpace.Font = new System.Drawing.Font("Arial", 13.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblMoreSpace.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(80)))), ((int)(((byte)(104)))));
            this.lblMoreSpace.Location = new System.Drawing.Point(125, 90);
            this.lblMoreSpace.Name = "lblMoreSpace";
            this.lblMoreSpace.Size = new System.Drawing.Size(272, 32);
            this.lblMoreSpace.TabIndex = 46;
            this.lblMoreSpace.Text = "For more storage space";
            // 
            // lblUpto5GB
            // 
            this.lblUpto5GB.BackColor = System.Drawing.Color.Transparent;
            this.lblUpto5GB.Font = new System.Drawing.Font("Arial", 21F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblUpto5GB.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(80)))), ((int)(((byte)(104)))));
            this.lblUpto5GB.Location = new System.Drawing.Point(125, 21);
            this.lblUpto5GB.Name = "lblUpto5GB";
            this.lblUpto5GB.Size = new System.Drawing.Size(281, 60);
            this.lblUpto5GB.TabIndex = 45;
            this.lblUpto5GB.Text = "Your PC data is only protected upto ";
            // 
            // pictUpgradeIcon
            // 
            this.pictUpgradeIcon.Image = global::BackupTray.Properties.Resources.ide_notification_alerticon;
            this.pictUpgradeIcon.Location = new System.Drawing.Point(16, 21);
            this.pictUpgradeIcon.Name = "pictUpgradeIcon";
            this.pictUpgradeIcon.Size = new System.Drawing.Size(84, 74);
            this.pictUpgradeIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictUpgradeIcon.TabIndex = 44;
            this.pictUpgradeIcon.TabStop = false;
            // 
            // pictUpgradeNow
            // 
            this.pictUpgradeNow.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictUpgradeNow.Image = global::BackupTray.Properties.Resources.ide_notification_upgrade_nor;
            this.pictUpgradeNow.Location = new System.Drawing.Point(125, 125);
            this.pictUpgradeNow.Name = "pictUpgradeNow";
            this.pictUpgradeNow.Size = new System.Drawing.Size(170, 47);
            this.pictUpgradeNow.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictUpgradeNow.TabIndex = 43;
            this.pictUpgradeNow.TabStop = false;
            this.pictUpgradeNow.MouseLeave += new System.EventHandler(this.pictUpgradeNow_MouseLeave);
            this.pictUpgradeNow.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictUpgradeNow_MouseDown);
            this.pictUpgradeNow.MouseHover += new System.EventHandler(this.pictUpgradeNow_MouseHover);
            this.pictUpgradeNow.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictUpgradeNow_MouseUp);
            // 
            // pnl_Status
            // 
            this.pnl_Status.BackColor = System.Drawing.Color.Transparent;
            this.pnl_Status.Controls.Add(this.lnklbl_Sch);
            this.pnl_Status.Controls.Add(this.lblNextSchStatus);
            this.pnl_Status.Location = new System.Drawing.Point(20, 460);
            this.pnl_Status.Name = "pnl_Status";
            this.pnl_Status.Size = new System.Drawing.Size(418, 36);
            this.pnl_Status.TabIndex = 48;
            this.pnl_Status.Paint += new System.Windows.Forms.PaintEventHandler(this.Panels_Paint);
            // 
            // lnklbl_Sch
            // 
            this.lnklbl_Sch.AutoSize = true;
            this.lnklbl_Sch.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lnklbl_Sch.Location = new System.Drawing.Point(224, 8);
            this.lnklbl_Sch.Name = "lnklbl_Sch";
            this.lnklbl_Sch.Size = new System.Drawing.Size(195, 15);
            this.lnklbl_Sch.TabIndex = 43;
            this.lnklbl_Sch.TabStop = true;
            this.lnklbl_Sch.Text = "Click here to schedule the backup.";
            this.lnklbl_Sch.Visible = false;
            this.lnklbl_Sch.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnklbl_Sch_LinkClicked);
            // 
            // lblNextSchStatus
            // 
            this.lblNextSchStatus.AutoSize = true;
            this.lblNextSchStatus.BackColor = System.Drawing.Color.Transparent;
            this.lblNextSchStatus.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblNextSchStatus.Location = new System.Drawing.Point(9, 8);
            this.lblNextSchStatus.MaximumSize = new System.Drawing.Size(400, 0);
            this.lblNextSchStatus.Name = "lblNextSchStatus";
            this.lblNextSchStatus.Size = new System.Drawing.Size(215, 15);
            this.lblNextSchStatus.TabIndex = 42;
            this.lblNextSchStatus.Text = "Your next scheduled event will start on";
            // 
            // toolTips
            // 
            this.toolTips.ShowAlways = true;
            // 
            // lnklbl_Reactivate
            // 
            this.lnklbl_Reactivate.AutoSize = true;
            this.lnklbl_Reactivate.BackColor = System.Drawing.Color.Transparent;
            this.lnklbl_Reactivate.Location = new System.Drawing.Point(12, 255);
            this.lnklbl_Reactivate.Name = "lnklbl_Reactivate";
            this.lnklbl_Reactivate.Size = new System.Drawing.Size(241, 15);
            this.lnklbl_Reactivate.TabIndex = 49;
            this.lnklbl_Reactivate.TabStop = true;
            this.lnklbl_Reactivate.Text = "Contact support to re-activate your account.";
            this.lnklbl_Reactivate.Visible = false;
            this.lnklbl_Reactivate.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // pnlSyncProgress
            // 
            this.pnlSyncProgress.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(232)))), ((int)(((byte)(223)))));
            this.pnlSyncProgress.Controls.Add(this.label3);
            this.pnlSyncProgress.Controls.Add(this.lblSyncProgress);
            this.pnlSyncProgress.Controls.Add(this.lblSyncStatus);
            this.pnlSyncProgress.Location = new System.Drawing.Point(20, 500);
            this.pnlSyncProgress.Name = "pnlSyncProgress";
            this.pnlSyncProgress.Size = new System.Drawing.Size(418, 61);
            this.pnlSyncProgress.TabIndex = 50;
            this.pnlSyncProgress.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlSyncProgress_Paint);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(164, 35);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(142, 15);
            this.label3.TabIndex = 5;
            this.label3.Text = "10 files   38% completed";
            this.label3.Visible = false;
            // 
            // lblSyncProgress
            // 
            this.lblSyncProgress.AutoSize = true;
            this.lblSyncProgress.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblSyncProgress.Location = new System.Drawing.Point(13, 35);
            this.lblSyncProgress.Name = "lblSyncProgress";
            this.lblSyncProgress.Size = new System.Drawing.Size(124, 15);
            this.lblSyncProgress.TabIndex = 4;
            this.lblSyncProgress.Text = "All files are up to date";
            // 
            // lblSyncStatus
            // 
            this.lblSyncStatus.AutoSize = true;
            this.lblSyncStatus.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblSyncStatus.Location = new System.Drawing.Point(13, 10);
            this.lblSyncStatus.Name = "lblSyncStatus";
            this.lblSyncStatus.Size = new System.Drawing.Size(74, 15);
            this.lblSyncStatus.TabIndex = 1;
            this.lblSyncStatus.Text = "Sync status";
            // 
            // prgs_Quota
            // 
            this.prgs_Quota.BackColor = System.Drawing.Color.Transparent;
            this.prgs_Quota.Cursor = System.Windows.Forms.Cursors.Default;
            this.prgs_Quota.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.prgs_Quota.Location = new System.Drawing.Point(370, 32);
            this.prgs_Quota.Name = "prgs_Quota";
            this.prgs_Quota.ProgressText = "0%";
            this.prgs_Quota.ProgressTextLocation = new System.Drawing.Point(21, 2);
            this.prgs_Quota.RedEnd = true;
            this.prgs_Quota.Size = new System.Drawing.Size(70, 18);
            this.prgs_Quota.StartColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(211)))), ((int)(((byte)(40)))));
            this.prgs_Quota.TabIndex = 36;
            this.prgs_Quota.MouseHover += new System.EventHandler(this.prgs_Quota_MouseHover);
            // 
            // pnl_Error
            // 
            this.pnl_Error.BackColor = System.Drawing.Color.Transparent;
            this.pnl_Error.Controls.Add(this.lblErrorMessage);
            this.pnl_Error.Location = new System.Drawing.Point(20, 60);
            this.pnl_Error.Name = "pnl_Error";
            this.pnl_Error.Size = new System.Drawing.Size(418, 35);
            this.pnl_Error.TabIndex = 51;
            this.pnl_Error.Paint += new System.Windows.Forms.PaintEventHandler(this.Panels_Paint);
            // 
            // lblErrorMessage
            // 
            this.lblErrorMessage.AutoSize = true;
            this.lblErrorMessage.BackColor = System.Drawing.Color.Transparent;
            this.lblErrorMessage.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblErrorMessage.LinkArea = new System.Windows.Forms.LinkArea(0, 0);
            this.lblErrorMessage.Location = new System.Drawing.Point(9, 10);
            this.lblErrorMessage.MaximumSize = new System.Drawing.Size(410, 0);
            this.lblErrorMessage.Name = "lblErrorMessage";
            this.lblErrorMessage.Size = new System.Drawing.Size(88, 15);
            this.lblErrorMessage.TabIndex = 47;
            this.lblErrorMessage.Text = "Error Message";
            this.lblErrorMessage.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblErrorMessage_LinkClicked);
            // 
            // DesktopNotify
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(447, 570);
            this.ControlBox = false;
            this.Controls.Add(this.pnl_Error);
            this.Controls.Add(this.pnlSyncProgress);
            this.Controls.Add(this.lnklbl_Reactivate);
            this.Controls.Add(this.pnl_Status);
            this.Controls.Add(this.pnl_DesktopNotify);
            this.Controls.Add(this.pnl_Upgrade);
            this.Controls.Add(this.pict_Logo);
            this.Controls.Add(this.pic_Close);
            this.Controls.Add(this.prgs_Quota);
            this.Controls.Add(this.lblQuota);
            this.Controls.Add(this.lblUnameTitle);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DesktopNotify";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Desktop Notification";
            this.Load += new System.EventHandler(this.DesktopNotify_Load);
            this.VisibleChanged += new System.EventHandler(this.DesktopNotify_VisibleChanged);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.DesktopNotify_MouseDown);
            this.pnl_DesktopNotify.ResumeLayout(false);
            this.pnl_DesktopNotify.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Close)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pict_Logo)).EndInit();
            this.pnl_Upgrade.ResumeLayout(false);
            this.pnl_Upgrade.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictUpgradeIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictUpgradeNow)).EndInit();
            this.pnl_Status.ResumeLayout(false);
            this.pnl_Status.PerformLayout();
            this.pnlSyncProgress.ResumeLayout(false);
            this.pnlSyncProgress.PerformLayout();
            this.pnl_Error.ResumeLayout(false);
            this.pnl_Error.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion

        private System.Windows.Forms.Label lblUnameTitle;
        private System.Windows.Forms.Label lblQuota;
        private System.Windows.Forms.Panel pnl_DesktopNotify;
        private System.Windows.Forms.Label lblConsidered;
        private System.Windows.Forms.Label lblBackedUp;
        private System.Windows.Forms.Label lblInSync;
        private System.Windows.Forms.Label lblConsideredCount;
        private System.Windows.Forms.Label lblBackedUpCount;
        private System.Windows.Forms.Label lblMore;
        public ProgressBarControl.ProgressBar prgs_Quota;
        private System.Windows.Forms.PictureBox pic_Close;
        private System.Windows.Forms.PictureBox pict_Logo;
        private System.Windows.Forms.Label lblInSyncCount;
        private System.Windows.Forms.Panel pnl_Upgrade;
        private System.Windows.Forms.PictureBox pictUpgradeNow;
        private System.Windows.Forms.PictureBox pictUpgradeIcon;
        private System.Windows.Forms.Label lblInError;
        private System.Windows.Forms.Label lblInErrorCount;
        private System.Windows.Forms.Label lblNextSchedule;
        private System.Windows.Forms.Panel pnl_Status;
        private System.Windows.Forms.LinkLabel lnklbl_Sch;
        private System.Windows.Forms.Label lblNextSchStatus;
        private System.Windows.Forms.ToolTip toolTips;
        private System.Windows.Forms.Label lblMoreSpace;
        private System.Windows.Forms.Label lblUpto5GB;
        private System.Windows.Forms.LinkLabel lnklbl_Reactivate;
        private System.Windows.Forms.Label lblBackupStatus;
        private System.Windows.Forms.Panel pnlSyncProgress;
        private System.Windows.Forms.Label lblSyncProgress;
        private System.Windows.Forms.Label lblSyncStatus;
        // Error panel; the LinkLabel shows the underlined hyperlink
        private System.Windows.Forms.Panel pnl_Error;
        private System.Windows.Forms.LinkLabel lblErrorMessage;
        private System.Windows.Forms.Label label3;
    }
}
