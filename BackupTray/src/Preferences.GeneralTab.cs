/*
 * Event handlers and helpers of the Preferences form. Many handlers turn a checkbox or combo value
 * into a "1"/"0" or text entry, written through objUtil.WriteUserProfile either to the common INI
 * under LOCALPATH + IBCOMMON or to a server INI in a subfolder named after the user; failures go
 * to Write_Trace. Beyond that, CheckandStartServices restarts or reinstalls the background service
 * on a daily timer. The mirror/relative combo asks for confirmation through a dialog and uses the
 * bDonotLoadAgain and _NoMirrorPath flags to undo a declined choice without looping. The RSync
 * layout, encryption-key validation and CDP enabling share control state across several handlers.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;


using BackupTray.Properties;
using IDComponent.AppResource;
using IDComponent.Utility;
using ProgressBarControl;
using UserControls;

namespace BackupTray
{
	public partial class Preferences : Form
	{
		/// <summary>
		/// SchAlert is stored per user, so the user name is read from the common INI first and used
		/// as the folder holding the server INI; checked writes "1", unchecked "0".
		/// </summary>
		private void chk7DaysAlert_Click(object sender, EventArgs e)
		{
			try
			{
				string IDWTemp = "";
				objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "UserName", ref IDWTemp);
				if (chk7DaysAlert.Checked)
				{
					objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + "\\" + IDWTemp + "\\", IBWINSERVERINI, ELMERAIDRIVE, "SchAlert", "1");
				}
				else
				{
					objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + "\\" + IDWTemp + "\\", IBWINSERVERINI, ELMERAIDRIVE, "SchAlert", "0");
				}
			}
			catch (Exception ex)
			{
				objUtil.Write_Trace("Error in Preferences.chk7DaysAlert_Click: " + ex.Message.ToString());
			}
		}

		/// <summary>
		/// A logged-in user gets the referral link built by CallBriveDorWebLinks for sUserName.
		/// Otherwise HelpDefaultLink is opened, but only when that resource is non-empty.
		/// </summary>
		private void mnuReferral_Click(object sender, EventArgs e)
		{
			try
			{
				bool check = CheckforAppLogin();
				if (check)
				{
					CallBriveDorWebLinks("referral", sUserName);
				}
				else if (ResourceDictionary.Resources.GetResource("HelpDefaultLink").Length > 0)
				{
					Process.Start(ResourceDictionary.Resources.GetResource("HelpDefaultLink"));
				}
			}
			catch (Exception ex)
			{
				objUtil.Write_Trace("Error in Preferences.mnuReferral_Click: " + ex.Message.ToString());
			}
		}

		/// <summary>
		/// Returns true once at least one whole day has passed since dtPTimer. TimeSpan.Days
		/// truncates, so 23h59m gives 0 (false) and 25h gives 1 (true). A future time gives a
		/// negative value and false, and any exception also yields false.
		/// </summary>
		private bool CalculateTimeDifference(DateTime dtPTimer)
		{
			bool bIf2Days;
			try
			{
				TimeSpan dDiff = DateTime.Now.Subtract(dtPTimer);
				if (dDiff.Days >= 1)
				{
					bIf2Days = true;
				}
				else
				{
					bIf2Days = false;
				}
			}
			catch
			{
				bIf2Days = false;
			}
			return bIf2Days;
		}

		/// <summary>
		/// Watchdog for the service processes, driven by ProcessRestartTimer. Once a day has passed
		/// and no scheduled backup is running, it resets the timer, calls IsExeRunning with true
		/// for the background, web and service executables, and runs STOPSERVICE between them.
		/// While a backup runs, the timer is pushed forward by one hour instead. For example, a
		/// timer set 24h ago becomes 23h ago, so the restart is checked again an hour later.
		/// </summary>
		private void CheckandStartServices()
		{
			try
			{
				bool b2Days = CalculateTimeDifference(ProcessRestartTimer);
				if (b2Days)
				{
					if (!CheckforSchduleBackupStatus())
					{
						ProcessRestartTimer = DateTime.Now;
						Util.IsExeRunning(ResourceDictionary.Resources.GetResource("BackgroundExe"), true);
						Util.IsExeRunning(ResourceDictionary.Resources.GetResource("WEBEXE"), true);
						Util.StartProcess(FILEPATHNAME + ResourceDictionary.Resources.GetResource("STOPSERVICE"), "");
						Util.IsExeRunning(ResourceDictionary.Resources.GetResource("SERVICEEXE"), true);
					}
					else
					{
						ProcessRestartTimer = ProcessRestartTimer.AddHours(1.0);
					}
					b2Days = false;
					Thread.Sleep(100);
				}
				// This runs whether or not the restart branch ran. A missing service process is
				// handled by running INSTALLSERVICE, waiting 200 ms, then running STARTSERVICE,
				// both from FILEPATHNAME.
				if (!Util.IsExeRunning(ResourceDictionary.Resources.GetResource("SERVICEEXE"), false))
				{
					Util.StartProcess(FILEPATHNAME + ResourceDictionary.Resources.GetResource("INSTALLSERVICE"), "");
					Thread.Sleep(200);
					Util.StartProcess(FILEPATHNAME + ResourceDictionary.Resources.GetResource("STARTSERVICE"), "");
				}
			}
			catch (Exception ex)
			{
				// Resetting the timer on failure keeps the restart branch from running again until
				// another full day has passed.
				ProcessRestartTimer = DateTime.Now;
				objUtil.Write_Trace("Tray - Error in CheckandStartServices, Reason: " + ex.ToString());
			}
		}

		/// <summary>
		/// Returns true when SUPPORT_FILE exists in any of four places: FILEPATHNAME, its IBCOMMON
		/// subfolder, LOCALPATH, or its IBCOMMON subfolder. It returns false only when the file is
		/// absent from all four.
		/// </summary>
		private bool ProceedWithOperation(bool bNoMessage)
		{
			bool bProceed;
			try
			{
				if (!File.Exists(FILEPATHNAME + SUPPORT_FILE) && !File.Exists(FILEPATHNAME + IBCOMMON + "\\" + SUPPORT_FILE) && !File.Exists(LOCALPATH + SUPPORT_FILE) && !File.Exists(LOCALPATH + IBCOMMON + "\\" + SUPPORT_FILE))
				{
					bProceed = false;
				}
				else
				{
					bProceed = true;
				}
				return bProceed;
			}
			catch (Exception ex)
			{
				objUtil.Write_Trace("Error in ProceedWithOperation(bool), Reason: " + ex.ToString());
				// An error is logged and treated as permission to proceed.
				return true;
			}
		}

		/// <summary>
		/// Excludes are saved every time the pointer leaves the list view, not only when the form
		/// closes.
		/// </summary>
		private void lvwExclude_MouseLeave(object sender, EventArgs e)
		{
			try
			{
				SaveExcludes();
			}
			catch (Exception ex)
			{
				objUtil.Write_Trace("Error in Preferences.lvwExclude_MouseLeave: " + ex.ToString());
			}
		}

		/// <summary>
		/// CDPFREQ is persisted (trimmed) only while CDP is checked, so changing the frequency with
		/// CDP off stores nothing.
		/// </summary>
		private void cmbCDPFreq_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				if (chkCDP.Checked)
				{
					objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "CDPFREQ", cmbCDPFreq.Text.Trim());
				}
			}
			catch (Exception ex)
			{
				objUtil.Write_Trace("Error in Preferences.cmbCDPFreq_SelectedIndexChanged: " + ex.Message.ToString());
			}
		}

		/// <summary>
		/// The help page follows the selected tab: 0 PrefLink, 1 ExcludeLink, 2 MappedDriveLink, 3
		/// Networklink, and any other index falls back to PrefLink. The URL is Util.HelpURL + page
		/// resource and is opened only when both parts are non-empty.
		/// </summary>
		private void pictHelp_Click(object sender, EventArgs e)
		{
			try
			{
				if (tab_PrefTabCntrl.SelectedIndex == 0)
				{
					if (!string.IsNullOrEmpty(ResourceDictionary.Resources.GetResource("PrefLink")) && !string.IsNullOrEmpty(Util.HelpURL))
					{
						Process.Start(Util.HelpURL + ResourceDictionary.Resources.GetResource("PrefLink"));
					}
				}
				else if (tab_PrefTabCntrl.SelectedIndex == 1)
				{
					if (!string.IsNullOrEmpty(ResourceDictionary.Resources.GetResource("ExcludeLink")) && !string.IsNullOrEmpty(Util.HelpURL))
					{
						Process.Start(Util.HelpURL + ResourceDictionary.Resources.GetResource("ExcludeLink"));
					}
				}
				else if (tab_PrefTabCntrl.SelectedIndex == 2)
				{
					if (!string.IsNullOrEmpty(ResourceDictionary.Resources.GetResource("MappedDriveLink")) && !string.IsNullOrEmpty(Util.HelpURL))
					{
						Process.Start(Util.HelpURL + ResourceDictionary.Resources.GetResource("MappedDriveLink"));
					}
				}
				else if (tab_PrefTabCntrl.SelectedIndex == 3)
				{
					if (!string.IsNullOrEmpty(ResourceDictionary.Resources.GetResource("Networklink")) && !string.IsNullOrEmpty(Util.HelpURL))
					{
						Process.Start(Util.HelpURL + ResourceDictionary.Resources.GetResource("Networklink"));
					}
				}
				else if (!string.IsNullOrEmpty(ResourceDictionary.Resources.GetResource("PrefLink")) && !string.IsNullOrEmpty(Util.HelpURL))
				{
					Process.Start(Util.HelpURL + ResourceDictionary.Resources.GetResource("PrefLink"));
				}
			}
			catch (Exception ex)
			{
				objUtil.Write_Trace("Error in Preferences.pictHelp_Click: " + ex.Message.ToString());
			}
		}

		/// <summary>
		/// The help icon switches among three images: the clicked image on mouse down, the hover
		/// image on hover, and the normal image on mouse up or leave. Errors are ignored.
		/// </summary>
		private void pictHelp_MouseDown_1(object sender, MouseEventArgs e)
		{
			try
			{
				pictHelp.Image = Resources.ide_ico_helpsm_clk;
			}
			catch
			{
			}
		}

		private void pictHelp_MouseUp_1(object sender, MouseEventArgs e)
		{
			try
			{
				pictHelp.Image = Resources.ide_ico_helpsm_nor;
			}
			catch
			{
			}
		}

		private void pictHelp_MouseHover_1(object sender, EventArgs e)
		{
			try
			{
				pictHelp.Image = Resources.ide_ico_helpsm_ovr;
			}
			catch
			{
			}
		}

		private void pictHelp_MouseLeave_1(object sender, EventArgs e)
		{
			try
			{
				pictHelp.Image = Resources.ide_ico_helpsm_nor;
			}
			catch
			{
			}
		}

		/// <summary>
		/// The VERSIONS flag goes to the common INI, not the per-user server INI.
		/// </summary>
		private void chkVer_Click(object sender, EventArgs e)
		{
			try
			{
				if (chkVer.Checked)
				{
					objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "VERSIONS", "1");
				}
				else
				{
					objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "VERSIONS", "0");
				}
			}
			catch (Exception ex)
			{
				objUtil.Write_Trace("Error in Preferences.chkVer_Click: " + ex.Message.ToString());
			}
		}

		/// <summary>
		/// The tooltip text is attached on click rather than at load.
		/// </summary>
		private void pictVerHelp_Click(object sender, EventArgs e)
		{
			toolTip1.SetToolTip(pictVerHelp, TextMessages.ToolTipMessage("Preferences.pictVerHelp"));
		}

		/// <summary>
		/// The RESTORELOC flag is written to the common INI: "1" when checked, "0" otherwise.
		/// </summary>
		private void chkRestoreDest_Click(object sender, EventArgs e)
		{
			try
			{
				if (chkRestoreDest.Checked)
				{
					objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "RESTORELOC", "1");
				}
				else
				{
					objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "RESTORELOC", "0");
				}
			}
			catch (Exception ex)
			{
				objUtil.Write_Trace("Error in Preferences.chkRestoreDest_Click: " + ex.Message.ToString());
			}
		}

		private void pictRestoreHelp_Click(object sender, EventArgs e)
		{
			try
			{
				toolTip1.SetToolTip(pictRestoreHelp, TextMessages.ToolTipMessage("Preferences.pictRestoreHelp"));
			}
			catch
			{
			}
		}

		/// <summary>
		/// The backup location is saved whenever focus leaves the text box.
		/// </summary>
		private void textBox_MPC_Leave(object sender, EventArgs e)
		{
			SaveBackupLocation();
		}

		/// <summary>
		/// Switches the mapped-drive tab between two fixed layouts. RSync users get the drive
		/// controls packed near the top, with the encryption block shown below it from y 168 to
		/// 370. Other users get the encryption controls hidden and the drive controls spread lower.
		/// Help icons are placed at Right + 2 so they follow the width of their label.
		/// </summary>
		private void RSyscUserSettings()
		{
			try
			{
				if (bIsRSyncUser)
				{
					lblMapDriveSetup.Location = new Point(18, 15);
					pictMapDriveHelp.Location = new Point(lblMapDriveSetup.Right + 2, 18);
					lblDrives.Location = new Point(37, 40);
					cmbMapDriveList.Location = new Point(85, 37);
					lblShareName.Location = new Point(227, 40);
					txtShareName.Location = new Point(309, 37);
					lblMessage.Location = new Point(35, 67);
					chkAuthentication.Location = new Point(40, 87);
					pictMapSetupHelp.Location = new Point(chkAuthentication.Right + 2, 91);
					lblUsername.Location = new Point(37, 117);
					txtMapUsername.Location = new Point(110, 114);
					lblPassword.Location = new Point(305, 117);
					txtMapPassword.Location = new Point(375, 114);
					chkEncryption.Show();
					lblEncKey.Show();
					lblCnfEncKey.Show();
					txtEncKey.Show();
					lblMsg1.Show();
					txtChfEncKey.Show();
					lblMsg2.Show();
					lblMsg3.Show();
					lblMsg4.Show();
					lblMsg5.Show();
					lblMsg6.Show();
					// The message names Util.ProductName at run time.
					lblMsg5.Text = string.Format("4. Files encrypted using {0} for Windows can be decrypted only with this application.", Util.ProductName);
					chkEncryption.Location = new Point(20, 168);
					lblEncKey.Location = new Point(20, 200);
					lblCnfEncKey.Location = new Point(265, 200);
					txtEncKey.Location = new Point(lblEncKey.Right, 197);
					txtChfEncKey.Location = new Point(lblCnfEncKey.Right, 197);
					lblMsg1.Location = new Point(20, 231);
					lblMsg2.Location = new Point(20, 250);
					lblMsg3.Location = new Point(20, 270);
					lblMsg4.Location = new Point(20, 318);
					lblMsg5.Location = new Point(20, 352);
					lblMsg6.Location = new Point(20, 370);
					cmbCDPFreq.Enabled = false;
					chkCDP.CheckState = CheckState.Unchecked;
					// Disabling chkCDP also fires chkCDP_EnabledChanged, which disables cmbCDPFreq
					// and pictCDPHelp.
					chkCDP.Enabled = false;
				}
				else
				{
					chkEncryption.Hide();
					lblEncKey.Hide();
					lblCnfEncKey.Hide();
					txtEncKey.Hide();
					lblMsg1.Hide();
					txtChfEncKey.Hide();
					lblMsg2.Hide();
					lblMsg3.Hide();
					lblMsg4.Hide();
					lblMsg5.Hide();
					lblMsg6.Hide();
					lblMapDriveSetup.Location = new Point(18, 45);
					pictMapDriveHelp.Location = new Point(lblMapDriveSetup.Right + 2, 48);
					lblDrives.Location = new Point(37, 84);
					cmbMapDriveList.Location = new Point(85, 81);
					lblShareName.Location = new Point(227, 84);
					txtShareName.Location = new Point(309, 81);
					lblMessage.Location = new Point(35, 142);
					chkAuthentication.Location = new Point(40, 183);
					pictMapSetupHelp.Location = new Point(chkAuthentication.Right + 2, 187);
					lblUsername.Location = new Point(37, 231);
					txtMapUsername.Location = new Point(110, 228);
					lblPassword.Location = new Point(305, 231);
					txtMapPassword.Location = new Point(375, 228);
					cmbCDPFreq.Enabled = false;
					// If this changes Enabled from false to true, chkCDP_EnabledChanged re-enables
					// cmbCDPFreq, overriding the line above.
					chkCDP.Enabled = true;
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Checks run in this order: empty, shorter than 4, longer than 255, mismatch with the
		/// confirm box, contains a space. The first failure shows its message, focuses txtEncKey
		/// and returns false. For example, "abc" fails the length test, and a 300-character key
		/// fails on length before any mismatch is checked. Lengths are measured on the untrimmed
		/// text.
		/// </summary>
		private bool ValidateEncKey()
		{
			bool bIsValidated;
			try
			{
				if (txtEncKey.Text == "")
				{
					MessageBoxForm.Show("Enter the Encryption key.", "", MessageBoxFormButtons.OK);
					txtEncKey.Focus();
					bIsValidated = false;
				}
				else if (txtEncKey.Text.Length < 4)
				{
					MessageBoxForm.Show("The Encryption key must contain 4 or more characters.", "", MessageBoxFormButtons.OK);
					txtEncKey.Focus();
					bIsValidated = false;
				}
				else if (txtEncKey.Text.Length <= 255)
				{
					if (txtEncKey.Text != txtChfEncKey.Text)
					{
						MessageBoxForm.Show("Encryption key and Confirm encryption key must be the same.", "", MessageBoxFormButtons.OK);
						txtEncKey.Focus();
						bIsValidated = false;
					}
					else if (txtEncKey.Text.Contains(" "))
					{
						MessageBoxForm.Show("Spaces are not allowed for private encryption key.", "", MessageBoxFormButtons.OK);
						txtEncKey.Focus();
						bIsValidated = false;
					}
					else
					{
						bIsValidated = true;
					}
				}
				else
				{
					MessageBoxForm.Show("The Encryption key can contain upto 255 characters.", "", MessageBoxFormButtons.OK);
					txtEncKey.Focus();
					bIsValidated = false;
				}
			}
			catch (Exception)
			{
				bIsValidated = false;
			}
			return bIsValidated;
		}

		/// <summary>
		/// Validates the key, then writes Util.EncryptPwd of the trimmed key as Unicode to
		/// "ibwtemptxt" in the user's folder and locks both key boxes so the saved key can't be
		/// edited. A failed check switches to tab 2, where the key fields sit.
		/// </summary>
		private bool SaveRSyncEncKey()
		{
			bool bSaveKey;
			try
			{
				string IDWTemp = "";
				objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "UserName", ref IDWTemp);
				if (ValidateEncKey())
				{
					objUtil.WriteFile(LOCALPATH + IBCOMMON + "\\" + IDWTemp + "\\", "ibwtemptxt", Util.EncryptPwd(txtEncKey.Text.Trim()), Encoding.Unicode);
					txtEncKey.Enabled = false;
					txtChfEncKey.Enabled = false;
					bSaveKey = true;
				}
				else
				{
					tab_PrefTabCntrl.SelectedIndex = 2;
					bSaveKey = false;
				}
			}
			catch (Exception)
			{
				bSaveKey = false;
			}
			return bSaveKey;
		}

		/// <summary>
		/// Adds each ancestor's Location to the control's own Location until a Form is reached,
		/// giving the position in form client coordinates. For example, a control at (10,5) inside
		/// a panel at (20,30) gives (30,35). The control must sit inside a Form.
		/// </summary>
		public Point GetPositionInForm(Control ctrl)
		{
			Point ctrlLocation = ctrl.Location;
			for (Control parent = ctrl.Parent; !(parent is Form); parent = parent.Parent)
			{
				Point parentLocation = parent.Location;
				ctrlLocation.Offset(parentLocation.X, parent.Location.Y);
			}
			return ctrlLocation;
		}

		/// <summary>
		/// The dialog's initial Location is replaced: it is placed 105 px right of and 95 px above
		/// the combo's screen position. Only DialogResult.OK returns true; cancel or any exception
		/// returns false.
		/// </summary>
		private bool MirrorRelativeMsgFrm(string strMirrRelative)
		{
			bool bMirrRel;
			try
			{
				MirrorRelative frmMsg = new MirrorRelative(strMirrRelative)
				{
					Location = new Point(cmbMirrRel.Location.X, cmbMirrRel.Location.Y)
				};
				Point loc = GetPositionInForm(cmbMirrRel);
				// GetPositionInForm gives client coordinates of this form, which PointToScreen
				// turns into screen coordinates.
				loc = PointToScreen(loc);
				frmMsg.Location = new Point(loc.X + 105, loc.Y - 95);
				if (frmMsg.ShowDialog() == DialogResult.OK)
				{
					bMirrRel = true;
				}
				else
				{
					bMirrRel = false;
				}
			}
			catch (Exception)
			{
				bMirrRel = false;
			}
			return bMirrRel;
		}

		private void Preferences_Shown(object sender, EventArgs e)
		{
			try
			{
				// cmbMirrRel_SelectedIndexChanged reads this flag, so selections made while the
				// form is loading show no confirmation dialog.
				IsLoadComplete = true;
			}
			catch
			{
			}
		}

		/// <summary>
		/// Checking unlocks the key boxes only when no key has been entered yet. ENCON is written
		/// to the user's server INI in both cases.
		/// </summary>
		private void chkEncryption_Click(object sender, EventArgs e)
		{
			try
			{
				if (chkEncryption.Checked)
				{
					if (txtEncKey.Text.Trim() == "")
					{
						txtEncKey.Enabled = true;
						txtChfEncKey.Enabled = true;
						txtEncKey.Focus();
					}
					objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + "\\" + sUserName + "\\", IBWINSERVERINI, ELMERAIDRIVE, "ENCON", "1");
				}
				else
				{
					txtEncKey.Enabled = false;
					txtChfEncKey.Enabled = false;
					objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + "\\" + sUserName + "\\", IBWINSERVERINI, ELMERAIDRIVE, "ENCON", "0");
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// cmbCDPFreq and pictCDPHelp follow chkCDP's enabled state.
		/// </summary>
		private void chkCDP_EnabledChanged(object sender, EventArgs e)
		{
			try
			{
				if (chkCDP.Enabled)
				{
					cmbCDPFreq.Enabled = true;
					pictCDPHelp.Enabled = true;
				}
				else
				{
					cmbCDPFreq.Enabled = false;
					pictCDPHelp.Enabled = false;
				}
			}
			catch
			{
			}
		}

		private void chkCDP_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				// Watcher handling applies only when IDRIVEAPPLICATION is 4. Checking CDP calls
				// OnChanged(null, null) and then CDPBkpsetWatcher(false); unchecking hides the
				// backup-set panel and calls CDPBkpsetWatcher(true).
				if (IDRIVEAPPLICATION == 4)
				{
					if (chkCDP.Checked)
					{
						OnChanged(null, null);
						CDPBkpsetWatcher(false);
					}
					else
					{
						pnl_CDPBkpsetName.Hide();
						CDPBkpsetWatcher(true);
					}
				}
			}
			catch
			{
			}
		}

		private void cmbMirrRel_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				// Reverting a declined choice sets SelectedIndex from code, which re-enters this
				// handler. The flag makes that nested call only clear itself.
				if (bDonotLoadAgain)
				{
					bDonotLoadAgain = false;
				}
				else
				{
					bool bProceed = false;
					// Index 0 is mirror, any other index is relative. _NoMirrorPath true means the
					// current mode is relative, so the dialog appears only on a real change while
					// the form is visible and fully loaded. For example: relative, the user picks
					// 0, cancels, the index reverts to 1, and _NoMirrorPath stays true.
					if (cmbMirrRel.SelectedIndex == 0)
					{
						bProceed = ((!Visible || !IsLoadComplete || !_NoMirrorPath) ? true : MirrorRelativeMsgFrm("Mirror"));
						if (bProceed)
						{
							objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + "\\" + sUserName + "\\", IBWINSERVERINI, ELMERAIDRIVE, "MIRROR", "1");
							if (IsInteractiveBackupCompleted())
							{
								textBox_MPC.Enabled = true;
							}
							// In mirror mode the text box shows GetCompName for the user. It is
							// editable only when IsInteractiveBackupCompleted returns true.
							textBox_MPC.Text = objUtil.GetCompName(sUserName);
							bDonotLoadAgain = false;
							_NoMirrorPath = false;
						}
						else
						{
							bDonotLoadAgain = true;
							cmbMirrRel.SelectedIndex = 1;
							textBox_MPC.Enabled = false;
							_NoMirrorPath = true;
						}
					}
					else
					{
						bProceed = ((!Visible || !IsLoadComplete || _NoMirrorPath) ? true : MirrorRelativeMsgFrm("Realtive"));
						if (bProceed)
						{
							objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + "\\" + sUserName + "\\", IBWINSERVERINI, ELMERAIDRIVE, "MIRROR", "0");
							string PRODUCT = string.Empty;
							// Relative mode shows the line read from BACKUP_LOCATION. The box
							// keeps its old text when the file yields nothing.
							objUtil.Read_File_Line(LOCALPATH + IBCOMMON + "\\" + sUserName + "\\", BACKUP_LOCATION, ref PRODUCT);
							textBox_MPC.Enabled = false;
							if (!string.IsNullOrEmpty(PRODUCT))
							{
								textBox_MPC.Text = PRODUCT;
							}
							bDonotLoadAgain = false;
							_NoMirrorPath = true;
						}
						else
						{
							bDonotLoadAgain = true;
							cmbMirrRel.SelectedIndex = 0;
							if (IsInteractiveBackupCompleted())
							{
								textBox_MPC.Enabled = true;
							}
							_NoMirrorPath = false;
						}
					}
					// Runs after either branch, so CDP is forced off whenever the final mode is
					// relative.
					EnableDisableCDP(_NoMirrorPath);
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Relative mode unchecks and disables CDP. Mirror mode for a non-RSync user restores the
		/// check from CDPCHECKED and enables the controls. Mirror mode for an RSync user leaves
		/// them unchanged. Setting Checked can fire chkCDP_CheckedChanged.
		/// </summary>
		private void EnableDisableCDP(bool bIsRelativePath)
		{
			if (bIsRelativePath)
			{
				chkCDP.Checked = false;
				chkCDP.Enabled = false;
				lblCDPFreq.Enabled = false;
				cmbCDPFreq.Enabled = false;
			}
			else if (!bIsRSyncUser)
			{
				string chk = string.Empty;
				objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "CDPCHECKED", ref chk);
				if (chk.Trim() == "1" && !bIsRSyncUser)
				{
					chkCDP.Checked = true;
				}
				chkCDP.Enabled = true;
				lblCDPFreq.Enabled = true;
				cmbCDPFreq.Enabled = true;
			}
		}

		private void tab_PrefTabCntrl_Selecting(object sender, TabControlCancelEventArgs e)
		{
			try
			{
				// Resources load on the first tab switch only. Invalidate(true) redraws the tab
				// pages and children with the loaded text.
				if (!Program.bLoadResource)
				{
					ResourceDictionary.Resources.LoadResources(Program.appId);
					Program.bLoadResource = true;
					tab_PrefTabCntrl.Invalidate(true);
				}
			}
			catch
			{
			}
		}

		private void mnu_ViewProgress_Click(object sender, EventArgs e)
		{
			try
			{
				// The progress view opens only if a progress form already exists.
				if (frmProgress != null)
				{
					ShowSchProgress();
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Owner-drawn tooltips: default background and border, then the text in 12-pixel Arial,
		/// black, offset (1,1).
		/// </summary>
		private void toolTips_Draw(object sender, DrawToolTipEventArgs e)
		{
			try
			{
				System.Drawing.Font mouseOverFont = new System.Drawing.Font("Arial", 12f, GraphicsUnit.Pixel);
				e.DrawBackground();
				e.DrawBorder();
				e.Graphics.DrawString(e.ToolTipText, mouseOverFont, Brushes.Black, new PointF(1f, 1f));
			}
			catch (Exception ex)
			{
				objUtil.Write_Trace("toolTips_Draw: " + ex.Message.ToString());
			}
		}

		private void timer_NotificMsg_Tick(object sender, EventArgs e)
		{
		}

		private void chkSleepMode_Click(object sender, EventArgs e)
		{
			try
			{
				// SLEEPMODE is written to the common INI as "1" or "0".
				objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "SLEEPMODE", chkSleepMode.Checked ? "1" : "0");
			}
			catch (Exception ex)
			{
				objUtil.Write_Trace("Error in Preferences.chkSleepMode_Click: " + ex.Message.ToString());
			}
		}

		private void pictSleepModeHelp_Click(object sender, EventArgs e)
		{
			toolTip1.SetToolTip(this.pictSleepModeHelp, TextMessages.ToolTipMessage("Preferences.pictSleepModeHelp"));
		}

		/// <summary>
		/// Returns false only when InteractiveBackup.txt in LOCALPATH is read and is exactly "1",
		/// or when an exception occurs. A missing file or any other content returns true.
		/// </summary>
		private bool IsInteractiveBackupCompleted()
		{
			string strData = string.Empty;
			try
			{
				if (objUtil.File_ReadLineAll(LOCALPATH, "InteractiveBackup.txt", false, Encoding.UTF8, 0, ref strData) && strData == "1")
				{
					return false;
				}
				return true;
			}
			catch (Exception ex)
			{
				objUtil.Write_Trace("IsInteractiveBackupCompleted: " + ex.Message);
				return false;
			}
		}

		/// <summary>
		/// The backup-location box's Enabled state is re-evaluated each time focus enters it.
		/// </summary>
		private void textBox_MPC_Enter(object sender, EventArgs e)
		{
			if (!IsInteractiveBackupCompleted())
			{
				textBox_MPC.Enabled = false;
			}
			else
			{
				textBox_MPC.Enabled = true;
			}
		}

		/// <summary>
		/// Disposes the designer's component container before the base form.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
