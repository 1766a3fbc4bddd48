using GEAP.IO;
using GEAP.Transcriptome;
using System;
using System.Collections.Generic;
using System.Linq;
using TrAnSys.Extensions.Data.Collections;
using static GEAP.FileChecking.FileCheck;

namespace GEAP.FileChecking.Types
{
    /// <summary>
    /// Responsável por recuperar os métodos de verificação para arquivos de representação GenePix.
    /// </summary>
    static class GenePix
    {
        /// <summary>
        /// Recupera os vários métodos de verificação para checar arquivos GenePix.
        /// </summary>
        public static IEnumerable<FileCheck> GetChecks()
        {
            // GenePix files reuse the Agilent dialog and the Agilent loader. Only the validation
            // step is specific to GenePix.
            yield return new FileCheck("genepix_gpr", "GenePix Results", InfoType.Amostra, DataSource.Other)
            {
                ValidationMethod = genepixCheck,
                Extensions = FileExtension.Create("GPR", "gpr", 10),
                FileLoadDialog = Agilent.DialogAgilent, // <-- Usa tecnicamente o mesmo diálogo.
                FileLoadMethod = Agilent.LoadAgilentSamples, // <-- suporta mesmo método de carga.
            };
        }

        /// <summary>
        /// Efetua a verificação de arquivos pertencentes a amostras para microarrays na plataforma GenePix.
        /// </summary>
        /// <param name="inputFile">Arquivo de entrada recuperado por referência pelo método.</param>
        /// <returns>Validação de arquivo concluída, vazio, ou incorreto.</returns>
        private static ValidationStatus genepixCheck(InputFile inputFile)
        {
            // Número do cabeçalho.
            var streamLines = System.IO.File.ReadLines(inputFile.FilePath);
            // Each query on streamLines reads the file again from its start. Files shorter than 20
            // lines, or not starting with ATF, give None rather than Corrupt.
            if (!streamLines.HasAtLeast(20) || !streamLines.First().StartsWith("ATF"))
                return ValidationStatus.None;

            if (!int.TryParse(streamLines.Skip(1).First().Split('\t')[0], out int headLines))
                return ValidationStatus.Corrupt;

            // Verificação de arquivo.
            string[] fields = streamLines.Skip(2 + headLines).First().Split('\t').Select(c => c.Trim('"')).ToArray();

            // Obtém a coluna de ID.
            int idCol = Array.IndexOf(fields, "ID");
            // A file without an ID column is reported as Misformatted.
            if (idCol == -1)
                return ValidationStatus.Misformatted;

            // Checa até 100 linhas (ou menos deles, se restar menor quantidade de linhas, por alguma razão)
            foreach (var probeName in streamLines.Skip(3 + headLines).Take(100).Select(l => l.Split('\t')[idCol].Trim('"')))
                inputFile.ProbeIdListNames.Add(probeName);

            // Cria dependência de anotação para a plataforma em si.
            inputFile.Dependencies.Add(
                new FileDependency("GPL GenePix", false, InfoType.Plataforma)
                {
                    // Com nomes de probes iguais ao alvo.
                    DependencyType = DependencyType.ProbeNames,
                    RenameGroupOnSolve = RenameGroupOnSolve.TargetToSelf,
                    // Mas o método para recuperar o link é diferente
                    SourceURLGetMethod = () => {
                        // Tenta recuperar a URL do arquivo GPL.
                        GeoWeb.TryGetPlatformSupplURL(inputFile.FilePath, out string url);
                        // The lambda runs only when the dependency is resolved. It returns the out
                        // value even when TryGetPlatformSupplURL reports failure.
                        return url;
                    }                    
                });

            // Provê acesso a informações úteis desse método.
            inputFile.AttachedInfo["headLinesCount"] = $"{headLines}";
            inputFile.AttachedInfo["manufacturer"] = "genepix"; // usado no backend para determinar como vai proceder.
            inputFile.AttachedInfo["channelType"] = "single";

            return ValidationStatus.Validated;
        }
    }
}
