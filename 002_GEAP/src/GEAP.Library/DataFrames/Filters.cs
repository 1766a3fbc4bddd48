/*
 * Declares two enums of filter comparison kinds: one for matching attributes and one for ordering
 * values.
 */
namespace DataTables.DataFrames
{
    public enum DataFilterAttributeType
    {
        Equals,
        NotEquals,
        StartsWith,
        EndsWith,
        Contains,
        Inside
    }

    public enum DataFilterValueType
    {
        Equals,
        NotEquals,
        GreaterThan,
        LessThan,
        GreaterEqualThan,
        LessEqualThan
    }
}
