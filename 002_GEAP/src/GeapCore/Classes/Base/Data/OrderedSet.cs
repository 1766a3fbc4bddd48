/*
 * A set that keeps items in insertion order by pairing a dictionary, which maps each item to its
 * node, with a linked list. The dictionary answers lookups and finds nodes for removal, and the
 * list gives the order for enumeration and CopyTo. Add, Remove and Clear always change both
 * structures together, and Count is read from the dictionary. Null items are never stored. Virtual
 * hooks run after each successful add or remove and after a clear.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace GEAP.Classes.Base.Data
{
    public class OrderedSet<T> : ICollection<T>, IReadOnlyCollection<T>
    {
        protected static EqualityComparer<T> DefaultComparer { get { return EqualityComparer<T>.Default; } }
        private static IEnumerable<T> Empty { get { return Enumerable.Empty<T>(); } }

        public OrderedSet() : this(Empty) { }
        public OrderedSet(IEqualityComparer<T> comparer) : this(Empty, comparer) { }
        public OrderedSet(IEnumerable<T> collection) : this(collection, DefaultComparer) { }
        /// <summary>
        /// A null comparer falls back to the default one. Items in the collection that the comparer
        /// finds equal are added only once, and the first occurrence keeps its place. Add calls the
        /// virtual OnItemAdded here, so an override runs before the derived constructor body.
        /// </summary>
        public OrderedSet(IEnumerable<T> collection, IEqualityComparer<T> comparer)
        {
            if (collection == null) { throw new ArgumentNullException(nameof(collection)); }

            comparer = comparer ?? DefaultComparer;
            m_Dictionary = new Dictionary<T, LinkedListNode<T>>(comparer);
            m_LinkedList = new LinkedList<T>();
            foreach (T item in collection)
            {
                Add(item);
            }
        }

        protected virtual void OnItemAdded(T item) { }

        protected virtual void OnItemRemoved(T item) { }

        protected virtual void OnCleared() { }

        #region ICollection<T>
        public int Count { get { return m_Dictionary.Count; } }
        public virtual bool IsReadOnly { get { return m_Dictionary.IsReadOnly; } }

        void ICollection<T>.Add(T item) { Add(item); }
        /// <summary>
        /// Returns false for null or for an item already present, and otherwise appends it to the
        /// end. For example, adding a, b, a gives a, b; then removing a and adding it again gives
        /// b, a.
        /// </summary>
        public bool Add(T item)
        {
            if (item == null) { return false; }
            if (m_Dictionary.ContainsKey(item)) { return false; }

            var node = m_LinkedList.AddLast(item);
            m_Dictionary.Add(item, node);
            OnItemAdded(item);
            return true;
        }

        public void Clear()
        {
            m_LinkedList.Clear();
            m_Dictionary.Clear();
            OnCleared();
        }

        /// <summary>
        /// The stored node lets the item be unlinked from the list without a scan. The hook
        /// receives the stored instance, not the argument.
        /// </summary>
        public bool Remove(T item)
        {
            if (item == null) { return false; }

            LinkedListNode<T> node;
            if (!m_Dictionary.TryGetValue(item, out node)) { return false; }

            m_Dictionary.Remove(item);
            m_LinkedList.Remove(node);
            OnItemRemoved(node.Value);
            return true;
        }

        public IEnumerator<T> GetEnumerator() { return m_LinkedList.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }

        public bool Contains(T item)
        {
            return item != null && m_Dictionary.ContainsKey(item);
        }

        /// <summary>
        /// Checks if the element exists. It's an overflow of Contains() having Out parameter. 
        /// Set the 'matchingItem' parameter from method getting the element itself from the Set.
        /// True will be returned if the element is found. False otherwise.
        /// </summary>
        public bool Contains<TValue>(T item, out TValue matchingItem)
            where TValue : T
        {
            // Returns the instance held in the set, which the comparer may only consider equal to
            // the argument. The result is false when the item is absent or the stored item is not
            // a TValue.
            if (item != null && m_Dictionary.TryGetValue(item, out var node))
            {
                if (node.Value is TValue value)
                {
                    matchingItem = value;
                    return true;
                }
                matchingItem = default(TValue);
                return false;
            }

            matchingItem = default(TValue);
            return false;
        }

        /// <summary>
        /// Copies the items in insertion order. Index and capacity checks are left to
        /// LinkedList.CopyTo.
        /// </summary>
        public void CopyTo(T[] array, int arrayIndex)
        {
            if (array == null) { throw new ArgumentNullException(nameof(array)); }
            m_LinkedList.CopyTo(array, arrayIndex);
        }

        #endregion

        private readonly IDictionary<T, LinkedListNode<T>> m_Dictionary;
        private readonly LinkedList<T> m_LinkedList;
    }
}
