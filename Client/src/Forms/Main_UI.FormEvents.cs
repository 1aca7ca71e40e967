/*
 * Lays out, paints and drives the borderless main window: loading, resizing, edge hit-testing,
 * top-right header placement, automatic login and closing. Form1_Load restores the saved bounds
 * through LoadFormSizePosition, runs Form1_Resize once, disables the controls and sets
 * MAINUI_LOADING to "1" in the profile, sets up mode-specific panels and the portable drive
 * choice, then calls AutoLogin, which either logs in with stored credentials or shows the login
 * screen. Form1_Resize and MoveTopRightPanel recompute control positions from the form's current
 * width and height, and WndProc turns cursor positions near the edges into Windows sizing hit-test
 * codes while m_WindowMaximized is false. pic_Close_Click asks for confirmation, stopping
 * reindexing or a running backup or restore before ApplicationClose. Settings are read and written
 * through Util's profile methods in the common profile file.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Security;
using System.Runtime.InteropServices;
using System.Threading;

using IDComponent;
using IDComponent.Utility;

using AdvanceBackup;

using Microsoft.Win32;

using Client;
using Client.Utility;
using Client.Forms;

namespace Client.Forms
{
    public partial class Main_UI : Form
    {
        //'***********************************************************************
        //'Function Name  : UpdateTrashWindow
        //'Description    : To update trash window
        //'
        //'Arguments      : NA
        //'Return Values  : NA
        //'***********************************************************************/      
        private void UpdateTrashWindow()
        {
            try
            {
                // Both search flags and the remembered tab index are set before SelectedTab
                // changes below, so any tab-change handler that runs during the switch already
                // sees the trash state and the earlier tab.
                IsSearchWindow = true;
                m_LastTabIndex = tab_MainTabCntrl.SelectedIndex;
                pic_RefreshTooltip.Hide();
                IsTrashSearch = true;

                tab_MainTabCntrl.SelectedTab = this.Restoretabpage;
                // Collapsing Panel2 leaves only Panel1 of splitContainer2 visible, and that is the
                // panel the search list view is moved into further down.
                splitContainer2.Panel2Collapsed = true;
                lbl_Header.Text = "Trash";
                
                pnl_SearchIcons.Visible = false;
                pnl_SearchPage.Visible = false;

                mnuSearchShare.Visible = false;
                pic_Back.Visible = true;
                pnl_Sync.Visible = false;
                pnl_BriveDorSync.Visible = false;
                pictSelectiveSync.Visible = false;
                pnl_RestorePortable.Visible = false;
                pnl_RestoreIcons.Visible = false;
                // Of the icon panels in the blue strip, only the trash icons stay visible. The
                // search, restore, portable restore and sync panels are all hidden so their
                // buttons cannot act on the trash list.
                pnl_TrashIcons.Visible = true;
                this.TreeView_Remote.Visible = false;

                this.listView_Search.Visible = true;
                // The search page lines up with the restore destination row and sits 10 px in from
                // the selected tab's right edge. For example, a tab 900 wide and a panel 300 wide
                // give Left = 590.
                this.pnl_SearchPage.Top = this.pnl_RestoreDestSelect.Top;
                this.pnl_SearchPage.Left = this.tab_MainTabCntrl.SelectedTab.Width - this.pnl_SearchPage.Width - 10;

                this.pictRestore.Visible = false;                

                // After reparenting, pic_Back's Location is relative to lbl_BlueStrip, so its Y is
                // the header's offset inside the strip. With the header at Top 40 and the strip at
                // Top 30, the back icon lands at (10, 10).
                this.pic_Back.Parent = this.lbl_BlueStrip;

                this.pic_Back.Location = new Point(10, this.lbl_Header.Top - this.lbl_BlueStrip.Top);

                this.pic_Back.BringToFront();

                // Rows from an earlier search are cleared before the list is shown, so the trash
                // view starts with an empty list.
                this.listView_Search.m_ListViewControl.Items.Clear();


                // A WinForms control has one parent, so adding listView_Search to Panel1 takes it
                // out of wherever it was. Its position is then reset to Panel1's top-left corner.
                splitContainer2.Panel1.Controls.Add(this.listView_Search);
                this.listView_Search.Left = 0;
                this.listView_Search.Top = 0;
                ResetSearchPages();

                lblNoItems.Hide();

                // The restore progress panel follows bRestoreShowProgreesPanel, so progress that
                // was showing before the switch stays visible in the trash view.
                if (bRestoreShowProgreesPanel == true)
                {
                    pnl_MainUI_ProgRest.Visible = true;
                }
                else
                {
                    pnl_MainUI_ProgRest.Visible = false;
                }

                pnl_RestoreSch.Visible = false;
                lbl_VisualHelp.Hide();

                CloseDisconnectForm();
                
            }
            catch (Exception Ex)
            {
                // A failure at any step is only traced, and the steps already done stay applied.
                Write_Trace("UpdateTrashWindow: " + Ex.Message);
            }
        }

        //'***********************************************************************
        //'Function Name  : WndProc
        //'Description    : The method work performs window resizing like: if the user got near the corners of the window, the cursor will change and allow the user to resize the window.
        //'
        //'Arguments      : NA
        //'Return Values  : NA
        //'***********************************************************************/  
        
        protected override void WndProc(ref Message m)
        {
            try
            {
                // While maximized, every message goes straight to the default handler, so no edge
                // or corner resizing is offered.
                if (m_WindowMaximized == true)
                {
                    base.WndProc(ref m);
                    return;
                }

                // 0x84 is the Windows non-client hit-test message. Putting a hit-test code in
                // m.Result and returning without calling base makes Windows treat that spot as a
                // sizing border or corner, so the borderless form can be resized with the mouse.
                if (m.Msg == 0x84)
                {
                    // The screen position is packed into LParam, with X in the low 16 bits and Y
                    // in the high 16 bits. The X value is cast to short so a negative X on a
                    // monitor left of the primary one keeps its sign.
                    Point pt = new Point((short)(m.LParam.ToInt32() & 0x0000FFFF), m.LParam.ToInt32() >> 16);

                    // LParam holds screen coordinates. PointToClient converts them so the 8 px
                    // bands below are measured from the client area's own edges.
                    pt = PointToClient(pt);

                    // Corners are tested before plain edges, so a point inside both the right band
                    // and the bottom band returns 17 (bottom-right) and not 11 or 15. With
                    // ClientSize 1000 x 600, the point (995, 595) matches here.
                    if (pt.X >= ClientSize.Width - 8 && pt.Y >= ClientSize.Height - 8)
                    {
                        m.Result = new IntPtr(17);
                        return;
                    }

                    // 14 is the top-right corner code, 13 is top-left and 16 is bottom-left. Each
                    // one needs the point to be inside both of its 8 px bands.
                    if (pt.X >= ClientSize.Width - 8 && pt.Y <= 8)
                    {
                        m.Result = new IntPtr(14);
                        return;
                    }

                    if (pt.X <= 8 && pt.Y <= 8)
                    {
                        m.Result = new IntPtr(13);
                        return;
                    }

                    if (pt.X <= 8 && pt.Y >= ClientSize.Height - 8)
                    {
                        m.Result = new IntPtr(16);
                        return;
                    }

                    // The single-edge codes follow: 11 right, 10 left, 12 top, 15 bottom. A point
                    // inside the client area that matches none of them falls through to
                    // base.WndProc and is hit-tested normally.
                    if (pt.X >= ClientSize.Width - 8)
                    {
                        m.Result = new IntPtr(11);
                        return;
                    }

                    if (pt.X <= 8)
                    {
                        m.Result = new IntPtr(10);
                        return;
                    }

                    if (pt.Y <= 8)
                    {
                        m.Result = new IntPtr(12);
                        return;
                    }

                    if (pt.Y >= ClientSize.Height - 8)
                    {
                        m.Result = new IntPtr(15);
                        return;
                    }
                }
                else if (m.Msg == WM_SCH)
                {
                    this.tab_MainTabCntrl.SelectedTab = this.Schtabpage;
                }
                base.WndProc(ref m);
            }
            catch (Exception Ex)
            {
                Write_Trace("WndProc: " + Ex.Message);
            }
        }

        private void Form1_MouseDown(object sender, MouseEventArgs e)
        {
            FormMouseDown(e);
        }

        //'***********************************************************************
        //'Function Name  : FormMouseDown
        //'In Parameters  : 
        //'Description    :  Close all notifications balloon
        //'Return Values  : NA
        //'***********************************************************************/
        //to get mouse down click, if help tooltip is visible, then it will hide help tooltip
        private void FormMouseDown(System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                // Balloon tips are cleared on every mouse-down, whether or not the window is
                // maximized.
                toolTipBalloon.RemoveAll();
                
                if (m_WindowMaximized == false)
                {
                    if (e.Button == MouseButtons.Left)
                    {
                        // The press position in form coordinates is recorded only for the left
                        // button and only while the window is not maximized.
                        m_iWindowPosX = e.X;
                        m_iWindowPosY = e.Y;
                    }
                }
            }
            catch
            {
            }
            // This second block runs even when the first one fails, because the first catch
            // swallows its exception.
            try
            {
                // The login form is hidden only when it is the disconnect variant. The window type
                // is lower-cased first, so "Disconnect" also matches.
                if (frmLogin.Visible == true && frmLogin.g_strWindowType.ToLower() == "disconnect")
                {
                    frmLogin.Hide();
                }
            }
            catch (Exception Ex)
            {
                Write_Trace("FormMouseDown: " + Ex.Message);
            }
        }
        //'***********************************************************************
        //'Function Name  : Form1_Resize
        //'Description    : The method work performs window resizing like: if the user got near the corners of the window, the cursor will change and allow the user to resize the window.
        //'
        //'Arguments      : NA
        //'Return Values  : NA
        //'***********************************************************************/      
        private void Form1_Resize(object sender, EventArgs e)
        {
            try
            {
                // Balloon tips are removed first, before the controls they point at are moved.
                toolTipBalloon.RemoveAll();
                
                // The tab control fills the form from its own offset, with 5 px spare on the right
                // and 15 px at the bottom. For example, a form 1020 wide with the tab at X 10
                // gives a tab width of 1005.
                this.tab_MainTabCntrl.Width = this.Width - this.tab_MainTabCntrl.Location.X - 5;
                this.tab_MainTabCntrl.Height = this.Height - this.tab_MainTabCntrl.Location.Y - 15;
                MoveTopRightPanel();

                // The blue strip is 193 px narrower than the tab control. Every strip-relative
                // position below is computed from lbl_BlueStrip.Width, so this line has to run
                // before them.
                this.lbl_BlueStrip.Width = this.tab_MainTabCntrl.Width - 193 ;
                
                lbl_BlueStrip.Invalidate();

                // The patch label is 8 px narrower than the strip and 5 px high.
                this.lbl_TabControlPatch.Size = new Size(this.lbl_BlueStrip.Width - 8, 5);

                this.SearchBar.Location = new Point(this.lbl_BlueStrip.Left + 5, 38);
                this.pnl_NextSchTime.Location = new Point(0, this.Height - 100);
                this.pnl_SchBackup.Location = new Point(0, this.Height - 100);

                // The restore progress panel is placed below the backup progress panel's top by 10
                // px plus its own height.
                pnl_MainUI_ProgRest.Top = pnl_BkpMainUI_Progress.Top + 10 + pnl_MainUI_ProgRest.Height;
                // Panels aligned to the right of the strip use the strip width minus the panel
                // width, a margin and the help icon's width. With a strip 812 wide, pnl_Sync 200
                // wide and the help icon 20 wide, X = 812 - 215 - 20 = 577.
                pnl_Sync.Location = new Point(lbl_BlueStrip.Width - (pnl_Sync.Width + 15) - pictHelp.Width, 5);
                //Backup and restore alignment in blue strip panel
                pnl_RestoreSch.Location = new Point(lbl_BlueStrip.Width - (pnl_RestoreSch.Width + 15) - pictHelp.Width, 5);

                // The restore icons are moved left by the width of pnl_RestoreSch, which the restore
                // tree shows beside them in every mode, so the two do not overlap.
                pnl_RestoreIcons.Location = new Point(lbl_BlueStrip.Width - (pnl_RestoreIcons.Width + 20) - pictHelp.Width - pnl_RestoreSch.Width, 3);
                
                // Modes 2 and 3 also place the portable restore panel (refresh and delete, no
                // trash), which sits 7 px from the top instead of 3; the restore icons show.
                if (Client.Utility.UserDetails.IDRIVEAPPLICATION == 2 ||
                   Client.Utility.UserDetails.IDRIVEAPPLICATION == 3)
                {
                    pnl_RestorePortable.Location = new Point(lbl_BlueStrip.Width - (pnl_RestorePortable.Width + 20) - pictHelp.Width, 7);
                }
                pnl_SearchIcons.Location = new Point(lbl_BlueStrip.Width - (pnl_SearchIcons.Width+20) - pictHelp.Width,3);
                pnl_TrashIcons.Location = new Point(lbl_BlueStrip.Width - (pnl_TrashIcons.Width + 20) - pictHelp.Width, 3);
                


                SchPanelResize();

                this.pnl_SearchPage.Left = this.tab_MainTabCntrl.SelectedTab.Width - this.pnl_SearchPage.Width - 10;

                // A visible login form is repositioned through LoginLocation so it follows the
                // main window. The disconnect variant is hidden instead.
                if (frmLogin != null && frmLogin.Visible == true)
                {
                    LoginLocation(frmLogin);
                    if (frmLogin.g_strWindowType.ToLower() == "disconnect")
                    {
                        frmLogin.Hide();
                    }
                }

                //Changed - July - 2015, Locations of Controls In Maximize and Minimize Windows
                lbl_Maximize.Width = lbl_UserName.Left - 5;
                lbl_Maximize.Height = lbl_UserName.Bottom - 3;
                // The backup set watermark is re-centered because Sch_LV_bkset may have changed
                // width.
                AlignBkpSetWMlblCenter();

                lbl_VisualHelp.Location = new Point(60, this.Height - 30);

                // The restore destination text box stretches up to pictRestore, leaving room for
                // its label plus 100 px. With pictRestore.Left 800, the row at X 7 and a label 110
                // wide, the width is 583.
                pnl_RestoreDestSelect.Location = new Point(7, this.pictBackupNow.Top + 5);
                txtbox_RestoreDestination.Width = pictRestore.Left - pnl_RestoreDestSelect.Left - lbl_RestoreLocation.Width - 100;
                // This runs after the width is set, so the local-folder icon ends up 5 px right of
                // the text box's new right edge.
                this.pic_RestoreLocal.Location = new Point(txtbox_RestoreDestination.Right + 5, this.pic_RestoreLocal.Top);

                // The schedule control takes the tab width minus the tab header, its left margin
                // on both sides and 95 px.
                schControl.Width = tab_MainTabCntrl.Width - tab_MainTabCntrl.HeaderWidth - schControl.Left * 2 - 95; ;
                this.pnl_SearchPage.Top = this.pnl_RestoreDestSelect.Top;
                this.pnl_SearchPage.Left = this.tab_MainTabCntrl.SelectedTab.Width - this.pnl_SearchPage.Width - 10;

                AlignRstDestinationPnl();

                // Modes 2 and 3 place the drive selector 50 px left of the backup button and tie
                // the refresh tooltip to the portable restore panel. Mode 1 ties the tooltip to
                // the restore icons. Any other mode leaves both where they are.
                if (Client.Utility.UserDetails.IDRIVEAPPLICATION == 2 ||
                    Client.Utility.UserDetails.IDRIVEAPPLICATION == 3)
                {
                    pnl_SelectDrive.Location = new Point(this.pictBackupNow.Left - this.pnl_SelectDrive.Width - 50, this.splitContainer1.Bottom + 5);
                    pic_RefreshTooltip.Location = new Point(pnl_RestorePortable.Left + 10, this.lbl_BlueStrip.Bottom + 30);
                }
                else if (Client.Utility.UserDetails.IDRIVEAPPLICATION == 1)
                {
                    pic_RefreshTooltip.Location = new Point(pnl_RestoreIcons.Left + 10, this.lbl_BlueStrip.Bottom + 30);
                }
                //No uset bkpset WM size align
                pnl_BackupLocation.Size = new System.Drawing.Size(this.Backuptabpage.Width -
                   pic_MultipleBackupset.Width - pictBackupNow.Width - 80, pnl_BackupLocation.Height);

                // The restore set watermark is centered horizontally in its list and placed 6 px
                // below the list's vertical middle.
                lbl_WaterMarkRstset.Location = new Point(Sch_LV_Restoreset_Ctrl.Width / 2 - lbl_WaterMarkRstset.Width / 2,
                    Sch_LV_Restoreset_Ctrl.Height / 2 - 6);
                lblBkpEstTotalSize.Location = new Point(Sch_LV_bkset_Ctrl.Width / 2 - lbl_WaterMarkBkpset.Width / 2 + 300, 2);

                //If multiple computer panel is visible then below line it will hide.
                HideMPCTextBox();
                // DoEvents handles pending messages, such as repaints of the moved controls,
                // before returning. Queued events can also run here, inside the resize handler.
                Application.DoEvents();
            }
            catch (Exception Ex)
            {
                Write_Trace("Form1_Resize: " + Ex.Message);
            }
        }

        private void AlignBkpSetWMlblCenter()
        {
            try
            {
                // Centering uses integer halves: a list 600 wide and a label 200 wide give Left =
                // 300 - 100 = 200.
                int defineparentwith = Sch_LV_bkset.Width / 2;
                int defineZoneWidth = lbl_WaterMarkBkpset.Width / 2;
                lbl_WaterMarkBkpset.Left = defineparentwith - defineZoneWidth;
            }
            catch (Exception Ex)
            {
                Write_Trace("AlignBkpSetWMlblCenter: " + Ex.Message);
            }
        }

        private void SchPanelResize()
        {
          
        }

        private void MoveTopRightPanel()
        {
            try
            {
                /*Start - Changed - July - 2015, Entering UserName, Quota and UpgradeNow Display Improvements in Maximize and Minimize*/
                pnl_TopRight.Location = new Point((this.Width - (pnl_TopRight.Width + 6)), 5);
                // vSpaceFromRight is the top-right panel's width plus its 6 px margin. The arrow
                // goes 20 px further left, so with Width 1020 and a panel 300 wide: panel X = 714,
                // arrow X = 694.
                int vSpaceFromRight = this.Width - pnl_TopRight.Location.X;
                pic_UsernameDownArrow.Location = new Point(this.Width - (vSpaceFromRight + 20), 14);
                int vSpaceFromRight1 = this.Width - pic_UsernameDownArrow.Location.X;
                // The user name label's right edge is placed where the arrow starts, so a longer
                // name grows to the left.
                lbl_UserName.Location = new Point(this.Width - (vSpaceFromRight1 + lbl_UserName.Width), lbl_UserName.Location.Y);
                // The help panel sits 6 px from the window's right edge and the upgrade panel 15 px
                // under the top-right panel, just left of it, so neither covers the other.
                pnl_Help.Left = this.Width - (pnl_Help.Width + 6);
                // pnl_Help keeps its own Top. Only its Left is recomputed here.
                pnl_Upgrade.Location = new Point(pnl_Help.Left - pnl_Upgrade.Width, pnl_TopRight.Bottom + 15);

                if (Client.Utility.UserDetails.IDRIVEAPPLICATION == 2 ||
                    Client.Utility.UserDetails.IDRIVEAPPLICATION == 3)
                {
                    // In modes 2 and 3, the online backup icon sits 10 px from the right edge and
                    // 20 px below the top-right panel. The storage label sits 20 px to its left
                    // and 6 px lower.
                    pic_BriveDorOnlineBackup.Location = new Point(this.Width - (pic_BriveDorOnlineBackup.Width + 10), pnl_TopRight.Bottom + 20);
                    lblStorageSpace.Location = new Point(pic_BriveDorOnlineBackup.Left - lblStorageSpace.Width - 20, pic_BriveDorOnlineBackup.Top + 6);
                }

                int vSpaceFromRight2 = this.Width - pnl_Upgrade.Left;
                lbl_Quota.Location = new Point(this.Width - (vSpaceFromRight2 + lbl_Quota.Width), lbl_Quota.Location.Y);
                // The separator touches the form's right edge, 6 px below the top-right panel.
                pic_TopSeparator.Location = new Point(this.Width - (pic_TopSeparator.Width), pnl_TopRight.Bottom + 6);
                /*End - Changed - July - 2015, Entering UserName, Quota and UpgradeNow Display Improvements in Maximize and Minimize*/
            }
            catch (Exception Ex)
            {
                Write_Trace("MoveTopRightPanel: " + Ex.Message);
            }
        }

        /*
         * If a saved login exists, log in to the corresponding account
         * Otherwise show the login screen
         */
        private void AutoLogin(Util objUtil, GlobalOperation GlobalOp)
        {
            string sLoginStatus = "", sEmailAddr = "", sPassword = "", sUserName = "";
            try
            {
                // Only a StatusKey of exactly "1" tries the saved login. Any other value,
                // including an empty one, shows the login screen without creating or loading a
                // backup set.
                objUtil.ReadUserProfile(GlobalOp.sLogPath + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "StatusKey", ref sLoginStatus);
                if (sLoginStatus == "1")
                {
                    #region Read password and user
                    sEmailAddr = "";
                    objUtil.ReadUserProfile(GlobalOp.sLogPath + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "EmailUserName", ref sEmailAddr);
                    sUserName = "";
                    objUtil.ReadUserProfile(GlobalOp.sLogPath + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "UserName", ref sUserName);
                    if (sUserName != "")
                    {
                        // The password comes from a text file named after the trimmed user name,
                        // inside a folder of the same name, and is passed through Util.DecryptPwd.
                        // If no user name is stored, sPassword stays "" and the check below shows
                        // the login screen.
                        objUtil.Read_File(GlobalOp.sLogPath + IBCOMMON + "\\" + sUserName.Trim() + "\\", sUserName.Trim() + ".txt", ref sPassword);
                        sPassword = Util.DecryptPwd(sPassword);
                    }
                    #endregion
                    if (this.lbl_UserName.Text.Trim() == "" || sPassword == "")
                    {
                        // Without usable credentials, a default backup set is created and loaded
                        // and the local tree is traversed before the login screen opens.
                        lbl_UserName.Text = "Login to your account";
                        CreateDefaultBackupset();
                        LoadBackupSet();
                        traverse(_treeView_Local);
                        ShowLoginScreen("Login", "");
                    }
                    else
                    {
                        // The credentials go onto the shared UserDetails object before the login
                        // call that follows.
                        UserDetails.GetUserDetailsObj().sUsername = sUserName;
                        UserDetails.GetUserDetailsObj().sPassword = sPassword;
                        // The header shows the email address when one is stored, and the user name
                        // otherwise.
                        if (sEmailAddr.Trim() != "")
                        {
                            lbl_UserName.Text = sEmailAddr;
                        }
                        else
                        {
                            lbl_UserName.Text = sUserName;
                        }
                        if (this.lbl_UserName.Text.Trim() != "" && sPassword != "")
                        {
                            // The fourth setLoginDetails argument is true only when the trimmed
                            // email and user name are identical.
                            if (sEmailAddr.Trim() == sUserName.Trim())
                            {
                                frmLogin.setLoginDetails(lbl_UserName.Text, sPassword, true, true);
                            }
                            else
                            {
                                frmLogin.setLoginDetails(lbl_UserName.Text, sPassword, true, false);
                            }
                            frmLogin.Login_Click(Login.LoginSource.FROM_AUTO_LOGIN_OTHERS);
                        }
                        // A new GlobalOperation is built after the login call, and its paths and
                        // user name are given to advancedBackup1.
                        GlobalOperation objGlobalOp = new GlobalOperation();
                        advancedBackup1.ApplicationDetails = new AppDetails()
                        {
                            AppDataPath = objGlobalOp.sAppPath,
                            ExePath = objGlobalOp.sEXEPath,
                            UserName = objGlobalOp.sUsername
                        };
                    }
                }
                else
                {
                    lbl_UserName.Text = "Login to your account";
                    ShowLoginScreen("Login", "");
                }
            }
            catch
            {
                // Any exception while reading profiles, reading the file or decrypting ends here.
                // This path creates the backup set with CreateDefaultBackupsetforsplfolder, not
                // CreateDefaultBackupset, then shows the login screen.
                lbl_UserName.Text = "Login to your account";
                CreateDefaultBackupsetforsplfolder();
                LoadBackupSet();
                traverse(_treeView_Local);
                ShowLoginScreen("Login", "");
            }
        }

        /*
         * Main UI load
         */
        private void Form1_Load(object sender, EventArgs e)
        {
            try
            {
                GlobalOperation GlobalOp = new GlobalOperation();
                // The saved bounds are applied before anything is positioned from the form's width
                // and height.
                LoadFormSizePosition();
                // A saved size equal to the designer's (1020 x 679) raises no Resize, so the layout runs here too.
                Form1_Resize(this, EventArgs.Empty);
                Util objUtil = new Util(GlobalOp.sLogPath, GlobalOp.sEXEPath);

                //During MainUI_Progress, disable all the UI controls except for the Close button.
                //When MainUI is loaded, then all the UI controls will be enabled by the MainUI_Progress function.
                EnableControls(false);
              
                objUtil.WriteUserProfile(GlobalOp.sLogPath + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "MAINUI_LOADING", "1");
              
                // The user name label ends 2 px left of the drop-down arrow.
                this.lbl_UserName.Left = this.pic_UsernameDownArrow.Location.X - 2 - this.lbl_UserName.Width;
                /*Maximize lbl_Quota in panel alignment*/
                this.lbl_Quota.Left = this.pnl_Upgrade.Left - this.lbl_Quota.Width;

                /*pnl_Sync and pnl_BriveDorSync parent added because it should show blue strip panel youtube vsync help tooltip*/
                this.pnl_Sync.Parent = this.lbl_BlueStrip;
                this.pnl_BriveDorSync.Parent = this.lbl_BlueStrip;
                // pnl_RestoreSch is also moved into the strip, so the strip-relative Location set
                // in Form1_Resize applies to it.
                this.pnl_RestoreSch.Parent = this.lbl_BlueStrip;
                
                // The delegate is stored in the newWndProc field before pHook runs, so it stays
                // reachable for as long as the form exists.
                newWndProc = new Win32WndProc(fWindowProc);
                pHook();

                // This first width also subtracts pic_RestoreLocal's width and is based on
                // Restoretabpage's width. Form1_Resize later recomputes it from pictRestore.Left.
                txtbox_RestoreDestination.Width = this.Restoretabpage.Width - pictRestore.Width - pnl_RestoreDestSelect.Left - lbl_RestoreLocation.Width - pic_RestoreLocal.Width - 100;
                this.pic_RestoreLocal.Location = new Point(txtbox_RestoreDestination.Right + 5, this.pic_RestoreLocal.Top);
                
                // Modes 2 and 3 drop the server tab and hide the multiple-backupset icon. Mode 1
                // only hides the icon. Other modes keep both.
                if (Client.Utility.UserDetails.IDRIVEAPPLICATION == 2 ||
                   Client.Utility.UserDetails.IDRIVEAPPLICATION == 3)
                {
                    this.tab_MainTabCntrl.TabPages.Remove(this.Servertabpage);
                    this.pic_MultipleBackupset.Visible = false;
                    

                }
                else if (Client.Utility.UserDetails.IDRIVEAPPLICATION == 1)
                {
                    this.pic_MultipleBackupset.Visible = false;
                }
                this.lbl_VisualHelp.Location = new Point(60, this.Height - 30);
                if (Client.Utility.UserDetails.IDRIVEAPPLICATION == 2 ||
                   Client.Utility.UserDetails.IDRIVEAPPLICATION == 3)
                {
                    pic_StopOperartion.Hide();
                    AddDrivestocombobox();
                    if (cmbbox_PortableDrive.Items.Count > 0)
                    {
                        string comboitem = "";
                        objUtil.ReadUserProfile(GlobalOp.sLogPath + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "PortableDrive", ref comboitem);
                        try
                        {
                            if (!string.IsNullOrEmpty(comboitem))
                            {
                                // Only the first character of the saved drive is used as the
                                // letter. For example, a saved "E:\" becomes "E", which must
                                // appear in the combo list.
                                comboitem = comboitem[0].ToString();
                                if (cmbbox_PortableDrive.Items.Contains(comboitem))
                                {
                                    try
                                    {
                                        // Reading the root's access control checks that the saved
                                        // drive can be opened. If the check fails, the drive
                                        // holding the executable is chosen, and the saved value is
                                        // not changed.
                                        Directory.GetAccessControl(comboitem + ":\\");
                                        cmbbox_PortableDrive.Text = comboitem;
                                    }
                                    catch
                                    {
                                        cmbbox_PortableDrive.Text = Path.GetPathRoot(GlobalOp.sEXEPath)[0].ToString();
                                    }
                                }
                                else
                                {
                                    // A saved drive that is not in the list is replaced with the
                                    // executable's drive letter, and that letter is written back
                                    // to the profile.
                                    string root = Path.GetPathRoot(GlobalOp.sEXEPath);
                                    cmbbox_PortableDrive.Text = root[0].ToString();
                                    objUtil.WriteUserProfile(GlobalOp.sLogPath + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "PortableDrive", cmbbox_PortableDrive.Text);
                                }
                            }
                            else
                            {
                                // With no saved drive, the executable's drive letter is chosen and
                                // saved.
                                cmbbox_PortableDrive.Text = Path.GetPathRoot(GlobalOp.sEXEPath)[0].ToString();
                                objUtil.WriteUserProfile(GlobalOp.sLogPath + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "PortableDrive", cmbbox_PortableDrive.Text);
                            }
                        }
                        catch
                        { cmbbox_PortableDrive.SelectedIndex = 0; }                       
                    }
                    pnl_SelectDrive.Location = new Point(this.pictBackupNow.Left - this.pnl_SelectDrive.Width - 50, 
                                                        this.pictBackupNow.Top - 2);
                }

                MakeVisualHelpTransperanet();
                // Auto-login runs after the layout and the drive choice, because its
                // no-credentials branch loads backup sets into the prepared UI.
                AutoLogin(objUtil, GlobalOp);

                IsShowUpgrade();
                prgs_Quota.ProgressTextLocation = new Point(prgs_Quota.Width / 2 - 12, 2);
                GlobalOp = new GlobalOperation(); //added to avoid conflict with logged in user name and folder name
                FilterLogFiles.SelectedIndex = 0;
                string destination = "";
                // The restore destination comes from RestoreDestination.txt under the app path. An
                // empty result falls back to the user's Documents folder (SpecialFolder.Personal).
                objUtil.Read_File(GlobalOp.sAppPath + IBCOMMON + "\\", "RestoreDestination.txt", ref destination);
                if (destination != "")
                {
                    txtbox_RestoreDestination.Text = destination;
                }
                else
                {
                    txtbox_RestoreDestination.Text = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
                }
                schControl.Width = tab_MainTabCntrl.Width - tab_MainTabCntrl.HeaderWidth - schControl.Left * 2 - 95;
                this.pnl_RestoreDestSelect.Location = new Point(7, this.pictBackupNow.Top + 5);
                this.lbl_WaterMarkBkpset.Parent = Sch_LV_bkset;
                this.lbl_Version.Text = "Version  " + Util.GetAppVersion();


                // Every mode except 1 shows the multi-computer name.
                if (Client.Utility.UserDetails.IDRIVEAPPLICATION != 1)
                {
                    DisplayMPCname();
                }

                #region BriveDor_Preference
                int hWnd = 0;
                // The preferences window is found by its title. If it exists, SendMessage delivers
                // WM_MAINUI_LOADCOMPLETE to it and waits until that window has handled it.
                hWnd = FindWindow(null, Client.Utility.UserDetails.strPrefWindow);
                if (hWnd != 0)
                {
                    SendMessage(new IntPtr(hWnd), WM_MAINUI_LOADCOMPLETE, 0, 0);
                }
                #endregion
                #region Restore_Location

                string IsRestoreLoc = string.Empty;
                objUtil.ReadUserProfile(GlobalOp.sLogPath + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "RESTORELOC", ref IsRestoreLoc);
                // A RESTORELOC value of "1" hides the restore location. Any other value, including
                // empty, shows it.
                if (IsRestoreLoc != null && Convert.ToString(IsRestoreLoc).Trim() == "1")
                {
                    bShowRestoreLoc = false;
                }
                else
                {
                    bShowRestoreLoc = true;
                }
                ShowHideRestoreLoc();
                #endregion
                #region MultiComputer
                // The backup location panel moves onto the backup tab, 10 px right of the
                // multiple-backupset icon. Its bottom, left and right anchors make it stretch with
                // the tab's width.
                this.Backuptabpage.Controls.Add(pnl_BackupLocation);
                pnl_BackupLocation.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
                this.pnl_BackupLocation.Location = new Point(this.pic_MultipleBackupset.Right + 10, this.pic_MultipleBackupset.Top);
                #endregion
                objUtil.WriteUserProfile(GlobalOp.sLogPath + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "MAINUI_LOADING", "0");

                EnableDisableSyncSwitch();

                pict_VisualSyncExp.Location = new Point(10, pnl_BackupSyncSwitch.Top - pict_VisualSyncExp.Height - 10);
                pict_VisualSyncExp.BringToFront();

                // In modes 1 and 4, textBox_MPC is made visible and then passed to HideMPCTextBox.
                if (Client.Utility.UserDetails.IDRIVEAPPLICATION == 1 ||
                   Client.Utility.UserDetails.IDRIVEAPPLICATION == 4)
                {
                    textBox_MPC.Visible = true;
                    HideMPCTextBox();
                }
                Application.DoEvents();
            }
            catch (Exception Ex)
            {
                Write_Trace("Form1_Load: " + Ex.Message);
            }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            try
            {
                #region REVERT
                // base.OnPaintBackground is not called, so this method paints the whole client
                // area. That is a vertical gradient from near-white at the top to light blue at
                // the bottom.
                Rectangle r3 = new Rectangle(0, 0, this.ClientSize.Width, this.ClientSize.Height);
                Rectangle r1 = new Rectangle(0, this.Height - 1, this.Width - 0, 1);
                Rectangle r2 = new Rectangle(0, 0, 1, this.Height - 0);
                Rectangle r5 = new Rectangle(0, 0, this.Width, 1);
                Rectangle r4 = new Rectangle(this.Width - 1, 0, 1, this.Height - 0);

                // The gradient is skipped when the client area is empty, because
                // LinearGradientBrush throws for a zero-width or zero-height rectangle, for
                // example while the window is minimized.
                if (r3.Width > 0 && r3.Height > 0)
                {
                    System.Drawing.Drawing2D.LinearGradientBrush curveLinearBrush = new System.Drawing.Drawing2D.LinearGradientBrush(r3, Color.FromArgb(255, 251, 253, 254), Color.FromArgb(255, 210, 226, 238), System.Drawing.Drawing2D.LinearGradientMode.Vertical);
                    e.Graphics.FillRectangle(curveLinearBrush, r3);
                }
                SolidBrush blackBrush = new SolidBrush(Color.FromArgb(255, 144, 144, 144));

                // The four 1 px strips draw a gray border along the bottom, left, top and right
                // edges of the form.
                e.Graphics.FillRectangle(blackBrush, r1);
                e.Graphics.FillRectangle(blackBrush, r2);
                e.Graphics.FillRectangle(blackBrush, r5);
                e.Graphics.FillRectangle(blackBrush, r4);

                if (!m_WindowMaximized)
                {
                    // The drag-resize grip is drawn flush with the bottom-right corner only when
                    // not maximized, which is where WndProc reports the bottom-right sizing code.
                    e.Graphics.DrawImage(Backup.Properties.Resources.ide_main_dragresize, this.Width - Backup.Properties.Resources.ide_main_dragresize.Width, this.Height - Backup.Properties.Resources.ide_main_dragresize.Height, Backup.Properties.Resources.ide_main_dragresize.Width, Backup.Properties.Resources.ide_main_dragresize.Height);
                }

                #endregion
            }
            catch (Exception Ex)
            {
                Write_Trace("OnPaintBackground: " + Ex.Message);
            }
        }

        private void Form1_Move(object sender, EventArgs e)
        {
            // Moving clears toolTips. This is a separate object from the toolTipBalloon cleared on
            // resize and mouse-down.
            toolTips.RemoveAll();
            /*Form drag*/
            FormMove();
        }
        /// <summary>
        ///     Form move method.
        /// </summary>
        /// <returns>void</returns>
        private void FormMove()
        {
            try
            {
                if (bMoveFlag == true)
                {
                    // The move cursor is shown only while bMoveFlag is true. The tab control is
                    // repainted on every move.
                    this.Cursor = Cursors.SizeAll;
                }

                this.tab_MainTabCntrl.Invalidate();
            }
            catch (Exception Ex)
            {
                Write_Trace("FormMove: " + Ex.Message);
            }
        }

        private void DrawImages(System.Drawing.Graphics g)
        {
            try
            {
                // The logo is drawn at its natural size at (50, 10) on the graphics object passed
                // in.
                g.DrawImage(m_BriveDorLogo, 50, 10, m_BriveDorLogo.Width, m_BriveDorLogo.Height);
                g.DrawImage(Backup.Properties.Resources.ide_MinMaxClose, new Point(this.Location.X + this.Width - (Backup.Properties.Resources.ide_MinMaxClose.Width + 50), 5));
            }
            catch (Exception Ex)
            {
                Write_Trace("DrawImages: " + Ex.Message);
            }
        }

	/// <summary>
        /// The purpose of this method is to confirm whether the user wants to close the BriveDor application,if yes It will call ApplicationClose() method.
        /// on accept this method will check whether the Backup / Restore operatoion is in progress, if yes it will show warn message and close the application.
        /// </summary>
        /// <param name="sender">pic_Close_Click</param>
        /// <param name="e">NA</param>
        private void pic_Close_Click(System.Object sender, System.EventArgs e)
        {
            GlobalOperation objGlobalOp = new GlobalOperation();
            Util objUtil = new Util(objGlobalOp.sLogPath, objGlobalOp.sEXEPath);
            try
            {
                // Pending messages are handled before any confirmation dialog opens.
                Application.DoEvents();

                // While reindexing is still running, Yes writes "2" to terminate_reindex.txt in
                // the IDTEMP folder under the app path, as Unicode, and closing continues. No
                // returns at once.
                if (!m_OperComplete.IsReindexingComplete)
                {
                    System.Windows.Forms.DialogResult outMsgButton = UserControls.MessageBoxForm.Show("This action will stop the reindexing operation which is currently in progress. Would you like to proceed?", "", UserControls.MessageBoxFormButtons.YesNo);
                    if (outMsgButton == System.Windows.Forms.DialogResult.Yes)
                    {
                        objUtil.WriteFile(objGlobalOp.sAppPath + "IDTEMP" + "\\", "terminate_reindex.txt", "2", System.Text.Encoding.Unicode);
                    }
                    else
                    {
                        return;
                    }
                }
                // With a backup or restore running, the app closes only if the termination prompt
                // returns true. The APPCLOSEMSG prompt is skipped on this path.
                if (bBackupIsRunning || bRestoreIsRunning)
                {
                    if (BackupRestoreTerminationMsg() == true)
                    {
                        ApplicationClose();
                    }
                }
                else
                {
                    string sShowMsg = "";
                    objUtil.ReadUserProfile(objGlobalOp.sLogPath + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "APPCLOSEMSG", ref sShowMsg);
                    // An APPCLOSEMSG of "1" skips the quit prompt.
                    if (sShowMsg.Trim() != "1")
                    {
                        //Code Lines to display application close confirmation UI message.
                        UserControls.MessageBoxForm objMsg = new UserControls.MessageBoxForm();
                        objMsg.SetMessage("Would you like to quit the application?", "YesNoCheckBox:Do not show this message again.");
                        System.Windows.Forms.DialogResult outMsgButton = objMsg.ShowDialog();
                        
                        // The checkbox state is saved whatever the answer, so ticking it and then
                        // choosing No still turns off the prompt for future closes.
                        string sValue = objMsg.IsChecked ? "1" : "0";
                        objUtil.WriteUserProfile(objGlobalOp.sLogPath + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "APPCLOSEMSG", sValue);
                        if (outMsgButton == System.Windows.Forms.DialogResult.No)
                        {
                            return;//Quit the application close function without closing the application.
                        }
                    }
                    ApplicationClose();
                }
            }
            catch (Exception ex)
            {
                Write_Trace("pic_Close_Click: " + ex.Message);
            }

        }
        /* function to display the backup/restore termination message, on accepting stop the 
        * operation and close the application.
        */
        ///If the Backup / restore is in progress, based on confirmation from user, BriveDor will cancel Backup / Restore operation and close the application.
        private bool BackupRestoreTerminationMsg()
        {
            try
            {
                System.Windows.Forms.DialogResult outMsgButton = UserControls.MessageBoxForm.Show("This action will stop the backup / restore operation which is currently in progress. Would you like to proceed?", "", UserControls.MessageBoxFormButtons.YesNo);
                if (outMsgButton == System.Windows.Forms.DialogResult.Yes)
                {
                    // Backup and restore are both stopped and ended on Yes, whichever of them was
                    // actually running.
                    StopBackupTransfer(true);
                    BackupEnd();
                    StopRestoreTransfer(true);
                    RestoreEnd();
                    return true;
                }
                return false;
            }
            catch (Exception Ex)
            {
                Write_Trace("BackupRestoreTerminationMsg: " + Ex.Message);
                // A failure returns false, so pic_Close_Click leaves the application open.
                return false;
            }
        }
        //*****************************************************************


        /* Function to load the form size and position from idriveidpwin.ini, 
         * if the form size and position is not set the form will be displayed in blow size and at center of the screen.
         * height - 635 width - 975
        */
        private void LoadFormSizePosition()
        {
            GlobalOperation objGlobalOp = new GlobalOperation();
            Util objUtil = new Util(objGlobalOp.sLogPath, objGlobalOp.sEXEPath);
            string strWidth = "", strHeight = "", strTop = "", strLeft = "", strMaxFlag = "";
            try
            {
                // When MainUIMAX is "1", the saved size is ignored and the window fills the
                // primary working area at (0,0), set at once: a height set alone runs the layout,
                // whose DoEvents makes Mono lose a width set after it. The bounds before
                // maximizing are kept for restoring later.
                objUtil.ReadUserProfile(objGlobalOp.sLogPath + IBCOMMON + "\\", IBWINIDRIVEINI, "NDPI", "MainUIMAX", ref strMaxFlag);
                // The width is read even when the maximized flag is set, but it is only used in
                // the branch that restores a saved size.
                objUtil.ReadUserProfile(objGlobalOp.sLogPath + IBCOMMON + "\\", IBWINIDRIVEINI, "NDPI", "MainUIWidth", ref strWidth);

                if (strMaxFlag == "1")
                {
                    this.pic_Maximize.Image = Backup.Properties.Resources.ide_ico_fitsize_nor;
                    this.m_prvFormPosition = this.Bounds;
                    this.Bounds = new Rectangle(Point.Empty, Screen.PrimaryScreen.WorkingArea.Size);
                    m_WindowMaximized = true;
                }
                else if ((strWidth != "" && strWidth != "0"))
                {
                    objUtil.ReadUserProfile(objGlobalOp.sLogPath + IBCOMMON + "\\", IBWINIDRIVEINI, "NDPI", "MainUIHeight", ref strHeight);
                    objUtil.ReadUserProfile(objGlobalOp.sLogPath + IBCOMMON + "\\", IBWINIDRIVEINI, "NDPI", "MainUILeft", ref strLeft);
                    objUtil.ReadUserProfile(objGlobalOp.sLogPath + IBCOMMON + "\\", IBWINIDRIVEINI, "NDPI", "MainUITop", ref strTop);

                    // Width, height and top go through Util.ConvertToType before Int32.Parse,
                    // while Left is parsed directly. A parse failure jumps to the catch, which
                    // only traces the error and keeps any values already assigned.
                    this.Width = Int32.Parse(Util.ConvertToType("int32", strWidth));
                    this.Height = Int32.Parse(Util.ConvertToType("int32", strHeight));
                    this.Left = Int32.Parse(strLeft);
                    this.Top = Int32.Parse(Util.ConvertToType("int32", strTop));
                    this.Cursor = Cursors.Default;
                }
                else
                {
                    //Changed - July - 2015, Locations of Controls and Window Eg:-1024 * 768 screen resolution
                    if (Screen.PrimaryScreen.WorkingArea.Height < 635)
                    {
                        this.Height = Screen.PrimaryScreen.WorkingArea.Height;
                    }
                    else
                    {
                        this.Height = 635;
                    }

                    if (Screen.PrimaryScreen.WorkingArea.Width < 975)
                    {
                        this.Width = Screen.PrimaryScreen.WorkingArea.Width;
                    }
                    else
                    {
                        this.Width = 975;
                    }
                    this.StartPosition = FormStartPosition.WindowsDefaultBounds;
                }
            }
            catch (Exception Ex)
            {
                objUtil.Write_Trace("LoadFormSizePosition: " + Ex.Message);
            }
        }
    }
}
