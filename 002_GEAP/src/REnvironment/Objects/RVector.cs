using System;
using System.Collections;
using System.Collections.Generic;

namespace REnvironment.Objects
{
    /// <summary>
    /// An R vector. By default it is written to R from <see cref="ConvertibleValues"/> as a vector of type
    /// <see cref="PrimarySexp"/>.
    /// </summary>
    public abstract class RVector : RObject, IEnumerable
    {
        protected RVector()
        {
        }

        /// <summary>
        /// The values as a .NET array (what R's <c>as.vector</c> gives).
        /// </summary>
        public abstract Array Array { get; }

        public abstract int Count { get; }

        public abstract bool IsNumber { get; }

        public abstract bool IsTextual { get; }

        public abstract SexpType PrimarySexp { get; }

        public abstract VectorValueType ValueType { get; }

        /// <summary>
        /// The values as R stores them (null is NA).
        /// </summary>
        protected abstract IEnumerable<IConvertible> ConvertibleValues { get; }

        internal bool Serializable => MaySerialize();

        public virtual IEnumerator GetEnumerator() => Array.GetEnumerator();

        /// <summary>
        /// Whether the vector may be written to R as a column of a data frame.
        /// </summary>
        protected virtual bool MaySerialize() => true;

        protected override void SetRObject(string name, RConsole console)
        {
            using (var files = new RValuesFiles())
                console.AssignVariable(name, files.Expression(PrimarySexp, ConvertibleValues));
        }
    }
}
