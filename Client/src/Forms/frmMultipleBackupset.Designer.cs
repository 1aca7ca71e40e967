namespace Client.Forms
{
    partial class frmMultipleBackupset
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMultipleBackupset));
            this.pnlMultipleBkpSet = new UserControls.BufferedPanel();
            this.btn_Cancel = new System.Windows.Forms.Button();
            this.btn_Save = new System.Windows.Forms.Button();
            this.txt_BackupsetName = new System.Windows.Forms.TextBox();
            this.lblName = new System.Windows.Forms.Label();
            this.lblMessageTitle = new System.Windows.Forms.Label();
            this.pnlMirrorRelative = new UserControls.BufferedPanel();
            this.btnEnable = new System.Windows.Forms.Button();
            this.lblMirrRelativeTitle = new System.Windows.Forms.Label();
            this.pictMirrorRelative = new System.Windows.Forms.PictureBox();
            this.pic_Close = new System.Windows.Forms.PictureBox();
            this.pnlMultipleBkpSet.SuspendLayout();
            this.pnlMirrorRelative.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictMirrorRelative)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Close)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMultipleBkpSet
            // 
            this.pnlMultipleBkpSet.BackColor = System.Drawing.Color.Transparent;
            this.pnlMultipleBkpSet.Controls.Add(this.btn_Cancel);
            this.pnlMultipleBkpSet.Controls.Add(this.btn_Save);
            this.pnlMultipleBkpSet.Controls.Add(this.txt_BackupsetName);
            this.pnlMultipleBkpSet.Controls.Add(this.lblName);
            this.pnlMultipleBkpSet.Controls.Add(this.lblMessageTitle);
            this.pnlMultipleBkpSet.Location = new System.Drawing.Point(12, 12);
            this.pnlMultipleBkpSet.Name = "pnlMultipleBkpSet";
            this.pnlMultipleBkpSet.Size = new System.Drawing.Size(305, 160);
            this.pnlMultipleBkpSet.TabIndex = 86;
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.AutoSize = true;
            this.btn_Cancel.BackColor = System.Drawing.Color.Transparent;
            this.btn_Cancel.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(217, 230, 241);
            this.btn_Cancel.FlatAppearance.BorderSize = 0;
            this.btn_Cancel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btn_Cancel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btn_Cancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_Cancel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.btn_Cancel.ForeColor = System.Drawing.SystemColors.Window;
            this.btn_Cancel.Image = global::Backup.Properties.Resources.ide_btn_small_nor;
            this.btn_Cancel.Location = new System.Drawing.Point(205, 109);
            this.btn_Cancel.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(93, 33);
            this.btn_Cancel.TabIndex = 90;
            this.btn_Cancel.Text = "Cancel";
            this.btn_Cancel.UseVisualStyleBackColor = false;
            this.btn_Cancel.MouseLeave += new System.EventHandler(this.btnSmallMouseLeave);
            this.btn_Cancel.Click += new System.EventHandler(this.btn_Cancel_Click);
            this.btn_Cancel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnSmallMouseDn);
            this.btn_Cancel.MouseHover += new System.EventHandler(this.btnSmallMouseOvr);
            this.btn_Cancel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnSmallMouseUp);
            // 
            // btn_Save
            // 
            this.btn_Save.AutoSize = true;
            this.btn_Save.BackColor = System.Drawing.Color.Transparent;
            this.btn_Save.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(217, 230, 241);
            this.btn_Save.FlatAppearance.BorderSize = 0;
            this.btn_Save.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btn_Save.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btn_Save.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_Save.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.btn_Save.ForeColor = System.Drawing.SystemColors.Window;
            this.btn_Save.Image = global::Backup.Properties.Resources.ide_btn_small_nor;
            this.btn_Save.Location = new System.Drawing.Point(106, 109);
            this.btn_Save.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.btn_Save.Name = "btn_Save";
            this.btn_Save.Size = new System.Drawing.Size(93, 33);
            this.btn_Save.TabIndex = 89;
            this.btn_Save.Text = "Save";
            this.btn_Save.UseVisualStyleBackColor = false;
            this.btn_Save.MouseLeave += new System.EventHandler(this.btnSmallMouseLeave);
            this.btn_Save.Click += new System.EventHandler(this.btn_Save_Click);
            this.btn_Save.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnSmallMouseDn);
            this.btn_Save.MouseHover += new System.EventHandler(this.btnSmallMouseOvr);
            this.btn_Save.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnSmallMouseUp);
            // 
            // txt_BackupsetName
            // 
            this.txt_BackupsetName.Location = new System.Drawing.Point(65, 66);
            this.txt_BackupsetName.MaxLength = 250;
            this.txt_BackupsetName.Name = "txt_BackupsetName";
            this.txt_BackupsetName.Size = new System.Drawing.Size(233, 21);
            this.txt_BackupsetName.TabIndex = 88;
            this.txt_BackupsetName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_BackupsetName_KeyDown);
            this.txt_BackupsetName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_BackupsetName_KeyPress);
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.BackColor = System.Drawing.Color.Transparent;
            this.lblName.Location = new System.Drawing.Point(20, 69);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(41, 15);
            this.lblName.TabIndex = 87;
            this.lblName.Text = "Name";
            // 
            // lblMessageTitle
            // 
            this.lblMessageTitle.AutoSize = true;
            this.lblMessageTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblMessageTitle.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblMessageTitle.ForeColor = System.Drawing.Color.FromArgb(0, 113, 188);
            this.lblMessageTitle.Location = new System.Drawing.Point(15, 8);
            this.lblMessageTitle.Name = "lblMessageTitle";
            this.lblMessageTitle.Size = new System.Drawing.Size(183, 19);
            this.lblMessageTitle.TabIndex = 86;
            this.lblMessageTitle.Text = "Create new backup set";
            // 
            // pnlMirrorRelative
            // 
            this.pnlMirrorRelative.BackColor = System.Drawing.Color.Transparent;
            this.pnlMirrorRelative.Controls.Add(this.btnEnable);
            this.pnlMirrorRelative.Controls.Add(this.lblMirrRelativeTitle);
            this.pnlMirrorRelative.Controls.Add(this.pictMirrorRelative);
            this.pnlMirrorRelative.Controls.Add(this.pic_Close);
            this.pnlMirrorRelative.Location = new System.Drawing.Point(12, 200);
            this.pnlMirrorRelative.Name = "pnlMirrorRelative";
            this.pnlMirrorRelative.Size = new System.Drawing.Size(399, 212);
            this.pnlMirrorRelative.TabIndex = 86;
            // 
            // btnEnable
            // 
            this.btnEnable.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEnable.AutoSize = true;
            this.btnEnable.BackColor = System.Drawing.Color.Transparent;
            this.btnEnable.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(217, 230, 241);
            this.btnEnable.FlatAppearance.BorderSize = 0;
            this.btnEnable.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnEnable.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnEnable.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEnable.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.btnEnable.ForeColor = System.Drawing.SystemColors.Window;
            this.btnEnable.Image = global::Backup.Properties.Resources.ide_btn_small_nor;
            this.btnEnable.Location = new System.Drawing.Point(296, 181);
            this.btnEnable.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.btnEnable.Name = "btnEnable";
            this.btnEnable.Size = new System.Drawing.Size(93, 33);
            this.btnEnable.TabIndex = 90;
            this.btnEnable.Text = "Enable";
            this.btnEnable.UseVisualStyleBackColor = false;
            this.btnEnable.MouseLeave += new System.EventHandler(this.btnSmallMouseLeave);
            this.btnEnable.Click += new System.EventHandler(this.btnEnable_Click);
            this.btnEnable.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnSmallMouseDn);
            this.btnEnable.MouseHover += new System.EventHandler(this.btnSmallMouseOvr);
            this.btnEnable.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnSmallMouseUp);
            // 
            // lblMirrRelativeTitle
            // 
            this.lblMirrRelativeTitle.AutoSize = true;
            this.lblMirrRelativeTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblMirrRelativeTitle.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblMirrRelativeTitle.ForeColor = System.Drawing.Color.FromArgb(0, 113, 188);
            this.lblMirrRelativeTitle.Location = new System.Drawing.Point(15, 8);
            this.lblMirrRelativeTitle.Name = "lblMirrRelativeTitle";
            this.lblMirrRelativeTitle.Size = new System.Drawing.Size(183, 19);
            this.lblMirrRelativeTitle.TabIndex = 92;
            this.lblMirrRelativeTitle.Text = "Create new backup set";
            // 
            // pictMirrorRelative
            // 
            this.pictMirrorRelative.Image = global::Backup.Properties.Resources.ib_help_mirrorpath;
            this.pictMirrorRelative.Location = new System.Drawing.Point(9, 60);
            this.pictMirrorRelative.Name = "pictMirrorRelative";
            this.pictMirrorRelative.Padding = new System.Windows.Forms.Padding(5);
            this.pictMirrorRelative.Size = new System.Drawing.Size(379, 97);
            this.pictMirrorRelative.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictMirrorRelative.TabIndex = 91;
            this.pictMirrorRelative.TabStop = false;
            // 
            // pic_Close
            // 
            this.pic_Close.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pic_Close.BackColor = System.Drawing.Color.Transparent;
            this.pic_Close.Image = ((System.Drawing.Image)(resources.GetObject("pic_Close.Image")));
            this.pic_Close.Location = new System.Drawing.Point(383, 7);
            this.pic_Close.Name = "pic_Close";
            this.pic_Close.Size = new System.Drawing.Size(9, 10);
            this.pic_Close.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pic_Close.TabIndex = 43;
            this.pic_Close.TabStop = false;
            this.pic_Close.Click += new System.EventHandler(this.btn_Cancel_Click);
            // 
            // frmMultipleBackupset
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(414, 420);
            this.Controls.Add(this.pnlMirrorRelative);
            this.Controls.Add(this.pnlMultipleBkpSet);
            this.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmMultipleBackupset";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "frmMultipleBackupset";
            this.pnlMultipleBkpSet.ResumeLayout(false);
            this.pnlMultipleBkpSet.PerformLayout();
            this.pnlMirrorRelative.ResumeLayout(false);
            this.pnlMirrorRelative.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictMirrorRelative)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Close)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private UserControls.BufferedPanel pnlMultipleBkpSet;
        private System.Windows.Forms.Button btn_Cancel;
        private System.Windows.Forms.Button btn_Save;
        private System.Windows.Forms.TextBox txt_BackupsetName;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.Label lblMessageTitle;
        private UserControls.BufferedPanel pnlMirrorRelative;
        private System.Windows.Forms.PictureBox pic_Close;
        private System.Windows.Forms.Button btnEnable;
        private System.Windows.Forms.PictureBox pictMirrorRelative;
        private System.Windows.Forms.Label lblMirrRelativeTitle;
    }
}
