/*
 * Holds one transcriptome analysis session: its settings, input files, GEO data and the names of
 * the R variables that hold its matrices, all shown through attributed properties. The constructor
 * gives the session a random identifier, uses it to build the R variable names and, through
 * LoadSession, a private temp folder. Input files move through CheckInputFiles,
 * SelectAndLoadInputFiles and CopyFilesToInputDir. SaveSession writes the session into a project's
 * SQLite tables in three parts: the session object, its GeoData and an RData file. FromRowEntry
 * and then StartFullSession read those parts back in the same split. Several flags read R state
 * once and cache the answer in nullable fields.
 */
using GEAP.Data;
using GEAP.Data.DB;
using GEAP.Data.DB.LibEntries;
using GEAP.Data.DB.Projects;
using GEAP.Dialogs.Checking;
using GEAP.FileChecking;
using GEAP.IO;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Web;
using System.Windows.Forms;
using TrAnSys.Extensions.Data;
using TrAnSys.Extensions.GEO;
using TrAnSys.Extensions.IO;
using TrAnSys.Extensions.Text;

namespace GEAP.Transcriptome {
    /// <summary>
    /// Fields marked NonSerialized are left out of the bytes that SaveSession stores in
    /// section_data. The session's GeoData is stored on its own in section_content and the R
    /// objects in an RData blob. Plain fields and auto-property backing fields are stored with the
    /// session, so the R variable names, SessionID and the cached R flags come back when it is
    /// restored.
    /// </summary>
    [Serializable]
    public class AnalysisSession : IDisposable {
        /// <summary>
        /// Fixed file name for the RData file written under the session temp folder. SaveSession
        /// writes it there and StartFullSession reads it there, so both use the same path.
        /// </summary>
        private const string RFILENAME = "sdata.RData";
        /// <summary>
        /// Not serialized, so a restored session starts without a CDF annotation path.
        /// </summary>
        [NonSerialized] string _cdfAnnotFilePath = string.Empty;
        /// <summary>
        /// Set only in the constructor and exposed through InputLibFiles; CheckInputFiles passes it
        /// to the file manager together with InputFiles.
        /// </summary>
        [NonSerialized] readonly HashSet<LibFile> _inputLibFiles;
        /// <summary>
        /// Keyed by DiffExpID. FromRowEntry rebuilds it from the geap_difexp_results table, and
        /// Dispose disposes every value.
        /// </summary>
        [NonSerialized] Dictionary<long, DiffExpResultCollection> _diffExpResults;
        [NonSerialized] GeoData _geoData;
        /// <summary>
        /// Cache for HasInvalidValues, where null means R has not been asked yet. OptionalField
        /// lets stored sessions that lack this field still deserialize, leaving it null.
        /// </summary>
        [OptionalField] bool? _hasInvalidValues;

        [NonSerialized] HashSet<string> _inputFiles;
        [NonSerialized] bool _isDisposed;
        /// <summary>
        /// Cache for ProbeCount, with the same null-means-unknown rule and the same OptionalField
        /// tolerance as _hasInvalidValues.
        /// </summary>
        [OptionalField] int? _lineCount;
        /// <summary>
        /// Set by FromRowEntry and SaveSession. Delete and StartFullSession read the database
        /// manager through it, so both need one of those two calls to have run first.
        /// </summary>
        [NonSerialized] Project _parentProject;

        /// <summary>
        /// Caches for HasSeriesMatrix, HasPlatformMatrix and HasRawMatrix. They are not marked
        /// NonSerialized, so a restored session returns the values cached at save time without
        /// asking R again.
        /// </summary>
        bool? _rHasSeriesMatrix;
        bool? _rHasPlatformMatrix;
        bool? _rHasRawMatrix;
        /// <summary>
        /// Snapshot of the samples taken in OnSerializing. Samples falls back to it whenever Data
        /// is null, so a stored session can report its samples before its GeoData content is
        /// loaded.
        /// </summary>
        Sample[] _storedSamples = new Sample[] { };

        /// <summary>
        /// Root of the session's private folder, assigned by LoadSession. InputFolder,
        /// QualityFolder and ResultsFolder are all built from it each time they are read.
        /// </summary>
        [NonSerialized] string _tempFolder = string.Empty;

        /// <summary>
        /// Determina o método de obter as anotações de sonda que será empregado durante pré-análise
        /// </summary>
        [Browsable(true)]
        [SessionDisplay("Método de obter Anotações",
            "Annotation load Method")]
        [SessionCategory("Pré-Análise", "Pre-Analysis")]
        [SessionDescription("Método utilizado para carregar os arquivos de anotação de sondas durante a pré-análise.\nWEB: Dados obtidos diretamente da internet;\nPC: Dados obtidos do disco rígido local;\nLIB: Dados carregados da biblioteca.",
            "The method used to load the probe annotation files during preanalysis. \nWEB: Data was obtained using internet connection;\nPC: Data was loaded from local hard disk;\nLIB: Data was loaded from library.")]
        public LoadMethod AnnotLoadMethod { get; set; } = LoadMethod.WEB;

