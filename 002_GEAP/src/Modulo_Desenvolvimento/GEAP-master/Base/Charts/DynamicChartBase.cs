/*
 * Plots one double column of a DataFrame against another in a WinForms user control, and lets the
 * user inspect and select the plotted points with the mouse. Callers register named ImageBuffer
 * objects with AddBuffer, pick one with SetCurrentBuffer and call UpdateChart to render every
 * buffer's front image. The nested ChartBoxArea then paints the current buffer's back and front
 * images, the axis titles, a hover marker and a drag rectangle. DrawBase is the shared drawing
 * path: Draw and SaveMetaFile both go through it, so exported output uses the same plot routines
 * as the buffers. Tooltip lookups and point selections go out through the ToolTipValuesRequired
 * and PointsSelectionChanged events, and subclasses choose the plot kind through PlotType.
 */
using GeapSDK;

using System;
using System.Collections.Generic;
using System.ComponentModel;



using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GeapCommon.Extensions;
using GeapUI.Imaging;
using GeapUI.Drawing;
using GeapSDK.Data;
using GEAP.Classes.Base.Data;
using GEAP.Classes.Base.Data.DB.Serializables;
using GEAP.Classes.Base.DataFrames;
namespace GEAP.Classes.Base.Charts
{
    internal abstract partial class DynamicChartBase : UserControl, ISaveImageDevice, IDrawableComponent
    {

        #region Properties

        protected Padding _innerMargin;
        /// <summary>
        /// Both modes are applied to the Graphics in ChartBoxArea.OnPaint after the buffer images
        /// are drawn. They affect the labels, hover marker and selection frame, not the
        /// pre-rendered buffers.
        /// </summary>
        private readonly SmoothingMode _smoothMode;
        private readonly TextRenderingHint _textHintMode;
        /// <summary>
        /// Passed to PlotMethods.DrawPlotBaseArea and to each buffer's RedrawFrontBuffer, so
        /// on-screen buffers and exported drawings use the same plot kind.
        /// </summary>
        protected abstract PlotType PlotType { get; }

        #endregion

        #region Public


        [Browsable(true)]
        [Description("Margem interna do gráfico")]
        [Category("Design")]
        public Padding InnerMargin
        {
            get => _innerMargin;
            set => _innerMargin = value;
        }

        /// <summary>
        /// Starts with an empty delegate so it can be raised without a null check. Handlers receive
        /// the row indexes found under a click or inside a dragged rectangle, and an empty sequence
        /// when a click hits nothing.
        /// </summary>
        [Browsable(true)]
        [Description("Aciona quando seleção de pontos altera")]
        [Category("Graph")]
        public event EventHandler<IEnumerable<int>> PointsSelectionChanged = delegate { };

        /// <summary>
        /// A handler can set Handled and supply FormattedString to replace the default tooltip text
        /// built from the rows' display values.
        /// </summary>
        [Description("Aciona quando os pontos são consultados pela ToolTip")]
        [Category("Graph")]
        [Browsable(true)]
        public event EventHandler<ChartToolTipFormatHandledArgs> ToolTipValuesRequired = delegate { };


        /// <summary>
        /// Also true after SetCurrentBuffer is given a key that was never added, because that call
        /// clears the current buffer.
        /// </summary>
        public bool IsCurrentBufferEmpty => chartArea.IsBufferEmpty;

        /// <summary>
        /// The value is clamped to 1..100 where it is used, so 0 still shows one value and 500
        /// shows at most 100.
        /// </summary>
        [Description("Número máximo de itens a serem consultados por ToolTip")]
        [Browsable(true)]
        [Category("Graph")]
        [DefaultValue(3)]
        public int ToolTipMaximumValueCount { get; set; }


        /// <summary>
        /// Retorna o título do eixo X.
        /// </summary>
        [Browsable(true)]
        [Category("Graph")]
        [Description("Texto no eixo X")]
        [DefaultValue("")]
        public string LabelX { get; set; }

        /// <summary>
        /// Retorna o título do eixo Y.
        /// </summary>
        [DefaultValue("")]
        [Description("Texto no eixo Y")]
        [Category("Graph")]
        [Browsable(true)]
        public string LabelY { get; set; }


        /// <summary>
        /// Redraws every registered buffer, not only the current one, and allocates any missing
        /// front bitmap at the chart area's present client size.
        /// </summary>
        public void UpdateChart()
        {
            chartArea.UpdateBuffers();
        }

