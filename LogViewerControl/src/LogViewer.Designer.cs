namespace LogViewerControl
{
    partial class LogViewer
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LogViewer));
            this.imgListLogs = new System.Windows.Forms.ImageList(this.components);
            this.Menu_Logs = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmnuDeleteSelectedLogs = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmnuDeleteAllLogs = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmnuArchiveLog = new System.Windows.Forms.ToolStripMenuItem();
            this.splitContainer4 = new System.Windows.Forms.SplitContainer();
            this.lbl_WaterMarkNoItemsFound = new System.Windows.Forms.Label();
            this.tcLogs = new System.Windows.Forms.TabControl();
            this.tpSummary = new System.Windows.Forms.TabPage();
            this.rtbSummary = new RichTextBoxLinks.RichTextBoxEx();
            this.tpDetails = new System.Windows.Forms.TabPage();
            this.rtbDetails = new RichTextBoxLinks.RichTextBoxEx();
            this.listViewLogs = new global::ListViewControl.ListViewControl();
            this.Menu_Logs.SuspendLayout();
            this.splitContainer4.Panel1.SuspendLayout();
            this.splitContainer4.Panel2.SuspendLayout();
            this.splitContainer4.SuspendLayout();
            this.tcLogs.SuspendLayout();
            this.tpSummary.SuspendLayout();
            this.tpDetails.SuspendLayout();
            this.SuspendLayout();
            // 
            // imgListLogs
            // 
            this.imgListLogs.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListLogs.ImageStream")));
            this.imgListLogs.TransparentColor = System.Drawing.Color.Transparent;
            this.imgListLogs.Images.SetKeyName(0, "ide_logico_default12px.png");
            this.imgListLogs.Images.SetKeyName(1, "ide_logico_backup12px.png");
            this.imgListLogs.Images.SetKeyName(2, "ide_logico_schedule12px.png");
            this.imgListLogs.Images.SetKeyName(3, "ide_logico_restore12px.png");
            this.imgListLogs.Images.SetKeyName(4, "ide_logico_search12px.png");
            this.imgListLogs.Images.SetKeyName(5, "ide_logico_delete12px.png");
            this.imgListLogs.Images.SetKeyName(6, "ide_logico_rename12px.png");
            this.imgListLogs.Images.SetKeyName(7, "ide_logico_cdp12px.png");
            this.imgListLogs.Images.SetKeyName(8, "ide_logico_archcleanup12px.png");
            this.imgListLogs.Images.SetKeyName(9, "ide_logico_putback12px.png");
            this.imgListLogs.Images.SetKeyName(10, "ide_logico_schedule12px.png");
            this.imgListLogs.Images.SetKeyName(11, "ide_logico_schedule12px.png");
            this.imgListLogs.Images.SetKeyName(12, "ide_logico_syncbackup.png");
            this.imgListLogs.Images.SetKeyName(13, "ide_logico_syncrestore.png");
            this.imgListLogs.Images.SetKeyName(14, "ide_logico_syncrename.png");
            this.imgListLogs.Images.SetKeyName(15, "ide_logico_syncdelete.png");
            // 
            // Menu_Logs
            // 
            this.Menu_Logs.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmnuDeleteSelectedLogs,
            this.tsmnuDeleteAllLogs,
            this.tsmnuArchiveLog});
            this.Menu_Logs.Name = "Menu_BkpSet";
            this.Menu_Logs.Size = new System.Drawing.Size(199, 70);
            this.Menu_Logs.Opening += new System.ComponentModel.CancelEventHandler(this.Menu_Logs_Opening);
            // 
            // tsmnuDeleteSelectedLogs
            // 
            this.tsmnuDeleteSelectedLogs.Image = Resources.deleteSelected;
            this.tsmnuDeleteSelectedLogs.Name = "tsmnuDeleteSelectedLogs";
            this.tsmnuDeleteSelectedLogs.Size = new System.Drawing.Size(198, 22);
            this.tsmnuDeleteSelectedLogs.Text = "Remove selected item(s)  ";
            this.tsmnuDeleteSelectedLogs.Click += new System.EventHandler(this.tsmnuDeleteSelectedLogs_Click);
            // 
            // tsmnuDeleteAllLogs
            // 
            this.tsmnuDeleteAllLogs.Image = Resources.deleteAll;
            this.tsmnuDeleteAllLogs.Name = "tsmnuDeleteAllLogs";
            this.tsmnuDeleteAllLogs.Size = new System.Drawing.Size(198, 22);
            this.tsmnuDeleteAllLogs.Text = "Remove all items";
            this.tsmnuDeleteAllLogs.Click += new System.EventHandler(this.tsmnuDeleteAllLogs_Click);
            // 
            // tsmnuArchiveLog
            // 
            this.tsmnuArchiveLog.Image = Resources.Archive;
            this.tsmnuArchiveLog.Name = "tsmnuArchiveLog";
            this.tsmnuArchiveLog.Size = new System.Drawing.Size(198, 22);
            this.tsmnuArchiveLog.Text = "Archive";
            this.tsmnuArchiveLog.Click += new System.EventHandler(this.tsmnuArchiveLog_Click);
            // 
            // splitContainer4
            // 
            this.splitContainer4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer4.Location = new System.Drawing.Point(0, 0);
            this.splitContainer4.Name = "splitContainer4";
            this.splitContainer4.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer4.Panel1
            // 
            this.splitContainer4.Panel1.Controls.Add(this.lbl_WaterMarkNoItemsFound);
            this.splitContainer4.Panel1.Controls.Add(this.listViewLogs);
            this.splitContainer4.Panel1MinSize = 100;
            // 
            // splitContainer4.Panel2
            // 
            this.splitContainer4.Panel2.Controls.Add(this.tcLogs);
            this.splitContainer4.Panel2.Resize += new System.EventHandler(this.splitContainer4_Panel2_Resize);
            this.splitContainer4.Panel2MinSize = 100;
            this.splitContainer4.Size = new System.Drawing.Size(848, 520);
            this.splitContainer4.SplitterDistance = 250;
            this.splitContainer4.TabIndex = 2;
            // 
            // lbl_WaterMarkNoItemsFound
            // 
            this.lbl_WaterMarkNoItemsFound.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lbl_WaterMarkNoItemsFound.AutoSize = true;
            this.lbl_WaterMarkNoItemsFound.BackColor = System.Drawing.Color.White;
            this.lbl_WaterMarkNoItemsFound.Font = new System.Drawing.Font("Arial", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_WaterMarkNoItemsFound.ForeColor = System.Drawing.SystemColors.ActiveBorder;
            this.lbl_WaterMarkNoItemsFound.Location = new System.Drawing.Point(331, 117);
            this.lbl_WaterMarkNoItemsFound.Name = "lbl_WaterMarkNoItemsFound";
            this.lbl_WaterMarkNoItemsFound.Size = new System.Drawing.Size(218, 32);
            this.lbl_WaterMarkNoItemsFound.TabIndex = 29;
            this.lbl_WaterMarkNoItemsFound.Text = "No items found";
            this.lbl_WaterMarkNoItemsFound.Visible = false;
            // 
            // tcLogs
            // 
            this.tcLogs.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tcLogs.Controls.Add(this.tpSummary);
            this.tcLogs.Controls.Add(this.tpDetails);
            this.tcLogs.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
            this.tcLogs.Location = new System.Drawing.Point(5, 3);
            this.tcLogs.Name = "tcLogs";
            this.tcLogs.SelectedIndex = 0;
            this.tcLogs.Size = new System.Drawing.Size(840, 260);
            this.tcLogs.TabIndex = 0;
            this.tcLogs.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.tcLogs_DrawItem);
            this.tcLogs.Resize += new System.EventHandler(this.tcLogs_Resize);
            // 
            // tpSummary
            // 
            this.tpSummary.BackColor = System.Drawing.Color.White;
            this.tpSummary.Controls.Add(this.rtbSummary);
            this.tpSummary.Location = new System.Drawing.Point(4, 22);
            this.tpSummary.Name = "tpSummary";
            this.tpSummary.Padding = new System.Windows.Forms.Padding(3);
            this.tpSummary.Size = new System.Drawing.Size(832, 234);
            this.tpSummary.TabIndex = 0;
            this.tpSummary.Text = "Summary";
            this.tpSummary.UseVisualStyleBackColor = true;
            // 
            // rtbSummary
            // 
            this.rtbSummary.BackColor = System.Drawing.Color.White;
            this.rtbSummary.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtbSummary.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rtbSummary.Location = new System.Drawing.Point(3, 3);
            this.rtbSummary.Name = "rtbSummary";
            this.rtbSummary.ReadOnly = true;
            this.rtbSummary.Size = new System.Drawing.Size(826, 228);
            this.rtbSummary.TabIndex = 0;
            this.rtbSummary.Text = "";
            this.rtbSummary.KeyDown += new System.Windows.Forms.KeyEventHandler(this.RichTextBox_KeyDown);
            this.rtbSummary.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.rtbSummary_LinkClicked);
            this.rtbSummary.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.RichTextBox_KeyPress);
            // 
            // tpDetails
            // 
            this.tpDetails.BackColor = System.Drawing.Color.White;
            this.tpDetails.Controls.Add(this.rtbDetails);
            this.tpDetails.Location = new System.Drawing.Point(4, 22);
            this.tpDetails.Name = "tpDetails";
            this.tpDetails.Padding = new System.Windows.Forms.Padding(3);
            this.tpDetails.Size = new System.Drawing.Size(832, 234);
            this.tpDetails.TabIndex = 1;
            this.tpDetails.Text = "Details";
            this.tpDetails.UseVisualStyleBackColor = true;
            // 
            // rtbDetails
            // 
            this.rtbDetails.BackColor = System.Drawing.Color.White;
            this.rtbDetails.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtbDetails.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.rtbDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rtbDetails.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.rtbDetails.Location = new System.Drawing.Point(3, 3);
            this.rtbDetails.Name = "rtbDetails";
            this.rtbDetails.ReadOnly = true;
            this.rtbDetails.Size = new System.Drawing.Size(826, 228);
            this.rtbDetails.TabIndex = 0;
            this.rtbDetails.Text = "";
            this.rtbDetails.WordWrap = false;
            this.rtbDetails.KeyDown += new System.Windows.Forms.KeyEventHandler(this.RichTextBox_KeyDown);
            this.rtbDetails.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.rtbDetails_LinkClicked);
            this.rtbDetails.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.RichTextBox_KeyPress);
            // 
            // listViewLogs
            // 
            this.listViewLogs.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewLogs.ChkSelectAll = false;
            this.listViewLogs.EnableDynamicColumns = true;
            this.listViewLogs.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.listViewLogs.IsSorting = true;
            this.listViewLogs.Location = new System.Drawing.Point(5, 3);
            this.listViewLogs.Name = "listViewLogs";
            this.listViewLogs.Size = new System.Drawing.Size(840, 244);
            this.listViewLogs.TabIndex = 0;
            this.listViewLogs.Load += new System.EventHandler(this.listViewLogs_Load);
            // 
            // LogViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer4);
            this.Name = "LogViewer";
            this.Size = new System.Drawing.Size(848, 520);
            this.VisibleChanged += new System.EventHandler(this.LogViewer_VisibleChanged);
            this.Resize += new System.EventHandler(this.LogViewer_Resize);
            this.Menu_Logs.ResumeLayout(false);
            this.splitContainer4.Panel1.ResumeLayout(false);
            this.splitContainer4.Panel1.PerformLayout();
            this.splitContainer4.Panel2.ResumeLayout(false);
            this.splitContainer4.ResumeLayout(false);
            this.tcLogs.ResumeLayout(false);
            this.tpSummary.ResumeLayout(false);
            this.tpDetails.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.SplitContainer splitContainer4;
        private global::ListViewControl.ListViewControl listViewLogs;
        private System.Windows.Forms.ImageList imgListLogs;
        private System.Windows.Forms.ContextMenuStrip Menu_Logs;
        private System.Windows.Forms.ToolStripMenuItem tsmnuDeleteSelectedLogs;
        private System.Windows.Forms.ToolStripMenuItem tsmnuDeleteAllLogs;
        private System.Windows.Forms.ToolStripMenuItem tsmnuArchiveLog;
        public System.Windows.Forms.Label lbl_WaterMarkNoItemsFound;
        private System.Windows.Forms.TabControl tcLogs;
        private System.Windows.Forms.TabPage tpSummary;
        private RichTextBoxLinks.RichTextBoxEx rtbSummary;
        private System.Windows.Forms.TabPage tpDetails;
        public RichTextBoxLinks.RichTextBoxEx rtbDetails;
    }
}
