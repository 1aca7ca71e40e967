/*
 * Manages the main window's portable (local) backup drive. It fills the drive combo box from the
 * machine's logical drives and turns the selection into a backup folder path. A new choice is
 * checked against the backup set, write access and existing data before it is saved to the user
 * profile INI, and the tree and space-used label are then refreshed. The same code swaps
 * picture-box images on mouse events so icons show their _nor or _clk states, launches or raises a
 * separately installed application, and runs database re-indexing on a worker thread while pumping
 * messages. It also opens a context help page chosen by the current tab. The drive selection is
 * shared state: GetPortablePath, IsDestPathValid and the SelectedIndexChanged handler all read
 * cmbbox_PortableDrive, and bPermission carries one reverted selection across two firings of that
 * event.
 */
using AdvanceBackup;
using Microsoft.Win32;
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Web;
using System.Windows.Forms;

namespace Client.Forms
{
	public partial class Main_UI : Form
	{
		private void pic_Back_MouseUp(object sender, MouseEventArgs e)
		{
			this.pic_Back.Image = Backup.Properties.Resources.ide_back_nor;
		}

		/// <summary>
		/// The icon handlers that follow share one pattern: MouseDown shows the _clk image, and
		/// MouseUp or MouseLeave restores the _nor image, so moving off a pressed icon also resets
		/// it.
		/// </summary>
		private void pic_Close_MouseLeave(object sender, EventArgs e)
		{
			this.pic_Close.Image = Backup.Properties.Resources.ide_pic_Close_nor;
		}

		private void pic_Close_MouseDown(object sender, MouseEventArgs e)
		{
			this.pic_Close.Image = Backup.Properties.Resources.ide_pic_Close_clk;
		}

		private void pic_Close_MouseUp(object sender, MouseEventArgs e)
		{
			this.pic_Close.Image = Backup.Properties.Resources.ide_pic_Close_nor;
		}

		private void pic_Minimize_MouseLeave(object sender, EventArgs e)
		{
			this.pic_Minimize.Image = Backup.Properties.Resources.ide_ico_minimize_nor;
		}

		private void pic_Minimize_MouseDown(object sender, MouseEventArgs e)
		{
			this.pic_Minimize.Image = Backup.Properties.Resources.ide_ico_minimize_clk;
		}

		private void pic_Minimize_MouseUp(object sender, MouseEventArgs e)
		{
			this.pic_Minimize.Image = Backup.Properties.Resources.ide_ico_minimize_nor;
		}

		/// <summary>
		/// The Maximize handlers have no body, so that icon keeps the image it already has on every
		/// mouse event.
		/// </summary>
		private void pic_Maximize_MouseLeave(object sender, EventArgs e)
		{
		}

		private void pic_Maximize_MouseDown(object sender, MouseEventArgs e)
		{
		}

		private void pic_Maximize_MouseUp(object sender, MouseEventArgs e)
		{
		}

		private void pictureBox12_MouseLeave(object sender, EventArgs e)
		{
			// Takes the control from sender instead of a field, so one handler can serve every
			// picture box wired to it; each sender-based handler here expects a PictureBox as
			// sender.
			PictureBox imageToBeChanged = sender as PictureBox;
			imageToBeChanged.Image = Backup.Properties.Resources.ide_main_ico_delete_nor;
		}

		private void pictureBox12_MouseDown(object sender, MouseEventArgs e)
		{
			PictureBox imageToBeChanged = sender as PictureBox;
			imageToBeChanged.Image = Backup.Properties.Resources.ide_main_ico_delete_clk;
		}

		private void pictureBox12_MouseUp(object sender, MouseEventArgs e)
		{
			PictureBox imageToBeChanged = sender as PictureBox;
			imageToBeChanged.Image = Backup.Properties.Resources.ide_main_ico_delete_nor;
		}

		private void pictureBox1111_MouseLeave(object sender, EventArgs e)
		{
			PictureBox imageToBeChanged = sender as PictureBox;
			imageToBeChanged.Image = Backup.Properties.Resources.ide_main_ico_refresh_nor;
		}

		private void pictureBox1111_MouseDown(object sender, MouseEventArgs e)
		{
			PictureBox imageToBeChanged = sender as PictureBox;
			imageToBeChanged.Image = Backup.Properties.Resources.ide_main_ico_refresh_clk;
		}

		private void pictureBox1111_MouseUp(object sender, MouseEventArgs e)
		{
			PictureBox imageToBeChanged = sender as PictureBox;
			imageToBeChanged.Image = Backup.Properties.Resources.ide_main_ico_refresh_nor;
		}

		private void pictTreeViewShare_MouseLeave(object sender, EventArgs e)
		{
			PictureBox imageToBeChanged = sender as PictureBox;
			imageToBeChanged.Image = Backup.Properties.Resources.ide_main_ico_share_nor;
		}

		private void pictTreeViewShare_MouseDown(object sender, MouseEventArgs e)
		{
			PictureBox imageToBeChanged = sender as PictureBox;
			imageToBeChanged.Image = Backup.Properties.Resources.ide_main_ico_share_clk;
		}

