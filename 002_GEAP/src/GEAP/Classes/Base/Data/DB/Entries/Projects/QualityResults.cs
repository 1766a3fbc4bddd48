/*
 * Holds the quality-metrics results of an analysis in serializable form. The first part is a
 * summary table of rows, each naming a metric and the zero-based indexes of its outlier samples.
 * The second part is nine images loaded from files through SerialImage.FromFile: heatmap, PCA, box
 * plot, density, MA and msd, plus outlier versions of the heatmap, box plot and MA plot.
 * SetMetaFiles fills all nine images. GetSerialImages yields them in a fixed order, and Dispose
 * releases each one that is set.
 */
using GEAP.Classes.Base.Data.DB.Serializables;
using GEAP.Classes.Base.IO;
using GeapCommon.Extensions;
using RGeapAPI.Analysis.Result;
using REnvironment.ObjectNameLib;
using RGeapAPI.Utils.ListTable.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using GeapSDK.Language;
using System.Runtime.Serialization;
using GEAP.StaticMethods.Extensions;
using GeapCommon.UIControls.Button;

namespace GEAP.Classes.Base.Data.DB.Entries.Projects
{
    [DataContract(Name = "QMetricsTableRow", Namespace = "http://geap/serial/v03")]
    class QualitySummaryRow
    {
        /// <summary>
        /// The deserializer skips constructors, so defaults are set here and then overwritten by
        /// any stored members.
        /// </summary>
        [OnDeserializing]
        void deserializing(StreamingContext context)
        {
            initialize();
        }

        void initialize()
        {
            Index = -1;
            Title = "";
            Outliers = new List<int>();
        }

        /// <summary>
        /// Private parameterless constructor; it gives the same defaults as deserialization.
        /// </summary>
        QualitySummaryRow() { initialize(); }

        public QualitySummaryRow(int index, string title, List<int> outliers)
        {
            Index = index;
            Title = title;
            Outliers = outliers;
        }

        [DataMember(Name = "index")]
        public int Index { get; private set; }

        [DataMember(Name = "title")]
        public string Title { get; private set; }

        [DataMember(Name = "outliers")]
        public List<int> Outliers { get; private set; }

        /// <summary>
        /// Indexes are shown one-based, so outliers [0, 3] become "1, 4". An empty list joins to an
        /// empty string, which is passed through OrIfEmpty with "OK".
        /// </summary>
        public string FormattedResult()
        {
            return string.Join(", ", Outliers.Select(i => $"{i + 1}"))
                .OrIfEmpty("OK");
        }

        /// <summary>
        /// Lets a row be used directly as an (index, title, formatted outliers) tuple.
        /// </summary>
        public static implicit operator (int, string, string)(QualitySummaryRow row)
        {
            return (row.Index, row.Title, row.FormattedResult());
        }

    }

    [DataContract(Name = "QMetricsResults", Namespace = "http://geap/serial/v03")]
    class QualityResults : IDisposable
    {

        #region [ PROPERTIES ]

        [DataMember(Name = "summtable")]
        public List<QualitySummaryRow> SummaryTable { get; private set; }

        #endregion

        #region [ SERIAL VARIABLES ]

        [DataMember(Name = "imghm")]
        internal SerialImage ImageHeatMap { get; set; }

        [DataMember(Name = "imgouthm")]
        internal SerialImage ImageHeatMapOut { get; set; }


        [DataMember(Name = "imgpca")]
        internal SerialImage ImagePCA { get; set; }

        [DataMember(Name = "imgbox")]
        internal SerialImage ImageBoxPlot { get; set; }

        [DataMember(Name = "imgoutbox")]
        internal SerialImage ImageBoxPlotOut { get; set; }

        [DataMember(Name = "imgdens")]
        internal SerialImage ImageDens { get; set; }

        [DataMember(Name = "imgma")]
        internal SerialImage ImageMA { get; set; }

        [DataMember(Name = "imgoutma")]
        internal SerialImage ImageMAOut { get; set; }

        [DataMember(Name = "imgmsd")]
        internal SerialImage ImageMsd { get; set; }

        #endregion

        #region [ METHODS ]

        /// <summary>
        /// Each path is loaded into the property at the matching position, so the argument order
        /// must follow the property list.
        /// </summary>
        public void SetMetaFiles(string hm, string outhm, string pca, string box, string outbox,
            string dens, string ma, string outma, string msd)
        {
            ImageHeatMap = readToMemory(hm);
            ImageHeatMapOut = readToMemory(outhm);
            ImagePCA = readToMemory(pca);
            ImageBoxPlot = readToMemory(box);
            ImageBoxPlotOut = readToMemory(outbox);
            ImageDens = readToMemory(dens);
            ImageMA = readToMemory(ma);
            ImageMAOut = readToMemory(outma);
            ImageMsd = readToMemory(msd);
        }

        public QualityResults()
        {
            initialize();
        }

        void initialize()
        {
            SummaryTable = new List<QualitySummaryRow>();
        }

        /// <summary>
        /// Ensures SummaryTable is a list even when the stored data omits it.
        /// </summary>
        [OnDeserializing]
        void deserializing(StreamingContext context) => initialize();

        [OnSerializing]
        void serializing(StreamingContext context) { }

        /// <summary>
        /// Always yields nine items in the order of SetMetaFiles; any image that was never set
        /// comes back as null.
        /// </summary>
        internal IEnumerable<SerialImage> GetSerialImages()
        {
            yield return ImageHeatMap;
            yield return ImageHeatMapOut;
            yield return ImagePCA;
            yield return ImageBoxPlot;
            yield return ImageBoxPlotOut;
            yield return ImageDens;
            yield return ImageMA;
            yield return ImageMAOut;
            yield return ImageMsd;
        }

        private static SerialImage readToMemory(string filePath)
        {
            return SerialImage.FromFile(filePath);
        }

        /// <summary>
        /// The null checks let this run on results whose images were only partly set.
        /// </summary>
        public void Dispose()
        {
            ImageHeatMap?.Dispose();
            ImageHeatMapOut?.Dispose();
            ImagePCA?.Dispose();
            ImageBoxPlot?.Dispose();
            ImageBoxPlotOut?.Dispose();
            ImageDens?.Dispose();
            ImageMA?.Dispose();
            ImageMAOut?.Dispose();
            ImageMsd?.Dispose();
        }

        #endregion

    }

}
