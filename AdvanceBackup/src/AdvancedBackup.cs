/*
 * Hosts a home screen of six application tiles laid out in a table, with six full-size child
 * controls stacked under it, and switches between them when a tile's backup or restore button is
 * clicked. Hovering over or clicking a tile first returns every tile to its plain colour with its
 * buttons hidden, then highlights that tile and shows its two buttons. A click checks that the
 * component files for that backup type exist in the startup folder. It then gives the child
 * control ApplicationDetails, subscribes to its scheduler events and calls its Launch with true
 * for backup or false for restore. On success the home panel is hidden and Navigated carries the
 * new header text. ResetControls undoes this: it resets every child and detaches the scheduler
 * subscriptions.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using IDComponent.AppResource;
using System.IO;
using AdvanceBackup.SQLServer;
using AdvanceBackup.Exchange;
using IDComponent.Utility;
using UserControls;
using AdvanceBackup.Oracle;
using AdvanceBackup.SharePoint;
using AdvanceBackup.SystemState;


namespace AdvanceBackup
{
    public partial class AdvancedBackup : UserControl
    {
        /// <summary>
        /// File names read once from the resource dictionary when the type is first used;
        /// CheckForAdvanceComponents adds them to the lists of files that must exist in the startup
        /// folder for each backup type.
        /// </summary>
        private static string IB_ID_SQLBACKUPEXE = ResourceDictionary.Resources.GetResource("IB_ID_SQLBACKUPEXE");
        private static string IB_ID_SQLDBLISTEXE = ResourceDictionary.Resources.GetResource("IB_ID_SQLDBLISTEXE");
        private static string IB_ID_SHAREPOINTEXE = ResourceDictionary.Resources.GetResource("IB_ID_SHAREPOINTEXE");
        private static string IB_ID_EXCHBKP64EXE = ResourceDictionary.Resources.GetResource("IB_ID_EXCHBKP64EXE");
        private static string IB_ID_EXCHBKP2010EXE = ResourceDictionary.Resources.GetResource("IB_ID_EXCHBKP2010EXE");
        private static string IB_ID_EXCHBKP2013EXE = ResourceDictionary.Resources.GetResource("IB_ID_EXCHBKP2013EXE");
        private static string IB_ID_EXCHBKPEXE = ResourceDictionary.Resources.GetResource("IB_ID_EXCHBKPEXE");
        private static string IB_ID_EXCHBRICKEXE = ResourceDictionary.Resources.GetResource("IB_ID_EXCHBRICKEXE");
        private static string ELMERA_BRIVEDOR_REGEXE = ResourceDictionary.Resources.GetResource("ELMERA_BRIVEDOR_REGEXE");
        private static string IB_ID_SYSTEMBKPEXE = ResourceDictionary.Resources.GetResource("IB_ID_SYSTEMBKPEXE");
        private bool bAdvanceCompAvailable;

        /// <summary>
        /// Raised with a header text whenever the visible screen changes. Each click handler sets
        /// FromHomeScreen true, and ResetControls sets it false when it returns to the tiles.
        /// </summary>
        public delegate void ScreenNavigationHandler(NavigationEventArgs e);
        public event ScreenNavigationHandler Navigated;

        /// <summary>
        /// Relays LaunchSchedulerScreen from whichever child control is active, so a listener only
        /// needs to subscribe here, not to each child.
        /// </summary>
        public delegate void LaunchScheduleHandler(ScheduleEventArgs e);
        public event LaunchScheduleHandler LaunchSchedulerScreen;

        /// <summary>
        /// Relays RefreshSchedulerScreen from the child controls in the same way; it carries no
        /// arguments.
        /// </summary>
        public delegate void RefreshScheduleHandler();
        public event RefreshScheduleHandler RefreshSchedulerScreen;

        /// <summary>
        /// To check whether we are in parent screen or not
        /// </summary>
        public bool IsHomeScreenVisible
        {
            // The home panel is set to Visible false when a child screen launches and to true when
            // it falls back or resets, so this reads false while a child screen is showing.
            get { return pnlHomeScreen.Visible; }
        }

        /// <summary>
        /// To get or set the current mode of this screen
        /// </summary>
        public AdvanceScreen CurrentScreen { get; set; }

        /// <summary>
        /// To set the product-specific details to this instance as a string
        /// </summary>
        public AppDetails ApplicationDetails { get; set; }

        /// <summary>
        /// To get or set the header text of this screen, and other sub-screens
        /// </summary>
        public string HeaderText { get; set; }

        /// <summary>
        /// To check whether the restore operation is in progress in any screen
        /// </summary>
        public bool IsRestoreInProgress
        {
            // Every read calls CheckIsRestoreInProgress, which also shows a message box when a
            // restore is running, so reading this property has a visible side effect.
            get { return CheckIsRestoreInProgress(); }
        }

        /// <summary>
        /// Constructor, default.
        /// </summary>
        public AdvancedBackup()
        {
            // All seven full-size controls are docked to fill the same area, so bringing the home
            // panel to the front is what decides which one is seen first.
            InitializeComponent();
            pnlHomeScreen.BringToFront();
            // Starts with the SQL tile highlighted and its buttons shown, the same state
            // pnlAdvBackupMouseHover produces for that tile, so the home screen never opens with
            // no tile selected.
            pnlSQLServer.BackColor = Color.FromArgb(187, 209, 221);
            btnSQLBackup.Show();
            btnSQLRestore.Show();
        }

        /// <summary>
        /// It will reset the current state of ibAdvBackup object
        /// </summary>
        public void ResetControls()
        {
            // Returns to the tile screen: marks the mode as Home, shows the home panel, calls
            // Reset on every child, and removes the scheduler subscriptions the click handlers
            // added.
            this.CurrentScreen = AdvanceScreen.Home;
            this.pnlHomeScreen.BringToFront();
            this.pnlHomeScreen.Visible = true;
            this.sqlServerControl.Reset();
            this.exchangeServerControl.Reset();
            this.oracleServerControl1.Reset();
            this.exchBrickControl1.Reset();
            this.sharePointControl1.Reset();
            this.systemStateControl1.Reset();
            // Only the SQL control is sent to the back here; the home panel was already brought to
            // the front above, which places it over all the children.
            this.sqlServerControl.SendToBack();
            // FromHomeScreen false tells the listener this navigation ends at the tile screen,
            // with a fixed header text.
            if (this.Navigated != null)
            {
                this.Navigated(new NavigationEventArgs() { FromHomeScreen = false, HeaderText = "Advanced backup / restore" });
            }
            // Each launch click adds one new subscription to that child's events, and each -= line
            // here removes one matching subscription, so the scheduler events of a reset child are
            // no longer passed on.
            this.sqlServerControl.LaunchSchedulerScreen -= new LaunchScheduleHandler(Control_LaunchSchedulerScreen);
            this.exchangeServerControl.LaunchSchedulerScreen -= new LaunchScheduleHandler(Control_LaunchSchedulerScreen);
            this.oracleServerControl1.LaunchSchedulerScreen -= new LaunchScheduleHandler(Control_LaunchSchedulerScreen);
            this.exchBrickControl1.LaunchSchedulerScreen -= new LaunchScheduleHandler(Control_LaunchSchedulerScreen);
            this.sharePointControl1.LaunchSchedulerScreen -= new LaunchScheduleHandler(Control_LaunchSchedulerScreen);
            this.systemStateControl1.LaunchSchedulerScreen -= new LaunchScheduleHandler(Control_LaunchSchedulerScreen);
            this.sqlServerControl.RefreshSchedulerScreen -= new RefreshScheduleHandler(Control_RefreshSchedulerScreen);
            this.exchangeServerControl.RefreshSchedulerScreen -= new RefreshScheduleHandler(Control_RefreshSchedulerScreen);
            this.oracleServerControl1.RefreshSchedulerScreen -= new RefreshScheduleHandler(Control_RefreshSchedulerScreen);
            this.exchBrickControl1.RefreshSchedulerScreen -= new RefreshScheduleHandler(Control_RefreshSchedulerScreen);
            this.sharePointControl1.RefreshSchedulerScreen -= new RefreshScheduleHandler(Control_RefreshSchedulerScreen);
            this.systemStateControl1.RefreshSchedulerScreen -= new RefreshScheduleHandler(Control_RefreshSchedulerScreen);
        }

        /// <summary>
        /// Passes the child's ScheduleEventArgs on unchanged; when nobody has subscribed to this
        /// control's event, the call does nothing.
        /// </summary>
        private void Control_LaunchSchedulerScreen(ScheduleEventArgs e)
        {
            if (this.LaunchSchedulerScreen != null)
            {
                this.LaunchSchedulerScreen(e);
            }
        }

        /// <summary>
        /// Forwards a refresh request from a child to this control's RefreshSchedulerScreen
        /// listeners, if any.
        /// </summary>
        private void Control_RefreshSchedulerScreen()
        {
            if (this.RefreshSchedulerScreen != null)
            {
                this.RefreshSchedulerScreen();
            }
        }

        #region UI Event Handlers

        /// <summary>
        /// Paint event handler, used to show UI content to each button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AllPanels_Paint(object sender, PaintEventArgs e)
        {
            // Any exception while drawing, such as a sender that is not a Panel, is caught and
            // ignored, so that tile simply shows no text for that paint.
            try
            {
                Font fnt = null;
                SolidBrush brush = null;
                PointF pnt;
                // The same small arrow image is drawn at the left of each bullet line in every
                // tile.
                var img = Properties.Resources.ib_miniarrow;
                // Picks the text by the panel's Name as set by the designer, so renaming a panel
                // without updating the matching case leaves that tile blank.
                switch ((sender as Panel).Name.Trim())
                {
                    case "pnlSQLServer":
                        fnt = new Font("Arial", 24, GraphicsUnit.Pixel);
                        brush = new SolidBrush(Color.FromArgb(9, 115, 186));
                        // Layout for all tiles: title at y 25 in 24 px type, first bullet text at
                        // y 63 with its arrow at y 66, 3 px lower to line up with the text. The
                        // second bullet sits at y 85, or at y 100 when the first bullet runs over
                        // two lines.
                        pnt = new PointF(12, 25);
                        e.Graphics.DrawString("MS SQL Server", fnt, brush, pnt);
                        fnt = new Font("Arial", 12, FontStyle.Regular, GraphicsUnit.Pixel);
                        pnt = new PointF(30, 63);
                        brush = new SolidBrush(Color.FromArgb(49, 81, 102));
                        e.Graphics.DrawImage(img, new Point(18, 66));
                        e.Graphics.DrawString("Backup / restore without interrupting database services.", fnt, brush, pnt);
                        pnt = new PointF(30, 85);
                        e.Graphics.DrawImage(img, new Point(18, 88));
                        e.Graphics.DrawString("Supports full and transaction log style backup using " +
                                "\n\rSQL Server API technology.", fnt, brush, pnt);
                        break;
                    case "pnlExchServer":
                        fnt = new Font("Arial", 24, GraphicsUnit.Pixel);
                        brush = new SolidBrush(Color.FromArgb(9, 115, 186));
                        pnt = new PointF(12, 25);
                        e.Graphics.DrawString("MS Exchange Server", fnt, brush, pnt);
                        fnt = new Font("Arial", 12, FontStyle.Regular, GraphicsUnit.Pixel);
                        pnt = new PointF(30, 63);
                        brush = new SolidBrush(Color.FromArgb(49, 81, 102));
                        e.Graphics.DrawImage(img, new Point(18, 66));
                        e.Graphics.DrawString("Backup / restore the Mailbox / Public Folder Stores " +
                                "\n\r(Storage Groups / Databases).", fnt, brush, pnt);
                        pnt = new PointF(30, 100);
                        e.Graphics.DrawImage(img, new Point(18, 103));
                        e.Graphics.DrawString("Supports Exchange Server disaster recovery.", fnt, brush, pnt);
                        break;
                    case "pnlSharePtServer":
                        fnt = new Font("Arial", 24, GraphicsUnit.Pixel);
                        brush = new SolidBrush(Color.FromArgb(9, 115, 186));
                        pnt = new PointF(12, 25);
                        e.Graphics.DrawString("MS SharePoint Server", fnt, brush, pnt);
                        fnt = new Font("Arial", 12, FontStyle.Regular, GraphicsUnit.Pixel);
                        pnt = new PointF(30, 63);
                        brush = new SolidBrush(Color.FromArgb(49, 81, 102));
                        e.Graphics.DrawImage(img, new Point(18, 66));
                        e.Graphics.DrawString("Backup entire sites or a specific site.", fnt, brush, pnt);
                        pnt = new PointF(30, 85);
                        e.Graphics.DrawImage(img, new Point(18, 88));
                        e.Graphics.DrawString("Restore site collections, individual sites, documents, " +
                                "\n\rlists, contacts etc.", fnt, brush, pnt);
                        break;
                    case "pnlExchBrick":
                        fnt = new Font("Arial", 24, GraphicsUnit.Pixel);
                        brush = new SolidBrush(Color.FromArgb(9, 115, 186));
                        pnt = new PointF(12, 25);
                        e.Graphics.DrawString("Exchange Brick Level", fnt, brush, pnt);
                        fnt = new Font("Arial", 12, FontStyle.Regular, GraphicsUnit.Pixel);
                        pnt = new PointF(30, 63);
                        brush = new SolidBrush(Color.FromArgb(49, 81, 102));
                        e.Graphics.DrawImage(img, new Point(18, 66));
                        e.Graphics.DrawString("Backup / restore individual Mailboxes without " +
                                "\n\rinterrupting the running MS Exchange Server services.", fnt, brush, pnt);
                        pnt = new PointF(30, 100);
                        e.Graphics.DrawImage(img, new Point(18, 103));
                        e.Graphics.DrawString("Perform granular recovery.", fnt, brush, pnt);
                        break;
                    case "pnlOracleServer":
                        fnt = new Font("Arial", 24, GraphicsUnit.Pixel);
                        brush = new SolidBrush(Color.FromArgb(9, 115, 186));
                        pnt = new PointF(12, 25);
                        e.Graphics.DrawString("Oracle Server", fnt, brush, pnt);
                        fnt = new Font("Arial", 12, FontStyle.Regular, GraphicsUnit.Pixel);
                        pnt = new PointF(30, 63);
                        brush = new SolidBrush(Color.FromArgb(49, 81, 102));
                        e.Graphics.DrawImage(img, new Point(18, 66));
                        e.Graphics.DrawString("Backup Oracle Server databases without " +
                                "\n\rinterrupting Oracle Server services.", fnt, brush, pnt);
                        pnt = new PointF(30, 100);
                        e.Graphics.DrawImage(img, new Point(18, 103));
                        e.Graphics.DrawString("Supports complete and incomplete recovery.", fnt, brush, pnt);
                        break;
                    case "pnlSysState":
                        fnt = new Font("Arial", 24, GraphicsUnit.Pixel);
                        brush = new SolidBrush(Color.FromArgb(9, 115, 186));
                        pnt = new PointF(12, 25);
                        e.Graphics.DrawString("System State", fnt, brush, pnt);
                        fnt = new Font("Arial", 12, FontStyle.Regular, GraphicsUnit.Pixel);
                        pnt = new PointF(30, 63);
                        brush = new SolidBrush(Color.FromArgb(49, 81, 102));
                        e.Graphics.DrawImage(img, new Point(18, 66));
                        e.Graphics.DrawString("Backup critical System State components like " +
                                "\n\rboot file, COM+ CLASS registration database, " +
                                "\n\rregistry, active directory, system volume etc.", fnt, brush, pnt);
                        break;
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// It will clear the focused panel appearance, so that we can apply new focused panel appearance to it
        /// </summary>
        private void DefaultPanelSettings()
        {
            // Puts all six tiles back into the unselected state: plain background colour
            // 217,233,242 and both buttons hidden. It runs before a tile is highlighted, so at
            // most one tile ends up highlighted.
            try
            {
                pnlSQLServer.BackColor = Color.FromArgb(217, 233, 242);
                btnSQLBackup.Hide();
                btnSQLRestore.Hide();
                pnlExchServer.BackColor = Color.FromArgb(217, 233, 242);
                btnExchBackup.Hide();
                btnExchRestore.Hide();
                pnlSharePtServer.BackColor = Color.FromArgb(217, 233, 242);
                btnSharePtBackup.Hide();
                btnSharePtRestore.Hide();
                pnlExchBrick.BackColor = Color.FromArgb(217, 233, 242);
                btnExchBrickBackup.Hide();
                btnExchBrickRestore.Hide();
                pnlOracleServer.BackColor = Color.FromArgb(217, 233, 242);
                btnOraclekBackup.Hide();
                btnOraclekRestore.Hide();
                pnlSysState.BackColor = Color.FromArgb(217, 233, 242);
                btnSysStateBackup.Hide();
                btnSysStateRestore.Hide();
            }
            catch { }
        }

        /// <summary>
        /// Application panel's mouse hover event handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pnlAdvBackupMouseHover(object sender, EventArgs e)
        {
            try
            {
                // Clearing every tile first means the previously highlighted tile loses its colour
                // and buttons without needing to be tracked.
                DefaultPanelSettings();
                // The designer wires both the MouseHover and the Click event of every tile to this
                // handler, so a click selects a tile just as hovering does.
                switch ((sender as Panel).Name.Trim())
                {
                    case "pnlSQLServer":
                        // Highlighted tiles use 187,209,221, lower in each channel than the plain
                        // 217,233,242 that DefaultPanelSettings sets.
                        pnlSQLServer.BackColor = Color.FromArgb(187, 209, 221);
                        btnSQLBackup.Show();
                        btnSQLRestore.Show();
                        break;
                    case "pnlExchServer":
                        pnlExchServer.BackColor = Color.FromArgb(187, 209, 221);
                        btnExchBackup.Show();
                        btnExchRestore.Show();
                        break;
                    case "pnlSharePtServer":
                        pnlSharePtServer.BackColor = Color.FromArgb(187, 209, 221);
                        btnSharePtBackup.Show();
                        btnSharePtRestore.Show();
                        break;
                    case "pnlExchBrick":
                        pnlExchBrick.BackColor = Color.FromArgb(187, 209, 221);
                        btnExchBrickBackup.Show();
                        btnExchBrickRestore.Show();
                        break;
                    case "pnlOracleServer":
                        pnlOracleServer.BackColor = Color.FromArgb(187, 209, 221);
                        btnOraclekBackup.Show();
                        btnOraclekRestore.Show();
                        break;
                    case "pnlSysState":
                        pnlSysState.BackColor = Color.FromArgb(187, 209, 221);
                        btnSysStateBackup.Show();
                        btnSysStateRestore.Show();
                        break;
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Backup button's mouse hover event handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnBackup_MouseHover(object sender, EventArgs e)
        {
            // The tooltip shows the same "Backup" text for all six backup buttons, because they
            // all share this handler.
            this.tooltip_Button.Show("Backup", (sender as Button));
        }

        /// <summary>
        /// Restore button's mouse hover event handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRestore_MouseHover(object sender, EventArgs e)
        {
            this.tooltip_Button.Show("Restore", (sender as Button));
        }

        /// <summary>
        /// SQL Server's backup / restore event handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSqlBackup_Click(object sender, EventArgs e)
        {
            // When a required file is missing, the check has already shown a message, and the
            // handler stops before the button is disabled or the screen changes.
            if (!CheckForAdvanceComponents(BackupSetType.PRODUCTION_APP))
                return;
            Button btn = null;
            if (sender is Button)
            {
                btn = (sender as Button);
                // The button stays disabled for the whole of the Launch call below and is enabled
                // again at the end whatever Launch returns.
                btn.Enabled = false;
            }
            sqlServerControl.ApplicationDetails = this.ApplicationDetails;
            sqlServerControl.LaunchSchedulerScreen += new LaunchScheduleHandler(Control_LaunchSchedulerScreen);
            sqlServerControl.RefreshSchedulerScreen += new RefreshScheduleHandler(Control_RefreshSchedulerScreen);
            // Both SQL buttons share this handler, so the sender decides the mode: the backup
            // button gives true, and the restore button, or anything else, gives false.
            bool operation_Backup = (sender.Equals(btnSQLBackup)) ? true : false;
            // CurrentScreen is set before Launch and is not set back if Launch fails, so after a
            // failed launch it still names the screen that was tried.
            this.CurrentScreen = (operation_Backup) ? AdvanceScreen.SQLServer_BackupScreen : AdvanceScreen.SQLServer_RestoreScreen;
            // A false result from Launch puts the tiles back in front of the child control; a true
            // result hands over to the child screen.
            if (!sqlServerControl.Launch(operation_Backup))
            {
                this.pnlHomeScreen.BringToFront();
                this.sqlServerControl.SendToBack();
                this.pnlHomeScreen.Visible = true;
            }
            else
            {
                // Hiding the home panel and raising Navigated happen together here, and only when
                // a listener is attached to Navigated.
                if (this.Navigated != null)
                {
                    this.pnlHomeScreen.Visible = false;
                    this.HeaderText = "SQL Server backup / restore";
                    this.Navigated(new NavigationEventArgs()
                    {
                        FromHomeScreen = true,
                        HeaderText = this.HeaderText
                    });
                }
            }
            // btn is null only when the sender was not a Button, in which case there is nothing to
            // re-enable.
            if (btn != null)
                btn.Enabled = true;
        }

        /// <summary>
        /// Exchange server's backup / restore event handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnExchBackup_Click(object sender, EventArgs e)
        {
            // Runs the same sequence as the SQL handler, but checks the Exchange component list
            // and drives exchangeServerControl.
            if (!CheckForAdvanceComponents(BackupSetType.EXCHANGE))
                return;
            Button btn = null;
            if (sender is Button)
            {
                btn = (sender as Button);
                btn.Enabled = false;
            }
            exchangeServerControl.ApplicationDetails = this.ApplicationDetails;
            exchangeServerControl.LaunchSchedulerScreen += new LaunchScheduleHandler(Control_LaunchSchedulerScreen);
            exchangeServerControl.RefreshSchedulerScreen += new RefreshScheduleHandler(Control_RefreshSchedulerScreen);
            // The backup button gives true; the restore button, also wired to this handler, gives
            // false.
            bool operation_Backup = (sender.Equals(btnExchBackup)) ? true : false;
            this.CurrentScreen = (operation_Backup) ? AdvanceScreen.Exchange_BackupScreen : AdvanceScreen.Exchange_RestoreScreen;
            // On failure the home panel is shown again; on success the Exchange control is brought
            // to the front explicitly, as well as the home panel being hidden.
            if (!exchangeServerControl.Launch(operation_Backup))
            {
                this.pnlHomeScreen.BringToFront();
                this.pnlHomeScreen.Visible = true;
            }
            else
            {
                if (this.Navigated != null)
                {
                    this.pnlHomeScreen.Visible = false;
                    this.exchangeServerControl.BringToFront();
                    this.HeaderText = "Exchange Server backup / restore";
                    this.Navigated(new NavigationEventArgs()
                    {
                        FromHomeScreen = true,
                        HeaderText = this.HeaderText
                    });
                }
            }
            if (btn != null)
                btn.Enabled = true;
        }

        /// <summary>
        /// Oracle server's backup / restore event handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOraclekBackup_Click(object sender, EventArgs e)
        {
            // Checks only the Oracle component list before launching oracleServerControl1.
            if (!CheckForAdvanceComponents(BackupSetType.ORACLE))
                return;
            Button btn = null;
            if (sender is Button)
            {
                btn = (sender as Button);
                btn.Enabled = false;
            }
            oracleServerControl1.LaunchSchedulerScreen += new LaunchScheduleHandler(Control_LaunchSchedulerScreen);
            oracleServerControl1.RefreshSchedulerScreen += new RefreshScheduleHandler(Control_RefreshSchedulerScreen);
            bool operation_Backup = (sender.Equals(btnOraclekBackup)) ? true : false;
            this.CurrentScreen = (operation_Backup) ? AdvanceScreen.OracleServer_BackupScreen : AdvanceScreen.OracleServer_RestoreScreen;
            // ApplicationDetails is assigned just before Launch, after the event subscriptions, so
            // the child has the current product details when it starts.
            this.oracleServerControl1.ApplicationDetails = this.ApplicationDetails;
            if (!this.oracleServerControl1.Launch(operation_Backup))
            {
                this.pnlHomeScreen.BringToFront();
                this.pnlHomeScreen.Visible = true;
            }
            else
            {
                if (this.Navigated != null)
                {
                    this.pnlHomeScreen.Visible = false;
                    this.HeaderText = "Oracle Server backup / restore";
                    this.Navigated(new NavigationEventArgs()
                    {
                        FromHomeScreen = true,
                        HeaderText = this.HeaderText
                    });
                }
            }
            if (btn != null)
                btn.Enabled = true;
        }

        /// <summary>
        /// Exchange brick level's backup / restore event handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnExchBrickBackupRestore_Click(object sender, EventArgs e)
        {
            // Checks the brick-level component list, which includes the two odd-named resource
            // files as well as three DLLs.
            if (!CheckForAdvanceComponents(BackupSetType.EXCHANGE_BRICK_LEVEL))
                return;
            Button btn = null;
            if (sender is Button)
            {
                btn = (sender as Button);
                btn.Enabled = false;
            }
            bool operation_Backup = (sender.Equals(btnExchBrickBackup)) ? true : false;
            this.CurrentScreen = (operation_Backup) ? AdvanceScreen.ExchangeBrick_BackupScreen : AdvanceScreen.ExchangeBrick_RestoreScreen;
            this.exchBrickControl1.LaunchSchedulerScreen += new LaunchScheduleHandler(Control_LaunchSchedulerScreen);
            this.exchBrickControl1.RefreshSchedulerScreen += new RefreshScheduleHandler(Control_RefreshSchedulerScreen);
            this.exchBrickControl1.ApplicationDetails = this.ApplicationDetails;
            // On success the child is hidden no longer, brought to the front and shown,
            // independent of whether anyone listens to Navigated; on failure it is hidden and the
            // tiles return.
            if (this.exchBrickControl1.Launch(operation_Backup))
            {
                this.pnlHomeScreen.Visible = false;
                this.exchBrickControl1.BringToFront();
                this.exchBrickControl1.Visible = true;

                // The home panel is already hidden above; this block only adds the header text and
                // raises Navigated.
                if (this.Navigated != null)
                {
                    this.pnlHomeScreen.Visible = false;
                    this.HeaderText = "Exchange Brick Level backup / restore";
                    this.Navigated(new NavigationEventArgs()
                    {
                        FromHomeScreen = true,
                        HeaderText = this.HeaderText
                    });
                }
            }
            else
            {
                this.pnlHomeScreen.BringToFront();
                this.pnlHomeScreen.Visible = true;
                this.exchBrickControl1.Visible = false;
            }
            if (btn != null)
                btn.Enabled = true;
        }

        /// <summary>
        /// MS Sharepoint server's backup / restore event handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSharePtBackupRestore_Click(object sender, EventArgs e)
        {
            if (!CheckForAdvanceComponents(BackupSetType.SHAREPOINT))
                return;
            Button btn = null;
            if (sender is Button)
            {
                btn = (sender as Button);
                btn.Enabled = false;
            }
            bool operation_Backup = (sender.Equals(btnSharePtBackup)) ? true : false;
            this.CurrentScreen = (operation_Backup) ? AdvanceScreen.Sharepoint_BackupScreen : AdvanceScreen.Sharepoint_RestoreScreen;
            this.sharePointControl1.LaunchSchedulerScreen += new LaunchScheduleHandler(Control_LaunchSchedulerScreen);
            this.sharePointControl1.RefreshSchedulerScreen += new RefreshScheduleHandler(Control_RefreshSchedulerScreen);
            this.sharePointControl1.ApplicationDetails = this.ApplicationDetails;
            // A successful launch only updates the header and raises Navigated; a failed one
            // brings the tiles back and hides the SharePoint control.
            if (this.sharePointControl1.Launch(operation_Backup))
            {
                if (this.Navigated != null)
                {
                    this.HeaderText = "SharePoint backup / restore";
                    this.Navigated(new NavigationEventArgs()
                    {
                        FromHomeScreen = true,
                        HeaderText = this.HeaderText
                    });
                }
            }
            else
            {
                this.pnlHomeScreen.BringToFront();
                this.pnlHomeScreen.Visible = true;
                this.sharePointControl1.Visible = false;
            }
            if (btn != null)
                btn.Enabled = true;
        }

        /// <summary>
        /// To handle system state's backup / restore event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSysStateBackupRestore_Click(object sender, EventArgs e)
        {
            if (!CheckForAdvanceComponents(BackupSetType.SYSTEM_STATE))
                return;
            Button btn = null;
            if (sender is Button)
            {
                btn = (sender as Button);
                btn.Enabled = false;
            }
            // The backup button gives true; the restore button, also wired to this handler, gives
            // false.
            bool operation_Backup = (sender.Equals(btnSysStateBackup)) ? true : false;
            this.CurrentScreen = (operation_Backup) ? AdvanceScreen.SystemState_BackupScreen : AdvanceScreen.SystemState_RestoreScreen;
            this.systemStateControl1.LaunchSchedulerScreen += new LaunchScheduleHandler(Control_LaunchSchedulerScreen);
            this.systemStateControl1.RefreshSchedulerScreen += new RefreshScheduleHandler(Control_RefreshSchedulerScreen);
            this.systemStateControl1.ApplicationDetails = this.ApplicationDetails;
            // Follows the same pattern as the brick-level handler: on success the child is made
            // visible and brought to the front before Navigated is raised.
            if (this.systemStateControl1.Launch(operation_Backup))
            {
                this.pnlHomeScreen.Visible = false;
                this.systemStateControl1.BringToFront();
                this.systemStateControl1.Visible = true;

                if (this.Navigated != null)
                {
                    this.pnlHomeScreen.Visible = false;
                    this.HeaderText = "System state backup / restore";
                    this.Navigated(new NavigationEventArgs()
                    {
                        FromHomeScreen = true,
                        HeaderText = this.HeaderText
                    });
                }
            }
            else
            {
                this.pnlHomeScreen.BringToFront();
                this.pnlHomeScreen.Visible = true;
                this.systemStateControl1.Visible = false;
            }
            if (btn != null)
                btn.Enabled = true;
        }
        
        /// <summary>
        /// Label mouse hover event handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void labelMouseHover(object sender, EventArgs e)
        {
            // Lets a label inside a tile act like the tile itself: hovering over it highlights the
            // parent panel. The parent's Name must match one of the cases in
            // pnlAdvBackupMouseHover for anything to change.
            if (sender is Label)
            {
                Label lbl = (sender as Label);
                if (lbl != null && lbl.Parent is Panel)
                {
                    // The event args are passed as null; pnlAdvBackupMouseHover reads only the
                    // sender, so this has no effect on the result.
                    pnlAdvBackupMouseHover(lbl.Parent, null);
                }
            }
        }
        #endregion

        #region Utility methods

        /// <summary>
        /// It will check whether a restore is in progress in any sub-screen, and inform the user if so
        /// </summary>
        /// <returns></returns>
        private bool CheckIsRestoreInProgress()
        {
            // Checks the children in a fixed order and stops at the first one with a restore
            // running. If two report true, only the earlier one in this chain is named in the
            // message.
            var restoreprogressAppName = string.Empty;
            if (this.sqlServerControl.IsRestoreInProgress)
            {
                restoreprogressAppName = "SQL";
            }
            else if (this.exchangeServerControl.IsRestoreInProgress)
            {
                restoreprogressAppName = "Exchange";
            }
            else if (this.oracleServerControl1.IsRestoreInProgress)
            {
                restoreprogressAppName = "Oracle";
            }
            else if (this.exchBrickControl1.IsRestoreInProgress)
            {
                restoreprogressAppName = "Exchange Brick Level";
            }
            else if (this.sharePointControl1.IsRestoreInProgress)
            {
                restoreprogressAppName = "SharePoint";
            }
            else if (this.systemStateControl1.IsRestoreInProgress)
            {
                restoreprogressAppName = "System State";
            }
            // An empty name means no child reported a restore, so nothing is shown and false is
            // returned.
            if (!string.IsNullOrEmpty(restoreprogressAppName))
            {
                // The message is shown here, on every call that finds a running restore, so
                // callers must not show a second one.
                MessageBoxForm.Show(string.Format("You cannot change the application mode while {0} restore is in progress.", restoreprogressAppName));
                return true;
            }
            return false;
        }

        /// <summary>
        /// To check the availability of all components required for the advanced backup product
        /// </summary>
        /// <returns></returns>
        private bool CheckForAdvanceComponents(BackupSetType bkpsetType)
        {
            // Util is built before the try, so it is available to the catch block for writing the
            // trace.
            Util utility = new Util(Util.GetLocalPath(), Application.StartupPath);

            List<string> applist;
            FileInfo finfo;
            try
            {
                applist = new List<string>();
                // Builds the list of files that must exist for the chosen backup type. A type with
                // no case here leaves the list empty, so the loop finds nothing missing and the
                // method returns true.
                switch (bkpsetType)
                {
                    case BackupSetType.PRODUCTION_APP:
                        applist.AddRange(new string[] { "SQLSrvBackup.dll", IB_ID_SQLBACKUPEXE, IB_ID_SQLDBLISTEXE });
                        break;
                    case BackupSetType.ORACLE:
                        applist.AddRange(new string[] { "OracleLib.dll" });
                        break;
                    case BackupSetType.SHAREPOINT:
                        applist.AddRange(new string[] { "SharepointLib.dll", IB_ID_SHAREPOINTEXE });
                        break;
                    case BackupSetType.EXCHANGE:
                        applist.AddRange(new string[] {
                            "ExchangeAPI.dll", "ExchangeAPI64.dll", "ExchangeRestore.dll", "ExchangeRestore64.dll",
                                IB_ID_EXCHBKP64EXE, IB_ID_EXCHBKP2010EXE, IB_ID_EXCHBKP2013EXE, IB_ID_EXCHBKPEXE });
                        break;
                    case BackupSetType.EXCHANGE_BRICK_LEVEL:
                        applist.AddRange(new string[] {
                            "Redemption.dll", "Interop.CDO.dll", "Interop.CDOEXM.dll", IB_ID_EXCHBRICKEXE, ELMERA_BRIVEDOR_REGEXE });
                        break;
                    case BackupSetType.SYSTEM_STATE:
                        applist.AddRange(new string[] { IB_ID_SYSTEMBKPEXE });
                        break;
                }
                // Stops at the first missing file, writing it to the trace and telling the user;
                // later files in the list are not checked.
                foreach (string element in applist)
                {
                    // Each file is looked for directly in the application's startup folder, by
                    // plain concatenation, e.g. a startup folder "C:\\App" and "OracleLib.dll"
                    // give "C:\\App\\OracleLib.dll".
                    finfo = new FileInfo(Application.StartupPath + "\\" + element);
                    if (!(finfo.Exists))
                    {
                        utility.Write_Trace(string.Format("Component '{0}' is missing.", element));
                        MessageBoxForm.Show(string.Format("Component '{0}' is missing.", element));
                        return false;
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception while checking is only written to the trace, with no message to
                // the user, and is treated the same as a missing component.
                utility.Write_Trace(String.Format("CheckForAdvanceComponents. Reason : " +  e.ToString(), new object[] { }));
                return false;
            }
            // Reached only when every listed file exists, or when the list was empty.
            return true;
        }
        #endregion
    }
}
