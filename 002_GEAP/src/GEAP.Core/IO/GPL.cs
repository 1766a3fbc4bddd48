/*
 * Declares five dependency kinds, usable unqualified here through the static using.
 */
using ZenlaTra.Web;
using static GEAP.IO.DependencyType;

namespace GEAP.IO
{
    public enum DependencyType
    {
        GroupName,
        ProbeNames,
        ProbeArrayIDs,
        GeoHeaderInfo,
        GeoAssociation,
    }
}
