/*
 * Checks an ordered dictionary's key order, its positional access and the change events it raises,
 * and that saved user settings are read back by a newly made settings object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GEAP.Classes.Base.Data;
using GEAP.Properties;
using Xunit;

namespace GEAP.Tests
{
    public class AppLevelTests
    {
        [Fact]
        public void OrderedDictionaryKeepsInsertionOrderAndPositions()
        {
            var dict = new OrderedDictionary<string, string>(StringComparer.OrdinalIgnoreCase) { Buffered = true };
            dict.Add("b", "1");
            dict.Add("a", "2");
            // Insert(1, …) puts "c" between "b" and "a", and the indexer with the new key "d"
            // appends it, so the keys become b, c, a, d.
            dict.Insert(1, "c", "3");
            dict["d"] = "4";

            Assert.Equal(new[] { "b", "c", "a", "d" }, dict.Keys);
            // The dictionary was made with a case-insensitive comparer, so "A" finds "a" at index
            // 2.
            Assert.Equal(2, dict.IndexOf("A"));
            Assert.Equal("3", dict[1]);

            dict.ReplaceAt(1, "e", "5");
            dict.RemoveAt(0);
            // ReplaceAt(1, "e", "5") turns b, c, a, d into b, e, a, d, and RemoveAt(0) leaves e,
            // a, d. "E" matches "e" under the comparer, so AddIfNew refuses it and "e" keeps the
            // value "5".
            Assert.False(dict.AddIfNew("E", "x"));
            Assert.Equal(new[] { "e", "a", "d" }, dict.Keys);
            Assert.Equal(new[] { "5", "2", "4" }, dict.Values);
            Assert.Equal(-1, dict.IndexOf("c"));
            Assert.True(dict.TryGetKey(2, out var key) && key == "d");
            Assert.False(dict.HasIndex(3));
        }

        [Fact]
        public void OrderedDictionaryReportsChanges()
        {
            var dict = new OrderedDictionary<string, int>();
            var flags = new List<CollectionChangedFlags>();
            dict.CollectionChanged += (s, e) => flags.Add(e.ChangedFlags);
            dict.Add("x", 1);
            dict.Insert(0, "y", 2);
            // "x" already exists here, so this assignment is expected to report Replace rather
            // than Add.
            dict["x"] = 3;
            dict.Remove("y");
            dict.Clear();
            Assert.Equal(new[] { CollectionChangedFlags.Add, CollectionChangedFlags.Insert, CollectionChangedFlags.Replace,
                                 CollectionChangedFlags.Remove, CollectionChangedFlags.Clear }, flags.ToArray());
        }

        [Fact]
        public void SettingsAreReadBackAfterSave()
        {
            // A fresh GUID and a port from the current millisecond (1000 to 1999) make it unlikely
            // that a value left by an earlier run could satisfy the assertions.
            var address = "proxy-" + Guid.NewGuid().ToString("N");
            var port = 1000 + DateTime.Now.Millisecond;
            Settings.Default.ProxyAddress = address;
            Settings.Default.ProxyPort = port;
            Settings.Default.Save();

            var fresh = new Settings();
            Assert.Equal(address, fresh.ProxyAddress);
            Assert.Equal(port, fresh.ProxyPort);
        }
    }
}
