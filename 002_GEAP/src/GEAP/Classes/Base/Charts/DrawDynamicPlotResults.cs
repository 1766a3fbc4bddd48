/*
 * Computes value ranges and layout rectangles for one plot of paired x and y values, then hands
 * itself to PlotMethods to draw the points. The constructor takes the min, max and middle of each
 * axis from finite values only, makes the x range symmetric for volcano plots, and puts
 * zero-thickness axis rectangles on the bottom and left edges. UpdateInnerArea later shrinks the
 * drawing area to make room for axis text. Conclude marks the result as successful.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using GEAP.Classes.Options.RService;
using GeapCommon.Extensions;
using GeapUI.Drawing;

namespace GEAP.Classes.Base.Charts
{
    internal class DrawDynamicPlotResults
    {
        public DrawDynamicPlotResults(DrawDynamicPlotOptions options,
            Rectangle innerArea,
            IReadOnlyList<double> xValues,
            IReadOnlyList<double> yValues,
            PlotType plotType)
        {
            InitialBounds = innerArea; InnerArea = innerArea;
            XValues = xValues;
            YValues = yValues;
            PlotType = plotType;
            Options = options;
            // Only indices present in both lists are plotted; for example, 5 x values and 3 y
            // values give indices 0 to 2.
            XYSelector = Enumerable.Range(0, Math.Min(xValues.Count, yValues.Count));
            PointMap = new PointMap();

            // NaN and infinite values are dropped before taking min and max. HasXRange is then
            // narrowed to false when all finite values are equal, leaving MiddleX at the minimum
            // instead of dividing a zero-width range.
            HasXRange = Collections.MinMax(xValues.Where(v => !MathHelper.IsNaNOrInf(v)), out var minX, out var maxX);
            MinX = minX;
            MaxX = maxX;
            MiddleX = minX;
            if (HasXRange)
            {
                if (HasXRange = !minX.Equals(maxX) && !MathHelper.IsNaNOrInf(minX) && !MathHelper.IsNaNOrInf(maxX))
                {
                    MiddleX = (maxX + minX) / 2d;
                    // A volcano plot spanning zero gets a range symmetric around zero: min -2 and
                    // max 5 become -5 and 5, with middle 0.
                    if (plotType == PlotType.Volcano && maxX > 0 && minX < 0)
                    {
                        MinX = Math.Min(minX, -Math.Abs(maxX));
                        MaxX = Math.Max(maxX, Math.Abs(minX));
                        MiddleX = 0;
                    }
                }
            }
            HasYRange = Collections.MinMax(yValues.Where(v => !MathHelper.IsNaNOrInf(v)), out var minY, out var maxY);
            MinY = minY;
            MaxY = maxY;
            MiddleY = minY;
            if (HasYRange)
            {
                if (HasYRange = !minY.Equals(maxY) && !MathHelper.IsNaNOrInf(minY) && !MathHelper.IsNaNOrInf(maxY))
                {
                    MiddleY = (maxY + minY) / 2d;
                }
            }

            // These are placeholders with zero height and zero width until UpdateInnerArea sizes
            // them from measured text.
            XAxisArea = new Rectangle(DrawingForms.BottomLeft(innerArea), new Size(innerArea.Width, 0));
            YAxisArea = new Rectangle(DrawingForms.TopLeft(innerArea), new Size(0, innerArea.Height));
        }

        public PointMap PointMap { get; }
        public Rectangle InitialBounds { get; }
        public Rectangle InnerArea { get; private set; }
        public bool Success { get; private set; }
        public DrawDynamicPlotOptions Options { get; }
        public bool HasXRange { get; }
        public bool HasYRange { get; }
        public double MinX { get; }
        public double MinY { get; }
        public double MaxX { get; }
        public double MaxY { get; }
        public double MiddleX { get; }
        public double MiddleY { get; }

        public PlotType PlotType { get; }
        public IReadOnlyList<double> XValues { get; }
        public IReadOnlyList<double> YValues { get; }
        public IEnumerable<int> XYSelector { get; private set; }
        public Rectangle XAxisArea { get; private set; } = Rectangle.Empty;
        public Rectangle YAxisArea { get; private set; } = Rectangle.Empty;

        public void DrawPlotPoints(IDrawingHandler handler, PlotLayerMode layerMode)
        {
            PlotMethods.DrawPlotPoints(handler, this, layerMode);
        }

        /// <summary>
        /// Replaces the stored selection, so later calls through the other overload also draw only
        /// these indices.
        /// </summary>
        public void DrawPlotPoints(IDrawingHandler handler, IEnumerable<int> xySelector)
        {
            XYSelector = xySelector;
            PlotMethods.DrawPlotPoints(handler, this, PlotLayerMode.Dynamic);
        }

        public void UpdateInnerArea(IDrawingHandler handler)
        {
            // When the handler's bounds can't be drawn on, the previous areas are kept unchanged.
            if (!DrawingForms.IsDrawable(handler.Bounds))
                return;
            var font = Options.Font;
            var axisLineHeight = font.Height + 3;

            // Margin for the y labels: the tallest measured height among min, middle and max, each
            // formatted with three significant digits.
            var textHeight = System.Linq.Enumerable.Max(new[] { MinY, MiddleY, MaxY }.Select(v => handler.MeasureString(v.ToString("G3"), font, handler.Bounds.Size).Height)).Round();

            // Always derived from InitialBounds, so repeated calls don't shrink the area further.
            InnerArea = DrawingForms.ExpandAllSides(InitialBounds, 0, 0, -axisLineHeight, -textHeight);
            YAxisArea = DrawingForms.RectangleTo(DrawingForms.TopLeft(InitialBounds), DrawingForms.BottomLeft(InnerArea));
            XAxisArea = DrawingForms.RectangleTo(DrawingForms.BottomLeft(InnerArea), DrawingForms.BottomRight(InitialBounds));
        }

        public void Conclude()
        {
            Success = true;
        }
    }
}