		private void pictTreeViewShare_MouseUp(object sender, MouseEventArgs e)
		{
			PictureBox imageToBeChanged = sender as PictureBox;
			imageToBeChanged.Image = Backup.Properties.Resources.ide_main_ico_share_nor;
		}

		private void pictureBox1_MouseLeave(object sender, EventArgs e)
		{
			// The trash icon and its caption label2 act as one button: leaving either one resets
			// both the icon image and the label colour.
			this.pictureBox1.Image = Backup.Properties.Resources.ide_main_ico_trash_nor;
			this.label2.ForeColor = Color.White;
		}

		private void pictureBox1_MouseDown(object sender, MouseEventArgs e)
		{
			this.pictureBox1.Image = Backup.Properties.Resources.ide_main_ico_trash_clk;
		}

		private void pictureBox1_MouseUp(object sender, MouseEventArgs e)
		{
			this.pictureBox1.Image = Backup.Properties.Resources.ide_main_ico_trash_nor;
		}

		private void pictureBox3_MouseLeave(object sender, EventArgs e)
		{
			this.pictureBox3.Image = Backup.Properties.Resources.ide_main_ico_putback_nor;
		}

		private void pictureBox3_MouseDown(object sender, MouseEventArgs e)
		{
			this.pictureBox3.Image = Backup.Properties.Resources.ide_main_ico_putback_clk;
		}

		private void pictureBox3_MouseUp(object sender, MouseEventArgs e)
		{
			this.pictureBox3.Image = Backup.Properties.Resources.ide_main_ico_putback_nor;
		}

		private void Restore_Trash_MouseLeave(object sender, EventArgs e)
		{
			PictureBox imageToBeChanged = sender as PictureBox;
			imageToBeChanged.Image = Backup.Properties.Resources.ide_main_ico_restore_nor;
		}

		private void Restore_Trash_MouseDown(object sender, MouseEventArgs e)
		{
			PictureBox imageToBeChanged = sender as PictureBox;
			imageToBeChanged.Image = Backup.Properties.Resources.ide_main_ico_restore_clk;
		}

		/// <summary>
		/// Has no body, so after a click the restore icon keeps its _clk image until MouseLeave
		/// resets it.
		/// </summary>
		private void Restore_Trash_MouseUp(object sender, MouseEventArgs e)
		{
		}

		private void label2_MouseLeave(object sender, EventArgs e)
		{
			this.label2.ForeColor = Color.White;
			this.pictureBox1.Image = Backup.Properties.Resources.ide_main_ico_trash_nor;
		}

		private void label2_MouseDown(object sender, MouseEventArgs e)
		{
			this.label2.ForeColor = Color.White;
			// Forwards to the icon's handler with null arguments, which works because
			// pictureBox1_MouseDown and pictureBox1_MouseUp read neither argument.
			this.pictureBox1_MouseDown(null, null);
		}

		private void label2_MouseUp(object sender, MouseEventArgs e)
		{
			this.pictureBox1_MouseUp(null, null);
		}

		private void pictBkpstop_MouseLeave(object sender, EventArgs e)
		{
			this.pictBkpstop.Image = Backup.Properties.Resources.ide_ico_stop_nor;
		}

		private void pictBkpstop_MouseDown(object sender, MouseEventArgs e)
		{
			this.pictBkpstop.Image = Backup.Properties.Resources.ide_ico_stop_clk;
		}

		private void pictBkpstop_MouseUp(object sender, MouseEventArgs e)
		{
			this.pictBkpstop.Image = Backup.Properties.Resources.ide_ico_stop_nor;
		}

		private void pictBkpPauseRes_MouseLeave(object sender, EventArgs e)
		{
			// Picks the icon from bPauseBackup: while a backup is paused the button shows the
			// resume image, otherwise the pause image.
			if (!this.bPauseBackup)
			{
				this.pictBkpPauseRes.Image = Backup.Properties.Resources.ide_ico_pause_nor;
			}
			else
			{
				this.pictBkpPauseRes.Image = Backup.Properties.Resources.ide_ico_resume_nor;
			}
		}

		private void pic_StopOperartion_MouseHover(object sender, EventArgs e)
		{
			// Hover shows the _ovr image, the only third icon state used in these handlers.
			this.pic_StopOperartion.Image = Backup.Properties.Resources.ide_ico_stop_ovr;
		}

		private void pic_StopOperartion_MouseLeave(object sender, EventArgs e)
		{
			this.pic_StopOperartion.Image = Backup.Properties.Resources.ide_ico_stop_nor;
		}

		private void pic_StopOperartion_MouseDown(object sender, MouseEventArgs e)
		{
			this.pic_StopOperartion.Image = Backup.Properties.Resources.ide_ico_stop_clk;
		}

		private void pic_StopOperartion_MouseMove(object sender, MouseEventArgs e)
		{
			this.pic_StopOperartion.Image = Backup.Properties.Resources.ide_ico_stop_nor;
		}

		private void pictReststop_MouseLeave(object sender, EventArgs e)
		{
			this.pictReststop.Image = Backup.Properties.Resources.ide_ico_stop_nor;
		}

		private void pictReststop_MouseDown(object sender, MouseEventArgs e)
		{
			this.pictReststop.Image = Backup.Properties.Resources.ide_ico_stop_clk;
		}

