using GEAP.IO;
using GEAP.Transcriptome;
using GEAP.TypeChecker;
using System;
using System.IO;
using System.Web;
using System.Windows.Forms;
using TrAnSys.Extensions.Web;

namespace GEAP.FileChecking
{
    /// <summary>
    /// Classe de eventos e parâmetros a serem utilizados pelas rotinas de verificação.
    /// </summary>
    public class FileCheckPars
    {
        /// <summary>
        /// Inicia a verificação com os parâmetros definidos.
        /// </summary>
        public FileCheckPars(Form owner, LoadMethod getMainArrayMethod, LoadMethod getPlatformMethod, LoadMethod getAnnotationMethod)
        {
            this.Owner = owner;
            this.GetMainArrayMethod = getMainArrayMethod;
            this.GetPlatformMethod = getPlatformMethod;
            this.GetAnnotationMethod = getAnnotationMethod;
        }

        /// <summary>
        /// Inicia a verificação com os parâmetros determinados a partir de uma sessão.
        /// </summary>
        public FileCheckPars(Form owner, AnalysisSession session) : 
            this(owner, session?.ArrayLoadMethod ?? LoadMethod.None, 
                        session?.PlatformLoadMethod ?? LoadMethod.None, 
                        session?.AnnotLoadMethod ?? LoadMethod.None)
        {
            // A null session leaves Session null and sets all three load methods to
            // LoadMethod.None.
            this.Session = session;
        }

        /// <summary>
        /// Obtém o método de obtenção de arquivo de anotação.
        /// </summary>
        public LoadMethod GetAnnotationMethod { get;  }

        /// <summary>
        /// Obtém o método de obtenção de arquivo(s) das amostras.
        /// </summary>
        public LoadMethod GetMainArrayMethod { get; }

        /// <summary>
        /// Obtém o método de obtenção do arquivo de plataforma.
        /// </summary>
        public LoadMethod GetPlatformMethod { get; }

        /// <summary>
        /// Janela de diálogo de pai.
        /// </summary>
        public Form Owner { get; }

        /// <summary>
        /// Utilizado para interagir com a interface gráfica durante a verificação.
        /// </summary>
        public IProgressNotifier ProgressNotifier { get; set; }

        /// <summary>
        /// Sessão de análise para testar os métodos de verificação de arquivo.
        /// </summary>
        public AnalysisSession Session { get; set; }

        /// <summary>
        /// Método de arquivo opcional de teste.
        /// </summary>
        public TypeCheck TestingTypeCheck { get; set; } = null;

        /// <summary>
        /// Logo faz somente as verificações do verificador de tipos (desativa verificação oficial).
        /// </summary>
        public bool TypeCheckerOnly { get; set; } = false;

        /// <summary>
        /// Ultima ação a se realizar após a checagem de arquivo O, encerrando o evento.
        /// </summary>
        public void CheckEnd(InputFile inputFile, double progRatio)
        {
            // This undoes the subscriptions made in CheckStart. Removing a handler that was never
            // added does nothing, so this also holds when there was no notifier at start.
            if (inputFile is CheckedFile cf)
            {
                cf.DownloadProgressChanged -= progressEventNotifyDown;
                cf.DownloadStatusChanged -= progressEventNotifyDlStatus;
                cf.ProgressPercentageChanged -= progressEventNotifyWork;
                cf.ProgressMessageChanged -= progressEventNotifyMsg;
            }

            // Checked is raised only after the handlers are removed, so listeners get no further
            // progress events for this file.
            Checked(new FileCheckingArgs(inputFile, progRatio));
        }

        /// <summary>
        /// Primeira ação a se realizar antes de efetuar a checagem de arquivo O.
        /// </summary>
        public void CheckStart(GEAP.IO.InputFile inputFile, double progRatio)
        {
            // Handlers are attached only when a notifier exists to forward the events to.
            if (inputFile is CheckedFile cf && this.ProgressNotifier != null)
            {
                // notifica eventos na GUI
                cf.DownloadProgressChanged += progressEventNotifyDown;
                cf.DownloadStatusChanged += progressEventNotifyDlStatus;
                cf.ProgressPercentageChanged += progressEventNotifyWork;
                cf.ProgressMessageChanged += progressEventNotifyMsg;
            }

            Checking(new FileCheckingArgs(inputFile, progRatio));
        }

