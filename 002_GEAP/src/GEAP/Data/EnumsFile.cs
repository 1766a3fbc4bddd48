/*
 * Declares a set of shared enums. Only GeoType is a bit-flag set with explicit powers of two. The
 * others number their members from zero in declared order, so reordering members changes their
 * numeric values.
 */
using GEAP.Affymetrix;
using System;

namespace GEAP
{
    /// <summary>
    /// Bit flags: each kind owns one bit, so kinds combine, e.g. Series | Platform is 5. Unknown is
    /// zero, meaning no bits set.
    /// </summary>
    [Flags]
    public enum GeoType
    {
        Unknown = 0,
        Series = 1 << 0,
        Sample = 1 << 1,
        Platform = 1 << 2,
        Annotation = 1 << 3,
        Extra = 1 << 4
    }

    public enum Manufacturer
    {
        Affymetrix,
        Illumina,
        Agilent
    }

    /// <summary>
    /// None comes first, so a default ValidationStatus value is None.
    /// </summary>
    public enum ValidationStatus
    {
        None,
        Validated,
        Misformatted,
        Corrupt,
        Unsupported,
        Unhandled
    }

    public enum Quality
    {
        Unknown,
        OK,
        Outlier
    }


    public enum GeoFileFormat
    {
        Unknown,
        SOFT,
        TextTable,
        CEL,
        CHP
    }

    public enum RMethods
    {
        AffyFunctions,
        ControlPanel,
        UtilityTools,
        PreAnalysisAuthor,
        PreAnalysisRaw,
        PreAnalysisSamples,
        PreAnalysisCustom,
        PreAnalysisAgilentGenepix,
        PreAnalysisIlluminaIdat,
        PreAnalysisIlluminaMatrix,
        IlluminaFunctions,
        LimmaFunctions,
        GeoQueryFunctions,
        GetAnnotationPackage,
        GetPlatform,
        RawTreatmentAffy,
        RawTreatmentLumi,
        RawTreatmentAgilp,
        AffyGeoFunctions,
        LumaGeoFunctions,
        QualityMetrics,
        DiffExpr,
        DiffExprMulti,
        DiffExprTemp,
        ReadSoft,
        TreatLimma
    }

    public enum GeoFileNode
    {
        Header,
        InfoTable,
        SamplesInfoTable,
        Data
    }

    /// <summary>
    /// None is zero, so it is the default when no load source is set.
    /// </summary>
    public enum LoadMethod
    {
        None,
        WEB,
        PC,
        LIB
    }
}
