/*
 * Paints a tab strip down the left edge entirely by hand. The constructor turns on owner drawing
 * and user painting. OnPaint fills the background with vertical gradients and then calls
 * DrawTabButton for each tab index. DrawTabButton draws only when called for the selected index:
 * it draws that tab's _sel picture, every other tab's plain picture, and shadow strips beside and
 * under the selected page. The picture set is chosen once per instance, on its first paint, from
 * the number given to SetControlType, so that call must come before the control first paints. The
 * tab rectangles stored while drawing are read back by OnPaint on the next paint and by
 * LastTabBounds.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;


/// <summary>
/// A left-stacked tab control drawn entirely in OnPaint from picture sets chosen by
/// SetControlType. The selected tab uses its _sel picture, with shadows drawn beside and under its
/// page.
/// </summary>
public class TabControlEx : TabControl
{

    #region Members

    /// <summary>
    /// The header width goes into ItemSize.Height and ItemSize.Width is kept, matching the
    /// constructor's new Size(HeaderHeight, HeaderWidth); with tabs on the left, ItemSize is read
    /// with its axes turned. Setting 140 on a default control gives ItemSize 32 by 140.
    /// </summary>
    [DefaultValue(100)]
    public int HeaderWidth
    {
        get
        {
            return _HeaderWidth;
        }
        set
        {
            _HeaderWidth = value;
            // Unlike the color and padding setters, this calls no Invalidate; only ItemSize
            // changes.
            ItemSize = new Size(ItemSize.Width, value);
        }
    }
    /// <summary>
    /// Starts at 100, written directly by the constructor, which then sets ItemSize once itself.
    /// </summary>
    int _HeaderWidth;

    [DefaultValue(32)]
    public int HeaderHeight
    {
        get
        {
            return _HeaderHeight;
        }
        set
        {
            _HeaderHeight = value;
            // The header height goes into ItemSize.Width, the other half of the turned size; from
            // the defaults 32 and 100, setting 40 gives ItemSize 40 by 100.
            ItemSize = new Size(value, ItemSize.Height);
        }
    }
    int _HeaderHeight;

    [DefaultValue(typeof(ContentAlignment), "ContentAlignment.MiddleLeft")]
    public ContentAlignment HeaderAlignment
    {
        get
        {
            return _HeaderAlignment;
        }
        // Any value is stored and the control repaints without an equality check, so assigning the
        // same alignment still queues a repaint.
        set
        {
            _HeaderAlignment = value;
            Invalidate();
        }
    }
    ContentAlignment _HeaderAlignment;

    [DefaultValue(typeof(Padding), "3,3,3,3")]
    public Padding HeaderPadding
    {
        get
        {
            return _HeaderPadding;
        }
        // Padding is a struct, so the stored value is a copy; the setter repaints on every
        // assignment, equal or not.
        set
        {
            _HeaderPadding = value;
            Invalidate();
        }
    }
    private Padding _HeaderPadding;

    [DefaultValue(typeof(Color), "White")]
    public Color HeaderBorderColor
    {
        get
        {
            return _HeaderBorderColor;
        }
        set
        {
            // An equal color returns early, so the cached pen survives and no repaint is queued.
            if (value != _HeaderBorderColor)
            {
                _HeaderBorderColor = value;
                // The old pen is disposed and the field nulled, so the next HeaderPen read builds
                // one from the new color instead of handing out a disposed object.
                if (_HeaderBackPen != null) { _HeaderBackPen.Dispose(); _HeaderBackPen = null; }
                Invalidate();
            }
        }
    }
    Color _HeaderBorderColor;

    [DefaultValue(typeof(Color), "LightBlue")]
    public Color HeaderBackColor
    {
        get
        {
            return _HeaderBackColor;
        }
        set
        {
            if (value != _HeaderBackColor)
            {
                _HeaderBackColor = value;
                // Disposing and nulling lets the HeaderBackBrush getter rebuild the brush from the
                // new color on its next read.
                if (_HeaderBackBrush != null) { _HeaderBackBrush.Dispose(); _HeaderBackBrush = null; }
                Invalidate();
            }
        }
    }
    Color _HeaderBackColor;

    SolidBrush _HeaderBackBrush;
    /// <summary>
    /// Built on first read from the current HeaderBackColor and kept until that color changes; the
    /// same instance is handed out on each read, so a caller must not dispose it.
    /// </summary>
    private SolidBrush HeaderBackBrush
    {
        get
        {
            if (_HeaderBackBrush == null)
            {
                _HeaderBackBrush = new SolidBrush(HeaderBackColor);
            }
            return _HeaderBackBrush;
        }
    }

    Pen _HeaderBackPen;
    /// <summary>
    /// Cached under _HeaderBackPen though it is built from HeaderBorderColor; the HeaderBorderColor
    /// setter is the one that clears it.
    /// </summary>
    private Pen HeaderPen
    {
        get
        {
            if (_HeaderBackPen == null)
            {
                _HeaderBackPen = new Pen(HeaderBorderColor);
            }
            return _HeaderBackPen;
        }
    }

    [DefaultValue(typeof(Color), "Black")]
    public Color HeaderForeColor
    {
        get
        {
            return _HeaderForeColor;
        }
        set
        {
            if (value != _HeaderForeColor)
            {
                _HeaderForeColor = value;
                // Same drop-and-rebuild pattern as the other colors: the next HeaderForeBrush read
                // creates a brush in the new color.
                if (_HeaderForeBrush != null) { _HeaderForeBrush.Dispose(); _HeaderForeBrush = null; }
                Invalidate();
            }
        }
    }
    Color _HeaderForeColor;

    SolidBrush _HeaderForeBrush;
    /// <summary>
    /// Lazily created from HeaderForeColor and reused until that color changes.
    /// </summary>
    private SolidBrush HeaderForeBrush
    {
        get
        {
            if (_HeaderForeBrush == null)
            {
                _HeaderForeBrush = new SolidBrush(HeaderForeColor);
            }
            return _HeaderForeBrush;
        }
    }

    [DefaultValue(typeof(Color), "White")]
    public Color HeaderSelectedBackColor
    {
        get
        {
            return _HeaderSelectedBackColor;
        }
        set
        {
            if (value != _HeaderSelectedBackColor)
            {
                _HeaderSelectedBackColor = value;
                // The selected-back brush is disposed here and rebuilt on its next read.
                if (_HeaderSelectedBackBrush != null) { _HeaderSelectedBackBrush.Dispose(); _HeaderSelectedBackBrush = null; }
                Invalidate();
            }

        }
    }
    Color _HeaderSelectedBackColor;

    SolidBrush _HeaderSelectedBackBrush;
    /// <summary>
    /// Lazily created from HeaderSelectedBackColor and reused until that color changes.
    /// </summary>
    private SolidBrush HeaderSelectedBackBrush
    {
        get
        {
            if (_HeaderSelectedBackBrush == null)
            {
                _HeaderSelectedBackBrush = new SolidBrush(HeaderSelectedBackColor);
            }
            return _HeaderSelectedBackBrush;
        }
    }

    [DefaultValue(typeof(Color), "Black")]
    public Color HeaderSelectedForeColor
    {
        get
        {
            return _HeaderSelectedForeColor;
        }
        set
        {
            if (value != _HeaderSelectedForeColor)
            {
                _HeaderSelectedForeColor = value;
                if (_HeaderSelectedForeBrush != null) { _HeaderSelectedForeBrush.Dispose(); _HeaderSelectedForeBrush = null; }
                Invalidate();
            }

        }
    }
    Color _HeaderSelectedForeColor;

    /// <summary>
    /// Declared as Brush while the getter returns SolidBrush; only SolidBrush instances are ever
    /// stored here, so the cast in the getter returns the cached object.
    /// </summary>
    Brush _HeaderSelectedForeBrush;
    private SolidBrush HeaderSelectedForeBrush
    {
        get
        {
            if (_HeaderSelectedForeBrush == null)
            {
                _HeaderSelectedForeBrush = new SolidBrush(HeaderSelectedForeColor);
            }
            return (SolidBrush)_HeaderSelectedForeBrush;
        }
    }

    /// <summary>
    /// No DefaultValue attribute; the constructor seeds it with the control's Font, and the setter
    /// stores any value, null included, then repaints.
    /// </summary>
    public Font HeaderFont
    {
        get
        {
            return _HeaderFont;
        }
        set
        {
            _HeaderFont = value;
            Invalidate();
        }
    }
    Font _HeaderFont;

    /// <summary>
    /// Keeps its own field instead of passing the value to the base class, so base.BackColor keeps
    /// what it had; only this getter and BackBrush follow the setting. Browsable(true) shows it in
    /// the property grid.
    /// </summary>
    [DefaultValue(typeof(Color), "White")]
    [Browsable(true)]
    public override Color BackColor
    {
        get
        {
            return _BackColor;
        }
        set
        {
            if (_BackColor != value)
            {
                _BackColor = value;

                // Dropping the cached brush makes BackBrush rebuild it in the new color.
                if (_BackBrush != null) { _BackBrush.Dispose(); _BackBrush = null; }
                Invalidate();
            }
        }
    }
    Color _BackColor;

    /// <summary>
    /// Returns the fifth tab's rectangle as last stored by DrawTabButton; it stays an empty
    /// Rectangle until a paint with a selected tab and at least five tabs, and sets with fewer tabs
    /// never fill it.
    /// </summary>
    public Rectangle LastTabBounds
    {
        get
        {
            return Tab5Rect;
        }
    }

    SolidBrush _BackBrush;
    /// <summary>
    /// Built on first read from BackColor and reused until BackColor changes.
    /// </summary>
    private SolidBrush BackBrush
    {
        get
        {
            if (_BackBrush == null)
            {
                _BackBrush = new SolidBrush(BackColor);
            }
            return _BackBrush;
        }
    }

    #endregion

    //For Preferences screen image changes
    private void AssignImagesFromResource(string controlType)
    {
        // The comparison ignores case through ToLower, so "Preferences" from DrawTabButton
        // matches. Each branch assigns only as many tabs as its window uses, and the other
        // Tab fields keep what an earlier call left, or null. Any unlisted string, including
        // "MainGUI", gets the six-tab set in the last branch.
        if (controlType.ToLower() == "preferences")
        {
           
            Tab1 = global::TabControls.Properties.Resources.gen;
            Tab1_sel = global::TabControls.Properties.Resources.gen_sel;
            Tab2 = global::TabControls.Properties.Resources.exl;
            Tab2_sel = global::TabControls.Properties.Resources.exl_sel;
            Tab3 = global::TabControls.Properties.Resources.adv;
            Tab3_sel = global::TabControls.Properties.Resources.adv_sel;
            Tab4 = global::TabControls.Properties.Resources.net;
            Tab4_sel = global::TabControls.Properties.Resources.net_sel;
        }
        else if (controlType.ToLower() == "portabletray")
        {
            
            // Only the first two slots are set; Tab3 to Tab6 keep what they held, null on this
            // instance's first load.
            Tab1 = global::TabControls.Properties.Resources.gen;
            Tab1_sel = global::TabControls.Properties.Resources.gen_sel;
            Tab2 = global::TabControls.Properties.Resources.exl;
            Tab2_sel = global::TabControls.Properties.Resources.exl_sel;
        }
        else if (controlType.ToLower() == "idriveportablemain")
        {
            // Three slots, reached from controlType 5 in DrawTabButton.
            Tab1 = global::TabControls.Properties.Resources.idp_main_bak;
            Tab1_sel = global::TabControls.Properties.Resources.idp_main_bak_sel;
            Tab2 = global::TabControls.Properties.Resources.idp_main_rest;
            Tab2_sel = global::TabControls.Properties.Resources.idp_main_rest_sel;
            Tab3 = global::TabControls.Properties.Resources.idp_main_log;
            Tab3_sel = global::TabControls.Properties.Resources.idp_main_log_sel;
        }
        else if (controlType.ToLower() == "portablemain")
        {
            // Three slots, reached from controlType 3.
            Tab1 = global::TabControls.Properties.Resources.ibp_main_bak;
            Tab1_sel = global::TabControls.Properties.Resources.ibp_main_bak_sel;
            Tab2 = global::TabControls.Properties.Resources.ibp_main_rest;
            Tab2_sel = global::TabControls.Properties.Resources.ibp_main_rest_sel;
            Tab3 = global::TabControls.Properties.Resources.ibp_main_log;
            Tab3_sel = global::TabControls.Properties.Resources.ibp_main_log_sel;
        }
        else if (controlType.ToLower() == "elmera")
        {
            // Five slots, reached from controlType 0 (the constructor's default) and from any
            // number other than 1 to 5.
            Tab1 = global::TabControls.Properties.Resources.bak;
            Tab1_sel = global::TabControls.Properties.Resources.bak_sel;
            Tab2 = global::TabControls.Properties.Resources.rst;
            Tab2_sel = global::TabControls.Properties.Resources.rst_sel;
            Tab3 = global::TabControls.Properties.Resources.sch;
            Tab3_sel = global::TabControls.Properties.Resources.sch_sel;
            Tab4 = global::TabControls.Properties.Resources.log;
            Tab4_sel = global::TabControls.Properties.Resources.log_sel;
            Tab5 = global::TabControls.Properties.Resources.server;
            Tab5_sel = global::TabControls.Properties.Resources.server_sel;
        }
        else
        {
            // Six slots, reached through "MainGUI" from controlType 4, since no branch above tests
            // that string.
            Tab1 = global::TabControls.Properties.Resources.idbak;
            Tab1_sel = global::TabControls.Properties.Resources.idbak_sel;
            Tab2 = global::TabControls.Properties.Resources.idrst;
            Tab2_sel = global::TabControls.Properties.Resources.idrst_sel;
            Tab3 = global::TabControls.Properties.Resources.idsch;
            Tab3_sel = global::TabControls.Properties.Resources.idsch_sel;
            Tab4 = global::TabControls.Properties.Resources.idsync;
            Tab4_sel = global::TabControls.Properties.Resources.idsync_sel;
            Tab5 = global::TabControls.Properties.Resources.idlog;
            Tab5_sel = global::TabControls.Properties.Resources.idlog_sel;
            Tab6 = global::TabControls.Properties.Resources.idserver;
            Tab6_sel = global::TabControls.Properties.Resources.idserver_sel;
        }
        // The three shadow pictures are static and set on every call whatever the type, so each
        // instance's first paint assigns the same resources again before DrawTabButton builds
        // brushes from them.
        shadowLeft = global::TabControls.Properties.Resources.tshadowleft;
        shadowdown = global::TabControls.Properties.Resources.tshadowdown;
        shadowRight = global::TabControls.Properties.Resources.tshadowright;

    }

    public TabControlEx()
    {
        // Fields are written directly rather than through the setters, so no Invalidate or
        // ItemSize change happens one property at a time; ItemSize is set once further down.
        _HeaderWidth = 100;
        _HeaderHeight = 32;
        _HeaderAlignment = ContentAlignment.MiddleLeft;
        _HeaderPadding = new Padding(3);
        // Writing the backing field leaves base.BackColor untouched.
        _BackColor = Color.White;
        _HeaderBorderColor = Color.White;
        // Keeps a reference to the Font object the control has now; a later change of the
        // control's Font does not reach HeaderFont.
        _HeaderFont = this.Font;
        _HeaderForeColor = Color.Black;
        _HeaderBackColor = Color.LightBlue;
        _HeaderSelectedBackColor = Color.White;
        _HeaderSelectedForeColor = Color.Black;

        // 2019 changes for header design
        DrawMode = TabDrawMode.OwnerDrawFixed;
        // Fixed sizing gives every tab the same ItemSize, so GetTabRect returns equal-height
        // slots, which DrawTabButton's shadow height formula counts on when it multiplies the tab
        // height by the index.
        SizeMode = TabSizeMode.Fixed;
        Alignment = TabAlignment.Left;
        // Width takes HeaderHeight and height takes HeaderWidth, giving 32 by 100 with the
        // defaults.
        ItemSize = new Size(HeaderHeight, HeaderWidth);

        //Added for smooth drawing of tab control
        this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
        // With UserPaint on, OnPaint draws the whole control. AllPaintingInWmPaint skips the
        // separate background erase, which together with double buffering keeps the gradient fill
        // from flickering.
        this.SetStyle(ControlStyles.UserPaint, true);
        this.DoubleBuffered = true;
        this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
        // Repaints the whole control on resize; the gradients need this because their rectangles
        // come from Width and Height.
        this.SetStyle(ControlStyles.ResizeRedraw, true);

        //Initially assigning the control type
        this.controlType = 0;
        // 0 means the pictures are not loaded yet; DrawTabButton sets it to 1 before loading them.
        this.onceAssign = 0;

    }
    /// <summary>
    /// Chooses both the picture set and OnPaint's layout branches; 0 until SetControlType is
    /// called.
    /// </summary>
    int controlType;
    int onceAssign;//Made 0 initially

    //Defining static images for Backup tabs, ensures image is loaded only once.
    static Image shadowLeft = null;
    static Image shadowdown = null;
    static Image shadowRight = null;
    /// <summary>
    /// Held by each instance. They stay null until this instance paints for the first time, and
    /// the sets for two or four tabs leave the higher ones untouched.
    /// </summary>
    Image Tab1 = null;
    Image Tab1_sel = null;
    Image Tab2 = null;
    Image Tab2_sel = null;
    Image Tab3 = null;
    Image Tab3_sel = null;
    Image Tab4 = null;
    Image Tab4_sel = null;
    Image Tab5 = null;
    Image Tab5_sel = null;
    Image Tab6 = null;
    Image Tab6_sel = null;

    //Added for backup tab rectangle size
    Rectangle Tab1Rect;
    Rectangle Tab2Rect;
    Rectangle Tab3Rect;
    Rectangle Tab4Rect;
    Rectangle Tab5Rect;
    Rectangle Tab6Rect;

    //Defining static Texturebrush for Backup tabs,used for common tab shadow
    static TextureBrush shadowLeftBrush;
    static TextureBrush shadowDownBrush;
    static TextureBrush shadowRightBrush;


    //Added this method to send the control type eg.Backup/Restore etc...
    public void SetControlType(int nControlType)
    {
        // Stores the number only. OnPaint's gradient and loop branches read it on every paint, but
        // the picture set follows it only if this runs before the first paint, since pictures are
        // loaded once.
        this.controlType = nControlType;
    }

    //Custom paint method to draw the tabs inside preferences page
    protected override void OnPaint(PaintEventArgs e)
    {
        Graphics g = null;
        // Any exception in the rest of this method is caught by the empty handler at its end, so a
        // failed paint keeps whatever was drawn so far and skips base.OnPaint.
        try
        {
            // On the first paint every TabNRect is still empty (Bottom 0), so each height below
            // equals the full Height; later paints use the rectangles stored by DrawTabButton.
            g = e.Graphics;

            //Code to draw image only on tabcontrol background.
            System.Drawing.Drawing2D.LinearGradientBrush SelectedBr;
            System.Drawing.Rectangle MainColorRect;

            // Types 1 and 4 stop at the fourth tab's bottom, type 2 at the second, 3 and 5 at the
            // third, and the rest fill the whole control. Example: Height 400 and Tab3Rect.Bottom
            // 130 give 0,0,Width,270 for type 3.
            if (this.controlType == 1)
            {
                MainColorRect = new Rectangle(0, 0, this.Width, this.Height - Tab4Rect.Bottom);
            }
            else if (this.controlType == 2)
            {
                MainColorRect = new Rectangle(0, 0, this.Width, this.Height - Tab2Rect.Bottom);
            }
            else if (this.controlType == 3 || this.controlType == 5)
            {
                MainColorRect = new Rectangle(0, 0, this.Width, this.Height - Tab3Rect.Bottom);
            }
            else if (this.controlType == 4)
            {
                MainColorRect = new Rectangle(0, 0, this.Width, this.Height - Tab4Rect.Bottom);
            }
            else
            {
                MainColorRect = new Rectangle(0, 0, this.Width, this.Height);
            }
            // LinearGradientBrush throws on a rectangle with zero width or height, which a control
            // that is not yet sized can produce, so the fill is skipped then.
            if (MainColorRect.Width > 0 && MainColorRect.Height > 0)
            {
                // Vertical blend from alpha 100 at the top to alpha 255 at the bottom.
                SelectedBr = new System.Drawing.Drawing2D.LinearGradientBrush(
                                                                    MainColorRect,
                                                                    Color.FromArgb(100, 228, 238, 246),
                                                                    Color.FromArgb(255, 211, 227, 238),
                                                                    System.Drawing.Drawing2D.LinearGradientMode.Vertical);

                g.FillRectangle(SelectedBr, MainColorRect);
            }
            System.Drawing.Rectangle HorizontalClRect;
            // Starts one pixel above the last tab's stored bottom and reaches ten pixels past the
            // control's bottom. Example: Height 400 and Tab3Rect.Bottom 130 give y 129 and height
            // 280, ending at 409. The default branch uses Tab5Rect, which stays empty for sets
            // with fewer than five tabs, giving y -1.
            if (this.controlType == 1)
            {
                HorizontalClRect = new Rectangle(0, Tab4Rect.Bottom - 1, this.Width, this.Height - Tab4Rect.Bottom + 10);
            }
            else if (this.controlType == 2)
            {
                HorizontalClRect = new Rectangle(0, Tab2Rect.Bottom - 1, this.Width, this.Height - Tab2Rect.Bottom + 10);
            }
            else if (this.controlType == 3 || this.controlType == 5)
            {
                HorizontalClRect = new Rectangle(0, Tab3Rect.Bottom - 1, this.Width, this.Height - Tab3Rect.Bottom + 10);
            }
            else if (this.controlType == 4)
            {
                HorizontalClRect = new Rectangle(0, Tab4Rect.Bottom - 1, this.Width, this.Height - Tab4Rect.Bottom + 10);
            }
            else
            {
                HorizontalClRect = new Rectangle(0, Tab5Rect.Bottom - 1, this.Width, this.Height - Tab5Rect.Bottom + 10);
            }

            // Guarded for the same reason as the first fill; with the +10, the height is zero only
            // when the tab bottom lies ten pixels below the control.
            if (HorizontalClRect.Height != 0 && HorizontalClRect.Width != 0)
            {
                if (this.controlType == 1)
                {
                    SelectedBr = new System.Drawing.Drawing2D.LinearGradientBrush(
                                                           HorizontalClRect,
                                                           Color.FromArgb(255, 227, 237, 244),
                                                           Color.FromArgb(255, 211, 227, 238),
                                                           System.Drawing.Drawing2D.LinearGradientMode.Vertical);
                }
                else if (this.controlType == 2)
                {
                    // A three-argument FromArgb is opaque, so types 2, 3 and 5 start from a fully
                    // opaque top color.
                    SelectedBr = new System.Drawing.Drawing2D.LinearGradientBrush(
                                                              HorizontalClRect,
                                                              Color.FromArgb(238, 244, 249),
                                                              Color.FromArgb(255, 211, 227, 238),
                                                              System.Drawing.Drawing2D.LinearGradientMode.Vertical);
                }
                else if (this.controlType == 3 || this.controlType == 5)
                {
                    SelectedBr = new System.Drawing.Drawing2D.LinearGradientBrush(
                                                              HorizontalClRect,
                                                              Color.FromArgb(231, 240, 246),
                                                              Color.FromArgb(255, 211, 227, 238),
                                                              System.Drawing.Drawing2D.LinearGradientMode.Vertical);
                }
                else if (this.controlType == 4)
                {
                    SelectedBr = new System.Drawing.Drawing2D.LinearGradientBrush(
                                                               HorizontalClRect,
                                                               Color.FromArgb(255, 227, 237, 244),
                                                               Color.FromArgb(255, 211, 227, 238),
                                                               System.Drawing.Drawing2D.LinearGradientMode.Vertical);
                }
                else
                {
                    SelectedBr = new System.Drawing.Drawing2D.LinearGradientBrush(
                                                               HorizontalClRect,
                                                               Color.FromArgb(255, 227, 237, 244),
                                                               Color.FromArgb(255, 211, 227, 238),
                                                               System.Drawing.Drawing2D.LinearGradientMode.Vertical);
                }
                g.FillRectangle(SelectedBr, HorizontalClRect);
            }




            // DrawTabButton draws the whole strip only when called with the selected index, so
            // only one iteration paints tabs and the rest only compute GetTabRect.
            for (int i = 0; i <= TabCount - 1; i++)
            {
                //To avoid empty tab paint in CDP Login tab control
                if ((this.controlType == 2 && i == 2) || (this.controlType == 3 && i == 3))
                {
                    break;//Exit from loop.
                }

                DrawTabButton(g, i);

            }

            //Call base method.
            base.OnPaint(e);
        }
        catch (Exception)
        {

        }
    }

    //Added for new UI design
    private void DrawTabButton(Graphics g, int TabPageIndex)
    {
        // Only TabRect is used on every call; the numbered rectangles are filled just for the tabs
        // a branch redraws.
        Rectangle TabRect = default(Rectangle);
        Rectangle TabRect1 = default(Rectangle);
        Rectangle TabRect2 = default(Rectangle);
        Rectangle TabRect3 = default(Rectangle);
        Rectangle TabRect4 = default(Rectangle);
        Rectangle TabRect5 = default(Rectangle);
        Rectangle TabRect6 = default(Rectangle);
        // GetTabRect throws for an index outside the tab collection; OnPaint passes only indexes
        // below TabCount.
        TabRect = GetTabRect(TabPageIndex);
        // Can be null when nothing is selected, but it is read only inside the SelectedIndex
        // match, when a page is selected.
        TabPage SelectedPage = SelectedTab;

        try
        {
            // Tab pictures and this flag belong to one instance, so each control loads its own
            // set on its own first paint. The shadow pictures and brushes are static and the
            // same for every type.
            if (onceAssign == 0)
            {
                // The flag is set before loading, so if loading throws, later paints do not try
                // again.
                onceAssign = 1;
                // Type 4 passes "MainGUI", which no branch of AssignImagesFromResource names, so
                // it gets the six-tab set; 0 and unknown types get the five-tab set.
                if (this.controlType == 1)//=Preferences form
                {
                    AssignImagesFromResource("Preferences");
                }
                else if (this.controlType == 2)//=CDPPortableTray form
                {
                    AssignImagesFromResource("portabletray");
                }
                else if (this.controlType == 3)//=CDPPortableMain form
                {
                    AssignImagesFromResource("portablemain");
                }
                else if (this.controlType == 4)//=Main GUI of LocalBackup module
                {
                    AssignImagesFromResource("MainGUI");
                }
                else if (this.controlType == 5)//=Main GUI of the portable edition
                {
                    AssignImagesFromResource("idriveportablemain");
                }
                else
                {
                    AssignImagesFromResource("elmera");
                }





                // Tiling repeats each shadow picture across whatever rectangle is filled; these
                // replace the static brushes on each instance's first paint.
                shadowLeftBrush = new TextureBrush(shadowLeft, System.Drawing.Drawing2D.WrapMode.Tile);
                shadowDownBrush = new TextureBrush(shadowdown, System.Drawing.Drawing2D.WrapMode.Tile);
                shadowRightBrush = new TextureBrush(shadowRight, System.Drawing.Drawing2D.WrapMode.Tile);

            }



            // Every other index returns without drawing, so the whole strip is drawn in this one
            // call.
            if (SelectedIndex == TabPageIndex)
            {
                // The strip runs down from the selected tab's bottom along its right edge, as wide
                // as the shadow picture, and shortens by one tab height per index. Example: page
                // height 300, tab height 32, index 2 gives 300 - 64 - 51 = 185.
                Rectangle LeftRect = new Rectangle(TabRect.Right - 1, TabRect.Bottom, shadowLeft.Width, SelectedPage.Bounds.Height - TabRect.Height * TabPageIndex - 51);
                // A two-pixel strip just below the selected page, as wide as the page.
                Rectangle DownRect = new Rectangle(SelectedPage.Bounds.Left, SelectedPage.Bottom, SelectedPage.Bounds.Width, 2);
                // A one-pixel column at the page's right edge, starting five pixels above the page
                // top.
                Rectangle RightSpace = new Rectangle(SelectedPage.Bounds.Right, SelectedPage.Bounds.Top - 5, 1, SelectedPage.Bounds.Height);

                //Changed for preferences UI
                if ((this.controlType == 1) || (this.controlType == 2))
                {
                    // Types 1 and 2 subtract 42 instead of 51, making the strip nine pixels
                    // longer: 194 in the example above.
                    LeftRect = new Rectangle(TabRect.Right - 1, TabRect.Bottom, shadowLeft.Width, SelectedPage.Bounds.Height - TabRect.Height * TabPageIndex - 42);
                }


                //Shadow Bottom
                g.FillRectangle(shadowLeftBrush, LeftRect);
                //probable common tab shadow bottom
                g.FillRectangle(new SolidBrush(Color.LightGray), DownRect);
                //probable common tab shadow right
                g.FillRectangle(new SolidBrush(Color.LightGray), RightSpace);
                //END-Shadow

                //Added for new Tabcontrol UI

                int intTabCount = this.TabCount;

                // Each branch draws the selected index's _sel picture, then every other existing
                // tab's plain picture, and stores each drawn rectangle in its TabNRect field for
                // OnPaint. Each rectangle widens the tab to the left and right; its height is the
                // picture's own height, not the tab's.
                if (TabPageIndex == 0)
                {

                    // Example: a tab at 2,2 sized 100 by 32 with a 36-pixel-high picture gives
                    // 1,2,103,36.
                    Tab1Rect = new Rectangle(TabRect.Left - 1, TabRect.Top, TabRect.Width + 3, Tab1_sel.Height);
                    g.DrawImage(Tab1_sel, Tab1Rect);
                    //Draw Tab 2

                    if (intTabCount >= 2)
                    {
                        // Each further tab is drawn only if it exists. Reading Height on a picture
                        // slot the loaded set left null throws, and the catch at the end of this
                        // method stops the remaining drawing.
                        TabRect1 = GetTabRect(1);
                        Tab2Rect = new Rectangle(TabRect1.Left - 1, TabRect1.Top, TabRect1.Width + 3, Tab2.Height);
                        g.DrawImage(Tab2, Tab2Rect);
                    }
                    //Draw Tab 3
                    if (intTabCount >= 3)
                    {
                        TabRect2 = GetTabRect(2);
                        Tab3Rect = new Rectangle(TabRect2.Left - 1, TabRect2.Top, TabRect2.Width + 3, Tab3.Height);
                        g.DrawImage(Tab3, Tab3Rect);
                    }
                    //Draw Tab4
                    if (intTabCount >= 4)
                    {
                        TabRect3 = GetTabRect(3);
                        Tab4Rect = new Rectangle(TabRect3.Left - 1, TabRect3.Top, TabRect3.Width + 3, Tab4.Height);
                        g.DrawImage(Tab4, Tab4Rect);
                    }
                    //Draw Tab5
                    if (intTabCount >= 5)
                    {
                        TabRect4 = GetTabRect(4);
                        // Tabs five and six use a wider overhang here: two pixels to the left and
                        // four pixels wider.
                        Tab5Rect = new Rectangle(TabRect4.Left - 2, TabRect4.Top, TabRect4.Width + 4, Tab5.Height);
                        g.DrawImage(Tab5, Tab5Rect);
                    }
                    //Draw Tab6
                    if (intTabCount >= 6)
                    {
                        TabRect5 = GetTabRect(5);
                        Tab6Rect = new Rectangle(TabRect5.Left - 2, TabRect5.Top, TabRect5.Width + 4, Tab6.Height);
                        g.DrawImage(Tab6, Tab6Rect);
                    }

                }
                else if (TabPageIndex == 1)
                {
                    // Index 1 can match SelectedIndex only when there are at least two tabs, so
                    // this check always passes when reached.
                    if (intTabCount >= 2)
                    {
                        Tab2Rect = new Rectangle(TabRect.Left - 1, TabRect.Top, TabRect.Width + 3, Tab2_sel.Height);
                        g.DrawImage(Tab2_sel, Tab2Rect);
                    }
                    //Draw Tab 1
                    TabRect6 = GetTabRect(0);
                    // Tab one is drawn from index 0's own rectangle, not from TabRect, which here
                    // belongs to the selected tab.
                    Tab1Rect = new Rectangle(TabRect6.Left - 1, TabRect6.Top, TabRect6.Width + 3, Tab1.Height);
                    g.DrawImage(Tab1, Tab1Rect);

                    //Draw Tab 3
                    if (intTabCount >= 3)
                    {
                        TabRect2 = GetTabRect(2);
                        Tab3Rect = new Rectangle(TabRect2.Left - 1, TabRect2.Top, TabRect2.Width + 3, Tab3.Height);
                        g.DrawImage(Tab3, Tab3Rect);
                    }
                    //Draw Tab4
                    if (intTabCount >= 4)
                    {
                        TabRect3 = GetTabRect(3);
                        Tab4Rect = new Rectangle(TabRect3.Left - 1, TabRect3.Top, TabRect3.Width + 3, Tab4.Height);
                        g.DrawImage(Tab4, Tab4Rect);
                    }
                    //Draw Tab5
                    if (intTabCount >= 5)
                    {
                        TabRect4 = GetTabRect(4);
                        Tab5Rect = new Rectangle(TabRect4.Left - 2, TabRect4.Top, TabRect4.Width + 4, Tab5.Height);
                        g.DrawImage(Tab5, Tab5Rect);
                    }
                    //Draw Tab6
                    if (intTabCount >= 6)
                    {
                        TabRect5 = GetTabRect(5);
                        Tab6Rect = new Rectangle(TabRect5.Left - 2, TabRect5.Top, TabRect5.Width + 4, Tab6.Height);
                        g.DrawImage(Tab6, Tab6Rect);
                    }
                }
                else if (TabPageIndex == 2)
                {
                    // As in the other branches, the selected index's own _sel picture is drawn
                    // first, then the plain pictures of the tabs before and after it.
                    if (intTabCount >= 3)
                    {
                        Tab3Rect = new Rectangle(TabRect.Left - 1, TabRect.Top, TabRect.Width + 3, Tab3_sel.Height);
                        g.DrawImage(Tab3_sel, Tab3Rect);
                    }
                    //Draw Tab 1
                    TabRect6 = GetTabRect(0);
                    Tab1Rect = new Rectangle(TabRect6.Left - 1, TabRect6.Top, TabRect6.Width + 3, Tab1.Height);
                    g.DrawImage(Tab1, Tab1Rect);

                    //Draw Tab 2
                    if (intTabCount >= 2)
                    {
                        TabRect1 = GetTabRect(1);
                        Tab2Rect = new Rectangle(TabRect1.Left - 1, TabRect1.Top, TabRect1.Width + 3, Tab2.Height);
                        g.DrawImage(Tab2, Tab2Rect);
                    }
                    //Draw Tab 4
                    if (intTabCount >= 4)
                    {
                        TabRect3 = GetTabRect(3);
                        Tab4Rect = new Rectangle(TabRect3.Left - 1, TabRect3.Top, TabRect3.Width + 3, Tab4.Height);
                        g.DrawImage(Tab4, Tab4Rect);
                    }
                    //Draw Tab 5
                    if (intTabCount >= 5)
                    {
                        TabRect4 = GetTabRect(4);
                        Tab5Rect = new Rectangle(TabRect4.Left - 2, TabRect4.Top, TabRect4.Width + 4, Tab5.Height);
                        g.DrawImage(Tab5, Tab5Rect);
                    }

                    // Tab six is drawn with the wider two-pixel overhang in this branch.
                    if (intTabCount >= 6)
                    {
                        TabRect5 = GetTabRect(5);
                        Tab6Rect = new Rectangle(TabRect5.Left - 2, TabRect5.Top, TabRect5.Width + 4, Tab6.Height);
                        g.DrawImage(Tab6, Tab6Rect);
                    }
                }
                else if (TabPageIndex == 3)
                {
                    if (intTabCount >= 4)
                    {
                        Tab4Rect = new Rectangle(TabRect.Left - 1, TabRect.Top, TabRect.Width + 3, Tab4_sel.Height);
                        g.DrawImage(Tab4_sel, Tab4Rect);
                    }
                    //Draw Tab 1
                    TabRect6 = GetTabRect(0);
                    Tab1Rect = new Rectangle(TabRect6.Left - 1, TabRect6.Top, TabRect6.Width + 3, Tab1.Height);
                    g.DrawImage(Tab1, Tab1Rect);

                    //Draw Tab 2
                    if (intTabCount >= 2)
                    {
                        TabRect1 = GetTabRect(1);
                        Tab2Rect = new Rectangle(TabRect1.Left - 1, TabRect1.Top, TabRect1.Width + 3, Tab2.Height);
                        g.DrawImage(Tab2, Tab2Rect);
                    }
                    //Draw Tab3
                    if (intTabCount >= 3)
                    {
                        TabRect2 = GetTabRect(2);
                        Tab3Rect = new Rectangle(TabRect2.Left - 1, TabRect2.Top, TabRect2.Width + 3, Tab3.Height);
                        g.DrawImage(Tab3, Tab3Rect);
                    }
                    //Draw Tab5
                    if (intTabCount >= 5)
                    {
                        TabRect4 = GetTabRect(4);
                        Tab5Rect = new Rectangle(TabRect4.Left - 2, TabRect4.Top, TabRect4.Width + 4, Tab5.Height);
                        g.DrawImage(Tab5, Tab5Rect);
                    }
                    //Draw Tab6
                    if (intTabCount >= 6)
                    {
                        TabRect5 = GetTabRect(5);
                        Tab6Rect = new Rectangle(TabRect5.Left - 2, TabRect5.Top, TabRect5.Width + 4, Tab6.Height);
                        g.DrawImage(Tab6, Tab6Rect);
                    }
                }
                else if (TabPageIndex == 4)
                {
                    if (intTabCount >= 5)
                    {
                        // The selected fifth tab uses the two-pixel overhang, matching how tab
                        // five is drawn when another tab is selected.
                        Tab5Rect = new Rectangle(TabRect.Left - 2, TabRect.Top, TabRect.Width + 4, Tab5_sel.Height);
                        g.DrawImage(Tab5_sel, Tab5Rect);
                    }
                    //Draw Tab 1
                    TabRect6 = GetTabRect(0);
                    Tab1Rect = new Rectangle(TabRect6.Left - 1, TabRect6.Top, TabRect6.Width + 3, Tab1.Height);
                    g.DrawImage(Tab1, Tab1Rect);

                    //Draw Tab 2
                    if (intTabCount >= 2)
                    {
                        TabRect1 = GetTabRect(1);
                        Tab2Rect = new Rectangle(TabRect1.Left - 1, TabRect1.Top, TabRect1.Width + 3, Tab2.Height);
                        g.DrawImage(Tab2, Tab2Rect);
                    }
                    //Draw Tab3
                    if (intTabCount >= 3)
                    {
                        TabRect2 = GetTabRect(2);
                        Tab3Rect = new Rectangle(TabRect2.Left - 1, TabRect2.Top, TabRect2.Width + 3, Tab3.Height);
                        g.DrawImage(Tab3, Tab3Rect);
                    }
                    //Draw Tab4
                    if (intTabCount >= 4)
                    {
                        TabRect3 = GetTabRect(3);
                        Tab4Rect = new Rectangle(TabRect3.Left - 1, TabRect3.Top, TabRect3.Width + 3, Tab4.Height);
                        g.DrawImage(Tab4, Tab4Rect);
                    }
                    //Draw Tab6
                    if (intTabCount >= 6)
                    {
                        // In this branch tab six is drawn with a one-pixel left shift and a width
                        // three pixels larger.
                        TabRect5 = GetTabRect(5);
                        Tab6Rect = new Rectangle(TabRect5.Left - 1, TabRect5.Top, TabRect5.Width + 3, Tab6.Height);
                        g.DrawImage(Tab6, Tab6Rect);
                    }
                }
                else if (TabPageIndex == 5)
                {
                    // Index 5 exists only with six tabs, and only the last set in
                    // AssignImagesFromResource fills Tab6.
                    if (intTabCount >= 6)
                    {
                        Tab6Rect = new Rectangle(TabRect.Left - 2, TabRect.Top, TabRect.Width + 4, Tab6_sel.Height);
                        g.DrawImage(Tab6_sel, Tab6Rect);
                    }
                    //Draw Tab 1
                    TabRect6 = GetTabRect(0);
                    Tab1Rect = new Rectangle(TabRect6.Left - 1, TabRect6.Top, TabRect6.Width + 3, Tab1.Height);
                    g.DrawImage(Tab1, Tab1Rect);

                    //Draw Tab 2
                    if (intTabCount >= 2)
                    {
                        TabRect1 = GetTabRect(1);
                        Tab2Rect = new Rectangle(TabRect1.Left - 1, TabRect1.Top, TabRect1.Width + 3, Tab2.Height);
                        g.DrawImage(Tab2, Tab2Rect);
                    }
                    //Draw Tab3
                    if (intTabCount >= 3)
                    {
                        TabRect2 = GetTabRect(2);
                        Tab3Rect = new Rectangle(TabRect2.Left - 1, TabRect2.Top, TabRect2.Width + 3, Tab3.Height);
                        g.DrawImage(Tab3, Tab3Rect);
                    }
                    //Draw Tab4
                    if (intTabCount >= 4)
                    {
                        TabRect3 = GetTabRect(3);
                        Tab4Rect = new Rectangle(TabRect3.Left - 1, TabRect3.Top, TabRect3.Width + 3, Tab4.Height);
                        g.DrawImage(Tab4, Tab4Rect);
                    }
                    //Draw Tab5
                    if (intTabCount >= 5)
                    {
                        TabRect4 = GetTabRect(4);
                        // In this branch tab five is drawn with a one-pixel left shift and a width
                        // three pixels larger.
                        Tab5Rect = new Rectangle(TabRect4.Left - 1, TabRect4.Top, TabRect4.Width + 3, Tab5.Height);
                        g.DrawImage(Tab5, Tab5Rect);
                    }
                }



            }
        }
        catch (Exception)
        {

        }

    }
}
