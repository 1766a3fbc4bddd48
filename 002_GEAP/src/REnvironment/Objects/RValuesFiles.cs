using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace REnvironment.Objects
{
    /// <summary>
    /// Moves vectors to R through temporary files: numbers one per line for <c>scan</c>, strings as an R
    /// <c>c(...)</c> literal for <c>parse</c>. The files are deleted on dispose.
    /// </summary>
    internal sealed class RValuesFiles : IDisposable
    {
        private readonly List<string> _files = new List<string>();

        /// <summary>
        /// Writes the values to a file and returns the R expression that reads them back (null values are NA).
        /// </summary>
        public string Expression(SexpType type, IEnumerable<IConvertible> values)
        {
            var path = Path.GetTempFileName();
            _files.Add(path);
            var rPath = path.Replace('\\', '/');
            using (var writer = new StreamWriter(path, false, new UTF8Encoding(false)) { NewLine = "\n" })
            {
                switch (type)
                {
                    case SexpType.STRSXP:
                        var first = true;
                        foreach (var v in values)
                        {
                            writer.WriteLine(first ? "c(" : ",");
                            writer.Write(v == null ? "NA" : StringVector.FormatCharacterVector(v.ToString(CultureInfo.InvariantCulture)));
                            first = false;
                        }
                        writer.WriteLine(first ? "character(0)" : "\n)");
                        return $".rc.source('{rPath}')";

                    case SexpType.REALSXP:
                        foreach (var v in values)
                            writer.WriteLine(v == null ? "NA" : formatDouble(v.ToDouble(CultureInfo.InvariantCulture)));
                        return $".rc.scan('{rPath}', double())";

                    case SexpType.INTSXP:
                        foreach (var v in values)
                            writer.WriteLine(v == null ? "NA" : v.ToInt32(CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture));
                        return $".rc.scan('{rPath}', integer())";

                    case SexpType.LGLSXP:
                        foreach (var v in values)
                            writer.WriteLine(v == null ? "NA" : v.ToBoolean(CultureInfo.InvariantCulture) ? "TRUE" : "FALSE");
                        return $".rc.scan('{rPath}', logical())";

                    default:
                        throw new NotSupportedException($"Vectors of type {type} cannot be written to R.");
                }
            }
        }

        // G17 always gives the exact double back ("R" does not on .NET Framework).
        private static string formatDouble(double d)
        {
            if (double.IsNaN(d)) return "NA";
            if (double.IsInfinity(d)) return d > 0 ? "Inf" : "-Inf";
            return d.ToString("G17", CultureInfo.InvariantCulture);
        }

        public void Dispose()
        {
            foreach (var file in _files)
                File.Delete(file);
        }
    }
}
