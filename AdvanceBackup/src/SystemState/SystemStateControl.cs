/*
 * Shows one of two overlapping panels: a backup panel, where the user picks a local folder that is
 * saved as the system-state backup set and handed to the scheduler, and a restore panel, where a
 * background worker runs an external executable and reports the result it writes to a status file.
 * Launch must be called to pick the panel, and ApplicationDetails must be set before any
 * backup-side action, because those paths dereference it. The static ibLocalPath, set in the
 * constructor, is shared by the restore code and the error-log viewer. IsRestoreInProgress is set
 * true on the worker thread and cleared on completion or Reset.
 */
using System;
using System.Collections.Generic;
using System.Text;
using IDComponent;
using IDComponent.Utility;
using IDComponent.AppResource;
using System.IO;
using System.Diagnostics;
using AdvancedBackup;

namespace AdvanceBackup.SystemState
{
    public partial class SystemStateControl : System.Windows.Forms.UserControl
    {
        #region "Utilities"

        /// <summary>
        /// Passed with INISECTION to ReadUserProfile and WriteUserProfile, which store the backup
        /// location under the key "SYSSTATE".
        /// </summary>
        private string IBWININI = ResourceDictionary.Resources.GetResource("IBWINIDRIVEINI");
        private static string INISECTION = ResourceDictionary.Resources.GetResource("ELMERAIDRIVE");
        /// <summary>
        /// Folder name that a restore path must end with; it is also stripped from a stored backup
        /// location before that location is shown.
        /// </summary>
        private static string IBIDSYSTEMSTATEDATA = ResourceDictionary.Resources.GetResource("IBIDSYSTEMSTATEDATA");

        #endregion

        #region "Events and Delegates"

        /// <summary>
        /// LaunchSchedulerScreen is raised only after SaveBackupSet succeeds.
        /// RefreshSchedulerScreen is raised only after the backup set is removed. Both are
        /// null-checked, so having no subscriber is allowed.
        /// </summary>
        public event LaunchScheduleHandler LaunchSchedulerScreen;
        public event RefreshScheduleHandler RefreshSchedulerScreen;

        #endregion

        #region " Variables "

        /// <summary>
        /// Lives under ibLocalPath + "IBCOMMON". It is deleted before each restore and opened by
        /// CmdViewErrorLogClick.
        /// </summary>
        private const string SYSST_ERRORLOG = "sysbkperrorfile.txt";
        private System.ComponentModel.BackgroundWorker bgSysStateRestore;
        /// <summary>
        /// Records the mode that Launch was last called with.
        /// </summary>
        private bool IsBackupOp;
        /// <summary>
        /// Static so the static restore and log methods can read it. Every new instance overwrites
        /// it. It is concatenated directly with "IBCOMMON" to build log paths.
        /// </summary>
        private static string ibLocalPath;
        #endregion

        #region "Constructor"

        public SystemStateControl()
        {
            InitializeComponent();
            // A Util instance is created and dropped before the static GetLocalPath call.
            new Util();
            ibLocalPath = Util.GetLocalPath();
            // The worker is created in the constructor on the UI thread, so RunWorkerCompleted is
            // raised back on that thread and can touch controls.
            bgSysStateRestore = new System.ComponentModel.BackgroundWorker();
            bgSysStateRestore.DoWork += new
                System.ComponentModel.DoWorkEventHandler(this.bgSysStateRestore_DoWork);
            bgSysStateRestore.RunWorkerCompleted += new
                System.ComponentModel.RunWorkerCompletedEventHandler(this.bgSysStateRestore_RunWorkerCompleted);
            // The designer text is replaced with the resource folder name. This changes the
            // AutoSize width of label10, which Launch uses to place the restore path box.
            label10.Text = "Select the System State backup folder '" + IBIDSYSTEMSTATEDATA + "'";
        }
       
        #endregion

