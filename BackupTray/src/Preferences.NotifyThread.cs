/*
 * Runs the tray's background status work and its message handling. A polling loop wakes about
 * every 100 ms and reads INI profile values and marker files. On each pass it shows pending error
 * notifications for the signed-in user, announces a finished job, blinks the tray icon while quota
 * is exceeded, and builds the tray tooltip text from scheduled and immediate job status. Progress
 * arrives either as WM_COPYDATA through the hooked window procedure or by polling SchProgress.txt
 * from the loop; both routes feed pReceiveMsg, which parses the XML into the progress form and
 * balloon text. The loop and the window procedure share fields such as bpReceiveCall, nCount,
 * strBalloonTipText and brivedorTrayToolTipText.
 */
namespace BackupTray
{
    using Brushes = System.Drawing.Brushes;
    using Color = System.Drawing.Color;
    using Cursors = System.Windows.Forms.Cursors;
    using Delegate = System.Delegate;
    using Directory = System.IO.Directory;
    using File = System.IO.File;
    using IDComponent;
    using IDComponent.AppResource;
    using IDComponent.Utility;
    using MethodInvoker = System.Windows.Forms.MethodInvoker;
    using Monitor = System.Threading.Monitor;
    using ResourceManager = System.Resources.ResourceManager;
    using System;
    using System.Drawing;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Threading;
    using System.Windows;
    using UserControls;
    using System.Windows.Forms;

    public partial class Preferences : Form
    {
        /// <summary>
        /// Never returns normally: the while (true) loop ends only when an exception reaches the
        /// outer catch, which traces the message and lets the thread finish.
        /// </summary>
        private void ThreadNotifyMethod()
        {
            // One DesktopNotify instance serves every pass of the loop. It is stored in
            // frmNotifyBackupStatus so that error notifications and ShowBackupNotificationScreen
            // (which takes it by ref) work on the same form.
            DesktopNotify Dt = new DesktopNotify();
            frmNotifyBackupStatus = Dt;

            // These locals live for the whole thread and carry state from one pass to the next.
            // inst keeps the last notify-list entry visited, the strLast* strings keep the last
            // known status so the tooltip does not go blank, and nIntialTime counts ticks for the
            // 50-tick check.
            string inst = "";
            string strErrorMessage = "";
            bool bRestoreMessage = false;
            bool sqlinitiate = false;
            Boolean bQuotaExceeded = false;
            Boolean bQuotaExceedUser = false;

            string strLastSchProgress = "";
            string strSchProgress = "";
            string strLastSchStatus = "";
            int nIntialTime = 0;
            string strPauseBackup = "";

            try
            {
                while (true)
                {

                    // Cleared on every pass; the branches below set it again, and the end of the
                    // loop falls back to strPortable when it is still empty.
                    brivedorTrayToolTipText = string.Empty;
                    string strNotifyUser = string.Empty;
                    string[] strNotifyUserArray = null;
                    string strUserName = string.Empty;

                    // NotifyUsers holds a list in which each entry is preceded by "<<". For
                    // example "<<userA<<userB" splits into ["userA", "userB"], and
                    // RemoveEmptyEntries drops the empty piece before the first separator.
                    objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "NotifyUsers", ref strNotifyUser);
                    objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "UserName", ref strUserName);
                    // Copies the profile user into the shared field so that
                    // GetNextImmediateSchedulerData and GetLastBackup, called later in this pass,
                    // use the current account.
                    sUserName = strUserName;

                    if (strNotifyUser.Trim() != "")
                    {
                        strNotifyUserArray = strNotifyUser.Split(new string[] { "<<" }, StringSplitOptions.RemoveEmptyEntries);
                    }

                    // The array stays null when NotifyUsers is blank; the whole block is then
                    // skipped and the INI value is not rewritten.
                    if (strNotifyUserArray != null && strNotifyUserArray.Length >= 0)
                    {
                        // Only entries equal to the profile UserName are examined, ignoring case
                        // and surrounding spaces. The first of them with a non-empty error message
                        // gets a notification, and break ends the scan.
                        foreach (string str in strNotifyUserArray)
                        {
                            inst = str;
                            if (!string.IsNullOrEmpty(inst))
                            {
                                if (strUserName.Trim().ToLower() == inst.Trim().ToLower())
                                {
                                    strErrorMessage = "";
                                    // An empty result from CheckforBackupError means there is
                                    // nothing to report for this user, so no form is shown.
                                    strErrorMessage = CheckforBackupError(inst);
                                    if (!string.IsNullOrEmpty(strErrorMessage) && strErrorMessage.Trim().Length > 0)
                                    {
                                        string sCanc = string.Empty;
                                        // When CheckForCancelAccount returns "E" or "C", the
                                        // upgrade option on the notification is off. Otherwise
                                        // IsShowUpgrade alone decides the final value of
                                        // bQuotaExceedUser.
                                        objUtil.CheckForCancelAccount(strUserName, string.Empty, ref sCanc);
                                        if (sCanc != "E" && sCanc != "C")
                                        {
                                            bQuotaExceedUser = getQuotaExceedMessageStatus(inst, bQuotaExceeded);
                                            if (IsShowUpgrade(inst.Trim(), true))
                                            {
                                                bQuotaExceedUser = true;
                                            }
                                            else
                                                bQuotaExceedUser = false;
                                        }
                                        else
                                        {
                                            bQuotaExceedUser = false;
                                        }
                                        frmNotifyBackupStatus.SetUserName(inst);
                                        frmNotifyBackupStatus.SetErrorMessage(strErrorMessage);
                                        // The notification is opened in "errornotification" mode.
                                        // The last flag but one turns the upgrade option on, using
                                        // the value worked out above.
                                        frmNotifyBackupStatus.InitialPanelSettings("errornotification", 0, 0, 0, 0, "", bQuotaExceedUser, false);
                                        frmNotifyBackupStatus.Show();
                                        break;
                                    }

                                }
                            }
                        }

                        // Rebuilds the list without every entry that exactly equals inst; this
                        // comparison is case-sensitive. inst is the entry that was shown, or, when
                        // the loop ran to its end, the last array entry. Example:
                        // ["userA","userB","userA"] with inst "userA" becomes "<<userB".
                        strNotifyUser = "";
                        // When inst is blank or only spaces, strNotifyUser stays "" and the stored
                        // list is cleared.
                        if (inst.Trim() != "")
                        {
                            for (int iselect = 0; iselect < strNotifyUserArray.Length; iselect++)
                            {
                                if (inst != strNotifyUserArray[iselect])
                                {
                                    strNotifyUser += "<<" + strNotifyUserArray[iselect];
                                }
                            }

                        }

                        // Writing the reduced list back means each removed entry is handled once.
                        // Any remaining entries are visited again on later passes.
                        objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "NotifyUsers", strNotifyUser);
                    }

