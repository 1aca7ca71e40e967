namespace AdvanceBackup
{
    partial class AdvancedBackup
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tooltip_Button = new System.Windows.Forms.ToolTip(this.components);
            this.pnlHomeScreen = new UserControls.BufferedPanel();
            this.tbl_AdvBkpPnls = new System.Windows.Forms.TableLayoutPanel();
            this.pnlSQLServer = new UserControls.BufferedPanel();
            this.btnSQLRestore = new System.Windows.Forms.Button();
            this.btnSQLBackup = new System.Windows.Forms.Button();
            this.pnlExchBrick = new UserControls.BufferedPanel();
            this.btnExchBrickRestore = new System.Windows.Forms.Button();
            this.btnExchBrickBackup = new System.Windows.Forms.Button();
            this.pnlExchServer = new UserControls.BufferedPanel();
            this.btnExchRestore = new System.Windows.Forms.Button();
            this.btnExchBackup = new System.Windows.Forms.Button();
            this.pnlSysState = new UserControls.BufferedPanel();
            this.btnSysStateRestore = new System.Windows.Forms.Button();
            this.btnSysStateBackup = new System.Windows.Forms.Button();
            this.pnlOracleServer = new UserControls.BufferedPanel();
            this.btnOraclekRestore = new System.Windows.Forms.Button();
            this.btnOraclekBackup = new System.Windows.Forms.Button();
            this.pnlSharePtServer = new UserControls.BufferedPanel();
            this.btnSharePtRestore = new System.Windows.Forms.Button();
            this.btnSharePtBackup = new System.Windows.Forms.Button();
            this.sqlServerControl = new AdvanceBackup.SQLServer.SQLServerControl();
            this.oracleServerControl1 = new AdvanceBackup.Oracle.OracleServerControl();
            this.exchangeServerControl = new AdvanceBackup.Exchange.ExchangeServerControl();
            this.exchBrickControl1 = new AdvanceBackup.Exchange.ExchBrickControl();
            this.sharePointControl1 = new AdvanceBackup.SharePoint.SharePointControl();
            this.systemStateControl1 = new AdvanceBackup.SystemState.SystemStateControl();
            this.pnlHomeScreen.SuspendLayout();
            this.tbl_AdvBkpPnls.SuspendLayout();
            this.pnlSQLServer.SuspendLayout();
            this.pnlExchBrick.SuspendLayout();
            this.pnlExchServer.SuspendLayout();
            this.pnlSysState.SuspendLayout();
            this.pnlOracleServer.SuspendLayout();
            this.pnlSharePtServer.SuspendLayout();
            this.SuspendLayout();
            // 
            // tooltip_Button
            // 
            this.tooltip_Button.AutomaticDelay = 100;
            this.tooltip_Button.UseAnimation = false;
            this.tooltip_Button.UseFading = false;
            // 
            // pnlHomeScreen
            // 
            this.pnlHomeScreen.BackColor = System.Drawing.Color.Transparent;
            this.pnlHomeScreen.Controls.Add(this.tbl_AdvBkpPnls);
            this.pnlHomeScreen.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlHomeScreen.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.pnlHomeScreen.Location = new System.Drawing.Point(0, 0);
            this.pnlHomeScreen.Name = "pnlHomeScreen";
            this.pnlHomeScreen.Size = new System.Drawing.Size(763, 497);
            this.pnlHomeScreen.TabIndex = 17;
            this.pnlHomeScreen.MouseHover += new System.EventHandler(this.pnlAdvBackupMouseHover);
            // 
            // tbl_AdvBkpPnls
            // 
            this.tbl_AdvBkpPnls.ColumnCount = 5;
            this.tbl_AdvBkpPnls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 2F));
            this.tbl_AdvBkpPnls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 47F));
            this.tbl_AdvBkpPnls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 2F));
            this.tbl_AdvBkpPnls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 47F));
            this.tbl_AdvBkpPnls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 2F));
            this.tbl_AdvBkpPnls.Controls.Add(this.pnlSQLServer, 1, 1);
            this.tbl_AdvBkpPnls.Controls.Add(this.pnlExchBrick, 1, 3);
            this.tbl_AdvBkpPnls.Controls.Add(this.pnlExchServer, 3, 1);
            this.tbl_AdvBkpPnls.Controls.Add(this.pnlSysState, 3, 5);
            this.tbl_AdvBkpPnls.Controls.Add(this.pnlOracleServer, 1, 5);
            this.tbl_AdvBkpPnls.Controls.Add(this.pnlSharePtServer, 3, 3);
            this.tbl_AdvBkpPnls.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbl_AdvBkpPnls.Location = new System.Drawing.Point(0, 0);
            this.tbl_AdvBkpPnls.Name = "tbl_AdvBkpPnls";
            this.tbl_AdvBkpPnls.RowCount = 7;
            this.tbl_AdvBkpPnls.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 2.0004F));
            this.tbl_AdvBkpPnls.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 30.66613F));
            this.tbl_AdvBkpPnls.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 2.0004F));
            this.tbl_AdvBkpPnls.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 30.66613F));
            this.tbl_AdvBkpPnls.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 2.0004F));
            this.tbl_AdvBkpPnls.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 30.66613F));
            this.tbl_AdvBkpPnls.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 2.0004F));
            this.tbl_AdvBkpPnls.Size = new System.Drawing.Size(763, 497);
            this.tbl_AdvBkpPnls.TabIndex = 18;
            // 
            // pnlSQLServer
            // 
            this.pnlSQLServer.BackColor = System.Drawing.Color.FromArgb(217, 233, 242);
            this.pnlSQLServer.Controls.Add(this.btnSQLRestore);
            this.pnlSQLServer.Controls.Add(this.btnSQLBackup);
            this.pnlSQLServer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSQLServer.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.pnlSQLServer.Location = new System.Drawing.Point(18, 12);
            this.pnlSQLServer.Name = "pnlSQLServer";
            this.pnlSQLServer.Size = new System.Drawing.Size(352, 146);
            this.pnlSQLServer.TabIndex = 18;
            this.pnlSQLServer.Paint += new System.Windows.Forms.PaintEventHandler(this.AllPanels_Paint);
            this.pnlSQLServer.Click += new System.EventHandler(this.pnlAdvBackupMouseHover);
            this.pnlSQLServer.MouseHover += new System.EventHandler(this.pnlAdvBackupMouseHover);
            // 
            // btnSQLRestore
            // 
            this.btnSQLRestore.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnSQLRestore.AutoSize = true;
            this.btnSQLRestore.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnSQLRestore.BackColor = System.Drawing.Color.Transparent;
            this.btnSQLRestore.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSQLRestore.FlatAppearance.BorderSize = 0;
            this.btnSQLRestore.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnSQLRestore.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnSQLRestore.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSQLRestore.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.btnSQLRestore.ForeColor = System.Drawing.SystemColors.Window;
            this.btnSQLRestore.Image = global::AdvanceBackup.Properties.Resources.ib_serverico_restore;
            this.btnSQLRestore.Location = new System.Drawing.Point(277, 114);
            this.btnSQLRestore.Name = "btnSQLRestore";
            this.btnSQLRestore.Size = new System.Drawing.Size(71, 28);
            this.btnSQLRestore.TabIndex = 42;
            this.btnSQLRestore.UseVisualStyleBackColor = false;
            this.btnSQLRestore.Visible = false;
            this.btnSQLRestore.Click += new System.EventHandler(this.btnSqlBackup_Click);
            this.btnSQLRestore.MouseHover += new System.EventHandler(this.btnRestore_MouseHover);
            // 
            // btnSQLBackup
            // 
            this.btnSQLBackup.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnSQLBackup.AutoSize = true;
            this.btnSQLBackup.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnSQLBackup.BackColor = System.Drawing.Color.Transparent;
            this.btnSQLBackup.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSQLBackup.FlatAppearance.BorderSize = 0;
            this.btnSQLBackup.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnSQLBackup.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnSQLBackup.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSQLBackup.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.btnSQLBackup.ForeColor = System.Drawing.SystemColors.Window;
            this.btnSQLBackup.Image = global::AdvanceBackup.Properties.Resources.ib_serverico_backup;
            this.btnSQLBackup.Location = new System.Drawing.Point(206, 114);
            this.btnSQLBackup.Name = "btnSQLBackup";
            this.btnSQLBackup.Size = new System.Drawing.Size(70, 28);
            this.btnSQLBackup.TabIndex = 41;
            this.btnSQLBackup.UseVisualStyleBackColor = false;
            this.btnSQLBackup.Visible = false;
            this.btnSQLBackup.Click += new System.EventHandler(this.btnSqlBackup_Click);
            this.btnSQLBackup.MouseHover += new System.EventHandler(this.btnBackup_MouseHover);
            // 
            // pnlExchBrick
            // 
            this.pnlExchBrick.BackColor = System.Drawing.Color.FromArgb(217, 233, 242);
            this.pnlExchBrick.Controls.Add(this.btnExchBrickRestore);
            this.pnlExchBrick.Controls.Add(this.btnExchBrickBackup);
            this.pnlExchBrick.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlExchBrick.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.pnlExchBrick.Location = new System.Drawing.Point(18, 173);
            this.pnlExchBrick.Name = "pnlExchBrick";
            this.pnlExchBrick.Size = new System.Drawing.Size(352, 146);
            this.pnlExchBrick.TabIndex = 19;
            this.pnlExchBrick.Paint += new System.Windows.Forms.PaintEventHandler(this.AllPanels_Paint);
            this.pnlExchBrick.Click += new System.EventHandler(this.pnlAdvBackupMouseHover);
            this.pnlExchBrick.MouseHover += new System.EventHandler(this.pnlAdvBackupMouseHover);
            // 
            // btnExchBrickRestore
            // 
            this.btnExchBrickRestore.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnExchBrickRestore.AutoSize = true;
            this.btnExchBrickRestore.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnExchBrickRestore.BackColor = System.Drawing.Color.Transparent;
            this.btnExchBrickRestore.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnExchBrickRestore.FlatAppearance.BorderSize = 0;
            this.btnExchBrickRestore.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnExchBrickRestore.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnExchBrickRestore.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnExchBrickRestore.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.btnExchBrickRestore.ForeColor = System.Drawing.SystemColors.Window;
            this.btnExchBrickRestore.Image = global::AdvanceBackup.Properties.Resources.ib_serverico_restore;
            this.btnExchBrickRestore.Location = new System.Drawing.Point(277, 114);
            this.btnExchBrickRestore.Name = "btnExchBrickRestore";
            this.btnExchBrickRestore.Size = new System.Drawing.Size(71, 28);
            this.btnExchBrickRestore.TabIndex = 44;
            this.btnExchBrickRestore.UseVisualStyleBackColor = false;
            this.btnExchBrickRestore.Visible = false;
            this.btnExchBrickRestore.Click += new System.EventHandler(this.btnExchBrickBackupRestore_Click);
            this.btnExchBrickRestore.MouseHover += new System.EventHandler(this.btnRestore_MouseHover);
            // 
            // btnExchBrickBackup
            // 
            this.btnExchBrickBackup.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnExchBrickBackup.AutoSize = true;
            this.btnExchBrickBackup.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnExchBrickBackup.BackColor = System.Drawing.Color.Transparent;
            this.btnExchBrickBackup.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnExchBrickBackup.FlatAppearance.BorderSize = 0;
            this.btnExchBrickBackup.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnExchBrickBackup.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnExchBrickBackup.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnExchBrickBackup.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.btnExchBrickBackup.ForeColor = System.Drawing.SystemColors.Window;
            this.btnExchBrickBackup.Image = global::AdvanceBackup.Properties.Resources.ib_serverico_backup;
            this.btnExchBrickBackup.Location = new System.Drawing.Point(206, 114);
            this.btnExchBrickBackup.Name = "btnExchBrickBackup";
            this.btnExchBrickBackup.Size = new System.Drawing.Size(70, 28);
            this.btnExchBrickBackup.TabIndex = 43;
            this.btnExchBrickBackup.UseVisualStyleBackColor = false;
            this.btnExchBrickBackup.Visible = false;
            this.btnExchBrickBackup.Click += new System.EventHandler(this.btnExchBrickBackupRestore_Click);
            this.btnExchBrickBackup.MouseHover += new System.EventHandler(this.btnBackup_MouseHover);
            // 
            // pnlExchServer
            // 
            this.pnlExchServer.BackColor = System.Drawing.Color.FromArgb(217, 233, 242);
            this.pnlExchServer.Controls.Add(this.btnExchRestore);
            this.pnlExchServer.Controls.Add(this.btnExchBackup);
            this.pnlExchServer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlExchServer.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.pnlExchServer.Location = new System.Drawing.Point(391, 12);
            this.pnlExchServer.Name = "pnlExchServer";
            this.pnlExchServer.Size = new System.Drawing.Size(352, 146);
            this.pnlExchServer.TabIndex = 17;
            this.pnlExchServer.Paint += new System.Windows.Forms.PaintEventHandler(this.AllPanels_Paint);
            this.pnlExchServer.Click += new System.EventHandler(this.pnlAdvBackupMouseHover);
            this.pnlExchServer.MouseHover += new System.EventHandler(this.pnlAdvBackupMouseHover);
            // 
            // btnExchRestore
            // 
            this.btnExchRestore.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnExchRestore.AutoSize = true;
            this.btnExchRestore.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnExchRestore.BackColor = System.Drawing.Color.Transparent;
            this.btnExchRestore.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnExchRestore.FlatAppearance.BorderSize = 0;
            this.btnExchRestore.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnExchRestore.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnExchRestore.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnExchRestore.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.btnExchRestore.ForeColor = System.Drawing.SystemColors.Window;
            this.btnExchRestore.Image = global::AdvanceBackup.Properties.Resources.ib_serverico_restore;
            this.btnExchRestore.Location = new System.Drawing.Point(277, 114);
            this.btnExchRestore.Name = "btnExchRestore";
            this.btnExchRestore.Size = new System.Drawing.Size(71, 28);
            this.btnExchRestore.TabIndex = 44;
            this.btnExchRestore.UseVisualStyleBackColor = false;
            this.btnExchRestore.Visible = false;
            this.btnExchRestore.Click += new System.EventHandler(this.btnExchBackup_Click);
            this.btnExchRestore.MouseHover += new System.EventHandler(this.btnRestore_MouseHover);
            // 
            // btnExchBackup
            // 
            this.btnExchBackup.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnExchBackup.AutoSize = true;
            this.btnExchBackup.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnExchBackup.BackColor = System.Drawing.Color.Transparent;
            this.btnExchBackup.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnExchBackup.FlatAppearance.BorderSize = 0;
            this.btnExchBackup.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnExchBackup.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnExchBackup.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnExchBackup.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.btnExchBackup.ForeColor = System.Drawing.SystemColors.Window;
            this.btnExchBackup.Image = global::AdvanceBackup.Properties.Resources.ib_serverico_backup;
            this.btnExchBackup.Location = new System.Drawing.Point(206, 114);
            this.btnExchBackup.Name = "btnExchBackup";
            this.btnExchBackup.Size = new System.Drawing.Size(70, 28);
            this.btnExchBackup.TabIndex = 43;
            this.btnExchBackup.UseVisualStyleBackColor = false;
            this.btnExchBackup.Visible = false;
            this.btnExchBackup.Click += new System.EventHandler(this.btnExchBackup_Click);
            this.btnExchBackup.MouseHover += new System.EventHandler(this.btnBackup_MouseHover);
            // 
            // pnlSysState
            // 
            this.pnlSysState.BackColor = System.Drawing.Color.FromArgb(217, 233, 242);
            this.pnlSysState.Controls.Add(this.btnSysStateRestore);
            this.pnlSysState.Controls.Add(this.btnSysStateBackup);
            this.pnlSysState.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSysState.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.pnlSysState.Location = new System.Drawing.Point(391, 334);
            this.pnlSysState.Name = "pnlSysState";
            this.pnlSysState.Size = new System.Drawing.Size(352, 146);
            this.pnlSysState.TabIndex = 17;
            this.pnlSysState.Paint += new System.Windows.Forms.PaintEventHandler(this.AllPanels_Paint);
            this.pnlSysState.Click += new System.EventHandler(this.pnlAdvBackupMouseHover);
            this.pnlSysState.MouseHover += new System.EventHandler(this.pnlAdvBackupMouseHover);
            // 
            // btnSysStateRestore
            // 
            this.btnSysStateRestore.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnSysStateRestore.AutoSize = true;
            this.btnSysStateRestore.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnSysStateRestore.BackColor = System.Drawing.Color.Transparent;
            this.btnSysStateRestore.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSysStateRestore.FlatAppearance.BorderSize = 0;
            this.btnSysStateRestore.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnSysStateRestore.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnSysStateRestore.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSysStateRestore.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.btnSysStateRestore.ForeColor = System.Drawing.SystemColors.Window;
            this.btnSysStateRestore.Image = global::AdvanceBackup.Properties.Resources.ib_serverico_restore;
            this.btnSysStateRestore.Location = new System.Drawing.Point(277, 114);
            this.btnSysStateRestore.Name = "btnSysStateRestore";
            this.btnSysStateRestore.Size = new System.Drawing.Size(71, 28);
            this.btnSysStateRestore.TabIndex = 44;
            this.btnSysStateRestore.UseVisualStyleBackColor = false;
            this.btnSysStateRestore.Visible = false;
            this.btnSysStateRestore.Click += new System.EventHandler(this.btnSysStateBackupRestore_Click);
            this.btnSysStateRestore.MouseHover += new System.EventHandler(this.btnRestore_MouseHover);
            // 
            // btnSysStateBackup
            // 
            this.btnSysStateBackup.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnSysStateBackup.AutoSize = true;
            this.btnSysStateBackup.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnSysStateBackup.BackColor = System.Drawing.Color.Transparent;
            this.btnSysStateBackup.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSysStateBackup.FlatAppearance.BorderSize = 0;
            this.btnSysStateBackup.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnSysStateBackup.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnSysStateBackup.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSysStateBackup.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.btnSysStateBackup.ForeColor = System.Drawing.SystemColors.Window;
            this.btnSysStateBackup.Image = global::AdvanceBackup.Properties.Resources.ib_serverico_backup;
            this.btnSysStateBackup.Location = new System.Drawing.Point(206, 114);
            this.btnSysStateBackup.Name = "btnSysStateBackup";
            this.btnSysStateBackup.Size = new System.Drawing.Size(70, 28);
            this.btnSysStateBackup.TabIndex = 43;
            this.btnSysStateBackup.UseVisualStyleBackColor = false;
            this.btnSysStateBackup.Visible = false;
            this.btnSysStateBackup.Click += new System.EventHandler(this.btnSysStateBackupRestore_Click);
            this.btnSysStateBackup.MouseHover += new System.EventHandler(this.btnBackup_MouseHover);
            // 
            // pnlOracleServer
            // 
            this.pnlOracleServer.BackColor = System.Drawing.Color.FromArgb(217, 233, 242);
            this.pnlOracleServer.Controls.Add(this.btnOraclekRestore);
            this.pnlOracleServer.Controls.Add(this.btnOraclekBackup);
            this.pnlOracleServer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlOracleServer.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.pnlOracleServer.Location = new System.Drawing.Point(18, 334);
            this.pnlOracleServer.Name = "pnlOracleServer";
            this.pnlOracleServer.Size = new System.Drawing.Size(352, 146);
            this.pnlOracleServer.TabIndex = 17;
            this.pnlOracleServer.Paint += new System.Windows.Forms.PaintEventHandler(this.AllPanels_Paint);
            this.pnlOracleServer.Click += new System.EventHandler(this.pnlAdvBackupMouseHover);
            this.pnlOracleServer.MouseHover += new System.EventHandler(this.pnlAdvBackupMouseHover);
            // 
            // btnOraclekRestore
            // 
            this.btnOraclekRestore.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnOraclekRestore.AutoSize = true;
            this.btnOraclekRestore.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnOraclekRestore.BackColor = System.Drawing.Color.Transparent;
            this.btnOraclekRestore.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnOraclekRestore.FlatAppearance.BorderSize = 0;
            this.btnOraclekRestore.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnOraclekRestore.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnOraclekRestore.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOraclekRestore.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.btnOraclekRestore.ForeColor = System.Drawing.SystemColors.Window;
            this.btnOraclekRestore.Image = global::AdvanceBackup.Properties.Resources.ib_serverico_restore;
            this.btnOraclekRestore.Location = new System.Drawing.Point(277, 114);
            this.btnOraclekRestore.Name = "btnOraclekRestore";
            this.btnOraclekRestore.Size = new System.Drawing.Size(71, 28);
            this.btnOraclekRestore.TabIndex = 44;
            this.btnOraclekRestore.UseVisualStyleBackColor = false;
            this.btnOraclekRestore.Visible = false;
            this.btnOraclekRestore.Click += new System.EventHandler(this.btnOraclekBackup_Click);
            this.btnOraclekRestore.MouseHover += new System.EventHandler(this.btnRestore_MouseHover);
            // 
            // btnOraclekBackup
            // 
            this.btnOraclekBackup.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnOraclekBackup.AutoSize = true;
            this.btnOraclekBackup.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnOraclekBackup.BackColor = System.Drawing.Color.Transparent;
            this.btnOraclekBackup.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnOraclekBackup.FlatAppearance.BorderSize = 0;
            this.btnOraclekBackup.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnOraclekBackup.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnOraclekBackup.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOraclekBackup.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.btnOraclekBackup.ForeColor = System.Drawing.SystemColors.Window;
            this.btnOraclekBackup.Image = global::AdvanceBackup.Properties.Resources.ib_serverico_backup;
            this.btnOraclekBackup.Location = new System.Drawing.Point(206, 114);
            this.btnOraclekBackup.Name = "btnOraclekBackup";
            this.btnOraclekBackup.Size = new System.Drawing.Size(70, 28);
            this.btnOraclekBackup.TabIndex = 43;
            this.btnOraclekBackup.UseVisualStyleBackColor = false;
            this.btnOraclekBackup.Visible = false;
            this.btnOraclekBackup.Click += new System.EventHandler(this.btnOraclekBackup_Click);
            this.btnOraclekBackup.MouseHover += new System.EventHandler(this.btnBackup_MouseHover);
            // 
            // pnlSharePtServer
            // 
            this.pnlSharePtServer.BackColor = System.Drawing.Color.FromArgb(217, 233, 242);
            this.pnlSharePtServer.Controls.Add(this.btnSharePtRestore);
            this.pnlSharePtServer.Controls.Add(this.btnSharePtBackup);
            this.pnlSharePtServer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSharePtServer.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.pnlSharePtServer.Location = new System.Drawing.Point(391, 173);
            this.pnlSharePtServer.Name = "pnlSharePtServer";
            this.pnlSharePtServer.Size = new System.Drawing.Size(352, 146);
            this.pnlSharePtServer.TabIndex = 17;
            this.pnlSharePtServer.Paint += new System.Windows.Forms.PaintEventHandler(this.AllPanels_Paint);
            this.pnlSharePtServer.Click += new System.EventHandler(this.pnlAdvBackupMouseHover);
            this.pnlSharePtServer.MouseHover += new System.EventHandler(this.pnlAdvBackupMouseHover);
            // 
            // btnSharePtRestore
            // 
            this.btnSharePtRestore.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnSharePtRestore.AutoSize = true;
            this.btnSharePtRestore.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnSharePtRestore.BackColor = System.Drawing.Color.Transparent;
            this.btnSharePtRestore.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSharePtRestore.FlatAppearance.BorderSize = 0;
            this.btnSharePtRestore.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnSharePtRestore.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnSharePtRestore.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSharePtRestore.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.btnSharePtRestore.ForeColor = System.Drawing.SystemColors.Window;
            this.btnSharePtRestore.Image = global::AdvanceBackup.Properties.Resources.ib_serverico_restore;
            this.btnSharePtRestore.Location = new System.Drawing.Point(277, 114);
            this.btnSharePtRestore.Name = "btnSharePtRestore";
            this.btnSharePtRestore.Size = new System.Drawing.Size(71, 28);
            this.btnSharePtRestore.TabIndex = 44;
            this.btnSharePtRestore.UseVisualStyleBackColor = false;
            this.btnSharePtRestore.Visible = false;
            this.btnSharePtRestore.Click += new System.EventHandler(this.btnSharePtBackupRestore_Click);
            this.btnSharePtRestore.MouseHover += new System.EventHandler(this.btnRestore_MouseHover);
            // 
            // btnSharePtBackup
            // 
            this.btnSharePtBackup.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnSharePtBackup.AutoSize = true;
            this.btnSharePtBackup.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnSharePtBackup.BackColor = System.Drawing.Color.Transparent;
            this.btnSharePtBackup.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSharePtBackup.FlatAppearance.BorderSize = 0;
            this.btnSharePtBackup.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnSharePtBackup.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnSharePtBackup.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSharePtBackup.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.btnSharePtBackup.ForeColor = System.Drawing.SystemColors.Window;
            this.btnSharePtBackup.Image = global::AdvanceBackup.Properties.Resources.ib_serverico_backup;
            this.btnSharePtBackup.Location = new System.Drawing.Point(206, 114);
            this.btnSharePtBackup.Name = "btnSharePtBackup";
            this.btnSharePtBackup.Size = new System.Drawing.Size(70, 28);
            this.btnSharePtBackup.TabIndex = 43;
            this.btnSharePtBackup.UseVisualStyleBackColor = false;
            this.btnSharePtBackup.Visible = false;
            this.btnSharePtBackup.Click += new System.EventHandler(this.btnSharePtBackupRestore_Click);
            this.btnSharePtBackup.MouseHover += new System.EventHandler(this.btnBackup_MouseHover);
            // 
            // sqlServerControl
            // 
            this.sqlServerControl.ApplicationDetails = null;
            this.sqlServerControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sqlServerControl.IsRestoreInProgress = false;
            this.sqlServerControl.Location = new System.Drawing.Point(0, 0);
            this.sqlServerControl.Name = "sqlServerControl";
            this.sqlServerControl.Size = new System.Drawing.Size(763, 497);
            this.sqlServerControl.TabIndex = 2;
            // 
            // oracleServerControl1
            // 
            this.oracleServerControl1.ApplicationDetails = null;
            this.oracleServerControl1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.oracleServerControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.oracleServerControl1.IsRestoreInProgress = false;
            this.oracleServerControl1.Location = new System.Drawing.Point(0, 0);
            this.oracleServerControl1.Name = "oracleServerControl1";
            this.oracleServerControl1.Size = new System.Drawing.Size(763, 497);
            this.oracleServerControl1.TabIndex = 18;
            // 
            // exchangeServerControl
            // 
            this.exchangeServerControl.ApplicationDetails = null;
            this.exchangeServerControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.exchangeServerControl.IsRestoreInProgress = false;
            this.exchangeServerControl.Location = new System.Drawing.Point(0, 0);
            this.exchangeServerControl.Name = "exchangeServerControl";
            this.exchangeServerControl.Size = new System.Drawing.Size(763, 497);
            this.exchangeServerControl.TabIndex = 2;
            // 
            // exchBrickControl1
            // 
            this.exchBrickControl1.ApplicationDetails = null;
            this.exchBrickControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.exchBrickControl1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.exchBrickControl1.IsRestoreInProgress = false;
            this.exchBrickControl1.Location = new System.Drawing.Point(0, 0);
            this.exchBrickControl1.Margin = new System.Windows.Forms.Padding(4);
            this.exchBrickControl1.Name = "exchBrickControl1";
            this.exchBrickControl1.Size = new System.Drawing.Size(763, 497);
            this.exchBrickControl1.TabIndex = 19;
            // 
            // sharePointControl1
            // 
            this.sharePointControl1.ApplicationDetails = null;
            this.sharePointControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sharePointControl1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.sharePointControl1.IsRestoreInProgress = false;
            this.sharePointControl1.Location = new System.Drawing.Point(0, 0);
            this.sharePointControl1.Name = "sharePointControl1";
            this.sharePointControl1.Size = new System.Drawing.Size(763, 497);
            this.sharePointControl1.TabIndex = 20;
            // 
            // systemStateControl1
            // 
            this.systemStateControl1.ApplicationDetails = null;
            this.systemStateControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.systemStateControl1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.systemStateControl1.IsRestoreInProgress = false;
            this.systemStateControl1.Location = new System.Drawing.Point(0, 0);
            this.systemStateControl1.Name = "systemStateControl1";
            this.systemStateControl1.Size = new System.Drawing.Size(763, 497);
            this.systemStateControl1.TabIndex = 19;
            // 
            // AdvancedBackup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlHomeScreen);
            this.Controls.Add(this.sqlServerControl);
            this.Controls.Add(this.oracleServerControl1);
            this.Controls.Add(this.exchangeServerControl);
            this.Controls.Add(this.exchBrickControl1);
            this.Controls.Add(this.sharePointControl1);
            this.Controls.Add(this.systemStateControl1);
            this.Name = "AdvancedBackup";
            this.Size = new System.Drawing.Size(763, 497);
            this.pnlHomeScreen.ResumeLayout(false);
            this.tbl_AdvBkpPnls.ResumeLayout(false);
            this.pnlSQLServer.ResumeLayout(false);
            this.pnlSQLServer.PerformLayout();
            this.pnlExchBrick.ResumeLayout(false);
            this.pnlExchBrick.PerformLayout();
            this.pnlExchServer.ResumeLayout(false);
            this.pnlExchServer.PerformLayout();
            this.pnlSysState.ResumeLayout(false);
            this.pnlSysState.PerformLayout();
            this.pnlOracleServer.ResumeLayout(false);
            this.pnlOracleServer.PerformLayout();
            this.pnlSharePtServer.ResumeLayout(false);
            this.pnlSharePtServer.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private AdvanceBackup.SQLServer.SQLServerControl sqlServerControl;
        private AdvanceBackup.Exchange.ExchangeServerControl exchangeServerControl;
        private UserControls.BufferedPanel pnlHomeScreen;
        private UserControls.BufferedPanel pnlSysState;
        private System.Windows.Forms.Button btnSysStateRestore;
        private System.Windows.Forms.Button btnSysStateBackup;
        private UserControls.BufferedPanel pnlSharePtServer;
        private System.Windows.Forms.Button btnSharePtRestore;
        private System.Windows.Forms.Button btnSharePtBackup;
        private UserControls.BufferedPanel pnlOracleServer;
        private System.Windows.Forms.Button btnOraclekRestore;
        private System.Windows.Forms.Button btnOraclekBackup;
        private UserControls.BufferedPanel pnlExchServer;
        private System.Windows.Forms.Button btnExchRestore;
        private System.Windows.Forms.Button btnExchBackup;
        private System.Windows.Forms.TableLayoutPanel tbl_AdvBkpPnls;
        private UserControls.BufferedPanel pnlExchBrick;
        private System.Windows.Forms.Button btnExchBrickRestore;
        private System.Windows.Forms.Button btnExchBrickBackup;
        private UserControls.BufferedPanel pnlSQLServer;
        private System.Windows.Forms.Button btnSQLRestore;
        private System.Windows.Forms.Button btnSQLBackup;
        private AdvanceBackup.Oracle.OracleServerControl oracleServerControl1;
        private System.Windows.Forms.ToolTip tooltip_Button;
        private AdvanceBackup.Exchange.ExchBrickControl exchBrickControl1;
        private AdvanceBackup.SharePoint.SharePointControl sharePointControl1;
        private AdvanceBackup.SystemState.SystemStateControl systemStateControl1;
    }
}
