/*
 * Hosts an abstract chart as a user control. A panel holds a picture-box area that keeps named
 * image buffers, each with a back image, a front image, a pixel-to-row PointMap and its data
 * source. Callers register buffers with AddBuffer, pick one with SetCurrentBuffer, and call
 * UpdateChart to redraw every front image through the subclass's OnPlotFrontBuffer. Painting
 * layers the current back and front images, then the axis labels, then any drag rectangle. Mouse
 * moves look rows up in the current map for the tooltip, and a finished drag turns its rectangle
 * into row indices raised through PointsSelectionChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using GEAP.Charts;
using RalvoNor.Extensions.Drawing;
using RalvoNor.Extensions.Math;
using static GEAP.Charts.PlotMethods;

namespace DataTables.Charts
{
    internal abstract partial class ChartBase : UserControl
    {
        /// <summary>
        /// Drawing surface owned by one ChartBase. Plotting, tooltip formatting and selection
        /// events are all handed back to that parent.
        /// </summary>
        sealed class ChartBoxArea : PictureBox
        {
            #region Parâmetros

            /// <summary>
            /// Registered buffers keyed by their ID. The first buffer added under an ID is the one
            /// kept.
            /// </summary>
            Dictionary<string, ImageBuffer> _buffers;
            /// <summary>
            /// Buffer shown on paint and used for tooltip and selection lookups. When it is null,
            /// no buffer images are drawn and mouse lookups are skipped.
            /// </summary>
            ImageBuffer _currentBuffer;
            /// <summary>
            /// Last pointer position the tooltip was computed for, so repeated hover and move
            /// events at the same pixel do nothing.
            /// </summary>
            Point _currMousePointPos = Point.Empty;

            /// <summary>
            /// True from a mouse-down inside the client area until the next mouse-up. It drives
            /// drag-rectangle drawing and selection.
            /// </summary>
            bool _isMouseDown;

            ChartBase _parent;

            /// <summary>
            /// Area invalidated on the previous drag move, so the old outline gets repainted away
            /// on the next move.
            /// </summary>
            Rectangle _previousRectangle = Rectangle.Empty;

            /// <summary>
            /// Fixed corner of the drag rectangle, set on mouse-down.
            /// </summary>
            Point _startMouseSelectionPos = Point.Empty;

            /// <summary>
            /// Smoothing and text hint are read once from settings at construction and applied on
            /// every paint.
            /// </summary>
            readonly System.Drawing.Drawing2D.SmoothingMode _smoothMode;

            readonly TextRenderingHint _textHintMode;

            #endregion Parâmetros

            public ChartBoxArea(ChartBase parent)
            {
                DoubleBuffered = true;
                SetStyle(
                    ControlStyles.ResizeRedraw | ControlStyles.Selectable | ControlStyles.AllPaintingInWmPaint |
                    ControlStyles.OptimizedDoubleBuffer, true);
                // Stored setting values are clamped before casting, so the result is always in
                // 0..4. For example, 9 becomes 4 and -1 becomes 0. The text hint below is clamped
                // to 0..5 in the same way.
                this._smoothMode = (System.Drawing.Drawing2D.SmoothingMode)RalvoNor.Extensions.Math.MathHelper.Clamp<int>(GEAP.Properties.Settings.Default.GraphicsSmoothingMode, 0, 4);
                this._textHintMode = (TextRenderingHint)RalvoNor.Extensions.Math.MathHelper.Clamp<int>(GEAP.Properties.Settings.Default.GraphicsTextRenderingHint, 0, 5);
                _buffers = new Dictionary<string, ImageBuffer>();
                _parent = parent;
                BackColor = Color.White;
            }

            private ChartBoxArea()
            {
            }

            [Browsable(false)]
            public override Image BackgroundImage => base.BackgroundImage;

            [Browsable(false)]
            public override ImageLayout BackgroundImageLayout => base.BackgroundImageLayout;

            public bool IsBufferEmpty => _currentBuffer == null;

            /// <summary>
            /// A buffer whose ID is already registered is ignored rather than replacing the stored
            /// one. A new buffer shows only after SetCurrentBuffer selects its ID.
            /// </summary>
            public void AddBuffer(ImageBuffer buffer)
            {
                if (_buffers.ContainsKey(buffer.ID))
                    return;
                _buffers.Add(buffer.ID, buffer);
            }

            /// <summary>
            /// Writes the current buffer's plot to a metafile at the given bounds. Nothing is
            /// written when no buffer is current.
            /// </summary>
            public void SaveMetaFile(string emfFile, Rectangle bounds)
            {
                if (_currentBuffer == null) return;
                // The bitmap and its Graphics exist only to supply the reference device context
                // the Metafile constructor needs. The bounds set the frame in pixels.
                using (var bmp = new Bitmap(bounds.Width, bounds.Height))
                    using (var g = Graphics.FromImage(bmp))
                        using (var vMetafile = new Metafile(emfFile, g.GetHdc(), bounds, MetafileFrameUnit.Pixel))
                        {
                            // The device context is released as soon as the metafile exists,
                            // before anything draws into the metafile through its own Graphics.
                            g.ReleaseHdc();
                            // Wraps the metafile as both images so the subclass plotting methods
                            // receive metaBuffer's Map along with the current data source and
                            // columns.
                            using (var g2 = Graphics.FromImage(vMetafile))
                                using (var metaBuffer = new ImageBuffer(
                                    "_",
                                    _currentBuffer.DataSouce,
                                    vMetafile,
                                    vMetafile,
                                    _currentBuffer.ColumnX, _currentBuffer.ColumnY))
                                {
                                    // The back layer is drawn before the front so the front layer
                                    // lands on top in the file.
                                    _parent.OnPlotBackBuffer(g2, bounds, metaBuffer.Map, _currentBuffer.DataSouce, _currentBuffer.ColumnX, _currentBuffer.ColumnY);
                                    _parent.OnPlotFrontBuffer(g2, bounds, metaBuffer.Map, _currentBuffer.DataSouce, _currentBuffer.ColumnX, _currentBuffer.ColumnY);
                                }
                        }
            }

            /// <summary>
            /// Switches the shown buffer and repaints. An unknown key clears the current buffer, so
            /// the area paints without buffer images, and the method returns false.
            /// </summary>
            public bool SetCurrentBuffer(string key)
            {
                if (_buffers.ContainsKey(key))
                {
                    _currentBuffer = _buffers[key];
                    Invalidate();
                    return true;
                }
                _currentBuffer = null;
                Invalidate();
                return false;
            }

            /// <summary>
            /// Redraws the front image of every registered buffer, not only the current one. Each
            /// is cleared to transparent, then the parent's front plotting runs. Back images are
            /// not touched here.
            /// </summary>
            public void UpdateBuffers()
            {
                foreach (var x in _buffers.Values)
                {
                    // A missing front image is created at the client size of that moment. Later
                    // calls reuse the existing image at that size.
                    if (x.FrontBuffer == null)
                    {
                        x.FrontBuffer = new Bitmap(ClientSize.Width, ClientSize.Height);
                        (x.FrontBuffer as Bitmap).MakeTransparent();
                    }
                    using (var g = Graphics.FromImage(x.FrontBuffer))
                    {
                        // Clearing to transparent lets the back image show through wherever the
                        // front layer plots nothing.
                        g.Clear(Color.Transparent);
                        _parent.OnPlotFrontBuffer(g, ClientRectangle, x.Map, x.DataSouce, x.ColumnX, x.ColumnY);
                    }
                }
                Invalidate();
            }

            protected override void OnMouseDown(MouseEventArgs e)
            {
                base.OnMouseDown(e);
                var pt = e.Location.GetOffset(0, 0);
                // A press outside the client rectangle leaves the drag off.
                if (_isMouseDown = ClientRectangle.Contains(pt))
                    _startMouseSelectionPos = pt;
            }

            /// <summary>
            /// Shows the data of rows plotted at or beside the pointer, or hides the tooltip when
            /// no row is there.
            /// </summary>
            private void mouseToolTipAction(Point location)
            {
                if (_parent != null && _currentBuffer != null)
                    if (location != _currMousePointPos)
                    {
                        _currMousePointPos = location;
                        // Checks the exact pixel, then its eight neighbours, and takes the first
                        // cell found with rows.
                        if (_currentBuffer.Map.TryGetPointRoughly(_currMousePointPos.X, _currMousePointPos.Y, out var O))
                        {
                            var arg = new ChartToolTipFormatHandledArgs(O);
                            _parent.OnToolTipValuesRequired(arg);
                            string toolTipText;
                            // When no handler set Handled, joins the display values of the first N
                            // rows with commas. N is ToolTipMaximumValueCount clamped to 1..100,
                            // so 0 shows one value, and with 3 and four rows at the pixel only
                            // three values appear.
                            if (!arg.Handled)
                            {
                                toolTipText = string.Join(
                                    ", ",
                                    O.Take(_parent.ToolTipMaximumValueCount.Clamp(1, 100)).Select(ri => _currentBuffer.DataSouce.GetDisplayValue(ri)));
                            }
                            else
                                toolTipText = arg.FormattedString;
                            // This line of code is a ugly hack. Tooltip must already be visible in order to move
                            _parent.toolTip.Show(String.Empty, this, 0);
                            // Placed three quarters of a cursor height below the pointer and shown
                            // for up to 10 seconds.
                            _parent.toolTip.Show(toolTipText, this, _currMousePointPos.X,
                                _currMousePointPos.Y + (int)(Cursor.Size.Height * 0.75), 10000);
                        }
                        else
                            _parent.toolTip.Hide(this);
                    }
            }

            /// <summary>
            /// Hover gives no position, so the screen cursor position is converted to client
            /// coordinates.
            /// </summary>
            protected override void OnMouseHover(System.EventArgs e)
            {
                base.OnMouseHover(e);
                mouseToolTipAction(
                    PointToClient(Cursor.Position).GetOffset(0, 0));
            }

            protected override void OnMouseMove(MouseEventArgs e)
            {
                base.OnMouseMove(e);
                var pt = e.Location.GetOffset(0, 0);

                mouseToolTipAction(pt);

                // While dragging, repaints the union of the previous and new rectangles, each
                // grown by 2 pixels. This erases the old outline, including its edge pixels, and
                // draws the new one.
                if (_isMouseDown)
                {
                    Cursor = Cursors.Cross;
                    var s = getSelectingArea(pt);
                    s.Inflate(2, 2);
                    Invalidate(Rectangle.Union(_previousRectangle, s));
                    _previousRectangle = s;
                }
            }

            /// <summary>
            /// Ends a drag by converting the rectangle from the press point to the release point
            /// into row indices through the current map. No selection event is raised when there is
            /// no current buffer.
            /// </summary>
            protected override void OnMouseUp(MouseEventArgs e)
            {
                base.OnMouseUp(e);
                Cursor = DefaultCursor;
                if (_isMouseDown)
                {
                    _isMouseDown = false;
                    var pt = e.Location.GetOffset(0, 0);
                    var selectedRect = getSelectingArea(pt);
                    if (_currentBuffer != null)
                    {
                        // A click without movement yields a 2x2 rectangle, which PointMap handles
                        // as a near-point lookup rather than an area scan.
                        _parent.OnPointsSelectionChanged(_currentBuffer.Map.GetPointsByArea(selectedRect));
                    }
                    // Repaints the area now that the drag flag is off, so the outline disappears.
                    Invalidate(selectedRect);
                }
            }

            protected override void OnMove(System.EventArgs e)
            {
                base.OnMove(e);
                Invalidate();
            }

            /// <summary>
            /// Paints in layers: back image, front image, axis labels, then the live drag outline
            /// on top.
            /// </summary>
            protected override void OnPaint(PaintEventArgs pe)
            {
                base.OnPaint(pe);
                var x = _currentBuffer?.BackBuffer;
                var f = _currentBuffer?.FrontBuffer;
                // Either image may be null when no buffer is current. The parent then draws only
                // what exists.
                _parent?.OnPaintBuffer(pe,
                    x,
                    f);

                // Draw label texts
                var xtext = _parent.LabelX;
                var ytext = _parent.LabelY;

                // Labels are centred on their anchor point through the shared string format.
                _parent._paintingStringFormat.Alignment = StringAlignment.Center;

                pe.Graphics.SmoothingMode = _smoothMode;
                pe.Graphics.TextRenderingHint = _textHintMode;

                var fH = FontHeight;

                // The X label is centred over the width to the right of the left margin and sits
                // in the bottom margin. For example, width 400 and left margin 60 give x = 230.
                if (!string.IsNullOrWhiteSpace(xtext))
                {
                    pe.Graphics.DrawString(xtext, _parent.Font, Brushes.Black,
                        (ClientRectangle.Width + _parent.InnerMargin.Left) / 2, ClientRectangle.Height - _parent.InnerMargin.Bottom - fH / 2 + 4, _parent._paintingStringFormat);
                }
                if (!string.IsNullOrWhiteSpace(ytext))
                {
                    // Rotating by -90 degrees maps a drawn point (x, y) to screen (y, -x), so the
                    // label reads bottom to top near the left edge. With height 400 and bottom
                    // margin 40, the drawn x is -160, which lands at screen y 160.
                    pe.Graphics.RotateTransform(-90);
                    pe.Graphics.DrawString(ytext, _parent.Font, Brushes.Black,
                        _parent.InnerMargin.Bottom - ClientRectangle.Height + ClientRectangle.Height / 2, FontHeight, _parent._paintingStringFormat);
                    // Resets the transform so the selection outline below is drawn unrotated.
                    pe.Graphics.ResetTransform();
                }
                
                // During a drag, the outline follows the live cursor and is clipped to the client
                // area. Subtracting one from width and height keeps the right and bottom edges
                // inside the rectangle.
                if (_isMouseDown)
                {
                    var s = getSelectingArea(PointToClient(Cursor.Position).GetOffset(0, 0));
                    s = Rectangle.Intersect(ClientRectangle, s);
                    pe.Graphics.DrawRectangle(_parent._selectionPen, s.Left, s.Top, s.Width - 1, s.Height - 1);
                }
            }

            /// <summary>
            /// Fills the background white before the buffer images are drawn.
            /// </summary>
            protected override void OnPaintBackground(PaintEventArgs pevent)
            {
                base.OnPaintBackground(pevent);
                pevent.Graphics.Clear(Color.White);
            }

            /// <summary>
            /// Normalises the press point and the given point into one rectangle, whatever the drag
            /// direction. A zero width or height grows by one pixel on each side. For example,
            /// start (10, 5) and current (10, 20) give X 9, width 2 and height 15, and a click with
            /// no drag gives a 2x2 rectangle.
            /// </summary>
            Rectangle getSelectingArea(Point currPos)
            {
                var selectedRect = Rectangle.FromLTRB(
                    System.Math.Min(currPos.X, _startMouseSelectionPos.X),
                    System.Math.Min(currPos.Y, _startMouseSelectionPos.Y),
                    System.Math.Max(currPos.X, _startMouseSelectionPos.X),
                    System.Math.Max(currPos.Y, _startMouseSelectionPos.Y));
                if (selectedRect.Width == 0)
                    selectedRect.Inflate(1, 0);
                if (selectedRect.Height == 0)
                    selectedRect.Inflate(0, 1);
                return selectedRect;
            }
        }

        /// <summary>
        /// Margin used for label placement here and passed to the plotting calls in subclasses.
        /// </summary>
        protected Padding _innerMargin;

        private IContainer components;

        #region WinFormsStuff

        /// <summary>
        /// The chart area is the panel's only child. Both are anchored to all edges.
        /// </summary>
        private ChartBoxArea chartArea;
        private Panel panel;

        private System.Windows.Forms.ToolTip toolTip;

        /// <summary>
        /// Each tick repaints the chart area, at a 300 ms interval.
        /// </summary>
        private System.Windows.Forms.Timer paintTimer;

        #endregion WinFormsStuff

        #region Eventos

        /// <summary>
        /// Aciona quando seleção de pontos altera
        /// </summary>
        [Description("Aciona quando seleção de pontos altera"), Category("Graph"),
         Browsable(true)]
        public event EventHandler<IEnumerable<int>> PointsSelectionChanged;

        /// <summary>
        /// Aciona quando os pontos são consultados pela ToolTip
        /// </summary>
        [Description("Aciona quando os pontos são consultados pela ToolTip"), Category("Graph"), Browsable(true)]
        public event EventHandler<ChartToolTipFormatHandledArgs> ToolTipValuesRequired;

        #endregion Eventos

        #region Propriedades

        /// <summary>
        /// Margem interna do gráfico
        /// </summary>
        [Browsable(true), Description("Margem interna do gráfico"), Category("Design")]
        public Padding InnerMargin
        {
            get { return _innerMargin; }
            set { _innerMargin = value; }
        }

        /// <summary>
        /// True when no buffer is selected, either never set or cleared by an unknown key.
        /// </summary>
        public bool IsCurrentBufferEmpty => chartArea.IsBufferEmpty;

        /// <summary>
        /// Número máximo de itens a serem consultados por ToolTip
        /// </summary>
        [Description("Número máximo de itens a serem consultados por ToolTip"), Category("Graph"),
         DefaultValue(3), Browsable(true)]
        public int ToolTipMaximumValueCount { get; set; }

        /// <summary>
        /// Texto no eixo X
        /// </summary>
        [Description("Texto no eixo X"), Category("Graph"), DefaultValue(""), Browsable(true)]
        public string LabelX { get; set; }

        /// <summary>
        /// Texto no eixo Y
        /// </summary>
        [Description("Texto no eixo Y"), Category("Graph"), DefaultValue(""), Browsable(true)]
        public string LabelY { get; set; }

        #endregion Propriedades

        #region Métodos

        /// <summary>
        /// Redraws all front images. Painting only draws the stored images, so the plot changes on
        /// screen only after the images are redrawn.
        /// </summary>
        public void UpdateChart()
        {
            chartArea.UpdateBuffers();
        }

        /// <summary>
        /// Receives row indices from the drag selection and raises them to subscribers.
        /// </summary>
        protected virtual void OnPointsSelectionChanged(IEnumerable<int> selectedPts)
        {
            PointsSelectionChanged?.Invoke(this, selectedPts);
        }

        /// <summary>
        /// On explicit dispose, releases the designer container and the selection pen.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
                _selectionPen.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the panel and chart area stretched to the control, a tooltip with 5 ms delays
        /// that shows even when the form is inactive, and a timer owned by the components
        /// container.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel = new System.Windows.Forms.Panel();
            this.chartArea = new ChartBoxArea(this);
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.paintTimer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // panel
            // 
            this.panel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel.Location = new System.Drawing.Point(0, 0);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(150, 150);
            this.panel.TabIndex = 1;
            // 
            // chartArea
            // 
            this.chartArea.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.chartArea.Location = new System.Drawing.Point(0, 0);
            this.chartArea.Name = "chartArea";
            this.chartArea.Size = new System.Drawing.Size(150, 150);
            // 
            // toolTip
            // 
            this.toolTip.AutomaticDelay = 5;
            this.toolTip.ReshowDelay = 5;
            this.toolTip.AutoPopDelay = 5;
            this.toolTip.ShowAlways = true;
            // 
            // paintTimer
            // 
            this.paintTimer.Interval = 300;
            // 
            // ChartBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel);
            this.panel.Controls.Add(this.chartArea);
            this.Name = "ChartBase";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Forwards to the chart area, which writes nothing when no buffer is current.
        /// </summary>
        public void SaveMetaFile(string emfFile, Rectangle bounds)
        {
            chartArea.SaveMetaFile(emfFile, bounds);
        }

        /// <summary>
        /// Forwards to the chart area, which ignores a duplicate ID.
        /// </summary>
        public void AddBuffer(ImageBuffer buffer)
        {
            chartArea.AddBuffer(buffer);
        }

        /// <summary>
        /// Returns false and blanks the chart when the key is not registered.
        /// </summary>
        public bool SetCurrentBuffer(string key)
        {
            return chartArea.SetCurrentBuffer(key);

        }

        /// <summary>
        /// Draws the back image and then the front image unscaled at the control origin, so the
        /// front layer lies over the back. Either image may be null.
        /// </summary>
        protected virtual void OnPaintBuffer(PaintEventArgs pe, Image backBuffer, Image frontBuffer)
        {
            if (backBuffer != null)
                pe.Graphics.DrawImageUnscaled(backBuffer, ClientRectangle.MoveOffset(0, 0));
            if (frontBuffer != null)
                pe.Graphics.DrawImageUnscaled(frontBuffer, ClientRectangle.MoveOffset(0, 0));
        }

        /// <summary>
        /// The tooltip uses the subscribers' text only if one of them sets Handled.
        /// </summary>
        protected virtual void OnToolTipValuesRequired(ChartToolTipFormatHandledArgs e)
        {
            ToolTipValuesRequired?.Invoke(this, e);
        }

        /// <summary>
        /// Desenha Buffer frontal e traseiro
        /// </summary>
        protected virtual void UpdateBuffers()
        {
            // Like UpdateChart, this redraws only the front images of all buffers.
            chartArea.UpdateBuffers();
        }

        /// <summary>
        /// Repaints the chart area on every timer tick.
        /// </summary>
        private void paintTimer_Tick(object s, System.EventArgs e)
        {
            chartArea.Invalidate();
        }

        #endregion Métodos
    }
}
