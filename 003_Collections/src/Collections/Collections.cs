/*
 * Extension helpers that split sequences into groups, check for nulls and produce stepped integer
 * ranges. Both grouping methods are lazy iterators. Each one buffers the current group in a list
 * and yields it as a GroupOfAdjacent when it reaches a boundary. Whatever is left in the buffer is
 * yielded after the input ends.
 */
using System.Collections.Generic;
using System.Linq;

namespace ZenlaTra.Collections
{
	public static class Collections
	{
		public static IEnumerable<IGrouping<int, T>> ChunkWhen<T>(
			this IEnumerable<T> source, System.Func<T, bool> predicate, bool includeMatch)
		{
			// Group keys count up from zero and advance only when a non-empty group is yielded, so
			// they stay consecutive.
			var lastGroupIndex = 0;
			var currentGroup = new List<T>();
			foreach (var s in source)
			{
				if (predicate(s))
				{
					// Empty groups are skipped, so a leading match or consecutive matches make no
					// empty chunk; e.g. predicate x == 0 on 1,0,0,2 yields [1] with key 0 and [2]
					// with key 1.
					if (currentGroup.Count > 0)
					{
						yield return new GroupOfAdjacent<T, int>(currentGroup, lastGroupIndex);
						currentGroup = new List<T>();
						lastGroupIndex++;
					}
					// With includeMatch, the matching element starts the next group instead of
					// being dropped.
					if (includeMatch)
						currentGroup.Add(s);
				}
				else
					currentGroup.Add(s);
			}
			if (currentGroup.Count > 0)
				yield return new GroupOfAdjacent<T, int>(currentGroup, lastGroupIndex);
		}

		public static IEnumerable<IGrouping<int, T>> ChunkWhen<T>(
			this IEnumerable<T> source, System.Func<T, bool> predicate)
		{
			return source.ChunkWhen(predicate, false);
		}

		public static IEnumerable<IGrouping<TKey, TSource>> GroupAdjacent<TSource, TKey>(
			this IEnumerable<TSource> source, System.Func<TSource, TKey> keySelector)
		{
			var last = default(TKey);
			var haveLast = false;
			var list = new List<TSource>();
			foreach (var s in source)
			{
				var k = keySelector(s);
				if (haveLast)
				{
					// A key change closes the current run; keys 1,1,2,1 yield [1,1], [2], [1],
					// since only adjacent equal keys merge.
					if (!EqualityComparer<TKey>.Default.Equals(k, last))
					{
						yield return new GroupOfAdjacent<TSource, TKey>(list, last);
						list = new List<TSource> { s };
						last = k;
					}
					else
					{
						list.Add(s);
						last = k;
					}
				}
				else
				{
					list.Add(s);
					last = k;
					haveLast = true;
				}
			}
			// An empty source never sets haveLast, so no group is yielded.
			if (haveLast)
				yield return new GroupOfAdjacent<TSource, TKey>(list, last);
		}

		public static bool HasAnyNull(params object[] objs)
		{
			return objs.Any(obj => obj == null);
		}

		public static bool HasAnyNull(IEnumerable<object> objs)
		{
			return objs.Any(obj => obj == null);
		}

		public static IEnumerable<int> SequenceFromTo(int startIndex, int lastIndex, int pick = 1)
		{
			// A zero step would never advance, so nothing is produced.
			if (pick == 0) yield break;

			// The sign of pick chooses which bound to start from: (1,5,2) gives 1,3,5 and (1,5,-2)
			// gives 5,3,1.
			if (startIndex < lastIndex)
			{
				if (pick > 0)
				{
					for (var i = startIndex; i <= lastIndex; i += pick)
						yield return i;
				}
				else
				{
					for (var i = lastIndex; i >= startIndex; i += pick)
						yield return i;
				}
			}
			else if (startIndex > lastIndex)
			{
				// Here (5,1,2) gives 5,3,1 and (5,1,-2) gives 1,3,5.
				if (pick > 0)
				{
					for (var i = startIndex; i >= lastIndex; i -= pick)
						yield return i;
				}
				else
				{
					for (var i = lastIndex; i <= startIndex; i -= pick)
						yield return i;
				}
			}
			else yield return startIndex;
		}
	}
}
