/*
 * Draws scatter, volcano and heat-map plots into a Graphics buffer. PlotOnBuffer sets clamped
 * quality settings, shrinks the area by the inner margin, clears to transparent, empties the
 * PointMap and calls the plotting delegate picked by PlotType. Each delegate scales named
 * DataFrame columns into the area for the given rows. On the back buffer it draws gray points and
 * number labels, and PlotOnBuffer then adds axis lines; on the front buffer it draws red or blue
 * points and records each point's position and row in the PointMap. The heat-map delegate draws
 * nothing, leaving only axis lines.
 */
namespace GEAP.Classes.Base.Charts
{
    using System;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using GEAP.Classes.Base.Charts;
    using GEAP.Classes.Base.DataFrames;
    using GEAP.Properties;
    using ZenlaTra;
    using GeapUI.Drawing;
    using GeapSDK.Language;

    internal static partial class PlotMethods
    {
        public const int PLOTDEFWIDTH = 360;
        public const int PLOTDEFHEIGHT = 280;
        public const int PLOTYOFFSET = 0;

        /// <summary>
        /// The left and bottom margins are the wide ones because paintAxisLabels writes the Y
        /// numbers left of the paint area and the X numbers below it.
        /// </summary>
        public static readonly Padding PlotDefInnerMargin = new Padding(55, 20, 20, 55);

        /// <summary>
        /// Gap in pixels between the paint area and the axis frame, so points on the edges of the
        /// data range stay off the axis lines.
        /// </summary>
        private const int PLOTAREAOFFSET = 10;

        /// <summary>
        /// Length of tick marks and arrow-head strokes, and also the width and height of each data
        /// point drawn by drawSmallBall.
        /// </summary>
        private const int TICKSIZE = 3;

        /// <summary>
        /// Makes a plot of the selected <see cref="PlotType"/> into the given graphics <paramref name="g"/> using the 
        /// specified <paramref name="dataSource"/>
        /// </summary>
        /// <param name="g">Graphics instance on which to plot</param>
        /// <param name="type">PlotType to plot</param>
        /// <param name="isBackBuffer">Control which buffer shall be drawn</param>
        /// <param name="dataSource">DataFrame to draw markers from</param>
        /// <param name="paintArea">The <see cref="Rectangle"/> area defining the plot borders</param>
        /// <param name="innerMargin"></param>
        /// <param name="rowIndexes"></param>
        /// <param name="bufferMap"></param>
        public static void PlotOnBuffer(
            this Graphics g, 
            PlotType type, 
            bool isBackBuffer, 
            DataFrame dataSource, 
            PointMap bufferMap, 
            int[] rowIndexes, 
            Rectangle paintArea, 
            Padding innerMargin)
        {
            // Settings values are clamped to the defined SmoothingMode (0–4) and TextRenderingHint
            // (0–5) values before the cast, so an out-of-range setting still yields a valid mode.
            g.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceOver;
            g.SmoothingMode = (System.Drawing.Drawing2D.SmoothingMode)
                ZenlaTra.Math.Math.Clamp(Settings.Default.GraphicsSmoothingMode, 0, 4);
            g.TextRenderingHint = (System.Drawing.Text.TextRenderingHint)
                ZenlaTra.Math.Math.Clamp(Settings.Default.GraphicsTextRenderingHint, 0, 5);
            // getPaintArea places the area at the margin's top-left and ignores paintArea's own X
            // and Y. With the default 360 by 280 size and PlotDefInnerMargin, this gives a
            // rectangle at 55, 20 that is 285 wide and 205 high.
            paintArea = getPaintArea(paintArea, innerMargin);
            g.Clear(Color.Transparent);
            // Volcano and HeatMap get their own delegates; every other type, Scatter included, is
            // drawn by plotScatter.
            var plotMethod = type == PlotType.HeatMap ? (Action<Graphics, Rectangle, bool, DataFrame, PointMap, System.Collections.Generic.IReadOnlyCollection<int>>)plotHeatMap
                : type == PlotType.Volcano ? plotVolcano 
                : plotScatter;

            // The map is emptied before every pass and only the front-buffer pass adds points, so
            // after a back-buffer pass it holds nothing.
            bufferMap.ClearAll();
            plotMethod(g, paintArea, isBackBuffer, dataSource, bufferMap, rowIndexes);
            // Axis lines go only on the back buffer and are drawn after the points, so they lie
            // over any point that falls on them.
            if (isBackBuffer)
            {
                paintAxisLines(g, paintArea, type);
            }
        }