        protected virtual void OnPointsSelectionChanged(IEnumerable<int> selectedPts)
        {
            PointsSelectionChanged(this, selectedPts);
        }

        #endregion



        /// <summary>
        /// Métodos para desenhar o gráfico.
        /// </summary>
        public void Draw(IDrawingHandler handler)
        {
            // With no current buffer nothing is drawn, not even the axis titles.
            if (chartArea == null || chartArea.IsBufferEmpty) return;

            ImageBuffer buffer = chartArea.CurrentBuffer;

            DrawBase(handler, buffer.DataSouce, buffer.ColumnX, buffer.ColumnY);



            // The titles are drawn after the plot, in a separate pushed layer, the same way
            // DrawBase wraps each of its plot passes.
            handler.PushLayer();
            chartArea.DrawLabels(handler);
            handler.PopLayer();
        }



        /// <summary>
        /// O DrawBase possui a assinatura do método desenhar do gráfico, para ser usado em outros locais de código da interface gráfica.
        /// Desenha a área do gráfico e os pontos conforme parâmetros de entrada.
        /// </summary>
        /// <param name="dataSource">DataFrame a ser usado</param>
        /// <param name="colXInd">Posição da coluna no Eixo X</param>
        /// <param name="colYInd">Posição da coluna no Eixo Y</param>
        protected DrawDynamicPlotResults DrawBase(IDrawingHandler handler, DataFrame dataSource, int colXInd, int colYInd)
        {
            Rectangle bounds = handler.Bounds;
            // Bounds that cannot be drawn on return null before the data source is read.
            if (!DrawingForms.IsDrawable(bounds)) return null;


            // Both columns must hold doubles. A column of any other element type makes the method
            // return null and draw nothing.
            if (!(dataSource.Columns[colXInd] is IDataFrameColumn<double> xCol)) return null;
            if (!(dataSource.Columns[colYInd] is IDataFrameColumn<double> yCol)) return null;

            PlotMethods.PrepareDrawingHandler(handler);
            // Options are built from the handler's bounds, so the plot fills whatever surface the
            // handler stands for, whether the control or a metafile frame.
            var options = createPlotOptions(bounds);
            handler.PushLayer();
            var pltResult = PlotMethods.DrawPlotBaseArea(handler,xCol.Elements, yCol.Elements, options, PlotType);
            handler.PopLayer();

            // A result that reports Success as false ends drawing here, and the method returns
            // null.
            if (pltResult?.Success == false) return null;


            // Static points are drawn first, then the rows the data source currently displays are
            // drawn in a later layer on top of them.
            handler.PushLayer();
            pltResult.DrawPlotPoints(handler, PlotLayerMode.Static);
            handler.PopLayer();
            handler.PushLayer();
            pltResult.DrawPlotPoints(handler, dataSource.DisplayedRowIndexes);
            handler.PopLayer();


            return pltResult;
        }

        /// <summary>
        /// Keeps the chart area covering the whole control from its origin. chartArea is checked
        /// because it is only created in InitializeComponent.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            if (chartArea != null)
            {
                chartArea.Bounds = new Rectangle(Point.Empty, Size);
            }
        }

        /// <summary>
        /// Uses SystemFonts.CaptionFont for plot text, while DrawLabels uses the control's own Font
        /// for the axis titles.
        /// </summary>
        private DrawDynamicPlotOptions createPlotOptions(Rectangle bounds)
        {
            return new DrawDynamicPlotOptions()
            {
                Font = SystemFonts.CaptionFont,
                PlotDrawBounds = bounds
            };
        }




