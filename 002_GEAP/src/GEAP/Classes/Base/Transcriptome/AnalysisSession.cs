using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using GEAP.Classes.Base.CodeGeneration;
using GEAP.Classes.Base.Data;
using GEAP.Classes.Base.Data.DB;
using GEAP.Classes.Base.Data.DB.Entries.Library;
using GEAP.Classes.Base.Data.DB.Entries.Projects;
using GEAP.Classes.Base.DataFrames;
using GEAP.Classes.Base.IO;
using GEAP.Classes.Base.IO.DependencySystem;
using GEAP.Classes.Helpers;
using GEAP.Controls.Improved;
using GEAP.Enums;
using GEAP.Forms.Dialog;
using GEAP.Forms.Dialog.Overview;
using GEAP.Forms.Dialog.PreAnalysis;
using GEAP.RMachinery;
using GEAP.StaticMethods.Extensions;
using GEAP.StaticMethods.Locals;
using GEAP.StaticMethods.Locals.FileChecking;
using GeapCommon.Extensions;
using GeapSDK.Data;
using GeapUI.Paging;
using REnvironment.Objects;
using RGeapAPI.CodeGeneration;
using static System.Windows.Forms.DialogResult;
using static GeapSDK.Language.LanguageManaging;
using static GEAP.Forms.Dialog.WaitWindow;
using static GEAP.RMachinery.RCommands;
using static GEAP.StaticMethods.Locals.Directories;
using static GEAP.StaticMethods.Extensions.DataFormatManagement;
using static GEAP.Classes.Base.IO.FileTypeManager;
using static GeapCommon.Extensions.StringEdition;
using static TypeCheckerCore.HelperMethods;
using AnnotationType = GEAP.Classes.Base.Data.DB.Entries.Library.AnnotEntryType;

namespace GEAP.Classes.Base.Transcriptome {
    /// <summary>
    ///     This class represents an analysis session, holding the loaded experiment data, the R environment
    ///     objects, the input files and the results obtained during the analysis.
    /// </summary>
    [DataContract(Namespace = "http://geap/serial/v03", Name = "AnalysisSession")]
    [DefaultProperty("SessionLocalIdentifier")]
    public class AnalysisSession : IDisposable {
        /// <summary>
        ///     R-File name to store results.
        /// </summary>
        private const string RFILENAME = "sdata.RData";

        /// <summary>
        ///     Tag used to identify the pre-analysis code lines.
        /// </summary>
        public const string PREANRCODETAG = "preanalysis";

        /// <summary>
        /// Only members marked DataMember are stored. The temp folder is rebuilt by LoadSession.
        /// </summary>
        [NonSerialized] private string _tempFolder = string.Empty;

        [IgnoreDataMember] private OrderedDictionary<long, DiffExpResultCollection> _diffExpResults;

        [IgnoreDataMember] private ExperimentData _geoData;

        [IgnoreDataMember] [RField] private bool? _hasEset;

        [IgnoreDataMember] [RField] private bool? _hasInvalidValues;

        [IgnoreDataMember] private bool _isFullyLoaded;

        [IgnoreDataMember] [RField] private int? _lineCount;

        [IgnoreDataMember] private Project _parentProject;

        [IgnoreDataMember] [RField] private bool? _rHasPlatformMatrix;

        [IgnoreDataMember] [RField] private bool? _rHasRawMatrix;

        [IgnoreDataMember] [RField] private bool? _rHasSeriesMatrix;

        /// <summary>
        /// Filled only while serializing. SampleNames and SamplesCount fall back to it when Data is
        /// null.
        /// </summary>
        [DataMember(Name = "smpids")] private List<string> _serialSamples;

        [DataMember(Name = "treatinfo")] private OrderedDictionary<string, string> _serialTreatInfo;

        [IgnoreDataMember]
        private IDisposable _sessionEnv;

        [IgnoreDataMember]
        private Dictionary<string, IFormattedTable> _tableBuffer;
        /// <summary>
        ///     This instantiate an empty object of this class.
        /// </summary>
        public AnalysisSession(bool loadSession = true) {
            // Data is created before initialize, which does not touch it. With loadSession false
            // there is no temp folder or locked R environment until LoadSession or
            // StartFullSessionFromDB runs.
            Data = new ExperimentData();
            initialize();
            if (loadSession) {
                LoadSession();
                _isFullyLoaded = true;
            }
        }

        /// <summary>
        ///     Annotation load method for this session.
        ///     This defines be how the probe annotation file will be loaded.
        /// </summary>
        [BrowsableAttribute(true)]
        [SessionDescription("Método utilizado para carregar os arquivos de anotação de sondas durante a pré-análise.\n" +
                            "WEB: Dados obtidos diretamente da internet;\n" +
                            "PC: Dados obtidos do disco rígido local;\n" +
                            "LIB: Dados carregados da biblioteca.",
                            "The method used to load the probe annotation files during preanalysis. \n" +
                            "WEB: Data was obtained using internet connection;\n" +
                            "PC: Data was loaded from local hard disk;\n" +
                            "LIB: Data was loaded from library.")]
        [SessionDisplay("Método de obter Anotações", "Annotation load Method")]
        [DataMember(Name = "loadmethodannot")]
        [SessionCategory("Pré-Análise", "Pre-Analysis")]
        public LoadMethod AnnotLoadMethod { get; set; } = LoadMethod.WEB;

        /// <summary>
        ///     Array load method for this session.
        ///     This defines be how the microarray file will be loaded.
        /// </summary>
        [SessionDisplay("Método de obter Arranjos", "Array load Method")]
        [DataMember(Name = "loadmethodarray")]
        [SessionCategory("Pré-Análise", "Pre-Analysis")]
        [BrowsableAttribute(true)]
        [SessionDescription("Método utilizado para carregar os arquivos de microarranjo durante a pré-análise.\n" +
                            "WEB: Dados obtidos diretamente da internet;\n" +
                            "PC: Dados obtidos do disco rígido local;\n" +
                            "LIB: Dados carregados da biblioteca.",
                            "The method used to load the microarray files during preanalysis. \n" +
                            "WEB: Data was obtained using internet connection;\n" +
                            "PC: Data was loaded from local hard disk;\n" +
                            "LIB: Data was loaded from library.")]
        public LoadMethod ArrayLoadMethod { get; set; } = LoadMethod.WEB;

        /// <summary>
        ///     The loaded annotation file type.
        /// </summary>
        [DataMember(Name = "annottype")]
        [SessionDisplay("Tipo de Anotação", "Annotation Type")]
        [SessionCategory("Dados Brutos", "Raw Data")]
        [BrowsableAttribute(true)]
        [SessionDescription("Tipo de arquivo de anotação utilizado para tratar dados brutos, quando aplicável.",
                            "Annotation file type used to treat the raw data, when applicable.")]
        public AnnotationType AnnotationType { get; set; }

        /// <summary>
        ///     The GEO experiment data obtained from an experiment file.
        /// </summary>
        [IgnoreDataMember]
        [BrowsableAttribute(false)]
        public ExperimentData Data {
            get => _geoData;
            set => _geoData = value;
        }