        /// <summary>
        /// Efetua o download de um arquivo a partir de seu link do GEO.
        /// </summary>
        /// <param name="Link">Link do arquivo do GEO.</param>
        /// <param name="OutputPath">Arquivo destino do download.</param>
        public void DownloadDependencyFile(string Link, out string OutputPath)
        {
            // Testa se o usuário não cancelou as operações.
            this.ProgressNotifier?.CancelToken.ThrowIfCancellationRequested();

            // Cancellation is checked before and after the download.
            string dlFileName;
            // Recupera propriedades do arquivo a ser baixado.
            GeoWeb.GetDownloadFileInfo(Link, out dlFileName, out long length);

            // Constrói arquivo de download em temp/{seunome.extensão}
            string tempPath = Directories.ToTempDir("download");
            if (!Directory.Exists(tempPath)) Directory.CreateDirectory(tempPath);

            // Mantém somente o nome do arquivo, sem componentes de diretório.
            dlFileName = string.IsNullOrEmpty(dlFileName) ? dlFileName : Path.GetFileName(dlFileName);

            // Only the bare file name is kept. A server name of a/b/data.txt becomes data.txt. An
            // empty name, or one such as .. that resolves outside tempPath, becomes generic.txt.
            if (string.IsNullOrEmpty(dlFileName) || !isInsideDirectory(tempPath, dlFileName))
                dlFileName = "generic.txt";

            // Downloads with the same file name share one path inside the temp download folder.
            string outputFile = OutputPath = Path.Combine(tempPath, dlFileName);
            
            // The download status is set only on notifiers that support downloads.
            if (this.ProgressNotifier is IDownloadProgressNotifier dpn)
                dpn.DownloadStatus = true;

            // Efetua o download via método síncrono.
            WebOperations.DownloadFileSync(Link, outputFile, (this.ProgressNotifier as IDownloadProgressNotifier), length);

            // Testa se o usuário não cancelou as operações.
            this.ProgressNotifier?.CancelToken.ThrowIfCancellationRequested();
        }

        /// <summary>
        /// Verifica se o arquivo, combinado ao diretório, permanece diretamente dentro dele.
        /// </summary>
        private static bool isInsideDirectory(string directory, string fileName)
        {
            // Trailing separators are trimmed so that C:\temp\ and C:\temp compare equal. The
            // comparison ignores case.
            string baseDir = Path.GetFullPath(directory).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            string fullPath = Path.GetFullPath(Path.Combine(directory, fileName));
            // This is true only when the file sits directly in the directory. For sub\x.txt it is
            // false.
            return string.Equals(Path.GetDirectoryName(fullPath)?.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar),
                baseDir, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Each event starts with an empty handler, so raising it without a null check never throws
        /// while subscribers come and go.
        /// </summary>
        public event EventHandler<FileCheckPars> SolvedDependencies = delegate { /* Do nothing */ };
        public event EventHandler<FileCheckPars> SolvingDependencies = delegate { /* Do nothing */ };
        public event FileCheckingHandler Checked = delegate { /* Do nothing */ };
        public event FileCheckingHandler Checking = delegate { /* Do nothing */ };

        /// <summary>
        /// Método que encerra a solução das dependências.
        /// </summary>
        public void SolveDependenciesEnd()
        {
            // The object is passed both as sender and as event data.
            this.SolvedDependencies(this, this);
        }

        /// <summary>
        /// Método que inicia o fluxo das dependências.
        /// </summary>
        public void SolveDependenciesStart()
        {
            this.SolvingDependencies(this, this);
        }

        /// <summary>
        /// Método que cancela a tarefa em execução.
        /// </summary>
        private void progressEventCancel(object sender, double perc)
        {
            if (this.ProgressNotifier != null) this.ProgressNotifier.Cancel();
        }
        /// <summary>
        /// Método para notificar evento de download da GUI.
        /// </summary>
        private void progressEventNotifyDlStatus(object sender, bool status)
        {
            // Notifiers without download support ignore download events.
            if (this.ProgressNotifier is IDownloadProgressNotifier idpn)
                idpn.DownloadStatus = status;
        }

        /// <summary>
        /// Método para notificar evento de download da GUI.
        /// </summary>
        private void progressEventNotifyDown(object sender, double perc)
        {
            if (this.ProgressNotifier is IDownloadProgressNotifier idpn)
                idpn.ReportDownloadProgress(perc);
        }

        /// <summary>
        /// Método para notificar evento de work da GUI.
        /// </summary>
        private void progressEventNotifyMsg(object sender, string msg)
        {
            this.ProgressNotifier?.ReportWorkProgress(msg);
        }

        /// <summary>
        /// Método para notificar evento de work da GUI.
        /// </summary>
        private void progressEventNotifyWork(object sender, double perc)
        {
            this.ProgressNotifier?.ReportWorkProgress(perc);
        }
    }

}
