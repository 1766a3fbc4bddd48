/*
 * A stored data format of a GEO entry, held in its parent's Formats. It reads its R object name
 * and probe names from a format row. On load it pushes its R object into the session's
 * expression-set or platform variable, depending on the entry type, and for series and samples it
 * first sets the session's series and platform IDs.
 */
using System;
using System.Collections.Generic;
using TrAnSys.Extensions.Data;
using TrAnSys.Extensions.Text;
using System.Linq;
using GEAP.IO;

namespace GEAP.Data.DB.LibEntries
{
    internal partial class FormatEntryFile : LibFile
    {
        private readonly ArrayEntryType _entryType;
        public long ArrayID { get; }
        protected override string IDColumnName => "format_id";
        public string FormatName { get; }
        public override string EntryName => FormatName;
        internal GeoEntryFile Parent { get; }

        /// <summary>
        /// The table depends on the owning array type, following ArrayEntryFile.GetDataTableName.
        /// </summary>
        public override string DataTableName => ArrayEntryFile.GetDataTableName(_entryType);

        public override void Delete()
        {
            // After removal, clearing a CurrentFormat that pointed here lets the parent fall back
            // to its first remaining format.
            Parent.Formats.Remove(EntryID);
            if (Parent.CurrentFormat == this)
                Parent.CurrentFormat = null;
            base.Delete();
        }

        public static FormatEntryFile FromEntryRow(GeoEntryFile parent, System.Data.SQLite.SQLiteDataReader reader)
        {
            var format = Convert.ToString(reader["format_name"]);
            var robjName = Convert.ToString(reader["robj_name"]);
            var formatId = Convert.ToInt64(reader["format_id"]);
            // probe_names is a serialized string array, turned into a set so duplicate names
            // collapse.
            var probeNames = new HashSet<string>(DataFormatManagement.DeserializeObject<string[]>((byte[])reader["probe_names"], true));

            return new FormatEntryFile(parent, format, formatId, parent.Library)
            {
                GroupName = parent.GroupName,
                ProbeIdListNames = probeNames,
                RObjectName = robjName
            };
        }

        public override void LoadContent(FileLoadPars loadPars)
        {
            base.LoadContent(loadPars);

            // The R merge runs only when the base load reports full content.
            if (HasFullContent)
            {
                switch (_entryType)
                {
                    case ArrayEntryType.Série:
                    case ArrayEntryType.Amostra:
                    case ArrayEntryType.TabelaCustomizada:
                        if (_entryType != ArrayEntryType.TabelaCustomizada)
                        {
                            // SeriesID is the first key of SeriesInfo. OrIfEmpty supplies the
                            // samples' "!Sample_series_id" as the alternative, and PlatformID
                            // follows the same pattern with the platform keys.
                            loadPars.Session.SeriesID = (loadPars.Session.Data.SeriesInfo.Keys.FirstOrDefault())
                                .OrIfEmpty(loadPars.Session.Data.SamplesInfo.SearchInfo("!Sample_series_id"));

                            loadPars.Session.PlatformID = loadPars.Session.Data.SeriesInfo.SearchInfo("!Series_platform_id")
                                .OrIfEmpty(loadPars.Session.Data.SamplesInfo.SearchInfo("!Sample_platform_id"));
                        }

                        // Custom tables skip the ID step and go straight to merging into the
                        // session's expression-set variable. Platforms merge into PlatfRName
                        // instead.
                        RCommands.RConsole.LongRunCommands($@"setOrMergeESets('{loadPars.ESetRName}', {RObjectName})");
                        break;

                    case ArrayEntryType.Plataforma:
                        RCommands.RConsole.LongRunCommands($@"setOrMerge('{loadPars.PlatfRName}', {RObjectName})");
                        break;
                }
            }
        }
    }
}
