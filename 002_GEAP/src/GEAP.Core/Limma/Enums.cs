/*
 * Option sets for background correction, normexp methods, cyclic loess variants and normalization.
 * This Normalization is distinct from GEAP.Illumina.Normalization, so files importing both
 * namespaces must qualify it.
 */
namespace GEAP.Limma
{
    public enum BackgroundCorrection
    {
        Auto,
        NormExp,
        Subtract,
        Half,
        Minimum,
        MovingMin,
        Edwards,
        None,
    }

    public enum CyclicLoessMethod
    {
        Fast,
        Affy,
        Pairs,
    }

    public enum NormExpMethod
    {
        Saddle,
        MLE,
        RMA,
        RMA75,
    }

    public enum Normalization
    {
        Scale,
        Quantile,
        CyclicLoess,
        None,
        Aquantile,
        Gquantile,
        Rquantile,
        Tquantile,
    }
}
