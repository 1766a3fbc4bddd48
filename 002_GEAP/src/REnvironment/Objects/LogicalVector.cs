/*
 * Stores R logical values as a bool array and exposes them through RVector's members, so the base
 * class's default writing sends them to R as an LGLSXP vector.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace REnvironment.Objects
{
    /// <summary>
    /// An R logical vector (an NA read from R becomes false).
    /// </summary>
    public class LogicalVector : RVector
    {
        public LogicalVector(IReadOnlyList<bool> values)
        {
            // ToArray copies the input, so later changes to the caller's list do not reach Values.
            Values = values.ToArray();
        }

        public bool[] Values { get; }

        public override Array Array => Values;

        public override int Count => Values.Length;

        public override bool IsNumber => false;

        public override bool IsTextual => false;

        public override SexpType PrimarySexp => SexpType.LGLSXP;

        public override VectorValueType ValueType => VectorValueType.Logical;

        protected override IEnumerable<IConvertible> ConvertibleValues => Values.Cast<IConvertible>();
    }
}