        /// <summary>
        /// Determina o método de obter os arrays que será empregado durante pré-análise
        /// </summary>
        [Browsable(true)]
        [SessionDisplay("Método de obter Arranjos",
            "Array load Method")]
        [SessionCategory("Pré-Análise", "Pre-Analysis")]
        [SessionDescription("Método utilizado para carregar os arquivos de microarranjo durante a pré-análise.\nWEB: Dados obtidos diretamente da internet;\nPC: Dados obtidos do disco rígido local;\nLIB: Dados carregados da biblioteca.", "The method used to load the microarray files during preanalysis. \nWEB: Data was obtained using internet connection;\nPC: Data was loaded from local hard disk;\nLIB: Data was loaded from library.")]
        public LoadMethod ArrayLoadMethod { get; set; } = LoadMethod.WEB;

        /// <summary>
        /// Determina o ID da plataforma a ser baixada
        /// </summary>
        [Browsable(true)]
        [SessionDisplay("ID de Plataforma",
            "Platform ID")]
        [SessionCategory("Especificações", "Specifications")]
        [SessionDescription("ID da plataforma utilizada. Geralmente está no formato GPLXXXX e se refere a uma plataforma do GEO.",
            "Platform ID used in the session. Usually is in the format GPLXXXX and refers to a GEO platform.")]
        public string PlatformID { get; set; } = string.Empty;
        /// <summary>
        /// Determina o método de obter as informações de sonda que será empregado durante pré-análise
        /// </summary>
        [Browsable(true)]
        [SessionDisplay("Método de obter Plataforma",
            "Platform load Method")]
        [SessionCategory("Pré-Análise", "Pre-Analysis")]
        [SessionDescription("Método utilizado para carregar os arquivos de plataforma (informações de sonda) durante a pré-análise.\nWEB: Dados obtidos diretamente da internet;\nPC: Dados obtidos do disco rígido local;\nLIB: Dados carregados da biblioteca.",
            "The method used to load the platform (probe information) files during preanalysis. \nWEB: Data was obtained using internet connection;\nPC: Data was loaded from local hard disk;\nLIB: Data was loaded from library.")]
        public LoadMethod PlatformLoadMethod { get; set; } = LoadMethod.WEB;
        /// <summary>
        /// Raw-data group name chosen during preanalysis, shown in the property grid under Raw
        /// Data.
        /// </summary>
        [Browsable(true)]
        [SessionDisplay("Grupo associado aos Dados Brutos",
            "Raw Data Group Name")]
        [SessionDescription("Nome do grupo associado com os dados brutos, o qual foi definido durante a pré-análise.", "Group name associated to the raw data, which was defined during preanalysis.")]
        [SessionCategory("Dados Brutos", "Raw Data")]
        public string RawGroupName { get; set; } = string.Empty;

        /// <summary>
        /// Determina o ID da série GEO a ser avaliada
        /// </summary>
        [Browsable(true)]
        [SessionDisplay("ID da Série",
            "Series ID")]
        [SessionDescription("Código identificador desta série. Se estiver no formato GSEXXXX, representa uma série do GEO. Se estiver no formato GCTXXXX, representa uma tabela customizada feita no GEAP.",
            "ID code for this series. Codes in GSEXXXX format are defined GEO series, while codes in GCTXXXX formats are custom tables built in GEAP.")]
        [SessionCategory("Especificações", "Specifications")]
        public string SeriesID { get; set; } = string.Empty;
        /// <summary>
        /// Determina o título da série GEO durante o curso da análise
        /// </summary>
        [Browsable(true)]
        [SessionDisplay("Título da Série",
            "Series Title")]
        [SessionCategory("Especificações", "Specifications")]
        [SessionDescription("Título principal da série carregada nesta sessão.",
            "Main series title in the current session.")]
        public string SeriesTitle { get; private set; } = string.Empty;

        /// <summary>
        /// Stored as section_title by SaveSession. It is also part of the key that
        /// InsertOrReplaceParameter uses together with proj_id.
        /// </summary>
        [Browsable(true)]
        [SessionDisplay("Nome da Sessão atual",
            "Current Session Name")]
        [SessionCategory("Especificações", "Specifications")]
        [SessionDescription("Nome atual desta sessão. Se não definido, pode ser determinado ao salvar como um projeto.",
            "Name for the current session. If not defined, a new name can be given when saving this session into a project.")]
        public string SessionName { get; set; } = "";
        
        /// <summary>
        /// The identifier is "SESSION" plus five random characters, and each R variable name takes
        /// it as a prefix. For example, if the random part is "ab12c", the series matrix lives in R
        /// as "SESSIONab12cSeriesMatrix". This lets several sessions keep separate objects in the
        /// same R environment. The names are set before LoadSession because LoadSession names the
        /// temp folder after the identifier. Passing false skips creating the folder and loading
        /// the R scripts.
        /// </summary>
        public AnalysisSession(bool loadSession = true) {
            Data = new GeoData();
            InputFiles = new HashSet<string>();
            _inputLibFiles = new HashSet<LibFile>();
            TreatmentInfo = new Dictionary<string, string>();
            SessionLocalIdentifier = "SESSION" + StringEdition.GenerateRandomString(5);
            R_ESet_Name = SessionLocalIdentifier + "SeriesExpressionSet";
            R_SeriesMatrix_Name = SessionLocalIdentifier + "SeriesMatrix";
            R_PlatformMatrix_Name = SessionLocalIdentifier + "PlatformMatrix";
            R_RawObject_Name = SessionLocalIdentifier + "RawSet";
            R_AnnotDataObj_Name = SessionLocalIdentifier + "AnnotDataObject";
            _diffExpResults = new Dictionary<long, DiffExpResultCollection>();
            if (loadSession) { LoadSession(); }
        }

