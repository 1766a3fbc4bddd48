using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;
using GeapSDK.Data;

namespace GEAP.Classes.Base.DataFrames
{
    /// <summary>
    /// Filters a column by comparing each value with Evaluator. _testMethod is not serialized, so a
    /// deserialized filter compares by equality until a subclass assigns it again.
    /// </summary>
    [DataContract(Name = "DataFilterGeneric", Namespace = "http://geap/serial/v03")]
    public abstract class DataFilter<T> : DataFilter, IDataFilter<T> where T : IComparable<T>
    {
        /// <summary>
        /// Gets or sets a test method to evaluate the data
        /// </summary>
        [IgnoreDataMember]
        protected Func<T, bool> _testMethod;

        /// <summary>
        /// Initializes a new instance in <see cref="DataFilter"/> class.
        /// </summary>
        /// <param name="evaluator">The evaluator, a parameter to be compared</param>
        /// <param name="columnIndex">The column index of <see cref="DataFrame"/>.</param>
        protected DataFilter(T evaluator, int columnIndex, bool andLogic)
        {
            this.ColumnIndex = columnIndex;
            this.Evaluator = evaluator;
            this.AndLogic   = andLogic;
            this._testMethod = null;
        }

        /// <summary>
        /// Gets a logical value indicating if this filter grouped with others will work with logical AND instead of OR logic.
        /// Resculting logical query, for a sequence A, B, C, is: (A AND B AND C) OR (...other filters...).
        /// </summary>
        [DataMember(Name = "isand")]
        public override bool AndLogic { get; protected set; }

        /// <summary>
        /// Gets the column index applied with this filter.
        /// </summary>
        [DataMember(Name = "colindex")]
        public override int ColumnIndex { get; protected set; }

        /// <summary>
        /// Gets the evaluator assigned.
        /// </summary>
        [DataMember(Name = "evaluator")]
        public T Evaluator { get; protected set; }

        /// <summary>
        /// Gets or sets the sequencial test order applied with other filters in <see cref="DataFilterCollection"/>.
        /// </summary>
        [DataMember(Name = "order")]
        public int Order { get; set; }

        [IgnoreDataMember]
        protected override FilterTest TestHandler
        {
            get; set;
        }

        public virtual bool DefaultTest(T value)
        {
            // With no test method, a value passes when it compares equal to Evaluator. For
            // example, evaluator 5 matches 5 only.
            return _testMethod?.Invoke(value) ?? Evaluator.CompareTo(value) == 0;
        }

        /// <summary>
        /// The sequence is evaluated lazily, and the handler is built on first enumeration.
        /// CanIgnore yields false for every index. Inversed flips each result.
        /// </summary>
        internal override IEnumerable<bool> ApplyFilter(IDataFrameColumn column, IEnumerable<int> selector)
        {
            var filterHandler = this.DefineApplyFilterHandler(column);
            foreach (int index in selector)
            {
                if(this.CanIgnore)
                {
                    yield return false;
                    continue;
                }
                yield return filterHandler(index) != this.Inversed;
            }
        }

        /// <summary>
        /// The checks follow the same order as applyFilterBase. The any-object fallback there is
        /// reached only for columns this method rejects.
        /// </summary>
        internal override bool CanApplyFilter(IDataFrameColumn column)
        {
            if (column is IFilterApplicable<T>)
            {
                return true;
            }

            if (column is IEnumerable<T>)
            {
                return true;
            }

            if(column is IFilterApplicable fa)
            {
                return fa.CanConvertFrom(typeof(T));
            }

            return false;
        }

        protected virtual FilterTest DefineApplyFilterHandler(IDataFrameColumn column)
        {
            return this.applyFilterBase(column);
        }

        #region Non-Generric / Any object

        /// <summary>
        /// A non-T value is converted first. A failed conversion counts as no match.
        /// </summary>
        public bool DefaultTest(object target)
        {
            if (target is T typedTarget)
            {
                return DefaultTest(typedTarget);
            }
            else
            {
                return tryConvert(target, out T attempt) && DefaultTest(attempt);
            }
        }

        private FilterTest applyFilterAnyObject(IDataFrameColumn column)
        {
            return (index) =>
            {
                // Each call enumerates the column from its start up to index.
                return DefaultTest(((IEnumerable) column).Cast<object>().ElementAt(index));
            };
        }

        #endregion

        #region Generric Implementation

        private FilterTest applyFilterBase(IDataFrameColumn column)
        {
            if (column is IFilterApplicable<T> comparable)
            {
                return this.applyFilterSpecific(comparable);
            }

            if (column is IEnumerable<T> enumerable)
            {
                return this.applyFilterGeneric(enumerable);
            }

            if (column is IFilterApplicable generalComparable)
            {
                return this.applyFilterGeneral(generalComparable);
            }
            
            return this.applyFilterAnyObject(column);
        }

        private FilterTest applyFilterGeneral(IFilterApplicable column)
        {
            return (index) => { return column.TestElement(this, index, this.Evaluator); };
        }

        private FilterTest applyFilterGeneric(IEnumerable<T> column)
        {
            // Indexed access is used where available. Otherwise each index is reached through
            // ElementAt.
            if (column is IReadOnlyList<T> collist)
            {
                return (index) =>
                {
                    return this.DefaultTest(collist[index]);
                };
            }
            return (index) =>
            {
                return this.DefaultTest(column.ElementAt(index));
            };
        }

        private FilterTest applyFilterSpecific(IFilterApplicable<T> column)
        {
            return (index) => { return column.TestElement(this, index); };
        }

        private bool tryConvert(object input, out T result)
        {
            // Any exception from the converter, including an unsupported type, leaves result as
            // default and returns false.
            result = default;
            try
            {
                var converter = TypeDescriptor.GetConverter(typeof(T));
                result = (T)converter.ConvertFrom(input);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        #endregion
    }
}