        /// <summary>
        ///     Defines if this GEO data has a loaded GEO ExpressionSet (.rds) object.
        /// </summary>
        [SessionDisplay("Objeto ExpressionSet disponível?", "ExpressionSet object Available?")]
        [SessionCategory("Conteúdo", "Content")]
        [SessionDescription("Possui um objeto tipo ExpressionSet? \n" +
                            "Nota: Se esta propriedade está marcada como False, pode ter ocorrido algum problema durante" +
                            " a pré-análise, e portanto nenhuma outra análise será possível nesta sessão.",
                            "An ExpressionSet object is loaded? \n" +
                            "Note: If this property is marked as false, an error may be occurred during" +
                            " preanalysis, making any further analysis impossible.")]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerHidden]
        [Browsable(true)]
        public bool HasExpressionSet {
            get {
                // The R lookup happens on the first read only. The result stays cached until
                // ReloadRProperties resets the field, so a variable created or removed in R later
                // is not seen until then.
                _hasEset = _hasEset ?? RVarExists(R_ESet_Name);
                return _hasEset.Value;
            }
        }

        /// <summary>
        ///     Defines if the current series matrix has invalid values: NaN or Infinite.
        /// </summary>
        [SessionDisplay("Há dados inválidos?", "Invalid values included?")]
        [SessionCategory("Conteúdo", "Content")]
        [SessionDescription("True: Existem dados inválidos na matriz de dados, como valores infinitos ou NaN; \n" +
                            "False: Todos os dados numéricos são finitos e calculáveis.",
                            "True: There are invalid data within the series matrix, such as infinite or NaN values; \n" +
                            "False: The entire matrix is composed by finite and processable values.")]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [Browsable(true)]
        public bool HasInvalidValues {
            get {
                // The cached value is the negation of CheckMatrixIsValid: a valid matrix means
                // HasInvalidValues is false.
                _hasInvalidValues = _hasInvalidValues ?? !CheckMatrixIsValid(R_SeriesMatrix_Name);
                return _hasInvalidValues.Value;
            }
        }

        /// <summary>
        ///     Indicates if this GEO data has a loaded GEO platform data with probe information.
        /// </summary>
        [SessionDisplay("Plataforma disponível?", "Platform Available?")]
        [Browsable(true)]
        [SessionCategory("Conteúdo", "Content")]
        [SessionDescription("Existem dados de plataforma (informações de sonda) disponíveis?",
                            "Platform data (probe information) are loaded and available?")]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool HasPlatformMatrix {
            get {
                _rHasPlatformMatrix = _rHasPlatformMatrix ?? RVarExists(R_PlatformMatrix_Name);
                return _rHasPlatformMatrix.Value;
            }
        }

        /// <summary>
        ///     Indicates if this session ever had array quality analysis.
        /// </summary>
        [SessionDisplay("Qualidade Avaliada?", "Quality Validated?")]
        [Browsable(true)]
        [SessionCategory("Qualidade", "Quality Control")]
        [SessionDescription("Indica se a análise de qualidade foi avaliada alguma vez nesta sessão." +
                            " Para avaliar, use 'Análise de qualidade' no menu Visão Geral.",
                            "Indicates if array quality analysis was already validated once." +
                            " To validate array quality, use the 'Start Analysis' button inside the 'Quality Analysis' box in Overview menu.")]
        public bool HasQualityAnalysis => QualityResults != null;

        /// <summary>
        ///     This property specifies if the current array has raw data file.
        /// </summary>
        [SessionDisplay("Dados Brutos disponíveis?", "Raw data Available?")]
        [SessionCategory("Conteúdo", "Content")]
        [SessionDescription("Matriz de dados brutos está disponível nesta sessão? " +
                            "Note que isso não significa que a pré-análise não foi feita usando dados brutos, mas apenas se " +
                            "seu formato original está intacto na sessão.",
                            "Is the raw data matrix available? " +
                            "Note that this does not mean that no raw data was used during preanalysis, " +
                            "only that the raw data is intact during the session run-time.")]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [Browsable(true)]
        public bool HasRawMatrix {
            get {
                _rHasRawMatrix = _rHasRawMatrix ?? RVarExists(R_RawObject_Name);
                return _rHasRawMatrix.Value;
            }
        }

        /// <summary>
        ///     This property specifies if the current array has series-matrix file.
        /// </summary>
        [SessionDisplay("Matriz de expressão disponíveis?", "Expression matrix Available?")]
        [SessionCategory("Conteúdo", "Content")]
        [SessionDescription("Possui um objeto de matriz? \n" +
                            "Nota: Se esta propriedade está marcada como False, pode ter ocorrido algum problema durante" +
                            " a pré-análise, e portanto nenhuma outra análise será possível nesta sessão.",
                            "An matrix object is loaded? \n" +
                            "Note: If this property is marked as false, an error may be occurred during" +
                            " preanalysis, making any further analysis impossible.")]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [Browsable(true)]
        public bool HasSeriesMatrix {
            get {
                _rHasSeriesMatrix = _rHasSeriesMatrix ?? RVarExists(R_SeriesMatrix_Name);
                return _rHasSeriesMatrix.Value;
            }
        }

        /// <summary>
        ///     Returns the Input Files originally selected to construct this session.
        /// </summary>
        [BrowsableAttribute(false)]
        [IgnoreDataMember]
        public HashSet<string> InputFiles { get; private set; }

        /// <summary>
        ///     Returns the Input Lib Files selected to construct this session.
        /// </summary>
        [BrowsableAttribute(false)]
        [IgnoreDataMember]
        public HashSet<LibFile> InputLibFiles { get; set; }

        /// <summary>
        ///     Indicates if this session was disposed.
        /// </summary>
        [BrowsableAttribute(false)]
        [field: IgnoreDataMember]
        public bool IsDisposed { get; private set; }

        /// <summary>
        ///     Indicates if this session is already saved as a project entry.
        /// </summary>
        [SessionDisplay("Salvo em Projetos?", "Saved in Projects?")]
        [SessionDescription("Esta sessão está salva como um projeto? \n" +
                            "Para salvar a sessão, use o botão 'Salvar Projeto' na Visão Geral",
                            "Is this session saved as a project? \n" +
                            "To save the session, use the button 'Save Project' in Overview menu.")]
        [SessionCategory("Especificações", "Specifications")]
        [BrowsableAttribute(true)]
        public bool IsSaved => SessionID != 0;

        /// <summary>
        ///     Returns all package paths to all loaded packages used in this session.
        /// </summary>
        [BrowsableAttribute(false)]
        [IgnoreDataMember]
        public OrderedDictionary<string, string> LocalRPackagePaths { get; private set; }

        /// <summary>
        ///     The experiment type identified from this GEO experiment file.
        /// </summary>
        [DataMember(Name = "preanalysistype")]
        [SessionDescription("Tipo de pré-análise realizada para processar os dados obtidos.",
                            "Pre-analysis type performed to process the obtained data.")]
        [SessionCategory("Pré-Análise", "Pre-Analysis")]
        [SessionDisplay("Tipo de pré-análise", "Pre-analysis type")]
        [BrowsableAttribute(true)]
        public PreAnalysisType PreAnalysisType { get; set; }

