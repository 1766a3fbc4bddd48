using GEAP.IO;
using TrAnSys.Extensions.Math;

namespace GEAP.FileChecking
{
    public class FileCheckingArgs : System.EventArgs
    {
        /// <summary>
        /// Arquivo de entrada modelo forte que está sendo utilizado.
        /// </summary>
        public InputFile InputFile { get; }

        /// <summary>
        /// Especifica se o arquivo de entrada é um diretório (evita uso de casting).
        /// </summary>
        public bool IsDirectory
        {
            get
            {
                // This needs a non-null InputFile. Otherwise the property throws.
                return InputFile.Extension is DirectoryExtension;
            }
        }

        /// <summary>
        /// Progresso ao decorrer da tarefa como porcentagem [0, 100] do chamador.
        /// </summary>
        public double ProgressPercentage { get; }

        /// <summary>
        /// Argumentos da verificação de arquivos.
        /// </summary>
        public FileCheckingArgs(InputFile inputFile, double progRatio)
        {
            this.InputFile = inputFile;
            // The ratio is clamped to [0, 1] and then scaled: 0.35 gives 35, 1.7 gives 100, and
            // -0.2 gives 0.
            this.ProgressPercentage = MathHelper.Clamp(progRatio, 0, 1) * 100;
        }
    }    
}
