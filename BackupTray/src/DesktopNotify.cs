#region NameSpaces

using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.IO;
using IDComponent.Utility;
using System.Resources;
using IDComponent.AppResource;
using System.Security;
using System.Web;

#endregion

namespace BackupTray
{
    #region DesktopNotify Class

    public partial class DesktopNotify : Form
    {
        #region Private & Public Members

        /// <summary>
        /// Sent with HT_CAPTION after ReleaseCapture, this message makes Windows treat a click on
        /// the borderless form as a click on a title bar, so the user can drag the pop-up.
        /// </summary>
        public const int WM_NCLBUTTONDOWN = 0xA1;
        /// <summary>
        /// Hit-test code for the caption area. It goes in wParam of WM_NCLBUTTONDOWN.
        /// </summary>
        public const int HT_CAPTION = 0x2;
        public const int WM_SCH = 0x5B1C;

        private string LOCALPATH = "";
        private string FILEPATHNAME = "";
        private string IBCOMMON = "";
        private string IBWINSERVERINI = "";
        private string IBWINIDRIVEINI = "";
        private string ELMERAIDRIVE = "";
        private string BRIVEDOR_GUI_EXE_NAME = string.Empty;

        private string strUserName = "";
        public string g_strWinType = "";
        private Util objUtil;

        private bool g_bQuotaExceed = false;
        private bool g_bShowUpgrade = false;

        ProgressType m_progressType = ProgressType.BriveDor;
        private System.Resources.ResourceManager resourceManager = BackupTray.Properties.Resources.ResourceManager;
     
        #endregion

        #region DesktopNotify()

        /// <summary>
        /// <para> Constructor of DesktopNotify() </para>
        /// </summary>

        public DesktopNotify()
        {
            // The form is borderless, so every frame edge and background is painted by hand in
            // OnPaintBackground and the panel Paint handlers.
            try
            {
                this.InitializeComponent();
                Icon = BackupTray.Properties.Resources.form_icon;

                IBWINSERVERINI = ResourceDictionary.Resources.GetResource("IBWINSERVERINI");
                IBWINIDRIVEINI = ResourceDictionary.Resources.GetResource("IBWINIDRIVEINI");
                ELMERAIDRIVE = ResourceDictionary.Resources.GetResource("ELMERAIDRIVE");
                IBCOMMON = ResourceDictionary.Resources.GetResource("IBCOMMON");
                BRIVEDOR_GUI_EXE_NAME = ResourceDictionary.Resources.GetResource("GUI_EXE_NAME");

                FormBorderStyle = FormBorderStyle.None;
                this.DoubleBuffered = true;

                this.SetStyle(ControlStyles.ResizeRedraw, true);
                this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
                this.SetStyle(ControlStyles.UserPaint |
                   ControlStyles.SupportsTransparentBackColor |
                   ControlStyles.AllPaintingInWmPaint, true);
            }
            catch (Exception ex)
            {
                new Util(LOCALPATH, FILEPATHNAME).Write_Trace("Tray - Error in DesktopNotify, Reason: " + ex.ToString());
            }
        }
        #endregion

        #region pnlProgress_Paint()
        /* This function is used to paint the sync progress panel */
        private void pnlSyncProgress_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                Graphics g = e.Graphics;
                Rectangle rectContent;
                Pen pen;

                // The rectangle starts at -1 and is 1 pixel larger. DrawRoundedRectangle then
                // shrinks it by the pen width, so the outline lands on the panel's own edge. For a
                // 418-wide panel: (-1,-1,419,h+1) becomes (0,0,417,h-1), and the right stroke
                // falls on column 417, the last visible one.
                rectContent = new Rectangle(-1, -1, pnlSyncProgress.Width + 1, pnlSyncProgress.Height + 1);                
                pen = new Pen(Color.FromArgb(148, 196, 191));
                Graphics gg = this.CreateGraphics();
                DrawRoundedRectangle(g, rectContent, 1, pen, Color.Transparent);                
                 
