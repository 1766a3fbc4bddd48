/*
 * Represents a raw-data library entry, keyed by raw_id and named by its title. FromEntryRow builds
 * it from a row: the raw_type text selects the RawDataType, and the serialized info_data supplies
 * the group name, probe IDs and names, and meta parameters. RenewObject rebuilds type-specific
 * dependencies after the base renewal. LoadContent loads any required R packages, copies meta info
 * into the session and assigns the stored R object to the session's raw variable.
 */
using GeapCommon.Extensions;
using GEAP.Classes.Base.IO;
using GEAP.Classes.Base.IO.DependencySystem;
using GEAP.RMachinery;
using GEAP.StaticMethods.Extensions;
using GEAP.StaticMethods.Locals.FileChecking.Suppliers;
using GeapSDK.Language;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using GEAP.Classes.Base.Data.DB;

namespace GEAP.Classes.Base.Data.DB.Entries.Library
{
    public class RawEntryFile : LibFile
    {
        public override string EntryName => this.Title;

        protected override string IDColumnName { get; } = "raw_id";
        public string Title { get; set; } = string.Empty;
        public string SeriesID { get; set; } = string.Empty;
        public string PlatformID { get; set; } = string.Empty;

        /// <summary>
        /// The type of file signature used to read this data locally.
        /// </summary>
        public RawDataType DataType { get; }

        /// <summary>
        /// The data-base table name where some data is stored, if available.
        /// </summary>
        public override string DataTableName => "geap_raw_data";

        public RawEntryFile(long rawId, RawDataType dataType, Data.DB.Library library)
            : base(rawId, library, library.RawEntryLibCheck)
        {
            DataType = dataType;
            _sourceCheck = library.RawEntryLibCheck;
        }

        /// <summary>
        /// Delete this entry from the data library. This operation cannot occur if
        /// an LibFile instance that has active content is being manipulated (<see cref="LibFile.HasContent"/>).
        /// </summary>
        public override void Delete()
        {
            // The entry leaves the library's raw map before the base deletion runs.
            this.Library.RawEntries.Remove(this.EntryID);
            base.Delete();
        }

        public static RawEntryFile FromEntryRow(GEAP.Classes.Base.Data.DB.Library library, SQLiteDataReader reader)
        {
            // Unrecognized raw_type text falls back to Unknown instead of failing. Unknown matches
            // no case in renewDependencies, so such entries get no type-specific dependencies.
            if (!Convert.ToString(reader["raw_type"]).TryGetEnumFromString(out RawDataType rawDataType))
            {
                rawDataType = RawDataType.Unknown;
            }
            long rawID = Convert.ToInt64(reader["raw_id"]);
            string title = Convert.ToString(reader["title"]);
            string robjName = Convert.ToString(reader["robj_name"]);
            string platformRef = Convert.ToString(reader["platform_id"]);
            string seriesRef = Convert.ToString(reader["series_id"]);
            // info_data must hold a byte blob, since it is cast to byte[] before being
            // deserialized.
            var info = GEAP.Classes.Base.Data.DB.Library.SerializableInfo.Deserialize((byte[])reader["info_data"]);

            var file = new RawEntryFile(rawID, rawDataType, library)
            {
                Title = title,
                GroupName = info.GroupName,
                RObjectName = robjName,
                ProbeIdListIds = info.ProbeIDs,
                ProbeIdListNames = info.ProbeNames,
                PlatformID = platformRef,
                SeriesID = seriesRef
            };
            // Meta parameters are copied into the new file's MetaInfo after construction rather
            // than set in the initializer.
            info.AttachedMetaPars.CopyTo(file.MetaInfo);

            return file;
        }

        // renew dependencies
        public override void RenewObject()
        {
            base.RenewObject();
            this.renewDependencies();
        }

        public override void LoadContent(FileLoadPars loadPars) 
        {
            // Packages declared by a RequiredRPackagesAttribute on the DataType value are loaded
            // in R only when AddRequiredPackages returns true. ProcessArgs must be an
            // RProcessToken for the cast to succeed.
            if (EnumHelpers.TryGetEnumAttribute<RawDataType, RequiredRPackagesAttribute>(this.DataType, out var info) && loadPars.CodeBuilder.AddRequiredPackages(info.Packages))
            {
                RCommands.LoadRequiredPackages((REnvironment.RProcessToken)loadPars.ProcessArgs, info.Packages.ToArray());
            }
            loadPars.UpdateProgress(LanguageManaging.Eng("Carregando dados brutos da biblioteca", "Loading raw data from library"));

            base.LoadContent(loadPars);
            // With no session, the meta info is simply not copied.
            var sessionRawInfo = loadPars.Session?.RawMetaInfo;
            if (sessionRawInfo != null)
            {
                this.MetaInfo.CopyTo(sessionRawInfo);
            }
            // The assignment runs inside the LockAutoAppend scope, which the using block releases
            // even if the assignment throws.
            using (loadPars.CodeBuilder.LockAutoAppend())
            {
                RCommands.AssignVariable(loadPars.RawRName, this.RObjectName);
            }
        }

        private void renewDependencies()
        {
            switch (this.DataType)
            {
                case RawDataType.AffyBatch:
                    // AffyBatch keeps the first two CEL dependencies, and adds a GEO platform
                    // dependency only when PlatformID is not blank.
                    Affymetrix.CreateRawCelDependencies(this, GroupName, out var dep1, out var dep2, out var _);
                    Dependencies.Add(dep1);
                    Dependencies.Add(dep2);
                    if (!string.IsNullOrWhiteSpace(PlatformID))
                    {
                        Dependencies.Add(
                            GeoIdentifierDependency.FromGeoID(PlatformID, this.CheckParameters, false)
                        );
                    }
                    break;
                case RawDataType.FeatureSet:
                    // FeatureSet keeps just the third output, the R package dependency.
                    Affymetrix.CreateRawCelDependencies(this, GroupName, out _, out _, out RPackageNameDependency cdfDepend);
                    Dependencies.Add(cdfDepend);
                    break;
                case RawDataType.RGList:
                case RawDataType.EListRaw:
                case RawDataType.ExpressionSetIllumina:
                    // These three types share the series lookup; only ExpressionSetIllumina also
                    // gets the platform supplementary probe-name dependency.
                    if (this.DataType == RawDataType.ExpressionSetIllumina)
                    {
                        Illumina.AddPlatformSupplDependency(this, ProbeDependencyType.ProbeName);
                    }
                    // A GEO dependency is added only when a probable series code can be extracted
                    // from SeriesID.
                    if (InputFile.TryGetProbableGEOCode(SeriesID, out string gse))
                    {
                        Dependencies.Add(
                            GeoIdentifierDependency.FromGeoID(gse, CheckParameters, false)
                        );
                    }
                    break;
            }
        }
    }
}