        /// <summary>
        /// Undoes what btnRestoreNow_Click set up before starting the worker. It runs on every
        /// finish, because DoWork swallows all exceptions.
        /// </summary>
        private void bgSysStateRestore_RunWorkerCompleted(object sender,
                                                         System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            btnRestoreNow.Enabled = true;
            IsRestoreInProgress = false;
            lblRestoreProg.Hide();
        }

        public bool IsRestoreInProgress { get; set; }

        /// <summary>
        /// Runs LaunchVistaRestore synchronously on the worker thread, which blocks until the
        /// external process exits. The restore path is trimmed here, but btnRestoreNow_Click checks
        /// it untrimmed.
        /// </summary>
        private void bgSysStateRestore_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                string local = ibLocalPath;
                IsRestoreInProgress = true;
                LaunchVistaRestore(local, txtTempPathRst.Text.Trim());
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// ApplicationDetails contains all the general
        /// application variables.
        /// </summary>
        public AppDetails ApplicationDetails
        {
            // Launch(true), SaveBackupSet and btnDeleteBkpset_Click read AppDataPath, ExePath and
            // UserName from it. In Launch, a null value ends in the catch and a false return.
            get;
            set;
        }

        /// <summary>
        /// Reset this instance.
        /// </summary>
        public void Reset()
        {
            // Clears only the backup path. The restore path in txtTempPathRst keeps its value.
            txtTempPathBkp.Text = string.Empty;
            IsRestoreInProgress = false;
            btnViewLog.Hide();
        }

        /// <summary>
        /// Launches this instance.
        /// </summary>
        public bool Launch(bool IsBackup)
        {
            // Returns true once a panel is shown. Returns false when a restore is requested on an
            // OS whose major version is below 6, or when any step throws.
            try
            {
                // Save and Delete start hidden and are shown again below only when the stored
                // backup set exists. They stay hidden in restore mode.
                IsBackupOp = IsBackup;
                btnSaveBkpset.Visible = false;
                btnDeleteBkpset.Visible = false;

                // The check comes before any panel switching, so a refused restore leaves the
                // previously shown panel as it was.
                if (!IsBackup && Environment.OSVersion.Version.Major < 6)
                {
                    UserControls.MessageBoxForm.Show("System state restore can be done on Vista or higher version OS.");
                    return false;
                }

                if (IsBackup)
                {
                    // Both panels share the location (14,9) and size 717x456. One is hidden and
                    // sent back while the other is shown and brought to front.
                    pnlSysStateRestore.Hide();
                    pnlSysStateRestore.SendToBack();

                    pnlSysStateBackup.Show();
                    pnlSysStateBackup.BringToFront();

                    // Positions are computed at run time from the AutoSize label width. With the
                    // designer sizes, the label ends at 49+226=275, so the text box starts at 280
                    // and the browse icon at 280+363+5=648.
                    txtTempPathBkp.Left = lblTempPath.Right + 5;
                    pictBrowseBackup.Left = txtTempPathBkp.Right + 5;

                    // With the designer sizes, Save spans 21 to 114, so Delete starts at 119. Both
                    // are aligned to the top of Schedule Now.
                    btnDeleteBkpset.Left = btnSaveBkpset.Right + 5;
                    btnSaveBkpset.Top = btnDeleteBkpset.Top = btnScheduleNow.Top;

                    string BackupDriveLocation = string.Empty;
                    Util objUtil = new Util(ApplicationDetails.AppDataPath, ApplicationDetails.ExePath);
                    // Trailing backslashes are ignored only for the match. For example, a stored
                    // "D:\Bkp\<folder>\" becomes the Substring before the last occurrence of the
                    // folder name, which is "D:\Bkp\".
                    objUtil.ReadUserProfile(objUtil.APPDATA_PATH, IBWININI, INISECTION, "SYSSTATE", ref BackupDriveLocation);
                    if (BackupDriveLocation.TrimEnd('\\').EndsWith(IBIDSYSTEMSTATEDATA))
                    {
                        BackupDriveLocation = BackupDriveLocation.Substring(0, BackupDriveLocation.LastIndexOf(IBIDSYSTEMSTATEDATA));
                    }
                    // An empty stored value leaves the text box as it was.
                    if (!string.IsNullOrEmpty(BackupDriveLocation))
                        txtTempPathBkp.Text = BackupDriveLocation;

                    List<string> availableBkpSets = new List<string>();
                    int iSYSST = Convert.ToInt32(BackupSetType.SYSSTATE);
                    // Reads the user's backup sets of type SYSSTATE. The buttons appear only if
                    // Constants.SYSST_BKPSET is among them.
                    objUtil.ReadXMLBackupset(ApplicationDetails.UserName, ref availableBkpSets, iSYSST);

                    if (availableBkpSets.Count > 0)
                    {
                        if (availableBkpSets.Contains(Constants.SYSST_BKPSET))
                        {
                            btnSaveBkpset.Visible = true;
                            btnDeleteBkpset.Visible = true;   
                        }
                    }

                }
                else
                {
                    pnlSysStateRestore.Show();
                    pnlSysStateRestore.BringToFront();

                    pnlSysStateBackup.Hide();
                    pnlSysStateBackup.SendToBack();

                    // With the designer sizes, label10 ends at 376, so the box starts at 381 and
                    // the browse icon at 703. The help icon then sits 35 px right of and 5 px
                    // below the browse icon.
                    txtTempPathRst.Left = label10.Right + 5;
                    pictRestoreBrowse.Left = txtTempPathRst.Right + 5;

                    

                    pictSysRstHelp.Location = new System.Drawing.Point(pictRestoreBrowse.Left + 35, pictRestoreBrowse.Top + 5);
                }
                // Rewritten on every call in both modes. label9 belongs to the restore panel.
                label9.Text = "Following components will be restored, provided they are available in the '" + IBIDSYSTEMSTATEDATA + "' backup set.";
                    return true;
            }
            catch (Exception)
            {
            }
            // Reached only after an exception was caught.
            return false;
        }