        /// <summary>
        /// O tipo de anotação utilizado para tratar dados brutos, quando aplicável.
        /// </summary>
        [Browsable(true)]
        [SessionDisplay("Tipo de Anotação", "Annotation Type")]
        [SessionCategory("Dados Brutos",
            "Raw Data")]
        [SessionDescription("Tipo de arquivo de anotação utilizado para tratar dados brutos, quando aplicável.", "Annotation file type used to treat the raw data, when applicable.")]
        public AnnotEntryType AnnotationType { get; set; }

        /// <summary>
        /// Marked NonSerialized, so this path is not part of the stored session.
        /// </summary>
        [Browsable(false)]
        public string CDFAnnotFilePath {
            get { return _cdfAnnotFilePath; }
            set { _cdfAnnotFilePath = value; }
        }

        /// <summary> Matriz de dados que correspondem à análise </summary>
        [Browsable(false)]
        public GeoData Data {
            // Backing field is NonSerialized. SaveSession serializes it separately into
            // section_content, and StartFullSession deserializes it from there.
            get { return _geoData; }
            set { _geoData = value; }
        }
        /// <summary>
        /// O objeto de dados na sessão possui valores não numéricos (i.e. infinitos, alvo ou NaN)?
        /// </summary>
        [SessionDescription("True: Existem dados inválidos na matriz de dados, como valores infinitos ou NaN; \nFalse: Todos os dados numéricos são finitos e calculáveis.",
                            "True: There are invalid data within the series matrix, such as infinite or NaN values; \nFalse: The entire matrix is composed by finite and processable values.")]
        [SessionCategory("Conteúdo", "Content")]
        [SessionDisplay("Há dados inválidos?",
            "Invalid values included?")]
        [Browsable(true)]
        public bool HasInvalidValues {
            // On the first read this asks R whether the series matrix is valid, negates the answer
            // and stores it in _hasInvalidValues. Later reads return the cached value. The final
            // "?? false" covers a null result. RemoveAllArrayInvalidLines clears the cache and
            // reads it again after it changes the matrix.
            get {
                return _hasInvalidValues ?? 
                               (_hasInvalidValues = !RCommands.CheckMatrixIsValid(R_SeriesMatrix_Name)) 
                       ?? false;
            }
        }

        [SessionDescription("Existem dados de plataforma (informações de sonda) disponíveis?", "Platform data (probe information) are loaded and available?")]
        [SessionCategory("Conteúdo", "Content")]
        [SessionDisplay("Plataforma disponível?",
            "Platform Available?")]
        [Browsable(true)]
        public bool HasPlatformMatrix {
            // Asks R whether the platform matrix variable exists, only while _rHasPlatformMatrix
            // is null, and then keeps that answer.
            get { 
                return _rHasPlatformMatrix ?? (_rHasPlatformMatrix = RCommands.RVarExists(R_PlatformMatrix_Name)) 
                            ?? false;
            }
        }

        /// <summary>
        /// A análise de qualidade já foi avaliada pelo menos uma vez nesta sessão?
        /// </summary>
        [Browsable(true)]
        [SessionDisplay("Qualidade Avaliada?", 
                        "Quality Validated?")]
        [SessionCategory("Qualidade", "Quality Control")]
        [SessionDescription("Indica se a análise de qualidade foi avaliada alguma vez nesta sessão. Para avaliar, use 'Análise de qualidade' no menu Visão Geral.", 
                            "Indicates if array quality analysis was already validated once. To validate array quality, use the 'Start Analysis' button inside the 'Quality Analysis' box in Overview menu.")]
        public bool HasQualityAnalysis {
            // True once QualityResults has been assigned. Nothing in this class assigns it.
            get { return QualityResults != null; }
        }
        
        /// <summary>
        /// A sessão possui um objeto de dados brutos não-normalizados no mesmo formato da origem?
        /// </summary>
        [SessionDescription("Matriz de dados brutos está disponível nesta sessão? Note que isso não significa que a pré-análise não foi feita usando dados brutos, mas apenas se seu formato original está intacto na sessão.", "Is the raw data matrix available? Note that this does not mean that no raw data was used during preanalysis, only that the raw data is intact during the session run-time.")]
        [SessionCategory("Conteúdo", "Content")]
        [SessionDisplay("Dados Brutos disponíveis?",
            "Raw data Available?")]
        [Browsable(true)]
        public bool HasRawMatrix {
            // Cached existence check on the raw object variable in R, following the same rule as
            // HasPlatformMatrix.
            get {
                return _rHasRawMatrix ?? (_rHasRawMatrix = RCommands.RVarExists(R_RawObject_Name)) ?? false;
            }
        }

