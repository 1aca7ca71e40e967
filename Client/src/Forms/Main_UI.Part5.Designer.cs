using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;

using Com.Elmera.Settings;
using Com.BriveDor.Factories;
using Com.BriveDor.Items;
using Com.BriveDor.Controls;
using Com.Elmera.Controls.ServerTabPackage;
using Com.BriveDor.Utilities;
using Com.Elmera.Utils;
using Com.Elmera.Controls;
using System.Drawing.Drawing2D;
using Com.BriveDor.Controls.UserTab;

namespace Client.Forms
{
	/// <summary>
	/// Main application class
	/// This class handles the tab pages: Backup, Restore, Sch(Scheduler), Log(LogViewer) and Server.
	/// </summary>
	public partial class Main_UI : Form
	{
        #region Major UI In Main_UI Class

        /// <summary>
        /// InitializeComponentPart5
        /// Adds the top level controls, sets the form properties and resumes layout.
        /// </summary>
        private void InitializeComponentPart5()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Main_UI));
			this.Controls.Add(this.pnl_BackupLocation);
            this.Controls.Add(this.pnl_LogFilter);
			this.Controls.Add(this.lblSearchPath);
			this.Controls.Add(this.pic_Back);
			this.Controls.Add(this.lbl_Header);
			this.Controls.Add(this.lbl_BlueStrip);
			this.Controls.Add(this.lbl_TabControlPatch);
            this.Controls.Add(this.lbl_VisualHelp);
            this.Controls.Add(this.pnl_Help);
            this.Controls.Add(this.pnl_Verificationprogress);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.pictSelectiveSync);
            this.Controls.Add(this.lblStorageSpace);
            this.Controls.Add(this.pic_BriveDorOnlineBackup);
            // Restore portable panel
            this.Controls.Add(pnl_RestorePortable);
            
            this.Controls.Add(lbl_Maximize);
            this.Controls.Add(pnl_SchBackup);

            this.Controls.Add(pict_VisualRest1);
            this.Controls.Add(pict_VisualBkp1);
            this.Controls.Add(pnl_RestoreIcons);
            this.Controls.Add(pnl_TrashIcons);
            this.Controls.Add(pict_VisualRest2);
            this.Controls.Add(this.pnl_SearchIcons);
            this.Controls.Add(pict_VisualBkp3);
            this.Controls.Add(pnl_MainUI_ProgRest);
            this.Controls.Add(pnl_Sync);
            this.Controls.Add(pict_VisualRest3);
            this.Controls.Add(pict_VisualBkp2);

            this.Controls.Add(pnl_BkpMainUI_Progress);
            this.Controls.Add(pic_RefreshTooltip);
            this.Controls.Add(pnl_NextSchTime);
            this.Controls.Add(pic_TopSeparator);
            this.Controls.Add(lbl_Quota);
            this.Controls.Add(pnl_Upgrade);
            this.Controls.Add(lbl_UserName);
            this.Controls.Add(pic_UsernameDownArrow);
            this.Controls.Add(lbl_Version);
            this.Controls.Add(pnl_TopRight);
            this.Controls.Add(this.SearchBar);
            this.Controls.Add(tab_MainTabCntrl);

            // 
            // Main_UI
            // 
            this.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.MinimumSize = new System.Drawing.Size(1012, 635);
            this.Name = "Main_UI";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Main_UI";
            this.Activated += new System.EventHandler(this.Main_UI_Activated);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.Shown += new System.EventHandler(this.Main_UI_Shown);
            this.Click += new System.EventHandler(this.Main_UI_Click);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Form1_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Main_UI_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Main_UI_MouseUp);
            this.Move += new System.EventHandler(this.Form1_Move);
            this.Resize += new System.EventHandler(this.Form1_Resize);

            pnl_TopRight.ResumeLayout(false);
            pnl_TopRight.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Close)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Maximize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Minimize)).EndInit();
            pnl_Upgrade.ResumeLayout(false);
            pnl_Upgrade.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Upgrade)).EndInit();
            pnl_NextSchTime.ResumeLayout(false);
            pnl_NextSchTime.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_TabSeparator2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_TabSeparator1)).EndInit();
            pnl_BkpMainUI_Progress.ResumeLayout(false);
            pnl_BkpMainUI_Progress.PerformLayout();

            BackupPauseStop.ResumeLayout(false);
            BackupPauseStop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictBackupPauseRes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictStopBackup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_ShowBkPrgs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_TabSeperator)).EndInit();
            Menu_Restore.ResumeLayout(false);
            Menu_Search.ResumeLayout(false);
            pnl_MainUI_ProgRest.ResumeLayout(false);
            pnl_MainUI_ProgRest.PerformLayout();
            RestorePauseStop.ResumeLayout(false);
            RestorePauseStop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictRestorePauseRes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictStopRestore)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_ShowRestPrgs1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).EndInit();
            Menu_Local.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pic_Back)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_TopSeparator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_UsernameDownArrow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Logo)).EndInit();
            splitContainer3.Panel1.ResumeLayout(false);
            splitContainer3.Panel1.PerformLayout();
            splitContainer3.Panel2.ResumeLayout(false);
            splitContainer3.ResumeLayout(false);
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).EndInit();
            panel2.ResumeLayout(false);
            panel2.PerformLayout();
            bufferedPanel1.ResumeLayout(false);
            bufferedPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pict_VisualBkp1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pict_VisualBkp3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pict_VisualBkp2)).EndInit();
            Menu_BkpSet.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictSelectiveSync)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictEditMPC)).EndInit();

            pnl_Help.ResumeLayout(false);
            pnl_Help.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictHelp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox29)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pict_VisualRest1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pict_VisualRest3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pict_VisualRest2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_RefreshTooltip)).EndInit();
            Menu_Resume.ResumeLayout(false);
            Menu_SchEnable.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox23)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox24)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_BriveDorOnlineBackup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox27)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox28)).EndInit();
            pnl_Verificationprogress.ResumeLayout(false);
            pnl_Verificationprogress.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox31)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox32)).EndInit();
            Menu_Restoreset.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            pnl_SchBackup.ResumeLayout(false);
            pnl_SchBackup.PerformLayout();
            pnl_StoppingSch.ResumeLayout(false);
            pnl_StoppingSch.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox30)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_SchStop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_QuotaAlert)).EndInit();

            pnl_LogFilter.ResumeLayout(false);
            pnl_LogFilter.PerformLayout();

            tab_MainTabCntrl.ResumeLayout(false);

            // Backup
            Backuptabpage.ResumeLayout(false);
            Backuptabpage.PerformLayout();
            pnl_MultelmeRaset.ResumeLayout(false);
            pnl_MultelmeRaset.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_BkpsetRemove)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_BkpsetAdd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_MultipleBkpset)).EndInit();
            pnl_SelectDrive.ResumeLayout(false);
            pnl_SelectDrive.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_SelectDrive)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictBackupNow)).EndInit();
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel1.PerformLayout();
            splitContainer1.Panel2.ResumeLayout(false);
            splitContainer1.Panel2.PerformLayout();
            splitContainer1.ResumeLayout(false);
            pnl_bkpset.ResumeLayout(false);
            pnl_bkpset.PerformLayout();
            pnl_bkpset_footer.ResumeLayout(false);
            pnl_bkpset_footer.PerformLayout();
            panelBackupProg.ResumeLayout(false);
            panelBackupProg.PerformLayout();
            pnl_BkpPrgsResumeStop.ResumeLayout(false);
            pnl_BkpPrgsResumeStop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictBkpPauseRes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictBkpstop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictBkpHide)).EndInit();
            pnl_BandwidthThrottle.ResumeLayout(false);
            pnl_BandwidthThrottle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_AutoPauseHelp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_BWHelp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sliderBandwidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_MultipleBackupset)).EndInit();

            // Restore
            Restoretabpage.ResumeLayout(false);
            Restoretabpage.PerformLayout();
            splitContainer2.Panel1.ResumeLayout(false);
            splitContainer2.Panel1.PerformLayout();
            splitContainer2.Panel2.ResumeLayout(false);
            splitContainer2.Panel2.PerformLayout();
            splitContainer2.ResumeLayout(false);
            Sch_LV_Restoreset_Ctrl.ResumeLayout(false);
            Sch_LV_Restoreset_Ctrl.PerformLayout();
            panelRestoreProg.ResumeLayout(false);
            panelRestoreProg.PerformLayout();
            pnl_PrgsResStopRest.ResumeLayout(false);
            pnl_PrgsResStopRest.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictReststop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictRestProgHide)).EndInit();
            pnl_VersionHistory.ResumeLayout(false);
            pnl_VersionHistory.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pict_CloseVerHistory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Processing)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictRestore)).EndInit();
            pnl_RestoreDestSelect.ResumeLayout(false);
            pnl_RestoreDestSelect.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_RestoreLocal)).EndInit();
            pnl_SearchPage.ResumeLayout(false);
            pnl_SearchPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictSearchPrev)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictSearchNext)).EndInit();
            pnl_OpMessage.ResumeLayout(false);
            pnl_OpMessage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_OnProcess)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_StopOperartion)).EndInit();

            // Schedule
            Schtabpage.ResumeLayout(false);
            Schtabpage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_VisHlpSch4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_VisHlpSch3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_VisHlpSch2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_VisHlpSch1)).EndInit();

            // Log
            Logtabpage.ResumeLayout(false);

            // Server
            Servertabpage.ResumeLayout(false);

            ((System.ComponentModel.ISupportInitialize)(this.pict_VisualSyncExp)).EndInit();
            pnl_BackupSyncSwitch.ResumeLayout(false);
            pnl_BackupSyncSwitch.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictSwichBtn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictBkpSyncBkgd)).EndInit();
            pnl_BriveDorSync.ResumeLayout(false);
            pnl_BriveDorSync.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_BriveDorSync)).EndInit();
            pnl_RestoreSch.ResumeLayout(false);
            pnl_RestoreSch.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_RestoreSch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox33)).EndInit();
            pnl_BackupLocation.ResumeLayout(false);
            pnl_BackupLocation.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_BackupLocationBrowse)).EndInit();
            pnl_RestorePortable.ResumeLayout(false);
            pnl_RestorePortable.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_RefreshPortable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_DeletePortable)).EndInit();

            // Restore res in Restore page
            pnl_RestoreIcons.ResumeLayout(false);
            pnl_RestoreIcons.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Snapshots)).EndInit();
            pnl_RestoreInnerIcons.ResumeLayout(false);
            pnl_RestoreInnerIcons.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1111)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictTreeViewShare)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();

            // Trash res in Restore page

            pnl_TrashIcons.ResumeLayout(false);
            pnl_TrashIcons.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Restore_Trash)).EndInit();

            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox17)).EndInit();

            // Search res in Restore page
            pnl_SearchIcons.ResumeLayout(false);
            pnl_SearchIcons.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Restore_Search)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictSearchShare)).EndInit();

            // Sync object in Restore page
            pnl_Sync.ResumeLayout(false);
            pnl_Sync.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_ArchiveCleanup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox10)).EndInit();
            bufferedPanel2.ResumeLayout(false);
            bufferedPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox18)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox19)).EndInit();
            bufferedPanel3.ResumeLayout(false);
            bufferedPanel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox20)).EndInit();
            bufferedPanel4.ResumeLayout(false);
            bufferedPanel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox21)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox22)).EndInit();
            bufferedPanel5.ResumeLayout(false);
            bufferedPanel5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox16)).EndInit();
            bufferedPanel6.ResumeLayout(false);
            bufferedPanel6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox25)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox26)).EndInit();

            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
