/*
 * Handles the main window's button, label, timer and mouse events. Backup, restore, sync and
 * archive-cleanup actions are gated on bBackupIsRunning, bRestoreIsRunning and the completion
 * flags in m_OperComplete, and a MessageBoxForm is shown when an action must wait. Settings are
 * read and written through Util.ReadUserProfile and WriteUserProfile, with paths built from
 * g.sLogPath or g.sAppPath plus IBCOMMON, and for per-user values also the user name. Many clicks
 * go through CloseDisconnectForm, which hides transient UI and resets the abort-reason settings.
 * Timer handlers refresh the elapsed-time labels and the backup- and restore-location display, and
 * the remaining handlers swap button images on hover, press and leave.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using System.Threading;
using System.Drawing;
using Client.Utility;
using IDComponent.Utility;
using UserControls;
using Backup.Properties;
using Client.ClientTORBETOROperations;

namespace Client.Forms
{
    public partial class Main_UI : Form
    {
        #region User Event
        /// <summary>
        /// Starts sync only when no backup is running, and otherwise tells the user to try later.
        /// An exception from cont_Sync or the message box is logged through a Util built on the log
        /// path and is not rethrown.
        /// </summary>
        private void label6_Click(object sender, EventArgs e)
        {
            GlobalOperation g = new GlobalOperation();
            Util ExceptionsLog = new Util(g.sLogPath, g.sEXEPath);
            try
            {
                if (bBackupIsRunning == false)
                {
                    cont_Sync();
                }
                else
                {
                    MessageBoxForm.Show("Unable to proceed as the backup operation is underway. Try later.", "", MessageBoxFormButtons.OK);
                }

            }

            catch (Exception excp)
            {
                ExceptionsLog.Write_Trace("Error in label6_Click" + ", Reason: " + excp.ToString());
            }
        }

        /// <summary>
        /// Same gate as label6_Click, for the picture-box form of the sync control; only the trace
        /// text differs.
        /// </summary>
        private void pictureBox10_Click(object sender, EventArgs e)
        {
            GlobalOperation g = new GlobalOperation();
            Util ExceptionsLog = new Util(g.sLogPath, g.sEXEPath);
            try
            {
                if (bBackupIsRunning == false)
                {
                    cont_Sync();
                }
                else
                {
                    MessageBoxForm.Show("Unable to proceed as the backup operation is underway. Try later.", "", MessageBoxFormButtons.OK);
                }
            }
            catch (Exception excp)
            {
                ExceptionsLog.Write_Trace("Error in pictureBox10_Click" + ", Reason: " + excp.ToString());
            }
        }
        #endregion

        /// <summary>
        /// This method is to create instance of SyncDeleteForm
        /// </summary>
        private Boolean cont_Sync()
        {

            // Opens the sync/delete screen as a child window of the open Main_UI. Returns false
            // when the backup set list is empty or when an exception is caught. Returns true
            // otherwise, including when IsSyncComplete is false and no screen is opened.
            GlobalOperation g = new GlobalOperation();
            Util ExceptionsLog = new Util(g.sAppPath, g.sEXEPath);
            // Finds the open Main_UI by its form name so that SetParent can place the new form
            // under that window's handle.
            Main_UI objMainUI = (Main_UI)System.Windows.Forms.Application.OpenForms["Main_UI"];
            try
            {
                // An empty backup set list leaves nothing to sync, so the user is told and no form
                // is created.
                if (Sch_LV_bkset_Ctrl.m_ListViewControl.Items.Count <= 0)
                {

                    MessageBoxForm.Show("Unable to proceed as your backup set is empty.", "", MessageBoxFormButtons.OK);
                    return false;
                }

                // IsSyncComplete works as a one-at-a-time guard. It is cleared before the screen
                // is shown, so a second call while it is still false skips creation and returns
                // true without opening another screen.
                if (m_OperComplete.IsSyncComplete == true)
                {
                    // UserDetails values 1 and 4 use SyncDeleteForm, and every other value uses
                    // frm_PortableSyncDelete. In both branches a new form is created, reparented
                    // with SetParent, loaded with the "syncmessage" screen and then shown.
                    if (UserDetails.IDRIVEAPPLICATION == 1 || UserDetails.IDRIVEAPPLICATION == 4)
                    {
                        frmSyncDelete = new SyncDeleteForm();
                        SetParent(frmSyncDelete.Handle, objMainUI.Handle);
                        m_OperComplete.IsSyncComplete = false;
                        frmSyncDelete.ShowSyncScreen("syncmessage");
                        frmSyncDelete.Show();
                    }
                    else
                    {
                        frmSyncPortableDelete = new frm_PortableSyncDelete();
                        SetParent(frmSyncPortableDelete.Handle, objMainUI.Handle);
                        m_OperComplete.IsSyncComplete = false;
                        frmSyncPortableDelete.ShowSyncScreen("syncmessage");
                        frmSyncPortableDelete.Show();
                    }
                }
                return true;
            }
            catch (Exception e1)
            {
                ExceptionsLog.Write_Trace("Error in cont_Sync, Reason: " + e1.ToString());
                return false;
            }
        }

        /// <summary>
        /// Shows the full restore destination text as a tooltip, so a path wider than the box can
        /// still be read.
        /// </summary>
        private void txtbox_RestoreDestination_MouseHover(object sender, EventArgs e)
        {
            toolTips.SetToolTip(txtbox_RestoreDestination, txtbox_RestoreDestination.Text);
        }

        private void pic_Back_MouseHover(object sender, EventArgs e)
        {
            // Hover image for pic_Back; pic_Back_MouseLeave and pic_Back_MouseDown set the normal
            // and pressed images.
            pic_Back.Image = Resources.ide_back_ovr;
            toolTips.SetToolTip(pic_Back, "Back");
        }

        public Boolean IsShowUpgrade()
        {
            // Reads PLAN, USPACEBYTES and TQUOTA from the user's server profile under sLogPath,
            // IBCOMMON and the user name. An empty used-space or quota value becomes "0" so that
            // Convert.ToInt64 has a number to parse; a non-numeric value throws instead.
            string resp = ""; string sUsedStorageSize = ""; string sStorageLimit = "";
            try
            {
                GlobalOperation globalOp = new GlobalOperation();
                Util ExceptionsLog = new Util(globalOp.sLogPath, globalOp.sEXEPath);
                ExceptionsLog.ReadUserProfile(globalOp.sLogPath + IBCOMMON + "\\" + globalOp.sUsername + "\\", IBWINSERVERINI, ELMERAIDRIVE, "PLAN", ref resp);
                ExceptionsLog.ReadUserProfile(globalOp.sLogPath + IBCOMMON + "\\" + globalOp.sUsername + "\\", IBWINSERVERINI, ELMERAIDRIVE, "USPACEBYTES", ref sUsedStorageSize);
                ExceptionsLog.ReadUserProfile(globalOp.sLogPath + IBCOMMON + "\\" + globalOp.sUsername + "\\", IBWINSERVERINI, ELMERAIDRIVE, "TQUOTA", ref sStorageLimit);

                if (sUsedStorageSize == "")
                {
                    sUsedStorageSize = "0";
                }
                if (sStorageLimit == "")
                {
                    sStorageLimit = "0";
                }

                Int64 iUsedStorage = Convert.ToInt64(sUsedStorageSize);
                Int64 iStorageQuota = Convert.ToInt64(sStorageLimit);
                // When both values convert, pic_Upgrade is enabled and true is returned. A failure
                // while reading or converting is caught and also returns true, and pic_Upgrade's
                // Enabled state is then left unchanged.
                pic_Upgrade.Enabled = true;
                return true;

            }
            catch (Exception)
            {

                return true;
            }
        }

        #region Execution Elapsed time event handlers
        private void timer_BkpElapsed_Tick(object sender, EventArgs e)
        {
            // Formats the backup stopwatch as hours:minutes:seconds, with an hour field at least
            // two digits wide.
            TimeSpan tspan = bkp_elapsed.Elapsed;

            int ResultHours = (int)tspan.TotalHours;
            string hrCount = ResultHours.ToString();
            // hrCount becomes the format width: fewer than two hour digits gives D2, and otherwise
            // the digit count itself is used. For 5 h 3 m 9 s, width 2 gives "05:03:09"; for 123 h
            // 0 m 7 s, width 3 gives "123:00:07".
            if (hrCount.Length < 2)
            {
                hrCount = "2";
            }
            else
            {
                hrCount = hrCount.Length.ToString();
            }
            string result_string;
            try
            {
                // Casting TotalHours lets hours past a day keep counting instead of wrapping at
                // 24, while minutes and seconds use the component values. Formatting errors are
                // swallowed, and the label keeps its previous text.
                result_string = String.Format("{0:D" + hrCount.Trim() + "}:{1:D2}:{2:D2}", (int)tspan.TotalHours, tspan.Minutes, tspan.Seconds);
                lblBkpTimeElapsed.Text = "Time Elapsed: " + result_string;
            }
            catch
            {


            }

        }

        private void timer_RstElapsed_Tick(object sender, EventArgs e)
        {
            // Restore counterpart of timer_BkpElapsed_Tick. It reads rst_elapsed and writes
            // lblRestTimeElapsed using the same width rule.
            TimeSpan tspan = rst_elapsed.Elapsed;
            int ResultHours = (int)tspan.TotalHours;
            string hrCount = ResultHours.ToString();
            if (hrCount.Length < 2)
            {
                hrCount = "2";
            }
            else
            {
                hrCount = hrCount.Length.ToString();
            }
            string result_string;
            try
            {
                result_string = String.Format("{0:D" + hrCount.Trim() + "}:{1:D2}:{2:D2}", (int)tspan.TotalHours, tspan.Minutes, tspan.Seconds);
                lblRestTimeElapsed.Text = "Time Elapsed: " + result_string;
            }
            catch
            {


            }

        }
        #endregion

        private void pictBackupNow_MouseUp(object sender, MouseEventArgs e)
        {
            GlobalOperation g = new GlobalOperation();
            Util ExceptionsLog = new Util(g.sLogPath, g.sEXEPath);
            // Restores the normal button image and dismisses transient UI inside its own try
            // block, so a failure here does not stop the backup request below.
            try
            {
                pictBackupNow.Image = Resources.ide_main_btn_backup_nor;
                CloseDisconnectForm();
            }
            catch
            {
            }

            try
            {
                // Only a left-button release can start a backup; any other button just resets the
                // image.
                if (e.Button == System.Windows.Forms.MouseButtons.Left)
                {
                    // A backup needs no backup running and reindexing finished. If reindexing is
                    // done, the running backup is reported as the blocker. Otherwise reindexing is
                    // reported, even when a backup is also running.
                    if (bBackupIsRunning == false && m_OperComplete.IsReindexingComplete == true)
                    {
                        // UserDetails values 2 and 3 back up to a local drive chosen in
                        // cmbbox_PortableDrive, so that drive is checked before the backup starts.
                        // All other values go straight to pictBackup_Now.
                        if (UserDetails.IDRIVEAPPLICATION == 2 || UserDetails.IDRIVEAPPLICATION == 3)
                        {
                            string sBkpDrvDstnMsgShow = ""; string sDrive = "";

                            // When IsDestPathValid returns false, the chosen drive name is put
                            // into the message and the backup is not started. If the selected item
                            // text is empty, sDrive stays "".
                            if (IsDestPathValid() == false)
                            {
                                if (cmbbox_PortableDrive.Items[cmbbox_PortableDrive.SelectedIndex].ToString() != "")
                                {
                                    sDrive = cmbbox_PortableDrive.Items[cmbbox_PortableDrive.SelectedIndex].ToString();
                                }
                                MessageBoxForm.Show(Util.GetMsg("You cannot select '{0}' drive as your Express backup location. Reason: The selected drive is part of your backup set.", sDrive), "", MessageBoxFormButtons.OK);
                                return;
                            }

                            // BkpDriveDstnMsgShow in the shared profile controls the confirmation.
                            // A value of "0" or an empty value shows it; any other value skips
                            // straight to the backup.
                            ExceptionsLog.ReadUserProfile(g.sLogPath + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "BkpDriveDstnMsgShow", ref sBkpDrvDstnMsgShow);
                            if (sBkpDrvDstnMsgShow == "0" || sBkpDrvDstnMsgShow == "")
                            {
                                if (cmbbox_PortableDrive.Items[cmbbox_PortableDrive.SelectedIndex].ToString() != "")
                                {
                                    sDrive = cmbbox_PortableDrive.Items[cmbbox_PortableDrive.SelectedIndex].ToString();
                                }
                                MessageBoxForm frmMsgBox = new MessageBoxForm();
                                // IsUSBDrive chooses between a plain confirmation and a warning
                                // that the drive does not look like an attached portable drive.
                                // Both messages offer a "do not show again" check box.
                                if (ExceptionsLog.IsUSBDrive(sDrive))
                                    frmMsgBox.SetMessage(Util.GetMsg("You have selected '{0}' drive for local backup. Would you like to proceed?", sDrive), "YesNoCheckBox:Do not show this message again.");
                                else
                                    frmMsgBox.SetMessage(Util.GetMsg("WARNING: The selected drive ('{0}') for the local backup does not appear to be an attached (portable) drive. Would you like to proceed?", sDrive), "YesNoCheckBox:Do not show this message again.");

                                DialogResult result = frmMsgBox.ShowDialog();
                                // The check-box state is saved whatever the answer, "1" when
                                // ticked. A ticked box therefore suppresses later confirmations
                                // even if the user chose No this time.
                                string sBkpDrvDstnMsgShow1 = (frmMsgBox.IsChecked == true) ? "1" : "0";

                                ExceptionsLog.WriteUserProfile(g.sLogPath + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "BkpDriveDstnMsgShow", sBkpDrvDstnMsgShow1);

                                // Only an explicit No cancels; any other dialog result goes on to
                                // pictBackup_Now.
                                if (result == DialogResult.No)
                                {
                                    return;
                                }
                            }
                        }
                        pictBackup_Now();
                    }
                    else if (m_OperComplete.IsReindexingComplete == true)
                    {
                        MessageBoxForm.Show("Unable to proceed as the backup operation is underway. Try later.", "", MessageBoxFormButtons.OK);
                    }
                    else
                    {
                        MessageBoxForm.Show("Unable to proceed as database reindexing is underway.", "", MessageBoxFormButtons.OK);
                    }
                }
            }
            catch (Exception excp)
            {
                ExceptionsLog.Write_Trace("Error in pictBackupNow_MouseUp" + ", Reason: " + excp.ToString());
            }

        }

        private void pictRestore_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                // Resets the restore button image. On a left release it clears the search list and
                // calls StartRestore(false, "0"), provided no restore is running and reindexing
                // has finished. The else branches report the blocker in the same order as the
                // backup handler, and exceptions are traced with their message only.
                pictRestore.Image = Resources.ide_main_btn_restore_nor;
                if (e.Button == System.Windows.Forms.MouseButtons.Left)
                {
                    if ((bRestoreIsRunning == false) && (m_OperComplete.IsReindexingComplete == true))
                    {
                        listView_Search.m_ListViewControl.Items.Clear();
                        StartRestore(false, "0");
                    }
                    else if (m_OperComplete.IsReindexingComplete == true)
                    {
                        MessageBoxForm.Show("Unable to proceed as another instance of the restore operation is underway.", "", MessageBoxFormButtons.OK);
                    }
                    else
                    {
                        MessageBoxForm.Show("Unable to proceed as database reindexing is underway.", "", MessageBoxFormButtons.OK);
                    }
                }
            }
            catch (System.Exception excp)
            {
                Write_Trace("pictRestore_MouseUp" + " :  " + excp.Message);
            }
        }

        /// <summary>
        /// Clicks on the form, the search bar, the tab control and several panels all call
        /// CloseDisconnectForm, so clicking almost anywhere dismisses the disconnect window and any
        /// open machine-name edit.
        /// </summary>
        private void Main_UI_Click(object sender, EventArgs e)
        {
            CloseDisconnectForm();
        }

        private void SearchBar_Click(object sender, EventArgs e)
        {
            CloseDisconnectForm();
        }

        /// <summary>
        /// Also removes every tooltip registered on toolTips.
        /// </summary>
        private void tab_MainTabCntrl_Click(object sender, EventArgs e)
        {
            CloseDisconnectForm();
            toolTips.RemoveAll();
        }

        private void pic_Logo_Click(object sender, EventArgs e)
        {
            try
            {
                // LogoClickLink from the resource dictionary is opened with Process.Start only
                // when the product is not co-branded and the link is non-empty. If Process.Start
                // throws, CloseDisconnectForm is skipped and the exception is traced.
                if ((IDComponent.Utility.Util.IsCoBrandProduct == false) && (IDComponent.AppResource.ResourceDictionary.Resources.GetResource("LogoClickLink").Length > 0))
                {
                    Process.Start(IDComponent.AppResource.ResourceDictionary.Resources.GetResource("LogoClickLink"));
                }
                CloseDisconnectForm();
            }
            catch (System.Exception excp)
            {
                Write_Trace("pic_Logo_Click" + ": " + excp.Message);
            }
        }

        private void HideMPCTextBox()
        {
            // Commits the machine-folder edit. The typed name is trimmed and uppercased, falls
            // back to the local machine name when blank, and is shown in lbl_MPC before the text
            // box is hidden. Returns at once if the text box is already hidden.
            string strMachineName = textBox_MPC.Text.Trim().ToUpper();
            try
            {
                if (textBox_MPC.Visible == false)
                {
                    return;
                }

                if (strMachineName == "")
                {
                    strMachineName = Environment.MachineName.ToUpper();
                }

                lbl_MPC.Text = Util.GetMsg("Application is configured to backup to '{0}' folder in your account.", strMachineName);
                lbl_MPC.AutoSize = true;
                // Width is capped at the space left of pictBackupNow, minus the edit icon and a
                // 10-pixel gap; a height of 0 lets the label grow downward. With
                // pictBackupNow.Left 600, lbl_MPC.Left 100 and a 20-pixel icon, the text wraps at
                // 470 pixels, and the icon is then placed one pixel past the label.
                lbl_MPC.MaximumSize = new Size(pictBackupNow.Left - lbl_MPC.Left - pictEditMPC.Width - 10, 0);
                pictEditMPC.Left = lbl_MPC.Right + 1;

                textBox_MPC.Hide();
                toolTipBalloon.RemoveAll();
            }
            catch (System.Exception excp)
            {
                Write_Trace("HideMPCTextBox" + ": " + excp.Message);
            }
        }

        private void CloseDisconnectForm()
        {
            // Hides transient UI. It commits an open machine-name edit and hides the login form
            // only when that form is in "disconnect" mode. It then hides the backup and schedule
            // visual images, and hides the restore image only while bShowRestoreDemo is false.
            // Every exception is swallowed, so callers never see a failure from here.
            GlobalOperation g = new GlobalOperation();
            Util ExceptionsLog = new Util(g.sLogPath, g.sEXEPath);
            try
            {
                if (textBox_MPC.Visible == true)
                {
                    HideMPCTextBox();
                }

                if (frmLogin.Visible)
                {
                    // Compared case-insensitively; a login form shown for any other window type
                    // stays visible.
                    if (frmLogin.g_strWindowType.ToLower() == "disconnect")
                    {
                        frmLogin.Hide();
                    }
                }
                // Both abort-reason values are written as "0" on every call, whatever they held
                // before.
                ExceptionsLog.WriteUserProfile(g.sLogPath + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "ABORT_REASON_backup", "0");
                ExceptionsLog.WriteUserProfile(g.sLogPath + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "ABORT_REASON_restore", "0");
                this.ShowHideVisualImg(false, "Backup", false);

                if (!bShowRestoreDemo)
                {
                    this.ShowHideVisualImg(false, "Restore", false);
                    bShowRestoreDemo = false;
                }

                this.ShowHideVisualImg(false, "Schedule", false);

            }
            catch
            {
            }
        }

        private void Backuptabpage_Click(object sender, EventArgs e)
        {
            CloseDisconnectForm();
        }

        private void pictBackupNow_Click(object sender, EventArgs e)
        {
            CloseDisconnectForm();
        }

        private void lbl_BlueStrip_MouseClick(object sender, MouseEventArgs e)
        {
            CloseDisconnectForm();
        }

        private void txtbox_RestoreDestination_Click(object sender, EventArgs e)
        {
            CloseDisconnectForm();
        }

        private void panelRestoreProg_Click(object sender, EventArgs e)
        {
            CloseDisconnectForm();
        }

        private void schControl_MouseDown(object sender, MouseEventArgs e)
        {
            CloseDisconnectForm();
        }

        private void Main_UI_MouseUp(object sender, MouseEventArgs e)
        {
            FormMouseUp();
        }

        /// <summary>
        /// Ends a drag: restores the arrow cursor and clears bMoveFlag.
        /// </summary>
        private void FormMouseUp()
        {
            this.Cursor = Cursors.Arrow;
            if (bMoveFlag == true)
            {
                bMoveFlag = false;
            }
        }

        private void Main_UI_MouseMove(object sender, MouseEventArgs e)
        {
            // Moves the form only while the left button is held and the window is not maximized.
            // The move keeps the pointer at its grab offset m_iWindowPosX/m_iWindowPosY. With the
            // form at (100,100), the offset (10,10) and the pointer now at (15,12) in form
            // coordinates, the new location is (105,102).
            if (e.Button == MouseButtons.Left && m_WindowMaximized == false)
            {
                bMoveFlag = true;
                this.Location = new Point(this.Location.X - m_iWindowPosX + e.X, this.Location.Y - m_iWindowPosY + e.Y);
            }
        }

        /// <summary>
        /// Double-clicking the title label toggles the window size through MaxMinWindow.
        /// </summary>
        private void lbl_Maximize_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            MaxMinWindow();
        }

        /// <summary>
        /// Pressing on the title label hands the event to FormMouseDown, so dragging the label
        /// moves the window like a caption bar.
        /// </summary>
        private void lbl_Maximize_MouseDown(object sender, MouseEventArgs e)
        {
            FormMouseDown(e);
        }

        private void lbl_Maximize_Move(object sender, EventArgs e)
        {
        }

        private void lbl_Maximize_MouseUp(object sender, MouseEventArgs e)
        {
            FormMouseUp();
        }

        private void lbl_Maximize_MouseMove(object sender, MouseEventArgs e)
        {
            // Same drag rule as Main_UI_MouseMove. FormMove then runs on every move, whether or
            // not a button is down.
            if (e.Button == MouseButtons.Left && m_WindowMaximized == false)
            {

                bMoveFlag = true;
                this.Location = new Point(this.Location.X - m_iWindowPosX + e.X, this.Location.Y - m_iWindowPosY + e.Y);

            }
            FormMove();
        }

        private void AvoidSearchPanelOverlap()
        {
        }

        private void pnl_RestoreDestSelect_SizeChanged(object sender, EventArgs e)
        {
            AlignRstDestinationPnl();
        }

        private void AlignRstDestinationPnl()
        {
            try
            {
                // If the restore destination panel's right edge passes the search panel's left
                // edge, the text box shrinks by exactly the overlap and the browse picture moves
                // to 5 pixels right of it. With Right 520 and Left 500, the box loses 20 pixels.
                if (pnl_RestoreDestSelect.Right > pnl_SearchPage.Left)
                {
                    txtbox_RestoreDestination.Width -= pnl_RestoreDestSelect.Right - pnl_SearchPage.Left;
                    pic_RestoreLocal.Location = new System.Drawing.Point(txtbox_RestoreDestination.Right + 5, pic_RestoreLocal.Top);
                }
            }
            catch (Exception excp)
            {
                Write_Trace("AlignRstDestinationPnl" + ": " + excp.Message);
            }
        }

        /// <summary>
        /// Runs the same overlap check when the search panel's visibility changes as when the
        /// destination panel is resized.
        /// </summary>
        private void pnl_SearchPage_VisibleChanged(object sender, EventArgs e)
        {
            AlignRstDestinationPnl();
        }

        private void txtbox_RestoreDestination_Resize(object sender, EventArgs e)
        {
            // Processes pending window messages so the resized text box repaints before this
            // handler returns.
            Application.DoEvents();
        }

        private void SyncButtonClick()
        {
            // Shared body for the mouse-up handlers of the sync label and picture and for archive
            // cleanup. It calls cont_Sync unless a backup is running, and traces any exception.
            GlobalOperation g = new GlobalOperation();
            Util ExceptionsLog = new Util(g.sLogPath, g.sEXEPath);
            try
            {
                if (bBackupIsRunning == false)
                {
                    cont_Sync();
                }
                else
                {
                    MessageBoxForm.Show("Unable to proceed as the backup operation is underway. Try later.", "", MessageBoxFormButtons.OK);
                }

            }
            catch (Exception excp)
            {
                ExceptionsLog.Write_Trace("Error in label6_Click" + ", Reason: " + excp.ToString());
            }
        }

        private void label6_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                // Reacts only to a left-button release; any exception is swallowed.
                if (e.Button == System.Windows.Forms.MouseButtons.Left)
                {
                    SyncButtonClick();
                }
            }
            catch
            {
            }
        }

        private void pictureBox10_MouseUp(object sender, MouseEventArgs e)
        {

            try
            {
                // Picture counterpart of label6_MouseUp, with the same left-button check.
                if (e.Button == System.Windows.Forms.MouseButtons.Left)
                {
                    SyncButtonClick();
                }
            }
            catch
            {
            }
        }

        private void timer_Demo_Tick(object sender, EventArgs e)
        {
            // On each tick after login, hides the backup, restore and schedule visual images;
            // before login they are left alone.
            if (UserDetails.GetUserDetailsObj().bLogedin)
            {
                this.ShowHideVisualImg(false, "backup", false);
                this.ShowHideVisualImg(false, "restore", false);
                this.ShowHideVisualImg(false, "schedule", false);
            }
        }

        private void pic_RefreshTooltip_Click(object sender, EventArgs e)
        {
            pic_RefreshTooltip.Hide();
        }

        public int CalcLabelHeight(Label lbl)
        {
            // Measures the label text wrapped at the label's current client width, with an
            // unbounded height so nothing is clipped.
            System.Drawing.Size sz = new System.Drawing.Size(lbl.ClientSize.Width, Int32.MaxValue);
            sz = TextRenderer.MeasureText(lbl.Text, lbl.Font, sz,
            TextFormatFlags.Left
            | TextFormatFlags.WordBreak
            | TextFormatFlags.TextBoxControl);
            int height = sz.Height;
            // The result is at least one font line tall and then adds the vertical padding. For
            // example, two wrapped lines of a 15-pixel font with 2 pixels of padding at top and
            // bottom give 30 + 4 = 34.
            if (height < lbl.Font.Height)
                height = lbl.Font.Height;

            return height + lbl.Padding.Vertical;
        }

        private void DisplayMPCname()
        {
            // Refreshes the backup location display. For UserDetails values 2 and 3 it shows the
            // local backup path. For the other values it reads MIRROR from the user's server
            // profile and toggles the location panels and the machine-folder label.
            GlobalOperation g = new GlobalOperation();
            Util ExceptionsLog = new Util(g.sAppPath, g.sEXEPath);
            string strMachineName = "";
            try
            {
                if (UserDetails.IDRIVEAPPLICATION == 2 || UserDetails.IDRIVEAPPLICATION == 3)
                {
                    // The path is the selected drive's root followed by strPortablePath and a
                    // trailing backslash.
                    strMachineName = DriveRoot(cmbbox_PortableDrive.Text) + UserDetails.strPortablePath + "\\";

                    if (strMachineName == "")
                    {
                        strMachineName = Environment.MachineName.ToUpper();
                    }

                    if (strMachineName != "")
                    {
                        lbl_MPC.Text = Util.GetMsg("Backup path '{0}'", strMachineName);
                        lbl_MPC.Show();
                        // The label is reset to 285 by 35 and then given its measured wrapped
                        // height. A height over 20 pixels moves its top to pnl_SelectDrive.Top.
                        lbl_MPC.Size = new System.Drawing.Size(285, 35);
                        lbl_MPC.Height = CalcLabelHeight(lbl_MPC);
                        if (lbl_MPC.Height > 20)
                        {
                            lbl_MPC.Top = pnl_SelectDrive.Top;
                        }
                    }
                    else
                    {
                        lbl_MPC.Hide();
                    }
                }
                else
                {
                    string strMirror = "";
                    ExceptionsLog.ReadUserProfile(g.sAppPath + IBCOMMON + "\\" + g.sUsername + "\\", IBWINSERVERINI, ELMERAIDRIVE, "MIRROR", ref strMirror);
                    // When the trimmed MIRROR is "0", the machine-folder label, edit box, edit
                    // icon and pnl_Sync are hidden and _NoMirrorPath is set. pnl_BackupLocation is
                    // shown only while pic_MultipleBackupset is visible.
                    if (strMirror.Trim() == "0")
                    {
                        if (pic_MultipleBackupset.Visible)
                        {
                            pnl_BackupLocation.Visible = true;
                        }

                        lbl_MPC.Visible = false;
                        textBox_MPC.Visible = false;
                        pictEditMPC.Visible = false;
                        bDonotLoadAgain = false;
                        _NoMirrorPath = true;
                        pnl_Sync.Visible = false;
                    }
                    else
                    {
                        // Any other MIRROR value, including an empty one, hides
                        // pnl_BackupLocation. The sync panel is shown only while the Backup tab is
                        // selected and the search list is hidden.
                        pnl_BackupLocation.Visible = false;
                        if (pic_MultipleBackupset.Visible)
                        {
                            lbl_MPC.Visible = true;
                            pictEditMPC.Visible = true;
                        }

                        bDonotLoadAgain = false;
                        _NoMirrorPath = false;

                        if (this.tab_MainTabCntrl.SelectedTab == this.Backuptabpage && !listView_Search.Visible)
                        {
                            pnl_Sync.Visible = true;
                        }
                    }

                    // For MIRROR values other than "0", the folder name comes from GetCompName for
                    // the user. The label and edit icon are shown only when pnl_MultelmeRaset is
                    // hidden and IsNoMirrorPath is false. The icon is then pinned to the label's
                    // top and placed one pixel past its right edge.
                    if (strMirror != "0")
                    {
                        strMachineName = ExceptionsLog.GetCompName(g.sUsername);

                        lbl_MPC.Text = Util.GetMsg("Application is configured to backup to '{0}' folder in your account.", strMachineName);

                        if (!pnl_MultelmeRaset.Visible && !IsNoMirrorPath())
                        {
                            lbl_MPC.Show();
                            pictEditMPC.Show();
                        }
                        else
                        {
                            lbl_MPC.Hide();
                            pictEditMPC.Hide();
                        }

                        this.pictEditMPC.Top = this.lbl_MPC.Top;
                        this.pictEditMPC.Left = this.lbl_MPC.Right + 1;
                    }
                }
            }
            catch (Exception excp)
            {
                Write_Trace("DisplayMPCname" + ": " + excp.Message);
            }
        }

        public void ShowHideRestoreLoc()
        {
            try
            {
                // Makes no change while any of the eleven operations tracked in m_OperComplete is
                // still running.
                if (!m_OperComplete.IsSearchComplete || !m_OperComplete.IsAuthlistComplete || !m_OperComplete.IsDeleteComplete
                    || !m_OperComplete.IsReindexingComplete || !m_OperComplete.IsSnapshotsComplete || !m_OperComplete.IsVersionHistryComplete
                    || !m_OperComplete.IsGetFldSizeComplete || !m_OperComplete.IsMTOComplete || !m_OperComplete.IsRenameComplete
                    || !m_OperComplete.IsGetPropertiesComplete || !m_OperComplete.IsRestoreFileWriteComplete)
                {
                    return;
                }

                string resp = "";
                GlobalOperation g = new GlobalOperation();
                Util ExceptionsLog = new Util(g.sLogPath, g.sEXEPath);
                lbl_NotSelected.Hide();

                ExceptionsLog.ReadUserProfile(g.sLogPath + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "RESTORELOC", ref resp);
                // A trimmed RESTORELOC of "1" in the shared profile hides the destination selector
                // and clears bShowRestoreLoc. Any other value, including an empty one, shows the
                // selector. lbl_NotSelected is hidden in both cases.
                if (resp.Trim() == "1")
                {
                    bShowRestoreLoc = false;
                    pnl_RestoreDestSelect.Hide();
                }
                else
                {
                    bShowRestoreLoc = true;
                    pnl_RestoreDestSelect.Show();
                }
            }
            catch
            {
            }
        }

        private void timer_MPCDisplay_Tick(object sender, EventArgs e)
        {
            // Periodic refresh. For UserDetails values 1 and 4 the backup location display is
            // updated only after login, and the restore-location check runs on every tick.
            if (UserDetails.IDRIVEAPPLICATION == 1 || UserDetails.IDRIVEAPPLICATION == 4)
            {
                if (UserDetails.GetUserDetailsObj().bLogedin)
                {
                    DisplayMPCname();
                }
            }

            ShowHideRestoreLoc();
            // Rsync users get RSyncQuotaDisplay called with "QuotaFromFile" on every tick. Values
            // 2 and 3 then check size-calculation progress once the user is logged in.
            if (UserDetails.GetUserDetailsObj().bIsRsyncUser)
            {
                TORBETORGetQuota objTORBETORGetQuota = new TORBETORGetQuota();
                objTORBETORGetQuota.RSyncQuotaDisplay("QuotaFromFile", string.Empty);
            }

            if (UserDetails.IDRIVEAPPLICATION == 3 || UserDetails.IDRIVEAPPLICATION == 2)
            {
                if (UserDetails.GetUserDetailsObj().bLogedin)
                {
                    CheckForSizeCalcComplete();
                }
            }
        }

        private void pic_ArchiveCleanup_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                // For rsync users, archive cleanup is refused when ENCON in the user's server
                // profile is "1". Otherwise it waits only on reindexing here and then takes the
                // same path as the sync buttons, where a running backup also blocks it.
                pic_ArchiveCleanup.Image = Resources.ide_btn_archiveCleanup_nor;
                if (e.Button == System.Windows.Forms.MouseButtons.Left)
                {
                    if (UserDetails.GetUserDetailsObj().bIsRsyncUser)
                    {
                        string strEncCon = string.Empty;
                        GlobalOperation g = new GlobalOperation();
                        Util ExceptionsLog = new Util(g.sAppPath, g.sEXEPath);
                        ExceptionsLog.ReadUserProfile(g.sLogPath + IBCOMMON + "\\" + g.sUsername + "\\", IBWINSERVERINI,
                                                          ELMERAIDRIVE, "ENCON", ref strEncCon);
                        if (strEncCon == "1")
                        {
                            MessageBoxForm.Show("Archive Cleanup is not supported with 'Encryption on storage' option enabled.", "", MessageBoxFormButtons.OK);
                            return;
                        }
                    }

                    if (m_OperComplete.IsReindexingComplete == false)
                    {
                        MessageBoxForm.Show("Unable to proceed as database reindexing is underway.", "", MessageBoxFormButtons.OK);
                        return;
                    }
                    else
                    {
                        SyncButtonClick();
                    }
                }
            }
            catch
            {
            }
        }

        private void pic_ArchiveCleanup_MouseHover(object sender, EventArgs e)
        {
            pic_ArchiveCleanup.Image = Resources.ide_btn_archiveCleanup_ovr;
        }

        private void listView_Search_MouseMove(object sender, MouseEventArgs e)
        {
            // The search list shows a wait cursor while a search runs, and the default cursor once
            // IsSearchComplete is set.
            if (m_OperComplete.IsSearchComplete)
            {
                listView_Search.Cursor = Cursors.Default;
            }
            else
            {
                listView_Search.Cursor = Cursors.WaitCursor;
            }
        }

        private void tab_MainTabCntrl_Selecting(object sender, TabControlCancelEventArgs e)
        {
            // Cancelling the Selecting event keeps the current tab whenever
            // CheckforOperationComplete reports unfinished work.
            if (!CheckforOperationComplete())
            {
                e.Cancel = true;
            }
        }

        private void mnu_SchEnable_Click(object sender, EventArgs e)
        {
            GlobalOperation g = new GlobalOperation();
            Util ExceptionsLog = new Util(g.sLogPath, g.sEXEPath);
            try
            {
                // Sets DisableAllSchdulers to "0" in the shared profile, then asks schControl to
                // recompute the next schedule time.
                ExceptionsLog.WriteUserProfile(g.sAppPath + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "DisableAllSchdulers", "0");
                schControl.GetNextScheduleTime(false);
            }
            catch (System.Exception excp)
            {
                Write_Trace("mnu_SchEnable_Click" + ": " + excp.Message);
            }
        }

        private void mnu_SchResume_Click(object sender, EventArgs e)
        {
            GlobalOperation g = new GlobalOperation();
            Util ExceptionsLog = new Util(g.sLogPath, g.sEXEPath);
            try
            {
                // Sets PAUSEBACKUP_SCH to "0" and replaces the schedule status text.
                ExceptionsLog.WriteUserProfile(g.sAppPath + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "PAUSEBACKUP_SCH", "0");
                lbl_schstatus.Text = Util.GetMsg("View Tray for details", UserDetails.strPortable);
            }
            catch (System.Exception excp)
            {
                Write_Trace("Menu_Resume_Click" + ": " + excp.Message);
            }
        }

        private void pnl_SchBackup_Progress()
        {
            GlobalOperation g = new GlobalOperation();
            Util ExceptionsLog = new Util(g.sAppPath, g.sEXEPath);
            string str = "";
            try
            {
                // Asks the process behind the strPrefWindow window to show scheduled backup
                // progress. If that window is not found or strTrayExeName is not running, the exe
                // is started from sEXEPath with the "min" argument, provided the file exists.
                int intPtrPrefWindow = 0;
                intPtrPrefWindow = FindWindow(null, UserDetails.strPrefWindow);
                str = UserDetails.strTrayExeName;


                if ((intPtrPrefWindow == 0) || (Util.IsExeRunning(str, false) == false))
                {
                    if (File.Exists(g.sEXEPath + str))
                    {
                        Process.Start(g.sEXEPath + str, "min");
                    }
                }

                // After a 2 ms pause the window is looked up again. Only if it is found is
                // WM_SCH_PROG written as "1" to the shared profile and the WM_SCH_PROG message
                // sent; otherwise nothing is sent.
                Thread.Sleep(2);
                intPtrPrefWindow = FindWindow(null, UserDetails.strPrefWindow);
                if (intPtrPrefWindow != 0)
                {
                    ExceptionsLog.WriteUserProfile(g.sAppPath + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "WM_SCH_PROG", "1");
                    SendMessage(new IntPtr(intPtrPrefWindow), WM_SCH_PROG, 0, 0);
                }
            }
            catch (Exception excp)
            {
                Write_Trace("Error in Menu_Resume_Click" + ", Reason: " + excp.Message);
            }
        }

        private void pic_ArchiveCleanup_MouseLeave(object sender, EventArgs e)
        {
            pic_ArchiveCleanup.Image = Resources.ide_btn_archiveCleanup_nor;
        }

        private void pic_ArchiveCleanup_MouseDown(object sender, MouseEventArgs e)
        {
            pic_ArchiveCleanup.Image = Resources.ide_btn_archiveCleanup_clk;
        }

        
        private void pictBackupNow_MouseDown(object sender, MouseEventArgs e)
        {
            // Pressed image; pictBackupNow_MouseUp and pictBackupNow_MouseLeave restore the normal
            // one.
            pictBackupNow.Image = Resources.ide_main_btn_backup_clk;
        }

        private void pictBackupNow_MouseHover(object sender, EventArgs e)
        {
            pictBackupNow.Image = Resources.ide_main_btn_backup_ovr;
        }

        private void pictBackupNow_MouseLeave(object sender, EventArgs e)
        {
            pictBackupNow.Image = Resources.ide_main_btn_backup_nor;
        }

        private void pic_Upgrade_MouseLeave(object sender, EventArgs e)
        {
            pic_Upgrade.Image = Resources.ide_pic_Upgrade_nor;
        }

        private void pic_Upgrade_MouseDown(object sender, MouseEventArgs e)
        {
            // Only the left button shows the pressed image. On a left release, pic_Upgrade_MouseUp
            // restores the normal image and calls UpgradeAccount.
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                pic_Upgrade.Image = Resources.ide_pic_Upgrade_clk;
            }
        }

        private void pic_Upgrade_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                pic_Upgrade.Image = Resources.ide_pic_Upgrade_nor;
                UpgradeAccount();
            }
        }

        private void pic_RestoreLocal_MouseLeave(object sender, EventArgs e)
        {
            pic_RestoreLocal.Image = Resources.ide_btn_filebrowse_nor;
        }

        private void pictRestore_MouseHover(object sender, EventArgs e)
        {
            pictRestore.Image = Resources.ide_main_btn_restore_ovr;
        }

        private void pictRestore_MouseLeave(object sender, EventArgs e)
        {
            pictRestore.Image = Resources.ide_main_btn_restore_nor;
        }

        private void pictRestore_MouseDown(object sender, MouseEventArgs e)
        {
            pictRestore.Image = Resources.ide_main_btn_restore_clk;
        }

        private void pic_Back_MouseLeave(object sender, EventArgs e)
        {
            pic_Back.Image = Resources.ide_back_nor;
        }

        private void pic_Back_MouseDown(object sender, MouseEventArgs e)
        {
            pic_Back.Image = Resources.ide_back_clk;
        }

    }
}
