using System;
using System.Drawing;
using System.Windows.Forms;

namespace Client.Forms
{
    partial class Login : Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Login));
            this.panel_Login = new System.Windows.Forms.Panel();
            this.pictHelp = new System.Windows.Forms.PictureBox();
            this.pictConnecting = new System.Windows.Forms.PictureBox();
            this.lblConnecting = new System.Windows.Forms.Label();
            this.btnLogin = new System.Windows.Forms.Button();
            this.cmbUserNames = new System.Windows.Forms.ComboBox();
            this.lblNewSignup = new System.Windows.Forms.Label();
            this.lblForgotPassword = new System.Windows.Forms.Label();
            this.checkBox_RememberMe = new System.Windows.Forms.CheckBox();
            this.textBox_Password = new System.Windows.Forms.TextBox();
            this.Menu_PwdPaste = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnu_Paste = new System.Windows.Forms.ToolStripMenuItem();
            this.lblPassword = new System.Windows.Forms.Label();
            this.textBox_Username = new System.Windows.Forms.TextBox();
            this.lblUsername = new System.Windows.Forms.Label();
            this.Menu_Empty = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.panel_PrivateKey = new System.Windows.Forms.Panel();
            this.pictSeperator3 = new System.Windows.Forms.PictureBox();
            this.btnContinue = new System.Windows.Forms.Button();
            this.textBox_PvtKeyCnf = new System.Windows.Forms.TextBox();
            this.lblWarning = new System.Windows.Forms.Label();
            this.lblNote = new System.Windows.Forms.Label();
            this.textBox_PvtKey = new System.Windows.Forms.TextBox();
            this.Menu_PvtPaste = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnu_pvtPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.lblPrivateKeyMsg = new System.Windows.Forms.Label();
            this.rbPrivateKey = new System.Windows.Forms.RadioButton();
            this.rbDefaultKey = new System.Windows.Forms.RadioButton();
            this.lblDefaultKeyMsg = new System.Windows.Forms.Label();
            this.lblEncKeyTitle = new System.Windows.Forms.Label();
            this.panel_DisConnect = new System.Windows.Forms.Panel();
            this.pictSeperator2 = new System.Windows.Forms.PictureBox();
            this.pictSeperator1 = new System.Windows.Forms.PictureBox();
            this.lblBWTestProgress = new System.Windows.Forms.Label();
            this.pictDisconnect = new System.Windows.Forms.PictureBox();
            this.pic_ShowBW = new System.Windows.Forms.PictureBox();
            this.lblBWDnRate = new System.Windows.Forms.Label();
            this.lblBWRate = new System.Windows.Forms.Label();
            this.lblBWUpRate = new System.Windows.Forms.Label();
            this.lblSendErrReport = new System.Windows.Forms.Label();
            this.lblHelp = new System.Windows.Forms.Label();
            this.lblPreferences = new System.Windows.Forms.Label();
            this.lblAccSettings = new System.Windows.Forms.Label();
            this.lblMessage_Old = new System.Windows.Forms.Label();
            this.pict_close = new System.Windows.Forms.PictureBox();
            this.lblMessage = new System.Windows.Forms.LinkLabel();
            this.pictArrowCap = new System.Windows.Forms.PictureBox();
            this.toolTips = new System.Windows.Forms.ToolTip(this.components);
            this.panel_Login.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictHelp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictConnecting)).BeginInit();
            this.Menu_PwdPaste.SuspendLayout();
            this.panel_PrivateKey.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictSeperator3)).BeginInit();
            this.Menu_PvtPaste.SuspendLayout();
            this.panel_DisConnect.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictSeperator2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictSeperator1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictDisconnect)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_ShowBW)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pict_close)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictArrowCap)).BeginInit();
            this.SuspendLayout();
            // 
            // panel_Login
            // 
            this.panel_Login.BackColor = System.Drawing.Color.Transparent;
            this.panel_Login.Controls.Add(this.pictHelp);
            this.panel_Login.Controls.Add(this.pictConnecting);
            this.panel_Login.Controls.Add(this.lblConnecting);
            this.panel_Login.Controls.Add(this.btnLogin);
            this.panel_Login.Controls.Add(this.cmbUserNames);
            this.panel_Login.Controls.Add(this.lblNewSignup);
            this.panel_Login.Controls.Add(this.lblForgotPassword);
            this.panel_Login.Controls.Add(this.checkBox_RememberMe);
            this.panel_Login.Controls.Add(this.textBox_Password);
            this.panel_Login.Controls.Add(this.lblPassword);
            this.panel_Login.Controls.Add(this.textBox_Username);
            this.panel_Login.Controls.Add(this.lblUsername);
            this.panel_Login.Location = new System.Drawing.Point(410, 27);
            this.panel_Login.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.panel_Login.Name = "panel_Login";
            this.panel_Login.Size = new System.Drawing.Size(362, 225);
            this.panel_Login.TabIndex = 21;
            this.panel_Login.Visible = false;
            this.panel_Login.MouseMove += new System.Windows.Forms.MouseEventHandler(this.MouseMove_DefaultCursor);
            // 
            // pictHelp
            // 
            this.pictHelp.BackColor = System.Drawing.Color.Transparent;
            this.pictHelp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictHelp.Image = Backup.Properties.Resources.ide_ico_helpsm_nor;
            this.pictHelp.Location = new System.Drawing.Point(340, 5);
            this.pictHelp.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pictHelp.Name = "pictHelp";
            this.pictHelp.Size = new System.Drawing.Size(16, 16);
            this.pictHelp.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictHelp.TabIndex = 68;
            this.pictHelp.TabStop = false;
            this.toolTips.SetToolTip(this.pictHelp, "Online Help");
            this.pictHelp.MouseLeave += new System.EventHandler(this.pictHelp_MouseLeave);
            this.pictHelp.Click += new System.EventHandler(this.pictHelp_Click);
            this.pictHelp.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictHelp_MouseDown);
            this.pictHelp.MouseHover += new System.EventHandler(this.pictHelp_MouseHover);
            this.pictHelp.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictHelp_MouseUp);
            // 
            // pictConnecting
            // 
            this.pictConnecting.Image = Backup.Properties.Resources.ide_connecting2;
            this.pictConnecting.Location = new System.Drawing.Point(96, 160);
            this.pictConnecting.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pictConnecting.Name = "pictConnecting";
            this.pictConnecting.Size = new System.Drawing.Size(23, 5);
            this.pictConnecting.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictConnecting.TabIndex = 42;
            this.pictConnecting.TabStop = false;
            this.pictConnecting.Visible = false;
            // 
            // lblConnecting
            // 
            this.lblConnecting.AutoSize = true;
            this.lblConnecting.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblConnecting.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(113)))), ((int)(((byte)(188)))));
            this.lblConnecting.Location = new System.Drawing.Point(12, 152);
            this.lblConnecting.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblConnecting.Name = "lblConnecting";
            this.lblConnecting.Size = new System.Drawing.Size(77, 16);
            this.lblConnecting.TabIndex = 39;
            this.lblConnecting.Text = "Connecting ";
            this.lblConnecting.Visible = false;
            // 
            // btnLogin
            // 
            this.btnLogin.AutoSize = true;
            this.btnLogin.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(230)))), ((int)(((byte)(241)))));
            this.btnLogin.FlatAppearance.BorderSize = 0;
            this.btnLogin.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnLogin.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnLogin.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLogin.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.btnLogin.ForeColor = System.Drawing.SystemColors.Window;
            this.btnLogin.Image = Backup.Properties.Resources.ide_btn_small_nor;
            this.btnLogin.Location = new System.Drawing.Point(241, 173);
            this.btnLogin.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.Size = new System.Drawing.Size(93, 33);
            this.btnLogin.TabIndex = 38;
            this.btnLogin.Text = "Login";
            this.btnLogin.UseVisualStyleBackColor = true;
            this.btnLogin.MouseLeave += new System.EventHandler(this.btnLogin_MouseLeave);
            this.btnLogin.Click += new System.EventHandler(this.btnLogin_Click);
            this.btnLogin.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnLogin_MouseDown);
            this.btnLogin.MouseHover += new System.EventHandler(this.btnLogin_MouseHover);
            this.btnLogin.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnLogin_MouseUp);
            // 
            // cmbUserNames
            // 
            this.cmbUserNames.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbUserNames.FormattingEnabled = true;
            this.cmbUserNames.Location = new System.Drawing.Point(11, 52);
            this.cmbUserNames.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmbUserNames.Name = "cmbUserNames";
            this.cmbUserNames.Size = new System.Drawing.Size(329, 23);
            this.cmbUserNames.TabIndex = 29;
            this.cmbUserNames.Visible = false;
            // 
            // lblNewSignup
            // 
            this.lblNewSignup.AutoSize = true;
            this.lblNewSignup.BackColor = System.Drawing.Color.Transparent;
            this.lblNewSignup.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblNewSignup.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblNewSignup.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(113)))), ((int)(((byte)(188)))));
            this.lblNewSignup.Location = new System.Drawing.Point(8, 181);
            this.lblNewSignup.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblNewSignup.Name = "lblNewSignup";
            this.lblNewSignup.Size = new System.Drawing.Size(154, 16);
            this.lblNewSignup.TabIndex = 27;
            this.lblNewSignup.Text = "Signup for a new account";
            this.lblNewSignup.MouseLeave += new System.EventHandler(this.Labels_MouseLeave);
            this.lblNewSignup.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Labels_MouseDown);
            this.lblNewSignup.MouseHover += new System.EventHandler(this.Labels_MouseHover);
            this.lblNewSignup.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Labels_MouseUp);
            // 
            // lblForgotPassword
            // 
            this.lblForgotPassword.AutoSize = true;
            this.lblForgotPassword.BackColor = System.Drawing.Color.Transparent;
            this.lblForgotPassword.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblForgotPassword.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblForgotPassword.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(113)))), ((int)(((byte)(188)))));
            this.lblForgotPassword.Location = new System.Drawing.Point(238, 121);
            this.lblForgotPassword.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblForgotPassword.Name = "lblForgotPassword";
            this.lblForgotPassword.Size = new System.Drawing.Size(107, 15);
            this.lblForgotPassword.TabIndex = 25;
            this.lblForgotPassword.Text = "Forgot password?";
            this.lblForgotPassword.MouseLeave += new System.EventHandler(this.Labels_MouseLeave);
            this.lblForgotPassword.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Labels_MouseDown);
            this.lblForgotPassword.MouseHover += new System.EventHandler(this.Labels_MouseHover);
            this.lblForgotPassword.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Labels_MouseUp);
            // 
            // checkBox_RememberMe
            // 
            this.checkBox_RememberMe.AutoSize = true;
            this.checkBox_RememberMe.BackColor = System.Drawing.Color.Transparent;
            this.checkBox_RememberMe.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.checkBox_RememberMe.Location = new System.Drawing.Point(11, 118);
            this.checkBox_RememberMe.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.checkBox_RememberMe.Name = "checkBox_RememberMe";
            this.checkBox_RememberMe.Size = new System.Drawing.Size(110, 19);
            this.checkBox_RememberMe.TabIndex = 24;
            this.checkBox_RememberMe.Text = "Remember me";
            this.checkBox_RememberMe.UseVisualStyleBackColor = false;
            this.checkBox_RememberMe.Click += new System.EventHandler(this.checkBox_RememberMe_Click);
            this.checkBox_RememberMe.MouseHover += new System.EventHandler(this.checkBox_RememberMe_MouseHover);
            // 
            // textBox_Password
            // 
            this.textBox_Password.ContextMenuStrip = this.Menu_PwdPaste;
            this.textBox_Password.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.textBox_Password.Location = new System.Drawing.Point(11, 82);
            this.textBox_Password.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.textBox_Password.MaxLength = 128;
            this.textBox_Password.Name = "textBox_Password";
            this.textBox_Password.PasswordChar = '*';
            this.textBox_Password.Size = new System.Drawing.Size(329, 21);
            this.textBox_Password.TabIndex = 23;
            this.textBox_Password.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_Password_KeyDown);
            // 
            // Menu_PwdPaste
            // 
            this.Menu_PwdPaste.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnu_Paste});
            this.Menu_PwdPaste.Name = "Menu_Paste";
            this.Menu_PwdPaste.Size = new System.Drawing.Size(102, 26);
            // 
            // mnu_Paste
            // 
            this.mnu_Paste.Image = Backup.Properties.Resources.paste;
            this.mnu_Paste.Name = "mnu_Paste";
            this.mnu_Paste.Size = new System.Drawing.Size(101, 22);
            this.mnu_Paste.Text = "Paste";
            this.mnu_Paste.Click += new System.EventHandler(this.mnu_Paste_Click);
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.BackColor = System.Drawing.Color.Transparent;
            this.lblPassword.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblPassword.Location = new System.Drawing.Point(8, 64);
            this.lblPassword.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(63, 15);
            this.lblPassword.TabIndex = 22;
            this.lblPassword.Text = "Password";
            // 
            // textBox_Username
            // 
            this.textBox_Username.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.textBox_Username.Location = new System.Drawing.Point(11, 27);
            this.textBox_Username.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.textBox_Username.MaxLength = 128;
            this.textBox_Username.Name = "textBox_Username";
            this.textBox_Username.Size = new System.Drawing.Size(329, 21);
            this.textBox_Username.TabIndex = 21;
            this.textBox_Username.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_Username_KeyDown);
            // 
            // lblUsername
            // 
            this.lblUsername.AutoSize = true;
            this.lblUsername.BackColor = System.Drawing.Color.Transparent;
            this.lblUsername.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblUsername.Location = new System.Drawing.Point(8, 9);
            this.lblUsername.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblUsername.Name = "lblUsername";
            this.lblUsername.Size = new System.Drawing.Size(156, 15);
            this.lblUsername.TabIndex = 20;
            this.lblUsername.Text = "Username / Email Address";
            // 
            // Menu_Empty
            // 
            this.Menu_Empty.Name = "Menu_Empty";
            this.Menu_Empty.Size = new System.Drawing.Size(61, 4);
            // 
            // panel_PrivateKey
            // 
            this.panel_PrivateKey.BackColor = System.Drawing.Color.Transparent;
            this.panel_PrivateKey.Controls.Add(this.pictSeperator3);
            this.panel_PrivateKey.Controls.Add(this.btnContinue);
            this.panel_PrivateKey.Controls.Add(this.textBox_PvtKeyCnf);
            this.panel_PrivateKey.Controls.Add(this.lblWarning);
            this.panel_PrivateKey.Controls.Add(this.lblNote);
            this.panel_PrivateKey.Controls.Add(this.textBox_PvtKey);
            this.panel_PrivateKey.Controls.Add(this.lblPrivateKeyMsg);
            this.panel_PrivateKey.Controls.Add(this.rbPrivateKey);
            this.panel_PrivateKey.Controls.Add(this.rbDefaultKey);
            this.panel_PrivateKey.Controls.Add(this.lblDefaultKeyMsg);
            this.panel_PrivateKey.Controls.Add(this.lblEncKeyTitle);
            this.panel_PrivateKey.Location = new System.Drawing.Point(5, 39);
            this.panel_PrivateKey.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.panel_PrivateKey.Name = "panel_PrivateKey";
            this.panel_PrivateKey.Size = new System.Drawing.Size(395, 355);
            this.panel_PrivateKey.TabIndex = 23;
            this.panel_PrivateKey.Visible = false;
            this.panel_PrivateKey.MouseMove += new System.Windows.Forms.MouseEventHandler(this.MouseMove_DefaultCursor);
            // 
            // pictSeperator3
            // 
            this.pictSeperator3.BackColor = System.Drawing.Color.Transparent;
            this.pictSeperator3.Image = Backup.Properties.Resources.ide_menuseprtr01;
            this.pictSeperator3.Location = new System.Drawing.Point(20, 280);
            this.pictSeperator3.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pictSeperator3.Name = "pictSeperator3";
            this.pictSeperator3.Size = new System.Drawing.Size(288, 1);
            this.pictSeperator3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictSeperator3.TabIndex = 63;
            this.pictSeperator3.TabStop = false;
            // 
            // btnContinue
            // 
            this.btnContinue.AutoSize = true;
            this.btnContinue.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(236)))), ((int)(((byte)(244)))));
            this.btnContinue.FlatAppearance.BorderSize = 0;
            this.btnContinue.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnContinue.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnContinue.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnContinue.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.btnContinue.ForeColor = System.Drawing.SystemColors.Window;
            this.btnContinue.Image = Backup.Properties.Resources.ide_btn_small_nor;
            this.btnContinue.Location = new System.Drawing.Point(241, 204);
            this.btnContinue.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.btnContinue.Name = "btnContinue";
            this.btnContinue.Size = new System.Drawing.Size(93, 33);
            this.btnContinue.TabIndex = 37;
            this.btnContinue.Text = "Continue";
            this.btnContinue.UseVisualStyleBackColor = true;
            this.btnContinue.MouseLeave += new System.EventHandler(this.btnLogin_MouseLeave);
            this.btnContinue.Click += new System.EventHandler(this.btnContinue_Click);
            this.btnContinue.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnContinue_MouseDown);
            this.btnContinue.MouseHover += new System.EventHandler(this.btnLogin_MouseHover);
            this.btnContinue.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnContinue_MouseUp);
            // 
            // textBox_PvtKeyCnf
            // 
            this.textBox_PvtKeyCnf.ForeColor = System.Drawing.Color.LightGray;
            this.textBox_PvtKeyCnf.Location = new System.Drawing.Point(35, 178);
            this.textBox_PvtKeyCnf.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.textBox_PvtKeyCnf.MaxLength = 255;
            this.textBox_PvtKeyCnf.Name = "textBox_PvtKeyCnf";
            this.textBox_PvtKeyCnf.PasswordChar = '*';
            this.textBox_PvtKeyCnf.ShortcutsEnabled = false;
            this.textBox_PvtKeyCnf.Size = new System.Drawing.Size(297, 21);
            this.textBox_PvtKeyCnf.TabIndex = 36;
            this.textBox_PvtKeyCnf.MouseDown += new System.Windows.Forms.MouseEventHandler(this.textBox_PvtKeyCnf_MouseDown);
            this.textBox_PvtKeyCnf.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_PvtKeyCnf_KeyPress);
            // 
            // lblWarning
            // 
            this.lblWarning.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblWarning.BackColor = System.Drawing.Color.Transparent;
            this.lblWarning.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblWarning.Location = new System.Drawing.Point(14, 295);
            this.lblWarning.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblWarning.Name = "lblWarning";
            this.lblWarning.Size = new System.Drawing.Size(361, 42);
            this.lblWarning.TabIndex = 34;
            this.lblWarning.Text = resources.GetString("lblWarning.Text");
            this.lblWarning.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblNote
            // 
            this.lblNote.AutoSize = true;
            this.lblNote.BackColor = System.Drawing.Color.Transparent;
            this.lblNote.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblNote.Location = new System.Drawing.Point(14, 251);
            this.lblNote.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblNote.Name = "lblNote";
            this.lblNote.Size = new System.Drawing.Size(313, 14);
            this.lblNote.TabIndex = 33;
            this.lblNote.Text = "Note: Files / folders sharing allowed only for default encryption.";
            // 
            // textBox_PvtKey
            // 
            this.textBox_PvtKey.ContextMenuStrip = this.Menu_PvtPaste;
            this.textBox_PvtKey.ForeColor = System.Drawing.Color.LightGray;
            this.textBox_PvtKey.Location = new System.Drawing.Point(35, 152);
            this.textBox_PvtKey.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.textBox_PvtKey.MaxLength = 255;
            this.textBox_PvtKey.Name = "textBox_PvtKey";
            this.textBox_PvtKey.PasswordChar = '*';
            this.textBox_PvtKey.Size = new System.Drawing.Size(297, 21);
            this.textBox_PvtKey.TabIndex = 32;
            this.textBox_PvtKey.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_PvtKeyClick);
            // 
            // Menu_PvtPaste
            // 
            this.Menu_PvtPaste.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnu_pvtPaste});
            this.Menu_PvtPaste.Name = "Menu_Paste";
            this.Menu_PvtPaste.Size = new System.Drawing.Size(102, 26);
            // 
            // mnu_pvtPaste
            // 
            this.mnu_pvtPaste.Image = Backup.Properties.Resources.paste;
            this.mnu_pvtPaste.Name = "mnu_pvtPaste";
            this.mnu_pvtPaste.Size = new System.Drawing.Size(101, 22);
            this.mnu_pvtPaste.Text = "Paste";
            this.mnu_pvtPaste.Click += new System.EventHandler(this.mnu_pvtPaste_Click);
            // 
            // lblPrivateKeyMsg
            // 
            this.lblPrivateKeyMsg.AutoSize = true;
            this.lblPrivateKeyMsg.BackColor = System.Drawing.Color.Transparent;
            this.lblPrivateKeyMsg.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblPrivateKeyMsg.Location = new System.Drawing.Point(31, 116);
            this.lblPrivateKeyMsg.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblPrivateKeyMsg.MaximumSize = new System.Drawing.Size(305, 0);
            this.lblPrivateKeyMsg.Name = "lblPrivateKeyMsg";
            this.lblPrivateKeyMsg.Size = new System.Drawing.Size(305, 15);
            this.lblPrivateKeyMsg.TabIndex = 31;
            this.lblPrivateKeyMsg.Text = "Enter your private encryption key to encrypt all your data";
            // 
            // rbPrivateKey
            // 
            this.rbPrivateKey.AutoSize = true;
            this.rbPrivateKey.BackColor = System.Drawing.Color.Transparent;
            this.rbPrivateKey.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.rbPrivateKey.Location = new System.Drawing.Point(14, 92);
            this.rbPrivateKey.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.rbPrivateKey.Name = "rbPrivateKey";
            this.rbPrivateKey.Size = new System.Drawing.Size(142, 19);
            this.rbPrivateKey.TabIndex = 30;
            this.rbPrivateKey.Text = "Private encryption key";
            this.rbPrivateKey.UseVisualStyleBackColor = false;
            this.rbPrivateKey.CheckedChanged += new System.EventHandler(this.rbPrivateKey_CheckedChanged);
            // 
            // rbDefaultKey
            // 
            this.rbDefaultKey.AutoSize = true;
            this.rbDefaultKey.BackColor = System.Drawing.Color.Transparent;
            this.rbDefaultKey.Checked = true;
            this.rbDefaultKey.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbDefaultKey.Location = new System.Drawing.Point(14, 31);
            this.rbDefaultKey.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.rbDefaultKey.Name = "rbDefaultKey";
            this.rbDefaultKey.Size = new System.Drawing.Size(144, 19);
            this.rbDefaultKey.TabIndex = 29;
            this.rbDefaultKey.TabStop = true;
            this.rbDefaultKey.Text = "Default encryption key";
            this.rbDefaultKey.UseVisualStyleBackColor = false;
            this.rbDefaultKey.CheckedChanged += new System.EventHandler(this.rbDefaultKey_CheckedChanged);
            // 
            // lblDefaultKeyMsg
            // 
            this.lblDefaultKeyMsg.AutoSize = true;
            this.lblDefaultKeyMsg.BackColor = System.Drawing.Color.Transparent;
            this.lblDefaultKeyMsg.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblDefaultKeyMsg.Location = new System.Drawing.Point(31, 56);
            this.lblDefaultKeyMsg.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblDefaultKeyMsg.MaximumSize = new System.Drawing.Size(300, 0);
            this.lblDefaultKeyMsg.Name = "lblDefaultKeyMsg";
            this.lblDefaultKeyMsg.Size = new System.Drawing.Size(300, 15);
            this.lblDefaultKeyMsg.TabIndex = 28;
            this.lblDefaultKeyMsg.Text = "BriveDor will set an encryption key to encrypt all your data";
            // 
            // lblEncKeyTitle
            // 
            this.lblEncKeyTitle.AutoSize = true;
            this.lblEncKeyTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblEncKeyTitle.Font = new System.Drawing.Font("Arial", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblEncKeyTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(113)))), ((int)(((byte)(188)))));
            this.lblEncKeyTitle.Location = new System.Drawing.Point(11, 4);
            this.lblEncKeyTitle.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblEncKeyTitle.Name = "lblEncKeyTitle";
            this.lblEncKeyTitle.Size = new System.Drawing.Size(115, 18);
            this.lblEncKeyTitle.TabIndex = 27;
            this.lblEncKeyTitle.Text = "Encryption Key";
            // 
            // panel_DisConnect
            // 
            this.panel_DisConnect.BackColor = System.Drawing.Color.Transparent;
            this.panel_DisConnect.Controls.Add(this.pictSeperator2);
            this.panel_DisConnect.Controls.Add(this.pictSeperator1);
            this.panel_DisConnect.Controls.Add(this.lblBWTestProgress);
            this.panel_DisConnect.Controls.Add(this.pictDisconnect);
            this.panel_DisConnect.Controls.Add(this.pic_ShowBW);
            this.panel_DisConnect.Controls.Add(this.lblBWDnRate);
            this.panel_DisConnect.Controls.Add(this.lblBWRate);
            this.panel_DisConnect.Controls.Add(this.lblBWUpRate);
            this.panel_DisConnect.Controls.Add(this.lblSendErrReport);
            this.panel_DisConnect.Controls.Add(this.lblHelp);
            this.panel_DisConnect.Controls.Add(this.lblPreferences);
            this.panel_DisConnect.Controls.Add(this.lblAccSettings);
            this.panel_DisConnect.Location = new System.Drawing.Point(410, 269);
            this.panel_DisConnect.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.panel_DisConnect.Name = "panel_DisConnect";
            this.panel_DisConnect.Size = new System.Drawing.Size(334, 158);
            this.panel_DisConnect.TabIndex = 24;
            this.panel_DisConnect.Visible = false;
            this.panel_DisConnect.MouseMove += new System.Windows.Forms.MouseEventHandler(this.MouseMove_DefaultCursor);
            // 
            // pictSeperator2
            // 
            this.pictSeperator2.BackColor = System.Drawing.Color.Transparent;
            this.pictSeperator2.Image = Backup.Properties.Resources.ide_menuseprtr01;
            this.pictSeperator2.Location = new System.Drawing.Point(15, 107);
            this.pictSeperator2.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pictSeperator2.Name = "pictSeperator2";
            this.pictSeperator2.Size = new System.Drawing.Size(288, 1);
            this.pictSeperator2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictSeperator2.TabIndex = 62;
            this.pictSeperator2.TabStop = false;
            // 
            // pictSeperator1
            // 
            this.pictSeperator1.BackColor = System.Drawing.Color.Transparent;
            this.pictSeperator1.Image = Backup.Properties.Resources.ide_menuseprtr02;
            this.pictSeperator1.Location = new System.Drawing.Point(152, 19);
            this.pictSeperator1.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pictSeperator1.Name = "pictSeperator1";
            this.pictSeperator1.Size = new System.Drawing.Size(1, 69);
            this.pictSeperator1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictSeperator1.TabIndex = 61;
            this.pictSeperator1.TabStop = false;
            // 
            // lblBWTestProgress
            // 
            this.lblBWTestProgress.AutoSize = true;
            this.lblBWTestProgress.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblBWTestProgress.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblBWTestProgress.ForeColor = System.Drawing.Color.Red;
            this.lblBWTestProgress.Location = new System.Drawing.Point(18, 125);
            this.lblBWTestProgress.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblBWTestProgress.Name = "lblBWTestProgress";
            this.lblBWTestProgress.Size = new System.Drawing.Size(156, 16);
            this.lblBWTestProgress.TabIndex = 60;
            this.lblBWTestProgress.Text = "Speed test is underway...";
            this.lblBWTestProgress.Visible = false;
            // 
            // pictDisconnect
            // 
            this.pictDisconnect.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictDisconnect.Image = Backup.Properties.Resources.ide_ico_disconnect;
            this.pictDisconnect.Location = new System.Drawing.Point(218, 126);
            this.pictDisconnect.Name = "pictDisconnect";
            this.pictDisconnect.Size = new System.Drawing.Size(89, 15);
            this.pictDisconnect.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictDisconnect.TabIndex = 59;
            this.pictDisconnect.TabStop = false;
            this.pictDisconnect.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictDisconnect_MouseUp);
            // 
            // pic_ShowBW
            // 
            this.pic_ShowBW.Image = Backup.Properties.Resources.ide_win_arrow01;
            this.pic_ShowBW.Location = new System.Drawing.Point(274, 43);
            this.pic_ShowBW.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pic_ShowBW.Name = "pic_ShowBW";
            this.pic_ShowBW.Size = new System.Drawing.Size(8, 4);
            this.pic_ShowBW.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pic_ShowBW.TabIndex = 58;
            this.pic_ShowBW.TabStop = false;
            this.pic_ShowBW.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pic_ShowBW_MouseUp);
            // 
            // lblBWDnRate
            // 
            this.lblBWDnRate.AutoSize = true;
            this.lblBWDnRate.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblBWDnRate.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblBWDnRate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(113)))), ((int)(((byte)(188)))));
            this.lblBWDnRate.Location = new System.Drawing.Point(217, 62);
            this.lblBWDnRate.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblBWDnRate.Name = "lblBWDnRate";
            this.lblBWDnRate.Size = new System.Drawing.Size(56, 14);
            this.lblBWDnRate.TabIndex = 57;
            this.lblBWDnRate.Text = "Download";
            this.lblBWDnRate.Visible = false;
            this.lblBWDnRate.MouseLeave += new System.EventHandler(this.Labels_MouseLeave);
            this.lblBWDnRate.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Labels_MouseDown);
            this.lblBWDnRate.MouseHover += new System.EventHandler(this.Labels_MouseHover);
            this.lblBWDnRate.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Labels_MouseUp);
            // 
            // lblBWRate
            // 
            this.lblBWRate.AutoSize = true;
            this.lblBWRate.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblBWRate.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblBWRate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(113)))), ((int)(((byte)(188)))));
            this.lblBWRate.Location = new System.Drawing.Point(176, 37);
            this.lblBWRate.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblBWRate.Name = "lblBWRate";
            this.lblBWRate.Size = new System.Drawing.Size(97, 16);
            this.lblBWRate.TabIndex = 56;
            this.lblBWRate.Text = "Bandwidth Test";
            this.lblBWRate.MouseLeave += new System.EventHandler(this.Labels_MouseLeave);
            this.lblBWRate.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Labels_MouseDown);
            this.lblBWRate.MouseHover += new System.EventHandler(this.Labels_MouseHover);
            this.lblBWRate.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Labels_MouseUp);
            // 
            // lblBWUpRate
            // 
            this.lblBWUpRate.AutoSize = true;
            this.lblBWUpRate.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblBWUpRate.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblBWUpRate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(113)))), ((int)(((byte)(188)))));
            this.lblBWUpRate.Location = new System.Drawing.Point(232, 82);
            this.lblBWUpRate.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblBWUpRate.Name = "lblBWUpRate";
            this.lblBWUpRate.Size = new System.Drawing.Size(40, 14);
            this.lblBWUpRate.TabIndex = 55;
            this.lblBWUpRate.Text = "Upload";
            this.lblBWUpRate.Visible = false;
            this.lblBWUpRate.MouseLeave += new System.EventHandler(this.Labels_MouseLeave);
            this.lblBWUpRate.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Labels_MouseDown);
            this.lblBWUpRate.MouseHover += new System.EventHandler(this.Labels_MouseHover);
            this.lblBWUpRate.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Labels_MouseUp);
            // 
            // lblSendErrReport
            // 
            this.lblSendErrReport.AutoSize = true;
            this.lblSendErrReport.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblSendErrReport.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblSendErrReport.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(113)))), ((int)(((byte)(188)))));
            this.lblSendErrReport.Location = new System.Drawing.Point(18, 42);
            this.lblSendErrReport.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblSendErrReport.Name = "lblSendErrReport";
            this.lblSendErrReport.Size = new System.Drawing.Size(112, 16);
            this.lblSendErrReport.TabIndex = 50;
            this.lblSendErrReport.Text = "Send Error Report";
            this.lblSendErrReport.MouseLeave += new System.EventHandler(this.Labels_MouseLeave);
            this.lblSendErrReport.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Labels_MouseDown);
            this.lblSendErrReport.MouseHover += new System.EventHandler(this.Labels_MouseHover);
            this.lblSendErrReport.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Labels_MouseUp);
            // 
            // lblHelp
            // 
            this.lblHelp.AutoSize = true;
            this.lblHelp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblHelp.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblHelp.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(113)))), ((int)(((byte)(188)))));
            this.lblHelp.Location = new System.Drawing.Point(18, 10);
            this.lblHelp.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblHelp.Name = "lblHelp";
            this.lblHelp.Size = new System.Drawing.Size(75, 16);
            this.lblHelp.TabIndex = 49;
            this.lblHelp.Text = "Online Help";
            this.lblHelp.MouseLeave += new System.EventHandler(this.Labels_MouseLeave);
            this.lblHelp.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Labels_MouseDown);
            this.lblHelp.MouseHover += new System.EventHandler(this.Labels_MouseHover);
            this.lblHelp.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Labels_MouseUp);
            // 
            // lblPreferences
            // 
            this.lblPreferences.AutoSize = true;
            this.lblPreferences.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblPreferences.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblPreferences.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(113)))), ((int)(((byte)(188)))));
            this.lblPreferences.Location = new System.Drawing.Point(176, 7);
            this.lblPreferences.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblPreferences.Name = "lblPreferences";
            this.lblPreferences.Size = new System.Drawing.Size(77, 16);
            this.lblPreferences.TabIndex = 48;
            this.lblPreferences.Text = "Preferences";
            this.lblPreferences.MouseLeave += new System.EventHandler(this.Labels_MouseLeave);
            this.lblPreferences.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Labels_MouseDown);
            this.lblPreferences.MouseHover += new System.EventHandler(this.Labels_MouseHover);
            this.lblPreferences.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Labels_MouseUp);
            // 
            // lblAccSettings
            // 
            this.lblAccSettings.AutoSize = true;
            this.lblAccSettings.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblAccSettings.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblAccSettings.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(113)))), ((int)(((byte)(188)))));
            this.lblAccSettings.Location = new System.Drawing.Point(18, 74);
            this.lblAccSettings.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblAccSettings.Name = "lblAccSettings";
            this.lblAccSettings.Size = new System.Drawing.Size(108, 16);
            this.lblAccSettings.TabIndex = 47;
            this.lblAccSettings.Text = "Account Settings";
            this.lblAccSettings.MouseLeave += new System.EventHandler(this.Labels_MouseLeave);
            this.lblAccSettings.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Labels_MouseDown);
            this.lblAccSettings.MouseHover += new System.EventHandler(this.Labels_MouseHover);
            this.lblAccSettings.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Labels_MouseUp);
            // 
            // lblMessage_Old
            // 
            this.lblMessage_Old.BackColor = System.Drawing.Color.Transparent;
            this.lblMessage_Old.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblMessage_Old.ForeColor = System.Drawing.Color.Red;
            this.lblMessage_Old.Location = new System.Drawing.Point(17, 426);
            this.lblMessage_Old.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblMessage_Old.Name = "lblMessage_Old";
            this.lblMessage_Old.Size = new System.Drawing.Size(350, 27);
            this.lblMessage_Old.TabIndex = 31;
            this.lblMessage_Old.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pict_close
            // 
            this.pict_close.BackColor = System.Drawing.Color.Transparent;
            this.pict_close.Image = Backup.Properties.Resources.ide_ico_miniclose;
            this.pict_close.Location = new System.Drawing.Point(354, 19);
            this.pict_close.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pict_close.Name = "pict_close";
            this.pict_close.Size = new System.Drawing.Size(16, 16);
            this.pict_close.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pict_close.TabIndex = 17;
            this.pict_close.TabStop = false;
            this.pict_close.MouseHover += new System.EventHandler(this.pict_close_MouseHover);
            this.pict_close.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pict_close_MouseUp);
            // 
            // lblMessage
            // 
            this.lblMessage.BackColor = System.Drawing.Color.Transparent;
            this.lblMessage.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblMessage.ForeColor = System.Drawing.Color.Red;
            this.lblMessage.Location = new System.Drawing.Point(20, 413);
            this.lblMessage.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(350, 27);
            this.lblMessage.TabIndex = 32;
            this.lblMessage.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblMessage_LinkClicked);
            // 
            // pictArrowCap
            // 
            this.pictArrowCap.BackColor = System.Drawing.Color.Transparent;
            this.pictArrowCap.Image = ((System.Drawing.Image)(resources.GetObject("pictArrowCap.Image")));
            this.pictArrowCap.Location = new System.Drawing.Point(258, 3);
            this.pictArrowCap.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pictArrowCap.Name = "pictArrowCap";
            this.pictArrowCap.Size = new System.Drawing.Size(41, 11);
            this.pictArrowCap.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictArrowCap.TabIndex = 34;
            this.pictArrowCap.TabStop = false;
            // 
            // toolTips
            // 
            this.toolTips.ShowAlways = true;
            // 
            // Login
            // 
            this.AcceptButton = this.btnLogin;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(778, 438);
            this.ControlBox = false;
            this.Controls.Add(this.pictArrowCap);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.lblMessage_Old);
            this.Controls.Add(this.panel_DisConnect);
            this.Controls.Add(this.panel_Login);
            this.Controls.Add(this.panel_PrivateKey);
            this.Controls.Add(this.pict_close);
            this.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Login";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Login";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.Login_Load);
            this.Activated += new System.EventHandler(this.Login_Activated);
            this.VisibleChanged += new System.EventHandler(this.Login_VisibleChanged);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.MouseMove_DefaultCursor);
            this.panel_Login.ResumeLayout(false);
            this.panel_Login.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictHelp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictConnecting)).EndInit();
            this.Menu_PwdPaste.ResumeLayout(false);
            this.panel_PrivateKey.ResumeLayout(false);
            this.panel_PrivateKey.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictSeperator3)).EndInit();
            this.Menu_PvtPaste.ResumeLayout(false);
            this.panel_DisConnect.ResumeLayout(false);
            this.panel_DisConnect.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictSeperator2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictSeperator1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictDisconnect)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_ShowBW)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pict_close)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictArrowCap)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
        #region Controls
        System.Windows.Forms.PictureBox pict_close;                 //  close picture box         

        //  Login Panel
        private Panel panel_Login;                                  //  panel for login
        private ComboBox cmbUserNames;                              //  combo box for username
        private Label lblNewSignup;                                 //  label for signup page url
        private Label lblForgotPassword;                            //  label for forgot password page.
        private CheckBox checkBox_RememberMe;                       //  check box for rememberme checked.
        private Label lblPassword;                                  //  label for password information
        private Label lblUsername;                                  //  label for username information
        
        //  PrivateKey Panel
        private Panel panel_PrivateKey;                             //  panel for privatekey entering. 
        private Label lblWarning;                                   //  warning message label.
        private Label lblNote;                                      //  note label.                
        private TextBox textBox_PvtKey;                             //  textbox for Enter Privatekey.
        private Label lblPrivateKeyMsg;                             //  Label for Privatekey message.
        private RadioButton rbPrivateKey;                           //  radio button for selects PrivateKey.
        private RadioButton rbDefaultKey;                           //  radio button for selects defaultKey.
        private Label lblDefaultKeyMsg;                             //  label for Defaultkey message.
        private Label lblEncKeyTitle;                               //  label to display the title Encryption key.
        
        private System.Windows.Forms.PictureBox pictHelp;
        //  Disconnect Panel
        private Panel panel_DisConnect;                             //  panel for Connected state.
        private TextBox textBox_PvtKeyCnf;                          //  for Confirm Enter Privatekey.
       
        private Button btnContinue;                                 //  button for continue.
        
        //  Common
        public TextBox textBox_Password;                          //  password text box.        
        public TextBox textBox_Username;                          //  username text box.
        private Label lblSendErrReport;                             //  Label to Send Error Report.        
        private Label lblHelp;                                      //  Label to Click Help.        
        private Label lblPreferences;                               //  Label to Click Preferences.        
        private Label lblMessage_Old;                               //  Label to display the old message.        
        private Label lblAccSettings;                               //  label for account settings.
        private Button btnLogin;                                    //  button for login.
        private Label lblConnecting;                                //  Label will show when connecting.
        private LinkLabel lblMessage;                               //  Label to display the message.
        private PictureBox pictArrowCap;                            //  arrow cap picture box.
        private PictureBox pictConnecting;                          //  picture to displaying "Connecting."
        private PictureBox pictDisconnect;                          //  disconnect picture box.
        private PictureBox pic_ShowBW;                              //  picture box to showing speed test picture.
        
        private Label lblBWDnRate;                                  //  Label to test Download status
        private Label lblBWRate;                                    //  Label to indicate the BW Test
        private Label lblBWUpRate;                                  //  label to test options of upload.
        
        private Label lblBWTestProgress;
        private PictureBox pictSeperator2;
        private PictureBox pictSeperator1;
        private ToolTip toolTips;
        private PictureBox pictSeperator3;
        private ContextMenuStrip Menu_Empty;
        private ContextMenuStrip Menu_PwdPaste;
        private ToolStripMenuItem mnu_Paste;
        private ContextMenuStrip Menu_PvtPaste;
        private ToolStripMenuItem mnu_pvtPaste;

        #endregion

        #region Members
        private const int SW_SHOWNORMAL = 1;
        private const int SW_SHOWMINIMIZED = 2;
        private const int SW_SHOWMAXIMIZED = 3;

        #endregion

    }

}
