namespace GEAP.Classes.Base.Transcriptome
{
    /// <summary>
    /// Categoria de corantes coletado através do GEO.
    /// </summary>
    internal enum SampleDyeLabel
    {
        /// <summary>
        /// Padrão.
        /// </summary>
        Default,

        /// <summary>
        /// Biotina.
        /// </summary>
        Biotin,

        /// <summary>
        /// Cy3.
        /// </summary>
        Cy3,

        /// <summary>
        /// Cy5.
        /// </summary>
        Cy5,

        /// <summary>
        /// Alexa Fluor
        /// </summary>
        Alexa,
    }
}
