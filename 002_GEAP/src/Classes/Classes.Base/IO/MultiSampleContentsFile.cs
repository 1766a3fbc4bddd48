namespace GEAP.Classes.Base.IO.SpecialChecks
{
    using GeapSDK.Runtime;

    /// <summary>
    /// <para>
    /// Indica que o arquivo é capaz de suportar carregamento de múltiplos itens em estilo de lote. 
    /// Esse recurso é utilizado para organizar amostras ou partições menores para serem tratados 
    /// com essa flag como true e carregados em estrutura de <see cref="MultiEntryVariable"/> na
    /// interface do manager.
    /// </para>
    /// <para>
    /// É suportado, isso quer dizer que os manipuladores de arquivos podem incluir lote de arquivos 
    /// em um mesmo nó canônico de interesse.
    /// </para>
    /// </summary>
    public interface IMultiSampleContentsFile
    {
        /// <summary>
        /// Only a getter is required here. Callers cannot set the count through this interface, but
        /// implementers may still add a setter.
        /// </summary>
        int FullSampleCount
        {
            get;
        }
    }
}
