/*
 * Wraps an int array as an R integer vector: Array hands out Values itself, and ConvertibleValues
 * turns each int.MinValue into null so it is written as NA.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace REnvironment.Objects
{
    /// <summary>
    /// An R integer vector; NA is <see cref="int.MinValue"/>, as in R.
    /// </summary>
    public class IntegerVector : RVector
    {
        internal const int NA = int.MinValue;

        public IntegerVector(int[] values)
        {
            Values = values;
        }

        public int[] Values { get; }

        public override Array Array => Values;

        public override int Count => Values.Length;

        public override bool IsNumber => true;

        public override bool IsTextual => false;

        public override SexpType PrimarySexp => SexpType.INTSXP;

        public override VectorValueType ValueType => VectorValueType.Integer;

        /// <summary>
        /// For example, {3, int.MinValue} yields 3 and then null.
        /// </summary>
        protected override IEnumerable<IConvertible> ConvertibleValues
            => Values.Select(v => v == NA ? null : (IConvertible)v);
    }
}