        /// <summary> Uma matriz de valores de expressão existe durante uma análise ativa? </summary>
        [SessionDescription("Possui um objeto de matriz? \nNota: Se esta propriedade está marcada como False, pode ter ocorrido algum problema durante a pré-análise, e portanto nenhuma outra análise será possível nesta sessão.",
            "An matrix object is loaded? \nNote: If this property is marked as false, an error may be occurred during preanalysis, making any further analysis impossible.")]
        [SessionCategory("Conteúdo", "Content")]
        [SessionDisplay("Valores de expressão disponíveis?",
            "Expression values Available?")]
        [Browsable(true)]
        public bool HasSeriesMatrix {
            // Cached existence check on the series matrix variable in R. ProbeCount depends on it
            // and returns 0 without querying R when it is false.
            get {
                return _rHasSeriesMatrix ?? (_rHasSeriesMatrix = RCommands.RVarExists(R_SeriesMatrix_Name)) ?? false;
            }
        }

        [Browsable(false)]
        public HashSet<string> InputFiles {
            // CopyFilesToInputDir replaces this set with the copied paths, and StartFullSession
            // resets it to an empty set.
            get { return _inputFiles; }
            private set { _inputFiles = value; }
        }
        [Browsable(false)]
        public HashSet<LibFile> InputLibFiles { get { return _inputLibFiles; } }

        /// <summary>
        /// Set by the preanalysis code. OnSerializing uses it to choose how SeriesTitle is derived
        /// when no series info exists.
        /// </summary>
        [SessionDescription("True quando o método de carregamento durante a pré-análise foi por 'Amostras separadas'",
            "True when 'Separated Samples' mode was used during preanalysis.")]
        [SessionCategory("Pré-Análise", "Pre-Analysis")]
        [SessionDisplay("Amostras obtidas separadamente?",
            "Samples individually Loaded?")]
        [Browsable(true)]
        public bool IsBySampleAnalysis { get; set; }

        [SessionCategory("Pré-Análise", "Pre-Analysis")]
        [SessionDisplay("Tabela customizada?",
                        "Custom table?")]
        [SessionDescription("True quando o método de carregamento durante a prá-análise foi por 'Tabela customizada'",
                            "True when the 'Custom Table' method was used during preanalysis.")]
        [Browsable(true)]
        public bool IsCustomTableAnalysis { get; set; }

        /// <summary>
        /// Set once by Dispose and never cleared, so a later Dispose call does nothing.
        /// </summary>
        [Browsable(false)]
        public bool IsDisposed {
            get { return _isDisposed; }
            private set { _isDisposed = value; }
        }

        /// <summary>
        /// A sessão foi salva na biblioteca alguma vez (Foi salva em um arquivo project?)?
        /// </summary>
        [SessionCategory("Especificações", "Specifications")]
        [SessionDisplay("Salvo em Projetos?",
            "Saved in Projects?")]
        [SessionDescription("Esta sessão está salva como um projeto? \nPara salvar a sessão, use o botão 'Salvar Projeto' na Visão Geral",
            "Is this session saved as a project? \nTo save the session, use the button 'Save Project' in Overview menu.")]
        [Browsable(true)]
        public bool IsSaved {
            // SessionID is nonzero only after SaveSession or FromRowEntry has assigned a database
            // id. WasSavedInLibrary uses the same test.
            get { return SessionID != 0; }
        }

        /// <summary>
        /// Retorna o número de linhas (sondas) na matriz de dados
        /// </summary>
        [Browsable(true)]
        [SessionDisplay("Nº de sondas",
            "Probes count")]
        [SessionCategory("Conteúdo", "Content")]
        [SessionDescription("Número de linhas (sondas) que compõem a matriz de série.", "Number of rows (probes) in series matrix.")]
        public int ProbeCount {
            // Asks R for nrow of the series matrix once and caches it in _lineCount, or caches 0
            // if no series matrix exists. For example, if nrow returns 1000, every later read
            // returns 1000 until RemoveAllArrayInvalidLines resets the cache.
            get { return _lineCount ?? (_lineCount = HasSeriesMatrix ? RCommands.RConsole.GetConsoleCommandOutput<int>("nrow(" + R_SeriesMatrix_Name + ")") : 0) ?? 0; }
        }

        [Browsable(true)]
        [SessionDisplay("Variável de Anotação",
                        "Annotation Variable")]
        [SessionCategory("R Environment", "R Environment")]
        [SessionDescription("Objeto do R que contém os dados de anotação, quando disponíveis.",
                            "The R object defined for the annotation data, when available.")]
        public string R_AnnotDataObj_Name { get; }

        [SessionDisplay("Variável de Expression Set",
            "Expression Set Variable")]
        [SessionCategory("R Environment", "R Environment")]
        [SessionDescription("Objeto do R da classe ExpressionSet (ou herdada) que contém os dados de expressão.", "The R object of ExpressionSet class (or inherited) defined for the expression data.")]
        [Browsable(true)]
        public string R_ESet_Name { get; }

        [Browsable(true)]
        [SessionDisplay("Variável de Plataforma", 
                        "Platform Variable")]
        [SessionCategory("R Environment", "R Environment")]
        [SessionDescription("Objeto matriz ('matrix') do R que contém os dados de plataforma (informações de sonda), quando disponíveis.", 
                            "The R matrix object defined for the platform (probe information) data, when available.")]
        public string R_PlatformMatrix_Name { get; }

