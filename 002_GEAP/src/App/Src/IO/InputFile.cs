using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GEAP.StaticMethods.Locals.FileChecking;
using GEAP.Classes.Base.IO.DependencySystem;
using GEAP.Enums;
using GEAP.StaticMethods.Locals;
using GEAP.Classes.Base.Data;
using GEAP.Classes.Base.IO.SpecialChecks;
using GeapSDK.Language;

namespace GEAP.Classes.Base.IO
{
    // Representa um arquivo original, que está em conformidade com os formatos aceitos da GEO ou Bioconductor
    [Serializable]
    public class InputFile : IDisposable
    {
        #region Propriedades e variáveis locais

        // Alterações nas dependências e nos valores no Dicionário podem ser feitos por outros threads.
        // Para esta classe não é necessário lock, pois o atributo não é alterado depois de criado
        protected Dictionary<string, string> _attachedInfo;

        protected ValidationStatus _checkStatus;
        protected DependencyCollection _dependencies;

        protected FileExtension _extension;

        protected string _filePath;
        protected string _groupName;

        protected FileCheck.InfoType _infoType;

        protected HashSet<string> _probeIdListIds;
        protected HashSet<string> _probeIdListNames;

        protected FileCheck.DataSource _source;
        protected FileCheck _sourceCheck;

        protected string _typeID;
        protected string _typeName;

        protected bool _validated;
        protected Func<InputFile, ValidationStatus> _validationMethod;
        protected List<string> _warnings;

        // _attachedInfo, _probeIdListIds e _probeIdListNames podem começar a ser alterados em outros threads quando Dispose ocorrer
        // Use a propriedade IsDisposed para estas verificações, pois após o dispose todos estes atributos assumirão o valor null

        [NonSerialized]
        private bool _isDisposed = false;

        #endregion Propriedades e variáveis locais

        #region Construtores e Destrutores

        public InputFile(string filePath, string typeID, string typeName, FileCheck fileCheck) 
            : this(fileCheck.GeoInfoType, fileCheck.Source)
        {
            _filePath = Directories.AdjustPath(filePath, false);

            _typeID = typeID;
            _typeName = typeName;

            _sourceCheck = fileCheck;
        }

        public InputFile(string filePath, FileCheck fileCheck, FileCheckPars checkPars)
            : this(fileCheck)
        {
            _filePath = Directories.AdjustPath(filePath, false);
            CheckParameters = checkPars;
        }

        protected InputFile(FileCheck fileCheck)
            : this(fileCheck.GeoInfoType, fileCheck.Source)
        {
            _typeID = fileCheck.ID;
            _typeName = fileCheck.Name;
            _sourceCheck = fileCheck;
        }

        [field: NonSerialized]
        public event EventHandler Disposed = delegate { };

        #endregion Construtores e Destrutores

        #region Métodos de classe

        // Indica se toda a informação do arquivo original foi carregada
        public virtual bool HasFullContent => true;

        // Pasta onde os arquivos baixados da web são gravados
        public static string DefaultDownloadDirectory => Directories.ToTempDir("download");

        // Nome exibido do arquivo (as entradas da biblioteca exibem o nome da entrada)
        public virtual string DisplayName => Path.GetFileName(_filePath);

        // Nome do arquivo com que ele é exportado
        public virtual string BaseFileName => Path.GetFileName(_filePath);

        public string GetExtensionDisplayName() => _extension?.DisplayName ?? "";

        // Troca o caminho do arquivo, por exemplo quando um pacote é gerado a partir dele
        public void SetPath(string filePath, bool finalBackSlash)
        {
            _filePath = Directories.AdjustPath(filePath, finalBackSlash);
        }

        // Tipos de informação que o arquivo contém (um arquivo SOFT pode conter série, amostras e plataforma)
        public bool SupportsInfoType(FileCheck.InfoType infoType)
        {
            if (this is IMultiInfoMetaData multi)
                return multi.GetInfoTypes().Contains(infoType);
            return _infoType == infoType;
        }

        // Arquivo do topo da cadeia de dependências resolvidas (null se não há nenhuma)
        public InputFile GetTopDependencyFile()
        {
            // The visited set, seeded with this file, ends the walk on a cycle, including one that
            // leads back here. Returns the last file reached, or null when the first solved
            // dependency has no linked file.
            var visited = new HashSet<InputFile> { this };
            InputFile top = null;
            FileDependency dep = Dependencies.GetTopSolvedDependency();
            while (dep != null && dep.HasLinkedFile && visited.Add(dep.LinkedFile))
            {
                top = dep.LinkedFile;
                dep = top.Dependencies.GetTopSolvedDependency();
            }
            return top;
        }

