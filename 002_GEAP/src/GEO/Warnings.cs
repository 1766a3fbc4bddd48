using GEAP.InternalOptions;
using GeapSDK.Classes.Internal;
using GeapSDK.Language;
using System.Linq;

namespace GEAP.StaticMethods.Locals.Biobase {
    public static class Warnings {
        /*
         * This class is filled with Warnings that can be triggered in a variety of entries for Bioconductor interaction.
         * Usually, these warnings require user interaction, so that they are at the interface level, but they maybe be in a lower level given correct users
         * Important to note that reference to BioBase interaction is note desirable as it is liable to cause a re-structuring of the class as soon as it covers more sources
         * */
        public static void NoData() {
            // Shown when the file fetched from the server is empty, corrupt or missing.
            LocalMethods.ShowGenericWarning(
                LanguageManaging.Eng("O arquivo de informação proveniente do servidor não conteve nenhuma informação, está corrompido ou não existe.",
                                     "The provided file in the server has no data."),
                LanguageManaging.Eng("Sem dados existentes", "File has no data"));
        }

        /// <summary>
        /// Called when the type of the resulting object (e.g. SOFT file) contains an experiment type that is not supported reading.
        /// </summary>
        public static void NotSupportExp() {
            // The supported experiment list is appended after the language choice, with entries
            // joined by a newline and a dash.
            LocalMethods.ShowGenericWarning(
                LanguageManaging.Eng("O tipo de experimento deste conjunto de dados não é suportado.\nSe estiver certo quanto ao formato ser legível ao GEAP, considere desmarcar a opção 'Restringir obtenção de dados...' no menu Configurações Avançadas.\nAté esta versão, são suportados apenas dados do tipo:\n- ",
                    "The experiment type provided in this dataset is not supported by the current GEAP version.\nIf you are sure about the format being readable in GEAP, consider unchecking the 'Restrict array downloads' in Advanced Options menu.\nCurrently, the following experiment types are supported:\n") + string.Join("\n- ", AllowedAssays.AllowedExperiments), "Tipo de experimento não suportado");
        }
        /// <summary>
        /// Called when a series/dataset has less than the minimum of 2 samples to run the current methodology.
        /// </summary>
        public static void SingleSample() {
            // Two samples is the minimum stated to the user.
            LocalMethods.ShowGenericWarning(LanguageManaging.Eng("Este conjunto de dados em série não possui o número mínimo de amostras (2) para realizar qualquer análise neste aplicativo.", "The requested series do not contain two or more samples to make a microarray analysis possible."),
                LanguageManaging.Eng("Sem amostras suficientes", "Insufficient samples"));
        }
    }
}