        [Browsable(true)]
        [SessionDisplay("Variável de Dados Brutos",
            "Raw Data Variable")]
        [SessionCategory("R Environment", "R Environment")]
        [SessionDescription("Objeto do R que contém os dados brutos, quando disponíveis.",
            "The R object defined for the raw data, when available.")]
        public string R_RawObject_Name { get; }

        /// <summary>
        /// Nome da variável nativa do R utilizada para armazenar os dados da série em uso no R Engine
        /// </summary>
        [Browsable(true)]
        [SessionDisplay("Variável de Valores de Expressão",
            "Array Matrix Variable")]
        [SessionCategory("R Environment", "R Environment")]
        [SessionDescription("Objeto matriz ('matrix') do R que contém os dados de expressão.",
            "The R matrix object defined for the expression data.")]
        public string R_SeriesMatrix_Name { get; }

        /// <summary>
        /// Amostras (arrays) existentes na série
        /// </summary>
        [Browsable(false)]
        public IReadOnlyList<Sample> Samples {
            // Prefers the live GeoData samples and falls back to the snapshot stored at
            // serialization when Data is null.
            get { return Data?.Samples ?? _storedSamples; }
        }

        /// <summary>
        /// Retorna o número de amostras (arrays) na matriz de dados
        /// </summary>
        [Browsable(true)]
        [SessionDisplay("Nº de amostras",
                        "Samples count")]
        [SessionCategory("Conteúdo", "Content")]
        [SessionDescription("Número de amostras disponíveis para análise neste microarranjo.", 
                            "Number of samples available for analysis in this microarray.")]
        public int SamplesCount {
            get {
                // Counts Samples, so it follows the same fallback to the stored snapshot.
                return Samples.Count;
            }
        }

        [Browsable(false)]
        public long SessionID { get; private set; }

        [Browsable(true)]
        [SessionDisplay("ID da Sessão atual",
                        "Current Session ID")]
        [SessionDescription("Identificador da sessão atual, gerada aleatoriamente durante sua criação. É predominatemente usado para fins de organização da maquinaria interna do GEAP.",
                            "Current session identifier generated during the session creation. It is mostly used for internal maintenance purposes along GEAP run-time.")]
        [SessionCategory("Especificações", "Specifications")]
        public string SessionLocalIdentifier { get; }

        /// <summary>
        /// Determina o diretório temporário durante o curso da sessão
        /// </summary>
        [Browsable(true)]
        [SessionDisplay("Diretório temporário da Sessão",
                        "Temporary Directory for this Session")]
        [SessionCategory("Especificações", "Specifications")]
        [SessionDescription("Caminho da pasta onde os arquivos temporários são salvos. \nA pasta é deletada durante a saída do GEAP em quase todos os casos, exceto quando o término do programa tenha sido forçado (i.e. erro fatal ou através de Finalizar Tarefa).",
            "Path to the folder containing the temporary files. \nThis folder is deleted upon closing GEAP, except when a termination of the program is forced  (e.g. fatal error or through End Process).")]
        public string TempFolder {
            // Private setter; LoadSession is the only place in this class that assigns it.
            get { return _tempFolder; }
            private set { _tempFolder = value; }
        }

        [Browsable(false)]
        public Dictionary<string, string> TreatmentInfo { get; }

        [Browsable(true)]
        [SessionDisplay("Salvo na Biblioteca?",
                        "Saved in Library?")]
        [SessionCategory("Especificações", "Specifications")]
        [SessionDescription("Arquivos já foram salvos na biblioteca alguma vez?", 
                            "Were the files already saved in library once?")]
        public bool WasSavedInLibrary {
            // Same check as IsSaved: true whenever SessionID is nonzero.
            get { return SessionID != 0; }
        }

        [Browsable(false)]
        internal Dictionary<long, DiffExpResultCollection> DiffExpResults {
            // FromRowEntry replaces the whole dictionary with the rows loaded for this section.
            get { return _diffExpResults; }
            set { _diffExpResults = value; }
        }

        /// <summary>
        /// Projeto no qual esta sessão pertence, se existir.
        /// </summary>
        [Browsable(false)]
        internal Project ParentProject {
            // Read-only here; the field is assigned only by FromRowEntry and SaveSession.
            get { return _parentProject; }
        }

        /// <summary>
        /// Resultados da análise 
        /// </summary>
        [Browsable(true)]
        [SessionCategory("Qualidade", "Quality Control")]
        [SessionDisplay("Análise de Qualidade",
                        "Quality Analysis")]
        [SessionDescription("Resultados provenientes da análise de qualidade, quando esta já tenha sido feita.", 
                            "Results from quality analysis, when available.")]
        internal QualityResults QualityResults { get; set; }

        /// <summary>
        /// These paths are rebuilt from TempFolder on every read, so before LoadSession runs they
        /// rest on whatever TempFolder holds.
        /// </summary>
        protected string InputFolder { get { return toTempPath("input"); } }
        protected string QualityFolder { get { return toTempPath("quality"); } }
        protected string ResultsFolder { get { return toTempPath("results"); } }