        /// <summary>
        ///     Property specyfing the platform ID.
        /// </summary>
        [SessionDisplay("ID de Plataforma", "Platform ID")]
        [SessionCategory("Especificações", "Specifications")]
        [SessionDescription("ID da plataforma utilizada. Geralmente está no formato GPLXXXX e se refere a" +
                            " uma plataforma do GEO.", "Platform ID used in the session. Usually is in the format GPLXXXX" +
                                                       " and refers to a GEO platform.")]
        [DataMember(Name = "platformid")]
        [BrowsableAttribute(true)]
        public string PlatformID { get; set; } = string.Empty;

        /// <summary>
        ///     Platform load method for this session.
        ///     This defines be how the platform file will be loaded.
        /// </summary>
        [BrowsableAttribute(true)]
        [DataMember(Name = "loadmethodplatf")]
        [SessionDisplay("Método de obter Plataforma", "Platform load Method")]
        [SessionCategory("Pré-Análise", "Pre-Analysis")]
        [SessionDescription("Método utilizado para carregar os arquivos de plataforma " +
                            "(informações de sonda) durante a pré-análise.\n" +
                            "WEB: Dados obtidos diretamente da internet;\n" +
                            "PC: Dados obtidos do disco rígido local;\n" +
                            "LIB: Dados carregados da biblioteca.",
                            "The method used to load the platform (probe information) files during preanalysis. \n" +
                            "WEB: Data was obtained using internet connection;\n" +
                            "PC: Data was loaded from local hard disk;\n" +
                            "LIB: Data was loaded from library.")]
        public LoadMethod PlatformLoadMethod { get; set; } = LoadMethod.WEB;

