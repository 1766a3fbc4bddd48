using System;
using GEAP.Classes.Locals.InputFileInfos;
using GEAP.StaticMethods.Locals.FileChecking;

namespace GEAP.Classes.Base.IO
{
    public class FileDependency
    {
        protected InputFile _linkedFile;
        
        private string     _sourceURL;
        private Func<string> _sourceURLGetMethod;
        
        /// <summary>
        /// -1 marks an unknown size.
        /// </summary>
        public long FileSize { get; set; } = -1;
        
        public FileDependency(string groupName, bool required, FileCheck.InfoType type)
        {
            // Group names are stored upper-cased, so comparisons ignore case; a null name throws.
            GroupName = groupName.ToUpperInvariant();
            Required  = required;
            InfoType  = type;
            
            _linkedFile = null;
            _sourceURL  = string.Empty;
            _sourceURLGetMethod = null;
            // New dependencies default to matching by group name.
            DependencyType = DependencyType.GroupName;
        }

        public DependencyType DependencyType { get; set; }
        public string                GroupName      { get; }
        public FileCheck.InfoType    InfoType       { get; }
        public virtual InputFile     LinkedFile     { get => _linkedFile; set => _linkedFile = value; }
        public RenameGroupOnSolve RenameGroupOnSolve { get; set; }
        public bool                  Required       { get; }
        public virtual bool          Solved         => LinkedFile?.Validated ?? false;
        public string             SourceURL
        {
            // The first non-empty result is cached; a null result becomes "" and the getter method
            // is tried again on the next read.
            get => _sourceURL = !string.IsNullOrEmpty(_sourceURL) ?
                                _sourceURL :
                                (_sourceURLGetMethod?.Invoke() ?? "");
            set => _sourceURL = value;
        }
        /// <summary>
        /// Write-only; the getter method is used only while SourceURL is empty.
        /// </summary>
        public Func<string> SourceURLGetMethod { set => _sourceURLGetMethod = value; }
    }
    // Indica o tipo de dependência entre os arquivos de input
    [Flags]
    public enum DependencyType
    {
        // Não está indicando uma dependência (não deve ocorrer)
        Undefined        = 0x00000000,
        
        // Indica uma dependência por GroupName (via GDS)
        // Verificado na inicialização do script
        // Utilizado o campo 'groupName' dentro de FileDependency
        GroupName        = 0x00000001,
        
        // Indica que o dependente possui uma dependência quanto à presença dos nomes de sonda indicados
        // O arquivo de dependência pode ser um GEO, ou qualquer tabela com os nomes de sonda (DataFrame via R)
        // Utilizado os dados das anotações do tipo NameDependency para comparação de alvos
        ProbeNames       = 0x00000002,
        
        // A mesma verificação de ProbeNames, contudo, apenas as linhas com sondas não pontuadas iniciadas por "A_"
        // São utilizadas como chave de verificação
        // Utilizado os dados das anotações do tipo NameDependency para comparação de alvos
        ProbeArrayIDs    = 0x00000004,
        
        // Indica uma dependência quanto à matriz de expressão do arquivo de dependência
        // A dependência do arquivo de dependência vem de uma tabela de dados (DataFrame via R) ou dentro do GEO
        // Utilizado os dados das anotações do tipo RawDataDependency para comparação de alvos com o GEO
        GeoHeaderInfo    = 0x00000008,
        
        // Indica uma dependência do arquivo de valores (normalmente GEO) de que o arquivo de annotação esteja presente,
        //     e demarcado com o ID do arquivo
        GeoAssociation     = 0x00000010,
        
        // Indica uma dependência por pacote do R
        // Verificado na inicialização do script
        RPackage = 0x00000020,
    }
    // Indica a forma de renomeação dentro do InputFilesManager.
    // Utilizado para anotações "0.3"
    public enum RenameGroupOnSolve
    {
        /// <summary>
        /// DoNothing is the zero value, so a dependency whose RenameGroupOnSolve is never set does
        /// nothing.
        /// </summary>
        DoNothing,
        TargetToSelf,
        SelfToTarget
    }
}