        /// <summary>
        /// Paints the axis lines around the appropriate areas.
        /// </summary>
        /// <param name="g">Graphics instance on which to plot</param>
        /// <param name="area">Area to draw</param>
        /// <param name="type">Plot type</param>
        private static void paintAxisLines(Graphics g, Rectangle area, PlotType type)
        {
            g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
            g.SmoothingMode = (System.Drawing.Drawing2D.SmoothingMode) 
                ZenlaTra.Math.Math.Clamp(Settings.Default.GraphicsSmoothingMode, 0, 4);
            g.TextRenderingHint = (System.Drawing.Text.TextRenderingHint) 
                ZenlaTra.Math.Math.Clamp(Settings.Default.GraphicsTextRenderingHint, 0, 5);

            // axesFrame sits PLOTAREAOFFSET outside the area on all sides. xBorder reaches only
            // down to the X axis and yBorder only left to the Y axis, so tick marks start on the
            // axis line yet line up with the ends and middle of the data range.
            Rectangle axesFrame = area.ExpandAllSides(PLOTAREAOFFSET);
            Rectangle xBorder = area.ExpandAllSides(0, 0, PLOTAREAOFFSET, 0);
            Rectangle yBorder = area.ExpandAllSides(0, 0, 0, PLOTAREAOFFSET);

            // Draw the lines composing the axes and graph
            Pen blackPen = Pens.Black;


            // X AXIS: CENTER: Just a line
            g.DrawLine(blackPen, axesFrame.BottomLeft(), axesFrame.BottomRight());

            // Y AXIS: Either a line
            Point yAxisTip = axesFrame.TopLeft();
            // A volcano plot's X range is made symmetric around zero, so its Y axis and arrow tip
            // go through the centre, where logFC is 0.
            if (type == PlotType.Volcano)
            {
                g.DrawLine(blackPen, axesFrame.BottomCenter(), axesFrame.TopCenter());
                yBorder = area.ExpandAllSides(0, 0, 0, -area.Width / 2);
                yAxisTip = axesFrame.TopCenter();
            }
            else
            {
                g.DrawLine(blackPen, axesFrame.BottomLeft(), axesFrame.TopLeft());
            }

            // Heat maps get only the two plain axis lines, with no ticks and no arrow heads.
            if (type == PlotType.HeatMap) { return; }
            // Draw tickmark lines on the borders
            // Bottom
            g.DrawLine(blackPen, xBorder.BottomLeft(), xBorder.BottomLeft().GetOffset(0, TICKSIZE));
            g.DrawLine(blackPen, xBorder.BottomCenter(), xBorder.BottomCenter().GetOffset(0, TICKSIZE));
            g.DrawLine(blackPen, xBorder.BottomRight(), xBorder.BottomRight().GetOffset(0, TICKSIZE));
            
            // Only scatter plots get Y ticks; volcano plots, with their Y axis in the middle, skip
            // them.
            if (type == PlotType.Scatter)
            {
                g.DrawLine(blackPen, yBorder.BottomLeft(), yBorder.BottomLeft().GetOffset(-TICKSIZE, 0));
                g.DrawLine(blackPen, yBorder.MiddleLeft(), yBorder.MiddleLeft().GetOffset(-TICKSIZE, 0));
                g.DrawLine(blackPen, yBorder.TopLeft(), yBorder.TopLeft().GetOffset(-TICKSIZE, 0));
            }

            // Draw a much larger tick in the right: this composes the arrow head.
            g.DrawLine(blackPen, axesFrame.BottomRight(), axesFrame.BottomRight().GetOffset(-TICKSIZE, -TICKSIZE));
            g.DrawLine(blackPen, axesFrame.BottomRight(), axesFrame.BottomRight().GetOffset(-TICKSIZE, TICKSIZE));
            // Same for Y -> except to left and up.
            g.DrawLine(blackPen, yAxisTip, yAxisTip.GetOffset(-TICKSIZE, TICKSIZE));
            g.DrawLine(blackPen, yAxisTip, yAxisTip.GetOffset(TICKSIZE, TICKSIZE));
        }