        /// <summary>
        ///     Number of rows (probes) in the series matrix.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [SessionDescription("Número de linhas (sondas) que compõem a matriz de série.",
                            "Number of rows (probes) in series matrix.")]
        [SessionCategory("Conteúdo", "Content")]
        [SessionDisplay("Nº de sondas", "Probes count")]
        [BrowsableAttribute(true)]
        public int ProbeCount {
            get {
                // Falls back to 0 without querying R when there is no series matrix. Like the
                // other R-backed properties, the count is cached after the first read.
                _lineCount = _lineCount ?? (HasSeriesMatrix ? RowCount(R_SeriesMatrix_Name) : 0);
                return _lineCount.Value;
            }
        }

        /// <summary>
        ///     R variable name of the annotation data object.
        /// </summary>
        [IgnoreDataMember]
        [BrowsableAttribute(true)]
        [SessionDisplay("Variável de Anotação", "Annotation Variable")]
        [SessionCategory("R Environment", "R Environment")]
        [SessionDescription("Objeto do R que contém os dados de anotação, quando disponíveis.",
                            "The R object defined for the annotation data, when available.")]
        public string R_AnnotDataObj_Name { get; private set; }

        /// <summary>
        ///     R variable name of the ExpressionSet object.
        /// </summary>
        [BrowsableAttribute(true)]
        [SessionDisplay("Variável de Expression Set", "Expression Set Variable")]
        [SessionCategory("R Environment", "R Environment")]
        [SessionDescription("Objeto do R da classe ExpressionSet (ou herdada) que contém os dados de expressão.",
                            "The R object of ExpressionSet class (or inherited) defined for the expression data.")]
        [IgnoreDataMember]
        public string R_ESet_Name { get; private set; }

        /// <summary>
        ///     R variable name of the platform matrix.
        /// </summary>
        [IgnoreDataMember]
        [SessionDescription("Objeto matriz ('matrix') do R que contém os dados de plataforma (informações de sonda), quando disponíveis.",
                            "The R matrix object defined for the platform (probe information) data, when available.")]
        [SessionDisplay("Variável de Plataforma", "Platform Variable")]
        [SessionCategory("R Environment", "R Environment")]
        [BrowsableAttribute(true)]
        public string R_PlatformMatrix_Name { get; private set; }

        /// <summary>
        ///     R variable name of the raw data object.
        /// </summary>
        [BrowsableAttribute(true)]
        [SessionDisplay("Variável de Dados Brutos", "Raw Data Variable")]
        [SessionCategory("R Environment", "R Environment")]
        [SessionDescription("Objeto do R que contém os dados brutos, quando disponíveis.",
                            "The R object defined for the raw data, when available.")]
        [IgnoreDataMember]
        public string R_RawObject_Name { get; private set; }

        /// <summary>
        ///     R variable name of the series (expression values) matrix.
        /// </summary>
        [BrowsableAttribute(true)]
        [SessionDisplay("Variável de Valores de Expressão", "Array Matrix Variable")]
        [SessionCategory("R Environment", "R Environment")]
        [SessionDescription("Objeto matriz ('matrix') do R que contém os dados de expressão.",
                            "The R matrix object defined for the expression data.")]
        [IgnoreDataMember]
        public string R_SeriesMatrix_Name { get; private set; }

        /// <summary>
        ///     The name of the raw data group name, if they had one.
        /// </summary>
        [DataMember(Name = "rawgroupname")]
        [SessionDisplay("Grupo associado aos Dados Brutos", "Raw Data Group Name")]
        [SessionCategory("Dados Brutos", "Raw Data")]
        [BrowsableAttribute(true)]
        [SessionDescription("Nome do grupo associado com os dados brutos, o qual foi definido durante a pré-análise.",
                            "Group name associated to the raw data, which was defined during preanalysis.")]
        public string RawGroupName { get; set; } = string.Empty;

        /// <summary>
        ///     Meta information about the raw data.
        /// </summary>
        [BrowsableAttribute(false)]
        [IgnoreDataMember]
        public EnumDictionary RawMetaInfo { get; private set; }

        /// <summary>
        ///     Display names of the samples in this session.
        /// </summary>
        [BrowsableAttribute(false)]
        public IEnumerable<string> SampleNames =>
            Data?.Samples.Select(s => s.DisplayName) ?? _serialSamples?.AsEnumerable() ?? Enumerable.Empty<string>();

        /// <summary>
        ///     Samples loaded in this session.
        /// </summary>
        [BrowsableAttribute(false)]
        public IReadOnlyList<Sample> Samples => Data?.Samples;

        /// <summary>
        ///     Number of samples available in this session.
        /// </summary>
        [BrowsableAttribute(true)]
        [SessionDescription("Número de amostras disponíveis para análise neste microarranjo.",
                            "Number of samples available for analysis in this microarray.")]
        [SessionCategory("Conteúdo", "Content")]
        [SessionDisplay("Nº de amostras", "Samples count")]
        public int SamplesCount => Data?.Samples.Count ?? _serialSamples?.Count ?? 0;

        /// <summary>
        ///     The GEO series ID and GEO title.
        /// </summary>
        [DataMember(Name = "seriesid")]
        [SessionDisplay("ID da Série", "Series ID")]
        [SessionCategory("Especificações", "Specifications")]
        [SessionDescription("Código identificador desta série. Se estiver no formato GSEXXXX, representa uma série do GEO. " +
                            "Se estiver no formato GCTXXXX, representa uma tabela customizada feita no GEAP.",
                            "ID code for this series. Codes in GSEXXXX format are defined GEO series, " +
                            "while codes in GCTXXXX formats are custom tables built in GEAP.")]
        [BrowsableAttribute(true)]
        public string SeriesID { get; set; } = string.Empty;

        /// <summary>
        ///     The main GEO series title.
        /// </summary>
        [DataMember(Name = "seriestitle")]
        [SessionDisplay("Título da Série", "Series Title")]
        [SessionDescription("Título principal da série carregada nesta sessão.",
                            "Main series title in the current session.")]
        [SessionCategory("Especificações", "Specifications")]
        [BrowsableAttribute(true)]
        public string SeriesTitle { get; private set; } = string.Empty;

        /// <summary>
        ///     Database identifier of this session.
        /// </summary>
        [DataMember(Name = "sessionid")]
        [BrowsableAttribute(false)]
        public long SessionID { get; private set; }

        /// <summary>
        ///     Randomly generated identifier of this session.
        /// </summary>
        [SessionDisplay("ID da Sessão atual", "Current Session ID")]
        [BrowsableAttribute(true)]
        [IgnoreDataMember]
        [SessionDescription("Identificador da sessão atual, gerada aleatoriamente durante sua criação. " +
                            "É predominatemente usado para fins de organização da maquinaria interna do GEAP.",
                            "Current session identifier generated during the session creation. " +
                            "It is mostly used for internal maintenance purposes along GEAP run-time.")]
        [SessionCategory("Especificações", "Specifications")]
        public string SessionLocalIdentifier { get; private set; }

        /// <summary>
        ///     Gets or sets this session identification into a project.
        /// </summary>
        [DataMember(Name = "sessionname")]
        [SessionCategory("Especificações", "Specifications")]
        [BrowsableAttribute(true)]
        [SessionDisplay("Nome da Sessão atual", "Current Session Name")]
        [SessionDescription("Nome atual desta sessão. Se não definido, pode ser determinado ao salvar como um projeto.",
                            "Name for the current session. If not defined, a new name can be given when saving this" +
                            " session into a project.")]
        public string SessionName { get; set; } = "";

        /// <summary>
        ///     Path to the temporary folder of this session.
        /// </summary>
        [SessionCategory("Especificações", "Specifications")]
        [SessionDescription("Caminho da pasta onde os arquivos temporários são salvos. \n" +
                            "A pasta é deletada durante a saída do GEAP em quase todos os casos, exceto quando o término " +
                            "do programa tenha sido forçado (i.e. erro fatal ou através de Finalizar Tarefa).",
                            "Path to the folder containing the temporary files. \n" +
                            "This folder is deleted upon closing GEAP, except when a termination of the program is " +
                            "forced  (e.g. fatal error or through End Process).")]
        [IgnoreDataMember]
        [BrowsableAttribute(true)]
        [SessionDisplay("Diretório temporário da Sessão", "Temporary Directory for this Session")]
        public string TempFolder {
            get => _tempFolder;
            private set => _tempFolder = value;
        }

        /// <summary>
        ///     Treatment information of the samples.
        /// </summary>
        [BrowsableAttribute(false)]
        public IReadOnlyDictionary<string, string> TreatmentInfo => Data?.TreatmentInfo ?? _serialTreatInfo;

        /// <summary>
        ///     Indicates if the files were already saved in library.
        /// </summary>
        [SessionDisplay("Salvo na Biblioteca?", "Saved in Library?")]
        [SessionDescription("Arquivos já foram salvos na biblioteca alguma vez?",
                            "Were the files already saved in library once?")]
        [SessionCategory("Especificações", "Specifications")]
        [BrowsableAttribute(true)]
        public bool WasSavedInLibrary => SessionID != 0;

        /// <summary>
        ///     A list of all checked input files in hold.
        /// </summary>
        [BrowsableAttribute(false)]
        [IgnoreDataMember]
        internal HashSet<InputFile> AllCheckedInputFiles { get; private set; } = new HashSet<InputFile>();

        /// <summary>
        ///     Object used to store and recreate his R code.
        /// </summary>
        [IgnoreDataMember]
        internal GeapCodeBuilder CodeBuilder { get; private set; }

        /// <summary>
        ///     Returns a collection of diff.exp. results indexed by the diff.exp id.
        /// </summary>
        [BrowsableAttribute(false)]
        internal IOrderedDictionary<long, DiffExpResultCollection> DiffExpResults => _diffExpResults;

        /// <summary>
        ///     The InputFiles used.
        /// </summary>
        [BrowsableAttribute(false)]
        [IgnoreDataMember]
        internal HashSet<InputFile> LoadedInputFiles { get; private set; }

        /// <summary>
        ///     Parent project of this session.
        /// </summary>
        [BrowsableAttribute(false)]
        internal Project ParentProject => _parentProject;

        /// <summary>
        /// Set only by the constructor with loadSession and by StartFullSessionFromDB. Cleared by
        /// Dispose and UnloadSession.
        /// </summary>
        [BrowsableAttribute(false)]
        public bool IsFullyLoaded => _isFullyLoaded;

        /// <summary>
        ///     THe path to any quality analysis files on the disk.
        /// </summary>
        internal string QualityFolder => toTempPath("quality");

        /// <summary>
        ///     Defines the quality results when the quality analysis is performed.
        /// </summary>
        [DataMember(Name = "qmetricsresults")]
        [SessionDisplay("Análise de Qualidade", "Quality Analysis")]
        [SessionCategory("Qualidade", "Quality Control")]
        [SessionDescription("Resultados provenientes da análise de qualidade, quando esta já tenha sido feita.",
                            "Results from quality analysis, when available.")]
        [BrowsableAttribute(true)]
        internal QualityResults QualityResults { get; set; }

        /// <summary>
        ///     The path to the input files to this session on the disk.
        /// </summary>
        protected string InputFolder => toTempPath("input");

        /// <summary>
        ///     The path to results used on this session.
        /// </summary>
        protected string ResultsFolder => toTempPath("results");

        /// <summary>
        ///     This constructor instantiate this class from a database formatted object.
        /// </summary>
        /// <param name="project">Project where this session is stored.</param>
        /// <param name="reader">Database object.</param>
        public static AnalysisSession FromRowEntry(Project project, SQLiteDataReader reader) {
            // Deserialization runs initialize() through the OnDeserializing hook, so the session
            // gets a fresh SessionLocalIdentifier and empty collections. Data stays null because
            // experiment data is stored in its own table. Until StartFullSessionFromDB runs, the
            // sample and treatment properties fall back to _serialSamples and _serialTreatInfo.
            var session = ((byte[])reader["session_data"]).DeserializeContract<AnalysisSession>();
            session._parentProject = project;
            session.SessionID = Convert.ToInt64(reader["session_id"]);
            // SessionID is a long, so it goes into the query text as a plain number.
            var query = $"SELECT difexp_id, difexp_headers FROM geap_difexp_results WHERE session_id = {session.SessionID}";
            var entries = project.Manager.DBGetResults(query, DiffExpResultCollection.FromRowEntry);
            // Replaces the empty collection from initialize with the stored results, indexed by
            // DiffExpID.
            session._diffExpResults = entries.ToDictionary(kv => kv.DiffExpID, kv => kv);
            return session;
        }

        /// <summary>
        ///     Copies all loaded input files to the sessions pertinent directory.
        /// </summary>
        public HashTree<string, InputFile> CheckInputFiles(LoadingWindow.ProcessArgs args, System.Windows.Forms.Form owner) {
            FileTypeManager manager = MainWindow.FileTypeManager;
            FileCheckPars pars = new FileCheckPars(owner, this);
            pars.SolvingDependencies += (sd, checkPars) => {
                // Dependency resolution is reported as 90% progress. Per-file checks report their
                // own percentages.
                args.ReportWorkProgress(90d, Eng("Resolvendo dependências...", "Solving dependencies..."));
            };
            pars.Checking += (checkArgs) => {
                string f = Path.GetFileName(checkArgs.InputFile.FilePath);
                args.ReportWorkProgress(checkArgs.ProgressPercentage, Eng("Verificando arquivo: " + f, "Checking file: " + f));
            };
            pars.ProgressNotifier = args;
            var groups = manager.CheckFiles(InputFiles, InputLibFiles, pars);
            // The flattened set of all checked files is kept for SelectAndReloadInputFiles, which
            // regroups it later.
            AllCheckedInputFiles = new HashSet<InputFile>(groups.Values.SelectMany(g => g));
            return groups;
        }

        public void CopyFilesToInputDir() {
            // The copies go into a new set that replaces InputFiles only after every file passed
            // its checks. If a check throws, InputFiles still holds the original paths, and any
            // files copied before the failure remain in the input folder.
            var files = new Stack<string>(InputFiles);
            var resultF = new HashSet<string>();
            while (files.Any()) {
                var file = files.Pop();
                if (!File.Exists(file)) {
                    throw new FileNotFoundException(
                        Eng(
                            $"O arquivo {Path.GetFileName(file)} não foi encontrado ou foi removido.",
                            $@"The file {Path.GetFileName(file)} was not found or have been removed."));
                }

                if (!IsFileAvailable(file, FileAccess.Read)) {
                    throw new IOException(
                        Eng($@"O arquivo {Path.GetFileName(file)} está inacessível ou sendo usado por outro programa.",
                            $"The file {Path.GetFileName(file)} is unaccessible or being used by another program."));
                }

                if (IsEmptyFile(file, 5)) {
                    throw new IOException(Eng(
                        $"O arquivo {Path.GetFileName(file)} está vazio.\nVerifique se este arquivo foi corrompido.",
                        $"The file {Path.GetFileName(file)} is empty. \nVerify if this file could have been corrupted."));
                }

                var newFile = SafeGetNewFilePath(file, InputFolder);
                // File.Copy without overwrite throws if the target path already exists.
                File.Copy(file, newFile);
                resultF.Add(newFile);
            }

            //External files are sortened in the respective input directory
            InputFiles = resultF;
        }

        /// <summary>
        ///     Deltes this session from the database (if it exist)
        /// </summary>
        public void DeleteInDB(bool disposeAfter = true) {
            // Requires _parentProject, which only FromRowEntry or SaveSession set. Only the
            // geap_sessions row is deleted here.
            var rmQuery = $"DELETE FROM geap_sessions WHERE session_id = {SessionID}";
            _parentProject.Manager.DBNonQuery(rmQuery);
            _parentProject.Sessions.Remove(SessionID);
            if (disposeAfter) {
                Dispose();
                //Releases any stream resource associated with session files.
                GC.Collect();
            }
        }

        /// <summary>
        ///     Disposes this session, removing its R environment and deleting all files including within the Temp dir.
        /// </summary>
        public void Dispose() {
            // Dispose is idempotent. The flag is set first, so a nested call made during disposal
            // returns at once.
            if (IsDisposed) {
                return;
            }

            IsDisposed = true;

            Data?.ClearAll();
            Data = null;

            // Iterates over a copied list of the results, so disposing them does not enumerate the
            // collection cleared later.
            foreach (var difExpResult in _diffExpResults.Values.ToList()) {
                difExpResult.Dispose();
            }

            CodeBuilder?.Dispose();

            disposeLoadedInputFiles();
            _diffExpResults.Clear();
            QualityResults?.Dispose();
            _sessionEnv?.Dispose();

            UnloadLocalPackages();
            GarbageCollect(false);
            // The folder is deleted only after the input files, R environment and packages have
            // been released.
            DeleteDirectory(TempFolder);
            _isFullyLoaded = false;
        }

        /// <summary>
        ///     Generates the script containing R code to reproduce the current pre-analysis step.
        /// </summary>
        public string GenerateRCode() {
            return CodeBuilder?.GetFormattedText() ?? "";
        }

        /// <summary>
        ///     Receives the raw data type if this is a serie matrix or not. If a raw data is selected, must be one of
        ///     these types.
        /// </summary>
        /// <returns>The raw data type.</returns>
        public RawDataType GetRawDataType() {
            // The class name of the raw R object is mapped onto RawDataType.
            return RObjectTypeAttribute.TypeIDToEnum<RawDataType>(GetObjClass(R_RawObject_Name));
        }

        /// <summary>
        ///     Re-initialize all temporary files and local environment. If environment vars are already loaded, this method
        ///     does nothing.
        /// </summary>
        public void LoadSession() {
            // Only the constructor and StartFullSessionFromDB set _isFullyLoaded, so on a session
            // that is not fully loaded, each call locks the environment and creates the folders
            // again.
            if (_isFullyLoaded) {
                return;
            }

            // After Dispose the session is re-initialized with a new SessionLocalIdentifier, which
            // also gives it a new temp folder. Data is not recreated here.
            if (IsDisposed) {
                initialize();
            }
            // Any current environment lock is released before this session's identifier is locked.
            // The returned handle is released in Dispose and UnloadSession.
            RConsole.UnlockEnv(true);
            _sessionEnv = RConsole.LockEnv(SessionLocalIdentifier);
            CreateTempDir();
            // TempFolder must be set before the subfolders are created, since InputFolder,
            // QualityFolder and ResultsFolder are all derived from it through toTempPath.
            TempFolder = ToTempDir(SessionLocalIdentifier);
            Directory.CreateDirectory(TempFolder);
            Directory.CreateDirectory(InputFolder);
            Directory.CreateDirectory(QualityFolder);
            Directory.CreateDirectory(ResultsFolder);
        }

        /// <summary>
        ///     Receives a loaded table from the R interop using a specific variable name. Variable types
        ///     currently supported: R MATRIX, R DATAFRAME.
        /// </summary>
        /// <param name="async">If the variable will be read in async method.</param>
        /// <param name="objName">R variable name of the object.</param>
        /// <param name="reload">Indicates if an flush-and-reload operation will ocour</param>
        public IFormattedTable LoadTableFromR(string objName, bool async = false, bool reload = false) {
            // Only R data frames and numeric matrices are converted and buffered. A missing object
            // or any other type returns null and nothing is buffered.
            IFormattedTable getTable() {
                var rObj = GetRObject<RObject>(objName);
                if (rObj == null) {
                    return null;
                }

                IFormattedTable result = null;
                switch (rObj) {
                    case RDataFrame df:
                        result = DataFrame.FromRDataFrame(df, false);
                        break;

                    case NumericMatrix m:
                        result = new ValuesMatrixTable(m);
                        break;
                }

                if (result != null) {
                    _tableBuffer[objName] = result;
                }

                return result;
            }

            // A buffered table is returned even in async mode. reload=true skips the buffer and
            // overwrites the entry with the new table.
            if (!reload && _tableBuffer.ContainsKey(objName)) {
                return _tableBuffer[objName];
            }

            return !async ? getTable() : GetAsync(getTable);
        }

        /// <summary>
        ///     Refreshes all browsable variables that depends on the current R environment for their values.
        /// </summary>
        public void ReloadRProperties() {
            // Resets the fields marked [RField] (the nullable caches) to their defaults. Each
            // dependent property then asks R again on its next read.
            RFieldAttribute.SetFieldsToDefault(this);
        }

        /// <summary>
        ///     Removes all lines in the series matrix dataset containing at least 1 invalid value.
        /// </summary>
        public void RemoveAllArrayInvalidLines() {
            // Source and target are the same ExpressionSet, so the invalid rows are removed in
            // place. The series matrix is then re-extracted from it so both objects keep the same
            // rows.
            ESetRemoveInvalidValues(R_ESet_Name, R_ESet_Name, true, true, true);
            SetExprsMatrix(R_SeriesMatrix_Name, R_ESet_Name);
            // The caches are cleared and then read straight back, so HasInvalidValues and
            // ProbeCount are recomputed now from the filtered matrix.
            _hasInvalidValues = null;
            _hasInvalidValues = HasInvalidValues;
            _lineCount = null;
            _lineCount = ProbeCount;
        }

        /// <summary>
        ///     Refreshes the experiment data information of this session.
        /// </summary>
        public void RefreshSessionInfo() {
            Data?.RefreshSessionInfo(this);
        }

        /// <summary>
        ///     Reorganizes the R matrices to match each other.
        /// </summary>
        public void ReorganizeRMatrices() {
            // When an ExpressionSet exists it is the source. The series matrix is regenerated from
            // it, and the platform data is re-inserted only when its row count no longer matches
            // the series matrix. Without an ExpressionSet, one is built from the series matrix.
            if (HasExpressionSet) {
                SetExprsMatrix(R_SeriesMatrix_Name, R_ESet_Name);
                if (HasPlatformMatrix) {
                    var pfRowNo = RowCount(R_PlatformMatrix_Name);
                    var smRowNo = RowCount(R_SeriesMatrix_Name);
                    if (pfRowNo != smRowNo) {
                        //its better to always call this function than to update the empty rows according to each rowname
                        ESetInsertPlatformData(R_ESet_Name, R_ESet_Name, R_PlatformMatrix_Name);
                        AssignPlatformData(R_PlatformMatrix_Name, R_ESet_Name);
                    }
                }
                else if (EsetHasPlatformData(R_ESet_Name)) {
                    AssignPlatformData(R_PlatformMatrix_Name, R_ESet_Name);
                }
            }
            else if (HasSeriesMatrix) {
                MergeExpressionSets(R_ESet_Name, R_SeriesMatrix_Name);
            }
        }

        /// <summary>
        ///     Saves this session into a project.
        ///     Saving is made into the database and this method works independently of the project type.
        /// </summary>
        /// <param name="project">Project to save this session.</param>
        /// <returns>The identifier given by the SQLite database for this session.</returns>
        public long SaveSession(Project project) {
            // Serializing this object fires the OnSerializing hook, which reads Data and Samples,
            // so Data must not be null here. The blob is taken before SessionID is assigned below
            // and so carries the previous id (0 on a first save). FromRowEntry overwrites it from
            // the session_id column, so the column value is the one used on load.
            var sessionData = this.SerializeContract();
            var expInfoData = _geoData.SerializeContract();
            _parentProject = project;
            byte[] rdataBytes;
            // The parent directory is created if missing, since the temp folder may have been
            // deleted, for example by UnloadSession.
            using (var fExchange = new TempFile(toTempPath(RFILENAME))) {
                var fileParentDir = Path.GetDirectoryName(fExchange.FileName);
                if (!Directory.Exists(fileParentDir)) {
                    Directory.CreateDirectory(fileParentDir);
                }

                // Only the ExpressionSet and the platform matrix go into the RData blob. The
                // series matrix is not stored; on load, ReorganizeRMatrices rebuilds it from the
                // ExpressionSet.
                var varsToSave = new[] {R_ESet_Name, R_PlatformMatrix_Name};
                RCommands.SaveSession(fExchange.FileName, varsToSave);
                rdataBytes = File.ReadAllBytes(fExchange.FileName);
            }

            //Ensures the project is saved before storing the session
            if (project.ProjectID == 0) {
                project.SaveProject();
            }

            //Preparing save settings
            ColumnParameter id = new InsertOrReplaceParameter("session_id",
                                                              "geap_sessions",
                                                              ("proj_id", $"{_parentProject.ProjectID}"),
                                                              ("session_title", SessionName));
            ColumnParameter idproj = new ColumnParameter("proj_id", project.ProjectID),
                            title = new ColumnParameter("session_title", SessionName),
                            data = new ColumnParameter("session_data", sessionData),
                            entriesData = new ColumnParameter("expinfodata", expInfoData),
                            rdData = new ColumnParameter("rdata", rdataBytes);
            // Setting SessionID here makes IsSaved and WasSavedInLibrary return true. The returned
            // id then keys the expdata and rdata rows.
            SessionID = project.Manager.DBInsOrReplace("geap_sessions", id, idproj, title, data);
            id = new ColumnParameter("session_id", SessionID);
            project.Manager.DBInsOrReplace("geap_session_expdata", id, entriesData);
            project.Manager.DBInsOrReplace("geap_session_rdata", id, rdData);
            // Registers the session in the project under its database id, which DeleteInDB later
            // removes.
            _parentProject.Sessions[SessionID] = this;
            return SessionID;
        }

        /// <summary>
        ///     Opens the input files sellection dialog for a given set of filešs associated by platform
        /// </summary>
        /// <param name="groups">Files to load.</param>
        /// <param name="e">Paging args for events.</param>
        public void SelectAndLoadInputFiles(HashTree<string, InputFile> groups, PageChangeEventArgs e) {
            SelectAndLoadInputFiles(groups, e, new FileLoadPars(this, (e?.TargetPage?.PageControl as PageControl)));
        }

        /// <summary>
        ///     Opens the input files sellection dialog for a given set of filešs associated by platform
        /// </summary>
        /// <param name="groups">Files to load.</param>
        /// <param name="e">Paging args for events.</param>
        /// <param name="pars">Parameters for file loading.</param>
        public void SelectAndLoadInputFiles(HashTree<string, InputFile> groups, PageChangeEventArgs e,
                                            FileLoadPars pars) {
            if (pars == null) {
                throw new ArgumentNullException(nameof(pars));
            }

            // The page change stays cancelled unless loading finishes with OK. With no groups
            // nothing is shown and the change remains blocked. e must not be null.
            e.Cancel = true;
            if (groups.Count == 0) {
                return;
            }

            //Covers the case when the selected file is a single series matrix.
            if (isSingleSeries(groups)) {
                loadInputFilesSingleGroup(groups, e, pars);
                return;
            }

            loadInputFilesMultiGroups(groups, e, pars);
        }

        /// <summary>
        ///     Allow to select and reload all input files already loaded in a session. No page validations are made using this method.
        /// </summary>
        /// <param name="e">Paging args for events.</param>
        public void SelectAndReloadInputFiles(PageChangeEventArgs e) {
            // Every checked file is marked as not loaded so the whole set is offered again.
            // Although the pars construction tolerates a null e, the call below writes e.Cancel,
            // so e must be set.
            var pars = new FileLoadPars(this, (e?.TargetPage?.PageControl as PageControl));
            var newFileSet = GroupCheckedFiles(AllCheckedInputFiles);
            foreach (var infile in AllCheckedInputFiles) {
                infile.IsLoaded = false;
            }

            SelectAndLoadInputFiles(newFileSet, e, pars);
        }

        /// <summary>
        ///     Opens the code generation dialog showing the current R-code for this pre-analysis.
        /// </summary>
        public void ShowGenerateRCodeDialog() {
            try {
                using (var ccDialog = CodePreviewDialog.FromSession(this)) {
                    ccDialog.ShowDialog();
                }
            }
            catch (Exception ex) {
                ShowAsError(ex);
            }
        }

        /// <summary>
        /// The lines are produced lazily: the R existence checks run when the caller enumerates.
        /// Only objects present in R get a line, each exported as an .rds file.
        /// </summary>
        protected IEnumerable<RCodeLine> GenerateDefaultCodeLines() {
            if (HasExpressionSet) {
                yield return libRObj(R_ESet_Name, "Expression Set", "eset",
                    "Serialized R object that represents an Expression Set");
            }

            if (HasPlatformMatrix) {
                yield return libRObj(R_PlatformMatrix_Name, "Platform Matrix", "platform_matrix",
                    "Serialized R object that represents a matrix of probe information");
            }

            static RCodeArgumentsAssignment libRObj(string rObjName, string rObjTypeName, string safeBaseName,
                                                    string desc) {
                void exportFunc(string outPath) {
                    SaveRObject(rObjName, outPath, false);
                }

                return new RCodeArgumentsAssignment(rObjName,
                                                    "read.rds.file",
                                                    CodeGeneration.GenericExportArgument.CreateExportPromise(
                                                        rObjTypeName, $"{safeBaseName}.rds", exportFunc,
                                                        desc));
            }
        }

        private void initializeProjectSessionCodeLines() {
            // The lines carry PREANRCODETAG so the pre-analysis block is addressed by that tag.
            CodeBuilder.AddOrUpdateByTag(GenerateDefaultCodeLines(), PREANRCODETAG, false);
        }

        /// <summary>
        /// Requires _parentProject, which only FromRowEntry or SaveSession set. Returns at once if
        /// the session is already fully loaded.
        /// </summary>
        public void StartFullSessionFromDB() {
            if (_isFullyLoaded) {
                return;
            }
            InputFiles = new HashSet<string>();
            // LoadSession must run before the TempFile below is built. It sets TempFolder, and
            // toTempPath combines with it; with an empty TempFolder, Path.Combine("",
            // "sdata.RData") yields the relative path "sdata.RData".
            LoadSession();
            var query = $"SELECT expinfodata FROM geap_session_expdata WHERE session_id = {SessionID}";
            _geoData = _parentProject.Manager.DBGetValue<byte[]>(query).DeserializeContract<ExperimentData>();
            using (var fExchange = new TempFile(toTempPath(RFILENAME))) {
                query = $"SELECT rdata FROM geap_session_rdata WHERE session_id = {SessionID}";
                var rdataBytes = _parentProject.Manager.DBGetValue<byte[]>(query);
                File.WriteAllBytes(fExchange.FileName, rdataBytes);
                RCommands.LoadSession(fExchange.FileName);
                // The RData blob holds only the ExpressionSet and the platform matrix, so the
                // series matrix has to be rebuilt from the ExpressionSet right after loading.
                ReorganizeRMatrices();
            }

            // This runs after the R objects are loaded because GenerateDefaultCodeLines checks
            // HasExpressionSet and HasPlatformMatrix against the R environment. Those results are
            // then cached in their nullable fields.
            initializeProjectSessionCodeLines();
            _isFullyLoaded = true;
        }

        /// <summary>
        ///     Initialize a file path in the input local directory.
        /// </summary>
        /// <param name="subPath">SubFolder path.</param>
        public string ToInputDir(string subPath) {
            return Path.Combine(InputFolder, subPath);
        }

        /// <summary>
        ///     Initialize a file path in the quality files directory.
        /// </summary>
        /// <param name="subPath">SubFolder path.</param>
        public string ToQualityDir(string subPath) {
            return Path.Combine(QualityFolder, subPath);
        }

        /// <summary>
        ///     Initialize a file path in the results local directory.
        /// </summary>
        /// <param name="subPath">SubFolder path.</param>
        public string ToResultsDir(string subPath) {
            return Path.Combine(ResultsFolder, subPath);
        }

        /// <summary>
        ///   Removes all variables and resources associated with this session from R-Environment.
        /// </summary>
        public void UnloadSession() {

            // Unlike Dispose, this keeps the diff.exp. result objects (they are only unloaded),
            // the CodeBuilder and QualityResults, and leaves IsDisposed false. This lets
            // StartFullSessionFromDB bring the session back from the database.
            if (!_isFullyLoaded) {
                return;
            }

            foreach (var diffRes in _diffExpResults) {
                diffRes.Value.Unload();
            }

            Data?.ClearAll();
            Data = null;
            InputFiles?.Clear();
            InputLibFiles?.Clear();
            disposeLoadedInputFiles();
            _sessionEnv?.Dispose();
            UnloadLocalPackages();
            GarbageCollect(false);
            DeleteDirectory(TempFolder);
            _isFullyLoaded = false;
        }

        /// <summary>
        ///     Checks if the series selection files construct a single valid series.
        /// </summary>
        /// <param name="groups">The groups.</param>
        private static bool isSingleSeries(HashTree<string, InputFile> groups) {
            // True only for exactly one group holding at most one file whose type is Series.
            if (groups.Count == 1) {
                if (groups.Values.SelectMany(f => f).HasAtMost(1)) {
                    return groups.Values.SelectMany(f => f).First().InfoType ==
                           FileCheck.InfoType.Series;
                }
            }

            return false;
        }

        /// <summary>
        ///     Reorders a selection of files, considering their file dependencies.
        /// </summary>
        /// <param name="inputFiles">The selection of files.</param>
        private static List<InputFile> reorderInputFilesPerDependency(IEnumerable<InputFile> inputFiles) {
            // Files are ordered so that files required by another file come first, then files that
            // any dependency links to, then by type: Annotation, Platform, Series, Sample. For
            // example, a series file that requires a platform file causes the platform file to be
            // loaded before it. Only dependencies with a linked file count, and duplicates are
            // removed first.
            var selFileList = inputFiles.Distinct().ToList();
            var deps = new HashSet<FileDependency>(selFileList.SelectMany(f => f.SolvedDependencies)
                                                              .Where(dep => dep.HasLinkedFile));
            var depFiles = new HashSet<InputFile>(deps.Select(dep => dep.LinkedFile));
            var reqDepFiles = new HashSet<InputFile>(deps.Where(dep => dep.Required).Select(dep => dep.LinkedFile));
            return selFileList.OrderByPredicates(f => reqDepFiles.Contains(f), f => depFiles.Contains(f))
                              .ThenByParameters(f => f.InfoType, FileCheck.InfoType.Annotation,
                                                FileCheck.InfoType.Platform, FileCheck.InfoType.Series,
                                                FileCheck.InfoType.Sample)
                              .ToList();
        }

        /// <summary>
        /// Replaces the contents of LoadedInputFiles rather than adding to them.
        /// </summary>
        private void appendSelectedInputFiles(IEnumerable<InputFile> inputFiles) {
            LoadedInputFiles.Clear();
            foreach (var vf in inputFiles) {
                LoadedInputFiles.Add(vf);
            }
        }

        /// <summary>
        /// DataContractSerializer creates this object without running a constructor, field
        /// initializers or property initializers, so initialize() runs here to build the
        /// collections and R names before the stored members are assigned. Members missing from the
        /// stored data stay at their default (null or 0). This includes ones with initializers such
        /// as PlatformID or AnnotLoadMethod.
        /// </summary>
        [OnDeserializing]
        private void deserializing(StreamingContext context) {
            initialize();
        }

        private void disposeLoadedInputFiles() {
            if (LoadedInputFiles == null || LoadedInputFiles.Count == 0) {
                return;
            }

            // LoadedInputFiles is emptied before any file is disposed. The files are then disposed
            // one by one from the copied list.
            var pendingFiles = LoadedInputFiles.ToList();
            LoadedInputFiles.Clear();
            while (pendingFiles.FirstOrDefault() is { } file) {
                pendingFiles.RemoveAt(0);
                file.Dispose();
            }
        }

        private void initialize() {
            InputFiles = new HashSet<string>();
            InputLibFiles = new HashSet<LibFile>();
            LoadedInputFiles = new HashSet<InputFile>();
            AllCheckedInputFiles = new HashSet<InputFile>();
            LocalRPackagePaths = new OrderedDictionary<string, string>();
            _serialTreatInfo = new OrderedDictionary<string, string>();
            // "SESSION" followed by five generated characters. It names both the locked R
            // environment and the temp folder, and a new value is drawn every time initialize
            // runs.
            SessionLocalIdentifier = "SESSION" + GenerateRandomString(5);
            // These R variable names are the same for every session. LoadSession locks an R
            // environment by SessionLocalIdentifier before they are used.
            R_ESet_Name = "SeriesExpressionSet";
            R_SeriesMatrix_Name = "SeriesMatrix";
            R_PlatformMatrix_Name = "PlatformMatrix";
            R_RawObject_Name = "RawSet";
            R_AnnotDataObj_Name = "AnnotDataObject";
            _diffExpResults = new OrderedDictionary<long, DiffExpResultCollection>();
            _tableBuffer = new Dictionary<string, IFormattedTable>();
            CodeBuilder = new GeapCodeBuilder(RConsole);
            RawMetaInfo = new EnumDictionary();
            IsDisposed = false;
        }

        private void loadInputFiles(IEnumerable<InputFile> inputFiles, PageChangeEventArgs e, FileLoadPars pars) {
            // e.Cancel is cleared only when the loading window returns OK. The dialog result is
            // also kept in pars.LoadStatus for the callers that loop on it.
            e.Cancel = true;
            if (inputFiles.IsNullOrEmpty()) {
                return;
            }

            using (var loadInd = new LoadingWindow()) {
                var manager = MainWindow.FileTypeManager;
                loadInd.AddWork(args => {
                    pars.ProcessArgs = args;
                    // The files are reordered inside the work item so dependencies load before the
                    // files that need them, and LoadedInputFiles is replaced with that order
                    // before DoLoadFiles runs.
                    var orderedInputFiles = reorderInputFilesPerDependency(inputFiles);
                    appendSelectedInputFiles(orderedInputFiles);
                    // A failed load turns into Cancel, which leaves e.Cancel true.
                    if (!manager.DoLoadFiles(orderedInputFiles, pars)) {
                        return Cancel;
                    }

                    return OK;
                }, false, 100d);
                if ((pars.LoadStatus = loadInd.ShowDialog()) == OK) {
                    e.Cancel = false;
                }
            }
        }

        private void loadInputFilesMultiGroups(HashTree<string, InputFile> groups, PageChangeEventArgs e,
                                               FileLoadPars pars) {
            e.Cancel = true;
            var manager = MainWindow.FileTypeManager;
            using (var platSel = new PlatformSelectionDialog()) {
                platSel.AddGroups(groups);
                // Each pass resets LoadStatus to None, so only an Abort set during that pass shows
                // the platform selection dialog again. Any other status ends the loop; if the
                // files were not loaded, e.Cancel stays true.
                do {
                    if (platSel.ShowDialog() != OK) {
                        return;
                    }

                    pars.LoadStatus = None;
                    var selectedInputFiles = platSel.SelectedFiles.ToList();
                    appendSelectedInputFiles(selectedInputFiles);
                    // Treatment information from a previous selection is dropped before each
                    // attempt. Data must not be null here.
                    Data.TreatmentInfo.Clear();
                    if (manager.ShowLoadFilesDialog(selectedInputFiles, pars)) {
                        e.Cancel = false;
                        loadInputFiles(selectedInputFiles, e, pars);
                        break;
                    }
                } while (pars.LoadStatus == Abort);
            }
        }

        private void loadInputFilesSingleGroup(HashTree<string, InputFile> groups, PageChangeEventArgs e,
                                               FileLoadPars pars) {
            e.Cancel = true;
            var f = groups.Values.First().First();
            // A lone file that is not validated, or still has unsolved required dependencies, ends
            // the load here without any dialog, leaving e.Cancel true.
            var passAutoDependency = f.Validated && f.RequiredDependenciesSolved;
            if (!passAutoDependency) {
                return;
            }

            var manager = MainWindow.FileTypeManager;
            var inputFiles = groups.Values.First();
            appendSelectedInputFiles(inputFiles);
            if (manager.ShowLoadFilesDialog(inputFiles, pars)) {
                e.Cancel = false;
            }

            if (!e.Cancel) {
                loadInputFiles(inputFiles, e, pars);
            }
        }

        [OnSerialized]
        private void serialized(StreamingContext context) {
        }

        [OnSerializing]
        private void serializing(StreamingContext context) {
            // Stores the sample names and treatment info so SampleNames, SamplesCount and
            // TreatmentInfo still answer while Data is null after deserialization. Data must not
            // be null here.
            _serialSamples = Samples.Select(s => s.DisplayName).ToList();
            _serialTreatInfo = Data.TreatmentInfo;
            // Sessions built from samples without series info get a title from the distinct sample
            // titles, cut by LimitText(50, ...). For example, titles "Liver" and "Brain" give
            // "Liver, Brain". Otherwise the series title is used.
            if (Data.SeriesInfo.IsEmpty && PreAnalysisType == PreAnalysisType.BySamples) {
                SeriesTitle = Data.SamplesInfo.IsEmpty
                                  ? ""
                                  : string.Join(", ", Data.SamplesInfo.SearchDistinctEntries("!Sample_title",
                                                                                             StringComparison.OrdinalIgnoreCase))
                                          .LimitText(50, false, false);
            }
            else {
                SeriesTitle = Data.SeriesInfo.SearchInfo("!Series_title");
            }
        }

        /// <summary>
        ///     Initialize a file path in the root input directory.
        /// </summary>
        /// <param name="subPath">SubFolder path.</param>
        private string toTempPath(string subPath) {
            // A blank subPath returns the temp folder itself. Before LoadSession, TempFolder is
            // empty, so for example toTempPath("input") yields the relative path "input".
            if (string.IsNullOrWhiteSpace(subPath)) {
                return TempFolder;
            }

            return Path.Combine(TempFolder, subPath);
        }
    }
}
