/*
 * Renders a quality-metrics report by filling a copy of an embedded HTML template with the session
 * title, a summary table and up to nine figures, then writes it to a stream, a file or a string.
 * The public save methods set the target file name, then run the private rendering method through
 * a wait window. Rendering updates the shared ImageOptions, setting a white background and a
 * per-figure output size. It then either embeds each figure or writes it as a separate file beside
 * the report. The caller's ImageOptions, Mode and RelativeImageSize choose the format, the
 * placement and the scale.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using GEAP.Classes.Base.Data.DB.Entries.Projects;
using GEAP.Classes.Base.Data.DB.Serializables;
using GEAP.Classes.Base.Documentation;
using GEAP.Forms.Dialog;
using GEAP.StaticMethods.Helpers;
using GeapCommon.Extensions;
using GeapUI.Imaging;
using HtmlAgilityPack;
using HtmlDocument = HtmlAgilityPack.HtmlDocument;

namespace GEAP.Classes.Base.Transcriptome
{
    internal class QualityExportParameters
    {
        private readonly DocsManager _docsManager;
        private string _fileName;

        public QualityExportParameters(QualityResults qualityResults, DocsManager docsManager)
        {
            ResultsData = qualityResults;
            _docsManager = docsManager;
            // SessionName with fallbacks to SeriesTitle and then "Experiment"; if no session is
            // open, Title stays null.
            Title = MainWindow.CurrentSession?.SessionName.OrIfEmpty(MainWindow.CurrentSession?.SeriesTitle, @"Experiment");
        }

        public SaveImageOptions ImageOptions { get; set; } = SaveImageOptions.Default;
        public FiguresExportMode Mode { get; set; } = FiguresExportMode.Embed;

        public decimal RelativeImageSize { get; set; } = 100M;
        public string Title { get; set; }
        protected QualityResults ResultsData { get; }

        /// <summary>
        /// Averages width and height over all serial images; with no images, Average on int values
        /// throws InvalidOperationException.
        /// </summary>
        public Size GetAverageImageSize()
        {
            var avgWidth = (ResultsData.GetSerialImages()).Average(img => img.Image.Width).Round();
            var avgHeight = (ResultsData.GetSerialImages()).Average(img => img.Image.Height).Round();
            return new Size(avgWidth, avgHeight);
        }

        public IEnumerable<SaveImageFormat> GetSupportedImageFormats()
        {
            // Drops the WMF, EMF, BMP and memory-bitmap formats, then moves the format matching
            // the heat map's kind to the front.
            return orderFormats(ResultsData.ImageHeatMap.GetSupportedFormats().Exclude(NativeImageFormat.Wmf, NativeImageFormat.Emf, NativeImageFormat.Bmp, NativeImageFormat.MemoryBmp));
        }

        /// <summary>
        /// Clearing the file name makes the image folder empty, so in Link mode figure files are
        /// written relative to the working directory.
        /// </summary>
        public DialogResult SaveAsync(Stream outStream)
        {
            _fileName = "";
            return WaitWindow.DoAsync(saveSync, outStream);
        }


        /// <summary>
        /// Ignores the dialog result; if rendering does not finish, it returns whatever bytes
        /// reached the stream, possibly an empty string.
        /// </summary>
        public string GetSavedHTML()
        {
            using (var ms = new MemoryStream())
            {
                SaveAsync(ms);
                return Encoding.UTF8.GetString(ms.ToArray());
            }
        }

        /// <summary>
        /// Renders into memory first and writes the report file only when the result is OK; in Link
        /// mode figure files may already exist in the folder by then.
        /// </summary>
        public DialogResult SaveAsync(string fileName)
        {
            _fileName = fileName;
            using (var ms = new MemoryStream())
            {
                var result = WaitWindow.DoAsync(saveSync, ms);
                if (result != DialogResult.OK) return result;
                ms.Seek(0, SeekOrigin.Begin);
                File.WriteAllBytes(fileName, ms.ToArray());
                return result;
            }
        }

        private IEnumerable<SaveImageFormat> orderFormats(IEnumerable<SaveImageFormat> fmts)
        {
            // A heat map of type SerialSVG makes SVG the preferred format, otherwise PNG; e.g. an
            // SVG heat map yields SVG first, then the others.
            var firstFmt = ResultsData.ImageHeatMap is SerialSVG
                ? (SaveImageFormat) SvgImageFormat.Instance
                : NativeImageFormat.Png;
            // Key 1 for the preferred format and 2 for the rest; OrderBy is stable, so the other
            // formats keep their incoming order.
            return fmts.OrderBy(fmt => fmt.Equals(firstFmt) ? 1 : 2);
        }

        private void saveSync(Stream stream)
        {
            // The folder comes from the target file name; without one, linked figures get bare
            // relative paths.
            var outFolder = string.IsNullOrWhiteSpace(_fileName) ? "" : Path.GetDirectoryName(_fileName);
            // Uses the format's first extension, or nothing if it lists none.
            var imgExt = ImageOptions.ImageFormat.Extensions.FirstOrDefault() ?? "";
            ImageOptions.BackgroundColor = Color.White;
            var isSVG = ImageOptions.ImageFormat.Equals(SvgImageFormat.Instance);

            // Each key is matched to an element with id "Figls:" plus that key in the template,
            // e.g. "Figls:pca".
            var images = new Dictionary<string, SerialImage>
            {
                {"hm", ResultsData.ImageHeatMap},
                {"out_hm", ResultsData.ImageHeatMapOut},
                {"pca", ResultsData.ImagePCA},
                {"box", ResultsData.ImageBoxPlot},
                {"out_box", ResultsData.ImageBoxPlotOut},
                {"dens", ResultsData.ImageDens},
                {"msd", ResultsData.ImageMsd},
                {"ma", ResultsData.ImageMA},
                {"out_ma", ResultsData.ImageMAOut}
            };

            var summaryRows = ResultsData.SummaryTable; 
            var doc = _docsManager.GetEmbeddedDocCopy("QualityMetricsReport");
            var head = doc.DocumentNode.Element("html").Element("head");
            var meta = head.Elements("meta");
            head.Element("title").AppendChild(doc.CreateTextNode(Title));
            // Stores the sample titles joined by ";" and, in the same order, an "x" for each row
            // that has any outlier; First throws if the template lacks either meta tag.
            meta.First(e => e.GetAttributeValue("name", null) == "samples").SetAttributeValue("content", string.Join(";", summaryRows.Select(r => r.Title)));
            meta.First(e => e.GetAttributeValue("name", null) == "outliers").SetAttributeValue("content", string.Join(";", summaryRows.Select(r => r.Outliers.Any() ? "x" : "")));

            foreach (var pheader in doc.DocumentNode.SelectNodes("//h1[@class='report-title']"))
            {
                pheader.AppendChild(doc.CreateTextNode(Title));
            }

            // Rows go into the header row's parent after the existing children, so they follow the
            // header in summary order.
            var outliers = doc.GetElementbyId("outliers-table-header");
            // Flips on each row so that every second row gets the tinted colors.
            var odd = false;
            foreach (var row in summaryRows)
            {
                var tr = doc.CreateElement("tr");
                foreach (var cell in addrows(row, odd, doc))
                {
                    tr.AppendChild(cell);
                }
                outliers.ParentNode.AppendChild(tr);
                odd = !odd;
            }

            foreach (var serialImage in images)
            {
                HtmlNode image;
                // Figures without a placeholder in the template are skipped and never rendered or
                // saved.
                if ((image = doc.GetElementbyId("Figls:" + serialImage.Key)) is null) continue;
                // Must run before saving, because the size it sets is used both for the rendering
                // and for the width and height attributes below.
                doSerXMLImage(serialImage.Value);
                if (Mode == FiguresExportMode.Embed)
                {
                    serialImage.Value.SaveForWeb(ref image, ImageOptions);
                    if (isSVG) image.SetAttributeValue("shape-rendering", "auto");
                }
                else
                {
                    // Link mode names the file after the key, e.g. "pca.png", and points src at
                    // that relative name.
                    var fileName = serialImage.Key + "." + imgExt;
                    serialImage.Value.Save(Path.Combine(outFolder, fileName), ImageOptions);
                    image.SetAttributeValue("src", fileName);
                }
                image.SetAttributeValue("width", ImageOptions.OutputSize.Width.ToString());
                image.SetAttributeValue("height", ImageOptions.OutputSize.Height.ToString());
            }

            doc.Save(stream);
        }

        private void doSerXMLImage(SerialImage serialImage)
        {
            // Scales by the percentage, e.g. 801×600 at 50 gives 400.5×300, and ToSize truncates
            // to 400×300.
            ImageOptions.OutputSize = new SizeF(serialImage.Image.Width * (float)RelativeImageSize / 100,
                serialImage.Image.Height * (float)RelativeImageSize / 100).ToSize();
        }

       /// <summary>
       /// Yields six cells: a checkbox that calls checkboxEvent with the row index, the index, the
       /// title, and an "x" for outlier kinds 0, 1 and 2. On tinted rows the cells alternate
       /// between two shades; on other rows every cell is white.
       /// </summary>
       private IEnumerable<HtmlNode> addrows(QualitySummaryRow row, bool odd, HtmlDocument doc)
        {
            var oddRow = odd;
            var ind = row.Index;

            yield return createHtmlNode("td", createEmptyNode("input", new[] { ("type", "checkbox"), ("name", "ReportObjectCheckBoxes"), ("onchange", $"checkboxEvent({ind})") }), new[] { ("bgcolor", rowColor(ref oddRow)) });
            yield return createTextElement("td", $"{ind}", new[] { ("bgcolor", cellColor(ref oddRow)) });
            yield return createTextElement("td", row.Title, new[] { ("bgcolor", rowColor(ref oddRow)) });
            yield return createTextElement("td", row.Outliers.Contains(0) ? "x" : "", new[] { ("bgcolor", cellColor(ref oddRow)) });
            yield return createTextElement("td", row.Outliers.Contains(1) ? "x" : "", new[] { ("bgcolor", rowColor(ref oddRow)) });
            yield return createTextElement("td", row.Outliers.Contains(2) ? "x" : "", new[] { ("bgcolor", cellColor(ref oddRow)) });

            string rowColor(ref bool o) => o ? "#d0d0ff" : "#ffffff";
            string cellColor(ref bool o) => o ? "#e0e0f0" : "#ffffff";

            HtmlNode createHtmlNode(string name, HtmlNode subNode, (string, string)[] attrs)
            {
                var node = doc.CreateElement(name);
                foreach (var (item1, item2) in attrs)
                {
                    node.SetAttributeValue(item1, item2);
                }

                if (subNode is object)
                {
                    node.AppendChild(subNode);
                }
                return node;
            }

            // Blank or whitespace text adds no text node, leaving an empty cell.
            HtmlNode createTextElement(string name, string text, (string, string)[] attrs) => createHtmlNode(name, string.IsNullOrWhiteSpace(text) ? null : doc.CreateTextNode(text), attrs);
            HtmlNode createEmptyNode(string name, (string, string)[] attrs) => createHtmlNode(name, (HtmlNode)null, attrs);
        }

        /// <summary>
        /// Link saves each figure as its own file and sets the image src to it; Embed writes the
        /// figure into the image node itself.
        /// </summary>
        public enum FiguresExportMode
        {
            [EnumOption(@"link", @"Arquivos separados", @"Linked files")]
            Link,
            [EnumOption(@"embed", @"Figuras anexadas", @"Embedded figures")]
            Embed
        }
    }
}
