namespace GEAP.Classes.Base.IO
{
    using GeapSDK.Runtime;
    using GEAP.Controls.Improved;

    /// <summary>
    /// Interface de notificação de status de download da origem para o diretório local da library. Este é o caso de DownloadForm que contém
    /// o ProgressBar e a label de texto que ja está embarcado em <see cref="ProgressControl"/>, ou seja, pode-se usar diretamente se tiver
    /// referências de Label e ProgressBar.
    /// </summary>
    public interface IDownloadProgressNotifier : ICancellableNotifier
    {
        /// <summary>
        /// Marca o download se estiver em status de atividade de download da origem para o diretório local da library. 
        /// </summary>
        bool DownloadStatus { set; }

        /// <summary>
        /// Reporta progresso de download finalizado, esperando que todos downloads do ponto prévio ao 100% tenham sido lidos.
        /// </summary>
        void FinalizeDownload();

        /// <summary>
        /// Reporta progresso de download
        /// </summary>
        /// <param name="progress">
        /// Percentual de progresso da tarefa em questão. Valores inválidos são enxergados como 100%. Valores válidos ocupam o 
        /// espaço de [0,100].
        /// </param>
        void ReportDownloadProgress(double progress);
    }

    /// <summary>
    /// Interface de notificação de status de múltiplos download da origem para o diretório local da library. Este é o caso de DownloadForm que contém
    /// o ProgressBar e a label de texto que ja está embarcado em <see cref="ProgressControl"/>, ou seja, pode-se usar diretamente se tiver
    /// referências de Label e ProgressBar.
    /// </summary>
    public interface IMultiDownloadProgressNotifier : IDownloadProgressNotifier
    {
        /// <summary>
        /// Reporta progresso de download finalizado do link web específico.
        /// </summary>
        /// <param name="link">O link em especial para diferenciar os downloads em paralelo sendo realizados.</param>
        void FinalizeDownload(string link);

        /// <summary>
        /// Reporta progresso de download específico para o link web.
        /// </summary>
        /// <param name="link">O link em especial para diferenciar os downloads em paralelo sendo realizados.</param>
        /// <param name="progress">
        /// Percentual de progresso da tarefa em questão. Valores inválidos são enxergados como 100%. Valores válidos ocupam o 
        /// espaço de [0,100].
        /// </param>
        void ReportDownloadProgress(string link, double progress);
    }
}
