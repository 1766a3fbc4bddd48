/*
 * Serializable containers for a quality-check summary: an immutable row of index, title and
 * result, plus a list of such rows.
 */
using System;
using System.Collections.Generic;

namespace GEAP.Data.DB.Projects
{
    [Serializable]
    internal struct QualitySummaryRow
    {
        public QualitySummaryRow(int index, string title, string result)
        {
            Index = index;
            Title = title;
            Result = result;
        }

        public int Index { get; }
        public string Title { get; }
        public string Result { get; }

        /// <summary>
        /// The implicit conversion lets a row be assigned straight to an (int, string, string)
        /// tuple in the order Index, Title, Result.
        /// </summary>
        public static implicit operator (int, string, string)(QualitySummaryRow row)
        {
            return (row.Index, row.Title, row.Result);
        }
    }

    [Serializable]
    internal class QualityResults
    {
        public List<QualitySummaryRow> SummaryTable { get; }

        public QualityResults()
        {
            SummaryTable = new List<QualitySummaryRow>();
        }
    }
}
