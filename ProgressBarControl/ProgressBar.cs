using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ProgressBarControl
{
    /// <summary>
    /// A drawn progress bar for the quota, backup and restore progress: the filled part shows
    /// Value percent in a gradient from StartColor, to red at the end of the bar when RedEnd is
    /// set, and ProgressText is written over it at ProgressTextLocation.
    /// </summary>
    public class ProgressBar : Control
    {
        private int _value;
        private string _progressText = string.Empty;
        private Point _progressTextLocation;
        private bool _redEnd;
        private Color _startColor = SystemColors.Highlight;

        public ProgressBar()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint |
                ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
        }

        /// <summary>The percentage filled, 0 to 100; other values throw.</summary>
        public int Value
        {
            get { return _value; }
            set
            {
                if (value < 0 || value > 100)
                    throw new ArgumentOutOfRangeException("value", value, "Value must be between 0 and 100.");
                _value = value;
                Invalidate();
            }
        }

        /// <summary>The text written over the bar.</summary>
        public string ProgressText
        {
            get { return _progressText; }
            set
            {
                _progressText = value ?? string.Empty;
                Invalidate();
            }
        }

        /// <summary>Where the text starts, from the bar's top left corner.</summary>
        public Point ProgressTextLocation
        {
            get { return _progressTextLocation; }
            set
            {
                _progressTextLocation = value;
                Invalidate();
            }
        }

        /// <summary>The fill turns red towards the end of the bar, so a nearly full bar ends in red.</summary>
        public bool RedEnd
        {
            get { return _redEnd; }
            set
            {
                _redEnd = value;
                Invalidate();
            }
        }

        /// <summary>The colour at the start of the fill.</summary>
        public Color StartColor
        {
            get { return _startColor; }
            set
            {
                _startColor = value;
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Rectangle bar = new Rectangle(0, 0, Width - 1, Height - 1);
            e.Graphics.FillRectangle(SystemBrushes.Window, bar);
            int filled = bar.Width * _value / 100;
            if (filled > 0)
            {
                Color endColor = _redEnd ? Color.Red : _startColor;
                using (LinearGradientBrush brush = new LinearGradientBrush(new Rectangle(0, 0, Math.Max(1, bar.Width), Height), _startColor, endColor, LinearGradientMode.Horizontal))
                    e.Graphics.FillRectangle(brush, 1, 1, filled - 1, bar.Height - 1);
            }
            e.Graphics.DrawRectangle(SystemPens.ControlDark, bar);
            TextRenderer.DrawText(e.Graphics, _progressText, Font, _progressTextLocation, ForeColor, TextFormatFlags.NoPrefix);
            base.OnPaint(e);
        }
    }
}
