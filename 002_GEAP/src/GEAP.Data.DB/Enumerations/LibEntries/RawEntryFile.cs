/*
 * Represents a library entry for raw microarray data stored in the geap_raw_data table.
 * FromEntryRow builds an entry from a database row and unpacks its serialized info blob into group
 * name and probe lists. RenewObject first lets the base class rebuild, then adds download
 * dependencies chosen by DataType. LoadContent runs the base load and then binds the session's raw
 * R variable to the entry's stored R object.
 */
using System;
using System.Collections.Generic;
using GEAP.FileChecking;
using GEAP.IO;

namespace GEAP.Data.DB.LibEntries
{
    public class RawEntryFile : LibFile
    {
        public string Title { get; set; } = string.Empty;
        /// <summary>
        /// The entry is listed under its title rather than a generated code.
        /// </summary>
        public override string EntryName => Title;
        protected override string IDColumnName => "raw_id";
        public RawDataType DataType { get; }
        public string SeriesID { get; set; } = string.Empty;
        public string PlatformID { get; set; } = string.Empty;

        public override string DataTableName => "geap_raw_data";

        /// <summary>
        /// Raw entries are checked as series-level information, and they share the library's
        /// RawEntryLibCheck instead of owning a checker.
        /// </summary>
        public RawEntryFile(long rawId, RawDataType dataType, Library library) : base(rawId, library, FileCheck.InfoType.Série)
        {
            DataType = dataType;
            _sourceCheck = library.RawEntryLibCheck;
        }

        public override void Delete()
        {
            // The entry is removed from the library's in-memory RawEntries index before the base
            // deletion runs.
            Library.RawEntries.Remove(EntryID);
            base.Delete();
        }

        public static RawEntryFile FromEntryRow(Library library, System.Data.SQLite.SQLiteDataReader reader)
        {
            var rawType = (RawDataType) Convert.ToInt32(reader["raw_type"]);
            var rawId = Convert.ToInt64(reader["raw_id"]);
            var title = Convert.ToString(reader["title"]);
            var robjName = Convert.ToString(reader["robj_name"]);
            var platformID = Convert.ToString(reader["platform_id"]);
            var seriesID = Convert.ToString(reader["series_id"]);
            // Group name and probe ID/name lists are not separate columns: they come out of the
            // serialized info_data blob.
            var infoData = Library.SerializableInfo.Deserialize((byte[])reader["info_data"]);

            return new RawEntryFile(rawId, rawType, library)
            {
                Title = title,
                GroupName = infoData.GroupName,
                RObjectName = robjName,
                ProbeIdListIds = infoData.ProbeIDs,
                ProbeIdListNames = infoData.ProbeNames,
                PlatformID = platformID,
                SeriesID = seriesID
            };
        }

        public override void RenewObject()
        {
            base.RenewObject();
            // Dependencies are added only after base.RenewObject, so they go onto the object the
            // base produced.
            renewDependencies();
        }

        public override void LoadContent(FileLoadPars loadPars)
        {
            base.LoadContent(loadPars);
            // Sends an R assignment of the form "<RawRName> = <RObjectName>", which gives the
            // stored object the name the session expects.
            RCommands.RConsole.LongRunCommands(loadPars.RawRName + " = " + RObjectName);
        }

        private void renewDependencies()
        {
            switch (DataType)
            {
                // The annotation dependency is keyed by GroupName. Its URL is built lazily with
                // the lowercase group name. The platform dependency is added only when PlatformID
                // is not blank.
                case RawDataType.AffyBatch:
                    Dependencies.Add(new FileDependency(GroupName, true, FileCheck.InfoType.Anotação)
                    {
                        DependencyType = DependencyType.GroupName,
                        SourceURLGetMethod = () => GeoWeb.GetBiocAnnotPackageLink(GroupName.ToLowerInvariant())
                    });
                    if (!string.IsNullOrWhiteSpace(PlatformID))
                        Dependencies.Add(new FileDependency(PlatformID, false, FileCheck.InfoType.Plataforma)
                        {
                            DependencyType = DependencyType.GeoHeaderInfo,
                            SourceURLGetMethod = () => GeoWeb.GetHttpLinkFromID(PlatformID.ToUpperInvariant(), true)
                        });
                    break;
                case RawDataType.ExpressionSetIllumina:
                    // The series header dependency is added only when SeriesID yields a probable
                    // GEO code, and its URL is computed right away.
                    if (InputFile.TryGetProbableGEOCode(SeriesID, out var seriesCode))
                    {
                        Dependencies.Add(new FileDependency(seriesCode, false, InfoType)
                        {
                            DependencyType = DependencyType.GeoHeaderInfo,
                            SourceURL = GeoWeb.GetHttpLinkFromID(seriesCode, false)
                        });
                    }
                    // This probe-names dependency is added whether or not a series code was found,
                    // and it uses whatever seriesCode holds.
                    Dependencies.Add(new FileDependency(seriesCode, false, FileCheck.InfoType.Anotação)
                    {
                        DependencyType = DependencyType.ProbeNames,
                        SourceURLGetMethod = () =>
                        {
                            // The supplementary-file URL is looked up from PlatformID only when
                            // the dependency asks for it, and whatever sourceURL holds is
                            // returned.
                            GeoWeb.TryGetPlatformSupplURL(PlatformID, out var sourceURL);
                            return sourceURL;
                        }
                    });
                    break;
            }
        }
    }
}
