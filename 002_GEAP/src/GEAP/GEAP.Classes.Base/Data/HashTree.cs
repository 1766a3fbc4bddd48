/*
 * Maps each key to a set of distinct values, keeping one HashSet per key in the protected Data
 * dictionary and exposing it through the read-only dictionary interface. Values enter through
 * Append, which creates a key's set on first use, or through the indexer setter, which replaces
 * the set with a copy of the given values. Lookups never add a key: the indexer and TryGetValue
 * return an empty collection for an absent key, and GetFirst falls back to a default.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace GEAP.Classes.Base.Data
{
    /// <summary>
	/// Allows building a tree-like structure with maximum depth of 1, useful when querying for combined data
	/// </summary>
    public class HashTree<TKey, TValues> : IReadOnlyDictionary<TKey, IReadOnlyCollection<TValues>>
	{

		public HashTree() => Data = new Dictionary<TKey, HashSet<TValues>>();

        public int Count => Data.Count;

        /// <summary>
        /// Builds a new dictionary on every read, so the key list is a snapshot, though each value
        /// still enumerates the live set.
        /// </summary>
        public IReadOnlyDictionary<TKey, IEnumerable<TValues>> Entries => Data.ToDictionary( kv => kv.Key, kv => kv.Value.AsEnumerable() );
        public IEnumerable<TKey> Keys => Data.Keys;
        public IEnumerable<IReadOnlyCollection<TValues>> Values => Data.Values;

        protected Dictionary<TKey, HashSet<TValues>> Data { get; }

        public IReadOnlyCollection<TValues> this[TKey key]
		{
            get
            {
                if( !TryGetValue( key, out var collection ) )
                    return new EmptyCollection();

                return collection;
            }
            set => Data[key] = new HashSet<TValues>(value);
        }

        public bool Append( TKey key, IEnumerable<TValues> values ) => appendItems( key, values );
        public bool Append( TKey key, params TValues[] values ) => appendItems( key, values );
        /// <summary>
        /// Applies every pair even after one succeeds, because | does not short-circuit, and
        /// returns true if any pair returned true; an empty sequence gives false.
        /// </summary>
        public bool Append<TCollection>( IEnumerable<KeyValuePair<TKey, TCollection>> pairs ) where TCollection : IEnumerable<TValues>
        {
            return pairs.Aggregate( false, (current, pair) => appendItems( pair.Key, pair.Value ) | current );
        }

        public bool ContainsKey( TKey key ) => Data.ContainsKey( key );

        public IEnumerator<KeyValuePair<TKey, IReadOnlyCollection<TValues>>> GetEnumerator() =>
            Data.Select( kp => new KeyValuePair<TKey, IReadOnlyCollection<TValues>>( kp.Key, kp.Value ) ).GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        /// <summary>
        /// Returns whichever element the set enumerates first, or defValue when the key is absent
        /// or its set is empty.
        /// </summary>
        public TValues GetFirst( TKey key, TValues defValue = default )
        {
            if( !KeyExists( key ) || !Data[key].Any() )
                return defValue;

            return Data[key].First();
        }

        public bool KeyExists( TKey key ) => Data.ContainsKey( key );

        /// <summary>
        /// Leaves the key in place even when its set becomes empty.
        /// </summary>
        public bool RemoveItem( TKey key, TValues itemValue )
        {
            if( !Data.ContainsKey( key ) )
                return false;

            return Data[key].Remove( itemValue );
        }

        public bool TryGetValue( TKey key, out IReadOnlyCollection<TValues> value )
        {
            if( Data.TryGetValue( key, out var values ) )
            {
                value = values;
                return true;
            }

            value = new EmptyCollection();
            return false;
        }

        internal IEnumerable<(TKey key, IReadOnlyCollection<TValues> values)> GetTuples() => Data.Select( kp => (kp.Key, (IReadOnlyCollection<TValues>)kp.Value) );

        /// <summary>
        /// Returns true only if every value was new: &amp; keeps adding after a duplicate, so for a
        /// set holding {1}, appending 1 and 2 adds 2 and returns false. Appending no values returns
        /// true.
        /// </summary>
        private bool appendItems( TKey key, IEnumerable<TValues> values )
        {
            if( !Data.TryGetValue( key, out var collection ) )
            {
                collection = new HashSet<TValues>();
                Data[key] = collection;
            }

            return values.Aggregate( true, (current, val) => collection.Add( val ) & current );
        }

        private struct EmptyCollection : IReadOnlyCollection<TValues>
        {
            public IEnumerator<TValues> GetEnumerator() => Enumerable.Empty<TValues>().GetEnumerator();
            IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

            public int Count => 0;
        }
    }
}
