using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace SearchBarControl
{
    /// <summary>
    /// The search box of the main window: a borderless text box in a rounded frame with a
    /// magnifier. Keys typed in the box are passed on through txt_KeyPress; the text is SearchText.
    /// </summary>
    public class SearchBar : UserControl
    {
        /// <summary>The box the search text is typed into.</summary>
        public TextBox m_RoundTextbox;

        public SearchBar()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint |
                ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
            m_RoundTextbox = new TextBox();
            m_RoundTextbox.BorderStyle = BorderStyle.None;
            m_RoundTextbox.BackColor = SystemColors.Window;
            m_RoundTextbox.KeyPress += (sender, e) => txt_KeyPress?.Invoke(this, e);
            Controls.Add(m_RoundTextbox);
        }

        /// <summary>A key was typed in the search box.</summary>
        public event KeyPressEventHandler txt_KeyPress;

        /// <summary>The text in the search box.</summary>
        public string SearchText
        {
            get { return m_RoundTextbox.Text; }
            set { m_RoundTextbox.Text = value; }
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            int margin = Height / 2;
            m_RoundTextbox.SetBounds(margin, (Height - m_RoundTextbox.Height) / 2, Math.Max(0, Width - margin - Height), m_RoundTextbox.Height);
            base.OnLayout(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            int diameter = Height - 1;
            using (GraphicsPath frame = new GraphicsPath())
            {
                frame.AddArc(0, 0, diameter, diameter, 90, 180);
                frame.AddArc(Width - 1 - diameter, 0, diameter, diameter, 270, 180);
                frame.CloseFigure();
                g.FillPath(SystemBrushes.Window, frame);
                g.DrawPath(SystemPens.ControlDark, frame);
            }
            int size = Height / 3;
            int x = Width - Height + (Height - size) / 2 - 2, y = (Height - size) / 2 - 2;
            using (Pen pen = new Pen(SystemColors.ControlDarkDark, 2))
            {
                g.DrawEllipse(pen, x, y, size, size);
                g.DrawLine(pen, x + size - 1, y + size - 1, x + size + size / 2, y + size + size / 2);
            }
            base.OnPaint(e);
        }
    }
}
