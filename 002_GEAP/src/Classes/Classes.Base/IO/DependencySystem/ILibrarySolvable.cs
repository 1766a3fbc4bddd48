namespace GEAP.Classes.Base.IO.DependencySystem
{
    using GEAP.Classes.Base.Data.DB;
    using GEAP.Classes.Base.Data.DB.Entries.Library;

    /// <summary>
    /// Indica que a entrada é capaz de solver sua dependência a partir de um arquivo da biblioteca.
    /// </summary>
    public interface ILibrarySolvable
    {
        /// <summary>
        /// Verifica se o arquivo da biblioteca pode ser utilizado para solver a dependência.
        /// </summary>
        /// <param name="libFile">Arquivo da biblioteca avaliado.</param>
        bool CanSolveFrom(LibFile libFile);
    }
}