        // Dependências resolvidas do tipo pedido cujos arquivos foram selecionados para carregamento
        public IEnumerable<FileDependency> FindSelectedDependencies(FileLoadPars loadPars, FileCheck.InfoType infoType, Func<FileDependency, bool> predicate)
        {
            var selected = loadPars.SelectedInputFiles;
            // The predicate runs last, only for dependencies already linked, of the right info
            // type and selected for loading.
            return SolvedDependencies.Where(d => d.HasLinkedFile && d.LinkedFile.SupportsInfoType(infoType)
                                                 && selected.Contains(d.LinkedFile) && predicate(d));
        }

        // Copia o arquivo (ou pasta) original para targetPath
        internal virtual void ExportFile(string targetPath)
        {
            if (Directory.Exists(_filePath))
                Directories.CopyDir(_filePath, targetPath);
            else
                File.Copy(_filePath, targetPath, true);
        }

        // Tenta identificar um código GEO provável por conta do nome do arquivo
        public static bool TryGetProbableGEOCode(string fileName, out string code)
        {
            code = "";

            if (string.IsNullOrEmpty(fileName))
                return false;

            // The extension is stripped first and only the first match is kept.
            // "GSE1234_series_matrix.txt" gives "GSE1234". IgnoreCase keeps the case found in the
            // name, so "gse12.txt" gives "gse12".
            System.Text.RegularExpressions.Match codeExp = System.Text.RegularExpressions.Regex.Match(Path.GetFileNameWithoutExtension(fileName), "(?<geo>(?:GSE|GSM|GPL)[0-9]+)", System.Text.RegularExpressions.RegexOptions.IgnoreCase);

            if (!codeExp.Success)
                return false;

            code = codeExp.Groups["geo"].Value;
            return true;
        }

        // Verifica um arquivo com os tipos de arquivo do programa e o junta ao seu grupo em groups
        public static bool CheckFile(string filePath, FileCheckPars checkPars, ref HashTree<string, InputFile> groups)
        {
            if (!MainWindow.FileTypeManager.CheckFile(filePath, checkPars, out InputFile file) || file == null)
                return false;
            groups.Append(file.GroupName, file);
            return true;
        }

        public static bool CheckGEOPlatformSupport(string platformFile, string code)
        {
            string key;
            // The prefix test is case-sensitive. GPL codes and lower-case codes return false.
            if (code.StartsWith("GSE"))
                key = "!Platform_series_id = ";
            else if (code.StartsWith("GSM"))
                key = "!Platform_sample_id = ";
            else
                return false;

            // Encontra a chave corrente e varre todos os valores atrelados a ela até a próxima chave
            return File.ReadLines(platformFile).SkipWhile(l => !l.StartsWith(key, StringComparison.Ordinal)).TakeWhile(currLine => currLine.StartsWith(key, StringComparison.Ordinal)).Any(l => l.EndsWith(code, StringComparison.Ordinal));
        }

        // Verifica se a dependência GEO passada para o método é correspondente ao que já existe no arquivo atual
        // O valor none indica que não há dependência do tipo
        public bool IsGEOAssociated(string code)
        {
            // Ensures Substring(0, 3) has room and that something follows the prefix.
            if (code.Length < 4)
                return false;

            string keySpec;
            switch (_infoType)
            {
                case FileCheck.InfoType.Platform:
                    keySpec = "Platform";
                    break;
                case FileCheck.InfoType.Series:
                    keySpec = "Series";
                    break;
                case FileCheck.InfoType.Sample:
                    keySpec = "Sample";
                    break;
                default:
                    return false;
            }

            string id;
            switch (code.Substring(0, 3))
            {
                case "GSE":
                    id = "series_id";
                    break;
                case "GPL":
                    id = "platform_id";
                    break;
                case "GSM":
                    id = "sample_id";
                    break;
                default:
                    return false;
            }

            // A Series file asked about "GPL570" looks up "!Series_platform_id". The value is
            // split on '\n' and must contain the code exactly, case included.
            string currKey = '!' + keySpec + '_' + id;
            return AttachedInfo.ContainsKey(currKey) && AttachedInfo[currKey].Split('\n').Contains(code);
        }

        // Método de entrada para execução dos métodos de validação
        public virtual bool Validate()
        {
            // Reset first, so every early return or exception leaves the file unvalidated.
            _validated = false;     // Início do processo
            // A path that is not a readable file is still accepted when it is an existing
            // directory.
            if (!File.Exists(_filePath) || !Directories.IsFileAvailable(_filePath, FileAccess.Read))
            {
                if (!Directory.Exists(_filePath))
                {
                    _checkStatus = ValidationStatus.Unhandled;
                    _warnings.Add(LanguageManaging.Eng($"Arquivo {Path.GetFileName(_filePath)} indisponível ou não encontrado!", $"File {Path.GetFileName(_filePath)} was not found or is not accessible!"));
                    return false;
                }
            }

            // An explicitly assigned method takes precedence over the file check's ValidateInput.
            // With neither, the status stays unchanged and false is returned.
            Func<InputFile, ValidationStatus> validationMethod = _validationMethod;
            if (validationMethod == null && _sourceCheck != null)
                validationMethod = _sourceCheck.ValidateInput;
            if (validationMethod != null)
                try
                {
                    _checkStatus = validationMethod(this);
                    _validated = _checkStatus == ValidationStatus.Validated;
                }
                catch (FileFormatException)
                {
                    // A format error only marks the status and returns false. Any other exception
                    // is recorded in Warnings and then rethrown.
                    _checkStatus = ValidationStatus.Misformatted;
                }
                catch (Exception e)
                {
                    _checkStatus = ValidationStatus.Unhandled;
                    _warnings.Add(e.Message);
                    throw e;
                }

            return _validated;
        }

