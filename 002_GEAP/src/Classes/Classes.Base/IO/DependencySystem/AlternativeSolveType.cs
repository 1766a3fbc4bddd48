namespace GEAP.Classes.Base.IO.DependencySystem
{
    using System.Data.SQLite;
    using GEAP.StaticMethods;
    using GEAP.OS;
    using GEAP.StaticMethods.Modifiers;
    using GeapCommon.Data.SQLite;

    /// <summary>
    /// Tipos de solução de alternativa configurados por libs.
    /// </summary>
    public enum AlternativeSolveType
    {
        /// <summary>
        /// Resolve por alternativa primeiro.
        /// </summary>
        PerAlternativeFirst,

        /// <summary>
        /// Resolve por arquivo primeiro.
        /// </summary>    
        PerFileFirst
    }
}