        /// <summary>
        /// Draws axis labels (inner text labels).
        /// </summary>
        /// <param name="g">Graphics instance on which to plot</param>
        /// <param name="area">Area to draw</param>
        /// <param name="type">Plot type</param>
        /// <param name="xMin">Metric -> minimum X or columnHeader</param>
        /// <param name="xMax">Metric -> maximum X or columnHeader</param>
        /// <param name="yMin">Metric -> minimum Y</param>
        /// <param name="yMax">Metric -> maximum Y</param>
        private static void paintAxisLabels(
            Graphics g, Rectangle area, PlotType type, 
            float xMin, float xMax, float yMin, float yMax)
        {
            // Values above 1000 switch to scientific form, so 1500 gives "1.5E3" while 12.34 gives
            // "12.3". Negative values never take that branch, so -5000 prints in N1 with group
            // separators.
            string numFormat(float num) => num.ToString(num > 1000 ? "#0.0E0" : "N1");

            g.SmoothingMode = (System.Drawing.Drawing2D.SmoothingMode) 
                ZenlaTra.Math.Math.Clamp(Settings.Default.GraphicsSmoothingMode, 0, 4);
            g.TextRenderingHint = (System.Drawing.Text.TextRenderingHint) 
                ZenlaTra.Math.Math.Clamp(Settings.Default.GraphicsTextRenderingHint, 0, 5);
            g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;

            // Calculate displaced strings 
            float midX = type == PlotType.Volcano ? 0 : (xMax + xMin) / 2;
            float midY = (yMax + yMin) / 2;
            Font sysFont = SystemFonts.SmallCaptionFont;
            int labelOffset = 13 + sysFont.Height / 2 + 2;
            // Calculate where to write them: we'll rotate only the Y
            int maxlen = (area.Width - area.Height) / 2;
            var paintArea = area.ExpandAllSides(labelOffset + maxlen, -maxlen, labelOffset, -maxlen);
            Brush blackBrush = Brushes.Black;

            // Rotating -90° about the centre moves the rectangle's top-left corner to the
            // bottom-left, so yMin is written at the bottom and yMax at the top, with text reading
            // upwards.
            var center = area.Center();
            g.TranslateTransform(center.X, center.Y);
            g.RotateTransform(-90f);
            g.TranslateTransform(-center.X, -center.Y);

            g.DrawString(numFormat(yMin), sysFont, blackBrush, paintArea.TopLeft(), _paintingStringFormat);
            g.DrawString(numFormat(midY), sysFont, blackBrush, paintArea.TopCenter(), _paintingStringFormat);
            g.DrawString(numFormat(yMax), sysFont, blackBrush, paintArea.TopRight(), _paintingStringFormat);

            g.ResetTransform();

            paintArea = area.ExpandAllSides(labelOffset + sysFont.Height, 0, labelOffset, 0);

            g.DrawString(numFormat(xMin), sysFont, blackBrush, paintArea.BottomLeft(), _paintingStringFormat);
            g.DrawString(numFormat(midX), sysFont, blackBrush, paintArea.BottomCenter(), _paintingStringFormat);
            g.DrawString(numFormat(xMax), sysFont, blackBrush, paintArea.BottomRight(), _paintingStringFormat);
        }

        /// <summary>
        /// Each label is given as a pair of texts to LanguageManaging.Eng; types other than Scatter
        /// and Volcano get empty strings.
        /// </summary>
        private static void getAxisLabels(PlotType type, out string xLabel, out string yLabel)
        {
            switch (type)
            {
                case PlotType.Scatter:
                    xLabel = LanguageManaging.Eng("Controle", "Control");
                    yLabel = LanguageManaging.Eng("Experimento", "Experiment");
                    break;
                case PlotType.Volcano:
                    xLabel = LanguageManaging.Eng("log₂ de Fold-Change", "log₂ of Fold-Change");
                    yLabel = LanguageManaging.Eng("log₁₀ de Valor-P Corrigido", "log₁₀ of Corrected P-Value");
                    break;
                default:
                    xLabel = String.Empty;
                    yLabel = String.Empty;
                    break;
            }
        }
        
