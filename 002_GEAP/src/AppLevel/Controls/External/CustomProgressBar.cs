/*
 * A hand-painted progress bar. Value is clamped to 0–100, and the filled width is that percentage
 * of the bar. A timer moves a glow position along the bar and repaints; it runs only while the
 * control is visible and either Animate is on or the style is Marquee. In Marquee style, that same
 * moving position becomes the filled block itself. OnPaint layers the background gradient, the
 * fill, block gaps, the glow, the bottom shadow, the border and the optional percentage text.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace GEAP.Controls.External
{
    /// <summary>
    /// A drawn progress bar (0 to 100) with a gradient fill, an optional moving glow and the percentage as text.
    /// </summary>
    public class CustomProgressBar : Control
    {
        private const int BlockWidth = 8;

        private readonly Timer _timer;
        private int _value;
        private int _glowPosition;
        private bool _animate;
        private ProgressBarStyle _style = ProgressBarStyle.Blocks;

        public CustomProgressBar()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint
                     | ControlStyles.ResizeRedraw, true);
            // At every 40 ms tick the glow moves 4 pixels. It wraps at Width + GlowWidth, so it
            // enters from beyond the left edge and leaves fully past the right one; for example,
            // with Width 200, GlowWidth is 40 and the position cycles over 0–239. Math.Max guards
            // against a zero divisor.
            _timer = new Timer { Interval = 40 };
            _timer.Tick += (s, e) =>
            {
                _glowPosition = (_glowPosition + 4) % Math.Max(1, Width + GlowWidth);
                Invalidate();
            };
        }

        /// <summary>The progress, from 0 to 100.</summary>
        [DefaultValue(0)]
        public int Value
        {
            get => _value;
            set
            {
                // Out-of-range values are clamped rather than rejected, and an unchanged value
                // does not repaint.
                value = Math.Max(0, Math.Min(100, value));
                if (_value == value) return;
                _value = value;
                Invalidate();
            }
        }

        /// <summary>Moves a glow over the bar (and the block of a marquee bar).</summary>
        [DefaultValue(false)]
        public bool Animate
        {
            get => _animate;
            set
            {
                _animate = value;
                updateTimer();
            }
        }

        [DefaultValue(ProgressBarStyle.Blocks)]
        public ProgressBarStyle Style
        {
            get => _style;
            set
            {
                _style = value;
                updateTimer();
                Invalidate();
            }
        }

        [DefaultValue(false)]
        public bool ShowPercentage { get; set; }

        /// <summary>Colour of the filled part at its left end...</summary>
        public Color StartingColor { get; set; } = Color.Blue;

        /// <summary>...and at its right end.</summary>
        public Color HighlightColor { get; set; } = Color.DodgerBlue;

        /// <summary>Colour of the moving glow.</summary>
        public Color GlowColor { get; set; } = Color.DeepSkyBlue;

        /// <summary>Colour the empty part fades to at its top.</summary>
        public Color BackGlowColor { get; set; } = Color.DeepSkyBlue;

        /// <summary>Colour of the shadow along the bottom edge.</summary>
        public Color BackShadowsColor { get; set; } = Color.Black;

        public Color BorderColor { get; set; } = Color.White;

        /// <summary>
        /// The glow is a fifth of the bar's width, but never narrower than 20 pixels.
        /// </summary>
        private int GlowWidth => Math.Max(20, Width / 5);

        protected override void Dispose(bool disposing)
        {
            // The timer is disposed with the control so its ticks stop invalidating a disposed
            // control.
            if (disposing) _timer.Dispose();
            base.Dispose(disposing);
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            updateTimer();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            var g = e.Graphics;
            // One pixel is taken off each side so that DrawRectangle, whose size is inclusive,
            // draws the border inside the client area. Below 2 pixels wide or high nothing is
            // painted.
            var bounds = new Rectangle(0, 0, Width - 1, Height - 1);
            if (bounds.Width <= 1 || bounds.Height <= 1) return;

            using (var back = new LinearGradientBrush(bounds, Color.FromArgb(60, BackGlowColor), BackColor, LinearGradientMode.Vertical))
                g.FillRectangle(back, bounds);

            // In Marquee style the fill is the moving block at the glow position. Otherwise it is
            // the percentage of the inner width; for example, a control 201 pixels wide has an
            // inner width of 200, so Value 37 fills 74 pixels. Intersecting with the bounds trims
            // a block that runs over either edge.
            var fill = Style == ProgressBarStyle.Marquee
                ? new Rectangle(_glowPosition - GlowWidth, 0, GlowWidth, Height)
                : new Rectangle(0, 0, bounds.Width * _value / 100, Height);
            fill.Intersect(bounds);
            if (fill.Width > 0)
            {
                // The gradient spans the whole bar rather than just the fill, so each pixel keeps
                // its colour as the progress grows.
                using (var brush = new LinearGradientBrush(new Rectangle(0, 0, Math.Max(1, bounds.Width), Height), StartingColor, HighlightColor,
                                                           LinearGradientMode.Horizontal))
                    g.FillRectangle(brush, fill);

                if (Style == ProgressBarStyle.Blocks)
                {
                    // Translucent vertical lines every 8 pixels, drawn only up to the fill's right
                    // edge, split the fill into blocks.
                    using (var gap = new Pen(Color.FromArgb(90, BackColor)))
                        for (int x = BlockWidth; x < fill.Right; x += BlockWidth)
                            g.DrawLine(gap, x, 1, x, Height - 2);
                }

                if (Animate && Style != ProgressBarStyle.Marquee)
                {
                    // The glow moves across the whole bar but is painted only where it overlaps
                    // the filled part.
                    var glow = new Rectangle(_glowPosition - GlowWidth, 0, GlowWidth, Height);
                    var clip = Rectangle.Intersect(glow, fill);
                    if (clip.Width > 0)
                    {
                        using (var path = new GraphicsPath())
                        {
                            path.AddRectangle(glow);
                            using (var glowBrush = new PathGradientBrush(path)
                                   { CenterColor = Color.FromArgb(150, GlowColor), SurroundColors = new[] { Color.FromArgb(0, GlowColor) } })
                                g.FillRectangle(glowBrush, clip);
                        }
                    }
                }
            }

            using (var shadow = new Pen(Color.FromArgb(70, BackShadowsColor)))
                g.DrawLine(shadow, 1, bounds.Bottom - 1, bounds.Right - 1, bounds.Bottom - 1);
            using (var border = new Pen(BorderColor))
                g.DrawRectangle(border, bounds);

            // The percentage is not drawn in Marquee style, where Value does not set the fill.
            if (ShowPercentage && Style != ProgressBarStyle.Marquee)
                TextRenderer.DrawText(g, _value + "%", Font, ClientRectangle, ForeColor,
                                      TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }

        /// <summary>
        /// Called whenever visibility, Animate or Style changes, so the timer never runs while the
        /// bar is hidden or static.
        /// </summary>
        private void updateTimer() => _timer.Enabled = Visible && (_animate || _style == ProgressBarStyle.Marquee);
    }
}