        private void btnScheduleNow_Click(object sender, EventArgs e)
        {
            // SaveBackupSet has already shown a message or written a trace on failure, so nothing
            // more is reported here.
            if (SaveBackupSet())
            {
                if (LaunchSchedulerScreen != null)
                    LaunchSchedulerScreen(new ScheduleEventArgs() { BackupSet = Constants.SYSST_BKPSET });
            }
        }   

        /// <summary>
        /// Steps run in order: check the path, create the folder, store the location in the
        /// profile, write the backup set XML, then write its content. The first failing step
        /// returns false. Because the location is stored before the XML write, it stays stored even
        /// if a later step fails.
        /// </summary>
        private bool SaveBackupSet()
        {
            Util objUtil = new Util(ApplicationDetails.AppDataPath, ApplicationDetails.ExePath);
            try
            {
                if (string.IsNullOrEmpty(txtTempPathBkp.Text.Trim()))
                {
                    UserControls.MessageBoxForm.Show("Select a location for System state data backup on your computer. Ensure sufficient free disk space here.");
                    txtTempPathBkp.Focus();
                    return false;
                }
                else
                {
                    string bkpDriveLocation = txtTempPathBkp.Text.Trim();
                    if (!Directory.Exists(bkpDriveLocation))
                    {
                        // An invalid path or denied access throws here. The catch below traces the
                        // exception and returns false.
                        Directory.CreateDirectory(bkpDriveLocation);
                    }
                    objUtil.WriteUserProfile(objUtil.APPDATA_PATH, IBWININI, INISECTION, "SYSSTATE", bkpDriveLocation);
                    if (objUtil.WriteBackupSetXML(Constants.SYSST_BKPSET, ApplicationDetails.UserName, BackupSetType.SYSSTATE))
                    {
                        objUtil.GetBackupsetFilename(Constants.SYSST_BKPSET, ApplicationDetails.UserName, false);
                        if (!objUtil.WriteBackupSetContent(Constants.SYSST_BKPSET, ApplicationDetails.UserName, bkpDriveLocation))
                            return false;
                    }
                    else
                        return false;
                }
            }
            catch (System.Exception ex)
            {
                objUtil.Write_Trace("Error in SaveBackupSet. Reason : " + ex.ToString());
                return false;
            }
            return true;
        }

