/*
 * Extension methods that convert between ArrayEntryType, GEO code strings such as "GSE123", and
 * FileCheck.InfoType.
 */
using GEAP.FileChecking;

namespace GEAP.Data.DB.LibEntries
{
    public static class ArrayEntryHelper
    {
        /// <summary>
        /// An unknown type has no prefix, so (Desconhecido, 5) yields just "5".
        /// </summary>
        public static string EntryTypeToCode(this ArrayEntryType type, int code)
        {
            string prefix = "";
            switch (type)
            {
                case ArrayEntryType.Série:
                    prefix = "GSE";
                    break;
                case ArrayEntryType.Amostra:
                    prefix = "GSM";
                    break;
                case ArrayEntryType.Plataforma:
                    prefix = "GPL";
                    break;
                case ArrayEntryType.TabelaCustomizada:
                    prefix = "GCT";
                    break;
            }
            return $"{prefix}{code}";
        }

        /// <summary>
        /// A custom table maps to Série with isCustom set to true. This flag is the only thing that
        /// lets the reverse TranslateInfo tell it apart from a real series.
        /// </summary>
        public static FileCheck.InfoType TranslateInfo(this ArrayEntryType type, out bool isCustom)
        {
            isCustom = false;

            switch (type)
            {
                case ArrayEntryType.Série:
                    return FileCheck.InfoType.Série;
                case ArrayEntryType.Amostra:
                    return FileCheck.InfoType.Amostra;
                case ArrayEntryType.Plataforma:
                    return FileCheck.InfoType.Plataforma;
                case ArrayEntryType.TabelaCustomizada:
                    isCustom = true;
                    return FileCheck.InfoType.Série;
                case ArrayEntryType.Desconhecido:
                default:
                    return FileCheck.InfoType.Outros;
            }
        }

        public static ArrayEntryType TranslateInfo(this FileCheck.InfoType type, bool isCustom = false)
        {
            // isCustom overrides type completely, so (Plataforma, true) still returns
            // TabelaCustomizada.
            if (isCustom) return ArrayEntryType.TabelaCustomizada;

            switch (type)
            {
                case FileCheck.InfoType.Série:
                    return ArrayEntryType.Série;
                case FileCheck.InfoType.Amostra:
                    return ArrayEntryType.Amostra;
                case FileCheck.InfoType.Plataforma:
                    return ArrayEntryType.Plataforma;
                case FileCheck.InfoType.Outros:
                default:
                    return ArrayEntryType.Desconhecido;
            }
        }
    }
}
