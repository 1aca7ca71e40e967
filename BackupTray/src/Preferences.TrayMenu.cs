/*
 * Handles the tray-menu items and several preference-tab controls of the Preferences form. Most
 * state lives in the shared user-profile INI under LOCALPATH + IBCOMMON, mostly in the
 * ELMERAIDRIVE section, and each handler rewrites the matching key and also updates the menu
 * item's text, check mark and image. The stored user name, and the encrypted password file in that
 * user's folder, decide whether login-only features (remote management, the non-proxy tabs) may be
 * used. Some actions start or stop helper executables under FILEPATHNAME, or bring an existing
 * window to the front with FindWindow, ShowWindow and SetForegroundWindow. Most handlers catch
 * every exception and only write it to the trace log, so a failure leaves the UI and the INI in
 * whatever state was reached before it.
 */
namespace BackupTray
{
    #region Namespaces

    using System;
    using System.Diagnostics;
    using System.Drawing;
    using System.Globalization;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;
    using IDComponent;
    using IDComponent.AppResource;
    using IDComponent.Connect;
    using IDComponent.Scheduler;
    using IDComponent.Utility;
    using UserControls;
    using Resources = IDComponent.AppResource.ResourceDictionary.Resources;
    #endregion

    public partial class Preferences : System.Windows.Forms.Form
    {
        #region Events
        /// <summary>
        /// Toggles the scheduled-backup pause flag, using the menu item's own caption as the
        /// current state. While the caption reads the pause text, a click shows the resume text and
        /// writes PAUSEBACKUP_SCH = 1. Any other caption, not only the exact resume text, takes the
        /// else branch and writes 0. The caption strings must stay identical to the ones compared
        /// here, or every click falls into the resume branch.
        /// </summary>
        private void mnuPauseBackup_Click(object sender, EventArgs e)
        {
            try
            {
                if (mnuPauseBackup.Text == "Pause the scheduled backup")
                {
                    mnuPauseBackup.Text = "Resume the scheduled backup";
                    mnuPauseBackup.Image = (System.Drawing.Image)resourceManager.GetObject(Resources.GetResource("IMG_TRAYMNU_RESUME"));
                    objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "PAUSEBACKUP_SCH", "1");
                }
                else
                {
                    mnuPauseBackup.Text = "Pause the scheduled backup";
                    mnuPauseBackup.Image = (System.Drawing.Image)resourceManager.GetObject(Resources.GetResource("IMG_TRAYMNU_PAUSE"));
                    objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "PAUSEBACKUP_SCH", "0");
                }
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in mnuPauseBackup_Click, reason: " + (ex.Message));
            }
        }

        /// <summary>
        /// Unlike the pause toggle, this one reads its current state from the INI key
        /// DisableAllSchdulers rather than from the caption. A stored "1" (after trimming) flips to
        /// "0". Anything else, including a missing or empty key, flips to "1". The caption and
        /// image are then set to offer the opposite action.
        /// </summary>
        private void mnuDisableBackupSch_Click(object sender, EventArgs e)
        {             
           string sCheckStatus = "";
            try
            {
                // sCheckStatus starts as an empty string, so if the read leaves it unchanged the
                // else branch runs and all schedules get disabled.
                objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "DisableAllSchdulers", ref sCheckStatus);

                if (sCheckStatus.Trim() == "1")
                {
                    objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "DisableAllSchdulers", "0");
                    mnuDisableBackupSch.Text = "Disable all the scheduled jobs";
                    mnuDisableBackupSch.Image = (System.Drawing.Image)resourceManager.GetObject(Resources.GetResource("IMG_TRAYMNU_DISABLE"));
                    mnuManageAllSchJob.Enabled = true;
                }                
                else
                {
                    objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "DisableAllSchdulers", "1");
                    mnuDisableBackupSch.Text = "Enable all the scheduled jobs";
                    mnuDisableBackupSch.Image = (System.Drawing.Image)resourceManager.GetObject(Resources.GetResource("IMG_TRAYMNU_ENABLE"));
                    mnuManageAllSchJob.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in mnuDisableBackupSch_Click, reason: " + (ex.Message));
            }

        }

        /// <summary>
        /// Stops a running scheduled job. It first clears the schedule data through
        /// ChangeSchFileData, then writes "3" into a termination file chosen by dt_struct.dwData.
        /// Value 1 selects SCH_TERM_FILE and value 2 selects SCH_RESTORE_TERM_FILE; any other value
        /// writes no termination file. Clearing strBalloonTipText afterwards drops the tray balloon
        /// text for the job being stopped.
        /// </summary>
        private void mnuStopSchBackup_Click(object sender, EventArgs e)
        {
            objUtil.ChangeSchFileData("0", "");

            /* For Backup/Restore. */
            if ((int)dt_struct.dwData == 1)
            {
                objUtil.WriteintoUTF8file(LOCALPATH, SCH_TERM_FILE, "3", true);
            }
            else if ((int)dt_struct.dwData == 2)
            {
                objUtil.WriteintoUTF8file(LOCALPATH, SCH_RESTORE_TERM_FILE, "3", true);
            }
            strBalloonTipText = "";
        }

        /// <summary>
        /// Opens the scheduler page of the main GUI. When a window titled ELMERAIDRIVE exists and
        /// the GUI executable is reported running, that window is restored (ShowWindow command 1,
        /// SW_SHOWNORMAL) and brought to the front. Otherwise the executable is launched with the
        /// "schtab" argument, but only if it exists on disk; nothing happens if it is missing.
        /// </summary>
        private void mnuEditScheduler_Click(object sender, EventArgs e)
        {
            try
            {
                int idwindow;
                idwindow = FindWindow(null, ELMERAIDRIVE);
                // Both checks must hold before the existing window is reused. A window with that
                // title but no running GUI process leads to starting a new instance instead.
                if (idwindow != 0 && Util.IsExeRunning(BRIVEDOR_GUI_EXE_NAME, false))
                {
                    ShowWindow(idwindow, 1);
                    SetForegroundWindow(idwindow);
                    Application.DoEvents();
                }
                else
                {
                    if (System.IO.File.Exists(FILEPATHNAME + BRIVEDOR_GUI_EXE_NAME))
                    {

                        Process.Start(FILEPATHNAME + BRIVEDOR_GUI_EXE_NAME, "schtab");
                    }
                } 
            }
            catch (Exception er)
            {
                objUtil.Write_Trace("Error in mnuEditScheduler_Click, reason: " + (er.Message));
            }            
        }

        /// <summary>
        /// Toggles continuous data protection, keeping the preferences checkbox chkCDP and the menu
        /// item in step. Enabling must pass ProceedWithOperation and a Yes confirmation that shows
        /// the size limit taken from the CDPLimit resource. It then writes CDPCHECKED = 1, CDPFREQ
        /// = "Real-time", and dllstat = 0 in WatcherStatus.ini. Disabling needs only the
        /// confirmation, writes CDPCHECKED = 0 and an empty CDPFREQ, and leaves WatcherStatus.ini
        /// untouched. Answering No in either direction changes nothing.
        /// </summary>
        private void mnuCDP_Click(object sender, EventArgs e)
        {
            try
            {
                if (mnuCDP.Checked == false)
                {
                    if (ProceedWithOperation())
                    {
                        if (MessageBoxForm.Show(Util.GetMsg("On enabling this option, files and folders selected for backup (default backup set) will be backed up in real time on detecting changes.\n\nNote: To limit resources used for CDP (Continuous Data Protection), file sizes limited to {0} or lower are picked up for backup.\n\nWould you like to enable CDP?", Resources.GetResource("CDPLimit")), "", MessageBoxFormButtons.YesNo) == DialogResult.Yes)
                        {
                            chkCDP.Checked = true;
                            mnuCDP.Checked = true;
                            mnuCDP.Image = (System.Drawing.Image)resourceManager.GetObject(Resources.GetResource("IMG_TRAYMNU_CDP_CLK"));
                            objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "CDPCHECKED", "1");
                            objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "CDPFREQ", "Real-time");
                            objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + "\\", "WatcherStatus.ini", "CDP", "dllstat", "0");
                        }
                    }
                }
                else
                {
                    // This check repeats the outer else condition, so it is always true here.
                    if (mnuCDP.Checked == true)
                    {
                        if (MessageBoxForm.Show("On disabling this option, your files and folders will not be backed up in real time.", "", MessageBoxFormButtons.YesNo) == DialogResult.Yes)
                        {
                            chkCDP.Checked = false;
                            mnuCDP.Checked = false;
                            mnuCDP.Image = (System.Drawing.Image)resourceManager.GetObject(Resources.GetResource("IMG_TRAYMNU_CDP_NOR"));
                            objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "CDPCHECKED", "0");
                            objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "CDPFREQ", "");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in mnuCDP_Click, Reason: " + ex.Message);
            }
        }

        /// <summary>
        /// Toggles remote (web) management, which requires a logged-in user. The user name comes
        /// from the INI, and the password comes from &lt;user&gt;.txt in that user's folder after
        /// decryption. If either is empty, the user is told to log in and nothing changes. The
        /// WebManage flag lives in the per-user IBWINSERVERINI file, not in the shared INI.
        /// </summary>
        private void mnuWebManagement_Click(object sender, EventArgs e)
        {
            string sUserNameLocal="";
            string sPassword="";
            try
            {
                objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "UserName", ref sUserNameLocal);
                // When sUserNameLocal is empty, the path built here is the common folder plus an
                // extra backslash. The empty-name check that follows rejects that case anyway.
                objUtil.Read_File(LOCALPATH + IBCOMMON + "\\" + sUserNameLocal + "\\", sUserNameLocal + ".txt", ref sPassword);
                sPassword = Util.DecryptPwd(sPassword);

                if (sUserNameLocal == "" || sPassword == "")
                {
                    MessageBoxForm.Show(string.Format("Login to the {0} to enable this feature.", Util.ProductName), "", MessageBoxFormButtons.OK);                    
                    return;
                }

                if (mnuWebManagement.Checked == false)
                {           
                    if (ProceedWithOperation())
                    {
                        mnuWebManagement.Checked = true;
                        mnuWebManagement.Image = (System.Drawing.Image)resourceManager.GetObject(Resources.GetResource("IMG_TRAYMNU_REMOTEMNG_CLK"));
                        // OLWA/ErrVal is reset to "0" before the helper starts, so the value read
                        // back after launch can only come from this new run.
                        objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, "OLWA", "ErrVal", "0");
                        objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + "\\" + sUserNameLocal + "\\", IBWINSERVERINI, ELMERAIDRIVE, "WebManage", "1");

                        // kill the web management process

                        Util.IsExeRunning(Resources.GetResource("WEBEXE"), true);
                        // The two 100 ms pauses with DoEvents give the helper time to stop, and
                        // later to write ErrVal, while the tray UI stays responsive.
                        Thread.Sleep(100);
                        Application.DoEvents();

                        // start the web management process

                        System.Diagnostics.ProcessStartInfo objPsi = new System.Diagnostics.ProcessStartInfo();
                        objPsi.FileName = FILEPATHNAME + Resources.GetResource("WEBEXE");
                        objPsi.Arguments = AppID;
                        objPsi.CreateNoWindow = true;
                        objPsi.UseShellExecute = false;
                        objPsi.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
                        // The helper is started hidden, with AppID as its only argument, and only
                        // if its executable exists. If it is missing, ErrVal stays "0" and the
                        // feature remains switched on.
                        if (System.IO.File.Exists(objPsi.FileName))
                        {                           
                            System.Diagnostics.Process.Start(objPsi);
                        }

                        Thread.Sleep(100);
                        Application.DoEvents();
                        
                        string sErrVal="";
                        objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, "OLWA", "ErrVal", ref sErrVal);
                        // The helper reports its result through ErrVal. "-1" means authentication
                        // failed and "-2" means the account is cancelled or expired; each shows a
                        // message. "-3" rolls back silently. All three write WebManage = 0, stop
                        // the helper and uncheck the menu. Any other value, including the "0"
                        // written before launch, keeps the feature on.
                        if (sErrVal == "-1")
                        {
                            MessageBoxForm.Show(string.Format("Authentication failed. Login to {0} with your updated credentials.", Util.ProductName), "", MessageBoxFormButtons.OK);

                            objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + "\\" + sUserNameLocal + "\\", IBWINSERVERINI, ELMERAIDRIVE, "WebManage", "0");
                            Util.IsExeRunning(Resources.GetResource("WEBEXE"), true);

                            mnuWebManagement.Checked = false;
                            mnuWebManagement.Image = (System.Drawing.Image)resourceManager.GetObject(Resources.GetResource("IMG_TRAYMNU_REMOTEMNG_NOR"));
                        }
                        else if (sErrVal == "-2")
                        {
                            MessageBoxForm.Show("Operation aborted as your account has been cancelled / expired.", "", MessageBoxFormButtons.OK);
                            objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + "\\" + sUserNameLocal + "\\", IBWINSERVERINI, ELMERAIDRIVE, "WebManage", "0");
                            Util.IsExeRunning(Resources.GetResource("WEBEXE"), true);
                            mnuWebManagement.Checked = false;
                            mnuWebManagement.Image = (System.Drawing.Image)resourceManager.GetObject(Resources.GetResource("IMG_TRAYMNU_REMOTEMNG_NOR"));
                        }
                        else if (sErrVal == "-3")
                        {
                            objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + "\\" + sUserNameLocal + "\\", IBWINSERVERINI, ELMERAIDRIVE, "WebManage", "0");
                            Util.IsExeRunning(Resources.GetResource("WEBEXE"), true);
                            mnuWebManagement.Checked = false;
                            mnuWebManagement.Image = (System.Drawing.Image)resourceManager.GetObject(Resources.GetResource("IMG_TRAYMNU_REMOTEMNG_NOR"));
                        }
                    }
                    else
                    {
                        // ProceedWithOperation returned false, so the feature is forced off,
                        // whatever state it was in, and the helper is stopped.
                        objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + "\\" + sUserNameLocal + "\\", IBWINSERVERINI, ELMERAIDRIVE, "WebManage", "0");
                        Util.IsExeRunning(Resources.GetResource("WEBEXE"), true);
                        mnuWebManagement.Checked = false;
                        mnuWebManagement.Image = (System.Drawing.Image)resourceManager.GetObject(Resources.GetResource("IMG_TRAYMNU_REMOTEMNG_NOR"));
                    }
                }
                else
                {
                    // The item is unchecked before the question is asked. A Yes answer commits the
                    // change by writing WebManage = 0 and stopping the helper. A No answer
                    // restores the checked state and image and writes WebManage = 1 again.
                    if (mnuWebManagement.Checked == true)
                    {
                        mnuWebManagement.Checked = false;
                        mnuWebManagement.Image = (System.Drawing.Image)resourceManager.GetObject(Resources.GetResource("IMG_TRAYMNU_REMOTEMNG_NOR"));
                        if (MessageBoxForm.Show("Remote Manage helps you manage your backup set (default backup set), schedule backups and view backup logs via a web browser. Do you want to disable this feature?", "", MessageBoxFormButtons.YesNo) == DialogResult.Yes)
                        {
                            objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + "\\" + sUserNameLocal + "\\", IBWINSERVERINI, ELMERAIDRIVE, "WebManage", "0");
                            Util.IsExeRunning(Resources.GetResource("WEBEXE"), true);
                            mnuWebManagement.Checked = false;
                            mnuWebManagement.Image = (System.Drawing.Image)resourceManager.GetObject(Resources.GetResource("IMG_TRAYMNU_REMOTEMNG_NOR"));
                        }
                        else
                        {
                            mnuWebManagement.Image = (System.Drawing.Image)resourceManager.GetObject(Resources.GetResource("IMG_TRAYMNU_REMOTEMNG_CLK"));
                            mnuWebManagement.Checked = true;
                            objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + "\\" + sUserNameLocal + "\\", IBWINSERVERINI, ELMERAIDRIVE, "WebManage", "1");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in mnuWebManagement_Click, Reason: " + ex.Message);
            }  
        }

        /// <summary>
        /// Shows the current error-report form and forces it to the front. Any exception, for
        /// example from a disposed form, is swallowed without a trace entry.
        /// </summary>
        private void OpenSendErrReport()
        {
            try
            {
                frmSendReport.Show();
                frmSendReport.Activate();
                SetForegroundWindow((int)frmSendReport.Handle);             
            }
            catch
            {
            }
        }

        /// <summary>
        /// Each click disposes the existing frmSendReport and creates a fresh one with an empty
        /// argument, so no earlier report state carries over. frmSendReport must be non-null on
        /// entry, because Dispose is called on it before the null-free replacement is made.
        /// </summary>
        private void mnuSendErrReport_Click(object sender, EventArgs e)
        {
            frmSendReport.Dispose();
            frmSendReport = new SendErrorReport("");                        
            OpenSendErrReport();          
        }

        /// <summary>
        /// Clears the "PC Name" placeholder on the first click, so typing starts from an empty box.
        /// Any other text is kept.
        /// </summary>
        private void textBox_MPC_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                if (textBox_MPC.Text.Trim() == "PC Name")
                {
                    textBox_MPC.Text = "";
                }
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in textBox_MPC_MouseDown, Reason: " + ex.Message);
            }
        }

        /// <summary>
        /// Every keystroke in the mirror-PC box persists the value right away. Assignments made in
        /// code (see SaveBackupLocation and the tab handler) also trigger this save.
        /// </summary>
        private void textBox_MPC_TextChanged(object sender, EventArgs e)
        {
            SaveBackupLocation();
        }

        /// <summary>
        /// Writes the mirror-PC name to IBMPC.txt in the logged-in user's folder, encoded as
        /// Unicode. It does nothing while the box is disabled or no user name is stored. The saved
        /// value is trimmed, upper-cased and stripped of trailing dots. For example, "
        /// office-pc.." becomes "OFFICE-PC".
        /// </summary>
        private void SaveBackupLocation()
        {
            string sUserName = "";

            try
            {
                if (!textBox_MPC.Enabled)
                {
                    return;
                }

                // An empty box is refilled with the upper-cased machine name. When that changes
                // the text, TextChanged fires again and re-enters this method with non-empty text,
                // so the file is written by the inner call and then again by this one.
                if (textBox_MPC.Text.Trim() == "")
                {
                    textBox_MPC.Text = Environment.MachineName.ToUpper();
                }

                objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "UserName", ref sUserName);

                if (sUserName.Trim() != "")
                {
                    objUtil.WriteFile(LOCALPATH + IBCOMMON + "\\" + sUserName.Trim() + "\\", "IBMPC.txt", textBox_MPC.Text.Trim().ToUpper().TrimEnd(new char[] { '.' }), System.Text.Encoding.Unicode);
                }
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.SaveBackupLocation: " + ex.Message);
            }
        }

        #region Check For Updates

        /// <summary>
        /// Asks the update server whether a newer version exists for the current application name
        /// and version. It returns true only when the server answers "N", meaning the installed
        /// version is current. A failed request, an available update (whichever answer the user
        /// gives) and any exception all return false.
        /// </summary>
        private bool CheckForUpdates()
        {           
            string sContent = "";
            try
            {
                
                HttpConnect objWinHttp = new HttpConnect(LOCALPATH, FILEPATHNAME);
                string sVersionAppName = "";
                string sAppVersion = "";
                // The application name starts from the SAppName resource. Co-branded builds
                // override it with the product name with all spaces removed.
                if (Resources.GetResource("SAppName").Length > 0)
                {
                    sVersionAppName = Resources.GetResource("SAppName");
                }

                sAppVersion = Util.GetAppVersion();
                if (Util.IsCoBrandProduct)
                {
                    sVersionAppName = Util.ProductName.Replace(" ",""); 
                }

                if (objWinHttp.ExecutePost("updates.example", "/cgi-bin/check_version_upgrades_brivedor_torbetor_new.cgi?appln=" + sVersionAppName + "&version=" + sAppVersion + "", "", false, "GET", out sContent))
                {
                    // Only leading and trailing newline characters are stripped before the reply
                    // is compared, case-insensitively, with "N". Any other reply, even an
                    // unexpected one, is treated as an update being available.
                    sContent = sContent.Trim('\n', '\r');

                    if (sContent.ToUpper() == "N")
                    {
                        MessageBoxForm.Show(Util.GetMsg("The latest version of {0} is already installed on your computer", strPortable), "", MessageBoxFormButtons.OK);
                        return true;
                    }
                    else
                    {
                        if (MessageBoxForm.Show(Util.GetMsg("Do you want to upgrade to the latest version of {0}?", strPortable), "", MessageBoxFormButtons.YesNo) == DialogResult.Yes)
                        {
                            // The download page is opened only when a CheckForUpdateLink format
                            // string exists. Three known application names are mapped to fixed
                            // arguments for its {0} placeholder; any other name is inserted
                            // unchanged.
                            if (Resources.GetResource("CheckForUpdateLink").Length > 0)
                            {
                                if (sVersionAppName.ToLower() == "idriveforwinevs")
                                {
                                    Process.Start(string.Format(Resources.GetResource("CheckForUpdateLink"), "BriveDorWin"));
                                }
                                else if (sVersionAppName.ToLower() == "ibwin")
                                {
                                    Process.Start(string.Format(Resources.GetResource("CheckForUpdateLink"), "ElmeRa"));
                                }
                                else if (sVersionAppName.ToLower() == "idriveexpresswin")
                                {
                                    Process.Start(string.Format(Resources.GetResource("CheckForUpdateLink"), "BriveDorExpress"));
                                }
                                else
                                {
                                    Process.Start(string.Format(Resources.GetResource("CheckForUpdateLink"), sVersionAppName));
                                }
                            }
                        }
                        
                    }
                }
                return false;                
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in CheckForUpdates, Reason: " + ex.Message);
                return false;
            }
        }

        #endregion

        /// <summary>
        /// Builds the next-schedule sentence for the status display from the scheduler's
        /// immediate-job data for the given user. The scheduler supplies the start time as
        /// "MM-dd-yyyy H:mm:ss". It is parsed with the invariant culture and then formatted again
        /// in the current culture. If bSchStatus is true, the job is reported as starting
        /// immediately. An empty start time gives the "no scheduled jobs" sentence, and a parse or
        /// scheduler failure returns an empty string after tracing the raw start time.
        /// </summary>
        private String GetNextImmediateSchedulerData(string sUsername)
        {
            string sScheduleStartTime = string.Empty;
            string sImmediateStartTime = string.Empty;
            string sBackupType = string.Empty;
            string sSchedulerArgument = string.Empty;
            bool bSchStatus = false;
            IDComponent.Scheduler.Scheduler objScheduler = new IDComponent.Scheduler.Scheduler(LOCALPATH);
            IDComponent.Utility.Util objComponentUtil = new IDComponent.Utility.Util(LOCALPATH, FILEPATHNAME);
            String strSchTime = string.Empty;
            try
            {
                objScheduler.GetImmediateSchedulerData(sUsername, objComponentUtil, IBCOMMON, ref sScheduleStartTime, ref sBackupType, ref sImmediateStartTime, ref sSchedulerArgument, ref bSchStatus);
                if (!String.IsNullOrEmpty(sScheduleStartTime))
                {
                    // Converting the expected time format for this control
                    sScheduleStartTime = DateTime.ParseExact(sScheduleStartTime, "MM-dd-yyyy H:mm:ss", CultureInfo.InvariantCulture).ToString();
                }
                if (!String.IsNullOrEmpty(sScheduleStartTime))
                {
                    strSchTime = bSchStatus == true ? "Next scheduled job will start immediately" : "Your next scheduled job will start on " + sScheduleStartTime;
                }
                else
                {
                    strSchTime = "Your next scheduled event: There are no scheduled jobs.";
                }
            }
            catch (Exception ex)
            {
                objComponentUtil.Write_Trace("Error in Preferences.GetNextImmediateSchedulerData: (" + sScheduleStartTime + ")" + ex.Message);
                strSchTime = "";                
            }
            return strSchTime;
        }

        /// <summary>
        /// Reports whether a proxy is configured. It returns true only when both ProxyName and
        /// ProxyPort in the Proxy section are non-empty. The values themselves are not checked, and
        /// any read error counts as no proxy.
        /// </summary>
        public Boolean GetProxyStatus()
        {
            IDComponent.Utility.Util objComponentUtil = new IDComponent.Utility.Util(LOCALPATH, FILEPATHNAME);
            string ProxyIpValue = "";
            string ProxyPortVlaue = "";
            try
            {                
                objComponentUtil.ReadUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, "Proxy", "ProxyName", ref ProxyIpValue);
                objComponentUtil.ReadUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, "Proxy", "ProxyPort", ref ProxyPortVlaue); if (ProxyIpValue != "" && ProxyPortVlaue != "") { return true; } else { return false; }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Opens the password-change web page. The link key differs for RSync users ("pwd_change")
        /// and other users ("pwd_chng"), and both use the current sUserName.
        /// </summary>
        private void Click_ChangePassword()
        {
            try
            {
                if (bIsRSyncUser)
                { CallBriveDorWebLinks("pwd_change", sUserName); }
                else
                { CallBriveDorWebLinks("pwd_chng", sUserName); }
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.Click_ChangePassword: " + ex.ToString());
            }
        }

        /// <summary>
        /// The result of CheckForUpdates is ignored here; the method already shows every message
        /// the user sees.
        /// </summary>
        private void mnuCheckForUpdate_Click(object sender, EventArgs e)
        {
            try
            {
                CheckForUpdates();
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.mnuCheckForUpdate_Click: "+ ex.Message);
            }
        }

        /// <summary>
        /// Runs on every tab switch. It loads the resource dictionary once per process, guarded by
        /// Program.bLoadResource, and repaints the tab control and its children. It then checks
        /// login state and refreshes the mirror-PC box. It also shows the resize picture only on
        /// tab 1 and enables the mapped-drive fields only when the drive list has entries.
        /// </summary>
        private void tab_PrefTabCntrl_SelectedIndexChanged(object sender, EventArgs e)
        {
            string sTempMPC = "";
            string sUserNameLocal = "";
            try
            {

                if (!Program.bLoadResource)
                {
                    Resources.LoadResources(Program.appId);
                    Program.bLoadResource = true;
                    tab_PrefTabCntrl.Invalidate(true);
                }
                
                objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "UserName", ref sUserNameLocal);
                string sPWD = "";
                // Removing all tooltips drops the texts that the help-picture click handlers set,
                // so each help text shows again only after its picture is clicked once more.
                toolTip1.RemoveAll();

                if (sUserNameLocal != "")
                {
                    objUtil.Read_File(LOCALPATH + IBCOMMON + "\\" + sUserNameLocal.Trim() + "\\", sUserNameLocal.Trim() + ".txt", ref sPWD);
                    sPWD = Util.DecryptPwd(sPWD);
                }

                // With no stored user or password, the first tab (index 0), which holds the proxy
                // settings since load, is forced, whichever tab was picked.
                if (sUserNameLocal == "" || sPWD == "")
                {
                    // Changing SelectedIndex inside this handler raises SelectedIndexChanged again
                    // when the index really changes. That second pass sees tab 0 and runs the rest
                    // of the refresh once more.
                    tab_PrefTabCntrl.SelectedIndex = 0;
                        tab_PrefTabCntrl.SelectedTab = tab_PrefTabCntrl.TabPages[0];
                }
                
                // This read runs even without a stored user, in which case the path is the common
                // folder followed by an empty folder name.
                objUtil.Read_File(LOCALPATH + IBCOMMON + "\\" + sUserNameLocal.Trim() + "\\", "IBMPC.txt", ref sTempMPC);
            
                // Setting textBox_MPC.Text here raises TextChanged, which calls
                // SaveBackupLocation. As a result, the value loaded from IBMPC.txt, or the
                // machine-name fallback, is written back whenever the box is enabled and a user
                // name is stored.
                if (!_NoMirrorPath)
                {
                    if (sTempMPC.Trim() != "")
                    {
                        textBox_MPC.Text = sTempMPC.Trim().ToUpper();
                    }
                    else
                    {
                        textBox_MPC.Text = Environment.MachineName.ToUpper();
                    }
                }

                if (tab_PrefTabCntrl.SelectedIndex == 1)
                {
                    pictResize.Visible = true;
                    Application.DoEvents();
                }
                else
                {
                    pictResize.Visible = false;
                    AlignCtrlDefault();
                }
                
                // The drive dropdown and its share, authentication and credential fields are
                // enabled or disabled together, based only on whether the list has items.
                if (cmbMapDriveList.Items.Count == 0)
                {
                    cmbMapDriveList.Enabled = false;
                    txtShareName.Enabled = false;
                    chkAuthentication.Enabled = false;
                    txtMapUsername.Enabled = false;
                    txtMapPassword.Enabled = false;
                }
                else
                {
                    cmbMapDriveList.Enabled = true;
                    txtShareName.Enabled = true;
                    chkAuthentication.Enabled = true;
                    txtMapUsername.Enabled = true;
                    txtMapPassword.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in tab_PrefTabCntrl_SelectedIndexChanged, Reason: " + ex.Message);
            }
        }


        /// <summary>
        /// The VSS temp-path box and its browse picture are usable only while the open-files option
        /// is checked.
        /// </summary>
        private void chkVSSforOPenfiles_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (chkVSSforOPenfiles.Checked)
                {
                    txtVSStemppath.Enabled = true;
                    pictVSStemppath.Enabled = true;
                }
                else
                {
                    txtVSStemppath.Enabled = false;
                    pictVSStemppath.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in chkVSSforOPenfiles_CheckedChanged, Reason: " + ex.Message);
            }
        }

        /// <summary>
        /// Clears the flag that records a visible balloon, so other code can tell the tray balloon
        /// is gone.
        /// </summary>
        private void notifyIconTray_BalloonTipClosed(object sender, EventArgs e)
        {
            try
            {
                bBallonVisible = false;                
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in notifyIconTray_BalloonTipClosed, Reason: " + ex.Message);
            }            
        }

        /// <summary>
        /// A left click on the tray icon while a scheduled backup is running shows the progress
        /// form and brings the window titled "Backup - Progress" to the front. When SchBackupMode
        /// is "service" (case-insensitive), the click does nothing. Right clicks and clicks while
        /// no scheduled backup is running are ignored.
        /// </summary>
        private void notifyIconTray_MouseUp(object sender, MouseEventArgs e)
        {
            String sBackupmode = string.Empty;
            try
            {
                int hwnd;
                if (e.Button == MouseButtons.Left)
                {
                    if (CheckforSchduleBackupStatus())
                    {
                        objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "SchBackupMode", ref sBackupmode);
                        if (!String.IsNullOrEmpty(sBackupmode) && sBackupmode.ToLower() == "service")
                        {
                            return;
                        }
                        // Show is called only when the form is hidden. The window lookup by title
                        // then runs in both cases to raise it above other windows.
                        if (!frmProgress.Visible)
                        {
                            frmProgress.Show();
                        }
                        hwnd = 0;
                        hwnd = FindWindow(null, "Backup - Progress");
                        if (hwnd != 0)
                        {
                            SetForegroundWindow(hwnd);
                        }
                    }                    
                }
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in notifyIconTray_MouseUp, Reason: " + ex.Message);
            }
        }

        /// <summary>
        /// The help pictures set their tooltip on click, so the text appears on the next hover.
        /// Each key passed to TextMessages.ToolTipMessage names the control the help text
        /// describes, not the picture itself.
        /// </summary>
        private void pictCDPHelp_Click(object sender, EventArgs e)
        {
            toolTip1.SetToolTip(pictCDPHelp, TextMessages.ToolTipMessage("Preferences.chkCDP"));
        }
        private void pictOpenFile_Click(object sender, EventArgs e)
        {
            toolTip1.SetToolTip(pictOpenFile, TextMessages.ToolTipMessage("Preferences.chkVSSforOPenfiles"));
        }
        private void pictOpenFileBrowse_Click(object sender, EventArgs e)
        {
            toolTip1.SetToolTip(pictOpenFileBrowse, TextMessages.ToolTipMessage("Preferences.pictVSStemppath"));
        }
        private void pictMPC_Click(object sender, EventArgs e)
        {
            toolTip1.SetToolTip(pictMPC, TextMessages.ToolTipMessage("Preferences.btnMPC"));
        }
        private void pictAlert7days_Click(object sender, EventArgs e)
        {
            toolTip1.SetToolTip(pictAlert7days, TextMessages.ToolTipMessage("Preferences.chk7DaysAlert"));
        }
        private void pictMapSetupHelp_Click(object sender, EventArgs e)
        {
            toolTip1.SetToolTip(pictMapSetupHelp, TextMessages.ToolTipMessage("Preferences.chkAuthentication"));
        }

        private void pictAutoPause_Click(object sender, EventArgs e)
        {
            toolTip1.SetToolTip(pictAutoPause, TextMessages.ToolTipMessage("Preferences.chkbandwidth"));
        }
        #region status seciton
        /// <summary>
        /// Shows the desktop status popup for the stored user. The popup is recreated if it was
        /// never built or has been closed. BackupNotificaiton supplies the status text, and the
        /// last-backup line is prepended only when GetLastBackup returns something. The upgrade
        /// prompt and quota-exceeded state are computed when the popup is initialised. Any failure
        /// is swallowed, so the popup may simply not appear.
        /// </summary>
        private void mnuStatus_Click(object sender, EventArgs e)
        {
            string sUserName = "";
            string sBackupStatus;
            long m_lastsyncedfiles = 0;
            long m_lastsyncedsize = 0;
            long m_lastsyncederrorfiles = 0;
            long m_lastsyncedskippedfiles = 0;
            try
            {
                objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "UserName", ref sUserName);
                // The popup exists before BackupNotificaiton, which sets its caption.
                if (frmStatusNotify == null || frmStatusNotify.IsDisposed)
                {
                    frmStatusNotify = new DesktopNotify();
                }
                BackupNotificaiton(true, out m_lastsyncedfiles, out m_lastsyncedsize, out m_lastsyncederrorfiles, out m_lastsyncedskippedfiles, out sBackupStatus);

                
                frmStatusNotify.SetUserName(sUserName);

                // The four counters passed are always zero; the counts read by BackupNotificaiton
                // are not passed on. The last backup goes before the next schedule.
                string sLastBackup = GetLastBackup(sUserName.Trim());
                if (sLastBackup != "")
                    sBackupStatus = sLastBackup + Environment.NewLine + sBackupStatus;
                frmStatusNotify.InitialPanelSettings("status", 0, 0, 0, 0, sBackupStatus, IsShowUpgrade(), CheckforQuotaExceed(sUserName));
                frmStatusNotify.Show();
            }
            catch (Exception)
            {
            }
        }
        #endregion
        /// <summary>
        /// The tooltip is reassigned on every mouse move over the minimize picture. The text shown
        /// is always "Minimize".
        /// </summary>
        private void pic_Minimize_MouseMove(object sender, MouseEventArgs e)
        {
            toolTips.SetToolTip(pic_Minimize, "Minimize");
        }
        #endregion
    }
}
