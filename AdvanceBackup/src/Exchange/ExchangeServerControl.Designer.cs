namespace AdvanceBackup.Exchange
{
    partial class ExchangeServerControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExchangeServerControl));
            this.pnlExchngBakup = new System.Windows.Forms.Panel();
            this.btnSaveBkpset = new System.Windows.Forms.Button();
            this.btnDeleteBkpset = new System.Windows.Forms.Button();
            this.btnExchBkpSchNow = new System.Windows.Forms.Button();
            this.pictExchBkpFolderBrowse = new System.Windows.Forms.PictureBox();
            this.lblExchName = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lblTempLocation = new System.Windows.Forms.Label();
            this.txtTempLocation = new System.Windows.Forms.TextBox();
            this.lvwExchBackup = new ListViewControl.ListViewControl();
            this.tvExchange = new System.Windows.Forms.TreeView();
            this.pnlExchngRestore = new System.Windows.Forms.Panel();
            this.lblRestoreHints = new System.Windows.Forms.Label();
            this.lblRestoreProgress = new System.Windows.Forms.Label();
            this.btnExchRestore = new System.Windows.Forms.Button();
            this.pnlExchRestLocal = new System.Windows.Forms.Panel();
            this.pictExchRstHelp = new System.Windows.Forms.PictureBox();
            this.pnlSelectTempLoc = new System.Windows.Forms.Panel();
            this.lblMSExchServer = new System.Windows.Forms.Label();
            this.lblSelectTempLoc = new System.Windows.Forms.Label();
            this.txtExchTmpLoc = new System.Windows.Forms.TextBox();
            this.pictExchRestTempLocBrowse = new System.Windows.Forms.PictureBox();
            this.pictExchRstBkpFolderBrowse = new System.Windows.Forms.PictureBox();
            this.txtExchBkpDir = new System.Windows.Forms.TextBox();
            this.lblSelBkpFolderRest = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.lvwExchRestore = new ListViewControl.ListViewControl();
            this.tvExchRestore = new System.Windows.Forms.TreeView();
            this.lblNote = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.pnlExchngBakup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictExchBkpFolderBrowse)).BeginInit();
            this.pnlExchngRestore.SuspendLayout();
            this.pnlExchRestLocal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictExchRstHelp)).BeginInit();
            this.pnlSelectTempLoc.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictExchRestTempLocBrowse)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictExchRstBkpFolderBrowse)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlExchngBakup
            // 
            this.pnlExchngBakup.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlExchngBakup.BackColor = System.Drawing.Color.FromArgb(235, 239, 246);
            this.pnlExchngBakup.Controls.Add(this.btnSaveBkpset);
            this.pnlExchngBakup.Controls.Add(this.btnDeleteBkpset);
            this.pnlExchngBakup.Controls.Add(this.btnExchBkpSchNow);
            this.pnlExchngBakup.Controls.Add(this.pictExchBkpFolderBrowse);
            this.pnlExchngBakup.Controls.Add(this.lblExchName);
            this.pnlExchngBakup.Controls.Add(this.label1);
            this.pnlExchngBakup.Controls.Add(this.lblTempLocation);
            this.pnlExchngBakup.Controls.Add(this.txtTempLocation);
            this.pnlExchngBakup.Controls.Add(this.lvwExchBackup);
            this.pnlExchngBakup.Controls.Add(this.tvExchange);
            this.pnlExchngBakup.Location = new System.Drawing.Point(14, 9);
            this.pnlExchngBakup.Name = "pnlExchngBakup";
            this.pnlExchngBakup.Size = new System.Drawing.Size(677, 453);
            this.pnlExchngBakup.TabIndex = 2;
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
            this.btnSaveBkpset.Location = new System.Drawing.Point(24, 400);
            this.btnSaveBkpset.Name = "btnSaveBkpset";
            this.btnSaveBkpset.Size = new System.Drawing.Size(93, 33);
            this.btnSaveBkpset.TabIndex = 102;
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
            this.btnDeleteBkpset.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(217, 230, 241);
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
            this.btnDeleteBkpset.TabIndex = 101;
            this.btnDeleteBkpset.Text = "Delete Backupset";
            this.btnDeleteBkpset.UseVisualStyleBackColor = false;
            this.btnDeleteBkpset.Visible = false;
            this.btnDeleteBkpset.Click += new System.EventHandler(this.btnDeleteBkpset_Click);
            // 
            // btnExchBkpSchNow
            // 
            this.btnExchBkpSchNow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExchBkpSchNow.AutoSize = true;
            this.btnExchBkpSchNow.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(226, 236, 244);
            this.btnExchBkpSchNow.FlatAppearance.BorderSize = 0;
            this.btnExchBkpSchNow.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnExchBkpSchNow.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnExchBkpSchNow.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnExchBkpSchNow.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.btnExchBkpSchNow.ForeColor = System.Drawing.SystemColors.Window;
            this.btnExchBkpSchNow.Image = ((System.Drawing.Image)(resources.GetObject("btnExchBkpSchNow.Image")));
            this.btnExchBkpSchNow.Location = new System.Drawing.Point(542, 400);
            this.btnExchBkpSchNow.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.btnExchBkpSchNow.Name = "btnExchBkpSchNow";
            this.btnExchBkpSchNow.Size = new System.Drawing.Size(118, 33);
            this.btnExchBkpSchNow.TabIndex = 87;
            this.btnExchBkpSchNow.Text = "Schedule Now";
            this.btnExchBkpSchNow.UseVisualStyleBackColor = true;
            this.btnExchBkpSchNow.MouseLeave += new System.EventHandler(this.btnExchBkpSchNow_MouseLeave);
            this.btnExchBkpSchNow.Click += new System.EventHandler(this.btnExchBkpSchNow_Click);
            this.btnExchBkpSchNow.MouseHover += new System.EventHandler(this.btnExchBkpSchNow_MouseHover);
            // 
            // pictExchBkpFolderBrowse
            // 
            this.pictExchBkpFolderBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.pictExchBkpFolderBrowse.BackColor = System.Drawing.Color.Transparent;
            this.pictExchBkpFolderBrowse.Image = ((System.Drawing.Image)(resources.GetObject("pictExchBkpFolderBrowse.Image")));
            this.pictExchBkpFolderBrowse.Location = new System.Drawing.Point(637, 374);
            this.pictExchBkpFolderBrowse.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pictExchBkpFolderBrowse.Name = "pictExchBkpFolderBrowse";
            this.pictExchBkpFolderBrowse.Size = new System.Drawing.Size(27, 21);
            this.pictExchBkpFolderBrowse.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictExchBkpFolderBrowse.TabIndex = 78;
            this.pictExchBkpFolderBrowse.TabStop = false;
            this.pictExchBkpFolderBrowse.Click += new System.EventHandler(this.pictExchBkpTempLocBrowse_Click);
            // 
            // lblExchName
            // 
            this.lblExchName.AutoSize = true;
            this.lblExchName.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblExchName.Location = new System.Drawing.Point(22, 47);
            this.lblExchName.Name = "lblExchName";
            this.lblExchName.Size = new System.Drawing.Size(128, 15);
            this.lblExchName.TabIndex = 82;
            this.lblExchName.Text = "MS Exchange Server:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(22, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(500, 15);
            this.label1.TabIndex = 84;
            this.label1.Text = "Select the Public Folder Store / Mailbox stores to be backed up to your account";
            // 
            // lblTempLocation
            // 
            this.lblTempLocation.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblTempLocation.AutoSize = true;
            this.lblTempLocation.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblTempLocation.Location = new System.Drawing.Point(25, 377);
            this.lblTempLocation.Name = "lblTempLocation";
            this.lblTempLocation.Size = new System.Drawing.Size(217, 15);
            this.lblTempLocation.TabIndex = 81;
            this.lblTempLocation.Text = "Exchange Server local backup location";
            // 
            // txtTempLocation
            // 
            this.txtTempLocation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTempLocation.BackColor = System.Drawing.Color.White;
            this.txtTempLocation.Location = new System.Drawing.Point(238, 374);
            this.txtTempLocation.Name = "txtTempLocation";
            this.txtTempLocation.ReadOnly = true;
            this.txtTempLocation.Size = new System.Drawing.Size(409, 20);
            this.txtTempLocation.TabIndex = 80;
            // 
            // lvwExchBackup
            // 
            this.lvwExchBackup.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lvwExchBackup.ChkSelectAll = false;
            this.lvwExchBackup.EnableDynamicColumns = true;
            this.lvwExchBackup.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lvwExchBackup.IsSorting = false;
            this.lvwExchBackup.Location = new System.Drawing.Point(25, 68);
            this.lvwExchBackup.Name = "lvwExchBackup";
            this.lvwExchBackup.Size = new System.Drawing.Size(626, 295);
            this.lvwExchBackup.TabIndex = 88;
            // 
            // tvExchange
            // 
            this.tvExchange.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tvExchange.CheckBoxes = true;
            this.tvExchange.Location = new System.Drawing.Point(25, 68);
            this.tvExchange.Name = "tvExchange";
            this.tvExchange.Size = new System.Drawing.Size(626, 295);
            this.tvExchange.TabIndex = 79;
            this.tvExchange.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.tvExchange_AfterCheck);
            // 
            // pnlExchngRestore
            // 
            this.pnlExchngRestore.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlExchngRestore.BackColor = System.Drawing.Color.FromArgb(235, 239, 246);
            this.pnlExchngRestore.Controls.Add(this.lblRestoreHints);
            this.pnlExchngRestore.Controls.Add(this.lblRestoreProgress);
            this.pnlExchngRestore.Controls.Add(this.btnExchRestore);
            this.pnlExchngRestore.Controls.Add(this.pnlExchRestLocal);
            this.pnlExchngRestore.Location = new System.Drawing.Point(14, 9);
            this.pnlExchngRestore.Name = "pnlExchngRestore";
            this.pnlExchngRestore.Size = new System.Drawing.Size(677, 453);
            this.pnlExchngRestore.TabIndex = 3;
            // 
            // lblRestoreHints
            // 
            this.lblRestoreHints.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblRestoreHints.AutoSize = true;
            this.lblRestoreHints.BackColor = System.Drawing.Color.Transparent;
            this.lblRestoreHints.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblRestoreHints.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblRestoreHints.ForeColor = System.Drawing.Color.FromArgb(56, 143, 201);
            this.lblRestoreHints.Location = new System.Drawing.Point(19, 404);
            this.lblRestoreHints.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblRestoreHints.Name = "lblRestoreHints";
            this.lblRestoreHints.Size = new System.Drawing.Size(92, 14);
            this.lblRestoreHints.TabIndex = 97;
            this.lblRestoreHints.Text = "How to Restore";
            this.lblRestoreHints.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblRestoreHints.Click += new System.EventHandler(this.lblRestoreHints_Click);
            // 
            // lblRestoreProgress
            // 
            this.lblRestoreProgress.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblRestoreProgress.AutoSize = true;
            this.lblRestoreProgress.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRestoreProgress.ForeColor = System.Drawing.Color.Red;
            this.lblRestoreProgress.Location = new System.Drawing.Point(23, 424);
            this.lblRestoreProgress.Name = "lblRestoreProgress";
            this.lblRestoreProgress.Size = new System.Drawing.Size(266, 15);
            this.lblRestoreProgress.TabIndex = 96;
            this.lblRestoreProgress.Text = "Restore operation is in progress, please wait ...";
            this.lblRestoreProgress.Visible = false;
            // 
            // btnExchRestore
            // 
            this.btnExchRestore.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExchRestore.AutoSize = true;
            this.btnExchRestore.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(226, 236, 244);
            this.btnExchRestore.FlatAppearance.BorderSize = 0;
            this.btnExchRestore.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnExchRestore.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnExchRestore.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnExchRestore.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.btnExchRestore.ForeColor = System.Drawing.SystemColors.Window;
            this.btnExchRestore.Image = ((System.Drawing.Image)(resources.GetObject("btnExchRestore.Image")));
            this.btnExchRestore.Location = new System.Drawing.Point(563, 400);
            this.btnExchRestore.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.btnExchRestore.Name = "btnExchRestore";
            this.btnExchRestore.Size = new System.Drawing.Size(93, 33);
            this.btnExchRestore.TabIndex = 91;
            this.btnExchRestore.Text = "&Restore";
            this.btnExchRestore.UseVisualStyleBackColor = true;
            this.btnExchRestore.Click += new System.EventHandler(this.btnExchRestore_Click);
            // 
            // pnlExchRestLocal
            // 
            this.pnlExchRestLocal.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlExchRestLocal.BackColor = System.Drawing.Color.FromArgb(235, 239, 246);
            this.pnlExchRestLocal.Controls.Add(this.pictExchRstHelp);
            this.pnlExchRestLocal.Controls.Add(this.pnlSelectTempLoc);
            this.pnlExchRestLocal.Controls.Add(this.pictExchRstBkpFolderBrowse);
            this.pnlExchRestLocal.Controls.Add(this.txtExchBkpDir);
            this.pnlExchRestLocal.Controls.Add(this.lblSelBkpFolderRest);
            this.pnlExchRestLocal.Controls.Add(this.label5);
            this.pnlExchRestLocal.Controls.Add(this.lvwExchRestore);
            this.pnlExchRestLocal.Controls.Add(this.tvExchRestore);
            this.pnlExchRestLocal.Location = new System.Drawing.Point(2, 0);
            this.pnlExchRestLocal.Name = "pnlExchRestLocal";
            this.pnlExchRestLocal.Size = new System.Drawing.Size(677, 404);
            this.pnlExchRestLocal.TabIndex = 85;
            this.pnlExchRestLocal.MouseHover += new System.EventHandler(this.pnlExchRestLocal_MouseHover);
            // 
            // pictExchRstHelp
            // 
            this.pictExchRstHelp.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pictExchRstHelp.BackColor = System.Drawing.Color.Transparent;
            this.pictExchRstHelp.Image = ((System.Drawing.Image)(resources.GetObject("pictExchRstHelp.Image")));
            this.pictExchRstHelp.Location = new System.Drawing.Point(650, 40);
            this.pictExchRstHelp.Name = "pictExchRstHelp";
            this.pictExchRstHelp.Size = new System.Drawing.Size(13, 13);
            this.pictExchRstHelp.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictExchRstHelp.TabIndex = 89;
            this.pictExchRstHelp.TabStop = false;
            this.pictExchRstHelp.Click += new System.EventHandler(this.pictExchRstHelp_Click);
            // 
            // pnlSelectTempLoc
            // 
            this.pnlSelectTempLoc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlSelectTempLoc.Controls.Add(this.lblMSExchServer);
            this.pnlSelectTempLoc.Controls.Add(this.lblSelectTempLoc);
            this.pnlSelectTempLoc.Controls.Add(this.txtExchTmpLoc);
            this.pnlSelectTempLoc.Controls.Add(this.pictExchRestTempLocBrowse);
            this.pnlSelectTempLoc.Location = new System.Drawing.Point(23, 88);
            this.pnlSelectTempLoc.Name = "pnlSelectTempLoc";
            this.pnlSelectTempLoc.Size = new System.Drawing.Size(647, 60);
            this.pnlSelectTempLoc.TabIndex = 87;
            // 
            // lblMSExchServer
            // 
            this.lblMSExchServer.AutoSize = true;
            this.lblMSExchServer.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblMSExchServer.Location = new System.Drawing.Point(3, 38);
            this.lblMSExchServer.Name = "lblMSExchServer";
            this.lblMSExchServer.Size = new System.Drawing.Size(128, 15);
            this.lblMSExchServer.TabIndex = 24;
            this.lblMSExchServer.Text = "MS Exchange Server:";
            // 
            // lblSelectTempLoc
            // 
            this.lblSelectTempLoc.AutoSize = true;
            this.lblSelectTempLoc.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblSelectTempLoc.Location = new System.Drawing.Point(147, 10);
            this.lblSelectTempLoc.Name = "lblSelectTempLoc";
            this.lblSelectTempLoc.Size = new System.Drawing.Size(158, 15);
            this.lblSelectTempLoc.TabIndex = 15;
            this.lblSelectTempLoc.Text = "Select local restore location";
            // 
            // txtExchTmpLoc
            // 
            this.txtExchTmpLoc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtExchTmpLoc.BackColor = System.Drawing.Color.White;
            this.txtExchTmpLoc.Location = new System.Drawing.Point(289, 8);
            this.txtExchTmpLoc.Name = "txtExchTmpLoc";
            this.txtExchTmpLoc.ReadOnly = true;
            this.txtExchTmpLoc.Size = new System.Drawing.Size(285, 20);
            this.txtExchTmpLoc.TabIndex = 18;
            // 
            // pictExchRestTempLocBrowse
            // 
            this.pictExchRestTempLocBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictExchRestTempLocBrowse.BackColor = System.Drawing.Color.Transparent;
            this.pictExchRestTempLocBrowse.Image = ((System.Drawing.Image)(resources.GetObject("pictExchRestTempLocBrowse.Image")));
            this.pictExchRestTempLocBrowse.Location = new System.Drawing.Point(575, 8);
            this.pictExchRestTempLocBrowse.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pictExchRestTempLocBrowse.Name = "pictExchRestTempLocBrowse";
            this.pictExchRestTempLocBrowse.Size = new System.Drawing.Size(27, 21);
            this.pictExchRestTempLocBrowse.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictExchRestTempLocBrowse.TabIndex = 79;
            this.pictExchRestTempLocBrowse.TabStop = false;
            this.pictExchRestTempLocBrowse.Click += new System.EventHandler(this.pictExchRestTempLocBrowse_Click);
            // 
            // pictExchRstBkpFolderBrowse
            // 
            this.pictExchRstBkpFolderBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictExchRstBkpFolderBrowse.BackColor = System.Drawing.Color.Transparent;
            this.pictExchRstBkpFolderBrowse.Image = ((System.Drawing.Image)(resources.GetObject("pictExchRstBkpFolderBrowse.Image")));
            this.pictExchRstBkpFolderBrowse.Location = new System.Drawing.Point(640, 61);
            this.pictExchRstBkpFolderBrowse.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pictExchRstBkpFolderBrowse.Name = "pictExchRstBkpFolderBrowse";
            this.pictExchRstBkpFolderBrowse.Size = new System.Drawing.Size(27, 21);
            this.pictExchRstBkpFolderBrowse.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictExchRstBkpFolderBrowse.TabIndex = 85;
            this.pictExchRstBkpFolderBrowse.TabStop = false;
            this.pictExchRstBkpFolderBrowse.Click += new System.EventHandler(this.pictExchRstBkpFolderBrowse_Click);
            // 
            // txtExchBkpDir
            // 
            this.txtExchBkpDir.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtExchBkpDir.BackColor = System.Drawing.Color.White;
            this.txtExchBkpDir.Location = new System.Drawing.Point(351, 61);
            this.txtExchBkpDir.Name = "txtExchBkpDir";
            this.txtExchBkpDir.ReadOnly = true;
            this.txtExchBkpDir.Size = new System.Drawing.Size(285, 20);
            this.txtExchBkpDir.TabIndex = 19;
            // 
            // lblSelBkpFolderRest
            // 
            this.lblSelBkpFolderRest.AutoSize = true;
            this.lblSelBkpFolderRest.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblSelBkpFolderRest.Location = new System.Drawing.Point(23, 64);
            this.lblSelBkpFolderRest.Name = "lblSelBkpFolderRest";
            this.lblSelBkpFolderRest.Size = new System.Drawing.Size(330, 15);
            this.lblSelBkpFolderRest.TabIndex = 16;
            this.lblSelBkpFolderRest.Text = "Select the Exchange Backup folder 'ElmeRaExchbackupset'";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(23, 25);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(486, 15);
            this.label5.TabIndex = 17;
            this.label5.Text = "Select the Public Folder Store/Mailbox Stores to be restored to your Exchange server";
            // 
            // lvwExchRestore
            // 
            this.lvwExchRestore.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lvwExchRestore.ChkSelectAll = false;
            this.lvwExchRestore.EnableDynamicColumns = true;
            this.lvwExchRestore.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lvwExchRestore.IsSorting = false;
            this.lvwExchRestore.Location = new System.Drawing.Point(23, 152);
            this.lvwExchRestore.Name = "lvwExchRestore";
            this.lvwExchRestore.Size = new System.Drawing.Size(630, 239);
            this.lvwExchRestore.TabIndex = 88;
            // 
            // tvExchRestore
            // 
            this.tvExchRestore.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tvExchRestore.CheckBoxes = true;
            this.tvExchRestore.Location = new System.Drawing.Point(23, 152);
            this.tvExchRestore.Name = "tvExchRestore";
            this.tvExchRestore.Size = new System.Drawing.Size(630, 239);
            this.tvExchRestore.TabIndex = 22;
            this.tvExchRestore.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.tvExchange_AfterCheck);
            // 
            // lblNote
            // 
            this.lblNote.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblNote.AutoSize = true;
            this.lblNote.Location = new System.Drawing.Point(28, 249);
            this.lblNote.Name = "lblNote";
            this.lblNote.Size = new System.Drawing.Size(398, 13);
            this.lblNote.TabIndex = 6;
            this.lblNote.Text = "Note:Perform steps 3 and 4 listed above for all databases that need to be restored. ";
            // 
            // label10
            // 
            this.label10.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(28, 270);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(610, 26);
            this.label10.TabIndex = 4;
            this.label10.Text = "Once the above mentioned steps have been performed, it is recommended that you close the 'Exchange Management Console' \r\nbefore initiating the restore operation.";
            // 
            // label9
            // 
            this.label9.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(28, 202);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(572, 26);
            this.label9.TabIndex = 3;
            this.label9.Text = "4. Click the 'Databases' tab from 'Properties' and then enable the option 'This database can be overwritten by a restore'. \r\nNext, click 'Apply' followed by the 'OK' button to confirm the operation.";
            // 
            // label8
            // 
            this.label8.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(28, 170);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(395, 13);
            this.label8.TabIndex = 2;
            this.label8.Text = "3. Right-click the 'Public Folder'/ 'Mailbox' store and choose the 'Properties' option.";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(28, 131);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(562, 13);
            this.label7.TabIndex = 1;
            this.label7.Text = "2. Right-click the 'Public Folder'/ 'Mailbox' store that needs to be restored and choose the 'Dismount Database' option.";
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
            // ExchangeServerControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlExchngRestore);
            this.Controls.Add(this.pnlExchngBakup);
            this.Name = "ExchangeServerControl";
            this.Size = new System.Drawing.Size(703, 478);
            this.pnlExchngBakup.ResumeLayout(false);
            this.pnlExchngBakup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictExchBkpFolderBrowse)).EndInit();
            this.pnlExchngRestore.ResumeLayout(false);
            this.pnlExchngRestore.PerformLayout();
            this.pnlExchRestLocal.ResumeLayout(false);
            this.pnlExchRestLocal.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictExchRstHelp)).EndInit();
            this.pnlSelectTempLoc.ResumeLayout(false);
            this.pnlSelectTempLoc.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictExchRestTempLocBrowse)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictExchRstBkpFolderBrowse)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlExchngBakup;
        private System.Windows.Forms.TreeView tvExchange;
        private System.Windows.Forms.PictureBox pictExchRstBkpFolderBrowse;
        private System.Windows.Forms.Label lblExchName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblTempLocation;
        private System.Windows.Forms.TextBox txtTempLocation;
        private System.Windows.Forms.Panel pnlExchngRestore;
        private System.Windows.Forms.Panel pnlExchRestLocal;
        private System.Windows.Forms.PictureBox pictExchRestTempLocBrowse;
        private System.Windows.Forms.PictureBox pictExchBkpFolderBrowse;
        private System.Windows.Forms.Label lblMSExchServer;
        private System.Windows.Forms.TextBox txtExchTmpLoc;
        private System.Windows.Forms.TextBox txtExchBkpDir;
        private System.Windows.Forms.Label lblSelectTempLoc;
        private System.Windows.Forms.Label lblSelBkpFolderRest;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TreeView tvExchRestore;
        private System.Windows.Forms.Button btnExchRestore;
        private System.Windows.Forms.Button btnExchBkpSchNow;
        private ListViewControl.ListViewControl lvwExchRestore;
        private ListViewControl.ListViewControl lvwExchBackup;
        private System.Windows.Forms.Label lblNote;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Panel pnlSelectTempLoc;
        private System.Windows.Forms.Label lblRestoreProgress;
        private System.Windows.Forms.Label lblRestoreHints;
        private System.Windows.Forms.PictureBox pictExchRstHelp;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button btnSaveBkpset;
        private System.Windows.Forms.Button btnDeleteBkpset;
    }
}
