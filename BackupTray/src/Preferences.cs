/*
 * Handles part of the Preferences dialog: it builds the exclude lists and writes them to text
 * files, keeps the bandwidth and pause sliders in step with INI settings, assembles the mapped
 * network drives into a list, and loads and saves the proxy settings. LoadDefaultExcludes fills
 * lvwExclFullPath with system folders through ReadAndLoadDefExData and stores the row count in
 * nDefaultCount, which the key handlers later use to protect those rows. Each key release in
 * either exclude list ends in SaveExcludes, which rewrites the exclude files from the list
 * contents. The slider and proxy handlers write each change to IBWINIDRIVEINI under LOCALPATH +
 * IBCOMMON as it happens. Each method traces its exceptions instead of passing them on.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Security.AccessControl;
using System.Linq;
using System.Collections.Generic;
using System.Xml;
using IDComponent.Utility;
using IDComponent.Utility.UNC; // UncUtil
using System.Windows.Forms.VisualStyles;

namespace BackupTray
{
    public partial class Preferences : Form
    {
        /// <summary>
        /// Method to add a default exclude folder to the full path exclude list.
        /// </summary>
        private void ReadAndLoadDefExData(string sFileName, ref ListView lstExclude, string sIniKey, bool bFolder)
        {
            // Resolves the folder that sIniKey names and adds it to lvwExclFullPath as a checked
            // folder row with image index 1, unless a row with the same text already exists. A key
            // that matches no case leaves the path empty, so nothing is added.
            ListViewItem lstItem;
            try
            {
                string strTempString = string.Empty;
                switch (sIniKey)
                {
                    case "WinDir":
                        // The key is lowered to read the windir environment variable. If that
                        // variable is unset, ToString on null throws, the catch below traces it,
                        // and no row is added.
                        strTempString = Environment.GetEnvironmentVariable(sIniKey.ToLower()).ToString();
                        break;
                    case "Temp":
                        // GetTempPath returns a path with a trailing separator, which is removed
                        // further down.
                        strTempString = Path.GetTempPath().ToString();
                        break;
                    case "IBFLD":
                        // IBFLD resolves to the folder that holds the running executable.
                        strTempString = Path.GetDirectoryName(Application.ExecutablePath).ToString();
                        break;
                    case "TempIntDir":
                        strTempString = Environment.GetFolderPath(Environment.SpecialFolder.InternetCache).ToString();
                        break;
                    case "Cookies":
                        strTempString = Environment.GetFolderPath(Environment.SpecialFolder.Cookies).ToString();
                        break;
                    case "IBFLD_APP":
                        // IBFLD_APP uses LOCALPATH as it stands.
                        strTempString = LOCALPATH;
                        break;
                    case "VistaMusic":
                        {
                            string strMusicPath = string.Empty;
                            // Each of the three Vista cases reads the Personal value of the
                            // Explorer Shell Folders key. The current user hive is tried first,
                            // and the machine hive only when the user value is absent.
                            object objMusicPath = Util.ReadFromRegistry("HKEY_CURRENT_USER", @"Software\Microsoft\Windows\CurrentVersion\Explorer\Shell Folders", "Personal");
                            if (objMusicPath == null)
                            {
                                objMusicPath = Util.ReadFromRegistry("HKEY_LOCAL_MACHINE", @"Software\Microsoft\Windows\CurrentVersion\Explorer\Shell Folders", "Personal");
                            }

                            if (objMusicPath != null)
                            {
                                strMusicPath = objMusicPath.ToString();
                            }

                            if (!string.IsNullOrEmpty(strMusicPath))
                            {
                                // A trailing backslash is stripped so the join below gives a
                                // single separator. For example, D:\Docs\ becomes D:\Docs and then
                                // D:\Docs\My Music.
                                if (strMusicPath.EndsWith(@"\"))
                                    strMusicPath = strMusicPath.TrimEnd('\\');
                            }

                            // When neither hive has the value, strMusicPath is empty and the
                            // result is the text \My Music. It is not empty, so it is still added
                            // to the list.
                            strTempString = strMusicPath + @"\" + "My Music";
                            break;
                        }
                    case "VistaVideos":
                        {
                            string strVideoPath = string.Empty;
                            object objVideoPath = Util.ReadFromRegistry("HKEY_CURRENT_USER", @"Software\Microsoft\Windows\CurrentVersion\Explorer\Shell Folders", "Personal");
                            if (objVideoPath == null)
                            {
                                objVideoPath = Util.ReadFromRegistry("HKEY_LOCAL_MACHINE", @"Software\Microsoft\Windows\CurrentVersion\Explorer\Shell Folders", "Personal");
                            }

                            if (objVideoPath != null)
                            {
                                strVideoPath = objVideoPath.ToString();
                            }

                            if (!string.IsNullOrEmpty(strVideoPath))
                            {
                                if (strVideoPath.EndsWith(@"\"))
                                    strVideoPath = strVideoPath.TrimEnd('\\');
                            }

                            // Same lookup as VistaMusic, ending in My Videos.
                            strTempString = strVideoPath + @"\" + "My Videos";
                            break;
                        }
                    case "VistaPictures":
                        {
                            string strVideoPath = string.Empty;
                            object objVideoPath = Util.ReadFromRegistry("HKEY_CURRENT_USER", @"Software\Microsoft\Windows\CurrentVersion\Explorer\Shell Folders", "Personal");
                            if (objVideoPath == null)
                            {
                                objVideoPath = Util.ReadFromRegistry("HKEY_LOCAL_MACHINE", @"Software\Microsoft\Windows\CurrentVersion\Explorer\Shell Folders", "Personal");
                            }

                            if (objVideoPath != null)
                            {
                                strVideoPath = objVideoPath.ToString();
                            }

                            if (!string.IsNullOrEmpty(strVideoPath))
                            {
                                if (strVideoPath.EndsWith(@"\"))
                                    strVideoPath = strVideoPath.TrimEnd('\\');
                            }

                            // Same lookup again, ending in My Pictures.
                            strTempString = strVideoPath + @"\" + "My Pictures";
                            break;
                        }
                    default:
                        break;
                }

                if (!string.IsNullOrEmpty(strTempString))
                {
                    // Paths such as the one from GetTempPath end with a separator; it is
                    // stripped so the stored path has none, before the duplicate test.
                    if (strTempString.EndsWith(@"\"))
                        strTempString = strTempString.TrimEnd('\\');
                    // Duplicates are matched on exact text. The path serves as both the item key
                    // and its text, and SaveDefaultExcludes later looks rows up by that key.
                    if (!lvwExclFullPath.Items.Cast<ListViewItem>().Any(item => item.Text == strTempString))
                    {
                        lstItem = lvwExclFullPath.Items.Add(strTempString, strTempString, 1);
                        // Default rows start checked, so SaveExcludes writes them with flag 1
                        // unless the user clears them.
                        lstItem.Checked = true;
                    }
                }
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.ReadAndLoadDefExData: " + ex.Message);
            }
        }

        /// <summary>
        /// Method to load the default excludes.
        /// </summary>
        private void LoadDefaultExcludes()
        {
            // Adds up to nine default folders in a fixed order. The first five are added on every
            // system; the last four only when the OS major version is above 5, which is Windows
            // Vista and later.
            try
            {
                ReadAndLoadDefExData("ExcludeOption.txt", ref lvwExclFullPath, "WinDir", true);
                ReadAndLoadDefExData("ExcludeOption.txt", ref lvwExclFullPath, "Temp", true);
                ReadAndLoadDefExData("ExcludeOption.txt", ref lvwExclFullPath, "IBFLD", true);
                ReadAndLoadDefExData("ExcludeOption.txt", ref lvwExclFullPath, "TempIntDir", true);
                ReadAndLoadDefExData("ExcludeOption.txt", ref lvwExclFullPath, "Cookies", true);

                if (Environment.OSVersion.Version.Major > 5)
                {
                    ReadAndLoadDefExData("ExcludeOption.txt", ref lvwExclFullPath, "IBFLD_APP", true);
                    ReadAndLoadDefExData("ExcludeOption.txt", ref lvwExclFullPath, "VistaMusic", true);
                    ReadAndLoadDefExData("ExcludeOption.txt", ref lvwExclFullPath, "VistaVideos", true);
                    ReadAndLoadDefExData("ExcludeOption.txt", ref lvwExclFullPath, "VistaPictures", true);
                }

                // The count is taken right after the defaults are added, so rows 0 to
                // nDefaultCount-1 are the defaults, provided the list held no user rows before.
                // Skipped duplicates lower the count; for example, if only seven rows are added,
                // nDefaultCount is 7.
                nDefaultCount = lvwExclFullPath.Items.Count;
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.LoadDefaultExcludes: " + ex.Message);
            }
        }

        /// <summary>
        /// Method to save the default excludes
        /// </summary>
        private void SaveDefaultExcludes(ref ListView lstExclude, string sIniKey, bool bFolder)
        {
            try
            {
                // Items[sIniKey] finds the row whose Name equals the key, and rows from
                // ReadAndLoadDefExData are named by their path. When no row matches, the indexer
                // returns null, the Checked test throws, and the catch traces it without writing
                // anything.
                ListViewItem lstItem = lstExclude.Items[sIniKey];
                if (lstItem.Checked == true)
                {
                    // The flag is stored as the text "True" or "False" under the ELMERAIDRIVE
                    // section.
                    objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, sIniKey, "True");
                }
                else
                {
                    objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, sIniKey, "False");
                }
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.SaveDefaultExcludes: " + ex.Message);
            }
        }

        /// <summary>
        /// Save the Exclude FullPath and PartialPath to file.
        /// </summary>
        private void SaveExcludes()
        {
            try
            {
                // Both full-path files are deleted first because every row is then appended.
                // Without the delete, the old lines would remain ahead of the new ones.
                Util.Delete(false, LOCALPATH + IBCOMMON + "\\" + "ExcludeFileFullpath.txt");
                Util.Delete(false, LOCALPATH + IBCOMMON + "\\" + "ExcludeOption.txt");

                // Each row is written as its text, then 1 for checked or 0 for unchecked, then a
                // carriage return, in UTF-16. For example, a checked folder C:\Temp is stored as
                // C:\Temp1.
                foreach (ListViewItem lstItem in lvwExclFullPath.Items)
                {
                    // Image index 0 marks a file row, which goes to ExcludeFileFullpath.txt.
                    if (lstItem.ImageIndex == 0) // file
                    {
                        if (lstItem.Checked == true)
                        {
                            objUtil.WriteFile_Append(LOCALPATH + IBCOMMON + "\\", "ExcludeFileFullpath.txt", lstItem.Text + "1" + "\r", System.Text.Encoding.Unicode);
                        }
                        else
                        {
                            objUtil.WriteFile_Append(LOCALPATH + IBCOMMON + "\\", "ExcludeFileFullpath.txt", lstItem.Text + "0" + "\r", System.Text.Encoding.Unicode);
                        }
                    }
                    else if (lstItem.ImageIndex == 1 || IDRIVEAPPLICATION == 4)
                    {
                        // Rows reach this branch with image index 1, or with any non-file image
                        // when IDRIVEAPPLICATION is 4. Rows that meet neither condition are
                        // written to no file.
                        if (lstItem.Checked == true)
                        {
                            objUtil.WriteFile_Append(LOCALPATH + IBCOMMON + "\\", "ExcludeOption.txt", lstItem.Text + "1" + "\r", System.Text.Encoding.Unicode);
                        }
                        else
                        {
                            objUtil.WriteFile_Append(LOCALPATH + IBCOMMON + "\\", "ExcludeOption.txt", lstItem.Text + "0" + "\r", System.Text.Encoding.Unicode);
                        }
                    }
                }

                // The partial-path list is written the same way: file rows go to
                // ExcludeWldFile.txt and folder rows to ExcludeWldFld.txt, each deleted first.
                Util.Delete(false, LOCALPATH + IBCOMMON + "\\" + "ExcludeWldFile.txt");
                Util.Delete(false, LOCALPATH + IBCOMMON + "\\" + "ExcludeWldFld.txt");

                foreach (ListViewItem lstItem in lvwExclPartPath.Items)
                {
                    if (lstItem.ImageIndex == 0) // File
                    {
                        if (lstItem.Checked == true)
                        {
                            objUtil.WriteFile_Append(LOCALPATH + IBCOMMON + "\\", "ExcludeWldFile.txt", lstItem.Text + "1" + "\r", System.Text.Encoding.Unicode);
                        }
                        else
                        {
                            objUtil.WriteFile_Append(LOCALPATH + IBCOMMON + "\\", "ExcludeWldFile.txt", lstItem.Text + "0" + "\r", System.Text.Encoding.Unicode);
                        }
                    }
                    else if (lstItem.ImageIndex == 1 || IDRIVEAPPLICATION == 4)
                    {
                        if (lstItem.Checked == true)
                        {
                            objUtil.WriteFile_Append(LOCALPATH + IBCOMMON + "\\", "ExcludeWldFld.txt", lstItem.Text + "1" + "\r", System.Text.Encoding.Unicode);
                        }
                        else
                        {
                            objUtil.WriteFile_Append(LOCALPATH + IBCOMMON + "\\", "ExcludeWldFld.txt", lstItem.Text + "0" + "\r", System.Text.Encoding.Unicode);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.SaveExcludes: " + ex.Message);
            }
        }

        private void chkbandwidth_CheckedChanged(object sender, EventArgs e)
        {
            // Shows or hides the pause slider and switches which stored throttle the bandwidth
            // slider displays. It then writes the current values back, so the INI matches the form
            // after every toggle.
            string outputString = string.Empty;
            try
            {
                if (chkbandwidth.Checked == true)
                {
                    Sliderpause.Visible = true;
                    lblPause.Visible = true;
                    lblBW2.Visible = true;
                    lblBW1.Text = "PC in use";

                    // Two separate settings are kept. With pause-while-in-use on, both sliders
                    // come from the AUTOPAUSE section (defaults 25% and 100%). With it off, the
                    // throttle comes from ELMERAIDRIVE/BANDWIDTH (default 100%). Toggling the box
                    // therefore swaps which stored value the bandwidth slider shows.
                    objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, "AUTOPAUSE", "BANDWIDTH", ref outputString);
                    if (outputString != "")
                    {
                        // The stored text is parsed as an unsigned 16-bit number. Non-numeric text
                        // throws FormatException, and a value outside the slider's Minimum to
                        // Maximum range throws ArgumentOutOfRangeException. Either way the catch
                        // is reached before the labels are updated.
                        sliderBandwidth.Value = (int)System.Convert.ToUInt16(outputString);
                    }
                    else
                    {
                        sliderBandwidth.Value = 25;
                    }

                    outputString = string.Empty;
                    objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, "AUTOPAUSE", "BANDWIDTHPAUSE", ref outputString);
                    if (outputString == "")
                    {
                        Sliderpause.Value = 100;
                    }
                    else
                    {
                        Sliderpause.Value = (int)System.Convert.ToUInt16(outputString);
                    }

                    // The loaded or default values are written straight back, so the AUTOPAUSE
                    // keys exist after the first toggle even if they were missing.
                    objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "AUTOPAUSECHECK", "1");
                    objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, "AUTOPAUSE", "BANDWIDTH", string.Format("{0}", sliderBandwidth.Value));
                    objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, "AUTOPAUSE", "BANDWIDTHPAUSE", string.Format("{0}", Sliderpause.Value));
                }
                else
                {
                    Sliderpause.Visible = false;
                    lblPause.Visible = false;
                    lblBW2.Visible = false;
                    lblBW1.Text = "Throttle Value";
                    outputString = string.Empty;
                    objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "BANDWIDTH", ref outputString);
                    if (outputString != "")
                    {
                        sliderBandwidth.Value = (int)System.Convert.ToUInt16(outputString);
                    }
                    else
                    {
                        sliderBandwidth.Value = 100;
                        Sliderpause.Value = 100;
                    }

                    outputString = string.Empty;
                    // The pause value is still loaded while the slider is hidden, so lblPause
                    // below shows the stored pause percentage.
                    objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, "AUTOPAUSE", "BANDWIDTHPAUSE", ref outputString);
                    if (outputString == "")
                    {
                        Sliderpause.Value = 100;
                    }
                    else
                    {
                        Sliderpause.Value = (int)System.Convert.ToUInt16(outputString);
                    }

                    // With pause-while-in-use off, only AUTOPAUSECHECK and the ELMERAIDRIVE
                    // BANDWIDTH key are written. The AUTOPAUSE section keeps whatever it held.
                    objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "AUTOPAUSECHECK", "0");
                    objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "BANDWIDTH", string.Format("{0}", sliderBandwidth.Value));
                }

                // Both labels show the slider values as percentages, for example 25%.
                lablBandWidth.Text = string.Format("{0}%", sliderBandwidth.Value);
                lblPause.Text = string.Format("{0}%", Sliderpause.Value);
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.chkbandwidth_CheckedChanged: " + ex.Message);
            }
        }

        private void Sliderpause_Scroll(object sender, EventArgs e)
        {
            try
            {
                // Each scroll step writes the settings at once. It uses the same key choice as
                // chkbandwidth_CheckedChanged: the AUTOPAUSE pair when the box is checked, and the
                // ELMERAIDRIVE throttle otherwise.
                lblPause.Text = string.Format("{0}", Sliderpause.Value) + "%";
                if (chkbandwidth.Checked)
                {
                    objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "AUTOPAUSECHECK", "1");
                    objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, "AUTOPAUSE", "BANDWIDTH", string.Format("{0}", sliderBandwidth.Value));
                    objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, "AUTOPAUSE", "BANDWIDTHPAUSE", string.Format("{0}", Sliderpause.Value));
                }
                else
                {
                    objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "AUTOPAUSECHECK", "0");
                    objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "BANDWIDTH", string.Format("{0}", sliderBandwidth.Value));
                }
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.Sliderpause_Scroll: " + ex.Message);
            }
        }

        private void sliderBandwidth_Scroll(object sender, EventArgs e)
        {
            try
            {
                lablBandWidth.Text = string.Format("{0}", sliderBandwidth.Value) + "%";
                // With pause-while-in-use off, the hidden pause slider and its label follow the
                // throttle; dragging to 60 sets both to 60. Setting Value in code does not raise
                // Sliderpause_Scroll, so only the writes below happen.
                if (!chkbandwidth.Checked)
                {
                    Sliderpause.Value = sliderBandwidth.Value;
                    lblPause.Text = string.Format("{0}", Sliderpause.Value) + "%";
                }

                // The writes follow the same split between AUTOPAUSE and ELMERAIDRIVE as in
                // Sliderpause_Scroll.
                if (chkbandwidth.Checked)
                {
                    objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "AUTOPAUSECHECK", "1");
                    objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, "AUTOPAUSE", "BANDWIDTH", string.Format("{0}", sliderBandwidth.Value));
                    objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, "AUTOPAUSE", "BANDWIDTHPAUSE", string.Format("{0}", Sliderpause.Value));
                }
                else
                {
                    objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "AUTOPAUSECHECK", "0");
                    objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "BANDWIDTH", string.Format("{0}", sliderBandwidth.Value));
                }
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.sliderBandwidth_Scroll: " + ex.Message);
            }
        }

        private void lvwExclFullPath_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                // Delete removes only selected rows at index nDefaultCount or above, so the
                // default rows stay. For example, with nDefaultCount 9, a selected row at index 8
                // is kept and one at index 9 is removed.
                if (e.KeyCode == Keys.Delete)
                {
                    foreach (ListViewItem itm in lvwExclFullPath.SelectedItems)
                    {
                        if (itm.Index > nDefaultCount - 1)
                        {
                            itm.Remove();
                        }
                    }
                }
                else if (e.KeyCode == Keys.F2)
                {
                    // F2 opens the list's context menu at screen coordinates offset from the
                    // form's top-left corner and the split container's top.
                    mnu_lvwExclFullPath.Show(this.Left + 198, this.Top + splitContainer1.Top + 110);
                }

                // SaveExcludes runs after every key release, not only after a deletion, so the
                // files are rewritten from the list each time.
                SaveExcludes();
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.lvwExclFullPath_KeyUp: " + ex.Message);
            }
        }

        private void lvwExclPartPath_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                // Unlike the full-path list, any selected row can be deleted here, because this
                // list has no protected default rows.
                if (e.KeyCode == Keys.Delete)
                {
                    foreach (ListViewItem itm in lvwExclPartPath.SelectedItems)
                    {
                        itm.Remove();
                    }
                }
                else if (e.KeyCode == Keys.F2)
                {
                    // F2 with nothing selected opens the context menu below the split container's
                    // first panel. With one row selected it starts editing that row's label; with
                    // several selected it does nothing.
                    if (lvwExclPartPath.SelectedItems.Count == 0)
                    {
                        mnu_lvwExclPartPath.Show(this.Left + 198, this.Top + splitContainer1.Top + splitContainer1.Panel1.Height + 125);
                    }
                    else if (lvwExclPartPath.SelectedItems.Count == 1)
                    {
                        lvwExclPartPath.SelectedItems[0].BeginEdit();
                    }
                }

                if (lvwExclPartPath.Items.Count > 0)
                {
                    // A last row whose text is blank or only spaces is dropped, so an added row
                    // left empty is not saved.
                    if (lvwExclPartPath.Items[lvwExclPartPath.Items.Count - 1].Text.Trim() == "")
                    {
                        lvwExclPartPath.Items[lvwExclPartPath.Items.Count - 1].Remove();
                    }
                }

                if (e.KeyCode == Keys.Return)
                {
                    // After Enter, the last row is compared with each earlier row. If an earlier
                    // row has the same text and image index, meaning the same entry of the same
                    // file or folder kind, the last row is removed. For example, a second *.tmp
                    // folder is dropped, while *.tmp as a file and as a folder both stay.
                    for (int i = 0; i < lvwExclPartPath.Items.Count - 1; i++)
                    {
                        if (lvwExclPartPath.Items[i].Text == lvwExclPartPath.Items[lvwExclPartPath.Items.Count - 1].Text && lvwExclPartPath.Items[i].ImageIndex == lvwExclPartPath.Items[lvwExclPartPath.Items.Count - 1].ImageIndex)
                        {
                            lvwExclPartPath.Items[lvwExclPartPath.Items.Count - 1].Remove();
                        }
                    }
                }

                SaveExcludes();
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.lvwExclPartPath_KeyUp: " + ex.Message);
            }
        }

        private void LoadMapDriveDetails()
        {
            // Builds one text of item lines from three sources, then parses it into arrMapDetails
            // and cmbMapDriveList. The sources are read in order: IDMappedDrives.txt, drives
            // currently mapped as network drives, and the registry Network key. A drive already in
            // the text is not added again by a later source.
            string output = string.Empty;
            string mapout = string.Empty;
            string path;
            MapDetails MapDetail = new MapDetails();

            FileReadWrite frw = new FileReadWrite();
            // objUncUtil resolves a drive letter to its UNC share path for the network drives
            // found below.
            UncUtil objUncUtil = new UncUtil(LOCALPATH, FILEPATHNAME);
            string Password = string.Empty;

            try
            {
                cmbMapDriveList.Items.Clear();

                List<string> lstDirList = new List<string>();
                Util oUtil1 = new Util(LOCALPATH, FILEPATHNAME);
                oUtil1.ReadXMLBackupset(sUserName, ref lstDirList, -1);
                //Read from IDMappedDrives.txt
                path = LOCALPATH + IBCOMMON + "\\" + "IDMappedDrives.txt";
                // When the file is absent, mapout stays empty and the later sources supply every
                // entry.
                if (File.Exists(path))
                    objUtil.Read_File(LOCALPATH + IBCOMMON + "\\", "IDMappedDrives.txt", ref mapout);

                //Read from already mapped
                DriveInfo[] allDrives = DriveInfo.GetDrives();
                string allDrv = string.Empty; ;
                foreach (DriveInfo d in allDrives)
                {
                    if (d.DriveType == DriveType.Network)
                    {
                        // For a network drive, d.Name looks like Z:\, and its first two
                        // characters, Z:, are searched for in mapout. A new line carries the UNC
                        // path from objUncUtil, the current Windows user name, an empty password
                        // and authunticate set to 1.
                        allDrv = allDrv + d.ToString() + '\n';
                        if (mapout == null || !mapout.Contains(d.Name.Substring(0, 2)))
                        {
                            string alpha = d.Name.Substring(0, 2);
                            mapout = mapout + '\n' + "<item drive=\"" + alpha + "\" unc=\"" + objUncUtil.GetUNCPath(alpha) + "\" authunticate=\"1\" machine=\"\" username=\"" + Environment.UserName + "\" password=\"\"/>";
                        }
                    }
                }

                //Read from registry
                List<string> lstSubDirList = new List<string>();
                objUtil.ReadSubKeysFromRegistry("HKEY_CURRENT_USER", "Network", ref lstSubDirList);
                // Subkeys of Network come from the current user hive, and from the machine hive
                // only when the user hive returned none.
                if (lstSubDirList.Count <= 0)
                {
                    objUtil.ReadSubKeysFromRegistry("HKEY_LOCAL_MACHINE", "Network", ref lstSubDirList);
                }

                string remotepath = "";
                foreach (string sub in lstSubDirList)
                {
                    remotepath = "";
                    if (mapout != null)
                    {
                        // Registry subkeys are named by drive letter. A subkey is skipped when
                        // an entry for that drive is already in the text gathered so far.
                        if (mapout.Contains("drive=\"" + sub[0] + ":"))
                        {
                            continue;
                        }
                    }

                    // RemotePath is read for that letter from the user hive first, then from the
                    // machine hive.
                    object obj = Util.ReadFromRegistry("HKEY_CURRENT_USER", @"Network\" + sub[0], "RemotePath");

                    if (obj != null)
                    {
                        remotepath = obj.ToString();
                    }
                    else
                    {
                        obj = Util.ReadFromRegistry("HKEY_LOCAL_MACHINE", @"Network\" + sub[0], "RemotePath");
                        if (obj != null)
                        {
                            remotepath = obj.ToString();
                        }
                    }

                    // Only subkeys that have a RemotePath add a line. Its drive attribute is the
                    // subkey's first character plus a colon.
                    if (!string.IsNullOrEmpty(remotepath))
                    {
                        mapout = mapout + '\n' + "<item drive=\"" + sub[0] + ":" + "\" unc=\"" + remotepath + "\" authunticate=\"1\" machine=\"\" username=\"" + Environment.UserName + "\" password=\"\"/>";
                    }
                }

                // Ampersands and apostrophes are escaped so that each line can be read as XML by
                // XmlReader below.
                mapout = mapout.Replace("&", "&amp;");
                mapout = mapout.Replace("'", "&apos;");
                char[] del = { '\r', '\n' };
                // Lines are split on CR and LF with empty pieces dropped, so CRLF endings and the
                // leading newlines added above give no blank entries.
                string[] outmap = mapout.Split(del, StringSplitOptions.RemoveEmptyEntries);
                arrMapDetails.Clear();
                foreach (string elet in outmap)
                {
                    if (elet.Contains("drive"))
                    {
                        // Only lines that contain drive are parsed. Each line is expected to hold
                        // one item element, whose attributes are readable after the first Read
                        // moves onto it.
                        XmlReader reader = XmlReader.Create(new StringReader(elet));

                        reader.Read();
                        MapDetail.driveletter = reader.GetAttribute("drive");
                        MapDetail.sharepath = reader.GetAttribute("unc");
                        // authunticate is parsed as an unsigned 16-bit number. A missing or
                        // non-numeric value throws and ends the whole load in the catch, leaving
                        // any later lines unread.
                        MapDetail.authenticate = System.Convert.ToUInt16(reader.GetAttribute("authunticate"));
                        MapDetail.username = reader.GetAttribute("username");
                        Password = reader.GetAttribute("password");

                        // The stored password is passed through Util.DecryptPwd before it is kept.
                        Password = Util.DecryptPwd(Password);

                        MapDetail.Password = Password;
                        // arrMapDetails and the combo box are both cleared first and filled in the
                        // same order, so index i in one matches index i in the other.
                        arrMapDetails.Add(MapDetail);
                        cmbMapDriveList.Items.Add(MapDetail.driveletter);
                        reader.Close();
                        reader = null;
                    }
                }

                // The mapping fields are enabled only when at least one drive was found, and the
                // combo box then shows the first drive letter. This method never disables them.
                if (arrMapDetails.Count > 0)
                {
                    cmbMapDriveList.Enabled = true;
                    txtShareName.Enabled = true;
                    chkAuthentication.Enabled = true;
                    txtMapUsername.Enabled = true;
                    txtMapPassword.Enabled = true;

                    cmbMapDriveList.Text = arrMapDetails[0].driveletter;
                }
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.LoadMapDriveDetails: " + ex.Message);
            }
        }

        private void chkProxyAuthenticate_Click(object sender, EventArgs e)
        {
            try
            {
                // Checking authentication enables the user name and password fields. Clearing it
                // disables and empties them, so no old credentials remain on the form.
                if (chkProxyAuthenticate.Checked)
                {
                    lblProxyUsername.Enabled = true;
                    lblProxyPassword.Enabled = true;
                    txtProxyUsername.Enabled = true;
                    txtProxyPassword.Enabled = true;
                }
                else
                {
                    lblProxyUsername.Enabled = false;
                    lblProxyPassword.Enabled = false;
                    txtProxyUsername.Enabled = false;
                    txtProxyPassword.Enabled = false;
                    txtProxyUsername.Text = "";
                    txtProxyPassword.Text = "";
                }
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.chkProxyAuthenticate_Click: " + ex.Message);
            }
        }

        private void rbNoProxy_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Only the checked state acts. All proxy fields are disabled and cleared,
                // ProxyType is written as No Proxy, and SaveProxyDetailsForSync runs. Unchecking
                // this button does nothing here.
                if (rbNoProxy.Checked)
                {
                    lblServer.Enabled = false;
                    lblPort.Enabled = false;
                    lblProxyUsername.Enabled = false;
                    lblProxyPassword.Enabled = false;
                    chkProxyAuthenticate.Enabled = false;
                    txtProxyServer.Enabled = false;
                    txtProxyPort.Enabled = false;
                    txtProxyUsername.Enabled = false;
                    txtProxyPassword.Enabled = false;

                    chkProxyAuthenticate.Checked = false;
                    txtProxyServer.Text = "";
                    txtProxyPort.Text = "";
                    txtProxyUsername.Text = "";
                    txtProxyPassword.Text = "";
                    objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, "Proxy", "ProxyType", "No Proxy");
                    SaveProxyDetailsForSync();
                }
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.rbNoProxy_CheckedChanged: " + ex.Message);
            }
        }

        private void rbAuto_Click(object sender, EventArgs e)
        {
            string sServer = "";
            string sPort = "";
            try
            {
                if (rbAuto.Checked)
                {
                    // GetProxyFromIE fills the server and port. On success they are shown
                    // read-only, authentication is reset to off, and ProxyType becomes Auto.
                    if (ClsCommon.GetProxyFromIE(ref sServer, ref sPort))
                    {
                        txtProxyServer.Text = sServer;
                        txtProxyPort.Text = sPort;
                        lblServer.Enabled = true;
                        lblPort.Enabled = true;
                        txtProxyServer.Enabled = true;
                        txtProxyPort.Enabled = true;
                        chkProxyAuthenticate.Enabled = true;
                        chkProxyAuthenticate.Checked = false;
                        lblProxyUsername.Enabled = false;
                        lblProxyPassword.Enabled = false;
                        txtProxyUsername.Enabled = false;
                        txtProxyPassword.Enabled = false;
                        txtProxyUsername.Text = "";
                        txtProxyPassword.Text = "";

                        txtProxyServer.ReadOnly = true;
                        txtProxyPort.ReadOnly = true;

                        objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, "Proxy", "ProxyType", "Auto");
                    }
                    else
                    {
                        // When no proxy is found, the user is told and the form switches to manual
                        // entry, with ProxyType written as Manual.
                        UserControls.MessageBoxForm.Show(TextMessages.ShowMessage(5), "", UserControls.MessageBoxFormButtons.OK);
                        rbManual.Checked = true;
                        objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, "Proxy", "ProxyType", "Manual");
                    }
                    // SaveProxyDetailsForSync runs after either outcome.
                    SaveProxyDetailsForSync();
                }
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.rbAuto_Click: " + ex.Message);
            }
        }

        private void rbManual_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Manual mode makes the server and port editable and enables authentication. Their
                // text is not cleared, so a value filled in by Auto stays available for editing.
                if (rbManual.Checked)
                {
                    lblServer.Enabled = true;
                    lblPort.Enabled = true;
                    txtProxyServer.Enabled = true;
                    txtProxyPort.Enabled = true;
                    chkProxyAuthenticate.Enabled = true;
                    txtProxyServer.ReadOnly = false;
                    txtProxyPort.ReadOnly = false;
                    objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, "Proxy", "ProxyType", "Manual");
                    SaveProxyDetailsForSync();
                }
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.rbManual_CheckedChanged: " + ex.Message);
            }
        }

        private void LoadProxyDetails()
        {
            String outputString = string.Empty;
            try
            {
                objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, "Proxy", "ProxyType", ref outputString);
                // ProxyType is matched without regard to case. Auto or manual selects that button;
                // any other text, or a missing value, selects no proxy.
                if (outputString != "")
                {
                    if (outputString.ToLower() == "auto")
                    {
                        rbAuto.Checked = true;
                    }
                    else if (outputString.ToLower() == "manual")
                    {
                        rbManual.Checked = true;
                    }
                    else
                    {
                        rbNoProxy.Checked = true;
                    }
                }
                else
                {
                    rbNoProxy.Checked = true;
                }

                outputString = string.Empty;
                objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, "Proxy", "ProxyName", ref outputString);
                txtProxyServer.Text = outputString;

                outputString = string.Empty;
                objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, "Proxy", "ProxyPort", ref outputString);
                txtProxyPort.Text = outputString;

                // Server, port and the authenticate box are enabled whenever a server name is
                // stored, whichever mode was selected.
                if (txtProxyServer.Text != "")
                {
                    txtProxyServer.Enabled = true;
                    txtProxyPort.Enabled = true;
                    lblServer.Enabled = true;
                    lblPort.Enabled = true;
                    chkProxyAuthenticate.Enabled = true;
                }

                outputString = string.Empty;
                objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, "Proxy", "ProxyUser", ref outputString);
                txtProxyUsername.Text = outputString;
                // A stored ProxyUser turns authentication on. The password is then loaded from the
                // ibpwtemptxt file through Util.DecryptPwd.
                if (txtProxyUsername.Text != "")
                {
                    chkProxyAuthenticate.Checked = true;
                    outputString = string.Empty;

                    objUtil.Read_File(LOCALPATH + IBCOMMON + "\\", "ibpwtemptxt", ref outputString);

                    txtProxyPassword.Text = Util.DecryptPwd(outputString);
                    txtProxyUsername.Enabled = true;
                    txtProxyPassword.Enabled = true;
                    lblProxyUsername.Enabled = true;
                    lblProxyPassword.Enabled = true;
                }

                outputString = string.Empty;

                // Auto keeps the server and port read-only. With no proxy selected, the server and
                // port just loaded are cleared from the form.
                if (rbAuto.Checked)
                {
                    rbAuto.Checked = true;
                    txtProxyServer.ReadOnly = true;
                    txtProxyPort.ReadOnly = true;
                }
                else if (rbManual.Checked)
                {
                    if (txtProxyServer.Text != "")
                    {
                        rbManual.Checked = true;
                    }
                }
                else
                {
                    txtProxyServer.Text = string.Empty;
                    txtProxyPort.Text = string.Empty;
                }
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.LoadProxyDetails: " + ex.Message);
            }
        }
    }
}