        /// <summary>
        /// Rebuilds a session from a geap_sections row by deserializing section_data and then
        /// attaching the project and section_id, which are not in those bytes. The GeoData content
        /// and R objects are not loaded here; StartFullSession does that later.
        /// </summary>
        public static AnalysisSession FromRowEntry(Project project, SQLiteDataReader reader) {
            AnalysisSession result =
                DataFormatManagement.DeserializeObject<AnalysisSession>((byte[])reader["section_data"], true);
            result._parentProject = project;
            result.SessionID = Convert.ToInt64(reader["section_id"]);
            //load diff. exp. data files
            result._diffExpResults = new Dictionary<long, DiffExpResultCollection>();
            // Loads only the id and header columns of each differential-expression result
            // belonging to this section.
            string cmd = string.Format("SELECT difexp_id, difexp_headers FROM {0} WHERE section_id = {1}", 
                "geap_difexp_results",
                result.SessionID);
            // Keys the results by DiffExpID. ToDictionary throws ArgumentException if two rows
            // share a DiffExpID.
            result._diffExpResults = project.Manager.DBGetResults(cmd, DiffExpResultCollection.FromRowEntry).ToDictionary(kv => kv.DiffExpID, kv => kv);



            return result;
        }

        /// <summary>
        /// Wraps the progress arguments so the file manager's events update the loading window.
        /// Dependency solving reports a fixed 90% step, and each file check reports its own
        /// percentage with the file name.
        /// </summary>
        public HashTree<string, InputFile> CheckInputFiles(LoadingWindow.ProcessArgs args, Form owner) {
            FileTypeManager manager = MainWindow.FileTypeManager;
            FileCheckPars pars = new FileCheckPars(owner, this);
            pars.SolvingDependencies += (sd, checkPars) => {
                args.ReportWorkProgress(90d, LanguageManaging.Eng("Resolvendo dependências...", "Solving dependencies..."));
            };
            pars.Checking += (checkArgs) => {
                string f = Path.GetFileName(checkArgs.InputFile.FilePath);
                args.ReportWorkProgress(checkArgs.ProgressPercentage, LanguageManaging.Eng("Verificando arquivo: " + f, "Checking file: " + f));
            };
            pars.ProgressNotifier = args;
            // Sends both the disk paths and the library files to the manager and returns its
            // grouped result, which SelectAndLoadInputFiles takes as its groups.
            return manager.CheckFiles(InputFiles, InputLibFiles, pars, true);
        }

        public void CopyFilesToInputDir() {
            // Each path is checked for existence, read access and emptiness before it is copied.
            // The first failing file throws before InputFiles is replaced, which leaves the
            // original paths in place, but copies already made stay in the input folder.
            Stack<string> files = new Stack<string>(InputFiles);
            HashSet<string> results = new HashSet<string>();
            while (files.Any()) {
                string fdir = files.Pop();
                if (!File.Exists(fdir)) { throw new FileNotFoundException(LanguageManaging.Eng("O arquivo " + Path.GetFileName(fdir) + " não foi encontrado ou foi removido.", "The file " + Path.GetFileName(fdir) + " was not found or have been removed.")); }
                if (!Directories.IsFileAvailable(fdir, FileAccess.Read)) { throw new IOException(LanguageManaging.Eng("O arquivo " + Path.GetFileName(fdir) + " está inacessível ou sendo usado por outro programa.", "The file " + Path.GetFileName(fdir) + " is unaccessible or being used by another program.")); }
                if (Directories.IsEmptyFile(fdir, 5)) { throw new IOException(LanguageManaging.Eng("O arquivo " + Path.GetFileName(fdir) + " está vazio.\nVerifique se este arquivo foi corrompido.", "The file " + Path.GetFileName(fdir) + " is empty. \nVerify if this file could have been corrupted.")); }
                // Builds the target path inside InputFolder; LoadSession must already have created
                // that folder for the copy to succeed.
                string newdir = Directories.SafeGetNewFilePath(fdir, InputFolder);
                File.Copy(fdir, newdir);
                results.Add(newdir);
            }
            // From here on InputFiles points at the copies inside the session folder, not at the
            // user's original files.
            InputFiles = results;
        }

        /// <summary>
        /// Removes the session's geap_sections row, drops it from the parent project's Sessions
        /// dictionary and then disposes it. It needs _parentProject, so it works only on sessions
        /// that were loaded or saved.
        /// </summary>
        public void Delete() {
            string cmd = string.Format("DELETE FROM {0} WHERE section_id = {1}",
                "geap_sections", SessionID);
            _parentProject.Manager.DBNonQuery(cmd);
            _parentProject.Sessions.Remove(SessionID);
            this.Dispose();
            GC.Collect();
        }

        public void Dispose() {
            // The IsDisposed guard makes the cleanup run once. The steps clear GeoData, dispose
            // each differential-expression result, unload R packages, run the R disposeSession
            // function, collect R garbage and delete the temp folder.
            if (!IsDisposed) {
                IsDisposed = true;
                Data?.ClearAll();
                Data = null;
                foreach (var x in _diffExpResults.Values.ToArray()) {
                    x.Dispose();
                }
                RCommands.UnloadAllPackages();
                RCommands.RConsole.RunCommand("disposeSession()");
                RCommands.GarbageCollect();
                Directories.DeleteDirectory(TempFolder);
            }
        }

