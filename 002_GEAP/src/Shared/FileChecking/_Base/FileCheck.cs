using GEAP.IO;
using GEAP.Transcriptome;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace GEAP.FileChecking
{
    /// <summary>
    /// Define um método para checagem de tipo de arquivo.
    /// </summary>
    public class FileCheck
    {
        /// <summary>
        /// Restante das variáveis utilizadas em caso de especificação posterior.
        /// </summary>
        protected string _id, _name;
        protected InfoType _geoInfoType;
        protected DataSource _dataSource;

        protected HashSet<FileExtension> _extensions;
        protected System.Func<InputFile, ValidationStatus> _validationMethod;
        protected FileLoadHandler _fileLoadMethod, _fileLoadDialog;

        /// <summary>
        /// Tipo de informação do GEO que o arquivo carrega no programa.
        /// </summary>
        public enum InfoType
        {
            Série,
            Amostra,
            Anotação,
            Plataforma,
            Outros
        }

        /// <summary>
        /// Indica a partir de qual diretório o método de obtenção/leitura de tipo de arquivo
        /// opera/extrai as informações.
        /// </summary>
        public enum DataSource
        {
            GEO,
            Affymetrix,
            Agilent,
            Illumina,
            Other
        }

        /// <summary>
        /// Cria um novo objeto de verificação de arquivo, recebendo alguns
        /// parâmetros iniciais.
        /// </summary>
        public FileCheck(string id, string name, InfoType geoInfoType, DataSource dataSource) : this()
        {
            // The chained parameterless constructor creates the extension set first, so
            // _extensions is never null here.
            _id = id;
            _name = name;
            _geoInfoType = geoInfoType;
            _dataSource = dataSource;

            // Limpa métodos.
            _validationMethod = null;
            // The methods start as null. They are set through the initializer properties, as
            // GetChecks does.
            _fileLoadMethod = null;
            _fileLoadDialog = null;
        }

        /// <summary>
        /// Inicia um novo método sem parâmetros definidos (USE CAUTELA).
        /// </summary>
        protected FileCheck()
        {
            // This constructor leaves ID and Name null. Only the extension set is created.
            _extensions = new HashSet<FileExtension>();
        }

        /// <summary>
        /// Identificador único do método de verificação.
        /// </summary>
        public string ID { get { return _id; } }

        /// <summary>
        /// Nome do método de verificação.
        /// </summary>
        public string Name { get { return _name; } }

        /// <summary>
        /// Especifica de que nível esse método de verificação se origina.
        /// </summary>
        public InfoType GeoInfoType { get { return _geoInfoType; } }

        /// <summary>
        /// Especifica de que direitório/banco de dados esse método de verificação opera.
        /// </summary>
        public DataSource Source { get { return _dataSource; } }

        /// <summary>
        /// Especifica a extensão de arquivo dos arquivos de saída.
        /// </summary>
        public IEnumerable<FileExtension> Extensions
        {
            get { return _extensions; }
            // The value is copied into a new set. Later changes to the source do not reach this
            // object, duplicates collapse, and a null value throws ArgumentNullException.
            set { _extensions = new HashSet<FileExtension>(value); }
        }

        /// <summary>
        /// Especifica o método de validação dos arquivos.
        /// </summary>
        public System.Func<InputFile, ValidationStatus> ValidationMethod
        {
            // This is write-only. The value is read only by CreateInputFile, which hands it to the
            // InputFile.
            set { _validationMethod = value; }
        }

        /// <summary>
        /// Especifica o método de carregamento de arquivos no backend.
        /// </summary>
        public FileLoadHandler FileLoadMethod
        {
            set { _fileLoadMethod = value; }
        }

        /// <summary>
        /// Especifica o método de interação com o usuário para carga de arquivos no backend.
        /// </summary>
        public FileLoadHandler FileLoadDialog
        {
            set { _fileLoadDialog = value; }
        }

        /// <summary>
        /// Determina se uma extensão de arquivo pertence ao tipo de arquivo.
        /// </summary>
        public bool HasExtension(string ext) =>
            _extensions.Any(fe => fe == ext);

        /// <summary>
        /// Cria um arquivo de entrada a partir desse método de verificação.
        /// </summary>
        /// <param name="filePath">Caminho para o arquivo ou diretório.</param>
        /// <returns>Uma instância de identificação de arquivo.</returns>
        public virtual InputFile CreateInputFile(string filePath)
        {
            // A FileCheck without any extension cannot create input files.
            if (!_extensions.Any())
                throw new System.InvalidOperationException(
                    LanguageManaging.Eng(
                        "Tipo de arquivo '" + _name + "' não possui extensão.",
                        "File type '" + _name + "' has no extension.")
                    );

            FileExtension fex;

            // A directory path requires a DirectoryExtension in the set, or First throws
            // InvalidOperationException.
            if (Directories.IsDirectory(filePath))
                fex = _extensions.First(e => e is DirectoryExtension);
            else
            {
                // For data/file.gpr this gives gpr. When no extension matches, the first one in
                // the set is used.
                var currExt = Path.GetExtension(filePath).TrimStart('.');
                fex = _extensions.FirstOrDefault(ex => ex == currExt) ?? _extensions.First();
            }

            return new InputFile(filePath, _id, _name, this) { ValidationMethod = _validationMethod, Extension = fex };
        }

        /// <summary>
        /// Executa uma janela de diálogo para carga de determinado arquivo de entrada.
        /// </summary>
        /// <returns>Se foi possível carregar o arquivo ou não.</returns>
        public virtual bool ShowLoadDialog(IEnumerable<InputFile> inputFiles, FileLoadPars loadPars) =>
            _fileLoadDialog?.Invoke(inputFiles.ToArray(), loadPars) ?? true;

        /// <summary>
        /// Carrega os arquivos de entrada para o backend.
        /// </summary>
        /// <returns>Se o carregamento de arquivos foi realizado com sucesso.</returns>
        public virtual bool LoadFiles(IEnumerable<InputFile> inputFiles, FileLoadPars loadPars) =>
            _fileLoadMethod?.Invoke(inputFiles.ToArray(), loadPars) ?? true;
    }

}
