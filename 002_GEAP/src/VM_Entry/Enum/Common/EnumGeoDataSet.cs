/*
 * Enumerations that describe GEO files: their sections, formats and entry kinds.
 */
namespace GEAP.Enums
{
    public enum GeoFileNode
    {
        Header,

        InfoTable,

        SamplesInfoTable,

        Data,
    }

    public enum GeoFileFormat
    {
        Unknown,

        SOFT,

        TextTable,

        CEL,

        CHP,
    }

    /// <summary>
    /// Flag values are powers of two, so kinds combine bitwise; for example, Series | Sample is 3,
    /// and Unknown (0) means no flag is set.
    /// </summary>
    [System.Flags]
    public enum GeoType
    {
        Unknown = 0,

        Series = 1,

        Sample = 2,

        Platform = 4,

        Annotation = 8,

        Extra = 16,
    }
}
