/*
 * Stores values at two-key points as a dictionary keyed by X whose values are inner dictionaries
 * keyed by Y. The chosen MapImplementation fixes the dictionary type of the outer level in the
 * constructor and of every inner level the indexer setter creates. The setter creates an inner
 * dictionary the first time an X key is used, and Remove deletes it once it is empty, so every
 * stored X key holds at least one point.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZenlaTra.Collections
{
	public class Map<TX, TY, TValue>
		where TX : IComparable<TX>
		where TY : IComparable<TY>
	{
		public enum MapImplementation
		{
			SortedList,
			SortedDictionary,
			SplayTree,
			Dictionary
		}

		IDictionary<TX, IDictionary<TY, TValue>> _data;
		MapImplementation _implementation;

		public Map(MapImplementation implementation)
		{
			_implementation = implementation;
			switch (_implementation)
			{
				case MapImplementation.SortedDictionary:
					_data = new SortedDictionary<TX, IDictionary<TY, TValue>>();
					break;
				case MapImplementation.SplayTree:
					_data = new SplayTree<TX, IDictionary<TY, TValue>>();
					break;
				case MapImplementation.Dictionary:
					_data = new Dictionary<TX, IDictionary<TY, TValue>>();
					break;
				case MapImplementation.SortedList:
				default:
					_data = new SortedList<TX, IDictionary<TY, TValue>>();
					break;
			}
		}

		public Map() : this(MapImplementation.SortedList) { }

		public MapImplementation Implementation { get { return _implementation; } }

		/// <summary>
		/// Counts points, not X keys, by summing the inner dictionary sizes, which walks every X
		/// key on each call.
		/// </summary>
		public int Count { get { return _data.Sum(d => d.Value.Count); } }

		public bool AddIfNotExists(TX X, TY Y, TValue val)
		{
			// X is checked first so the inner lookup never runs on a missing X key.
			if (!(_data.ContainsKey(X) && _data[X].ContainsKey(Y)))
			{
				this[X, Y] = val;
				return true;
			}
			return false;
		}

		public bool Remove(TX X, TY Y)
		{
			if (_data.ContainsKey(X) && _data[X].ContainsKey(Y))
			{
				_data[X].Remove(Y);
				if (_data[X].Count == 0)
					_data.Remove(X);
				return true;
			}
			return false;
		}

		public TValue this[TX x, TY y] {
			// A missing point reads as default(TValue) instead of throwing, so a stored default
			// looks the same as absence; TryGetPoint tells them apart.
			get {
				TValue data;
				TryGetPoint(x, y, out data);
				return data;
			}
			set {
				if (!_data.ContainsKey(x))
				{
					switch (_implementation)
					{
						case MapImplementation.SortedDictionary:
							_data[x] = new SortedDictionary<TY, TValue>(); break;
						case MapImplementation.SplayTree:
							_data[x] = new SplayTree<TY, TValue>(); break;
						case MapImplementation.Dictionary:
							_data[x] = new Dictionary<TY, TValue>(); break;
						case MapImplementation.SortedList:
						default:
							_data[x] = new SortedList<TY, TValue>(); break;
					}
				}
				// Overwrites any value already stored at (x, y).
				_data[x][y] = value;
			}
		}

		public bool TryGetPoint(TX X, TY Y, out TValue data)
		{
			if (_data.ContainsKey(X) && _data[X].ContainsKey(Y))
			{
				data = _data[X][Y];
				return true;
			}
			data = default(TValue);
			return false;
		}
	}
}
