/*
 * Handles the account side of the preferences form: deciding whether a user is signed in, opening
 * account web pages, showing or hiding the upgrade option by plan and quota, and filling default
 * settings. Most methods first read the saved user name from the common settings file
 * (IBWINIDRIVEINI). They then read that user's server settings file (IBWINSERVERINI) and stored
 * password file under the same base path, so LOCALPATH, IBCOMMON and ELMERAIDRIVE must be set
 * first. CheckforAppLogin gates the change-password and website menu items. When it fails, or a
 * web link cannot be built, the HomeLink resource page opens instead. Errors are mostly traced and
 * swallowed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Web;
using IDComponent;
using IDComponent.AppResource;
using IDComponent.Utility;
using IDComponent.FileAction;
using IDComponent.Connect;
using BackupTray.Properties;
using System.Diagnostics;
using Microsoft.Win32;

namespace BackupTray
{
    public partial class Preferences : Form
    {

        /// <summary>
        /// Install type. This file compares it with 1 to 4 when choosing the server for web links,
        /// and the tray menu code compares it with INSTALLTYPE values; any other value leaves the
        /// server empty in the web link method below.
        /// </summary>
        int IDRIVEAPPLICATION;

        /// <summary>
        /// for opening the account web pages
        /// </summary>
        /// <param name="sType">contains the "op_type"</param>
        /// <param name="strUserName">Login account username</param>
        public void CallBriveDorWebLinks(string sType, string strUserName)
        {
            string sEncPwd = "";
            string sResult = "";
            string strOption = "";
            string sAccType = "";
            bool bProxyStatus = false;
            // Builds a POST from the user name and decrypted password and sends it to a server
            // chosen by install type and account type. It then opens the page the server answers
            // with; the failure paths fall back to the HomeLink page when that resource is set.
            try
            {
                // An empty argument means the saved login user from the common settings file is
                // used instead.
                if (string.IsNullOrEmpty(strUserName))
                {
                    objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, this.ELMERAIDRIVE, "UserName", ref strUserName);
                }
                if (strUserName != "")
                {
                    // The stored password is kept in <user>.txt inside the user's own folder and
                    // is decrypted before use.
                    objUtil.Read_File((LOCALPATH + IBCOMMON + "\\" + (strUserName.Trim() + ("\\"))), (strUserName.Trim() + ".txt"), ref sEncPwd);
                    sEncPwd = Util.DecryptPwd(sEncPwd);
                }
                // Without a user or password there is nothing to post, so the home page opens; if
                // the HomeLink resource is empty the method carries on with the empty values.
                if ((strUserName == "" || sEncPwd == ""))
                {
                    if ((ResourceDictionary.Resources.GetResource("HomeLink").Length > 0))
                    {
                        System.Diagnostics.Process.Start(ResourceDictionary.Resources.GetResource("HomeLink"));
                        return;
                    }
                }
                // ACCTYPE selects both the server and the REST path below; IBSYNC and IBWIN are
                // the only values this method acts on.
                objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + "\\" + strUserName + "\\", IBWINSERVERINI, ELMERAIDRIVE, "ACCTYPE", ref sAccType);
                string sRestUrl = string.Empty;
                string sPostData = string.Empty;
                string sServer = string.Empty;
                string strServerName = string.Empty;
                // Types 1 and 2 take the server from resources; types 3 and 4 take it from the
                // user's stored SERVERNAME.
                if (IDRIVEAPPLICATION == 1 || IDRIVEAPPLICATION == 2)
                {
                    if ((ResourceDictionary.Resources.GetResource("Server").Length > 0))
                    {
                        sServer = ResourceDictionary.Resources.GetResource("Server");
                    }
                }
                else if (IDRIVEAPPLICATION == 3 || IDRIVEAPPLICATION == 4)
                {
                    objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + "\\" + strUserName + "\\", IBWINSERVERINI, this.ELMERAIDRIVE, "SERVERNAME", ref strServerName);

                    if (!String.IsNullOrEmpty(strServerName))
                    {
                        // For IBSYNC one stored host name is swapped for another and any other
                        // name is used as stored; IBWIN uses a fixed host. Any other account type
                        // leaves sServer empty, and these account type checks are case-sensitive.
                        if (!String.IsNullOrEmpty(sAccType) && sAccType == "IBSYNC")
                        {
                            if (strServerName.ToLower() == "www.elmera.com")
                            {
                                sServer = "www2.elmera.com";
                            }
                            else
                            {
                                sServer = strServerName;
                            }

                        }
                        else if (!String.IsNullOrEmpty(sAccType) && sAccType == "IBWIN")
                        {
                            sServer = "www.elmera.com";

                        }
                    }
                    else if ((ResourceDictionary.Resources.GetResource("HomeLink").Length > 0))
                    {
                        // With no stored server name the home page opens and nothing is posted.
                        System.Diagnostics.Process.Start(ResourceDictionary.Resources.GetResource("HomeLink"));
                        return;
                    }
                }
                // Post data is built only when the ServerParameters resource exists; IBWIN
                // accounts use the rsync path instead. The user name is appended to the path as it
                // is.
                if (ResourceDictionary.Resources.GetResource("ServerParameters").Length > 0)
                {
                    if (!String.IsNullOrEmpty(sAccType) && sAccType == "IBWIN")
                    {
                        sRestUrl = ResourceDictionary.Resources.GetResource("ServerParametersrsync") + strUserName;
                    }
                    else
                    {
                        sRestUrl = ResourceDictionary.Resources.GetResource("ServerParameters") + strUserName;
                    }
                    // The password is URL-encoded but sType is not, so op_type values must not
                    // contain '&' or '='. Example: password 'a b&c' with type 'home' is sent as
                    // 'pwd=a+b%26c&op_type=home'.
                    sPostData = "pwd=" + System.Web.HttpUtility.UrlEncode(sEncPwd) + "&op_type=" + sType;

                }
                // The proxy setting is passed to the HTTP helper, which writes the server's reply
                // into sResult.
                bProxyStatus = GetProxyStatus();
                HttpConnect objHttpConnect = new HttpConnect(LOCALPATH, FILEPATHNAME);
                if (objHttpConnect.ExecutePost(sServer, sRestUrl, sPostData, bProxyStatus, "POST", out sResult))
                {
                    // Only leading and trailing CR and LF are trimmed. Replace removes every
                    // 'SUCCESS:' marker, so 'SUCCESS:abc123\r\n' leaves 'abc123', which is
                    // appended to the success link.
                    sResult = sResult.Trim(new char[] { '\n', '\r' });
                    if (sResult.Contains("SUCCESS:"))
                    {
                        sResult = sResult.Replace("SUCCESS:", "");
                        // Account type is compared without regard to case here, unlike the server
                        // choice above. IBSYNC on types 3 and 4 builds an https link on the chosen
                        // server; on types 1 and 2 the SuccessLink resource is used as a full
                        // address. Other account types open nothing.
                        if (!String.IsNullOrEmpty(sAccType) && sAccType.ToUpper() == "IBSYNC")
                        {
                            if ((ResourceDictionary.Resources.GetResource("SuccessLink").Length > 0))
                            {
                                if (IDRIVEAPPLICATION == 3 || IDRIVEAPPLICATION == 4)
                                {
                                    System.Diagnostics.Process.Start("https://" + sServer + ResourceDictionary.Resources.GetResource("SuccessLink") + sResult);
                                }
                                else if (IDRIVEAPPLICATION == 1 || IDRIVEAPPLICATION == 2)
                                {
                                    System.Diagnostics.Process.Start(ResourceDictionary.Resources.GetResource("SuccessLink") + sResult);
                                }
                            }
                        }
                        else if (!String.IsNullOrEmpty(sAccType) && sAccType.ToUpper() == "IBWIN")
                        {
                            if ((ResourceDictionary.Resources.GetResource("SuccessLinkrsync").Length > 0))
                            {
                                System.Diagnostics.Process.Start(ResourceDictionary.Resources.GetResource("SuccessLinkrsync") + sResult);
                            }
                        }
                    }
                    else if ((ResourceDictionary.Resources.GetResource("HomeLink").Length > 0))
                    {
                        // A reply without the marker, or a failed post below, opens the home page.
                        System.Diagnostics.Process.Start(ResourceDictionary.Resources.GetResource("HomeLink"));
                    }
                }
                else if ((ResourceDictionary.Resources.GetResource("HomeLink").Length > 0))
                {
                    System.Diagnostics.Process.Start(ResourceDictionary.Resources.GetResource("HomeLink"));
                }
            }
            catch (Exception exc)
            {
                // Errors, including a failure to start the browser, are only traced and not shown.
                objUtil.Write_Trace("Error in Preferences.CallBriveDorWebLinks: " + exc.ToString());
            }
        }

        private void lblChangePswd_Click(object sender, EventArgs e)
        {
            try
            {
                // Signed-in users get the password dialog; others are sent to the home page.
                // Exceptions here are swallowed without a trace.
                bool bStatus = CheckforAppLogin();
                if (bStatus)
                {
                    this.Click_ChangePassword();
                }
                else if ((ResourceDictionary.Resources.GetResource("HomeLink").Length > 0))
                {
                    System.Diagnostics.Process.Start(ResourceDictionary.Resources.GetResource("HomeLink"));
                }
            }
            catch (Exception )
            {

            }
        }

        /// <summary>
        /// The tooltip text is attached only when the icon is clicked; the proxy and bandwidth
        /// icons below follow the same pattern.
        /// </summary>
        private void pictMapDriveHelp_Click(object sender, EventArgs e)
        {
            toolTip1.SetToolTip(pictMapDriveHelp, TextMessages.ToolTipMessage("Preferences.pictMapDriveHelp"));
        }

        private void pictProxy_Click(object sender, EventArgs e)
        {
            toolTip1.SetToolTip(pictProxy, TextMessages.ToolTipMessage("Preferences.pictProxy"));
        }

        private void pictBW_Click(object sender, EventArgs e)
        {
            toolTip1.SetToolTip(pictBW, TextMessages.ToolTipMessage("Preferences.pictBW"));
        }

        private void UpDnNotify_KeyDown(object sender, KeyEventArgs e)
        {
            // Backspace, Delete, Home and End always pass. Other keys are dropped once the box
            // holds two characters, and key value 109 (numeric keypad minus) is always dropped, so
            // at most two characters can be typed.
            if (e.KeyData != Keys.Back && e.KeyData != Keys.Delete && e.KeyCode != Keys.Home && e.KeyCode != Keys.End)
            {
                if ((UpDnNotify.Text.Length >= 2) || (e.KeyValue == 109))
                {
                    e.SuppressKeyPress = true;
                    e.Handled = true;
                }
            }
        }

        private void UpDnAutoSyncDays_KeyDown(object sender, KeyEventArgs e)
        {

        }

        private void UpDnAutoSyncPerc_KeyDown(object sender, KeyEventArgs e)
        {

        }

        public void NullifyBallon()
        {
            try
            {
                strBalloonTipText = "";
            }
            catch (Exception e)
            {
                objUtil.Write_Trace("Error in NullifyBallon, Reason: " + e.ToString());
            }
        }

        private void SetDefaultINIKeys()
        {
            // Keys read first keep any existing value and get a default only when empty: COMP,
            // INC, UNCOMP and SHUTDOWN get '0', AUTOCON and desktopnotify get '1'. TempFolder,
            // ENCON, FILEVER and DECRYPT are written every time, overwriting what is stored.
            string sTemp = "";
            try
            {
                sTemp = "";
                objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, this.ELMERAIDRIVE, "COMP", ref sTemp);
                if (sTemp == "")
                    objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, this.ELMERAIDRIVE, "COMP", "0");

                sTemp = "";
                objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, this.ELMERAIDRIVE, "INC", ref sTemp);
                if (sTemp == "")
                    objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, this.ELMERAIDRIVE, "INC", "0");

                sTemp = "";
                objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, this.ELMERAIDRIVE, "UNCOMP", ref sTemp);
                if (sTemp == "")
                    objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, this.ELMERAIDRIVE, "UNCOMP", "0");

                sTemp = "";
                objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, this.ELMERAIDRIVE, "AUTOCON", ref sTemp);
                if (sTemp == "")
                    objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, this.ELMERAIDRIVE, "AUTOCON", "1");

                //Write IBWIn Temp folder
                objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, this.ELMERAIDRIVE, "TempFolder", this.FILEPATHNAME + "\\IBWINTEMP");
                // ENCON and MIRROR go to the per-user server settings file named by the form's
                // sUserName field, so that field must be set before this runs.
                objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + "\\" + sUserName + "\\", IBWINSERVERINI, this.ELMERAIDRIVE, "ENCON", "0");

                sTemp = "";
                objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, this.ELMERAIDRIVE, "SHUTDOWN", ref sTemp);
                if (sTemp == "")
                    objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, this.ELMERAIDRIVE, "SHUTDOWN", "0");

                sTemp = "";
                objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, this.ELMERAIDRIVE, "desktopnotify", ref sTemp);
                if (sTemp == "")
                    objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, this.ELMERAIDRIVE, "desktopnotify", "1");

                objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, this.ELMERAIDRIVE, "FILEVER", "0");
                objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, this.ELMERAIDRIVE, "DECRYPT", "0");

                sTemp = "";
                // MIRROR defaults to '1' only when the user's file has no value for it.
                objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + "\\" + sUserName + "\\", IBWINSERVERINI, this.ELMERAIDRIVE, "MIRROR", ref sTemp);
                if (sTemp == "")
                    objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + "\\" + sUserName + "\\", IBWINSERVERINI, this.ELMERAIDRIVE, "MIRROR", "1");
            }
            catch (Exception e)
            {
                objUtil.Write_Trace("Error in SetDefaultINIKeys, Reason: " + e.ToString());
            }
        }

        private void pic_Close_MouseHover(object sender, EventArgs e)
        {
            toolTips.SetToolTip(pic_Close, "Close");
        }

        private void Preferences_Resize(object sender, EventArgs e)
        {
            // Only tab index 1 follows the window size; on any other tab the form snaps back to
            // 793 by 545, so it cannot be resized there. Example: width 900 puts pnl_TopRight at
            // 819, pic_Upgrade at 788 and pictHelp at 858.
            if (tab_PrefTabCntrl.SelectedIndex == 1)
            {
                pnl_TopRight.Left = this.Width - 81;
                pic_Upgrade.Left = this.Width - 112;
                pictHelp.Left = this.Width - 42;
                // The change-password label sits 10 pixels left of the upgrade icon when that is
                // shown, otherwise 10 pixels left of the help icon.
                if (pic_Upgrade.Visible)
                    lblChangePswd.Left = pic_Upgrade.Left - lblChangePswd.Width - 10;
                else
                    lblChangePswd.Left = pictHelp.Left - lblChangePswd.Width - 10;
                lblAppUsername.Left = this.Width - 361;
                tab_PrefTabCntrl.Width = this.Width - 33;
                tab_PrefTabCntrl.Height = this.Height - 115;
                lbl_BlueStrip.Width = this.Width - 175;
                pic_TopSeparator.Left = this.Width - 393;
            }
            else
            {
                this.Size = new System.Drawing.Size(793, 545);
            }
        }

        private void mnuManageAllSchJob_Click(object sender, EventArgs e)
        {
            try
            {
                // The scheduler window is reused until it is disposed, and its list is cleared and
                // reloaded on each open.
                if (frm_ManageSch == null || frm_ManageSch.IsDisposed)
                    frm_ManageSch = new ManageScheduler();
                if (frm_ManageSch != null)
                {
                    frm_ManageSch.ManageSch.Sch_list_lv.Items.Clear();
                    frm_ManageSch.ManageSch.ReadSchData(false, true);
                    // From the main window it opens as a modal dialog owned by the window titled
                    // with the product name, so the lines after ShowDialog run only once it
                    // closes. From the tray it opens modeless, and exceptions from the owned
                    // dialog are ignored.
                    if (bFromMainUI)
                    {
                        int iHandle = FindWindow(null, Util.ProductName);
                        if (iHandle != 0)
                        {
                            HandleRef hwnd = new HandleRef(this, (IntPtr)iHandle);
                            Control winControl = Control.FromHandle((IntPtr)iHandle);
                            frm_ManageSch.StartPosition = FormStartPosition.CenterParent;
                            try
                            {
                                frm_ManageSch.ShowDialog(new WindowWrapper((IntPtr)iHandle));
                            }
                            catch
                            {
                            }
                        }
                        else
                        {
                            frm_ManageSch.ShowDialog();
                        }
                    }
                    else
                    {
                        frm_ManageSch.Show();
                    }
                    frm_ManageSch.BringToFront();
                    SetForegroundWindow((int)frm_ManageSch.Handle);
                }
                // The flag is reset after every open, so the next call counts as coming from the
                // tray unless it is set again.
                bFromMainUI = false;
            }
            catch (Exception exp)
            {
                objUtil.Write_Trace("mnuScheduler_Click: " + exp.Message);
            }
        }

        private void mnuLaunchBriveDor_Click(object sender, EventArgs e)
        {
            LaunchBriveDor();
        }

        private void mnuBriveDorWebsite_Click(object sender, EventArgs e)
        {
            try
            {
                // Signed-in users reach the account home page through the web link method with
                // op_type 'home' and the form's sUserName; others get the plain home page.
                bool bStatus = CheckforAppLogin();
                if (bStatus)
                {
                    CallBriveDorWebLinks("home", sUserName);
                }
                else if ((ResourceDictionary.Resources.GetResource("HomeLink").Length > 0))
                {
                    System.Diagnostics.Process.Start(ResourceDictionary.Resources.GetResource("HomeLink"));
                }
            }
            catch (Exception exp)
            {
                objUtil.Write_Trace("mnuBriveDorWebsite_Click: " + exp.Message);
            }
        }

        public bool CheckforAppLogin()
        {
            string LoginStatus = "";
            string AppLogin = "";//StatusKey
            string sUserName = "";
            string sEncPwd = "";
            // The local sUserName hides the form field, so the saved user name is read afresh on
            // each call.
            try
            {
                objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, this.ELMERAIDRIVE, "UserName", ref sUserName);
                objUtil.Read_File((LOCALPATH + IBCOMMON + "\\" + (sUserName.Trim() + ("\\"))), (sUserName.Trim() + ".txt"), ref sEncPwd);
                sEncPwd = Util.DecryptPwd(sEncPwd);
                // No saved user or password means not signed in, before any status flag is read.
                if (sUserName == "" || sEncPwd == "")
                {
                    return false;
                }
                objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, this.ELMERAIDRIVE, "StatusKey", ref AppLogin);
                objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, this.ELMERAIDRIVE, "Loggedin", ref LoginStatus);

                // StatusKey '1' is enough on its own. Otherwise Loggedin must be '1' and the GUI
                // exe must be running; for example StatusKey '0', Loggedin '1' and no running GUI
                // gives false. Any exception also gives false.
                if (AppLogin == "1")
                {
                    return true;
                }
                else if ((AppLogin != "1") && LoginStatus != "1")
                {
                    return false;
                }
                else if (AppLogin != "1" && LoginStatus == "1")
                {
                    if (!Util.IsExeRunning(BRIVEDOR_GUI_EXE_NAME, false))
                    {
                        return false;
                    }
                    else
                        return true;
                }
                else
                    return true;
            }
            catch (Exception exp)
            {
                objUtil.Write_Trace("CheckforAppLogin: " + exp.Message);
                return false;
            }
        }

        private bool IsShowUpgrade()
        {
            string sUserName = "";
            string sAcctPlan = "";
            string sAcctUsedquotaByte = "";
            string sAcctQuota = "";
            string sSubAcc = "";
            string strAcctType = string.Empty;
            double nAcctUsedquotaByte = 0;
            double nAcctQuota = 0;

            // Each branch that returns sets the upgrade menu and icon and moves the
            // change-password label. No saved user name, an unknown plan, or unparsable numbers
            // return true without touching the controls.
            try
            {
                objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, this.ELMERAIDRIVE, "UserName", ref sUserName);
                if (string.IsNullOrEmpty(sUserName))
                {
                    return true;
                }
                sUserName = sUserName.Trim();
                objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + "\\" + sUserName + "\\", IBWINSERVERINI, this.ELMERAIDRIVE, "SUBACC", ref sSubAcc);
                objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + "\\" + sUserName + "\\", IBWINSERVERINI, this.ELMERAIDRIVE, "ACCTYPE", ref strAcctType);
                // Sub-accounts and IBWIN accounts get the upgrade items hidden, and the label
                // moves into the hidden icon's place.
                if (sSubAcc.Trim().ToLower() == "true" || strAcctType.Trim().ToLower() == "ibwin")
                {
                    mnuQuotaUpgrade.Visible = false;
                    mnuReferral.Visible = false;
                    toolStripMenuItem5.Visible = false;
                    pic_Upgrade.Hide();
                    lblChangePswd.Left = pic_Upgrade.Right - lblChangePswd.Width;
                    return false;
                }
                objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + "\\" + sUserName + "\\", IBWINSERVERINI, this.ELMERAIDRIVE, "PLAN", ref sAcctPlan);
                objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + "\\" + sUserName + "\\", IBWINSERVERINI, this.ELMERAIDRIVE, "USPACEBYTES", ref sAcctUsedquotaByte);
                objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + "\\" + sUserName + "\\", IBWINSERVERINI, this.ELMERAIDRIVE, "TQUOTA", ref sAcctQuota);

                // Missing quota values count as 0, so with both empty a Paid plan returns true (0
                // <= 0) and a Personal plan falls through to the final true.
                if (sAcctUsedquotaByte == "")
                    sAcctUsedquotaByte = "0";

                if (sAcctQuota == "")
                    sAcctQuota = "0";

                // Values are parsed as Int64 and then held as double; non-numeric text throws and
                // the catch returns true.
                nAcctUsedquotaByte = Convert.ToInt64(sAcctUsedquotaByte);
                nAcctQuota = Convert.ToInt64(sAcctQuota);

                // Business shows the option and returns false whatever the quota.
                if (sAcctPlan.Trim().ToLower() == "BUSINESS".ToLower())
                {
                    lblChangePswd.Left = pic_Upgrade.Left - lblChangePswd.Width - 10;
                    mnuQuotaUpgrade.Visible = true;
                    mnuQuotaUpgrade.Enabled = true;
                    pic_Upgrade.Enabled = true;
                    pic_Upgrade.Visible = true;
                    return false;
                }
                else if (sAcctPlan.Trim().ToLower() == "Personal".ToLower() || sAcctPlan.Trim().ToLower() == "Paid".ToLower())
                {
                    // Personal or Paid with space left shows the option and returns false.
                    // Example: TQUOTA 100 and USPACEBYTES 40 give false, while a Paid plan with
                    // USPACEBYTES 150 reaches the next check and returns true.
                    if (nAcctQuota > nAcctUsedquotaByte)
                    {
                        lblChangePswd.Left = pic_Upgrade.Left - lblChangePswd.Width - 10;
                        mnuQuotaUpgrade.Enabled = true;
                        mnuQuotaUpgrade.Visible = true;
                        pic_Upgrade.Enabled = true;
                        pic_Upgrade.Visible = true;
                        return false;
                    }
                }
                if (sAcctPlan.Trim().ToLower() == "Paid".ToLower() && nAcctQuota <= nAcctUsedquotaByte)
                {
                    lblChangePswd.Left = pic_Upgrade.Left - lblChangePswd.Width - 10;
                    mnuQuotaUpgrade.Enabled = true;
                    mnuQuotaUpgrade.Visible = true;
                    pic_Upgrade.Enabled = true;
                    pic_Upgrade.Visible = true;
                    return true;
                }
                else if (sAcctPlan.Trim().ToLower() == "Unpaid".ToLower())
                {
                    // Unpaid shows the option and returns true whatever the quota.
                    lblChangePswd.Left = pic_Upgrade.Left - lblChangePswd.Width - 10;
                    mnuQuotaUpgrade.Enabled = true;
                    mnuQuotaUpgrade.Visible = true;
                    pic_Upgrade.Enabled = true;
                    pic_Upgrade.Visible = true;
                    return true;
                }
                return true;
            }
            catch (Exception )
            {
                return true;
            }
        }

        private void pic_Upgrade_MouseHover(object sender, EventArgs e)
        {
            pic_Upgrade.Image = BackupTray.Properties.Resources.ide_btn_upgrade_ovr;
            toolTips.SetToolTip(pic_Upgrade, "Upgrade to a higher storage plan");
        }

        private string GetSchedulejobStatus()
        {
            string sDisableAllSchdulers = "";
            try
            {
                // The notice text is returned only when DisableAllSchdulers is exactly '1' after
                // trimming; any other value or an error gives an empty string.
                objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, this.ELMERAIDRIVE, "DisableAllSchdulers", ref sDisableAllSchdulers);
                if (sDisableAllSchdulers.Trim() == "1")
                    return "You have disabled all your scheduled job(s)";
                else
                    return "";
            }
            catch (Exception e)
            {
                objUtil.Write_Trace("Error in GetSchedulejobStatus, Reason: " + e.ToString());
                return "";
            }
        }


    }
}
