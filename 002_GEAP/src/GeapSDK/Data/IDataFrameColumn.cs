using System;
using System.Collections.Generic;

namespace GeapSDK.Data
{
    /// <summary>
    /// A named column of a data frame, of attributes (text) or values (numbers).
    /// </summary>
    public interface IDataFrameColumn
    {
        string Name { get; }

        int Count { get; }

        bool IsAttributeType { get; }

        bool IsValueType { get; }

        object DefaultGetElement(int index);

        string GetFormattedValue(int index, IFormatProvider provider);

        /// <summary>
        /// Row indexes in the ascending order of their elements.
        /// </summary>
        IEnumerable<int> OrderElements();
    }

    public interface IDataFrameColumn<T> : IDataFrameColumn, IEnumerable<T>
    {
        IReadOnlyList<T> Elements { get; }

        T this[int index] { get; }
    }
}