		private void pictReststop_MouseUp(object sender, MouseEventArgs e)
		{
			this.pictReststop.Image = Backup.Properties.Resources.ide_ico_stop_nor;
		}

		private void lbl_UserName_MouseUp(object sender, MouseEventArgs e)
		{
			try
			{
				// Only a left click by a logged-in user opens the login screen in its "DisConnect"
				// mode; other buttons, or no logged-in user, do nothing.
				if (e.Button == MouseButtons.Left && Client.Utility.UserDetails.GetUserDetailsObj().bLogedin)
				{
					this.ShowLoginScreen("DisConnect", "");
				}
			}
			catch (Exception ex)
			{
				// Errors go through a new Util built from the current log and executable paths
				// rather than through the form's Write_Trace.
				Client.Utility.GlobalOperation globalOperation = new Client.Utility.GlobalOperation();
				IDComponent.Utility.Util util = new IDComponent.Utility.Util(globalOperation.sLogPath, globalOperation.sEXEPath);
				util.Write_Trace("Error in lbl_UserName_MouseUp. Reason: " + ex.ToString());
				util = null;
			}
		}

		private void AddDrivestocombobox()
		{
			try
			{
				// Remembers the current text before clearing, because Items.Clear drops the
				// selection.
				string selectedDrive = this.cmbbox_PortableDrive.Text;
				this.cmbbox_PortableDrive.Items.Clear();
				string[] logicalDrives = Environment.GetLogicalDrives();
				foreach (string text in logicalDrives)
				{
					// Environment.GetLogicalDrives returns roots such as "C:\", so dropping the
					// last two characters leaves the bare letter "C", which is the form stored in
					// the combo box and in the profile.
					// A drive without a letter (a mount point such as "/") is kept whole.
					string text2 = text.EndsWith(":\\") ? text.Substring(0, text.Length - 2) : text;
					DriveInfo driveInfo = new DriveInfo(text2);
					this.cmbbox_PortableDrive.Items.Add(text2);
				}
				// Reselects the remembered drive only if it is still listed; if it is gone, no
				// item is selected and the DropDownClosed handler later falls back to the first
				// drive.
				int selectedIndex = this.cmbbox_PortableDrive.Items.IndexOf(selectedDrive);
				if (selectedIndex >= 0)
				{
					this.cmbbox_PortableDrive.SelectedIndex = selectedIndex;
				}
			}
			catch (Exception ex)
			{
				this.Write_Trace("AddDrivestocombobox: " + ex.Message);
			}
		}

		private void cmbbox_PortableDrive_DropDown(object sender, EventArgs e)
		{
			// Rebuilds the list every time it opens, so drives attached since the last look
			// appear.
			this.AddDrivestocombobox();
		}

		private void cmbbox_PortableDrive_DropDownClosed(object sender, EventArgs e)
		{
			try
			{
				// Closing the list without a choice selects the first drive, so later code that
				// indexes Items by SelectedIndex has an item to read.
				if (this.cmbbox_PortableDrive.Items.Count > 0 && this.cmbbox_PortableDrive.SelectedItem == null)
				{
					this.cmbbox_PortableDrive.SelectedIndex = 0;
				}
			}
			catch (Exception ex)
			{
				this.Write_Trace("cmbbox_PortableDrive_DropDownClosed: " + ex.Message);
			}
		}

		public string GetPortablePath()
		{
			string result = "";
			new Client.Utility.GlobalOperation();
			string result2;
			try
			{
				if (this.cmbbox_PortableDrive.InvokeRequired)
				{
					// When called from a worker thread, this re-enters itself on the UI thread
					// through Invoke and returns that call's result, because the combo box may
					// only be read on the thread that created it.
					result2 = this.Invoke(new Main_UI.PortableDelegate(this.GetPortablePath)).ToString();
				}
				else if (this.cmbbox_PortableDrive.Items[this.cmbbox_PortableDrive.SelectedIndex].ToString() != "")
				{
					string drive = this.cmbbox_PortableDrive.Items[this.cmbbox_PortableDrive.SelectedIndex].ToString();
					// A rooted entry such as "/" loses its trailing slashes and gets one
					// backslash, while a bare letter becomes a drive root; the portable folder and
					// a trailing backslash follow. Example: item "E" with strPortablePath "P"
					// gives E:\P\.
					result = (Path.IsPathRooted(drive) ? drive.TrimEnd('/', '\\') + "\\" : drive + ":\\") + Client.Utility.UserDetails.strPortablePath + "\\";
					result2 = result;
				}
				else
				{
					// An empty item is reported to the user and also yields an empty path.
					UserControls.MessageBoxForm.Show("Please select a drive for local backup.", "", UserControls.MessageBoxFormButtons.OK);
					result2 = result;
				}
			}
			catch (Exception ex)
			{
				// Any failure, including no selected item (SelectedIndex -1 throws when indexing
				// Items), returns an empty path, so callers must treat "" as no destination.
				this.Write_Trace("GetPortablePath: " + ex.Message);
				result2 = "";
			}
			return result2;
		}

