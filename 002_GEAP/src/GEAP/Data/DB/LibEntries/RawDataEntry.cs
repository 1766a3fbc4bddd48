/*
 * Declares raw data kinds with explicit numbers, Unknown being zero.
 */
using GEAP.Data.DB.Tables;

namespace GEAP.Data.DB.LibEntries
{
    public enum RawDataType
    {
        Unknown = 0,
        DataTable = 1,
        AffyBatch = 2,
        EListRaw = 3,
        RGList = 4,
        ExpressionSetIllumina = 5
    }
}
