/*
 * Shows a borderless dialog that takes a username, email, contact number, optional ticket number
 * and message, and posts them as a support report together with diagnostic text gathered from the
 * machine. The constructor resolves resource keys and data paths, and the Load handler fills the
 * fields from saved profile values. Both must have run before Send, because every profile and
 * trace path is built from LOCALPATH, IBCOMMON and strUserName. btnSend_Click validates the input,
 * saves the email and contact number, and starts a BackgroundWorker with a four-string array. The
 * worker builds the report from GetSystemSettings, trace files and locale details and calls
 * SendReport; RunWorkerCompleted then uses its result to hide the form or show an error.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Web;

using IDComponent;
using IDComponent.Common;
using IDComponent.Connect;
using IDComponent.AppResource;
using IDComponent.Utility;
using System.Drawing.Drawing2D;
using System.IO;

namespace BackupTray
{
    public partial class SendErrorReport : Form
    {
        #region Settings

        /// <summary>
        /// LCTYPE passed to GetLocaleInfo to get the decimal separator, one of the locale fields
        /// GetSystemRegionalInfo writes into the report.
        /// </summary>
        private const uint LOCALE_SYSTEM_DEFAULT = 0x0400;
        private const uint LOCALE_SDECIMAL = 14;

        /// <summary>
        /// The language type.
        /// </summary>
        public const int LOCALE_ILANGUAGE = 1;
        /// <summary>
        /// The language type.
        /// </summary>
        public const int LOCALE_SLANGUAGE = 2;
        /// <summary>
        /// The language type.
        /// </summary>
        public const int LOCALE_SENGLANGUAGE = 0x1001;
        /// <summary>
        /// The language type.
        /// </summary>
        public const int LOCALE_SABBREVLANGNAME = 3;
        /// <summary>
        /// The language type.
        /// </summary>
        public const int LOCALE_SNATIVELANGNAME = 4;
        /// <summary>
        /// The format type.
        /// </summary>
        public const int LOCALE_STHOUSAND = 15;
        /// <summary>
        /// The format date.
        /// </summary>
        public const int LOCALE_SDATE = 29;
        /// <summary>
        /// The format date.
        /// </summary>
        public const int LOCALE_STIME = 30;
        /// <summary>
        /// The format date.
        /// </summary>
        public const int LOCALE_SSHORTDATE = 31;
        /// <summary>
        /// The format date.
        /// </summary>
        public const int LOCALE_SLONGDATE = 32;
        /// <summary>
        /// The format date.
        /// </summary>
        public const int LOCALE_STIMEFORMAT = 0x1003;
        /// <summary>
        /// The Country information.
        /// </summary>
        public const int LOCALE_ICOUNTRY = 5;
        /// <summary>
        /// The Country information.
        /// </summary>
        public const int LOCALE_SCOUNTRY = 6;
        /// <summary>
        /// The Country information.
        /// </summary>
        public const int LOCALE_SENGCOUNTRY = 0x1002;
        /// <summary>
        /// The Country information.
        /// </summary>
        public const int LOCALE_SABBREVCTRYNAME = 7;
        /// <summary>
        /// The Country information.
        /// </summary>
        public const int LOCALE_SNATIVECTRYNAME = 8;
        /// <summary>
        /// The GEO id information
        /// </summary>
        public const int LOCALE_IGEOID = 91;

        /// <summary>
        /// The Windows API constant for sending left mouse button down.
        /// </summary>
        public const int WM_NCLBUTTONDOWN = 0xA1;
        /// <summary>
        /// The caption to form during moving the form.
        /// </summary>
        public const int HT_CAPTION = 0x2;

        /// <summary>
        /// Values of OSVERSIONINFOEX.wProductType, plus the small-business bit of wSuiteMask, that
        /// GetOSProductType tests.
        /// </summary>
        private const int VER_NT_WORKSTATION = 1;
        private const int VER_NT_DOMAIN_CONTROLLER = 2;
        private const int VER_NT_SERVER = 3;
        private const int VER_SUITE_SMALLBUSINESS = 1;
        #endregion


        #region variables
        /// <summary>
        /// Local data folder root. When it comes from the executable folder it ends with a
        /// separator. Every profile, session and trace path in this form starts here except the
        /// SharePoint trace.
        /// </summary>
        private string LOCALPATH = String.Empty;
        /// <summary>
        /// Second data folder root. It is passed to Util together with LOCALPATH, and the
        /// SharePoint trace is the only file looked up under it here.
        /// </summary>
        private string FILEPATHNAME = String.Empty;
        /// <summary>
        /// Product label placed at the start of the mail subject in btnSend_Click.
        /// </summary>
        private string strPortable = String.Empty;
        private string strPortablePath = String.Empty;
        /// <summary>
        /// Numeric application id parsed from the "Id" resource. DoWork attaches the schedule data
        /// file only when it equals BackupOnly or OBM.
        /// </summary>
        private int IDRIVEAPPLICATION;
        private string IBCOMMON = String.Empty;
        private string IBWINSERVERINI = String.Empty;
        private string IBWINIDRIVEINI = String.Empty;
        private string ELMERAIDRIVE = String.Empty;
        private string SCHDATAFILE = String.Empty;

        /// <summary>
        /// Runs report assembly and posting off the UI thread. It is created and wired in the
        /// constructor and started by btnSend_Click.
        /// </summary>
        private BackgroundWorker bgSendErrorReport;
        /// <summary>
        /// Username read from the shared profile in the Load handler. It names the per-user folder
        /// that holds the saved email, contact number, quota and used space, and when it is
        /// non-empty it locks the username box.
        /// </summary>
        string strUserName = String.Empty;

        private Util objUtil;
        /// <summary>
        /// Caller hint passed to the constructor. The Load handler compares it with "FromMain" to
        /// choose between centred and bottom-right placement.
        /// </summary>
        private string g_strFrmTrayOrMain = string.Empty;

        System.Resources.ResourceManager resourceManager = Properties.Resources.ResourceManager;

        #endregion

        /// <summary>
        /// Reads every resource key and path before creating Util and the worker. An exception in
        /// an earlier step, such as a non-numeric "Id" resource in Int16.Parse, ends the
        /// constructor in its catch with objUtil and bgSendErrorReport still unset.
        /// </summary>
        public SendErrorReport(string strFrmTrayOrMain)
        {
            try
            {
                // Must run first, because the icon assignment below replaces the icon the designer
                // loads from resources.
                InitializeComponent();

                //Set the icon for this form
                this.Icon = Properties.Resources.form_icon;

                IBWINSERVERINI = ResourceDictionary.Resources.GetResource("IBWINSERVERINI");
                IBWINIDRIVEINI = ResourceDictionary.Resources.GetResource("IBWINIDRIVEINI");
                ELMERAIDRIVE = ResourceDictionary.Resources.GetResource("ELMERAIDRIVE");
                IBCOMMON = ResourceDictionary.Resources.GetResource("IBCOMMON");
                IDRIVEAPPLICATION = Int16.Parse(ResourceDictionary.Resources.GetResource("Id"));
                SCHDATAFILE = ResourceDictionary.Resources.GetResource("schDataFile");

                // Spaces are removed and case is folded before comparing, so spacing and case
                // variants of that one product name still match. For that product the label comes
                // from Util.ProductName instead of the "StrPortable" resource.
                if (Util.ProductName.Trim().Replace(" ", "").ToLower().Equals("evnoniabackup"))
                {
                    strPortable = Util.ProductName;
                }
                else
                {
                    strPortable = ResourceDictionary.Resources.GetResource("StrPortable");
                }
                strPortablePath = ResourceDictionary.Resources.GetResource("StrPortablePath");
                //To get LocalAppData path for windows and AppData path for Linux & Mac.
                LOCALPATH = FILEPATHNAME = String.Empty;
                // To Read LocalPath & AppPath from Applictaion paths ini file.
                FileReadWrite objRW = new FileReadWrite();
                // Both paths are passed by ref after being reset to empty, so an empty result can
                // be detected by the checks below.
                objRW.GetLocalandAppDataPath(ref LOCALPATH, ref FILEPATHNAME);
                // An empty result falls back to the executable's folder plus a backslash; for
                // C:\App\tray.exe that gives C:\App\. Concatenations such as LOCALPATH + IBCOMMON
                // + "\\" therefore still form a valid path.
                if (String.IsNullOrEmpty(LOCALPATH))
                {
                    LOCALPATH = Path.GetDirectoryName(Application.ExecutablePath) + "\\";
                }
                if (String.IsNullOrEmpty(FILEPATHNAME))
                {
                    FILEPATHNAME = Path.GetDirectoryName(Application.ExecutablePath) + "\\";
                }

                objUtil = new Util(LOCALPATH, FILEPATHNAME);
                this.g_strFrmTrayOrMain = strFrmTrayOrMain;
                
                //Below code is used to create the Temp directory.
                //If the Directory is not exists then only we need to create the Folder.
                if (Directory.Exists(LOCALPATH + IBCOMMON + "\\") == false)
                {
                    // Later profile reads, profile writes and trace lookups all use this common
                    // folder, so it is created when absent.
                    Directory.CreateDirectory(LOCALPATH + IBCOMMON + "\\");
                }

                // Handlers are attached only once, here. btnSend_Click just starts the worker, so
                // a second report reuses the same wiring.
                bgSendErrorReport = new BackgroundWorker();
                bgSendErrorReport.DoWork += new DoWorkEventHandler(bgSendErrorReport_DoWork);
                bgSendErrorReport.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgSendErrorReport_RunWorkerCompleted);
            }
            catch (Exception ex)
            {

            }
        }
        #region Round Edges

        /// <summary>
        /// Fills a rectangle with rounded corners, then outlines it. The bounds first shrink on
        /// every side by the pen width rounded up, so the stroke stays inside the given area: with
        /// a 1-pixel pen, (-1,-1,598,487) becomes (0,0,596,485). CornerRadius is used as the width
        /// and height of each corner arc's ellipse, so it acts as a diameter.
        /// </summary>
        private void DrawRoundedRectangle(Graphics gfx, Rectangle Bounds, int CornerRadius, Pen DrawPen, Color FillColor)
        {
            try
            {
                int strokeOffset = Convert.ToInt32(Math.Ceiling(DrawPen.Width));
                Bounds = Rectangle.Inflate(Bounds, -strokeOffset, -strokeOffset);
                DrawPen.StartCap = DrawPen.EndCap = System.Drawing.Drawing2D.LineCap.Round;
                GraphicsPath gfxPath = new GraphicsPath();

                // The arcs run clockwise from the top-left corner, starting at 180 degrees, and
                // CloseAllFigures joins their ends with the straight edges.
                gfxPath.AddArc(Bounds.X, Bounds.Y, CornerRadius, CornerRadius, 180, 90);
                gfxPath.AddArc(Bounds.X + Bounds.Width - CornerRadius, Bounds.Y, CornerRadius, CornerRadius, 270, 90);
                gfxPath.AddArc(Bounds.X + Bounds.Width - CornerRadius, Bounds.Y + Bounds.Height - CornerRadius, CornerRadius, CornerRadius, 0, 90);
                gfxPath.AddArc(Bounds.X, Bounds.Y + Bounds.Height - CornerRadius, CornerRadius, CornerRadius, 90, 90);
                gfxPath.CloseAllFigures();
                gfx.FillPath(new SolidBrush(FillColor), gfxPath);
                gfx.DrawPath(DrawPen, gfxPath);
            }
            catch (Exception Ex)
            {
                this.objUtil.Write_Trace("Error in SendErrorReport.DrawRoundedRectangle: " + Ex.Message);
            }
        }
        
        #endregion

        #region PaintBackground
        /// <summary>
        /// Paints the whole background itself because the form has no border. It draws a vertical
        /// gradient over the client area, a one-pixel outline on the form's edge and a filled band
        /// near the top.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {//inorder to have a constant height gradient bg
            try
            {
                Rectangle bgClientRectangle = new Rectangle(0, 0, this.ClientRectangle.Width, this.ClientRectangle.Height);

                Rectangle borderBottom = new Rectangle(0, this.Height - 1, this.Width, 1);
                Rectangle borderLeft = new Rectangle(0, 0, 1, this.Height);
                Rectangle borderTop = new Rectangle(0, 0, this.Width, 1);
                Rectangle borderRight = new Rectangle(this.Width - 1, 0, 1, this.Height);

                // LinearGradientBrush rejects a rectangle of zero width or height, so the gradient
                // fill is skipped whenever the client area is empty.
                if (bgClientRectangle.Width > 0 && bgClientRectangle.Height > 0)
                {
                    // The gradient runs from near white at the top to light blue at the bottom.
                    LinearGradientBrush bgBrush = new LinearGradientBrush(bgClientRectangle, Color.FromArgb(255, 251, 253, 254), Color.FromArgb(255, 210, 226, 238), LinearGradientMode.Vertical);

                    e.Graphics.FillRectangle(bgBrush, bgClientRectangle);
                }

                Graphics g = e.Graphics;
                // The rectangle starts one pixel outside the form. After DrawRoundedRectangle
                // shrinks it by the 1-pixel pen, the outline lands exactly on the form's outer
                // edge.
                Rectangle rect = new Rectangle(-1, -1, this.Width + 1, this.Height + 1);
                Pen strokePen = new Pen(Color.FromArgb(120, 150, 166));
                Graphics tmpGraph = this.CreateGraphics();

                DrawRoundedRectangle(g, rect, 1, strokePen, Color.Transparent);

                // This band is 6 pixels high at y=60. The shrink step moves it to y=61 with a
                // height of 4, and it is filled and outlined in the same blue, giving a stripe
                // below the title label.
                rect = new Rectangle(-1, 60, this.Width + 1, 6);
                strokePen = new Pen(Color.FromArgb(146, 192, 222));
                DrawRoundedRectangle(g, rect, 1, strokePen, (Color.FromArgb(146, 192, 222)));

                strokePen.Dispose();
                tmpGraph.Dispose();
            }
            catch (Exception Ex)
            {
                this.objUtil.Write_Trace("Error in SendErrorReport.OnPaintBackground: " + Ex.Message);
            }
        }
        #endregion

        /// <summary>
        /// Used by the drag handler to send a non-client mouse message to this window.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);

        [DllImportAttribute("user32.dll")]
        public static extern bool ReleaseCapture();

        /// <summary>
        /// These two supply the locale ids for GetSystemRegionalInfo: the system default language
        /// id for the code page section and the user default locale otherwise.
        /// </summary>
        [DllImport("kernel32.dll")]
        private static extern ushort GetSystemDefaultLangID();

        [DllImport("kernel32.dll")]
        private static extern ushort GetUserDefaultLCID();

        #region Moving the form
        /// <summary>
        /// To move the UI panels
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SendErrorReport_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                // Releasing mouse capture first lets Windows take over. The message then reports a
                // left-button press on the caption (HT_CAPTION), which starts a normal window move
                // for this borderless form. It runs for any mouse button, since e.Button is not
                // checked.
                ReleaseCapture();
                SendMessage(this.Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
            }
            catch (Exception Ex)
            {
                this.objUtil.Write_Trace("Error in SendErrorReport.SendErrorReport_MouseDown: " + Ex.Message);
            }
        }
        #endregion

        #region Accepting Only Numbers for Contact
        /// <summary>
        /// Only Numbers in Text Box Contact 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        private void textBox_ContactNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Setting Handled to true drops the key. Digits, control characters such as
                // Backspace, and the symbols ( ) - + / \ pass, so "(12)345-678" can be typed while
                // letters and spaces are discarded. Char.IsDigit also accepts non-ASCII decimal
                // digits.
                e.Handled = !(Char.IsDigit(e.KeyChar) || char.IsControl(e.KeyChar) || e.KeyChar.Equals('(') || e.KeyChar.Equals(')') || e.KeyChar.Equals('-') || e.KeyChar.Equals('+') || e.KeyChar.Equals('/') || e.KeyChar.Equals('\\'));
            }
            catch (Exception Ex)
            {
                this.objUtil.Write_Trace("Error in SendErrorReport.textBox_ContactNo_KeyPress: " + Ex.Message);
            }
        }
        #endregion

        #region Button : Send
        /// <summary>
        /// To do the indent of buttons 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSend_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                // Only the left button swaps in the pressed image. MouseUp restores the normal
                // image the same way, and MouseHover and MouseLeave handle the hover state.
                if (e.Button == MouseButtons.Left)
                {
                    this.btnSend.Image = Properties.Resources.ide_btn_small_clk;
                }
            }
            catch (Exception Ex)
            {
                this.objUtil.Write_Trace("Error in SendErrorReport.btnSend_MouseDown: " + Ex.Message);
            }
        }

        /// <summary>
        /// To do the primal indent condit ion of the buttons 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSend_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Left)
                {
                    this.btnSend.Image = Properties.Resources.ide_btn_small_nor;
                }
            }
            catch (Exception Ex)
            {
                this.objUtil.Write_Trace("Error in SendErrorReport.btnSend_MouseUp: " + Ex.Message);
            }
        }
        #endregion
		
		/// <summary>
        /// To Verify Whether Email Id contains @ and . present in between then it is ok
        /// </summary>
        /// <param name="strMailId"></param>
        /// <returns>Boolean</returns>

        private Boolean ValidateMailId(string strMailId)
        {
            int iIndex = 0;
            string strTemp = string.Empty;

            try
            {
                iIndex = strMailId.IndexOf('@');
                if (iIndex <= 0)
                {
                    return false;
                }

                if (iIndex + 1 == strMailId.Length)
                {
                    return false;
                }

                strTemp = strMailId.Substring(iIndex + 1, 1);

                if (strTemp == ".")
                {
                    return false;
                }

                strTemp = strMailId.Substring(iIndex + 1);

                if (!strTemp.Contains("."))
                {
                    return false;
                }

                return true;
            }
            catch (Exception Ex)
            {
                // A null argument throws in IndexOf and ends here, so the method returns false.
                this.objUtil.Write_Trace("Error in SendErrorReport.ValidateMailId: " + Ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Checks run in order and stop at the first failure, which sets the red label text, shows
        /// the label and moves focus to the field at fault. It returns true only when the email is
        /// non-blank and passes ValidateMailId and the message is non-blank. The ticket, contact
        /// and username fields are not checked.
        /// </summary>
        private Boolean ValidateLogMail()
        {
            try
            {
                if (String.IsNullOrEmpty(textBox_EmailId.Text.Trim()))
                {
                    lblErrorMessage.Text = "Enter your email address";
                    lblErrorMessage.Visible = true;
                    textBox_EmailId.Focus();
                    return false;
                }
                if (!ValidateMailId(textBox_EmailId.Text.Trim()))
                {
                    lblErrorMessage.Text = "Enter a valid email address.";
                    lblErrorMessage.Visible = true;
                    textBox_EmailId.Focus();
                    return false;
                }
                if (String.IsNullOrEmpty(textBox_Message.Text.Trim()))
                {
                    lblErrorMessage.Text = "Enter your feedback / query. ";
                    lblErrorMessage.Visible = true;
                    textBox_Message.Focus();
                    return false;
                }
                return true;
            }
            catch (Exception objEx)
            {
                this.objUtil.Write_Trace("Error in SendErrorReport.ValidateLogMail: " + objEx.Message);
                return false;
            }
        }

        /// <summary>
        /// Builds a form-encoded body and posts it through HttpConnect, returning the bool that
        /// ExecutePost reports; the response text is not examined. Semicolons in the recipient list
        /// become commas first, so "a;b" is sent as "a,b".
        /// </summary>
        private Boolean SendReport(string strToEmailId, string strFromEmailId, string strSubject, string strContent)
        {
            string strPostData = String.Empty;
            string strServerResponse = String.Empty;

            try
            {
                strToEmailId = strToEmailId.Replace(";", ",");
                // Each value is URL-encoded, so '&', '=' or line breaks in the report text cannot
                // split the fields; for example, "A & B" is sent as "A+%26+B".
                strPostData = "EMAIL=" + HttpUtility.UrlEncode(strToEmailId);
                strPostData = strPostData + "&SUBJECT=" + HttpUtility.UrlEncode(strSubject);
                strPostData = strPostData + "&CONTENT=" + HttpUtility.UrlEncode(strContent);
                strPostData = strPostData + "&user_email=" + HttpUtility.UrlEncode(strFromEmailId);

                HttpConnect objHConnect = new HttpConnect(LOCALPATH, LOCALPATH);
                if (objHConnect.ExecutePost("webdav.backup-upload.example", "/cgi-bin/Notify_unicode?", strPostData, false, "POST", out strServerResponse))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception objEmail)
            {
                objUtil.Write_Trace("Error in SendErrorReport.SendEmail: " + objEmail.Message);
                return false;
            }
        }

        /// <summary>
        /// Raised on the UI thread once DoWork returns, even after an exception inside it, so the
        /// cursor and the Send button are always restored here. After a sent report the form is
        /// hidden, not closed; after a failed one it stays open and says so.
        /// </summary>
        private void bgSendErrorReport_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                this.Cursor = Cursors.Default;
                this.btnSend.Enabled = true;
                // Result stays null when DoWork's catch has swallowed an exception. The type test
                // therefore sends that case to the failure message, along with an explicit false.
                if (e.Result is bool && (bool)e.Result)
                {
                    this.Hide();
                }
                else
                {
                    lblErrorMessage.Text = "The report could not be sent. Check your connection and try again.";
                    lblErrorMessage.Visible = true;
                }
                
            }
            catch (Exception Ex)
            {
                objUtil.Write_Trace("Error in SendErrorReport.bgSendErrorReport_RunWorkerCompleted: " + Ex.Message.ToString());
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Runs on the worker thread and reads the array in the order btnSend_Click builds it: [0]
        /// email, [1] contact number, [2] subject, [3] message text. The local variable names do
        /// not follow that order.
        /// </summary>
        private void bgSendErrorReport_DoWork(object sender, DoWorkEventArgs e)
        {
            string strTempLogFilePath = string.Empty;
            string strCompleteLogFilePath = string.Empty;
            string strToEmailId = string.Empty;
            string strMailSubject = string.Empty;
            string strMailMessage = string.Empty;
            string strRegionalInfo = string.Empty;
            string strErrormessage = string.Empty;
            string strResponse = string.Empty;
            string strSysInfo = string.Empty;
            string strPackageInBytes = String.Empty;
            string strFile = string.Empty;

            try
            {
                String[] strArg = (String[])e.Argument;
                // If the constructor stopped before creating objUtil, it is created here from
                // whatever paths were set, because every step below uses it.
                if (this.objUtil == null)
                {
                    objUtil = new Util(LOCALPATH, FILEPATHNAME);
                }
                strToEmailId = strArg[0];
                strMailSubject = strArg[1];
                strMailMessage = strArg[2];
                strSysInfo = strArg[3];

                // GetSystemSettings returns a header with {0} and {1} placeholders, which Format
                // fills with the email and the contact number; the user's message follows after a
                // newline. If GetSystemSettings failed it returns an empty string, and only the
                // message remains.
                strErrormessage = string.Format(GetSystemSettings(), strToEmailId, strMailSubject) + '\n' + strSysInfo;
                // The session log path is read from the shared profile file, not the per-user
                // folder. When it names an existing file, that log is appended under a dashed
                // heading.
                objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "SessionFile", ref strFile);
                if (File.Exists(strFile))
                {
                    strErrormessage += string.Format("\n\n----------{0}LogFile----------------", Util.ProductName);
                    //Get the Log File 
                    strErrormessage = strErrormessage + '\n' + objUtil.ReadLogFile(@strFile, '\n', 20480, 2);
                }

                // Each optional trace below is appended only if its file exists, after its own
                // dashed heading, so a missing file simply leaves its section out.
                if (File.Exists(LOCALPATH + "\\" + IBCOMMON + "\\TraceFile.txt"))
                {
                    strErrormessage += string.Format("\n\n----------{0}TraceFile--------------", Util.ProductName);
                    strErrormessage = strErrormessage + '\n' + objUtil.ReadLogFile(LOCALPATH + "\\" + IBCOMMON + "\\TraceFile.txt", '\n', 20480, 2);
                }

                if (File.Exists(LOCALPATH + "\\" + IBCOMMON + "\\" + SCHDATAFILE))
                {
                    // The schedule data file is included only for the BackupOnly and OBM
                    // application ids. It is read whole with File.ReadAllText rather than through
                    // ReadLogFile.
                    if (IDRIVEAPPLICATION == (int)enumApplication.BackupOnly || IDRIVEAPPLICATION == (int)enumApplication.OBM)
                    {
                        strErrormessage += "\n\n----------ScheduleDataFile--------------";
                        strErrormessage = strErrormessage + '\n' + File.ReadAllText(LOCALPATH + "\\" + IBCOMMON + "\\" + SCHDATAFILE);
                    }
                }

                if (File.Exists(LOCALPATH + "\\" + IBCOMMON + "\\VSSTraceFile.txt"))
                {
                    strErrormessage += "\n\n----------Open file Backup Trace--------------";
                    //Get the Log File 
                    strErrormessage = strErrormessage + '\n' + objUtil.ReadLogFile(LOCALPATH + "\\" + IBCOMMON + "\\VSSTraceFile.txt", '\n', 20480, 1);
                }

                if (File.Exists(LOCALPATH + "\\" + IBCOMMON + "\\TraceLdb.txt"))
                {
                    strErrormessage += "\n\n----------Listing Trace--------------";
                    strErrormessage = strErrormessage + '\n' + objUtil.ReadLogFile(LOCALPATH + "\\" + IBCOMMON + "\\TraceLdb.txt", '\n', 20480, 1);
                }
                // The sync status uses strUserName from the Load handler, which stays empty when
                // no username was stored.
                if (objUtil.IsSyncEnabled(strUserName))
                {
                    strErrormessage += "Sync Express Status: Enabled\n";
                }
                else
                {
                    strErrormessage += "Sync Express Status: Disabled\n";
                }

                if (File.Exists(LOCALPATH + "\\" + IBCOMMON + "\\ExchangeVSS_Trace.txt"))
                {
                    strErrormessage += "\n\n----------ExchangeVSSTrace--------------";
                    strErrormessage = strErrormessage + '\n' + objUtil.ReadLogFile(LOCALPATH + "\\" + IBCOMMON + "\\ExchangeVSS_Trace.txt", '\n', 20480, 1);
                }

                if (File.Exists(LOCALPATH + "\\" + IBCOMMON + "\\ExchBackupTrace.txt"))
                {
                    strErrormessage += "\n\n----------ExchangeBackupTrace--------------";
                    strErrormessage = strErrormessage + '\n' + objUtil.ReadLogFile(LOCALPATH + "\\" + IBCOMMON + "\\ExchBackupTrace.txt", '\n', 20480, 1);
                }

                if (File.Exists(LOCALPATH + "\\" + IBCOMMON + "\\SQLBackupTraceFile.txt"))
                {
                    strErrormessage += "\n\n----------SQLBackupTraceFile--------------";
                    //Get the Log File 
                    strErrormessage = strErrormessage + '\n' + objUtil.ReadLogFile(LOCALPATH + "\\" + IBCOMMON + "\\SQLBackupTraceFile.txt", '\n', 20480, 1);
                }
                if (File.Exists(LOCALPATH + "\\" + IBCOMMON + "\\IBOracle\\LOGS\\backup_log.txt"))
                {
                    strErrormessage += "\n\n----------OracleBackupLog--------------";
                    //Get the Log File 
                    strErrormessage = strErrormessage + '\n' + objUtil.ReadLogFile(LOCALPATH + "\\" + IBCOMMON + "\\IBOracle\\LOGS\\backup_log.txt", '\n', 20480, 1);
                }

                if (File.Exists(LOCALPATH + "\\" + IBCOMMON + "\\sysbkptracefile.txt"))
                {
                    strErrormessage += "\n\n----------SystemStateBackupTrace--------------";
                    //Get the Log File 
                    strErrormessage = strErrormessage + '\n' + objUtil.ReadLogFile(LOCALPATH + "\\" + IBCOMMON + "\\sysbkptracefile.txt", '\n', 20480, 1);
                }

                // This trace is the only one looked up under FILEPATHNAME instead of LOCALPATH.
                if (File.Exists(FILEPATHNAME + "\\" + IBCOMMON + "\\IBShpTrace.txt"))
                {
                    strErrormessage += "\n\n----------SharePointTrace--------------";
                    //Get the Log File 
                    strErrormessage = strErrormessage + '\n' + objUtil.ReadLogFile(FILEPATHNAME + "\\" + IBCOMMON + "\\IBShpTrace.txt", '\n', 20480, 1);
                }

                strErrormessage += "\nStandards and format details:";
                // "Regional" makes GetSystemRegionalInfo use the user default locale. A result
                // that is empty or only whitespace is left out.
                strRegionalInfo = GetSystemRegionalInfo("Regional");
                if (!string.IsNullOrEmpty(strRegionalInfo.Trim()))
                {
                    strErrormessage = strErrormessage + '\n' + strRegionalInfo;
                }

                strErrormessage += "\n\nLanguage for non-Unicode programs:";
                // "CodePage" makes GetSystemRegionalInfo use the system default language id, shown
                // under the non-Unicode programs heading.
                strRegionalInfo = GetSystemRegionalInfo("CodePage");
                if (!string.IsNullOrEmpty(strRegionalInfo.Trim()))
                {
                    strErrormessage = strErrormessage + '\n' + strRegionalInfo;
                }

                strErrormessage = strErrormessage + "\n\n\nRelease Date : " + Util.GetReleaseDate();

                // The subject passed here is the third array element; the result of the post tells
                // RunWorkerCompleted whether to hide the dialog or to tell the user it failed.
                e.Result = SendReport("support@backup-support.example", textBox_EmailId.Text.Trim(), strMailMessage, strErrormessage);
            }
            catch (Exception Ex)
            {
                objUtil.Write_Trace("Error in SendErrorReport.bgSendErrorReport_DoWork: " + Ex.Message.ToString());
            }
        }
        #region Button : Send
        /// <summary>
        /// To check email Address and Message  
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSend_Click(object sender, EventArgs e)
        {
            try
            {
                string strMailSubject = String.Empty;
                string[] strArgument;

                // The label is hidden first so that text from an earlier attempt does not linger.
                // ValidateLogMail shows it again if a check fails.
                lblErrorMessage.Visible = false;

                if (!ValidateLogMail())
                {
                    return;
                }

                // With no ticket the subject is strPortable + " user feedback"; with ticket 12345
                // it becomes strPortable + " Ticket :12345".
                if (String.IsNullOrEmpty(textBox_TicketNo.Text.Trim()))
                {
                    strMailSubject = strPortable + " user feedback";
                }
                else
                {
                    strMailSubject = strPortable + " Ticket :" + textBox_TicketNo.Text.Trim();
                }

                // DoWork reads this array by position, so the order email, contact, subject,
                // message must stay as it is.
                strArgument = new string[] { textBox_EmailId.Text.Trim(), textBox_ContactNo.Text.Trim(), strMailSubject, textBox_Message.Text.Trim() };

                this.Cursor = Cursors.WaitCursor;

                lblErrorMessage.Text = "Sending the feedback report ...";
                lblErrorMessage.Visible = true;

                // A disabled Send button prevents a second click from calling RunWorkerAsync while
                // the worker is busy, which would throw. RunWorkerCompleted enables the button
                // again.
                this.btnSend.Enabled = false;

                // Email and contact number are saved to the per-user profile before the post, so
                // the Load handler restores them next time even if sending fails.
                objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + "\\" + strUserName + "\\", IBWINSERVERINI, ELMERAIDRIVE, "EmailSendErrRep", textBox_EmailId.Text.Trim());
                objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + "\\" + strUserName + "\\", IBWINSERVERINI, ELMERAIDRIVE, "ContactNoSendErrRep", textBox_ContactNo.Text.Trim());
                bgSendErrorReport.RunWorkerAsync(strArgument);
            }
            catch (Exception Ex)
            {
                objUtil.Write_Trace("Error in SendErrorReport.btnSend_Click: " + Ex.Message.ToString());
                this.Cursor = Cursors.Default;
            }
        }

        #endregion

        /// <summary>
        /// Get's the system regional info for given type.
        /// </summary>
        /// <param name="sInfoType">info type to be retrived.</param>
        /// <returns>returns the retrived info.</returns>
        private string GetSystemRegionalInfo(string sInfoType)
        {
            try
            {
                // Both sides are lowercased, so "codepage" in any case selects the system language
                // id; any other text selects the user locale.
                ushort id = 0;
                string returnStr = string.Empty; ;
                if (sInfoType.ToLower() == "CodePage".ToLower())
                {
                    id = GetSystemDefaultLangID();
                }
                else
                {
                    id = GetUserDefaultLCID();
                }

                // One 256-character buffer is reused for every query. Each call overwrites it, and
                // the call's return value says how much of it is valid.
                StringBuilder lpLCData = new StringBuilder(256);
                // LOCALE_ILANGUAGE yields the language id as hexadecimal digits, such as 0409.
                int result = GetLocaleInfo(id, LOCALE_ILANGUAGE, lpLCData, lpLCData.Capacity);
                if (result > 0)
                {
                    // GetLocaleInfo's count includes the terminating null, so result - 1
                    // characters are kept: a "." separator returns 2, and Substring(0, 1) yields
                    // ".". A failed query returns 0, and its line is skipped.
                    returnStr += "Locale ID: " + lpLCData.ToString().Substring(0, result - 1) + "\n";
                }

                result = GetLocaleInfo(id, LOCALE_SCOUNTRY, lpLCData, lpLCData.Capacity);
                if (result > 0)
                {
                    // Country and its abbreviation share one line, e.g. "Country: name  (abbr)",
                    // because this part ends with two spaces instead of a newline.
                    returnStr += "Country: " + lpLCData.ToString().Substring(0, result - 1) + "  ";
                }

                result = GetLocaleInfo(id, LOCALE_SABBREVCTRYNAME, lpLCData, lpLCData.Capacity);
                if (result > 0)
                {
                    returnStr += "(" + lpLCData.ToString().Substring(0, result - 1) + ")" + "\n";
                }

                result = GetLocaleInfo(id, LOCALE_SLANGUAGE, lpLCData, lpLCData.Capacity);
                if (result > 0)
                {
                    returnStr += "Language: " + lpLCData.ToString().Substring(0, result - 1) + "\n";
                }

                result = GetLocaleInfo(id, LOCALE_SDECIMAL, lpLCData, lpLCData.Capacity);
                if (result > 0)
                {
                    returnStr += "Decimal: " + lpLCData.ToString().Substring(0, result - 1) + "\n";

                }

                result = GetLocaleInfo(id, LOCALE_STHOUSAND, lpLCData, lpLCData.Capacity);
                if (result > 0)
                {
                    returnStr += "Thousands: " + lpLCData.ToString().Substring(0, result - 1) + "\n";

                }

                result = GetLocaleInfo(id, LOCALE_STIMEFORMAT, lpLCData, lpLCData.Capacity);
                if (result > 0)
                {
                    returnStr += "Time Format: " + lpLCData.ToString().Substring(0, result - 1) + "\n";

                }

                result = GetLocaleInfo(id, LOCALE_SSHORTDATE, lpLCData, lpLCData.Capacity);
                if (result > 0)
                {
                    // The short date format ends the text without a trailing newline; the caller
                    // adds the separators it needs.
                    returnStr += "Short Date: " + lpLCData.ToString().Substring(0, result - 1);

                }

                return returnStr;
            }
            catch (Exception Ex)
            {
                this.objUtil.Write_Trace("Error in SendErrorReport.GetSystemRegionalInfo: " + Ex.Message);
                return string.Empty;
            }
        }

        /// <summary>
        /// Get the locale information (locale id) which will give us detailed information on system languages, country, standards, and formats.
        /// </summary>
        /// <param name="Locale">unit32 Locale </param>
        /// <param name="LCType">unit32 LCType </param>
        /// <param name="lpLCData">stringbuilder as a ref.</param>
        /// <param name="cchData">Integer cchData value </param>
        /// <returns>returns the number of characters retrieved, or 0 on failure</returns>
        [DllImport("kernel32")]
        static extern int GetLocaleInfo(uint Locale, uint LCType, [Out] StringBuilder lpLCData, int cchData);

        /// <summary>
        /// To get OS producttype
        /// </summary>
        /// <returns></returns>
        public string GetOSProductType()
        {
            OSVERSIONINFOEX osVersionInfo;
            OperatingSystem os;
            string osProductType;
            try
            {
                osVersionInfo = new OSVERSIONINFOEX();
                os = Environment.OSVersion;
                // GetVersionEx needs the size field set to the struct size before the call. If the
                // call fails, the method returns an empty string.
                osVersionInfo.dwOSVersionInfoSize = Marshal.SizeOf(typeof(OSVERSIONINFOEX));
                if (!GetVersionEx(ref osVersionInfo))
                {
                    return string.Empty;
                }
                // wProductType 1 maps to "workstation", 2 to a domain controller and 3 to a
                // server, with an "sbs" prefix when the small-business suite bit is set. Any other
                // value gives an empty string.
                if (osVersionInfo.wProductType == VER_NT_WORKSTATION)
                {
                    osProductType = "workstation";
                }
                else if (osVersionInfo.wProductType == VER_NT_DOMAIN_CONTROLLER)
                {
                    if ((osVersionInfo.wSuiteMask & VER_SUITE_SMALLBUSINESS) == VER_SUITE_SMALLBUSINESS)
                    {
                        osProductType = "sbsdomaincontroller";
                    }
                    else
                    {
                        osProductType = "domaincontroller";
                    }

                }
                else if (osVersionInfo.wProductType == VER_NT_SERVER)
                {
                    if ((osVersionInfo.wSuiteMask & VER_SUITE_SMALLBUSINESS) == VER_SUITE_SMALLBUSINESS)
                    {
                        osProductType = "sbsserver";
                    }
                    else
                    {
                        osProductType = "server";
                    }
                }
                else
                {
                    osProductType = string.Empty;
                }
                return osProductType;
            }
            catch (Exception ex)
            {
                this.objUtil.Write_Trace("Error in SendErrorReport.GetOSProductType: " + ex.Message);
                return string.Empty;
            }
        }

        /// <summary>
        /// Sequential layout with CharSet.Auto matches the native OSVERSIONINFOEX on Unicode
        /// Windows, where szCSDVersion is an inline 128-character buffer. The field order must not
        /// change, because GetVersionEx fills the struct by position.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        private struct OSVERSIONINFOEX
        {
            public int dwOSVersionInfoSize;
            public int dwMajorVersion;
            public int dwMinorVersion;
            public int dwBuildNumber;
            public int dwPlatformId;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
            public string szCSDVersion;
            public short wServicePackMajor;
            public short wServicePackMinor;
            public short wSuiteMask;
            public byte wProductType;
            public byte wReserved;
        }
        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        private static extern bool GetVersionEx(ref OSVERSIONINFOEX osVersionInfo);

        /// <summary>
        /// To get System setting info
        /// </summary>
        /// <returns></returns>

        private String GetSystemSettings()
        {
            string strIEVersion = string.Empty;
            string strFrontOSVersion = string.Empty;
            string strOSBit = string.Empty;
            string strOSVersion = string.Empty;
            string strProxyuser = string.Empty;
            string strSystemSettings = string.Empty;
            string strUserQuota = string.Empty;
            string strUserSpace = string.Empty;
            string strVersioninfo = string.Empty;
            Object strIEversionfromregistry = null;
            try
            {
                // The IE version comes from HKLM, falling back to HKCU. If neither holds a value,
                // the browser line shows an empty version.
                strVersioninfo = Util.GetAppVersion();
                strIEversionfromregistry = Util.ReadFromRegistry("HKEY_LOCAL_MACHINE", @"SOFTWARE\Microsoft\Internet Explorer", "Version");
                if (strIEversionfromregistry != null)
                {
                    strIEVersion = strIEversionfromregistry.ToString();
                }
                else
                {
                    strIEversionfromregistry = Util.ReadFromRegistry("HKEY_CURRENT_USER", @"SOFTWARE\Microsoft\Internet Explorer", "Version");
                    if (strIEversionfromregistry != null)
                    {
                        strIEVersion = strIEversionfromregistry.ToString();
                    }
                }
                string productType = string.Empty;
                // The short name from Util.GetOSVersion selects the display name. For "Vista", "7"
                // and "8" the client and server releases share that name, so GetOSProductType
                // tells them apart; for example, "7" with a plain server product type gives
                // "Windows Server 2008 R2". Unknown values leave the name empty.
                switch (Util.GetOSVersion())
                {
                    case "XP":
                        strFrontOSVersion = "Microsoft Windows XP";
                        break;
                    case "2003":
                        strFrontOSVersion = "Microsoft Windows 2003";
                        break;
                    case "Vista":
                        productType = GetOSProductType().ToLower().Trim();
                        if (productType == "workstation")
                        {
                            strFrontOSVersion = "Microsoft Windows Vista";
                        }
                        else
                        {
                            strFrontOSVersion = "Windows Server 2008";
                        }
                        break;
                    case "2008":
                        strFrontOSVersion = "Microsoft Windows 2008";
                        break;
                    case "7":
                        productType = GetOSProductType().ToLower().Trim();
                        if (productType == "workstation")
                        {
                            strFrontOSVersion = "Microsoft Windows 7";
                        }
                        else if (productType == "sbsdomaincontroller" || productType == "sbsserver")
                        {
                            strFrontOSVersion = "Windows Server 2011 SBS";
                        }
                        else
                        {
                            strFrontOSVersion = "Windows Server 2008 R2";
                        }
                        break;
                    case "8":
                        productType = GetOSProductType().ToLower().Trim();
                        if (productType == "workstation")
                        {
                            strFrontOSVersion = "Microsoft Windows 8";
                        }
                        else
                        {
                            strFrontOSVersion = "Windows Server 2012";
                        }
                        break;
                    default:
                        strFrontOSVersion = String.Empty;
                        break;
                }
                strOSBit = Convert.ToString(Util.getOSArchitecture()).Trim() + " Bit";
                strOSVersion = Environment.OSVersion.Version.ToString().Trim();
                // GetProxyStatus's bool is shown as "Yes" or "No".
                strProxyuser = objUtil.GetProxyStatus() ? "Yes" : "No";
                objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + "\\" + strUserName + "\\", IBWINSERVERINI, ELMERAIDRIVE, "TQUOTA", ref strUserQuota);
                objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + "\\" + strUserName + "\\", IBWINSERVERINI, ELMERAIDRIVE, "USPACEBYTES", ref strUserSpace);

                // Empty quota or used-space values become "0" so that Convert.ToInt64 does not
                // throw on an empty string. A non-numeric value still throws, and the method then
                // returns an empty string.
                if (string.IsNullOrEmpty(strUserQuota))
                {
                    strUserQuota = "0";
                }
                strUserQuota = Util.FormatSize(Convert.ToInt64(strUserQuota));

                if (string.IsNullOrEmpty(strUserSpace))
                {
                    strUserSpace = "0";
                }
                strUserSpace = Util.FormatSize(Convert.ToInt64(strUserSpace));

                strSystemSettings = "<<< Feedback from " + Util.ProductName + " - version: " + strVersioninfo + ">>>\n";
                strSystemSettings += "Operating system:  " + strFrontOSVersion + " " + strOSBit + " - version: " + strOSVersion + "\n";
                strSystemSettings += "Browser: Internet Explorer version  " + strIEVersion + "\n";
                strSystemSettings += "Computer Name: " + objUtil.GetCompName(strUserName) + "\n";
                strSystemSettings += "Proxy server? " + strProxyuser + "\n";
                // The username is taken from the text box, not from strUserName, so a name typed
                // when none was stored still appears.
                strSystemSettings += String.Format("{0} Username", Util.ProductName) + ": " + textBox_UserName.Text.Trim() + "\n";
                strSystemSettings += "Total Quota: " + strUserQuota + "\n";
                strSystemSettings += "Used space: " + strUserSpace + "\n";
                // {0} and {1} are left unfilled here; bgSendErrorReport_DoWork formats this header
                // with the email and the contact number.
                strSystemSettings += "E-mail address: {0}\n";
                strSystemSettings += "Contact phone number: {1}\n";
                strSystemSettings += "Technical issues/comments/suggestions:\n\n";

                return strSystemSettings;
            }
            catch (Exception ex)
            {
                this.objUtil.Write_Trace("Error in SendErrorReport.GetSystemSettings: " + ex.Message);
                return string.Empty;
            }
        }

        #region Close
        /// <summary>
        /// To close the window of Send Error Report
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pic_Close_Click(object sender, EventArgs e)
        {
            try
            {
                // Close ends the form, unlike the Hide used after a successful send.
                this.Close();
            }
            catch (Exception Ex)
            {
                this.objUtil.Write_Trace("Error in SendErrorReport.pic_Close_Click: " + Ex.Message);
            }
        }
        #endregion


        private void SendErrorReport_Load(object sender, EventArgs e)
        {
            string strEmailID = string.Empty;
            try
            {
                lblUserName.Text = String.Format("{0} Username", Util.ProductName);
                // "FromMain", in any case and trimmed, centres the form in the primary working
                // area: for a 1920x1040 area and the 597x486 form, Left = 661 and Top = 277.
                // Otherwise the form sits 10 pixels in from the bottom-right corner, at Left =
                // Right - 607 and Top = Bottom - 496.
                if (g_strFrmTrayOrMain.Trim().ToLower() == "FromMain".ToLower())
                {
                    this.Left = (Screen.PrimaryScreen.WorkingArea.Width - this.Width) / 2;
                    this.Top = (Screen.PrimaryScreen.WorkingArea.Height - this.Height) / 2;
                    Application.DoEvents();
                }
                else
                {
                    this.Left = Screen.PrimaryScreen.WorkingArea.Right - this.Width - 10;
                    this.Top = Screen.PrimaryScreen.WorkingArea.Bottom - this.Height - 10;
                }

                // strUserName has to be loaded before the fallback reads below, because they look
                // in the folder named after it.
                objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "UserName", ref strUserName);
                textBox_UserName.Text = strUserName;

                strEmailID = string.Empty;
                objUtil.ReadUserProfile(LOCALPATH + "\\" + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "EmailUserName", ref strEmailID);
                // A stored login email is used only if it contains '@'. Otherwise the email and
                // contact number last saved by btnSend_Click are restored, so the contact number
                // is filled in only on this fallback path.
                if (!String.IsNullOrEmpty(strEmailID) && strEmailID.Contains("@"))
                {
                    textBox_EmailId.Text = strEmailID;
                }
                else
                {
                    strEmailID = string.Empty;
                    objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + "\\" + strUserName + "\\", IBWINSERVERINI, ELMERAIDRIVE, "EmailSendErrRep", ref strEmailID);
                    if (!String.IsNullOrEmpty(strEmailID))
                    {
                        textBox_EmailId.Text = strEmailID;
                    }

                    strEmailID = string.Empty;
                    objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + "\\" + strUserName + "\\", IBWINSERVERINI, ELMERAIDRIVE, "ContactNoSendErrRep", ref strEmailID);
                    if (!String.IsNullOrEmpty(strEmailID))
                    {
                        textBox_ContactNo.Text = strEmailID;
                    }
                }
            }
            catch (Exception Ex)
            {
                this.objUtil.Write_Trace("Error in SendErrorReport.SendErrorReport_Load: " + Ex.Message);
            }
        }

        private void textBox_UserName_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Once a username has been loaded, every key in the box is suppressed, so the box
                // is read-only in effect. With none stored, the user can type one, and
                // GetSystemSettings reads it from the box.
                if (!String.IsNullOrEmpty(strUserName))
                {
                    e.SuppressKeyPress = true;
                }
            }
            catch (Exception Ex)
            {
                this.objUtil.Write_Trace("Error in SendErrorReport.textBox_UserName_KeyDown: " + Ex.Message);
            }
        }

        private void pic_Close_MouseHover(object sender, EventArgs e)
        {
            try
            {
                // The close icon's tooltip is set again on every hover; the help icon's tooltip is
                // set once in InitializeComponent.
                this.toolTips.SetToolTip (this.pic_Close , "Close");
            }
            catch (Exception Ex)
            {
                this.objUtil.Write_Trace("Error in SendErrorReport.pic_Close_MouseHover: " + Ex.Message);
            }
        }

        private void SendErrorReport_Move(object sender, EventArgs e)
        {
            try
            {
                // Processes pending window messages on every Move event while the form is dragged.
                Application.DoEvents();
            }
            catch (Exception ex)
            {
                this.objUtil.Write_Trace("Error in SendErrorReport.SendErrorReport_Move: " + ex.Message);
            }
        }

        private void btnSend_MouseHover(object sender, EventArgs e)
        {
            try
            {
                this.btnSend.Image = Properties.Resources.ide_btn_small_ovr;
            }
            catch (Exception Ex)
            {
                this.objUtil.Write_Trace("Error in SendErrorReport.btnSend_MouseHover: " + Ex.Message);
            }
        }

        private void btnSend_MouseLeave(object sender, EventArgs e)
        {
            try
            {
                this.btnSend.Image = Properties.Resources.ide_btn_small_nor;
            }
            catch (Exception Ex)
            {
                this.objUtil.Write_Trace("Error in SendErrorReport.btnSend_MouseLeave: " + Ex.Message);
            }
        }

        private void pictHelp_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens help only when both the link resource and Util.HelpURL are non-empty. It
                // joins them as base URL plus link and hands the result to Process.Start.
                if (!String.IsNullOrEmpty(ResourceDictionary.Resources.GetResource("SendErrorReportHelpLink")) && !String.IsNullOrEmpty(Util.HelpURL))
                {
                    System.Diagnostics.Process.Start(Util.HelpURL + ResourceDictionary.Resources.GetResource("SendErrorReportHelpLink"));
                }
            }
            catch (Exception ex)
            {
                this.objUtil.Write_Trace("Error in SendErrorReport.pictHelp_Click: " + ex.Message);
            }
        }

        private void pictHelp_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                // The help icon follows the same image pattern as the Send button: pressed on
                // MouseDown, hover on MouseHover, normal on MouseUp and MouseLeave. This handler
                // does not check which mouse button was pressed, and failures are ignored.
                this.pictHelp.Image = Properties.Resources.ide_ico_helpsm_clk;
            }
            catch { }
        }

        private void pictHelp_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                this.pictHelp.Image = Properties.Resources.ide_ico_helpsm_nor;
            }
            catch { }
        }

        private void pictHelp_MouseHover(object sender, EventArgs e)
        {
            try
            {
                this.pictHelp.Image = Properties.Resources.ide_ico_helpsm_ovr;
            }
            catch { }
        }

        private void pictHelp_MouseLeave(object sender, EventArgs e)
        {
            try
            {
                this.pictHelp.Image = Properties.Resources.ide_ico_helpsm_nor;
            }
            catch { }
        }
    }
}
