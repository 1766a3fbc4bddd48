namespace REnvironment.Objects
{
    /// <summary>
    /// R's internal type codes (SEXPTYPE) of the objects moved between C# and R.
    /// </summary>
    public enum SexpType
    {
        LGLSXP = 10,
        INTSXP = 13,
        REALSXP = 14,
        STRSXP = 16,
        VECSXP = 19,
    }

    /// <summary>
    /// Kind of the values of a vector.
    /// </summary>
    public enum VectorValueType
    {
        Logical,
        Integer,
        Numeric,
        Character,
        Factor,
        Other,
    }
}
