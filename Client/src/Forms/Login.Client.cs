/*
 * Drives a borderless, top-most account window that switches between three panels: sign-in,
 * encryption-key setup and a connected-state menu. Sign-in runs from Login_Click through
 * CheckLoginData and ConnectServer. ConnectServer may first resolve an email address to account
 * names via ExecutePost, then runs Execute_Cont_Login on a worker thread while the UI thread pumps
 * messages; workers hand results back only through m_EmailUserName, m_bContLogin_retVal and
 * m_ContLogin_Error. SetGetPvtKey then reads the key state from the user's INI profile, key file
 * or registry to choose between logging in at once and showing the key panel, whose Continue
 * button stores or configures the key. SetUserDetails and SetLogin persist credentials to profile
 * files and the registry and push the new state to the open Main_UI form, with strPvtUserName
 * carrying the resolved account name between these steps.
 */
using Client.ClientTORBETOROperations;
using Client.Utility;

using IDComponent.Connect;
using IDComponent.Utility;
using IDComponent.AppResource;

using Backup;

using System;
using System.Linq;
using System.Threading;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Text;
using System.IO;
using System.Diagnostics;
using System.Web;

namespace Client.Forms
{
    public partial class Login : Form
    {
        #region WM_ Constants
        /// <summary>
        /// Public constant variables for set Preferences window message
        /// </summary>
        public const int WM_PREF            = 0x9ABC;
        /// <summary>
        /// Message id that lblMessage_LinkClicked sends to an already open preferences window,
        /// after writing a matching WM_PREF_PROXY=1 entry to the common INI, when the Preferences
        /// link inside an error message is clicked.
        /// </summary>
        public const int WM_PREF_PROXY      = 0x8ABC;
        public const int WM_ERR_REP         = 0x1ABC;

        #endregion

        #region DLL imports
        /// <summary>
        /// Returns 0 when no top-level window has the given title; lblPreferencesClick,
        /// lblSendErrReportClick and lblMessage_LinkClicked use that 0 to choose between starting
        /// the tray executable and signalling the window that is already running.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("User32.dll")]
        public static extern int FindWindow(string lpClassName, string lpWindowName);
        /// <summary>
        /// Window handles are passed as int here because FindWindow above also returns int, so the
        /// result of FindWindow can be handed straight to SendMessage.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("User32.dll")]
        public static extern Int32 SendMessage(int hWnd, int Msg, int wParam, int lParam);
        [System.Runtime.InteropServices.DllImport("user32.dll", SetLastError = true)]
        static extern bool BringWindowToTop(int hWnd);
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        static extern bool ShowWindowAsync(int hWnd, int nCmdShow);
        /// <summary>
        /// Used by lblPreferencesClick to raise the preferences window after WM_PREF has been sent
        /// to it.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll", SetLastError = true)]
        static extern bool SetForegroundWindow(int hWnd);
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        internal static extern int SetParent(IntPtr hWndChild, IntPtr hWndNewParent);
        #endregion

        #region Variables

        /// <summary>
        /// Members for path settings
        /// </summary>
        private string FILEPATHNAME = "";
        /// <summary>
        /// FILEPATHNAME and LOCALPATH are the two directory prefixes ProceedWithOperation checks
        /// for the support marker file; FILEPATHNAME is set to the application path plus a
        /// backslash at the start of every Login_Click, so before the first login attempt it is
        /// empty.
        /// </summary>
        private string LOCALPATH   = "";

        /// <summary>
        /// Member for AutoLogin
        /// </summary>
        private bool bAutoLogin = false;

        /// <summary>
        /// INI files
        /// </summary>
        private string IBWINSERVERINI = "";
        /// <summary>
        /// Shared INI file name, read from resources in the constructor; it is mostly opened in the
        /// common folder (remember-me state, StatusKey, EmailUserName, UserName, Loggedin), while
        /// IBWINSERVERINI is mostly opened inside a single user's folder (KEYSTATUS, KEYTYPE,
        /// ACCSTATUS, WebManage).
        /// </summary>
        private string IBWINIDRIVEINI = "";
        /// <summary>
        /// Section name passed to almost every ReadUserProfile and WriteUserProfile call in this
        /// class; the Sync and OLWA sections are the only others written here.
        /// </summary>
        private string ELMERAIDRIVE = "";
        /// <summary>
        /// Folder name appended to the log or application path; each account gets its own
        /// sub-folder beneath it, holding its INI, its encrypted password file "&lt;name&gt;.txt"
        /// and its key file.
        /// </summary>
        private string IBCOMMON = "";
        /// <summary>
        /// File name of the encrypted private key inside a user's folder; SetGetPvtKey reads it
        /// before falling back to the registry, and btnContinue_Click and SetUserDetails write it.
        /// </summary>
        private string PVT_KEY = "";
        /// <summary>
        /// Toggled only by pic_ShowBWClick; true while the Upload and Download speed-test labels
        /// are shown.
        /// </summary>
        private bool bBWTest = false;

        /// <summary>
        /// Registry sub-key, under Software in both HKEY_CURRENT_USER and HKEY_LOCAL_MACHINE, that
        /// holds the "&lt;name&gt;encw" key values and the CurrLogin entry.
        /// </summary>
        private string IDREGPATH = "";

        /// <summary>
        /// Members to support files
        /// </summary>
        string SUPPORT_FILE = "avoidbackupforsupport";

        /// <summary>
        /// Resolved account name that the key panel, btnContinue_Click and OkClick act on; it is
        /// set by ConnectServer, by the email-response parsing in Login_Click and by
        /// setLoginDetails, so one of these must run before Continue is pressed.
        /// </summary>
        private string strPvtUserName = "";
        /// <summary>
        /// Raw server response written by ExecutePost on a worker thread; ConnectServer and
        /// GetAssociatedUsername read it only after that thread has ended.
        /// </summary>
        private string m_EmailUserName = "";


        private bool m_bContLogin_retVal = false;
        private string m_ContLogin_Error = "";

        /// <summary>
        /// For User Control Form
        /// </summary>
        private System.Resources.ResourceManager resourceManager = Backup.Properties.Resources.ResourceManager;

        /// <summary>
        /// Name of the panel last chosen by InitialPanelSettings; SetWinSizeProper and
        /// ResetSetWinSizes branch on it, so it has to be set before they run or they leave the
        /// window size alone.
        /// </summary>
        public string g_strWindowType = "";

        /// <summary>
        /// Utility interface object
        /// </summary>
        IDComponent.Utility.Util objUtil;
        #endregion

        #region LOGIN POPUP
        /// <summary>
        /// Constructor
        /// </summary>
        public Login()
        { 

            // objUtil is built before the try so that the catch below, and every handler in the
            // class, always has a logger; the resource lookups also sit outside the try, so a
            // failure there escapes the constructor instead of being logged.
            GlobalOperation Glb = new GlobalOperation();
            objUtil = new IDComponent.Utility.Util(Glb.sLogPath, Glb.sEXEPath);
            IBWINSERVERINI = ResourceDictionary.Resources.GetResource("IBWINSERVERINI");
            IBWINIDRIVEINI = ResourceDictionary.Resources.GetResource("IBWINIDRIVEINI");
            ELMERAIDRIVE = ResourceDictionary.Resources.GetResource("ELMERAIDRIVE");
            IBCOMMON = ResourceDictionary.Resources.GetResource("IBCOMMON");
            PVT_KEY = ResourceDictionary.Resources.GetResource("PvtKeyFile");
            try
            {
                // Controls exist only after InitializeComponent, so every control access in this
                // constructor has to come after it.
                InitializeComponent();
                Icon = Backup.Properties.Resources.form_icon;
                IDREGPATH = ResourceDictionary.Resources.GetResource("IDREGPATH");
                
                // Places the animated image directly after the "Connecting" text so the two read
                // as one indicator.
                pictConnecting.Left = lblConnecting.Right;
                // With no system border, the frame and rounded outline come entirely from
                // OnPaintBackground.
                FormBorderStyle = FormBorderStyle.None;
                //  Double buffer to remove flicker
                this.DoubleBuffered = true;
                // ResizeRedraw matters because InitialPanelSettings and the size helpers change
                // Size for each panel; without it the rounded border drawn for the old size would
                // stay on screen.
                this.SetStyle(ControlStyles.ResizeRedraw, true);
                this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
                this.SetStyle(ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint, true);
                // UseSystemPasswordChar takes precedence over the '*' PasswordChar set on these
                // boxes at design time, so they show the system mask character.
                textBox_Password.UseSystemPasswordChar = true;
                textBox_PvtKey.UseSystemPasswordChar = true;
                textBox_PvtKeyCnf.UseSystemPasswordChar = true;
                pic_ShowBW.Left = lblBWRate.Right;
                // The warning and default-key texts are built from the Title resource at run time,
                // replacing the texts the boxes were created with.
                lblWarning.Text = "WARNING: " + ResourceDictionary.Resources.GetResource("Title") + " does not store your private encryption key on its servers. It is recommended that you archive it safely. Without your private encryption key, you will  "
                                    + "NOT" + "  be able to retrieve your data.";
                lblDefaultKeyMsg.Text = ResourceDictionary.Resources.GetResource("Title") + " will set an encryption key to encrypt all your data";
            }
            catch (Exception e)
            {
                objUtil.Write_Trace("Error in Login.Login(): " + e.Message);
            }
        }

        /// <summary>
        /// Show the panel for the given window type
        /// </summary>
        /// <param name="strWinType">
        /// Login, PrivateKey or DisConnect
        /// </param>
        /// <param name="encSet">
        /// Encryption setting
        /// </param>
        public void InitialPanelSettings(string strWinType, string encSet)
        {
            // Window types compare after Trim and ToLower, so " privatekey " matches "PrivateKey";
            // an unknown type changes no panel but still re-positions the arrow cap and close
            // icon. A null strWinType or, on the key panel, a null encSet throws into the catch.
            try
            {
                if (strWinType.Trim().ToLower() == "Login".ToLower())
                {
                    g_strWindowType = "Login";
                    // 375x263 is the base sign-in size; SetWinSizeProper later adds the extra
                    // height a long message needs, and ResetSetWinSizes returns to this value.
                    Size = new Size(375, 263);
                    panel_Login.Visible = true;
                    panel_PrivateKey.Visible = false;
                    panel_DisConnect.Visible = false;
                    panel_Login.Location = new Point(10, 17);
                    // The close icon is hidden on the sign-in panel, so the window can only be
                    // dismissed from the key or menu panels.
                    pict_close.Visible = false;
                    // lblMessage is re-parented into whichever panel is active, so one label
                    // serves both panels; here it sits 15 px below the remember-me box.
                    lblMessage.Parent = panel_Login;
                    lblMessage.Left = checkBox_RememberMe.Left - 4;
                    lblMessage.Top = checkBox_RememberMe.Bottom + 15;
                    // Enter in any box triggers btnLogin; the key panel switches this to
                    // btnContinue.
                    AcceptButton = btnLogin;
                    btnLogin.TabIndex = 0;
                }
                else if (strWinType.Trim().ToLower() == "PrivateKey".ToLower())
                {
                    g_strWindowType = "PrivateKey";
                    Size = new Size(375, 395);
                    panel_Login.Visible = false;
                    panel_PrivateKey.Visible = true;
                    panel_DisConnect.Visible = false;
                    panel_PrivateKey.Location = new Point(4, 35);
                    AcceptButton = btnContinue;
                    // Both key boxes are cleared each time the key panel is shown, so a key typed
                    // earlier never carries over.
                    textBox_PvtKey.Text = "";
                    textBox_PvtKeyCnf.Text = "";
                    // The "private" setting means a key already exists and only needs to be typed
                    // once: the confirm box is hidden, the default option is disabled and the
                    // private option forced on. Calls in this class pass "", so only outside
                    // callers reach this branch.
                    if (encSet.ToLower() == "private")
                    {
                        textBox_PvtKeyCnf.Visible = false;
                        rbPrivateKey.Enabled = true;
                        rbDefaultKey.Enabled = false;
                        rbPrivateKey.Checked = true;
                        // Continue moves up to 38 px below the single key box; the set-key layout
                        // in Login_Click uses 55 px so it clears the confirm box as well.
                        btnContinue.Location = new Point(textBox_PvtKey.Right - btnContinue.Width, textBox_PvtKey.Top + 38);
                        panel_Login.Visible = false;
                        panel_PrivateKey.Visible = true;
                        panel_DisConnect.Visible = false;
                        textBox_PvtKey.Focus();
                        panel_PrivateKey.Location = new Point(4, 35);
                    }
                    pict_close.Visible = true;
                    lblMessage.Parent = panel_PrivateKey;
                    lblMessage.Left = rbPrivateKey.Left;
                    // The message is anchored below the confirm box even when that box is hidden,
                    // so its position stays the same in both key layouts.
                    lblMessage.Top = textBox_PvtKeyCnf.Bottom + 15;
                }
                else if (strWinType.Trim().ToLower() == "DisConnect".ToLower())
                {
                    // The connected-state menu is the smallest layout, 325x200.
                    g_strWindowType = "DisConnect";
                    Size = new Size(325, 200);
                    panel_Login.Visible = false;
                    panel_PrivateKey.Visible = false;
                    panel_DisConnect.Visible = true;
                    panel_DisConnect.Location = new Point(5, 35);
                    pict_close.Visible = true;
                    // The progress text and the two speed-test choices start hidden each time;
                    // pic_ShowBWClick and SpeedTest reveal them.
                    lblBWTestProgress.Visible = false;
                    lblBWDnRate.Visible = false;
                    lblBWUpRate.Visible = false;
                }
                // Both icons are placed from the new width, so they follow each layout. Example:
                // width 375 gives the arrow cap left 255 and, with the 16 px close icon, close
                // left 375 - 16 - 8 = 351.
                pictArrowCap.Left = this.Width - 120;
                pict_close.Left = this.Width - pict_close.Width - 8;
                // Update repaints at once, so the new layout appears before any long call that
                // follows.
                this.Update();
            }
            catch (Exception e)
            {
                objUtil.Write_Trace("Error in Login.InitialPanelSettings: " + e.Message);
            }
        }

        /// <summary>
        /// Draw a rounded rectangle
        /// </summary>
        private void DrawRoundedRectangle(Graphics gfx, Rectangle Bounds, int CornerRadius, Pen DrawPen, Color FillColor)
        {
            try
            {
                // The rectangle is shrunk by the pen width rounded up, so the whole stroke stays
                // inside Bounds. Example: a 1.0 pen shrinks a 375x251 rectangle by 1 px on each
                // side to 373x249.
                int nStrokeOffset = Convert.ToInt32(Math.Ceiling(DrawPen.Width));
                Bounds = Rectangle.Inflate(Bounds, -nStrokeOffset, -nStrokeOffset);
                DrawPen.StartCap = LineCap.Round;
                DrawPen.EndCap = LineCap.Round;

                GraphicsPath gfxPath = new GraphicsPath();
                // AddArc takes the bounding box of an ellipse, so CornerRadius acts as the arc
                // diameter. The four arcs run clockwise from the top-left corner (180, 270, 0 and
                // 90 degrees, each sweeping 90), and closing the figure adds the straight edges
                // between them.
                gfxPath.AddArc(Bounds.X, Bounds.Y, CornerRadius, CornerRadius, 180, 90);
                gfxPath.AddArc(Bounds.X + Bounds.Width - CornerRadius, Bounds.Y, CornerRadius, CornerRadius, 270, 90);
                gfxPath.AddArc(Bounds.X + Bounds.Width - CornerRadius, Bounds.Y + Bounds.Height - CornerRadius, CornerRadius, CornerRadius, 0, 90);
                gfxPath.AddArc(Bounds.X, Bounds.Y + Bounds.Height - CornerRadius, CornerRadius, CornerRadius, 90, 90);
                gfxPath.CloseAllFigures();

                // The fill is drawn first and the outline over it, so the stroke is not covered by
                // the fill.
                gfx.FillPath(new SolidBrush(FillColor), gfxPath);
                gfx.DrawPath(DrawPen, gfxPath);
            }
            catch (Exception e)
            {
                objUtil.Write_Trace("Error in Login.DrawRoundedRectangle: " + e.Message);
            }
        }

