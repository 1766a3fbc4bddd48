/*
 * Checks that a classified file is a complete GEO series before analysis, throwing a
 * FormatException with a Portuguese message and an "exTitle" entry in Data for the first condition
 * that fails.
 */
using System;
using TrAnSys.Extenders;

namespace GEAP
{
    static class UseCases
    {
        /// <summary>
        /// The order of the tests decides which message the user sees: a missing result, then a
        /// non-series category, then a type other than GSEMATRIX or SOFT, then a SOFT file whose
        /// "ammount" is not "full", and finally a file that failed validation.
        /// </summary>
        public static void CheckGSEMatrix(LoadingWindow.ProcessArgs args, FileTypeIntegrity fti)
        {
            if (fti == null)
                throw new System.FormatException($"Este não é um arquivo válido. {"Verifique se o arquivo não foi obtido corretamente ou está corrompido."}") { Data = { ["exTitle"] = "Arquivo inválido" } };

                    if (fti.GeoType != GeoType.Series)
                        throw new System.FormatException($"Este não é um arquivo de série, mas de {ArrayFileTypes.Translate(fti.GeoType).ToLower()}.") { Data = { ["exTitle"] = "Arquivo incorreto" } };

                        if ((!fti.TypeName.Equals(ArrayFileTypes.GSEMATRIX)) && (!fti.TypeName.Equals(ArrayFileTypes.SOFT)))
                        throw new System.FormatException($"Este não é um arquivo de série GSE.\nTrata-se de um arquivo do tipo \"{fti.TypeName}\".") { Data = { ["exTitle"] = "Arquivo incorreto" } };

                            if (fti.TypeName.Equals(ArrayFileTypes.SOFT) && (!fti.AdditionalInfo["ammount"].Equals("full")))
                            throw new System.FormatException($"Este arquivo SOFT possui informações do GSE, mas não possui uma tabela de dados com seus valores de expressão.\nPara qualquer análise, é necessário o GSE completo.") { Data = { ["exTitle"] = "Arquivo incompleto" } };

                                if (!fti.Validated)
                                throw new System.FormatException($"O presente arquivo de série GSE {"não cumpriu o teste de validação."}\n{"Verifique se o arquivo não foi obtido corretamente ou está corrompido."}") { Data = { ["exTitle"] = "Arquivo inválido" } };
        }

        public static bool CheckSeriesWeb(GeoData geoData, string seriesID)
        {
            return false;
        }
    }
}
