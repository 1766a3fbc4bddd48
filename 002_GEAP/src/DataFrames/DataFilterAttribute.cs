/*
 * Filters string cells. The constructor picks ordinal or ordinal-ignore-case comparison and, when
 * case is ignored, stores Evaluator upper-cased. SetMethod then returns one predicate for the
 * chosen DataFilterAttributeType, which the base class builds once and caches.
 */
namespace DataTables.DataFrames
{
    using System;

    [Serializable]
    public class DataFilterAttribute : DataFilter<string>
    {
        private StringComparison _stringCompareType;

        public DataFilterAttribute(
            string evaluator, int columnIndex,
            DataFilterAttributeType filterType,
            bool ignoreCase, bool andLogic)
            : base(evaluator, columnIndex, andLogic)
        {
            this.FilterType = filterType;
            this.IgnoreCase = ignoreCase;
            this._stringCompareType = ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
            // Contains and Inside use plain string.Contains, so they ignore case only because both
            // Evaluator and the target are upper-cased. The other kinds already compare with
            // OrdinalIgnoreCase.
            if (ignoreCase) this.Evaluator = evaluator.ToUpperInvariant();
        }

        public DataFilterAttributeType FilterType { get; }

        public bool IgnoreCase { get; }

        protected override Func<string, bool> SetMethod()
        {
            switch (FilterType)
            {
                case DataFilterAttributeType.Equals:
                    return target => target.Equals(Evaluator, _stringCompareType);
                case DataFilterAttributeType.NotEquals:
                    return target => !target.Equals(Evaluator, _stringCompareType);
                case DataFilterAttributeType.StartsWith:
                    return target => target.StartsWith(Evaluator, _stringCompareType);
                case DataFilterAttributeType.EndsWith:
                    return target => target.EndsWith(Evaluator, _stringCompareType);
                case DataFilterAttributeType.Contains:
                    if (IgnoreCase)
                        return target => target.ToUpperInvariant().Contains(Evaluator);
                    return target => target.Contains(Evaluator);
                // Inside reverses Contains: the cell must appear within Evaluator. With Evaluator
                // "ABCD", the cells "BC" and "ABCD" pass but "ABCDE" does not, and an empty cell
                // always passes.
                case DataFilterAttributeType.Inside:
                    if (IgnoreCase)
                        return target => Evaluator.Contains(target.ToUpperInvariant());
                    return target => Evaluator.Contains(target);
                // Any other type value falls back to the Equals comparison.
                default:
                    return target => target.Equals(Evaluator, _stringCompareType);
            }
        }
    }
}
