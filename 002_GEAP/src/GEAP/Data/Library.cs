/*
 * Keeps a SQLite library file of microarray entries, and an in-memory copy of them. Platform,
 * series, sample and custom-table arrays are stored with their formats and saved R objects, along
 * with raw data sets and annotations. An instance comes only from CreateNew, which builds the
 * tables, or FromFile, which loads the array, raw and annotation rows into three dictionaries
 * keyed by row id. SaveFromRToDB is the write path: it follows the dialog flags in a fixed order
 * (platform, series, samples, raw, annotation). Each step pulls R objects and metadata from the
 * session, writes rows through DBInsOrReplace and mirrors them in the dictionaries. Parent links
 * are built only to entries already in memory, so the platform must be saved before its series and
 * samples. SerializableInfo packs metadata and probe lists into the info_data blobs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using GEAP.Data.DB;
using GEAP.Data.DB.LibEntries;
using GEAP.Dialogs.Library;
using GEAP.FileChecking;
using GEAP.MainApp;
using GEAP.Transcriptome;
using ZenlaTra;
using TrAnSys.Extensions.Data;
using TrAnSys.Extensions.Text;

namespace GEAP.Data
{
    /// <summary>
    /// Library schema and store built over DataManagerBase; the attributes on each table-name
    /// constant declare its columns and constraints, and every table named inside another table's
    /// SetConstraint has a lower Order value.
    /// </summary>
    public class Library: DataManagerBase
    {
        #region Members
        
        /// <summary>
        /// One row per platform, series, sample or custom table. geo_type holds the entry type as
        /// an integer and geo_id the numeric part of the accession, so GPL570 becomes 570. The
        /// geo_type, geo_id pair is the key that getGEOEntry and the InsertOrReplaceParameter
        /// lookups use to find an existing row.
        /// </summary>
        [Order(27)]
        [SetColumns("array_id INTEGER", "title TEXT", "geo_type INT2", "geo_id INT", "date_sub TEXT", "date_up TEXT",
            "organism TEXT", "compl_info TEXT", "description TEXT", "info_data BLOB", 
            UseRowID = true )]
        [SetConstraint("array_id")]
        [SetConstraint("geo_type, geo_id", true)]
        public const string TB_ARRAYS = "geap_arrays";

        /// <summary>
        /// Parent-child links between array rows; addToArrayEntries writes top_id as the parent and
        /// bottom_id as the child with INSERT OR IGNORE, so a repeated link adds nothing.
        /// </summary>
        [Order(33)]
        [SetColumns("top_id INTEGER", "bottom_id INTEGER")]
        [SetConstraint("top_id, bottom_id")]
        [SetConstraint("top_id", TB_ARRAYS, "array_id")]
        [SetConstraint("bottom_id", TB_ARRAYS, "array_id")]
        public const string TB_ARRAY_ASSOC = "geap_array_assoc";

        /// <summary>
        /// One row per array and format name, found by that pair when re-saved. robj_name is the
        /// name built by getPureRObjName, and probe_names is a serialized string array of the first
        /// row names.
        /// </summary>
        [Order(40)]
        [SetColumns("format_id INTEGER", "array_id INT", "format_name TEXT", "robj_name TEXT", "probe_names blob", 
            UseRowID = true)]
        [SetConstraint("format_id")]
        [SetConstraint("array_id", TB_ARRAYS)]
        public const string TB_FORMATS = "geap_formats";

        /// <summary>
        /// Saved R object bytes of platform data, one row per format_id; saveMatrixFormatData
        /// chooses this table or the two below through ArrayEntryFile.GetDataTableName.
        /// </summary>
        [Order(46)]
        [SetColumns("format_id INTEGER", "data BLOB",
            UseRowID = true)]
        [SetConstraint("format_id")]
        [SetConstraint("format_id", TB_FORMATS)]
        public const string TB_PLATFORMS = "geap_platform_data";

        /// <summary>
        /// Saved R object bytes of sample data, keyed by format_id like the platform table.
        /// </summary>
        [Order(52)]
        [SetColumns("format_id INTEGER", "data BLOB",
            UseRowID = true)]
        [SetConstraint("format_id")]
        [SetConstraint("format_id", TB_FORMATS)]
        public const string TB_SAMPLES = "geap_sample_data";

        /// <summary>
        /// Saved R object bytes of series data, keyed by format_id like the platform table.
        /// </summary>
        [Order(58)]
        [SetColumns("format_id INTEGER", "data BLOB",
            UseRowID = true)]
        [SetConstraint("format_id")]
        [SetConstraint("format_id", TB_FORMATS)]
        public const string TB_SERIES = "geap_series_data";

        /// <summary>
        /// Custom-table data keyed directly by array_id with no format row between; the R object
        /// name is kept here instead of in the formats table.
        /// </summary>
        [Order(64)]
        [SetColumns("array_id INTEGER", "robj_name TEXT", "data BLOB",
            UseRowID = true)]
        [SetConstraint("array_id")]
        [SetConstraint("array_id", TB_ARRAYS)]
        public const string TB_CUSTOM_TABLES = "geap_gct_data";

        /// <summary>
        /// Raw data set headers; title is unique and is the key saveRawData uses to replace an
        /// existing row, while series_id and platform_id are only filled when the session has them.
        /// </summary>
        [Order(70)]
        [SetColumns("raw_id INTEGER", "title TEXT UNIQUE", "raw_type INT2", "robj_name TEXT", "series_id TEXT NULL", "platform_id TEXT NULL", "info_data BLOB", 
            UseRowID = true)]
        [SetConstraint("raw_id")]
        public const string TB_RAW_INFO = "geap_raw_info";

        /// <summary>
        /// Bytes of the raw R object, one row per raw_id from the raw info table.
        /// </summary>
        [Order(75)]
        [SetColumns("raw_id INTEGER", "data BLOB")]
        [SetConstraint("raw_id", TB_RAW_INFO)]
        [SetConstraint("raw_id")]
        public const string TB_RAW_DATA = "geap_raw_data";

        /// <summary>
        /// Annotation headers and bytes; annot_name is unique and is the key saveAnnotData uses to
        /// replace an existing row.
        /// </summary>
        [Order(82)]
        [SetColumns("annot_id INTEGER", "annot_name TEXT UNIQUE", "annot_type INT2", "info_data BLOB", "data BLOB",
            UseRowID = true)]
        [SetConstraint("annot_id")]
        public const string TB_ANNOT_DATA = "geap_annot_data";

        /// <summary>
        /// Maps lookup keys (R package name, raw group name, platform or series id) to annotation
        /// rows, one row per key and annotation pair.
        /// </summary>
        [Order(87)]
        [SetColumns("assoc_key TEXT", "annot_id INTEGER")]
        [SetConstraint("assoc_key, annot_id")]
        [SetConstraint("annot_id", TB_ANNOT_DATA)]
        public const string TB_ANNOT_ASSOC = "geap_annot_assoc";


        

        /// <summary>
        /// In-memory annotation entries keyed by annot_id, filled by FromFile and saveAnnotData.
        /// </summary>
        private readonly Dictionary<long, AnnotEntryFile> _annotEntries;
        /// <summary>
        /// In-memory array entries keyed by array_id; addToArrayEntries searches it for parent
        /// entries, and saveGeoFormatInfo and saveMatrixFormatData index into it by id.
        /// </summary>
        private readonly Dictionary<long, ArrayEntryFile> _arrayEntries;
        /// <summary>
        /// Matches an accession such as "gse1234" regardless of case, giving type "gse" and code
        /// "1234"; the lazy digit group still takes every digit because of the end anchor.
        /// </summary>
        private readonly Regex _geoPattern;
        /// <summary>
        /// In-memory raw entries keyed by raw_id, filled by FromFile and saveRawData.
        /// </summary>
        private readonly Dictionary<long, RawEntryFile> _rawEntries;
        #endregion
        #region Construction
        /// <summary>
        /// Private, so CreateNew and FromFile are the only ways to get a library; the base
        /// constructor receives the file path.
        /// </summary>
        private Library(string filePath) : base(filePath)
        {
            // Each LibCheck property below receives its own checker instance built over this
            // library.
            ArrayEntryLibCheck = new ArrayEntryLibCheck(this);
            RawEntryLibCheck = new RawEntryLibCheck(this);
            AnnotEntryLibCheck = new AnnotEntryLibCheck(this);

            // Dictionaries start empty; FromFile or the save methods fill them.
            _arrayEntries = new Dictionary<long, ArrayEntryFile>();
            _rawEntries = new Dictionary<long, RawEntryFile>();
            _annotEntries = new Dictionary<long, AnnotEntryFile>();

            // Compiled once here because getGEOEntry runs it on every series lookup.
            _geoPattern = new Regex("^(?<type>GSE|GPL|GSM)(?<code>[0-9]+?)$", RegexOptions.IgnoreCase | RegexOptions.Compiled);

            LibCheckArray = new ArrayEntryLibCheck(this);
            LibCheckAnnot = new AnnotEntryLibCheck(this);
            LibCheckRaw = new RawEntryLibCheck(this);
        }

        public ArrayEntryLibCheck ArrayEntryLibCheck { get; }

        /// <summary>
        /// Returns the live dictionary, not a copy, so changes made by a caller change the
        /// library's state.
        /// </summary>
        public Dictionary<long, AnnotEntryFile> AnnotEntries => _annotEntries;

        public AnnotEntryLibCheck AnnotEntryLibCheck { get; }

        public Dictionary<long, ArrayEntryFile> ArrayEntries => _arrayEntries;

        public RawEntryLibCheck RawEntryLibCheck { get; }

        public Dictionary<long, RawEntryFile> RawEntries => _rawEntries;

        public ArrayEntryLibCheck LibCheckArray { get; }

        public AnnotEntryLibCheck LibCheckAnnot { get; }

        public RawEntryLibCheck LibCheckRaw { get; }


        #endregion
        #region Methods
        /// <summary>
        /// Creates an empty database file, confirms it can be opened for reading and writing, and
        /// only then builds the schema with GenerateNewTables.
        /// </summary>
        public static Library CreateNew(string filePath)
        {

            SQLiteConnection.CreateFile(filePath);
            // A file that cannot be opened read-write stops creation with an IOException carrying
            // a Portuguese and English message.
            if (!Directories.IsFileAvailable(filePath, FileAccess.ReadWrite))
            {
                throw new IOException(LanguageManaging.Eng($"Não é possível criar o arquivo de biblioteca no caminho: \"{filePath}\"", $"Could not create library in the path: \"{filePath}\""));
            }
            Library retLib = new Library(filePath);
            retLib.GenerateNewTables();
            return retLib;
        }

        /// <summary>
        /// Opens an existing library; read access is enough to load it, and the table fields are
        /// checked before any row is read.
        /// </summary>
        public static Library FromFile(string filePath)
        {
            if (!Directories.IsFileAvailable(filePath, FileAccess.Read))
            {
                throw new IOException(LanguageManaging.Eng("Não é possível abrir o arquivo de biblioteca no caminho", "Could not open the library file through the following path")+ $": \"{filePath}\"");
            }
            Library lib = new Library(filePath);
            // Runs before the selects so the table information is in place when the entry rows are
            // read.
            lib.CheckAndGetTableInfoFields();

            string select = "SELECT array_id, geo_type, geo_id, date_sub, date_up, title, organism, compl_info, description FROM geap_arrays";
            lib.DBReadResults(select, reader =>
            {
                ArrayEntryFile arrEntry = ArrayEntryFile.FromEntryRow(lib, reader);
                // Entries are keyed by their EntryID, so a later row with the same id replaces an
                // earlier one.
                lib._arrayEntries[arrEntry.EntryID] = arrEntry;
            });

            select =
                "SELECT raw_id, raw_type, title, robj_name, platform_id, series_id, info_data FROM geap_raw_info";
            lib.DBReadResults(select, reader =>
            {
                RawEntryFile rawEntry = RawEntryFile.FromEntryRow(lib, reader);
                lib._rawEntries[rawEntry.EntryID] = rawEntry;
            });

            select =
                "SELECT annot_id, annot_name, annot_type, info_data FROM geap_annot_data";
            lib.DBReadResults(select, reader =>
            {
                AnnotEntryFile annotEntry = AnnotEntryFile.FromEntryRow(lib, reader);
                lib._annotEntries[annotEntry.EntryID] = annotEntry;
            });

            return lib;
        }



        /// <summary>
        /// Calls RenewObject on every loaded entry, first the arrays, then the annotations, then
        /// the raw sets.
        /// </summary>
        public void RenewChecking()
        {
            foreach (ArrayEntryFile arrEntry in _arrayEntries.Values)
            {
                arrEntry.RenewObject();
            }

            foreach (AnnotEntryFile annotEntry in _annotEntries.Values)
            {
                annotEntry.RenewObject();
            }

            foreach (RawEntryFile rawEntry in _rawEntries.Values)
            {
                rawEntry.RenewObject();
            }
        }

        /// <summary>
        /// Runs each save the dialog asked for, in this order. The platform comes first so that
        /// series and sample entries saved afterwards can find it in memory and be linked to it.
        /// </summary>
        public void SaveFromRToDB(AnalysisSession session, SaveInLib saveInLibDlg)
        {
            if (saveInLibDlg.SaveGPL)
            {
                savePlatform(session, saveInLibDlg);
            }

            if (saveInLibDlg.SaveSeries)
            {
                // Zero means no series row has been found yet; any value of zero or less counts as
                // missing.
                long seriesId = 0;

                // The GEO branch reuses an existing series row unless new GSE info is requested,
                // and writes a new info row when none is found.
                if (saveInLibDlg.SaveSeries_AsGSE) // it is a real GSE
                {
                    if (!saveInLibDlg.SaveSeries_GSEInfo)
                    {
                        // Throws ArgumentException when SeriesID is null or is not an accession.
                        seriesId = getGEOEntry(session.SeriesID);
                    }
                    
                    if (saveInLibDlg.SaveSeries_GSEInfo || seriesId <= 0) // force save new
                    {
                        seriesId = saveSeriesInfo(session, saveInLibDlg);
                    }

                    // Matrix data is stored under the format name from the dialog, through a
                    // format row that belongs to the series array.
                    if (saveInLibDlg.SaveSeries_SaveData)
                    {
                        string normFuncName = saveInLibDlg.SaveSeries_FormatName;
                        long formatId = saveGeoFormatInfo(session.R_SeriesMatrix_Name, seriesId, normFuncName,
                            ArrayEntryType.Série);
                        saveMatrixFormatData(session, ArrayEntryType.Série, session.R_SeriesMatrix_Name, normFuncName, seriesId,
                            formatId);
                    }
                }
                else
                {
                    // save custom table
                    seriesId = saveSeriesInfo(session, saveInLibDlg);
                    // A custom table has no format row, so its array id is passed as both the
                    // array id and the id column value that saveMatrixFormatData writes into
                    // array_id.
                    saveMatrixFormatData(session, ArrayEntryType.TabelaCustomizada, session.R_SeriesMatrix_Name, "U",
                        seriesId, seriesId);
                }
            }

            if (saveInLibDlg.SaveSamples)
            {
                saveSeparatedSamples(session, saveInLibDlg);
            }


            if (saveInLibDlg.SaveRaw)
            {
                saveRawData(session, saveInLibDlg);
            }

            if (saveInLibDlg.SaveAnnot)
            {
                saveAnnotData(session, saveInLibDlg);
            }
        }


        /// <summary>
        /// Builds the in-memory entry for a saved array row and links it to any parents named by
        /// accession key. Keys that TestEntryCode rejects, or that have no matching entry in
        /// memory, are skipped without error. Only entries already in _arrayEntries can become
        /// parents.
        /// </summary>
        private void addToArrayEntries(long arrayId, int geoId, string title, DateTime dateSub, DateTime dateUp,
            string organism, string complInfo, string description, ArrayEntryType type, params string[] parentGeoKeys)
        {
            ArrayEntryFile arrEntry;
            // Custom tables take no parents; every other type becomes a GeoEntryFile.
            if (type == ArrayEntryType.TabelaCustomizada)
            {
                arrEntry = new CustomTableEntryFile(arrayId, geoId, this);
            }
            else
            {
                arrEntry = new GeoEntryFile(arrayId, geoId, this, type);
                foreach (string parKey in parentGeoKeys)
                {
                    ArrayEntryType parentType;
                    int parCode;
                    if (ArrayEntryFile.TestEntryCode(parKey, out parentType, out parCode))
                    {
                        // A parent is found by type and numeric code among the loaded entries; for
                        // example, key "GPL570" matches a platform entry whose GeoID is 570.
                        GeoEntryFile parEntry = _arrayEntries.Values.OfType<GeoEntryFile>()
                            .FirstOrDefault(en => en.EntryType == parentType && en.GeoID == parCode);
                        if (parEntry != null)
                        {
                            (arrEntry as GeoEntryFile).ParentEntries[parEntry.EntryID] = parEntry;
                            parEntry.ChildrenEntries[arrEntry.EntryID] = arrEntry as GeoEntryFile;
                            // The link is set on both in-memory objects and persisted as a row, so
                            // it exists in memory and in the file.
                            DBNonQuery($"INSERT OR IGNORE INTO {TB_ARRAY_ASSOC} (top_id, bottom_id) VALUES ({parEntry.EntryID}, {arrEntry.EntryID})");
                        }
                    }
                }
            }
            
            arrEntry.Title = title;
            arrEntry.DateSub = dateSub;
            arrEntry.DateUp = dateUp;
            arrEntry.Organism = organism;
            arrEntry.ComplInfo = complInfo;
            arrEntry.Description = description;

            // Stores the entry under the database row id, replacing any previous object for that
            // id.
            _arrayEntries[arrayId] = arrEntry;
        }

        /// <summary>
        /// Looks up the arrays row of an accession; for example, "GSE1234" becomes the type from
        /// PrefixToType and the code 1234, and the query selects the array_id having both.
        /// </summary>
        private long getGEOEntry(string geoID)
        {
            Match geoMtc;
            if (geoID == null || !_geoPattern.TryMatch(geoID, out geoMtc))
            {
                throw new ArgumentException("ID de sessão inválido: " + geoID);
            }

            FileCheck.InfoType geoInfoType = CheckHelpers.PrefixToType(geoMtc.Groups["type"].Value);
            // A code too long for an int makes int.Parse throw OverflowException.
            int geoInfoCode = int.Parse(geoMtc.Groups["code"].Value);
            string command = $"SELECT array_id FROM {TB_ARRAYS} WHERE geo_type = {(int) geoInfoType} AND geo_id = {geoInfoCode}";
            return DBGetValue<long>(command);
        }

        /// <summary>
        /// Builds the R variable name for a stored matrix. The greedy pattern removes everything
        /// from the first '[' to the last ']'. For example, "gse[['x']]" with format "U" and array
        /// 7 gives "Ugse7". saveGeoFormatInfo and saveMatrixFormatData both call it, so the stored
        /// robj_name matches the variable that is saved.
        /// </summary>
        private string getPureRObjName(string matrixRObjName, string formatName, long arrayId)
        {
            string pureRName = Regex.Replace(matrixRObjName, @"\[.+\]", "");
            return $"{formatName}{pureRName}{arrayId}";
        }

        /// <summary>
        /// Gives the geo_type integer: the custom-table enum value when isCustomTable is set,
        /// otherwise the InfoType value itself.
        /// </summary>
        private int infoToGeoTypeNumber(FileCheck.InfoType type, bool isCustomTable = false)
        {
            if (isCustomTable)
            {
                return (int) ArrayEntryType.TabelaCustomizada;
            }
            else
            {
                return (int) type;
            }
        }

        /// <summary>
        /// Maps an info type to the table holding its data; custom tables take precedence over the
        /// type.
        /// </summary>
        private string infoToTableName(FileCheck.InfoType type, bool isCustomTable = false)
        {
            if (isCustomTable)
            {
                return TB_CUSTOM_TABLES;
            }
            else
            {
                switch (type)
                {
                    case FileCheck.InfoType.Amostra:
                        return TB_SAMPLES;
                    case FileCheck.InfoType.Série:
                        return TB_SERIES;
                    case FileCheck.InfoType.Plataforma:
                        return TB_PLATFORMS;
                    case FileCheck.InfoType.Anotação:
                        return TB_ANNOT_DATA;
                    // Types outside the four listed give the literal "?Table".
                    default:
                        return "?Table";
                }
            }
        }

       

        /// <summary>
        /// Saves the session's annotation object. How its bytes, group name, probe lists and
        /// association keys are taken depends on the annotation type. The header row is written
        /// first, because its id is needed for the association rows and the in-memory entry.
        /// Annotation types not handled here return before anything is written.
        /// </summary>
        private void saveAnnotData(AnalysisSession session, SaveInLib saveInLibDlg)
        {
            // The existing row is found by annotation name, so saving under a name already in the
            // library replaces that annotation.
            ColumnParameter colAnnotId =
                new InsertOrReplaceParameter("annot_id", TB_ANNOT_DATA, ("annot_name", saveInLibDlg.SaveAnnot_Name));
            ColumnParameter colAnnotName = new ColumnParameter("annot_name", saveInLibDlg.SaveAnnot_Name);
            ColumnParameter colAnnotType = new ColumnParameter("annot_type", (int) session.AnnotationType, DbType.Int16);
            ColumnParameter colInfoData = new ColumnParameter("info_data", new byte[0]);
            ColumnParameter colData = new ColumnParameter("data", new byte[0]);

            HashSet<string> assocs = new HashSet<string>();
            HashSet<string> probeNames = new HashSet<string>();
            HashSet<string> probeIds = new HashSet<string>();
            
            byte[] rObjBytes;
            SerializableInfo serInfo;

            // Each case must set serInfo and rObjBytes, since both are used after the switch.
            switch (session.AnnotationType)
            {

                case AnnotEntryType.CDF:
                    // The R package name of the CDF environment is both the group name and an
                    // association key.
                    string packageName = RCommands.RConsole.GetConsoleCommandOutput("packageName(" + session.R_AnnotDataObj_Name + "$env)");
                    serInfo = new SerializableInfo(packageName);
                    assocs.Add(packageName);
                   

                    // The CDF directory is zipped into a temporary file whose bytes are read
                    // before the using block disposes of it.
                    using (TempFile tmpZip = new TempFile(session.CDFAnnotFilePath + ".zip"))
                    {
                        System.IO.Compression.ZipFile.CreateFromDirectory(session.CDFAnnotFilePath, tmpZip.FileName);
                        rObjBytes = File.ReadAllBytes(tmpZip.FileName);
                    }
                    break;
                case AnnotEntryType.BGX:
                    // The assignments inside the initializer also fill the local probeIds and
                    // probeNames sets. The same sets therefore go into the blob and into the
                    // in-memory entry. Each list holds at most the first 5000 values from the R
                    // console.
                    serInfo =
                        new SerializableInfo(
                            session.PlatformID.OrIfEmpty(session.RawGroupName, saveInLibDlg.SaveAnnot_Name))
                        {
                            ProbeIDs =
                                probeIds = new HashSet<string>(RCommands.RConsole.GetConsoleCommandOutput<string>(
                                    "head(" + session.R_AnnotDataObj_Name + "$genes$Array_Address_Id, n=" + 5000 + ")",
                                    true)),
                            ProbeNames =
                                probeNames = new HashSet<string>(RCommands.RConsole.GetConsoleCommandOutput<string>(
                                    "head(" + session.R_AnnotDataObj_Name + "$genes$Probe_Id, n=" + 5000 + ")", true))
                        };
                    
                    // Raw group name and, when present, platform id become association keys for
                    // BGX annotations.
                    assocs.Add(session.RawGroupName);
                    if (!string.IsNullOrEmpty(session.PlatformID))
                    {
                        assocs.Add(session.PlatformID);
                    }

                    rObjBytes = RCommands.RObjectToBytes(session.R_AnnotDataObj_Name, session);
                    break;
                case AnnotEntryType.DataTable:
                    // Data tables keep only the first 50 row names and no probe ids, and get no
                    // association key of their own.
                    serInfo =
                        new SerializableInfo(
                                session.PlatformID.OrIfEmpty(session.RawGroupName, saveInLibDlg.SaveAnnot_Name))
                            {
                                ProbeNames =
                                    probeNames = new HashSet<string>(RCommands.RConsole.GetConsoleCommandOutput<string>("head(rownames(" + session.R_AnnotDataObj_Name + "), n=50)", true))
                            };

                    rObjBytes = RCommands.RObjectToBytes(session.R_AnnotDataObj_Name, session);
                    break;
                // Annotation types other than the three handled end the save here, with no row
                // written.
                default:
                    return;
            }

            // The series id is added as a key for every handled annotation type whenever the
            // session has one.
            if (!string.IsNullOrEmpty(session.SeriesID))
            {
                assocs.Add(session.SeriesID);
            }

            colInfoData.ColValue = DataFormatManagement.SerializeObject(serInfo);
            colData.ColValue = rObjBytes;
            // The returned id is that of the inserted or replaced row, and it feeds the
            // association rows below.
            long annotId = DBInsOrReplace(TB_ANNOT_DATA, colAnnotId, colAnnotName, colAnnotType, colInfoData, colData);

            if (assocs.Any())
            {
                foreach (string ass in assocs)
                {
                    DBInsOrReplace(TB_ANNOT_ASSOC, new ColumnParameter("assoc_key", ass), new ColumnParameter("annot_id", annotId));
                }
            }

            // The in-memory entry receives the same association and probe sets that were written
            // to the file.
            _annotEntries[annotId] = new AnnotEntryFile(annotId, session.AnnotationType, this)
            {
                Associations = assocs,
                RObjectName = session.R_AnnotDataObj_Name,
                GroupName = serInfo.GroupName,
                ProbeIdListNames = probeNames,
                ProbeIdListIds = probeIds
            };
        }

        /// <summary>
        /// Writes or replaces the format row for one array and format name, then adds the matching
        /// FormatEntryFile to the array's in-memory entry. It returns the format id that
        /// saveMatrixFormatData needs for its data row.
        /// </summary>
        private long saveGeoFormatInfo(string matrixRObjName, long arrayId, string formatName, ArrayEntryType type)
        {
            string pureRName = getPureRObjName(matrixRObjName, formatName, arrayId);
            // Samples up to 20 row names of the matrix as the format's probe list.
            string[] probeNames = RCommands.RConsole.GetConsoleCommandOutput<string>("head(rownames(" + matrixRObjName + "), n=20)", false);
            // A result of exactly one string is not kept; an empty array is stored in its place.
            if (probeNames.Length == 1)
            {
                probeNames = new string[0];
            }

            // The existing format row is found by array_id and format_name, so saving the same
            // format again replaces it.
            ColumnParameter colFormatId =
                new InsertOrReplaceParameter("format_id", TB_FORMATS, ("array_id", arrayId.ToString()),
                    ("format_name", formatName));
            ColumnParameter colArrayId = new ColumnParameter("array_id", arrayId, DbType.Int64);
            ColumnParameter colFormatName = new ColumnParameter("format_name", formatName, DbType.String);
            ColumnParameter colRObjName = new ColumnParameter("robj_name", pureRName, DbType.String);
            ColumnParameter probeNamesData = new ColumnParameter("probe_names", DataFormatManagement.SerializeObject(probeNames));
            long formatId = DBInsOrReplace(TB_FORMATS, colFormatId, colArrayId, colFormatName, colRObjName,
                probeNamesData);
            
            // The indexer throws KeyNotFoundException when the array is not in memory; an array
            // that is in memory but not a GeoEntryFile gets no in-memory format.
            GeoEntryFile arr = _arrayEntries[arrayId] as GeoEntryFile;
            if (arr != null)
            {
                (arr).Formats[formatId] = new FormatEntryFile(arr, formatName, formatId, this)
                {
                    RObjectName = pureRName
                };
                (arr).Formats[formatId].ProbeIdListNames = new HashSet<string>(probeNames);
            }

            return formatId;
        }

        /// <summary>
        /// Copies the matrix into an R variable with the derived name, saves that variable to a
        /// temporary file and stores the bytes in the data table for the entry type. For custom
        /// tables it also records the R name on the row and on the in-memory entry.
        /// </summary>
        private long saveMatrixFormatData(AnalysisSession session, ArrayEntryType type, string matrixRObjName, string formatName, long arrayId,
            long formatId)
        {
            string pureRName = getPureRObjName(matrixRObjName, formatName, arrayId);
            // The copy is needed so the saved R object carries the derived name recorded in
            // robj_name.
            RCommands.RConsole.RunCommand(pureRName + " = " + matrixRObjName);
            
            byte[] rObjBytes;
            // The temporary file sits in the session's temp folder, and its bytes are read before
            // it is disposed of.
            using (TempFile tmpFile = new TempFile(session.TempFolder + "/tmpObj"))
            {
                RCommands.SaveRObject(pureRName, tmpFile.FileName);
                rObjBytes = File.ReadAllBytes(tmpFile.FileName);
            }

            string tableName = ArrayEntryFile.GetDataTableName(type);
            // Custom-table data rows are keyed by array_id, all other types by format_id.
            string idCol = (type == ArrayEntryType.TabelaCustomizada ? "array_id" : "format_id");
            List<ColumnParameter> parameters = new List<ColumnParameter>()
            {
                new ColumnParameter(idCol, formatId),
                new ColumnParameter("data", rObjBytes, DbType.Binary)
            };
            // Custom tables need robj_name, which goes between the id and data columns.
            if (type == ArrayEntryType.TabelaCustomizada)
            {
                parameters.Insert(1, new ColumnParameter("robj_name", pureRName, DbType.String));
                CustomTableEntryFile ctEntry = _arrayEntries[arrayId] as CustomTableEntryFile;
                if (ctEntry != null)
                {
                    ctEntry.RObjectName = pureRName;
                }
            }
            // Callers ignore this returned row id.
            return DBInsOrReplace(tableName, parameters.ToArray());
        }

        /// <summary>
        /// Saves a GEO platform row when the session has a platform id and platform info; otherwise
        /// it does nothing. The platform's matrix is stored under format "U" when the dialog asks
        /// for content.
        /// </summary>
        private void savePlatform(AnalysisSession session, SaveInLib saveInLibDlg)
        {
            if (!string.IsNullOrEmpty(session.PlatformID) && !session.Data.PlatformInfo.IsEmpty)
            {
                string id = session.PlatformID;
                Match m;
                // Unlike _geoPattern, this pattern is case-sensitive; "GPL570" gives code 570,
                // while "gpl570" or "GPL" alone throws ArgumentException.
                if (!new Regex("^GPL(?<code>[0-9]+?)$").TryMatch(id, out m))
                {
                    throw new ArgumentException(LanguageManaging.Eng("ID de plataforma inválida", "Invalid platform ID")+ $": {id}");
                }
                int code = int.Parse(m.Groups["code"].Value);
                string geoType = infoToGeoTypeNumber(FileCheck.InfoType.Plataforma).ToString();
                bool inclInfo = saveInLibDlg.SaveGPL_Info;

                // Reads a "!Platform_" field of this platform; the fields below try alternative
                // GEO fields in turn, and each date falls back to the current time.
                string gplInfo(string suffix) => session.Data.PlatformInfo[id, "!Platform_" + suffix];
                string title = gplInfo("title");
                string orgs = gplInfo("organism").OrIfEmpty(gplInfo("organism_ch1"));
                string compl = gplInfo("manufacturer").OrIfEmpty(gplInfo("contact_institute"), gplInfo("contact_name"));
                string desc = gplInfo("description").OrIfEmpty(gplInfo("manufacture_protocol"));
                DateTime datesub = gplInfo("submission_date").OrIfEmpty(DateTime.Now.DateToString(includeTime: true)).StringToDate();
                DateTime dateup = gplInfo("last_update_date").OrIfEmpty(DateTime.Now.DateToString(includeTime: true)).StringToDate();

                Dictionary<string, Dictionary<string, string>> totalInfo = new Dictionary<string, Dictionary<string, string>>();
                // The assignment sets inclInfo to whether platform info exists, so info is
                // embedded only if the dialog asked for it and there is some. Only the table of
                // the first info key is embedded.
                if (inclInfo && (inclInfo = !session.Data.PlatformInfo.IsEmpty))
                {
                    totalInfo[ "!Platform_" + session.Data.PlatformInfo.Keys.First()] =
                        session.Data.PlatformInfo.GetInfoTable(session.Data.PlatformInfo.Keys.First())
                            .ToDictionary(kv => kv.Item1, kv => kv.Item2);
                }

                // The existing row is found by geo_type and geo_id, so saving a platform again
                // updates its row instead of adding one.
                ColumnParameter colArrayId = new InsertOrReplaceParameter("array_id", TB_ARRAYS, ("geo_type", geoType), ("geo_id", code.ToString()));
                ColumnParameter colTitle = new ColumnParameter("title", title, DbType.String);
                ColumnParameter colGeoType = new ColumnParameter("geo_type", geoType, DbType.Int16);
                ColumnParameter colGeoID = new ColumnParameter("geo_id", code, DbType.Int32);
                ColumnParameter colDateSub = new ColumnParameter("date_sub", datesub.DateToString(), DbType.DateTime);
                ColumnParameter colDateUp = new ColumnParameter("date_up", dateup.DateToString(), DbType.DateTime);
                ColumnParameter colOrg = new ColumnParameter("organism", orgs, DbType.String);
                ColumnParameter colCompl = new ColumnParameter("compl_info", compl, DbType.String);
                ColumnParameter colDesc = new ColumnParameter("description", desc, DbType.String);
                // Stays null when no info is embedded.
                ColumnParameter colInfos = (inclInfo ? new ColumnParameter("info_data", DataFormatManagement.SerializeObject(new SerializableInfo(id) {AttachedInfo = totalInfo}), DbType.Binary) : null);

                long arrayId = DBInsOrReplace(TB_ARRAYS, colArrayId, colTitle, colGeoType, colGeoID, colDateSub, colDateUp, colOrg, colCompl, colDesc, colInfos);

                // Platforms are added with no parent keys.
                addToArrayEntries(arrayId, code, title, datesub, dateup, orgs, compl, desc, ArrayEntryType.Plataforma);
                // Content is stored under format name "U", the same name the custom-table path
                // uses.
                if (saveInLibDlg.SaveGPL_Content)
                {
                    long formatId = saveGeoFormatInfo(session.R_PlatformMatrix_Name, arrayId, "U",
                        ArrayEntryType.Plataforma);
                    saveMatrixFormatData(session, ArrayEntryType.Plataforma, session.R_PlatformMatrix_Name, "U", arrayId, formatId);
                }
            }
        }

        /// <summary>
        /// Saves the session's raw R object. Probe names are sampled for data tables and Illumina
        /// expression sets, while an unknown type ends the method before anything is written. The
        /// header row is written first, because its id keys the data row and the in-memory entry.
        /// </summary>
        private void saveRawData(AnalysisSession session, SaveInLib saveInLibDlg)
        {
            RawDataType rawType = session.GetRawDataType();

            SerializableInfo sInfo = new SerializableInfo(session.RawGroupName);
            // Types not listed in this switch continue with an empty probe-name list.
            switch (rawType)
            {
                case RawDataType.DataTable:
                    sInfo.ProbeNames =
                        new HashSet<string>(RCommands.RConsole.GetConsoleCommandOutput<string>(
                            "head(rownames(" + session.R_RawObject_Name + "), n=20)", true));
                    break;
                case RawDataType.ExpressionSetIllumina:
                    sInfo.ProbeNames =
                        new HashSet<string>(RCommands.RConsole.GetConsoleCommandOutput<string>(
                            "head(rownames(exprs(" + session.R_RawObject_Name + ")), n=20)", true));
                    break;
                // An unknown raw type stores nothing.
                case RawDataType.Unknown:
                    return;
            }


            byte[] rObjBytes = RCommands.RObjectToBytes(session.R_RawObject_Name, session);

            // The existing row is found by title, so saving under a title already used replaces
            // that raw set.
            List<ColumnParameter> paramList =
                new List<ColumnParameter>()
                {
                    new InsertOrReplaceParameter("raw_id", TB_RAW_INFO, ("title", saveInLibDlg.SaveRaw_Name)),
                    new ColumnParameter("title", saveInLibDlg.SaveRaw_Name),
                    new ColumnParameter("raw_type", (int) rawType, DbType.Int16),
                    new ColumnParameter("robj_name", session.R_RawObject_Name),
                    new ColumnParameter("info_data", DataFormatManagement.SerializeObject(sInfo))
                };
            // Series and platform ids are added only when non-empty; otherwise those columns are
            // left out of the write.
            if (!string.IsNullOrEmpty(session.SeriesID))
            {
                paramList.Add(new ColumnParameter("series_id", session.SeriesID));
            }
            if (!string.IsNullOrEmpty(session.PlatformID))
            {
                paramList.Add(new ColumnParameter("platform_id", session.PlatformID));
            }


            long rawId = DBInsOrReplace(TB_RAW_INFO, paramList.ToArray());

            // The bytes go in a separate table keyed by the header's id.
            DBInsOrReplace(TB_RAW_DATA, new ColumnParameter("raw_id", rawId), new ColumnParameter("data", rObjBytes));

            _rawEntries[rawId] = new RawEntryFile(rawId, rawType, this) {RObjectName = session.R_RawObject_Name};
        }

        /// <summary>
        /// Saves each GSM sample as its own array row and stores that sample's column of the series
        /// matrix as a format. Only sample keys of the form "GSM" plus digits are used. Samples
        /// already in the library keep their rows but still get their matrix data saved.
        /// </summary>
        private void saveSeparatedSamples(AnalysisSession session, SaveInLib saveInLibDlg)
        {
            if (!session.Data.SamplesInfo.IsEmpty)
            {
                Regex gsmPattern = new Regex("^GSM(?<code>[0-9]+?)$");
                string[] gsmKeys =
                    session.Data.SamplesInfo.Keys.Where(k => gsmPattern.IsMatch(k)).ToArray();
                if (gsmKeys.Any())
                {
                    var geoType = $"{(int) ArrayEntryType.Amostra}";
                    // Parsing is safe here because every key already passed the same pattern.
                    List<int> gsmCodes = gsmKeys.Select(k => int.Parse(gsmPattern.Match(k).Groups["code"].Value)).ToList();
                    var codeStr = string.Join(", ", gsmCodes);
                    var selectArraysCom =
                        $"SELECT array_id, geo_id FROM geap_arrays WHERE geo_type = {geoType} AND geo_id IN ({codeStr})";
                    // Maps geo_id to array_id for samples already stored.
                    Dictionary<int, long> arrayId = DBGetResults(selectArraysCom,
                        sdr => new
                        {
                            ArrayId = Convert.ToInt64(sdr["array_id"]),
                            GeoId = Convert.ToInt32(sdr["geo_id"])
                        }).ToDictionary(kv => kv.GeoId, kv => kv.ArrayId);

                    // Leaves only codes without a row; for example, keys GSM1 and GSM2 with GSM1
                    // stored as array 10 give arrayId {1: 10} and gsmCodes [2].
                    gsmCodes = gsmCodes.Except(arrayId.Keys).ToList();

                    // The first key is a starting value only; the loop sets geoKey for each sample
                    // before reading its info.
                    string geoKey = gsmKeys.First();

                    // Captures geoKey, so each read uses the key the loop assigned last.
                    string smpInfo(string suffix) => session.Data.SamplesInfo[geoKey, "!Sample_" + suffix];

                    bool inclInfo = saveInLibDlg.SaveSamples_EmbedInfo;
                    // The format name is the dialog's series format name or "Author" followed by
                    // the session identifier.
                    string name = saveInLibDlg.SaveSeries_FormatName.OrIfEmpty("Author" + session.SessionLocalIdentifier);
                    
                    // One parameter object per column is created here and reused, with its value
                    // reset on each pass of the loop.
                    ColumnParameter colGeoId = new ColumnParameter("geo_id", "", DbType.Int32);
                    ColumnParameter colTitle = new ColumnParameter("title", "", DbType.String);
                    ColumnParameter colGeoType = new ColumnParameter("geo_type", (short) 2, DbType.Int16);
                    ColumnParameter colDateSub = new ColumnParameter("date_sub", "", DbType.DateTime);
                    ColumnParameter colDateUp = new ColumnParameter("date_up", "", DbType.DateTime);
                    ColumnParameter colOrganism = new ColumnParameter("organism", "", DbType.String);
                    ColumnParameter colComplInfo = new ColumnParameter("compl_info", "", DbType.String);
                    ColumnParameter colDescription = new ColumnParameter("description", "", DbType.String);
                    // Null when info is not embedded.
                    ColumnParameter colInfData = inclInfo ? new ColumnParameter("info_data", null, DbType.Binary) : null;


                    foreach (int gsm in gsmCodes)
                    {
                        geoKey = $"GSM{gsm}";
                        // The row is found by geo_type and geo_id, so a sample code that already
                        // has a row is reused instead of duplicated.
                        ColumnParameter colArrayId =
                            new InsertOrReplaceParameter("array_id", TB_ARRAYS, ("geo_type", geoType),
                                ("geo_id", gsm.ToString()));
                        colGeoId.ColValue = gsm;
                        string title = smpInfo("title").OrIfEmpty();
                        colTitle.ColValue = title;
                        DateTime dateSub = smpInfo("submission_date")
                            .OrIfEmpty(DateTime.Now.DateToString(includeTime: true)).StringToDate();
                        colDateSub.ColValue = dateSub;
                        DateTime dateUp = smpInfo("last_update_date")
                            .OrIfEmpty(DateTime.Now.DateToString(includeTime: true)).StringToDate();
                        colDateUp.ColValue = dateUp;
                        string organism = smpInfo("platform_organism").OrIfEmpty(smpInfo("organism_ch1"),
                            smpInfo("sample_organism"), smpInfo("organism"));
                        colOrganism.ColValue = organism;
                        string complInfo = smpInfo("source_name").OrIfEmpty(smpInfo("source_name_ch1"), smpInfo("data_processing"));
                        colComplInfo.ColValue = complInfo;
                        string description = smpInfo("characteristics_ch1").OrIfEmpty(smpInfo("description"));
                        colDescription.ColValue = description;

                        // Holds all info fields of the current sample when embedding is on,
                        // otherwise null.
                        Dictionary<string, string> sampleInfos = inclInfo
                            ? session.Data.SamplesInfo.GetInfoTable(geoKey)
                                .ToDictionary(kv => kv.Item1, kv => kv.Item2)
                            : null;

                        if (inclInfo)
                        {
                            colInfData.ColValue = DataFormatManagement.SerializeObject(new SerializableInfo(name)
                            {
                                AttachedInfo = new Dictionary<string, Dictionary<string, string>>
                                {
                                    {
                                        "!Sample_" + geoKey, sampleInfos
                                    }
                                }
                            });
                        }

                        // The new id is added to arrayId, so the matrix step below covers new
                        // samples as well as samples already stored.
                        arrayId[gsm] = DBInsOrReplace(TB_ARRAYS, colArrayId, colTitle, colGeoType,
                            colGeoId, colDateSub, colDateUp,
                            colOrganism, colComplInfo, colDescription, colInfData);

                        // Sample entries are linked to the session's series and platform when
                        // those are already in memory.
                        addToArrayEntries(arrayId[gsm], gsm, title, dateSub, dateUp, organism, complInfo, description,
                            ArrayEntryType.Amostra, session.SeriesID, session.PlatformID);
                    }

                    // Pairs each stored sample with the session sample whose ID starts with its
                    // accession; samples with no match are dropped.
                    var smpId = from kv in arrayId
                        select new
                        {
                            // The lookahead stops a code from matching a longer number: code 12
                            // matches "GSM12" and "GSM12_a" but not "GSM123".
                            Smp = session.Data.Samples.FirstOrDefault(smp => Regex.IsMatch(smp.ID, $"^GSM{kv.Key}(?![0-9])")),
                            ArrayID = kv.Value
                        } into smp
                        where smp.Smp != null
                        select smp;
                    int cnt = 0;
                    foreach (var smpAp in smpId)
                    {
                        // The temporary R names count up from Sample0, so getPureRObjName gives
                        // names such as "AuthorSample07" for format "Author" and array 7.
                        string tmpSmpName = $"Sample{cnt}";
                        RCommands.RConsole.RunCommand(tmpSmpName + " = subset(x=" + session.R_SeriesMatrix_Name + ", select=c('" + smpAp.Smp.ID +
                                            "'))");
                        // The one-column subset becomes a format of the sample's array, and its
                        // data goes to the sample data table.
                        long formatId = saveGeoFormatInfo(tmpSmpName, smpAp.ArrayID, name, ArrayEntryType.Amostra);
                        saveMatrixFormatData(session, ArrayEntryType.Amostra, tmpSmpName, name,
                            smpAp.ArrayID, formatId);
                        cnt++;
                    }
                }
            }
        }

        /// <summary>
        /// Writes the arrays row for a GEO series, or for a custom table when the dialog does not
        /// save as GSE, and adds its in-memory entry linked to the platform. It returns the array
        /// id. Series, sample and raw info can be embedded as one blob keyed by "!Series_",
        /// "!Sample_" and "!Raw_" prefixes.
        /// </summary>
        private long saveSeriesInfo(AnalysisSession session, SaveInLib saveInLibDlg)
        {
            bool customTable = !saveInLibDlg.SaveSeries_AsGSE;
            bool inclGSEInfo = saveInLibDlg.SaveSeries_GSEInfo;
            bool inclSampleInfo = saveInLibDlg.SaveSeries_SamplesInfo;
            bool inclRawInfo = saveInLibDlg.SaveSeries_RawInfo;

            string geoKey = "GCT";
            string geoIdVal = "1";
            // A custom table always embeds all three kinds of info and keeps the key "GCT".
            if (customTable)
            {
                inclSampleInfo = inclGSEInfo = inclRawInfo = true;
            }
            else
            {
                geoKey = session.SeriesID.OrIfEmpty(new ArgumentException(LanguageManaging.Eng("Sessão deve possuir uma ID de GSE para prosseguir", "Session must have a GSE code to execute this action")));
                Match geoSer;
                if (!new Regex("^GSE(?<code>[0-9]+?)$").TryMatch(geoKey, out geoSer))
                {
                    throw new ArgumentException(LanguageManaging.Eng("ID de sessão inválido", "Invalid Session ID")+ $": {geoKey}");
                }

                // "GSE1234" gives geoIdVal "1234"; a series id in any other form throws
                // ArgumentException just above.
                geoIdVal = geoSer.Groups["code"].Value;
            }
            // Info is embedded when any of the three flags is set.
            bool inclInfo = (inclGSEInfo || inclSampleInfo || inclRawInfo);
            GeoData data = session.Data;
            Dictionary<string, Dictionary<string, string>> totalInfo = new Dictionary<string, Dictionary<string, string>>();
            string title = "";
            string orgs = "";
            string compl = "";
            string desc = "";

            // Series fields are read under the first series-info key when one exists and is
            // non-empty, otherwise under geoKey.
            string keyName = data.SeriesInfo.Keys.FirstOrDefault()?.OrIfEmpty(geoKey) ?? geoKey;
            string getGseInfo(string suffix) => data.SeriesInfo[keyName, "!Series_" + suffix];
            // Copies every field of every series key; the sample and raw blocks below do the same
            // under their own prefixes, and a key repeated across blocks cannot collide because of
            // the prefixes.
            if (inclGSEInfo && !data.SeriesInfo.IsEmpty)
            {
                foreach (string serKey in data.SeriesInfo.Keys)
                {
                    string infoKey = "!Series_" + serKey;
                    totalInfo[infoKey] = new Dictionary<string, string>();
                    foreach (var kv in data.SeriesInfo.GetInfoTable(serKey))
                    {
                        string key = kv.Item1;
                        string val = kv.Item2;
                        totalInfo[infoKey][key] = val;
                    }
                }
            }

            if (inclSampleInfo && !data.SamplesInfo.IsEmpty)
            {
                foreach (string smpKey in data.SamplesInfo.Keys)
                {
                    string infoKey = "!Sample_" + smpKey;
                    totalInfo[infoKey] = new Dictionary<string, string>();
                    foreach (var kv in data.SamplesInfo.GetInfoTable(smpKey))
                    {
                        string key = kv.Item1;
                        string val = kv.Item2;
                        totalInfo[infoKey][key] = val;
                    }
                }
            }

            if (inclRawInfo && !data.RawInfo.IsEmpty)
            {
                foreach (string rawKey in data.RawInfo.Keys)
                {
                    string infoKey = "!Raw_" + rawKey;
                    totalInfo[infoKey] = new Dictionary<string, string>();
                    foreach (var kv in data.RawInfo.GetInfoTable(rawKey))
                    {
                        string key = kv.Item1;
                        string val = kv.Item2;
                        totalInfo[infoKey][key] = val;
                    }
                }
            }
            // The blob's group name is the platform id, or geoKey when the session has none.
            byte[] infData = (inclInfo ? DataFormatManagement.SerializeObject(new SerializableInfo(session.PlatformID.OrIfEmpty(geoKey)) { AttachedInfo = totalInfo }) : null);
            // Custom tables take their descriptive fields from the dialog; the dates below still
            // come from the series info, falling back to the current time.
            if (customTable)
            {
                title = saveInLibDlg.SaveCT_Name;
                orgs = saveInLibDlg.SaveCT_Organism;
                compl = saveInLibDlg.SaveCT_ArrayType;
                desc = saveInLibDlg.SaveCT_Desc;
            }
            else
            {
                title = getGseInfo("title");
                orgs = getGseInfo("platform_organism").OrIfEmpty(getGseInfo("sample_organism"), getGseInfo("organism"));
                compl = getGseInfo("type");
                desc = getGseInfo("summary");
            }
            DateTime datesub = getGseInfo("submission_date").OrIfEmpty(DateTime.Now.DateToString(includeTime: true)).StringToDate();
            DateTime dateup = getGseInfo("last_update_date").OrIfEmpty(DateTime.Now.DateToString(includeTime: true)).StringToDate();

            ArrayEntryType entryType = (customTable ? ArrayEntryType.TabelaCustomizada : ArrayEntryType.Série);
            string geoType = $"{(int) entryType}";



            ColumnParameter colArrayId =null;
            ColumnParameter colGeoId;

            // A custom table has no accession, so colArrayId stays null and geo_id comes from a
            // ValueIncrementByMaxParameter over rows with the same geo_type.
            if (customTable)
            {
                colGeoId = new ValueIncrementByMaxParameter("geo_id", TB_ARRAYS, ("geo_type", geoType));
            }
            else
            {
                // A GEO series finds its existing row by geo_type and geo_id, so saving it again
                // updates that row.
                colArrayId = new InsertOrReplaceParameter("array_id", TB_ARRAYS, ("geo_type", geoType), ("geo_id", geoIdVal));
                colGeoId = new ColumnParameter("geo_id", geoIdVal, DbType.Int32);
            }

            ColumnParameter colTitle = new ColumnParameter("title", title, DbType.String);
            ColumnParameter colGeoType = new ColumnParameter("geo_type", geoType, DbType.Int16);
            ColumnParameter colDateSub = new ColumnParameter("date_sub", datesub.DateToString(), DbType.DateTime);
            ColumnParameter colDateUp = new ColumnParameter("date_up", dateup.DateToString(), DbType.DateTime);
            ColumnParameter colOrg = new ColumnParameter("organism", orgs, DbType.String);
            ColumnParameter colCompl = new ColumnParameter("compl_info", compl, DbType.String);
            ColumnParameter colDesc = new ColumnParameter("description", desc, DbType.String);
            // Without embedded info, info_data gets an InsertOrReplaceParameter keyed by the same
            // geo_type and geo_id instead of a value.
            ColumnParameter colInfos = inclInfo
                ? new ColumnParameter("info_data", infData, DbType.Binary)
                : new InsertOrReplaceParameter("info_data", TB_ARRAYS,
                    ("geo_type", geoType),
                    ("geo_id", geoIdVal));

            long arrayId = DBInsOrReplace(TB_ARRAYS, colArrayId, colTitle, colGeoType, colGeoId, colDateSub, colDateUp, colOrg, colCompl,
                    colDesc, colInfos);
            // Custom-table entries are given geo id 0 in memory; the platform id is the only
            // parent key offered.
            addToArrayEntries(arrayId, customTable ? 0 : int.Parse(geoIdVal), title, datesub, dateup, orgs, compl, desc, entryType, session.PlatformID);
            return arrayId;
        }


        #endregion
        
        /// <summary>
        /// Metadata blob stored in info_data columns: a group name, optional probe name and id
        /// lists, and nested info tables flattened into string arrays. Every getter builds a new
        /// collection, so changing a returned set or dictionary does not change the stored data.
        /// </summary>
        [Serializable]
        internal class SerializableInfo
        {
            /// <summary>
            /// Each row holds an info key followed by alternating field names and values.
            /// </summary>
            private string[][] _attachedInfo;
            private string[] _probeNames;
            private string[] _probeIds;
            /// <summary>
            /// Set only by the constructors; the empty-string initializer is replaced by the
            /// constructor argument.
            /// </summary>
            public string GroupName { get; } = "";

            public SerializableInfo(string groupName)
            {
                GroupName = groupName;
            }

            /// <summary>
            /// Copies each key's info table from the InfoData into AttachedInfo.
            /// </summary>
            public SerializableInfo(string groupName, InfoData infoData) : this(groupName)
            {
                Dictionary<string, Dictionary<string, string>> infos = new Dictionary<string, Dictionary<string, string>>();
                foreach (string key in infoData.Keys)
                {
                    infos[key] = infoData.GetInfoTable(key).ToDictionary(ikv => ikv.Item1, ikv => ikv.Item2);
                }
                AttachedInfo = infos;
            }

            /// <summary>
            /// Reading converts the flat arrays back into a new dictionary; writing flattens the
            /// given dictionary.
            /// </summary>
            public Dictionary<string, Dictionary<string, string>> AttachedInfo
            {
                get { return stringToDict(); }
                set { _attachedInfo = dictToString(value); }
            }

            /// <summary>
            /// The setter copies the set into an array, so a null value throws from ToArray.
            /// </summary>
            public HashSet<string> ProbeIDs
            {
                get
                {
                    // An unset list reads as an empty set.
                    return new HashSet<string>(_probeIds ?? new string[0]);
                }
                set
                {
                    _probeIds = value.ToArray();
                }
            }

            public HashSet<string> ProbeNames
            {
                get
                {
                    return new HashSet<string>(_probeNames ?? new string[0]);
                }
                set
                {
                    _probeNames = value.ToArray();
                }
            }

            /// <summary>
            /// Reverses DataFormatManagement.SerializeObject for blobs written by the save methods.
            /// </summary>
            public static SerializableInfo Deserialize(byte[] byteData)
            {
                return DataFormatManagement.DeserializeObject<SerializableInfo>(byteData);
            }

            /// <summary>
            /// Flattens each outer entry into one row; for example, {"!Series_GSE1": {"title": "A",
            /// "type": "B"}} becomes [["!Series_GSE1", "title", "A", "type", "B"]].
            /// </summary>
            private string[][] dictToString(Dictionary<string, Dictionary<string, string>> infoDict)
            {
                string[][] data = new string[infoDict.Count][];

                int mainIndex = 0;
                foreach (KeyValuePair<string, Dictionary<string, string>> mainInfo in infoDict)
                {
                    int count = mainInfo.Value.Count;
                    // Each row needs two slots per field plus one for the outer key.
                    data[mainIndex] = new string[count * 2 + 1];
                    data[mainIndex][0] = mainInfo.Key;

                    int subInd = 1;
                    foreach (KeyValuePair<string, string> subInfo in mainInfo.Value)
                    {
                        data[mainIndex][subInd] = subInfo.Key;
                        data[mainIndex][subInd + 1] = subInfo.Value;
                        subInd += 2;
                    }
                    mainIndex++;
                }


                return data;
            }

            /// <summary>
            /// Rebuilds the nested dictionary written by dictToString; a later duplicate key
            /// overwrites an earlier one.
            /// </summary>
            private Dictionary<string, Dictionary<string, string>> stringToDict()
            {
                // A blob with no attached info reads as an empty dictionary.
                if (_attachedInfo == null)
                {
                    return new Dictionary<string, Dictionary<string, string>>();
                }

                Dictionary<string, Dictionary<string, string>> infoDict =
                    new Dictionary<string, Dictionary<string, string>>();
                for (int i = 0; i < _attachedInfo.Length; i++)
                {
                    string mainName = _attachedInfo[i][0];
                    infoDict[mainName] = new Dictionary<string, string>();
                    // Starts after the key and steps over name-value pairs.
                    for (int j = 1; j < _attachedInfo[i].Length; j += 2)
                    {
                        infoDict[mainName][_attachedInfo[i][j]] = _attachedInfo[i][j + 1];
                    }
                }

                return infoDict;
            }
        }
    }
    
}