		/// <summary>
		/// Looks up the install folder in the App Path value under the uninstall key built from
		/// AppID. It tries the current user's hive first and the machine hive second, and returns
		/// "" when neither holds the value or the read throws.
		/// </summary>
		private string GetPathInstalled(string AppID)
		{
			string result = "";
			Client.Utility.GlobalOperation globalOperation = new Client.Utility.GlobalOperation();
			new IDComponent.Utility.Util(globalOperation.sLogPath, globalOperation.sEXEPath);
			string result2;
			try
			{
				object obj = IDComponent.Utility.Util.ReadFromRegistry("HKEY_CURRENT_USER", IDComponent.Utility.Util.GetMsg("Software\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\{0}_is1", AppID), "Inno Setup: App Path");
				if (obj == null)
				{
					obj = IDComponent.Utility.Util.ReadFromRegistry("HKEY_LOCAL_MACHINE", IDComponent.Utility.Util.GetMsg("Software\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\{0}_is1", AppID), "Inno Setup: App Path");
				}
				if (obj != null)
				{
					result = obj.ToString();
				}
				result2 = result;
			}
			catch (Exception ex)
			{
				this.Write_Trace("Error in Main_UI.GetPathInstalled: " + ex.Message);
				result2 = "";
			}
			return result2;
		}

		private void pic_BriveDorOnlineBackup_Click(object sender, EventArgs e)
		{
			string ProdId = "";
			string PathInstalled = "";
			try
			{
				// The product ID comes from the StrPrevID resource; when that is empty, ProdId
				// stays "" and the lookup runs with an empty ID.
				if (IDComponent.AppResource.ResourceDictionary.Resources.GetResource("StrPrevID").Length > 0)
				{
					ProdId = IDComponent.AppResource.ResourceDictionary.Resources.GetResource("StrPrevID");
				}
				PathInstalled = this.GetPathInstalled(ProdId);
				// Once an install path is found, IDRIVEAPPLICATION decides which window title to
				// look for; values other than 2 and 3 do nothing.
				if (PathInstalled != "")
				{
					int num = 0;
					if (Client.Utility.UserDetails.IDRIVEAPPLICATION == 2)
					{
						// FindWindow returns 0 when no top-level window has that title, which is
						// the cue to start the program rather than raise a running one.
						num = Main_UI.FindWindow(null, "BriveDor");
						if (num == 0)
						{
							// Tries the ONLINEAPPEXE executable first, then PREV_ONLINEAPPEXE, and
							// opens the web page only when neither file exists in the install
							// folder.
							if (File.Exists(PathInstalled + "\\" + IDComponent.AppResource.ResourceDictionary.Resources.GetResource("ONLINEAPPEXE")))
							{
								Process.Start(PathInstalled + "\\" + IDComponent.AppResource.ResourceDictionary.Resources.GetResource("ONLINEAPPEXE"));
							}
							else if (File.Exists(PathInstalled + "\\" + IDComponent.AppResource.ResourceDictionary.Resources.GetResource("PREV_ONLINEAPPEXE")))
							{
								Process.Start(PathInstalled + "\\" + IDComponent.AppResource.ResourceDictionary.Resources.GetResource("PREV_ONLINEAPPEXE"));
							}
							else
							{
								Process.Start("https://www.onlinebackup.example/thankyou_win.htm");
							}
						}
						else
						{
							// A running instance is restored with SW_SHOWNORMAL and brought to the
							// front instead of starting a second copy.
							Main_UI.ShowWindow(num, SW_SHOWNORMAL);
							Main_UI.SetForegroundWindow(num);
						}
					}
					else if (Client.Utility.UserDetails.IDRIVEAPPLICATION == 3)
					{
						// Same flow as the branch above, but with only one executable name to try
						// before falling back to the web address.
						num = Main_UI.FindWindow(null, "ElmeRa");
						if (num == 0)
						{
							if (File.Exists(PathInstalled + "\\" + IDComponent.AppResource.ResourceDictionary.Resources.GetResource("ONLINEAPPEXE")))
							{
								Process.Start(PathInstalled + "\\" + IDComponent.AppResource.ResourceDictionary.Resources.GetResource("ONLINEAPPEXE"));
							}
							else
							{
								Process.Start("http://www.cloudbackup.example/win/downloads/setup.exe");
							}
						}
						else
						{
							Main_UI.ShowWindow(num, SW_SHOWNORMAL);
							Main_UI.SetForegroundWindow(num);
						}
					}
				}
				else if (IDComponent.AppResource.ResourceDictionary.Resources.GetResource("DownloadLink").Length > 0)
				{
					// With no install path, this opens the DownloadLink resource if one is
					// configured; otherwise the click does nothing.
					Process.Start(IDComponent.AppResource.ResourceDictionary.Resources.GetResource("DownloadLink"));
				}
			}
			catch (Exception ex5)
			{
				this.Write_Trace("Error in Main_UI.pic_BriveDorOnlineBackup_Click: " + ex5.Message);
			}
		}

