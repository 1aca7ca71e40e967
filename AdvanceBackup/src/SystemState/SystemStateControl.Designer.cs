namespace AdvanceBackup.SystemState
{
    partial class SystemStateControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SystemStateControl));
            this.txtTempPathBkp = new System.Windows.Forms.TextBox();
            this.lblInfo5 = new System.Windows.Forms.Label();
            this.lblInfo8 = new System.Windows.Forms.Label();
            this.lblInfo4 = new System.Windows.Forms.Label();
            this.lblInfo7 = new System.Windows.Forms.Label();
            this.lblInfo3 = new System.Windows.Forms.Label();
            this.lblInfo6 = new System.Windows.Forms.Label();
            this.lblInfo2 = new System.Windows.Forms.Label();
            this.lblInfo1 = new System.Windows.Forms.Label();
            this.lblTempPath = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.btnScheduleNow = new System.Windows.Forms.Button();
            this.pictBrowseBackup = new System.Windows.Forms.PictureBox();
            this.pnlSysStateBackup = new System.Windows.Forms.Panel();
            this.btnSaveBkpset = new System.Windows.Forms.Button();
            this.btnDeleteBkpset = new System.Windows.Forms.Button();
            this.pnlSysStateRestore = new System.Windows.Forms.Panel();
            this.pictSysRstHelp = new System.Windows.Forms.PictureBox();
            this.btnViewLog = new System.Windows.Forms.Button();
            this.pictRestoreBrowse = new System.Windows.Forms.PictureBox();
            this.btnRestoreNow = new System.Windows.Forms.Button();
            this.txtTempPathRst = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lblRestoreProg = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pictBrowseBackup)).BeginInit();
            this.pnlSysStateBackup.SuspendLayout();
            this.pnlSysStateRestore.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictSysRstHelp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictRestoreBrowse)).BeginInit();
            this.SuspendLayout();
            // 
            // txtTempPathBkp
            // 
            this.txtTempPathBkp.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTempPathBkp.BackColor = System.Drawing.Color.White;
            this.txtTempPathBkp.Location = new System.Drawing.Point(272, 308);
            this.txtTempPathBkp.Name = "txtTempPathBkp";
            this.txtTempPathBkp.ReadOnly = true;
            this.txtTempPathBkp.Size = new System.Drawing.Size(363, 21);
            this.txtTempPathBkp.TabIndex = 13;
            // 
            // lblInfo5
            // 
            this.lblInfo5.AutoSize = true;
            this.lblInfo5.BackColor = System.Drawing.Color.Transparent;
            this.lblInfo5.Location = new System.Drawing.Point(51, 170);
            this.lblInfo5.Name = "lblInfo5";
            this.lblInfo5.Size = new System.Drawing.Size(407, 15);
            this.lblInfo5.TabIndex = 9;
            this.lblInfo5.Text = "If the system is a domain controller, then the following are also backed up";
            // 
            // lblInfo8
            // 
            this.lblInfo8.AutoSize = true;
            this.lblInfo8.BackColor = System.Drawing.Color.Transparent;
            this.lblInfo8.Location = new System.Drawing.Point(51, 256);
            this.lblInfo8.Name = "lblInfo8";
            this.lblInfo8.Size = new System.Drawing.Size(373, 15);
            this.lblInfo8.TabIndex = 12;
            this.lblInfo8.Text = "If the system is a certificate server, then that data is also backed up.";
            // 
            // lblInfo4
            // 
            this.lblInfo4.AutoSize = true;
            this.lblInfo4.BackColor = System.Drawing.Color.Transparent;
            this.lblInfo4.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblInfo4.Location = new System.Drawing.Point(82, 136);
            this.lblInfo4.Name = "lblInfo4";
            this.lblInfo4.Size = new System.Drawing.Size(77, 15);
            this.lblInfo4.TabIndex = 11;
            this.lblInfo4.Text = "The registry.";
            // 
            // lblInfo7
            // 
            this.lblInfo7.AutoSize = true;
            this.lblInfo7.BackColor = System.Drawing.Color.Transparent;
            this.lblInfo7.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblInfo7.Location = new System.Drawing.Point(82, 218);
            this.lblInfo7.Name = "lblInfo7";
            this.lblInfo7.Size = new System.Drawing.Size(178, 15);
            this.lblInfo7.TabIndex = 10;
            this.lblInfo7.Text = "The system volume (SYSVOL).";
            // 
            // lblInfo3
            // 
            this.lblInfo3.AutoSize = true;
            this.lblInfo3.BackColor = System.Drawing.Color.Transparent;
            this.lblInfo3.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblInfo3.Location = new System.Drawing.Point(82, 114);
            this.lblInfo3.Name = "lblInfo3";
            this.lblInfo3.Size = new System.Drawing.Size(239, 15);
            this.lblInfo3.TabIndex = 4;
            this.lblInfo3.Text = "The COM+ CLASS Registration Database.";
            // 
            // lblInfo6
            // 
            this.lblInfo6.AutoSize = true;
            this.lblInfo6.BackColor = System.Drawing.Color.Transparent;
            this.lblInfo6.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblInfo6.Location = new System.Drawing.Point(82, 194);
            this.lblInfo6.Name = "lblInfo6";
            this.lblInfo6.Size = new System.Drawing.Size(142, 15);
            this.lblInfo6.TabIndex = 3;
            this.lblInfo6.Text = "Active Directory (NTDS).";
            // 
            // lblInfo2
            // 
            this.lblInfo2.AutoSize = true;
            this.lblInfo2.BackColor = System.Drawing.Color.Transparent;
            this.lblInfo2.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblInfo2.Location = new System.Drawing.Point(82, 92);
            this.lblInfo2.Name = "lblInfo2";
            this.lblInfo2.Size = new System.Drawing.Size(80, 15);
            this.lblInfo2.TabIndex = 8;
            this.lblInfo2.Text = "The Boot file.";
            // 
            // lblInfo1
            // 
            this.lblInfo1.AutoSize = true;
            this.lblInfo1.BackColor = System.Drawing.Color.Transparent;
            this.lblInfo1.Location = new System.Drawing.Point(51, 67);
            this.lblInfo1.Name = "lblInfo1";
            this.lblInfo1.Size = new System.Drawing.Size(348, 15);
            this.lblInfo1.TabIndex = 7;
            this.lblInfo1.Text = "System state data backup backs up the following components:";
            // 
            // lblTempPath
            // 
            this.lblTempPath.AutoSize = true;
            this.lblTempPath.BackColor = System.Drawing.Color.Transparent;
            this.lblTempPath.Location = new System.Drawing.Point(49, 309);
            this.lblTempPath.Name = "lblTempPath";
            this.lblTempPath.Size = new System.Drawing.Size(226, 15);
            this.lblTempPath.TabIndex = 6;
            this.lblTempPath.Text = "System state data local backup location ";
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblTitle.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblTitle.Location = new System.Drawing.Point(21, 30);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(302, 16);
            this.lblTitle.TabIndex = 5;
            this.lblTitle.Text = "Backup your system state data to your account";
            // 
            // btnScheduleNow
            // 
            this.btnScheduleNow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnScheduleNow.AutoSize = true;
            this.btnScheduleNow.BackColor = System.Drawing.Color.Transparent;
            this.btnScheduleNow.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(230)))), ((int)(((byte)(241)))));
            this.btnScheduleNow.FlatAppearance.BorderSize = 0;
            this.btnScheduleNow.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnScheduleNow.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnScheduleNow.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnScheduleNow.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.btnScheduleNow.ForeColor = System.Drawing.SystemColors.Window;
            this.btnScheduleNow.Image = global::AdvanceBackup.Properties.Resources.ide_btn_medium_nor;
            this.btnScheduleNow.Location = new System.Drawing.Point(563, 400);
            this.btnScheduleNow.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.btnScheduleNow.Name = "btnScheduleNow";
            this.btnScheduleNow.Size = new System.Drawing.Size(118, 33);
            this.btnScheduleNow.TabIndex = 65;
            this.btnScheduleNow.Text = "Schedule Now";
            this.btnScheduleNow.UseVisualStyleBackColor = false;
            this.btnScheduleNow.Click += new System.EventHandler(this.btnScheduleNow_Click);
            // 
            // pictBrowseBackup
            // 
            this.pictBrowseBackup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pictBrowseBackup.BackColor = System.Drawing.Color.Transparent;
            this.pictBrowseBackup.Image = ((System.Drawing.Image)(resources.GetObject("pictBrowseBackup.Image")));
            this.pictBrowseBackup.Location = new System.Drawing.Point(642, 308);
            this.pictBrowseBackup.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pictBrowseBackup.Name = "pictBrowseBackup";
            this.pictBrowseBackup.Size = new System.Drawing.Size(27, 21);
            this.pictBrowseBackup.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictBrowseBackup.TabIndex = 66;
            this.pictBrowseBackup.TabStop = false;
            this.pictBrowseBackup.Click += new System.EventHandler(this.pictBrowseBackup_Click);
            // 
            // pnlSysStateBackup
            // 
            this.pnlSysStateBackup.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlSysStateBackup.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(239)))), ((int)(((byte)(246)))));
            this.pnlSysStateBackup.Controls.Add(this.btnSaveBkpset);
            this.pnlSysStateBackup.Controls.Add(this.btnDeleteBkpset);
            this.pnlSysStateBackup.Controls.Add(this.pictBrowseBackup);
            this.pnlSysStateBackup.Controls.Add(this.btnScheduleNow);
            this.pnlSysStateBackup.Controls.Add(this.txtTempPathBkp);
            this.pnlSysStateBackup.Controls.Add(this.lblInfo5);
            this.pnlSysStateBackup.Controls.Add(this.lblInfo8);
            this.pnlSysStateBackup.Controls.Add(this.lblInfo4);
            this.pnlSysStateBackup.Controls.Add(this.lblInfo7);
            this.pnlSysStateBackup.Controls.Add(this.lblInfo3);
            this.pnlSysStateBackup.Controls.Add(this.lblInfo6);
            this.pnlSysStateBackup.Controls.Add(this.lblInfo2);
            this.pnlSysStateBackup.Controls.Add(this.lblInfo1);
            this.pnlSysStateBackup.Controls.Add(this.lblTempPath);
            this.pnlSysStateBackup.Controls.Add(this.lblTitle);
            this.pnlSysStateBackup.Location = new System.Drawing.Point(14, 9);
            this.pnlSysStateBackup.Name = "pnlSysStateBackup";
            this.pnlSysStateBackup.Size = new System.Drawing.Size(717, 456);
            this.pnlSysStateBackup.TabIndex = 67;
            // 
            // btnSaveBkpset
            // 
            this.btnSaveBkpset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSaveBkpset.AutoSize = true;
            this.btnSaveBkpset.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnSaveBkpset.BackColor = System.Drawing.Color.Transparent;
            this.btnSaveBkpset.Cursor = System.Windows.Forms.Cursors.Default;
            this.btnSaveBkpset.FlatAppearance.BorderSize = 0;
            this.btnSaveBkpset.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnSaveBkpset.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnSaveBkpset.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSaveBkpset.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.btnSaveBkpset.ForeColor = System.Drawing.SystemColors.Window;
            this.btnSaveBkpset.Image = global::AdvanceBackup.Properties.Resources.ide_btn_small_nor;
            this.btnSaveBkpset.Location = new System.Drawing.Point(21, 400);
            this.btnSaveBkpset.Name = "btnSaveBkpset";
            this.btnSaveBkpset.Size = new System.Drawing.Size(93, 33);
            this.btnSaveBkpset.TabIndex = 108;
            this.btnSaveBkpset.Text = "Save";
            this.btnSaveBkpset.UseVisualStyleBackColor = false;
            this.btnSaveBkpset.Visible = false;
            this.btnSaveBkpset.Click += new System.EventHandler(this.btnSaveBkpset_Click);
            // 
            // btnDeleteBkpset
            // 
            this.btnDeleteBkpset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDeleteBkpset.AutoSize = true;
            this.btnDeleteBkpset.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnDeleteBkpset.BackColor = System.Drawing.Color.Transparent;
            this.btnDeleteBkpset.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(230)))), ((int)(((byte)(241)))));
            this.btnDeleteBkpset.FlatAppearance.BorderSize = 0;
            this.btnDeleteBkpset.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnDeleteBkpset.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnDeleteBkpset.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDeleteBkpset.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.btnDeleteBkpset.ForeColor = System.Drawing.SystemColors.Window;
            this.btnDeleteBkpset.Image = global::AdvanceBackup.Properties.Resources.ide_btn_big_nor;
            this.btnDeleteBkpset.Location = new System.Drawing.Point(118, 400);
            this.btnDeleteBkpset.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.btnDeleteBkpset.Name = "btnDeleteBkpset";
            this.btnDeleteBkpset.Size = new System.Drawing.Size(148, 33);
            this.btnDeleteBkpset.TabIndex = 107;
            this.btnDeleteBkpset.Text = "Delete Backupset";
            this.btnDeleteBkpset.UseVisualStyleBackColor = false;
            this.btnDeleteBkpset.Visible = false;
            this.btnDeleteBkpset.Click += new System.EventHandler(this.btnDeleteBkpset_Click);
            // 
            // pnlSysStateRestore
            // 
            this.pnlSysStateRestore.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlSysStateRestore.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(239)))), ((int)(((byte)(246)))));
            this.pnlSysStateRestore.Controls.Add(this.pictSysRstHelp);
            this.pnlSysStateRestore.Controls.Add(this.btnViewLog);
            this.pnlSysStateRestore.Controls.Add(this.pictRestoreBrowse);
            this.pnlSysStateRestore.Controls.Add(this.btnRestoreNow);
            this.pnlSysStateRestore.Controls.Add(this.txtTempPathRst);
            this.pnlSysStateRestore.Controls.Add(this.label1);
            this.pnlSysStateRestore.Controls.Add(this.lblRestoreProg);
            this.pnlSysStateRestore.Controls.Add(this.label3);
            this.pnlSysStateRestore.Controls.Add(this.label4);
            this.pnlSysStateRestore.Controls.Add(this.label5);
            this.pnlSysStateRestore.Controls.Add(this.label6);
            this.pnlSysStateRestore.Controls.Add(this.label7);
            this.pnlSysStateRestore.Controls.Add(this.label8);
            this.pnlSysStateRestore.Controls.Add(this.label9);
            this.pnlSysStateRestore.Controls.Add(this.label10);
            this.pnlSysStateRestore.Controls.Add(this.label11);
            this.pnlSysStateRestore.Location = new System.Drawing.Point(14, 9);
            this.pnlSysStateRestore.Name = "pnlSysStateRestore";
            this.pnlSysStateRestore.Size = new System.Drawing.Size(717, 456);
            this.pnlSysStateRestore.TabIndex = 68;
            this.pnlSysStateRestore.Visible = false;
            this.pnlSysStateRestore.MouseHover += new System.EventHandler(this.pnlSysStateRestore_MouseHover);
            // 
            // pictSysRstHelp
            // 
            this.pictSysRstHelp.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pictSysRstHelp.BackColor = System.Drawing.Color.Transparent;
            this.pictSysRstHelp.Image = ((System.Drawing.Image)(resources.GetObject("pictSysRstHelp.Image")));
            this.pictSysRstHelp.Location = new System.Drawing.Point(685, 80);
            this.pictSysRstHelp.Name = "pictSysRstHelp";
            this.pictSysRstHelp.Size = new System.Drawing.Size(13, 13);
            this.pictSysRstHelp.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictSysRstHelp.TabIndex = 74;
            this.pictSysRstHelp.TabStop = false;
            this.pictSysRstHelp.Click += new System.EventHandler(this.pictSysRstHelp_Click);
            // 
            // btnViewLog
            // 
            this.btnViewLog.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnViewLog.AutoSize = true;
            this.btnViewLog.BackColor = System.Drawing.Color.Transparent;
            this.btnViewLog.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(230)))), ((int)(((byte)(241)))));
            this.btnViewLog.FlatAppearance.BorderSize = 0;
            this.btnViewLog.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnViewLog.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnViewLog.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnViewLog.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.btnViewLog.ForeColor = System.Drawing.SystemColors.Window;
            this.btnViewLog.Image = global::AdvanceBackup.Properties.Resources.ide_btn_small_nor;
            this.btnViewLog.Location = new System.Drawing.Point(494, 400);
            this.btnViewLog.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.btnViewLog.Name = "btnViewLog";
            this.btnViewLog.Size = new System.Drawing.Size(93, 33);
            this.btnViewLog.TabIndex = 73;
            this.btnViewLog.Text = "View Log";
            this.btnViewLog.UseVisualStyleBackColor = false;
            this.btnViewLog.Visible = false;
            this.btnViewLog.MouseLeave += new System.EventHandler(this.btnViewLog_MouseLeave);
            this.btnViewLog.Click += new System.EventHandler(this.btnViewLog_Click);
            this.btnViewLog.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnViewLog_MouseDown);
            this.btnViewLog.MouseHover += new System.EventHandler(this.btnViewLog_MouseHover);
            this.btnViewLog.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnViewLog_MouseUp);
            // 
            // pictRestoreBrowse
            // 
            this.pictRestoreBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pictRestoreBrowse.BackColor = System.Drawing.Color.Transparent;
            this.pictRestoreBrowse.Image = ((System.Drawing.Image)(resources.GetObject("pictRestoreBrowse.Image")));
            this.pictRestoreBrowse.Location = new System.Drawing.Point(654, 76);
            this.pictRestoreBrowse.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pictRestoreBrowse.Name = "pictRestoreBrowse";
            this.pictRestoreBrowse.Size = new System.Drawing.Size(27, 21);
            this.pictRestoreBrowse.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictRestoreBrowse.TabIndex = 66;
            this.pictRestoreBrowse.TabStop = false;
            this.pictRestoreBrowse.Click += new System.EventHandler(this.pictRestoreBrowse_Click);
            // 
            // btnRestoreNow
            // 
            this.btnRestoreNow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRestoreNow.AutoSize = true;
            this.btnRestoreNow.BackColor = System.Drawing.Color.Transparent;
            this.btnRestoreNow.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(230)))), ((int)(((byte)(241)))));
            this.btnRestoreNow.FlatAppearance.BorderSize = 0;
            this.btnRestoreNow.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnRestoreNow.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnRestoreNow.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRestoreNow.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.btnRestoreNow.ForeColor = System.Drawing.SystemColors.Window;
            this.btnRestoreNow.Image = global::AdvanceBackup.Properties.Resources.ide_btn_small_nor;
            this.btnRestoreNow.Location = new System.Drawing.Point(593, 400);
            this.btnRestoreNow.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.btnRestoreNow.Name = "btnRestoreNow";
            this.btnRestoreNow.Size = new System.Drawing.Size(93, 33);
            this.btnRestoreNow.TabIndex = 65;
            this.btnRestoreNow.Text = "Restore";
            this.btnRestoreNow.UseVisualStyleBackColor = false;
            this.btnRestoreNow.MouseLeave += new System.EventHandler(this.btnRestoreNow_MouseLeave);
            this.btnRestoreNow.Click += new System.EventHandler(this.btnRestoreNow_Click);
            this.btnRestoreNow.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnRestoreNow_MouseDown);
            this.btnRestoreNow.MouseHover += new System.EventHandler(this.btnRestoreNow_MouseHover);
            this.btnRestoreNow.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnRestoreNow_MouseUp);
            // 
            // txtTempPathRst
            // 
            this.txtTempPathRst.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTempPathRst.BackColor = System.Drawing.Color.White;
            this.txtTempPathRst.Location = new System.Drawing.Point(330, 76);
            this.txtTempPathRst.Name = "txtTempPathRst";
            this.txtTempPathRst.ReadOnly = true;
            this.txtTempPathRst.Size = new System.Drawing.Size(317, 21);
            this.txtTempPathRst.TabIndex = 13;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(55, 236);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(468, 15);
            this.label1.TabIndex = 9;
            this.label1.Text = "If the system is a domain controller, then the following components are also restored";
            // 
            // lblRestoreProg
            // 
            this.lblRestoreProg.AutoSize = true;
            this.lblRestoreProg.BackColor = System.Drawing.Color.Transparent;
            this.lblRestoreProg.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblRestoreProg.ForeColor = System.Drawing.Color.Red;
            this.lblRestoreProg.Location = new System.Drawing.Point(55, 380);
            this.lblRestoreProg.Name = "lblRestoreProg";
            this.lblRestoreProg.Size = new System.Drawing.Size(310, 16);
            this.lblRestoreProg.TabIndex = 12;
            this.lblRestoreProg.Text = "System state data restore operation is in progress...";
            this.lblRestoreProg.Visible = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Location = new System.Drawing.Point(55, 322);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(359, 15);
            this.label3.TabIndex = 12;
            this.label3.Text = "If the system is a certificate server, then that data is also restored";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(86, 193);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(77, 15);
            this.label4.TabIndex = 11;
            this.label4.Text = "The registry.";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(86, 288);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(178, 15);
            this.label5.TabIndex = 10;
            this.label5.Text = "The system volume (SYSVOL).";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(86, 172);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(239, 15);
            this.label6.TabIndex = 4;
            this.label6.Text = "The COM+ CLASS Registration Database.";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(86, 263);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(142, 15);
            this.label7.TabIndex = 3;
            this.label7.Text = "Active Directory (NTDS).";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(86, 151);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(80, 15);
            this.label8.TabIndex = 8;
            this.label8.Text = "The Boot file.";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.BackColor = System.Drawing.Color.Transparent;
            this.label9.Location = new System.Drawing.Point(55, 126);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(582, 15);
            this.label9.TabIndex = 7;
            this.label9.Text = "Following components will be restored, provided they are available in the 'IBSystemStateData' backup set.";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.BackColor = System.Drawing.Color.Transparent;
            this.label10.Location = new System.Drawing.Point(50, 79);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(326, 15);
            this.label10.TabIndex = 6;
            this.label10.Text = "Select the System State backup folder 'IBSystemStateData'";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.BackColor = System.Drawing.Color.Transparent;
            this.label11.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.label11.Location = new System.Drawing.Point(35, 31);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(176, 16);
            this.label11.TabIndex = 5;
            this.label11.Text = "System State Data Restore";
            // 
            // toolTip1
            // 
            this.toolTip1.AutomaticDelay = 3000;
            this.toolTip1.AutoPopDelay = 30000;
            this.toolTip1.InitialDelay = 200;
            this.toolTip1.IsBalloon = true;
            this.toolTip1.ReshowDelay = 200;
            this.toolTip1.ShowAlways = true;
            // 
            // SystemStateControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.pnlSysStateBackup);
            this.Controls.Add(this.pnlSysStateRestore);
            this.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.Name = "SystemStateControl";
            this.Size = new System.Drawing.Size(748, 480);
            ((System.ComponentModel.ISupportInitialize)(this.pictBrowseBackup)).EndInit();
            this.pnlSysStateBackup.ResumeLayout(false);
            this.pnlSysStateBackup.PerformLayout();
            this.pnlSysStateRestore.ResumeLayout(false);
            this.pnlSysStateRestore.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictSysRstHelp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictRestoreBrowse)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TextBox txtTempPathBkp;
        private System.Windows.Forms.Label lblInfo5;
        private System.Windows.Forms.Label lblInfo8;
        private System.Windows.Forms.Label lblInfo4;
        private System.Windows.Forms.Label lblInfo7;
        private System.Windows.Forms.Label lblInfo3;
        private System.Windows.Forms.Label lblInfo6;
        private System.Windows.Forms.Label lblInfo2;
        private System.Windows.Forms.Label lblInfo1;
        private System.Windows.Forms.Label lblTempPath;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Button btnScheduleNow;
        private System.Windows.Forms.PictureBox pictBrowseBackup;
        private System.Windows.Forms.Panel pnlSysStateBackup;
        private System.Windows.Forms.Panel pnlSysStateRestore;
        private System.Windows.Forms.Button btnViewLog;
        private System.Windows.Forms.PictureBox pictRestoreBrowse;
        private System.Windows.Forms.Button btnRestoreNow;
        private System.Windows.Forms.TextBox txtTempPathRst;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label lblRestoreProg;
        private System.Windows.Forms.PictureBox pictSysRstHelp;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button btnSaveBkpset;
        private System.Windows.Forms.Button btnDeleteBkpset;
    }
}
