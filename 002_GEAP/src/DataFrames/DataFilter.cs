/*
 * Base for typed column filters. A subclass supplies its predicate through SetMethod, and Test
 * builds that predicate on the first call, caches it in _testMethod and applies it to each value.
 * The object overload passes a value of type T straight through. Any other value is converted with
 * the TypeDescriptor converter for T, and a failed conversion counts as a non-match. ColumnIndex,
 * AndLogic and Order are only stored here for callers to read.
 */
namespace DataTables.DataFrames
{
    using System;

    [Serializable]
    public abstract class DataFilter<T>
    {
        public string FilterText { get; set; } = String.Empty;
        protected Func<T, bool> _testMethod;

        public DataFilter(T evaluator, int columnIndex, bool andLogic)
        {
            this.ColumnIndex = columnIndex;
            this.Evaluator = evaluator;
            this.AndLogic = andLogic;
            this._testMethod = null;
        }

        public bool AndLogic { get; }

        public int ColumnIndex { get; }

        public T Evaluator { get; protected set; }

        protected abstract Func<T, bool> SetMethod();

        public int Order { get; set; }

        public virtual bool Test(T target)
        {
            // The predicate is built on the first Test rather than in the constructor, so
            // SetMethod can use state that a subclass constructor sets after the base constructor
            // has run, such as DataFilterAttribute's upper-cased Evaluator.
            if (this._testMethod is null) this._testMethod = SetMethod();
            return _testMethod.Invoke(target);
        }

        public bool Test(object target)
        {
            if (target is T conv) return Test(conv);
            // A failed conversion, including one where the converter throws, returns false, so an
            // unconvertible cell fails the filter instead of raising an exception.
            return tryConvert(target, out T newconv) && Test(newconv);
        }

        private bool tryConvert(object input, out T result)
        {
            result = default;
            try
            {
                var converter = System.ComponentModel.TypeDescriptor.GetConverter(typeof(T));
                if (converter is null)
                    return false;
                result = (T)converter.ConvertFrom(input);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
