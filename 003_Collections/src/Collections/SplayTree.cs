/*
 * Every lookup, insertion and removal first splays the tree, so the key's node, or the last node
 * on its search path, becomes the root. Insert, TryGetValue and Remove then only look at and
 * relink the root. Count is kept up to date by Insert, Remove and Clear rather than counted. Keys,
 * Values, CopyTo and enumeration walk the tree in ascending key order without splaying. Reads such
 * as ContainsKey therefore change the tree's shape, while enumeration does not.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace ZenlaTra.Collections
{
	/// <summary>
	/// An ordered dictionary kept as a top-down splay tree: the last key looked up or written
	/// moves to the root, so repeated access to nearby keys is cheap.
	/// </summary>
	public class SplayTree<TKey, TValue> : IDictionary<TKey, TValue> where TKey : IComparable<TKey>
	{
		private class Node
		{
			public TKey Key;
			public TValue Value;
			public Node Left, Right;
		}

		private Node _root;

		public int Count { get; private set; }

		public bool IsReadOnly => false;

		/// <summary>
		/// Keys and Values are new lists built by an in-order walk on each access, in ascending key
		/// order; changing them leaves the tree unchanged.
		/// </summary>
		public ICollection<TKey> Keys => this.Select(kv => kv.Key).ToList();

		public ICollection<TValue> Values => this.Select(kv => kv.Value).ToList();

		public TValue this[TKey key]
		{
			// A missing key throws KeyNotFoundException. The setter overwrites an existing key,
			// where Add throws.
			get => TryGetValue(key, out TValue value) ? value : throw new KeyNotFoundException();
			set => Insert(key, value, true);
		}

		// Top-down splay: brings the node of the key (or the last node on its path) to the root.
		private void Splay(TKey key)
		{
			if (_root == null)
				return;
			// Left and right build the trees of nodes known to be smaller and larger than the key.
			// In the end, header.Right holds the smaller tree and header.Left holds the larger
			// one.
			var header = new Node();
			Node left = header, right = header, t = _root;
			while (true)
			{
				int c = key.CompareTo(t.Key);
				if (c < 0)
				{
					if (t.Left == null)
						break;
					// Zig-zig case: when the key is also left of the left child, rotate right
					// first, so a long left path is halved instead of only being walked.
					if (key.CompareTo(t.Left.Key) < 0)
					{
						// Splaying key 1 in the chain 3 → 2 → 1, each a left child: the rotation
						// gives 2 with right child 3, which is linked to the right tree, and t
						// becomes 1. The reassembly then makes 1 the root with right child 2,
						// whose right child is 3.
						Node y = t.Left;
						t.Left = y.Right;
						y.Right = t;
						t = y;
						if (t.Left == null)
							break;
					}
					// T and everything to its right are greater than the key, so t joins the right
					// tree as the left child of its smallest node so far.
					right.Left = t;
					right = t;
					t = t.Left;
				}
				else if (c > 0)
				{
					if (t.Right == null)
						break;
					if (key.CompareTo(t.Right.Key) > 0)
					{
						Node y = t.Right;
						t.Right = y.Left;
						y.Left = t;
						t = y;
						if (t.Right == null)
							break;
					}
					left.Right = t;
					left = t;
					t = t.Right;
				}
				else
					break;
			}
			// T's subtrees are hung on the outer ends of the two built trees, which then become
			// t's children, so t becomes the root with order kept.
			left.Right = t.Left;
			right.Left = t.Right;
			t.Left = header.Right;
			t.Right = header.Left;
			_root = t;
		}

		private void Insert(TKey key, TValue value, bool overwrite)
		{
			if (key == null)
				throw new ArgumentNullException(nameof(key));
			if (_root == null)
			{
				_root = new Node { Key = key, Value = value };
				Count = 1;
				return;
			}
			Splay(key);
			// After the splay, the root holds the key itself or its nearest neighbour on the
			// search path, and c tells which side the new node goes to.
			int c = key.CompareTo(_root.Key);
			if (c == 0)
			{
				if (!overwrite)
					throw new ArgumentException("An item with the same key has already been added.");
				_root.Value = value;
				return;
			}
			var n = new Node { Key = key, Value = value };
			// The splay leaves no key between the new key and the root, so all of root.Left is
			// smaller than the new key. Inserting 5 into root 7 with left child 3 gives root 5,
			// left child 3 and right child 7.
			if (c < 0)
			{
				n.Left = _root.Left;
				n.Right = _root;
				_root.Left = null;
			}
			else
			{
				n.Right = _root.Right;
				n.Left = _root;
				_root.Right = null;
			}
			_root = n;
			Count++;
		}

		public void Add(TKey key, TValue value) => Insert(key, value, false);

		public void Add(KeyValuePair<TKey, TValue> item) => Add(item.Key, item.Value);

		public bool ContainsKey(TKey key) => TryGetValue(key, out _);

		public bool TryGetValue(TKey key, out TValue value)
		{
			Splay(key);
			// The null check covers the empty tree, where Splay returns at once without setting a
			// root.
			if (_root != null && key.CompareTo(_root.Key) == 0)
			{
				value = _root.Value;
				return true;
			}
			value = default(TValue);
			return false;
		}

		public bool Remove(TKey key)
		{
			Splay(key);
			if (_root == null || key.CompareTo(_root.Key) != 0)
				return false;
			if (_root.Left == null)
				_root = _root.Right;
			else
			{
				// Every key left of the removed root is smaller than it, so splaying the left
				// subtree for that key brings its maximum up. That node has no right child, so the
				// old right subtree can be attached there.
				Node right = _root.Right;
				_root = _root.Left;
				Splay(key);
				_root.Right = right;
			}
			Count--;
			return true;
		}

		/// <summary>
		/// The pair is removed only when the stored value also equals the given one; the tree is
		/// splayed twice on the way.
		/// </summary>
		public bool Remove(KeyValuePair<TKey, TValue> item) => Contains(item) && Remove(item.Key);

		public bool Contains(KeyValuePair<TKey, TValue> item) =>
			TryGetValue(item.Key, out TValue value) && EqualityComparer<TValue>.Default.Equals(value, item.Value);

		public void Clear()
		{
			_root = null;
			Count = 0;
		}

		public void CopyTo(KeyValuePair<TKey, TValue>[] array, int arrayIndex)
		{
			foreach (var kv in this)
				array[arrayIndex++] = kv;
		}

		// In-order walk, without splaying, so that enumeration leaves the tree as it is.
		public IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator()
		{
			// The stack holds the ancestors still to be visited, up to the tree's height.
			// Inserting keys in ascending order makes that height equal Count, since each new key
			// becomes the root with the old tree on its left.
			var stack = new Stack<Node>();
			Node n = _root;
			while (n != null || stack.Count > 0)
			{
				while (n != null)
				{
					stack.Push(n);
					n = n.Left;
				}
				n = stack.Pop();
				yield return new KeyValuePair<TKey, TValue>(n.Key, n.Value);
				n = n.Right;
			}
		}

		IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
	}
}
