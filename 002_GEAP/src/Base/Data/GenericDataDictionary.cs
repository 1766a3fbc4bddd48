/*
 * Stores string-keyed values of any type and reads them back typed. When the stored type differs,
 * it converts through IConvertible unless strict matching is asked for. Set with null removes an
 * entry, and Get falls back to a default whenever TryGet fails.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using GeapCommon.Extensions;
// ReSharper disable UnusedMember.Global

namespace GEAP.Classes.Base.Data
{
    internal class GenericDataDictionary
    {
        private readonly Dictionary<string, object> _dict;
        
        public GenericDataDictionary()
        {
            _dict = new Dictionary<string, object>();
        }

        /// <summary>
        /// Adds only when the value is not null and the key is absent. An existing entry is never
        /// overwritten and its value is not compared, so the result is false in both cases.
        /// </summary>
        public bool AddIfNewer<T>(string key, T value)
        {
            if(value == null) return false;
            if (_dict.TryGetValue(key, out var cpv))
            {
                return false;
            }
            _dict[key] = value;
            return true;
        }

        public bool ContainsEntry<T>(string key)
        {
            return _dict.TryGetValue(key, out var val) && val is T;
        }

        public bool ContainsKey(string key)
        {
            return _dict.ContainsKey(key);
        }

        public T Get<T>(string key, T defValue = default)
        {
            return TryGet<T>(key, out var val) ? val : defValue;
        }

        public object GetEntryValue(string key)
        {
            return _dict.TryGetValue(key, out var val) ? val : null;
        }

        public void Set<T>(string key, T value)
        {
            if (value == null)
            {
                _dict.Remove(key);
                return;
            }
            _dict[key] = value;
        }
        public bool TryGet<T>(string key, out T value, bool typeStrict = false)
        {
            if (!_dict.TryGetValue(key, out var val))
            {
                value = default;
                return false;
            }
            // Requesting object returns the stored value as is, with no type check.
            if (typeof(T) == typeof(object))
            {
                value = (T)val;
                return true;
            }
            if (val is T)
            {
                value = (T)val;
                return true;
            }
            // Conversion uses the invariant culture: a stored string "12" read as int gives 12,
            // and a stored int 5 read as long gives 5. An invalid cast or unparsable text falls
            // through to false.
            if (!typeStrict && val is IConvertible convertible && typeof(T).Implements<IConvertible>())
            {
                try
                {
                    value = (T)convertible.ToType(typeof(T), CultureInfo.InvariantCulture);
                    return true;
                }
                catch (InvalidCastException)
                {
                }
                catch (FormatException)
                {
                }
            }
            value = default;
            return false;
        }
    }
}
