/*
 * Keeps key/value entries in insertion order while still finding values by key. Two parallel
 * lists, one of keys and one of values, hold the order and are what gets serialized. A dictionary
 * mirrors them for lookups and is rebuilt after deserialization. An optional map from key to
 * position speeds up IndexOf; any change that shifts positions drops it, and the next IndexOf
 * rebuilds it. All changes go through Insert, ReplaceAt or RemoveAt (or Clear), which keep the
 * lists and the dictionary in step and raise CollectionChanged with the position involved.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.Serialization;

namespace GEAP.Classes.Base.Data
{
    /// <summary>
    /// A dictionary that keeps its entries in the order they were added or inserted, and whose entries can
    /// also be reached by position.
    /// </summary>
    [DataContract(Name = "OrderedDictOf{0}{1}", Namespace = "http://geap/serial/v03")]
    public class OrderedDictionary<TKey, TValue> : IOrderedDictionary<TKey, TValue>, IReadOnlyDictionary<TKey, TValue>,
                                                   ICollectionChangedNotifier
    {
        /// <summary>
        /// Parallel to _values: the key at position i belongs to the value at position i, so both
        /// lists always have the same length.
        /// </summary>
        [DataMember(Name = "keys")]
        private List<TKey> _keys;

        [DataMember(Name = "values")]
        private List<TValue> _values;

        /// <summary>
        /// Mirror of the two lists for lookups by key; it also owns the key comparer. It is not
        /// serialized, so onDeserialized rebuilds it.
        /// </summary>
        [IgnoreDataMember]
        private Dictionary<TKey, TValue> _dict;

        /// <summary>
        /// Key-to-position map used only while _buffered is true. Null means it must be rebuilt
        /// from _keys before use.
        /// </summary>
        [IgnoreDataMember]
        private Dictionary<TKey, int> _indexBuffer;

        [IgnoreDataMember]
        private bool _buffered;

        /// <summary>
        /// A null comparer makes the inner dictionary use the default equality comparer for TKey.
        /// </summary>
        public OrderedDictionary() : this((IEqualityComparer<TKey>)null) { }

        public OrderedDictionary(IEqualityComparer<TKey> comparer)
        {
            _keys = new List<TKey>();
            _values = new List<TValue>();
            _dict = new Dictionary<TKey, TValue>(comparer);
        }

        public OrderedDictionary(IEnumerable<KeyValuePair<TKey, TValue>> items) : this(items, null) { }

        /// <summary>
        /// Entries are added one at a time through Add, so a duplicate key in items throws from the
        /// inner dictionary.
        /// </summary>
        public OrderedDictionary(IEnumerable<KeyValuePair<TKey, TValue>> items, IEqualityComparer<TKey> comparer) : this(comparer)
        {
            foreach (var kv in items)
                Add(kv.Key, kv.Value);
        }

        /// <summary>
        /// Raised after entries are added, inserted, replaced, removed or cleared.
        /// </summary>
        public event EventHandler<CollectionChangedArgs> CollectionChanged;

        /// <summary>
        /// When true, the position of each key is kept in a map, so <see cref="IndexOf"/> does not search the keys.
        /// </summary>
        public bool Buffered
        {
            get => _buffered;
            set
            {
                // Dropping the map on every change of the setting means turning buffering on
                // starts from a fresh build, and turning it off frees the map.
                _buffered = value;
                _indexBuffer = null;
            }
        }

        public int Count => _keys.Count;

        public IEqualityComparer<TKey> Comparer => _dict.Comparer;

        /// <summary>The keys, in order.</summary>
        public IReadOnlyList<TKey> Keys => _keys.AsReadOnly();

        /// <summary>The values, in the order of their keys.</summary>
        public IReadOnlyList<TValue> Values => _values.AsReadOnly();

        public TValue this[TKey key]
        {
            get => _dict[key];
            // An existing key keeps its position and raises a replace event; a missing key is
            // appended through Add and raises an add event instead.
            set
            {
                int index = IndexOf(key);
                if (index < 0)
                {
                    Add(key, value);
                    return;
                }

                var old = new KeyValuePair<TKey, TValue>(_keys[index], _values[index]);
                _values[index] = value;
                _dict[key] = value;
                OnCollectionChanged(new CollectionItemReplacedArgs<KeyValuePair<TKey, TValue>>(
                    old, new KeyValuePair<TKey, TValue>(_keys[index], value), index, CollectionChangedFlags.None));
            }
        }

        /// <summary>Gets or sets the value at a position.</summary>
        public TValue this[int index]
        {
            get => _values[index];
            // Keeps the key at that position and only swaps the value; ReplaceAt still raises the
            // replace event.
            set => ReplaceAt(index, _keys[index], value);
        }

        public void Add(TKey key, TValue value) => Insert(_keys.Count, key, value);

        /// <summary>Adds the entry unless the key is already present.</summary>
        /// <returns>True if it was added.</returns>
        public bool AddIfNew(TKey key, TValue value)
        {
            if (_dict.ContainsKey(key)) return false;
            Add(key, value);
            return true;
        }

        public void Insert(int index, TKey key, TValue value)
        {
            if (index < 0 || index > _keys.Count) throw new ArgumentOutOfRangeException(nameof(index));
            // The dictionary is updated first, so a duplicate key throws before either list
            // changes and the three stay consistent.
            _dict.Add(key, value);
            _keys.Insert(index, key);
            _values.Insert(index, value);
            if (_indexBuffer != null)
            {
                // Appending shifts no positions, so the map only gains the new key. An insert in
                // the middle moves every later entry, so the map is dropped instead.
                if (index == _keys.Count - 1) _indexBuffer[key] = index;
                else _indexBuffer = null;
            }
            // After the insert, Count - 1 is the last position. For example, with 3 entries
            // Insert(3, ...) gives index 3 == 4 - 1 and reports Add, while Insert(1, ...) reports
            // Insert.
            var flag = index == _keys.Count - 1 ? CollectionChangedFlags.Add : CollectionChangedFlags.Insert;
            OnCollectionChanged(new CollectionItemChangedArgs<KeyValuePair<TKey, TValue>>(
                new KeyValuePair<TKey, TValue>(key, value), index, flag));
        }

        /// <summary>Replaces the entry at a position by a new key and value, keeping the position.</summary>
        public void ReplaceAt(int index, TKey key, TValue value)
        {
            var oldKey = _keys[index];
            var old = new KeyValuePair<TKey, TValue>(oldKey, _values[index]);
            // A new key under the comparer must not already belong to another entry. The check
            // runs before anything changes, so a clash leaves the entry as it was.
            if (!_dict.Comparer.Equals(oldKey, key))
            {
                if (_dict.ContainsKey(key))
                    throw new ArgumentException("An entry with the same key already exists.", nameof(key));
                _dict.Remove(oldKey);
                // The position map is keyed by the old key, so it is dropped. When the key is
                // unchanged the map stays valid, because positions do not move.
                _indexBuffer = null;
            }

            _dict[key] = value;
            _keys[index] = key;
            _values[index] = value;
            OnCollectionChanged(new CollectionItemReplacedArgs<KeyValuePair<TKey, TValue>>(
                old, new KeyValuePair<TKey, TValue>(key, value), index, CollectionChangedFlags.None));
        }

        public bool Remove(TKey key)
        {
            int index = IndexOf(key);
            if (index < 0) return false;
            RemoveAt(index);
            return true;
        }

        public void RemoveAt(int index)
        {
            var old = new KeyValuePair<TKey, TValue>(_keys[index], _values[index]);
            _dict.Remove(old.Key);
            _keys.RemoveAt(index);
            _values.RemoveAt(index);
            // Every entry after the removed one moves back by one; for example, removing position
            // 1 of 4 moves the entries at 2 and 3 to 1 and 2. The whole map is dropped.
            _indexBuffer = null;
            OnCollectionChanged(new CollectionItemChangedArgs<KeyValuePair<TKey, TValue>>(old, index, CollectionChangedFlags.Remove));
        }

        public void Clear()
        {
            _dict.Clear();
            _keys.Clear();
            _values.Clear();
            _indexBuffer = null;
            OnCollectionChanged(new CollectionChangedArgs(CollectionChangedFlags.Clear));
        }

        public bool ContainsKey(TKey key) => _dict.ContainsKey(key);

        public bool TryGetValue(TKey key, out TValue value) => _dict.TryGetValue(key, out value);

        public TValue GetValueOrDefault(TKey key, TValue defaultValue)
            => _dict.TryGetValue(key, out var value) ? value : defaultValue;

        /// <summary>The position of a key, or -1.</summary>
        public int IndexOf(TKey key)
        {
            // The null check comes first because the dictionary's ContainsKey throws on a null
            // key. The presence check lets the map lookup below index without a missing-key
            // exception and skips the linear search for absent keys.
            if (key == null || !_dict.ContainsKey(key)) return -1;
            if (!_buffered)
                return _keys.FindIndex(k => _dict.Comparer.Equals(k, key));

            if (_indexBuffer == null)
            {
                // The map is built with the same comparer as the dictionary, so both agree on
                // which keys are equal.
                _indexBuffer = new Dictionary<TKey, int>(_dict.Comparer);
                for (int i = 0; i < _keys.Count; i++)
                    _indexBuffer[_keys[i]] = i;
            }
            return _indexBuffer[key];
        }

        public bool HasIndex(int index) => index >= 0 && index < _keys.Count;

        /// <summary>Gets the key at a position, if there is one.</summary>
        public bool TryGetKey(int index, out TKey key)
        {
            // An out-of-range index yields default(TKey) and false.
            key = HasIndex(index) ? _keys[index] : default;
            return HasIndex(index);
        }

        // A list's enumerator: Mono's BindingSource resets the enumerator it is given.
        public IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator()
            => _keys.Select((key, i) => new KeyValuePair<TKey, TValue>(key, _values[i])).ToList().GetEnumerator();

        /// <summary>A copy of a dictionary, in the dictionary's enumeration order and with its comparer.</summary>
        public static implicit operator OrderedDictionary<TKey, TValue>(Dictionary<TKey, TValue> dictionary)
            => dictionary == null ? null : new OrderedDictionary<TKey, TValue>(dictionary, dictionary.Comparer);

        /// <summary>
        /// Every event raised by this class passes through this method, so a subclass can override
        /// it to intercept all changes.
        /// </summary>
        protected virtual void OnCollectionChanged(CollectionChangedArgs e) => CollectionChanged?.Invoke(this, e);

        [OnDeserialized]
        private void onDeserialized(StreamingContext context)
        {
            // The lists may be missing from the serialized data, so each falls back to an empty
            // list. The dictionary is rebuilt with the default comparer, since no comparer is
            // serialized; _buffered is not serialized either and is false after loading.
            _keys = _keys ?? new List<TKey>();
            _values = _values ?? new List<TValue>();
            _dict = new Dictionary<TKey, TValue>();
            for (int i = 0; i < _keys.Count; i++)
                _dict.Add(_keys[i], _values[i]);
        }

        #region Interface members

        /// <summary>
        /// These views wrap the live lists, so they reflect later changes but cannot be used to
        /// modify the dictionary.
        /// </summary>
        ICollection<TKey> IDictionary<TKey, TValue>.Keys => new ReadOnlyCollection<TKey>(_keys);
        ICollection<TValue> IDictionary<TKey, TValue>.Values => new ReadOnlyCollection<TValue>(_values);
        IEnumerable<TKey> IReadOnlyDictionary<TKey, TValue>.Keys => _keys;
        IEnumerable<TValue> IReadOnlyDictionary<TKey, TValue>.Values => _values;
        bool ICollection<KeyValuePair<TKey, TValue>>.IsReadOnly => false;

        void ICollection<KeyValuePair<TKey, TValue>>.Add(KeyValuePair<TKey, TValue> item) => Add(item.Key, item.Value);

        /// <summary>
        /// The entry counts as present only when the key exists and the stored value equals the
        /// given one under the default comparer for TValue.
        /// </summary>
        bool ICollection<KeyValuePair<TKey, TValue>>.Contains(KeyValuePair<TKey, TValue> item)
            => _dict.TryGetValue(item.Key, out var value) && EqualityComparer<TValue>.Default.Equals(value, item.Value);

        /// <summary>
        /// Copies through the ordered enumerator, so the array receives the entries in list order.
        /// </summary>
        void ICollection<KeyValuePair<TKey, TValue>>.CopyTo(KeyValuePair<TKey, TValue>[] array, int arrayIndex)
            => this.ToList().CopyTo(array, arrayIndex);

        /// <summary>
        /// Removes the key only when its value also matches, as ICollection requires for pair
        /// removal.
        /// </summary>
        bool ICollection<KeyValuePair<TKey, TValue>>.Remove(KeyValuePair<TKey, TValue> item)
            => ((ICollection<KeyValuePair<TKey, TValue>>)this).Contains(item) && Remove(item.Key);

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        #endregion
    }
}
