namespace GEAP.Classes.Base.IO
{
    using System.Collections.Generic;
    using GEAP.Controls.Improved;

    /// <summary>
    /// Estrutura para dados de uma entrada em processo de salvamento. Para cada implementação
    /// dessa interface, deve ser criada uma entrada de sessão correspondente para processos
    /// de carregamento e salvamento.
    /// </summary>
    internal interface ISaveEntry
    {
        /// <summary>
        /// Nome da entrada para o qual está associada na lista de partições do projeto.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Nome da entrada base para o qual está vinculado a este.
        /// </summary>
        string BaseName { get; }

        /// <summary>
        /// Marca se é uma entrada de diretório partição ou arquivo de partição.
        /// </summary>
        bool IsDirectory { get; }

        /// <summary>
        /// Indica necessidade da entrada ser salva ou não após as alterações durante o manuseio
        /// na partição de desteio. Essa flag é utilizada para garantir o uso da informação como
        /// configuração de cada uma das entradas por <see cref="ControlPanelListItem"/> na
        /// última passagem de analisar modificação.
        /// </summary>
        bool MustSave { get; set; }

        /// <summary>
        /// Descrição acerca da entrada para o qual está associada na lista de partições do projeto.
        /// </summary>
        string Description { get; set; }

        /// <summary>
        /// Realiza o procedimento de salvamento da entrada utilizando os métodos padrões de GEAP para uso da
        /// estrutura de sessões.
        /// </summary>
        /// <param name="outParentDir">Diretório interno de destino a ser salvo o item na <see cref="Session"/>.</param>
        void Save(
            string outParentDir);
    }

    /// <summary>
    /// Classificação abstrata para uma estrutura de coleção de entradas de salvamento.
    /// </summary>
    internal interface ISaveEntryCollection
    {
        /// <summary>
        /// Percorre as coleções a partir das entradas.
        /// </summary>
        /// <returns>Entradas de sessão, que se tratam de arquivos, coleções, etc de diferentes tipos e subtipos.</returns>
        IEnumerable<ISaveEntry> GetSaveEntries();
    }
}
