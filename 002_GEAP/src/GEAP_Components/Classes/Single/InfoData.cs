/*
 * Keeps text values in a two-level map, where the outer key names an entry and the inner key names
 * an info type. Reads through the indexer return "" when anything is missing, and writes create
 * the entry on demand. RenderToGrid lays the map out as a DataGridView with one column per entry,
 * named "col" plus the entry, and one row per info type. SetInfo reads such a grid back by
 * stripping that three-character prefix, so a grid edited in between must keep the naming.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TrAnSys.Extensions.Text;

namespace GEAP
{
    [Serializable]
    public class InfoData
    {
        private readonly Dictionary<string, Dictionary<string, string>> _info;
        #region Indexers
        public string this[string key, string inf]
        {
            get => key != null && _info.ContainsKey(key) && _info[key].ContainsKey(inf) ? _info[key][inf] : "";
            set
            {
                if (!_info.ContainsKey(key)) _info.Add(key, new Dictionary<string, string>());
                _info[key][inf] = value;
            }
        }
        /// <summary>
        /// Stores the given dictionary itself rather than a copy, inserting or replacing the entry,
        /// so later changes to that dictionary show through here.
        /// </summary>
        public Dictionary<string, string> this[string key] { set => _info[key] = value; }
        #endregion
        public bool IsEmpty => _info.Count == 0;
        public List<string> Keys => _info.Keys.ToList();

        public InfoData() => _info = new Dictionary<string, Dictionary<string, string>>();
        public void ClearAll()
        {
            // Clears each inner dictionary before dropping them, which also empties any dictionary
            // handed in through the single-key indexer.
            foreach (var s in _info.Keys) _info[s].Clear();
            _info.Clear();
        }
        public void RenderToGrid(DataGridView dgv)
        {
            dgv.Rows.Clear();
            dgv.Columns.Clear();
            var entries = _info.Keys.ToList();
            // Gathers the info types used by any entry, without duplicates. For example, A{x,y}
            // and B{y,z} give the rows x, y, z, and the cell for B at row x is "".
            var infoKeys = _info.Keys.SelectMany(k => _info[k].Keys.ToArray()).Distinct().ToList();

            dgv.Columns.Add("clInfoType", LanguageManaging.Eng("Informação", "Info"));
            foreach (var se in entries) dgv.Columns.Add($"col{se}", se);
            foreach (var inf in infoKeys)
            {
                dgv.Rows.Add(inf);
                // Cells start at index 1 because column 0 holds the info-type label.
                for (int i = 0; i < entries.Count; i++) dgv.Rows[dgv.RowCount - 1].Cells[i + 1].Value = this[entries[i], inf];
            }
            // The last column fills the remaining width; with no entries, that is the label
            // column.
            dgv.Columns[dgv.ColumnCount - 1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dgv.Columns[dgv.ColumnCount - 1].MinimumWidth = 100;
        }
        /// <summary>
        /// Returns the value from the first entry, in dictionary order, that holds the info type.
        /// </summary>
        public string SearchInfo(string infoKey) => _info.Values.FirstOrDefault(v => v.ContainsKey(infoKey))?[infoKey] ?? "";
        /// <summary>
        /// When ignoreNotFound is true, entries lacking the info type are dropped; when false, they
        /// are kept with "".
        /// </summary>
        public Dictionary<string, string> SearchEachEntryInfo(string infoKey, bool ignoreNotFound = true) => _info.Where(kv => !ignoreNotFound || kv.Value.ContainsKey(infoKey)).ToDictionary(kv => kv.Key, kv => kv.Value.ContainsKey(infoKey) ? kv.Value[infoKey] : "");
        public HashSet<string> SearchDistinctEntries(string infoKey, StringComparison comparison = StringComparison.OrdinalIgnoreCase) => new HashSet<string>(_info.Values.Where(inf => inf.ContainsKey(infoKey)).Select(inf => inf[infoKey]), comparison.ToComparer());
        public void SetInfo(DataGridView dgv)
        {
            for (int r = 0; r < dgv.RowCount; r++)
            {
                var k = dgv.Rows[r].Cells[0].Value?.ToString();
                if (k == null) continue;
                for (int c = 1; c < dgv.ColumnCount; c++)
                {
                    // Strips the "col" prefix that RenderToGrid adds to get the entry key back.
                    var e = dgv.Columns[c].Name.Remove(0, 3);
                    var o = dgv.Rows[r].Cells[c].Value?.ToString();
                    // Blank cells are skipped, so they never erase a value already stored.
                    if (!string.IsNullOrWhiteSpace(o)) this[e, k] = o;
                }
            }
        }
        public void IncrementInfo(string key, string infoType, string newInfo, string sepChars = "\n")
        {
            // Appends after the separator, so "a" plus "b" gives "a\nb"; a whitespace-only value
            // is replaced.
            if (string.IsNullOrWhiteSpace(this[key, infoType])) this[key, infoType] = newInfo;
            else this[key, infoType] += $"{sepChars}{newInfo}";
        }
        public void AddIfNotExists(string key, string infoType, string newInfo)
        {
            if (string.IsNullOrWhiteSpace(this[key, infoType])) this[key, infoType] = newInfo;
        }
        public IEnumerable<string> GetInfoKeys(string key)
        {
            if (!_info.ContainsKey(key)) return Enumerable.Empty<string>();
            else
            {
                // Returns the inner dictionary's live key collection.
                var result = _info[key].Keys;
                return result;
            }
        }
        public IEnumerable<(string key, string value)> GetInfoTable(string arrKey)
        {
            // As an iterator, this lookup runs only when enumeration starts.
            if (!_info.ContainsKey(arrKey)) yield break;
            foreach (var kv in _info[arrKey]) yield return (kv.Key, kv.Value);
        }
    }
}