		/// <summary>
		/// Returns false when the selected drive appears in the user's BackSetData.txt list, which
		/// the caller reports as the drive being part of the backup set. Returns true when the list
		/// is absent, unreadable or blank.
		/// </summary>
		private bool IsDestPathValid()
		{
			string str = "";
			string filename = "";
			bool result;
			try
			{
				Client.Utility.GlobalOperation globalOperation = new Client.Utility.GlobalOperation();
				IDComponent.Utility.Util util = new IDComponent.Utility.Util(globalOperation.sLogPath, globalOperation.sEXEPath);
				if (File.Exists(globalOperation.sAppPath + "\\" + IBCOMMON + "\\" + globalOperation.sUsername + "\\BackSetData.txt"))
				{
					if (util.Read_File(globalOperation.sAppPath + "\\" + IBCOMMON + "\\" + globalOperation.sUsername, "\\BackSetData.txt", ref filename))
					{
						if (this.cmbbox_PortableDrive.SelectedIndex < 0)
						{
							// Falls back to the first drive when none is selected. Assigning
							// SelectedIndex raises SelectedIndexChanged when the value changes,
							// and this method is itself called from that handler.
							this.cmbbox_PortableDrive.SelectedIndex = 0;
						}
						str = this.cmbbox_PortableDrive.Items[this.cmbbox_PortableDrive.SelectedIndex].ToString().Trim();
						if (filename.Trim() == "")
						{
							result = true;
							return result;
						}
						// Any one of three tests marks the drive as in the set: a line equal to
						// DriveRoot of the selection, DriveRoot found within the list's last three
						// characters, or the list containing the full path from GetPortablePath.
						if (Array.IndexOf(filename.Split('\r', '\n'), DriveRoot(str)) >= 0 || filename.Substring(filename.Length - 3).Contains(DriveRoot(str)) || filename.Contains(this.GetPortablePath()))
						{
							result = false;
							return result;
						}
					}
				}
				result = true;
			}
			catch (Exception ex)
			{
				this.Write_Trace("Error in Main_UI.IsDestPathValid: " + ex.Message);
				// An exception counts as invalid, so a read or parse failure blocks the drive
				// change.
				result = false;
			}
			return result;
		}

		private void cmbbox_PortableDrive_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Ignores selection changes while the form is hidden or nobody is logged in, so those
			// changes never reach the profile.
			if (this.Visible && Client.Utility.UserDetails.GetUserDetailsObj().bLogedin)
			{
				Client.Utility.GlobalOperation globalOperation = new Client.Utility.GlobalOperation();
				IDComponent.Utility.Util util = new IDComponent.Utility.Util(globalOperation.sLogPath, globalOperation.sEXEPath);
				string tempBkupDrive = "";
				util.ReadUserProfile(globalOperation.sLogPath + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "PortableDrive", ref tempBkupDrive);
				if (tempBkupDrive.Length > 0)
				{
					// Keeps only the first character of the saved PortableDrive value, so a stored
					// value starting with E compares as "E", the letter form held in the combo
					// box.
					tempBkupDrive = tempBkupDrive[0].ToString();
				}
				// bPermission is set just before a write-access failure puts the saved drive back.
				// When that revert fires this handler again with the saved drive, the flag is
				// cleared and that firing does nothing more.
				if (tempBkupDrive.ToLower() == this.cmbbox_PortableDrive.Text.ToLower() && this.bPermission)
				{
					this.bPermission = false;
				}
				else
				{
					// When no drive has been saved yet, every check is skipped and the new choice
					// is written straight to the profile.
					if (tempBkupDrive != "")
					{
						if (!this.IsDestPathValid())
						{
							UserControls.MessageBoxForm.Show(IDComponent.Utility.Util.GetMsg("You cannot select '{0}' drive as your Express backup location. Reason: The selected drive is part of your backup set.", this.cmbbox_PortableDrive.Text), "", UserControls.MessageBoxFormButtons.OK);
							// Each rejection puts the saved drive back in the combo box and
							// returns before anything is written.
							this.cmbbox_PortableDrive.Text = tempBkupDrive;
							return;
						}
						// Unlike the case-insensitive test above, this comparison is
						// case-sensitive and trims the text; reselecting the saved drive stops
						// here with no writes or prompts.
						if (tempBkupDrive == this.cmbbox_PortableDrive.Text.Trim())
						{
							return;
						}
						// Requires write access to the portable folder on the newly chosen drive.
						if (!util.ChkforWriteAccess_Folder(string.Concat(new string[]
						{
							DriveRoot(this.cmbbox_PortableDrive.Text),
							Client.Utility.UserDetails.strPortablePath,
							"\\"
						})))
						{
							this.bPermission = true;
							UserControls.MessageBoxForm.Show(IDComponent.Utility.Util.GetMsg("You cannot select '{0}'. Reason: Write permission is denied.", this.cmbbox_PortableDrive.Text), "", UserControls.MessageBoxFormButtons.OK);
							this.cmbbox_PortableDrive.Text = tempBkupDrive;
							return;
						}
						if (this.CheckforfilesinDrive(tempBkupDrive, globalOperation, util))
						{
							// Only when CheckforfilesinDrive returns true for the old drive is the
							// user asked to confirm the move; answering No reverts the selection.
							DialogResult dialogResult = UserControls.MessageBoxForm.Show(IDComponent.Utility.Util.GetMsg("Do you want to change the local backup location from '{0}' drive to '{1}' drive?\n\nNote: Express data and storage usage display may not be appropriate if you change your local backup location.", new string[]
							{
								tempBkupDrive,
								this.cmbbox_PortableDrive.Text
							}), "", UserControls.MessageBoxFormButtons.YesNo);
							if (dialogResult == DialogResult.No)
							{
								this.cmbbox_PortableDrive.Text = tempBkupDrive;
								return;
							}
						}
					}
					// Saves the new drive, then refreshes the device name display, the tree (via
					// the refresh icon's click handler) and the space-used label, in that order.
					util.WriteUserProfile(globalOperation.sLogPath + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "PortableDrive", this.cmbbox_PortableDrive.Text);
					this.DisplayMPCname();
					this.pictureBox1111_Click(sender, e);
					this.GetPortableQuato();
				}
			}
		}

