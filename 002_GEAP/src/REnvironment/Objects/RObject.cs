using System;
using System.Globalization;
using System.Linq;

namespace REnvironment.Objects
{
    /// <summary>
    /// An R object held in C#, which can be read from R (<see cref="RConsole.GetRObject{T}"/>) and written to R
    /// (<see cref="RConsole.SetRObject"/>).
    /// </summary>
    public abstract class RObject
    {
        public string Name { get; set; }

        /// <summary>
        /// This object as <typeparamref name="T"/>: itself when it is one; any vector can become a
        /// <see cref="StringVector"/> (as R's <c>as.character</c>).
        /// </summary>
        public T Coerce<T>() where T : RObject
        {
            if (this is T same)
                return same;
            if (typeof(T) == typeof(StringVector) && this is RVector vector)
            {
                var values = vector.Array.Cast<object>().Select(v => v is int i && i == IntegerVector.NA
                    ? null
                    : v is bool b ? (b ? "TRUE" : "FALSE")
                    : v is double d && double.IsNaN(d) ? null
                    : v is double inf && double.IsInfinity(inf) ? (inf > 0 ? "Inf" : "-Inf")
                    : Convert.ToString(v, CultureInfo.InvariantCulture));
                return (T)(RObject)new StringVector(values.ToArray()) { Name = Name };
            }
            throw new InvalidCastException($"An R {GetType().Name} cannot be coerced to {typeof(T).Name}.");
        }

        /// <summary>
        /// Creates the R variable <paramref name="name"/> holding this object.
        /// </summary>
        protected abstract void SetRObject(string name, RConsole console);

        internal void SendTo(string name, RConsole console) => SetRObject(name, console);
    }
}
