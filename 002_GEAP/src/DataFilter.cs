using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using GeapSDK.Data;

namespace GEAP.Classes.Base.DataFrames{

    /// <summary>
    /// Represents the base class of a data filter object.
    /// </summary>
    [DataContract(Name = "DataFilter", Namespace = "http://geap/serial/v03")]
    public abstract class DataFilter{
        
        /// <summary>
        /// Delegate for data filter tests.
        /// </summary>
        /// <param name="index">Index of the row that will be tested.</param>
        /// <returns>True, if the data passes the test.</returns>
        protected delegate bool FilterTest(int index);

        /// <summary>
        /// Gets a collection of boolean values for a fetch action with the data filter applied.
        /// </summary>
        /// <param name="filterColumnPairs">A collection of tuples, consisting of data filters and their corresponding columns.</param>
        /// <param name="selector">A list of row indexes to be tested with the filter test method.</param>
        /// <returns>Returns a collection of boolean values for a fetch action with the data filter applied.</returns>
        internal static IEnumerable<bool> ApplyAllFilters(IEnumerable<(DataFilter, IDataFrameColumn)> filterColumnPairs,
                                                          IEnumerable<int> selector){
            // An empty selector yields nothing. Any, every ApplyFilter and the row loop each
            // enumerate selector, so it must give the same rows in the same order every time.
            if (selector.Any()){
                // A filter whose AndLogic is false opens a new group, and an AND filter joins the
                // current one. Groups are ORed and their members ANDed. For A(and), B(and), C(or),
                // D(and) the keys are 0, 0, 1, 1, giving (A && B) || (C && D). The key counter
                // depends on GroupBy reading keys in source order. Filters that cannot apply to
                // their column are dropped, and then empty groups are dropped.
                int currOrGroup = 0;

                (DataFilter, IDataFrameColumn, IEnumerator<bool>)[][] fcpGroups = filterColumnPairs
                .GroupBy(fltp => !fltp.Item1.AndLogic ? ++currOrGroup : currOrGroup)
                .Select(g => (from sg in g where sg.Item1.CanApplyFilter(sg.Item2)
                              select (sg.Item1, sg.Item2, sg.Item1.ApplyFilter(sg.Item2, selector).GetEnumerator())).ToArray()).Where(g => g.Any()).ToArray();
                // With no applicable filter, no values are yielded at all rather than one per row.
                if (!fcpGroups.Any()){
                    yield break;
                }
                try{
                    // This runs once per selector row. Each filter enumerator walks selector on
                    // its own, so each must be advanced exactly once per row to stay aligned with
                    // the others.
                    foreach (int ANY in selector){
                        bool orResult = false;
                        for (int i = 0; i < fcpGroups.Length; i++) {
                            bool andResult = true;
                            foreach ((DataFilter, IDataFrameColumn, IEnumerator<bool>) ftc in fcpGroups[i]){
                                // This is set before MoveNext so the filter sees it while
                                // computing this row. The result cannot change the outcome once an
                                // earlier group has passed or this group has already failed.
                                ftc.Item1.CanIgnore = orResult || !andResult;
                                // The enumerator is advanced even when ignorable, to keep
                                // alignment. The return value is unchecked, so each ApplyFilter
                                // must yield one value per selector row.
                                ftc.Item3.MoveNext();
                                andResult &= ftc.Item3.Current;
                            }
                            orResult |= andResult;
                        }
                        yield return orResult;
                    }
                }
                finally{
                    // This also runs when the caller stops enumerating early, so every filter
                    // enumerator is disposed.
                    foreach ((DataFilter, IDataFrameColumn, IEnumerator<bool>)[] ftcArray in fcpGroups){
                        for (int i = 0; i < ftcArray.Length; i++) {
                            ftcArray[i].Item3.Dispose();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets the logical operator applied in presence of other equal filters.
        /// </summary>
        [DataMember(Name = "isand")]
        public abstract bool AndLogic { get; protected set; }
        
        /// <summary>
        /// Gets an evaluator that is compared to the data in the filtered column.
        /// </summary>
        [DataMember(Name = "filtertxt")]
        public string FilterText { get; set; } = "";

        /// <summary>
        /// The index of the column that this data filter will be applied.
        /// </summary>
        [DataMember(Name = "colindex")]
        public abstract int ColumnIndex { get; protected set; }

        /// <summary>
        /// Gets the test handler.
        /// </summary>
        [IgnoreDataMember]
        protected abstract FilterTest TestHandler { get; set; }

        /// <summary>
        /// Gets or sets the invert method of the test handler.
        /// </summary>
        [DataMember(Name = "inversed")]
        public bool Inversed{ get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this test should be ignored.
        /// </summary>
        [IgnoreDataMember]
        protected bool CanIgnore{ get; set; }

        /// <summary>
        /// Applies this data filter to all entries in a data frame, and returns a collection of boolean values representing it.
        /// </summary>
        /// <param name="column">The data frame column that is the target of this data filter.</param>
        /// <param name="selector">The index rows in the <paramref name="column"/> that will be tested.</param>
        /// <returns>Returns a collection of boolean values for a fetch action with the data filter applied.</returns>
        internal abstract IEnumerable<bool> ApplyFilter(IDataFrameColumn column, IEnumerable<int> selector);

        /// <summary>
        /// Verifies if this data filter can be applied to a data frame column.
        /// </summary>
        /// <param name="column">The data frame column that is the target of this data filter.</param>
        /// <returns>True, if this data filter can be applied to the data frame column.</returns>
        internal abstract bool CanApplyFilter(IDataFrameColumn column);
    }
}