        /// <summary>
        /// The limits come from whole columns and don't depend on rowIndexes, so the scale stays
        /// the same whichever rows are selected. nrow is only the count of selected rows.
        /// </summary>
        private static void setPlotPars(
            DataFrame dataSource, System.Collections.Generic.IReadOnlyCollection<int> rowIndexes, 
            int colX, int colY, 
            out float minX, out float maxX, out float minY, out float maxY, 
            out int nrow)
        {
            nrow = rowIndexes.Count;
            minX = (float)dataSource.GetColumnMinValue(colX);
            minY = (float)dataSource.GetColumnMinValue(colY);
            maxX = (float)dataSource.GetColumnMaxValue(colX);
            maxY = (float)dataSource.GetColumnMaxValue(colY);
        }

        /// <summary>
        /// True when any argument is NaN or positive or negative infinity; with no arguments it
        /// returns false.
        /// </summary>
        public static bool HasNaNOrInf(params float[] pars) 
            => !pars.All(par => !float.IsNaN(par) && !float.IsInfinity(par));

        private static Action<Graphics, Rectangle, bool, DataFrame, PointMap, System.Collections.Generic.IReadOnlyCollection<int>> 
        plotScatter = (Graphics g, Rectangle paintArea, bool isBackBuffer, DataFrame dataSource, PointMap bufferMap, 
            System.Collections.Generic.IReadOnlyCollection<int> rowIndexes) =>
        {
            // Columns are found by name, so the frame must hold "ctrl", "exp" and "logFC". X is
            // control, Y is experiment, and logFC only picks the point colour.
            int colctrl = dataSource.GetColumnIndex("ctrl");
            int colexp = dataSource.GetColumnIndex("exp");
            int collogFC = dataSource.GetColumnIndex("logFC");

            setPlotPars(dataSource, rowIndexes, colctrl, colexp, out float minX, out float maxX, out float minY, out float maxY, out int _);
            // Each value maps to a 0–1 fraction of its range: with minX 2 and maxX 10, x = 4 gives
            // (4 − 2) / 8 = 0.25.
            float sizeX = maxX - minX;
            float sizeY = maxY - minY;
            float getXFactorFunc(float x) => (x - minX) / sizeX;
            float getYFactorFunc(float y) => (y - minY) / sizeY;

            Func<float, float> getXFactor = getXFactorFunc;
            Func<float, float> getYFactor = getYFactorFunc;
            // A zero or non-finite span would make the division give NaN or infinity, so every
            // point on that axis is placed at the middle instead.
            if (sizeX == 0 || HasNaNOrInf(sizeX)) 
            {
                getXFactor = x => 0.5f; 
            }
            if (sizeY == 0 || HasNaNOrInf(sizeY)) 
            {
                getYFactor = y => 0.5f;
            }

            // Y is flipped because screen Y grows downwards. With Left 55 and Width 285, a factor
            // of 0.25 gives x = 55 + round(71.25) = 126.
            int xPosFunc(float x) => paintArea.Left + (int) Math.Round(paintArea.Width * getXFactor(x));
            int yPosFunc(float y) => paintArea.Bottom - (int) Math.Round(paintArea.Height * getYFactor(y));

            Pen redPen = Pens.Red;
            Pen bluePen = Pens.Blue;
            Pen grayPen = Pens.Gray;

            foreach (int rowIdx in rowIndexes)
            {
                float deltaVal = (float)dataSource.GetValue(rowIdx, collogFC);
                float xVal = (float)dataSource.GetValue(rowIdx, colctrl);
                float yVal = (float)dataSource.GetValue(rowIdx, colexp);

                // A row with any NaN or infinite value is skipped: it is neither drawn nor
                // recorded in the map.
                if (HasNaNOrInf(deltaVal, xVal, yVal)) continue;

                // The one-pixel shift is stored in the map as well, so recorded positions match
                // what drawSmallBall receives.
                int x = xPosFunc(xVal) - 1;
                int y = yPosFunc(yVal) - 1;

                // The back buffer shows every drawable row in gray. The front buffer colours a row
                // blue when logFC is negative and red otherwise, zero included, and records its
                // position.
                if (isBackBuffer)
                {
                    drawSmallBall(g, grayPen, x, y);
                }
                else
                {
                    bufferMap.AddPoint(x, y, rowIdx);
                    drawSmallBall(
                        g, 
                        deltaVal < 0f ? bluePen : redPen,
                        x, y);
                }
            }
                
            // Number labels are drawn only on the back buffer and use the full column ranges.
            if (isBackBuffer)
            {
                 paintAxisLabels(
                    g, paintArea, PlotType.Scatter, 
                    minX, maxX, minY, maxY);
            }
        };
        
