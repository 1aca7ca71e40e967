/*
 * Turns backup state kept in profile INI files and the schedule data file under LOCALPATH +
 * IBCOMMON into tray status text, one-time failure alerts and tray menu states, and launches or
 * focuses the main GUI. BackupNotificaiton is the central path: it reads the shared counters,
 * picks the login user, has GetImmediateSchedulerData fill the shared schedule fields
 * (sSchedulerDateTime, sSmallDate, sBackupsetname), and then asks CheckforSchduleBackupStatus
 * whether a schedule is running. That check replaces the shared objUtil field with a new Util on
 * each call and keeps a two-minute timer in dtPrvStatus and sDTPrvStatus across calls.
 * mnuTray_Opening re-reads the same keys each time the menu opens, so menu state always reflects
 * the files at that moment. Most methods catch every exception, write it to the trace and return
 * an empty or false fallback.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using System.Resources;
using System.Globalization;

using BackupTray.ControlPanel;

using IDComponent.Scheduler;
using IDComponent.ConfigurationManager;
using IDComponent.Utility;
using IDComponent.AppResource;

namespace BackupTray
{
    public partial class Preferences : System.Windows.Forms.Form
    {
        #region "--Backup Notification--"

        /// <summary>
        /// Returns text such as "Files backed up 2 hour(s) 5 minute(s) ago". It is built from two
        /// keys in the shared (not per-user) INI that are suffixed with the user name. It returns
        /// an empty string when the monitor value is blank, has too few fields, or any parse or
        /// DateTime construction throws.
        /// </summary>
        private string GetLastBackup(string strUserName)
        {
            string strDT = "";
            string[] strLastBackupDateTime = null;
            string strCunrBackupStatus = "";
            DateTime tDateNTimeLstBkup;
            string strlastBackup = "";
            TimeSpan tlastBakupDt;
            string strtime = "";
            try
            {
                strlastBackup = string.Empty;
                strCunrBackupStatus = string.Empty;
                objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "LastBackupMonitor-" + strUserName, ref strDT);
                if (strDT.Trim() != "")
                {
                    // Field order after the split is month/day/year/hour/minute/second. The
                    // constructor below reads index 2 as the year, 0 as the month and 1 as the
                    // day.
                    strLastBackupDateTime = strDT.Split(new char[] { '/' });
                    if (strLastBackupDateTime.Length >= 5)
                    {
                        // DateTime's constructor throws on out-of-range parts, such as month 13 or
                        // hour 24. The catch below turns that into an empty result.
                        tDateNTimeLstBkup = new DateTime(int.Parse(Util.ConvertToType("Int32", strLastBackupDateTime[2])), int.Parse(Util.ConvertToType("Int32", strLastBackupDateTime[0])), int.Parse(Util.ConvertToType("Int32", strLastBackupDateTime[1])), int.Parse(Util.ConvertToType("Int32", strLastBackupDateTime[3])), int.Parse(Util.ConvertToType("Int32", strLastBackupDateTime[4])), int.Parse(Util.ConvertToType("Int32", strLastBackupDateTime[5])));
                        // The age is measured against local Now. A stored time in the future gives
                        // a negative span, every component test below fails, and strtime stays
                        // empty.
                        tlastBakupDt = DateTime.Now.Subtract(tDateNTimeLstBkup);
                        strtime = string.Empty;
                        // Only the largest non-zero unit and the next one are shown, and the
                        // second only when it is non-zero. For example, 1 day 3 hours 20 minutes
                        // gives "1 day(s) 3 hour(s)", and 5 minutes 0 seconds gives "5 minute(s)".
                        // An age under one second leaves strtime empty.
                        if (tlastBakupDt.Days > 0)
                        {
                            strtime = string.Format("{0} day(s)", tlastBakupDt.Days.ToString());
                            if (tlastBakupDt.Hours > 0)
                            {
                                strtime += string.Format(" {0} hour(s)", tlastBakupDt.Hours.ToString());
                            }
                        }
                        else if (tlastBakupDt.Hours > 0)
                        {
                            strtime = string.Format("{0} hour(s)", tlastBakupDt.Hours.ToString());
                            if (tlastBakupDt.Minutes > 0)
                            {
                                strtime += string.Format(" {0} minute(s)", tlastBakupDt.Minutes.ToString());
                            }
                        }
                        else if (tlastBakupDt.Minutes > 0)
                        {
                            strtime = string.Format("{0} minute(s)", tlastBakupDt.Minutes.ToString());
                            if (tlastBakupDt.Seconds > 0)
                            {
                                strtime += string.Format(" {0} second(s)", tlastBakupDt.Seconds.ToString());
                            }
                        }
                        else if (tlastBakupDt.Seconds > 0)
                        {
                            strtime = string.Format("{0} second(s)", tlastBakupDt.Seconds.ToString());
                        }
                        // "1" when that backup succeeded (the engine writes both values).
                        objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "LastBackupStatus-" + strUserName, ref strCunrBackupStatus);
                        // Any status other than exactly "1", including an empty or missing value,
                        // takes the "no backup attempt" wording.
                        if (strCunrBackupStatus.Equals("1"))
                        {
                            strlastBackup = string.Format("Files backed up {0} ago", strtime);
                        }
                        else
                        {
                            strlastBackup = string.Format("There is no backup attempt since {0}", strtime);
                        }
                    }
                }
                return strlastBackup;
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.GetLastBackup: " + ex.Message);
                return "";
            }
        }

        /// <summary>
        /// Returns true only while the "status" tag of the schedule XML file is "1", meaning a
        /// scheduled job is running. A "2" returns false but drives a timer that resets the file to
        /// "0" after two minutes. Any other value returns false.
        /// </summary>
        private bool CheckforSchduleBackupStatus()
        {
            string strSchStatus = "";
            try
            {
                // Replaces the shared objUtil field on every call, so every other method that uses
                // objUtil afterwards works with this fresh instance.
                objUtil = new Util(LOCALPATH, FILEPATHNAME);
                strSchStatus = objUtil.CustomXMLReadTagValue(LOCALPATH + "\\" + IBCOMMON + "\\", SCHDATAFILE, "status");
                // StripNull and Trim run before the comparison, so padded or null-terminated tag
                // text still matches "1" or "2".
                if (Util.StripNull(strSchStatus, false).Trim() == "1")
                {
                    // Restamping on each running poll means a later "2" is timed from the last
                    // moment "1" was seen, not from when "2" first appeared.
                    dtPrvStatus = DateTime.Now;
                    return true;
                }
                else if (Util.StripNull(strSchStatus, false).Trim() == "2")
                {
                    // sDTPrvStatus is empty only until the first "2" is seen. It is never cleared
                    // here, so later "2" periods are timed from dtPrvStatus as last set by a "1"
                    // poll or a reset.
                    if (sDTPrvStatus == "")
                    {
                        dtPrvStatus = DateTime.Now;
                        sDTPrvStatus = System.DateTime.Now.ToString();
                    }
                    TimeSpan tTotMin = System.DateTime.Now.Subtract(dtPrvStatus);
                    // Status "2" is rewritten to "0" once two minutes have passed.
                    if (tTotMin.TotalMinutes >= 2)
                    {
                        objUtil.ChangeSchFileData("0", string.Empty);
                        // Restarting the timer makes a "2" that reappears wait another full two
                        // minutes before being reset again.
                        dtPrvStatus = DateTime.Now;
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.CheckforSchduleBackupStatus: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Builds a one-time notification message from the per-user server INI. Notify_Err must be
        /// "1", SchAlert must be non-zero, and DateFailed (yyyyMMdd) must be at least NoofDays old.
        /// Once a message is produced, Notify_Err, DateFailed and Notifymsg are cleared, so the
        /// same failure is reported once. If the age is below the threshold, nothing is cleared and
        /// a later call can still report it.
        /// </summary>
        private string CheckforBackupError(string strErrUserName)
        {
            string strlstErr = "";
            string strSchDateTime = "";
            DateTime objdate;
            int inNoofDays = 0;
            string ErrMsg = "";
            string strWithUserName = "";
            string strNotify = "";
            string strAlertStatus = string.Empty;
            try
            {
                strWithUserName = strErrUserName;
                // The threshold is always between 1 and 30 days, because
                // ReadNoofDaysforNotification clamps it and falls back to 7.
                inNoofDays = ReadNoofDaysforNotification(strErrUserName);
                objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + "\\" + strWithUserName + "\\", IBWINSERVERINI, ELMERAIDRIVE, "Notify_Err", ref strlstErr);

                if (Util.StripNull(strlstErr, false).Trim() == "1")
                {
                    objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + "\\" + strWithUserName.Trim() + "\\", IBWINSERVERINI, ELMERAIDRIVE, "SchAlert", ref strAlertStatus);
                    // With alerts switched off, the pending failure is discarded rather than
                    // postponed. The three keys are cleared and nothing is shown.
                    if (string.IsNullOrEmpty(strAlertStatus) || strAlertStatus == "0")
                    {
                        objUtil.WriteUserServerProfile("Notify_Err", "0", strErrUserName);
                        objUtil.WriteUserServerProfile("DateFailed", "", strErrUserName);
                        objUtil.WriteUserServerProfile("Notifymsg", "", strErrUserName);
                        return string.Empty;
                    }

                    objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + "\\" + strWithUserName + "\\", IBWINSERVERINI, ELMERAIDRIVE, "DateFailed", ref strSchDateTime);
                    // The date must be exactly eight characters: Substring(0,4) is the year, (4,2)
                    // the month and (6,2) the day. Any other length leaves the flags untouched and
                    // returns an empty string.
                    if (strSchDateTime.Trim() != "" && strSchDateTime.Length == 8)
                    {
                        objdate = new DateTime(int.Parse(Util.ConvertToType("Int32", strSchDateTime.Substring(0, 4))), int.Parse(Util.ConvertToType("Int32", strSchDateTime.Substring(4, 2))), int.Parse(Util.ConvertToType("Int32", strSchDateTime.Substring(6, 2))));
                        // The age is measured from midnight of the failure date and truncated by
                        // the int cast. With a 7-day threshold, 7.4 days passes (7 >= 7), while
                        // 6.9 days gives 6 and waits for a later call.
                        TimeSpan tTotDays = DateTime.Now.Subtract(objdate);
                        if ((int)tTotDays.TotalDays >= inNoofDays)
                        {
                            // A failure older than 99 days is dropped silently. DateFailed becomes
                            // "0" instead of "", no message is built, and execution falls through
                            // to return an empty string.
                            if (tTotDays.TotalDays > 99)
                            {
                                objUtil.WriteUserServerProfile("Notify_Err", "0", strErrUserName);
                                objUtil.WriteUserServerProfile("DateFailed", "0", strErrUserName);
                            }
                            else
                            {
                                string strAccStatus = string.Empty;

                                // The account state takes precedence over the stored reason: "C"
                                // and "E" produce their own messages and Notifymsg is not read at
                                // all.
                                objUtil.CheckForCancelAccount(strWithUserName, "", ref strAccStatus);
                                if (strAccStatus == "C")
                                {
                                    ErrMsg = "Your account has been cancelled.";
                                }
                                else if (strAccStatus == "E")
                                {
                                    ErrMsg = "Your account has been expired.";
                                }
                                else
                                {
                                    objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + "\\" + strWithUserName + "\\", IBWINSERVERINI, ELMERAIDRIVE, "Notifymsg", ref strNotify);
                                    if (strNotify != "")
                                    {
                                        // Reason codes are compared upper-cased. NOBACUPSETDATA_
                                        // is matched anywhere in the text, so any suffix after it
                                        // still matches. An unrecognised code leaves ErrMsg empty,
                                        // yet the flags below are still cleared and an empty
                                        // string is returned.
                                        if (strNotify.ToUpper() == "MISSEDBACKUP")
                                        {
                                            // Math.Round is used for display while the threshold
                                            // above truncates. A 7.6-day gap passes as 7 but is
                                            // shown as "8 day(s)".
                                            ErrMsg = "The scheduled backup has not taken place for the past " + Math.Round(tTotDays.TotalDays, 0).ToString() + " day(s).\n\nThe most common reason for a scheduled backup not to take place is that the computer is shut down at the time of schedule.\n\nFor assistance, send the error report";
                                        }
                                        else if (strNotify.ToUpper() == "NOSCHEDULEJOB")
                                        {
                                            ErrMsg = "You have not scheduled any backups. To protect your data automatically, we recommend you to schedule your important files / folders backup.\n\nFor assistance, send the error report";
                                        }
                                        else if (strNotify.ToUpper().IndexOf("NOBACUPSETDATA_") > -1)
                                        {
                                            ErrMsg = "The scheduled backup has not taken place for the past " + Math.Round(tTotDays.TotalDays, 0).ToString() + " day(s). \n\nDescription: There are no files to backup. Verify logs for more details.\n\nFor assistance, send the error report";
                                        }
                                        else if (strNotify.ToUpper() == "LOGINFAILED_CANCEL")
                                        {
                                            ErrMsg = "The scheduled backup has failed. Reason: Your account has been cancelled.";
                                        }
                                        else if (strNotify.ToUpper() == "LOGINFAILED_MAINTENANCE")
                                        {
                                            ErrMsg = "The scheduled backup has failed. Reason: Your account is under maintenance.";
                                        }
                                        else if (strNotify.ToUpper() == "LOGINFAILED_EXPIRE")
                                        {
                                            ErrMsg = "The scheduled backup has failed. Reason: Your account has been expired.";
                                        }
                                    }
                                    else
                                    {
                                        ErrMsg = "The scheduled backup has not taken place for the past " + Math.Round(tTotDays.TotalDays, 0).ToString() + " day(s).\n\nFor assistance, send the error report";
                                    }
                                }

                                // Clearing happens only after the message is composed, so a
                                // failure is reported exactly once per DateFailed entry.
                                objUtil.WriteUserServerProfile("Notify_Err", "0", strErrUserName);
                                objUtil.WriteUserServerProfile("DateFailed", "", strErrUserName);
                                objUtil.WriteUserServerProfile("Notifymsg", "", strErrUserName);
                                return ErrMsg;
                            }
                        }
                    }
                }
                return "";
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.CheckforBackupError: " + ex.Message);
                return "";
            }
        }

        /// <summary>
        /// Reads the per-user NoofDays notification threshold and keeps it within 1..30. Blank
        /// gives 7, above 30 gives 30, and below 1 gives 7, so "45" becomes 30 and "0" or "-3"
        /// become 7. Any exception, including a failed parse, also returns 7.
        /// </summary>
        private int ReadNoofDaysforNotification(string strUserName)
        {
            // Starting from "0" means that, if the read leaves the value untouched, the below-1
            // rule turns it into 7.
            string strNoofdays = "0";
            try
            {
                objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + "\\" + strUserName + "\\", IBWINSERVERINI, ELMERAIDRIVE, "NoofDays", ref strNoofdays);
                if (strNoofdays.Trim() == "")
                {
                    strNoofdays = "7";
                }
                if (int.Parse(Util.ConvertToType("Int32", strNoofdays)) > 30)
                {
                    strNoofdays = "30";
                }
                else if (int.Parse(Util.ConvertToType("Int32", strNoofdays)) < 1)
                {
                    strNoofdays = "7";
                }
                return int.Parse(Util.ConvertToType("Int32", strNoofdays));
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.ReadNoofDaysforNotification: " + ex.Message);
                return 7;
            }
        }

        /// <summary>
        /// Returns nothing. When ibwincurjobname.txt exists with non-blank content and CURRBACC in
        /// the shared INI is non-empty, it deletes that file. If the first delete throws, it waits
        /// and retries with Util.Delete.
        /// </summary>
        private void GetBackupSatus()
        {
            string strFirstBit = "";
            string strCUFBackupStatus = "";
            try
            {
                if (File.Exists(LOCALPATH + IBCOMMON + "\\ibwincurjobname.txt"))
                {
                    objUtil.Read_File(LOCALPATH + IBCOMMON + "\\", "ibwincurjobname.txt", ref strFirstBit);
                    if (strFirstBit.Trim() != "")
                    {
                        objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "CURRBACC", ref strCUFBackupStatus);
                        if (strCUFBackupStatus != "")
                        {
                            // Thread.Sleep takes milliseconds, so this pause is only two
                            // milliseconds, unlike the two-second wait in the retry below.
                            Thread.Sleep(2);
                            // Existence is checked again because the file may have been removed
                            // during the pause.
                            if (File.Exists(LOCALPATH + IBCOMMON + "\\ibwincurjobname.txt"))
                            {
                                try
                                {
                                    Util.DeleteFileEx(LOCALPATH + IBCOMMON + "\\ibwincurjobname.txt");
                                }
                                catch
                                {
                                    // A failed first delete is retried once after two seconds. Any
                                    // exception from the retry reaches the outer catch and is only
                                    // traced.
                                    Thread.Sleep(2000);
                                    Util.Delete(false, LOCALPATH + "\\" + IBCOMMON + "\\ibwincurjobname.txt");
                                }
                            }
                            Thread.Sleep(2);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.GetBackupSatus: " + ex.Message);
            }
        }

        /// <summary>
        /// Fills the shared fields sSchedulerDateTime, sSmallDate, sBackupsetname and sDesktopName
        /// through ref arguments, and discards the found flag. Nothing is reset here, so on an
        /// exception BackupNotificaiton works with whatever those fields held before.
        /// </summary>
        private void GetImmediateSchedulerData(string strSchUserName)
        {
            bool bfound = false;
            try
            {
                Scheduler objScheduler = new Scheduler(LOCALPATH);
                objScheduler.GetImmediateSchedulerData(strSchUserName, objUtil, IBCOMMON, ref sSchedulerDateTime, ref sSmallDate, ref sBackupsetname, ref sDesktopName, ref bfound);
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.GetImmediateSchedulerData: " + ex.Message);
            }
        }

        /// <summary>
        /// Subclasses this form's window by swapping its window procedure for a native pointer to
        /// the newWndProc delegate. The previous procedure is kept in lpPrevWndProc so pUnHook can
        /// put it back. The delegate is held in a field, so the garbage collector keeps it alive
        /// while native code holds the pointer.
        /// </summary>
        private void pHook()
        {
            try
            {
                int lpWndProc;
                lpWndProc = System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(newWndProc).ToInt32();
                lpPrevWndProc = SetWindowLong(this.Handle, GWL_WNDPROC, lpWndProc);
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.pHook: " + ex.Message);
            }
        }

        private void pUnHook()
        {
            try
            {
                // Restores the procedure that pHook saved. It only makes sense after pHook has
                // run, since otherwise lpPrevWndProc holds its default value.
                SetWindowLong(this.Handle, GWL_WNDPROC, lpPrevWndProc);
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.pUnHook: " + ex.Message);
            }
        }

        /// <summary>
        /// Opens the progress window only when the flag is true. A false argument, as passed by the
        /// mouse-move handler, does nothing.
        /// </summary>
        private void notifyIconTray_Progress(bool bShowBalloon)
        {
            try
            {
                if (bShowBalloon == true)
                {
                    ShowSchProgress();
                }
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.notifyIconTray_Progress: " + ex.Message);
            }
        }

        private void notifyIconTray_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                notifyIconTray_Progress(false);
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.notifyIconTray_MouseMove: " + ex.Message);
            }
        }

        /// <summary>
        /// Brings the progress window to the front unless SchBackupMode is "service" in any letter
        /// case. In that mode the method returns without showing anything. A null frmProgress also
        /// leaves the method without effect.
        /// </summary>
        private void ShowSchProgress()
        {
            try
            {
                string strBackupMode = string.Empty;

                objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "SchBackupMode", ref strBackupMode);
                if (!string.IsNullOrEmpty(strBackupMode) && strBackupMode.ToLower() == "service")
                {
                    return;
                }

                if (frmProgress != null)
                {
                    string strsync_Status = string.Empty;
                    objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + "\\" + sUserName + "\\", IBWINSERVERINI, "Sync", "SyncEnabled", ref strsync_Status);
                    // Callers may be on a non-UI thread, so the form calls are marshalled to its
                    // owning thread with Invoke when required.
                    if (frmProgress.InvokeRequired)
                    {
                        frmProgress.Invoke(new MethodInvoker(delegate
                        {
                            bShowBallon = false;
                            frmProgress.Show();
                            // ShowWindow command 1 is SW_SHOWNORMAL, which restores a minimised
                            // window before SetForegroundWindow activates it.
                            ShowWindow(frmProgress.Handle.ToInt32(), 1);
                            SetForegroundWindow(frmProgress.Handle.ToInt32());
                        }));
                    }
                    else
                    {
                        bShowBallon = false;
                        frmProgress.Show();
                        ShowWindow(frmProgress.Handle.ToInt32(), 1);
                        SetForegroundWindow(frmProgress.Handle.ToInt32());
                    }
                }
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.ShowSchProgress: " + ex.Message);
            }
        }

        private void notifyIconTray_BalloonTipClicked(object sender, EventArgs e)
        {
            try
            {
                // The progress window opens when the tip text holds this phrase anywhere.
                if (notifyIconTray.BalloonTipText.IndexOf("Click here for details") >= 0)
                    ShowSchProgress();
                // The visibility flag is cleared on every click, whether or not the progress
                // window was opened.
                bBallonVisible = false;
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.notifyIconTray_BalloonTipClicked: " + ex.Message);
            }
        }

        /// <summary>
        /// Fills the four file counters and the next-transfer text for the status display, and
        /// returns true. Counters come from CONSIDERCNT, SYNCCNT, ERRORCNT and BACKEDUPCNT in the
        /// shared INI. The schedule text is built from the shared scheduler fields and then
        /// overridden when a schedule is running or paused. On any exception every out value is
        /// zeroed, the text is emptied and false is returned.
        /// </summary>
        public bool BackupNotificaiton(bool bUseCurrentLoginUser, out long nTotCnt, out long nTotSyncCnt, out long nTotErrCnt, out long nTotBkdCnt, out string strNextTransferTime)
        {
            string strLoginUser = "";
            string strPWD = "";
            string strBackupType = "";
            string strUptlTime = "";
            string strNextBackupStatus = "";
            strBackupType = string.Empty;
            try
            {
                // All out parameters are set first, and the catch sets them again, so they are
                // definitely assigned on every path as C# requires.
                nTotCnt = 0;
                nTotSyncCnt = 0;
                nTotErrCnt = 0;
                nTotBkdCnt = 0;
                strNextTransferTime = "";
                strUptlTime = "";

                // An empty value yields 0. A non-numeric value throws in long.Parse, which sends
                // the whole call to the catch, so all counters become 0 and the method returns
                // false.
                objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "CONSIDERCNT", ref strUptlTime);
                if (strUptlTime != "")
                {
                    nTotCnt = long.Parse(Util.ConvertToType("Int64", strUptlTime));
                }
                else
                {
                    nTotCnt = 0;
                }
                strUptlTime = "";
                objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "SYNCCNT", ref strUptlTime);
                if (strUptlTime != "")
                {
                    nTotSyncCnt = long.Parse(Util.ConvertToType("Int64", strUptlTime));
                }
                else
                {
                    nTotSyncCnt = 0;
                }
                strUptlTime = "";
                objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "ERRORCNT", ref strUptlTime);
                if (strUptlTime == "")
                {
                    nTotErrCnt = 0;
                }
                if (strUptlTime != "")
                {
                    nTotErrCnt = long.Parse(Util.ConvertToType("Int64", strUptlTime));
                }
                strUptlTime = "";
                objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "BACKEDUPCNT", ref strUptlTime);
                if (strUptlTime != "")
                {
                    nTotBkdCnt = long.Parse(Util.ConvertToType("Int64", strUptlTime));
                }
                else
                {
                    nTotBkdCnt = 0;
                }
                // When bUseCurrentLoginUser is true, CURRBACC is skipped, strLoginUser stays empty
                // and the check below falls back to UserName. A CURRBACC of "0" also falls back.
                if (bUseCurrentLoginUser == false)
                    objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "CURRBACC", ref strLoginUser);
                if (string.IsNullOrEmpty(strLoginUser) || strLoginUser.Trim() == "0")
                {
                    objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "UserName", ref strLoginUser);
                }
                objUtil.Read_File(LOCALPATH + IBCOMMON + "\\" + strLoginUser.Trim() + "\\", strLoginUser.Trim() + ".txt", ref strPWD);
                strPWD = Util.DecryptPwd(strPWD);
                // This must run before the sBackupsetname test below, because it refreshes that
                // field together with sSchedulerDateTime and sSmallDate.
                GetImmediateSchedulerData(strLoginUser);
                // The comparison is case-insensitive. It chooses "restore" or "backup" for every
                // message below and sets the matching caption on the status form.
                if (this.sBackupsetname.ToLower() == RESTORE_SET.ToLower())
                {
                    strBackupType = "restore";
                    frmStatusNotify.SetSyncCaption("Files already present in the restore location: ");
                }
                else
                {
                    strBackupType = "backup";
                    frmStatusNotify.SetSyncCaption("Files already present in your account: ");
                }
                // "000000010000" is the value treated below as an immediate start, and
                // "000000000000", an empty schedule time or an empty user fall to the no-jobs
                // wording. A non-empty schedule whose sSmallDate is shorter than 12 characters
                // leaves the status text empty.
                if (sSchedulerDateTime != "" && sSmallDate != "000000010000" && sSmallDate != "000000000000" && strLoginUser != "")
                {
                    if (sSmallDate.Length >= 12)
                    {
                        try
                        {
                            // The stored time must match "MM-dd-yyyy H:mm:ss" exactly under the
                            // invariant culture, and it is redisplayed in the current culture. If
                            // parsing fails, the raw string is shown instead.
                            strNextBackupStatus = "Your next scheduled " + strBackupType + " will start on " + DateTime.ParseExact(sSchedulerDateTime, "MM-dd-yyyy H:mm:ss", CultureInfo.InvariantCulture).ToString();
                        }
                        catch
                        {
                            strNextBackupStatus = "Your next scheduled " + strBackupType + " will start on " + sSchedulerDateTime;
                        }
                    }
                }
                else
                {
                    // strNextTrfValue is updated only on this branch. When a schedule exists it
                    // keeps its earlier value.
                    strNextTrfValue = sSchedulerDateTime;
                    if (sSmallDate == "000000010000")
                    {
                        strNextBackupStatus = "Next " + strBackupType + " operation will start immediately";
                    }
                    else
                    {
                        strNextBackupStatus = "Your next scheduled event: There are no scheduled jobs.";
                    }
                }
                // While a schedule is running, the text becomes "in progress" only if the job
                // belongs to this login user. A PAUSEBACKUP_SCH of "1" then overrides even that.
                // Any exception in this block is swallowed, leaving the text built above.
                if (CheckforSchduleBackupStatus())
                {
                    try
                    {
                        if (frm_ManageSch == null)
                            frm_ManageSch = new ManageScheduler();
                        frm_ManageSch.ManageSch.ReadSchData(false, false);
                        if (frm_ManageSch.ManageSch.IsSchForCurrentUser(strLoginUser))
                        {
                            strNextBackupStatus = "The scheduled job is in progress.";
                        }
                        string pauseBackup = string.Empty;
                        objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "PAUSEBACKUP_SCH", ref pauseBackup);
                        if (pauseBackup == "1")
                        {
                            strNextBackupStatus = "Backup: Paused";
                        }
                    }
                    catch
                    {
                    }
                }
                else
                {
                    // With no schedule running, a visible progress window is hidden on its own
                    // thread.
                    if (frmProgress.InvokeRequired)
                    {
                        frmProgress.Invoke(new MethodInvoker(delegate
                        {
                            if (frmProgress.Visible)
                            {
                                frmProgress.Hide();
                            }
                        }));
                    }
                    else
                    {
                        if (frmProgress.Visible)
                        {
                            frmProgress.Hide();
                        }
                    }
                }

                // The status text chosen above is handed back through the out parameter before
                // returning true.
                strNextTransferTime = strNextBackupStatus;
                return true;
            }
            catch (Exception ex)
            {
                nTotCnt = 0;
                nTotSyncCnt = 0;
                nTotErrCnt = 0;
                nTotBkdCnt = 0;
                strNextTransferTime = "";
                objUtil.Write_Trace("Error in Preferences.BackupNotificaiton: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Decides whether a quota message may be shown for the user's PLAN, compared trimmed and
        /// case-insensitively. BUSINESS, Paid and Unpaid always allow it, and Personal allows it
        /// only when the quota is not exceeded. An unknown or empty plan returns false.
        /// </summary>
        private bool getQuotaExceedMessageStatus(string strUsrName, bool bQuotaExceeded)
        {
            string strplantype = "";
            bool bAllow = false;
            try
            {
                objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + "\\" + strUsrName.Trim() + "\\", IBWINSERVERINI, ELMERAIDRIVE, "PLAN", ref strplantype);
                if (strplantype.Trim().ToLower() == "BUSINESS".ToLower())
                {
                    bAllow = true;
                }
                else if (strplantype.Trim().ToLower() == "Personal".ToLower() || strplantype.Trim().ToLower() == "Paid".ToLower())
                {
                    if (bQuotaExceeded == false)
                    {
                        bAllow = true;
                    }
                    else if (strplantype.Trim().ToLower() == "Paid".ToLower())
                    {
                        if (bQuotaExceeded == true)
                        {
                            bAllow = true;
                        }
                    }
                }
                if (strplantype.Trim().ToLower() == "Unpaid".ToLower())
                {
                    bAllow = true;
                }
                return bAllow;
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.getQuotaExceedMessageStatus: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// No try block here; LaunchBriveDor catches and traces its own exceptions.
        /// </summary>
        private void notifyIconTray_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            LaunchBriveDor();
        }
        #endregion

        #region "-- Launch BriveDor Application --"

        /// <summary>
        /// Starts the GUI executable or brings its window forward. Nothing happens while
        /// MAINUI_LOADING is "1", which avoids a second launch during loading. The window is looked
        /// up by the title in strPortable. If it is not found or the process is not running, the
        /// executable in FILEPATHNAME is started, provided it exists, and the load-complete markers
        /// are reset to false.
        /// </summary>
        private void LaunchBriveDor()
        {
            string strStatus = string.Empty;
            int hwnd = 0;
            try
            {
                objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "MAINUI_LOADING", ref strStatus);
                if (strStatus == "1")
                {
                    return;
                }
                hwnd = FindWindow(null, strPortable);
                // Both conditions must hold to reuse the window. A window with that title but no
                // running executable still triggers a new launch.
                if (hwnd == 0 || !Util.IsExeRunning(BRIVEDOR_GUI_EXE_NAME, false))
                {
                    if (File.Exists(FILEPATHNAME + BRIVEDOR_GUI_EXE_NAME))
                    {
                        Process.Start(FILEPATHNAME + BRIVEDOR_GUI_EXE_NAME);
                        // The load-complete flag in the INI and in the field both go to false on
                        // launch, to be set again when the GUI reports completion.
                        objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "WM_MAINUI_LOADCOMPLETE", "0");
                        m_MainUILoadComplete = false;
                    }
                }
                else
                {
                    ShowWindow(hwnd, 1);
                    SetForegroundWindow(hwnd);
                }
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.LaunchBriveDor: " + ex.Message);
            }
        }

        /// <summary>
        /// Overwrites the first two characters of a UTF-16 file under LOCALPATH + IBCOMMON with
        /// sBitInfo and keeps the rest. For example, content "10rest" with sBitInfo "2" becomes
        /// "2rest". A missing or empty file gets sBitInfo followed by CRLF. It returns true after
        /// writing and false on any exception, without tracing.
        /// </summary>
        private bool WriteFirstBit(string sFileName, string sBitInfo)
        {
            string sRemString = "";
            string sAppend = "";
            FileStream fs = null;
            byte[] str = null;
            try
            {
                if (File.Exists(LOCALPATH + IBCOMMON + "\\" + sFileName))
                {
                    // Opened with FileShare.ReadWrite so the read succeeds even while another
                    // process holds the file open.
                    fs = File.Open(LOCALPATH + IBCOMMON + "\\" + sFileName, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite);
                    BinaryReader objread = new BinaryReader(fs);
                    str = objread.ReadBytes((int)fs.Length);
                    if (str.Length > 0)
                    {
                        sRemString = Encoding.Unicode.GetString(str);
                    }
                    // A file that exists but decodes to nothing is treated like a missing file,
                    // and CRLF is added.
                    if (sRemString == "")
                    {
                        sBitInfo = sBitInfo + "\r\n";
                    }
                    if (fs != null)
                    {
                        fs.Close();
                        fs.Dispose();
                    }
                }
                else
                {
                    sBitInfo = sBitInfo + "\r\n";
                }
                // If the file is missing or empty, sRemString is empty and only the new value is
                // written. Content of two characters or fewer is replaced by the
                // new value alone.
                sAppend = sBitInfo + (sRemString.Length > 2 ? sRemString.Substring(2) : "");
                objUtil.WriteFile(LOCALPATH + "\\" + IBCOMMON + "\\", sFileName, sAppend, Encoding.Unicode);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Rebuilds the tray menu state from the INI and schedule files each time the menu opens.
        /// Later blocks override earlier ones: mnuManageAllSchJob is set by the disable-all flag
        /// and then again by the schedule file contents, and mnuDisableBackupSch.Enabled is set
        /// from the login check and then again by the first schedule bit. Reordering these blocks
        /// changes the final state.
        /// </summary>
        private void mnuTray_Opening(object sender, CancelEventArgs e)
        {
            string strCDPStatus = "";
            try
            {
                // While a schedule runs, stop, pause and view-progress are enabled. For the PRO
                // install type, pause is then disabled when dt_struct.dwData is 2, or when the
                // background executable is not running and the current set is the restore set.
                if (CheckforSchduleBackupStatus())
                {
                    mnuStopSchBackup.Enabled = true;
                    mnuPauseBackup.Enabled = true;
                    mnu_ViewProgress.Enabled = true;
                    if (IDRIVEAPPLICATION == (int)INSTALLTYPE.PRO)
                    {
                        if (((int)dt_struct.dwData) == 2)
                        {
                            mnuPauseBackup.Enabled = false;
                        }
                        else if (!Util.IsExeRunning(ResourceDictionary.Resources.GetResource("BackgroundExe"), false))
                        {
                            if (objUtil.GetCurrentScheduledBackupSetName().ToLower().Equals(RESTORE_SET.ToLower()))
                            {
                                mnuPauseBackup.Enabled = false;
                            }
                            else
                            {
                                mnuPauseBackup.Enabled = true;
                            }
                        }
                    }
                    // The pause item's text and image follow PAUSEBACKUP_SCH in both branches.
                    // When no schedule runs, the item still shows the right wording but is
                    // disabled.
                    objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "PAUSEBACKUP_SCH", ref strCDPStatus);
                    if (strCDPStatus == "1")
                    {
                        mnuPauseBackup.Image = (Image)resourceManager.GetObject(ResourceDictionary.Resources.GetResource("IMG_TRAYMNU_RESUME"));
                        mnuPauseBackup.Text = "Resume the scheduled backup";
                    }
                    else
                    {
                        mnuPauseBackup.Image = (Image)resourceManager.GetObject(ResourceDictionary.Resources.GetResource("IMG_TRAYMNU_PAUSE"));
                        mnuPauseBackup.Text = "Pause the scheduled backup";
                    }
                }
                else
                {
                    objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "PAUSEBACKUP_SCH", ref strCDPStatus);
                    if (strCDPStatus == "1")
                    {
                        mnuPauseBackup.Image = (Image)resourceManager.GetObject(ResourceDictionary.Resources.GetResource("IMG_TRAYMNU_RESUME"));
                        mnuPauseBackup.Text = "Resume the scheduled backup";
                    }
                    else
                    {
                        mnuPauseBackup.Image = (Image)resourceManager.GetObject(ResourceDictionary.Resources.GetResource("IMG_TRAYMNU_PAUSE"));
                        mnuPauseBackup.Text = "Pause the scheduled backup";
                    }
                    mnuPauseBackup.Enabled = false;
                    mnuStopSchBackup.Enabled = false;
                    mnu_ViewProgress.Enabled = false;
                }
                string strSchStatus = "";
                objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "DisableAllSchdulers", ref strSchStatus);
                // Text and image are assigned twice; only the second pair takes effect. Manage-all
                // is disabled while all schedules are disabled, unless the schedule-file check
                // below enables it again.
                if (strSchStatus.Trim() == "1")
                {
                    mnuDisableBackupSch.Text = "Enable";
                    mnuDisableBackupSch.Image = (Image)resourceManager.GetObject(ResourceDictionary.Resources.GetResource("IMG_TRAYMNU_ENABLE"));
                    mnuDisableBackupSch.Text = "Enable all the scheduled jobs";
                    mnuDisableBackupSch.Image = (Image)resourceManager.GetObject(ResourceDictionary.Resources.GetResource("IMG_TRAYMNU_ENABLE"));
                    mnuManageAllSchJob.Enabled = false;
                }
                else
                {
                    mnuDisableBackupSch.Text = "Disbale";
                    mnuDisableBackupSch.Image = (Image)resourceManager.GetObject(ResourceDictionary.Resources.GetResource("IMG_TRAYMNU_DISABLE"));
                    mnuDisableBackupSch.Text = "Disable all the scheduled jobs";
                    mnuDisableBackupSch.Image = (Image)resourceManager.GetObject(ResourceDictionary.Resources.GetResource("IMG_TRAYMNU_DISABLE"));
                    mnuManageAllSchJob.Enabled = true;
                }
                objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "CDPCHECKED", ref strSchStatus);
                if (strSchStatus.Trim() == "1")
                {
                    mnuCDP.Checked = true;
                    mnuCDP.Image = (Image)resourceManager.GetObject(ResourceDictionary.Resources.GetResource("IMG_TRAYMNU_CDP_CLK"));
                }
                else
                {
                    mnuCDP.Checked = false;
                    mnuCDP.Image = (Image)resourceManager.GetObject(ResourceDictionary.Resources.GetResource("IMG_TRAYMNU_CDP_NOR"));
                }

                string strLoginUser = "";
                string strPWD = "";
                objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "UserName", ref strLoginUser);
                if (strLoginUser != "")
                {
                    objUtil.Read_File(LOCALPATH + IBCOMMON + "\\" + strLoginUser.Trim() + "\\", strLoginUser.Trim() + ".txt", ref strPWD);
                    strPWD = Util.DecryptPwd(strPWD);
                }
                // Web management, CDP, status and the disable toggle need both a stored user name
                // and a non-empty decrypted password file.
                if (strLoginUser == "" || strPWD == "")
                {
                    this.mnuWebManagement.Enabled = false;
                    this.mnuCDP.Enabled = false;
                    this.mnuStatus.Enabled = false;
                    this.mnuDisableBackupSch.Enabled = false;
                }
                else
                {
                    this.mnuWebManagement.Enabled = true;
                    string strWMStatus = "";
                    objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + "\\" + strLoginUser.Trim() + "\\", IBWINSERVERINI, ELMERAIDRIVE, "WebManage", ref strWMStatus);
                    if (strWMStatus.Trim() == "1")
                    {
                        mnuWebManagement.Checked = true;
                        mnuWebManagement.Image = (Image)resourceManager.GetObject(ResourceDictionary.Resources.GetResource("IMG_TRAYMNU_REMOTEMNG_CLK"));
                    }
                    else
                    {
                        mnuWebManagement.Checked = false;
                        mnuWebManagement.Image = (Image)resourceManager.GetObject(ResourceDictionary.Resources.GetResource("IMG_TRAYMNU_REMOTEMNG_NOR"));
                    }
                    this.mnuCDP.Enabled = true;
                    this.mnuStatus.Enabled = true;
                    this.mnuDisableBackupSch.Enabled = true;
                }

                string strFirstBit = "";
                // The scheduler menu is enabled only when the schedule file can be read and holds
                // more than 10 characters. Manage-all then depends on whether any "bksetname="
                // entry exists, overriding the disable-all setting above.
                if (objUtil.Read_File(LOCALPATH + IBCOMMON + "\\", SCHDATAFILE, ref strFirstBit))
                {
                    this.mnuScheduler.Enabled = true;

                    if (strFirstBit.Length > 10)
                    {
                        if (strFirstBit.ToLower().Contains("bksetname="))
                            this.mnuManageAllSchJob.Enabled = true;
                        else
                            this.mnuManageAllSchJob.Enabled = false;
                    }
                    else
                        this.mnuScheduler.Enabled = false;
                }
                else
                {
                    this.mnuScheduler.Enabled = false;
                }

                string strSchstatus = "";
                // When the first character of the schedule file can be read, it decides the
                // disable toggle: "1" disables it. This overrides the login-based setting above,
                // including re-enabling it when no login is stored.
                if (objUtil.ReadFileBits(SCHDATAFILE, 1, ref strSchstatus))
                {
                    if (strSchstatus == "1")
                    {
                        this.mnuDisableBackupSch.Enabled = false;
                    }
                    else
                    {
                        this.mnuDisableBackupSch.Enabled = true;
                    }
                }
                // CDP is hidden for rsync users and for the DP and OEM install types, and shown
                // otherwise.
                if (this.bIsRSyncUser)
                {
                    this.mnuCDP.Visible = false;
                }
                else if (IDRIVEAPPLICATION == (int)INSTALLTYPE.DP)
                {
                    mnuCDP.Visible = false;
                }
                else if (IDRIVEAPPLICATION == (int)INSTALLTYPE.OEM)
                {
                    mnuCDP.Visible = false;
                }
                else
                {
                    mnuCDP.Visible = true;
                }
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in mnuTray_Opening, reason: " + ex.Message);
            }
        }

        #endregion
    }
}