                pen.Dispose();
            }

            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in DesktopNotify.pnlSyncProgress_Paint: " + ex.Message);
            }
        }
        #endregion

        #region SetUserName()

        public void SetUserName(string strUsrName)
        {
            try
            {
                strUserName = strUsrName;
                lblUnameTitle.Text = strUsrName;

                lnklbl_Reactivate.Visible = false;
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in DesktopNotify.SetUserName: " + ex.Message);
            }
        }
        #endregion

        #region Change Backup to Restore Method

        public void ChangeDisplayTextToRestore()
        {
            try
            {
                string strOpnType = string.Empty;
                FileReadWrite objRW = new FileReadWrite();
                // This can set LOCALPATH to empty. The fallback below covers that case.
                objRW.GetLocalandAppDataPath(ref LOCALPATH, ref FILEPATHNAME);
                if (LOCALPATH == "")
                {
                    // Profile paths are built by plain concatenation, so the fallback folder must
                    // end with a backslash.
                    LOCALPATH = Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) + "\\";
                }
                // The Util instance is rebuilt here. InitialPanelSettings calls this method first,
                // so every later objUtil call in that method uses this instance.
                objUtil = new IDComponent.Utility.Util(LOCALPATH, FILEPATHNAME);
                
                objUtil.ReadUserProfile(LOCALPATH + IBCOMMON +
                                         "\\", IBWINIDRIVEINI,
                                         ELMERAIDRIVE, "SCH_JOBTYPE", ref strOpnType);

                // Only the value "2" selects restore wording. Any other value, including an empty
                // or missing key, falls back to backup wording.
                if (strOpnType.Equals("2"))
                {
                    lblConsidered.Text = "Files considered for restore: ";
                    lblInError.Text = "Files failed to restore: ";
                    lblBackedUp.Text = "Files restored now: ";
                    lblInSync.Text = "Files already present in the restore location: ";
                    lblBackupStatus.Text = "Restore Status";
                }
                else
                {
                    lblConsidered.Text = "Files considered for backup: ";
                    lblInError.Text = "Files failed to backup: ";
                    lblBackedUp.Text = "Files backed up now: ";
                    lblInSync.Text = "Files already present in your account: ";
                    lblBackupStatus.Text = "Backup Status";
                }

            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in DesktopNotify.ChangeDisplayTextToRestore: " + ex.Message);
            }
        }
        #endregion

        #region InitialPanelSettings()

        /// <summary>
        /// Lays out the pop-up for one of three modes: "errornotification", "desktopnotification"
        /// or "status". The mode is matched after trimming and lower-casing. Any other value
        /// changes no panel, but the sync panel choice and the screen position are still applied.
        /// Every mode uses a fixed width of 453 and sets the height to the bottom of the last shown
        /// panel plus a margin.
        /// </summary>
        public void InitialPanelSettings(string strWinType, long nTotCnt, long nTotSyncCnt,
                                           long nTotErrCnt, long nTotBkdCnt, string strNextTransferTime, bool bShowUpgrade, bool bShowUpgrade1)
        {
            string strValue = string.Empty;
            string strMessage = string.Empty;
            bool bIsAbort = false;

            try
            {
                // This must run before the counts are laid out. It creates objUtil and sets the
                // backup or restore captions whose sizes drive the row positions below.
                ChangeDisplayTextToRestore();
                strWinType = strWinType.Trim().ToLower();

                GetQuotaValue();

                // This loop runs exactly once. A break inside the switch only leaves the switch,
                // so the sync-panel step after it always runs.
                do
                {
                    switch (strWinType)
                    {
                        case "errornotification":

                            pnl_DesktopNotify.Visible = false;
                            pnl_Status.Visible = false;
                            pnl_Error.Visible = true;

                            // The error panel is fitted to the message with a 5-pixel margin. The
                            // reactivate branch below grows it further.
                            pnl_Error.Height = lblErrorMessage.Bottom + 5;
                            pnl_Upgrade.Top = pict_Logo.Bottom + 20;
                            if (bShowUpgrade)
                            {
                                pnl_Upgrade.Visible = true;
                                pnl_Error.Top = pnl_Upgrade.Bottom + 10;
                                g_bShowUpgrade = true;
                            }

                            else
                            {
                                pnl_Upgrade.Visible = false;
                                pnl_Error.Top = pict_Logo.Bottom + 20;

                                // The reactivate link moves into the error panel, so its Location
                                // is now relative to that panel and not to the form.
                                pnl_Error.Controls.Add(lnklbl_Reactivate);
                                lnklbl_Reactivate.Location = new Point(lblErrorMessage.Left, lblErrorMessage.Bottom + 5);
                                lnklbl_Reactivate.BringToFront();
                                pnl_Error.Height = lnklbl_Reactivate.Bottom + 5;
                            }
                            Size = new Size(453, pnl_Error.Bottom + 10);
                            break;

                        case "desktopnotification":
                            lnklbl_Reactivate.Visible = false;
                            pnl_Status.Visible = false;

                            pnl_DesktopNotify.Visible = true;
                            pnl_Error.Visible = false;
                            pnl_Upgrade.Top = pict_Logo.Bottom + 20;

                            // With a zero total, the "considered" row is hidden. lblInSync is
                            // still placed from lblConsidered.Bottom, because a hidden label keeps
                            // its bounds, so the rows below do not move up to fill the gap.
                            if (nTotCnt > 0)
                            {
                                lblConsideredCount.Visible = true;
                                lblConsideredCount.Text = Convert.ToString(nTotCnt) + " files";
                                lblConsidered.Visible = true;
                            }
                            else
                            {
                                lblConsideredCount.Visible = false;
                                lblConsidered.Visible = false;
                            }

                            lblInSyncCount.Text = Convert.ToString(nTotSyncCnt) + " files";
                            lblInErrorCount.Text = Convert.ToString(nTotErrCnt) + " files";
                            lblBackedUpCount.Text = Convert.ToString(nTotBkdCnt) + " files";

                            lblInSync.Visible = true;
                            lblInSyncCount.Visible = true;
                            lblBackedUp.Visible = true;
                            lblBackedUpCount.Visible = true;
                            lblMore.Visible = true;

                            objUtil.ReadUserProfile(LOCALPATH + IBCOMMON +
                                                    "\\", IBWINIDRIVEINI,
                                                    ELMERAIDRIVE, "ABORT_REASON_sch", ref strValue);  
                            // Only the value "1" counts as a cut-off abort. The time comes from
                            // the per-user server profile, and the message ends with two line
                            // breaks so it sits above the next-schedule text.
                            if (!string.IsNullOrEmpty(strValue) && strValue == "1")
                            {
                                string strTime = string.Empty;
                                objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + "\\" + strUserName + "\\", IBWINSERVERINI,
                                                       ELMERAIDRIVE, "CUTOFFTIME_ABORT",
                                                       ref strTime);   

                                strMessage = "Operation aborted due to scheduled backup cut-off time : " + strTime+System.Environment.NewLine +System.Environment.NewLine ;
                                bIsAbort = true;
                            }

                            lblNextSchedule.Text = strMessage + strNextTransferTime;

                            // With errors, the rows stack as in-sync, failed, backed-up, 10 pixels
                            // apart. Without errors the failed row is hidden, and backed-up moves
                            // directly under in-sync.
                            if (nTotErrCnt > 0)
                            {
                                lblInError.Visible = true;
                                lblInErrorCount.Visible = true;

                                lblInSync.Top = lblConsidered.Bottom + 10;
                                lblInSyncCount.Top = lblInSync.Top;

                                lblInError.Top = lblInSync.Bottom + 10;
                                lblInErrorCount.Top = lblInError.Top;

                                lblBackedUp.Top = lblInError.Bottom + 10;
                                lblBackedUpCount.Top = lblBackedUp.Top;
                            }
                            else
                            {
                                lblInError.Visible = false;
                                lblInErrorCount.Visible = false;

                                lblInSync.Top = lblConsidered.Bottom + 10;
                                lblInSyncCount.Top = lblInSync.Top;



                                lblBackedUp.Top = lblInSync.Bottom + 10;
                                lblBackedUpCount.Top = lblBackedUp.Top;
                            }

                            // The "[more]" link, which opens the session log, stays on the same
                            // row as the backed-up count.
                            lblMore.Top = lblBackedUp.Top;
                            lblNextSchedule.Top = lblBackedUp.Bottom + 20;

                            if (bShowUpgrade)
                            {
                                pnl_Upgrade.Visible = true;
                                pnl_DesktopNotify.Top = pnl_Upgrade.Bottom + 5;
                                g_bShowUpgrade = true;

                                // In the quota-used-up variant, all count rows and the log link
                                // are hidden, and the schedule text moves up into the first row's
                                // place.
                                if (bShowUpgrade1)
                                {
                                    lblConsidered.Hide();
                                    lblInSync.Hide();
                                    lblInError.Hide();
                                    lblBackedUp.Hide();
                                    lblConsideredCount.Hide();
                                    lblInSyncCount.Hide();
                                    lblInErrorCount.Hide(); 
                                    lblBackedUpCount.Hide();
                                    lblMore.Hide();

                                    g_bQuotaExceed = true;

                                    lblUpto5GB.Text = "You have utilized the allocated storage space.";
                                    lblMoreSpace.Text = "For further bakups, upgrade your account";
                                    lblMoreSpace.Font = new System.Drawing.Font(Program.strFontName, 9.5f, System.Drawing.FontStyle.Bold);

                                    lblNextSchedule.Top = lblConsidered.Top;
                                }
                            }
                            else
                            {
                                pnl_DesktopNotify.Top = pict_Logo.Bottom + 20;
                                pnl_Upgrade.Visible = false;
                                Size = new Size(453, pnl_DesktopNotify.Bottom + 10);
                                g_bShowUpgrade = false;
                            }

                            // The panel height is fitted to the schedule label, and the form
                            // height is fitted to the panel. Both are set again here, whichever
                            // upgrade branch ran.
                            pnl_DesktopNotify.Size = new Size(418, lblNextSchedule.Bottom + 10);
                            Size = new Size(453, pnl_DesktopNotify.Bottom + 10);

                            // A cut-off abort uses a fixed panel height of 170, replacing the
                            // fitted height.
                            if (bIsAbort)
                            {
                                pnl_DesktopNotify.Size = new Size(418, 170);
                                Size = new Size(453, pnl_DesktopNotify.Bottom + 10);
                            }

                            break;

                        case "status":

                            pnl_DesktopNotify.Visible = false;
                            pnl_Status.Visible = true;
                            pnl_Error.Visible = false;

                            lblNextSchStatus.Text = strNextTransferTime;

                            prgs_Quota.ProgressText = "0%";
                            GetQuotaValue();
                            pnl_Upgrade.Top = pict_Logo.Bottom + 20;
                            string strCnlAccount = string.Empty;
                            lblNextSchStatus.Font = new System.Drawing.Font(Program.strFontName, 9.5f, System.Drawing.FontStyle.Regular);
                            lnklbl_Reactivate.Visible = false;

                            // The codes "C" and "E" are both shown as a cancelled account. In that
                            // case the upgrade notice is suppressed, and the reactivate link sits
                            // under the message.
                            if (objUtil.CheckForCancelAccount(strUserName, "", ref strCnlAccount))
                            {
                                if (!string.IsNullOrEmpty(strCnlAccount) && (strCnlAccount == "C" || strCnlAccount == "E"))
                                {
                                    bShowUpgrade = false;  
                                    lblNextSchStatus.Text = "Your account has been cancelled.";
                                    lblNextSchStatus.Font = new System.Drawing.Font(Program.strFontName, 10.5f, System.Drawing.FontStyle.Bold);
                                    pnl_Status.Controls.Add(lnklbl_Reactivate);
                                    lnklbl_Reactivate.Visible = true;
                                    lnklbl_Reactivate.BringToFront();
                                    lnklbl_Reactivate.Location = new Point(lblNextSchStatus.Left, lblNextSchStatus.Bottom + 5);
                                    pnl_Status.Top = pict_Logo.Bottom + 20;
           
                                    pnl_Status.Height = lnklbl_Reactivate.Bottom + 5;
                                    pnl_Upgrade.Visible = false;
                                    Size = new Size(453, pnl_Status.Bottom + 10);
                                    g_bShowUpgrade = false;
                                }
                            }

                            else
                            { 
                                // The no-schedule case is recognised by these phrases inside the
                                // incoming text. The text is then replaced with a recommendation,
                                // and the schedule link goes below it.
                                if (strNextTransferTime.Contains("No scheduled backup job") || strNextTransferTime.Contains("no scheduled jobs"))
                                {
                                    lblNextSchStatus.Text = "You have not scheduled any backup jobs. To protect your data automatically, " +
                                    "we recommend you to schedule your important files / folder for backup.";
                                    // The label wraps at its 400-pixel maximum width, so its
                                    // height is measured again before the panel height is taken
                                    // from it (a fixed size: an auto-sized label keeps one line).
                                    lblNextSchStatus.AutoSize = false;
                                    lblNextSchStatus.Width = lblNextSchStatus.MaximumSize.Width;
                                    lblNextSchStatus.Height = CalcLabelHeight(lblNextSchStatus);
                                    lnklbl_Sch.Left = lblNextSchStatus.Left;
                                    lnklbl_Sch.Top = lblNextSchStatus.Bottom + 5;
                                    lnklbl_Sch.Visible = true;
                                    pnl_Status.Height = lnklbl_Sch.Bottom + 5;
                                }
                                else
                                {
                                    // The panel height follows the wrapped height of the label.
                                    // The schedule link stays hidden.
                                    lblNextSchStatus.Height = CalcLabelHeight(lblNextSchStatus);
                                    pnl_Status.Height = lblNextSchStatus.Bottom + 5;
                                    lnklbl_Sch.Visible = false;
                                }

                                if (bShowUpgrade)
                                {
                                    pnl_Upgrade.Visible = true;
                                    pnl_Status.Top = pnl_Upgrade.Bottom + 5;

                                    Size = new Size(453, pnl_Status.Bottom + 10);
                                    g_bShowUpgrade = true;

                                    g_bQuotaExceed = true;
                                }
                                else
                                {
                                    pnl_Status.Top = pict_Logo.Bottom + 20;
                                    pnl_Upgrade.Visible = false;
                                    Size = new Size(453, pnl_Status.Bottom + 10);
                                    g_bShowUpgrade = false;
                                }
                            }
                            break;
                    }

                    // set the progress bar styles
                   string strPlanSync = string.Empty;
                   // The sync panel is shown only when the profile's user name equals the user
                   // shown here and that user's SyncEnabled value is "1". In every other case the
                   // plain layout is used.
                   string strSyncUserName = string.Empty;
                   objUtil.ReadUserProfile(LOCALPATH + IBCOMMON +
                                                   "\\" + strUserName +"\\" , IBWINSERVERINI,
                                                   "Sync", "SyncEnabled", ref strPlanSync);

                   objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "Username", 
                                                ref strSyncUserName);

                   if (strSyncUserName == strUserName)
                   {
                       ProgressType = strPlanSync.Equals("1") ? ProgressType.BriveDorSync : ProgressType.BriveDor;
                   }
                   else
                   {
                       ProgressType = ProgressType.BriveDor;
                   }
                   
                } while (false);

                // Positioning must come after sizing. The form is anchored 10 pixels in from the
                // bottom-right corner of the primary screen's working area, so it sits by the tray
                // and clear of the taskbar.
                Left = Screen.PrimaryScreen.WorkingArea.Right - this.Width - 10;
                Top = Screen.PrimaryScreen.WorkingArea.Bottom - this.Height - 10;
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in DesktopNotify.InitialPanelSettings: " + ex.Message);
            }
        }

        #region ProgressType
        /// <summary>
        /// Setting this property shows or hides the sync panel, resizes the form to fit, and places
        /// it by the tray again. It may be set from a non-UI thread, so every control change is
        /// marshalled through Invoke when required.
        /// </summary>
        public ProgressType ProgressType
        {
            get
            {
                return m_progressType; 
            }

            set
            {  
                try
                { 
                    m_progressType = value;
                    int formHeight = Height;

                    switch (m_progressType)
                    {
                        case ProgressType.BriveDor:
                        case ProgressType.Sync:
                        // Sync and any unknown value share the plain layout with BriveDor.
                        default:
                            if (pnlSyncProgress.InvokeRequired)
                                pnlSyncProgress.Invoke((MethodInvoker)delegate() { pnlSyncProgress.Hide(); });
                            else
                                pnlSyncProgress.Hide(); 
                            // The form height shrinks to the last visible content panel plus 5. If
                            // no content panel is visible, the current height is kept.
                            if (pnl_Status.Visible)
                                formHeight = pnl_Status.Bottom + 5;
                            else if (pnl_DesktopNotify.Visible)
                                formHeight = pnl_DesktopNotify.Bottom + 5;
                            else if (pnl_Error.Visible)
                                formHeight = pnl_Error.Bottom + 5;
                            if (this.InvokeRequired)
                                this.Invoke((MethodInvoker)delegate() { Height = formHeight; });
                            else
                                Height = formHeight; 
                            break;

                        case ProgressType.BriveDorSync:
                            if (pnlSyncProgress.InvokeRequired)
                                pnlSyncProgress.Invoke((MethodInvoker)delegate() { pnlSyncProgress.Show(); });
                            else
                                pnlSyncProgress.Show();

                            // The sync panel goes 5 pixels under whichever content panel is
                            // visible. If none is visible, it goes under the upgrade notice.
                            int syncPnlTop;
                            if (pnl_Status.Visible)
                                syncPnlTop = pnl_Status.Bottom + 5;
                            else if (pnl_DesktopNotify.Visible)
                                syncPnlTop = pnl_DesktopNotify.Bottom + 5;
                            else if (pnl_Error.Visible)
                                syncPnlTop = pnl_Error.Bottom + 5;
                            else
                                syncPnlTop = pnl_Upgrade.Bottom + 5;
                            if (pnlSyncProgress.InvokeRequired)
                                pnlSyncProgress.Invoke((MethodInvoker)delegate() { pnlSyncProgress.Top = syncPnlTop; });
                            else
                                pnlSyncProgress.Top = syncPnlTop;


                            // The form is sized to end 5 pixels below the sync panel. The width
                            // stays at 453.
                            if (this.InvokeRequired)
                                this.Invoke((MethodInvoker)delegate() { Size = new Size(453, pnlSyncProgress.Bottom + 5); });
                            else
                                Size = new Size(453, pnlSyncProgress.Bottom + 5);
                            break;
                    }

                    // The position is set after the height changes, so the bottom edge stays 10
                    // pixels above the working area.
                    if (this.InvokeRequired)
                        this.Invoke((MethodInvoker)delegate()
                        {
                            Left = Screen.PrimaryScreen.WorkingArea.Right - this.Width - 10;
                            Top = Screen.PrimaryScreen.WorkingArea.Bottom - this.Height - 10;
                        });
                    else
                    {
                        Left = Screen.PrimaryScreen.WorkingArea.Right - this.Width - 10;
                        Top = Screen.PrimaryScreen.WorkingArea.Bottom - this.Height - 10;
                    }
                }
                catch (Exception ex)
                {
                    objUtil.Write_Trace("Error in ProgressType.Setter :" + ex.ToString());
                }
            }
        }
        #endregion
         

        #endregion

        #region CalcLabelHeight()

        /// <summary>
        /// Calculate the height of label
        /// </summary>
        /// <param name="lbl">Label object to be used</param>
        /// <returns>int:Height of label</returns>

        public int CalcLabelHeight(Label lbl)
        {
            // Returns the height a label needs to show all its text wrapped at its current client
            // width. Padding is included, the result is never less than one font line plus
            // padding, and 0 is returned if measuring fails.
            Size tmpSize;

            try
            {
                //calculate the new size

                tmpSize = new Size(lbl.ClientSize.Width, int.MaxValue);
                // A height of int.MaxValue leaves the height unconstrained, so only the width
                // causes wrapping.
                tmpSize = TextRenderer.MeasureText(lbl.Text, lbl.Font, tmpSize, TextFormatFlags.TextBoxControl | TextFormatFlags.WordBreak);

                int tmpHeight = tmpSize.Height;

                //if the measured height is smaller than the default line height, use the line height

                if (tmpHeight < lbl.Font.Height)
                {
                    tmpHeight = lbl.Font.Height;
                }

                int tmpHeight1 = tmpHeight + lbl.Padding.Vertical;
                return tmpHeight1;
            }
            catch
            {
                return 0;
            }
        }

        #endregion

        #region DrawBackgroundRectangle()

        /// <summary>
        /// <para> Method to draw rounded rectangle. </para>
        /// </summary>
        /// <param name="gfx"> Graphics </param>
        /// <param name="Bounds"> Rectangle area to draw </param>
        /// <param name="CornerRadius"> Radius to be specified for corners </param>
        /// <param name="DrawPen"> Pen to be used to perform drawing </param>
        /// <param name="FillColor"> Color to fill the drawn rectangle </param>

        private void DrawRoundedRectangle(Graphics gfx, Rectangle Bounds,
                                         int CornerRadius, Pen DrawPen, Color FillColor)
        {
            try
            {
                // The inset is the pen width rounded up, so a 1-pixel pen insets the rectangle by
                // 1 on each side.
                int strokeOffset = Convert.ToInt32(Math.Ceiling(DrawPen.Width));
                Bounds = Rectangle.Inflate(Bounds, -strokeOffset, -strokeOffset);
                DrawPen.StartCap = DrawPen.EndCap = System.Drawing.Drawing2D.LineCap.Round;
                GraphicsPath gfxPath = new GraphicsPath();

                gfxPath.AddArc(Bounds.X, Bounds.Y, CornerRadius,
                              CornerRadius, 180, 90);
                gfxPath.AddArc(Bounds.X + Bounds.Width - CornerRadius,
                              Bounds.Y, CornerRadius, CornerRadius, 270, 90);
                gfxPath.AddArc(Bounds.X + Bounds.Width - CornerRadius,
                              Bounds.Y + Bounds.Height - CornerRadius,
                              CornerRadius, CornerRadius, 0, 90);
                gfxPath.AddArc(Bounds.X, Bounds.Y + Bounds.Height - CornerRadius,
                              CornerRadius, CornerRadius, 90, 90);
                // The four corner arcs are joined into a single closed outline by closing the
                // figure.
                gfxPath.CloseAllFigures();
                gfx.FillPath(new SolidBrush(FillColor), gfxPath);
                gfx.DrawPath(DrawPen, gfxPath);
            }

            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in DesktopNotify.DrawRoundedRectangle: " + ex.Message);
            }
        }
        #endregion

        #region pnl_DesktopNotify_Paint()

        private void pnl_DesktopNotify_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                Graphics g = e.Graphics;
                Pen pen;
                Graphics gg;

                pen = new Pen(Color.FromArgb(197, 212, 221));
                gg = pnl_DesktopNotify.CreateGraphics();
                gg.DrawLine(pen, pnl_DesktopNotify.Left, lblBackedUp.Bottom + 10,
                                pnl_DesktopNotify.Width - 15, lblBackedUp.Bottom + 10);

                pen.Dispose();

                Rectangle rectContent = new Rectangle(-1, -1, pnl_DesktopNotify.Width + 1,
                                                pnl_DesktopNotify.Height + 1);
                pen = new Pen(Color.FromArgb(132, 190, 231));
                gg = this.CreateGraphics();

                DrawRoundedRectangle(g, rectContent, 1, pen, Color.Transparent);

                pen.Dispose();
            }

            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in DesktopNotify.pnl_DesktopNotify_Paint: " + ex.Message);
            }
        }
        #endregion

        #region OnPaintBackground()

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            try
            {
                // The whole client area gets a vertical gradient from near-white to light blue,
                // and then the outer border.
                Rectangle rectTop = new Rectangle(0, 0, this.ClientRectangle.Width, this.ClientRectangle.Height);
                Rectangle rectBottom = new Rectangle(0, this.Height - 1, this.Width, 1);
                Rectangle rectLeft = new Rectangle(0, 0, 1, this.Height);
                Rectangle rectRight = new Rectangle(0, 0, this.Width, 1);
                Rectangle rectTop1 = new Rectangle(this.Width - 1, 0, 1, this.Height);

                LinearGradientBrush gradientBrush;

                // A LinearGradientBrush cannot be built on a zero-sized rectangle. While the form
                // has no size, the gradient is skipped.
                if (rectTop.Width > 0 && rectTop.Height > 0)
                {
                    gradientBrush = new LinearGradientBrush(rectTop, Color.FromArgb(255, 251, 253, 254),
                                                            Color.FromArgb(255, 210, 226, 238), LinearGradientMode.Vertical);
                    e.Graphics.FillRectangle(gradientBrush, rectTop);
                }
                Graphics g = e.Graphics;
                Rectangle rectContent = new Rectangle(-1, -1, this.Width + 1,
                                                      this.Height + 1);
                Pen pen = new Pen(Color.FromArgb(120, 150, 166));
                Graphics gg = this.CreateGraphics();
                DrawRoundedRectangle(g, rectContent, 1, pen, Color.Transparent);
                pen.Dispose();

                // The line under the logo is drawn only when no upgrade or quota notice is shown.
                // The notice panel sits in that space instead.
                if (!g_bQuotaExceed && !g_bShowUpgrade)
                {
                    pen = new Pen(Color.FromArgb(197, 212, 221));
                    int sepLinTop = pict_Logo.Bottom + 10;
                    gg.DrawLine(pen, 26, sepLinTop, 426, sepLinTop);
                }

                pen.Dispose();
                gg.Dispose();
            }

            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in DesktopNotify.OnPaintBackground: " + ex.Message);
            }
        }
        #endregion

        #region DesktopNotify_MouseDown()

        private void DesktopNotify_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                // Mouse capture is released first, so that Windows can start its own move loop for
                // the caption message below.
                ReleaseCapture();
                SendMessage(this.Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
            }

            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in DesktopNotify.DesktopNotify_MouseDown: " + ex.Message);
            }
        }
        #endregion

        #region pic_Close_Click()

        private void pic_Close_Click(object sender, EventArgs e)
        {
            try
            {
                // Closing only hides the form. It is kept and reused for the next notification.
                Hide();
            }

            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in DesktopNotify.pic_Close_Click: " + ex.Message);
            }
        }
        #endregion

        #region SetErrorMessage()

        /// <summary>
        /// Shows an error message and makes parts of it clickable. The phrase "error report"
        /// becomes a link that opens the error-report window. For a cancelled-account message, the
        /// text after the first line break becomes the link.
        /// </summary>
        public void SetErrorMessage(string strMessage)
        {
            try
            {
                lblErrorMessage.Text = "";
                lblErrorMessage.Text = strMessage;
                lblErrorMessage.Font = new System.Drawing.Font(Program.strFontName, 9.5f, System.Drawing.FontStyle.Regular);
                lnklbl_Reactivate.Visible = false;
                if (lblErrorMessage.Text.Contains("error report"))
                {
                    int nIndex = 0;
                    nIndex = lblErrorMessage.Text.IndexOf("error report");

                    if (nIndex > 0)
                    {
                        // A link length of 12 covers exactly "error report". If the phrase is at
                        // index 0, the nIndex > 0 test fails, so no link area is set.
                        lblErrorMessage.LinkArea = new LinkArea(nIndex, 12);
                    }
                }
                
                if ((lblErrorMessage.Text.Contains("account") && lblErrorMessage.Text.Contains("cancelled")))
                {
                    lblErrorMessage.Font = new System.Drawing.Font(Program.strFontName, 10.5f, System.Drawing.FontStyle.Bold);
                    int nIndex = 0;
                    nIndex = lblErrorMessage.Text.IndexOf("\n");
                    lnklbl_Reactivate.Location = new Point(lblErrorMessage.Left, lblErrorMessage.Bottom + 10);
                    lnklbl_Reactivate.Visible = true;
                    Application.DoEvents();

                    // Without a line break, no link area is set for the cancelled-account text.
                    if (nIndex > 0)
                    {
                        lblErrorMessage.LinkArea = new LinkArea(nIndex + 1, lblErrorMessage.Text.Length - nIndex + 1);
                    }
                }  
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in DesktopNotify.SetErrorMessage: " + ex.Message);
            }
        }
        #endregion

        #region ChecforQuotaExceed()

        /// <summary>
        /// Returns true only when the user's PLAN is "unpaid" (case-insensitive) and the
        /// user's QUOTALIMIT is "1". Any other plan, any other value, or any error gives false.
        /// </summary>
        private bool CheckforQuotaExceed(string strUserName)
        {
            string strValue = "";
            string strPlan = "";

            try
            {
                FileReadWrite objRW = new FileReadWrite();
                objRW.GetLocalandAppDataPath(ref LOCALPATH, ref FILEPATHNAME);

                if (LOCALPATH == "")
                {
                    LOCALPATH = Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) + "\\";
                }
                Util objUtil = new Util(LOCALPATH, FILEPATHNAME);

                objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + "\\" + strUserName + "\\", IBWINSERVERINI,
                                        ELMERAIDRIVE, "PLAN", ref strPlan);

                if (strPlan.Trim().ToLower() == "Unpaid".ToLower())
                {
                    objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + "\\" + strUserName + "\\", IBWINSERVERINI,
                                            ELMERAIDRIVE, "QUOTALIMIT", ref strValue);

                    if (strValue.Trim() == "1")
                        return true;
                    else
                        return false;
                }
                else
                    return false;
            }

            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in DesktopNotify.CheckforQuotaExceed: " + ex.Message);
                return false;
            }
        }
        #endregion

        #region DesktopNotify_Load()

        private void DesktopNotify_Load(object sender, EventArgs e)
        {
            try
            {
                FileReadWrite objRW = new FileReadWrite();
                objRW.GetLocalandAppDataPath(ref LOCALPATH, ref FILEPATHNAME);
                objUtil = new Util(LOCALPATH, FILEPATHNAME);

                string str = ResourceDictionary.Resources.GetResource("Id");
                pict_Logo.Image = BackupTray.Properties.Resources.preference_logo;

                GetQuotaValue();

                Left = Screen.PrimaryScreen.WorkingArea.Right - this.Width - 10;
                Top = Screen.PrimaryScreen.WorkingArea.Bottom - this.Height - 10;
            }

            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in DesktopNotify.DesktopNotify_Load: " + ex.Message);
            }
        }
        #endregion

        #region GetQuotaValue()

        /// <summary>
        /// Fills the usage text and the percentage bar from the user's server profile. A missing
        /// value counts as "0". Example: 1073741824 bytes used of 5368709120 gives 107374182400 /
        /// 5368709120 = 20%.
        /// </summary>
        private void GetQuotaValue()
        {
            string strTotQuota;
            string strUsedQuota;
            int nQuotaper = 0;
            double dPer = 0;
            FileReadWrite objRW = new FileReadWrite();

            try
            {
                objRW.GetLocalandAppDataPath(ref LOCALPATH, ref FILEPATHNAME);
                objUtil = new Util(LOCALPATH, FILEPATHNAME);

                strTotQuota = "";
                objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + "\\" + strUserName.Trim() + "\\", IBWINSERVERINI,
                                        ELMERAIDRIVE, "TQUOTA", ref strTotQuota);

                if (strTotQuota.Trim() == "")
                    strTotQuota = "0";

                strUsedQuota = "";
                objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + "\\" + strUserName.Trim() + "\\", IBWINSERVERINI,
                                        ELMERAIDRIVE, "USPACEBYTES", ref strUsedQuota);

                if (strUsedQuota.Trim() == "")
                    strUsedQuota = "0";
                // The used amount is multiplied by 100 before dividing, so the result is already a
                // percentage.
                dPer = Convert.ToDouble(strUsedQuota) * 100;
                double quota = dPer / Convert.ToDouble(strTotQuota);

                nQuotaper = (int)Math.Round(quota);
                lblQuota.Text = Util.FormatSize(System.Convert.ToInt64(strUsedQuota)) +
                                 " out of " + Util.FormatSize(System.Convert.ToInt64(strTotQuota));

                // The bar accepts only 0-100. Usage above the quota still shows 100%.
                if (nQuotaper > 100)
                    nQuotaper = 100;

                else if (nQuotaper < 0)
                    nQuotaper = 0;

                prgs_Quota.Value = nQuotaper;
                prgs_Quota.ProgressText = nQuotaper.ToString() + "%";
                // When the quota limit is reached, the upgrade notice wording switches from a
                // "protected up to" message to an upgrade prompt.
                if (CheckforQuotaExceed(strUserName.Trim()))
                {
                    lblUpto5GB.Text = "You have utilized the allocated storage space.";
                    lblMoreSpace.Text = "For further bakups, upgrade your account";
                    lblMoreSpace.Font = new System.Drawing.Font(Program.strFontName, 9.5f, System.Drawing.FontStyle.Bold);
                }
                else
                {
                    lblUpto5GB.Text = "Your PC data is only protected upto "+Util.FormatSize(System.Convert.ToInt64(strTotQuota));
                    lblMoreSpace.Text = "For more storage space";
                    lblMoreSpace.Font = new System.Drawing.Font(Program.strFontName, 13.5f, System.Drawing.FontStyle.Bold);
                }
                // The notice text length depends on the formatted quota, so the label height is
                // measured again.
                lblUpto5GB.Height = CalcLabelHeight(lblUpto5GB);
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in DesktopNotify.GetQuotaValue: " + ex.Message);
            }
        }
        #endregion 

        #region lblErrorMessage_LinkClicked()

        private void lblErrorMessage_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // Only messages that contain "error report" open the report window. Clicks on the
                // cancelled-account link do nothing here.
                if (lblErrorMessage.Text.Contains("error report"))
                {
                    SendErrorReport objSendError= new SendErrorReport("");
                    objSendError.Show();
                }
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in DesktopNotify.lblErrorMessage_LinkClicked: " + ex.Message);
            }
        }
        #endregion

        #region lblUnameTitle_MouseDown()

        private void lblUnameTitle_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                 ReleaseCapture();
                 SendMessage(this.Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in DesktopNotify.lblUnameTitle_MouseDown: " + ex.Message);
            }
        }
        #endregion

        #region lblMore_Click()

        private void lblMore_Click(object sender, EventArgs e)
        {
            string strValue = "";

            try
            {
                objUtil = new Util(LOCALPATH, FILEPATHNAME);
                objUtil.ReadUserProfile(LOCALPATH + IBCOMMON +
                                        "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "SessionFile",
                                        ref strValue);

                // The session log path comes from the shared profile. If it is empty, nothing
                // opens. Quoted, the path reaches the viewer whole (its blanks and backslashes).
                if (strValue.Trim() != "")
                    Process.Start("notepad.exe", "\"" + strValue.Trim() + "\"");
            }

            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in DesktopNotify.lblMore_Click: " + ex.Message);
            }
        }
        #endregion

        #region pictUpgradeNow_Click()

        /// <summary>
        /// The user ID is taken from the title label if it is set, otherwise from the shared
        /// profile. The upgrade link is opened through the open Preferences form.
        /// </summary>
        private void pictUpgradeNow_Click()
        {
            string strID = "";
            Preferences objPref;
            try
            {
                if (!string.IsNullOrEmpty(lblUnameTitle.Text))
                {
                    strID = lblUnameTitle.Text.Trim();
                }
                else
                {
                    objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "UserName", ref strID);
                }

                objPref = (Preferences)Application.OpenForms["Preferences"];

                objPref.CallBriveDorWebLinks("upgrade", strID);
            }

            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in DesktopNotify.pictUpgradeNow_Click: " + ex.Message);
            }
        }
        #endregion

        #region .lnklbl_Sch_LinkClicked
        private void lnklbl_Sch_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // The GUI is found by its window title. If no such window exists or the GUI
                // process is not running, the GUI is started with "schtab". Otherwise the running
                // window is brought to the front.
                int Iid = FindWindow(null, ELMERAIDRIVE);
                if (Iid == 0 || !Util.IsExeRunning(BRIVEDOR_GUI_EXE_NAME, false))
                {
                    // The GUI is launched only when its executable exists in the program folder.
                    if (System.IO.File.Exists(FILEPATHNAME +  BRIVEDOR_GUI_EXE_NAME))
                    {
                        Process.Start(FILEPATHNAME +  BRIVEDOR_GUI_EXE_NAME, "schtab");
                    }
                }
                else
                {
                    SetForegroundWindow(Iid);
                    Application.DoEvents();
                }
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in DesktopNotify.lnklbl_Sch_LinkClicked: " + ex.Message);
            }
        }
        #endregion

        #region pic_Close_MouseHover
        private void pic_Close_MouseHover(object sender, EventArgs e)
        {
            try
            {
                toolTips.SetToolTip(pic_Close, "Close");
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in DesktopNotify.pic_Close_MouseHover: " + ex.Message);
            }
        }
        #endregion

        #region prgs_Quota_MouseHover
        private void prgs_Quota_MouseHover(object sender, EventArgs e)
        {
            try
            {
                toolTips.SetToolTip(prgs_Quota, "Total storage space used");
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in DesktopNotify.prgs_Quota_MouseHover: " + ex.Message);
            }
        }
        #endregion    

        #region lblQuota_MouseHover
        private void lblQuota_MouseHover(object sender, EventArgs e)
        {
            try
            {
                toolTips.SetToolTip(lblQuota, "Total storage space used");
            }
            catch (Exception ex)
            {
                 objUtil.Write_Trace("Error in DesktopNotify.lblQuota_MouseHover: " + ex.Message);
            }
        }
        #endregion    

        #region pictUpgradeNow_MouseHover
        private void pictUpgradeNow_MouseHover(object sender, EventArgs e)
        {
            try
            {
                pictUpgradeNow.Image = BackupTray.Properties.Resources.ide_notification_upgrade_ovr;
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in DesktopNotify.pictUpgradeNow_MouseHover: " + ex.Message);
            }
        }
        #endregion

        #region pictUpgradeNow_MouseLeave
        private void pictUpgradeNow_MouseLeave(object sender, EventArgs e)
        {
            try
            {
                pictUpgradeNow.Image = BackupTray.Properties.Resources.ide_notification_upgrade_nor;
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in DesktopNotify.pictUpgradeNow_MouseLeave: " + ex.Message);
            }
        }
        #endregion    

        #region pictUpgradeNow_MouseDown
        private void pictUpgradeNow_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Left)
                {
                    pictUpgradeNow.Image = BackupTray.Properties.Resources.ide_notification_upgrade_clk;
                }
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in DesktopNotify.pictUpgradeNow_MouseDown: " + ex.Message);
            }
        }
        #endregion
       
        #region pictUpgradeNow_MouseUp
        private void pictUpgradeNow_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                // Only a left-button release restores the normal image and runs the upgrade
                // action. This pairs with the pressed image set on a left-button press.
                if (e.Button == MouseButtons.Left)
                {
                    pictUpgradeNow.Image = BackupTray.Properties.Resources.ide_notification_upgrade_nor;
                    pictUpgradeNow_Click();
                }
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in DesktopNotify.pictUpgradeNow_MouseUp: " + ex.Message);
            }
        }
        #endregion

        #region pnl_Upgrade_Paint()
        private void pnl_Upgrade_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                Graphics g = e.Graphics;
                Pen pen;
                Graphics gg;

                Rectangle rectContent = new Rectangle(-1, -1, pnl_Upgrade.Width + 1,
                                                   pnl_Upgrade.Height + 1);

                pen = new Pen(Color.FromArgb(223, 183, 183));
                gg = this.CreateGraphics();
                DrawRoundedRectangle(g, rectContent, 1, pen, Color.Transparent);
                 
                pen.Dispose();
            }

            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in DesktopNotify.pnl_DesktopNotify_Paint: " + ex.Message);
            }
        }
        #endregion

        #region linkLabel1_LinkClicked()
        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // The user name is appended directly to the configured reactivation address.
                Process.Start(ResourceDictionary.Resources.GetResource("ReActivateLink") + strUserName);
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in DesktopNotify.linkLabel1_LinkClicked: " + ex.Message);
            }
        }
        #endregion
        /// <summary>
        /// Receives the latest sync progress information and displays it in the label for sync progress
        /// </summary>
        /// <param name="progress">percentage completed and file being synced</param>
        public void UpdateSyncProgress(string progress)
        {
            // The lock serialises callers from several threads. Invoke then moves the text change
            // onto the UI thread.
            lock(lblSyncProgress)
            {
                try
                {
                    if (lblSyncProgress.InvokeRequired)
                        lblSyncProgress.Invoke((MethodInvoker)delegate() { lblSyncProgress.Text = progress; });
                    else
                        lblSyncProgress.Text = progress;
                }
                catch (Exception ex)
                {
                    objUtil.Write_Trace("Error in UpdateSyncProgress : "+ ex.ToString());
                }
            }
        }

        #region Panels_Paint()
        /// <summary>
        /// Hanlder for Paint event of Desktop notification and status panels 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Panels_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                // This handler is shared by the status and error panels, so the sender gives the
                // panel's size. The same -1/+1 rectangle puts the border on the panel edge.
                Rectangle rectContent = new Rectangle(-1, -1, (sender as Panel).Width + 1, (sender as Panel).Height + 1);
                Pen pen = new Pen(Color.FromArgb(132, 190, 231));
                Graphics gg = this.CreateGraphics();

                DrawRoundedRectangle(e.Graphics , rectContent, 1, pen, Color.Transparent);
                  
                pen.Dispose();
                
            }
            catch { }
        }
        #endregion
        internal void SetSyncCaption(string sSyncCaption)
        {
            try
            {
                lblInSync.Text = sSyncCaption;
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in SetSyncCaption: " + ex.Message);
            }
        }
        #region VisibleChanged
        /// <summary>
        /// Triggered when ever form is shown or hide (by using form's Show() or Hide() functions)
        /// This function determines wether to show lastest sync progress as well or only BriveDor backup/restore progress
        /// </summary>
        private void DesktopNotify_VisibleChanged(object sender, EventArgs e)
        {
            try
            {
                // Only a show re-checks the sync setting. A hide leaves the layout as it is. The
                // rule matches the one at the end of InitialPanelSettings.
                if (this.Visible)
                {
                    string strPlanSync = string.Empty;
                    string strSyncUserName = string.Empty;

                    objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + 
                                                "\\" + strUserName +"\\", IBWINSERVERINI, 
                                                "Sync","SyncEnabled",ref strPlanSync);

                    objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "Username",
                                                            ref strSyncUserName);

                    if (strSyncUserName == strUserName)
                    {
                        ProgressType = strPlanSync.Equals("1") ? ProgressType.BriveDorSync : ProgressType.BriveDor;
                    }
                    else
                    {
                        ProgressType = ProgressType.BriveDor;
                    }
                }
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace(" Error in DesktopNotify_VisibleChanged : " + ex.ToString());
            }
        }
        #endregion VisibleChanged

        #region DLL Improts

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);

        [System.Runtime.InteropServices.DllImport("User32.dll")]
        public static extern int FindWindow(string lpClassName, string lpWindowName);

        /// <summary>
        /// Takes the int handle returned by FindWindow above.
        /// </summary>
        [System.Runtime.InteropServices.DllImportAttribute("user32.dll", EntryPoint = "SetForegroundWindow", SetLastError = true)]
        private static extern bool SetForegroundWindow(int hWnd);

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        public static extern bool ReleaseCapture();
        #endregion
   
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
    #endregion
   
}
