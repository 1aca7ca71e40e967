using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using AdvanceBackup.Properties;
using IDComponent.Utility;
using UserControls;
using System.Threading;
using Microsoft.Win32;
using System.Data;
using ListViewControl;
using OracleLib;
using System.IO;

namespace AdvanceBackup.Oracle
{
    public class OracleServerControl : UserControl
    {
        public const string RESTORELOG = "restore_log.txt";
        public const string ORACLERESTORE = "IBOracleRestore.txt";
        public const string SESSION = "Session";
        public const string IBORACLE = "IBOracle";

        private string userName;
        private string password;
        private string hostString;
        private oraclass oracleInstance;
        private BackgroundWorker bgOracleRestore;

        private bool isLoadSuccess = false;

        /// <summary>
        /// if true shows Status messages in the label else default
        /// </summary>
        public bool IsRestoreInProgress { get; set; }
        public static string IBIDORACLEBACKUP = IDComponent.AppResource.ResourceDictionary.Resources.GetResource("IBIDORACLEBACKUP");
        private string m_sessionlog = string.Empty;
        private string m_Backuppath = string.Empty;
        private string m_dbname = string.Empty;
        private string ibLocalpath = string.Empty;
        private string m_Date = string.Empty;
        private string m_time = string.Empty;
        private string sError = string.Empty;
        public string IBCOMMON = IDComponent.AppResource.ResourceDictionary.Resources.GetResource("IBCOMMON");

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel pnlOracleBackup;
        private System.Windows.Forms.TextBox txtOracleBackupLoc;
        private System.Windows.Forms.Label lblNote;
        private System.Windows.Forms.Label lblBackupLoc;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.PictureBox pictBackupLocBrowse;
        private System.Windows.Forms.Panel pnlOracleRestore;
        private System.Windows.Forms.RadioButton rbInComplete;
        private System.Windows.Forms.RadioButton rbComplete;
        private System.Windows.Forms.TextBox txtBackupDir;
        private System.Windows.Forms.Label lblMessage3;
        private System.Windows.Forms.Label lblMessage2;
        private System.Windows.Forms.Label lblProgress;
        private System.Windows.Forms.Label lblMessage4;
        private System.Windows.Forms.Label lblMessage1;
        private System.Windows.Forms.Label lblBackupDir;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.PictureBox pictOracleBkpFolderBrowse;
        private System.Windows.Forms.Button btnOracleRestore;
        private System.Windows.Forms.Button btnViewErrLog;
        private System.Windows.Forms.Button btnOracleBkpSchNow;
        private ListViewControl.ListViewControl lvwOracleBackup;
        private ListViewControl.ListViewControl lvwOracleRestore;
        private System.Windows.Forms.PictureBox pictOraRstHelp;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button btnSaveBkpset;
        private System.Windows.Forms.Button btnDeleteBkpset;

        public OracleServerControl()
        {
            InitializeComponent();

            lvwOracleBackup.m_ListViewControl.CheckBoxes = false;
            lvwOracleBackup.m_ListViewControl.Columns.Clear();
            lvwOracleBackup.m_ListViewControl.Columns.Add("Database Name", 317);
            lvwOracleBackup.m_ListViewControl.Columns.Add("Log Mode", 134);
            lvwOracleBackup.m_ListViewControl.Columns.Add("DBID", 127);

            lvwOracleRestore.m_ListViewControl.CheckBoxes = false;
            lvwOracleRestore.m_ListViewControl.Columns.Clear();
            lvwOracleRestore.m_ListViewControl.Columns.Add("Database Name", 190);
            lvwOracleRestore.m_ListViewControl.Columns.Add("Backup Date", 108);
            lvwOracleRestore.m_ListViewControl.Columns.Add("Backup Time", 94);
            lvwOracleRestore.m_ListViewControl.Columns.Add("Log Mode", 103);
            lvwOracleRestore.m_ListViewControl.Columns.Add("DBID", 126);

            lvwOracleRestore.m_ListViewControl.MouseDoubleClick += new MouseEventHandler(lvwOracleRestore_MouseDoubleClick);

            ibLocalpath = Util.GetLocalPath();

            oracleInstance = new oraclass();

            bgOracleRestore = new BackgroundWorker();
            bgOracleRestore.DoWork += new DoWorkEventHandler(bgOracleRestore_DoWork);
            bgOracleRestore.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgOracleRestore_RunWorkerCompleted);

            lblMessage3.Text = "If the Oracle server database service is running on a remote computer, then map the folder/drive from the remote server and place the '" + IBIDORACLEBACKUP + "' backup folder at the original backup location.";
            lblBackupDir.Text = "Select the Oracle Backup folder '" + IBIDORACLEBACKUP + "'";
            lblMessage2.Text = "To perform the Oracle restore operation, place the '" + IBIDORACLEBACKUP + "' backup folder to the original backup location.";
       }

