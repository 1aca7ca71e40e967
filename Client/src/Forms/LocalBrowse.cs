/*
 * Lets the user pick a folder from a checkbox tree, either as a restore destination or as a backup
 * destination. The window is borderless: it paints its own gradient and border, moves when dragged
 * anywhere on the form, and resizes from its edges through hit-testing. The constructor wires the
 * tree's events, and the folder model is attached only on the first Shown. SetWindowType picks the
 * mode, and a mouse press in the tree records the node text in strSelectedPath. Releasing the left
 * button on the select button validates that text and either hands it to the main window
 * (restore/browse) or turns it into a '/'-separated path exposed by BackupPath (backup), then
 * hides the form with DialogResult.Yes. Refreshing evicts cached model entries under the selected
 * node and re-reads its children.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Client;
using IDComponent.Utility;
using Client.Utility;
using Client.TreeViews;
using System.IO;
using System.Threading;
using UserControls;
using TreeView.Controls.Tree;
using Backup;

namespace Client.Forms
{
    public partial class LocalBrowse : System.Windows.Forms.Form
    {
        #region Constructor

        /// <summary>
        /// Stores the tree type, which later goes to FolderBrowserModel and to the "RemoteBrowser"
        /// checks. Also builds the logger, sets up painting and reshapes the shared tree control;
        /// no model is set on the tree until LocalBrowse_Shown.
        /// </summary>
        public LocalBrowse(string treetype, string filter)
        {
            InitializeComponent();
           
            this.Icon = Backup.Properties.Resources.form_icon;

            // These four resource values are joined with the log path in IsEncryptionEnabled and
            // chkRestoreDest_Click to build the INI profile paths that are read and written.
            IBWINSERVERINI = IDComponent.AppResource.ResourceDictionary.Resources.GetResource("IBWINSERVERINI");
            IBWINIDRIVEINI = IDComponent.AppResource.ResourceDictionary.Resources.GetResource("IBWINIDRIVEINI");
            ELMERAIDRIVE = IDComponent.AppResource.ResourceDictionary.Resources.GetResource("ELMERAIDRIVE");
            IBCOMMON = IDComponent.AppResource.ResourceDictionary.Resources.GetResource("IBCOMMON");

            sTreetype = treetype;

            // The checkbox and the permission label share one spot; the handlers show one and hide
            // the other so they never overlap.
            this.chkRestoreDest.Location = this.lbl_Permission.Location;

            GlobalOperation objGlobal = new GlobalOperation();
            objUtil = new Util(objGlobal.sLogPath, objGlobal.sEXEPath);

            // With no system frame, LocalBrowse_MouseDown provides moving and WndProc provides
            // resizing.
            FormBorderStyle = FormBorderStyle.None;
            this.DoubleBuffered = true;
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint, true);

            // The removal order matters because indexes shift after each removal. With columns
            // A,B,C,D, removing index 2 gives A,B,D, and removing index 1 twice leaves A, which is
            // then widened to 600.
            TreeView_Local.m_treeViewAdv.Columns.RemoveAt(2);
            TreeView_Local.m_treeViewAdv.Columns.RemoveAt(1);
            TreeView_Local.m_treeViewAdv.Columns.RemoveAt(1);
            TreeView_Local.m_treeViewAdv.Columns[0].Width = 600;
            // Later handlers use this field to reach the inner TreeViewAdv directly.
            this._treeView_LocalBrwoseFolder = TreeView_Local.m_treeViewAdv;
            TreeView_Local.m_treeViewAdv.NodeControls.RemoveAt(0);
            this._treeView_LocalBrwoseFolder.MouseClick += new MouseEventHandler(_treeView_MouseClick1);        
            this._treeView_LocalBrwoseFolder.Expanded += new EventHandler<TreeViewAdvEventArgs>(_treeView_Expanded);
            this._treeView_LocalBrwoseFolder.MouseDown += new MouseEventHandler(_treeView_MouseDown);
            this._treeView_LocalBrwoseFolder.NodeCheck += new EventHandler<TreeNodeAdvMouseEventArgs>(NodeCheck);
            // Both lists start empty; SetShorcutLinks can replace EnumShorcutLinks before the
            // first Shown passes it to the model.
            EnumCriticalDatasetTmp = new List<string>();
            EnumShorcutLinks = new List<string>();
        }

        #endregion

        #region Variables

        // Added for window dragging from anywhere
        public const int WM_NCLBUTTONDOWN = 0xA1;
        /// <summary>
        /// Passed with WM_NCLBUTTONDOWN in LocalBrowse_MouseDown so a press on the client area is
        /// handled like a press on a title bar, which starts a window move.
        /// </summary>
        public const int HT_CAPTION = 0x2;
        /// <summary>
        /// Holds 14. WndProc returns it as the hit-test result for the top-right resize corner.
        /// </summary>
        private const int CSIDL_MYVIDEO = 0x000E;

        /// <summary>
        /// Width in pixels of the band along each client edge that WndProc reports as a resize
        /// border; the corners are cGrip by cGrip squares.
        /// </summary>
        private const int cGrip = 8;      // Grip size  
        private const int cCaption = 25;  // Caption bar height;
       
        private TreeView.Controls.Tree.TreeViewAdv _treeView_LocalBrwoseFolder;
        /// <summary>
        /// _treeView_Expanded reads the backup-set lists through this. While it is null, that
        /// handler's unchecked/indeterminate branch leaves the child check states unchanged.
        /// </summary>
        private Client.TreeViews.TreeViewControl TVControl = null;
        /// <summary>
        /// Text of the last accepted tree selection; an empty string means nothing selectable is
        /// chosen. btnClose_MouseUp and CheckForPermission may rewrite it in place.
        /// </summary>
        public string strSelectedPath = "";
        /// <summary>
        /// Starts as "/" and changes only when a backup-mode selection passes every check in
        /// btnClose_MouseUp.
        /// </summary>
        private string _backuppath = "/";
         
        /// <summary>
        /// Set by SetWindowType. When true, each tree mouse press shows the "do not prompt"
        /// checkbox again.
        /// </summary>
        private bool m_IsRestore = false;
        /// <summary>
        /// Created once in LocalBrowse_Shown. While it is null, RefreshRestoreDest returns early
        /// and LocalBrowse_VisibleChanged starts no background refresh.
        /// </summary>
        private Client.Utility.FolderBrowserModel m_FBModel = null;
        private List<string> EnumCriticalDatasetTmp;
        private List<string> EnumBksetFilesTmpCont;
        private List<string> EnumShorcutLinks;
        string sTreetype = "";
        string sWindowType = "";
        string IBWINSERVERINI;
        string IBWINIDRIVEINI;
        string ELMERAIDRIVE;
        string IBCOMMON;
        private System.Resources.ResourceManager resourceManager = Backup.Properties.Resources.ResourceManager;

        #region ImportNativeDll

        /// <summary>
        /// ReleaseCapture and SendMessage together hand a mouse press on the form to the window
        /// manager as a title-bar drag.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);
        [DllImport("user32.dll")]
        public static extern bool ReleaseCapture();
        #endregion
        [DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Auto)]
        private static extern UInt32 GetWindowsDirectory([Out]StringBuilder lpBuffer, UInt32 uSize);

        [DllImport("shell32.dll")]
        private static extern Boolean SHGetSpecialFolderPath([In]IntPtr hwndOwner, [Out]StringBuilder lpszPath, Int32 nFolder, Boolean fCreate);

        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);

        /// <summary>
        /// Trace logger. Several handlers replace it with a fresh Util before they use it.
        /// </summary>
        Util objUtil;

        #endregion

        #region Properties

        /// <summary>
        /// Read by the caller after the form hides with DialogResult.Yes in backup mode; it then
        /// holds the '/'-separated path.
        /// </summary>
        public string BackupPath
        {
            get
            {
                return _backuppath;
            }
        }

        public bool IsNeedRefresh
        {
            get;
            set;
        }

        /// <summary>
        /// Struct Object for holding Automatically loaded files
        /// </summary>
        public struct STRUCTAUTOFILELIST
        {
            public string sGetLotusNotes;
            public string sGetYahooPath;
            public string sGetMSNPath;
            public string sGetDesktopPath;
            public string sGetMyDocumentsPath;
            public string sGetMyMusicPath;
            public string sGetMyPicturesPath;
            public string sGetMyVideosPath;
            public string sGetMyFavouritesPath;
            public string sGetOutlkExpAddrBookPath;
            public string sGetMozillaPath;
            public string sGetAutoOutlkExpPath;
            public string sGetAutoMSOutlkPath;
        }

        public STRUCTAUTOFILELIST SimpAutoAppPath;

        #endregion

        #region Public Methods

        /// <summary>
        /// The mode is compared after lower-casing and trimming, so " Restore " counts as restore;
        /// any other string is only stored. The raw value is kept because btnClose_MouseUp compares
        /// it again.
        /// </summary>
        public void SetWindowType(string windowtype)
        {
            this.sWindowType = windowtype;

            // Restore mode unchecks the "do not prompt" box each time, and Update repaints at once
            // so the new caption shows before the form appears.
            if (windowtype.ToLower().Trim() == "restore")
            {
                lbl_Permission.Hide();
                m_IsRestore = true;
                btnSelect.Text = "Restore";
                this.chkRestoreDest.CheckState = CheckState.Unchecked;
                this.chkRestoreDest.Show();
                label1.Text = "Where to Restore?";
                this.Update();
            }
            else if (windowtype.ToLower().Trim() == "backup")
            {
                lbl_Permission.Hide();
                btnSelect.Text = "Select";
                label1.Text = "Where to Backup?";
                this.Update();
            }
            else if (windowtype.ToLower().Trim() == "browse")
            {
                m_IsRestore = false;
                btnSelect.Text = "Select";
                this.chkRestoreDest.Hide();
                this.Update();
            }
        }

        /// <summary>
        /// For right clicks this looks up the node control under the cursor; the returned info is
        /// not kept, and exceptions are only traced.
        /// </summary>
        private void _treeView_MouseClick1(object sender, MouseEventArgs e)
        {
            try
            {
                TreeViewAdv _treeView = (TreeViewAdv)sender;
                if (e.Button == MouseButtons.Right)
                {
                    _treeView.GetNodeControlInfoAt(e.Location);
                }
            }
            catch (Exception objException)
            {
                objUtil.Write_Trace("Error in LocalBrowse._treeView_MouseClick1: " + objException.Message);
            }

        }

        /// <summary>
        /// When a node expands, sets each child's check state from the parent's state and from
        /// TVControl's two backup-set lists. A checked parent forces every child to checked;
        /// otherwise each child's path is matched against the lists.
        /// </summary>
        void _treeView_Expanded(object sender, TreeViewAdvEventArgs e)
        {
            try
            {
                // Every node Tag is expected to be a BaseItem; a node with no tag stops the
                // handler before any child is touched.
                BaseItem objitem = (BaseItem)e.Node.Tag;

                if (objitem == null)
                    return;

                if (objitem.IsChecked == CheckState.Checked)
                {
                    // A checked parent marks each child checked without consulting any list.
                    for (int i = 0; i < e.Node.Children.Count; i++)
                    {
                        BaseItem ei = (BaseItem)e.Node.Children[i].Tag;
                        ei.IsChecked = CheckState.Checked;
                    }
                }
                else
                {
                    if (objitem.IsChecked == CheckState.Unchecked || objitem.IsChecked == CheckState.Indeterminate)
                    {
                        for (int i = 0; i < e.Node.Children.Count; i++)
                        {
                            BaseItem ei = (BaseItem)e.Node.Children[i].Tag;
                            if (TVControl != null)
                            {
                                // A child whose exact path is in either list is checked, unless
                                // its parent is unchecked and is not the "My Local" root. A
                                // checked child is then promoted into EnumBkupSet, with no
                                // duplicate added.
                                if (TVControl.EnumBkupSet.Contains(ei.ItemPath) || TVControl.EnumBkupSetTmp.Contains(ei.ItemPath))
                                {
                                    if (ei.Parent.IsChecked != CheckState.Unchecked || ei.Parent.ToString() == "My Local")
                                    {
                                        ((BaseItem)e.Node.Children[i].Tag).IsChecked = CheckState.Checked;
                                        TVControl.ParentCheck(e.Node.Children[i]);
                                        if (!TVControl.EnumBkupSet.Contains(ei.ItemPath))
                                            TVControl.EnumBkupSet.Add(ei.ItemPath);
                                    }
                                    // The path leaves the temporary list even when the parent was
                                    // unchecked and the child stayed unchecked.
                                    TVControl.EnumBkupSetTmp.Remove(ei.ItemPath);
                                }
                                else
                                {
                                    // Builds the prefix that set entries are matched against. A
                                    // one-character name is treated as a drive letter, so "D"
                                    // becomes "D:\", and "Docs" becomes "Docs\".
                                    string temp = "";
                                    if (ei.ToString().Length > 1)
                                    {
                                        temp = ei.ToString() + "\\";
                                    }
                                    else
                                    {
                                        temp = ei.ToString() + @":\";
                                    }

                                    // IndexOf matches the prefix anywhere in an entry, not only at
                                    // the start. "Docs\" therefore matches both "Docs\a.txt" and
                                    // "X\Docs\b.txt" and marks the child indeterminate; an entry
                                    // equal to the prefix marks it checked.
                                    foreach (string stmp in TVControl.EnumBkupSet)
                                    {
                                        if (stmp.IndexOf(temp) >= 0)
                                        {
                                            if (ei.Parent.ToString() == "My Local")
                                                ((BaseItem)e.Node.Children[i].Tag).IsChecked = CheckState.Indeterminate;
                                            else if (ei.Parent.ToString() != "My Local")
                                                if (ei.Parent.IsChecked != CheckState.Unchecked)
                                                    ((BaseItem)e.Node.Children[i].Tag).IsChecked = CheckState.Indeterminate;
                                        }

                                        // Each entry is tested in turn, so the final state depends
                                        // on the order of EnumBkupSet when several entries relate
                                        // to the same child.
                                        if (stmp == temp)
                                        {
                                            if (ei.Parent.ToString() == "My Local")
                                                ((BaseItem)e.Node.Children[i].Tag).IsChecked = CheckState.Checked;
                                            else if (ei.Parent.ToString() != "My Local")
                                                if (ei.Parent.IsChecked != CheckState.Unchecked)
                                                    ((BaseItem)e.Node.Children[i].Tag).IsChecked = CheckState.Checked;
                                        }
                                    }
                                    // In the temporary list, an exact match checks the child, and
                                    // a containing entry marks it indeterminate only if it is not
                                    // already checked, so an earlier exact match is kept.
                                    foreach (string stmpTemp in TVControl.EnumBkupSetTmp)
                                    {
                                        if (stmpTemp == temp)
                                        {
                                            if (ei.Parent.ToString() == "My Local")
                                                ((BaseItem)e.Node.Children[i].Tag).IsChecked = CheckState.Checked;
                                            else if (ei.Parent.ToString() != "My Local")
                                                if (ei.Parent.IsChecked != CheckState.Unchecked)
                                                    ((BaseItem)e.Node.Children[i].Tag).IsChecked = CheckState.Checked;
                                        }
                                        else if (stmpTemp.IndexOf(temp) >= 0)
                                        {
                                            if (((BaseItem)e.Node.Children[i].Tag).IsChecked != CheckState.Checked)
                                            {
                                                if (ei.Parent.ToString() == "My Local")
                                                    ((BaseItem)e.Node.Children[i].Tag).IsChecked = CheckState.Indeterminate;
                                                else if (ei.Parent.ToString() != "My Local")
                                                    if (ei.Parent.IsChecked != CheckState.Unchecked)
                                                        ((BaseItem)e.Node.Children[i].Tag).IsChecked = CheckState.Indeterminate;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                objUtil.Write_Trace("Error in LocalBrowse._treeView_Expanded: " + Ex.Message);
            }
        }      

        /// <summary>
        /// Each press clears the permission message and records the selected node's text, or clears
        /// the selection when no node is selected.
        /// </summary>
        private void _treeView_MouseDown(object sender, MouseEventArgs e)
        {
            TreeViewAdv _treeView = (TreeViewAdv)sender;
            try
            {
                lbl_Permission.Hide();

                if (m_IsRestore)
                    this.chkRestoreDest.Show();
                if ((object)_treeView.SelectedNode == null)
                {
                    strSelectedPath = "";
                    return;
                }
                // Only a left press on a root is rejected with a message. A right press on "My
                // Local" still stores "My Local" in strSelectedPath.
                if (_treeView.SelectedNode.ToString().Trim() == "My Local" || _treeView.SelectedNode.ToString().Trim() == "My Account")
                {
                    if (e.Button == MouseButtons.Left)
                    {
                        this.lbl_Permission.Text = "Root cannot be selected.";
                        this.lbl_Permission.Show();
                        this.chkRestoreDest.Hide();
                        strSelectedPath = "";
                        return;
                    }
                }
                // A one-letter text is a drive letter here; CheckForPermission and
                // btnClose_MouseUp turn "C" into "C:\".
                strSelectedPath = _treeView.SelectedNode.ToString();

            }
            catch (Exception Ex)
            {
                objUtil.Write_Trace("Error in LocalBrowse._treeView_MouseDown: " + Ex.Message);
            }
        }

        /// <summary>
        /// Repaints the whole form after a checkbox toggle so the custom background and the tree
        /// redraw together.
        /// </summary>
        void NodeCheck(object sender, TreeNodeAdvMouseEventArgs e)
        {
            try
            {
                this.Refresh();
            }
            catch (Exception Ex)
            {
                objUtil.Write_Trace("Error in LocalBrowse.NodeCheck: " + Ex.Message);
            }
        }

        /// <summary>
        /// For a node whose text contains the Desktop or Documents path, unchecks the subtree under
        /// the third child of the first root node. The indexing needs at least three children
        /// there, otherwise the exception is traced.
        /// </summary>
        void NodeMouseClick(object sender, TreeNodeAdvMouseEventArgs e)
        {
            try
            {
                string strpath = Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop);
                if (e.Node.ToString().Contains(Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop)) ||
                    e.Node.ToString().Contains(Environment.GetFolderPath(System.Environment.SpecialFolder.Personal)))
                {
                    string temp = _treeView_LocalBrwoseFolder.Root.Children[0].Children[2].ToString();
                    TreeNodeAdv tn = _treeView_LocalBrwoseFolder.Root.Children[0].Children[2];
                    BaseItem objItem = (BaseItem)tn.Tag;
                    TVControl.UncheckColTree(tn);
                }
            }
            catch (Exception Ex)
            {
                objUtil.Write_Trace("Error in LocalBrowse.NodeMouseClick: " + Ex.Message);
            }
        }

        /// <summary>
        /// Shrinks the bounds by the pen width rounded up so the stroke stays inside them. It then
        /// joins four quarter-arcs whose bounding box is CornerRadius square, so CornerRadius acts
        /// as a diameter. Example: pen 1 and bounds (-1,-1,W+1,H+1) become (0,0,W-1,H-1).
        /// </summary>
        private void DrawRoundedRectangle(Graphics gfx, Rectangle Bounds, int CornerRadius, Pen DrawPen, Color FillColor)
        {
            try
            {

                int strokeOffset = Convert.ToInt32(Math.Ceiling(DrawPen.Width));
                Bounds = Rectangle.Inflate(Bounds, -strokeOffset, -strokeOffset);

                DrawPen.EndCap = LineCap.Round;

                DrawPen.StartCap = LineCap.Round;

                // CloseAllFigures joins the fourth arc back to the first, so the fill covers the
                // whole rounded shape.
                GraphicsPath gfxPath = new GraphicsPath();

                gfxPath.AddArc(Bounds.X, Bounds.Y, CornerRadius, CornerRadius, 180, 90);

                gfxPath.AddArc(Bounds.X + Bounds.Width - CornerRadius, Bounds.Y, CornerRadius, CornerRadius, 270, 90);

                gfxPath.AddArc(Bounds.X + Bounds.Width - CornerRadius, Bounds.Y + Bounds.Height - CornerRadius, CornerRadius, CornerRadius, 0, 90);

                gfxPath.AddArc(Bounds.X, Bounds.Y + Bounds.Height - CornerRadius, CornerRadius, CornerRadius, 90, 90);

                gfxPath.CloseAllFigures();

                gfx.FillPath(new SolidBrush(FillColor), gfxPath);

                gfx.DrawPath(DrawPen, gfxPath);
            }
            catch (Exception Ex)
            {
                objUtil.Write_Trace("Error in LocalBrowse.DrawRoundedRectangle: " + Ex.Message);
            }

        }

        /// <summary>
        /// Replaces the default background with a vertical gradient over the client area, a
        /// one-pixel outline and a filled band under the heading; base.OnPaintBackground is not
        /// called.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // A local logger is used here, so painting does not depend on the objUtil field.
            IDComponent.Utility.Util objUtil = new IDComponent.Utility.Util(UserDetails.GetUserDetailsObj().sLogPath, UserDetails.GetUserDetailsObj().sEXEPath);
            try
            {
                Rectangle drawRectBg = new Rectangle(0, 0, this.ClientRectangle.Width, this.ClientRectangle.Height);
                Rectangle buttomLine = new Rectangle(0, this.Height - 1, this.Width, 1);
                Rectangle leftLine = new Rectangle(0, 0, 1, this.Height);
                Rectangle topLine = new Rectangle(0, 0, this.Width, 1);
                Rectangle rightLine = new Rectangle(this.Width - 1, 0, 1, this.Height);

                LinearGradientBrush linearGradientBrush = null;
                // A LinearGradientBrush cannot be built from an empty rectangle, so the fill is
                // skipped while the form has zero width or height, for example when minimized.
                if (drawRectBg.Width > 0 && drawRectBg.Height > 0)
                {
                    linearGradientBrush = new LinearGradientBrush(drawRectBg, Color.FromArgb(0xff, 0xfb, 0xfd, 0xfe),
                            Color.FromArgb(0xff, 0xd2, 0xe2, 0xee), LinearGradientMode.Vertical);
                    e.Graphics.FillRectangle(linearGradientBrush, drawRectBg);
                }
                Graphics g1 = e.Graphics;
                // Starts one pixel outside the form so that, after DrawRoundedRectangle insets it
                // by the pen width, the outline lands on the outermost pixels.
                Rectangle rect = new Rectangle(-1, -1, this.Width + 1, this.Height + 1);
                Pen pen = new Pen(Color.FromArgb(0x78, 0x96, 0xA6), 1);
                Graphics g2 = this.CreateGraphics();
                this.DrawRoundedRectangle(g1, rect, 1, pen, Color.Transparent);

                // A six-pixel strip at y 60 shrinks to (0,61,W-1,4) after the inset. It is filled
                // and stroked in the same color to form a solid separator under the title.
                rect = new Rectangle(-1, Convert.ToInt32(60), this.Width + 1, 6);
                pen = new Pen(Color.FromArgb(0x92, 0xC0, 0xDE), 1);
                this.DrawRoundedRectangle(g1, rect, 1, pen, Color.FromArgb(0x92, 0xC0, 0xDE));
                pen.Dispose();
                g2.Dispose();

            }
            catch (Exception Ex)
            {
                objUtil.Write_Trace("Error in LocalBrowse.OnPaintBackground: " + Ex.Message);
            }
        }

        /// <summary>
        /// Although named btnClose, this and the hover and leave handlers below are wired to
        /// btnSelect and swap its pressed, hover and normal images.
        /// </summary>
        private void btnClose_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                btnSelect.Image = Backup.Properties.Resources.ide_btn_small_clk;
            }
            catch (Exception Ex)
            {
                objUtil.Write_Trace("Error in LocalBrowse.btnClose_MouseDown: " + Ex.Message);
            }
        }

        /// <summary>
        /// Accepts the selection. In restore or browse mode it needs a selection and write
        /// permission, then copies the path to the main window and saves it. In backup mode it
        /// rejects roots, snapshot folders and, for rsync users without encryption, the
        /// Encrypted_Data folder, then stores a '/'-separated path in _backuppath. On success the
        /// form is hidden, not closed, so the same instance can be shown again.
        /// </summary>
        private void btnClose_MouseUp(object sender, MouseEventArgs e)
        {
            objUtil = new Util(UserDetails.GetUserDetailsObj().sLogPath, UserDetails.GetUserDetailsObj().sEXEPath);

            try
            {
                btnSelect.Image = Backup.Properties.Resources.ide_btn_small_nor;

                // The image is reset before the button test so that a right or middle release also
                // restores the normal look.
                if (e.Button != MouseButtons.Left)
                {
                    return;
                }

                if (sWindowType.ToLower().Trim() == "restore" || sWindowType.ToLower().Trim() == "browse")
                {
                    // CheckForPermission appends ":\" to a one-letter drive path in place, so a
                    // selected "C" reaches the main window as "C:\".
                    if (strSelectedPath != "")
                    {
                        //Check for Write permissions.
                        if (!CheckForPermission())
                        {
                            this.lbl_Permission.Text = "Write permission is denied for this location.";
                            this.lbl_Permission.Show();
                            this.chkRestoreDest.Hide();
                            return;
                        }

                        Main_UI ObjMainui = (Main_UI)Application.OpenForms["Main_UI"];
                        if (ObjMainui != null)
                        {
                            if (strSelectedPath.Length == 1)
                            {
                                //To take "C:/" from "C" when the root drive is selected.
                                strSelectedPath += ":\\";
                            }
                            ObjMainui.txtbox_RestoreDestination.Text = strSelectedPath;
                        }
                        // Saves the destination as a Unicode text file named
                        // RestoreDestination.txt in the IBCOMMON folder under the log path.
                        objUtil.WriteFile(UserDetails.GetUserDetailsObj().sLogPath + IBCOMMON + "\\", "RestoreDestination.txt", ObjMainui.txtbox_RestoreDestination.Text, Encoding.Unicode);
                    }
                    else
                    {
                        this.lbl_Permission.Text = "Select the restore location";
                        this.chkRestoreDest.Hide();
                        this.lbl_Permission.Show();
                        return;
                    }
                }
                else
                {
                    if (strSelectedPath != "")
                    {
                        // Backslashes and then slashes are trimmed from both ends, so "\My
                        // Account/" also counts as the root. It is refused silently, with no
                        // message, and the selection is cleared.
                        string trimPath = strSelectedPath.Trim(new char[] { '\\' });
                        if (trimPath.Trim(new char[] { '/' }) == "My Account")
                        {
                            strSelectedPath = "";
                            return;
                        }

                        // A case-insensitive prefix test on the raw node text, done before any
                        // separator is added. "Backup_Nightly\x" is refused, but a path with the
                        // name deeper inside is not.
                        if (strSelectedPath.ToLower().IndexOf("backup_nightly", 0) == 0)
                        {
                            UserControls.MessageBoxForm.Show("You cannot select snapshot folders as backup destination.", "", MessageBoxFormButtons.OK);
                            strSelectedPath = "";
                            return;
                        }

                        // Wraps the path in backslashes before conversion, so "Docs\Sub" becomes
                        // "\Docs\Sub\". The Encrypted_Data test below expects the converted result
                        // to use '/'.
                        if (!strSelectedPath.StartsWith("\\"))
                            strSelectedPath = "\\" + strSelectedPath;

                        if (!strSelectedPath.EndsWith("\\"))
                            strSelectedPath = strSelectedPath + "\\";

                        strSelectedPath = Util.ConvertToUnixPath(strSelectedPath);


                        if (UserDetails.GetUserDetailsObj().bIsRsyncUser)
                        {
                            if (IsEncryptionEnabled() == false)
                            {
                                // Leading slashes are removed so that "/Encrypted_Data/x/" matches
                                // at index 0. Returning here leaves the dialog open, with
                                // strSelectedPath already in converted form.
                                string tmpPath = strSelectedPath.TrimStart(new char[] { '/' });
                                if (tmpPath.IndexOf("Encrypted_Data/") == 0)
                                {
                                    MessageBoxForm.Show("'Encrypted_Data' folder cannot be selected.", "", MessageBoxFormButtons.OK);
                                    return;
                                }
                            }
                        }

                        _backuppath = strSelectedPath;
                    }
                    else
                    {
                        this.lbl_Permission.Text = "Select the backup location.";
                        this.chkRestoreDest.Hide();
                        this.lbl_Permission.Show();
                        return;
                    }
                }
                // Yes tells the caller that BackupPath or the main window's restore box now holds
                // an accepted path.
                this.DialogResult = DialogResult.Yes;
                this.Hide();
            }
            catch (Exception Ex)
            {
                objUtil.Write_Trace("Error in LocalBrowse.btnClose_Click: " + Ex.Message);
            }
        }

        /// <summary>
        /// Releasing the capture first lets the window manager take the press; the message then
        /// starts its modal move loop as if the title bar had been pressed.
        /// </summary>
        private void LocalBrowse_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                ReleaseCapture();
                SendMessage(this.Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
            }
            catch (Exception Ex)
            {
                objUtil.Write_Trace("Error in LocalBrowse.LocalBrowse_MouseDown: " + Ex.Message);
            }
        }

        /// <summary>
        /// Takes the first character of the selection as the drive letter. The drive must be ready,
        /// and then Util.ChkforWriteAccess_Folder decides. Example: "D:\Data" checks drive "D". An
        /// empty selection returns false, and a first character DriveInfo rejects, such as '\', is
        /// traced and returns false.
        /// </summary>
        private bool CheckForPermission()
        {
            GlobalOperation objGlobal = new GlobalOperation();
            objUtil = new Util(objGlobal.sLogPath, objGlobal.sEXEPath);
            bool canWrite = false;
            string _drive = "";
            try
            {
                if (strSelectedPath.Length > 1)
                {
                    _drive = strSelectedPath.Substring(0, 1);
                }
                else if (strSelectedPath.Length == 1)
                {
                    // Side effect: a bare letter such as "E" is rewritten to "E:\" in
                    // strSelectedPath so the folder check and the caller see a full root path.
                    _drive = strSelectedPath;
                    strSelectedPath += @":\";
                }
                else
                {
                    return false;
                }
                DriveInfo driveInfo = new DriveInfo(_drive);
                canWrite = driveInfo.IsReady;
                if (canWrite)
                {
                    canWrite = objUtil.ChkforWriteAccess_Folder(strSelectedPath);
                }
                return canWrite;
            }
            catch (Exception Ex)
            {
                objUtil.Write_Trace("Error in LocalBrowse.CheckForPermission: " + Ex.Message);
                return false;
            }
        }

        private void mnu_LocalRefresh_Click(object sender, EventArgs e)
        {
            RefreshTree();
        }

        /// <summary>
        /// Selects the first top-level node and refreshes from there; if the tree has no nodes yet,
        /// the selection error is ignored and RefreshTree's own guards stop it.
        /// </summary>
        public void RefreshAll()
        {
            try
            {
                TreeView_Local.m_treeViewAdv.SelectedNode = TreeView_Local.m_treeViewAdv.Root.Children[0];
            }
            catch
            {
            }
            RefreshTree();
        }

        private void RefreshTree()
        {
            GlobalOperation objGlobal = new GlobalOperation();
            objUtil = new Util(objGlobal.sLogPath, objGlobal.sEXEPath);
            try
            {
                RefreshRestoreDest(TreeView_Local.m_treeViewAdv);
            }
            catch (Exception Ex)
            {
                objUtil.Write_Trace("Error in LocalBrowse.mnu_LocalRefresh_Click: " + Ex.Message);
            }
        }

        private delegate void delRefreshTree();
        /// <summary>
        /// Refreshes the selected node's listing on the tree's thread; a call from another thread
        /// re-enters through Invoke. It needs a selected non-root node and a model. It evicts
        /// cached entries under that node's path, re-reads its children and collapses then expands
        /// it so the visible rows are rebuilt.
        /// </summary>
        public void RefreshRestoreDest(TreeViewAdv treeView)
        {
            try
            {
                if (treeView != null)
                {
                    if (treeView.InvokeRequired)
                    {
                        delRefreshTree objRefreshTree = new delRefreshTree(delegate()
                        {
                            RefreshRestoreDest(treeView);
                        });
                        treeView.Invoke(objRefreshTree);
                    }
                    else
                    {
                        TreeViewAdv _treeView = treeView;
                        if (_treeView == null || _treeView.SelectedNode == null || _treeView.SelectedNode.Parent == null || m_FBModel == null)
                            return;

                        treeView.Cursor = Cursors.WaitCursor;
                        if ((object)_treeView.SelectedNode.Parent == null || _treeView.SelectedNode.ToString() == "My Local")
                        {
                            _treeView.SelectedNode.Collapse();
                        }
                        string _path = _treeView.SelectedNode.ToString();
                        List<string> lstRemove = new List<string>();
                        // Selecting "My Local" clears the whole cache. Any other node only evicts
                        // keys under its own path.
                        if (_path == "My Local")
                        {
                            m_FBModel._cache.Clear();
                        }
                        else
                        {
                            // The prefix gets a separator so sibling names are not caught. "D"
                            // becomes "D:\" and removes "D:\a" and "D:\b\c"; a non-leaf "Docs"
                            // becomes "Docs\" and does not remove "Docs2".
                            if (_path.Length == 1)
                                _path += ":\\";
                            else if (!_treeView.SelectedNode.IsLeaf)
                                _path += "\\";

                            foreach (string _str in m_FBModel._cache.Keys)
                            {
                                if (_str.StartsWith(_path))
                                {
                                    lstRemove.Add(_str);
                                }
                            }
                            // Keys are gathered first and removed afterwards because a dictionary
                            // cannot be changed while its Keys are being enumerated.
                            foreach (string _rem in lstRemove)
                            {
                                m_FBModel._cache.Remove(_rem);
                            }

                            // The key equal to the node text itself has no trailing separator, so
                            // the prefix pass misses it and it is removed here.
                            if (m_FBModel._cache.ContainsKey(_treeView.SelectedNode.ToString()))
                            {
                                m_FBModel._cache.Remove(_treeView.SelectedNode.ToString());
                            }
                        }
                        
                        _treeView.ReadChilds(_treeView.SelectedNode, true);
                        treeView.Refresh();
                        if (_treeView.SelectedNode.ToString() == "My Local")
                        {
                            _treeView.SelectedNode.Expand();
                        }

                        // Collapsing and then expanding rebuilds the visible child rows even when
                        // the node was already open.
                        _treeView.SelectedNode.Collapse();
                        _treeView.SelectedNode.Expand();

                    }
                }
            }
            catch (Exception Ex)
            {
                objUtil.Write_Trace("Error in LocalBrowse.RefreshRestoreDest: " + Ex.Message);
            }
            finally
            {
                // Runs on every path, including the early return above, so the wait cursor set
                // earlier is always replaced.
                treeView.Cursor = Cursors.Arrow;
            }
        }

        #endregion

        #region Private Events

        private void btnClose_MouseHover(object sender, EventArgs e)
        {
            try
            {
                btnSelect.Image = Backup.Properties.Resources.ide_btn_small_ovr;
            }
            catch (Exception Ex)
            {
                objUtil.Write_Trace("Error in LocalBrowse.btnClose_MouseHover: " + Ex.Message);
            }
        }

        private void btnClose_MouseLeave(object sender, EventArgs e)
        {
            try
            {
                btnSelect.Image = Backup.Properties.Resources.ide_btn_small_nor;
            }
            catch (Exception Ex)
            {
                objUtil.Write_Trace("Error in LocalBrowse.btnClose_MouseLeave: " + Ex.Message);
            }
        }

        /// <summary>
        /// Closes the form as cancelled without touching the main window; the form is hidden so its
        /// state survives for the next show.
        /// </summary>
        private void pic_Close_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                this.DialogResult = DialogResult.Cancel;
                this.Hide();
            }
            catch (Exception Ex)
            {
                objUtil.Write_Trace("Error in LocalBrowse.pic_Close_MouseUp: " + Ex.Message);
            }
        }

        /// <summary>
        /// These Close-button image swaps mirror btnSelect's, but any error is swallowed without
        /// tracing.
        /// </summary>
        private void btnCancel_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                btnCancel.Image = Backup.Properties.Resources.ide_btn_small_clk;
            }
            catch
            {
            }
        }

        private void btnCancel_MouseHover(object sender, EventArgs e)
        {
            try
            {
                btnCancel.Image = Backup.Properties.Resources.ide_btn_small_ovr;
            }
            catch
            {
            }
        }

        private void btnCancel_MouseLeave(object sender, EventArgs e)
        {
            try
            {
                btnCancel.Image = Backup.Properties.Resources.ide_btn_small_nor;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Fires for any mouse button. If the main window's restore box is still empty, it is
        /// filled with the current unvalidated selection, which may be "" or a bare drive letter,
        /// before the form hides as cancelled.
        /// </summary>
        private void btnCancel_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                Main_UI ObjMainui = (Main_UI)Application.OpenForms["Main_UI"];
                if (ObjMainui != null)
                {
                    if (ObjMainui.txtbox_RestoreDestination.Text == string.Empty)
                    {
                        ObjMainui.txtbox_RestoreDestination.Text = strSelectedPath;
                    }
                }
                btnCancel.Image = Backup.Properties.Resources.ide_btn_small_nor;
                this.DialogResult = DialogResult.Cancel;
                this.Hide();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Writes RESTORELOC "0" when "do not prompt" is checked and "1" when it is unchecked, into
        /// the profile under the log path's IBCOMMON folder using IBWINIDRIVEINI and ELMERAIDRIVE.
        /// It then calls Main_UI.ShowHideRestoreLoc.
        /// </summary>
        private void chkRestoreDest_Click(object sender, EventArgs e)
        {
            try
            {
                objUtil = new Util(UserDetails.GetUserDetailsObj().sLogPath, UserDetails.GetUserDetailsObj().sEXEPath);
                if (chkRestoreDest.Checked)
                {
                    objUtil.WriteUserProfile(UserDetails.GetUserDetailsObj().sLogPath + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "RESTORELOC", "0");
                }
                else
                {
                    objUtil.WriteUserProfile(UserDetails.GetUserDetailsObj().sLogPath + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "RESTORELOC", "1");
                }
                Main_UI ObjMainui = (Main_UI)Application.OpenForms["Main_UI"];
                ObjMainui.ShowHideRestoreLoc();
            }
            catch (Exception Ex)
            {
                objUtil.Write_Trace("Error in LocalBrowse.chkRestoreDest_Click: " + Ex.Message);
            }
        }

        /// <summary>
        /// Every keystroke in the folder-name box goes to Main_UI.CreateLocalDirectory with the
        /// tree, the typed text and the menu; the tree is refreshed only when that call returns
        /// true.
        /// </summary>
        private void mnu_txtBoxCreateDir_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                Main_UI ObjMainui = (Main_UI)Application.OpenForms["Main_UI"];
                if (ObjMainui.CreateLocalDirectory(e, _treeView_LocalBrwoseFolder, mnu_txtBoxCreateDir.Text, Menu_LocalBrowse))
                {
                    RefreshRestoreDest(_treeView_LocalBrwoseFolder);
                }
            }
            catch (Exception Ex)
            {
                objUtil.Write_Trace("Error in LocalBrowse.chkRestoreDest_Click: " + Ex.Message);
            }
        }

        /// <summary>
        /// Clearing the text on hover means each visit to the submenu starts with an empty name.
        /// </summary>
        private void mnu_CreateDir_MouseHover(object sender, EventArgs e)
        {
            try
            {
                mnu_txtBoxCreateDir.Text = "";
            }
            catch
            {
            }
        }

        /// <summary>
        /// Create Folder is disabled on the "My Local" root and on files, and hidden entirely for a
        /// "RemoteBrowser" tree. With no selection or a root node selected, the early return leaves
        /// the items as they were last time.
        /// </summary>
        private void Menu_LocalBrowse_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            BaseItem objitem = null;
            try
            {
                TreeViewAdv node = TreeView_Local.m_treeViewAdv;

                if (node == null || node.SelectedNode == null || node.SelectedNode.Parent == null)
                {
                    return;
                }

                objitem = (BaseItem)node.SelectedNode.Tag;

                if (objitem != null)
                {
                    if (objitem.ItemPath == "My Local" || objitem.IsFile)
                        mnu_CreateDir.Enabled = false;
                    else
                        mnu_CreateDir.Enabled = true;
                }
                if (sTreetype == "RemoteBrowser")
                    mnu_CreateDir.Visible = false;

            }
            catch
            {
            }
        }

        #endregion
        /// <summary>
        /// Makes the borderless form resizable by answering hit-test queries for points within
        /// cGrip pixels of an edge. Corners are tested before edges so that corner zones win. Only
        /// points on the form itself reach this, not points on child controls.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            try
            {
                if (m.Msg == 0x0084)
                {   // WM_NCHITTEST  
                    // The low word is cast to short so that screen x values left of the primary
                    // monitor stay negative. Example with ClientSize 573x428 and cGrip 8:
                    // (570,425) is bottom-right, (570,200) is right, (300,200) falls through to
                    // base.
                    Point pos = new Point((short)(m.LParam.ToInt32() & 0xffff), m.LParam.ToInt32() >> 16);
                    pos = this.PointToClient(pos);
                    if (pos.X >= this.ClientSize.Width - cGrip && pos.Y >= this.ClientSize.Height - cGrip)
                    {
                        m.Result = (IntPtr)17; return;                          // HT_BOTTOMRIGHT  
                    }
                    if (pos.X >= this.ClientSize.Width - cGrip && pos.Y <= cGrip)
                    {
                        m.Result = (IntPtr)CSIDL_MYVIDEO; return;                          // HT_TOPRIGHT  
                    }
                    if (pos.X <= cGrip && pos.Y <= cGrip)
                    {
                        m.Result = (IntPtr)13; return;                          // HT_TOPLEFT  
                    }
                    if (pos.X <= cGrip && pos.Y >= this.ClientSize.Height - cGrip)
                    {
                        m.Result = (IntPtr)16; return;                          // HT_BOTTOMLEFT  
                    }
                    if (pos.X >= this.ClientSize.Width - cGrip)
                    {
                        m.Result = (IntPtr)11; return;                          // HT_RIGHT  
                    }
                    if (pos.X <= cGrip)
                    {
                        m.Result = (IntPtr)10; return;                          // HT_LEFT  
                    }
                    if (pos.Y <= cGrip)
                    {
                        m.Result = (IntPtr)12; return;                          // HT_TOP  
                    }
                    if (pos.Y >= this.ClientSize.Height - cGrip)
                    {
                        m.Result = (IntPtr)15; return;                          // HT_BOTTOM  
                    }

                }
                // Other messages, and points away from the edges, get default handling; moving
                // instead comes from LocalBrowse_MouseDown.
                base.WndProc(ref m);
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Local Browse WndProc: " + ex.Message);
            }
        }

        /// <summary>
        /// Invalidates the tree and its children once resizing ends, so columns and rows are
        /// redrawn at the new size.
        /// </summary>
        private void LocalBrowse_ResizeEnd(object sender, EventArgs e)
        {
            try
            {
                this._treeView_LocalBrwoseFolder.Invalidate(true);
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("LocalBrowse_ResizeEnd: " + ex.Message);
            }
        }

        /// <summary>
        /// Runs on show only, not on hide. When UserDetails.IDRIVEAPPLICATION equals 4, the path
        /// label appears only for a remote browser with encryption on, its text is set in every
        /// case, and an existing model is refreshed from a new thread.
        /// </summary>
        private void LocalBrowse_VisibleChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.Visible)
                {
                    if (UserDetails.IDRIVEAPPLICATION == 4)
                    {
                        if (this.sTreetype.ToLower() == "remotebrowser" && IsEncryptionEnabled())
                        {
                            this.lbl_RemotePath.Visible = true;
                        }
                        else
                        {
                            this.lbl_RemotePath.Visible = false;
                        }
                        this.lbl_RemotePath.Text = "Path: " + GetRsyncPath();

                        if (m_FBModel != null)
                        {
                            // The thread does no tree work itself: RefreshRemoteBrowserTree
                            // immediately invokes onto the main window's thread.
                            Thread objSelect = new Thread(RefreshRemoteBrowserTree);
                            objSelect.Start();
                        }
                    }
                    else
                    {
                        lbl_RemotePath.Visible = false;
                    }
                }
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("LocalBrowse_VisibleChanged: " + ex.Message);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        private delegate void Refreshdelegate();
        /// <summary>
        /// Runs on the main window's UI thread, re-entering through Invoke when needed. It selects
        /// the first top-level node and lets Main_UI.RefreshTree rebuild the tree, recording the
        /// encryption flag before and after.
        /// </summary>
        public void RefreshRemoteBrowserTree()
        {
            Main_UI objMainUI = (Main_UI)Application.OpenForms["Main_UI"];
            if (objMainUI.InvokeRequired)
            {
                objMainUI.Invoke(new Refreshdelegate(RefreshRemoteBrowserTree));
            }
            else
            {
                bCurrentFlag = IsEncryptionEnabled();

                if (_treeView_LocalBrwoseFolder.Root.Children[0] != null)
                {
                    this._treeView_LocalBrwoseFolder.SelectedNode = _treeView_LocalBrwoseFolder.Root.Children[0];

                    objMainUI.RefreshTree(_treeView_LocalBrwoseFolder);
                }
                bPreviousFlag = bCurrentFlag;
            }
        }

        /// <summary>
        /// Gives the remote root shown in the label: "/Encrypted_Data/" with encryption, ""
        /// without, and "/" if the check throws, giving "Path: /Encrypted_Data/" or "Path: ".
        /// </summary>
        private string GetRsyncPath()
        {
            try
            {
                if (IsEncryptionEnabled())
                {
                    return "/Encrypted_Data/";
                }
                else
                {
                    return "";
                }
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("GetRsyncPath: " + ex.Message);
                return "/";
            }
        }

        bool bCurrentFlag = false;
        bool bPreviousFlag = false;
        bool IsLoaded = false;

        /// <summary>
        /// Sets both flags only on the first load where encryption is on; once IsLoaded is true,
        /// later loads change nothing.
        /// </summary>
        private void LocalBrowse_Load(object sender, EventArgs e)
        {
            try
            {
                if (IsEncryptionEnabled() && !IsLoaded)
                {
                    bCurrentFlag = true;
                    bPreviousFlag = true;
                    IsLoaded = true;
                }
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("LocalBrowse_Load: " + ex.Message);
            }
        }

        /// <summary>
        /// Users who are not rsync users get false without any file read. Otherwise the ENCON value
        /// is read from the user's own folder under IBCOMMON, and only the exact string "1" counts
        /// as enabled, so "0", "", " 1" or a read error give false.
        /// </summary>
        private bool IsEncryptionEnabled()
        {
            string sQuotaMaxLimit = string.Empty;

            try
            {
                if (!UserDetails.GetUserDetailsObj().bIsRsyncUser)
                {
                    return false;
                }

                GlobalOperation objGlobal = new GlobalOperation();
                objUtil.ReadUserProfile(objGlobal.sLogPath + IBCOMMON + "\\" + objGlobal.sUsername + "\\", IBWINSERVERINI, ELMERAIDRIVE, "ENCON", ref sQuotaMaxLimit);
                if (!string.IsNullOrEmpty(sQuotaMaxLimit))
                {
                    if (sQuotaMaxLimit == "1")
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("IsEncryptionEnabled: " + ex.Message);
                return false;
            }
        }

        private void LocalBrowse_Validated(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Builds the folder model only on the first show and wraps it in a SortedTreeModel so the
        /// tree lists children in sorted order. The shortcut list reference is handed over only
        /// here, so SetShorcutLinks calls after the first show do not reach the model.
        /// </summary>
        private void LocalBrowse_Shown(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                if (m_FBModel == null)
                {
                    m_FBModel = new FolderBrowserModel(sTreetype);
                    m_FBModel.EnumMyFilesSet = EnumShorcutLinks;
                    this._treeView_LocalBrwoseFolder.Model = new SortedTreeModel(m_FBModel);
                }
                this.Cursor = Cursors.Default;
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("LocalBrowse_Shown: " + ex.Message);
            }
        }

        /// <summary>
        /// Re-selects the first top-level node and refreshes under it; a missing node or any other
        /// error is ignored.
        /// </summary>
        public void RemoteBrowserRefresh()
        {
            try
            {
                _treeView_LocalBrwoseFolder.SelectedNode = _treeView_LocalBrwoseFolder.Root.Children[0];
                RefreshRestoreDest(_treeView_LocalBrwoseFolder);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Stores the caller's list itself, not a copy, so later changes the caller makes to that
        /// list are seen here and, after the first show, by the model.
        /// </summary>
        public void SetShorcutLinks(List<string> lstShorcutlinks)
        {
            try
            {
                EnumShorcutLinks = lstShorcutlinks;
            }
            catch
            {
            }
        }
    }
}
