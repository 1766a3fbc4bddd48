/*
 * Turns XML nodes that describe R objects into RObject instances. Parse first looks up a handler
 * under a lock, keyed by the node's type and class attributes, and uses the default reading when
 * none is found. The default reading switches on type. For lists and data frames it calls Parse on
 * each elem child, so handlers also apply to nested nodes. Names come from the node's name
 * attribute unless a handler has already set one.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using REnvironment.Delegates;
using REnvironment.Structures;

namespace REnvironment.Objects
{
    /// <summary>
    /// Builds C# objects from the nodes R writes for them (<c>.rc.writexml</c> in the console): a handler
    /// registered for the node's type and class, or else the default reading of vectors, factors, matrices,
    /// data frames and lists. Other kinds of objects give null.
    /// </summary>
    internal sealed class RObjectParser
    {
        /// <summary>
        /// Keys are (type, class) pairs, and a later AddHandler for the same pair replaces the
        /// earlier handler. Both registering and looking up take the lock on this dictionary.
        /// </summary>
        private readonly Dictionary<(string type, string cls), RObjectParseHandler> _handlers
            = new Dictionary<(string type, string cls), RObjectParseHandler>();

        public void AddHandler(string rType, string rClass, RObjectParseHandler handler)
        {
            lock (_handlers)
                _handlers[(rType, rClass)] = handler;
        }

        public RObject Parse(XElement node)
        {
            RObjectParseHandler handler;
            // A missing attribute casts to null, so a node without a class matches only a handler
            // registered with a null class.
            lock (_handlers)
                _handlers.TryGetValue(((string)node.Attribute("type"), (string)node.Attribute("class")), out handler);
            if (handler == null)
                return ParseDefault(node);
            var obj = handler(new RObjectParseArgs(node, this));
            if (obj != null && obj.Name == null)
                obj.Name = (string)node.Attribute("name");
            return obj;
        }

        public RObject ParseDefault(XElement node)
        {
            var obj = parseDefault(node, (string)node.Attribute("type"), (string)node.Attribute("class"));
            // Unlike Parse, this overwrites any name with the node's name attribute.
            if (obj != null)
                obj.Name = (string)node.Attribute("name");
            return obj;
        }

        private RObject parseDefault(XElement node, string type, string cls)
        {
            // dim is a space-separated list of integers, e.g. "2 3" gives 2 rows and 3 columns;
            // when it is absent, the node is a plain vector.
            var dim = ((string)node.Attribute("dim"))?.Split(' ').Select(d => int.Parse(d, CultureInfo.InvariantCulture)).ToArray();
            switch (type)
            {
                case "character":
                    var strings = texts(node, "values");
                    return dim == null
                        ? new StringVector(strings)
                        : (RObject)withNames(new StringMatrix(strings, dim[0], dim[1]), node);

                case "double":
                    var doubles = numbers(node).Select(parseDouble).ToArray();
                    return dim == null
                        ? new NumericVector(doubles)
                        : (RObject)withNames(new NumericMatrix(doubles, dim[0], dim[1]), node);

                case "integer":
                    // R factor codes are 1-based and become 0-based level indexes: code 2 becomes
                    // index 1, and NA becomes -1.
                    var ints = numbers(node).Select(n => n == "NA" ? IntegerVector.NA : int.Parse(n, CultureInfo.InvariantCulture)).ToArray();
                    if (cls == "factor")
                        return new Factor(texts(node, "levels"), ints.Select(i => i == IntegerVector.NA ? -1 : i - 1).ToArray());
                    // An integer matrix is converted to doubles, with NA becoming NaN.
                    return dim == null
                        ? new IntegerVector(ints)
                        : (RObject)withNames(new NumericMatrix(ints.Select(i => i == IntegerVector.NA ? double.NaN : i).ToArray(), dim[0], dim[1]), node);

                case "logical":
                    // Any token other than "TRUE", including NA, becomes false.
                    return new LogicalVector(numbers(node).Select(n => n == "TRUE").ToArray());

                case "list" when cls == "data.frame":
                    // When there is no rownames node, texts gives an empty array, so RowNames is
                    // an empty vector, not null.
                    var df = new RDataFrame { RowNames = new StringVector(texts(node, "rownames")) };
                    // Elements that do not parse to a vector are dropped. Columns are keyed by
                    // their parsed name, so a later column with the same name replaces an earlier
                    // one.
                    foreach (var column in node.Elements("elem").Select(Parse).OfType<RVector>())
                        df[column.Name] = column;
                    return df;

                case "list":
                    var elems = node.Elements("elem").ToArray();
                    // A null from Parse stays in the list as a null element, which RList writes
                    // back to R as NULL.
                    return new RList(elems.Select(e => (string)e.Attribute("name")).ToArray(), elems.Select(Parse).ToArray());

                default:
                    return null;
            }
        }

        private static RMatrix<T> withNames<T>(RMatrix<T> matrix, XElement node)
        {
            if (node.Element("rownames") != null)
                matrix.RowNames = texts(node, "rownames");
            if (node.Element("colnames") != null)
                matrix.ColumnNames = texts(node, "colnames");
            return matrix;
        }

        /// <summary>
        /// Each child of the tag becomes one string, and an na child becomes null; a missing tag
        /// gives an empty array.
        /// </summary>
        private static string[] texts(XElement node, string tag)
            => node.Element(tag)?.Elements().Select(v => v.Name == "na" ? null : v.Value).ToArray() ?? new string[0];

        /// <summary>
        /// The values text is split on spaces with empty entries dropped, so a missing values node
        /// gives zero tokens.
        /// </summary>
        private static string[] numbers(XElement node)
            => ((string)node.Element("values") ?? "").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

        private static double parseDouble(string value)
        {
            switch (value)
            {
                case "NA":
                case "NaN": return double.NaN;
                case "Inf": return double.PositiveInfinity;
                case "-Inf": return double.NegativeInfinity;
                // Other tokens are parsed in invariant culture, so "3.14" and "1e-5" read the same
                // whatever the machine's locale.
                default: return double.Parse(value, NumberStyles.Float, CultureInfo.InvariantCulture);
            }
        }
    }
}
