using System;

namespace GEAP.StaticMethods.Locals.Biobase
{
    /// <summary>
    /// Thrown when a record could not be fetched from the GEO database.
    /// </summary>
    public class GeoDatabaseException : Exception
    {
        /// <param name="geoRecord">The GEO record (e.g. "GSE1 (GSM2)") that could not be fetched.</param>
        public GeoDatabaseException(string geoRecord)
            : base("Could not fetch the GEO record " + geoRecord + ".")
        {
        }
    }
}
