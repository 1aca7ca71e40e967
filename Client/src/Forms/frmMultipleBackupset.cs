/*
 * Runs in one of two modes chosen by the constructor: it either asks for a new backup set name or
 * shows a help picture for the mirror or relative path. In name mode, Save or Enter in the text
 * box checks the name for forbidden characters, for reserved names and a reserved prefix, and for
 * a clash with the names passed in. Only a name that passes sets DialogResult to OK; Cancel or the
 * close picture set Cancel. In help mode, Enable sets OK. Callers read BackupsetName once the
 * dialog returns, and OnPaintBackground draws the gradient, the outer border and the rule under
 * the title.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using UserControls;
using Microsoft.Win32;
using System.Resources;
using IDComponent.Utility;

namespace Client.Forms
{
    /// <summary>
    /// Form which asks for a new backup set name or shows the mirror / relative path help
    /// </summary>
    public partial class frmMultipleBackupset : Form
    {
        #region Member Variables

        private bool bForMulBkSet = false;
	    /// <summary>
	    /// Assigned only in name mode and read by the duplicate check in btn_Save_Click, so a
	    /// caller using name mode must pass a non-null list.
	    /// </summary>
	    private List<string> m_lstBackupsetname;
        #endregion

        #region Constructors

        /// <summary>
        /// stringlist is read only when bMultipleBkpSet is true, and strMirrorRelative only when it
        /// is false; in that case strMirrorRelative must be non-null because it is trimmed.
        /// </summary>
        public frmMultipleBackupset(List<string> stringlist, bool bMultipleBkpSet, string strMirrorRelative)
        {
            // Must run first, since it creates the panels, labels and picture that the rest of the
            // constructor moves, hides and changes.
            InitializeComponent();

            this.Icon = global::Backup.Properties.Resources.form_icon;
            this.bForMulBkSet = bMultipleBkpSet;
            if (bMultipleBkpSet)
            {
                m_lstBackupsetname = stringlist;
                // The designer places the two panels at (12,12) and (12,200); the visible one is
                // moved to (2,2) and the form is shrunk around it, so the hidden panel lies
                // outside the form.
                pnlMultipleBkpSet.Location = new Point(2, 2);
                pnlMultipleBkpSet.Show();
                pnlMirrorRelative.Hide();
                this.Size = new System.Drawing.Size(310, 165);
            }
            else // 'M/R'
            {
               
                pnlMirrorRelative.Location = new Point(2, 2);
                pnlMultipleBkpSet.Hide();
                pnlMirrorRelative.Show();
                // Matching ignores case and surrounding spaces, so " Mirror " picks this branch;
                // any other value, including an empty one, shows the relative path help.
                if (strMirrorRelative.Trim().ToLower().Equals("mirror"))
                {
                    lblMirrRelativeTitle.Text = "Mirror Path";
                    pictMirrorRelative.Image = global::Backup.Properties.Resources.ib_help_mirrorpath;
                    this.Size = new System.Drawing.Size(405, 228);
                }
                else // R
                {
                    lblMirrRelativeTitle.Text = "Relative Path";
                    // Shows the RSync variant of the relative path picture when the current user's
                    // details set that flag.
                    if (Client.Utility.UserDetails.GetUserDetailsObj().bIsRsyncUser) // 'RSync'
                    {
                        pictMirrorRelative.Image = global::Backup.Properties.Resources.ib_help_relativepath_RSync;
                    }else
                        pictMirrorRelative.Image = global::Backup.Properties.Resources.ib_help_relativepath;
                    this.Size = new System.Drawing.Size(405, 228);
                }
             }
        }
        #endregion

        #region Public Properties
        public string BackupsetName
        {
            get
            {
                // Returns the raw text; btn_Save_Click validates the trimmed value, so a caller
                // gets any leading or trailing spaces unless it trims them.
                return this.txt_BackupsetName.Text;
            }
        }
        #endregion Public Properties
        
        # region  Protected Methods

        /// <summary>
        /// On Paint Back Ground Method. Draws the Back Ground of the control
        /// </summary>
        /// <param name="e">A <see cref="PaintEventArgs"/>
        /// that contains the event data.</param>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // Any exception while painting is swallowed, which can leave the background partly
            // drawn with no error shown.
            try
            {
                Rectangle rectTopBorder = new Rectangle(0, 0, ClientRectangle.Width, ClientRectangle.Height);
                Rectangle rectBottomBorder = new Rectangle(0, Height - (1), Width, 1);
                Rectangle rectLeftBorder = new Rectangle(0, 0, 1, Height);
                Rectangle rectLine = new Rectangle(0, 0, Width, 1);
                Rectangle rectRightBorder = new Rectangle(Width - (1), 0, 1, Height);
                
                // Despite its name, this rectangle covers the whole client area; the check skips
                // the gradient when that area has zero width or height, because a gradient brush
                // cannot be built on an empty rectangle.
                if (rectTopBorder.Width > 0 && rectTopBorder.Height > 0)
                {
                    System.Drawing.Drawing2D.LinearGradientBrush r_objGradientBrush =
                          new System.Drawing.Drawing2D.LinearGradientBrush(
                            rectTopBorder, Color.FromArgb(255, 251, 253, 254),
                            Color.FromArgb(255, 210, 226,238),
                            System.Drawing.Drawing2D.LinearGradientMode.Vertical);
                    e.Graphics.FillRectangle(r_objGradientBrush, rectTopBorder);
                }

                Graphics graphics = e.Graphics;
                // define borders rectangle, pen and style
                Rectangle borderRectangle = new Rectangle(-1, -1, this.Width + 1, this.Height + 1);
                System.Drawing.Pen borderPen = new Pen(Color.FromArgb(120, 150, 166));

                Graphics G = this.CreateGraphics();

                //draw borders rectangle
                DrawRoundedRectangle(graphics, borderRectangle, 1, borderPen, Color.Transparent);

                // The rule under the title: with a 1-pixel pen it shrinks to (21,41,Width-37,2)
                // and is filled and outlined in the same light blue.
                borderRectangle = new Rectangle(20, 40, this.Width - 35, 4);
                borderPen = new Pen(Color.FromArgb(146, 192, 222));
                //Draws rectangle
                DrawRoundedRectangle(graphics, borderRectangle, 1, borderPen, Color.FromArgb(146, 192, 222));
                borderPen.Dispose();
                G.Dispose();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Insets Bounds by the pen width rounded up, builds a closed path of four corner arcs,
        /// fills it and then outlines it so the border lies over the fill. CornerRadius is passed
        /// as the arc's width and height, so it acts as a diameter, and at 1 the corners look
        /// square. The caller's pen gets round caps.
        /// </summary>
        private void DrawRoundedRectangle(Graphics gfx, Rectangle Bounds, int CornerRadius, Pen DrawPen, Color FillColor)
        {
            try
            {
                int StrokeOffset = Convert.ToInt32(Math.Ceiling((double)DrawPen.Width));
                Bounds = Rectangle.Inflate(Bounds, -StrokeOffset, -StrokeOffset);
                DrawPen.StartCap = DrawPen.EndCap = System.Drawing.Drawing2D.LineCap.Round;

                System.Drawing.Drawing2D.GraphicsPath gfxPath = new System.Drawing.Drawing2D.GraphicsPath();

                // Arcs go clockwise from the top-left corner (180°, 270°, 0°, 90°);
                // CloseAllFigures joins them with the straight edges.
                gfxPath.AddArc(Bounds.X, Bounds.Y, CornerRadius, CornerRadius, 180, 90);
                gfxPath.AddArc(Bounds.X + Bounds.Width - CornerRadius, Bounds.Y, CornerRadius, CornerRadius, 270, 90);
                gfxPath.AddArc(Bounds.X + Bounds.Width - CornerRadius, Bounds.Y + Bounds.Height - CornerRadius, CornerRadius, CornerRadius, 0, 90);
                gfxPath.AddArc(Bounds.X, Bounds.Y + Bounds.Height - CornerRadius, CornerRadius, CornerRadius, 90, 90);
                gfxPath.CloseAllFigures();

                gfx.FillPath(new SolidBrush(FillColor), gfxPath);
                gfx.DrawPath(DrawPen, gfxPath);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// btn_Cancel_Click Method. Cancels the Form
        /// </summary>
        /// <param name="sender">Object sending event.</param>
        /// <param name="e">A <see cref="EventArgs"/>
        /// that contains the event data.</param>
        private void btn_Cancel_Click(object sender, EventArgs e)
        {
            try
            {                
                // Setting DialogResult closes a form shown with ShowDialog; the close picture is
                // also wired to this handler.
                this.DialogResult = DialogResult.Cancel;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// btn_Save_Click Method. Validates the new backup set name and closes the form
        /// </summary>
        /// <param name="sender">Object sending event.</param>
        /// <param name="e">A <see cref="EventArgs"/>
        /// that contains the event data.</param>
        private void btn_Save_Click(object sender, EventArgs e)
        {
            try
            {
                // Checks the untrimmed text for < > / \, the control character U+000F and the
                // double quote before any other rule.
                if (!txt_BackupsetName.Text.Contains('<') && !txt_BackupsetName.Text.Contains('>') 
                        && !txt_BackupsetName.Text.Contains('/') && !txt_BackupsetName.Text.Contains('\\')  
                        && !txt_BackupsetName.Text.Contains('\u000F') && !txt_BackupsetName.Text.Contains('\u0022'))
                {
                    // Upper-cased so the reserved-name test ignores case.
                    List<string> _lstBkSetNames = new List<string> { 
                    Constants.EXCH_BKPSET.ToUpper(),
                    Constants.EXCH_BRICK_BKPSET.ToUpper(),
                    Constants.ORACLE_BKPSET_NAME.ToUpper(),
                    Constants.SHP_BKPSET.ToUpper(),
                    Constants.SYSST_BKPSET.ToUpper()};

                    string Name = txt_BackupsetName.Text.Trim();
                    // A name of only spaces passes the character check and is caught here; the box
                    // is cleared and focus returned.
                    if (txt_BackupsetName.Text.Trim() == string.Empty)
                    {
                        this.txt_BackupsetName.Text = string.Empty;
                        MessageBoxForm.Show("Backup set name should not be empty", "", MessageBoxFormButtons.OK);
                        this.txt_BackupsetName.Focus();
                    }
                    else if (_lstBkSetNames.Contains(Name.ToUpper()) || Name.StartsWith(Constants.SQL_BKPSET))
                    {
                        MessageBoxForm.Show("This name is reserved for Advanced Backup, try another name.");
                        this.txt_BackupsetName.Focus();
                        return;
                    }
                    else if (m_lstBackupsetname.Any(s => s.ToLower() == this.BackupsetName.Trim().ToLower()))
                    {
                        MessageBoxForm.Show("Name already exists.", string.Empty, MessageBoxFormButtons.OK);
                    }
                    else
                    {
                        // The only path that accepts a name.
                        this.DialogResult = DialogResult.OK;
                    }
                }
                else
                {
                    MessageBoxForm.Show("Name cannot contain following characters: < > / \\ \" ? * : |", string.Empty, MessageBoxFormButtons.OK);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// These four handlers, shared by all three buttons, swap the button image: pressed on
        /// mouse down, hover image on hover, and the normal image on mouse up or leave. A
        /// non-Button sender gives null and the exception is swallowed.
        /// </summary>
        private void btnSmallMouseDn(object sender, MouseEventArgs e)
        {
            try
            {
                (sender as Button).Image = global::Backup.Properties.Resources.ide_btn_small_clk;
            }
            catch
            { }
        }
        private void btnSmallMouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                (sender as Button).Image = global::Backup.Properties.Resources.ide_btn_small_nor;
            }
            catch
            { }
        }
        private void btnSmallMouseLeave(object sender, EventArgs e)
        {
            try
            {
                (sender as Button).Image = global::Backup.Properties.Resources.ide_btn_small_nor;
            }
            catch
            { }
        }
        private void btnSmallMouseOvr(object sender, EventArgs e)
        {
            try
            {
                (sender as Button).Image = global::Backup.Properties.Resources.ide_btn_small_ovr;
            }
            catch
            { }
        }

        /// <summary>
        /// Only closes the help dialog with OK; what gets enabled is left to the caller.
        /// </summary>
        private void btnEnable_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }

        private void txt_BackupsetName_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // KeyData equals Keys.Enter only with no modifier keys, so Shift+Enter does not
                // trigger the save check.
                if (e.KeyData == Keys.Enter)
                {
                    this.btn_Save_Click(null,null);
                }
            }
            catch { }

        }

        private void txt_BackupsetName_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Blocks typing of < > / \ and U+000F. Pasted text does not pass through KeyPress, so
            // btn_Save_Click checks the name again, and there the double quote is also rejected.
            if (e.KeyChar == '<' || e.KeyChar == '>' || e.KeyChar == '/' || e.KeyChar == '\\')
            {
                e.Handled = true;
            }
            if (e.KeyChar == '\u000F')
            {
                e.Handled = true;
            }

        }

        ResourceManager resourceManager = global::Backup.Properties.Resources.ResourceManager;
        #endregion
    }

}
