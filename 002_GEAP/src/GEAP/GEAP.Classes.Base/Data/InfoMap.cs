/*
 * Holds text information as a two-level ordered table: each outer key maps to ordered info names
 * and their values, and RenderToGrid shows each outer key as a grid column. Reads go through the
 * two-key indexer, which yields "" for anything absent and falls back to the name with "_ch1"
 * appended. AddIfNotExists, IncrementInfo, GetFullInfoTable and RenderToGrid all read through that
 * indexer. RenderToGrid and SetInfo form a round trip through a DataGridView, and the map is
 * stored with DataContract serialization.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using GEAP.Classes.Base.Lang.Utilities;
using GeapCommon.Extensions;
using GeapSDK.Language;

namespace GEAP.Classes.Base.Data
{
	[DataContract(Name = "InfoMap",Namespace = "http://geap/serial/v03")]
	public class InfoMap
	{
        [DataContract(Name = "OrderedInfoMapContent", Namespace = "http://geap/serial/v03")]
        private class OrderedInfoMap : OrderedDictionary<string, OrderedDictionary<string, string>>
        {

        }

	    /// <summary>
	    /// Matches one line break of any style: \r\n, \n or a lone \r.
	    /// </summary>
	    internal static Regex InfoSplitPattern { get; } = new Regex( @"(?:\r?\n|\r)", RegexOptions.Compiled );

        [DataMember(Name = "content")]
		private OrderedInfoMap _info;

		public InfoMap() => initialize();

		public bool IsEmpty => _info.Count == 0;

		public IReadOnlyList<string> Keys => _info.Keys;

        public string this[string key, string inf]
		{
			get
			{
				if( key != null && _info.ContainsKey( key ) )
				{
					// The += changes inf before the second lookup, so the return reads the
					// suffixed name only when the plain one is missing; with only "Gain_ch1"
					// stored, asking for "Gain" returns that value.
					if( _info[key].ContainsKey( inf ) || _info[key].ContainsKey( inf += "_ch1" ) )
						return _info[key][inf];
				}
				return "";
			}
			set
			{
				if( !_info.ContainsKey( key ) )
					_info.Add( key, new OrderedDictionary<string, string> { Buffered = true } );

                _info[key][inf] = value;
            }
		}

		public OrderedDictionary<string, string> this[string key]
		{
			// Replaces the whole info set of key; unlike the two-key setter, it does not set
			// Buffered.
			set => _info[key] = value;
		}

		public void AddIfNotExists( string key, string infoType, string newInfo )
		{
			if( string.IsNullOrWhiteSpace( this[key, infoType] ) )
				this[key, infoType] = newInfo;
		}

		public void ClearAll()
		{
			// Clearing each inner dictionary first also empties any that is still referenced
			// outside the map.
			foreach( string key in _info.Keys )
				_info[key].Clear();

			_info.Clear();
		}
        /// <summary>
        /// Collects all the information names in the dataset
        /// </summary>
        /// <param name="trimChannels">If true, removes the channel ID ('_ch#') from information names that retain it.</param>
        /// <returns></returns>
        public HashSet<string> GetAllInfoNames( bool trimChannels = true )
        {
            var allInfos = new HashSet<string>( StringComparer.Ordinal );
            var channelPattern = new Regex( @"_ch[0-9]$" );

            foreach( string infoName in _info.SelectMany( kp => kp.Value.Select( skp => skp.Key ) ) )
            {
                // Strips "_ch" plus one trailing digit, so "Gain_ch2" and "Gain" both count once,
                // as "Gain".
                string workingName = trimChannels ? channelPattern.Replace( infoName, "" ) : infoName;
                allInfos.Add( workingName );
            }

            return allInfos;
        }

        /// <summary>
        /// Yields lazily, one row per distinct info name in first-seen order, after an optional
        /// header row of the keys. Each row holds the value for every key in Keys order, with ""
        /// where the value is absent. With splitNewLines, a row whose cells contain breaks becomes
        /// several rows that share the name: cells "a\nb" and "c" give ("a","c") and then ("b","").
        /// </summary>
        public IEnumerable<(string Name, string[] Values)> GetFullInfoTable( bool includeKeys = false, bool splitNewLines = false )
		{
            if( IsEmpty ) yield break;

            if( includeKeys )
                yield return ( "", _info.Keys.ToArray() );

            var uniqueInfoNames = _info.SelectMany( kp => kp.Value.Keys ).Distinct().ToList();

		    foreach( string info in uniqueInfoNames )
            {
                string[] infoList = new string[_info.Count];
                for( int i = 0; i < _info.Count; i++ )
                {
                    infoList[i] = this[_info.Keys[i], info];
                }

                if( !splitNewLines || !infoList.Any( InfoSplitPattern.IsMatch ) )
                {
                    yield return ( info, infoList );
                    continue;
                }

                var splits = infoList.Select( s => InfoSplitPattern.Split( s ) ).ToList();
                int maxLines = splits.Max( fi => fi.Length );

                for( int i = 0; i < maxLines; i++ )
                {
                    var workingLine = new string[splits.Count];
                    for( int j = 0; j < splits.Count; j++ )
                        workingLine[j] = i >= splits[j].Length ? "" : splits[j][i];
                    yield return ( info, workingLine );
                }
            }
		}

		public IEnumerable<string> GetInfoKeys( string key )
		{
            if( !_info.ContainsKey( key ) )
                return Enumerable.Empty<string>();

            return _info[key].Keys;
		}

		public IEnumerable<(string Key, string Value)> GetInfoTable( string arrKey )
		{
			if( !_info.ContainsKey( arrKey ) )
				yield break;

            foreach( var kp in _info[arrKey] )
                yield return ( kp.Key, kp.Value );
		}

		public bool HasAnyMatchingInfoValue( string infoKey, string infoValue ) => HasAnyMatchingInfoValue( infoKey, infoValue, StringComparer.Ordinal );
        /// <summary>
        /// Goes through SearchInfoEntries, which matches info names exactly, without the "_ch1"
        /// fallback.
        /// </summary>
        public bool HasAnyMatchingInfoValue( string infoKey, string infoValue, StringComparer comparer ) => SearchInfoEntries( infoKey ).Contains( infoValue, comparer  );

        public bool HasInfo( string key, string info ) => _info.ContainsKey( key ) && _info[key].ContainsKey( info );

		/// <summary>
		/// The read may come from the "_ch1" fallback, while the write always goes to infoType
		/// itself. A blank current value is replaced, and otherwise the new text is appended after
		/// sepChars, so "A" then "B" gives "A\nB".
		/// </summary>
		public void IncrementInfo( string key, string infoType, string newInfo, string sepChars = "\n" )
		{
			if( string.IsNullOrWhiteSpace( this[key, infoType] ) )
				this[key, infoType] = newInfo;
			else
				this[key, infoType] += sepChars + newInfo;
		}

		public void RenderToGrid( DataGridView dgv )
		{
			dgv.Rows.Clear();
			dgv.Columns.Clear();

			var allInfos = _info.SelectMany( kp => kp.Value.Keys );
			var uniqInfos = allInfos.Distinct().ToList();

			dgv.Columns.Add( "clInfoType", "Informação".Eng( "Info" ) );

			// Column names carry a "col" prefix, which SetInfo strips with Remove(0, 3) to recover
			// the key.
			foreach( string file in _info.Keys )
				dgv.Columns.Add( "col" + file, file );

			foreach( string info in uniqInfos )
			{
				dgv.Rows.Add( info );

				// Cell 0 holds the info name, so the value for key i goes into column i + 1.
				for( int colIndex = 0; colIndex < _info.Count; colIndex++ )
					dgv.Rows[dgv.RowCount - 1].Cells[colIndex + 1].Value = this[_info.Keys[colIndex], info];
			}

			// With no keys, this is the info column itself.
			dgv.Columns[dgv.ColumnCount - 1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			dgv.Columns[dgv.ColumnCount - 1].MinimumWidth = 100;
		}

        public HashSet<string> SearchDistinctEntries( string infoKey, StringComparison comparison = StringComparison.OrdinalIgnoreCase )
        {
            return new HashSet<string>( _info.Values.Where( inf => inf.ContainsKey( infoKey ) ).Select( inf => inf[infoKey] ), comparison.ToComparer());
        }

        /// <summary>
        /// Returns the value from the first key, in map order, that holds infoKey exactly, or "" if
        /// none does.
        /// </summary>
        public string SearchInfo( string infoKey ) => _info.Values.FirstOrDefault( v => v.ContainsKey( infoKey ) )?[infoKey] ?? "";

		public IEnumerable<string> SearchInfoEntries( string infoKey )
		{
            foreach( var kp in _info )
            {
                if( kp.Value.TryGetValue( infoKey, out string iv ) )
                    yield return iv;
            }
		}

		public void SetInfo( DataGridView dgv )
		{
            for( int row = 0; row < dgv.RowCount; row++ )
            {
                string ikey = dgv.Rows[row].Cells[0].Value?.ToString();
                // Rows with an empty first cell have no info name and are skipped.
                if( ikey == null ) continue;
                for( int col = 1; col < dgv.ColumnCount; col++ )
                {
                    string gkey = dgv.Columns[col].Name.Remove( 0, 3 );
                    string iinfo = dgv.Rows[row].Cells[col].Value?.ToString();
                    // Blank cells are skipped, so clearing a cell in the grid leaves the stored
                    // value unchanged.
                    if( !string.IsNullOrWhiteSpace( iinfo ) )
                        this[gkey, ikey] = iinfo;
                }
            }
		}

		/// <summary>
		/// DataContract deserialization skips the constructor, so _info is created here and stays
		/// non-null even if the stored data has no content.
		/// </summary>
		[OnDeserializing]
		private void deserializing( StreamingContext context ) => initialize();

		private void initialize() => _info = new OrderedInfoMap { Buffered = true };
	}
}
