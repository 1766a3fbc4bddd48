/*
 * Declares array entry kinds, numbered from zero in declared order.
 */
using GEAP.Data.DB.Tables;

namespace GEAP.Data.DB.LibEntries
{
    public enum ArrayEntryType
    {
        Desconhecido,
        Série,
        Amostra,
        Plataforma,
        TabelaCustomizada
    }
}
