using System.Collections.Generic;

namespace GEAP.Classes.Base.Data
{
    /// <summary>
    /// A dictionary whose entries keep the order in which they were added.
    /// </summary>
    public interface IOrderedDictionary<TKey, TValue> : IDictionary<TKey, TValue>
    {
    }
}
