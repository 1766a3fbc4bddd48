/*
 * Filters float cells. SetMethod maps each DataFilterValueType to a comparison against Evaluator
 * and falls back to equality. The Test override can replace the target by its absolute value
 * before the cached base predicate runs.
 */
namespace DataTables.DataFrames
{
    using System;

    [Serializable]
    public class DataFilterValue : DataFilter<float>
    {
        public DataFilterValue(
            float evaluator, int columnIndex,
            DataFilterValueType filterType,
            bool checkAbsolute, bool andLogic)
            : base(evaluator, columnIndex, andLogic)
        {
            this.FilterType = filterType;
            this.CheckAbsolute = checkAbsolute;
        }

        public bool CheckAbsolute { get; }

        public DataFilterValueType FilterType { get; }

        public override bool Test(float target)
        {
            // Only the target is made absolute, never Evaluator. With GreaterThan 2, a cell of -3
            // passes because 3 > 2, while with LessThan -1 no cell can pass.
            if (CheckAbsolute) target = Math.Abs(target);
            return base.Test(target);
        }

        protected override Func<float, bool> SetMethod()
        {
            switch (FilterType)
            {
                case DataFilterValueType.Equals:
                    // Comparisons are exact float tests, so a NaN cell fails every kind except
                    // NotEquals.
                    return target => target == Evaluator;
                case DataFilterValueType.NotEquals:
                    return target => target != Evaluator;
                case DataFilterValueType.GreaterThan:
                    return target => target > Evaluator;
                case DataFilterValueType.LessThan:
                    return target => target < Evaluator;
                case DataFilterValueType.GreaterEqualThan:
                    return target => target >= Evaluator;
                case DataFilterValueType.LessEqualThan:
                    return target => target <= Evaluator;
                default:
                    return target => target == Evaluator;
            }
        }
    }
}
