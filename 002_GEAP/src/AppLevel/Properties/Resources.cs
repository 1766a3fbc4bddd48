/*
 * Exposes the program's embedded images as static Bitmap properties. Each property is fetched by
 * its own name from one shared ResourceManager. A property works only while an entry with exactly
 * its name exists in the embedded resources, and nothing is cached here, so each read asks the
 * manager again.
 */
using System.Drawing;
using System.Resources;

namespace GEAP.Properties
{
    /// <summary>
    /// The program's images (Properties/Resources.resx; each one a file in Properties/Resources/).
    /// </summary>
    public static class Resources
    {
        /// <summary>
        /// The base name must match the name under which the compiled resources are embedded in
        /// this assembly; otherwise the first lookup throws MissingManifestResourceException. One
        /// manager is created with the class and shared by every property.
        /// </summary>
        private static readonly ResourceManager _resourceManager =
            new ResourceManager("GEAP.Properties.Resources", typeof(Resources).Assembly);

        /// <summary>
        /// GetObject returns null for a name with no entry, and the cast then passes the null on
        /// instead of throwing. An entry of another type makes the cast throw InvalidCastException.
        /// </summary>
        private static Bitmap get(string name) => (Bitmap)_resourceManager.GetObject(name);

        /// <summary>
        /// nameof yields the property's own name, here "ArrayQualityMetrics", as the key. Renaming
        /// the property without renaming the resource entry makes it return null.
        /// </summary>
        public static Bitmap ArrayQualityMetrics => get(nameof(ArrayQualityMetrics));

        public static Bitmap AttrsOpen => get(nameof(AttrsOpen));

        public static Bitmap BaindAidsColored => get(nameof(BaindAidsColored));

        public static Bitmap BorderButton01 => get(nameof(BorderButton01));

        public static Bitmap ButtonConfiguration => get(nameof(ButtonConfiguration));

        /// <summary>
        /// Each of the Button…/Button…Unpressed pairs consists of two independent entries, so one
        /// image can resolve while the other is missing.
        /// </summary>
        public static Bitmap ButtonConfigurationUnpressed => get(nameof(ButtonConfigurationUnpressed));

        public static Bitmap ButtonLibrary => get(nameof(ButtonLibrary));

        public static Bitmap ButtonLibraryUnpressed => get(nameof(ButtonLibraryUnpressed));

        public static Bitmap ButtonProjects => get(nameof(ButtonProjects));

        public static Bitmap ButtonProjectsUnpressed => get(nameof(ButtonProjectsUnpressed));

        /// <summary>
        /// Lookups are case-sensitive, so the entry must be named buttonRestore with this
        /// lower-case first letter.
        /// </summary>
        public static Bitmap buttonRestore => get(nameof(buttonRestore));

        public static Bitmap buttonRestoreUnpressed => get(nameof(buttonRestoreUnpressed));

        public static Bitmap ButtonStartAnalysis => get(nameof(ButtonStartAnalysis));

        public static Bitmap ButtonStartAnalysisUnpressed => get(nameof(ButtonStartAnalysisUnpressed));

        public static Bitmap ButtonTutorials => get(nameof(ButtonTutorials));

        public static Bitmap ButtonTutorialsUnpressed => get(nameof(ButtonTutorialsUnpressed));

        public static Bitmap ButtonUtilities => get(nameof(ButtonUtilities));

        public static Bitmap ButtonUtilitiesUnpressed => get(nameof(ButtonUtilitiesUnpressed));

        public static Bitmap ColumnShowHide => get(nameof(ColumnShowHide));

        public static Bitmap ColumnSplitJoin => get(nameof(ColumnSplitJoin));

        public static Bitmap CompMulti => get(nameof(CompMulti));

        public static Bitmap CompSingle => get(nameof(CompSingle));

        public static Bitmap CompTemp => get(nameof(CompTemp));

        public static Bitmap Copy => get(nameof(Copy));

        /// <summary>
        /// The name is only a resource key: the property returns a Bitmap, not a
        /// System.Windows.Forms.Cursor.
        /// </summary>
        public static Bitmap Cursor => get(nameof(Cursor));

        public static Bitmap CustomTable_Active => get(nameof(CustomTable_Active));

        public static Bitmap CustomTable_Inactive => get(nameof(CustomTable_Inactive));

        /// <summary>
        /// ProjectEntry puts this image on its delete button.
        /// </summary>
        public static Bitmap DeleteItem => get(nameof(DeleteItem));

        public static Bitmap EditMode => get(nameof(EditMode));

        public static Bitmap ExportIconSmall => get(nameof(ExportIconSmall));

        public static Bitmap ExportMini => get(nameof(ExportMini));

        public static Bitmap filter => get(nameof(filter));

        public static Bitmap GrabHand => get(nameof(GrabHand));

        public static Bitmap helpicon => get(nameof(helpicon));

        public static Bitmap Limma => get(nameof(Limma));

        public static Bitmap LoadingWindowBackground => get(nameof(LoadingWindowBackground));

        public static Bitmap LogoAffy => get(nameof(LogoAffy));

        public static Bitmap LogoAgilent => get(nameof(LogoAgilent));

        public static Bitmap LogoGenePix => get(nameof(LogoGenePix));

        public static Bitmap LogoGeneric => get(nameof(LogoGeneric));

        public static Bitmap LogoGEO => get(nameof(LogoGEO));

        public static Bitmap LogoIllumina => get(nameof(LogoIllumina));

        public static Bitmap MainBackground => get(nameof(MainBackground));

        public static Bitmap OpenFile => get(nameof(OpenFile));

        public static Bitmap opt_32 => get(nameof(opt_32));

        public static Bitmap OptionsList => get(nameof(OptionsList));

        public static Bitmap Pin => get(nameof(Pin));

        public static Bitmap pkgAffyExpresso => get(nameof(pkgAffyExpresso));

        public static Bitmap pkgAffyOligo => get(nameof(pkgAffyOligo));

        public static Bitmap pkgIllumina => get(nameof(pkgIllumina));

        public static Bitmap pkgLimma => get(nameof(pkgLimma));

        public static Bitmap ProjectAdd => get(nameof(ProjectAdd));

        public static Bitmap ProjectAdd_Inactive => get(nameof(ProjectAdd_Inactive));

        public static Bitmap ProjsMini2 => get(nameof(ProjsMini2));

        public static Bitmap rcode_mini => get(nameof(rcode_mini));

        public static Bitmap Samples_Inactive => get(nameof(Samples_Inactive));

        public static Bitmap SaveIcon => get(nameof(SaveIcon));

        public static Bitmap SaveIconAltMini => get(nameof(SaveIconAltMini));

        public static Bitmap Search_Mini => get(nameof(Search_Mini));

        public static Bitmap Series_Active => get(nameof(Series_Active));

        public static Bitmap Series_Inactive => get(nameof(Series_Inactive));

        public static Bitmap Sort => get(nameof(Sort));

        public static Bitmap StatisticsIcon => get(nameof(StatisticsIcon));

        public static Bitmap StatisticTreat => get(nameof(StatisticTreat));

        public static Bitmap StatusInfoIcon => get(nameof(StatusInfoIcon));

        public static Bitmap TableIcon => get(nameof(TableIcon));

        public static Bitmap topgo => get(nameof(topgo));

        public static Bitmap TypeText => get(nameof(TypeText));

        public static Bitmap update => get(nameof(update));

        /// <summary>
        /// Like every property here, each read runs a new lookup, so a caller that draws the image
        /// repeatedly can keep the returned Bitmap.
        /// </summary>
        public static Bitmap WebWait => get(nameof(WebWait));
    }
}
