/*
 * Fetches the storage quota for the signed-in account, shows it on the main window's quota
 * progress bar and label, and saves derived values as per-user profile entries. cont_GetQuota
 * picks one of two operation types, "getquota" or "getquotafrom", the second being limited by a
 * stored timestamp. It fills a GlobalOperation with argument, terminate, output and error file
 * paths, runs it through ExecuteThread, and passes the output text to XMLParsing. XMLParsing pulls
 * out total and used values, CalculateandDisplayQuota works out the percentage, updates the UI and
 * writes QUOTALIMIT, and WriteQuotaToINI stores byte and scaled values. When parsing finds no
 * usable answer, QuatoFromFile redraws from stored profile values, and the static
 * Main_UI.m_OperComplete.IsGetQuatoComplete flag stops cont_GetQuota from starting a second run
 * while one is in progress.
 */
using System;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;
using System.Threading;
using IDComponent.Utility;
using UserControls;
using Client.Utility;

namespace Client.ClientTORBETOROperations
{
    /// <summary>
    /// Every display method reaches into Main_UI's controls, so the main form must already be open
    /// when this class is built and used.
    /// </summary>
    class TORBETORGetQuota
    {
        /// <summary>
        /// Looked up by name among the open forms in the constructor. Application.OpenForms yields
        /// null when no form has that name, and each display call then ends in its own catch block.
        /// </summary>
        Client.Forms.Main_UI m_MainUI;
        /// <summary>
        /// Set true by XMLParsing when a response is recognised and never set back to false here.
        /// CalculateandDisplayQuota needs it to be true before it may show the upgrade
        /// confirmation.
        /// </summary>
        private bool bQuotaSuccess;
        /// <summary>
        /// Filled through a ref parameter by ThreadInterface. When the run fails and this text is
        /// non-empty it is traced and compared against the encryption-failure message.
        /// </summary>
        string sVerificationCheck = "";
        /// <summary>
        /// These four names are read from the application resources. They choose the profile file
        /// and section that every ReadUserProfile and WriteUserProfile call in this class uses.
        /// </summary>
        string IBWINSERVERINI = "";
        string IBWINIDRIVEINI = "";
        string ELMERAIDRIVE = "";
        string IBCOMMON = "";        

        /// <summary>
        /// Resolves the resource names first, because every profile path built later is put
        /// together from them.
        /// </summary>
        public TORBETORGetQuota()
        {
            IBWINSERVERINI = IDComponent.AppResource.ResourceDictionary.Resources.GetResource("IBWINSERVERINI");
            IBWINIDRIVEINI = IDComponent.AppResource.ResourceDictionary.Resources.GetResource("IBWINIDRIVEINI");
            ELMERAIDRIVE = IDComponent.AppResource.ResourceDictionary.Resources.GetResource("ELMERAIDRIVE");
            IBCOMMON = IDComponent.AppResource.ResourceDictionary.Resources.GetResource("IBCOMMON");
            m_MainUI = (Client.Forms.Main_UI)Application.OpenForms["Main_UI"];
        }
        
