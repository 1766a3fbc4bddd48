/*
 * Wraps a double array as an R real vector; RVector's default writing sends Values to R as
 * REALSXP, where each NaN is written as NA.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace REnvironment.Objects
{
    /// <summary>
    /// An R numeric (double) vector; NA is NaN.
    /// </summary>
    public class NumericVector : RVector
    {
        public NumericVector(double[] values)
        {
            // The array is kept as given, not copied, so later changes by the caller show in
            // Values and in what is written to R.
            Values = values;
        }

        public double[] Values { get; }

        public override Array Array => Values;

        public override int Count => Values.Length;

        public override bool IsNumber => true;

        public override bool IsTextual => false;

        public override SexpType PrimarySexp => SexpType.REALSXP;

        public override VectorValueType ValueType => VectorValueType.Numeric;

        protected override IEnumerable<IConvertible> ConvertibleValues => Values.Cast<IConvertible>();
    }
}
