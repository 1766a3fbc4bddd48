/*
 * Stores matrix values in a flat column-major array whose length is checked against the dimensions
 * at construction, while subclasses choose the R storage type. To write to R, RValuesFiles puts
 * the values and each set of names into temporary files. A matrix(...) call then reads them back,
 * and the files are deleted when the using block ends.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace REnvironment.Objects
{
    /// <summary>
    /// An R matrix: values in R's order (column after column) and optional row and column names.
    /// </summary>
    public abstract class RMatrix<T> : RObject
    {
        protected RMatrix(T[] values, int nrow, int ncol)
        {
            // For example, 6 values fit 2 x 3 or 3 x 2, while 5 values for 2 x 3 throw.
            if (values.Length != nrow * ncol)
                throw new ArgumentException($"{values.Length} values do not make a {nrow} x {ncol} matrix.", nameof(values));
            Values = values;
            RowCount = nrow;
            ColumnCount = ncol;
        }

        public T[] Values { get; }

        public int RowCount { get; }

        public int ColumnCount { get; }

        public IReadOnlyList<string> RowNames { get; set; }

        public IReadOnlyList<string> ColumnNames { get; set; }

        public bool HasRowNames => RowNames != null;

        /// <summary>
        /// Column-major index: in a 2 x 3 matrix, [1, 2] is Values[2 * 2 + 1] = Values[5].
        /// </summary>
        public T this[int row, int col] => Values[col * RowCount + row];

        protected abstract SexpType ValuesSexp { get; }

        /// <summary>
        /// Because the data is column-major, column col is one contiguous run; e.g. column 1 of a
        /// 2-row matrix is Values[2] and Values[3].
        /// </summary>
        public IEnumerable<T> EnumerateColumn(int col) => Values.Skip(col * RowCount).Take(RowCount);

        protected override void SetRObject(string name, RConsole console)
        {
            using (var files = new RValuesFiles())
            {
                // Absent names become NULL in dimnames, so R leaves that dimension unnamed.
                string names(IReadOnlyList<string> n) => n == null ? "NULL" : files.Expression(SexpType.STRSXP, n);
                // The cast through object lets any T reach IConvertible; double and string both
                // implement it.
                var values = files.Expression(ValuesSexp, Values.Select(v => (IConvertible)(object)v));
                console.AssignVariable(name, $"matrix({values}, nrow = {RowCount}, ncol = {ColumnCount}, " +
                    $"dimnames = list({names(RowNames)}, {names(ColumnNames)}))");
            }
        }
    }

    /// <summary>
    /// An R numeric matrix (NA is NaN).
    /// </summary>
    public class NumericMatrix : RMatrix<double>
    {
        public NumericMatrix(double[] values, int nrow, int ncol) : base(values, nrow, ncol)
        {
        }

        protected override SexpType ValuesSexp => SexpType.REALSXP;
    }

    /// <summary>
    /// An R character matrix (null is NA).
    /// </summary>
    public class StringMatrix : RMatrix<string>
    {
        public StringMatrix(string[] values, int nrow, int ncol) : base(values, nrow, ncol)
        {
        }

        protected override SexpType ValuesSexp => SexpType.STRSXP;
    }
}
