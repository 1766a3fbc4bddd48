namespace GEAP.Classes.Base.IO.DependencySystem
{
    /// <summary>
    /// Interface que permite <see cref="ILibrarySolvable"/> solverem, caso o arquivo local não estiver disponível e ainda caso
    /// haja uma fonte de endereço web para tentar achar o objeto de <see cref="InputFile"/> que se diz dependente.
    /// </summary>
    public interface IWebDependency
    {
        /// <summary>
        /// Caso conteúdo desejado para solver arquivos esteja alocado em 
        /// um espaço web, informar url para ser utilizado com prioridade à solução
        /// de arquivos não encontrados na biblioteca local.
        /// </summary>
        string GetSourceURL();

        /// <summary>
        /// Lets callers check availability at the web source before relying on GetSourceURL for a
        /// dependency missing from the local library.
        /// </summary>
        bool WebContentExists();

        /// <summary>
        /// Informa se deve baixar as dependências que antes da execução de download de sua própria dependência.
        /// </summary>
        bool MustDownloadDependencies { get; set; }
    }
}