		/// <summary>
		/// Returns what DeleteFolder reports for the user's folder under the portable path on
		/// strDriveLetter, called with the flags shown. The caller reads true as meaning a
		/// change-of-location confirmation is needed, and an exception gives false, which skips
		/// that prompt.
		/// </summary>
		private bool CheckforfilesinDrive(string strDriveLetter, Client.Utility.GlobalOperation GlobalOp, IDComponent.Utility.Util objUtil)
		{
			bool result;
			try
			{
				// The helper is bound to listView_Search by reference, as its constructor
				// requires.
				Client.ClientTORBETOROperations.TORBETORDelete torbeTorDelete = new Client.ClientTORBETOROperations.TORBETORDelete(ref this.listView_Search, true, null);
				if (torbeTorDelete.DeleteFolder(DriveRoot(strDriveLetter) + Client.Utility.UserDetails.strPortablePath + "\\" + GlobalOp.sUsername, false, objUtil, true))
				{
					result = true;
				}
				else
				{
					result = false;
				}
			}
			catch (Exception ex)
			{
				this.Write_Trace("Error in Main_UI.CheckforfilesinDrive: " + ex.Message);
				result = false;
			}
			return result;
		}

		public void GetPortableQuato()
		{
			try
			{
				// Asks for the size of "/" using objGlobal; an empty answer is shown as 0kb.
				Client.ClientTORBETOROperations.TORBETORGetFolderSize torbeTorGetFolderSize = new Client.ClientTORBETOROperations.TORBETORGetFolderSize("/", this.objGlobal);
				string text = torbeTorGetFolderSize.cont_GetFolderSize(false);
				if (text == "")
				{
					text = "0kb";
				}
				this.lblStorageSpace.Text = "Space used on your device: " + text;
			}
			catch (Exception ex)
			{
				// A failure is only logged and leaves the label showing its previous text.
				this.Write_Trace("GetPortableQuato :  " + ex.Message);
			}
		}

		private void lblStorageSpace_SizeChanged(object sender, EventArgs e)
		{
			try
			{
				// Keeps the label right-aligned 20 pixels to the left of the quota (its alert icon when shown), or of the
				// online backup button where the quota is hidden, whenever its text width changes: they share the row.
				Control anchor = pic_QuotaAlert.Visible ? pic_QuotaAlert : lbl_Quota.Visible ? (Control)lbl_Quota : pic_BriveDorOnlineBackup;
				// Example: anchor.Left 600 and label Width 180 put the label at X 400, with Y set
				// to the online backup button's Top plus 6. Layout errors are swallowed by the
				// empty catch.
				this.lblStorageSpace.Location = new Point(anchor.Left - this.lblStorageSpace.Width - 20, this.pic_BriveDorOnlineBackup.Top + 6);
			}
			catch
			{
			}
		}

		private void lblStorageSpace_Click(object sender, EventArgs e)
		{
			// Clicking the label recomputes the space used on demand.
			this.GetPortableQuato();
		}

		private void mnu_Reindex_Click(object sender, EventArgs e)
		{
			Client.Utility.GlobalOperation globalOperation = new Client.Utility.GlobalOperation();
			new IDComponent.Utility.Util(globalOperation.sLogPath, globalOperation.sEXEPath);
			try
			{
				// IsReindexingComplete works as a guard: it is cleared before the prompt. A second
				// click during the dialog or the work, which DoEvents makes possible, then falls
				// through without starting another run.
				if (m_OperComplete.IsReindexingComplete)
				{
					m_OperComplete.IsReindexingComplete = false;
					DialogResult dialogResult = UserControls.MessageBoxForm.Show("This operation will rearrange and verify integrity of your Express data. This may take several minutes. Would you like to proceed?\n\n Note: During re-indexing you cannot perform Backup, Restore, Delete and Search operations.", "", UserControls.MessageBoxFormButtons.YesNo);
					if (dialogResult == DialogResult.Yes)
					{
						Client.Utility.WriteLog dbRecreate = new Client.Utility.WriteLog();
						// DBRecreation runs on its own thread while this handler stays on the UI
						// thread, pumping messages every 20 ms with DoEvents until the thread
						// ends; the window stays responsive without the handler returning.
						Thread thread = new Thread(delegate()
						{
							dbRecreate.DBRecreation();
						});
						thread.Start();
						this.ShowProcessing(true, "Re-Indexing Database");
						do
						{
							Thread.Sleep(20);
							Application.DoEvents();
						}
						while (thread.IsAlive);
						// After the work ends, the flag is reset and the space-used label and
						// remote tree are refreshed to reflect the rebuilt data.
						m_OperComplete.IsReindexingComplete = true;
						this.GetPortableQuato();
						this.RefreshTree(this._treeView_Remote);
					}
					// Also resets the flag when the user answers No.
					m_OperComplete.IsReindexingComplete = true;
				}
			}
			catch (Exception ex)
			{
				// An exception resets the flag too, so a failure does not leave re-indexing
				// blocked.
				m_OperComplete.IsReindexingComplete = true;
				this.Write_Trace("mnu_Reindex_Click: " + ex.Message);
			}
		}