                    //code begins for restore completion
                    if (File.Exists(LOCALPATH + "\\" + IBCOMMON + "\\ibwincurjobname.txt"))
                    {
                        // These counters and the path are out parameters that BackupNotificaiton
                        // fills in. They become the figures shown on the completion screen.
                        long filecount = 0;
                        long foldercount = 0;
                        long deletedfilecount = 0;
                        long deletedfoldercount = 0;
                        string bkpPath = "";

                        BackupNotificaiton(false, out filecount, out foldercount, out deletedfilecount, out deletedfoldercount, out bkpPath);
                        // The quota flag passed here is the bQuotaExceeded value left over from
                        // the previous pass.
                        bQuotaExceedUser = getQuotaExceedMessageStatus(strUserName, bQuotaExceeded);

                        // Checked again because the marker file may have been removed while
                        // BackupNotificaiton ran.
                        if (File.Exists(LOCALPATH + "\\" + IBCOMMON + "\\ibwincurjobname.txt"))
                        {
                            string JobType = string.Empty;

                            try
                            {
                                // The file's text is the job type. Deleting the marker and
                                // confirming after 100 ms that it is gone makes sure each marker
                                // file produces at most one completion screen. Had the delete
                                // failed, the file would still exist and the screen would be
                                // suppressed.
                                objUtil.Read_File_ASCII(LOCALPATH + "\\" + IBCOMMON + "\\", "ibwincurjobname.txt", ref JobType);
                                Util.Delete(false, LOCALPATH + "\\" + IBCOMMON + "\\ibwincurjobname.txt");
                                Thread.Sleep(100);
                                if (File.Exists(LOCALPATH + "\\" + IBCOMMON + "\\ibwincurjobname.txt"))
                                {
                                    bRestoreMessage = false;
                                }
                                else
                                {
                                    bRestoreMessage = true;
                                }
                            }
                            catch
                            {
                                // Any error while reading or deleting the marker suppresses the
                                // completion screen for this pass.
                                bRestoreMessage = false;
                            }
                            if (bRestoreMessage)
                            {
                                string hostval = string.Empty;

                                // CURRBACC names the account shown on the screen; when it is
                                // blank, the profile UserName is used instead.
                                objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "CURRBACC", ref hostval);
                                if (hostval.Trim() == "")
                                {
                                    hostval = strUserName;
                                }
                                // A marker file with no text is treated as a backup job.
                                if (string.IsNullOrEmpty(JobType))
                                {
                                    JobType = "Backup";
                                }
                                ShowBackupNotificationScreen(ref frmNotifyBackupStatus, hostval, filecount, foldercount, deletedfilecount, deletedfoldercount, bkpPath, JobType, bQuotaExceedUser);
                            }
                            bRestoreMessage = true;
                        }
                    }
                    //code ends for restore completion



                    Thread.Sleep(100);
                    // nCount is a shared field that ScheduleProgressDetails also uses and that is
                    // reset below. nIntialTime is local to this loop.
                    nCount++;
                    nIntialTime++;

                    // Every fifth tick, about half a second plus the time the work takes, pending
                    // window messages are pumped.
                    if (nCount % 5 == 0)
                        System.Windows.Forms.Application.DoEvents();

