namespace GEAP.EmbeddedDocs
{
    /// <summary>
    /// Nome do namespace dos documentos embarcados.
    /// </summary>
    internal static class Namespace
    {
        /// <summary>
        /// Equals this class's own namespace; keep the two in step when renaming.
        /// </summary>
        public const string NAME = "GEAP.EmbeddedDocs";
    }
}
