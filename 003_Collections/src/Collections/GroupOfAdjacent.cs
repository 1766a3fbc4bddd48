/*
 * Groups items under one key, yielding them in the order of the given list; the list is kept by
 * reference, not copied, so later changes to it show through.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace ZenlaTra.Collections
{
	public class GroupOfAdjacent<TSource, TKey> : IGrouping<TKey, TSource>
	{
		private readonly List<TSource> _items;

		public GroupOfAdjacent(List<TSource> items, TKey key)
		{
			_items = items;
			Key = key;
		}

		public TKey Key { get; }

		public IEnumerator<TSource> GetEnumerator() => _items.GetEnumerator();

		IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
	}
}
