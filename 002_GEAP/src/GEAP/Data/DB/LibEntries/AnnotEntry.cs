/*
 * Declares the annotation entry kinds, with Unknown explicitly fixed at zero.
 */
using GEAP.Data.DB.Tables;

namespace GEAP.Data.DB.LibEntries
{
    public enum AnnotEntryType
    {
        Unknown = 0,
        DataTable = 1,
        BGX = 2,
        CDF = 3
    }
}