        /// <summary>
        /// Paint gradient background and rounded border
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            try
            {
                // The gradient covers the whole client area, pale at the top and darker toward the
                // bottom.
                Rectangle rcClient = new Rectangle(0, 0, this.ClientRectangle.Width, this.ClientRectangle.Height);
                // A zero-size rectangle is rejected by LinearGradientBrush, which can happen while
                // the window is minimized or before its size is set.
                if (rcClient.Width > 0 && rcClient.Height > 0)
                {
                    LinearGradientBrush brBackground = new LinearGradientBrush(rcClient, Color.FromArgb(255, 251, 253, 254), Color.FromArgb(255, 210, 226, 238), LinearGradientMode.Vertical);
                    e.Graphics.FillRectangle(brBackground, rcClient);
                }
                // The border starts 12 px down, leaving the top strip for the arrow-cap image
                // (placed at y 3, 11 px tall), and starts at x -1 so that after the 1 px shrink in
                // DrawRoundedRectangle its left edge lands at 0.
                Rectangle rcBorder = new Rectangle(-1, 12, this.Width, this.Height - 12);
                Pen penBorder = new Pen(Color.FromArgb(120, 150, 166));
                DrawRoundedRectangle(e.Graphics, rcBorder, 10, penBorder, Color.Transparent);
                // Any failure while painting is dropped silently by the empty catch below, so
                // paint errors never reach the log.
                penBorder.Dispose();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Reset cursor to default on mouse move
        /// </summary>
        private void MouseMove_DefaultCursor(object sender, MouseEventArgs e)
        {
            try
            {
                // Wired to the form and all three panels, so moving over any of them restores the
                // arrow after Login_Click has shown the wait cursor.
                this.Cursor = Cursors.Default;
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Login.MouseMove_DefaultCursor: " + ex.Message);
            }
        }

        /// <summary>
        /// Get the encryption key state of the account
        /// </summary>
        /// <param name="strUserName">
        /// User name
        /// </param>
        /// <param name="strPassword">
        /// Password
        /// </param>
        /// <param name="objUtil">
        /// Utility object
        /// </param>
        /// <param name="strPvtKey">
        /// Stored private key
        /// </param>
        /// <returns>
        /// 0 - key available
        /// 1 - private key has to be entered
        /// 2 - key not set
        /// 3 - default key
        /// </returns>
        public int SetGetPvtKey(string strUserName, string strPassword, IDComponent.Utility.Util objUtil, ref string strPvtKey)
        {
            // Results are 0 key usable (or no recognised key state), 1 ask the user for the key, 2
            // key never set so offer a choice, 3 default key; Login_Click switches on them.
            // Besides the key work, the method rewrites both sign-in boxes as a side effect.
            string strKeyType = string.Empty;
            string strKeyStatus = string.Empty;
            // Cleared first, so every return except a successful private-key read leaves the key
            // empty.
            strPvtKey = string.Empty;
            try
            {
                GlobalOperation GlobalOp = new GlobalOperation();
                // A blank name or password returns 1 straight away, which sends Login_Click to the
                // key-entry layout.
                if (strUserName.Trim() == string.Empty || strPassword.Trim() == string.Empty)
                {
                    return 1;
                }
                // An email address the user typed stays in the box, because SetUserDetails later
                // saves the box text as EmailUserName; otherwise the resolved name replaces it.
                if (!textBox_Username.Text.Contains('@'))
                {
                    textBox_Username.Text = strUserName;
                }
                textBox_Password.Text = strPassword;

                // Per-user folder is log path + common folder + "\" + name + "\", the same folder
                // SetUserDetails writes the password and key files into.
                string sUserPath = GlobalOp.sLogPath + IBCOMMON + @"\" + strUserName + @"\";
                objUtil.ReadUserProfile(sUserPath, IBWINSERVERINI, ELMERAIDRIVE, "KEYSTATUS", ref strKeyStatus);
                // KEYSTATUS and KEYTYPE are compared after Trim and ToLower, so "set" and " SET "
                // both count.
                if (strKeyStatus.Trim().ToLower() == "SET".ToLower())
                {
                    objUtil.ReadUserProfile(sUserPath, IBWINSERVERINI, ELMERAIDRIVE, "KEYTYPE", ref strKeyType);
                    if (strKeyType.Trim().ToLower() == "PRIVATE".ToLower())
                    {
                        // A private key is looked for first in the key file, then in the registry
                        // value "<name>encw" under HKEY_CURRENT_USER, then under
                        // HKEY_LOCAL_MACHINE. Example: KEYSTATUS SET, KEYTYPE PRIVATE, no file and
                        // no registry value returns 1.
                        if (File.Exists(sUserPath + PVT_KEY))
                        {
                            objUtil.Read_File(sUserPath, PVT_KEY, ref strPvtKey);
                            strPvtKey = Util.DecryptPwd(strPvtKey);
                            // A key file whose content decrypts to an empty string is treated like
                            // a missing key, so the user is asked for it.
                            if (strPvtKey == "")
                            {
                                return 1;
                            }
                        }
                        else
                        {
                            // The current-user hive is checked before the machine hive, so a
                            // per-user value wins when both exist.
                            object objKey = Util.ReadFromRegistry("HKEY_CURRENT_USER", "Software\\" + IDREGPATH, strUserName.Trim() + "encw");
                            if (objKey == null)
                            {
                                objKey = Util.ReadFromRegistry("HKEY_LOCAL_MACHINE", "SOFTWARE\\" + IDREGPATH, strUserName.Trim() + "encw");
                            }
                            if (objKey == null)
                            {
                                return 1;
                            }
                            strPvtKey = Util.DecryptPwd(objKey.ToString());
                            if (strPvtKey == "")
                            {
                                return 1;
                            }
                        }
                    }
                    else if (strKeyType.Trim().ToLower() == "DEFAULT".ToLower())
                    {
                        // Default-key accounts need no key text; Login_Click logs them in with the
                        // marker "DEFAULTACCOUNT".
                        return 3;
                    }
                }
                else if (strKeyStatus.Trim().ToLower() == "NOT SET".ToLower())
                {
                    // A key never configured returns 2, which makes Login_Click offer the
                    // default-or-private choice.
                    return 2;
                }
                // Reached for a private key that was found, for SET with any KEYTYPE other than
                // PRIVATE or DEFAULT, and for a KEYSTATUS that is neither SET nor NOT SET, such as
                // an empty value; the last two return with an empty key.
                return 0;
            }
            catch (Exception e)
            {
                // An exception also returns 0, the same code as a usable key.
                objUtil.Write_Trace("Error in Login.SetGetPvtKey: " + e.Message);
                return 0;
            }
        }

        /// <summary>
        /// Check that username and password were entered
        /// </summary>
        /// <returns>
        /// true - data entered
        /// false - otherwise
        /// </returns>
        private bool CheckLoginData()
        {
            try
            {
                // An empty name gets a message whose wording depends on the co-brand setting; only
                // the non-co-brand wording contains a link.
                if (textBox_Username.Text.Trim() == "")
                {
                    // The co-brand message has no link, so LinkArea(0, 0) below clears any link
                    // left from an earlier message.
                    if (Util.IsCoBrandProduct)
                    {
                        lblMessage.Text = string.Format("Enter your {0} username/email address. If you do not have an account, click signup.", Util.ProductName);
                        lblMessage.LinkArea = new LinkArea(0, 0);
                    }
                    else
                    {
                        // The link starts where the server name appears and always spans 15
                        // characters, whatever the name's length.
                        string sServer = ResourceDictionary.Resources.GetResource("Server");
                        lblMessage.Text = string.Format("Enter your {0} username/email address. If you do not have an account, visit {1} to subscribe.", Util.ProductName, sServer);
                        // IndexOf returns -1 when the name is absent; the > 0 check then leaves
                        // the previous LinkArea in place.
                        int nLinkAreaStart = lblMessage.Text.IndexOf(sServer);
                        if (nLinkAreaStart > 0 && nLinkAreaStart <= lblMessage.Text.Length)
                        {
                            lblMessage.LinkArea = new LinkArea(nLinkAreaStart, 15);
                        }
                    }
                    lblMessage.Visible = true;
                    // Grows the window so the possibly multi-line message fits, then focus returns
                    // to the empty box.
                    SetWinSizeProper();
                    textBox_Username.Focus();
                    return false;
                }
                // The password is checked only after the name passes, so just one message shows at
                // a time.
                if (textBox_Password.Text.Trim() == "")
                {
                    lblMessage.Text = "Enter your password";
                    lblMessage.LinkArea = new LinkArea(0, 0);
                    lblMessage.Visible = true;
                    SetWinSizeProper();
                    textBox_Password.Focus();
                    return false;
                }
                return true;
            }
            catch (Exception e)
            {
                objUtil.Write_Trace("Error in Login.CheckLoginData: " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// Login form loading event
        /// </summary>
        /// <param name="sender">
        /// sender instance
        /// </param>
        /// <param name="e">
        /// Event arguments
        /// </param>
        private void Login_Load(object sender, EventArgs e)
        {
            //  Variables
            string sParam = "";
            // Pre-fills the sign-in boxes from the remember-me state saved by SetUserDetails at
            // the last login.
            string sUserName = "";
            string sPassword = "";            
            // This local objUtil hides the class field for the rest of the method.
            GlobalOperation Glb = new GlobalOperation();
            IDComponent.Utility.Util objUtil = new IDComponent.Utility.Util(Glb.sLogPath, Glb.sEXEPath);
            try
            {                
                //  Hide sparation between Backup and Sync, when it comes Relpacement BackUp
                if (UserDetails.IDRIVEAPPLICATION == 2 || UserDetails.IDRIVEAPPLICATION == 3)
                {
                    // Application types 2 and 3 have no bandwidth test or account-settings entry,
                    // so those menu items are hidden from the start.
                    lblBWRate.Hide();
                    pic_ShowBW.Hide();
                    lblAccSettings.Hide();
                }

                //  Read parameter
                objUtil.ReadUserProfile(Glb.sLogPath + IBCOMMON + Path.DirectorySeparatorChar, IBWINIDRIVEINI, ELMERAIDRIVE, @"StatusKey", ref sParam);
                // A StatusKey of "1" or an empty value (for example on first run) counts as
                // remember-me; "0" clears the boxes; any other value leaves the form untouched.
                if (sParam == @"1" || sParam == "")
                {
                    sParam = "";
                    // EmailUserName is read first; when it holds a value nothing is pre-filled
                    // here, and only the check box below is set.
                    objUtil.ReadUserProfile(Glb.sLogPath + IBCOMMON + Path.DirectorySeparatorChar, IBWINIDRIVEINI, ELMERAIDRIVE, @"EmailUserName", ref sUserName);
                    if (sUserName == "")
                    {
                        sUserName = "";
                        // Without an email entry, the plain UserName fills the name box and its
                        // saved password is loaded.
                        objUtil.ReadUserProfile(Glb.sLogPath + IBCOMMON + Path.DirectorySeparatorChar, IBWINIDRIVEINI, ELMERAIDRIVE, @"UserName", ref sUserName);
                        if (sUserName.Trim() != "")
                        {
                            textBox_Username.Text = sUserName.Trim();
                            // The saved password lives in "<name>.txt" inside that user's folder
                            // and is stored encrypted, so it is decrypted before it goes into the
                            // box.
                            objUtil.Read_File(Glb.sLogPath + IBCOMMON + Path.DirectorySeparatorChar + sUserName.Trim() + Path.DirectorySeparatorChar, sUserName.Trim() + ".txt", ref sPassword);
                            if (sPassword.Trim() != "")
                            {
                                textBox_Password.Text = Util.DecryptPwd(sPassword);
                            }
                        }
                    }
                    // The remember-me box is checked whenever the remembered branch runs, even if
                    // no name was found.
                    checkBox_RememberMe.Checked = true;
                }
                else if (sParam == @"0")
                {
                    // "0" means the user turned remember-me off, so both boxes are cleared.
                    checkBox_RememberMe.Checked = false;
                    textBox_Username.Text = "";
                    textBox_Password.Text = "";
                }
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Login.Login_Load: " + ex.Message);
            }
        }

        /// <summary>
        /// Validate mail id
        /// </summary>
        /// <param name="strMailId">
        /// Email id
        /// </param>
        /// <returns>
        /// true - valid id
        /// false - otherwise
        /// </returns>
        private bool ValidateMailId(string strMailId)
        {
            int iPos = 0;
            string strRemain = "";
            try
            {
                //  Validate mail address '@'
                iPos = strMailId.IndexOf('@');
                // An '@' in the first position means an empty local part, as in "@x.com".
                if (iPos == 0)
                {
                    return false;
                }                
                //  Reject a dot right after '@'
                strRemain = strMailId.Substring(iPos + 1, 1);
                // Rejects "a@.com". An address ending in '@' makes this Substring throw, and the
                // catch turns that into false.
                if (strRemain == ".")
                {
                    return false;
                }
                //  Reject a domain without a dot
                strRemain = strMailId.Substring(iPos + 1);
                if (!strRemain.Contains("."))
                {
                    return false;
                }
                return true;
            }
            catch (Exception e)
            {
                objUtil.Write_Trace("Error in Login.ValidateMailId: " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// Enum for inidcating from where the login
        /// was invoked
        /// </summary>
        public enum LoginSource
        {
            /// <summary>
            /// With the first member set to 1, FROM_AUTO_LOGIN_OTHERS is 2; only FROM_LOGIN_BUTTON
            /// causes Login_Click to write WebUnlink = 0.
            /// </summary>
            FROM_LOGIN_BUTTON = 1,
            FROM_AUTO_LOGIN_OTHERS //Only reconnect or move to tray
        }

        /// <summary>
        /// Called when the login is invoked
        /// </summary>
        /// <param name="source">
        /// Where the login is from
        /// </param>
        public void Login_Click(LoginSource source)
        {
            // Receives ConnectServer's strEmailUserName: the resolved account name on success, or
            // the raw email-lookup response on failure, which the failure branch below parses.
            string sInvalidLogin        = "";
            string sPvtKey              = string.Empty;
            bool   bEmailLogin          = false;
            
            //  For connecting status
            GlobalOperation Glb = new GlobalOperation();
            IDComponent.Utility.Util objUtil = new IDComponent.Utility.Util(Glb.sLogPath, Glb.sEXEPath);
            try
            {
                // Clears "<name>_QuotaFrom" for the name GlobalOperation currently holds; after a
                // successful connect the same key is cleared again for the resolved name.
                objUtil.WriteUserProfile(Glb.sAppPath + IBCOMMON + @"\", IBWINIDRIVEINI, ELMERAIDRIVE, Glb.sUsername + "_QuotaFrom", "");
                lblMessage.Text = "";
                // The old message is cleared and the window shrunk, then DoEvents lets that
                // repaint show before the blocking network calls.
                ResetSetWinSizes();
                Application.DoEvents();

                lblConnecting.Visible = true;
                pictConnecting.Visible = true;
                Application.DoEvents();
                lblMessage.Visible = false;
                //  For "Connecting" text behind Animation image
                lblConnecting.BringToFront();
                // Wait cursor lasts until every exit path below resets it to Default.
                this.Cursor = Cursors.WaitCursor;
                
                // ProceedWithOperation, called from SetUserDetails, depends on this path, so it
                // must be set before any login completes.
                FILEPATHNAME = Glb.sAppPath + @"\";
                // bAutoLogin true (set via setLoginDetails) makes ConnectServer skip the email
                // lookup and treat the text as an account name.
                bEmailLogin = bAutoLogin;

                // Checking whether any other user name associated with an email address.
                if (cmbUserNames.Text != "")
                {
                    // A name picked from the combo after an earlier lookup returned several
                    // accounts replaces the typed email, and the lookup is skipped because the
                    // name is already resolved.
                    textBox_Username.Text = cmbUserNames.Text.Trim();
                    bEmailLogin = true;
                }

                //  Validate login data
                if (!CheckLoginData())
                {
                    // Validation failed: CheckLoginData has already shown its message and set
                    // focus, so only the connecting indicator and cursor are reset here.
                    lblConnecting.Visible = false;
                    pictConnecting.Visible = false;
                    this.Cursor = Cursors.Default;
                    return;
                }
          
                 //  Validate Connect Server 
                string sErr = ""; 

                // Blocks until the server answers but keeps the window responsive, because
                // ConnectServer pumps messages while its worker threads run.
                if (!ConnectServer (objUtil, Glb, textBox_Username.Text.Trim(), textBox_Password.Text.Trim(), ref sErr, ref sInvalidLogin, bEmailLogin))
                {
                    //
                    //When user connects by giving Email ID, we have to show the the usernames corresponding 
                    //to that email id in the combobox
                    //
                    if (! string.IsNullOrEmpty(sInvalidLogin) && 
                       ! sInvalidLogin.Contains("An Unknown error occured") &&
                        ! sInvalidLogin.Contains("too many rows") && 
                         ! sInvalidLogin.Contains("Error:") )
                    {
                        // Response tokens are separated by CR, LF or spaces; each token is an
                        // account name with an ":active" or ":cancel" suffix.
                        string[] sUserNames = new[] { "\r", "\n", " " };

                        // Strips the 9-character "Success: " prefix: "Success: bob:active" becomes
                        // "bob:active".
                        if (sInvalidLogin.StartsWith("Success: "))
                            sInvalidLogin = sInvalidLogin.Substring(9);

                        // Responses that mention an unknown error, too many rows or "Error:" skip
                        // this parsing entirely, so the combo keeps its old contents.
                        string[] sResult = sInvalidLogin.Split(sUserNames, StringSplitOptions.RemoveEmptyEntries);
                        // Several tokens fill the combo; a single token is handled by the
                        // ":active" and ":cancel" branches below.
                        if (sResult.Length > 1 && ! sInvalidLogin.ToLower().Contains("invalid characters in email"))
                        {
                            // Only active accounts are listed, lowercased and without the suffix.
                            // Example: "ann:active bob:cancel cy:active" lists "ann" and "cy".
                            cmbUserNames.Items.Clear();
                            cmbUserNames.Text = "";
                            foreach (string sUser in sResult)
                            {                             
                                if (sUser.ToLower().Contains(":active"))
                                    cmbUserNames.Items.Add(sUser.ToLower().Replace(":active", ""));
                                // we not adding cancelled accounts in combo box.
                            }

                            // The first active account is pre-selected, so a retry with
                            // Login_Click picks it up through the combo path.
                            if (cmbUserNames.Items.Count >= 1)
                                cmbUserNames.Text = cmbUserNames.Items[0].ToString();

                            // With exactly one active entry, strPvtUserName takes the whole
                            // response text lowercased with every ":active" removed.
                            if (cmbUserNames.Items.Count == 1)
                                strPvtUserName = sInvalidLogin.ToLower().Replace(":active", "");
                            else if (cmbUserNames.Items.Count == 0)
                                strPvtUserName = textBox_Username.Text;
                            else if (cmbUserNames.Items.Count > 1)
                            {
                                // Two or more active accounts: the combo is laid over the name box
                                // so the user can pick one before retrying.
                                cmbUserNames.Text = cmbUserNames.Items[0].ToString();
                                cmbUserNames.Top = textBox_Username.Top;
                                cmbUserNames.Visible = true;
                            }
                        }
                        else if (sInvalidLogin.ToLower().Contains(":active"))
                        {
                            // A single active token becomes both the displayed response and the
                            // key-screen account name.
                            strPvtUserName = sInvalidLogin = sInvalidLogin.ToLower().Replace(":active", "");
                        }
                        else if (sInvalidLogin.ToLower().Contains(":cancel"))
                        {
                            // A single cancelled token is kept as the account name, so the
                            // re-activate link in lblMessage_LinkClicked can use it.
                            strPvtUserName = sInvalidLogin = sInvalidLogin.ToLower().Replace(":cancel", "");
                        }
                    }



                    // Every failure path ends here: focus returns to the name box and the
                    // connecting indicator is removed.
                    textBox_Username.Focus();
                    lblConnecting.Visible = false;
                    pictConnecting.Visible = false;
                    this.Cursor = Cursors.Default;

                    // The error text from ConnectServer is shown as-is; an empty text hides the
                    // label.
                    lblMessage.Text = sErr;

                    if (sErr != null && sErr != "")
                    { lblMessage.Visible = true; }
                    else
                    { lblMessage.Visible = false; }

                    // Each known phrase turns part of the message into a link, of a fixed length
                    // from the phrase's start; lblMessage_LinkClicked tests the same phrases to
                    // decide what the click does. A phrase at position 0 is never linked because
                    // of the > 0 checks.
                    int nLinkAreaStart = 0;

                    if (sErr.Contains("Preferences"))
                    {
                        // "Preferences" is 11 characters, so exactly that word becomes the link
                        // that opens the proxy settings.
                        nLinkAreaStart = sErr.IndexOf("Preferences");

                        if (nLinkAreaStart > 0 && nLinkAreaStart <= sErr.Length)
                        {
                            lblMessage.LinkArea = new LinkArea(nLinkAreaStart, 11);
                        }
                    }
                    else if (sErr.Contains("www.brivedor.com"))
                    {
                        nLinkAreaStart = sErr.IndexOf("www.brivedor.com");
                        if (nLinkAreaStart > 0 && nLinkAreaStart <= sErr.Length)
                        {
                            lblMessage.LinkArea = new LinkArea(nLinkAreaStart, 14);
                        }
                    }
                    else if (sErr.Contains("Click here"))
                    {
                        nLinkAreaStart = sErr.IndexOf("Click here");

                        if (nLinkAreaStart > 0 && nLinkAreaStart <= sErr.Length)
                        {
                            lblMessage.LinkArea = new LinkArea(nLinkAreaStart, 10);
                        }
                    }
                    else if (sErr.Contains("Contact") && sErr.Contains("re-activate"))
                    {
                        // For cancelled accounts the link runs from "Contact" to the end of the
                        // message.
                        nLinkAreaStart = sErr.IndexOf("Contact");

                        if (nLinkAreaStart > 0 && nLinkAreaStart <= sErr.Length)
                        {
                            // Length is measured on lblMessage.Text, which equals sErr at this
                            // point because it was assigned above.
                            lblMessage.LinkArea = new LinkArea(nLinkAreaStart, lblMessage.Text.Length - nLinkAreaStart);
                        }
                    }
                    else
                    {
                        // Any other message has no link; LinkArea(0, 0) clears one left from an
                        // earlier attempt.
                        lblMessage.LinkArea = new LinkArea(0, 0);
                    }

                    //  Show login panel again with the message
                    Main_UI objUILogin = (Main_UI)Application.OpenForms["Main_UI"];
                    // Main_UI is looked up by name among open forms; if it is not open the cast
                    // yields null and the LoginLocation call below throws into the catch.
                    panel_DisConnect.Visible = false;
                    panel_PrivateKey.Visible = false;
                    lblConnecting.Visible = false;
                    pictConnecting.Visible = false;
                    panel_Login.Visible = true;
                    // Rebuilds the sign-in layout, which also resets the size to 375x263 before
                    // SetWinSizeProper grows it for the message.
                    InitialPanelSettings("Login", "");
                    panel_Login.Location = new Point(10, 17);
                    objUILogin.LoginLocation(this);
                    // Runs after the message text is set, so the height grows to fit it.
                    SetWinSizeProper();
                    // Show and Activate bring the window back, since earlier panels may have
                    // hidden it.
                    Show();
                    Activate();
                    return;

                }
                                
                

                // sInvalidLogin now holds the resolved account name, so the key state is read from
                // that account's folder; the returned code selects a branch of the switch below.
                int iPvtKey = SetGetPvtKey(sInvalidLogin.Trim(), textBox_Password.Text.Trim(), objUtil, ref sPvtKey);
                // Clears the quota marker for the resolved name, matching the clear at the start
                // for the current name.
                objUtil.WriteUserProfile(Glb.sAppPath + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, sInvalidLogin.Trim() + "_QuotaFrom", "");
                // Only a real button press resets the web-unlink flag in the user's Sync section;
                // reconnects and tray restores leave it as it was.
                if (source == LoginSource.FROM_LOGIN_BUTTON)
                    objUtil.WriteUserProfile(Glb.sLogPath + IBCOMMON + @"\" + strPvtUserName + @"\", IBWINSERVERINI, "Sync", "WebUnlink", "0");
                                
                // 0 and 3 log in straight away; 1 and 2 switch to the key panel and stay visible
                // until Continue is pressed.
                switch (iPvtKey)
                {
                    // The stored or recovered key is passed on; the combo is emptied so the next
                    // session starts without old choices.
                    case 0:
                        SetUserDetails(strPvtUserName, textBox_Password.Text.Trim(), sPvtKey, true, true);
                        cmbUserNames.Visible = false;
                        cmbUserNames.Items.Clear();
                        cmbUserNames.Text = "";
                        Main_UI objUIPvtKey = (Main_UI)Application.OpenForms["Main_UI"];
                        objUIPvtKey.ShowHideVisualImg(false, "backup", false);
                        objUIPvtKey.IsShowUpgrade();
                        this.Hide();
                        SetLogin(true);
                        break;
                    // Key exists but is not stored on this machine: ask for it once, without
                    // confirmation.
                    case 1:
                        // These settings survive the InitialPanelSettings call below, because it
                        // is given "" and so skips its own private-key branch, only resizing and
                        // clearing the key boxes.
                        Size = new Size(375, 395);
                        textBox_PvtKeyCnf.Visible = false;
                        rbPrivateKey.Enabled = true;
                        rbDefaultKey.Enabled = false;
                        rbPrivateKey.Checked = true;
                        btnContinue.Location = new Point(textBox_PvtKey.Right - btnContinue.Width, textBox_PvtKey.Top + 38);
                        panel_Login.Visible = false;
                        panel_PrivateKey.Visible = true;
                        InitialPanelSettings("PrivateKey", "");
                        panel_DisConnect.Visible = false;
                        textBox_PvtKey.Focus();
                        panel_DisConnect.Visible = false;
                        panel_PrivateKey.Location = new Point(4, 35);
                        cmbUserNames.Visible = false;
                        cmbUserNames.Items.Clear();
                        cmbUserNames.Text = "";
                        break;

                    // Key never set: both options are offered and default is pre-selected.
                    case 2:
                        Size = new Size(375, 395);
                        textBox_PvtKeyCnf.Visible = true;
                        // Checking the default option fires rbDefaultKey_CheckedChanged, which
                        // clears and disables both key boxes.
                        rbDefaultKey.Checked = true;
                        textBox_PvtKey.Enabled = false;
                        textBox_PvtKeyCnf.Enabled = false;
                        // 55 px below the first key box puts Continue under the visible confirm
                        // box.
                        btnContinue.Location = new Point(textBox_PvtKey.Right - btnContinue.Width, textBox_PvtKey.Top + 55);
                        rbDefaultKey.Enabled = true;
                        rbPrivateKey.Enabled = true;
                        panel_Login.Visible = false;
                        panel_PrivateKey.Visible = true;
                        InitialPanelSettings("PrivateKey", "");
                        panel_DisConnect.Visible = false;
                        panel_PrivateKey.Location = new Point(4, 35);
                        cmbUserNames.Visible = false;
                        cmbUserNames.Items.Clear();
                        cmbUserNames.Text = "";
                        break;
                    case 3:
                        // "DEFAULTACCOUNT" is stored as the key value for default-key accounts.
                        SetUserDetails(sInvalidLogin.Trim(), textBox_Password.Text.Trim(), "DEFAULTACCOUNT", true, true);
                        cmbUserNames.Visible = false;
                        cmbUserNames.Items.Clear();
                        cmbUserNames.Text = "";
                        Main_UI objUIDefKey = (Main_UI)Application.OpenForms["Main_UI"];
                        objUIDefKey.ShowHideVisualImg(false, "backup", false);
                        objUIDefKey.IsShowUpgrade();
                        this.Hide();
                        SetLogin(true);
                        break;
                }
                // Lets pending UI updates (hide, panel switches) paint before returning.
                Application.DoEvents();
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Login.Login_Click: " + ex.Message);
            }
        }

        /// <summary>
        /// Share web encode parameter OLD TORBETOR HTTP command
        /// </summary>
        private void Encode_TORBETOR(IDComponent.Utility.Util objUtil, string sOptType)
            {
                // Hands the encoding job to TORBETOREncode on a separate thread and returns at
                // once; nothing waits for it or reads a result.
                try
                {
                    string sUsername    = string.Empty;
                    sUsername = UserDetails.GetUserDetailsObj().sUsername;
                    // The current user, the operation type, the application type and the rsync
                    // flag are all passed in the constructor.
                    TORBETOREncode TORBETOREncode_Common = new TORBETOREncode(sUsername, sOptType,objUtil ,UserDetails.IDRIVEAPPLICATION, UserDetails.GetUserDetailsObj().bIsRsyncUser);
                    // A new Thread is a foreground thread by default, so the process stays alive
                    // until this job finishes even if the window closes.
                    System.Threading.Thread ThEncode = new System.Threading.Thread(TORBETOREncode_Common.cont_TORBETOREncode);
                    ThEncode.Start();
                }
                catch (Exception e)
                {
                   objUtil.Write_Trace("Error in Encode_TORBETOR, Reason: " + e.Message);
                }
            }

        /// <summary>
        /// Test login connection
        /// </summary>
        /// <param name="sUserName">
        /// User name
        /// </param>
        /// <param name="sPassword">
        /// Password
        /// </param>
        /// <param name="sErrorMsg">
        /// Error message
        /// </param>
        /// <returns>
        /// True - Server Connected  
        /// False - Login Failed
        /// </returns>
        public bool ConnectServer(IDComponent.Utility.Util objUtil, GlobalOperation GlobalOp, string sUserName, string sPassword, ref string sErrorMsg, ref string strEmailUserName, bool bEmailLogin)
            {

            // Cleared first; on success it is set to the resolved name at the end, and on lookup
            // failures it carries the server's response text.
            strEmailUserName = "";
            
            try
            {
                // The email lookup runs only for text containing '@' and only when the caller has
                // not marked the name as already resolved.
                if (sUserName.Contains('@') && ! bEmailLogin) 
                {
                    // A malformed address fails before any network call.
                    if (!ValidateMailId(sUserName))
                    {
                        sErrorMsg = "Enter a valid email address.";
                        return false;
                    }
                    else
                    {
                        strEmailUserName = "";

                        // The HTTP lookup runs on its own thread while this thread polls every 2
                        // ms and pumps messages; m_EmailUserName is read only after the thread has
                        // ended.
                        Thread thmail = new Thread(() =>
                        {
                            ExecutePost(sUserName.Trim());
                        });
                        thmail.Start();
                        do
                        {
                            Thread.Sleep(2);
                            Application.DoEvents();
                        } while (thmail.IsAlive);

                        // The worker's response is copied out of the shared field.
                        strEmailUserName = m_EmailUserName;

                        // An empty response is treated as a connection failure.
                        if (string.IsNullOrEmpty(strEmailUserName))
                        {
                            sErrorMsg = "Unable to connect. Try again.";
                            return false;
                        }

                        // This check runs on the raw text, before any line breaks are removed.
                        if (strEmailUserName.ToLower().Contains("invalid characters in email"))
                        {
                            sErrorMsg = "Email address contains invalid characters.";
                            return false;
                        }


                        // Line breaks are stripped, so in the split below only spaces still
                        // separate tokens.
                        strEmailUserName = strEmailUserName.Replace("\n", "").Trim();
                        strEmailUserName = strEmailUserName.Replace("\r", "").Trim();
                        // Error, not-found and too-many-rows responses all fail here; an "error: "
                        // reply without the other two phrases gets the multiple-accounts message.
                        if (strEmailUserName.ToLower().StartsWith("error: ") || strEmailUserName.Trim().ToLower().Contains("not found") || strEmailUserName.Trim().ToLower().Contains("too many rows"))
                        {
                            if (strEmailUserName.Trim().ToLower().Contains("not found"))
                            {
                                strEmailUserName = string.Empty;
                                sErrorMsg = "Unable to connect to server. Ensure that you have an  account associated with this email address.";
                                return false;
                            }
                            else if (strEmailUserName.Trim().ToLower().Contains("too many rows"))
                            {
                                strEmailUserName = string.Empty;
                                sErrorMsg = "There are multiple accounts associated with this email address. Enter the specific username associated with this email address to login.";
                                return false;
                            }
                            else
                            {
                                sErrorMsg = "There are multiple accounts associated with this email address. Enter the specific username associated with this email address to login.";
                                return false;
                            }
                        }

                        //This php cgi will return always "Success:"  eventhough the account is cancelled. So, we have to bind the same combobox
                        if ((!string.IsNullOrEmpty(strEmailUserName) && strEmailUserName.ToLower().StartsWith("success:") && (UserDetails.IDRIVEAPPLICATION == 4 || UserDetails.IDRIVEAPPLICATION == 3)) || (!string.IsNullOrEmpty(strEmailUserName) && (UserDetails.IDRIVEAPPLICATION == 1 || UserDetails.IDRIVEAPPLICATION == 2)))
                        {
                            // Application types 3 and 4 accept only responses starting with
                            // "success:"; types 1 and 2 accept any non-empty response. Only the
                            // exact "Success:" casing is removed, so a lowercase "success:" prefix
                            // stays in the text.
                            strEmailUserName = strEmailUserName.Replace("Success:", "");
                            strEmailUserName = strEmailUserName.Trim();

                            // Example: "Success: alice:active" becomes "alice:active", a single
                            // token, so the ":active" branch below makes sUserName "alice".
                            string[] sUserNames = new[] { "\r", "\n", " " };
                            string[] sResult = strEmailUserName.Split(sUserNames, StringSplitOptions.RemoveEmptyEntries);
                            // Several tokens: only the ":active" entries are listed, lowercased
                            // without the suffix.
                            if (sResult.Length > 1 && !strEmailUserName.ToLower().Contains("invalid characters in email")) // If the login details contain more than 1 user.
                            {
                                cmbUserNames.Items.Clear();
                                cmbUserNames.Text = "";
                                foreach (string sUser in sResult)
                                {
                                    if (sUser.ToLower().Contains(":active"))
                                        cmbUserNames.Items.Add(sUser.ToLower().Replace(":active", ""));
                                }
                                // Exactly one active account means the email resolves to it and
                                // login continues with that name.
                                if (cmbUserNames.Items.Count == 1)
                                    sUserName = cmbUserNames.Items[0].ToString();
                                else
                                {
                                    // No active accounts means every listed account is cancelled;
                                    // the message names the typed text with any ":cancel" removed.
                                    if (cmbUserNames.Items.Count == 0)
                                    {
                                        textBox_Username.Text = sUserName;
                                        sErrorMsg = Util.GetMsg("Unable to connect to the server. Reason: account '{0}' has been cancelled. Contact support to re-activate your account.", sUserName.ToLower().Replace(":cancel", ""));
                                        return false;
                                    }
                                    else
                                    {
                                        // Several active accounts: the combo appears over the name
                                        // box and the attempt fails; the next Login_Click picks
                                        // the choice up through the combo.
                                        cmbUserNames.Text = cmbUserNames.Items[0].ToString();
                                        cmbUserNames.Top = textBox_Username.Top;
                                        cmbUserNames.Visible = true;
                                        sErrorMsg = @"There are multiple accounts associated with this email address. Enter the specific username associated with this email address to login.";
                                        return false;
                                    }
                                }
                            }
                            else if (strEmailUserName.ToLower().Contains(":active"))
                            {
                                // A single active token gives the account name directly.
                                sUserName = strEmailUserName.ToLower().Replace(":active", "");
                            }
                            else if (strEmailUserName.ToLower().Contains(":cancel"))
                            {
                                // A single cancelled token stops here with the re-activate
                                // message, which Login_Click turns into a link.
                                sErrorMsg = Util.GetMsg("Unable to connect to the server. Reason: account '{0}' has been cancelled. Contact support to re-activate your account.", strEmailUserName.ToLower().Replace(":cancel", ""));
                                return false;
                            }
                        }
                    }
                }

                // From here on sUserName is an account name, either typed or resolved from the
                // email.
                string strSuccessData = string.Empty;
                string strSignupFlag = string.Empty;
                // strPvtUserName is set before the network call, so even a failed login leaves the
                // name the key panel and link handler would use.
                strPvtUserName = sUserName; // In case of email login username in the format usera:active we will get , so in this case we are asigning the exact username

                // A cancelled ("C") or expired ("E") status already saved in the user's INI stops
                // the attempt before any network call.
                objUtil.ReadUserProfile(GlobalOp.sLogPath + IBCOMMON + @"\" + sUserName + @"\", IBWINSERVERINI, ELMERAIDRIVE, "ACCSTATUS", ref strSignupFlag);
                if (strSignupFlag == "C" || strSignupFlag == "E")
                {
                    if (strSignupFlag == "C")
                    {
                        sErrorMsg = Util.GetMsg("Unable to connect to the server. Reason: account '{0}' has been cancelled. Contact support to re-activate your account.", sUserName);
                    }
                    else if (strSignupFlag == "E")
                    {
                        sErrorMsg = Util.GetMsg("Unable to connect to the server. Reason: account '{0}' has expired.", sUserName);
                    }
                    return false;
                }


                // The login call runs on a worker thread while this thread pumps messages, so the
                // window keeps repainting. The results come back only through m_bContLogin_retVal
                // and m_ContLogin_Error, and they are read only after the worker has ended. They
                // are reset first, so a worker that fails before setting them counts as failed.
                m_bContLogin_retVal = false;
                // Reset so a worker that throws before storing its results leaves the attempt
                // marked as failed.
                m_ContLogin_Error = "";
                // The lambda captures sUserName and sPassword; the worker writes its results only
                // to the two fields above.
                Thread th = new Thread(() =>
                {
                    Execute_Cont_Login(sUserName, sPassword);
                });

                // Polls every 10 ms while pumping messages, so the window keeps painting during
                // the call.
                th.Start();
                DateTime dtStartTime = DateTime.Now;
                do
                {
                    Thread.Sleep(10);
                    Application.DoEvents();

                    // TimeSpan.Minutes is the minutes component, so it reaches 3 after three
                    // minutes. From then on Join blocks this thread, with no more message pumping,
                    // until the worker ends; the worker is never stopped.
                    if ((DateTime.Now - dtStartTime).Minutes >= 3)
                    {
                        th.Join();
                    }
                } while (th.IsAlive);
                
                // get return values
                strSuccessData = m_ContLogin_Error;
                // On failure the message is picked in order: saved account status (cancelled,
                // expired, maintenance), then the server's own error text, then a generic message
                // chosen by application type.
                if (!m_bContLogin_retVal)
                {                                    
                    // Account status is read again after the call, so a status stored during the
                    // attempt is included.
                    objUtil.ReadUserProfile(GlobalOp.sLogPath + IBCOMMON + @"\" + sUserName + @"\", IBWINSERVERINI, ELMERAIDRIVE, "ACCSTATUS", ref strSignupFlag);


                    if (strSignupFlag == "C")
                    {
                        sErrorMsg = Util.GetMsg("Unable to connect to the server. Reason: account '{0}' has been cancelled. Contact support to re-activate your account.", sUserName);
                    }
                    else if (strSignupFlag == "E")
                    {
                        sErrorMsg = Util.GetMsg("Unable to connect to the server. Reason: account '{0}' has expired.", sUserName);
                    }
                    else if (strSignupFlag == "M")
                    {
                        // "M" is reported as maintenance.
                        sErrorMsg = Util.GetMsg("Unable to connect to the server. Reason: account '{0}' is under maintenance. Try later.", sUserName);
                    }
                    else if (strSuccessData != string.Empty)
                    {
                        // Any error text from Cont_login is shown after a fixed prefix.
                        sErrorMsg = "Unable to connect to server. Reason: " + strSuccessData;
                    }
                    else if (strSuccessData == "")
                    {
                        // With no error text, types 1 and 2 check a legacy-account flag key in the
                        // common INI for the values "1", "2" and "3" before falling back to the
                        // generic message.
                        if (UserDetails.IDRIVEAPPLICATION == 1 || UserDetails.IDRIVEAPPLICATION == 2)
                        {
                            objUtil.ReadUserProfile(GlobalOp.sLogPath + IBCOMMON + Path.DirectorySeparatorChar, IBWINIDRIVEINI, ELMERAIDRIVE, @"OLDIDRIVEUSER", ref strSignupFlag);
                            if (strSignupFlag == "1")
                            {
                                sErrorMsg = "This account has been created prior to 11-23-2011. Click here to download the compatible version of the application.";
                            }
                            else if (strSignupFlag == "2")
                            {
                                sErrorMsg = "This account has been created prior to 11-23-2011.";
                            }
                            else if (strSignupFlag == "3")
                            {
                                sErrorMsg = "This account has been created prior to 11-23-2011. Contact support for details.";
                            }
                            else
                            {
                                // The generic message names Preferences, so Login_Click links that
                                // word to the proxy settings.
                                sErrorMsg = "Unable to connect to server as the username / email address " +
                                      "or password is incorrect.\n\nLogin may also fail if the application " +
                                      "has not been granted the necessary firewall privileges. " +
                                      "If you are behind a proxy server, ensure that you have set " +
                                      "the relevant proxy server setting parameters under Preferences.";
                            }
                        }
                        else if (UserDetails.IDRIVEAPPLICATION == 3 || UserDetails.IDRIVEAPPLICATION == 4)
                        {
                            // Types 3 and 4 use a different legacy flag key; only its value "1"
                            // changes the message.
                            objUtil.ReadUserProfile(GlobalOp.sLogPath + IBCOMMON + Path.DirectorySeparatorChar, IBWINIDRIVEINI, ELMERAIDRIVE, @"OLDELMERAUSER", ref strSignupFlag);
                            if (strSignupFlag == "1")
                            {
                                sErrorMsg = "This application support only accounts created after 08-10-2011.";
                            }
                            else
                            {
                                sErrorMsg = "Unable to connect to server as the username / email address " +
                                   "or password is incorrect.\n\nLogin may also fail if the application" +
                                   " has not been granted the necessary firewall privileges. " +
                                   "If you are behind a proxy server, ensure that you have set the" +
                                   " relevant proxy server setting parameters under Preferences.";
                            }
                        }
                    }
                    // Every failure ends here with sErrorMsg set; a true return needs a successful
                    // call and an empty error text.
                    return false;
                }


                //  For failed to error msg return
                sErrorMsg = strSuccessData.Trim();
                // A successful call that still reported error text counts as a failure.
                if (sErrorMsg == "")
                {
                    //  For logout
                    strEmailUserName = sUserName;
                    // The resolved name goes back through strEmailUserName; Login_Click uses it
                    // for SetGetPvtKey.
                    return true;
                }
                // Reached when Cont_login succeeded but returned non-empty error text; that text
                // is already in sErrorMsg.
                return false;
            }
            catch (Exception e)
            {
                objUtil.Write_Trace("Error in Login.ConnectServer: " + e.Message);
                return false;
            }
        }
        
        /// <summary>
        /// Execute Cont_login
        /// </summary>
        /// <param name="sUserName">
        /// User Name
        /// </param>
        /// <param name="sPassword">
        /// Password
        /// </param>
        public void Execute_Cont_Login(string sUserName, string sPassword)
        {
            // Runs on the worker thread started by ConnectServer; it touches no controls, only
            // profile files, UserDetails and the two result fields.
            string sErrorMsg = "";
            bool bRetVal = false;
            bool bProxy = false;

            //  For cont_login HTTP parameter
            GlobalOperation GlobalOp = new GlobalOperation();
            try
            {
                GlobalOperation GlobalOp2 = new GlobalOperation();
                // A new Authentication object is made for each attempt, using the paths from a
                // fresh GlobalOperation.
                IDComponent.Connect.Authentication objAuthentication = new IDComponent.Connect.Authentication(GlobalOp2.sLogPath, GlobalOp2.sEXEPath);
                IDComponent.Connect.SyncLoginOutData objCont_LoginInOut = new IDComponent.Connect.SyncLoginOutData();
                // The proxy setting is read at call time, so a change in Preferences applies to
                // the next attempt.
                bProxy = GlobalOp2.GetProxyStatus();
                bRetVal = objAuthentication.Cont_login(sUserName, sPassword, bProxy, ref sErrorMsg, ref objCont_LoginInOut);
                // On success a mapped sync account, if any, is saved to the user's Sync section
                // and into UserDetails; without one, HasSyncAccount is set to "0".
                if (bRetVal)    //Execute successfully, Overwritten Sync User / Pwd (for fixing server error)
                {
                    if (!String.IsNullOrEmpty(objCont_LoginInOut.strMappedSyncUser))
                    {
                        objUtil.WriteUserProfile(GlobalOp2.sAppPath + IBCOMMON + @"\" + sUserName + @"\", IBWINSERVERINI, @"Sync", "SYNCUSER", objCont_LoginInOut.strMappedSyncUser);
                        objUtil.WriteUserProfile(GlobalOp2.sAppPath + IBCOMMON + @"\" + sUserName + @"\", IBWINSERVERINI, @"Sync", "HasSyncAccount", "1");
                        UserDetails.GetUserDetailsObj().sSyncUsername = objCont_LoginInOut.strMappedSyncUser;
                    }
                    else
                    {
                        objUtil.WriteUserProfile(GlobalOp2.sAppPath + IBCOMMON + @"\" + sUserName + @"\", IBWINSERVERINI, @"Sync", "HasSyncAccount", "0");
                    }
                    // The sync password is copied only when the server supplied one, so an earlier
                    // value in UserDetails survives otherwise.
                    if (!String.IsNullOrEmpty(objCont_LoginInOut.strMappedSyncUserPwd))
                        UserDetails.GetUserDetailsObj().sSyncPassword = objCont_LoginInOut.strMappedSyncUserPwd;

                }
                // Both fields are written whatever the outcome; ConnectServer reads them only
                // after this thread ends.
                m_bContLogin_retVal = bRetVal;
                m_ContLogin_Error = sErrorMsg;
            }
            catch (Exception e)
            {
                objUtil.Write_Trace("Error in Login.Execute_Cont_Login: " + e.Message);
            }
        }

        /// <summary>
        /// Execute EmailuserName
        /// </summary>
        /// <param name="sUserName">
        /// User Name
        /// </param>
        public void ExecutePost(string sUserName)
        {
            // Runs on a worker thread and touches no controls; the full response goes to
            // m_EmailUserName.
            string strResponseData = "";
            bool bProxy = false;
            try
            {
                GlobalOperation Glb = new GlobalOperation();
                IDComponent.Connect.HttpConnect objConnect = new IDComponent.Connect.HttpConnect(Glb.sLogPath, Glb.sEXEPath);
                bProxy = Glb.GetProxyStatus();
                // Posts to the ServerAddress host and CGIPath path from resources, with the
                // CGIParam prefix followed by the trimmed, URL-encoded email, using the current
                // proxy setting.
                objConnect.ExecutePost(ResourceDictionary.Resources.GetResource("ServerAddress"), ResourceDictionary.Resources.GetResource("CGIPath"), ResourceDictionary.Resources.GetResource("CGIParam") + HttpUtility.UrlEncode(sUserName.Trim()), bProxy, "POST", out strResponseData);

                // Written only when ExecutePost returns normally; if it throws, the field keeps
                // its earlier value.
                m_EmailUserName = strResponseData;

            }
            catch (Exception e)
            {
                objUtil.Write_Trace("Error in Login.ExecutePost: " + e.Message);
            }
        }

        #endregion

        #region  PRIVATE KEY SCREEN

        /// <summary>
        /// Validate encypted key
        /// </summary>
        /// <returns>
        /// true - no problem
        /// false - otherwise
        /// </returns>
        private bool ValidatePrivateKey()
        {
            // Accepts keys of 4 to 254 characters: 3 characters fail the minimum and 255 fail the
            // >= 255 check.
            try
            {
                if (textBox_PvtKey.Text == "")
                {
                    UserControls.MessageBoxForm.Show("Enter the Encryption key.", "", UserControls.MessageBoxFormButtons.OK);
                    textBox_PvtKey.Focus();
                    return false;
                }
                // Length counts every character, spaces included, since the text is not trimmed.
                if (textBox_PvtKey.Text.Length < 4)
                {
                    UserControls.MessageBoxForm.Show("The Encryption key must contain 4 or more characters.", "", UserControls.MessageBoxFormButtons.OK);
                    textBox_PvtKey.Focus();
                    return false;
                }
                if (textBox_PvtKey.Text.Length >= 255)
                {
                    UserControls.MessageBoxForm.Show("The Encryption key can contain upto 255 characters.", "", UserControls.MessageBoxFormButtons.OK);
                    textBox_PvtKey.Focus();
                    return false;
                }
                return true;
            }
            catch (Exception e)
            {
                objUtil.Write_Trace("Error in Login.ValidatePrivateKey: " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// TextBox Click event
        /// </summary>
        /// <param name="sender">
        /// Sender instance
        /// </param>
        /// <param name="e">
        /// Event arguments
        /// </param>
        private void textBox_PvtKeyClick(object sender, KeyEventArgs e)
        {
            try
            {
                // Wired to KeyDown on the key box. The first keystroke clears the "Encryption Key"
                // placeholder and turns the grey text black.
                textBox_PvtKey.ForeColor = Color.Black;
                Application.DoEvents();
                if (textBox_PvtKey.Text == "Encryption Key")
                {
                    textBox_PvtKey.Text = "";
                }

                // Ctrl+V is blocked, and the box emptied, when the clipboard text is longer than
                // 255 characters; shorter pastes go through as usual.
                if (e.Control && e.KeyCode == Keys.V)
                {
                    if (Clipboard.ContainsText() && Clipboard.GetText().Length > 255)
                    {
                        e.Handled = true;
                        e.SuppressKeyPress = true;                        
                        UserControls.MessageBoxForm.Show("Private encryption key cannot exceed more than 255 characters.", "", UserControls.MessageBoxFormButtons.OK);
                        textBox_PvtKey.Text = "";
                    }
                }
                
                Application.DoEvents();
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Login.textBox_PvtKeyClick: " + ex.Message);
            }
        }

        /// <summary>
        /// TextBox Down event
        /// </summary>
        /// <param name="sender">
        /// Sender instance
        /// </param>
        /// <param name="e">
        /// Event arguments
        /// </param>
        private void textBox_PvtKeyCnf_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                // Clicking the confirm box clears its grey "Confirm Encryption Key" placeholder.
                textBox_PvtKeyCnf.ForeColor = Color.Black;
                Application.DoEvents();
                if (textBox_PvtKeyCnf.Text == "Confirm Encryption Key")
                {
                    textBox_PvtKeyCnf.Text = "";
                }
                
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Login.textBox_PvtKeyCnf_MouseDown: " + ex.Message);
            }
        }

        /// <summary>
        /// Validate - Ok Click
        /// </summary>
        /// <returns>
        /// true - no problem
        /// false - otherwise
        /// </returns>
        private bool OkClick()
        {
            // Gates btnContinue_Click: returns true only when the chosen key option is complete;
            // every false return has already shown a message.
            GlobalOperation GlobalOp = new GlobalOperation();
            IDComponent.Utility.Util objUtil = new IDComponent.Utility.Util(GlobalOp.sLogPath, GlobalOp.sEXEPath);
            string sKeyStatus = "";
            try
            {
                // KEYSTATUS is read before the checks because the no-spaces rule and the
                // confirmation match apply only while the key is not yet set.
                objUtil.ReadUserProfile(GlobalOp.sLogPath + IBCOMMON + Path.DirectorySeparatorChar + strPvtUserName.Trim() + Path.DirectorySeparatorChar, IBWINSERVERINI, ELMERAIDRIVE, "KEYSTATUS", ref sKeyStatus);

                // The default option needs no typed key, so it passes at once.
                if (rbDefaultKey.Checked)
                {
                    return true;
                }
                if (rbPrivateKey.Checked)
                {
                    if (textBox_PvtKey.Text == "")
                    {
                        UserControls.MessageBoxForm.Show("Enter the Encryption key.", "", UserControls.MessageBoxFormButtons.OK);
                        textBox_PvtKey.Focus();
                        return false;
                    }
                    // Same 4-character minimum as ValidatePrivateKey.
                    if (textBox_PvtKey.Text.Length < 4)
                    {
                        UserControls.MessageBoxForm.Show("The Encryption key must contain 4 or more characters.", "", UserControls.MessageBoxFormButtons.OK);
                        textBox_PvtKey.Focus();
                        return false;
                    }
                    // Here only lengths above 255 fail, so a 255-character key passes.
                    if (textBox_PvtKey.Text.Length > 255)
                    {
                        UserControls.MessageBoxForm.Show("The Encryption key can contain upto 255 characters.", "", UserControls.MessageBoxFormButtons.OK);
                        if (textBox_PvtKeyCnf.Enabled)
                        {
                            textBox_PvtKeyCnf.Focus();
                        }
                        return false;
                    }
                    // The no-spaces rule applies only to a new key, compared case-insensitively,
                    // so an existing key that contains a space can still be entered.
                    if (textBox_PvtKey.Text.Contains(" ") && sKeyStatus.Trim().ToLower() == "not set")
                    {
                        UserControls.MessageBoxForm.Show("Spaces are not allowed for private encryption key.", "", UserControls.MessageBoxFormButtons.OK);
                        textBox_PvtKey.Text = "";
                        textBox_PvtKeyCnf.Text = "";
                        textBox_PvtKey.Focus();
                        return false;
                    }

                    // The confirmation must match only when setting a new key; this comparison
                    // uses StripNull and exact "NOT SET" casing. Both boxes are trimmed, so "abcd
                    // " and "abcd" count as equal.
                    if (Util.StripNull(sKeyStatus,false) == "NOT SET" && textBox_PvtKey.Text.Trim() != textBox_PvtKeyCnf.Text.Trim())
                    {
                        UserControls.MessageBoxForm.Show("Encryption key and Confirm encryption key must be the same.", "", UserControls.MessageBoxFormButtons.OK);
                        if (textBox_PvtKeyCnf.Enabled)
                        {
                            textBox_PvtKeyCnf.Focus();
                        }
                        return false;
                    }                    
                }
                return true;
            }
            catch (Exception e)
            {
                objUtil.Write_Trace("Error in Login.OkClick: " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// Parse XML informations
        /// </summary>
        /// <param name="sXMLResponse">
        /// XML data
        /// </param>
        /// <param name="sMessage">
        /// XML message
        /// </param>
        /// <param name="sDesc">
        /// XML description
        /// </param>
        /// <param name="sConfigstatus">
        /// XML configstatus Info
        /// </param>
        /// <param name="sConfigtype">
        /// XML configtype Info
        /// </param>
        /// <param name="sWebserver">
        /// XML Web information
        /// </param>
        /// <param name="sAppserver">
        /// XML App information
        /// </param>
        /// <returns></returns>
        private bool ConfigInfoParsing(string sXMLResponse, out string sMessage, out string sDesc, out string sConfigstatus, out string sConfigtype,
                                       out string sWebserver, out string sAppserver, bool bConfig)
        {
            // Pulls attributes from a one-line XML reply by text search with GetAttributeValue,
            // not with an XML parser.
            GlobalOperation GlobalOp = new GlobalOperation();
            IDComponent.Utility.Util objUtil = new IDComponent.Utility.Util(GlobalOp.sLogPath, GlobalOp.sEXEPath);
            try
            {
                //
                //<data message="SUCCESS" desc="Successfully SET encryption key type." configstatus="SET" configtype="PRIVATE" />
                //<data message="" desc="" configstatus="" configtype="" webserver="" appserver=""/>
                //
                sMessage = "";
                // Every out value is cleared first, so each return, true or false, leaves them
                // defined.
                sDesc = "";
                sConfigstatus = "";
                sConfigtype = "";
                sWebserver = "";
                sAppserver = "";

                // message and desc are always required; an empty value for either returns false.
                sMessage = Util.GetAttributeValue(@"message=""", sXMLResponse);
                if (sMessage == "")
                {
                    return false;
                }
                sDesc = Util.GetAttributeValue(@"desc=""", sXMLResponse);
                if (sDesc == "")
                {
                    return false;
                }
                // configstatus is required only for a SUCCESS reply when bConfig is false.
                if (sMessage == @"SUCCESS" && (!bConfig))
                {
                    sConfigstatus = Util.GetAttributeValue(@"configstatus=""", sXMLResponse);
                    if (sConfigstatus == "")
                    {
                        return false;
                    }
                }
                // When bConfig is true (as from btnContinue_Click), only message and desc are
                // needed; otherwise configtype, webserver and appserver must all be non-empty.
                if (!bConfig)
                {
                    sConfigtype = Util.GetAttributeValue(@"configtype=""", sXMLResponse);
                    if (sConfigtype == "")
                    {
                        return false;
                    }
                    sWebserver = Util.GetAttributeValue(@"webserver=""", sXMLResponse);
                    if (sWebserver == "")
                    {
                        return false;
                    }
                    sAppserver = Util.GetAttributeValue(@"appserver=""", sXMLResponse);
                    if (sAppserver == "")
                    {
                        return false;
                    }
                }
                // Example: the first sample reply above with bConfig true returns true, with
                // message "SUCCESS".
                return true;
            }
            catch (Exception e)
            {
                // The out values are reset here as well, because an exception can leave some
                // already filled.
                sMessage = "";
                sDesc = "";
                sConfigstatus = "";
                sConfigtype = "";
                sWebserver = "";
                sAppserver = "";

                objUtil.Write_Trace("Error in Login.ConfigInfoParsing: " + e.Message);

                return false;
            }
        }

        /// <summary>
        /// Ok Button Mouse Down
        /// </summary>
        /// <param name="sender">
        /// sender
        /// </param>
        /// <param name="e">
        /// Mouse event
        /// </param>
        private void btnContinue_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                // Shows the pressed image; MouseUp restores the normal one.
                btnContinue.Image = Backup.Properties.Resources.ide_btn_small_clk;
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Login.btnContinue_MouseDown: " + ex.Message);
            }
        }

        /// <summary>
        /// Ok Button Mouse Up
        /// </summary>
        /// <param name="sender">
        /// sender
        /// </param>
        /// <param name="e">
        /// Mouse event
        /// </param>
        private void btnContinue_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                // Restores the normal button image after a press.
                btnContinue.Image = Backup.Properties.Resources.ide_btn_small_nor;
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Login.btnContinue_MouseUp: " + ex.Message);
            }
            
        }

        /// <summary>
        /// Ok Button Click
        /// </summary>
        /// <param name="sender">
        /// sender
        /// </param>
        /// <param name="e">
        /// Mouse event
        /// </param>
        private void btnContinue_Click(object sender, EventArgs e)
        {
            // Handles Continue on the key panel: an existing key is only stored locally, while a
            // key not yet set is configured on the server before login completes.
            string sKeyStatus = "";

            //  For evsencode
            string strAuthParams = "";
            string strWebServer = "";
            string strResponse = "";
            string strMessage = "";
            string sDesc = "";
            string strConfigStatus = "";
            string strConfigType = "";
            string strWebServer_Config = "";
            string strAppServer_Config = "";

            // HttpConnect and Util are built with the log and exe paths from one GlobalOperation.
            GlobalOperation GlobalOp = new GlobalOperation();
            IDComponent.Connect.HttpConnect objConnect = new IDComponent.Connect.HttpConnect(GlobalOp.sLogPath, GlobalOp.sEXEPath);
            IDComponent.Utility.Util objUtil = new IDComponent.Utility.Util(GlobalOp.sLogPath, GlobalOp.sEXEPath);

            try
            {
                // Looked up before validation so every branch below can update the main window.
                Main_UI objUI = (Main_UI)Application.OpenForms["Main_UI"];
                // Validation failures return without hiding, so the user can correct the input.
                if (!OkClick())
                    return;


                // KEYSTATUS is read again to pick between local storage and server setup.
                objUtil.ReadUserProfile(GlobalOp.sLogPath + IBCOMMON + @"\" + strPvtUserName.Trim() + @"\", IBWINSERVERINI, ELMERAIDRIVE, "KEYSTATUS", ref sKeyStatus);

                // Proxy status is read once and used for the configure request below.
                bool bProxy = GlobalOp.GetProxyStatus();
                // Existing key: nothing is sent to the server; the typed key is saved encrypted
                // for the account and its sync user, and in both registry hives.
                if (sKeyStatus == "SET") // Case: Change existing key
                {
                    // Key files are written as Unicode text, the same encoding SetUserDetails
                    // uses.
                    objUtil.WriteFile(GlobalOp.sLogPath + IBCOMMON + @"\" + strPvtUserName.Trim(), PVT_KEY, Util.EncryptPwd(textBox_PvtKey.Text.Trim()), Encoding.Unicode);
                    // The sync user's folder gets the same key, so sync operations find it too.
                    objUtil.WriteFile(GlobalOp.sLogPath + IBCOMMON + @"\" + UserDetails.GetUserDetailsObj().sSyncUsername.Trim(), PVT_KEY, Util.EncryptPwd(textBox_PvtKey.Text.Trim()), Encoding.Unicode);
                    // Both hives are written; SetGetPvtKey reads HKEY_CURRENT_USER first and
                    // HKEY_LOCAL_MACHINE second.
                    Util.WriteIntoRegistry("HKEY_CURRENT_USER", "SOFTWARE\\" + IDREGPATH, strPvtUserName.Trim() + "encw", Util.EncryptPwd(textBox_PvtKey.Text.Trim()), "String");
                    Util.WriteIntoRegistry("HKEY_LOCAL_MACHINE", "SOFTWARE\\" + IDREGPATH, strPvtUserName.Trim() + "encw", Util.EncryptPwd(textBox_PvtKey.Text.Trim()), "String");
                    // The saved password file is read, because the sign-in boxes may already have
                    // been cleared by an earlier SetUserDetails.
                    string strTempPwd = "";
                    objUtil.Read_File(GlobalOp.sLogPath + IBCOMMON + @"\" + strPvtUserName.Trim() + @"\", strPvtUserName.Trim() + @".txt", ref strTempPwd);
                    strTempPwd = Util.DecryptPwd(strTempPwd);
                    objUI.ShowHideVisualImg(false, "backup", false);
                    objUI.IsShowUpgrade();
                    this.Hide();
                    string TempPvt = "";
                    // Before any login the password box still holds the typed password; after one,
                    // the saved file is the source.
                    if (!(UserDetails.GetUserDetailsObj().bLogedin))
                    {
                        TempPvt = textBox_Password.Text.Trim();
                    }
                    else
                    {
                        TempPvt = strTempPwd.Trim();
                    }
                    // Logs in with the typed key, then returns, skipping the server request below.
                    SetUserDetails(strPvtUserName.Trim(), TempPvt, textBox_PvtKey.Text.Trim(), true, true);
                    SetLogin(true);
                    return;
                }
                else if (sKeyStatus == "NOT SET")
                {
                    // For a key not yet set, the request carries the account, password and key
                    // type; a private key is taken from the confirm box. Any other KEYSTATUS
                    // leaves the parameters empty.
                    if (rbDefaultKey.Checked)
                        strAuthParams = @"uid=" + HttpUtility.UrlEncode(strPvtUserName.Trim()) + "&pwd=" + HttpUtility.UrlEncode(textBox_Password.Text.Trim()) + "&enctype=default";
                    else
                        strAuthParams = @"uid=" + HttpUtility.UrlEncode(strPvtUserName.Trim()) + "&pwd=" + HttpUtility.UrlEncode(textBox_Password.Text.Trim()) + "&enctype=private&pvtkey=" + HttpUtility.UrlEncode(textBox_PvtKeyCnf.Text.Trim());
                }
                //  Get Config information
                objUtil.ReadServerProfile(GlobalOp.sLogPath + IBCOMMON + Path.DirectorySeparatorChar, IBWINSERVERINI, ELMERAIDRIVE, "QUOTASERVER", strPvtUserName.Trim(), textBox_Password.Text.Trim(), ref strWebServer);
                // The host comes from the QUOTASERVER value read just above; the reply is parsed
                // with bConfig true, so only message and desc are required.
                objConnect.ExecutePost(strWebServer, "/torbetor/configureAccount?", strAuthParams, bProxy, "POST", out strResponse);


                //  For evswebparse
                if (ConfigInfoParsing(strResponse, out strMessage, out sDesc, out strConfigStatus, out strConfigType, out strWebServer_Config, out strAppServer_Config, true))
                {
                    // Only "SUCCESS" records the key and logs in; any other message shows an error
                    // and keeps the panel open.
                    if (strMessage == "SUCCESS")
                    {

                        // Default key: the profile is marked SET/DEFAULT and login uses the
                        // "DEFAULTACCOUNT" marker as the key.
                        if (rbDefaultKey.Checked)
                        {
                            // Writing KEYSTATUS SET makes the next SetGetPvtKey return 3 instead
                            // of 2 for this account.
                            objUtil.WriteUserServerProfile("KEYSTATUS", "SET", strPvtUserName.Trim());
                            objUtil.WriteUserServerProfile("KEYTYPE", "DEFAULT", strPvtUserName.Trim());
                            SetUserDetails(strPvtUserName.Trim(), textBox_Password.Text.Trim(), "DEFAULTACCOUNT", true, true);
                            SetLogin(true);
                        }
                        else
                        {
                            // The private key is stored before the profile is marked SET, so
                            // SetGetPvtKey never sees SET/PRIVATE without a stored key.
                            objUtil.WriteFile(GlobalOp.sLogPath + IBCOMMON + @"\" + strPvtUserName.Trim(), PVT_KEY, Util.EncryptPwd(textBox_PvtKeyCnf.Text.Trim()), Encoding.Unicode);
                            Util.WriteIntoRegistry("HKEY_CURRENT_USER", "SOFTWARE\\" + IDREGPATH, strPvtUserName.Trim() + "encw", Util.EncryptPwd(textBox_PvtKeyCnf.Text.Trim()), "String");
                            Util.WriteIntoRegistry("HKEY_LOCAL_MACHINE", "SOFTWARE\\" + IDREGPATH, strPvtUserName.Trim() + "encw", Util.EncryptPwd(textBox_PvtKeyCnf.Text.Trim()), "String");
                            objUtil.WriteUserServerProfile("KEYSTATUS", "SET", strPvtUserName.Trim());
                            objUtil.WriteUserServerProfile("KEYTYPE", "PRIVATE", strPvtUserName.Trim());
                            // The confirm box is the key source here, which OkClick has already
                            // matched against the first box.
                            SetUserDetails(strPvtUserName.Trim(), textBox_Password.Text.Trim(), textBox_PvtKeyCnf.Text.Trim(), true, true);
                            SetLogin(true);
                        }
                    }
                    else
                    {
                        // Returns with the key panel still visible so the user can retry.
                        UserControls.MessageBoxForm.Show("Unable to set the encryption key for the account. Try again.", "", UserControls.MessageBoxFormButtons.OK);
                        return;
                    }
                }

                // Also reached when the reply cannot be parsed, in which case no message is shown
                // and the window just hides.
                objUI.ShowHideVisualImg(false, "backup", false);
                objUI.IsShowUpgrade();
                this.Hide();
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Login.btnContinue_Click: " + ex.Message);
            }
        }

        /// <summary>
        /// Confirm data, and Write User Profile
        /// </summary>
        /// <param name="strUsername">
        /// User Name
        /// </param>
        /// <param name="strPassword">
        /// Password
        /// </param>        
        private void SetUserDetails(string strUsername, string strPassword, string pvtkey, bool bLogin, bool bWrittoINIFile)
        {
            // Copies the account into UserDetails, updates the main window, optionally persists
            // credentials, and starts the web helper and encode jobs. Disconnect calls it with
            // empty values and both flags false, so only the in-memory reset and menu updates
            // apply. The sign-in and key boxes are cleared at the end, so callers read them before
            // calling.
            GlobalOperation GlobalOp = new GlobalOperation();
            IDComponent.Utility.Util objUtil = new IDComponent.Utility.Util(GlobalOp.sLogPath, GlobalOp.sEXEPath);
            string strAccType = "";
            string strENCStorage = string.Empty;
            try
            {
                // UserDetails is updated first, so later steps and the main window see the new
                // account.
                UserDetails.GetUserDetailsObj().sUsername = strUsername;
                UserDetails.GetUserDetailsObj().sPassword = strPassword;
                UserDetails.GetUserDetailsObj().sPvtKey = pvtkey;
                UserDetails.GetUserDetailsObj().bLogedin = bLogin;
                // Only application type 4 checks the server profile's ACCTYPE; "IBWIN" marks an
                // rsync user.
                if (UserDetails.IDRIVEAPPLICATION == 4 && objUtil.ReadServerProfile(GlobalOp.sLogPath + IBCOMMON + @"\", IBWINSERVERINI, ELMERAIDRIVE, "ACCTYPE", strUsername, strPassword, ref strAccType))
                {
                    if (strAccType != "" && strAccType == "IBWIN")
                    {
                        UserDetails.GetUserDetailsObj().bIsRsyncUser = true;
                        // ENCON is read from GlobalOperation's current user folder; "1" turns on
                        // rsync encrypted storage.
                        objUtil.ReadUserProfile(GlobalOp.sLogPath + IBCOMMON + @"\" + GlobalOp.sUsername + @"\", IBWINSERVERINI, ELMERAIDRIVE, "ENCON", ref strENCStorage);
                        if (strENCStorage == "1")                        
                            UserDetails.GetUserDetailsObj().bRsyncEncStorage = true;                        
                        else                        
                            UserDetails.GetUserDetailsObj().bRsyncEncStorage = false;
                        
                        // The listing is recalculated with the "Login" tag for rsync users.
                        Clientutil clientUtil = new Clientutil();
                        clientUtil.RecalculateListing("Login");
                    }
                    else
                        UserDetails.GetUserDetailsObj().bIsRsyncUser = false;
                }
                
                Main_UI objUI = (Main_UI)Application.OpenForms["Main_UI"];
                // Types 2 and 3 and rsync users lose the bandwidth test; the main window's sync
                // switch is refreshed.
                if (UserDetails.IDRIVEAPPLICATION == 2 || UserDetails.IDRIVEAPPLICATION == 3 || UserDetails.GetUserDetailsObj().bIsRsyncUser)
                {
                    lblBWRate.Hide();
                    pic_ShowBW.Hide();
                    objUI.bIsSyncCGICalled = false;
                    objUI.EnableDisableSyncSwitch();
                }
                else
                {
                    lblBWRate.Show();
                    pic_ShowBW.Show();
                }
                
                //  Write File
                if (bWrittoINIFile)
                {
                    // The box text is saved as EmailUserName, so an email typed at sign-in is what
                    // Login_Load and disconnect show next time.
                    objUtil.WriteUserProfile(GlobalOp.sLogPath + IBCOMMON + @"\", IBWINIDRIVEINI, ELMERAIDRIVE, "EmailUserName", textBox_Username.Text.Trim());
                    string sOldUserName = string.Empty;
                    objUtil.ReadUserProfile(GlobalOp.sLogPath + IBCOMMON + @"\", IBWINIDRIVEINI, ELMERAIDRIVE, "UserName", ref sOldUserName);
                    // UserName stores the resolved account; Login_Load and disconnect use it to
                    // find the password file.
                    objUtil.WriteUserProfile(GlobalOp.sLogPath + IBCOMMON + @"\", IBWINIDRIVEINI, ELMERAIDRIVE, "UserName", strUsername);
                    // WM_LOGIN_CHANGE = "1" is written to the common INI on every login that
                    // persists credentials.
                    objUtil.WriteUserProfile(GlobalOp.sLogPath + IBCOMMON + @"\", IBWINIDRIVEINI, ELMERAIDRIVE, "WM_LOGIN_CHANGE", "1");
                    // Password saved encrypted as "<name>.txt" in the user's folder, in Unicode,
                    // the file Login_Load reads back.
                    objUtil.WriteFile(GlobalOp.sLogPath + IBCOMMON + @"\" + strUsername.Trim() + @"\", strUsername.Trim() + @".txt", Util.EncryptPwd(strPassword), Encoding.Unicode);
                    // Any non-empty key, including the "DEFAULTACCOUNT" marker, is saved to the
                    // key file.
                    if (pvtkey != "")
                    {
                        objUtil.WriteFile(GlobalOp.sLogPath + IBCOMMON + @"\" + strUsername.Trim() + @"\", PVT_KEY, Util.EncryptPwd(pvtkey), Encoding.Unicode);
                    }
                    // StatusKey mirrors the remember-me box; Login_Load pre-fills the boxes only
                    // when it is "1" or empty.
                    if (checkBox_RememberMe.Checked)
                        objUtil.WriteUserProfile(GlobalOp.sLogPath + IBCOMMON + @"\", IBWINIDRIVEINI, ELMERAIDRIVE, @"StatusKey", "1");
                    else
                        objUtil.WriteUserProfile(GlobalOp.sLogPath + IBCOMMON + @"\", IBWINIDRIVEINI, ELMERAIDRIVE, @"StatusKey", "0");

                    objUI.SetUserName(strUsername);

                    objUtil.WriteUserProfile(GlobalOp.sLogPath + IBCOMMON + @"\", IBWINIDRIVEINI, ELMERAIDRIVE, "MultiPC", "1");
                    objUtil.WriteUserProfile(GlobalOp.sLogPath + IBCOMMON + @"\", IBWINIDRIVEINI, ELMERAIDRIVE, "LocalDBVer", "1");

                    //  for BriveDorSync
                    Util.WriteIntoRegistry("HKEY_CURRENT_USER", "SOFTWARE\\" + IDREGPATH, "CurrLogin", strUsername.Trim(), "String");
                    // CurrLogin is written to both hives with the account name.
                    Util.WriteIntoRegistry("HKEY_LOCAL_MACHINE", "SOFTWARE\\" + IDREGPATH, "CurrLogin", strUsername.Trim(), "String");
                }
                // Only real logins start the web helper; disconnect passes false and skips it.
                if (bLogin)
                {
                    string sWebManage = "";                   
                    //  Execute - Web Manage
                    if (ProceedWithOperation())
                    {
                        // When the support marker file exists, WebManage is written as "0", so the
                        // check below does not start the helper.
                        objUtil.WriteUserProfile(GlobalOp.sLogPath + IBCOMMON + @"\", IBWINIDRIVEINI, @"OLWA", "ErrVal", "0");
                        objUtil.WriteUserProfile(GlobalOp.sLogPath + IBCOMMON + @"\" + strUsername.Trim() + @"\", IBWINSERVERINI, ELMERAIDRIVE, "WebManage", "0");                                              
                        Util.IsExeRunning(ResourceDictionary.Resources.GetResource("WEBEXE"), true);                        
                    }
                    // WebManage empty or "1" starts the helper. Example: no marker and no
                    // WebManage value yet means it is set to "1" and the helper launched.
                    objUtil.ReadUserProfile(GlobalOp.sLogPath + IBCOMMON + @"\" + strUsername.Trim() + @"\", IBWINSERVERINI, ELMERAIDRIVE, "WebManage", ref sWebManage);
                    if (sWebManage == "" || sWebManage == "1")                
                    {            
                        // The helper executable from the WEBEXE resource must exist in the exe
                        // folder.
                        if (File.Exists(GlobalOp.sEXEPath + ResourceDictionary.Resources.GetResource("WEBEXE")))
                        {
                            objUtil.WriteUserProfile(GlobalOp.sLogPath + IBCOMMON + @"\", IBWINIDRIVEINI, @"OLWA", "ErrVal", "0");
                            // IsExeRunning is called with true before a new helper starts, then a
                            // short pause with DoEvents follows.
                            objUtil.WriteUserProfile(GlobalOp.sLogPath + IBCOMMON + @"\" + strUsername.Trim() + @"\", IBWINSERVERINI, ELMERAIDRIVE, "WebManage", "1");
                            Util.IsExeRunning(ResourceDictionary.Resources.GetResource("WEBEXE"), true);
                            Thread.Sleep(100);
                            Application.DoEvents();
                            // The helper starts hidden, without the shell and without arguments.
                            ProcessStartInfo oProcess = new ProcessStartInfo();
                            oProcess.FileName = GlobalOp.sEXEPath + ResourceDictionary.Resources.GetResource("WEBEXE");
                            oProcess.Arguments = "";
                            oProcess.CreateNoWindow = true;
                            oProcess.UseShellExecute = false;
                            oProcess.WindowStyle = ProcessWindowStyle.Hidden;
                            if (File.Exists(oProcess.FileName))
                            {
                                Process.Start(oProcess);
                            }
                        }
                    }
                }
                // Type 2 accounts with sync enabled also store the sync user's password and the
                // key in the sync user's folder.
                if (UserDetails.IDRIVEAPPLICATION == 2 && objUtil.IsSyncEnabled(strUsername))
                {
                    objUtil.WriteFile(GlobalOp.sLogPath + IBCOMMON + @"\" + UserDetails.GetUserDetailsObj().sSyncUsername.Trim() + @"\", UserDetails.GetUserDetailsObj().sSyncUsername.Trim() + @".txt", Util.EncryptPwd(UserDetails.GetUserDetailsObj().sSyncPassword), Encoding.Unicode);
                    if (pvtkey != "")
                    {
                        objUtil.WriteFile(GlobalOp.sLogPath + IBCOMMON + @"\" + UserDetails.GetUserDetailsObj().sSyncUsername.Trim() + @"\", PVT_KEY, Util.EncryptPwd(pvtkey), Encoding.Unicode);
                    }
                    // Both encode jobs need a sync name and password; the key job runs only when
                    // "ibwtempenctxt" is absent from the sync folder.
                    if (UserDetails.GetUserDetailsObj().sSyncUsername != string.Empty && UserDetails.GetUserDetailsObj().sSyncPassword != string.Empty) //Share web encode OLD TORBETOR HTTP command
                    {
                        Encode_TORBETOR(objUtil, @"stringencodepswd");
                        if(!System.IO.File.Exists(GlobalOp.sLogPath + IBCOMMON + @"\" + UserDetails.GetUserDetailsObj().sSyncUsername.Trim() + Path.DirectorySeparatorChar + "ibwtempenctxt"))
                            Encode_TORBETOR(objUtil, @"stringencodekey");
                    }                    
                }

                // With credentials present the password is always encoded; the key is encoded only
                // if "ibwtempenctxt" is missing from the user's folder.
                if (strUsername != "" && strPassword != "")
                {                    
                    Encode_TORBETOR(objUtil, @"stringencodepswd"); //Share web encode OLD TORBETOR HTTP command, will check with temporary file whether already encoded or not 
                    if (!System.IO.File.Exists(GlobalOp.sLogPath + IBCOMMON + @"\" + strUsername.Trim() + Path.DirectorySeparatorChar + "ibwtempenctxt"))
                        Encode_TORBETOR(objUtil, @"stringencodekey");
                }
                // All four boxes are cleared, so nothing typed remains after login or disconnect.
                textBox_Username.Text = "";
                textBox_Password.Text = "";
                textBox_PvtKey.Text = "";
                textBox_PvtKeyCnf.Text = "";
            }
            catch (Exception e)
            {
                objUtil.Write_Trace("Error in Login.SetUserDetails: " + e.Message);
            }
        }

        /// <summary>
        /// Set the login state in the profile and main window
        /// </summary>
        /// <param name="bLogin">
        /// true - logged in
        /// false - logged out
        /// </param>
        public void SetLogin(bool bLogin)
        {
            // Writes the Loggedin flag to the common INI and switches the main window's controls;
            // only a login also reloads the user details.
            GlobalOperation GlobalOp = new GlobalOperation();
            IDComponent.Utility.Util objUtil = new IDComponent.Utility.Util(GlobalOp.sLogPath, GlobalOp.sEXEPath);
            try
            {
                Main_UI objUI = (Main_UI)Application.OpenForms["Main_UI"];
                if (bLogin)
                {
                    objUtil.WriteUserProfile(GlobalOp.sAppPath + IBCOMMON + @"\", IBWINIDRIVEINI, ELMERAIDRIVE, @"Loggedin", "1");
                    objUI.EnableControls(true);
                    // LoadUserDetails runs after EnableControls, so details load into enabled
                    // controls.
                    objUI.LoadUserDetails();
                }
                else
                {
                    objUtil.WriteUserProfile(GlobalOp.sAppPath + IBCOMMON + @"\", IBWINIDRIVEINI, ELMERAIDRIVE, @"Loggedin", "0");
                    objUI.EnableControls(false);
                }
            }
            catch (Exception e)
            {
                objUtil.Write_Trace("Error in Login.SetLogin: " + e.Message);
            }
        }

        #endregion

        #region DISCONNECT or RECONNECT screen

        /// <summary>
        /// Exit button click
        /// </summary>
        private void btnExit_Click(object sender, EventArgs e)
        {
            try
            {
                // Only hides the window; nothing is cleared.
                this.Hide();
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Login.btnExit_Click: " + ex.Message);
            }
        }

        private void panel_DisConnect_Paint(object sender, PaintEventArgs e)
        {
        }
              
        /// <summary>
        /// Calculate label height
        /// </summary>
        /// <param name="lbl">
        /// Label
        /// </param>
        public int CalcLabelHeight(Label lbl)
        {
            // Width is fixed to the label's client width and height left unbounded, so the text
            // wraps and reports its full height.
            Size sz = new Size(lbl.ClientSize.Width, int.MaxValue);
            sz = TextRenderer.MeasureText(lbl.Text, lbl.Font, sz, 
                                TextFormatFlags.WordBreak | TextFormatFlags.TextBoxControl);
            // Example: text wrapping to 3 lines of a 15 px font gives 45; empty text measures 0
            // and is raised to one line.
            int nH = sz.Height;
            if (nH < lbl.Font.Height)
            {
                nH = lbl.Font.Height;
            }
            // Vertical padding is added on top, so the label shows its full text.
            return nH + lbl.Padding.Vertical;
        }

        /// <summary>
        /// Set window size
        /// </summary>
        private void SetWinSizeProper()
        {
            
            try
            {
                // Grows the window only when the message needs more height than the label had; the
                // layout never shrinks here.
                int diff = 0;
                int beforeSize = lblMessage.Height;           

                // The label height is set from its current text, and diff is the growth.
                lblMessage.Height = CalcLabelHeight(lblMessage);
                diff = lblMessage.Height - beforeSize;

                // Only the sign-in layout is resized; the key panel keeps its size.
                if (g_strWindowType.Trim().ToLower() == "Login".ToLower())
                {
                    if (diff > 0)
                    {
                        lblNewSignup.Top = lblMessage.Bottom + 10;
                        btnLogin.Top = lblMessage.Bottom + 5;

                        // Example: label grows from 27 to 45 px, so diff is 18 and the window
                        // becomes 375x281, with the signup link and Login button moved below the
                        // message.
                        Size = new Size(375, 263 + diff);
                        panel_Login.Height = panel_Login.Height + diff;
                    }
                }
            }
            catch (Exception e)
            {
                objUtil.Write_Trace("Error in Login.SetWinSizeProper: " + e.Message);
            }
        }

        /// <summary>
        /// Reset window size
        /// </summary>
        private void ResetSetWinSizes()
        {
            try
            {
                // Measured with the old text before it is cleared, so the controls placed below
                // are positioned from that height.
                lblMessage.Height = CalcLabelHeight(lblMessage);
                if (g_strWindowType.Trim().ToLower() == "Login".ToLower())
                {                   
                    // The sign-in size returns to its base 375x263; the key panel returns to
                    // 375x395.
                    Size = new Size(375, 263);
                    lblNewSignup.Top = lblMessage.Bottom + 10;
                    btnLogin.Top = lblMessage.Bottom + 5;
                }
                else if (g_strWindowType.Trim().ToLower() == "PrivateKey".ToLower())
                {
                    Size = new Size(375, 395);
                }
                // The message is emptied and hidden last, after the layout is restored.
                lblMessage.Text = "";
                lblMessage.Visible = false;
            }
            catch (Exception e)
            {
                objUtil.Write_Trace("Error in Login.ResetSetWinSizes: " + e.Message);
            }
        }

        #region  MENU OPTION CLICK EVENT
        /// <summary>
        /// Send Error Report Click Event
        /// </summary>
        private void lblSendErrReportClick()
        {
            // Hides the window, then either starts the tray executable with "senderr" or, if the
            // preferences window is already open, sets WM_ERR_REP = "1" in the common INI.
            try
            {
                Application.DoEvents();
                this.Hide();
                Application.DoEvents();
                GlobalOperation GlobalOp = new GlobalOperation();
                // A result of 0 means no window with the preferences title exists.
                int iptr = FindWindow(null, UserDetails.strPrefWindow);
                string sExeName = UserDetails.strTrayExeName;
                if (iptr == 0)
                {
                    if (File.Exists(GlobalOp.sEXEPath + sExeName))
                    {
                        Application.DoEvents();
                        // The tray executable is started only if it exists in the exe folder.
                        Process.Start(GlobalOp.sEXEPath + sExeName, @"senderr");
                        Application.DoEvents();
                    }
                }
                else
                {
                    IDComponent.Utility.Util objUtil = new IDComponent.Utility.Util(GlobalOp.sAppPath, GlobalOp.sEXEPath);
                    objUtil.WriteUserProfile(GlobalOp.sAppPath + IBCOMMON + Path.DirectorySeparatorChar, IBWINIDRIVEINI, ELMERAIDRIVE, "WM_ERR_REP", "1");
                    Application.DoEvents();
                }
            }
            catch (Exception e)
            {
                objUtil.Write_Trace("Error in Login.lblSendErrReport_Click: " + e.Message);
                this.Hide();
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Account Settings Click Event
        /// </summary>
        /// <param name="ignored">
        /// Thread pool state
        /// </param>
        private void Click_AccountSettings(object ignored)
        {
            // Runs on a thread-pool thread queued from Labels_MouseUp, so it touches no controls;
            // it only chooses a server, posts a request and opens a browser link.
            GlobalOperation GlobalOp = new GlobalOperation();
            string strData = "";
            bool bProxy = false;
            string strServerName = "";
            //  Via Hosted User
            try
            {
                // Default server and parameters come from resources, with the current username
                // appended to the parameters.
                string sIBServer = ResourceDictionary.Resources.GetResource("Server");
                string sIBServerParam = ResourceDictionary.Resources.GetResource("ServerParameters") + GlobalOp.sUsername;
                // Types 3 and 4 may override the server with SERVERNAME from the user's INI.
                if (UserDetails.IDRIVEAPPLICATION == 3 || UserDetails.IDRIVEAPPLICATION == 4)
                {
                    objUtil.ReadUserProfile(GlobalOp.sAppPath + IBCOMMON + @"\" + GlobalOp.sUsername + @"\", 
                                            IBWINSERVERINI, ELMERAIDRIVE, @"SERVERNAME", ref strServerName);
                    // Non-rsync users use the stored server, except that one specific stored name
                    // is mapped to a fixed alternate host.
                    if (! string.IsNullOrEmpty(strServerName))
                    {
                        if(!UserDetails.GetUserDetailsObj().bIsRsyncUser)
                        {
                            if (strServerName.ToLower() == "www.elmera.com")                            
                                sIBServer = "www2.elmera.com";                            
                            else                            
                                sIBServer = strServerName;                            
                        }
                        else
                        {
                            // Rsync users always use a fixed host and the rsync parameter set.
                            sIBServer = "www.elmera.com";
                            sIBServerParam = ResourceDictionary.Resources.GetResource("ServerParametersrsync") + GlobalOp.sUsername;
                        }
                    }
                    else
                    {
                        // With no stored server, the HomeLink page opens and the request is
                        // skipped.
                        if (ResourceDictionary.Resources.GetResource("HomeLink").Length > 0)
                        {
                            Process.Start(ResourceDictionary.Resources.GetResource("HomeLink"));
                            return;
                        }
                    }
                }
                // Proxy status is read just before the request.
                bProxy = GlobalOp.GetProxyStatus();                
                IDComponent.Connect.HttpConnect objConnect = new IDComponent.Connect.HttpConnect(LOCALPATH, FILEPATHNAME);
                // Posts the URL-encoded password with op_type=account; a failed request opens
                // HomeLink.
                if (objConnect.ExecutePost(sIBServer, sIBServerParam, @"pwd=" + HttpUtility.UrlEncode(GlobalOp.sPassword) + @"&op_type=account", bProxy, "POST", out strData))
                {
                    // Only leading and trailing CR/LF are trimmed before the "SUCCESS:" check.
                    strData = strData.Trim(new char[] { '\n', '\r' });
                    if (strData.Contains("SUCCESS:"))
                    {
                        strData = strData.Replace("SUCCESS:", "");
                        if (!UserDetails.GetUserDetailsObj().bIsRsyncUser)
                        {
                            if (ResourceDictionary.Resources.GetResource("SuccessLink").Length > 0)
                            {
                                if (UserDetails.IDRIVEAPPLICATION == 4)
                                    Process.Start("https://" + sIBServer + ResourceDictionary.Resources.GetResource("SuccessLink") + strData);
                                else if (UserDetails.IDRIVEAPPLICATION == 1)
                                    Process.Start(ResourceDictionary.Resources.GetResource("SuccessLink") + strData);
                            }
                        }
                        else if (ResourceDictionary.Resources.GetResource("SuccessLinkrsync").Length > 0)
                            Process.Start(ResourceDictionary.Resources.GetResource("SuccessLinkrsync") + strData);
                    }
                    else
                    {
                        // A reply without "SUCCESS:" opens the home page.
                        Process.Start(ResourceDictionary.Resources.GetResource("HomeLink"));
                    }
                }
                else
                {
                    Process.Start(ResourceDictionary.Resources.GetResource("HomeLink"));
                }               
            }
            catch (Exception e)
            {
                objUtil.Write_Trace("Error in Login.Click_AccountSettings: " + e.Message);
            }
        }

        /// <summary>
        /// Preferences Click Event
        /// </summary>
        private void lblPreferencesClick()
        {
            // Hides the window, then either starts the tray executable or signals the already-open
            // preferences window.
            try
            {
                Application.DoEvents();
                this.Hide();
                Application.DoEvents();
                GlobalOperation GlobalOp = new GlobalOperation();
                // No window with that title means preferences are not open yet.
                int iptr = FindWindow(null, UserDetails.strPrefWindow);
                string sExeName = UserDetails.strTrayExeName;
                if (iptr == 0)
                {
                    if (File.Exists(GlobalOp.sEXEPath + sExeName))
                    {
                        Process.Start(GlobalOp.sEXEPath + sExeName);
                    }
                }
                else
                {
                    IDComponent.Utility.Util objUtil = new IDComponent.Utility.Util(GlobalOp.sAppPath, GlobalOp.sEXEPath);
                    // The INI flag is written before the message is sent. This path adds a second
                    // separator after the common folder name.
                    objUtil.WriteUserProfile(GlobalOp.sAppPath + IBCOMMON + Path.DirectorySeparatorChar +
                                             Path.DirectorySeparatorChar, IBWINIDRIVEINI, ELMERAIDRIVE, "WM_PREF", "1");
                    // WM_PREF goes to the existing window, which is then raised with
                    // SetForegroundWindow.
                    SendMessage(iptr, WM_PREF, 0, 0);
                    Login.SetForegroundWindow(iptr);
                    Application.DoEvents();
                }
            }
            catch (Exception e)
            {
                objUtil.Write_Trace("Error in Login.lblPreferences_Click: " + e.Message);
            }
        }

        #endregion

        #endregion

        #region Others
        private void Login_VisibleChanged(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// For test validation
        /// </summary>
        /// <param name="strUserNameParam">
        /// User name
        /// </param>
        /// <param name="strPasswordParam">
        /// User password
        /// </param>
        /// <param name="bRememberMe">
        /// User remember me
        /// </param>
        public void setLoginDetails(string strUserNameParam, string strPasswordParam, bool bRememberMe)
        {
            // Pre-fills the sign-in fields for callers; the account name also goes into
            // strPvtUserName, so the key panel works without a fresh ConnectServer.
            try
            {
                textBox_Username.Text = strUserNameParam;
                strPvtUserName = strUserNameParam;
                textBox_Password.Text = strPasswordParam;
                checkBox_RememberMe.Checked = bRememberMe;
                // This overload always clears bAutoLogin, so an email in the name box goes through
                // the lookup on the next Login_Click.
                bAutoLogin = false;
            }
            catch (Exception e)
            {
                objUtil.Write_Trace("Error in Login.setLoginDetails: " + e.Message);
            }

        }

        /// <summary>
        /// For test validation
        /// </summary>
        /// <param name="strUserNameParam">
        /// User name
        /// </param>
        /// <param name="strPasswordParam">
        /// User password
        /// </param>
        /// <param name="bRememberMe">
        /// User remember me
        /// </param>
        public void setLoginDetails(string strUserNameParam, string strPasswordParam, bool bRememberMe, bool bAutoLoginParam)
        {
            try
            {
                textBox_Username.Text = strUserNameParam;
                strPvtUserName = strUserNameParam;
                textBox_Password.Text = strPasswordParam;
                checkBox_RememberMe.Checked = bRememberMe;
                // bAutoLoginParam true makes the next Login_Click treat the name as already
                // resolved and skip the email lookup.
                bAutoLogin = bAutoLoginParam;
            }
            catch (Exception e)
            {
                objUtil.Write_Trace("Error in Login.setLoginDetails: " + e.Message);
            }
        }

        /// <summary>
        /// Move cursor to textBox_Username 
        /// </summary>
        private void Login_Activated(object sender, EventArgs e)
        {
            try
            {
                // Focus goes to the name box each time the window is activated.
                textBox_Username.Focus();
                Application.DoEvents();
            }
            catch (Exception e2)
            {
                objUtil.Write_Trace("Error in Login.Login_Activated: " + e2.Message);
            }
        }

        private void lblMessage_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Dispatches on phrases in the message text, checked in this order: Preferences, two
            // site names, "Click here", then "Contact" with "re-activate". These match the phrases
            // Login_Click linked.
            try
            {
                GlobalOperation Glb = new GlobalOperation();
                if (lblMessage.Text.Contains("Preferences"))
                {
                    int iptr = FindWindow(null, UserDetails.strPrefWindow);                    
                    // With no preferences window open, the tray executable starts with "proxytab";
                    // otherwise the proxy flag is written and WM_PREF_PROXY sent.
                    if (iptr == 0)
                    {
                        Process.Start(Glb.sEXEPath + UserDetails.strTrayExeName, "proxytab");
                    }
                    else
                    {
                        IDComponent.Utility.Util objUtil = new Util(Glb.sAppPath, Glb.sEXEPath);
                        objUtil.WriteUserProfile(Glb.sAppPath + IBCOMMON + @"\", IBWINIDRIVEINI, ELMERAIDRIVE, "WM_PREF_PROXY", "1");
                        SendMessage(iptr, WM_PREF_PROXY, 0, 0);
                    }
                }                
                else if (lblMessage.Text.Contains("www.brivedor.com"))
                {
                    string sParam = "http://www.brivedor.com/index.html";
                    Process.Start(sParam);
                }
                else if (lblMessage.Text.Contains("www.elmera.com"))
                {
                    string sParam = "http://www.elmera.com/index.html";
                    Process.Start(sParam);
                }
                else if (lblMessage.Text.Contains("Click here"))
                {
                    string sParam = "http://www.brivedor.com/downloads/BriveDorSetup.exe";                                                                                
                    Process.Start(sParam);
                }
                else if (lblMessage.Text.Contains("Contact") && lblMessage.Text.Contains("re-activate"))
                {
                    // The re-activate link uses strPvtUserName when set, else the typed name.
                    if (string.IsNullOrEmpty(strPvtUserName))
                    {
                        Process.Start(ResourceDictionary.Resources.GetResource("ReActivateLink") + textBox_Username.Text.Trim());
                    }
                    else
                    {
                        Process.Start(ResourceDictionary.Resources.GetResource("ReActivateLink") + strPvtUserName.Trim());
                    }
                }
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Login.lblMessage_LinkClicked: " + ex.Message);
            }
            
        }

        private void textBox_Password_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Spaces are suppressed in the password box.
                if (e.KeyCode == Keys.Space)
                {
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                }
                // Ctrl+V is blocked, and the box emptied, when the clipboard holds more than 255
                // characters.
                if (e.Control && e.KeyCode == Keys.V)
                {
                    if (Clipboard.ContainsText() && Clipboard.GetText().Length > 255)
                    {
                        e.Handled = true;
                        e.SuppressKeyPress = true;                        
                        UserControls.MessageBoxForm.Show("Password cannot exceed more than 255 characters.", "", UserControls.MessageBoxFormButtons.OK);
                        textBox_Password.Text = "";
                    }
                }
                // Ctrl+A selects the whole password.
                if (e.Control && e.KeyCode == Keys.A)
                {
                    textBox_Password.SelectAll();
                }
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Login.textBox_Password_KeyDown: " + ex.Message);
            }
        }

        /// <summary>
        /// Used by both Paste context menus; it pastes only text of 255 characters or fewer and
        /// shows a message otherwise.
        /// </summary>
        private void PasswordPaste(TextBox textbox)
        {
            string strText = "";
            try
            {
                
                if (Clipboard.ContainsText())
                {
                    strText = Clipboard.GetText();
                    if (strText.Length <= 255)
                    {
                        // The colour is set to black before pasting, so placeholder grey does not
                        // stay.
                        textbox.ForeColor = Color.Black;
                        textbox.Paste();
                    }
                    else
                    {
                        // The over-length message is chosen by the box's Name, so renaming
                        // textBox_Password changes which message appears.
                        if (textbox.Name == "textBox_Password")
                        {
                            UserControls.MessageBoxForm.Show("Password cannot exceed more than 255 characters.", "", UserControls.MessageBoxFormButtons.OK);
                        }
                        else
                        {
                            UserControls.MessageBoxForm.Show("Private encryption key cannot exceed more than 255 characters.", "", UserControls.MessageBoxFormButtons.OK);
                        }
                    }
                }
            }
            catch (Exception e2)
            {
                objUtil.Write_Trace("Error in PasswordPaste: " + e2.Message);
            }
        }

        /// <summary>
        /// loading Privatekey screen 
        /// </summary>
        public void LoadPrivateKeyScreen()
        {
            // Same layout as Login_Click's case 1: the key panel asking for an existing key once,
            // with no confirmation.
            try
            {
                Size = new Size(375, 395);
                textBox_PvtKeyCnf.Visible = false;
                rbPrivateKey.Enabled = true;
                rbDefaultKey.Enabled = false;
                rbPrivateKey.Checked = true;
                btnContinue.Location = new Point(textBox_PvtKey.Right - btnContinue.Width, textBox_PvtKey.Top + 38);
                panel_Login.Visible = false;
                panel_PrivateKey.Visible = true;
                // Called after the controls are set; given "", it skips its own private branch and
                // so keeps the settings above.
                InitialPanelSettings("PrivateKey", "");
                panel_DisConnect.Visible = false;
                textBox_PvtKey.Focus();
                panel_DisConnect.Visible = false;
                panel_PrivateKey.Location = new Point(4, 35);
                cmbUserNames.Visible = false;
                cmbUserNames.Items.Clear();
                cmbUserNames.Text = "";
            }
            catch (Exception e)
            {
                objUtil.Write_Trace("Error in Login.LoadPrivateKeyScreen: " + e.Message);
            }
        }

        /// <summary>
        /// TextBox Key Press event
        /// </summary>
        /// <param name="sender">
        /// Sender instance
        /// </param>
        /// <param name="e">
        /// Event arguments
        /// </param>
        private void textBox_PvtKeyCnf_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                textBox_PvtKeyCnf.ForeColor = Color.Black;
                Application.DoEvents();
                // Typing in the confirm box clears its placeholder; ForeColor is made black first.
                if (textBox_PvtKeyCnf.Text == "Confirm Encryption Key")
                {
                    textBox_PvtKeyCnf.Text = "";
                }
                Application.DoEvents();
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Login.textBox_PvtKeyCnf_KeyPress: " + ex.Message);
            }
        }



        /// <summary>
        /// Speed test
        /// </summary>
        /// <param name="sType">
        /// Test type
        /// </param>
        private void SpeedTest(string sType)
        {
            // Runs the speed test on the UI thread and shows its result message.
            string strMessage = "";
            // The progress label is shown at the start and hidden at the end; an exception leaves
            // it visible.
            lblBWTestProgress.Visible = true;
            IDComponent.Utility.TORBETORGlobals objUtil = new IDComponent.Utility.TORBETORGlobals();

            GlobalOperation GlobalOp = new GlobalOperation();
            IDComponent.Utility.Util objUtil1 = new IDComponent.Utility.Util(GlobalOp.sAppPath, GlobalOp.sEXEPath);
            string strKeyStatus = "";
            try
            {
                //  Get message              
                Main_UI objUI = (Main_UI)Application.OpenForms["Main_UI"];
                // A "0" terminate file is written through Main_UI before the test starts.
                objUI.WriteTerminateFile("BWTest_term.txt", "0");
                
                EVSBWTest BWTest = new EVSBWTest();                
                // cont_BWTest blocks until it returns its message.
                strMessage = BWTest.cont_BWTest(sType.ToLower());
                // Nothing is shown for an empty message, for "BW in Progress", or when no user is
                // logged in.
                if (strMessage != "" && strMessage != "BW in Progress" && UserDetails.GetUserDetailsObj().bLogedin)
                {
                    Application.DoEvents();
                    this.Hide();
                    Application.DoEvents();
                    // LastIndexOf > 0 requires the phrase after the first character, so a message
                    // starting with it is not treated as a key failure.
                    if (strMessage.ToLower().LastIndexOf("encryption key verification has failed") > 0)
                    {
                        Application.DoEvents();
                        // A new Login form is created for the key screen, separate from this
                        // window.
                        Login Obj = new Login();
                        UserControls.MessageBoxForm.Show(strMessage, "", UserControls.MessageBoxFormButtons.OK);
                        // StatusKey chooses the remember flag passed to the key screen: "1", empty
                        // or null pass true, "0" passes false.
                        objUtil1.ReadUserProfile(GlobalOp.sLogPath + IBCOMMON + Path.DirectorySeparatorChar, IBWINIDRIVEINI, ELMERAIDRIVE, "StatusKey", ref strKeyStatus);
                        if (strKeyStatus == @"1" || strKeyStatus == "" || strKeyStatus == null)
                        {
                            objUI.ShowPrivateKeyScreen(Obj, GlobalOp.sUsername, GlobalOp.sPassword, true, true);
                        }
                        else if (strKeyStatus == @"0")
                        {
                            objUI.ShowPrivateKeyScreen(Obj, GlobalOp.sUsername, GlobalOp.sPassword, false, true);
                        }
                        Application.DoEvents();
                    }
                    else
                    {
                        Application.DoEvents();
                        if (UserDetails.GetUserDetailsObj().bLogedin)
                        {
                            UserControls.MessageBoxForm.Show(strMessage, "", UserControls.MessageBoxFormButtons.OK);
                            Application.DoEvents();
                        }
                    }
                }
                // Progress label is hidden after the message handling finishes.
                lblBWTestProgress.Visible = false;
            }
            catch (Exception e)
            {
                objUtil1.Write_Trace("Error in Login.SpeedTest: " + e.Message);
            }
        }

        /// <summary>
        /// Show / Hide speed test
        /// </summary>
        private void pic_ShowBWClick()
        {            
            // Rsync users cannot open the speed-test options; bBWTest tracks whether they are
            // shown.
            try
            {
                if (Client.Utility.UserDetails.GetUserDetailsObj().bIsRsyncUser)
                    return;
                // Each call flips the Upload and Download labels between shown and hidden.
                if (!bBWTest)
                {
                    lblBWUpRate.Visible = true;
                    lblBWDnRate.Visible = true;
                    bBWTest = true;
                }
                else
                {
                    lblBWUpRate.Visible = false;
                    lblBWDnRate.Visible = false;
                    bBWTest = false;
                }
            }
            catch (Exception e)
            {
                objUtil.Write_Trace("Error in Login.pic_ShowBW_Click: " + e.Message);
            }
        }

        /// <summary>
        /// Radio Button "Default Key" click
        /// </summary>
        /// <param name="sender">
        /// Sender instance
        /// </param>
        /// <param name="e">
        /// Event arguments
        /// </param>
        private void rbDefaultKey_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Switching options clears both key boxes, so a typed key never carries over to
                // the other option.
                textBox_PvtKey.Text = "";
                textBox_PvtKeyCnf.Text = "";
                // The two radio handlers fire together when the choice changes; both set the
                // boxes' Enabled to the same value.
                if (rbDefaultKey.Checked)
                {
                    textBox_PvtKey.Enabled = false;
                    textBox_PvtKeyCnf.Enabled = false;
                }
                else
                {
                    textBox_PvtKey.Enabled = true;
                    textBox_PvtKeyCnf.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Login.rbDefaultKey_CheckedChanged: " + ex.Message);
            }
        }

        /// <summary>
        /// Radio Button "Private Key" click
        /// </summary>
        /// <param name="sender">
        /// Sender instance
        /// </param>
        /// <param name="e">
        /// Event arguments
        /// </param>
        private void rbPrivateKey_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Clears both key boxes as well, matching rbDefaultKey_CheckedChanged.
                textBox_PvtKey.Text = "";
                textBox_PvtKeyCnf.Text = "";
                if (rbPrivateKey.Checked)
                {
                    textBox_PvtKey.Enabled = true;
                    textBox_PvtKeyCnf.Enabled = true;
                }
                else
                {
                    textBox_PvtKey.Enabled = false;
                    textBox_PvtKeyCnf.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Login.rbPrivateKey_CheckedChanged: " + ex.Message);
            }
        }        

        /// <summary>
        /// For remember me tool tip
        /// </summary>
        /// <param name="sender">
        /// Sender instance
        /// </param>
        /// <param name="e">
        /// Event arguments
        /// </param>
        private void checkBox_RememberMe_MouseHover(object sender, EventArgs e)
        {
            // The tooltip is set again on each hover.
            try
            {
                toolTips.SetToolTip(checkBox_RememberMe, "Remember Me and Reconnect on Login");
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Login.checkBox_RememberMe_MouseHover: " + ex.Message);
            }
        }

        /// <summary>
        /// For close tool tip
        /// </summary>
        /// <param name="sender">
        /// Sender instance
        /// </param>
        /// <param name="e">
        /// Event arguments
        /// </param>
        private void pict_close_MouseHover(object sender, EventArgs e)
        {
            // Same approach as the remember-me tooltip.
            try
            {
                toolTips.SetToolTip(pict_close, @"Close");
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Login.pict_close_MouseHover: " + ex.Message);
            }
        }        
        
        #region Mouse Event
        /// <summary>
        /// For username "Ctrl + A"
        /// </summary>
        /// <param name="sender">
        /// Sender instance
        /// </param>
        /// <param name="e">
        /// Event arguments
        /// </param>
        private void textBox_Username_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Ctrl+A selects all text in the name box.
                if (e.Control && e.KeyCode == Keys.A)
                {
                    textBox_Username.SelectAll();
                }
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Login.textBox_Username_KeyDown: " + ex.Message);
            }
        }

        /// <summary>
        /// Label Mouse hover
        /// </summary>
        /// <param name="sender">
        /// Sender instance
        /// </param>
        /// <param name="e">
        /// Event mouse arguments
        /// </param>
        private void Labels_MouseHover(object sender, System.EventArgs e)
        {
            // Hover colour for the link-style labels; a sender that is not a Label makes the
            // as-cast null and lands in the catch.
            try
            {
                (sender as Label).ForeColor = Color.FromArgb(106, 159, 197);
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Login.Labels_MouseHover: " + ex.Message);
            }
        }

        /// <summary>
        /// Label Mouse leave
        /// </summary>
        /// <param name="sender">
        /// Sender instance
        /// </param>
        /// <param name="e">
        /// Event mouse arguments
        /// </param>
        private void Labels_MouseLeave(object sender, System.EventArgs e)
        {
            // Leave restores the normal link colour, the same one MouseUp uses.
            try
            {
                (sender as Label).ForeColor = Color.FromArgb(0, 113, 188);
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Login.Labels_MouseLeave: " + ex.Message);
            }
        }

        /// <summary>
        /// Label Mouse down
        /// </summary>
        /// <param name="sender">
        /// Sender instance
        /// </param>
        /// <param name="e">
        /// Event mouse arguments
        /// </param>
        private void Labels_MouseDown(object sender, MouseEventArgs e)
        {
            // Pressed colour is darker than the hover colour.
            try
            {
                (sender as Label).ForeColor = Color.FromArgb(0, 66, 109);
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Login.Labels_MouseDown: " + ex.Message);
            }
        }

        /// <summary>
        /// Label Mouse Up
        /// </summary>
        /// <param name="sender">
        /// Sender instance
        /// </param>
        /// <param name="e">
        /// Event mouse arguments
        /// </param>
        private void Labels_MouseUp(object sender, MouseEventArgs e)
        {
            // Restores the normal colour, then acts on left-button releases only.
            try
            {
                (sender as Label).ForeColor = Color.FromArgb(0, 113, 188);
                if (e.Button == MouseButtons.Left)
                {
                    // Dispatch relies on each label's exact display text, so changing a label's
                    // Text silently disables its action.
                    switch ((sender as Label).Text)
                    {
                        case "Signup for a new account":
                            string retDefSignupURL;
                            // The product sign-up link is used when set, otherwise the SignupLink
                            // resource.
                            retDefSignupURL = Util.ProductSignUpLink;
                            if(string.IsNullOrEmpty(retDefSignupURL))
                                retDefSignupURL = ResourceDictionary.Resources.GetResource("SignupLink");
                            Process.Start(retDefSignupURL);
                            break;
                        case "Forgot password?":
                            Process.Start(ResourceDictionary.Resources.GetResource("ForgotPasswordLink"));
                            break;
                        case "Online Help":
                            Application.DoEvents();
                            this.Hide();
                            Application.DoEvents();
                            // Help opens only when both the help base URL and the page resource
                            // are non-empty.
                            if (!string.IsNullOrEmpty(ResourceDictionary.Resources.GetResource("HelpDefaultLink")) && !string.IsNullOrEmpty(Util.HelpURL))
                            {
                                Process.Start(Util.HelpURL + ResourceDictionary.Resources.GetResource("HelpDefaultLink"));
                            }
                            break;
                        case "Send Error Report":
                            lblSendErrReportClick();
                            break;
                        case "Account Settings":
                            Application.DoEvents();
                            this.Hide();
                            Application.DoEvents();                            
                            // Account settings run on a thread-pool thread after the window hides,
                            // so the network call does not block the UI.
                            ThreadPool.QueueUserWorkItem(Click_AccountSettings);
                            break;
                        case "Preferences":
                            lblPreferencesClick();
                            break;
                        case "Bandwidth Test":
                            pic_ShowBWClick();
                            break;
                        // The label text is lowercased and passed as the test type.
                        case "Download":
                            SpeedTest(@"Download".ToLower());
                            break;
                        case "Upload":
                            SpeedTest(@"Upload".ToLower());
                            break;
                        //Ignore the Connecting label click
                        default:
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Login.Labels_MouseUp: " + ex.Message);
            }
        }
        #endregion
       
        #region Button Mouse Event

        /// <summary>
        /// Login Button Mouse Hover
        /// </summary>
        /// <param name="sender">
        /// Sender instance
        /// </param>
        /// <param name="e">
        /// Mouse event argument
        /// </param>
        private void btnLogin_MouseHover(object sender, System.EventArgs e)
        {
            // Also wired to btnContinue's hover, which is why the sender is used instead of
            // btnLogin.
            try
            {
                (sender as Button).Image = Backup.Properties.Resources.ide_btn_small_ovr;
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Login.btnLogin_MouseHover: " + ex.Message);
            }
        }

        /// <summary>
        /// Login Button Mouse Leave
        /// </summary>
        /// <param name="sender">
        /// Sender instance
        /// </param>
        /// <param name="e">
        /// Mouse event argument
        /// </param>
        private void btnLogin_MouseLeave(object sender, EventArgs e)
        {
            // Shared with btnContinue like the hover handler.
            try
            {
                (sender as Button).Image = Backup.Properties.Resources.ide_btn_small_nor;
            }
            catch(Exception e2)
            {
                objUtil.Write_Trace("Error in Login.btnLogin_MouseLeave: " + e2.Message);
            }
        }

        /// <summary>
        /// Login Button Mouse Down
        /// </summary>
        /// <param name="sender">
        /// Sender instance
        /// </param>
        /// <param name="e">
        /// Mouse event argument
        /// </param>
        private void btnLogin_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                // Pressed image; MouseUp restores the normal one.
                btnLogin.Image = Backup.Properties.Resources.ide_btn_small_clk;
            }
            catch(Exception e1)
            {
                objUtil.Write_Trace("Error in Login.btnLogin_MouseDown: " + e1.Message);
            }
        }

        /// <summary>
        /// Login Button Mouse Up
        /// </summary>
        /// <param name="sender">
        /// Sender instance
        /// </param>
        /// <param name="e">
        /// Mouse event argument
        /// </param>
        private void btnLogin_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                btnLogin.Image = Backup.Properties.Resources.ide_btn_small_nor;
            }
            catch(Exception e1)
            {
                objUtil.Write_Trace("Error in Login.btnLogin_MouseUp: " + e1.Message);
            }
        }

        #endregion
        
        /// <summary>
        /// Check whether a support file exists
        /// </summary>
        /// <returns>
        /// true - support file found
        /// false - otherwise
        /// </returns>
        public bool ProceedWithOperation()
        {
            // Returns true if the support marker file exists in any of four places: under
            // FILEPATHNAME or LOCALPATH, directly or in the common folder. SetUserDetails uses
            // true to keep the web helper from starting.
            try
            {
                if(File.Exists(FILEPATHNAME + SUPPORT_FILE) ||                
                    File.Exists(FILEPATHNAME + IBCOMMON + @"\" + SUPPORT_FILE) || 
                    File.Exists(LOCALPATH + SUPPORT_FILE)||
                    File.Exists(LOCALPATH + IBCOMMON + @"\" + SUPPORT_FILE))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                objUtil.Write_Trace("Error in Login.ProceedWithOperation: " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// Click to checkBox_RememberMe
        /// </summary>
        /// <param name="sender">
        /// Sender instance
        /// </param>
        /// <param name="e">
        /// Event mouse arguments
        /// </param>
        private void checkBox_RememberMe_Click(object sender, EventArgs e)
        {
            GlobalOperation GlobalOp = new GlobalOperation();
            IDComponent.Utility.Util objUtil = new IDComponent.Utility.Util(GlobalOp.sLogPath, GlobalOp.sEXEPath);
            try
            {
                // Unchecking writes StatusKey "0" at once; checking writes nothing until
                // SetUserDetails stores "1" at the next login.
                if (!checkBox_RememberMe.Checked)
                {
                    objUtil.WriteUserProfile(GlobalOp.sLogPath + IBCOMMON + @"\", IBWINIDRIVEINI, ELMERAIDRIVE, @"StatusKey", "0");
                }
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Login.checkBox_RememberMe_Click: " + ex.Message);
            }
        }
       
        /// <summary>
        /// Close icon Mouse up event
        /// </summary>
        /// <param name="sender">
        /// Sender instance
        /// </param>
        /// <param name="e">
        /// Event arguments
        /// </param>
        private void pict_close_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                // Left button only.
                if (e.Button == MouseButtons.Left)
                {
                    // Before login, closing asks to quit the whole application; after login it
                    // only hides.
                    if (!UserDetails.GetUserDetailsObj().bLogedin)
                    {
                        DialogResult dlg = UserControls.MessageBoxForm.Show("Login is not successful. Would you like to quit the application?", "", UserControls.MessageBoxFormButtons.YesNo);
                        if (dlg == DialogResult.Yes)
                        {
                            Application.Exit();
                        }
                    }
                    else
                    {
                        this.Hide();
                    }
                }
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Login.pict_close_MouseUp: " + ex.Message);
            }
        }

        /// <summary>
        /// Disconnect picture Mouse Up
        /// </summary>
        /// <param name="sender">
        /// Sender instance
        /// </param>
        /// <param name="e">
        /// Event mouse arguments
        /// </param>
        private void pictDisconnect_MouseUp(object sender, MouseEventArgs e)
        {
            // Logs the user out after settling running operations, then rebuilds the sign-in panel
            // and pre-fills it when remember-me is on.
            string strRemMe = "";
            string strUser = "";
            string strEmailUserName = "";
            string strPassword = "";
           
            GlobalOperation GlobalOp = new GlobalOperation();
            IDComponent.Utility.Util objUtil = new IDComponent.Utility.Util(GlobalOp.sLogPath, GlobalOp.sEXEPath);
            try
            {
                // bAutoLogin is cleared so the next login does a fresh email lookup.
                bAutoLogin = false;
                if (e.Button == MouseButtons.Left)
                {
                    Main_UI objUI = (Main_UI)Application.OpenForms["Main_UI"];
                   
                    //  Ensure is there any operation
                    if (!(Main_UI.m_OperComplete.IsReindexingComplete))
                    {
                        // Reindexing asks for confirmation; Yes writes "2" to
                        // terminate_reindex.txt in the IDTEMP folder, No cancels the disconnect.
                        DialogResult dlg = UserControls.MessageBoxForm.Show("This action will stop the reindexing operation which is currently in progress. Would you like to proceed?", "", UserControls.MessageBoxFormButtons.YesNo);
                        if (dlg == DialogResult.Yes)
                        {
                            objUtil.WriteFile(GlobalOp.sAppPath + @"IDTEMP\", "terminate_reindex.txt", "2", Encoding.Unicode);
                        }
                        else
                        {
                            return;
                        }
                    }
                    //  Terminate restore
                    if (Main_UI.bRestoreIsRunning || Main_UI.bBackupIsRunning)
                    {
                        // The window hides while backup or restore is stopped; if stopping fails
                        // it stays hidden and the disconnect is cancelled.
                        Hide();
                        if (!objUI.TerminateAllOperations())
                        {
                            return;
                        }
                        Show();                    
                    }
                    // An unfinished operation also cancels the disconnect, leaving the window
                    // hidden.
                    if (!objUI.CheckforOperationComplete())
                    {
                        this.Hide();
                        return;
                    }
                    
                    // Empty values with both flags false: UserDetails is cleared, no INI is
                    // written and no helper starts.
                    SetUserDetails("", "", "", false, false);
                    UserDetails.GetUserDetailsObj().bDeviceList = false;                     
                    // Writes Loggedin "0" and disables the main window's controls.
                    SetLogin(false);
                    objUI.SetUserName("Login to your account");
                    panel_DisConnect.Visible = false;
                    panel_PrivateKey.Visible = false;

                    lblConnecting.Visible = false;
                    pictConnecting.Visible = false;

                    panel_Login.Visible = true;
                    // Rebuilds the sign-in layout and sets the base size before the window is
                    // placed next to the main window.
                    InitialPanelSettings("Login", "");
                    panel_Login.Location = new Point(10, 17);
                    Size = new Size(375, 263);
                    objUI.LoginLocation(this);

                    // Pre-fill happens only for StatusKey exactly "1", unlike Login_Load, which
                    // also accepts an empty value.
                    objUtil.ReadUserProfile(GlobalOp.sLogPath + IBCOMMON + @"\", IBWINIDRIVEINI, ELMERAIDRIVE, @"StatusKey", ref strRemMe);
                    if (strRemMe == "1")
                    {
                        strEmailUserName = "";
                        objUtil.ReadUserProfile(GlobalOp.sLogPath + IBCOMMON + @"\", IBWINIDRIVEINI, ELMERAIDRIVE, @"EmailUserName", ref strEmailUserName);

                        strUser = "";
                        objUtil.ReadUserProfile(GlobalOp.sLogPath + IBCOMMON + @"\", IBWINIDRIVEINI, ELMERAIDRIVE, @"UserName", ref strUser);

                        // The saved email is preferred for display; without one the plain account
                        // name is shown.
                        if (strEmailUserName.Trim() == "")
                            strEmailUserName = strUser;

                        // The password file is always found through UserName, even when an email
                        // is displayed.
                        objUtil.Read_File(GlobalOp.sLogPath + IBCOMMON + @"\" + strUser.Trim() + @"\", strUser.Trim() + ".txt", ref strPassword);
                        strPassword = Util.DecryptPwd(strPassword);

                        textBox_Username.Text = strEmailUserName;
                        textBox_Password.Text = strPassword;
                        // An email in the box keeps any existing combo list and selects by the box
                        // text; a plain name clears the combo.
                        if (textBox_Username.Text.Contains('@'))
                        {
                            bAutoLogin = false;
                            if (cmbUserNames.Items.Count > 0)
                                cmbUserNames.Text = textBox_Username.Text;
                        }
                        else
                        {
                            cmbUserNames.Items.Clear();
                            cmbUserNames.Text = "";
                        }
                        
                    }

                    // The main window's local tree view is cleared last.
                    objUI.ClearLocalTreeView();
                }
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Login.pictDisconnect_MouseUp: " + ex.Message);
            }
        }
        
        /// <summary>
        /// Show / Hide speed test picture
        /// </summary>
        /// <param name="sender">
        /// Sender instance
        /// </param>
        /// <param name="e">
        /// Event mouse arguments
        /// </param>
        private void pic_ShowBW_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                // Left button only, then the speed-test options toggle.
                if (e.Button == MouseButtons.Left)
                {
                    pic_ShowBWClick();
                }
            }
            catch(Exception e1)
            {
                objUtil.Write_Trace("Error in Login.pic_ShowBW_MouseUp: " + e1.Message);
            }
        }

        /// <summary>
        /// Login click interface
        /// </summary>
        /// <param name="sender">
        /// Sender instance
        /// </param>
        /// <param name="e">
        /// Event arguments
        /// </param>
        private void btnLogin_Click(object sender, EventArgs e)
        {
            try
            {
                // The button is disabled during Login_Click because that method pumps messages
                // while it waits; a second click could otherwise start a nested login.
                btnLogin.Enabled = false;
                Login_Click(LoginSource.FROM_LOGIN_BUTTON);
                btnLogin.Enabled = true;
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Login.btnLogin_Click: " + ex.Message);
            }
        }

        private void mnu_Paste_Click(object sender, EventArgs e)
        {
            // Context-menu paste for the password box, limited to 255 characters by PasswordPaste.
            PasswordPaste(textBox_Password);
        }

        private void mnu_pvtPaste_Click(object sender, EventArgs e)
        {
            // Same for the key box.
            PasswordPaste(textBox_PvtKey);
        }

        private void pictHelp_Click(object sender, EventArgs e)
        {
            try
            {
                // Help opens only when both the help base URL and the LoginLink page are set.
                if (!string.IsNullOrEmpty(ResourceDictionary.Resources.GetResource("LoginLink")) && !string.IsNullOrEmpty(Util.HelpURL))
                {
                    Process.Start(Util.HelpURL + ResourceDictionary.Resources.GetResource("LoginLink"));
                }
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Login.pictHelp_Click: " + ex.Message);
            }
        }

        private void pictHelp_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                // Icon state changes ignore errors silently.
                pictHelp.Image = Backup.Properties.Resources.ide_ico_helpsm_clk;
            }
            catch
            { }
        }

        private void pictHelp_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                pictHelp.Image = Backup.Properties.Resources.ide_ico_helpsm_nor;
            }
            catch
            { }
        }

        private void pictHelp_MouseHover(object sender, EventArgs e)
        {
            try
            {
                pictHelp.Image = Backup.Properties.Resources.ide_ico_helpsm_ovr;
            }
            catch
            { }
        }

        private void pictHelp_MouseLeave(object sender, EventArgs e)
        {
            try
            {
                pictHelp.Image = Backup.Properties.Resources.ide_ico_helpsm_nor;
            }
            catch
            { }
        }

        /// <summary>
        /// Resolves an email to its account list like ConnectServer, but without messages. Returns
        /// true for plain names, single results and lists; false for invalid addresses, empty
        /// replies, error replies or exceptions.
        /// </summary>
        private bool GetAssociatedUsername(string sUserName)
        {
            string strEmailUserName = string.Empty;
            string strServerUname = string.Empty;
            try
            {
                // A name without '@' needs no lookup and returns true at once.
                if (sUserName.Contains('@'))
                {
                    if (!ValidateMailId(sUserName))
                    {                        
                        return false;
                    }
                    else
                    {
                        strEmailUserName = "";

                        // Same pattern as in ConnectServer: HTTP on a worker thread, polled every
                        // 2 ms with message pumping.
                        Thread thmail = new Thread(() =>
                        {
                            ExecutePost(sUserName.Trim());
                        });
                        thmail.Start();
                        do
                        {
                            Thread.Sleep(2);
                            Application.DoEvents();
                        } while (thmail.IsAlive);

                        // The response is read only after the worker ends.
                        strEmailUserName = m_EmailUserName;

                        if (string.IsNullOrEmpty(strEmailUserName))
                        {
                            return false;
                        }

                        if (strEmailUserName.ToLower().Contains("invalid characters in email"))
                        {
                            return false;
                        }


                        strEmailUserName = strEmailUserName.Replace("\n", "").Trim();
                        strEmailUserName = strEmailUserName.Replace("\r", "").Trim();
                        // Error, not-found and too-many-rows replies all return false here.
                        if (strEmailUserName.ToLower().StartsWith("error: ") || strEmailUserName.Trim().ToLower().Contains("not found") 
                            || strEmailUserName.Trim().ToLower().Contains("too many rows"))
                        {
                            if (strEmailUserName.Trim().ToLower().Contains("not found"))
                            {
                                strEmailUserName = string.Empty;
                                return false;
                            }
                            else if (strEmailUserName.Trim().ToLower().Contains("too many rows"))
                            {
                                strEmailUserName = string.Empty;
                                return false;
                            }
                            else
                            {
                                return false;
                            }
                        }

                        // Same acceptance rule as ConnectServer: types 3 and 4 need the "success:"
                        // prefix, types 1 and 2 accept any non-empty reply.
                        if ((!string.IsNullOrEmpty(strEmailUserName) && strEmailUserName.ToLower().StartsWith("success:")) 
                            && (UserDetails.IDRIVEAPPLICATION == 4 || UserDetails.IDRIVEAPPLICATION == 3)
                            || (!string.IsNullOrEmpty(strEmailUserName) && (UserDetails.IDRIVEAPPLICATION == 1 || UserDetails.IDRIVEAPPLICATION == 2)))
                        {
                            strEmailUserName = strEmailUserName.Replace("Success:", "");
                            strEmailUserName = strEmailUserName.Trim();

                            string[] sUserNames = new[] { "\r", "\n", " " };
                            string[] sResult = strEmailUserName.Split(sUserNames, StringSplitOptions.RemoveEmptyEntries);
                            // Unlike ConnectServer, every token is listed with its suffix intact,
                            // cancelled accounts included.
                            if (sResult.Length > 1 && !strEmailUserName.ToLower().Contains("invalid characters in email")) // If the login details contain more than 1 user.
                            {
                                cmbUserNames.Items.Clear();
                                cmbUserNames.Text = "";
                                foreach (string sUser in sResult)
                                {
                                    // Tokens are added unchanged, for example "alice:active".
                                    cmbUserNames.Items.Add(sUser);
                                }
                                
                                cmbUserNames.Text = cmbUserNames.Items[0].ToString();
                                cmbUserNames.Top = textBox_Username.Top;
                                cmbUserNames.Visible = true;
                                // A list is shown over the name box and the method reports
                                // success, leaving the choice to the user.
                                return true;
                            }
                        }
                    }
                }
                else
                {
                    // Plain account names go straight through.
                    return true;
                }
                return true;
            }
            catch (Exception)
            {                
                // Any exception counts as failure, with nothing logged.
                return false;
            }
        }

        #endregion

       
       
    }
}