        private void pictBrowseBackup_Click(object sender, EventArgs e)
        {
            try
            {
                // Any folder is accepted. Cancel leaves the current text unchanged.
                UserControls.LocalFolderBrowseDialog browse = new UserControls.LocalFolderBrowseDialog();

                browse.Caption = "Select the local backup location";

                if (browse.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    txtTempPathBkp.Text = browse.SelectedFolder;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Starts the executable hidden with an empty argument string and blocks until it exits.
        /// Output redirection requires UseShellExecute to be false. Exceptions are swallowed, so a
        /// failed start is not reported; the caller then reads whatever status file exists.
        /// </summary>
        private static void ExecuteShellforSysState(string executablepath, string cmdlineargs)
        {
            try
            {
                // The path comes quoted as on a command line; as a file name it goes without the quotes.
                ProcessStartInfo processStartInfo = new ProcessStartInfo(executablepath.Trim('"'), cmdlineargs);
                processStartInfo.UseShellExecute = false;
                processStartInfo.ErrorDialog = false;
                processStartInfo.CreateNoWindow = true;
                processStartInfo.RedirectStandardOutput = true;
                // Start the process.           
                Process process = Process.Start(processStartInfo);
                // Reading the whole output keeps the child from blocking on a full pipe. The text
                // itself is discarded, and HasExited is then polled about once a millisecond.
                StreamReader st = process.StandardOutput; // Wait for the completion of the activities.
                st.ReadToEnd();
                do
                {
                    System.Threading.Thread.Sleep(1);
                } while (!process.HasExited);
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Clears earlier output files, writes the input file, runs the restore executable, then
        /// maps the status it wrote to a trace line and a message box. All paths under IBCOMMON are
        /// derived from sLocalAppPath.
        /// </summary>
        private static void LaunchVistaRestore(string sLocalAppPath, string sDestinationpath)
        {
            Util objUtil = new Util(sLocalAppPath, System.Windows.Forms.Application.StartupPath);
            try
            {
                string sStartupPath = System.Windows.Forms.Application.StartupPath + "\\";
                string sExeCmdLine = string.Empty;
                string sDisplayName = string.Empty;
                string sRestoreArg = string.Empty;
                string sExeName = string.Empty;
                string sInputData = string.Empty;
                string sMetadataPath;
                string strTracePath = "sysbkptracefile.txt";
                string strStatusPath = "sysbkpstatusfile.txt";
                string sEventTxt = "SysLaunchStatus.txt";
                string sInputfileName = "SysStateInput.dat";

                string sIBCOMMONpath = string.Format("{0}{1}", sLocalAppPath, "IBCOMMON");
                string serrLogFile = string.Format("{0}{1}\\{2}", sLocalAppPath, "IBCOMMON", SYSST_ERRORLOG);
                // Removing the old error log means View Log opens only this run's log. The event
                // file is recreated empty, and Dispose closes its handle right away.
                Util.Delete(false, serrLogFile);
                string seventTxtPath = string.Format(@"{0}\{1}\{2}", sLocalAppPath, "IBCOMMON", sEventTxt);
                Util.Delete(false, seventTxtPath);
                if (!File.Exists(seventTxtPath))
                    File.CreateText(seventTxtPath).Dispose();
                string sReadInputPath = string.Format(@"{0}\{1}", sLocalAppPath, sInputfileName);
                Util.Delete(false, sReadInputPath);

                // A missing destination is created. Creating it can throw, which ends in the catch
                // below.
                if (!string.IsNullOrEmpty(sDestinationpath))
                {
                    if (!Directory.Exists(sDestinationpath))
                    {
                        Directory.CreateDirectory(sDestinationpath);
                    }
                }

                if (Directory.Exists(sDestinationpath))
                {
                    sDisplayName = Util.GetShortPath(sDestinationpath);
                }

                if (!sDisplayName.EndsWith("\\"))
                    sDisplayName = sDisplayName + "\\";

                // Built from the raw destination path and passed as the last field of the input
                // data.
                sMetadataPath = sDestinationpath + @"\IBMetadata.xml";

                string path = sLocalAppPath;
                if (Directory.Exists(path))
                {
                    path = Util.GetShortPath(path) + "\\";
                }

                sRestoreArg = "-r";
                sExeName = ResourceDictionary.Resources.GetResource("IB_ID_SYSTEMBKPEXE");
                // The full path is wrapped in quotes. ExecuteShellforSysState trims them off
                // before starting the process.
                sExeCmdLine = string.Format("\"{0}{1}\"", sStartupPath, sExeName);
                objUtil.Write_Trace("System state Cmdline : " + sExeCmdLine);

                // Fields in order are: the IBCOMMON folder with a trailing backslash, the trace,
                // error and status file names, "-r", the destination, and the metadata path. Each
                // field, including the last, is followed by the character with code 8. With
                // sLocalAppPath "C:\App\", the first field is "C:\App\IBCOMMON\".
                sInputData = sIBCOMMONpath + "\\" + (char)8 + strTracePath + (char)8 + SYSST_ERRORLOG + (char)8 + strStatusPath + (char)8 + sRestoreArg + (char)8 + sDestinationpath + (char)8 + sMetadataPath + (char)8;
                objUtil.Write_Trace("System state Input data : " + sInputData);
                // Written with UTF-16 encoding, overwriting any earlier file. It goes in the
                // application startup folder, next to the executable named above.
                StreamWriter OurStream1 = new StreamWriter(sStartupPath + sInputfileName, false, System.Text.Encoding.Unicode);
                try
                {
                    OurStream1.Write(sInputData);
                    OurStream1.Close();
                }
                finally
                {
                    // The finally block closes the writer even if Write throws.
                    if (OurStream1 != null) ((IDisposable)OurStream1).Dispose();
                }

                ExecuteShellforSysState(sExeCmdLine, "");

                string statStr = "";
                // The status file is read after the process has exited. Per the traces, "6" is
                // success and leads to a restart prompt; "3" is a general failure; "4" is a
                // failure to get SE_BACKUP_NAME; "5" is insufficient disk space. Any other value,
                // including empty, is a generic failure. Every failure offers to open the error
                // log.
                objUtil.Read_File_Line_ASCII(sLocalAppPath + "IBCOMMON\\", strStatusPath, ref statStr);
                if (statStr == "6")
                {
                    objUtil.Write_Trace("Successfully completed the restore of System state data.");
                    if (UserControls.MessageBoxForm.Show("Do you want to restart your computer now to complete the restore process?", string.Empty,UserControls.MessageBoxFormButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                    {
                    }
                }
                else if (statStr == "3")
                {
                    objUtil.Write_Trace("Unable to complete the System State restore operation.");
                    if (UserControls.MessageBoxForm.Show("Unable to complete the System State restore operation.\nView the log details.", string.Empty, UserControls.MessageBoxFormButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                    {
                        CmdViewErrorLogClick();
                    }
                }
                else if (statStr == "4")
                {
                    objUtil.Write_Trace("Unable to complete the System State restore operation." + "Reason: Failed to assign privilege 'SE_BACKUP_NAME' to the caller.");
                    if (UserControls.MessageBoxForm.Show("Unable to complete the System State restore operation.\nView the log details.", string.Empty, UserControls.MessageBoxFormButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                    {
                        CmdViewErrorLogClick();
                    }
                }
                else if (statStr == "5")
                {
                    objUtil.Write_Trace("Unable to complete the System State restore operation." + "Reason: Insufficient space on the disk.");
                    if (UserControls.MessageBoxForm.Show("Unable to complete the System State restore operation.\nView the log details.", string.Empty, UserControls.MessageBoxFormButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                    {
                        CmdViewErrorLogClick();
                    }
                }
                else
                {
                    objUtil.Write_Trace("Unable to complete the System State restore operation.");
                    if (UserControls.MessageBoxForm.Show("Unable to complete the System State restore operation.\nView the log details.", string.Empty, UserControls.MessageBoxFormButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                    {
                        CmdViewErrorLogClick();
                    }
                }
            }
            catch (Exception ex)
            {
                // Only the message text is traced, not the stack.
                objUtil.Write_Trace("Error in SystemStateControl.LaunchVistaRestore: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Static so the restore code can call it. It rebuilds the path the same way as
        /// LaunchVistaRestore, using ibLocalPath. A missing file produces a message instead of a
        /// Process.Start call.
        /// </summary>
        private static void CmdViewErrorLogClick()
        {
            try
            {
                string logfile = string.Format("{0}{1}\\{2}", ibLocalPath, "IBCOMMON", SYSST_ERRORLOG);
                if (File.Exists(logfile))
                {
                    Process.Start(logfile);
                }
                else
                {
                    UserControls.MessageBoxForm.Show("Unable to open the error log file.");
                }
            }
            catch (System.Exception)
            { }
        }

        private void btnRestoreNow_Click(object sender, EventArgs e)
        {
          
            try
            {
                // An empty path stops the restore with a prompt naming the expected folder and the
                // product.
                if (string.IsNullOrEmpty(txtTempPathRst.Text))
                {
                    UserControls.MessageBoxForm.Show(string.Format("Select the '{0}' folder from your local computer, for the System State restore operation. Download it from your {1} account to the local computer in case it is not present.", IBIDSYSTEMSTATEDATA,Util.ProductName));
                    txtTempPathRst.Focus();
                }
                else
                {
                    // The button is disabled before RunWorkerAsync. RunWorkerAsync throws if the
                    // worker is still busy, so this stops a second click from starting it again.
                    // RunWorkerCompleted re-enables the button.
                    btnRestoreNow.Enabled = false;
                    lblRestoreProg.Show();
                    bgSysStateRestore.RunWorkerAsync();
                }

            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// The mouse handlers swap the Restore button's medium images. MouseUp and MouseLeave both
        /// restore the normal image, even though the designer starts the button with the small
        /// image.
        /// </summary>
        private void btnRestoreNow_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                btnRestoreNow.Image = Properties.Resources.ide_btn_medium_clk;
            }
            catch (Exception)
            {
            }
        }

        private void btnRestoreNow_MouseHover(object sender, EventArgs e)
        {
            try
            {
                btnRestoreNow.Image = Properties.Resources.ide_btn_medium_ovr;
            }
            catch (Exception)
            {
            }
        }

        private void btnRestoreNow_MouseLeave(object sender, EventArgs e)
        {
            try
            {
                btnRestoreNow.Image = Properties.Resources.ide_btn_medium_nor;
            }
            catch (Exception)
            {
            }
        }

        private void btnRestoreNow_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                btnRestoreNow.Image = Properties.Resources.ide_btn_medium_nor;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// View Log uses the small image set: pressed on MouseDown, hover on MouseHover, normal on
        /// MouseUp and MouseLeave.
        /// </summary>
        private void btnViewLog_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                btnViewLog.Image = Properties.Resources.ide_btn_small_clk;
            }
            catch (Exception)
            {
            }
        }

        private void btnViewLog_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                btnViewLog.Image = Properties.Resources.ide_btn_small_nor;
            }
            catch (Exception)
            {
            }
        }

        private void btnViewLog_MouseHover(object sender, EventArgs e)
        {
            try
            {
                btnViewLog.Image = Properties.Resources.ide_btn_small_ovr;
            }
            catch (Exception)
            {
            }
        }

        private void btnViewLog_MouseLeave(object sender, EventArgs e)
        {
            try
            {
                 btnViewLog.Image = Properties.Resources.ide_btn_small_nor;
            }
            catch (Exception)
            {
            }
        }

        private void btnViewLog_Click(object sender, EventArgs e)
        {
            CmdViewErrorLogClick();
        }

        private void pictRestoreBrowse_Click(object sender, EventArgs e)
        {
            try
            {
                UserControls.LocalFolderBrowseDialog browse = new UserControls.LocalFolderBrowseDialog();
                string RestoreFolder = string.Empty;

                browse.Caption = "Select the System State backup folder '"+IBIDSYSTEMSTATEDATA+"'";
                // The dialog is shown again until the last path segment equals IBIDSYSTEMSTATEDATA
                // exactly. The message appears only when the path does not end with the name. A
                // folder named "X" followed by the name passes EndsWith, so the dialog reopens
                // with no message. Cancel returns and leaves the text unchanged.
                do
                {
                    if (browse.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        RestoreFolder = browse.SelectedFolder.Trim();
                        if (!RestoreFolder.EndsWith(IBIDSYSTEMSTATEDATA))
                        {
                            UserControls.MessageBoxForm.Show("Select the System State backup folder '" + IBIDSYSTEMSTATEDATA + "'");
                        }
                    }
                    else
                    {
                        return;
                    }
                } while (RestoreFolder.Substring(RestoreFolder.LastIndexOf("\\") + 1) != IBIDSYSTEMSTATEDATA);
                txtTempPathRst.Text = RestoreFolder;
                
            }
            catch (Exception)
            {
            }
        }

        private void pictSysRstHelp_Click(object sender, EventArgs e)
        {
            // The tooltip is registered only on click and uses Constants.SYS_BACKUP_FOLDER rather
            // than IBIDSYSTEMSTATEDATA. The panel's MouseHover clears it, so each later click
            // registers it again.
            string helptip = string.Format("\nStep 1. Download '{0}' folder \nthat contains your {1} backup data \nfrom your {2} account to your local computer.\n\nStep 2. Select the '{0}' folder from\nyour local computer for the restore operation.",Constants.SYS_BACKUP_FOLDER,"System state",Util.ProductName);
            toolTip1.ToolTipTitle = string.Format("Steps to select '{0}' folder:", Constants.SYS_BACKUP_FOLDER);
            toolTip1.SetToolTip(this.pictSysRstHelp, helptip);
        }

        private void pnlSysStateRestore_MouseHover(object sender, EventArgs e)
        {
            this.toolTip1.RemoveAll();
        }

        private void btnDeleteBkpset_Click(object sender, EventArgs e)
        {
            Util objUtil = new Util(ApplicationDetails.AppDataPath, ApplicationDetails.ExePath);
            try
            {
                // Nothing changes unless the user answers Yes. The UI is reset and the scheduler
                // refreshed only when RemoveBackupSet returns true.
                if (UserControls.MessageBoxForm.Show(Util.GetMsg("Do you want to delete '{0}' ?\n\nNote: On deleting the backup set, the scheduled job for this backup set will also be deleted.", Constants.SYSST_BKPSET), string.Empty, UserControls.MessageBoxFormButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                {
                    if (objUtil.RemoveBackupSet(Constants.SYSST_BKPSET, BackupSetType.SYSSTATE, ApplicationDetails.UserName))
                    {
                        btnDeleteBkpset.Visible = false;
                        btnSaveBkpset.Visible = false;
                        txtTempPathBkp.Text = string.Empty;
                        if (RefreshSchedulerScreen != null)
                            RefreshSchedulerScreen();
                    }
                }
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in btnDeleteBkpset_Click. Reason : " + ex.ToString());
            }
        }

        private void btnSaveBkpset_Click(object sender, EventArgs e)
        {
            // Only success is reported here, because SaveBackupSet has already shown a message or
            // written a trace on every failure path.
            if (SaveBackupSet())
            {
                UserControls.MessageBoxForm.Show("Backupset content saved successfully.");
            }
        }
    }
}