                    // Every 50 ticks the services are checked and the pause state is synced. The
                    // counter is then set back to 0, so the test repeats on a fixed cycle.
                    if (nIntialTime % 50 == 0)
                    {
                        CheckandStartServices();
                        // The pause state is synced only while the tray text matches the
                        // in-progress text (ignoring case) and the progress form is visible.
                        // PAUSEBACKUP_SCH equal to "1" means paused.
                        if (notifyIconTray.Text.ToLower() == "The scheduled job is in progress.".ToLower() && frmProgress.Visible)
                        {
                            objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "PAUSEBACKUP_SCH", ref strPauseBackup);
                            if (strPauseBackup == "1")
                            {
                                frmProgress.SetRestPauseStatus(true);
                            }
                            else
                            {
                                frmProgress.SetRestPauseStatus(false);
                            }
                        }
                        nIntialTime = 0;
                    }

                    // Reset each pass. It becomes true below only when QUOTALIMIT is set, and it
                    // is read on the next pass by the notification and completion checks.
                    bQuotaExceeded = false;
                    strUserName = string.Empty;
                    objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "UserName", ref strUserName);

                    if (CheckforQuotaExceed(strUserName))
                    {
                        // bCount rises once per tick while quota is exceeded. Each time it reaches
                        // 40 (about 4 s), the icon switches and the counter restarts. Example:
                        // with bOverQuotaIcon false, tick 40 shows trayIcon and sets the flag; the
                        // next 40 ticks later show tray_quotafull and clear it. The result is a
                        // blinking icon.
                        bCount++;
                        if (!bOverQuotaIcon)
                        {
                            if (bCount % 40 == 0)
                            {
                                notifyIconTray.Icon = trayIcon;
                                bOverQuotaIcon = true;
                                bCount = 0;
                            }
                        }
                        else if (bOverQuotaIcon)
                        {
                            if (bCount % 40 == 0)
                            {
                                notifyIconTray.Icon = BackupTray.Properties.Resources.tray_quotafull;
                                bOverQuotaIcon = false;
                                bCount = 0;
                            }
                        }
                        // While quota is exceeded, this message replaces any schedule status in
                        // the tooltip.
                        brivedorTrayToolTipText = "Quota exceeded - You have utilized the allocated storage space.";
                        bQuotaExceeded = true;
                    }
                    //Quota Exceed code ends
                    else
                    {
                        // When the remembered status already equals the in-progress text, the
                        // status lookups are skipped and the else branch below repeats that text.
                        if (strLastSchStatus != "The scheduled job is in progress.")
                        {
                            //Schedule job details
                            if (CheckforSchduleBackupStatus())
                            {
                                // A running scheduled job sets the tooltip directly, or to
                                // "Backup: Paused" when PAUSEBACKUP_SCH is "1". This branch does
                                // not change strLastSchStatus.
                                brivedorTrayToolTipText = "The scheduled job is in progress.";
                                string pauseImmediatebackupstatus = string.Empty;
                                objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "PAUSEBACKUP_SCH", ref pauseImmediatebackupstatus);
                                if (pauseImmediatebackupstatus == "1")
                                    brivedorTrayToolTipText = "Backup: Paused";

                                Thread.Sleep(100);
                            }
                            else
                            {
                                strBalloonTipText = "";
                                strSchProgress = "";
                                // A non-empty result from GetSchedulejobStatus is remembered and
                                // shown, and the immediate-job polling below is skipped for this
                                // pass.
                                strSchProgress = GetSchedulejobStatus();
                                if (strSchProgress.Trim() != "")
                                {
                                    strLastSchStatus = strSchProgress;
                                    brivedorTrayToolTipText = strLastSchStatus;
                                }
                                else
                                {
                                    // Immediate-job polling runs only when nCount is a multiple of
                                    // 5. nCount is set back to 0 at the end of this block.
                                    if (nCount % 5 == 0)
                                    {
                                        //To check Immediate backup progress details
                                        strSchProgress = GetNextImmediateSchedulerData(sUserName);

                                        if (CheckforSchduleBackupStatus())
                                        {
                                            // bpReceiveCall is set by fWindowProc when a
                                            // WM_COPYDATA arrives. The first time a running job is
                                            // seen after such a message, the flag is cleared and
                                            // sqlinitiate is set. A later message then leaves
                                            // bpReceiveCall true, the file poll below is skipped,
                                            // and the window-message path drives the progress
                                            // form.
                                            if (bpReceiveCall && !sqlinitiate)
                                            {
                                                bpReceiveCall = false;
                                                sqlinitiate = true;
                                            }
                                            strSchProgress = "The scheduled job is in progress.";
                                            string pauseImmediatebackupstatus = string.Empty;
                                            objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "PAUSEBACKUP_SCH", ref pauseImmediatebackupstatus);
                                            if (pauseImmediatebackupstatus == "1")
                                                strSchProgress = "Backup: Paused";

                                            // Without a WM_COPYDATA delivery the progress is read
                                            // from SchProgress.txt (lparam is ignored then).
                                            if (!bpReceiveCall)
                                                pReceiveMsg(IntPtr.Zero, true);

                                        }
                                        else
                                        {
                                            strBalloonTipText = "";
                                            // This loop does not run on the form's thread, so Hide
                                            // is marshalled through Invoke whenever the progress
                                            // form requires it.
                                            if (frmProgress.InvokeRequired)
                                            {
                                                frmProgress.Invoke(new MethodInvoker(delegate { if (frmProgress.Visible) frmProgress.Hide(); }));
                                            }
                                            else
                                if (frmProgress.Visible)
                                                frmProgress.Hide();
                                            // Resetting both flags means the next running job gets
                                            // the one-time handover above again.
                                            sqlinitiate = false;
                                            bpReceiveCall = false;
                                        }
                                        nCount = 0;
                                        System.Windows.Forms.Application.DoEvents();
                                    }

                                    // A blank result falls back to the last progress text, so the
                                    // tooltip keeps showing the previous state between polls.
                                    if (strSchProgress.Trim() == "")
                                    {
                                        strSchProgress = strLastSchProgress;
                                    }

                                    if (strSchProgress.Trim() != "")
                                    {
                                        strLastSchProgress = strSchProgress;
                                        // Any status other than the "no scheduled jobs" text is
                                        // shown as it is. That text is replaced by the last-backup
                                        // summary when one exists, and otherwise kept.
                                        if (strLastSchProgress.IndexOf("There are no scheduled jobs.") < 0)
                                        {
                                            strLastSchStatus = strSchProgress;
                                            brivedorTrayToolTipText = strLastSchStatus;
                                        }
                                        else
                                        {
                                            strSchProgress = GetLastBackup(sUserName);
                                            if (strSchProgress.Trim() != "")
                                            {
                                                strLastSchStatus = strSchProgress;
                                                brivedorTrayToolTipText = strLastSchStatus;
                                            }
                                            else
                                            {
                                                strLastSchStatus = strLastSchProgress;
                                                brivedorTrayToolTipText = strLastSchStatus;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Reached only when no progress text has ever been
                                        // recorded. If GetLastBackup is blank as well, the tooltip
                                        // ends up empty and is then defaulted to strPortable
                                        // below.
                                        strSchProgress = GetLastBackup(sUserName);
                                        if (strSchProgress.Trim() != "")
                                        {
                                            strLastSchStatus = strSchProgress;
                                            brivedorTrayToolTipText = strLastSchStatus;
                                        }
                                        else
                                        {
                                            strLastSchStatus = strLastSchProgress;
                                            brivedorTrayToolTipText = strLastSchStatus;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            brivedorTrayToolTipText = strLastSchStatus;
                        }
                    }

                    // Both modes fall back to strPortable when the tooltip text is empty. Only
                    // eElmeRaTray also advances nPauseCount on each pass.
                    if ((Values)IDRIVEAPPLICATION == Values.eElmeRaTray)
                    {
                        brivedorTrayToolTipText = !(string.IsNullOrEmpty(brivedorTrayToolTipText)) ? (brivedorTrayToolTipText) : (strPortable);
                        nPauseCount += 1;
                    }
                    else
                    {
                        brivedorTrayToolTipText = !(string.IsNullOrEmpty(brivedorTrayToolTipText)) ? (brivedorTrayToolTipText) : (strPortable);
                    }
                }
            }
            catch (Exception exx)
            {
                // Only the exception message is traced, and the polling loop does not restart
                // after this.
                objUtil.Write_Trace("Error in Preferences.ThreadNotifyMethod: " + exx.Message);
            }
        }

        /// <summary>
        /// Performs the same immediate-job poll as the notify loop, but gated on nCount being a
        /// multiple of 10. The one-time handover flag is owned by the caller through bOnceCall.
        /// Between those ticks it returns "". On a poll tick it returns the in-progress or paused
        /// text while a job runs, and otherwise the immediate scheduler text, which may be "".
        /// </summary>
        private string ScheduleProgressDetails(ref bool bOnceCall)
        {
            string strProgress = "";
            string strschstatus = "";
            try
            {
                if (nCount % 10 == 0)
                {
                    //Check for Immediate Backup progress details
                    strProgress = GetNextImmediateSchedulerData(sUserName);
                    // Non-blank immediate data becomes the result, unless a running job overrides
                    // it below.
                    if (strProgress.Trim() != "")
                    {
                        strschstatus = strProgress;
                    }

                    if (CheckforSchduleBackupStatus())
                    {
                        if (bpReceiveCall && !bOnceCall)
                        {
                            bpReceiveCall = false;
                            bOnceCall = true;
                        }
                        strschstatus = "The scheduled job is in progress.";
                        string pauseImmediatebackupstatus = string.Empty;
                        objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "PAUSEBACKUP_SCH", ref pauseImmediatebackupstatus);
                        if (pauseImmediatebackupstatus == "1")
                            strschstatus = "Backup: Paused";
                        // Reads SchProgress.txt whenever no WM_COPYDATA has arrived since the flag
                        // was last cleared.
                        if (!bpReceiveCall)
                            pReceiveMsg(IntPtr.Zero, true);
                    }
                    else
                    {
                        strBalloonTipText = "";
                        if (frmProgress.Visible)
                            frmProgress.Hide();
                        // With no job running, both flags are reset, so the next job gets the
                        // one-time handover again.
                        bOnceCall = false;
                        bpReceiveCall = false;
                    }
                    // Resetting the shared counter here also restarts the five-tick cadence of the
                    // notify loop.
                    nCount = 0;
                }

                return strschstatus;
            }
            catch (Exception exx)
            {
                objUtil.Write_Trace("Error in ScheduleProgressDetails, Reason: " + exx.ToString());
                // On error an empty status is returned, which callers treat as "no status".
                return "";
            }
        }

        /// <summary>
        /// Sets up the Preferences window: rearranges the panels, reads account flags from the INI
        /// files, and loads the settings. On the first load only, it starts the background threads
        /// and the window hook.
        /// </summary>
        private void Preferences_Load(object sender, EventArgs e)
        {
            //===================================
            //Objective : Form load event
            //===================================
            try
            {
                // ApplicationClose runs when the tray lacks write permission, but no return
                // follows it in this method.
                bool bUserStatus = objUtil.CheckUserWritePermission("tray");
                if (!bUserStatus)
                {
                    ApplicationClose();
                }

                lbl_Version.Text = "v" + Util.GetAppVersion() + " Date " + Util.GetReleaseDate();
                string strTitle = ResourceDictionary.Resources.GetResource("Title");
                tab_PrefTabCntrl.SetControlType(1);
                pict_Logo.Location = new System.Drawing.Point(31, 420);
                pnlMirrRel.Visible = false;
                chkSleepMode.Hide();
                pictSleepModeHelp.Hide();
                // The CDP frequency, seven-day alert and shutdown controls are removed from the
                // General panel. The proxy controls are added to it and placed at the fixed
                // positions that follow.
                panelGeneral.Controls.Remove(lblCDPFreq);
                panelGeneral.Controls.Remove(cmbCDPFreq);
                panelGeneral.Controls.Remove(chk7DaysAlert);
                panelGeneral.Controls.Remove(UpDnNotify);
                panelGeneral.Controls.Remove(lblAlertMsg);
                panelGeneral.Controls.Remove(pictAlert7days);
                panelGeneral.Controls.Remove(chkshutdown);
                panelGeneral.Controls.Add(lblProxyDetails);
                panelGeneral.Controls.Add(pictProxy);
                panelGeneral.Controls.Add(rbNoProxy);
                panelGeneral.Controls.Add(rbAuto);
                panelGeneral.Controls.Add(rbManual);
                panelGeneral.Controls.Add(lblServer);
                panelGeneral.Controls.Add(lblPort);
                panelGeneral.Controls.Add(txtProxyServer);
                panelGeneral.Controls.Add(txtProxyPort);
                panelGeneral.Controls.Add(chkProxyAuthenticate);
                panelGeneral.Controls.Add(lblProxyUsername);
                panelGeneral.Controls.Add(lblProxyPassword);
                panelGeneral.Controls.Add(txtProxyUsername);
                panelGeneral.Controls.Add(txtProxyPassword);
                lblProxyDetails.Location = new System.Drawing.Point(17, 259);
                pictProxy.Location = new System.Drawing.Point(121, 262);
                rbNoProxy.Location = new System.Drawing.Point(22, 288);
                rbAuto.Location = new System.Drawing.Point(22, 318);
                rbManual.Location = new System.Drawing.Point(22, 348);
                lblServer.Location = new System.Drawing.Point(130, 296);
                lblPort.Location = new System.Drawing.Point(352, 297);
                txtProxyServer.Location = new System.Drawing.Point(179, 293);
                txtProxyPort.Location = new System.Drawing.Point(388, 294);
                chkProxyAuthenticate.Location = new System.Drawing.Point(130, 330);
                lblProxyUsername.Location = new System.Drawing.Point(130, 364);
                lblProxyPassword.Location = new System.Drawing.Point(352, 364);
                txtProxyUsername.Location = new System.Drawing.Point(203, 361);
                txtProxyPassword.Location = new System.Drawing.Point(422, 361);
                txtProxyUsername.Size = new System.Drawing.Size(132, 21);
                txtProxyPassword.Size = new System.Drawing.Size(132, 21);
                chkCDP.Location = new System.Drawing.Point(20, 7);
                // Each help icon is placed just past its checkbox's Right edge, so it follows the
                // width of the checkbox text.
                pictCDPHelp.Location = new System.Drawing.Point(chkCDP.Right + 1, 9);
                chkVSSforOPenfiles.Location = new System.Drawing.Point(20, 52);
                pictOpenFile.Location = new System.Drawing.Point(chkVSSforOPenfiles.Right + 1, 54);
                lblCache.Location = new System.Drawing.Point(37, 81);
                txtVSStemppath.Location = new System.Drawing.Point(84, 78);
                pictVSStemppath.Location = new System.Drawing.Point(377, 78);
                pictOpenFileBrowse.Location = new System.Drawing.Point(410, 82);
                chkMultiPC.Location = new System.Drawing.Point(20, 128);
                pictMPC.Location = new System.Drawing.Point(chkMultiPC.Right + 1, 130);
                lblMPC1.Location = new System.Drawing.Point(36, 155);
                textBox_MPC.Location = new System.Drawing.Point(lblMPC1.Right + 2, 152);
                lblMPC2.Location = new System.Drawing.Point(textBox_MPC.Right + 2, 155);
                chkVer.Location = new System.Drawing.Point(20, 205);
                pictVerHelp.Location = new System.Drawing.Point(chkVer.Right + 1, 208);
                chkRestoreDest.Location = new System.Drawing.Point(230, 205);
                pictRestoreHelp.Location = new System.Drawing.Point(chkRestoreDest.Right + 1, 207);
                // The application mode is forced to eElmeRa. The later tests on IDRIVEAPPLICATION
                // in this method see this value, so the notify thread is not started from this
                // load, and the branch at the end that hides menu items runs.
                IDRIVEAPPLICATION = (int)Values.eElmeRa;

                toolStripSeparator3.Visible = false;
                // Menu labels are built from strPortable, so the product name shown comes from
                // that field.
                mnuLaunchBriveDor.Text = "Start " + strPortable;
                mnuQuit.Text = "Quit " + strPortable + " Tray";
                mnuCheckForUpdate.ToolTipText = "Upgrade to latest version of " + strPortable;

                //Code added to re align the post 7 days controls
                UpDnNotify.Left = (chk7DaysAlert.Left + chk7DaysAlert.Width);
                // Each control starts where the previous one ends, which keeps the alert row
                // contiguous whatever the widths are.
                lblAlertMsg.Left = (UpDnNotify.Left + UpDnNotify.Width);
                pictAlert7days.Left = (lblAlertMsg.Right);
                pictCDPHelp.Left = chkCDP.Right;
                //end of re align code
                pictMapDriveHelp.Left = lblMapDriveSetup.Right;
                pictMapSetupHelp.Left = chkAuthentication.Right;
                pictProxy.Left = lblProxyDetails.Right;
                pictBW.Left = lblBWThrottle.Right;
                pictExclHelp.Left = lblExclTitle.Right;
                txtProxyPassword.UseSystemPasswordChar = true;
                txtMapPassword.UseSystemPasswordChar = true;

                m_BriveDorLogo = BackupTray.Properties.Resources.ide_pref_logo;
                sUserName = string.Empty;
                // The user name from the common INI is kept in sUserName. The per-user INI files
                // below are read from LOCALPATH + IBCOMMON + "\" + user + "\".
                objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "UserName", ref sUserName);
                lblAppUsername.Text = sUserName.Trim();
                frmProgress.UserName = sUserName;
                string receiveOldLink = string.Empty;

                // ACCTYPE equal to "IBWIN" marks the account as an RSync user; any other value,
                // including empty, clears the flag.
                objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + "\\" + sUserName.Trim() + "\\", IBWINSERVERINI, ELMERAIDRIVE, "ACCTYPE", ref receiveOldLink);
                if (receiveOldLink == "IBWIN")
                {
                    bIsRSyncUser = true;
                }
                else
                {
                    bIsRSyncUser = false;
                }

                // IsShowUpgrade is called here with false and decides whether the referral menu is
                // visible.
                if (IsShowUpgrade(sUserName, false))
                {
                    mnuReferral.Visible = true;
                }
                else
                {
                    mnuReferral.Visible = false;
                }

                // A sub-account hides every upgrade and referral entry. The change-password label
                // is then right-aligned to where the hidden upgrade picture ends.
                if (CheckforSubAccount(sUserName.Trim()))
                {
                    pic_Upgrade.Visible = false;
                    lblChangePswd.Left = pic_Upgrade.Right - lblChangePswd.Width;
                    mnuQuotaUpgrade.Visible = false;
                    mnuReferral.Visible = false;
                    toolStripMenuItem5.Visible = false;
                }
                else
                {
                    // When the quota message applies, the upgrade picture stays hidden for AppID
                    // "2" and "3". In every other case the quota-upgrade menu is shown and
                    // enabled.
                    if (getQuotaExceedMessageStatus(sUserName.Trim(), CheckforQuotaExceed(sUserName.Trim())))
                    {
                        if (AppID != "2"  && AppID != "3")
                        {
                            pic_Upgrade.Visible = true;
                        }
                        lblChangePswd.Left = pic_Upgrade.Left - lblChangePswd.Width - 10;
                        mnuQuotaUpgrade.Visible = true;
                        mnuQuotaUpgrade.Enabled = true;
                    }
                    else
                    {
                        pic_Upgrade.Visible = true;
                        lblChangePswd.Left = pic_Upgrade.Left - lblChangePswd.Width - 10;
                        pic_Upgrade.Visible = true;
                        mnuQuotaUpgrade.Visible = true;
                        mnuQuotaUpgrade.Enabled = true;
                    }
                }

                //Code to resolve all the CDP backup issue
                objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "USEVSS", "1");
                // USEVSS and MultiPC are written as "1" on every load, before LoadPreferences and
                // the other loaders run.
                objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "MultiPC", "1");

                LoadPreferences();
                LoadMapDriveDetails();
                LoadProxyDetails();
                LoadTrayImages();

                // bLoadCalled makes sure a repeated load does not start a second set of threads or
                // install the hook twice.
                if (!bLoadCalled)
                {
                    bLoadCalled = true;
                    
                    // Only in eElmeRaTray and eRSync does ThreadNotifyMethod maintain the tooltip;
                    // in other modes it stays a fixed string.
                    if ((Values)IDRIVEAPPLICATION == Values.eElmeRaTray || (Values)IDRIVEAPPLICATION == Values.eRSync)
                    {
                        //Code added for checking immediate backup messages
                        Thread notifyThread = new Thread(new ThreadStart(ThreadNotifyMethod));
                        // No reference to the thread is kept. It runs until its loop throws.
                        notifyThread.Start();
                    }
                    else
                    {
                        //Set Tooltip text
                        notifyIconTray.Text = strPortable;
                    }

                    //---    Code added to read progress information from ElmeRa sent intervally
                    Thread RemoteThread = new Thread(new ThreadStart(RemoteLoadMethod));
                    RemoteThread.Start();

                    // The delegate is held in a field so it stays alive while it serves as the
                    // window procedure. fWindowProc forwards every message to lpPrevWndProc.
                    newWndProc = new Win32WndProc(fWindowProc);

                    pHook();
                }

                // In eElmeRa and eIBwin modes, the tooltip is fixed and the password link, website
                // menu, CDP menu and mirror panel are hidden.
                if ((Values)IDRIVEAPPLICATION == Values.eElmeRa || (Values)IDRIVEAPPLICATION == Values.eIBwin)
                {
                    //Set Tooltip text
                    notifyIconTray.Text = strPortable;
                    lblChangePswd.Visible = false;
                    mnuBriveDorWebsite.Visible = false;
                    mnuCDP.Visible = false;
                    pnlMirrRel.Hide();
                }
            }
            catch (Exception exx)
            {
                // A failure partway through leaves the form as far as it was set up; the error is
                // only traced.
                objUtil.Write_Trace("Error in preference load : " + exx.Message);
            }
        }

        /// <summary>
        /// Each menu image is found in two steps: ResourceDictionary maps a key to a resource name,
        /// and resourceManager returns that object, which is cast to Image. Because all assignments
        /// share one try, an error on one item skips every item after it.
        /// </summary>
        private void LoadTrayImages()
        {
            try
            {
                mnuQuotaUpgrade.Image = (System.Drawing.Image)resourceManager.GetObject(IDComponent.AppResource.ResourceDictionary.Resources.GetResource("IMG_TRAYMNU_UPGRADE"));
                mnuReferral.Image = (System.Drawing.Image)resourceManager.GetObject(IDComponent.AppResource.ResourceDictionary.Resources.GetResource("IMG_TRAYMNU_REFER"));
                mnuLaunchBriveDor.Image = (System.Drawing.Image)resourceManager.GetObject(IDComponent.AppResource.ResourceDictionary.Resources.GetResource("IMG_TRAYMNU_STARTAPP"));
                mnuBriveDorWebsite.Image = (System.Drawing.Image)resourceManager.GetObject(IDComponent.AppResource.ResourceDictionary.Resources.GetResource("IMG_TRAYMNU_WEB"));
                mnuCheckForUpdate.Image = (System.Drawing.Image)resourceManager.GetObject(IDComponent.AppResource.ResourceDictionary.Resources.GetResource("IMG_TRAYMNU_VER"));
                mnuPreferences.Image = (System.Drawing.Image)resourceManager.GetObject(IDComponent.AppResource.ResourceDictionary.Resources.GetResource("IMG_TRAYMNU_PREF"));
                mnuStatus.Image = (System.Drawing.Image)resourceManager.GetObject(IDComponent.AppResource.ResourceDictionary.Resources.GetResource("IMG_TRAYMNU_STATUS"));
                mnuScheduler.Image = (System.Drawing.Image)resourceManager.GetObject(IDComponent.AppResource.ResourceDictionary.Resources.GetResource("IMG_TRAYMNU_SCH"));
                mnuCDP.Image = (System.Drawing.Image)resourceManager.GetObject(IDComponent.AppResource.ResourceDictionary.Resources.GetResource("IMG_TRAYMNU_CDP_NOR"));
                mnuWebManagement.Image = (System.Drawing.Image)resourceManager.GetObject(IDComponent.AppResource.ResourceDictionary.Resources.GetResource("IMG_TRAYMNU_REMOTEMNG_NOR"));
                mnuViewLogs.Image = (System.Drawing.Image)resourceManager.GetObject(IDComponent.AppResource.ResourceDictionary.Resources.GetResource("IMG_TRAYMNU_LOGS"));
                mnuSendErrReport.Image = (System.Drawing.Image)resourceManager.GetObject(IDComponent.AppResource.ResourceDictionary.Resources.GetResource("IMG_TRAYMNU_ERRORRPT"));
                mnuHelp.Image = (System.Drawing.Image)resourceManager.GetObject(IDComponent.AppResource.ResourceDictionary.Resources.GetResource("IMG_TRAYMNU_HELP"));
                mnuQuit.Image = (System.Drawing.Image)resourceManager.GetObject(IDComponent.AppResource.ResourceDictionary.Resources.GetResource("IMG_TRAYMNU_QUIT"));
                mnuManageAllSchJob.Image = (System.Drawing.Image)resourceManager.GetObject(IDComponent.AppResource.ResourceDictionary.Resources.GetResource("IMG_TRAYMNU_MNGSCH"));
                mnuPauseBackup.Image = (System.Drawing.Image)resourceManager.GetObject(IDComponent.AppResource.ResourceDictionary.Resources.GetResource("IMG_TRAYMNU_PAUSE"));
                mnuStopSchBackup.Image = (System.Drawing.Image)resourceManager.GetObject(IDComponent.AppResource.ResourceDictionary.Resources.GetResource("IMG_TRAYMNU_STOP"));
                mnuDisableBackupSch.Image = (System.Drawing.Image)resourceManager.GetObject(IDComponent.AppResource.ResourceDictionary.Resources.GetResource("IMG_TRAYMNU_DISABLE"));
            }
            catch (Exception exe)
            {
                objUtil.Write_Trace("Error in LoadTrayImages: " + exe.Message);
            }
        }

        /// <summary>
        /// Handles progress from two sources. When bCallfromThread is false, it uses the
        /// COPYDATASTRUCT that lparam points to; when true, it reads SchProgress.txt and ignores
        /// lparam. Both routes overwrite the shared strData and dt_struct fields. The window
        /// procedure calls it on a message, and the notify loop calls it when polling.
        /// </summary>
        private void pReceiveMsg(IntPtr lparam, bool bCallfromThread)
        {
            #region Function Header
            //============================================
            //Objective: This function is executed by Scheduler when messages are sent from IBacklite Application
            //
            //Processing: Parse dwData and strData of struct COPYDATASTRUCT
            //============================================
            #endregion

            strData = "";
            Parser objParser = new Parser();
            dt_struct = new COPYDATASTRUCT();
            AttributeDetails stAttrDtls = new AttributeDetails();

            string strBackupType = string.Empty;

            try
            {
                Thread.Sleep(1);

                if (!bCallfromThread)
                {
                    // lparam points to the sender's COPYDATASTRUCT, which is valid only while
                    // WM_COPYDATA is being handled, so it is copied into dt_struct at once.
                    dt_struct = (COPYDATASTRUCT)Marshal.PtrToStructure(lparam, typeof(COPYDATASTRUCT));

                    // dwData 1 means backup progress and 2 means restore progress; 15 (below)
                    // carries a bandwidth value. Any other value is ignored.
                    if ((int)dt_struct.dwData == 1 || (int)dt_struct.dwData == 2)   //dt_struct.dwData will be 1 when IBacklite sends message
                    {
                        //progress information.
                        if ((int)dt_struct.dwData == 1)
                        {
                            strBackupType = "Backup";
                        }
                        else if ((int)dt_struct.dwData == 2)
                        {
                            strBackupType = "Restore";
                        }

                        frmProgress.SetTitle(strBackupType);


                        // lpData is read as a null-terminated UTF-16 string.
                        strData = Marshal.PtrToStringUni(dt_struct.lpData);

                        // "?stop" anywhere in the text, ignoring case, clears the tooltip and
                        // balloon, resets and hides the progress form, and returns before any
                        // parsing.
                        if ((strData.ToLower().IndexOf("?stop")) >= 0)
                        {
                            bBallonVisible = false;
                            notifyIconTray.Text = "";
                            strBalloonTipText = "";
                            notifyIconTray.BalloonTipText = "";

                            frmProgress.SetProgressBarValue(0);
                            frmProgress.Hide();
                            stAttrDtls.fBkupstart = "";

                            return;
                        }
                        objParser.XMLParser(strData, out stAttrDtls);
                        // The user name on the progress form changes only when the message carries
                        // one.
                        if (!string.IsNullOrEmpty(stAttrDtls.fUserName))
                            frmProgress.UserName = stAttrDtls.fUserName;
                        // fBkupstart "0" with a file name means a transfer is in progress.
                        // Example: fTotpercentage "42" on a backup gives "Backup status: 42%
                        // completed." followed by "Click here for details"; an empty or "0"
                        // percentage gives only "Click here for details".
                        if (stAttrDtls.fBkupstart == "0" && stAttrDtls.fName != null && stAttrDtls.fName != "")
                        {
                            if (!string.IsNullOrEmpty(stAttrDtls.fTotpercentage) && stAttrDtls.fTotpercentage != "0")
                                strBalloonTipText = strBackupType + " status: " + stAttrDtls.fTotpercentage + "% completed. \n\nClick here for details";
                            else
                                strBalloonTipText = "Click here for details";
                            frmProgress.SetResetBkpProgressctl(true);
                            frmProgress.UpdateProgressBar(stAttrDtls, (int)dt_struct.dwData);
                        }

                        else if (!string.IsNullOrEmpty(stAttrDtls.fDesc))
                        {
                            // A description without a start flag updates only the label text and
                            // leaves the progress controls off.
                            frmProgress.SetLablebox(stAttrDtls.fDesc);
                            frmProgress.SetResetBkpProgressctl(false);
                        }

                        else if (stAttrDtls.fBkupstart == "1")
                        {
                            // fBkupstart "1" shows the job's final name text as the label and the
                            // balloon, then hides the progress form.
                            frmProgress.SetLablebox(stAttrDtls.fName);
                            frmProgress.SetResetBkpProgressctl(false);
                            strBalloonTipText = stAttrDtls.fName;

                            frmProgress.Hide();
                        }
                        else
                        {
                            // Any other state clears both the label and the balloon text.
                            frmProgress.SetLablebox("");
                            frmProgress.SetResetBkpProgressctl(false);
                            strBalloonTipText = "";
                        }
                    }
                    else if ((int)dt_struct.dwData == 15)   //BW
                    {
                        // A non-empty bandwidth string is passed to the progress form as it is; an
                        // empty one is ignored.
                        strData = Marshal.PtrToStringUni(dt_struct.lpData);

                        if (strData != "")
                        {
                            frmProgress.SetBWValue(strData);
                        }
                    }
                }
                else if (bCallfromThread)
                {
                    Util util = new Util(LOCALPATH, FILEPATHNAME);
                    // The file carries no type: the scheduled job is a restore when it runs the
                    // restore set, else a backup; dwData keeps it for "Stop the scheduled job".
                    dt_struct.dwData = (IntPtr)(util.GetCurrentScheduledBackupSetName().ToLower() == RESTORE_SET.ToLower() ? 2 : 1);
                    strBackupType = (int)dt_struct.dwData == 1 ? "Backup" : "Restore";
                    frmProgress.SetTitle(strBackupType);
                    // Reads the polled progress into the shared strData. A blank file leaves the
                    // form and balloon unchanged.
                    util.ReadUTF8file(LOCALPATH + IBCOMMON + "\\", "SchProgress.txt", ref strData, -1);
                    if (strData.Trim() != "")
                    {
                        // The stop marker is handled exactly as on the message path: clear, reset
                        // and hide, then return before parsing.
                        if ((strData.ToLower().IndexOf("?stop")) >= 0)
                        {
                            bBallonVisible = false;
                            notifyIconTray.Text = "";
                            strBalloonTipText = "";
                            notifyIconTray.BalloonTipText = "";

                            frmProgress.SetProgressBarValue(0);
                            frmProgress.Hide();
                            stAttrDtls.fBkupstart = "";

                            return;
                        }
                        objParser.XMLParser(strData, out stAttrDtls);
                        // As on the COPYDATA path, fBkupstart "0" with a percentage is a transfer in
                        // progress and "1" the job's end.
                        if (!string.IsNullOrEmpty(stAttrDtls.fTotpercentage) && stAttrDtls.fBkupstart == "0")
                        {
                            strBalloonTipText = strBackupType + " status: " + stAttrDtls.fTotpercentage + "% completed. \n\nClick here for details";
                            frmProgress.SetResetBkpProgressctl(true);
                            frmProgress.UpdateProgressBar(stAttrDtls, (int)dt_struct.dwData);
                        }


                        else if (stAttrDtls.fBkupstart == "1")
                        {
                            frmProgress.SetLablebox(stAttrDtls.fName);
                            frmProgress.SetResetBkpProgressctl(false);
                            strBalloonTipText = stAttrDtls.fName;

                            frmProgress.Hide();
                        }
                        else
                        {
                            // Any other state clears the label and the balloon text, as on the
                            // message path.
                            frmProgress.SetLablebox("");
                            frmProgress.SetResetBkpProgressctl(false);
                            strBalloonTipText = "";
                        }
                    }
                }
            }
            catch (Exception exx)
            {
                objUtil.Write_Trace("Error in Preferences.pReceiveMsg: " + exx.Message);
            }
        }

        //Message will be processed in pReceiveMsg
        private int fWindowProc(int hWnd, int msg, IntPtr Wparam, IntPtr lparam)
        {
            // Subclass window procedure: it looks at messages before the previous procedure does.
            try
            {
                // bpReceiveCall is set before handling, so the notify loop knows a message
                // delivery is active. The message is still passed on to the previous procedure.
                if (msg == WM_COPYDATA)
                {
                    bpReceiveCall = true;
                    pReceiveMsg(lparam, false);
                }

                return CallWindowProc(lpPrevWndProc, hWnd, msg, Wparam, lparam);
            }
            catch (Exception exx)
            {
                objUtil.Write_Trace("Error in Preferences.fWindowProc: " + exx.Message);
                // After an error the message is not forwarded, and 0 is returned.
                return  0;
            }
        }

        /// <summary>
        /// Returns true only when SUBACC in the user's server INI reads "true", ignoring case and
        /// surrounding spaces. A missing key, any other value or an error returns false.
        /// </summary>
        private bool CheckforSubAccount(string strUserName)
        {
            string strSubAccount = string.Empty;
            try
            {
                objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + "\\" + strUserName + "\\", IBWINSERVERINI, ELMERAIDRIVE, "SUBACC", ref strSubAccount);

                if (strSubAccount.Trim().ToLower() == "true")
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception exx)
            {
                objUtil.Write_Trace("Error in Preferences.CheckforSubAccount: " + exx.Message);
                return false;
            }
        }

        private bool CheckforQuotaExceed(string strUserName)
        {
            string strQuotaExceedMsg = string.Empty;
            try
            {
                // Returns true only when QUOTALIMIT in the user's server INI is "1" after
                // trimming. Any other value or an error counts as not exceeded.
                objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + "\\" + strUserName + "\\", IBWINSERVERINI, ELMERAIDRIVE, "QUOTALIMIT", ref strQuotaExceedMsg);
                if (strQuotaExceedMsg.Trim() == "1")
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception exx)
            {
                objUtil.Write_Trace("Error in Preferences.CheckforQuotaExceed: " + exx.Message);
                return false;
            }
        }
    }
}
