/*
 * Extends a wrapped package with its database and probe companion packages and a shortened name.
 */
namespace GEAP.Bioconductor
{
    public class CDFPackage : BiocPackage
    {

        public CDFPackage( BiocPackage basePkg, BiocPackage db, BiocPackage probe )
            : base( basePkg )
        {
            // Drops the last three characters, so "abcdef" gives "abc"; an ID shorter than three
            // characters throws.
            BaseName = basePkg.ID.Substring( 0, basePkg.ID.Length - 3 );

            ProbePackage = probe;
            DBPackage = db;
        }

        public string BaseName { get; }

        public BiocPackage DBPackage { get; }

        public BiocPackage ProbePackage { get; }
    }
}