        /// <summary>
        /// FileMode.Create overwrites an existing file, and FileShare.Read lets other readers open
        /// it while it is written. The stream is closed once the stream overload returns.
        /// </summary>
        public void Save(string fileName, SaveImageOptions options = null)
        {
            using (var st = new FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.Read))
            {
                Save(st, options);
            }


        }

        public void Save(Stream stream, SaveImageOptions options = null)
        {
            // With no options, Default is taken and its output size and background are set to the
            // chart area's client size and this control's BackColor.
            if (options == null)
            {
                options = SaveImageOptions.Default;
                options.OutputSize = chartArea.ClientSize;

                options.BackgroundColor = BackColor;
            }


            // A missing format falls back to the first supported format, which is PNG whenever PNG
            // is available.
            if (options.ImageFormat == null)
            {
                options.ImageFormat = GetSupportedFormats().First();
            }
            // A format that matches none of the three cases writes nothing to the stream.
            switch (options.ImageFormat)
            {
                case NativeImageFormat nf:
                    nf.SaveDrawableComponent(stream, this, options);
                    break;
                case SvgImageFormat svg:
                    svg.SaveDrawableComponent(stream,this,options);
                    break;
                case CustomImageFormat cf:
                    cf.SaveImage(stream, this, options);
                    break;
            }


        }

        /// <summary>
        /// The returned handler wraps a new Graphics from CreateGraphics that covers the client
        /// rectangle.
        /// </summary>
        public IGraphicsHandler CreateGraphicsHandler()
        {
            return new ExtendedPaintEventArgs(new PaintEventArgs(CreateGraphics(), ClientRectangle));
        }

        /// <summary>
        /// Memory-only formats are dropped and the rest are ordered with PNG first, JPEG second,
        /// then all others by Name. For example, BMP, GIF, JPEG and PNG come back as PNG, JPEG,
        /// BMP, GIF.
        /// </summary>
        public IEnumerable<SaveImageFormat> GetSupportedFormats()
        {
            return SaveImageFormat.Defaults.GetAll()
                .Where(fmt => !fmt.IsMemoryOnlyType)
                .OrderBy(fmt =>
                fmt.Equals(NativeImageFormat.Png) ? 0 :
                fmt.Equals(NativeImageFormat.Jpeg) ? 1 : 2)
                .ThenBy(fmt => fmt.Name);
        }




        /// <summary>
        /// _selectionPen is disposed together with components, only when components exists.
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

        #region Component Designer generated code

        private IContainer components;
        private DynamicChartBase.ChartBoxArea chartArea;
        private Panel panel;
        private ToolTip toolTip;
        private System.Windows.Forms.Timer paintTimer;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel = new System.Windows.Forms.Panel();
            this.chartArea = new DynamicChartBase.ChartBoxArea(this);
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.paintTimer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();

            this.panel.Anchor = (AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right | AnchorStyles.Bottom);
            this.panel.Location = new System.Drawing.Point(0, 0);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(150, 150);
            this.panel.TabIndex = 1;

            this.chartArea.Anchor = (AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right | AnchorStyles.Bottom);
            this.chartArea.Location = new System.Drawing.Point(0, 0);
            this.chartArea.Name = "chartArea";
            this.chartArea.Size = new System.Drawing.Size(150, 150);

            this.toolTip.AutomaticDelay = 5;
            this.toolTip.ReshowDelay = 5;
            this.toolTip.AutoPopDelay = 5;
            this.toolTip.ShowAlways = true;

            this.paintTimer.Interval = 300;

            // 
            // ChartBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;



            this.Controls.Add(panel);
            this.panel.Controls.Add(this.chartArea);
            this.Name = "ChartBase";

            

            this.ResumeLayout(false);

        }

        #endregion

        #region Dynamic Methods
        public void SaveMetaFile(string emfFile,Rectangle bounds)
        {
            chartArea.SaveMetaFile(emfFile, bounds);
        }


        /// <summary>
        /// Adiciona um Buffer
        /// </summary>
        /// <param name="buffer">Buffer a ser adicionado</param>
        public void AddBuffer(ImageBuffer buffer)
        {
            chartArea.AddBuffer(buffer);
        }

        /// <summary>
        /// Altera Buffer de visualização dinâmico
        /// </summary> 
        public bool SetCurrentBuffer(string key)
        {
            return chartArea.SetCurrentBuffer(key);
        }

        /// <summary>
        /// Both images are drawn unscaled at the client origin, back first, so the front image's
        /// transparent pixels let the back image show through. An image smaller than the area
        /// leaves the rest uncovered.
        /// </summary>
        protected virtual void OnPaintBuffer(PaintEventArgs pe, Image backBuffer, Image frontBuffer)
        {
            if (backBuffer != null)
            {
                pe.Graphics.DrawImageUnscaled(backBuffer, ClientRectangle.MoveOffset(0, 0));
            }

            if (frontBuffer != null)
            {
                pe.Graphics.DrawImageUnscaled(frontBuffer, ClientRectangle.MoveOffset(0, 0));
            }
        }

        protected virtual void OnToolTipValuesRequired(ChartToolTipFormatHandledArgs e)
        {
            ToolTipValuesRequired(this, e);
        }

        #endregion
        protected virtual void UpdateBuffers()
        {
            chartArea.UpdateBuffers();
        }
        /// <summary>
        /// Matches the EventHandler signature and repaints the whole chart area.
        /// </summary>
        private void ecb(object s, EventArgs e)
        {
            chartArea.Invalidate();
        }
        sealed partial class ChartBoxArea : PictureBox
        {
            /// <summary>
            /// Buffers keyed by ImageBuffer.ID, kept in the order they were added.
            /// </summary>
            private readonly OrderedDictionary<string, ImageBuffer> _buffers;

            private ImageBuffer _currentBuffer;
            private Point _currMousePointPos;
            private Point _currHoverPoint;
            /// <summary>
            /// True only while a press that started inside the client area is held. It drives the
            /// drag rectangle in OnMouseMove, OnPaint and OnMouseUp.
            /// </summary>
            private bool _isMouseDown;

            private readonly DynamicChartBase _parent;
            /// <summary>
            /// The last invalidated drag rectangle, so the next move also repaints where the old
            /// frame was drawn.
            /// </summary>
            private Rectangle _previousRectangle;
            private Point _startMouseSelectionPos;
            /// <summary>
            /// Set by the last tooltip lookup. OnPaint draws the hover rings only while it is true.
            /// </summary>
            private bool _lastMousePosHasPoint;
            /// <summary>
            /// Chains to the private constructor for the pen and initial positions, then turns on
            /// double-buffered user painting with a white background.
            /// </summary>
            public ChartBoxArea(DynamicChartBase parent) : this()
            {
                DoubleBuffered = true;
                SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);


                _buffers = new OrderedDictionary<string, ImageBuffer>();
                _parent = parent;


                BackColor = Color.White;

            }
            private ChartBoxArea()
            {
                _currMousePointPos =  Point.Empty;
                _currHoverPoint = Point.Empty;
                _previousRectangle = Rectangle.Empty;
                _startMouseSelectionPos = Point.Empty;

              
                _semiAlphaPen = new Pen(Color.FromArgb(128, Color.White));
                _buffers = new OrderedDictionary<string, ImageBuffer>();
            }

            /// <summary>
            /// Colour of the inner ring of the hover marker, white at half opacity.
            /// </summary>
            private Color getPenTranspColor()
            {
                return Color.FromArgb(128, Color.White);
            }

            /// <summary>
            /// Colour of the outer ring of the hover marker.
            /// </summary>
            private Color getPenMarkColor()
            {
                return Color.Yellow;
            }

            [Browsable(false)]
            public override Image BackgroundImage => base.BackgroundImage;

            [Browsable(false)]
            public override ImageLayout BackgroundImageLayout => base.BackgroundImageLayout;

            public bool IsBufferEmpty => _currentBuffer == null;

            public ImageBuffer CurrentBuffer => _currentBuffer;


            /// <summary>
            /// Adiciona um Buffer
            /// </summary>
            /// <param name="buffer">Buffer a ser adicionado</param>
            public void AddBuffer(ImageBuffer buffer)
            {
                // A duplicate ID is ignored, so the first buffer added under a key is kept. Adding
                // a buffer never changes the current one.
                if (_buffers.ContainsKey(buffer.ID)) return;
                _buffers.Add(buffer.ID, buffer);
            }

            /// <summary>
            /// Requires a current buffer. The scratch bitmap only supplies a reference device
            /// context, whose handle is released before drawing into the metafile. The metafile
            /// frame is bounds in pixels. Only DrawBase runs here, so the axis titles are not
            /// written.
            /// </summary>
            public void SaveMetaFile(string emfFile, Rectangle bounds)
            {
                if (_currentBuffer == null)
                    return;
                MetafileFrameUnit pix = MetafileFrameUnit.Pixel;

                using (Bitmap bmp = new Bitmap(bounds.Width, bounds.Height))
                {
                    using (Graphics gr1 = Graphics.FromImage(bmp))
                    {
                        using (Metafile emfOut = new Metafile(emfFile, gr1.GetHdc(), bounds, pix))
                        {
                            gr1.ReleaseHdc();
                            using (Graphics gr = Graphics.FromImage(emfOut))
                            {
                                ExtendedPaintEventArgs ex = new ExtendedPaintEventArgs(gr, bounds);


                                _parent.DrawBase(ex, _currentBuffer.DataSouce, _currentBuffer.ColumnX, _currentBuffer.ColumnY);
                            }




                        }
                    }
                }

            }

            /// <summary>
            /// Options come from this area's client rectangle, so the front image is rendered at
            /// the on-screen size.
            /// </summary>
            private void redrawBuffer(ImageBuffer buffer)
            {
                buffer.RedrawFrontBuffer(_parent.createPlotOptions(ClientRectangle), _parent.PlotType);
            }

            private void redrawCurrentBuffer()
            {
                if (IsBufferEmpty) return;
                redrawBuffer(CurrentBuffer);
            }

            /// <summary>
            /// Altera Buffer de visualização dinâmico
            /// </summary> 
            public bool SetCurrentBuffer(string key)
            {
                // An unknown key clears the current buffer and returns false. Both paths repaint
                // the area.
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

            public void UpdateBuffers()
            {
                // A front bitmap is created only when missing, at the client size of that moment.
                // A later resize does not reallocate it here.
                foreach (var buffer in _buffers.Values)
                {
                    if (buffer.FrontBuffer == null)
                    {
                        // The new bitmap is made transparent so the back buffer can show through
                        // wherever the plot leaves it empty.
                        buffer.FrontBuffer = new SerialBitmap(new Bitmap(ClientSize.Width, ClientSize.Height));
                        ((Bitmap)buffer.FrontBuffer.Image).MakeTransparent();
                    }

                    redrawBuffer(buffer);
                }

                Invalidate();
            }


            protected override void OnMouseDown(MouseEventArgs e)
            {
                base.OnMouseDown(e);
                Point ptPlt = e.Location.GetOffset(0, 0);
                // A drag can start only from a press inside the client rectangle, and that point
                // becomes the selection anchor.
                _isMouseDown = ClientRectangle.Contains(ptPlt);
                if (_isMouseDown)
                {
                    _startMouseSelectionPos = ptPlt;
                }
            }

            private void mouseToolTipAction(Point location)
            {
                // Nothing is done when the pointer has not moved since the last lookup, so hover
                // and move events at the same spot are not handled twice.
                if (_parent != null && _currentBuffer != null && location != _currMousePointPos)
                {
                    _currMousePointPos = location;
                    // The hit flag is stored as part of the condition. On a hit, the lookup
                    // returns the rows near the pointer and the snapped point centre (cx, cy) used
                    // for the hover rings.
                    if (_lastMousePosHasPoint = _currentBuffer.Map.TryGetPointRoughly(_currMousePointPos.X, _currMousePointPos.Y, out HashSet<int> set, out int cx, out int cy))
                    {
                        _currHoverPoint = new Point(cx, cy);

                        var ev = new ChartToolTipFormatHandledArgs(set);
                        _parent.OnToolTipValuesRequired(ev);
                        string tooltip;
                        // Unless a handler took over, the display values of the first N rows are
                        // joined with ", ". With N set to 3 and five rows found, three values are
                        // shown.
                        if (!ev.Handled)
                            tooltip = String.Join(", ", set.Take(MathHelper.Clamp(_parent.ToolTipMaximumValueCount, 1, 100))
                           .Select(ri => _currentBuffer.DataSouce.GetDisplayValue(ri)));
                        else
                            tooltip = ev.FormattedString;


                        // Shows an empty tip for zero time, then the real text three quarters of a
                        // cursor height below the pointer (24 pixels for a 32-pixel cursor) for
                        // ten seconds.
                        _parent.toolTip.Show(string.Empty, this, 0);
                        _parent.toolTip.Show(tooltip, this, _currMousePointPos.X, _currMousePointPos.Y + (int)(Cursor.Size.Height * 0.75),
                            10000);

                    }
                    else
                    {
                        // Moving off every point hides the tooltip, and OnPaint stops drawing the
                        // hover marker.
                        _parent.toolTip.Hide(this);
                    }
                }
            }

            protected override void OnMouseHover(EventArgs e)
            {
                base.OnMouseHover(e);
                // Hover events carry no location, so the cursor's screen position is converted to
                // client coordinates.
                Point ptPlt = PointToClient(Cursor.Position).GetOffset(0, 0);
                mouseToolTipAction(ptPlt);

                // Only a 32 by 32 square around the pointer is repainted, which is enough to
                // redraw the small hover rings.
                var toInvalidate = ptPlt.RectangleFromCenter(new Size(32, 32));
                Invalidate(toInvalidate);
            }

            protected override void OnMouseMove(MouseEventArgs e)
            {
                base.OnMouseMove(e);

                var ptPlt = e.Location.GetOffset(0, 0);
                mouseToolTipAction(ptPlt);

                var toInvalidate = ptPlt.RectangleFromCenter(new Size(32, 32));
                Invalidate(toInvalidate);

                if (_isMouseDown)
                {

                    this.Cursor = Cursors.Cross;
                    // The rectangle is grown by 2 pixels and joined with the previous one, so the
                    // old frame's edges are erased along with the new frame.
                    Rectangle dragArea = getSelectingArea(ptPlt);
                    dragArea.Inflate(2, 2);
                    Invalidate(Rectangle.Union(_previousRectangle, dragArea));


                    _previousRectangle = dragArea;
                }
            }



            protected override void OnMouseUp(MouseEventArgs e)
            {
                base.OnMouseUp(e);
                Cursor = DefaultCursor;
                if (_isMouseDown)
                {
                    _isMouseDown = false;
                    Point ptPlt = e.Location.GetOffset(0, 0);
                    Rectangle editedRectangle = getSelectingArea(ptPlt);


                    if (_currentBuffer != null)
                    {

                        // A rectangle no larger than 2 by 2 counts as a click at its top-left
                        // corner. A press and release at (50, 40) gives (49, 39, 2, 2) from
                        // getSelectingArea, so the lookup runs at (49, 39). A miss reports an
                        // empty set.
                        if (editedRectangle.Width <= 2 && editedRectangle.Height <= 2)
                        {
                            _currentBuffer.Map.TryGetPointRoughly(editedRectangle.X, editedRectangle.Y, out HashSet<int> indSelected);
                            _parent.OnPointsSelectionChanged(indSelected ?? Enumerable.Empty<int>());
                        }
                        else
                        {
                            // A real drag reports every point inside the rectangle.
                            _parent.OnPointsSelectionChanged(_currentBuffer.Map.GetPointsByArea(editedRectangle));
                        }
                    }


                    Invalidate(editedRectangle);
                }
            }

            protected override void OnMove(EventArgs e)
            {
                base.OnMove(e);
                Invalidate();
            }



            /// <summary>
            /// Desenhar as Labels e o título dos Eixos Ox e Oy, no quadrado do gráfico atual.
            /// </summary>
            internal void DrawLabels(IDrawingHandler handler)
            {
                string titleX = _parent.LabelX;
                string titleY = _parent.LabelY;
                // Sets the alignment on the parent's shared string format, which later users of
                // that format also see.
                _parent._paintingStringFormat.Alignment = StringAlignment.Center;
                var bounds = handler.Bounds;

                if(handler is IGraphicsHandler gr)
                {
                    gr.Graphics.TextRenderingHint = TextRenderingHint.AntiAlias;
                    gr.Graphics.TextContrast = 1;
                }


                int fontH = _parent.Font.Height;
                int xoff = 0;
                int yoff = 0;
                var back = CurrentBuffer?.BackBuffer?.Image;

                // When the drawing bounds are larger than the back image, the titles shift by the
                // difference. Bounds 800 wide with a 600-wide image give xoff 200, and smaller
                // bounds clamp to 0.
                if (back != null)
                {
                    xoff = MathHelper.ClampMin(bounds.Width - back.Width, 0);
                    yoff = MathHelper.ClampMin(bounds.Height - back.Height, 0);
                }

                // The X title sits at the bottom centre, moved right by the default left margin,
                // one font height and xoff, and moved up by one font height.
                var ptx = bounds.BottomCenter().GetOffset(
                    PlotMethods.PlotDefInnerMargin.Left + fontH+xoff, -fontH);
                if (!String.IsNullOrWhiteSpace(titleX))
                    handler.DrawString(titleX, _parent.Font, Brushes.Black,
                        (PointF)(ptx),
                        _parent._paintingStringFormat);

                if (!String.IsNullOrWhiteSpace(titleY))
                {
                    var pty = (PointF)(bounds.MiddleLeft().GetOffset(
                    PlotMethods.PlotDefInnerMargin.Bottom + fontH, fontH+yoff));

                    // The coordinates are swapped before rotating by -90 degrees and translating
                    // down by the bounds height. This makes the Y title read bottom to top along
                    // the left edge.
                    pty = new PointF(pty.Y, pty.X);
                    handler.RotateTransform(-90, MatrixOrder.Append);
                    handler.TranslateTransform(0, bounds.Height, MatrixOrder.Append);
                    handler.DrawString(titleY, _parent.Font, Brushes.Black,
                        pty,
                        _parent._paintingStringFormat);
                    // Clears every transform on the handler, including any that was set before
                    // this method ran.
                    handler.ResetTransform();

                }



            }


            protected override void OnPaint(PaintEventArgs pe)
            {
                base.OnPaint(pe);

                // In the designer, a 364 by 284 silver placeholder is drawn, offset by the default
                // plot margin, in place of real data.
                if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
                {
                    Rectangle usererRectangle = new Rectangle(0, 0, 364, 284);
                    usererRectangle = usererRectangle.GetOffset(PlotMethods.PlotDefInnerMargin.Left,
                        PlotMethods.PlotDefInnerMargin.Top);
                    pe.Graphics.FillRectangle(Brushes.Silver, usererRectangle);
                    pe.Graphics.DrawRectangle(Pens.SlateGray, usererRectangle);
                }

                _parent?.OnPaintBuffer(pe, _currentBuffer?.BackBuffer, _currentBuffer?.FrontBuffer);
                pe.Graphics.SmoothingMode = _parent._smoothMode;
                pe.Graphics.TextRenderingHint = _parent._textHintMode;

                DrawLabels(new ExtendedPaintEventArgs(pe.Graphics, pe.ClipRectangle, ClientRectangle));

                if (_lastMousePosHasPoint)
                {
                    // The rings are drawn only when this paint's clip contains the mouse position,
                    // so a partial repaint elsewhere does not redraw the marker.
                    if (pe.ClipRectangle.Contains(_currMousePointPos))
                    {
                        _semiAlphaPen.Color = getPenTranspColor();
                        // The same pen is recoloured for two rings: a 3 by 3 half-transparent
                        // white ring inside a 5 by 5 yellow ring.
                        pe.Graphics.DrawEllipse(_semiAlphaPen, _currHoverPoint.RectangleFromCenter(new Size(3, 3)));
                        _semiAlphaPen.Color = getPenMarkColor();
                        pe.Graphics.DrawEllipse(_semiAlphaPen, _currHoverPoint.RectangleFromCenter(new Size(5, 5)));
                    }
                }

                if (_isMouseDown)
                {
                    // The frame follows the live cursor position and is clipped to the client
                    // area. One pixel is taken off width and height so the right and bottom edges
                    // stay inside the rectangle.
                    Rectangle r = Rectangle.Intersect(ClientRectangle,
                        getSelectingArea(PointToClient(Cursor.Position).GetOffset(0, 0)));
                    pe.Graphics.DrawRectangle(_parent._selectionPen, r.Left, r.Top, r.Width - 1, r.Height - 1);

                }

            }

            protected override void OnPaintBackground(PaintEventArgs pevent)
            {
                base.OnPaintBackground(pevent);
                // Clears to white whatever BackColor is set to.
                pevent.Graphics.Clear(Color.White);

            }

            private Rectangle getSelectingArea(Point currPos)
            {
                // The anchor and current point are ordered so a drag in any direction gives a
                // positive size. A zero width or height is inflated to 2, keeping a plain click
                // drawable and testable.
                Rectangle r = Rectangle.FromLTRB(Math.Min(currPos.X, _startMouseSelectionPos.X),
                    Math.Min(currPos.Y, _startMouseSelectionPos.Y), Math.Max(currPos.X, _startMouseSelectionPos.X),
                    Math.Max(currPos.Y, _startMouseSelectionPos.Y));
                if (r.Width == 0) r.Inflate(1, 0);
                if (r.Height == 0) r.Inflate(0, 1);


                return r;
            }

            protected override void Dispose(bool disposing)
            {
                base.Dispose(disposing);
                if(disposing)
                {
                    // Releases the hover pen created in the private constructor.
                    _semiAlphaPen?.Dispose();
                }
            }
        }
    }
}
