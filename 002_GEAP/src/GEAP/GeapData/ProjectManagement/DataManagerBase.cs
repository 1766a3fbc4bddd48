/*
 * Declares attributes that decorate table-name constants with SQL column specs and a declaration
 * order, plus a generic map from keys to sets of distinct values. SetColumnsAttribute joins its
 * column specs into one comma-separated string. OrderAttribute records the source line of the
 * field it decorates, so sorting by Order follows the order in which the fields are written.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SQLite;
using System.Windows.Forms;

namespace GEAP.Data
{
    [AttributeUsage(AttributeTargets.Field)]
    class  SetColumnsAttribute : Attribute
    {
        public string JointValues { get; }
        public bool UseRowID { get; set; }

        public SetColumnsAttribute(params string[] columnsInSQL)
        {
            // Example: ("a INTEGER", "b TEXT") gives "a INTEGER, b TEXT"; UseRowID is set
            // separately as a named argument.
            JointValues = string.Join(", ", columnsInSQL);
        }
    }

    [AttributeUsage(AttributeTargets.Field, Inherited = false, AllowMultiple = false)]
    public sealed class OrderAttribute : Attribute
    {
        readonly int _order;

        /// <summary>
        /// With no argument, the compiler passes the line where the attribute is written, so later
        /// fields get larger values.
        /// </summary>
        public OrderAttribute([System.Runtime.CompilerServices.CallerLineNumber]int order=0)
        {
            _order=order;
        }
        public int Order
        {
            get { return _order; }
        }
    }

    /// <summary>
    /// Maps each key to a HashSet, so a value appears at most once per key.
    /// </summary>
    public class HashTree<TKey, TValues>
    {
        protected Dictionary<TKey, HashSet<TValues>> _data;

        public HashTree()
        {
            _data = new Dictionary<TKey, HashSet<TValues>>();
        }

        /// <summary>
        /// Reading a missing key yields an empty sequence rather than throwing. Setting a key
        /// replaces its whole set with a new set built from the values, with duplicates dropped.
        /// </summary>
        public IEnumerable<TValues> this[TKey key]
        {
            get
            {
                if (_data.ContainsKey(key))
                    return _data[key];
                return Enumerable.Empty<TValues>();
            }
            set
            {
                _data[key] = new HashSet<TValues>(value);
            }
        }

        public bool Append(TKey key, IEnumerable<TValues> values)
        {
            return appendItems(key, values);
        }
        public bool Append(TKey key, params TValues[] values)
        {
            return appendItems(key, values);
        }

        /// <summary>
        /// Creates the key's set when it is absent, even when values is empty. The result is true
        /// only if every value was new, and Add is evaluated before the &amp;&amp; so that later
        /// values are still added. Example: with the set {1}, appending 1 and 2 adds 2 and returns
        /// false.
        /// </summary>
        private bool appendItems(TKey key, IEnumerable<TValues> values)
        {
            var r = true;
            if (!_data.ContainsKey(key))
                _data[key] = new HashSet<TValues>();
            var valSet = _data[key];
            foreach (var v in values)
            {
                r = valSet.Add(v) && r;
            }
            return r;
        }

        public bool KeyExists(TKey key)
        {
            return _data.ContainsKey(key);
        }

        /// <summary>
        /// Returns false if the key is missing or the value is absent; a set emptied this way keeps
        /// its key.
        /// </summary>
        public bool RemoveItem(TKey key, TValues itemValue)
        {
            if (!_data.ContainsKey(key))
                return false;
            return _data[key].Remove(itemValue);
        }

        /// <summary>
        /// Counts keys, not values.
        /// </summary>
        public int Count { get { return _data.Count; } }
        public IEnumerable<TKey> Keys { get { return _data.Keys; } }
        public IEnumerable<IEnumerable<TValues>> Values { get { return _data.Values; } }
        public IReadOnlyDictionary<TKey, IEnumerable<TValues>> Entries
        {
            // A new dictionary is built on each read, so its keys are a snapshot, but each value
            // sequence still refers to the live set.
            get { return _data.ToDictionary(kv => kv.Key, kv => (IEnumerable<TValues>)kv.Value.AsEnumerable()); }
        }
    }
}
