namespace GEAP.Classes.Base.IO.DependencySystem
{
    using System;

    /// <summary>
    /// Descreve o tipo de dependência usado para filtrar a condição de solução de uma independência da
    /// carga de um arquivo.
    /// </summary>
    [Flags]
    public enum DependencyType
    {
        /// <summary>
        /// Indefinido.
        /// </summary>
        Undefined = 0,

        /// <summary>
        /// Nome do grupo de conjunto de probes.
        /// </summary>
        GroupName = 1,

        /// <summary>
        /// Tipo do dispositivo de lâmina de probes.
        /// </summary>
        ProbeNames = 2,

        /// <summary>
        /// Identificador único dos arrays de blocos.
        /// </summary>
        ProbeArrayIDs = 4,

        /// <summary>
        /// Informações como organismo GEO.
        /// </summary>
        GeoHeaderInfo = 8,

        /// <summary>
        /// Tipagem do grupo (Amostras, Série ou Plataforma).
        /// </summary>
        GeoAssociation = 16,

        /// <summary>
        /// Pacotes R para cumprir o mínimo de execução.
        /// </summary>
        RPackage = 32,
    }

    /// <summary>
    /// Unlike the event handlers elsewhere, this delegate has no sender parameter. Everything a
    /// handler receives comes through the args object, so it cannot tell which source raised it
    /// unless the args carry that.
    /// </summary>
    public delegate void WebDependencySolveSizeHandler(WebDependencySolveSizeArgs e);

    /// <summary>
    /// Delegate para obter a url de <see cref="IWebDependency"/>
    /// </summary>
    public delegate string WebDependencySolveUrlHandler();
}