        /*** Getting TORBETOR Quota & Used Quota ***/
        public void cont_GetQuota(bool bQuotaFrom)
        {
            // New objects are built on each call. oSearchMethod and oRename are only handed on to
            // ThreadInterface.
            GlobalType.SearchMethods oSearchMethod = new GlobalType.SearchMethods();
            GlobalType.RenameDetail oRename = new GlobalType.RenameDetail();
            GlobalOperation m_GlobalOp = new GlobalOperation();
            Parser vssParser = new Parser();
            Util objUtil = new Util(m_GlobalOp.sLogPath, m_GlobalOp.sEXEPath);

            /*** Added Thread Interface and Execution ***/
            ExecuteThread m_Execute = new ExecuteThread();
                        
            // Keeps the caller's request, because bQuotaFrom can be turned off below when the
            // throttle window has not passed. bCount still decides the re-login after a run, while
            // bQuotaFrom decides which parser is used.
            Boolean bCount = bQuotaFrom;
            if(!bQuotaFrom)
                m_GlobalOp.OpType = "getquota";
            else
            {
                double lResult = -1;
                // The result is the number of minutes since the last quota-from run, or 0 when no
                // usable timestamp was stored. For example, a last run at 9:05:30 and a current
                // time of 9:09:00 give 3.5, so get-quota runs. A current time of 9:11:00 gives
                // 5.5, so quota-from runs and the timestamp is renewed. A stored time later than
                // now gives a negative value and also leads to get-quota.
                lResult = GetQutoafromTimeDifferent(m_GlobalOp.sUsername, objUtil, m_GlobalOp);
                if (lResult >= 5 || lResult == 0)
                {
                    m_GlobalOp.OpType = "getquotafrom";
                    Write_Trace("--quota-fromfile will be executed");
                    // Saves the current local time as month/day/year/hour/minute/second separated
                    // by slashes. Month, day and year are zero-padded and the time parts are not.
                    // GetQutoafromTimeDifferent splits this text on "/" and reads the parts back
                    // in the same order.
                    objUtil.WriteUserProfile(m_GlobalOp.sAppPath + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, m_GlobalOp.sUsername + "_QuotaFrom", System.DateTime.Now.Month.ToString("00") + "/" + System.DateTime.Now.Day.ToString("00") + "/" + System.DateTime.Now.Year.ToString("0000") + "/" + System.DateTime.Now.Hour + "/" + System.DateTime.Now.Minute + "/" + System.DateTime.Now.Second);
                }
                else
                {
                    // Turning the flag off makes XMLParsing use the get-quota format, so the
                    // parser matches the operation that actually runs.
                    bQuotaFrom = false;
                    m_GlobalOp.OpType = "getquota";
                    Write_Trace("--get-quota will be executed");
                }
            }

            string sTempPath = "";
            // The file path to use comes back in sTempPath. The same pattern below sets the
            // terminate, output and error paths on m_GlobalOp before the run.
            objUtil.VerifyAndReassignFileName(m_GlobalOp.sAppPath, "Quota_Args", ".txt", out sTempPath);
            m_GlobalOp.sArgsFile = sTempPath;
            m_GlobalOp.nTotRetryCount = 4;
            m_GlobalOp.pWinProcess = Process.GetCurrentProcess();

            sTempPath = "";
            objUtil.VerifyAndReassignFileName(m_GlobalOp.sAppPath, "GetQuota_term", ".txt", out sTempPath);
            m_GlobalOp.sTerminateFile = sTempPath;
            // The output file is later read from this subfolder under sAppPath.
            m_GlobalOp.sLocalTemp = "IDTEMP";

            sTempPath = "";
            objUtil.VerifyAndReassignFileName(m_GlobalOp.sAppPath, "OutputFile_GetQuota", ".txt", out sTempPath);
            m_GlobalOp.sOutputLog = sTempPath;
            sTempPath = "";
            objUtil.VerifyAndReassignFileName(m_GlobalOp.sAppPath, "ErrorFile_GetQuota", ".txt", out sTempPath);
            m_GlobalOp.sErrorLog = sTempPath;
            
            // This Method checks for SSPortable / JobPortable(!=Zero) & sets Path
            try
            {
                /*** Read SSPortable / JobPortable value ***/

                if (UserDetails.IDRIVEAPPLICATION == 2 || UserDetails.IDRIVEAPPLICATION == 3)
                {
                    // Only application modes 2 and 3 get a portable path: the main form's portable
                    // root plus a user folder. In mode 2 with sync enabled, sSyncUsername is used
                    // instead of sUsername.
                    m_GlobalOp.nPortable = UserDetails.IDRIVEAPPLICATION;
                    if (UserDetails.IDRIVEAPPLICATION == 2 && objUtil.IsSyncEnabled(m_GlobalOp.sUsername))
                    {
                        m_GlobalOp.sPortablePath = m_MainUI.GetPortablePath() + m_GlobalOp.sSyncUsername + "\\";
                    }
                    else
                    {
                        m_GlobalOp.sPortablePath = m_MainUI.GetPortablePath() + m_GlobalOp.sUsername + "\\";
                    }
                }

                // A run already in progress leaves the flag false, so this call returns early
                // without touching the UI. The flag is set back to true when the try block ends
                // and in the catch block, so an exception cannot leave quota fetching blocked.
                if (!Client.Forms.Main_UI.m_OperComplete.IsGetQuatoComplete)
                    return;
                Client.Forms.Main_UI.m_OperComplete.IsGetQuatoComplete = false;
                /*** When bQuotafrom is true then quota-from should be executed.
                 * Else it should to get-quota.
                 ***/
                DisplayCalculating(objUtil, m_GlobalOp);
                // True means the operation finished. Its output file name comes back in
                // m_Execute.sOutData and is read as UTF-8 from the IDTEMP folder.
                if (m_Execute.ThreadInterface(m_GlobalOp, oSearchMethod, oRename, ref sVerificationCheck,false))
                {
                    string strData = "";
                    Client.Utility.AttributeDetails attribs = new Client.Utility.AttributeDetails();
                    Boolean Res = objUtil.ReadUTF8file(m_GlobalOp.sAppPath + "\\" + m_GlobalOp.sLocalTemp + "\\", m_Execute.sOutData, ref strData, 0);
                    if (Res == true)
                    {
                        if (strData != "")
                        {
                            // Runs only when quota-from was requested, even if the throttle
                            // switched the operation to get-quota, and it happens before the
                            // output is parsed.
                            if (bCount == true)
                            {
                                /*** Processing for Quota From ***/
                                m_MainUI.Execute_Cont_Login(m_GlobalOp.sUsername, m_GlobalOp.sPassword, false);
                            }

                            // The possibly downgraded bQuotaFrom chooses which text format
                            // XMLParsing looks for.
                            this.XMLParsing(m_GlobalOp, objUtil, strData, ref attribs, bQuotaFrom);
                        }
                    }
                }
                else
                {                   
                    // The failure path shows something only when ThreadInterface gave back a
                    // verification message.
                    string sStatus="";
                    Client.Forms.Login m_Login = new Client.Forms.Login();
                    if (sVerificationCheck != "")
                    {
                        Write_Trace(sVerificationCheck);
                        if (sVerificationCheck.ToLower() == "encryption verification failed")
                        {
                            MessageBoxForm.Show("Unable to continue the operation as the private encryption key verification has failed.", "", MessageBoxFormButtons.OK);
                            // A StatusKey of "1", empty or null opens the private key screen with
                            // its first flag true, "0" opens it with that flag false, and any
                            // other value opens no screen.
                            objUtil.ReadUserProfile(m_GlobalOp.sLogPath + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "StatusKey", ref sStatus);
                            if (sStatus == "1" || sStatus == "" || sStatus == null)
                            {
                                m_MainUI.ShowPrivateKeyScreen(m_Login, m_GlobalOp.sUsername, m_GlobalOp.sPassword, true, true);                                
                            }
                            else if (sStatus == "0")
                            {
                                m_MainUI.ShowPrivateKeyScreen(m_Login, m_GlobalOp.sUsername, m_GlobalOp.sPassword, false, true);
                            }
                        }
                        // After a verification failure the bar drops to 0% and the label returns
                        // to the click prompt.
                        DisplayQuota(0, "Click to calculate used quota");
                    }
                }

                Client.Forms.Main_UI.m_OperComplete.IsGetQuatoComplete = true;
            }
            catch (Exception excp)
            {
                Write_Trace("cont_GetQuota: " + excp.Message);
                Client.Forms.Main_UI.m_OperComplete.IsGetQuatoComplete = true;
            }
        }
        /// <summary>
        /// Reads the raw output with IndexOf and Substring rather than an XML parser. For
        /// get-quota, text such as totalquota="10737418240" usedquota="5368709120" yields those two
        /// strings as the total and used values. A missing closing quote makes iEnd -1, Substring
        /// throws, and the catch only traces it, so nothing is displayed.
        /// </summary>
        private void XMLParsing(GlobalOperation m_GlobalOp, Util objUtil, string str, ref Client.Utility.AttributeDetails attribs, Boolean bQuotafrom)
        {
            string sPrevUsedQuota = "";
            try
            {
                if (bQuotafrom == false)
                {
                    // This parsing for get-quota
                    if (str.IndexOf("SUCCESS") > 0)
                    {
                        bQuotaSuccess = true;
                        int iStart = 0;
                        iStart = str.IndexOf("totalquota=\"");

                        if (iStart >= 0)
                        {
                            iStart += ("totalquota=\"").Length;
                            int iEnd = str.IndexOf("\"", iStart);
                            string sQuota = str.Substring(iStart, iEnd - iStart);
                            if (sQuota != "")
                                attribs.fTotalQuota = sQuota;
                        }

                        iStart = 0;
                        iStart = str.IndexOf("usedquota=\"");
                        if (iStart >= 0)
                        {
                            iStart += ("usedquota=\"").Length;
                            int iEnd = str.IndexOf("\"", iStart);
                            string sQuota = str.Substring(iStart, iEnd - iStart);
                            if (sQuota != "")
                                attribs.fUsedQuota = sQuota;
                        }

                        // A stored EVSUSEDQUOTA value that is non-empty and not "0" replaces the
                        // used value from the server output, both in the display and in what
                        // WriteQuotaToINI stores.
                        objUtil.ReadUserProfile(m_GlobalOp.sLogPath + IBCOMMON + "\\" + m_GlobalOp.sUsername, IBWINSERVERINI, ELMERAIDRIVE, "EVSUSEDQUOTA", ref sPrevUsedQuota);
                        if (sPrevUsedQuota != "" && sPrevUsedQuota != "0")
                            attribs.fUsedQuota = sPrevUsedQuota;
                        CalculateandDisplayQuota(attribs, objUtil, m_GlobalOp);
                        WriteQuotaToINI(attribs.fUsedQuota, objUtil, m_GlobalOp);
                    }
                    else
                    {
                        // Without a success marker, the display is rebuilt from values stored in
                        // the profile.
                        QuatoFromFile(objUtil, m_GlobalOp);//writes quota values to ini
                    }
                }
                else
                {
                    //Parsing for quota-from
                    if (str.IndexOf("quota_used") > 0 && str.IndexOf("files_count") > 0)
                    {
                        // Reaching this branch also counts as success for the upgrade check in
                        // CalculateandDisplayQuota.
                        bQuotaSuccess = true;
                        int iStart = 0;
                        iStart = str.IndexOf("quota_used=\"");

                        if (iStart >= 0)
                        {
                            iStart += ("quota_used=\"").Length;
                            int iEnd = str.IndexOf("\"", iStart);
                            string sQuota = str.Substring(iStart, iEnd - iStart);
                            // Keeps only the text before the last space, so "123456 abc" becomes
                            // "123456". A value with no space makes LastIndexOf return -1,
                            // Substring throws, and the catch traces it.
                            sQuota = sQuota.Substring(0, sQuota.LastIndexOf(" "));
                            sQuota = sQuota.Trim();
                            if (sQuota != "")
                                attribs.fUsedQuota = sQuota;
                        }

                        string str2 = "";

                        // The quota-from output carries no total, so the total comes from the
                        // stored TQUOTA entry when one exists.
                        objUtil.ReadUserProfile(m_GlobalOp.sLogPath + IBCOMMON + "\\" + m_GlobalOp.sUsername, IBWINSERVERINI, ELMERAIDRIVE, "TQUOTA", ref str2);
                        objUtil.ReadUserProfile(m_GlobalOp.sLogPath + IBCOMMON + "\\" + m_GlobalOp.sUsername, IBWINSERVERINI, ELMERAIDRIVE, "EVSUSEDQUOTA", ref sPrevUsedQuota);

                        if (str2 != "")
                            attribs.fTotalQuota = str2;
                        if (sPrevUsedQuota != "" && sPrevUsedQuota != "0")
                            attribs.fUsedQuota = sPrevUsedQuota;

                        CalculateandDisplayQuota(attribs, objUtil, m_GlobalOp);
                        WriteQuotaToINI(attribs.fUsedQuota, objUtil, m_GlobalOp);
                    }
                    else
                    {
                        QuatoFromFile(objUtil, m_GlobalOp);//writes quota values to ini
                    }
                }
            }
            catch (Exception exp)
            {
                Write_Trace("XMLParsing: " + exp.Message);
            }
        }
        /// <summary>
        /// Stores the used value as given under USPACEBYTES. It then divides both the used value
        /// and the stored TQUOTA by 1024 twice with integer division and writes them as UsedSpace
        /// and TotalSpace. For example, "5368709120" becomes 5120 and "10737418240" becomes 10240,
        /// while 1500000 truncates to 1. Text that cannot be converted ends in the catch block,
        /// which also sets the completion flag.
        /// </summary>
        private void WriteQuotaToINI(string usedQuota, Util ObjUtil, GlobalOperation GlobalOp)
        {
            string totalQuota = "";
            try
            {
                ObjUtil.WriteUserProfile(GlobalOp.sLogPath + IBCOMMON + "\\" + GlobalOp.sUsername, IBWINSERVERINI, ELMERAIDRIVE, "USPACEBYTES", usedQuota);
                long lUSedKB = Convert.ToInt64(Util.ConvertToType("int64", usedQuota));
                if (lUSedKB != 0)
                { lUSedKB = lUSedKB / 1024 / 1024; }
                ObjUtil.WriteUserProfile(GlobalOp.sLogPath + IBCOMMON + "\\" + GlobalOp.sUsername, IBWINSERVERINI, ELMERAIDRIVE, "UsedSpace", lUSedKB.ToString());
                ObjUtil.ReadUserProfile(GlobalOp.sLogPath + IBCOMMON + "\\" + GlobalOp.sUsername, IBWINSERVERINI, ELMERAIDRIVE, "TQUOTA", ref totalQuota);
                long lTotalKB = Convert.ToInt64(Util.ConvertToType("int64", totalQuota));
                if (lTotalKB != 0)
                { lTotalKB = lTotalKB / 1024 / 1024; }
                ObjUtil.WriteUserProfile(GlobalOp.sLogPath + IBCOMMON + "\\" + GlobalOp.sUsername, IBWINSERVERINI, ELMERAIDRIVE, "TotalSpace", lTotalKB.ToString());
            }
            catch (Exception exp)
            {
                Write_Trace("WriteQuotaToINI: " + exp.Message);
                // This sets the shared completion flag even when the method was reached through
                // RSyncQuotaDisplay rather than cont_GetQuota.
                Client.Forms.Main_UI.m_OperComplete.IsGetQuatoComplete = true;
            }
        }
        /// <summary>
        /// Both TQUOTA and USPACEBYTES must be non-empty for the full calculation to run. Otherwise
        /// a bIsRsyncUser account with a stored total shows "0 KB out of" that total at 0% and
        /// shows nothing without one, and any other account gets the click prompt.
        /// </summary>
        private void QuatoFromFile(Util objUtil, GlobalOperation GlobalOp)
        {
            string sUsedQuota = "";
            string sQuotaLimit = "";
            string str = "";
            // A fresh AttributeDetails is used, so the caller's parsed values play no part here.
            Client.Utility.AttributeDetails attribs = new Client.Utility.AttributeDetails();
            try
            {
                objUtil.ReadUserProfile(GlobalOp.sLogPath + IBCOMMON + "\\" + GlobalOp.sUsername, IBWINSERVERINI, ELMERAIDRIVE, "TQUOTA", ref str);
                objUtil.ReadUserProfile(GlobalOp.sLogPath + IBCOMMON + "\\" + GlobalOp.sUsername, IBWINSERVERINI, ELMERAIDRIVE, "QUOTALIMIT", ref sQuotaLimit);
                objUtil.ReadUserProfile(GlobalOp.sLogPath + IBCOMMON + "\\" + GlobalOp.sUsername, IBWINSERVERINI, ELMERAIDRIVE, "USPACEBYTES", ref sUsedQuota);
                if (sUsedQuota != "" && str != "")
                {
                    attribs.fTotalQuota = str;
                    attribs.fUsedQuota = sUsedQuota;
                    CalculateandDisplayQuota(attribs, objUtil, GlobalOp);
                }
                else if (UserDetails.GetUserDetailsObj().bIsRsyncUser)
                {
                    if (!string.IsNullOrEmpty(str))
                        DisplayQuota(0, "0 KB out of " + m_MainUI.FormatSize(str.ToString()));
                }
                else
                {
                    DisplayQuota(0, "Click to calculate used quota");
                }
            }
            catch (Exception exp)
            {
                Write_Trace("QuatoFromFile: " + exp.Message);
            }
        }
        /// <summary>
        /// Parses both strings as doubles and rounds used/total*100 with Math.Round, which rounds
        /// halves to even, so 12.5 becomes 12. For example, 5368709120 of 10737418240 gives 50. A
        /// value of 10800000000 against the same total gives 100.58, which rounds to 101; the bar
        /// is clamped to 100 but the limit checks below still see 101. An empty or "0" value on
        /// either side gives 0% and "0 KB out of" the formatted total.
        /// </summary>
        private void CalculateandDisplayQuota(Client.Utility.AttributeDetails sAttribs, Util ObjUtil, GlobalOperation GlobalOp)
        {
            string sTotalQuota = "";
            string sUsedQuota = "";
            int iPercentUsed = 0;
            string displaystring = "";

            try
            {
                sTotalQuota = sAttribs.fTotalQuota;
                sUsedQuota = sAttribs.fUsedQuota;
                if (sUsedQuota != "" && sUsedQuota != "0" && sTotalQuota != "" && sTotalQuota != "0")
                {
                    double dUsed = Convert.ToDouble(sUsedQuota);
                    double dRes = Convert.ToDouble(sTotalQuota);

                    double dpercent = (dUsed / dRes) * 100;
                    iPercentUsed = (int)Math.Round(dpercent);
                    displaystring = m_MainUI.FormatSize(sUsedQuota) + " out of " + m_MainUI.FormatSize(sTotalQuota);                    
                }
                else
                {
                    iPercentUsed = 0;
                    displaystring = "0 KB out of " + m_MainUI.FormatSize(sTotalQuota);
                }
                DisplayQuota(iPercentUsed, displaystring);

                //for checking the demo user.
                string isSubUser = "";
                string strPlan = "";
                // SUBACC and PLAN are read from the user's folder. Both decide whether the quota
                // limit flag is raised.
                ObjUtil.ReadUserProfile(GlobalOp.sLogPath + IBCOMMON + "\\" + GlobalOp.sUsername + "\\", IBWINSERVERINI, ELMERAIDRIVE, "SUBACC", ref isSubUser);
                ObjUtil.ReadUserProfile(GlobalOp.sLogPath + IBCOMMON + "\\" + GlobalOp.sUsername + "\\", IBWINSERVERINI, ELMERAIDRIVE, "PLAN", ref strPlan);
                // QUOTALIMIT becomes "1" only when usage is at or above 100%, PLAN equals "unpaid"
                // ignoring case and surrounding spaces, the application mode is not 4, and SUBACC
                // is not "true". In every other case it becomes "0".
                if (iPercentUsed >= 100)
                {
                    if (strPlan.Trim().ToLower() == "Unpaid".ToLower() && UserDetails.IDRIVEAPPLICATION != 4 && isSubUser.ToLower() != "true")
                        ObjUtil.WriteUserProfile(GlobalOp.sLogPath + IBCOMMON + "\\" + GlobalOp.sUsername, IBWINSERVERINI, ELMERAIDRIVE, "QUOTALIMIT", "1");
                    else
                        ObjUtil.WriteUserProfile(GlobalOp.sLogPath + IBCOMMON + "\\" + GlobalOp.sUsername, IBWINSERVERINI, ELMERAIDRIVE, "QUOTALIMIT", "0");
                }
                else
                {
                    ObjUtil.WriteUserProfile(GlobalOp.sLogPath + IBCOMMON + "\\" + GlobalOp.sUsername, IBWINSERVERINI, ELMERAIDRIVE, "QUOTALIMIT", "0");
                }
                // Requires both a recognised response and the static Main_UI.bShowQuotaExceed
                // flag. That flag is cleared at the end of every call that gets this far, so the
                // confirmation appears at most once each time other code sets it.
                if (bQuotaSuccess && Client.Forms.Main_UI.bShowQuotaExceed)
                {
                    if (iPercentUsed >= 100)
                    {
                        if (strPlan.Trim().ToLower() == "Unpaid".ToLower() && UserDetails.IDRIVEAPPLICATION != 4 && isSubUser.ToLower() != "true")
                            ObjUtil.WriteUserProfile(GlobalOp.sLogPath + IBCOMMON + "\\" + GlobalOp.sUsername, IBWINSERVERINI, ELMERAIDRIVE, "QUOTALIMIT", "1");
                        else
                            ObjUtil.WriteUserProfile(GlobalOp.sLogPath + IBCOMMON + "\\" + GlobalOp.sUsername, IBWINSERVERINI, ELMERAIDRIVE, "QUOTALIMIT", "0");
                        // The confirmation dialog belongs to the main form, so it has to run on
                        // that form's thread.
                        if (m_MainUI.InvokeRequired)
                        {
                            m_MainUI.Invoke((MethodInvoker)m_MainUI.DisplayQuaotaUpgradeConfirmation);
                        }
                        else
                        {
                            m_MainUI.DisplayQuaotaUpgradeConfirmation();
                        }
                    }
                    else
                    {
                        ObjUtil.WriteUserProfile(GlobalOp.sLogPath + IBCOMMON + "\\" + GlobalOp.sUsername, IBWINSERVERINI, ELMERAIDRIVE, "QUOTALIMIT", "0");
                    }
                }
                Client.Forms.Main_UI.bShowQuotaExceed = false;
            }
            catch (Exception excp)
            {
                Write_Trace("CalculateandDisplayQuota: " + excp.Message);
            }
        }
        /// <summary>
        /// When called from a worker thread it calls itself again through Invoke, so the body
        /// always runs on the UI thread. The percentage is clamped to 0 to 100, and an empty
        /// displaystring leaves the label text unchanged.
        /// </summary>
        private void DisplayQuota(int percentage, string displaystring)
        {
            try
            {
                if (m_MainUI.InvokeRequired || m_MainUI.prgs_Quota.InvokeRequired
                    || m_MainUI.lbl_Quota.InvokeRequired)
                {
                    m_MainUI.Invoke((valueDelegate)delegate { DisplayQuota(percentage, displaystring); });
                }
                else
                {
                    if (percentage >= 100)
                        percentage = 100;
                    else if (percentage < 0)
                        percentage = 0;
                    m_MainUI.prgs_Quota.Value = percentage;
                    m_MainUI.prgs_Quota.ProgressText = percentage.ToString() + "%";
                    if (displaystring != "")
                    {
                        m_MainUI.lbl_Quota.Text = displaystring;
                    }
                    // For accounts without bIsRsyncUser the controls get hand cursors and the
                    // alert icon is hidden. For bIsRsyncUser accounts the alert appears on a "0 KB
                    // out of" text. Otherwise it is hidden only when the stored database status is
                    // "1" and left as it was for any other status.
                    if (!UserDetails.GetUserDetailsObj().bIsRsyncUser)
                    {
                        m_MainUI.prgs_Quota.Cursor = Cursors.Hand;
                        m_MainUI.lbl_Quota.Cursor = Cursors.Hand;
                        m_MainUI.pic_QuotaAlert.Visible = false;
                    }
                    else if (displaystring.Contains("0 KB out of "))
                    {
                        m_MainUI.pic_QuotaAlert.Visible = true;
                    }
                    else
                    {
                        string sDbStatus = string.Empty;
                        int lastScan = 0;
                        Clientutil util = new Clientutil();
                        util.GetDBStatusAndDate(UserDetails.GetUserDetailsObj().sUsername, ref sDbStatus, ref lastScan);
                        if (sDbStatus == "1")
                        {
                            m_MainUI.pic_QuotaAlert.Visible = false;
                        }
                    }
                }
            }
            catch (Exception excp)
            {
                Write_Trace("DisplayQuota: " + excp.Message);
            }
        }
        /// <summary>
        /// Shows the busy state before the operation runs: wait cursors and the "Calculating
        /// Quota..." label. The alert icon is hidden only for accounts without bIsRsyncUser.
        /// </summary>
        private void DisplayCalculating(Util objUtil, GlobalOperation GlobalOp)
        {
            string str = "";
            try
            {
                objUtil.ReadUserProfile(GlobalOp.sLogPath + IBCOMMON + "\\" + GlobalOp.sUsername, IBWINSERVERINI, ELMERAIDRIVE, "TQUOTA", ref str);
                if (m_MainUI.InvokeRequired)
                {
                    // Runs the whole method again on the UI thread, so the profile read is
                    // repeated there.
                    m_MainUI.Invoke((changeLabel)delegate { DisplayCalculating(objUtil, GlobalOp); });
                }
                else
                {
                    m_MainUI.prgs_Quota.Cursor = Cursors.WaitCursor;
                    m_MainUI.lbl_Quota.Cursor = Cursors.WaitCursor;
                    if (!UserDetails.GetUserDetailsObj().bIsRsyncUser)
                    {
                        m_MainUI.pic_QuotaAlert.Visible = false;
                    }
                    m_MainUI.lbl_Quota.Text = "Calculating Quota...";
                }
            }
            catch (Exception exp)
            {
                Write_Trace("DisplayCalculating: " + exp.Message);
            }
        }
        /// <summary>
        /// Invoke needs a delegate type, so the anonymous methods are cast to these parameterless
        /// types.
        /// </summary>
        private delegate void changeLabel();
        /// <summary>
        /// Builds a new GlobalOperation and Util on each call to find the log path, and swallows
        /// any exception so logging cannot break a caller.
        /// </summary>
        public void Write_Trace(string str)
        {
            try
            {
                GlobalOperation m_GlobalOp = new GlobalOperation();
                Util objUtil = new Util(m_GlobalOp.sLogPath, m_GlobalOp.sEXEPath);
                objUtil.Write_Trace(str);
            }
            catch { }
        }
        private delegate void valueDelegate();
        /// <summary>
        /// Gives the whole minutes and seconds between the stored quota-from time and now as a
        /// double. When the entry is missing or has too few parts it stores the current time and
        /// returns 0, which makes cont_GetQuota run quota-from. A parsing exception also returns 0
        /// but leaves the stored entry unchanged.
        /// </summary>
        public double GetQutoafromTimeDifferent(string sUserName, Util objUtil, GlobalOperation GlobalOp)
        {
            TimeSpan ts;
            string sFromTime = "";
            DateTime PrviousTime;
            DateTime currentTime;
            double fResult;
            try
            {
                objUtil.ReadUserProfile(GlobalOp.sAppPath + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, sUserName + "_QuotaFrom", ref sFromTime);
                if (sFromTime != "")
                {
                    string[] arrFromDt = sFromTime.Split("/".ToCharArray());
                    if (arrFromDt.Length >= 5)
                    {
                        // The parts are read in the order month, day, year, hour, minute, second,
                        // which matches how the timestamp is written.
                        PrviousTime = new DateTime(int.Parse(Util.ConvertToType("Int32", arrFromDt[2])), int.Parse(Util.ConvertToType("Int32", arrFromDt[0])), int.Parse(Util.ConvertToType("Int32", arrFromDt[1])), int.Parse(Util.ConvertToType("Int32", arrFromDt[3])), int.Parse(Util.ConvertToType("Int32", arrFromDt[4])), int.Parse(Util.ConvertToType("Int32", arrFromDt[5])));
                        // Rebuilding now from its parts drops the milliseconds, so the difference
                        // is a whole number of seconds.
                        currentTime = new DateTime(System.DateTime.Now.Year, System.DateTime.Now.Month, System.DateTime.Now.Day, System.DateTime.Now.Hour, System.DateTime.Now.Minute, System.DateTime.Now.Second);
                        ts = currentTime - PrviousTime;
                        fResult = ts.TotalMinutes;
                        return fResult;
                    }
                    else
                    {
                        objUtil.WriteUserProfile(GlobalOp.sAppPath + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, sUserName + "_QuotaFrom", System.DateTime.Now.Month.ToString("00") + "/" + System.DateTime.Now.Day.ToString("00") + "/" + System.DateTime.Now.Year.ToString("0000") + "/" + System.DateTime.Now.Hour + "/" + System.DateTime.Now.Minute + "/" + System.DateTime.Now.Second);
                        return 0;
                    }
                }
                else
                {
                    objUtil.WriteUserProfile(GlobalOp.sAppPath + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, sUserName + "_QuotaFrom", System.DateTime.Now.Month.ToString("00") + "/" + System.DateTime.Now.Day.ToString("00") + "/" + System.DateTime.Now.Year.ToString("0000") + "/" + System.DateTime.Now.Hour + "/" + System.DateTime.Now.Minute + "/" + System.DateTime.Now.Second);
                    return 0;
                }
            }
            catch (Exception exp)
            {
                Write_Trace("GetQutoafromTimeDifferent: " + exp.Message);
                return 0;
            }
        }
        /// <summary>
        /// Runs only when the user's LDBNEW folder exists and holds no *.ibt file at any depth;
        /// First throws on an empty list, and the catch leaves fInfo null. In that case it opens
        /// the local database for the user, reads the used quota, closes the database again, and
        /// stores any result other than "0". QuatoFromFile then redraws from the stored values
        /// whether or not that step ran, and every exception is swallowed.
        /// </summary>
        private void QuotaCalcThread(GlobalOperation GlobalOp, Util objUtil, string usedQuota)
        {
            try
            {
                DirectoryInfo dirInfo = new DirectoryInfo(GlobalOp.sAppPath + IBCOMMON + "\\" + GlobalOp.sUsername + "\\LDBNEW");
                if (dirInfo.Exists)
                {
                    FileInfo fInfo = null;
                    try
                    {
                        fInfo = dirInfo.GetFiles("*.ibt", SearchOption.AllDirectories).First<FileInfo>();
                    }
                    catch
                    {
                    }
                    if (fInfo == null)
                    {
                        IDComponent.LDB.ServerEVSLDBOperations EVSLDBOpr = new IDComponent.LDB.ServerEVSLDBOperations(GlobalOp.sAppPath, GlobalOp.sEXEPath);
                        EVSLDBOpr.DB_InitializeDB(GlobalOp.sAppPath, GlobalOp.sUsername, 1);
                        usedQuota = EVSLDBOpr.DB_GetUsedQuotaFromLDB();
                        EVSLDBOpr.DB_UnInitializeDB();
                        if (usedQuota != "0")
                        {
                            WriteQuotaToINI(usedQuota, objUtil, GlobalOp);
                        }
                    }
                }
                QuatoFromFile(objUtil, GlobalOp);
            }
            catch
            {
            }
        }
        /// <summary>
        /// Matches the method name exactly and with case, and any other text does nothing.
        /// "CalculateAndDisplay" runs QuotaCalcThread on a new foreground thread, so this call
        /// returns at once, and DisplayQuota moves the UI changes back to the form's thread.
        /// </summary>
        public void RSyncQuotaDisplay(string method, string usedQuota)
        {
            GlobalOperation GlobalOp = new GlobalOperation();
            Util objUtil = new Util(GlobalOp.sLogPath, GlobalOp.sEXEPath);
            try
            {
                if (method.Equals("QuotaFromFile"))
                {
                    QuatoFromFile(objUtil, GlobalOp);
                }
                else if (method.Equals("DisplayCalculating"))
                {
                    DisplayCalculating(objUtil, GlobalOp);
                }
                else if (method.Equals("CalculateAndDisplay"))
                {
                    Thread thr = new Thread(() =>
                    {
                        QuotaCalcThread(GlobalOp, objUtil, usedQuota);
                    });
                    thr.Start();
                }
            }
            catch (Exception excp)
            {
                Write_Trace("RSyncQuotaDisplay: " + excp.Message);
            }
        }
    }
}
