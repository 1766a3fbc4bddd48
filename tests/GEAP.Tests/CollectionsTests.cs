/*
 * Runs two-key map checks against both map implementations, and checks a splay tree's key order
 * after removal and two extensions that split a sequence into runs or chunks.
 */
using System.Linq;
using Xunit;
using ZenlaTra.Collections;

namespace GEAP.Tests
{
	public class CollectionsTests
	{
		[Theory]
		[InlineData(Map<int, int, string>.MapImplementation.SplayTree)]
		[InlineData(Map<int, int, string>.MapImplementation.SortedList)]
		public void MapKeepsPointsAndDropsEmptyRows(Map<int, int, string>.MapImplementation impl)
		{
			var map = new Map<int, int, string>(impl);
			for (int i = 0; i < 50; i++)
				map[i % 7, i] = "v" + i;
			Assert.False(map.AddIfNotExists(3, 10, "other"));
			Assert.Equal("v10", map[3, 10]);
			Assert.True(map.Remove(3, 10));
			Assert.False(map.TryGetPoint(3, 10, out _));
			// 50 points minus the one removed leaves 49.
			Assert.Equal(49, map.Count);
		}

		[Fact]
		public void SplayTreeEnumeratesInKeyOrder()
		{
			var tree = new SplayTree<int, int>();
			foreach (int k in new[] { 5, 1, 9, 3, 7, 2 })
				tree.Add(k, k * 10);
			tree.Remove(9);
			Assert.Equal(new[] { 1, 2, 3, 5, 7 }, tree.Keys.ToArray());
			Assert.True(tree.TryGetValue(3, out int v) && v == 30);
		}

		[Fact]
		public void GroupAdjacentAndChunkWhenSplitRuns()
		{
			var groups = new[] { 1, 1, 2, 2, 2, 1 }.GroupAdjacent(x => x).ToList();
			Assert.Equal(new[] { 1, 2, 1 }, groups.Select(g => g.Key));
			Assert.Equal(3, groups[1].Count());
			// The expected chunks show that "#" acts as a separator: it splits the sequence and
			// appears in no chunk.
			var chunks = new[] { "a", "#", "b", "c", "#", "d" }.ChunkWhen(s => s == "#").ToList();
			Assert.Equal(new[] { "a", "b,c", "d" }, chunks.Select(c => string.Join(",", c)));
		}
	}
}
