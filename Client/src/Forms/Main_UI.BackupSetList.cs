/*
 * Maintains the backup-set list view of the main form and keeps the tree, the saved set file and
 * the TVControl path sets in step with it. Calculatesize is built to run on a worker thread while
 * the user is logged in. It reads the list's paths through GetBackupsetList, caches sizes in
 * FolderDataItems and Folderpaths, and pushes them into the size column through addListview,
 * invoking onto the list view's thread when needed. Drag-drop and the Delete key edit the list,
 * rebuild TVControl.EnumBkupSet from it, persist the set, and re-sync the local tree's check
 * marks. Other helpers collect special and mail folders into the my-files set, locate reference
 * nodes in the local tree, and show or hide progress controls.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using System.Xml.XPath;
using System.Security;
using System.Threading;

using Microsoft.Win32;

using IDComponent;
using TreeView.Controls;
using TreeView.Model;

using Client.TreeViews;
using Client.Utility;
using IDComponent.Utility;

namespace Client.Forms
{
    public partial class Main_UI : Form
    {
        #region LoadBackupSetTree
        /// <summary>
        /// Polls the list about every three seconds for as long as the user is logged in. Drive
        /// roots take their size from GetTotalHDDSize. Other paths are sized through addFoldersize
        /// on the first full pass, and afterwards only when Folderpaths has no entry for them or
        /// their folder LastWriteTime stamp differs from the cached one. A change of
        /// m_CurrentBackupSet clears both caches and leaves the method through the break.
        /// </summary>
        public void Calculatesize()
        {

            // Zero until one pass over a non-empty list completes. While it is zero every non-root
            // path is sized unconditionally; after that only new or changed folders are sized.
            int firstCount = 0;
            Clientutil objUtil = new Clientutil();
            while (Client.Utility.UserDetails.GetUserDetailsObj().bLogedin == true)
            {
                System.Threading.Thread.Sleep(3000);

                // On the first round the current set is adopted as the previous one, so the change
                // test below does not fire at once.
                if (String.IsNullOrEmpty(sPrvSizeCalcBackupset))
                {
                    sPrvSizeCalcBackupset = m_CurrentBackupSet;
                }

                // The comparison ignores case through ToLower. On a mismatch the cached sizes
                // belong to another set, so they are dropped before the loop ends.
                if (sPrvSizeCalcBackupset.ToLower() != m_CurrentBackupSet.ToLower())
                {
                    sPrvSizeCalcBackupset = m_CurrentBackupSet;
                    FolderDataItems.Clear();
                    Folderpaths.Clear();
                    firstCount = 0;
                    break;
                }

                System.Threading.Thread.Sleep(2);
                try
                {

                    System.Threading.Thread.Sleep(1);
                    // This goes through the list view's thread. On failure it returns an empty
                    // list, so that round does nothing.
                    List<string> FileDataItems = GetBackupsetList();

                    string[] Folders = FileDataItems.ToArray();
                    if (Folders.Length > 0)
                    {
                        for (int i = 0; i < Folders.Length; i++)
                        {
                            System.Threading.Thread.Sleep(1);
                            double TotalSize = 0;

                            // A three-character path is treated as a drive root such as "C:\";
                            // trimming backslashes turns it into "C:" for the size call.
                            if (Folders[i].Length == 3)
                            {
                                System.Threading.Thread.Sleep(1);
                                TotalSize = this.GetTotalHDDSize(Folders[i].Trim('\\'));

                                FolderSizeList DataItem = new FolderSizeList();
                                DataItem.Folderpath = Folders[i];
                                DataItem.FolderSize = Convert.ToInt64(TotalSize);

                                // FolderSizeList is a struct, so an entry cannot be updated in
                                // place through the list. Any old entry for the same path is
                                // filtered out before the new one is added, which leaves one entry
                                // per root.
                                FolderDataItems = FolderDataItems.Where(data => data.Folderpath != DataItem.Folderpath).ToList();

                                FolderDataItems.Add(DataItem);
                                // Invoke blocks this thread until addListview has run on the UI
                                // thread, so the list view is only touched from its own thread.
                                if (Sch_LV_bkset.InvokeRequired)
                                {
                                    this.Invoke(new AddItemCallback(this.addListview));
                                }
                                else
                                {
                                    this.addListview();
                                }
                            }
                            else
                            {
                                objUtil.Foldersize = 0;
                                if (firstCount == 0)
                                {
                                    this.addFoldersize(Folders[i]);
                                    System.Threading.Thread.Sleep(1);
                                    if (Sch_LV_bkset.InvokeRequired)
                                    {
                                        this.Invoke(new AddItemCallback(this.addListview));
                                    }
                                    else
                                    {
                                        this.addListview();
                                    }
                                }
                                else
                                {
                                    // A null result means no size was recorded for this path yet,
                                    // so it is computed now before the timestamp scan below.
                                    var size = Folderpaths[Folders[i]];
                                    if (size == null)
                                    {
                                        this.addFoldersize(Folders[i]);
                                        if (Sch_LV_bkset.InvokeRequired)
                                        {
                                            this.Invoke(new AddItemCallback(this.addListview));
                                        }
                                        else
                                        {
                                            this.addListview();
                                        }
                                    }
                                    // Linear scan of the cache for this path. The folder is
                                    // re-sized only when its current write-time stamp differs from
                                    // the stored one.
                                    for (int j = 0; j < FolderDataItems.Count; j++)
                                    {

                                        FolderSizeList DataItem = FolderDataItems[j];
                                        System.Threading.Thread.Sleep(5);
                                        if (DataItem.Folderpath == Folders[i])
                                        {
                                            DirectoryInfo prevInfo = new DirectoryInfo(Folders[i]);
                                            DateTime wtime = prevInfo.LastWriteTime;

                                            // It is compared for equality with the stored
                                            // DataItem.DateTime, so this pattern must match the one
                                            // addFoldersize writes that field with.
                                            long fItemDateTime = Convert.ToInt64(wtime.ToString("yyyyMMddHHmmss"));
                                            // Any difference, earlier or later, counts as a change
                                            // and triggers a recompute and list refresh.
                                            if (DataItem.DateTime != fItemDateTime)
                                            {
                                                System.Threading.Thread.Sleep(1);
                                                this.addFoldersize(Folders[i]);
                                                if (Sch_LV_bkset.InvokeRequired)
                                                {
                                                    this.Invoke(new AddItemCallback(this.addListview));
                                                }
                                                else
                                                {
                                                    this.addListview();
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // Only set after a non-empty pass. An empty list keeps the next non-empty
                        // pass in full-recompute mode.
                        firstCount = 1;
                    }
                }
                catch (Exception ex)
                {
                    // Any failure in a round is logged, and the loop carries on with the next
                    // round after its sleep.
                    Write_Trace("Thread of Calculuate folder size :  " + ex.Message);
                }

            }

        }

        /// <summary>
        /// Returns the first-column text of every list row. When called off the UI thread it
        /// re-invokes itself on the list view through delegateGetList and returns that result. Any
        /// exception is logged and yields an empty list rather than propagating to the size loop.
        /// </summary>
        private List<string> GetBackupsetList()
        {
            try
            {
                if (Sch_LV_bkset.InvokeRequired)
                {
                    return (List<string>)Sch_LV_bkset.Invoke(new delegateGetList(GetBackupsetList));
                }
                else
                {
                    List<string> DataItems = new List<string>();
                    DataItems = Sch_LV_bkset.Items.Cast<ListViewItem>().Select(item => item.Text).ToList();
                    return DataItems;
                }
            }
            catch (Exception ex)
            {
                Write_Trace("GetBackupsetList: " + ex.Message);
                return new List<string>();
            }
        }

        /// <summary>
        /// For each cached size, scans the rows until one whose first column equals the cached
        /// path, then writes the formatted byte count into its second column. Paths with no row are
        /// skipped. Application.DoEvents is pumped while scanning, so rows may change mid-loop;
        /// upper is re-read every step and the index is checked against the live count before use.
        /// </summary>
        public void addListview()
        {
            try
            {
                for (int i = 0; i < FolderDataItems.Count; i++)
                {

                    Application.DoEvents();
                    System.Threading.Thread.Sleep(1);

                    FolderSizeList DataItem = FolderDataItems[i];
                    if (!String.IsNullOrEmpty(DataItem.Folderpath))
                    {
                        // Example with two rows: lower 0 and 1 are compared, lower 2 fails the
                        // bounds guard, and lower 3 exceeds upper 2, which ends the loop.
                        int upper = Sch_LV_bkset.Items.Count;
                        int lower = 0;


                        do
                        {

                            if ((upper > lower) && (lower < Sch_LV_bkset.Items.Count))
                            {
                                Application.DoEvents();
                                System.Threading.Thread.Sleep(1);

                                string Folderpath = Sch_LV_bkset.Items[lower].SubItems[0].Text;


                                if (!String.IsNullOrEmpty(Folderpath))
                                {

                                    if (DataItem.Folderpath == Folderpath)
                                    {
                                        Application.DoEvents();

                                        try
                                        {
                                            // A size that differs from what is shown hides the
                                            // footer panel. A failure reading the old text is
                                            // swallowed here so the new value is still written
                                            // below.
                                            if (Sch_LV_bkset.Items[lower].SubItems[1].Text != FormatSize(DataItem.FolderSize.ToString()))
                                            {
                                                this.pnl_bkpset_footer.Visible = false;
                                            }
                                        }
                                        catch
                                        {

                                        }

                                        Sch_LV_bkset.Items[lower].SubItems[1].Text = FormatSize(DataItem.FolderSize.ToString());
                                        break;
                                    }
                                }
                            }
                            lower++;
                            upper = Sch_LV_bkset.Items.Count;
                        } while (!(upper < lower));
                    }
                }
            }
            catch (Exception ex)
            {

                Write_Trace("AddList of Listview" + ex.Message);
            }
        }

        /// <summary>
        /// Uses the Hashtable as a seen-set. Hashtable.Add throws on a key already present, which
        /// is turned into false. A new path, or an empty string (which is not added), gives true. A
        /// null path also makes Add throw and so returns false.
        /// </summary>
        public bool CheckForDuplicate(String sPath, Hashtable HASH_DUPLICATE)
        {
            try
            {
                if (sPath != "")
                    HASH_DUPLICATE.Add(sPath, sPath);


                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Collapses nested paths to their shortest listed ancestor by plain string-prefix
        /// comparison, then removes duplicates. Example: for "C:\A\" and "C:\A\B\", i=0 finds that
        /// "C:\A\B\" begins with "C:\A\" and adds "C:\A\". For i=1 the same prefix adds "C:\A\"
        /// again, and Distinct leaves just "C:\A\". A path with no prefix relation to any other is
        /// kept as is.
        /// </summary>
        public string[] addList(string[] Array)
        {
            int count = 0;
            try
            {

                // Removing exact duplicates first matters: two equal strings would otherwise each
                // count as the other's prefix.
                Array = Array.Distinct().ToArray();

                List<string> List = new List<string>();
                for (int i = 0; i < Array.Length; i++)
                {
                    System.Threading.Thread.Sleep(1);
                    bool value = false;

                    for (int j = 0; j < Array.Length; j++)
                    {
                        if (j == i)
                            continue;
                        System.Threading.Thread.Sleep(1);

                        // count starts at 0, so the first comparison pumps messages; after that
                        // they are pumped once every 50 inner comparisons.
                        if (count % 50 == 0)
                        {
                            Application.DoEvents();
                            count = 0;
                        }

                        // The shorter string is always the candidate prefix, so Substring never
                        // reads past the end of the longer one.
                        if (Array[i].ToString().Length > Array[j].ToString().Length)
                        {
                            string folder = Array[i].ToString().Substring(0, Array[j].ToString().Length);
                            if (folder == Array[j].ToString())
                            {
                                List.Add(Array[j].ToString());
                                value = true;
                            }
                        }
                        else
                        {
                            string folder = Array[j].ToString().Substring(0, Array[i].ToString().Length);


                            //if folder is substring/contains then remove the child folder
                            if (folder == Array[i].ToString())
                            {
                                List.Add(Array[i].ToString());
                                value = true;
                            }
                        }
                        count++;
                    }
                    // A path that is neither a prefix of another nor prefixed by one is kept as it
                    // is.
                    if (!value)
                        List.Add(Array[i]);
                }
                string[] Items = List.Distinct().ToArray();

                return Items;
            }
            catch (Exception Ex)
            {
                // On failure the array is returned as it stands at that point, which is the
                // de-duplicated input if Distinct had already run.
                Write_Trace("addList: " + Ex.Message);
                return Array;
            }
        }

        /// <summary>
        /// Linear search for the first entry whose path matches exactly, including case and
        /// trailing backslash. Size receives the raw byte count as text, or "" with false when
        /// nothing matches or the search throws.
        /// </summary>
        public bool Getsize(List<FolderSizeList> Data, string Folderpath, out string Size)
        {
            bool bstatus = false;
            Size = "";
            try
            {
                for (int i = 0; i < Data.Count; i++)
                {
                    System.Threading.Thread.Sleep(1);
                    FolderSizeList DataItem = Data[i];
                    if (DataItem.Folderpath == Folderpath)
                    {
                        Size = DataItem.FolderSize.ToString();
                        bstatus = true;
                        break;
                    }
                }
                return bstatus;
            }
            catch (Exception Ex)
            {
                Write_Trace("Getsize: " + Ex.Message);
                return bstatus;
            }
        }


        #endregion

        #region Misc MyFiles Collection and Restore From Path

        /// <summary>
        /// Always reports true; any failure inside LoadXMLBackupset is not reflected here.
        /// </summary>
        public bool LoadBackupSet()
        {
            LoadXMLBackupset();
            return true;
        }

        /// <summary>
        /// Rebuilds the my-files set from scratch. With an OS major version below 6 it adds desktop
        /// and documents. Otherwise it adds desktop, music, pictures, videos and documents.
        /// Favorites is added in both cases. The shortcut links are set from a copy taken before
        /// the mail folders are added, so those folders join the set but not the shortcut list.
        /// </summary>
        public void GetMyFilesSet()
        {
            try
            {
                TVControl.EnumMyFilesSet.Clear();
                var GlobalOerObj = new Client.Utility.GlobalOperation();
                // Refreshes sOutlookExpPath and sOutlookPath, which are read further down in this
                // method.
                GetOulookExpressPath();

                if (GetVersion(2) < 6)
                {
                    TVControl.EnumMyFilesSet.Add(Environment.GetFolderPath(Environment.SpecialFolder.Desktop));
                    TVControl.EnumMyFilesSet.Add(Environment.GetFolderPath(Environment.SpecialFolder.Personal));
                }
                else
                {
                    TVControl.EnumMyFilesSet.Add(Environment.GetFolderPath(Environment.SpecialFolder.Desktop));
                    TVControl.EnumMyFilesSet.Add(Environment.GetFolderPath(Environment.SpecialFolder.MyMusic));
                    TVControl.EnumMyFilesSet.Add(Environment.GetFolderPath(Environment.SpecialFolder.MyPictures));
                    // The shell call fills this 260-character buffer. The videos folder is added
                    // only when it returns more than one character.
                    StringBuilder szPath = new StringBuilder(260);
                    SHGetSpecialFolderPath(IntPtr.Zero, szPath, CSIDL_MYVIDEO, false);
                    if (szPath.ToString().Length > 1)
                    {
                        TVControl.EnumMyFilesSet.Add(szPath.ToString());
                    }
                    TVControl.EnumMyFilesSet.Add(Environment.GetFolderPath(Environment.SpecialFolder.Personal));
                }

                TVControl.EnumMyFilesSet.Add(Environment.GetFolderPath(Environment.SpecialFolder.Favorites));

                m_LocalBrowser.SetShorcutLinks(new List<string>(TVControl.EnumMyFilesSet));

                // The stored path carries a trailing backslash added by GetOulookExpressPath; it
                // is trimmed before being added to the set.
                if ((sOutlookExpPath != null) && (sOutlookExpPath.Length > 0))
                {
                    if (GetVersion(2) >= 6)
                    {
                        TVControl.EnumMyFilesSet.Add(sOutlookExpPath.Trim('\\'));
                    }
                    else
                    {
                        TVControl.EnumMyFilesSet.Add(sOutlookExpPath.Trim('\\'));
                    }
                }
                if ((sOutlookPath != null) && (sOutlookPath.Length > 0))
                {
                    TVControl.EnumMyFilesSet.Add(sOutlookPath);
                }


                m_FBModel.EnumMyFilesSet = TVControl.EnumMyFilesSet;
            }
            catch (Exception e)
            {
                Write_Trace("GetMyFilesSet: " + e.Message);
            }
        }

        /// <summary>
        /// Reads the key named by param from the AUTOFILEPATHS section of SimpleAutoPath.ini, which
        /// sits in the IBCOMMON folder under the application path. A missing key or file yields "".
        /// The 1024-character buffer caps how much of a value is returned.
        /// </summary>
        public string ReadSimpleAutofileProfile(string param)
        {
            StringBuilder desVal = new StringBuilder(1024);
            Client.Utility.GlobalOperation Glb = new Client.Utility.GlobalOperation();

            GetPrivateProfileString("AUTOFILEPATHS", param, "", desVal, 1024, Glb.sAppPath + "\\" + IBCOMMON + "\\SimpleAutoPath.ini");
            return desVal.ToString();
        }

        /// <summary>
        /// Reads the file as UTF-16. The first line becomes sOutlookExpPath. The second line
        /// becomes sOutlookPath only if a first line existed. A read failure is logged and leaves
        /// whatever values were already set.
        /// </summary>
        public void ReadOutlookPath(string path, bool EncUnicode)
        {
            try
            {
                System.IO.StreamReader reader = new System.IO.StreamReader(path, Encoding.Unicode, false);
                //will be the outlook.express path
                if (!reader.EndOfStream)
                {
                    sOutlookExpPath = reader.ReadLine();
                }

                //will be the MsOutlook path
                if ((sOutlookExpPath != null) && (!reader.EndOfStream))
                {
                    sOutlookPath = reader.ReadLine();
                }
                reader.Close();
            }
            catch (Exception ex)
            {
                Write_Trace("Error in ReadOutlookPath " + ex.Message);
            }
        }

        /// <summary>
        /// Clears both mail paths, then asks Clientutil for them. It uses the "WindowsMail" key on
        /// OS major version 6 or later and "OutLookExpress" before that, while "MSOutLook" is
        /// always looked up. The express path is given a trailing backslash, and either path is
        /// reset to "" when its directory does not exist.
        /// </summary>
        private void GetOulookExpressPath()
        {
            var GlobalOerObj = new Client.Utility.GlobalOperation();

            try
            {

                //We will use this same path ino retore & backup method
                Clientutil util = new Clientutil();
                sOutlookExpPath = "";
                sOutlookPath = "";
                if (GetVersion(2) >= 6)
                {
                    util.GetSpecialFolderPaths("WindowsMail", ref sOutlookExpPath);
                }
                else
                {
                    util.GetSpecialFolderPaths("OutLookExpress", ref sOutlookExpPath);
                }
                util.GetSpecialFolderPaths("MSOutLook", ref sOutlookPath);

                if (!string.IsNullOrEmpty(sOutlookExpPath))
                {
                    //Check for last slash and add it
                    if (!sOutlookExpPath.EndsWith("\\"))
                    {
                        //Add it
                        sOutlookExpPath += "\\";
                    }

                    if (Directory.Exists(sOutlookExpPath) == false)
                    {
                        sOutlookExpPath = "";
                    }
                }

                if (!string.IsNullOrEmpty(sOutlookPath) && Directory.Exists(sOutlookPath) == false)
                {
                    sOutlookPath = "";
                }
            }
            catch (Exception ex)
            {
                Write_Trace("Failed in GetOutlookExpressPath :  " + ex.Message);
            }
        }

        /// <summary>
        /// 1 returns the platform enum as a number, 2 the major version and 3 the minor version;
        /// any other selector gives 0. Example: a version of 6.1 yields 6 for selector 2 and 1 for
        /// selector 3.
        /// </summary>
        public long GetVersion(int verInfo)
        {
            try
            {
                long r = 0;
                OperatingSystem os = Environment.OSVersion;
                Version v = os.Version;
                if (verInfo == 1)
                    r = (int)(os.Platform);
                else if (verInfo == 2)
                    r = v.Major;
                else if (verInfo == 3)
                    r = v.Minor;
                return r;
            }
            catch
            {
                return 0;
            }
        }

        #endregion Misc MyFiles Collection and Restore From Path

        #region LoadRefPath
        /// <summary>
        /// Calls File_WriteAppend for the local path file and IBLocalService.txt. It then takes the
        /// first my-files entry that does not start with a backslash and keeps only its first
        /// character. Example: "C:\Users\..." gives "C".
        /// </summary>
        public void LoadRefPath()
        {
            var objGlb = new Client.Utility.GlobalOperation();
            Util UtilObj = new Util(objGlb.sLogPath, objGlb.sEXEPath);

            try
            {
                //Creation
                UtilObj.File_WriteAppend(objGlb.sEXEPath, IBLOCAL_PATH_FILE_NAME, objGlb.sLogPath, false, false, 0, Encoding.Unicode);
                UtilObj.File_WriteAppend(objGlb.sEXEPath, "IBLocalService.txt", objGlb.sLogPath, false, false, 0, Encoding.ASCII);

                TVControl.EnumRefPathSet = TVControl.EnumMyFilesSet;
                string sMyFilesSetFind = string.Empty;
                if (TVControl.EnumMyFilesSet.Count > 0)
                {
                    sMyFilesSetFind = TVControl.EnumMyFilesSet.Cast<string>().Where(strSpclFldr => !strSpclFldr.StartsWith(@"\")).FirstOrDefault();
                }
                if (!string.IsNullOrEmpty(sMyFilesSetFind))
                {
                    sMyFilesSetFind = sMyFilesSetFind.Substring(0, 1);
                }

                TVControl.EnumNodeRefPathSet.Clear();
                // Walks as many children of the local tree's first root child as there are logical
                // drives plus my-files entries. Each child whose text is longer than one character
                // is recorded as a reference node. The walk stops at the child whose text equals
                // the drive letter found above and stores it as nodeRefDrive. A tree with fewer
                // children throws, and the exception is logged.
                for (int i = 0; i < (Environment.GetLogicalDrives().Count() + TVControl.EnumMyFilesSet.Count); i++)
                {
                    if (_treeView_Local.Root.Children[0].Children[i].ToString().Length > 1)
                    {
                        TVControl.EnumNodeRefPathSet.Add(_treeView_Local.Root.Children[0].Children[i]);
                    }

                    if (_treeView_Local.Root.Children[0].Children[i].ToString() == sMyFilesSetFind)
                    {
                        TVControl.nodeRefDrive = _treeView_Local.Root.Children[0].Children[i];
                        break;
                    }
                }
            }
            catch (Exception Ex)
            {
                Write_Trace("LoadRefPath :  " + Ex.Message);
            }
        }
        #endregion LoadRefPath

        #region Delete

        /// <summary>
        /// For each dropped path, folders other than drive roots get a trailing backslash. Listed
        /// entries under the path are removed, then the path is added unless an ancestor is already
        /// listed. Folders go to the top with image 1, files to the bottom with image 0. Drive
        /// roots go to the top only for fixed (image 2) or network (image 3) drives. Afterwards the
        /// list view is the authority: EnumBkupSet is rebuilt from its texts, saved, and the tree
        /// checks are re-synced.
        /// </summary>
        private void Sch_LV_bkset_DragDrop(object sender, DragEventArgs e)
        {
            try
            {
                // This is the same code used in _treeView_Local to handle
                // the list being dragged over the main treeview.
                if (e.Data.GetDataPresent(DataFormats.FileDrop))
                {
                    string[] items = (string[])e.Data.GetData(DataFormats.FileDrop);
                    foreach (string itemLoc in items)
                    {
                        var item = itemLoc;
                        var attr = File.GetAttributes(itemLoc);
                        bool isDir = ((attr & FileAttributes.Directory) == FileAttributes.Directory);
                        if (isDir && itemLoc.Length > 3)
                            item = itemLoc + "\\";

                        //Remove the item if its an direct sub folder
                        var subfoldersInLIstView = Sch_LV_bkset.Items.Cast<ListViewItem>().Where(lvitem => lvitem.Text.IndexOf(item) == 0);
                        foreach (ListViewItem subfolders in subfoldersInLIstView)
                        {
                            Sch_LV_bkset.Items.Remove(subfolders);
                        }

                        if (itemLoc.Length > 3)
                        {
                            if (isDir)
                            {
                                var folderAlreadyExists = Sch_LV_bkset.Items.Cast<ListViewItem>().Where(lvitem => lvitem.Text == item);
                                // An ancestor is any listed text that begins the new path without
                                // being equal to it. If one exists, the drop is skipped because
                                // the ancestor already covers it.
                                var parentfoldersAlreadyExists = Sch_LV_bkset.Items.Cast<ListViewItem>().Where(lvitem => item.IndexOf(lvitem.Text) == 0 && lvitem.Text != item);

                                if (parentfoldersAlreadyExists.Count() <= 0)
                                {
                                    if (folderAlreadyExists.Count() == 0)
                                    {
                                        Sch_LV_bkset.Items.Insert(0, item, 1);
                                    }
                                    TVControl.EnumBkupSet.Add(item);
                                }
                            }
                            else
                            {
                                var parentfoldersAlreadyExists = Sch_LV_bkset.Items.Cast<ListViewItem>().Where(lvitem => item.IndexOf(lvitem.Text) == 0 && lvitem.Text != item);
                                if (parentfoldersAlreadyExists.Count() <= 0)
                                {
                                    var fileAlreadyExists = Sch_LV_bkset.Items.Cast<ListViewItem>().Where(lvitem => lvitem.Text == itemLoc);
                                    if (fileAlreadyExists.Count() == 0)
                                    {
                                        Sch_LV_bkset.Items.Add(itemLoc, 0);
                                    }
                                    TVControl.EnumBkupSet.Add(itemLoc);
                                }
                            }
                        }
                        else
                        {
                            var driveAlreadyExists = Sch_LV_bkset.Items.Cast<ListViewItem>().Where(lvitem => lvitem.Text == itemLoc);
                            if (driveAlreadyExists.Count() == 0)
                            {
                                DriveInfo dinfo = new DriveInfo(itemLoc);
                                if (dinfo.DriveType == DriveType.Fixed)
                                {
                                    Sch_LV_bkset.Items.Insert(0, itemLoc, 2);
                                    TVControl.EnumBkupSet.Add(itemLoc);
                                }
                                else if (dinfo.DriveType == DriveType.Network)
                                {
                                    Sch_LV_bkset.Items.Insert(0, itemLoc, 3);
                                    TVControl.EnumBkupSet.Add(itemLoc);
                                }
                            }
                        }
                    }
                }
                // Overwrites the additions made above with the list view's texts, de-duplicated,
                // and points EnumBkupSetTmp at the result used by the tree traversal below.
                TVControl.EnumBkupSet = Sch_LV_bkset.Items.Cast<ListViewItem>().Select(lvitem => lvitem.Text).ToList();
                TVControl.EnumBkupSet = TVControl.EnumBkupSet.Distinct().ToList();
                TVControl.EnumBkupSetTmp = TVControl.EnumBkupSet;

                if (Sch_LV_bkset.Items.Count == 0)
                {
                    lbl_WaterMarkBkpset.Show();
                    lblBkpEstTotalSize.Text = string.Empty;
                    pnl_bkpset_footer.Visible = false;
                }
                else
                {
                    lbl_WaterMarkBkpset.Hide();

                    var objGbl = new Client.Utility.GlobalOperation();
                    IDComponent.Utility.Util objUtil = new IDComponent.Utility.Util(objGbl.sAppPath, objGbl.sEXEPath);
                    // The set is written to disk before LoadBackupSet reloads it and the tree is
                    // re-checked from EnumBkupSet.
                    objUtil.WriteBackupSetContent(m_CurrentBackupSet, objGbl.sUsername, TVControl.EnumBkupSet, 0);

                    LoadBackupSet();
                    traverse(_treeView_Local);
                    var treenode = _treeView_Local.Root.Children[0].Children[0];
                    var nodex = (Client.TreeViews.BaseItem)treenode.Tag;
                    TVControl.TraverseColTreeForBkSetSmart(treenode, treenode, ref TVControl.EnumBkupSet, ref TVControl.EnumBkupSetTmp);
                    TVControl.ParentCheck(treenode);
                    this.Refresh();
                }
            }
            catch (Exception Ex)
            {
                Write_Trace("Sch_LV_bkset_DragDrop: " + Ex.Message);
            }
        }

        private void Sch_LV_bkset_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// Drops on the local tree go through the same handler, so they edit the backup-set list
        /// exactly as drops on the list do.
        /// </summary>
        private void _treeView_Local_DragDrop(object sender, DragEventArgs e)
        {
            Sch_LV_bkset_DragDrop(sender, e);
        }

        private void _treeView_Local_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// Delete while logged in removes the selected rows, unless the login window is still
        /// showing, in which case the key is swallowed. A sender whose text is one of the two
        /// remove captions skips the confirmation prompt; otherwise a prompt is shown when rows are
        /// selected. Removed paths are unchecked in the tree, and the set file is rewritten, or
        /// deleted once the list is empty.
        /// </summary>
        private void Sch_LV_bkset_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                try
                {
                    // A visible login window of type "disconnect" is hidden first; any error while
                    // checking it is ignored.
                    if ((frmLogin.Visible) && (frmLogin.g_strWindowType.ToLower() == "disconnect"))
                    {
                        frmLogin.Hide();
                    }
                }
                catch { }

                if (Client.Utility.UserDetails.GetUserDetailsObj().bLogedin && e.KeyData == Keys.Delete)
                {
                    if (frmLogin.Visible)
                    {
                        e.SuppressKeyPress = true;
                        return;
                    }

                    bool DeleteOperation = false;
                    // Compares the sender's text, so callers such as menu items with those
                    // captions can pass themselves to force deletion without a prompt.
                    if (sender.ToString().Trim().Equals("Remove selected item(s)  ".Trim()) | sender.ToString().Trim().Equals("Remove all items".Trim()))
                    {
                        DeleteOperation = true;
                    }
                    else if (Sch_LV_bkset.SelectedItems.Count > 0)
                    {
                        DeleteOperation = DeleteBackUpSetConfirmationMsg("selected",false);
                    }

                    if (DeleteOperation)
                    {
                        List<string> ItemsToBeUnchecked = new List<string>();
                        // Runs backwards because removing a row also drops it from SelectedItems,
                        // which would shift forward indices.
                        for (int i = Sch_LV_bkset.SelectedItems.Count - 1; i >= 0; i--)
                        {
                            var item = Sch_LV_bkset.SelectedItems[i];
                            ItemsToBeUnchecked.Add(Sch_LV_bkset.SelectedItems[i].Text);
                            TVControl.EnumBkupSet.Remove(Sch_LV_bkset.SelectedItems[i].Text);
                            TVControl.EnumBkupSetTmp.Remove(Sch_LV_bkset.SelectedItems[i].Text);

                            Sch_LV_bkset.Items.Remove(item);

                            try
                            {
                                // The estimated total is re-summed from the size column after
                                // every removal. A row whose text cannot be parsed makes the sum
                                // fail; the failure is logged and the previous total kept.
                                totalBkpSetSize = Sch_LV_bkset.Items.Cast<ListViewItem>().Sum(q => IDComponent.Utility.Util.GetSizeinBytes(q.SubItems[1].Text));
                            }
                            catch (Exception Ex)
                            {
                                Write_Trace("Failed in listview keydown and Estimated Backup Size:  " + Ex.Message);
                            }
                        }

                        if (Sch_LV_bkset.Items.Count == 0)
                        {
                            lbl_WaterMarkBkpset.Show();

                            lblBkpEstTotalSize.Text = string.Empty;
                            pnl_bkpset_footer.Visible = false;
                        }
                        else
                        {
                            lbl_WaterMarkBkpset.Hide();
                        }

                        TVControl.EnumBkupSet.Clear();
                        // EnumBkupSet is rebuilt from the remaining rows in reverse list order, so
                        // it matches the list after the removals.
                        for (int i = Sch_LV_bkset.Items.Count - 1; i >= 0; i--)
                        {
                            TVControl.EnumBkupSet.Add(Sch_LV_bkset.Items[i].Text);
                        }

                        {
                            var treenode = _treeView_Local.Root.Children[0].Children[0];
                            var nodex = (Client.TreeViews.BaseItem)treenode.Tag;
                            TVControl.UncheckDeleteBkSet(treenode, ItemsToBeUnchecked, ref TVControl.EnumBkupSet, false);
                            TVControl.ParentCheck(treenode);
                            this.Refresh();
                        }

                        ItemsToBeUnchecked = null;

                        var GbObj = new Client.Utility.GlobalOperation();
                        Util UtilObj = new Util(GbObj.sAppPath, GbObj.sEXEPath);
                        // An empty set is not written out; instead any saved set file for this
                        // user and set is deleted.
                        if (TVControl.EnumBkupSet.Count > 0)
                        {
                            UtilObj.WriteBackupSetContent(m_CurrentBackupSet, GbObj.sUsername, TVControl.EnumBkupSet, 0);
                        }
                        else
                        {
                            if (File.Exists(GbObj.sAppPath + "\\" + IBCOMMON + "\\" + GbObj.sUsername + "\\" + UtilObj.GetBackupsetFilename(m_CurrentBackupSet, GbObj.sUsername) + ".txt"))
                            {
                                Util.Delete(false, GbObj.sAppPath + "\\" + IBCOMMON + "\\" + GbObj.sUsername + "\\" + UtilObj.GetBackupsetFilename(m_CurrentBackupSet, GbObj.sUsername) + ".txt");
                            }
                        }

                        // The footer and total reappear only for a positive total; an emptied list
                        // sums to 0 and keeps them hidden.
                        if (totalBkpSetSize > 0)
                        {
                            pnl_bkpset_footer.Visible = true;
                            lblBkpEstTotalSize.Text = "Estimated Backup set size: " + FormatSize(totalBkpSetSize + "");
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                Write_Trace("Failed in listview keydown :  " + Ex.Message);
            }
        }
        #endregion LoadRefPath

        #region OUT OF BOX

        /// <summary>
        /// Always returns false, whatever donotshowMsg is.
        /// </summary>
        public bool JobProgressCheck(bool donotshowMsg)
        {
            return false;
        }

        #endregion

        #region W->   To Hook Window Procedure

        /// <summary>
        /// Swaps the form's window procedure for newWndProc through SetWindowLong and keeps the
        /// previous one in lpPrevWndProc so pUnHook can restore it. pHook must run before pUnHook.
        /// The delegate must stay referenced while the hook is installed, since native code holds
        /// only its pointer.
        /// </summary>
        private void pHook()
        {
            try
            {
                int iPointer = System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(newWndProc).ToInt32();
                lpPrevWndProc = SetWindowLong(this.Handle, GWL_WNDPROC, iPointer);
            }
            catch (Exception Exp) { Write_Trace("pHook: " + Exp.ToString()); }
        }
        private void pUnHook()
        {
            try { SetWindowLong(this.Handle, GWL_WNDPROC, lpPrevWndProc); }
            catch (Exception Exp) { Write_Trace("pUnHook: " + Exp.ToString()); }
        }

        #endregion

        #region SHOW BACKUP PROGRESS

        // Add/Reset  controls in Backup Trace Status Bar
        private bool SetResetBkpProgressctl(bool bVisible)
        {
            // Hiding also hides the percentage labels, but showing leaves them as they are. The
            // stop icon is always shown and the auto-pause box always hidden, whatever bVisible
            // is. The bandwidth panel is touched only for application type 1 or 4. False is
            // returned only when a control access throws.
            try
            {
                //### Initialize Backup Trace status Progress Bar.
                if (bVisible == false)
                {
                    lbl_BkpProgPerc.Visible = bVisible;
                    lbl_BkpPerctDispaly.Visible = bVisible;
                }
                lblBkpTimeElapsed.Visible = bVisible;

                if (UserDetails.IDRIVEAPPLICATION == 1 || UserDetails.IDRIVEAPPLICATION == 4)
                    pnl_BandwidthThrottle.Visible = bVisible;

                lblBkpTimeLeft.Visible = bVisible;
                pictBkpPauseRes.Visible = bVisible;
                pictBkpstop.Visible = true;
                chkAutoPause.Visible = false;

                Application.DoEvents();
                return true;
            }
            catch (Exception Exp) { Write_Trace("SetResetBkpProgressctl: " + Exp.ToString()); return false; }
        }

        #endregion

        #region SHOW RESTORE PROGRESS

        // Add/Reset  controls in Restore Trace Status Bar
        private bool SetResetRestoreProgressctl(bool bVisible)
        {
            // Same pattern as the backup bar: hiding clears the percentage labels, while the stop
            // icon is always shown and the auto-pause box always hidden, whatever the argument.
            try
            {
                //### Initialize Restore Trace status Progress Bar.
                if (bVisible == false)
                {
                    lblProgPercRest.Visible = bVisible;
                    lbl_RestPercDispaly.Visible = bVisible;
                }
                lblRestTimeElapsed.Visible = bVisible;
                lblRestTimeLeft.Visible = bVisible;
                pictRestorePauseRes.Visible = bVisible;
                pictReststop.Visible = true;
                chkAutoPause.Visible = false;

                Application.DoEvents();
                return true;
            }
            catch (Exception Exp) { Write_Trace("SetResetRestoreProgressctl: " + Exp.ToString()); return false; }
        }
        #region Calculate Size
        /// <summary>
        /// One cached size. FolderSize is the byte count shown through FormatSize, and DateTime
        /// holds the folder's write time as a yyyyMMddHHmmss number that Calculatesize compares for
        /// equality. Being a struct, an entry read from the list is a copy, so changes must be made
        /// by replacing the entry.
        /// </summary>
        public struct FolderSizeList
        {
            public String Folderpath;
            public long FolderSize;
            public long DateTime;
        }

        /// <summary>
        /// AddItemCallback lets the worker loop invoke addListview on the UI thread;
        /// delegateGetList lets GetBackupsetList re-invoke itself there.
        /// </summary>
        public delegate void AddItemCallback();
        public delegate List<string> delegateGetList();

        #endregion Calculate Size

        #endregion
    }
}
