namespace GEAP.Forms.Dialog
{
    using GEAP.Forms.Generics;

    /// <summary>
    /// <see cref="DialogMode"/> que indica o modo de uso do dialog.
    /// </summary>
    [System.Flags]
    public enum ProjectDialogMode
    {
        /// <summary>
        /// Indefinido.
        /// </summary>
        None = 0,

        /// <summary>
        /// Criação de novo projeto.
        /// </summary>
        NewProject = 1,

        /// <summary>
        /// Criação de nova sessão.
        /// </summary>
        NewSession = 2,

        /// <summary>
        /// Criação de nova análise.
        /// </summary>
        NewAnalysis = 4,
    }
}
