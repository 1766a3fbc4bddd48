namespace GEAP.Classes.Base.IO
{
    using System;
    using System.Collections.Generic;
    using GEAP.Enums;
    using GeapSDK.Runtime;

    /// <summary>
    /// Delegado de status do engine do R para o progresso do manager provider de carregamento.
    /// </summary>
    /// <param name="percent">O progresso de 0 a 100% do objeto carregado.</param>
    /// <param name="message">A mensagem de status do R enviado ao manager.</param>
    public delegate void FileLoadProgressHandler(double percent, string message);

    /// <summary>
    /// Delegate do call de file load.
    /// </summary>
    /// <param name="files">Lista de inputfiles sendo carregados.</param> 
    /// <param name="loadPars">Parametros de load</param>
    public delegate bool FileLoadHandler(
        IEnumerable<InputFile> files,
        FileLoadPars loadPars);

    /// <summary>
    /// Delegate do call de file load.
    /// </summary>
    /// <param name="files">Lista de entradas sendo carregadas</param>
    /// <param name="loadPars">Parametros de load</param>
    /// <typeparam name="T">Tipo de input sendo carregado.</typeparam>
    public delegate bool FileLoadHandler<in T>(
        IEnumerable<T> files,
        FileLoadPars loadPars)
        where T : InputFile;

    /// <summary>
    /// Delegate do call de file check.
    /// </summary>
    /// <param name="inputFile">Entrada a ser avaliada para carregamento</param> 
    public delegate ValidationStatus FileCheckHandler(
        InputFile inputFile);

    /// <summary>
    /// Delegate do call de file check.
    /// </summary>
    /// <param name="inputFile">Entrada a ser avaliada para carregamento</param> 
    /// <typeparam name="T">Tipo de file check sendo implementado.</typeparam>
    public delegate ValidationStatus FileCheckHandler<in T>(
        T inputFile)
        where T : InputFile;

    /// <summary>
    /// Delegate do call de file check.
    /// </summary>
    /// <param name="args">Dados para realizar checagem do arquivo.</param> 
    public delegate void FileCheckingHandler(
        FileCheckingArgs args);
}
