namespace BackupTray
{
    partial class SendErrorReport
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SendErrorReport));
            this.lblErrorMessage = new System.Windows.Forms.Label();
            this.lblMessage = new System.Windows.Forms.Label();
            this.lblTicketNo = new System.Windows.Forms.Label();
            this.lblContactNo = new System.Windows.Forms.Label();
            this.textBox_EmailId = new System.Windows.Forms.TextBox();
            this.Menu_Empty = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.lblEmailId = new System.Windows.Forms.Label();
            this.lblUserName = new System.Windows.Forms.Label();
            this.pic_Close = new System.Windows.Forms.PictureBox();
            this.btnSend = new System.Windows.Forms.Button();
            this.textBox_Message = new System.Windows.Forms.TextBox();
            this.textBox_TicketNo = new System.Windows.Forms.TextBox();
            this.textBox_ContactNo = new System.Windows.Forms.TextBox();
            this.textBox_UserName = new System.Windows.Forms.TextBox();
            this.lblMessageTitle = new System.Windows.Forms.Label();
            this.toolTips = new System.Windows.Forms.ToolTip(this.components);
            this.pictHelp = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Close)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictHelp)).BeginInit();
            this.SuspendLayout();
            // 
            // lblErrorMessage
            // 
            this.lblErrorMessage.AutoSize = true;
            this.lblErrorMessage.BackColor = System.Drawing.Color.Transparent;
            this.lblErrorMessage.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblErrorMessage.ForeColor = System.Drawing.Color.Red;
            this.lblErrorMessage.Location = new System.Drawing.Point(30, 453);
            this.lblErrorMessage.Name = "lblErrorMessage";
            this.lblErrorMessage.Size = new System.Drawing.Size(62, 15);
            this.lblErrorMessage.TabIndex = 72;
            this.lblErrorMessage.Text = "Sending...";
            this.lblErrorMessage.Visible = false;
            // 
            // lblMessage
            // 
            this.lblMessage.AutoSize = true;
            this.lblMessage.BackColor = System.Drawing.Color.Transparent;
            this.lblMessage.Location = new System.Drawing.Point(31, 300);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(58, 15);
            this.lblMessage.TabIndex = 71;
            this.lblMessage.Text = "Message";
            // 
            // lblTicketNo
            // 
            this.lblTicketNo.AutoSize = true;
            this.lblTicketNo.BackColor = System.Drawing.Color.Transparent;
            this.lblTicketNo.Location = new System.Drawing.Point(31, 247);
            this.lblTicketNo.Name = "lblTicketNo";
            this.lblTicketNo.Size = new System.Drawing.Size(230, 15);
            this.lblTicketNo.TabIndex = 70;
            this.lblTicketNo.Text = "Trouble ticket number (if created already)";
            // 
            // lblContactNo
            // 
            this.lblContactNo.AutoSize = true;
            this.lblContactNo.BackColor = System.Drawing.Color.Transparent;
            this.lblContactNo.Location = new System.Drawing.Point(31, 194);
            this.lblContactNo.Name = "lblContactNo";
            this.lblContactNo.Size = new System.Drawing.Size(68, 15);
            this.lblContactNo.TabIndex = 69;
            this.lblContactNo.Text = "Contact No";
            // 
            // textBox_EmailId
            // 
            this.textBox_EmailId.ContextMenuStrip = this.Menu_Empty;
            this.textBox_EmailId.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.textBox_EmailId.Location = new System.Drawing.Point(33, 160);
            this.textBox_EmailId.MaxLength = 64;
            this.textBox_EmailId.Name = "textBox_EmailId";
            this.textBox_EmailId.Size = new System.Drawing.Size(534, 21);
            this.textBox_EmailId.TabIndex = 60;
            // 
            // Menu_Empty
            // 
            this.Menu_Empty.Name = "Menu_Empty";
            this.Menu_Empty.Size = new System.Drawing.Size(61, 4);
            // 
            // lblEmailId
            // 
            this.lblEmailId.AutoSize = true;
            this.lblEmailId.BackColor = System.Drawing.Color.Transparent;
            this.lblEmailId.Location = new System.Drawing.Point(31, 141);
            this.lblEmailId.Name = "lblEmailId";
            this.lblEmailId.Size = new System.Drawing.Size(88, 15);
            this.lblEmailId.TabIndex = 68;
            this.lblEmailId.Text = "Email address";
            // 
            // lblUserName
            // 
            this.lblUserName.AutoSize = true;
            this.lblUserName.BackColor = System.Drawing.Color.Transparent;
            this.lblUserName.Location = new System.Drawing.Point(31, 88);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Size = new System.Drawing.Size(111, 15);
            this.lblUserName.TabIndex = 67;
            this.lblUserName.Text = "ElmeRa username";
            // 
            // pic_Close
            // 
            this.pic_Close.BackColor = System.Drawing.Color.Transparent;
            this.pic_Close.Image = global::BackupTray.Properties.Resources.ide_ico_miniclose;
            this.pic_Close.Location = new System.Drawing.Point(568, 15);
            this.pic_Close.Name = "pic_Close";
            this.pic_Close.Size = new System.Drawing.Size(16, 16);
            this.pic_Close.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pic_Close.TabIndex = 66;
            this.pic_Close.TabStop = false;
            this.pic_Close.Click += new System.EventHandler(this.pic_Close_Click);
            this.pic_Close.MouseHover += new System.EventHandler(this.pic_Close_MouseHover);
            // 
            // btnSend
            // 
            this.btnSend.AutoSize = true;
            this.btnSend.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnSend.BackColor = System.Drawing.Color.Transparent;
            this.btnSend.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSend.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(228)))), ((int)(((byte)(239)))));
            this.btnSend.FlatAppearance.BorderSize = 0;
            this.btnSend.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnSend.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnSend.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSend.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.btnSend.ForeColor = System.Drawing.SystemColors.Window;
            this.btnSend.Image = global::BackupTray.Properties.Resources.ide_btn_small_nor;
            this.btnSend.Location = new System.Drawing.Point(474, 441);
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new System.Drawing.Size(93, 33);
            this.btnSend.TabIndex = 64;
            this.btnSend.Text = "Send";
            this.btnSend.UseVisualStyleBackColor = false;
            this.btnSend.MouseLeave += new System.EventHandler(this.btnSend_MouseLeave);
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
            this.btnSend.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnSend_MouseDown);
            this.btnSend.MouseHover += new System.EventHandler(this.btnSend_MouseHover);
            this.btnSend.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnSend_MouseUp);
            // 
            // textBox_Message
            // 
            this.textBox_Message.ContextMenuStrip = this.Menu_Empty;
            this.textBox_Message.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.textBox_Message.Location = new System.Drawing.Point(33, 319);
            this.textBox_Message.Multiline = true;
            this.textBox_Message.Name = "textBox_Message";
            this.textBox_Message.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBox_Message.Size = new System.Drawing.Size(534, 116);
            this.textBox_Message.TabIndex = 63;
            // 
            // textBox_TicketNo
            // 
            this.textBox_TicketNo.ContextMenuStrip = this.Menu_Empty;
            this.textBox_TicketNo.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.textBox_TicketNo.Location = new System.Drawing.Point(33, 266);
            this.textBox_TicketNo.MaxLength = 64;
            this.textBox_TicketNo.Name = "textBox_TicketNo";
            this.textBox_TicketNo.Size = new System.Drawing.Size(534, 21);
            this.textBox_TicketNo.TabIndex = 62;
            // 
            // textBox_ContactNo
            // 
            this.textBox_ContactNo.ContextMenuStrip = this.Menu_Empty;
            this.textBox_ContactNo.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.textBox_ContactNo.Location = new System.Drawing.Point(33, 213);
            this.textBox_ContactNo.MaxLength = 64;
            this.textBox_ContactNo.Name = "textBox_ContactNo";
            this.textBox_ContactNo.Size = new System.Drawing.Size(534, 21);
            this.textBox_ContactNo.TabIndex = 61;
            this.textBox_ContactNo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_ContactNo_KeyPress);
            // 
            // textBox_UserName
            // 
            this.textBox_UserName.ContextMenuStrip = this.Menu_Empty;
            this.textBox_UserName.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.textBox_UserName.Location = new System.Drawing.Point(33, 107);
            this.textBox_UserName.MaxLength = 255;
            this.textBox_UserName.Name = "textBox_UserName";
            this.textBox_UserName.Size = new System.Drawing.Size(534, 21);
            this.textBox_UserName.TabIndex = 59;
            this.textBox_UserName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_UserName_KeyDown);
            // 
            // lblMessageTitle
            // 
            this.lblMessageTitle.AutoSize = true;
            this.lblMessageTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblMessageTitle.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblMessageTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(113)))), ((int)(((byte)(188)))));
            this.lblMessageTitle.Location = new System.Drawing.Point(30, 27);
            this.lblMessageTitle.Name = "lblMessageTitle";
            this.lblMessageTitle.Size = new System.Drawing.Size(140, 19);
            this.lblMessageTitle.TabIndex = 65;
            this.lblMessageTitle.Text = "Send error report";
            // 
            // toolTips
            // 
            this.toolTips.ShowAlways = true;
            // 
            // pictHelp
            // 
            this.pictHelp.BackColor = System.Drawing.Color.Transparent;
            this.pictHelp.Cursor = System.Windows.Forms.Cursors.Default;
            this.pictHelp.Image = global::BackupTray.Properties.Resources.ide_ico_helpsm_nor;
            this.pictHelp.Location = new System.Drawing.Point(548, 15);
            this.pictHelp.Name = "pictHelp";
            this.pictHelp.Size = new System.Drawing.Size(16, 16);
            this.pictHelp.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictHelp.TabIndex = 74;
            this.pictHelp.TabStop = false;
            this.toolTips.SetToolTip(this.pictHelp, "Online Help");
            this.pictHelp.MouseLeave += new System.EventHandler(this.pictHelp_MouseLeave);
            this.pictHelp.Click += new System.EventHandler(this.pictHelp_Click);
            this.pictHelp.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictHelp_MouseDown);
            this.pictHelp.MouseHover += new System.EventHandler(this.pictHelp_MouseHover);
            this.pictHelp.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictHelp_MouseUp);
            // 
            // SendErrorReport
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(597, 486);
            this.ControlBox = false;
            this.Controls.Add(this.pictHelp);
            this.Controls.Add(this.lblErrorMessage);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.lblTicketNo);
            this.Controls.Add(this.lblContactNo);
            this.Controls.Add(this.lblEmailId);
            this.Controls.Add(this.lblUserName);
            this.Controls.Add(this.pic_Close);
            this.Controls.Add(this.btnSend);
            this.Controls.Add(this.textBox_Message);
            this.Controls.Add(this.textBox_TicketNo);
            this.Controls.Add(this.textBox_ContactNo);
            this.Controls.Add(this.textBox_UserName);
            this.Controls.Add(this.lblMessageTitle);
            this.Controls.Add(this.textBox_EmailId);
            this.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SendErrorReport";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "SendErrorReport";
            this.Load += new System.EventHandler(this.SendErrorReport_Load);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.SendErrorReport_MouseDown);
            this.Move += new System.EventHandler(this.SendErrorReport_Move);
            ((System.ComponentModel.ISupportInitialize)(this.pic_Close)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictHelp)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblErrorMessage;
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.Label lblTicketNo;
        private System.Windows.Forms.Label lblContactNo;
        private System.Windows.Forms.TextBox textBox_EmailId;
        private System.Windows.Forms.Label lblEmailId;
        private System.Windows.Forms.Label lblUserName;
        private System.Windows.Forms.PictureBox pic_Close;
        private System.Windows.Forms.Button btnSend;
        private System.Windows.Forms.TextBox textBox_Message;
        private System.Windows.Forms.TextBox textBox_TicketNo;
        private System.Windows.Forms.TextBox textBox_ContactNo;
        private System.Windows.Forms.TextBox textBox_UserName;
        private System.Windows.Forms.Label lblMessageTitle;
        private System.Windows.Forms.ToolTip toolTips;
        private System.Windows.Forms.ContextMenuStrip Menu_Empty;
        private System.Windows.Forms.PictureBox pictHelp;
    }
}