        private static Action<Graphics, Rectangle, bool, DataFrame, PointMap, System.Collections.Generic.IReadOnlyCollection<int>> 
        plotVolcano = (Graphics g, Rectangle paintArea, bool isBackBuffer, DataFrame dataSource, PointMap bufferMap, 
            System.Collections.Generic.IReadOnlyCollection<int> rowIndexes) =>
        {
            // Volcano X is logFC and Y is "nlogpval". The Y minimum is discarded, so the Y axis
            // always starts at 0.
            int colFC = dataSource.GetColumnIndex("logFC");
            int collogpval = dataSource.GetColumnIndex("nlogpval");

            setPlotPars(dataSource, rowIndexes, colFC, collogpval, out float minX, out float maxX, out float _, out float maxY, out int _);
            // The X range is made symmetric about zero: minX −3 and maxX 2 become −3 to 3, so
            // logFC 0 lies at the centre.
            maxX = Math.Max(Math.Abs(maxX), Math.Abs(minX));
            minX = -maxX;
            // Y is scaled from zero to maxY, which is raised to 1 when smaller so yPosFunc never
            // divides by a tiny value. With maxY 4, a value of 1 sits a quarter of the way up.
            maxY = Math.Max(1f, maxY);
            float sizeX = maxX - minX;
            float getXFactorFunc(float x) => (x - minX) / sizeX;

            Func<float, float> getXFactor = getXFactorFunc;
            if (sizeX == 0 || HasNaNOrInf(sizeX)) 
            {
                getXFactor = x => 0.5f; 
            }
            
            int xPosFunc(float x) => paintArea.Left + (int) Math.Round(paintArea.Width * getXFactor(x));
            int yPosFunc(float y) => paintArea.Bottom - (int) Math.Round(paintArea.Height * y / maxY);

            Pen redPen = Pens.Red;
            Pen bluePen = Pens.Blue;
            Pen grayPen = Pens.Gray;

            foreach (int rowIdx in rowIndexes)
            {
                float deltaVal = (float)dataSource.GetValue(rowIdx, colFC);
                float yVal = (float)dataSource.GetValue(rowIdx, collogpval);

                if (HasNaNOrInf(deltaVal, yVal)) continue;

                int x = xPosFunc(deltaVal) - 1;
                int y = yPosFunc(yVal) - 1;

                if (isBackBuffer)
                {
                    drawSmallBall(g, grayPen, x, y);
                }
                else
                {
                    bufferMap.AddPoint(x, y, rowIdx);
                    drawSmallBall(
                        g,
                        deltaVal < 0f ? bluePen : redPen,
                        x, y);
                }
            }

            if (isBackBuffer)
            {
                paintAxisLabels(
                    g, paintArea, PlotType.Volcano, 
                    minX, maxX, 0f, maxY);
            }
        };

        private static Action<Graphics, Rectangle, bool, DataFrame, PointMap, System.Collections.Generic.IReadOnlyCollection<int>>
        plotHeatMap = (g, paintArea, isBackBuffer, dataSource, bufferMap, rowIndexes) =>
       {
       };

        /// <summary>
        /// Centring both ways makes each label sit centred on the anchor point passed to
        /// DrawString.
        /// </summary>
        private static System.Drawing.StringFormat _paintingStringFormat =
            new System.Drawing.StringFormat(System.Drawing.StringFormatFlags.NoClip)
            {
                Alignment = System.Drawing.StringAlignment.Center,
                LineAlignment = System.Drawing.StringAlignment.Center
            };

        private static Rectangle getPaintArea(Rectangle clipRect, Padding innerMargin)
        {
            return new Rectangle(
                innerMargin.Left,
                innerMargin.Top,
                clipRect.Width - innerMargin.Horizontal,
                clipRect.Height - innerMargin.Vertical);
        }

        /// <summary>
        /// Draws a TICKSIZE-wide circle whose box starts one pixel up and left of (x, y). An
        /// OverflowException for far-off coordinates is swallowed, so that point is simply not
        /// drawn.
        /// </summary>
        private static void drawSmallBall(Graphics g, Pen pen, int x, int y)
        {
            try
            {
                g.DrawEllipse(pen, x - 1, y - 1, TICKSIZE, TICKSIZE);
            }
            catch (OverflowException)
            {
            }
        }
    }
}
