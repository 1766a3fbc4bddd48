/*
 * Keeps data-frame columns by name in their insertion order and writes them to R in two steps.
 * Each column goes into its own temporary R variable, then one structure(...) call joins them into
 * a data.frame with names and row names. The temporary variables are removed in the finally block,
 * even when a write throws.
 */
using System.Collections.Generic;
using System.Linq;

namespace REnvironment.Objects
{
    /// <summary>
    /// An R data frame: named columns (vectors) of equal length and the row names.
    /// </summary>
    public class RDataFrame : RObject
    {
        /// <summary>
        /// Records the order in which column names were first set; _columns holds each name's
        /// vector. Setting an existing name replaces its vector and keeps its position.
        /// </summary>
        private readonly List<string> _names = new List<string>();

        private readonly Dictionary<string, RVector> _columns = new Dictionary<string, RVector>();

        public RDataFrame()
        {
        }

        /// <summary>
        /// Row names; null for R's automatic ones.
        /// </summary>
        public StringVector RowNames { get; set; }

        public IEnumerable<RVector> Columns => _names.Select(n => _columns[n]);

        /// <summary>
        /// RowNames gives the count when set; otherwise the first column's length is used, and a
        /// frame with no columns has 0 rows.
        /// </summary>
        public int RowCount => RowNames?.Count ?? Columns.FirstOrDefault()?.Count ?? 0;

        public RVector this[string column]
        {
            get => _columns[column];
            set
            {
                if (!_columns.ContainsKey(column))
                    _names.Add(column);
                _columns[column] = value;
            }
        }

        protected override void SetRObject(string name, RConsole console)
        {
            // Columns whose Serializable is false are left out of both the R list and its names.
            var names = _names.Where(n => _columns[n].Serializable).ToArray();
            var columns = names.Select(n => new RTempVar(console, ".rc.col")).ToList();
            var rowNames = new RTempVar(console, ".rc.rownames");
            try
            {
                for (int i = 0; i < names.Length; i++)
                    console.SetRObject(_columns[names[i]], columns[i]);
                if (RowNames != null)
                    console.SetRObject(RowNames, rowNames);
                // Without row names, R is asked for automatic ones, e.g. .set_row_names(3L) for
                // three rows.
                var rowNamesCode = RowNames != null ? rowNames.Name : $".set_row_names({RowCount}L)";
                console.AssignVariable(name, $"structure(list({string.Join(", ", columns)}), " +
                    $"names = {namesCode(names)}, row.names = {rowNamesCode}, class = 'data.frame')");
            }
            finally
            {
                columns.ForEach(c => c.Dispose());
                rowNames.Dispose();
            }
        }

        /// <summary>
        /// An empty name set needs character(0), because FormatCharacterVector would give "c()",
        /// which R reads as NULL.
        /// </summary>
        private static string namesCode(string[] names)
            => names.Length == 0 ? "character(0)" : StringVector.FormatCharacterVector(names);
    }
}
