/*
 * Declares enums in two namespaces: an internal plot kind for the chart classes, and public
 * options for raw data processing steps.
 */
using GEAP.Affymetrix;

namespace GEAP.Charts
{
    /// <summary>
    /// No access modifier, so it is internal to this assembly. The chart subclasses pass it to
    /// PlotOnBuffer.
    /// </summary>
    enum PlotType
    {
        Scatter, Volcano, HeatMap
    }
}

namespace GEAP.Affymetrix
{
    public enum BackgroundCorrection
    {
        MAS,
        RMA,
        None
    }

    public enum Normalization
    {
        Quantiles,
        Loess,
        QSpline,
        InvariantSet,
        None
    }

    public enum PMCorrection
    {
        PMOnly,
        SubtractMM,
        MAS,
        MMOnly,
        Together,
        Separate
    }

    public enum SummaryMethod
    {
        AvgDiff,
        LiWong,
        MedianPolish
    }

    public enum RawTreatmentPackage
    {
        Plier, GCRMA, Expresso
    }
}