        #endregion Métodos de classe

        #region Métodos internos

        /// <summary>
        /// Every collection starts non-null and every string empty, so members need no null checks
        /// until Dispose.
        /// </summary>
        protected InputFile(FileCheck.InfoType type, FileCheck.DataSource source)
        {
            _filePath = "";

            _typeID = "";
            _typeName = "";
            _groupName = "";

            _sourceCheck = null;
            _source = source;
            _infoType = type;

            _probeIdListNames = new HashSet<string>();
            _probeIdListIds = new HashSet<string>();

            _extension = null;
            _attachedInfo = new Dictionary<string, string>();
            _warnings = new List<string>();

            _dependencies = new DependencyCollection();
            _checkStatus = ValidationStatus.None;
            _validationMethod = null;
        }

        #endregion Métodos internos

        #region De interface

        /// <summary>
        /// After Dispose this throws ObjectDisposedException instead of returning null.
        /// </summary>
        public Dictionary<string, string> AttachedInfo => _attachedInfo ?? throw new ObjectDisposedException(ObjName);

        public ValidationStatus CheckStatus => _checkStatus;

        public DependencyCollection Dependencies => _dependencies ?? throw new ObjectDisposedException(ObjName);

        /// <summary>
        /// No dependencies counts as solved.
        /// </summary>
        public bool DependenciesSolved => Dependencies.Any() ? Dependencies.All(d => d.IsSolved) : true;

        public FileExtension Extension
        {
            get => _extension;
            set => _extension = value;
        }

        public string FilePath => _filePath;

        public string GroupName
        {
            get => _groupName;
            // Stored upper-case, so names differing only in case share one group in CheckFile.
            set => _groupName = value.ToUpperInvariant();
        }

        public bool HasAnySolvedDependency => _dependencies.Any(d => d.IsSolved);

        public FileCheck.InfoType InfoType
        {
            get => _infoType;
            set => _infoType = value;
        }

        public HashSet<string> ProbeIdListIds { get => _probeIdListIds ?? throw new ObjectDisposedException(ObjName); set => _probeIdListIds = value; }
        public HashSet<string> ProbeIdListNames { get => _probeIdListNames ?? throw new ObjectDisposedException(ObjName); set => _probeIdListNames = value; }

        /// <summary>
        /// No required dependencies counts as solved.
        /// </summary>
        public bool RequiredDependenciesSolved => Dependencies.Any(d => d.Required) ? Dependencies.Where(d => d.Required).All(d => d.IsSolved) : true;

        public IEnumerable<FileDependency> SolvedDependencies => Dependencies.GetSolvedDependencies();

        public FileCheckPars CheckParameters { get; }

        public bool IsLoaded { get; set; }

        public EnumDictionary MetaInfo { get; } = new EnumDictionary();

        internal GenericDataDictionary MetaData { get; } = new GenericDataDictionary();

        public FileCheck.DataSource Source
        {
            get => _source;
            set => _source = value;
        }

        public FileCheck SourceCheck => _sourceCheck;

        public string TypeID => _typeID;

        public string TypeName => _typeName;

        public bool Validated
        {
            get => _validated;
            set => _validated = value;
        }

        public Func<InputFile, ValidationStatus> ValidationMethod { set => _validationMethod = value; }

        public List<string> Warnings => _warnings;

        #region IDisposable com suporte

        public virtual void Dispose()
        {
            // Only the shared collections are nulled. Path, warnings and metadata stay readable
            // after disposal.
            _isDisposed = true;

            // Atributos genéricos
            _attachedInfo = null;
            _probeIdListIds = null;
            _probeIdListNames = null;
            _dependencies = null;

            // The event field is NonSerialized, so a deserialized instance has no empty delegate,
            // hence the null check. Each call raises the event again.
            Disposed?.Invoke(this, null);
        }

        public bool IsDisposed => _isDisposed;

        /// <summary>
        /// Used in ObjectDisposedException messages. A Series file at "a/GSE1.txt" gives
        /// "Series_GSE1.txt".
        /// </summary>
        private string ObjName => $"{_infoType}_{Path.GetFileName(_filePath)}";

        #endregion IDisposable com suporte
        #endregion De interface
    }
}
