/*
 * Draws two-layer scatter or volcano plots through an IDrawingHandler. DrawPlotBaseArea lays out a
 * DrawDynamicPlotResults within the chosen bounds and paints the axes with least, middle and
 * greatest labels. DrawPlotPoints then maps each selected row's x and y into that inner area. The
 * static layer records each point's pixel in the results' point map and draws it gray, while the
 * dynamic layer colours points by plot type. Both layers must be laid out from the same values and
 * bounds for their points to land on the same pixels.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using GEAP.Properties;
using GeapUI.Drawing;

namespace GEAP.Classes.Base.Charts
{
    partial class PlotMethods
    {
        /// <summary>Sets the smoothing and text rendering of a GDI+ handler as the settings ask.</summary>
        public static void PrepareDrawingHandler(IDrawingHandler handler)
        {
            // Only GDI+ handlers get these settings; any other handler is left as it is.
            if (handler is IGraphicsHandler gh)
            {
                gh.Graphics.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceOver;
                // Stored numbers are clamped to 0-4 for smoothing and 0-5 for text hints, so any
                // stored value casts to a member of the enum.
                gh.Graphics.SmoothingMode = (System.Drawing.Drawing2D.SmoothingMode)
                    ZenlaTra.Math.Math.Clamp(Settings.Default.GraphicsSmoothingMode, 0, 4);
                gh.Graphics.TextRenderingHint = (System.Drawing.Text.TextRenderingHint)
                    ZenlaTra.Math.Math.Clamp(Settings.Default.GraphicsTextRenderingHint, 0, 5);
            }
        }

        /// <summary>
        /// Lays out a plot of <paramref name="xValues"/> against <paramref name="yValues"/> in the options' bounds and draws
        /// its axes with the least, middle and greatest value of each.
        /// </summary>
        /// <returns>The layout, through which the points are drawn.</returns>
        public static DrawDynamicPlotResults DrawPlotBaseArea(IDrawingHandler handler, IReadOnlyList<double> xValues,
            IReadOnlyList<double> yValues, DrawDynamicPlotOptions options, PlotType type)
        {
            // An empty PlotDrawBounds means the whole handler area.
            var bounds = options.PlotDrawBounds.IsEmpty ? handler.Bounds : options.PlotDrawBounds;
            var results = new DrawDynamicPlotResults(options, bounds, xValues, yValues, type);
            results.UpdateInnerArea(handler);
            var inner = results.InnerArea;

            // X axis along the inner area's bottom, Y axis along its left edge.
            handler.DrawLine(options.AxisPen, new PointF(inner.Left, inner.Bottom), new PointF(inner.Right, inner.Bottom));
            handler.DrawLine(options.AxisPen, new PointF(inner.Left, inner.Top), new PointF(inner.Left, inner.Bottom));

            using (var format = new StringFormat { LineAlignment = StringAlignment.Near })
            {
                var xArea = results.XAxisArea;
                var xLabels = new[] { results.MinX, results.MiddleX, results.MaxX };
                var xAligns = new[] { StringAlignment.Near, StringAlignment.Center, StringAlignment.Far };
                // The least, middle and greatest X labels sit left, centred and right in the X
                // axis area, with three significant digits: 1234.5 shows as 1.23E+03.
                for (int i = 0; i < 3; i++)
                {
                    format.Alignment = xAligns[i];
                    handler.DrawString(xLabels[i].ToString("G3"), options.Font, options.TextBrush, xArea, format);
                }

                format.Alignment = StringAlignment.Far;
                var yArea = results.YAxisArea;
                // Y labels run from greatest at the top to least at the bottom, placed by line
                // alignment in a box beside the inner area; the box width keeps 2 pixels clear of
                // the Y axis and never drops below zero.
                var yLabels = new[] { results.MaxY, results.MiddleY, results.MinY };
                var yAligns = new[] { StringAlignment.Near, StringAlignment.Center, StringAlignment.Far };
                for (int i = 0; i < 3; i++)
                {
                    format.LineAlignment = yAligns[i];
                    handler.DrawString(yLabels[i].ToString("G3"), options.Font, options.TextBrush,
                        new RectangleF(yArea.Left, inner.Top, Math.Max(0, inner.Left - yArea.Left - 2), inner.Height), format);
                }
            }

            results.Conclude();
            return results;
        }

        /// <summary>
        /// Draws the points the results select: in the static layer all in gray, recorded in the point map; in the
        /// dynamic layer red when overexpressed (volcano: logFC above 0; scatter: experiment above control), blue otherwise.
        /// </summary>
        public static void DrawPlotPoints(IDrawingHandler handler, DrawDynamicPlotResults results, PlotLayerMode layerMode)
        {
            var inner = results.InnerArea;
            double spanX = results.MaxX - results.MinX;
            double spanY = results.MaxY - results.MinY;
            // Rows outside either value list and non-finite values are skipped without error.
            foreach (int i in results.XYSelector)
            {
                if (i < 0 || i >= results.XValues.Count || i >= results.YValues.Count)
                    continue;
                double x = results.XValues[i], y = results.YValues[i];
                if (double.IsNaN(x) || double.IsInfinity(x) || double.IsNaN(y) || double.IsInfinity(y))
                    continue;

                // Each value becomes a fraction of its range, and a range without spread puts the
                // point at the centre. With MinX 0, MaxX 10 and a 200-pixel-wide inner area, x =
                // 2.5 lands 50 pixels right of the left edge.
                double fx = results.HasXRange ? (x - results.MinX) / spanX : 0.5;
                double fy = results.HasYRange ? (y - results.MinY) / spanY : 0.5;
                int px = inner.Left + (int)Math.Round(inner.Width * fx);
                // Screen Y grows downward, so the fraction is measured up from the bottom.
                int py = inner.Bottom - (int)Math.Round(inner.Height * fy);

                Pen pen;
                if (layerMode == PlotLayerMode.Static)
                {
                    results.PointMap.AddPoint(px, py, i);
                    pen = Pens.Gray;
                }
                else
                {
                    // Volcano plots test x above 0; any other plot type tests y above x.
                    bool over = results.PlotType == PlotType.Volcano ? x > 0 : y > x;
                    pen = over ? Pens.Red : Pens.Blue;
                }
                // Each point is a 3x3 pie outline centred on its pixel, drawn with the pen only.
                handler.FillPie(null, pen, new Rectangle(px - 1, py - 1, 3, 3), 0, 360);
            }
        }
    }
}
