/*
 * Handles the main window's backup-options events. These cover the help icon images, the quota
 * upgrade prompt and the upload-speed slider, whose value is stored in the user profile under a
 * section chosen by AUTOPAUSECHECK. They also cover creating a local folder from a context-menu
 * text box, editing the backup location name saved to IBMPC.txt, and adding, renaming and
 * switching backup sets in cmbbox_BackupsetName. The backup-set handlers coordinate through the
 * shared fields m_CurrentBackupSet, sPrevBkpset, bAddBkpsetFlag and bDefautAdd. Selecting a combo
 * item raises SelectedIndexChanged, which loads the set. Many handlers catch exceptions and either
 * write them to the trace or drop them.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Drawing;

namespace Client.Forms
{
    public partial class Main_UI : Form
    {
        #region Button Events

        /// <summary>
        /// Releasing the mouse puts back the normal help image; any failure to load the resource is
        /// ignored.
        /// </summary>
        private void pictHelp_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                pictHelp.Image = Backup.Properties.Resources.ide_ico_help_nor;
            }
            catch { }
        }
        private void pictHelp_MouseHover(object sender, EventArgs e)
        {
            try
            {
                // Hovering swaps in the highlighted image and sets the tooltip each time, so the
                // tooltip text always matches this handler.
                pictHelp.Image = Backup.Properties.Resources.ide_ico_help_ovr;
                toolTips.SetToolTip(pictHelp, "Online Help");
            }
            catch { }
        }
        private void pictHelp_MouseLeave(object sender, EventArgs e)
        {
            try
            {
                pictHelp.Image = Backup.Properties.Resources.ide_ico_help_nor;
            }
            catch { }
        }

        /// <summary>
        /// Shows the quota-exceeded prompt only when IsShowUpgradeSubAcc returns true and
        /// IDRIVEAPPLICATION is 1 or 4. Any other value shows nothing. Only a Yes result from the
        /// dialog leads to UpgradeAccount. Exceptions are written to the trace.
        /// </summary>
        public void DisplayQuaotaUpgradeConfirmation()
        {
            IDComponent.Connect.Authentication objAuth;
            Utility.GlobalOperation objGlobalOperaion = new Utility.GlobalOperation();
            DialogResult diaResult;
            try
            {
                if (IsShowUpgradeSubAcc())
                {
                    if (Utility.UserDetails.IDRIVEAPPLICATION == 1 ||
                        Utility.UserDetails.IDRIVEAPPLICATION == 4)
                    {
                        UserControls.MessageBoxForm frmConfirm = new UserControls.MessageBoxForm();
                        frmConfirm.SetMessage("You have utilized the allocated storage space. For further backups, upgrade your account.", "upgradecontinue:icon:quotaexceed");
                        diaResult = frmConfirm.ShowDialog();
                        if (diaResult == DialogResult.Yes)
                        {
                            UpgradeAccount();
                        }
                    }
                }
            }
            catch (Exception ex)
            { Write_Trace("DisplayQuaotaUpgradeConfirmation: " + ex.Message); }
        }

        /// <summary>
        /// Runs Cont_login with the stored proxy status and the caller's bSync flag. The response
        /// code and login data are filled by ref but are not read after the call, so the caller
        /// gets no result. Failures only reach the trace.
        /// </summary>
        public void Execute_Cont_Login(string sUserName, string sPassword,bool bSync)
        {
            bool bProxyFlag;
            string sResCode = "";
            bool bServiceConnection = false;
            try
            {
                Utility.GlobalOperation objGlobalOperaion = new Utility.GlobalOperation();
                IDComponent.Connect.Authentication objAuth = new IDComponent.Connect.Authentication(objGlobalOperaion.sLogPath, objGlobalOperaion.sEXEPath);
                objAuth.bSync = bSync;
                bProxyFlag = objGlobalOperaion.GetProxyStatus();
                IDComponent.Connect.SyncLoginOutData objlogin = new IDComponent.Connect.SyncLoginOutData();
                // sResCode and objlogin are passed by ref, so Cont_login can fill them; both are
                // local and are discarded when the method returns.
                objAuth.Cont_login(sUserName, sPassword, bProxyFlag, ref sResCode, ref objlogin);
            }
            catch (Exception Ex)
            {
                Write_Trace("Error in main_UI.Execute_Cont_Login: " + Ex.Message);
            }
        }

        private void lbl_WaterMarkBkpset_Click(object sender, EventArgs e)
        {
            // Automatic selection is offered only to a logged-in user. Passing false means no
            // follow-up prompt to continue a backup.
            if (Utility.UserDetails.GetUserDetailsObj().bLogedin)
                SetDefaultBackupSet(false);
        }

        /// <summary>
        /// Asks whether to auto-select files. On Yes, CreateDefaultBackupset builds the default set
        /// and traverse then refreshes the local tree's state. When IsBackupStarted is true, a
        /// second Yes starts pictBackup_Now at once. A No at either prompt ends without further
        /// action.
        /// </summary>
        private void SetDefaultBackupSet(bool IsBackupStarted)
        {
            UserControls.MessageBoxForm frmConfirm;            
            DialogResult diaResult;
            try
            {
                diaResult = UserControls.MessageBoxForm.Show(IDComponent.Utility.Util.GetMsg("There are no files / folders selected for backup. Would you like application to automatically select the files / folders for backup?", IDComponent.Utility.Util.ProductName), "", UserControls.MessageBoxFormButtons.YesNo);
                if (diaResult == DialogResult.Yes)
                {
                    CreateDefaultBackupset();
                    traverse(_treeView_Local);
                    if (IsBackupStarted)
                    {
                        diaResult = UserControls.MessageBoxForm.Show("Would you like to continue the backup operation?", "", UserControls.MessageBoxFormButtons.YesNo);
                        if (diaResult == DialogResult.Yes)
                        {
                            pictBackup_Now();
                            return;
                        }
                        else return;
                    }

                }
            }
            catch (Exception Ex)
            {
                Write_Trace("Error in lbl_WaterMarkBkpset_Click: " + Ex.Message);
            }
        }

        /// <summary>
        /// Toggles the visual help. If any of the three first-step help images is already visible,
        /// CloseDisconnectForm is called. Otherwise the images for the selected tab are shown.
        /// Restore help appears only while the remote tree is visible, and any other tab does
        /// nothing.
        /// </summary>
        private void lbl_VisualHelp_Click(object sender, EventArgs e)
        {
            try
            {
                if (pict_VisualBkp1.Visible || pict_VisualRest1.Visible || pic_VisHlpSch1.Visible)
                {
                    CloseDisconnectForm();
                }
                else if (tab_MainTabCntrl.SelectedTab == Backuptabpage)
                {
                    ShowHideVisualImg(true, "Backup", true);
                }
                else if (tab_MainTabCntrl.SelectedTab == Restoretabpage)
                {
                    if (_treeView_Remote.Visible)
                        ShowHideVisualImg(true, "Restore", true);
                }
                else if (tab_MainTabCntrl.SelectedTab == Schtabpage)
                {
                    // The header is compared exactly, including the double space. Any other header
                    // text gets the ide_sched images instead of the ide_schRst ones.
                    if (lbl_Header.Text == "Schedule  restore")
                    {
                        pic_VisHlpSch1.Image = Backup.Properties.Resources.ide_schRst_vh01;
                        pic_VisHlpSch2.Image = Backup.Properties.Resources.ide_schRst_vh02;
                    }
                    else
                    {
                        pic_VisHlpSch1.Image = Backup.Properties.Resources.ide_sched_vh01;
                        pic_VisHlpSch2.Image = Backup.Properties.Resources.ide_sched_vh02;
                    }
                    ShowHideVisualImg(true, "schedule", true);
                }
            }
            catch (Exception Ex)
            { Write_Trace("Error in lbl_VisualHelp_Click: " + Ex.Message); }
        }
        #region Misc Options

        #region Upload Speed

        /// <summary>
        /// Updates the percentage label, then stores the slider value under BANDWIDTH. The section
        /// is AUTOPAUSE when AUTOPAUSECHECK (read from ELMERAIDRIVE) is "1", and ELMERAIDRIVE
        /// otherwise. Each mode therefore keeps its own value: moving to 75 with AUTOPAUSECHECK "1"
        /// writes 75 to AUTOPAUSE/BANDWIDTH and leaves ELMERAIDRIVE/BANDWIDTH unchanged.
        /// </summary>
        private void sliderBandwidth_Scroll(object sender, EventArgs e)
        {
            Utility.GlobalOperation objGlobalOperaion = new Utility.GlobalOperation();
            IDComponent.Utility.Util objIDUtil = new IDComponent.Utility.Util(objGlobalOperaion.sAppPath, objGlobalOperaion.sEXEPath);
            string sValue = "";
            string sBaseRegKey = "";
            try
            {
                lbl_BWPercentage.Text = sliderBandwidth.Value.ToString() + "%";
                objIDUtil.ReadUserProfile(objGlobalOperaion.sAppPath + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "AUTOPAUSECHECK", ref sValue);
                if (sValue.Trim() == "1")
                {
                    objIDUtil.WriteUserProfile(objGlobalOperaion.sAppPath + IBCOMMON + "\\", IBWINIDRIVEINI, "AUTOPAUSE", "BANDWIDTH", sliderBandwidth.Value.ToString());
                }
                else
                {
                    objIDUtil.WriteUserProfile(objGlobalOperaion.sAppPath + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "BANDWIDTH", sliderBandwidth.Value.ToString());
                }
            }
            catch (Exception Ex)
            {
                Write_Trace("Error in Mani_UI sliderBandwidth_Scroll: " + Ex.Message);
            }
        }

        /// <summary>
        /// Mirrors the scroll handler. Whenever the progress panel's visibility changes, it reloads
        /// the slider from the same section that AUTOPAUSECHECK selects. An empty stored value
        /// falls back to 100%.
        /// </summary>
        private void panelBackupProg_VisibleChanged(object sender, EventArgs e)
        {
            string sValue = "";
            string sBaseRegKey = "";
            string strAutoPause = "";
            Utility.GlobalOperation objGlobalOperaion = new Utility.GlobalOperation();
            IDComponent.Utility.Util objIDUtil = new IDComponent.Utility.Util(objGlobalOperaion.sAppPath, objGlobalOperaion.sEXEPath);
            try
            {
                objIDUtil.ReadUserProfile(objGlobalOperaion.sAppPath + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "AUTOPAUSECHECK", ref strAutoPause);
                if (strAutoPause.Trim() == "1")
                {
                    objIDUtil.ReadUserProfile(objGlobalOperaion.sAppPath + IBCOMMON + "\\", IBWINIDRIVEINI, "AUTOPAUSE", "BANDWIDTH", ref sValue);
                }
                else
                {
                    objIDUtil.ReadUserProfile(objGlobalOperaion.sAppPath + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "BANDWIDTH", ref sValue);
                }
                if (sValue != "")
                {
                    // The label is set before the slider. If parsing or assigning the value
                    // throws, the label still shows the stored text while the slider keeps its old
                    // position, and the error is traced.
                    lbl_BWPercentage.Text = sValue + "%";
                    sliderBandwidth.Value = short.Parse(IDComponent.Utility.Util.ConvertToType("int16", sValue));
                }
                else
                {
                    lbl_BWPercentage.Text = "100%";
                    sliderBandwidth.Value = 100;
                }
            }
            catch (Exception Ex)
            {
                Write_Trace("Error in Mani_UI panelBackupProg_VisibleChanged: " + Ex.Message);
            }
        }
        #endregion

        private void lblBkpTimeElapsed_VisibleChanged(object sender, EventArgs e)
        {
            try
            {
                // Right-aligns the elapsed label 20 pixels before the time-left label, one pixel
                // lower. For example, if lblBkpTimeLeft.Left is 400 and the elapsed label is 80
                // wide, its Left becomes 300.
                lblBkpTimeElapsed.Location = new System.Drawing.Point((lblBkpTimeLeft.Left - lblBkpTimeElapsed.Width) - 20, lblBkpTimeLeft.Top + 1);
            }
            catch (Exception Ex)
            {
                Write_Trace("Error in Mani_UI lblBkpTimeElapsed_VisibleChanged: " + Ex.Message);
            }
        }

        #region Context Menu Events

        private void mnu_txtBoxCreateDir_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Every keystroke in the folder-name box goes through CreateLocalDirectory. The
                // local tree is refreshed only when a folder was actually created.
                if (CreateLocalDirectory(e, this._treeView_Local, mnu_txtBoxCreateDir.Text, Menu_Local))
                    LocalRefreshtree(this._treeView_Local);

            }
            catch { }
        }

        public bool CreateLocalDirectory(KeyPressEventArgs e, TreeView.Controls.Tree.TreeViewAdv _treeView, string sFolderName, ContextMenuStrip mnu)
        {
            string sFolderPath = "";
            string sDirname = string.Empty;
            try
            {
                if (e.KeyChar == '\u000F' ||
                    e.KeyChar == '/' || e.KeyChar == '\\' || e.KeyChar == '<' || e.KeyChar == '>' ||
                    e.KeyChar == '/' || e.KeyChar == '\\' || e.KeyChar == ':' || e.KeyChar == '*' || e.KeyChar == '?' ||
                    e.KeyChar == '<' || e.KeyChar == '>' || e.KeyChar == '|' || e.KeyChar == '"' || e.KeyChar == '.')
                {
                    e.Handled = true;
                    return false;
                }
                // Any other key returns false without setting Handled, so ordinary characters are
                // still typed into the box.
                if (e.KeyChar == '\r' && sFolderName.Trim() != "")
                {
                    if (_treeView.SelectedNode == null)
                    {
                        return false;
                    }
                    Client.TreeViews.BaseItem BItem = (Client.TreeViews.BaseItem)_treeView.SelectedNode.Tag;
                    if (BItem == null)
                    {
                        return false;
                    }
                    // The menu closes once a selected node with an item is found, before the name
                    // and permission checks, so their message boxes appear with the menu already
                    // hidden.
                    mnu.Hide();
                    // A one-character item text is treated as a drive letter. For example, "C"
                    // becomes "C:", and the new folder "Docs" becomes "C:\Docs". Longer text is
                    // used as the full parent path, so "C:\Data" gives "C:\Data\Docs".
                    if (BItem.ToString().Length == 1)
                    {
                        sFolderPath = BItem.ToString() + ":";
                    }
                    else
                    {
                        sFolderPath = BItem.ToString();
                    }
                    // sDirname keeps the parent path with a trailing backslash. It is used only in
                    // the write-permission message.
                    sDirname = sFolderPath + "\\";

                    sFolderPath = sFolderPath + "\\" + sFolderName.Trim();
                    // Checks the whole trimmed name again. Text that reached the box without
                    // passing through KeyPress, such as a paste, is not filtered by the per-key
                    // check above.
                    char[] invalidPathChars = @"\/:*?""<>|".ToCharArray();                    
                    if (sFolderName.Trim().IndexOfAny(invalidPathChars) >= 0)
                    {
                        UserControls.MessageBoxForm.Show("Folder name cannot contain any of the following characters:\n\\ / : * ? \" < > |", "", UserControls.MessageBoxFormButtons.OK);
                        return false;
                    }
                    // When the selected node is a file, nothing is created and the method returns
                    // false.
                    if (!(BItem.IsFile))
                    {
                        if (Directory.Exists(sFolderPath))
                        {
                            UserControls.MessageBoxForm.Show(IDComponent.Utility.Util.GetMsg("Cannot create the folder '{0}'. \nReason: Folder name already exists.", sFolderPath), "", UserControls.MessageBoxFormButtons.OK);
                            return false;
                        }
                        else
                        {
                            Utility.GlobalOperation objGlobalOperaion = new Utility.GlobalOperation();
                            IDComponent.Utility.Util objIDUtil = new IDComponent.Utility.Util(objGlobalOperaion.sAppPath, objGlobalOperaion.sEXEPath);
                            // Write access is tested on the target path before the directory is
                            // created. A refusal reports the parent folder.
                            if (objIDUtil.ChkforWriteAccess_Folder(sFolderPath))
                            {
                                System.IO.Directory.CreateDirectory(sFolderPath);
                                return true;
                            }
                            else
                            {
                                UserControls.MessageBoxForm.Show(IDComponent.Utility.Util.GetMsg("You cannot select '{0}'. Reason: Write permission is denied.", sDirname), "", UserControls.MessageBoxFormButtons.OK);
                                return false;
                            }
                        }
                    }
                    return false;
                }
                return false;

            }
            catch (Exception ex)
            {
                Write_Trace("Error in CreateDirectory: " + ex.Message);
                return false;
            }
        }
        
        #endregion

        private void mnu_CreateDir_MouseHover(object sender, EventArgs e)
        {
            try
            {
                // Hovering the Create Folder menu item clears the box, so each new folder name
                // starts empty.
                mnu_txtBoxCreateDir.Text = "";

            }
            catch { }
        }
        #endregion

        #region Upload Speed Controls

        
        private void pic_BWHelp_Click(object sender, EventArgs e)
        {
            // The tooltip is assigned on click, so it appears only after the first click on the
            // icon.
            toolTips.SetToolTip(this.pic_BWHelp, "Regulates the amount of bandwidth usage during backup operation.");
        }

        /// <summary>
        /// Shows the auto-pause help icon only when AUTOPAUSECHECK is exactly "1" and at least one
        /// of AUTOPAUSE BANDWIDTH or BANDWIDTHPAUSE is 90 or less. For example, values of 100 and
        /// 95 hide it, while 100 and 50 show it. If reading or parsing throws, the icon keeps its
        /// current visibility and the error is traced.
        /// </summary>
        private void sliderBandwidth_ValueChanged(object sender, EventArgs e)
        {
            Utility.GlobalOperation objGlobalOperaion = new Utility.GlobalOperation();
            IDComponent.Utility.Util objIDUtil = new IDComponent.Utility.Util(objGlobalOperaion.sAppPath, objGlobalOperaion.sEXEPath);
            string sValue = "";
            string sBaseRegKey = "";
            string sAutoPauseBW="";
            string sAutoPauseBWPause="";
            try
            {
                objIDUtil.ReadUserProfile(objGlobalOperaion.sLogPath + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "AUTOPAUSECHECK", ref sValue);
                if (sValue == "1")
                {
                    objIDUtil.ReadUserProfile(objGlobalOperaion.sLogPath + IBCOMMON + "\\", IBWINIDRIVEINI, "AUTOPAUSE", "BANDWIDTH", ref sAutoPauseBW);
                    objIDUtil.ReadUserProfile(objGlobalOperaion.sLogPath + IBCOMMON + "\\", IBWINIDRIVEINI, "AUTOPAUSE", "BANDWIDTHPAUSE", ref sAutoPauseBWPause);
                    // Both stored strings are converted to 16-bit values before the comparison
                    // with 90 below.
                    int iValToolTip = short.Parse(IDComponent.Utility.Util.ConvertToType("int16", sAutoPauseBW));
                    int iValToolTip2 = short.Parse(IDComponent.Utility.Util.ConvertToType("int16", sAutoPauseBWPause));
                    if (iValToolTip > 90 && iValToolTip2 > 90)
                    {
                        pic_AutoPauseHelp.Hide();
                    }
                    else
                    {
                        pic_AutoPauseHelp.Show();
                    }
                }
                else
                {
                    pic_AutoPauseHelp.Hide();
                }
            }
            catch (Exception Ex)
            {
                Write_Trace("Error in Mani_UI sliderBandwidth_ValueChanged: " + Ex.Message);
            }
        }

        private void pic_AutoPauseHelp_Click(object sender, EventArgs e)
        {
            toolTips.SetToolTip(this.pic_AutoPauseHelp, "You have selected Auto-Pause. This means backups \nmay be very slow during user activity.");
        }

        #endregion

        #region MPC Controls

        /// <summary>
        /// Toggles the inline editor for the backup location name. Nothing happens when the user is
        /// logged out or bBackupIsRunning is set. A running scheduled backup for this user
        /// (CheckSchBkpStatus returns 1) shows a balloon instead. Clicking while the box is open
        /// hides it. Otherwise the current name from GetCompName is placed in a box laid over
        /// lbl_MPC.
        /// </summary>
        private void pictEditMPC_Click(object sender, EventArgs e)
        {
            Utility.GlobalOperation objGlobalOperaion = new Utility.GlobalOperation();
            IDComponent.Utility.Util objIDUtil = new IDComponent.Utility.Util(objGlobalOperaion.sAppPath, objGlobalOperaion.sEXEPath);
            Size szMPC;
            string strText = string.Empty;
            try
            {
                bool bIsSch = false;
                if (!Utility.UserDetails.GetUserDetailsObj().bLogedin)
                    return;
                if (bBackupIsRunning)
                    return;
                if (CheckSchBkpStatus() == 1 && schControl.IsSchForCurrentUser(objGlobalOperaion.sUsername))
                    bIsSch = true;
                if (bIsSch)
                {
                    string sTemp = "You cannot edit the backup \nlocation as the backup \noperation is in progress. Try later.";
                    toolTipBalloon.RemoveAll();
                    // The balloon is placed relative to the icon, above it by its height plus 50
                    // pixels. RemoveAll clears any earlier balloon first.
                    toolTipBalloon.Show(sTemp, pictEditMPC, pictEditMPC.Width / 2 - 20, -pictEditMPC.Height - 50);
                    return;
                }
                if (textBox_MPC.Visible)
                {
                    textBox_MPC.Hide();
                    toolTipBalloon.RemoveAll();
                    return;
                }
                strText = objIDUtil.GetCompName(objGlobalOperaion.sUsername);
                // Measures the fixed label prefix in the same 12-pixel font, so the box starts
                // where the name begins inside lbl_MPC. The second measurement sizes the box to
                // the name itself, less 2 pixels.
                szMPC = TextRenderer.MeasureText("Application is configured to backup to ", new System.Drawing.Font(Program.strFontName, 12, FontStyle.Regular, GraphicsUnit.Pixel));
                textBox_MPC.Top = lbl_MPC.Top - 2;
                textBox_MPC.Left = lbl_MPC.Left + szMPC.Width - 5;
                szMPC = TextRenderer.MeasureText(strText, new System.Drawing.Font(Program.strFontName, 12, FontStyle.Regular, GraphicsUnit.Pixel));
                textBox_MPC.Width = (int)szMPC.Width - 2;
                pictEditMPC.Left = lbl_MPC.Right + 1;
                textBox_MPC.Text = strText;
                textBox_MPC.Show();
                textBox_MPC.Focus();
                toolTipBalloon.Show("Change the folder name.", textBox_MPC, textBox_MPC.Width / 2, -textBox_MPC.Height - 10);
            }
            catch { }
        }
        private void pictEditMPC_MouseDown(object sender, MouseEventArgs e)
        {
            pictEditMPC.Image = Backup.Properties.Resources.ide_mpc_edit_clk;
        }
        private void pictEditMPC_MouseHover(object sender, System.EventArgs e)
        {
            pictEditMPC.Image = Backup.Properties.Resources.ide_mpc_edit_ovr;
        }
        private void pictEditMPC_MouseLeave(object sender, System.EventArgs e)
        {
            pictEditMPC.Image = Backup.Properties.Resources.ide_mpc_edit_nor;
        }
        private void pictEditMPC_MouseUp(object sender, MouseEventArgs e)
        {
            pictEditMPC.Image = Backup.Properties.Resources.ide_mpc_edit_nor;
        }
        private void textBox_MPC_KeyDown(object sender, KeyEventArgs e)
        {
            // Caps the name at 40 characters. Once the text reaches 40, every key except Delete,
            // Backspace, Home, End and Shift is suppressed before KeyPress runs.
            if (textBox_MPC.Text.Length >= 40)
            {
                if (e.KeyCode != Keys.Delete && e.KeyCode != Keys.Back && e.KeyCode != Keys.Home && e.KeyCode != Keys.End && e.KeyCode != Keys.Shift)
                {
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                    return;
                }
            }
        }
        private void textBox_MPC_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Accepts only letters, digits, '_', '-' and control characters such as Backspace. Any
            // keypress also dismisses the balloon.
            e.Handled = !Char.IsLetterOrDigit(e.KeyChar) && !Char.IsControl(e.KeyChar) && e.KeyChar != '_' && e.KeyChar != '-';
            toolTipBalloon.RemoveAll();
        }

        private void textBox_MPC_KeyUp(object sender, KeyEventArgs e)
        {
            // Enter only calls HideMPCTextBox. The name is written by textBox_MPC_Leave when the
            // box loses focus.
            if (e.KeyCode == Keys.Return)
            {
                HideMPCTextBox();
            }
        }
        private void textBox_MPC_Click(object sender, EventArgs e)
        {
            toolTipBalloon.RemoveAll();
        }
        /// <summary>
        /// Writes the trimmed, upper-cased name as UTF-16 to IBMPC.txt in the user's folder under
        /// sAppPath plus IBCOMMON. A blank name falls back to the machine name, so " office-pc " is
        /// stored as "OFFICE-PC". Errors are ignored.
        /// </summary>
        private void textBox_MPC_Leave(object sender, EventArgs e)
        {
            try
            {
                Utility.GlobalOperation objGlobalOperaion = new Utility.GlobalOperation();
                IDComponent.Utility.Util objIDUtil = new IDComponent.Utility.Util(objGlobalOperaion.sAppPath, objGlobalOperaion.sEXEPath);

                string strData = textBox_MPC.Text.Trim().ToUpper();
                if (strData == "") strData = System.Environment.MachineName.ToUpper();
                objIDUtil.WriteFile(objGlobalOperaion.sAppPath + IBCOMMON + "\\" + objGlobalOperaion.sUsername + "\\", "IBMPC.txt", strData, Encoding.Unicode);
                toolTipBalloon.Hide(textBox_MPC);
            }
            catch { }
        }
        #endregion

        #endregion


        #region Form Events

        /// <summary>
        /// Runs when the form is first shown. It calls IsExeRunning for the two executables named
        /// by the SSLINT and SSLRST resources, then writes "0" to MAINUI_LOADING. CommonThreadStart
        /// starts only when a username and password are stored and the user is logged in. If
        /// anything throws before the last step, IsLoadComplete stays false.
        /// </summary>
        private void Main_UI_Shown(object sender, EventArgs e)
        {
            Utility.GlobalOperation objGlobalOperaion = new Utility.GlobalOperation();
            IDComponent.Utility.Util objIDUtil = new IDComponent.Utility.Util(objGlobalOperaion.sAppPath, objGlobalOperaion.sEXEPath);
            try
            {
                IDComponent.Utility.Util.IsExeRunning(IDComponent.AppResource.ResourceDictionary.Resources.GetResource("SSLINT"), true);
                IDComponent.Utility.Util.IsExeRunning(IDComponent.AppResource.ResourceDictionary.Resources.GetResource("SSLRST"), true);
                objIDUtil.WriteUserProfile(objGlobalOperaion.sLogPath + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "MAINUI_LOADING", "0");
                if (objGlobalOperaion.sUsername != "" && objGlobalOperaion.sPassword != "")
                {
                    if (Utility.UserDetails.GetUserDetailsObj().bLogedin)
                        CommonThreadStart();
                }
                IsLoadComplete = true;

                
            }
            catch (Exception Ex)
            {
                Write_Trace("Main_UI_Shown: " + Ex.Message);
            }
        }

        #endregion

        #region Backuset Name Panel

        /// <summary>
        /// Handles a left click on the add icon. It sets bAddBkpsetFlag and keeps the current name
        /// in sPrevBkpset first. If no item matches DEFAULT_BKPSET (case-insensitive), the default
        /// set is added, selected and written, with bDefautAdd set. Otherwise frmMultipleBackupset
        /// asks for a name.
        /// </summary>
        private void pic_BkpsetAdd_MouseUp(object sender, MouseEventArgs e)
        {
            Utility.GlobalOperation objGlobalOperaion = new Utility.GlobalOperation();
            IDComponent.Utility.Util objIDUtil = new IDComponent.Utility.Util(objGlobalOperaion.sAppPath, objGlobalOperaion.sEXEPath);
            frmMultipleBackupset frmBs;
            try
            {
                if (e.Button == MouseButtons.Left)
                {
                    pic_BkpsetAdd.Image = Backup.Properties.Resources.ib_ico_bsetadd_nor;
                    bAddBkpsetFlag = true;
                    sPrevBkpset = this.cmbbox_BackupsetName.Text;
                    if (!cmbbox_BackupsetName.Items.Cast<string>().ToList().Any(s => s.ToLower() == DEFAULT_BKPSET.ToLower()))
                    {
                        bDefautAdd = true;
                        // Setting SelectedIndex raises SelectedIndexChanged immediately.
                        // bDefautAdd makes that handler skip LoadBackupSet for the new default
                        // set.
                        cmbbox_BackupsetName.SelectedIndex = cmbbox_BackupsetName.Items.Add(DEFAULT_BKPSET);
                        objIDUtil.WriteBackupSetXML(DEFAULT_BKPSET, objGlobalOperaion.sUsername, IDComponent.Utility.BackupSetType.Backup);
                    }
                    else
                    {
                        frmBs = new frmMultipleBackupset(cmbbox_BackupsetName.Items.Cast<string>().ToList(), true, "");
                        Point pt = GetPositionInForm(pnl_MultelmeRaset);
                        pt=this.PointToScreen(pt);
                        // Converts the panel's form position to screen coordinates and places the
                        // dialog 5 pixels above the panel, so it opens upward.
                        frmBs.Location = new System.Drawing.Point(pt.X+1, pt.Y - frmBs.Height - 5);
                        if (frmBs.ShowDialog() == DialogResult.OK)
                        {
                            string sNewBkpsetName = frmBs.BackupsetName.Trim();
                            // The name is added to the combo only if its XML was written. Adding
                            // and selecting it raises SelectedIndexChanged, which loads the set.
                            if (objIDUtil.WriteBackupSetXML(sNewBkpsetName, objGlobalOperaion.sUsername, IDComponent.Utility.BackupSetType.Backup))
                                cmbbox_BackupsetName.SelectedIndex = cmbbox_BackupsetName.Items.Add(sNewBkpsetName);
                            // The tree checks, list and EnumBkupSet are cleared after the
                            // selection has loaded, so the new set starts with nothing selected.
                            this.TVControl.UnCheckTreeView(this._treeView_Local);
                            this.Sch_LV_bkset.Items.Clear();
                            this.TVControl.EnumBkupSet.Clear();
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                Write_Trace("pic_BkpsetAdd_MouseUp: " + Ex.Message);
            }
        }

        private void cmbbox_BackupsetName_Leave(object sender, EventArgs e)
        {
            // Leaving the combo saves the typed name. isUpdate is true, meaning a rename, unless
            // an add is in progress.
            if (SaveBkpsetName(!bAddBkpsetFlag))
            {
                cmbbox_BackupsetName.Enabled = true;
                cmbbox_BackupsetName.Visible = true;
            }
        }

        private void cmbbox_BackupsetName_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Every key is suppressed while the current set is the default set, so its name
                // cannot be edited and Escape below does not run for it. Space is always
                // suppressed.
                if (m_CurrentBackupSet.ToLower() == DEFAULT_BKPSET.ToLower() || e.KeyData == Keys.Space)
                {
                    e.SuppressKeyPress = true;
                    return;
                }
                string sNewName = cmbbox_BackupsetName.Text;
                if (e.KeyData == Keys.Up || e.KeyData == Keys.Down)
                {
                    // Up and Down are blocked only while adding, so the arrow keys cannot change
                    // the selection mid-add.
                    e.Handled = bAddBkpsetFlag;
                }
                if (e.KeyData == Keys.Enter && !string.IsNullOrEmpty(sNewName.Trim()))
                {
                    if (SaveBkpsetName(!bAddBkpsetFlag))
                    {
                        cmbbox_BackupsetName.Enabled = true;
                        cmbbox_BackupsetName.Visible = true;
                    }
                }
                // Escape collapses the first root node's children and drops the "Enter backup set
                // name." placeholder. If the placeholder was present, selection goes back to
                // sPrevBkpset; otherwise it stays on the current set. Add mode then ends.
                if (e.KeyData == Keys.Escape)
                {
                    string sBkpsetName = m_CurrentBackupSet;
                    foreach (var item in _treeView_Local.Root.Children[0].Children)
                    {
                        item.CollapseAll();
                    }
                    if (bAddBkpsetFlag)
                    {
                        cmbbox_BackupsetName.Enabled = true;
                        cmbbox_BackupsetName.Visible = true;
                    }
                    if (cmbbox_BackupsetName.Items.ContainsString("Enter backup set name.", true))
                    {
                        cmbbox_BackupsetName.Items.RemoveAt(cmbbox_BackupsetName.FindStringExact("Enter backup set name."));
                        sBkpsetName = sPrevBkpset;
                    }
                    // With items left, the combo stays editable (DropDown). With none, it becomes
                    // DropDownList.
                    if (cmbbox_BackupsetName.Items.Count > 0)
                    {
                        cmbbox_BackupsetName.SelectedIndex = cmbbox_BackupsetName.FindStringExact(sBkpsetName);
                        cmbbox_BackupsetName.DropDownStyle = ComboBoxStyle.DropDown;
                    }
                    else
                    {
                        cmbbox_BackupsetName.DropDownStyle = ComboBoxStyle.DropDownList;
                    }
                    bAddBkpsetFlag = false;
                }
            }
            catch (Exception Ex)
            {
                Write_Trace("cmbbox_BackupsetName_KeyDown: " + Ex.Message);
            }
        }

        /// <summary>
        /// Validates the combo text, then renames the current set (isUpdate true, via
        /// UpdateBackupSetXML) or creates a new one (WriteBackupSetXML). It returns true only on
        /// success, and empty names always end in false. On success the current selections are
        /// copied into the set, the combo is updated, and a rename also removes the old entry and
        /// renames the set in the schedule.
        /// </summary>
        private bool SaveBkpsetName(bool isUpdate)
        {
            List<string> dbBkpset = new List<string>{   IDComponent.Utility.Constants.EXCH_BKPSET.ToUpper() , IDComponent.Utility.Constants.EXCH_BRICK_BKPSET.ToUpper(),
                                                        IDComponent.Utility.Constants.ORACLE_BKPSET_NAME.ToUpper(), IDComponent.Utility.Constants.SHP_BKPSET.ToUpper(),
                                                        IDComponent.Utility.Constants.SYSST_BKPSET.ToUpper() };

            Utility.GlobalOperation objGlobalOperaion = new Utility.GlobalOperation();
            IDComponent.Utility.Util objIDUtil = new IDComponent.Utility.Util(objGlobalOperaion.sLogPath, objGlobalOperaion.sEXEPath);
            string sNewName = cmbbox_BackupsetName.Text.Trim();
            if (string.IsNullOrEmpty(sNewName))
            {
                if (isUpdate)
                    return false;
            }
            // On a rename, a name equal to the current one ignoring case is dropped silently, so
            // "Docs" to "docs" changes nothing.
            if (string.Compare(sNewName, m_CurrentBackupSet, true) == 0)
            {
                if (isUpdate)
                    return false;
            }
            try
            {
                loadCancelled = false;
                if (string.IsNullOrEmpty(sNewName))
                {
                    // An empty name is reported only when the set list has items or an add is in
                    // progress. Otherwise it falls through to the name check below and returns
                    // false silently.
                    if (this.Sch_LV_bkset.Items.Count > 0 || bAddBkpsetFlag)
                    {
                        UserControls.MessageBoxForm.Show("Backup set name should not be empty", "", UserControls.MessageBoxFormButtons.OK);
                        return false;
                    }                    
                }
                // Reserved names are compared case-insensitively through ToUpper, while the
                // SQL_BKPSET prefix is checked against the name as typed.
                if (dbBkpset.Contains(sNewName.ToUpper()) || sNewName.StartsWith(IDComponent.Utility.Constants.SQL_BKPSET))
                {
                    UserControls.MessageBoxForm.Show("This name is reserved for Advanced Backup, try another name.", "", UserControls.MessageBoxFormButtons.OK);
                    return false;
                }
                if (sNewName.Trim().IndexOfAny(System.IO.Path.GetInvalidFileNameChars()) != -1)
                {
                    string charNotAllowed = new string(System.IO.Path.GetInvalidFileNameChars());
                    UserControls.MessageBoxForm.Show("Invalid character(s).", "", UserControls.MessageBoxFormButtons.OK);
                    return false;
                }
                if (!(m_CurrentBackupSet.Equals(sNewName)) && (sNewName != "") && (sNewName != "Enter backup set name."))
                {
                    // Duplicates are matched ignoring case, so "WORK" is refused when "Work"
                    // exists.
                    if (cmbbox_BackupsetName.Items.ContainsString(sNewName, true))
                    {
                        UserControls.MessageBoxForm.Show("Name already exists.", "", UserControls.MessageBoxFormButtons.OK);
                        return false;
                    }
                    else
                    {                        
                        if (isUpdate)
                        {                            
                            objIDUtil.UpdateBackupSetXML(m_CurrentBackupSet, sNewName, objGlobalOperaion.sUsername);
                        }
                        else
                        {                            
                            objIDUtil.WriteBackupSetXML(sNewName, objGlobalOperaion.sUsername, IDComponent.Utility.BackupSetType.Backup);
                        }
                        // The old name is kept before m_CurrentBackupSet is overwritten, so the
                        // rename steps below can remove it and update the schedule.
                        sPrevBkpset = m_CurrentBackupSet;
                        // Any current selections in EnumBkupSet are written into the named set, so
                        // its contents follow it.
                        if (this.TVControl.EnumBkupSet.Count > 0)
                            objIDUtil.WriteBackupSetContent(sNewName, objGlobalOperaion.sUsername, this.TVControl.EnumBkupSet, 0, false);
                        m_CurrentBackupSet = sNewName;
                        cmbbox_BackupsetName.DropDownStyle = ComboBoxStyle.DropDownList;
                        cmbbox_BackupsetName.Items.Remove("Enter backup set name.");
                        if (!cmbbox_BackupsetName.Items.ContainsString(sNewName, true))
                        {
                            cmbbox_BackupsetName.Items.Add(sNewName);
                        }
                        // Only a rename removes the old entry. For example, renaming "Docs" to
                        // "Work" adds "Work", removes "Docs" and renames Docs to Work in
                        // schControl. When adding, the previous set stays.
                        if (cmbbox_BackupsetName.Items.Count > 0 && bAddBkpsetFlag == false)
                        {
                            cmbbox_BackupsetName.Items.RemoveAt(cmbbox_BackupsetName.FindStringExact(sPrevBkpset));
                            if (!string.IsNullOrEmpty(sPrevBkpset) && !string.IsNullOrEmpty(sNewName))
                            {
                                schControl.RenameBckSetName(sPrevBkpset, sNewName);
                            }
                        }
                        // If the index changes, SelectedIndexChanged runs and loads the set under
                        // its new name.
                        cmbbox_BackupsetName.SelectedIndex = cmbbox_BackupsetName.FindStringExact(sNewName);
                        bAddBkpsetFlag = false;
                        return true;

                    }
                }
            }
            catch (Exception Ex)
            {
                Write_Trace("cmbbox_BackupsetName_Leave: " + Ex.Message);
            }
            return false;
        }

        /// <summary>
        /// Shows the wait cursor while a set loads and restores it in finally. Index -1 only clears
        /// the tree checks. Choosing a real name while adding removes the placeholder and ends add
        /// mode. When IDRIVEAPPLICATION is 4 and a set is selected, the list header includes the
        /// set name.
        /// </summary>
        private void cmbbox_BackupsetName_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                this.pnl_bkpset_footer.Visible = false;
                this.Cursor = Cursors.WaitCursor;
                if (cmbbox_BackupsetName.SelectedIndex == -1)
                {
                    TVControl.UnCheckTreeView(_treeView_Local);
                    return;
                }
                if (bAddBkpsetFlag && string.Compare(cmbbox_BackupsetName.Text, "Enter backup set name.", true) != 0)
                {
                    if (cmbbox_BackupsetName.Items.ContainsString("Enter backup set name.", true))
                    {
                        cmbbox_BackupsetName.Items.RemoveAt(cmbbox_BackupsetName.FindStringExact("Enter backup set name."));
                    }
                    bAddBkpsetFlag = false;
                }
                m_CurrentBackupSet = cmbbox_BackupsetName.Text;
                if (cmbbox_BackupsetName.DropDownStyle != ComboBoxStyle.DropDown)
                {
                    cmbbox_BackupsetName.DropDownStyle = ComboBoxStyle.DropDown;

                }
                if (Utility.UserDetails.IDRIVEAPPLICATION == 4 && m_CurrentBackupSet !="")
                {
                    Sch_LV_bkset_Ctrl.m_ListViewControl.Columns[0].Text = "Contents of Backup set - '" + m_CurrentBackupSet + "'";
                }
                else
                {
                    Sch_LV_bkset_Ctrl.m_ListViewControl.Columns[0].Text = "Contents of Backup set";
                }

                // bDefautAdd is consumed once. The newly added default set is then selected
                // without calling LoadBackupSet, traverse or updating schControl.
                if (bDefautAdd)
                {
                    bDefautAdd = false;
                    return;
                }
                // The set's saved contents are loaded, traverse refreshes the tree's state, and
                // the schedule control is told the current set name.
                LoadBackupSet();
                traverse(_treeView_Local);
                schControl.CurrentBackupsetName = m_CurrentBackupSet;
            }
            catch (Exception Ex)
            {
                Write_Trace("cmbbox_BackupsetName_SelectedIndexChanged: " + Ex.Message);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }
        #endregion
    }
}
