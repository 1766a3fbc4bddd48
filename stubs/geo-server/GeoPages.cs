// Part of the GEO and Bioconductor stand-in (see GeoServer.cs): GEO's acc.cgi and GDSbrowser pages, cut from the stored
// family SOFT files (geo/**/*_family.soft.gz) and DataSet SOFT files (geo/datasets/**/GDS….soft.gz) of the data folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

namespace GeoStandIn
{
    internal static class GeoPages
    {
        private const string GeoFtp = "ftp://ftp.ncbi.nlm.nih.gov/geo";
        private const int QuickRows = 20;

        // acc.cgi's targ values that name a kind of record
        private static readonly Dictionary<string, string> _targets = new Dictionary<string, string>
        {
            ["gse"] = "Series",
            ["gpl"] = "Platform",
            ["gsm"] = "Sample"
        };

        /// <summary>
        /// acc.cgi: the records <c>targ</c> selects around <c>acc</c> (self, gse, gpl, gsm, all), with the amount <c>view</c>
        /// asks (brief: attributes; quick: and the first 20 table rows; full: all; data: the table), as SOFT text or HTML (<c>form</c>).
        /// </summary>
        public static Page Accession(string root, Dictionary<string, string> query, string ftpBase)
        {
            string acc = value(query, "acc", "");
            string targ = value(query, "targ", "self").ToLowerInvariant();
            string view = value(query, "view", "quick").ToLowerInvariant();
            bool html = value(query, "form", "html").ToLowerInvariant() != "text";

            Dictionary<string, SoftRecord> records = readRecords(root);
            if (!records.TryGetValue(acc, out SoftRecord record))
            {
                return new Page(404, html ? "text/html" : "text/plain", $"Could not find a public or private accession \"{acc}\"");
            }
            List<SoftRecord> selected = select(records, record, targ).ToList();
            string text = html ? toHtml(selected, view) : toSoft(selected, view);
            return new Page(200, html ? "text/html" : "text/plain", text.Replace(GeoFtp, ftpBase));
        }

        /// <summary>
        /// GDSbrowser: a DataSet's page, its attributes linking the platform and the reference series to acc.cgi.
        /// </summary>
        public static Page DataSetBrowser(string root, string gds)
        {
            string file = Regex.IsMatch(gds, @"^GDS\d+$", RegexOptions.IgnoreCase)
                ? Directory.EnumerateFiles(Path.Combine(root, "geo", "datasets"), gds.ToUpperInvariant() + ".soft.gz",
                                           SearchOption.AllDirectories).FirstOrDefault()
                : null;
            if (file == null)
            {
                return new Page(404, "text/html", $"<html><body>DataSet {WebUtility.HtmlEncode(gds)} was not found.</body></html>");
            }
            var html = new StringBuilder("<html><head><title>GEO DataSet Browser</title></head><body>\n");
            html.Append($"<h1>DataSet {gds.ToUpperInvariant()}</h1>\n<table>\n");
            foreach (string line in readLines(file).SkipWhile(l => !l.StartsWith("^DATASET", StringComparison.Ordinal))
                                                   .Skip(1).TakeWhile(l => l.StartsWith("!dataset_", StringComparison.Ordinal)))
            {
                string[] kv = line.Substring("!dataset_".Length).Split(new[] { " = " }, 2, StringSplitOptions.None);
                string shown = Regex.IsMatch(kv[1], @"^G(SE|PL|SM)\d+$")
                    ? $"<a href=\"/geo/query/acc.cgi?acc={kv[1]}\">{kv[1]}</a>"
                    : WebUtility.HtmlEncode(kv[1]);
                html.Append($"<tr valign=\"top\"><th align=\"left\">{label(kv[0])}:</th><td>{shown}</td></tr>\n");
            }
            return new Page(200, "text/html", html.Append("</table>\n</body></html>\n").ToString());
        }

        private static IEnumerable<SoftRecord> select(Dictionary<string, SoftRecord> records, SoftRecord record, string targ)
        {
            if (targ == "all")
            {
                return new[] { "gse", "gpl", "gsm" }.SelectMany(t => select(records, record, t)).Distinct();
            }
            if (!_targets.TryGetValue(targ, out string kind) || kind == record.Kind)
            {
                return new[] { record };
            }
            // a record names its relatives in !Series_sample_id, !Sample_platform_id, !Platform_series_id…
            return record.Values($"!{record.Kind}_{kind.ToLowerInvariant()}_id")
                         .Where(records.ContainsKey)
                         .Select(a => records[a]);
        }

        private static string toSoft(IEnumerable<SoftRecord> records, string view)
        {
            var soft = new StringBuilder();
            foreach (SoftRecord record in records)
            {
                soft.Append(record.Lines[0]).Append('\n');
                if (view != "data")
                {
                    foreach (string line in record.Attributes.Where(l => view != "brief" || !l.StartsWith("#", StringComparison.Ordinal)))
                    {
                        soft.Append(line).Append('\n');
                    }
                }
                if (view != "brief" && record.Table.Count > 0)
                {
                    int rows = view == "quick" ? Math.Min(QuickRows + 1, record.Table.Count) : record.Table.Count;
                    soft.Append($"!{record.Kind.ToLowerInvariant()}_table_begin\n");
                    foreach (string line in record.Table.Take(rows))
                    {
                        soft.Append(line).Append('\n');
                    }
                    soft.Append($"!{record.Kind.ToLowerInvariant()}_table_end\n");
                }
            }
            return soft.ToString();
        }