        public RawDataType GetRawDataType() {
            if (Enum.TryParse(
                    RCommands.RConsole.GetConsoleCommandOutput("class(" + R_RawObject_Name + ")[1]").Replace("data.frame", "DataTable").Replace("matrix", "DataTable"), out RawDataType result)) {
                return result;
            }
            return RawDataType.Unknown;
        }

        /// <summary>
        /// Sets up the per-session folder named after SessionLocalIdentifier, with input, quality
        /// and results subfolders, and loads the GEOquery and limma function scripts into R. The
        /// constructor calls it by default and StartFullSession calls it again for restored
        /// sessions.
        /// </summary>
        public void LoadSession() {
            Directories.CreateTempDir();
            TempFolder = Directories.ToTempDir(SessionLocalIdentifier);
            Directory.CreateDirectory(TempFolder);
            Directory.CreateDirectory(InputFolder);
            Directory.CreateDirectory(QualityFolder);
            Directory.CreateDirectory(ResultsFolder);
            RCommands.RConsole.ExecuteFunctionScript(RMethods.GeoQueryFunctions, RMethods.LimmaFunctions);
        }

        public void RemoveAllArrayInvalidLines() {
            // Rewrites the expression set through asIntegral and rebuilds the session's series
            // matrix from it with exprs. It also copies both objects to the unprefixed global
            // names SeriesExpressionSet and SeriesMatrix.
            RCommands.RConsole.LongRunCommands(new[] {
                R_ESet_Name + " <- asIntegral(" + R_ESet_Name + ")",
                R_SeriesMatrix_Name + " <- exprs(" + R_ESet_Name + ")",
                "SeriesExpressionSet <- " + R_ESet_Name,
                "SeriesMatrix <- " + R_SeriesMatrix_Name
            });
            // Setting each cache to null and then reading its property forces a fresh R query,
            // because the matrix has just changed.
            _hasInvalidValues = null;
            _hasInvalidValues = HasInvalidValues;
            _lineCount = null;
            _lineCount = ProbeCount;
        }

        /// <summary>
        /// Serializes the session first, which runs OnSerializing to capture samples and title, and
        /// then serializes GeoData on its own. Next it saves the R objects, makes sure the project
        /// has an id, and writes the geap_sections row. Last it writes the RData row under the
        /// SessionID that the first insert returned, then registers the session in the project. It
        /// returns the new SessionID.
        /// </summary>
        public long SaveSession(Project project) {
            byte[] obj = DataFormatManagement.SerializeObject(this, true);
            byte[] content = DataFormatManagement.SerializeObject(_geoData, true);
            _parentProject = project;
            byte[] rfile;
            using (TempFile rdata = new TempFile(toTempPath(RFILENAME))) {
                string dir = Path.GetDirectoryName(rdata.FileName);
                if (!Directory.Exists(dir)) Directory.CreateDirectory(dir);
                // Only the expression set and platform matrix are saved. The series matrix is
                // rebuilt from the expression set with exprs in StartFullSession.
                string[] objs = {
                        R_ESet_Name,
                        R_PlatformMatrix_Name,
                    };
                // intersect with ls keeps only the listed objects that exist in the global
                // environment, so a session without a platform matrix still saves. The file is
                // bzip2-compressed.
                RCommands.RConsole.LongRunCommands("save(list=intersect(" + RCommands.AsRVector(objs) + ", ls(all.names=T)), file='" + rdata.FileName + "', envir=globalenv(), compress='bzip2')");
                rfile = File.ReadAllBytes(rdata.FileName);
            }

            //Save project if needed
            if (project.ProjectID == 0) project.SaveProject();

            // The InsertOrReplaceParameter matches an existing section by proj_id and
            // section_title, so saving again under the same name and project targets that row.
            ColumnParameter objParam = new InsertOrReplaceParameter("section_id", "geap_sections",
                    new[] {
                        //WHERE
                        (
                            "proj_id",
                            string.Format("{0}", _parentProject.ProjectID)),
                        (
                            "section_title",
                            SessionName),
                    }),
                projParam = new ColumnParameter(
                    "proj_id",
                    project.ProjectID),
                //parameters
                titParam = new ColumnParameter("section_title", SessionName),
                objParam2 = new ColumnParameter("section_data", obj),
                contParam2 = new ColumnParameter("section_content", content),
                rdataParam = new ColumnParameter("rdata", rfile);

            // SessionID must be assigned from this insert before the RData row is written, because
            // that row is keyed by it.
            SessionID = project.Manager.DBInsOrReplace("geap_sections", objParam, projParam, titParam,
                objParam2, contParam2);

            //rdata
            var idParam = new ColumnParameter("section_id", SessionID);
            project.Manager.DBInsOrReplace("geap_section_rdata", idParam, rdataParam);
            _parentProject.Sessions[SessionID] = this;

            return SessionID;
        }

        /// <summary>
        /// Uses default load parameters bound to this session.
        /// </summary>
        public void SelectAndLoadInputFiles(HashTree<string, InputFile> groups, PageChangeEventArgs e) {
            SelectAndLoadInputFiles(groups, e, new FileLoadPars(this));
        }

