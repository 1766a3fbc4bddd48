using System;
using System.Drawing;
using System.Runtime.Serialization;
using GEAP.Classes.Base.Data.DB.Serializables;
using GEAP.Classes.Base.DataFrames;
using GeapSDK.Data;
using GeapUI.Drawing;

namespace GEAP.Classes.Base.Charts
{
    /// <summary>
    /// Pair of images of a dynamic plot of two columns of a data frame: the back buffer holds the axes and every point
    /// (in gray), the front buffer the displayed rows in colour. <see cref="Map"/> finds the rows under a position.
    /// </summary>
    [DataContract(Name = "ImageBuffer", Namespace = "http://geap/serial/v03")]
    internal class ImageBuffer : IDisposable
    {
        /// <param name="id">Key of the buffer in its chart.</param>
        /// <param name="dataSource">Data frame whose columns are plotted.</param>
        /// <param name="backBuffer">Image of the static layer.</param>
        /// <param name="frontBuffer">Image of the dynamic layer.</param>
        /// <param name="columnX">Index of the column on the X axis.</param>
        /// <param name="columnY">Index of the column on the Y axis.</param>
        public ImageBuffer(string id, DataFrame dataSource, Bitmap backBuffer, Bitmap frontBuffer, int columnX, int columnY)
        {
            ID = id;
            DataSouce = dataSource;
            BackBuffer = backBuffer == null ? null : new SerialBitmap(backBuffer);
            FrontBuffer = frontBuffer == null ? null : new SerialBitmap(frontBuffer);
            ColumnX = columnX;
            ColumnY = columnY;
        }

        [DataMember(Name = "id")]
        public string ID { get; private set; }

        [DataMember(Name = "data")]
        public DataFrame DataSouce { get; private set; }

        [DataMember(Name = "colx")]
        public int ColumnX { get; private set; }

        [DataMember(Name = "coly")]
        public int ColumnY { get; private set; }

        [DataMember(Name = "back")]
        public SerialBitmap BackBuffer { get; private set; }

        [DataMember(Name = "front")]
        public SerialBitmap FrontBuffer { get; set; }

        /// <summary>Positions of the points drawn in the back buffer, with the rows at each.</summary>
        public PointMap Map => _map ?? (_map = new PointMap());

        [IgnoreDataMember]
        private PointMap _map;

        /// <summary>Redraws both layers (and the point map) in the bounds of the options.</summary>
        public void RedrawBuffers(DrawDynamicPlotOptions options, PlotType type)
        {
            var results = draw(BackBuffer, options, type, PlotLayerMode.Static);
            if (results != null)
                _map = results.PointMap;
            RedrawFrontBuffer(options, type);
        }

        /// <summary>Redraws the displayed rows of the data source in the front buffer.</summary>
        public void RedrawFrontBuffer(DrawDynamicPlotOptions options, PlotType type)
            => draw(FrontBuffer, options, type, PlotLayerMode.Dynamic);

        private DrawDynamicPlotResults draw(SerialBitmap buffer, DrawDynamicPlotOptions options, PlotType type, PlotLayerMode mode)
        {
            if (buffer?.Image == null || DataSouce == null)
                return null;
            if (!(DataSouce.Columns[ColumnX] is IDataFrameColumn<double> xCol) ||
                !(DataSouce.Columns[ColumnY] is IDataFrameColumn<double> yCol))
                return null;

            using (var g = Graphics.FromImage(buffer.Image))
            {
                g.Clear(Color.Transparent);
                var handler = new ExtendedPaintEventArgs(g, new Rectangle(Point.Empty, buffer.Image.Size));
                PlotMethods.PrepareDrawingHandler(handler);

                // The static layer draws the axes; the dynamic one only lays them out to place its points in the same spots.
                DrawDynamicPlotResults results;
                if (mode == PlotLayerMode.Static)
                {
                    results = PlotMethods.DrawPlotBaseArea(handler, xCol.Elements, yCol.Elements, options, type);
                    results.DrawPlotPoints(handler, PlotLayerMode.Static);
                }
                else
                {
                    var bounds = options.PlotDrawBounds.IsEmpty ? handler.Bounds : options.PlotDrawBounds;
                    results = new DrawDynamicPlotResults(options, bounds, xCol.Elements, yCol.Elements, type);
                    results.UpdateInnerArea(handler);
                    results.DrawPlotPoints(handler, DataSouce.DisplayedRowIndexes);
                }
                return results;
            }
        }

        public void Dispose()
        {
            BackBuffer?.Dispose();
            FrontBuffer?.Dispose();
        }
    }
}