		private void cmbbox_PortableDrive_Click(object sender, EventArgs e)
		{
		}

		private void FilterLogFiles_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Changing the log filter reloads the log list.
			this.LoadLogs();
		}

		private void cmbbox_PortableDrive_Click_1(object sender, EventArgs e)
		{
		}

		private void pictHelp_Click(object sender, EventArgs e)
		{
			try
			{
				// Chooses a help page by the selected tab and, on some tabs, by the visible panel.
				// Most pages are HelpURL plus a resource suffix and open only when both are
				// non-empty.
				if (this.tab_MainTabCntrl.SelectedTab == this.Backuptabpage)
				{
					if (!string.IsNullOrEmpty(IDComponent.AppResource.ResourceDictionary.Resources.GetResource("HelpBackupLink")) && !string.IsNullOrEmpty(IDComponent.Utility.Util.HelpURL))
					{
						Process.Start(IDComponent.Utility.Util.HelpURL + IDComponent.AppResource.ResourceDictionary.Resources.GetResource("HelpBackupLink"));
					}
				}
				else if (this.tab_MainTabCntrl.SelectedTab == this.Restoretabpage)
				{
					// On the restore tab, visible search icons select the search page and visible
					// trash icons the trash page; otherwise the restore page is used.
					if (this.pnl_SearchIcons.Visible)
					{
						if (!string.IsNullOrEmpty(IDComponent.AppResource.ResourceDictionary.Resources.GetResource("HelpSearchLink")) && !string.IsNullOrEmpty(IDComponent.Utility.Util.HelpURL))
						{
							Process.Start(IDComponent.Utility.Util.HelpURL + IDComponent.AppResource.ResourceDictionary.Resources.GetResource("HelpSearchLink"));
						}
					}
					else if (this.pnl_TrashIcons.Visible)
					{
						if (!string.IsNullOrEmpty(IDComponent.AppResource.ResourceDictionary.Resources.GetResource("HelpTrashLink")) && !string.IsNullOrEmpty(IDComponent.Utility.Util.HelpURL))
						{
							Process.Start(IDComponent.Utility.Util.HelpURL + IDComponent.AppResource.ResourceDictionary.Resources.GetResource("HelpTrashLink"));
						}
					}
					else if (!string.IsNullOrEmpty(IDComponent.AppResource.ResourceDictionary.Resources.GetResource("HelpRestoreLink")) && !string.IsNullOrEmpty(IDComponent.Utility.Util.HelpURL))
					{
						Process.Start(IDComponent.Utility.Util.HelpURL + IDComponent.AppResource.ResourceDictionary.Resources.GetResource("HelpRestoreLink"));
					}
				}
				else if (this.tab_MainTabCntrl.SelectedTab == this.Synctabpage)
				{
					if (!string.IsNullOrEmpty(IDComponent.AppResource.ResourceDictionary.Resources.GetResource("HelpSyncLink")))
					{
						// The sync link is used whole, without HelpURL.
						Process.Start(IDComponent.AppResource.ResourceDictionary.Resources.GetResource("HelpSyncLink"));
					}
				}
				else if (this.tab_MainTabCntrl.SelectedTab == this.Schtabpage)
				{
					if (this.schControl.Visible)
					{
						// The header text, including its two spaces, tells a restore schedule
						// apart from any other; when schControl is hidden, the log page is used
						// instead.
						if (this.lbl_Header.Text == "Schedule  restore")
						{
							if (!string.IsNullOrEmpty(IDComponent.AppResource.ResourceDictionary.Resources.GetResource("HelpSchRestoreLink")) && !string.IsNullOrEmpty(IDComponent.Utility.Util.HelpURL))
							{
								Process.Start(IDComponent.Utility.Util.HelpURL + IDComponent.AppResource.ResourceDictionary.Resources.GetResource("HelpSchRestoreLink"));
							}
						}
						else if (!string.IsNullOrEmpty(IDComponent.AppResource.ResourceDictionary.Resources.GetResource("HelpSchLink")) && !string.IsNullOrEmpty(IDComponent.Utility.Util.HelpURL))
						{
							Process.Start(IDComponent.Utility.Util.HelpURL + IDComponent.AppResource.ResourceDictionary.Resources.GetResource("HelpSchLink"));
						}
					}
					else if (!string.IsNullOrEmpty(IDComponent.AppResource.ResourceDictionary.Resources.GetResource("HelpLogLink")) && !string.IsNullOrEmpty(IDComponent.Utility.Util.HelpURL))
					{
						Process.Start(IDComponent.Utility.Util.HelpURL + IDComponent.AppResource.ResourceDictionary.Resources.GetResource("HelpLogLink"));
					}
				}
				else if (this.tab_MainTabCntrl.SelectedTab == this.Logtabpage)
				{
					if (!string.IsNullOrEmpty(IDComponent.AppResource.ResourceDictionary.Resources.GetResource("HelpLogLink")) && !string.IsNullOrEmpty(IDComponent.Utility.Util.HelpURL))
					{
						Process.Start(IDComponent.Utility.Util.HelpURL + IDComponent.AppResource.ResourceDictionary.Resources.GetResource("HelpLogLink"));
					}
				}
				else if (this.tab_MainTabCntrl.SelectedTab == this.Servertabpage)
				{
					// The link for Servertabpage depends on the advanced control's current screen
					// and is opened exactly as returned, without HelpURL.
					string advanceHelpLink = this.GetAdvanceHelpLink(this.advancedBackup1.CurrentScreen);
					if (!string.IsNullOrEmpty(advanceHelpLink))
					{
						Process.Start(advanceHelpLink);
					}
				}
				else if (IDComponent.AppResource.ResourceDictionary.Resources.GetResource("HelpDefaultLink").Length > 0 && !string.IsNullOrEmpty(IDComponent.AppResource.ResourceDictionary.Resources.GetResource("HelpDefaultLink")) && !string.IsNullOrEmpty(IDComponent.Utility.Util.HelpURL))
				{
					Process.Start(IDComponent.Utility.Util.HelpURL + IDComponent.AppResource.ResourceDictionary.Resources.GetResource("HelpDefaultLink"));
				}
			}
			catch (Exception ex)
			{
				Client.Utility.GlobalOperation globalOperation = new Client.Utility.GlobalOperation();
				IDComponent.Utility.Util util = new IDComponent.Utility.Util(globalOperation.sLogPath, globalOperation.sEXEPath);
				util.Write_Trace("Error in Main_UI.pictHelp_Click: " + ex.Message);
				util = null;
			}
		}

		/// <summary>
		/// Maps each listed advanced screen to its help resource; any other screen yields an empty
		/// string, which makes pictHelp_Click open nothing.
		/// </summary>
		private string GetAdvanceHelpLink(AdvanceScreen advScreen)
		{
			string result = string.Empty;
			switch (advScreen)
			{
			case AdvanceScreen.Home:
				result = IDComponent.AppResource.ResourceDictionary.Resources.GetResource("AdvHelpHome");
				break;
			case AdvanceScreen.SQLBackup:
				result = IDComponent.AppResource.ResourceDictionary.Resources.GetResource("AdvHelpSqlBkp");
				break;
			case AdvanceScreen.SQLRestore:
				result = IDComponent.AppResource.ResourceDictionary.Resources.GetResource("AdvHelpSqlRst");
				break;
			case AdvanceScreen.ExchangeBackup:
				result = IDComponent.AppResource.ResourceDictionary.Resources.GetResource("AdvHelpExchBkp");
				break;
			case AdvanceScreen.ExchangeRestore:
				result = IDComponent.AppResource.ResourceDictionary.Resources.GetResource("AdvHelpExchRst");
				break;
			case AdvanceScreen.BrickLevelBackup:
				result = IDComponent.AppResource.ResourceDictionary.Resources.GetResource("AdvHelpBrickBkp");
				break;
			case AdvanceScreen.BrickLevelRestore:
				result = IDComponent.AppResource.ResourceDictionary.Resources.GetResource("AdvHelpBrickRst");
				break;
			case AdvanceScreen.OracleBackup:
				result = IDComponent.AppResource.ResourceDictionary.Resources.GetResource("AdvHelpOraBkp");
				break;
			case AdvanceScreen.OracleRestore:
				result = IDComponent.AppResource.ResourceDictionary.Resources.GetResource("AdvHelpOraRst");
				break;
			case AdvanceScreen.SharePointBackup:
				result = IDComponent.AppResource.ResourceDictionary.Resources.GetResource("AdvHelpShpBkp");
				break;
			case AdvanceScreen.SharePointRestore:
				result = IDComponent.AppResource.ResourceDictionary.Resources.GetResource("AdvHelpShpRst");
				break;
			case AdvanceScreen.SystemBackup:
				result = IDComponent.AppResource.ResourceDictionary.Resources.GetResource("AdvHelpSysBkp");
				break;
			case AdvanceScreen.SystemRestore:
				result = IDComponent.AppResource.ResourceDictionary.Resources.GetResource("AdvHelpSysRst");
				break;
			}
			return result;
		}

		private void pictHelp_MouseDown(object sender, MouseEventArgs e)
		{
			try
			{
				// Shows the _clk image while the button is pressed; any error from setting it is
				// ignored.
				this.pictHelp.Image = Backup.Properties.Resources.ide_ico_help_clk;
			}
			catch
			{
			}
		}
	}
}
