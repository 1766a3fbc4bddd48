/*
 * Option sets for normalization methods and value transforms, each including a None member.
 */
namespace GEAP.Illumina
{
    public enum Normalization
    {
        Quantile,
        QSpline,
        VSN,
        RankInvariant,
        RSN,
        Median,
        None,
    }

    public enum Transform
    {
        None,
        Log2,
        NeqC,
        VST,
    }
}
