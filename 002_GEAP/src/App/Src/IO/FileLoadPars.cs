/*
 * Holds the parameters of a file load as string key/value pairs, along with the analysis session
 * whose R object names it exposes. Progress and cancellation calls go to an associated
 * loading-window process, and do nothing until AssociateProcessNode or the ProcessArgs setter
 * provides one. TransferParsToR writes each pair into the R console as a vector named after its
 * key. CleanRPars then clears those names in one clearAll call.
 */
using System.Linq;
using GEAP.Data;
using GEAP.Transcriptome;

namespace GEAP.IO
{
    public class FileLoadPars : HashTree<string, string>
    {
        #region Propriedades e variáveis locais

        private string _message = string.Empty;

        public System.Windows.Forms.DialogResult LoadStatus { get; set; } = System.Windows.Forms.DialogResult.OK;

        public FileLoadPars(AnalysisSession session)
        {
            // A null session is replaced by a fresh AnalysisSession(true), so Session is never
            // null.
            Session = session ?? new AnalysisSession(true);
            GeoData = Session.Data;
        }

        public string SeriesRName => Session.R_SeriesMatrix_Name;

        public string ESetRName => Session.R_ESet_Name;

        public string PlatfRName => Session.R_PlatformMatrix_Name;

        public string RawRName => Session.R_RawObject_Name;

        public string AnnotRName => Session.R_AnnotDataObj_Name;

        public AnalysisSession Session { get; }

        public GeoData GeoData { get; }
        
        #endregion

        #region Métodos de classe

        private LoadingWindow.ProcessArgs _processArgs = null;
        private double _progValue = 0;

        private FileLoadProgressHandler _progressHandler = null;
        public LoadingWindow.ProcessArgs ProcessArgs
        {
            get => _processArgs;
            set => _processArgs = value;
        }
        public FileLoadProgressHandler ProgressHandler { set => _progressHandler = value; }

        /// <summary>
        /// Stores the value and message locally even when no process is associated, then reports
        /// them only if one is.
        /// </summary>
        public void UpdateProgress(double progValue, string message)
        {
            _progValue = progValue;
            _message = message;
            _processArgs?.ReportWorkProgress(progValue, message);
        }

        public void UpdateProgress(double progValue)
        {
            _progValue = progValue;
            _processArgs?.ReportWorkProgress(progValue);
        }

        public void UpdateProgress(string message)
        {
            _message = message;
            _processArgs?.ReportWorkProgress(message);
        }

        public void SetCancel() => _processArgs?.Cancel();

        public void ThrowIfCancel() => _processArgs?.CancelToken.ThrowIfCancellationRequested();

        public void TransferParsToR() => TransferParsToR(true);

        /// <summary>
        /// asString is passed to AsRVector for every value, and the parameterless overload passes
        /// true.
        /// </summary>
        public void TransferParsToR(bool asString)
        {
            // Todos os parâmetros que chegaram até aqui devem ser
            // transcritos para o console R como vetores com estes nomes
            // Ao fim do processamento, devem ser eliminados todos os vetores
            // relacionados a data.loader, pois o controle agora passa para data.preparer
            foreach (var par in _data)
                RCommands.RConsole.RunCommand($"{par.Key} <- {RCommands.AsRVector(par.Value, asString)}");
        }

        public void CleanRPars()
        {
            // Skipped when there are no pairs, so clearAll is never called with an empty key
            // vector.
            if (_data.Any())
                RCommands.RConsole.RunCommand($"clearAll({RCommands.AsRVector(Keys)})");
        }

        #endregion

        #region Métodos internos

        internal void AssociateProcessNode(LoadingWindow.ProcessArgs processNd) => _processArgs = processNd;

        #endregion
    }
}
