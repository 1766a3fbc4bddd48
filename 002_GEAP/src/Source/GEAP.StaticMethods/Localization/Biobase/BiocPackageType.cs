/*
 * Lists the kinds of Bioconductor package a lookup can target.
 */
namespace GEAP.StaticMethods.Locals.Biobase {
    public enum BiocPackageType {
        Annotation,
        Software,
        Auto
    }
}