        private void bgOracleRestore_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try 
            {
                lblProgress.Visible = false;
                IsRestoreInProgress = false;
                btnOracleRestore.Enabled = true;

                if (String.IsNullOrEmpty(sError))
                {
                    MessageBoxForm.Show("The database recovery has been completed successfully. We strongly recommend you to perform a full backup of the database using " +
                                                           Util.ProductName + " immediately after the recovery.");
                }
                else 
                {
                    btnViewErrLog.Show();
                }
            }
            catch (Exception) 
            { 
            }
        }


        private void bgOracleRestore_DoWork(object sender, DoWorkEventArgs e)
        {
            bool completeRecovery = true;
            string m_log = String.Empty;
            
            IsRestoreInProgress = true;

            try 
            {
                DateTime dt = DateTime.Now;
                string iDate = string.Format("{0:MM-dd-yyyy  HH-mm-ss}", dt);
                string stringPath = Constants.ORACLE_LOG_FILE + " " + iDate + ".txt";

                if (e.Argument != null)
                {
                    completeRecovery = (Boolean)e.Argument;//value =true - rbComplete checked,value = false rbInComplete checked
                }

                if (completeRecovery)
                {
                    oracleInstance.Database_Complete_Recovery(ibLocalpath + "\\", userName, password, m_dbname, m_Backuppath + "\\", ref sError);
                }
                else
                {
                    oracleInstance.Database_InComplete_Recovery(ibLocalpath + "\\", userName, password, m_dbname, m_Backuppath + "\\", m_Date, m_time, false, ref sError);
                }
                                    
                if (File.Exists(ibLocalpath + "\\" + IBCOMMON + "\\" + IBORACLE + "\\LOGS\\" + RESTORELOG))
                {
                    StreamReader sr = new StreamReader(ibLocalpath + "\\" + IBCOMMON + "\\" + IBORACLE + "\\LOGS\\" + RESTORELOG);
                    if (sr != null)
                    {
                        m_log = sr.ReadToEnd();
                        sr.Close();
                    }
                }

                m_sessionlog = ibLocalpath + "\\" + IBCOMMON + "\\" + SESSION + "\\" + stringPath;
                if (m_log != "")
                {
                    if (!Directory.Exists(ibLocalpath + "\\" + IBCOMMON + "\\" + SESSION + "\\"))
                    {
                        Directory.CreateDirectory(ibLocalpath + "\\" + IBCOMMON + "\\" + SESSION + "\\");
                    }

                    Util.Delete(false, ibLocalpath + "\\" + IBCOMMON + "\\" + SESSION + "\\" + stringPath);

                    //writing log information to a session log
                    StreamWriter sw = new StreamWriter(ibLocalpath + "\\" + IBCOMMON + "\\" + SESSION + "\\" + stringPath);
                    if (sw != null)
                    {
                        sw.Write(m_log);
                        sw.Close();
                    }

                    if (!Directory.Exists(ibLocalpath + "\\" + IBCOMMON + "\\" + IBORACLE + "\\"))
                    {
                        Directory.CreateDirectory(ibLocalpath + "\\" + IBCOMMON + "\\" + IBORACLE + "\\");
                    }

                    if (!Directory.Exists(ibLocalpath + "\\" + IBCOMMON + "\\" + IBORACLE + "\\LOGS"))
                    {
                        Directory.CreateDirectory(ibLocalpath + "\\" + IBCOMMON + "\\" + IBORACLE + "\\LOGS");
                    }

                    StreamWriter sw1 = new StreamWriter(ibLocalpath + "\\" + IBCOMMON + "\\" + IBORACLE + "\\LOGS\\" + ORACLERESTORE);
                    if (sw1 != null)
                    {
                        sw1.Write(m_log);
                        sw1.Close();
                    }
                }

                if (!completeRecovery && m_log.Contains("RMAN-00569: "))
                {
                    if (m_log.Contains("RMAN-20207: UNTIL TIME"))
                    {
                        oracleInstance.Database_InComplete_Recovery(ibLocalpath + "\\", userName, password, m_dbname, m_Backuppath + "\\", m_Date, m_time, true, ref sError);
                        if (String.IsNullOrEmpty(sError))
                        {
                            sError = "Error";
                        }
                    }
                    MessageBoxForm.Show("Failed to perform the Oracle database restore operation. \r\nClick on the 'View Error Log' button to view the details.");
                }
            }
            catch (Exception ex)
            {
                sError = ex.ToString();
                Util util = new Util(ApplicationDetails.AppDataPath, ApplicationDetails.ExePath);
                util.Write_Trace("Error in bgOracleRestore_DoWork. Reason : " + ex.ToString());
            }
        }

        private void btnOracleRestore_Click(object sender, EventArgs e)
        {
            try
            {
                if (!Directory.Exists(ibLocalpath + "\\" + IBCOMMON + "\\" + IBORACLE + "\\"))
                {
                    Directory.CreateDirectory(ibLocalpath + "\\" + IBCOMMON + "\\" + IBORACLE + "\\");
                }

                if (!Directory.Exists(ibLocalpath + "\\" + IBCOMMON + "\\" + IBORACLE + "\\LOGS"))
                {
                    Directory.CreateDirectory(ibLocalpath + "\\" + IBCOMMON + "\\" + IBORACLE + "\\LOGS");
                }

                m_Date = this.lvwOracleRestore.m_ListViewControl.Items[0].SubItems[1].Text;
                m_time = this.lvwOracleRestore.m_ListViewControl.Items[0].SubItems[2].Text; 
            
                lblProgress.Visible = true;
                IsRestoreInProgress = true;// to show messages in main screen label
                btnOracleRestore.Enabled = false;
                bgOracleRestore.RunWorkerAsync(rbComplete.Checked);//if true -complete recovery ,else - incomplete recovery
            }

            catch (Exception ex)
            {
                Util util = new Util(ApplicationDetails.AppDataPath, ApplicationDetails.ExePath);
                util.Write_Trace("Error in btnOracleRestore_Click. Reason : " + ex.ToString());
            }
        }

        public bool Launch(bool isBackup)
        {
            try
            {
                btnSaveBkpset.Visible = false;
                btnDeleteBkpset.Visible = false;

                if (!CheckOracleVersion()) 
                {
                    return false;
                }
                
                IsRestoreInProgress = false;// to show messages in main screen label

                OracleLogin login = new OracleLogin();
                //show login screen
                if (login.ShowDialog() == DialogResult.OK)
                {
                    this.Cursor = Cursors.WaitCursor;

                    userName = login.UserName;
                    password = login.Password;
                    hostString = login.HostString;
                    oracleInstance = login.OracleInstance;

                    if (isBackup)
                    {
                        pnlOracleBackup.BringToFront();
                        pnlOracleBackup.Visible = true;
                        pnlOracleRestore.Visible = false;

                        lblBackupLoc.Top = lvwOracleBackup.Bottom + 20;
                        txtOracleBackupLoc.Top = lvwOracleBackup.Bottom + 15;
                        pictBackupLocBrowse.Top = lvwOracleBackup.Bottom + 15;
                        lblNote.Top = lblBackupLoc.Bottom + 15;

                        txtOracleBackupLoc.Left = lblBackupLoc.Right + 5;
                        pictBackupLocBrowse.Left = txtOracleBackupLoc.Right + 5;

                        btnDeleteBkpset.Left = btnSaveBkpset.Right + 5;
                        btnSaveBkpset.Top = btnDeleteBkpset.Top = btnOracleBkpSchNow.Top;

                        #region "Load Selected BackupSet For View"
                        Util clsUtil = new Util(ApplicationDetails.AppDataPath, ApplicationDetails.ExePath);

                        Hashtable htBkpsetContents = clsUtil.GetSQLBackupsetContent(ApplicationDetails.UserName, string.Format("{0}({1}_DB)", Constants.ORACLE_BKPSET_NAME, hostString));
                        if (htBkpsetContents != null && htBkpsetContents.Count > 0 && htBkpsetContents["LocalPath"] != null)
                            txtOracleBackupLoc.Text = htBkpsetContents["LocalPath"].ToString();

                        List<string> listOraBkpSets = new List<string>();
                        int iBkpSetType = Convert.ToInt32(BackupSetType.Oracle);
                        clsUtil.ReadXMLBackupset(ApplicationDetails.UserName, ref listOraBkpSets, iBkpSetType);

                        if (listOraBkpSets.Count > 0 && listOraBkpSets.Contains(string.Format("{0}({1}_DB)", Constants.ORACLE_BKPSET_NAME, hostString)))
                        {
                            btnSaveBkpset.Visible = true;
                            btnDeleteBkpset.Visible = true;
                        }
                        #endregion
                    }
                    else
                    {
                        this.lvwOracleRestore.m_ListViewControl.Items.Clear();

                        pnlOracleRestore.BringToFront();
                        pnlOracleRestore.Visible = true;
                        pnlOracleBackup.Visible = false;

                        txtBackupDir.Left = lblBackupDir.Right + 5;
                        pictOracleBkpFolderBrowse.Left = txtBackupDir.Right + 5;
                    }

                    isLoadSuccess = false;

                    lvwOracleBackup.m_ListViewControl.Items.Clear();

                    Thread loadThread = new Thread(new ThreadStart(LoadDbListview));
                    loadThread.Start();
                    while (loadThread.IsAlive)
                    {
                        Application.DoEvents();
                        Thread.Sleep(100);
                    }

                    if (isLoadSuccess)
                    {
                        this.BringToFront();
                        this.Visible = true;
                    }

                    Cursor = Cursors.Default;
                }
                else
                {
                    return false;
                }
            }
            catch(Exception ex)
            {
                Util util = new Util(ApplicationDetails.AppDataPath, ApplicationDetails.ExePath);
                util.Write_Trace("Error in Oracle Control Launch. Reason : " + ex.ToString());
                return false;
            }

            return isLoadSuccess;
        }

        private void LoadDbListview()
        {
            try
            {
                string m_dbname = string.Empty;
                string m_mode = string.Empty;
                string m_logmode = string.Empty;
                string m_inc0_size = string.Empty;
                string m_dbid = string.Empty;
                string sError = string.Empty;

                if (oracleInstance != null)
                {
                    oracleInstance.DatabaseStatus(userName, password, hostString, ref m_dbname, ref m_dbid, ref m_inc0_size, ref m_mode, ref m_logmode, ref sError);
                }
                
                if (!string.IsNullOrEmpty(sError))
                {
                    MessageBoxForm.Show(sError);
                    isLoadSuccess = false;
                    return;
                }

                if (m_mode != string.Empty)
                {
                    if (m_mode.Contains("NOARCHIVELOG"))
                    {
                        MessageBoxForm.Show("Convert the database to the ARCHIVELOG mode to perform the backup / restore operation.");
                        isLoadSuccess = false;
                        return;
                    }
                    else
                    {
                        if (lvwOracleBackup.InvokeRequired)
                        {
                            lvwOracleBackup.Invoke((MethodInvoker)(() =>
                            {
                                ListViewItem listViewItem = new ListViewItem();
                                listViewItem.Text = m_dbname;
                                listViewItem.SubItems.Add(m_mode);
                                listViewItem.SubItems.Add(m_dbid);
                                lvwOracleBackup.m_ListViewControl.Items.Add(listViewItem);
                            }));
                        }
                        else
                        {
                            ListViewItem listViewItem = new ListViewItem();
                            listViewItem.Text = m_dbname;
                            listViewItem.SubItems.Add(m_mode);
                            listViewItem.SubItems.Add(m_dbid);
                            lvwOracleBackup.m_ListViewControl.Items.Add(listViewItem);
                        }
                    }
                }

                isLoadSuccess = true;
            }
            catch (Exception ex) 
            {
                Util util = new Util(ApplicationDetails.AppDataPath, ApplicationDetails.ExePath);
                util.Write_Trace("Error in LoadDbListview. Reason : " + ex.ToString());
            }
        }

        private bool CheckOracleVersion()
        {
            bool isError = false;
            try 
            {
                string strOracleHomePathValue = string.Empty;
                oraclass oraInstance = new oraclass();
                OracleVersion m_Version = oraInstance.GetOracleVersion();
                strOracleHomePathValue = oraInstance.GetOraclehomepath();
                
                if (m_Version != OracleVersion.None && m_Version != OracleVersion.Oracle10g && m_Version != OracleVersion.Oracle11g)
                {
                    isError = true;
                }
                if (strOracleHomePathValue.Trim() == string.Empty)
                {
                    isError = true;
                }

                Util util = new Util(ApplicationDetails.AppDataPath, ApplicationDetails.ExePath);
                util.Write_Trace("Available Oracle version :" + m_Version.ToString());
            }
            catch (Exception exc) 
            {
                Util util = new Util(ApplicationDetails.AppDataPath, ApplicationDetails.ExePath);
                util.Write_Trace("Error in CheckOracleVersion. Reason : " + exc.ToString());
                isError = true;
            }
            
            if (isError)
            {
                MessageBoxForm.Show("Unable to continue with the operation. Ensure that Oracle server 9i / 10g is installed on your computer.");
            }

            return !isError;
        }
        public void Reset()
        {
            try
            {
                txtBackupDir.Text = string.Empty;
                txtOracleBackupLoc.Text = string.Empty;
                lvwOracleBackup.m_ListViewControl.Items.Clear();
                lvwOracleRestore.m_ListViewControl.Items.Clear();
                lblProgress.Visible = false;
                IsRestoreInProgress = false;
            }
            catch (Exception) 
            { 
            }
        }

        private void pictBackupLocBrowse_Click(object sender, EventArgs e)
        {
            try
            {
                LocalFolderBrowseDialog localFolderBrowseDialog = new LocalFolderBrowseDialog();
                localFolderBrowseDialog.Caption = "Select the local backup location";

                if (localFolderBrowseDialog.ShowDialog() == DialogResult.OK)
                {
                    txtOracleBackupLoc.Text = localFolderBrowseDialog.SelectedFolder;
                }
            }
            catch (Exception exc)
            {
                Util util = new Util(ApplicationDetails.AppDataPath, ApplicationDetails.ExePath);
                util.Write_Trace("Error in pictBackupLocBrowse_Click. Reason : " + exc.ToString());
            }
        }
       
        #region AppDetailsImplementation
        /// <summary>
        /// event handler to call to open scheduller screen
        /// </summary>
        public event AdvancedBackup.LaunchScheduleHandler LaunchSchedulerScreen;

        public event AdvancedBackup.RefreshScheduleHandler RefreshSchedulerScreen;

        public AppDetails ApplicationDetails { get; set; }
        #endregion

        private void btnOracleBkpSchNow_Click(object sender, EventArgs e)
        {
            try
            {
                if (SaveBackupSet() && LaunchSchedulerScreen != null)
                {
                    LaunchSchedulerScreen(new ScheduleEventArgs() { BackupSet = string.Format("{0}({1}_DB)", Constants.ORACLE_BKPSET_NAME, hostString) });
                }
            }
            catch (Exception ex)
            {
                Util util = new Util(ApplicationDetails.AppDataPath, ApplicationDetails.ExePath);
                util.Write_Trace("Error in btnOracleBkpSchNow_Click. Reason : " + ex.ToString());
            }
        }

        private bool SaveBackupSet()
        {
            try
            {
                // Validation

                if (String.IsNullOrEmpty(txtOracleBackupLoc.Text.Trim()))
                {
                    MessageBoxForm.Show("Select location for Oracle server backup operation.");
                    return false;
                }

                // Write the Backup set information
                Util clsUtil = new Util(ApplicationDetails.AppDataPath, ApplicationDetails.ExePath);
                List<string> dbs = lvwOracleBackup.m_ListViewControl.Items.Cast<ListViewItem>().Select(lstItem => lstItem.Text).ToList();

                string sFileContent = string.Format("{0}\r\n{1}\r\n{2}\r\n{3}\r\n{4}", hostString, userName, Util.EncryptPwd(password),
                    txtOracleBackupLoc.Text.Trim(), lvwOracleBackup.m_ListViewControl.Items[0].Text);

                // Backup set file content
                string sBackupsetContent;

                sBackupsetContent = string.Format("Server={0}", hostString);
                sBackupsetContent = string.Format("{0}\r\nUsername={1}", sBackupsetContent, userName);
                sBackupsetContent = string.Format("{0}\r\nPassword={1}", sBackupsetContent, Util.EncryptPwd(password));
                sBackupsetContent = string.Format("{0}\r\nLocalPath={1}", sBackupsetContent, txtOracleBackupLoc.Text.Trim());
                sBackupsetContent = string.Format("{0}\r\n{1}", sBackupsetContent, string.Join(Environment.NewLine, dbs.ToArray()));

                if (clsUtil.WriteBackupSetXML(string.Format("{0}({1}_DB)", Constants.ORACLE_BKPSET_NAME, hostString),
                    ApplicationDetails.UserName, BackupSetType.Oracle))
                {
                    string sEncryptedFileName = clsUtil.GetBackupsetFilename(string.Format("{0}({1}_DB)", Constants.ORACLE_BKPSET_NAME, hostString),
                        ApplicationDetails.UserName, false);

                    if (!clsUtil.WriteFile(string.Format(@"{0}\{1}\{2}\", ApplicationDetails.AppDataPath, IBCOMMON, ApplicationDetails.UserName), sEncryptedFileName + "_bkpdata.txt", sBackupsetContent, Encoding.Unicode))
                    {
                        MessageBoxForm.Show("Error while writing backupset");
                        return false;
                    }
                }
                else
                {
                    MessageBoxForm.Show("Error while writing backupset");
                    return false;
                }

            }
            catch (Exception ex)
            {
                Util util = new Util(ApplicationDetails.AppDataPath, ApplicationDetails.ExePath);
                util.Write_Trace("Error in SaveBackupSet. Reason : " + ex.ToString());
                return false;
            }

            return true;
        }
        
        private string BrowseIBORACLEBackup()
        {
            string input = string.Empty;
            string output = string.Empty;

            try
            {
                LocalFolderBrowseDialog localFolderBrowseDialog = new LocalFolderBrowseDialog();
                localFolderBrowseDialog.Caption = string.Format("Select the Oracle backup set folder '{0}' to recover the database.", IBIDORACLEBACKUP);

                do
                {
                    if (localFolderBrowseDialog.ShowDialog() == DialogResult.OK) { input = localFolderBrowseDialog.SelectedFolder; }
                    else { return ""; }

                    //check for \\ at the end and remove
                    output = input.Trim('\\');
                    //Select valid folder
                    output = output.Substring(output.LastIndexOf('\\'), output.Length - output.LastIndexOf('\\'));
                    output = output.Trim('\\');

                    if (output != Constants.ORACLE_BACKUP_FOLDER)
                    {
                        MessageBoxForm.Show(string.Format("Select the folder '{0}' to restore the database.", IBIDORACLEBACKUP));
                    }
                } while (output != Constants.ORACLE_BACKUP_FOLDER);

                return localFolderBrowseDialog.SelectedFolder;
            }
            catch (Exception ex)
            {
                Util util = new Util(ApplicationDetails.AppDataPath, ApplicationDetails.ExePath);
                util.Write_Trace("Error in BrowseIBORACLEBackup. Reason : " + ex.ToString());
                return "";
            }
        }
        
        private void pictOracleBkpFolderBrowse_Click(object sender, EventArgs e)
        {
            try
            {
                string dbname = string.Empty;
                string filelist = string.Empty;
                string filename = string.Empty;
                string timestamp = string.Empty;
                string endsCIncr = string.Empty;
                string dbid = string.Empty;
                string sendsCIncr = string.Empty;

                string backupPath = BrowseIBORACLEBackup();
                
                if (backupPath == string.Empty)
                {
                    return;
                }
                
                this.txtBackupDir.Text = backupPath;
                this.m_Backuppath = backupPath;

                oracleInstance.OracleRestoreDetails(userName, password, hostString, this.txtBackupDir.Text, ref dbname, ref dbid, ref endsCIncr, ref timestamp, ref filelist, ref filename,ref sendsCIncr);
                
                if (dbname != string.Empty)
                {
                    m_dbname = dbname;
                }

                lvwOracleRestore.m_ListViewControl.Items.Clear();
                ListViewItem listViewItem = new ListViewItem();
                listViewItem.Text = m_dbname;
                listViewItem.SubItems.Add(timestamp);
                listViewItem.SubItems.Add(filelist);
                listViewItem.SubItems.Add(endsCIncr);
                listViewItem.SubItems.Add(dbid);
                lvwOracleRestore.m_ListViewControl.Items.Add(listViewItem);
            }
            catch (Exception exc)
            {
                Util util = new Util(ApplicationDetails.AppDataPath, ApplicationDetails.ExePath);
                util.Write_Trace("Error in pictOracleBkpFolderBrowse_Click. Reason : " + exc.ToString());
            }
        }

        private void rbComplete_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (rbComplete.Checked)
                {
                    lblMessage4.Visible = false;
                }
                else
                {
                    lblMessage4.Visible = true;
                }
            }
            catch (Exception) { }
        }
        private void btnViewErrLog_Click(object sender, EventArgs e)
        {
            try
            {
                if (File.Exists(m_sessionlog))
                {
                    System.Diagnostics.Process.Start(m_sessionlog);
                }
                btnViewErrLog.Hide();
            }
            catch (Exception exc) 
            {
                Util util = new Util(ApplicationDetails.AppDataPath, ApplicationDetails.ExePath);
                util.Write_Trace("Error in btnViewErrLog_Click. Reason : " + exc.ToString());
            }
        }
        private void lvwOracleRestore_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            try
            {
                //show only when incomplete recovery is checked
                if (rbInComplete.Checked == true)
                {
                    OracleIncomplete oi = new OracleIncomplete();
                    //not need to modify values when cancel is clicked
                    if(oi.ShowDialog() == DialogResult.OK)
                    {
                        //update listview
                        this.lvwOracleRestore.m_ListViewControl.SelectedItems[0].SubItems[1].Text = oi.SelectedDate;
                        this.lvwOracleRestore.m_ListViewControl.SelectedItems[0].SubItems[2].Text = oi.SelectedTime;
                    }
                }
            }
            catch (Exception exc) 
            {
                Util util = new Util(ApplicationDetails.AppDataPath, ApplicationDetails.ExePath);
                util.Write_Trace("Error in lvwOracleRestore_MouseDoubleClick. Reason : " + exc.ToString());
            }
        }
        private void pictOraRstHelp_Click(object sender, EventArgs e)
        {
            string toolTipContent = string.Format("\nStep 1. Download '{0}' folder \nthat contains your {1} backup data \nfrom your {2} account to your local computer.\n\n" +
            "Step 2. Select the '{0}' folder from\nyour local computer for the restore operation.", Constants.ORC_BACKUP_FOLDER, "Oracle server", Util.ProductName);

            toolTip1.ToolTipTitle = String.Format("Steps to select '{0}' folder:", Constants.ORC_BACKUP_FOLDER);
            toolTip1.SetToolTip(this.pictOraRstHelp, toolTipContent);
        }
        private void pnlOracleRestore_MouseHover(object sender, EventArgs e)
        {
            toolTip1.RemoveAll();
        }

        private void btnSaveBkpset_Click(object sender, EventArgs e)
        {
            if (SaveBackupSet())
                MessageBoxForm.Show("Backupset content saved successfully.");
        }

        private void btnDeleteBkpset_Click(object sender, EventArgs e)
        {
            Util clsUtil = new Util(ApplicationDetails.AppDataPath, ApplicationDetails.ExePath);

            try
            {
                string BackupSetName = string.Format("{0}({1}_DB)", Constants.ORACLE_BKPSET_NAME, hostString);

                if (MessageBoxForm.Show(Util.GetMsg("Do you want to delete '{0}' ?\n\nNote: On deleting the backup set, the scheduled job for this backup set will also be deleted.", BackupSetName),
                                                        string.Empty, MessageBoxFormButtons.YesNo) != DialogResult.Yes)
                    return;

                if (clsUtil.RemoveBackupSet(BackupSetName, BackupSetType.Oracle, ApplicationDetails.UserName))
                {
                    txtOracleBackupLoc.Text = string.Empty;
                    btnDeleteBkpset.Visible = false;
                    btnSaveBkpset.Visible = false;

                    //Reset the main screen back-up set information
                    if (RefreshSchedulerScreen != null)
                        RefreshSchedulerScreen();
                }
            }
            catch (Exception ex)
            {
                clsUtil.Write_Trace("Error in btnDeleteBkpset_Click. Reason : " + ex.ToString());
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OracleServerControl));
            this.pnlOracleBackup = new System.Windows.Forms.Panel();
            this.btnSaveBkpset = new System.Windows.Forms.Button();
            this.btnDeleteBkpset = new System.Windows.Forms.Button();
            this.btnOracleBkpSchNow = new System.Windows.Forms.Button();
            this.pictBackupLocBrowse = new System.Windows.Forms.PictureBox();
            this.txtOracleBackupLoc = new System.Windows.Forms.TextBox();
            this.lblNote = new System.Windows.Forms.Label();
            this.lblBackupLoc = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.lvwOracleBackup = new ListViewControl.ListViewControl();
            this.pnlOracleRestore = new System.Windows.Forms.Panel();
            this.pictOraRstHelp = new System.Windows.Forms.PictureBox();
            this.btnViewErrLog = new System.Windows.Forms.Button();
            this.btnOracleRestore = new System.Windows.Forms.Button();
            this.pictOracleBkpFolderBrowse = new System.Windows.Forms.PictureBox();
            this.rbInComplete = new System.Windows.Forms.RadioButton();
            this.rbComplete = new System.Windows.Forms.RadioButton();
            this.txtBackupDir = new System.Windows.Forms.TextBox();
            this.lblMessage3 = new System.Windows.Forms.Label();
            this.lblMessage2 = new System.Windows.Forms.Label();
            this.lblProgress = new System.Windows.Forms.Label();
            this.lblMessage4 = new System.Windows.Forms.Label();
            this.lblMessage1 = new System.Windows.Forms.Label();
            this.lblBackupDir = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lvwOracleRestore = new ListViewControl.ListViewControl();
            this.components = new System.ComponentModel.Container();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.pnlOracleBackup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictBackupLocBrowse)).BeginInit();
            this.pnlOracleRestore.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictOraRstHelp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictOracleBkpFolderBrowse)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlOracleBackup
            // 
            this.pnlOracleBackup.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlOracleBackup.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(239)))), ((int)(((byte)(246)))));
            this.pnlOracleBackup.Controls.Add(this.btnSaveBkpset);
            this.pnlOracleBackup.Controls.Add(this.btnDeleteBkpset);
            this.pnlOracleBackup.Controls.Add(this.btnOracleBkpSchNow);
            this.pnlOracleBackup.Controls.Add(this.pictBackupLocBrowse);
            this.pnlOracleBackup.Controls.Add(this.txtOracleBackupLoc);
            this.pnlOracleBackup.Controls.Add(this.lblNote);
            this.pnlOracleBackup.Controls.Add(this.lblBackupLoc);
            this.pnlOracleBackup.Controls.Add(this.lblTitle);
            this.pnlOracleBackup.Controls.Add(this.lvwOracleBackup);
            this.pnlOracleBackup.Location = new System.Drawing.Point(14, 9);
            this.pnlOracleBackup.Name = "pnlOracleBackup";
            this.pnlOracleBackup.Size = new System.Drawing.Size(720, 456);
            this.pnlOracleBackup.TabIndex = 0;
            // 
            // btnSaveBkpset
            // 
            this.btnSaveBkpset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSaveBkpset.AutoSize = true;
            this.btnSaveBkpset.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnSaveBkpset.BackColor = System.Drawing.Color.Transparent;
            this.btnSaveBkpset.Cursor = System.Windows.Forms.Cursors.Default;
            this.btnSaveBkpset.FlatAppearance.BorderSize = 0;
            this.btnSaveBkpset.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnSaveBkpset.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnSaveBkpset.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSaveBkpset.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.btnSaveBkpset.ForeColor = System.Drawing.SystemColors.Window;
            this.btnSaveBkpset.Image = global::AdvanceBackup.Properties.Resources.ide_btn_small_nor;
            this.btnSaveBkpset.Location = new System.Drawing.Point(18, 410);
            this.btnSaveBkpset.Name = "btnSaveBkpset";
            this.btnSaveBkpset.Size = new System.Drawing.Size(93, 33);
            this.btnSaveBkpset.TabIndex = 100;
            this.btnSaveBkpset.Text = "Save";
            this.btnSaveBkpset.UseVisualStyleBackColor = false;
            this.btnSaveBkpset.Visible = false;
            this.btnSaveBkpset.Click += new System.EventHandler(this.btnSaveBkpset_Click);
            // 
            // btnDeleteBkpset
            // 
            this.btnDeleteBkpset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDeleteBkpset.AutoSize = true;
            this.btnDeleteBkpset.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnDeleteBkpset.BackColor = System.Drawing.Color.Transparent;
            this.btnDeleteBkpset.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(230)))), ((int)(((byte)(241)))));
            this.btnDeleteBkpset.FlatAppearance.BorderSize = 0;
            this.btnDeleteBkpset.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnDeleteBkpset.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnDeleteBkpset.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDeleteBkpset.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.btnDeleteBkpset.ForeColor = System.Drawing.SystemColors.Window;
            this.btnDeleteBkpset.Image = global::AdvanceBackup.Properties.Resources.ide_btn_big_nor;
            this.btnDeleteBkpset.Location = new System.Drawing.Point(108, 410);
            this.btnDeleteBkpset.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.btnDeleteBkpset.Name = "btnDeleteBkpset";
            this.btnDeleteBkpset.Size = new System.Drawing.Size(148, 33);
            this.btnDeleteBkpset.TabIndex = 99;
            this.btnDeleteBkpset.Text = "Delete Backupset";
            this.btnDeleteBkpset.UseVisualStyleBackColor = false;
            this.btnDeleteBkpset.Visible = false;
            this.btnDeleteBkpset.Click += new System.EventHandler(this.btnDeleteBkpset_Click);
            // 
            // btnOracleBkpSchNow
            // 
            this.btnOracleBkpSchNow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOracleBkpSchNow.AutoSize = true;
            this.btnOracleBkpSchNow.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(236)))), ((int)(((byte)(244)))));
            this.btnOracleBkpSchNow.FlatAppearance.BorderSize = 0;
            this.btnOracleBkpSchNow.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnOracleBkpSchNow.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnOracleBkpSchNow.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOracleBkpSchNow.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.btnOracleBkpSchNow.ForeColor = System.Drawing.SystemColors.Window;
            this.btnOracleBkpSchNow.Image = global::AdvanceBackup.Properties.Resources.ide_btn_medium_nor;
            this.btnOracleBkpSchNow.Location = new System.Drawing.Point(584, 410);
            this.btnOracleBkpSchNow.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.btnOracleBkpSchNow.Name = "btnOracleBkpSchNow";
            this.btnOracleBkpSchNow.Size = new System.Drawing.Size(118, 33);
            this.btnOracleBkpSchNow.TabIndex = 97;
            this.btnOracleBkpSchNow.Text = "&Schedule Now";
            this.btnOracleBkpSchNow.UseVisualStyleBackColor = true;
            this.btnOracleBkpSchNow.Click += new System.EventHandler(this.btnOracleBkpSchNow_Click);
            // 
            // pictBackupLocBrowse
            // 
            this.pictBackupLocBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.pictBackupLocBrowse.BackColor = System.Drawing.Color.Transparent;
            this.pictBackupLocBrowse.Image = ((System.Drawing.Image)(resources.GetObject("pictBackupLocBrowse.Image")));
            this.pictBackupLocBrowse.Location = new System.Drawing.Point(675, 354);
            this.pictBackupLocBrowse.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pictBackupLocBrowse.Name = "pictBackupLocBrowse";
            this.pictBackupLocBrowse.Size = new System.Drawing.Size(27, 21);
            this.pictBackupLocBrowse.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictBackupLocBrowse.TabIndex = 95;
            this.pictBackupLocBrowse.TabStop = false;
            this.pictBackupLocBrowse.Click += new System.EventHandler(this.pictBackupLocBrowse_Click);
            // 
            // txtOracleBackupLoc
            // 
            this.txtOracleBackupLoc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtOracleBackupLoc.BackColor = System.Drawing.Color.White;
            this.txtOracleBackupLoc.Location = new System.Drawing.Point(188, 355);
            this.txtOracleBackupLoc.Name = "txtOracleBackupLoc";
            this.txtOracleBackupLoc.ReadOnly = true;
            this.txtOracleBackupLoc.Size = new System.Drawing.Size(499, 20);
            this.txtOracleBackupLoc.TabIndex = 13;
            // 
            // lblNote
            // 
            this.lblNote.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblNote.AutoSize = true;
            this.lblNote.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblNote.Location = new System.Drawing.Point(24, 386);
            this.lblNote.Name = "lblNote";
            this.lblNote.Size = new System.Drawing.Size(576, 15);
            this.lblNote.TabIndex = 10;
            this.lblNote.Text = "Note: The backup location should be at the place where the Oracle database service is currently running.";
            // 
            // lblBackupLoc
            // 
            this.lblBackupLoc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblBackupLoc.AutoSize = true;
            this.lblBackupLoc.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblBackupLoc.Location = new System.Drawing.Point(24, 357);
            this.lblBackupLoc.Name = "lblBackupLoc";
            this.lblBackupLoc.Size = new System.Drawing.Size(161, 15);
            this.lblBackupLoc.TabIndex = 11;
            this.lblBackupLoc.Text = "Oracle local backup location";
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblTitle.Location = new System.Drawing.Point(23, 28);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(364, 15);
            this.lblTitle.TabIndex = 12;
            this.lblTitle.Text = "Select the database(s) that you want to backup to your account";
            // 
            // lvwOracleBackup
            // 
            this.lvwOracleBackup.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lvwOracleBackup.ChkSelectAll = false;
            this.lvwOracleBackup.EnableDynamicColumns = true;
            this.lvwOracleBackup.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lvwOracleBackup.IsSorting = false;
            this.lvwOracleBackup.Location = new System.Drawing.Point(23, 52);
            this.lvwOracleBackup.Name = "lvwOracleBackup";
            this.lvwOracleBackup.Size = new System.Drawing.Size(672, 296);
            this.lvwOracleBackup.TabIndex = 98;
            // 
            // pnlOracleRestore
            // 
            this.pnlOracleRestore.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlOracleRestore.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(239)))), ((int)(((byte)(246)))));
            this.pnlOracleRestore.Controls.Add(this.pictOraRstHelp);
            this.pnlOracleRestore.Controls.Add(this.btnViewErrLog);
            this.pnlOracleRestore.Controls.Add(this.btnOracleRestore);
            this.pnlOracleRestore.Controls.Add(this.pictOracleBkpFolderBrowse);
            this.pnlOracleRestore.Controls.Add(this.rbInComplete);
            this.pnlOracleRestore.Controls.Add(this.rbComplete);
            this.pnlOracleRestore.Controls.Add(this.txtBackupDir);
            this.pnlOracleRestore.Controls.Add(this.lblMessage3);
            this.pnlOracleRestore.Controls.Add(this.lblMessage2);
            this.pnlOracleRestore.Controls.Add(this.lblProgress);
            this.pnlOracleRestore.Controls.Add(this.lblMessage4);
            this.pnlOracleRestore.Controls.Add(this.lblMessage1);
            this.pnlOracleRestore.Controls.Add(this.lblBackupDir);
            this.pnlOracleRestore.Controls.Add(this.label2);
            this.pnlOracleRestore.Controls.Add(this.lvwOracleRestore);
            this.pnlOracleRestore.Location = new System.Drawing.Point(14, 9);
            this.pnlOracleRestore.Name = "pnlOracleRestore";
            this.pnlOracleRestore.Size = new System.Drawing.Size(720, 454);
            this.pnlOracleRestore.TabIndex = 97;
            this.pnlOracleRestore.MouseHover += new System.EventHandler(this.pnlOracleRestore_MouseHover);
            // 
            // pictOraRstHelp
            // 
            this.pictOraRstHelp.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pictOraRstHelp.BackColor = System.Drawing.Color.Transparent;
            this.pictOraRstHelp.Image = ((System.Drawing.Image)(resources.GetObject("pictOraRstHelp.Image")));
            this.pictOraRstHelp.Location = new System.Drawing.Point(675, 56);
            this.pictOraRstHelp.Name = "pictOraRstHelp";
            this.pictOraRstHelp.Size = new System.Drawing.Size(13, 13);
            this.pictOraRstHelp.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictOraRstHelp.TabIndex = 83;
            this.pictOraRstHelp.TabStop = false;
            this.pictOraRstHelp.Click += new System.EventHandler(this.pictOraRstHelp_Click);
            // 
            // btnViewErrLog
            // 
            this.btnViewErrLog.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnViewErrLog.AutoSize = true;
            this.btnViewErrLog.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(236)))), ((int)(((byte)(244)))));
            this.btnViewErrLog.FlatAppearance.BorderSize = 0;
            this.btnViewErrLog.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnViewErrLog.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnViewErrLog.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnViewErrLog.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.btnViewErrLog.ForeColor = System.Drawing.SystemColors.Window;
            this.btnViewErrLog.Image = global::AdvanceBackup.Properties.Resources.ide_btn_medium_nor;
            this.btnViewErrLog.Location = new System.Drawing.Point(484, 407);
            this.btnViewErrLog.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.btnViewErrLog.Name = "btnViewErrLog";
            this.btnViewErrLog.Size = new System.Drawing.Size(118, 33);
            this.btnViewErrLog.TabIndex = 81;
            this.btnViewErrLog.Text = "&View Error Log";
            this.btnViewErrLog.UseVisualStyleBackColor = true;
            this.btnViewErrLog.Visible = false;
            this.btnViewErrLog.Click += new System.EventHandler(this.btnViewErrLog_Click);
            // 
            // btnOracleRestore
            // 
            this.btnOracleRestore.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOracleRestore.AutoSize = true;
            this.btnOracleRestore.BackColor = System.Drawing.Color.Transparent;
            this.btnOracleRestore.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(236)))), ((int)(((byte)(244)))));
            this.btnOracleRestore.FlatAppearance.BorderSize = 0;
            this.btnOracleRestore.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnOracleRestore.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnOracleRestore.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOracleRestore.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.btnOracleRestore.ForeColor = System.Drawing.SystemColors.Window;
            this.btnOracleRestore.Image = global::AdvanceBackup.Properties.Resources.ide_btn_small_nor;
            this.btnOracleRestore.Location = new System.Drawing.Point(611, 406);
            this.btnOracleRestore.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.btnOracleRestore.Name = "btnOracleRestore";
            this.btnOracleRestore.Size = new System.Drawing.Size(93, 33);
            this.btnOracleRestore.TabIndex = 80;
            this.btnOracleRestore.Text = "&Restore";
            this.btnOracleRestore.UseVisualStyleBackColor = false;
            this.btnOracleRestore.Click += new System.EventHandler(this.btnOracleRestore_Click);
            // 
            // pictOracleBkpFolderBrowse
            // 
            this.pictOracleBkpFolderBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictOracleBkpFolderBrowse.BackColor = System.Drawing.Color.Transparent;
            this.pictOracleBkpFolderBrowse.Image = ((System.Drawing.Image)(resources.GetObject("pictOracleBkpFolderBrowse.Image")));
            this.pictOracleBkpFolderBrowse.Location = new System.Drawing.Point(632, 52);
            this.pictOracleBkpFolderBrowse.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pictOracleBkpFolderBrowse.Name = "pictOracleBkpFolderBrowse";
            this.pictOracleBkpFolderBrowse.Size = new System.Drawing.Size(27, 21);
            this.pictOracleBkpFolderBrowse.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictOracleBkpFolderBrowse.TabIndex = 79;
            this.pictOracleBkpFolderBrowse.TabStop = false;
            this.pictOracleBkpFolderBrowse.Click += new System.EventHandler(this.pictOracleBkpFolderBrowse_Click);
            // 
            // rbInComplete
            // 
            this.rbInComplete.AutoSize = true;
            this.rbInComplete.Location = new System.Drawing.Point(28, 184);
            this.rbInComplete.Name = "rbInComplete";
            this.rbInComplete.Size = new System.Drawing.Size(126, 17);
            this.rbInComplete.TabIndex = 19;
            this.rbInComplete.Text = "Incomplete Recovery";
            this.rbInComplete.UseVisualStyleBackColor = true;
            // 
            // rbComplete
            // 
            this.rbComplete.AutoSize = true;
            this.rbComplete.Checked = true;
            this.rbComplete.Location = new System.Drawing.Point(28, 159);
            this.rbComplete.Name = "rbComplete";
            this.rbComplete.Size = new System.Drawing.Size(118, 17);
            this.rbComplete.TabIndex = 18;
            this.rbComplete.TabStop = true;
            this.rbComplete.Text = "Complete Recovery";
            this.rbComplete.UseVisualStyleBackColor = true;
            this.rbComplete.CheckedChanged += new System.EventHandler(this.rbComplete_CheckedChanged);
            // 
            // txtBackupDir
            // 
            this.txtBackupDir.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtBackupDir.Location = new System.Drawing.Point(280, 52);
            this.txtBackupDir.Name = "txtBackupDir";
            this.txtBackupDir.Size = new System.Drawing.Size(348, 20);
            this.txtBackupDir.TabIndex = 16;
            // 
            // lblMessage3
            // 
            this.lblMessage3.Location = new System.Drawing.Point(28, 121);
            this.lblMessage3.Name = "lblMessage3";
            this.lblMessage3.Size = new System.Drawing.Size(579, 35);
            this.lblMessage3.TabIndex = 14;
            this.lblMessage3.Text = "If the Oracle server database service is running on a remote computer, then map the folder/drive from the remote server and place the 'IBORACLEBackup' backup folder at the original backup location.";
            // 
            // lblMessage2
            // 
            this.lblMessage2.AutoSize = true;
            this.lblMessage2.Location = new System.Drawing.Point(28, 97);
            this.lblMessage2.Name = "lblMessage2";
            this.lblMessage2.Size = new System.Drawing.Size(555, 13);
            this.lblMessage2.TabIndex = 10;
            this.lblMessage2.Text = "To perform the Oracle restore operation, place the 'IBORACLEBackup' backup folder to the original backup location.";
            // 
            // lblProgress
            // 
            this.lblProgress.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblProgress.AutoSize = true;
            this.lblProgress.ForeColor = System.Drawing.Color.Red;
            this.lblProgress.Location = new System.Drawing.Point(30, 420);
            this.lblProgress.Name = "lblProgress";
            this.lblProgress.Size = new System.Drawing.Size(262, 13);
            this.lblProgress.TabIndex = 15;
            this.lblProgress.Text = "The Oracle database restore operation is in progress...";
            this.lblProgress.Visible = false;
            // 
            // lblMessage4
            // 
            this.lblMessage4.AutoSize = true;
            this.lblMessage4.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblMessage4.Location = new System.Drawing.Point(28, 208);
            this.lblMessage4.Name = "lblMessage4";
            this.lblMessage4.Size = new System.Drawing.Size(446, 13);
            this.lblMessage4.TabIndex = 9;
            this.lblMessage4.Text = "Enter the date and time upto which you want to recover the data for the Incomplete recovery.";
            this.lblMessage4.Visible = false;
            // 
            // lblMessage1
            // 
            this.lblMessage1.AutoSize = true;
            this.lblMessage1.Location = new System.Drawing.Point(28, 75);
            this.lblMessage1.Name = "lblMessage1";
            this.lblMessage1.Size = new System.Drawing.Size(33, 13);
            this.lblMessage1.TabIndex = 11;
            this.lblMessage1.Text = "Note:";
            // 
            // lblBackupDir
            // 
            this.lblBackupDir.Location = new System.Drawing.Point(28, 53);
            this.lblBackupDir.Name = "lblBackupDir";
            this.lblBackupDir.Size = new System.Drawing.Size(262, 18);
            this.lblBackupDir.TabIndex = 13;
            this.lblBackupDir.Text = "Select the Oracle Backup folder 'IBORACLEBackup'";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(28, 16);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(334, 15);
            this.label2.TabIndex = 12;
            this.label2.Text = "Restore the database backup file(s) to your Oracle server.";
            // 
            // lvwOracleRestore
            // 
            this.lvwOracleRestore.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lvwOracleRestore.ChkSelectAll = false;
            this.lvwOracleRestore.EnableDynamicColumns = true;
            this.lvwOracleRestore.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lvwOracleRestore.IsSorting = false;
            this.lvwOracleRestore.Location = new System.Drawing.Point(28, 232);
            this.lvwOracleRestore.Name = "lvwOracleRestore";
            this.lvwOracleRestore.Size = new System.Drawing.Size(669, 171);
            this.lvwOracleRestore.TabIndex = 82;
            this.lvwOracleRestore.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lvwOracleRestore_MouseDoubleClick);
            // 
            // OracleServerControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.pnlOracleBackup);
            this.Controls.Add(this.pnlOracleRestore);
            this.Name = "OracleServerControl";
            this.Size = new System.Drawing.Size(748, 480);
            this.pnlOracleBackup.ResumeLayout(false);
            this.pnlOracleBackup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictBackupLocBrowse)).EndInit();
            this.pnlOracleRestore.ResumeLayout(false);
            this.pnlOracleRestore.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictOraRstHelp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictOracleBkpFolderBrowse)).EndInit();
            this.ResumeLayout(false);
        }

    }
}