        private static string toHtml(IEnumerable<SoftRecord> records, string view)
        {
            var html = new StringBuilder("<html><head><title>GEO Accession viewer</title></head><body>\n");
            foreach (SoftRecord record in records)
            {
                html.Append("<table cellpadding=\"2\" cellspacing=\"0\">\n");
                html.Append($"<tr valign=\"top\"><td nowrap>{record.Kind} <strong class=\"acc\" id=\"{record.Accession}\">" +
                            $"<a href=\"/geo/query/acc.cgi?acc={record.Accession}\">{record.Accession}</a></strong></td><td></td></tr>\n");
                if (view != "data")
                {
                    foreach (string line in record.Attributes.Where(l => l.StartsWith("!", StringComparison.Ordinal)))
                    {
                        string[] kv = line.Substring(record.Kind.Length + 2).Split(new[] { " = " }, 2, StringSplitOptions.None);
                        html.Append($"<tr valign=\"top\"><td nowrap>{label(kv[0])}</td><td>{WebUtility.HtmlEncode(kv.Length > 1 ? kv[1] : "")}</td></tr>\n");
                    }
                }
                html.Append("</table>\n");
                if (view != "brief" && record.Table.Count > 0)
                {
                    int rows = view == "quick" ? Math.Min(QuickRows + 1, record.Table.Count) : record.Table.Count;
                    html.Append("<p>Data table</p>\n<pre>\n");
                    foreach (string line in record.Table.Take(rows))
                    {
                        html.Append(WebUtility.HtmlEncode(line)).Append('\n');
                    }
                    html.Append("</pre>\n");
                    if (rows < record.Table.Count)
                    {
                        long bytes = record.Table.Sum(l => Encoding.UTF8.GetByteCount(l) + 1L);
                        html.Append($"<p>Table truncated, full table size <strong>{(bytes + 1023) / 1024} Kbytes</strong>.</p>\n");
                    }
                }
            }
            return html.Append("</body></html>\n").ToString();
        }

        // Series, Platform and Sample records of every family SOFT file in the folder; the first copy of a record wins.
        private static Dictionary<string, SoftRecord> readRecords(string root)
        {
            var records = new Dictionary<string, SoftRecord>(StringComparer.OrdinalIgnoreCase);
            var head = new Regex(@"^\^(?<kind>SERIES|PLATFORM|SAMPLE|DATABASE) = (?<acc>\S+)$");
            foreach (string file in Directory.EnumerateFiles(Path.Combine(root, "geo"), "*_family.soft.gz", SearchOption.AllDirectories)
                                             .OrderBy(f => f, StringComparer.Ordinal))
            {
                SoftRecord current = null;
                foreach (string line in readLines(file))
                {
                    Match m = head.Match(line);
                    if (m.Success)
                    {
                        string kind = m.Groups["kind"].Value.Substring(0, 1) + m.Groups["kind"].Value.Substring(1).ToLowerInvariant();
                        string acc = m.Groups["acc"].Value;
                        current = kind == "Database" || records.ContainsKey(acc) ? null : records[acc] = new SoftRecord(kind, acc);
                    }
                    current?.Lines.Add(line);
                }
            }
            return records;
        }

        private static IEnumerable<string> readLines(string gzFile)
        {
            using (var reader = new StreamReader(new GZipStream(File.OpenRead(gzFile), CompressionMode.Decompress), Encoding.UTF8))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    yield return line;
                }
            }
        }

        private static string label(string key)
        {
            string text = key.Replace('_', ' ');
            return char.ToUpperInvariant(text[0]) + text.Substring(1);
        }

        private static string value(Dictionary<string, string> query, string key, string otherwise)
            => query.TryGetValue(key, out string v) && v.Length > 0 ? v : otherwise;
    }

    /// <summary>
    /// One record of a SOFT file: its "^KIND = ACC" line, attribute and column lines, and data table (header row first).
    /// </summary>
    internal sealed class SoftRecord
    {
        public SoftRecord(string kind, string accession)
        {
            Kind = kind;
            Accession = accession;
        }

        public string Kind { get; }
        public string Accession { get; }
        public List<string> Lines { get; } = new List<string>();

        public IEnumerable<string> Attributes
            => Lines.Skip(1).TakeWhile(l => !l.EndsWith("_table_begin", StringComparison.Ordinal));

        public List<string> Table
            => Lines.SkipWhile(l => !l.EndsWith("_table_begin", StringComparison.Ordinal)).Skip(1)
                    .TakeWhile(l => !l.EndsWith("_table_end", StringComparison.Ordinal)).ToList();

        public IEnumerable<string> Values(string attribute)
            => Attributes.Where(l => l.StartsWith(attribute + " = ", StringComparison.Ordinal))
                         .Select(l => l.Substring(attribute.Length + 3).Trim());
    }
}
