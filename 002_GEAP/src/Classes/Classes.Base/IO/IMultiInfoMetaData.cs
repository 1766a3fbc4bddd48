namespace GEAP.Classes.Base.IO.SpecialChecks
{
    using System.Collections.Generic;
    using GEAP.EventDats;
    using GEAP.StaticMethods.Locals.FileChecking;

    /// <summary>
    /// Indica que a interface é capaz de indicar quais tipos de informações disponibilizar como
    /// origem de filtragem para apresentação de informações na interface.
    /// </summary>
    public interface IMultiInfoMetaData
    {
        /// <summary>
        /// Percorre os itens exibíveis e recrimina as respectivas informações.
        /// </summary>
        /// <returns>Itens informacionais suportados.</returns>
        IEnumerable<FileCheck.InfoType> GetInfoTypes();
    }
}