        /// <summary>
        /// e.Cancel starts as true and becomes false only when the user confirms and the load
        /// finishes with OK, so the page change is blocked on every other path. Empty groups return
        /// at once with the page change cancelled.
        /// </summary>
        public void SelectAndLoadInputFiles(HashTree<string, InputFile> groups, PageChangeEventArgs e, FileLoadPars pars) {
            e.Cancel = true;
            if (groups.Count == 0) return;
            FileTypeManager manager = MainWindow.FileTypeManager;
            IEnumerable<InputFile> inputFilesSelection = null;
            // A single group whose only file is platform info skips the selection dialog. It goes
            // straight to the load dialog only if that file is validated and its required
            // dependencies are solved; otherwise the page change stays cancelled.
            if (groups.Count == 1 && groups.Values.First().HasAtMost(1) &&
                groups.Values.First().First().InfoType == FileEntryInformationType.PlatformInfo) {
                var input = groups.Values.First().First();
                if (input.Validated && input.RequiredDependenciesSolved) {
                    inputFilesSelection = groups.Values.First();
                    if (manager.ShowLoadFilesDialog(inputFilesSelection, pars)) {
                        e.Cancel = false;
                    }
                }
            } else {
                // Every other case asks the user to pick files from the groups through
                // PlatformSelectionDialog before the load dialog is shown.
                using (PlatformSelectionDialog dialog = new PlatformSelectionDialog()) {
                    dialog.AddGroups(groups);
                    if (dialog.ShowDialog() == DialogResult.OK) {
                        inputFilesSelection = dialog.SelectedFiles.ToList();
                        if (manager.ShowLoadFilesDialog(inputFilesSelection, pars)) {
                            e.Cancel = false;
                        }
                    }
                }
            }
            if (!e.Cancel && inputFilesSelection != null && pars != null) {
                // Cancel is set again here so that only an OK result from the loading window can
                // allow the page change.
                e.Cancel = true;
                using (LoadingWindow lw = new LoadingWindow()) {
                    lw.AddWork((args) => {
                        // The loading window's progress arguments are handed to the load
                        // parameters so DoLoadFiles can report progress.
                        pars.ProcessArgs = args;
                        if (manager.DoLoadFiles(inputFilesSelection, pars)) {
                            return DialogResult.OK;
                        }
                        return DialogResult.Cancel;
                    }, false, 100d);
                    // LoadStatus records the loading window's result whether or not it is OK.
                    if ((pars.LoadStatus = lw.ShowDialog()) == DialogResult.OK) {
                        e.Cancel = false;
                    }
                }
            } else {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Completes a session built by FromRowEntry, which supplies SessionID and _parentProject.
        /// It starts with no input files, recreates the temp folders and R scripts, deserializes
        /// GeoData from section_content and loads the saved R objects.
        /// </summary>
        public void StartFullSession() {
            _inputFiles = new HashSet<string>();
            this.LoadSession();
            string cmd = string.Format("SELECT section_content FROM {0} WHERE section_id = {1}", "geap_sections",
                    SessionID);
            _geoData = DataFormatManagement.DeserializeObject<GeoData>(_parentProject.Manager.DBGetValue<byte[]>(cmd), true);
            using (TempFile rdata = new TempFile(toTempPath(RFILENAME))) {
                cmd = string.Format("SELECT rdata FROM {0} WHERE section_id = {1}",
                    "geap_section_rdata",
                    SessionID);
                var rfile = _parentProject.Manager.DBGetValue<byte[]>(cmd);
                File.WriteAllBytes(rdata.FileName, rfile);
                // Loading the RData restores the objects under their saved names, which match this
                // session's R_ESet_Name and R_PlatformMatrix_Name. The series matrix is then
                // rebuilt from the expression set.
                RCommands.RConsole.LongRunCommands(new[] {
                        "load('" + rdata.FileName + "')",
                        R_SeriesMatrix_Name + " = exprs(" + R_ESet_Name + ")"
                    });
            }
        }

        /// <summary>
        /// These helpers build paths under the session's subfolders and depend on LoadSession
        /// having set TempFolder.
        /// </summary>
        public string ToInputDir(string subPath) { return Path.Combine(InputFolder, subPath); }

        public string ToQualityDir(string subPath) { return Path.Combine(QualityFolder, subPath); }

        public string ToResultsDir(string subPath) { return Path.Combine(ResultsFolder, subPath); }

        [OnSerializing]
        protected void OnSerializing(StreamingContext c) {
            // Runs before the session is serialized. It stores the sample list so it survives
            // without GeoData, and it reads Data, so Data must be set at that point.
            _storedSamples = Samples.ToArray();
            // In separated-samples mode with no series info, the title is the distinct sample
            // titles joined by ", " and limited to 50 characters. If there is no sample info
            // either, the title is empty. Every other case takes the !Series_title entry.
            if (Data.SeriesInfo.IsEmpty && IsBySampleAnalysis) {
                SeriesTitle = Data.SamplesInfo.IsEmpty ? "" : 
                        StringEdition.LimitText(string.Join(", ", Data.SamplesInfo.SearchDistinctEntries("!Sample_title", System.StringComparison.OrdinalIgnoreCase)), 50, false, false);
            } else {
                SeriesTitle = Data.SeriesInfo.SearchInfo("!Series_title");
            }
        }
        /// <summary>
        /// Base for the three subfolder properties and the RData temp file.
        /// </summary>
        string toTempPath(string subPath) { return Path.Combine(TempFolder, subPath); }
    }
}
