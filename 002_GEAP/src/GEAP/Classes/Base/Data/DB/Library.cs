/*
 * Keeps a library of microarray entries in an SQLite file: array records (GEO series, platforms
 * and samples, plus custom tables), their formats and saved R-object blobs, raw-data records and
 * annotation records. The table-name constants carry column and constraint attributes for the base
 * class, which either generates the tables (CreateNew) or checks them (FromFile). FromFile loads
 * three dictionaries of entry objects from the tables. After each write to the database, every
 * save method updates the same dictionaries, so memory follows the file. SaveFromRToDB is the
 * public save path: it reads the dialog's flags and calls private savers that serialize R objects
 * and session metadata. SerializableInfo is the data-contract blob written into the info_data
 * columns.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;
using GEAP.Forms.Dialog.Library;
using GEAP.StaticMethods.Extensions;
using GEAP.StaticMethods.Locals;
using GeapCommon.Extensions;
using GeapSDK.Language;
using GeapUI.UIElements;
using GEAP.Forms;
using System.Data.SQLite;
using GEAP.Classes.Base.Data.DB.Entries.Library;
using GEAP.Classes.Base.Transcriptome;
using GEAP.RMachinery;
using GEAP.StaticMethods.Locals.FileChecking;

namespace GEAP.Classes.Base.Data.DB
{
    public class Library : DataManagerBase
    {
        #region Fields

        /// <summary>
        /// Holds one row per array entry. geo_type stores an ArrayEntryType value as an integer and
        /// geo_id stores the numeric part of a GEO code, so GSE2034 becomes the Series type with
        /// geo_id 2034. Custom tables live here as well, under their own geo_type. The save methods
        /// find rows by the geo_type/geo_id pair.
        /// </summary>
        [Order(35)] [SetConstraint("geo_type, geo_id", true)]
        [SetConstraint("array_id")]
        [SetColumns("array_id INTEGER", "title TEXT", "geo_type INT2", "geo_id INT", "date_sub TEXT", "date_up TEXT",
            "organism TEXT", "compl_info TEXT", "description TEXT",
            "info_data BLOB", UseRowID = true)]
        public const string TB_ARRAYS = "geap_arrays";

        /// <summary>
        /// Links parent rows (top_id) to child rows (bottom_id) of geap_arrays, such as a series or
        /// platform to a sample. addToArrayEntries fills it with INSERT OR IGNORE, so linking the
        /// same pair a second time does not raise an error.
        /// </summary>
        [Order(41)] [SetConstraint("top_id, bottom_id")] [SetConstraint("top_id", "geap_arrays", "array_id")]
        [SetColumns("top_id INTEGER", "bottom_id INTEGER")]
        [SetConstraint("bottom_id", "geap_arrays", "array_id")]
        public const string TB_ARRAY_ASSOC = "geap_array_assoc";

        /// <summary>
        /// Each format row belongs to one array_id and stores the name of its R object and a
        /// serialized array of probe names. saveGeoFormatInfo finds rows by the
        /// array_id/format_name pair, so one array can hold several named formats.
        /// </summary>
        [Order(48)] [SetConstraint("array_id", "geap_arrays")]
        [SetColumns("format_id INTEGER", "array_id INT", "format_name TEXT", "robj_name TEXT", "probe_names blob",
            UseRowID = true)]
        [SetConstraint("format_id")]
        public const string TB_FORMATS = "geap_formats";

        /// <summary>
        /// Format-keyed tables such as this one hold the saved R object bytes of one format.
        /// saveMatrixFormatData picks the table through ArrayEntryFile.GetDataTableName for the
        /// entry type.
        /// </summary>
        [Order(54)] [SetConstraint("format_id", "geap_formats")] [SetConstraint("format_id")]
        [SetColumns("format_id INTEGER", "data BLOB", UseRowID = true)]
        public const string TB_PLATFORMS = "geap_platform_data";

        [Order(60)] [SetColumns("format_id INTEGER", "data BLOB", UseRowID = true)]
        [SetConstraint("format_id", "geap_formats")] [SetConstraint("format_id")]
        public const string TB_SAMPLES = "geap_sample_data";

        [Order(66)] [SetColumns("format_id INTEGER", "data BLOB", UseRowID = true)]
        [SetConstraint("format_id", "geap_formats")] [SetConstraint("format_id")]
        public const string TB_SERIES = "geap_series_data";

        /// <summary>
        /// Unlike the per-format data tables, custom-table data is keyed by array_id and also
        /// stores the R object name. For that reason callers pass the array id in the format-id
        /// slot for custom tables.
        /// </summary>
        [Order(72)] [SetConstraint("array_id", "geap_arrays")] [SetConstraint("array_id")]
        [SetColumns("array_id INTEGER", "robj_name TEXT", "data BLOB", UseRowID = true)]
        public const string TB_CUSTOM_TABLES = "geap_gct_data";

        /// <summary>
        /// Raw data records. title is the lookup key in saveRawData, so saving under an existing
        /// title targets that row. series_id and platform_id are optional and are set only when the
        /// session has them.
        /// </summary>
        [Order(78)] [SetConstraint("raw_id")]
        [SetColumns("raw_id INTEGER", "title TEXT UNIQUE", "raw_type TEXT", "robj_name TEXT",
            "series_id TEXT NULL", "platform_id TEXT NULL",
            "info_data BLOB", UseRowID = true)]
        public const string TB_RAW_INFO = "geap_raw_info";

        /// <summary>
        /// Stores the serialized R raw object for each raw_id, kept apart from its descriptive row
        /// in geap_raw_info.
        /// </summary>
        [Order(83)] [SetConstraint("raw_id", "geap_raw_info")] [SetConstraint("raw_id")]
        [SetColumns("raw_id INTEGER", "data BLOB")]
        public const string TB_RAW_DATA = "geap_raw_data";

        /// <summary>
        /// Annotation records. saveAnnotData uses annot_name as the lookup key. annot_type holds
        /// the AnnotEntryType value, and data holds either a zipped R package or serialized R
        /// object bytes.
        /// </summary>
        [Order(90)] [SetConstraint("annot_id")]
        [SetColumns("annot_id INTEGER", "annot_name TEXT UNIQUE", "annot_type INT2",
            "info_data BLOB", "data BLOB", UseRowID = true)]
        public const string TB_ANNOT_DATA = "geap_annot_data";

        /// <summary>
        /// Pairs an association key string with an annotation row. The key pair is constrained
        /// jointly, and annot_id references geap_annot_data.
        /// </summary>
        [Order(95)] [SetColumns("assoc_key TEXT", "annot_id INTEGER")] [SetConstraint("assoc_key, annot_id")]
        [SetConstraint("annot_id", "geap_annot_data")]
        public const string TB_ANNOT_ASSOC = "geap_annot_assoc";

        /// <summary>
        /// Annotation entries, keyed by annot_id. The save methods add to this dictionary or
        /// replace entries in it.
        /// </summary>
        private readonly Dictionary<long, AnnotEntryFile> _annotEntries;
        /// <summary>
        /// Array entries of every type, keyed by array_id. saveGeoFormatInfo and
        /// saveMatrixFormatData index this dictionary directly, so an array must be stored here
        /// before formats are saved for it.
        /// </summary>
        private readonly Dictionary<long, ArrayEntryFile> _arrayEntries;

        /// <summary>
        /// Matches a GEO code, meaning a GSE, GPL or GSM prefix followed by digits, ignoring case;
        /// getGEOEntry uses it. The lazy quantifier still takes every digit because of the $
        /// anchor, so "GSE2034" yields type "GSE" and code "2034".
        /// </summary>
        private readonly Regex _geoPattern;
        private readonly Dictionary<long, RawEntryFile> _rawEntries;

        #endregion

        #region Constructors

        /// <summary>
        /// The constructor is private, so libraries are obtained only through CreateNew or
        /// FromFile. These set up the tables or load the entries after construction.
        /// </summary>
        private Library(string filePath) : base(filePath)
        {
            // Each checker object receives this library.
            ArrayEntryLibCheck = new ArrayEntryLibCheck(this);
            RawEntryLibCheck = new RawEntryLibCheck(this);
            AnnotEntryLibCheck = new AnnotEntryLibCheck(this);

            _arrayEntries = new Dictionary<long, ArrayEntryFile>();
            _rawEntries = new Dictionary<long, RawEntryFile>();
            _annotEntries = new Dictionary<long, AnnotEntryFile>();
            _geoPattern = new Regex("^(?<type>GSE|GPL|GSM)(?<code>[0-9]+?)$", RegexOptions.Compiled | RegexOptions.IgnoreCase);
        }

        #endregion

        /// <summary>[array_id = [entrydata]]</summary>
        public Dictionary<long, AnnotEntryFile> AnnotEntries => _annotEntries;

        /// <summary>
        ///     Estrutura que possui métodos para realizar a checagem de entradas de anotações na biblioteca.
        /// </summary>
        public AnnotEntryLibCheck AnnotEntryLibCheck { get; }

        /// <summary>[array_id = [entrydata]]</summary>
        public Dictionary<long, ArrayEntryFile> ArrayEntries => _arrayEntries;

        /// <summary>
        ///     Estrutura que possui métodos para realizar a checagem de entradas na biblioteca.
        /// </summary>
        public ArrayEntryLibCheck ArrayEntryLibCheck { get; }

        /// <summary>[array_id = [entrydata]]</summary>
        public Dictionary<long, RawEntryFile> RawEntries => _rawEntries;

        /// <summary>
        ///     Estrutura que possui métodos para realizar a checagem de entradas de dados crus na biblioteca.
        /// </summary>
        public RawEntryLibCheck RawEntryLibCheck { get; }

        /// <summary>
        /// Creates the directory and an empty SQLite file, and throws IOException if the file
        /// cannot then be opened for reading and writing. It then builds the tables before
        /// returning the library, which starts with empty entry dictionaries.
        /// </summary>
        public static Library CreateNew(string filePath)
        {
            // Create a new empty file on the spot
            Directories.GetOrCreateDirectoryForFile(filePath);
            SQLiteConnection.CreateFile(filePath);

            if (!Directories.IsFileAvailable(filePath, FileAccess.ReadWrite))
                throw new IOException(
                    $"Não é possível criar o arquivo de biblioteca no caminho: \"{filePath}\"".Eng(
                        $"Could not create library in the path: \"{filePath}\""));

            var newLibrary = new Library(filePath);
            newLibrary.GenerateNewTables();
            return newLibrary;
        }

        /// <summary>
        /// Checks read access, then CheckAndGetTableInfoFields, then fills the array, raw and
        /// annotation dictionaries in that order, one entry per row. Nothing is loaded from the
        /// format, data or association tables here.
        /// </summary>
        public static Library FromFile(string filePath)
        {
            if (!Directories.IsFileAvailable(filePath, FileAccess.Read))
                throw new IOException(
                    $"Não é possível abrir o arquivo de biblioteca no caminho".Eng(
                        $"Could not open the library file through the following path") +
                    $": \"{filePath}\"");

            var lib = new Library(filePath);
            lib.CheckAndGetTableInfoFields();

            string sql = "SELECT array_id, geo_type, geo_id, date_sub, date_up, title, organism, compl_info, description FROM geap_arrays";

            /* Initializing Array REntries
             * Array Id > The ID of the current eArray entry
             * Geo Type > The file type (GEO Series, GEO Platform, GEO Sample, GEAP Series Matrix (CT))
             * Geo Id > The file id, as in the code inside the file name. E.g., GSE + X + .txt ; where 'X' is the code.
             */
            lib.DBReadResults(sql, reader =>
            {
                // The entry is stored under its own EntryID. If two rows give the same id, the
                // later row replaces the earlier entry.
                var entr = ArrayEntryFile.FromEntryRow(lib, reader);
                lib._arrayEntries[entr.EntryID] = entr;
            });

            sql = "SELECT raw_id, raw_type, title, robj_name, platform_id, series_id, info_data FROM geap_raw_info";
            lib.DBReadResults(sql, reader =>
            {
                var entr = RawEntryFile.FromEntryRow(lib, reader);
                lib._rawEntries[entr.EntryID] = entr;
            });

            sql = "SELECT annot_id, annot_name, annot_type, info_data FROM geap_annot_data";
            lib.DBReadResults(sql, reader =>
            {
                var entr = AnnotEntryFile.FromEntryRow(lib, reader);
                lib._annotEntries[entr.EntryID] = entr;
            });

            return lib;
        }

        /// <summary>
        /// Calls RenewObject on every loaded array, annotation and raw entry, in that order.
        /// </summary>
        public void RenewChecking()
        {
            foreach (var entData in _arrayEntries.Values) entData.RenewObject();

            foreach (var entData in _annotEntries.Values) entData.RenewObject();

            foreach (var entData in _rawEntries.Values) entData.RenewObject();
        }

        /// <summary>
        /// The order of the steps matters. Links to parents are made in addToArrayEntries only when
        /// the parent entry is already in _arrayEntries, so the platform is saved first, then the
        /// series (which can link to the platform), then samples (which can link to both). Raw data
        /// and annotations do not create array links.
        /// </summary>
        public void SaveFromRToDB(AnalysisSession session, SaveInLib saveInLibDlg)
        {
            // Platform
            if (saveInLibDlg.SaveGPL)
                savePlatform(session, saveInLibDlg);

            if (saveInLibDlg.SaveSeries)
            {
                // Stays 0 until a series row is found or written. Below, a non-positive value
                // means that no existing GSE row was found.
                var seriesId = 0L;

                if (saveInLibDlg.SaveSeries_AsGSE)
                {
                    // When GSE info is not to be rewritten, the existing row is looked up by the
                    // session's GSE code. If none is found (a result of 0 or less), the info is
                    // saved anyway, because the matrix needs an array row to attach to.
                    if (!saveInLibDlg.SaveSeries_GSEInfo) seriesId = getGEOEntry(session.SeriesID);

                    // Save GSE Info
                    if (saveInLibDlg.SaveSeries_GSEInfo || seriesId <= 0) seriesId = saveSeriesInfo(session, saveInLibDlg);

                    // Save series matrix if requested
                    if (saveInLibDlg.SaveSeries_SaveData)
                    {
                        var formatName = saveInLibDlg.SaveSeries_FormatName;
                        // Writes the format row first, because its returned id is the key of the
                        // matrix data row written next.
                        var formatId = saveGeoFormatInfo(session.R_SeriesMatrix_Name, seriesId, formatName,
                            ArrayEntryType.Series);

                        saveMatrixFormatData(session, ArrayEntryType.Series, session.R_SeriesMatrix_Name, formatName,
                            seriesId, formatId);
                    }
                }
                else
                {
                    // The non-GSE path creates a new custom-table array row and saves the matrix
                    // under format name "U". seriesId is passed as both arrayId and formatId
                    // because custom-table data is keyed by array_id.
                    seriesId = saveSeriesInfo(session, saveInLibDlg);

                    // Saving as GCT. 
                    const string fName = "U"; string objName = session.R_SeriesMatrix_Name;
                    saveMatrixFormatData(session, ArrayEntryType.CustomTable, objName, fName, seriesId, seriesId);
                }
            }

            // Samples are saved directly to the DB
            if (saveInLibDlg.SaveSamples)
                saveSeparatedSamples(session, saveInLibDlg);

            // Raw is saved directly to the DB
            if (saveInLibDlg.SaveRaw)
                saveRawData(session, saveInLibDlg);

            if (saveInLibDlg.SaveAnnot)
                foreach (var annotName in saveInLibDlg.SaveAnnot_Names)
                    saveAnnotData(session, saveInLibDlg, annotName);
        }


        /// <summary>
        /// Builds the in-memory entry for an array row that has just been written and stores it
        /// under arrayId, replacing any entry with that id. Custom tables get a
        /// CustomTableEntryFile and no parent links. Every other type gets a GeoEntryFile and is
        /// linked to each parent key that TestEntryCode accepts and that matches a loaded
        /// GeoEntryFile of the same type and code. Keys that fail to parse, or that have no loaded
        /// entry, are skipped without error.
        /// </summary>
        private void addToArrayEntries(long arrayId, int geoId, string title, DateTime dateSub, DateTime dateUp,
            string organism, string complInfo, string description, ArrayEntryType type, params string[] parentGeoKeys)
        {
            ArrayEntryFile arrayEntryFile;

            if (type == ArrayEntryType.CustomTable)
                arrayEntryFile = new CustomTableEntryFile(arrayId, geoId, this);
            else
            {
                arrayEntryFile = new GeoEntryFile(arrayId, geoId, this, type);

                // Check if its parents are
                foreach (var parKey in parentGeoKeys)
                    if (ArrayEntryFile.TestEntryCode(parKey, out var parentType, out var parentCode))
                    {
                        // Looks for the parent among the GeoEntryFile entries already loaded. Only
                        // in-memory entries are searched, not the database.
                        var parentArray = _arrayEntries.Values.OfType<GeoEntryFile>()
                            .FirstOrDefault(en => en.EntryType == parentType && en.GeoID == parentCode);

                        if (parentArray != null)
                        {
                            (arrayEntryFile as GeoEntryFile).ParentEntries[parentArray.EntryID] = parentArray;
                            parentArray.ChildrenEntries[arrayEntryFile.EntryID] = arrayEntryFile as GeoEntryFile;

                            DBNonQuery(
                                $"INSERT OR IGNORE INTO {TB_ARRAY_ASSOC} (top_id, bottom_id) VALUES ({parentArray.EntryID}, {arrayEntryFile.EntryID})"
                            );
                        }
                    }
            }

            arrayEntryFile.Title = title;

            arrayEntryFile.DateSub = dateSub;
            arrayEntryFile.DateUp = dateUp;

            arrayEntryFile.Organism = organism;
            arrayEntryFile.ComplInfo = complInfo;
            arrayEntryFile.Description = description;

            _arrayEntries[arrayId] = arrayEntryFile;
        }

        /// <summary>
        /// Parses a GEO code with _geoPattern and returns the array_id of the matching row. Null or
        /// non-matching input throws ArgumentException, and a code with too many digits for an int
        /// makes int.Parse throw OverflowException. For example, "GSE2034" queries geo_type = (int)
        /// of the type from PrefixToType("GSE") and geo_id = 2034.
        /// </summary>
        private long getGEOEntry(string geoID)
        {
            if (geoID == null || !_geoPattern.TryMatch(geoID, out var m))
                throw new ArgumentException("ID de sessão inválido: " + geoID);

            var geoType = CheckHelpers.PrefixToType(m.Groups["type"].Value);
            var geoCode = int.Parse(m.Groups["code"].Value);

            // Check if exists
            var sqlSelect = $"SELECT array_id FROM {TB_ARRAYS} WHERE geo_type = {(int)geoType} AND geo_id = {geoCode}";
            return DBGetValue<long>(sqlSelect);
        }

        /// <summary>
        /// Builds the stored R object name as format name, then matrix name, then array id. The
        /// greedy pattern deletes everything from the first '[' to the last ']'. For example,
        /// "mat[1]" with format "U" and array 7 becomes "Umat7", and "a[1]b[2]" becomes just "a"
        /// before the parts are joined.
        /// </summary>
        private string getPureRObjName(string matrixRObjName, string formatName, long arrayId)
        {
            var oldMatrixNames = Regex.Replace(matrixRObjName, @"\[.+\]", "");
            return $"{formatName}{oldMatrixNames}{arrayId}";
        }

        /// <summary>
        /// Custom tables always map to the CustomTable type. Otherwise the InfoType value is cast
        /// directly, and savePlatform stores this number as the platform row's geo_type.
        /// </summary>
        private int infoToGeoTypeNumber(FileCheck.InfoType type, bool isCustomTable = false)
        {
            if (isCustomTable)
                return (int)ArrayEntryType.CustomTable;

            return (int)type;
        }

        /// <summary>
        /// Maps an info type to the table holding its data. The custom-table flag takes priority
        /// over the type.
        /// </summary>
        private string infoToTableName(FileCheck.InfoType type, bool isCustomTable = false)
        {
            if (isCustomTable)
                return TB_CUSTOM_TABLES;

            switch (type)
            {
                case FileCheck.InfoType.Sample:
                    return TB_SAMPLES;

                case FileCheck.InfoType.Series:
                    return TB_SERIES;

                case FileCheck.InfoType.Platform:
                    return TB_PLATFORMS;

                case FileCheck.InfoType.Annotation:
                    return TB_ANNOT_DATA;

                default:
                    return "?Table";
            }
        }


        /// <summary>
        /// Saves one annotation, named annotName, from the session. The blob and the probe sets
        /// depend on AnnotationType: an R package folder is zipped, a BGX object yields probe ids
        /// and names, and a data table yields row names. The Unknown type returns before anything
        /// is written. The row is then inserted or replaced under annot_name, and the in-memory
        /// entry is replaced with one carrying the association keys and probe sets.
        /// </summary>
        private void saveAnnotData(AnalysisSession session, SaveInLib saveInLibDlg, string annotName)
        {
            // Identifies the target row by annot_name, so saving a name that already exists
            // targets that annotation's row.
            var objValuePairs = new InsertOrReplaceParameter("annot_id",
                TB_ANNOT_DATA, ("annot_name", annotName));

            var colNameP = new ColumnParameter("annot_name", annotName);

            var colTypeP = new ColumnParameter("annot_type", (int)session.AnnotationType, System.Data.DbType.Int16);

            // These are placeholders. Both columns get their real values after the switch.
            var infoP = new ColumnParameter("info_data", new byte[0]);
            var dataP = new ColumnParameter("data", new byte[0]);

            SerializableInfo serialInfo;

            // The sets start empty, so types that fill only some of them (a package has no probes,
            // and a data table has no probe ids) still store empty sets.
            var assocKeysToSave = new HashSet<string>();
            var probeNamesToSave = new HashSet<string>();
            var probeIdsToSave = new HashSet<string>();

            var tmpName = session.R_AnnotDataObj_Name;
            byte[] blobData;

            switch (session.AnnotationType)
            {
                case AnnotEntryType.RPackage:
                    var filePath = session.LocalRPackagePaths[annotName];

                    var pkgName = annotName;
                    serialInfo = new SerializableInfo(pkgName);

                    assocKeysToSave.Add(pkgName);

                    // The zip is built at the package folder's path plus ".zip".
                    // ZipFile.CreateFromDirectory throws IOException if that file already exists.
                    // The TempFile is disposed once the bytes are read.
                    using (var tempPath = new TempFile(filePath + ".zip"))
                    {
                        ZipFile.CreateFromDirectory(filePath, tempPath.FileName);
                        blobData = File.ReadAllBytes(tempPath.FileName);
                    }

                    // For a package, the annotation's R object name is the package name itself.
                    tmpName = annotName;
                    break;

                // The group name is the first non-empty value among PlatformID, RawGroupName and
                // annotName. Probe ids and names come from two columns of the R object's genes
                // table.
                case AnnotEntryType.BGX:
                    // Create serializable object
                    serialInfo = new SerializableInfo(session.PlatformID.OrIfEmpty(session.RawGroupName, annotName))
                    {
                        ProbeIDs = probeIdsToSave = new HashSet<string>(RCommands.GetStringArray(tmpName + "$genes$Array_Address_Id", 5000)),
                        ProbeNames = probeNamesToSave = new HashSet<string>(RCommands.GetStringArray(tmpName + "$genes$Probe_Id", 5000))
                    };


                    // BGX annotations are linked to the raw group and, when one is set, to the
                    // platform.
                    assocKeysToSave.Add(session.RawGroupName);
                    if (!string.IsNullOrEmpty(session.PlatformID)) assocKeysToSave.Add(session.PlatformID);

                    blobData = RCommands.RObjectToBytes(tmpName, session);
                    break;

                // Only row names of the R table are recorded, as probe names, and no extra
                // association key is added.
                case AnnotEntryType.DataTable:
                    // Create serializable object
                    serialInfo = new SerializableInfo(session.PlatformID.OrIfEmpty(session.RawGroupName, annotName))
                        {ProbeNames = probeNamesToSave = new HashSet<string>(RCommands.RowNames(tmpName, 50))};

                    blobData = RCommands.RObjectToBytes(tmpName, session);
                    break;

                case AnnotEntryType.Unknown:
                default:
                    return;
            }

            // The series code, when present, is added as an association key for every annotation
            // type.
            if (!string.IsNullOrEmpty(session.SeriesID)) assocKeysToSave.Add(session.SeriesID);

            infoP.ColValue = serialInfo.SerializeContract();
            dataP.ColValue = blobData;

            // The returned row id is also the dictionary key for the new entry.
            var annotId = DBInsOrReplace(TB_ANNOT_DATA, objValuePairs, colNameP, colTypeP, infoP, dataP);

            _annotEntries[annotId] = new AnnotEntryFile(annotId, session.AnnotationType, this)
            {
                Associations = assocKeysToSave,
                RObjectName = tmpName,
                GroupName = serialInfo.GroupName,

                ProbeIdListNames = probeNamesToSave,
                ProbeIdListIds = probeIdsToSave
            };
        }

        /// <summary>
        /// Writes or replaces the format row for the (arrayId, formatName) pair and returns its
        /// format_id. Probe names come from the R object's row names, and a result with exactly one
        /// name is stored as an empty array. Precondition: arrayId must already be in
        /// _arrayEntries, or the indexer throws KeyNotFoundException. Callers run addToArrayEntries
        /// first for this reason.
        /// </summary>
        private long saveGeoFormatInfo(string matrixRObjName, long arrayId, string formatName, ArrayEntryType type)
        {
            var objRealName = getPureRObjName(matrixRObjName, formatName, arrayId);
            var probeNames = RCommands.RowNames(matrixRObjName, 20);
            if (probeNames.Length == 1)
                probeNames = new string[0];

            var objValuePairs = new InsertOrReplaceParameter("format_id",
                TB_FORMATS, ("array_id", arrayId.ToString()), ("format_name", formatName));

            ColumnParameter arrIdP = new ColumnParameter("array_id", (object)arrayId, System.Data.DbType.Int64),
                formatNameP = new ColumnParameter("format_name", formatName, System.Data.DbType.String),
                objNameP = new ColumnParameter("robj_name", objRealName, System.Data.DbType.String),
                namesP = new ColumnParameter("probe_names",
                    DataFormatManagement.SerializeArray<string>(probeNames));

            var formatId = DBInsOrReplace(TB_FORMATS, objValuePairs, arrIdP, formatNameP, objNameP, namesP);

            // Only GeoEntryFile entries keep a Formats map, so for any other entry type only the
            // database row is written.
            if (_arrayEntries[arrayId] is GeoEntryFile geoEntr)
            {
                geoEntr.Formats[formatId] = new FormatEntryFile(geoEntr, formatName, formatId, this)
                    {RObjectName = objRealName};

                geoEntr.Formats[formatId].ProbeIdListNames = new HashSet<string>(probeNames);
            }

            return formatId;
        }

        /// <summary>
        /// Copies the R matrix into a temporary R variable, saves that variable to a temp file
        /// under the session folder and reads the bytes. It then writes them to the type's data
        /// table and returns the row id. For custom tables the key column is array_id and robj_name
        /// is stored too; for other types the key is format_id. The finally block disposes the
        /// temporary R variable even if saving fails.
        /// </summary>
        private long saveMatrixFormatData(AnalysisSession session, ArrayEntryType type, string matrixRObjName,
            string formatName, long arrayId, long formatId)
        {
            var objRealName = getPureRObjName(matrixRObjName, formatName, arrayId);

            var rInfo = RCommands.InitTempVar(matrixRObjName);
            try
            {
                byte[] rawData;
                // The file name inside the session temp folder is fixed, and the TempFile is
                // disposed once the bytes are read.
                using (var tempPath = new TempFile(session.TempFolder + "/tmpObj"))
                {
                    RCommands.SaveRObject(rInfo, tempPath.FileName, false);
                    rawData = File.ReadAllBytes(tempPath.FileName);
                }


                var tableName = ArrayEntryFile.GetDataTableName(type);
                var paramName = type == ArrayEntryType.CustomTable ? "array_id" : "format_id";

                var paramsCol = new List<ColumnParameter>
                {
                    new ColumnParameter(paramName, formatId),
                    new ColumnParameter("data", rawData, System.Data.DbType.Binary)
                };

                if (type == ArrayEntryType.CustomTable)
                {
                    // Places robj_name between the key and data parameters, and also records the
                    // stored name on the in-memory custom-table entry, if there is one.
                    paramsCol.Insert(1, new ColumnParameter("robj_name", objRealName, System.Data.DbType.String));
                    var customTableEntry = _arrayEntries[arrayId] as CustomTableEntryFile;
                    if (customTableEntry != null) customTableEntry.RObjectName = objRealName;
                }

                return DBInsOrReplace(tableName, paramsCol.ToArray());
            }
            finally
            {
                rInfo?.Dispose();
            }
        }

        /// <summary>
        /// Runs only when the session has a platform ID and platform metadata. The ID must match
        /// GPL followed by digits; this check is case-sensitive, unlike _geoPattern. Title,
        /// organism, extra info, description and dates come from "!Platform_" fields with
        /// fallbacks. The row is inserted or replaced under the (geo_type, geo_id) pair, the
        /// in-memory entry is rebuilt, and, if requested, the platform matrix is saved as format
        /// "U".
        /// </summary>
        private void savePlatform(AnalysisSession session, SaveInLib saveInLibDlg)
        {
            if (!string.IsNullOrEmpty(session.PlatformID) && !session.Data.PlatformInfo.IsEmpty)
            {
                var platId = session.PlatformID;
                if (!new Regex("^GPL(?<code>[0-9]+?)$").TryMatch(platId, out var m))
                    throw new ArgumentException(
                        "ID de plataforma inválida".Eng("Invalid platform ID") + ": " + platId);

                // For example, "GPL570" gives platformCode 570, which becomes geo_id.
                var platformCode = int.Parse(m.Groups["code"].Value);
                var geoTypeStr = infoToGeoTypeNumber(FileCheck.InfoType.Platform).ToString();

                var saveGpl_info = saveInLibDlg.SaveGPL_Info;

                var newTitle = getGplInfo("title");
                var newOrganism = getGplInfo("organism").OrIfEmpty(getGplInfo("organism_ch1"));
                var newComplInfo = getGplInfo("manufacturer").OrIfEmpty(getGplInfo("contact_institute"),
                    getGplInfo("contact_name"));
                var newDesc = getGplInfo("description").OrIfEmpty(getGplInfo("manufacture_protocol"));

                // GEO DATES MUST BE ALWAYS IN YYYY-mm-dd FORMAT!!!! (ISO 8601)
                var dateSub = getGplInfo("submission_date")
                    .OrIfEmpty(DateTime.Now.DateToString(true))
                    .StringToDate(true);

                // GEO dates are expected as yyyy-mm-dd. A missing date falls back to today's date
                // formatted the same way and parsed back, so a platform without dates gets the
                // current day for both.
                var dateUp = getGplInfo("last_update_date")
                    .OrIfEmpty(DateTime.Now.DateToString(true))
                    .StringToDate(true);

                OrderedDictionary<string, OrderedDictionary<string, string>> infoDict = 
                    new OrderedDictionary<string, OrderedDictionary<string, string>>();

                // Obtaining additional info - if packed
                if (saveGpl_info && (saveGpl_info = !session.Data.PlatformInfo.IsEmpty))
                    infoDict["!Platform_" + session.Data.PlatformInfo.Keys.First()] =
                        new OrderedDictionary<string, string>(session.Data.PlatformInfo
                            .GetInfoTable(session.Data.PlatformInfo.Keys.First()).ToDictionary(kv => kv.Item1, kv => kv.Item2));

                // Reads a field of this platform. For example, getGplInfo("title") looks up
                // "!Platform_title" under platId.
                string getGplInfo(string suffix)
                {
                    return session.Data.PlatformInfo[platId, "!Platform_" + suffix];
                }

                var arrayIDP = new InsertOrReplaceParameter("array_id",
                    TB_ARRAYS, ("geo_type", geoTypeStr), ("geo_id", platformCode.ToString()));

                ColumnParameter titleP = new ColumnParameter("title", newTitle, System.Data.DbType.String),
                    geoTypeP = new ColumnParameter("geo_type", geoTypeStr, System.Data.DbType.Int16),
                    geoIdP = new ColumnParameter("geo_id", platformCode, System.Data.DbType.Int32),
                    dateSubP = new ColumnParameter("date_sub", dateSub.DateToString(), System.Data.DbType.DateTime),
                    dateUpP = new ColumnParameter("date_up", dateUp.DateToString(), System.Data.DbType.DateTime),
                    organismP = new ColumnParameter("organism", newOrganism, System.Data.DbType.String),
                    complInfoP = new ColumnParameter("compl_info", newComplInfo, System.Data.DbType.String),
                    descriptionP = new ColumnParameter("description", newDesc, System.Data.DbType.String),
                    infoP = !saveGpl_info
                        ? null
                        : new ColumnParameter("info_data", new SerializableInfo(platId)
                            {AttachedInfo = infoDict}.SerializeContract(), System.Data.DbType.Binary);

                var arrayId = DBInsOrReplace(TB_ARRAYS, arrayIDP, titleP, geoTypeP, geoIdP,
                    dateSubP, dateUpP, organismP, complInfoP, descriptionP, infoP);

                // Platforms are added without parent keys, so they are only ever parents in the
                // array tree.
                addToArrayEntries(arrayId, platformCode, newTitle, dateSub, dateUp, newOrganism, newComplInfo,
                    newDesc, ArrayEntryType.Platform);

                // Save data as Matrix R object
                if (saveInLibDlg.SaveGPL_Content)
                {
                    var formatName = "U";
                    var formatId = saveGeoFormatInfo(session.R_PlatformMatrix_Name, arrayId, formatName,
                        ArrayEntryType.Platform);

                    saveMatrixFormatData(session, ArrayEntryType.Platform, session.R_PlatformMatrix_Name, formatName,
                        arrayId, formatId);
                }
            }
        }

        /// <summary>
        /// Saves the session's raw R object as a raw record named by the dialog. For data tables,
        /// probe names are the object's row names; for Illumina expression sets they are the row
        /// names of exprs(...). Unknown returns before anything is written. Any other value
        /// continues with no probe names, which the getter reports as an empty set.
        /// </summary>
        private void saveRawData(AnalysisSession session, SaveInLib saveInLibDlg)
        {
            var rawDT = session.GetRawDataType();

            var serialInfo = new SerializableInfo(session.RawGroupName);

            switch (rawDT)
            {
                case RawDataType.DataTable:
                    // retrieve probes as they are (may not have GenomicRanges information, though)
                    serialInfo.ProbeNames = new HashSet<string>(RCommands.RowNames(session.R_RawObject_Name, 20));
                    break;

                case RawDataType.ExpressionSetIllumina:
                    // retrieve probes as they are (may not have GenomicRanges information, though)
                    serialInfo.ProbeNames = new HashSet<string>(RCommands.RowNames("exprs(" + session.R_RawObject_Name + ")", 20));
                    break;

                case RawDataType.Unknown:
                    // Cannot save
                    return;
            }

            // Appending metap
            serialInfo.AppendMetaPars(session.RawMetaInfo);

            var objData = RCommands.RObjectToBytes(session.R_RawObject_Name, session);

            List<ColumnParameter> infoValuePairs = new List<ColumnParameter>();
            // Identifies the row by its unique title, so a second save with the same name targets
            // the existing record instead of adding one.
            infoValuePairs.Add(new InsertOrReplaceParameter("raw_id",
                TB_RAW_INFO, ("title", saveInLibDlg.SaveRaw_Name)));

            infoValuePairs.Add(new ColumnParameter("title", saveInLibDlg.SaveRaw_Name));
            infoValuePairs.Add(new ColumnParameter("raw_type", rawDT.GetValueText()));
            infoValuePairs.Add(new ColumnParameter("robj_name", session.R_RawObject_Name));
            infoValuePairs.Add(new ColumnParameter("info_data", serialInfo.SerializeContract()));

            // This is the same list, not a copy. The optional series and platform columns are
            // appended to the parameters already built.
            List<ColumnParameter> objValuePairs = infoValuePairs;


            if (!string.IsNullOrEmpty(session.SeriesID)) objValuePairs.Add(new ColumnParameter("series_id", session.SeriesID));

            if (!string.IsNullOrEmpty(session.PlatformID)) objValuePairs.Add(new ColumnParameter("platform_id", session.PlatformID));

            var rawId = DBInsOrReplace(TB_RAW_INFO, objValuePairs.ToArray());
            // The blob goes into its own row keyed by the raw_id just returned, after the info row
            // exists to be referenced.
            DBInsOrReplace(TB_RAW_DATA, new ColumnParameter("raw_id", rawId), new ColumnParameter("data", objData));

            _rawEntries[rawId] = new RawEntryFile(rawId, rawDT, this)
                {RObjectName = session.R_RawObject_Name};
        }

        /// <summary>
        /// Saves every GSM sample in the session. Samples not yet in the library get new array
        /// rows, with metadata and links to the series and platform. Then every sample (new or
        /// already stored) that matches a column of the session data gets its own one-column
        /// format, cut from the series matrix. The method returns early when there is no sample
        /// info or no GSM-named key.
        /// </summary>
        private void saveSeparatedSamples(AnalysisSession session, SaveInLib saveInLibDlg)
        {
            if (session.Data.SamplesInfo.IsEmpty) return;


            var gsmPattern = new Regex("^GSM(?<code>[0-9]+?)$");

            // Take all keys that are named as GSMs
            var gsmKeys = session.Data.SamplesInfo.Keys.Where(k => gsmPattern.IsMatch(k)).ToArray();

            if (!gsmKeys.Any()) return;

            // Get current existing samples in the library
            string sampleGeoType = $"{(int)ArrayEntryType.Sample}";

            // For example, keys "GSM100" and "GSM101" give geoIds [100, 101] and the query "geo_id
            // IN (100, 101)".
            List<int> geoIds = gsmKeys.Select(k => int.Parse(gsmPattern.Match(k).Groups["code"].Value)).ToList();

            var qryStrGsmIds = string.Join(", ", geoIds);
            var qryStrArrayGsm =
                $"SELECT array_id, geo_id FROM geap_arrays WHERE geo_type = {sampleGeoType} AND geo_id IN ({qryStrGsmIds})";

            var existingIds = DBGetResults(qryStrArrayGsm,
                sdr => (arrayId: Convert.ToInt64(sdr["array_id"]), geoId: Convert.ToInt32(sdr["geo_id"]))).ToDictionary(
                kv => kv.geoId, kv => kv.arrayId);

            // Except drops codes already stored and also removes duplicates, so each new sample is
            // inserted once.
            geoIds = geoIds.Except(existingIds.Keys).ToList();


            // Data that will be retrieved. 
            var geoKey = gsmKeys.First();

            // The local function captures the geoKey variable itself, not its value. Reassigning
            // geoKey in the loop below therefore moves every lookup to the current sample.
            string gsmData(string suffix)
            {
                return session.Data.SamplesInfo[geoKey, "!Sample_" + suffix];
            }

            System.Data.DbType charType = System.Data.DbType.String;
            // The parameter objects are created once and their ColValue is overwritten for each
            // sample. objArrId carries the geo_id column. objInfo exists only when sample info is
            // embedded.
            ColumnParameter objArrId = new ColumnParameter("geo_id", "", System.Data.DbType.Int32), 
                objTitle = new ColumnParameter("title", "", charType), 
                objGeoType = new ColumnParameter("geo_type", (short)ArrayEntryType.Sample, System.Data.DbType.Int16), 
                objDtSbm = new ColumnParameter("date_sub", "", System.Data.DbType.DateTime), 
                objDtUp = new ColumnParameter("date_up", "", System.Data.DbType.DateTime), 
                objOrganism = new ColumnParameter("organism", "", charType), 
                objComplInfo = new ColumnParameter("compl_info", "", charType), 
                objDescription = new ColumnParameter("description", "", charType), 
                objInfo = saveInLibDlg.SaveSamples_EmbedInfo ? new ColumnParameter("info_data", null, System.Data.DbType.Binary) : null;

            foreach (var geoCode in geoIds)
            {
                // Rebuilding the key here points gsmData at this sample's metadata.
                geoKey = $"GSM{geoCode}";

                var objArrIdP = new InsertOrReplaceParameter("array_id",
                    TB_ARRAYS, ("geo_type", sampleGeoType), ("geo_id", geoCode.ToString()));

                objArrId.ColValue = geoCode;

                var title = gsmData("title").OrIfEmpty();
                objTitle.ColValue = title;

                var dateSub = gsmData("submission_date")
                    .OrIfEmpty(DateTime.Now.DateToString(true))
                    .StringToDate(true);
                objDtSbm.ColValue = dateSub;

                var dateUp = gsmData("last_update_date")
                    .OrIfEmpty(DateTime.Now.DateToString(true))
                    .StringToDate(true);
                objDtUp.ColValue = dateUp;

                // The first non-empty value among the listed "!Sample_" fields is used. The same
                // fallback pattern applies to complInfo and description.
                var organism = gsmData("platform_organism")
                    .OrIfEmpty(gsmData("organism_ch1"), gsmData("sample_organism"), gsmData("organism"));
                objOrganism.ColValue = organism;

                var complInfo = gsmData("source_name")
                    .OrIfEmpty(gsmData("source_name_ch1"), gsmData("data_processing"));
                objComplInfo.ColValue = complInfo;

                var description = gsmData("characteristics_ch1")
                    .OrIfEmpty(gsmData("description"));
                objDescription.ColValue = description;

                var cache = saveInLibDlg.SaveSamples_EmbedInfo
                                            ? new OrderedDictionary<string, string>(
                                                session.Data.SamplesInfo.GetInfoTable(geoKey)
                                                .ToDictionary(kv => kv.Item1, kv => kv.Item2))
                                            : null;
            

                // The group name for the embedded info is the dialog's format name, or "Author"
                // followed by the session identifier when that name is empty.
                var seriesName = saveInLibDlg.SaveSeries_FormatName.OrIfEmpty("Author" + session.SessionLocalIdentifier);
                if (saveInLibDlg.SaveSamples_EmbedInfo)
                    objInfo.ColValue = new SerializableInfo(seriesName)
                        {AttachedInfo = new OrderedDictionary<string, OrderedDictionary<string, string>>() { { "!Sample_" + geoKey, cache} }}.SerializeContract();
                


                // Stores the new array_id in existingIds, so the format loop below also covers
                // samples inserted just now.
                existingIds[geoCode] = DBInsOrReplace(TB_ARRAYS, objArrIdP, objTitle, objGeoType, objArrId, objDtSbm, objDtUp,
                    objOrganism, objComplInfo, objDescription, objInfo);

                // Passes the series and platform codes as parent keys. Links are made only to
                // those entries that are already loaded, which is why SaveFromRToDB saves them
                // before samples.
                addToArrayEntries(existingIds[geoCode], geoCode, title,
                    dateSub, dateUp, organism, complInfo,
                    description, ArrayEntryType.Sample,
                    session.SeriesID, session.PlatformID);
            }

            // Pairs each stored GSM code with the first session sample whose ColumnID begins with
            // that code and is not followed by another digit. Code 12 matches "GSM12" or "GSM12_a"
            // but not "GSM123". Codes with no matching column are dropped.
            var samplesInLibrary = existingIds.Select(kv => (smp: session.Data.Samples.FirstOrDefault(smp => Regex.IsMatch(smp.ColumnID, $"^GSM{kv.Key}(?![0-9])")), arrayId: kv.Value)).Where(smp => smp.smp != null);

            // Now, create local formats as R matrices so we can recover it later...
            foreach (var sampleInLibrary in samplesInLibrary)
                using (var rSubset = RCommands.InitTempVar(
                    $"subset(x={session.R_SeriesMatrix_Name}, select='{sampleInLibrary.smp.ColumnID}')"))
                {
                    // Formats name: only use "Author<Identifier>".
                    var formatName = saveInLibDlg.SaveSeries_FormatName.OrIfEmpty("Author" + session.SessionLocalIdentifier);

                    // Each sample gets a format under its own array id, made from a one-column
                    // subset of the series matrix, and then its data row.
                    var formatId = saveGeoFormatInfo(rSubset, sampleInLibrary.arrayId, formatName, ArrayEntryType.Sample);
                    saveMatrixFormatData(session, ArrayEntryType.Sample, rSubset, formatName, sampleInLibrary.arrayId, formatId);
                }
        }

        /// <summary>
        /// Writes the series array row and returns its array_id. When the dialog does not save as
        /// GSE, a custom table is created: all info groups are forced on, text comes from the
        /// dialog's custom-table fields, and geo_id is generated. Otherwise the session must carry
        /// a GSE code. That code is parsed, the text comes from "!Series_" fields, and the row is
        /// inserted or replaced under that geo_type/geo_id pair.
        /// </summary>
        private long saveSeriesInfo(AnalysisSession session, SaveInLib saveInLibDlg)
        {
            var createNew = !saveInLibDlg.SaveSeries_AsGSE;
            var saveGse = saveInLibDlg.SaveSeries_GSEInfo;
            var saveLoadedSamplesInfo = saveInLibDlg.SaveSeries_SamplesInfo;
            var saveRawInfo = saveInLibDlg.SaveSeries_RawInfo;

            var sessionId = "GCT";
            var seriesIdStr = "0";

            if (createNew)
            {
                saveLoadedSamplesInfo = saveRawInfo = saveGse = true;
            }
            else
            {
                sessionId = session.SeriesID
                                .OrIfEmpty(
                                new ArgumentException(
                                "Sessão deve possuir uma ID de GSE para prosseguir"
                                .Eng("Session must have a GSE code to execute this action")));

                // The GSE check is case-sensitive. For example, "GSE2034" gives seriesIdStr
                // "2034".
                if (!new Regex(@"^GSE(?<code>[0-9]+?)$").TryMatch(sessionId, out var m))
                    throw new ArgumentException(
                        "ID de sessão inválido".Eng("Invalid Session ID") + ": " + sessionId);
                seriesIdStr = m.Groups["code"].Value;

            }

            // For custom tables this remains 0, and the in-memory entry gets 0 as its geo id,
            // while the stored geo_id comes from ValueIncrementByMaxParameter.
            var seriesId = int.Parse(seriesIdStr);
            var includeInfo = saveGse || saveLoadedSamplesInfo || saveRawInfo;

            var expData = session.Data;
            var metaInfoDict = new OrderedDictionary<string, OrderedDictionary<string, string>>();

            string newTitle = "", newOrganism = "", newComplInfo = "", newDesc = "";

            // Metadata is read under the first series-info key, or under sessionId when there is
            // none; for custom tables sessionId is "GCT".
            var seriesKey =
                expData.SeriesInfo.Keys.FirstOrDefault().OrIfEmpty(sessionId);

            string getGseInfo(string suffix)
            {
                return expData.SeriesInfo[seriesKey, "!Series_" + suffix];
            }


            // Obtaining additional info - if packed
            if (saveGse && !expData.SeriesInfo.IsEmpty)
                foreach (var key in expData.SeriesInfo.Keys)
                {
                    // Each series key becomes an attached-info group with a "!Series_" prefix; for
                    // example, key "GSE5" becomes "!Series_GSE5". Sample and raw keys use
                    // "!Sample_" and "!Raw_" in the same way.
                    var fullNameKey = "!Series_" + key;
                    metaInfoDict[fullNameKey] = new OrderedDictionary<string, string>();
                    foreach (var entr in expData.SeriesInfo.GetInfoTable(key))
                        metaInfoDict[fullNameKey][entr.Item1] = entr.Item2;
                }


            if (saveLoadedSamplesInfo && !expData.SamplesInfo.IsEmpty)
                foreach (var key in expData.SamplesInfo.Keys)
                {
                    var fullNameKey = "!Sample_" + key;
                    metaInfoDict[fullNameKey] = new OrderedDictionary<string, string>();
                    foreach (var entr in expData.SamplesInfo.GetInfoTable(key))
                        metaInfoDict[fullNameKey][entr.Item1] = entr.Item2;
                }


            if (saveRawInfo && !expData.RawInfo.IsEmpty)
                foreach (var key in expData.RawInfo.Keys)
                {
                    var fullNameKey = "!Raw_" + key;
                    metaInfoDict[fullNameKey] = new OrderedDictionary<string, string>();
                    foreach (var entr in expData.RawInfo.GetInfoTable(key))
                        metaInfoDict[fullNameKey][entr.Item1] = entr.Item2;
                }


            // The blob's group name is the platform ID, falling back to sessionId.
            var infoData = includeInfo
                ? new SerializableInfo(session.PlatformID.OrIfEmpty(sessionId)) { AttachedInfo = metaInfoDict }
                    .SerializeContract()
                : null;

            

            switch (createNew)
            {
                case true:
                    newTitle = saveInLibDlg.SaveCT_Name;
                    newOrganism = saveInLibDlg.SaveCT_Organism;
                    newComplInfo = saveInLibDlg.SaveCT_ArrayType;
                    newDesc = saveInLibDlg.SaveCT_Desc;
                    break;

                case false:
                    newTitle = getGseInfo("title");
                    newOrganism = getGseInfo("platform_organism")
                        .OrIfEmpty(getGseInfo("sample_organism"), getGseInfo("organism"));

                    newComplInfo = getGseInfo("type");
                    newDesc = getGseInfo("summary");
                    break;
            }

            // GEO DATES MUST BE ALWAYS IN YYYY-mm-dd FORMAT!!!! (ISO 8601)
            var dateSub = getGseInfo("submission_date")
                .OrIfEmpty(DateTime.Now.DateToString(true))
                .StringToDate(true);

            var dateUp = getGseInfo("last_update_date")
                .OrIfEmpty(DateTime.Now.DateToString(true))
                .StringToDate(true);

            var arrType = createNew ? ArrayEntryType.CustomTable : ArrayEntryType.Series;
            var geoTypeStr = $"{(int)arrType}";

            ColumnParameter objValuePairs = null;
            ColumnParameter titleP, geoTypeP, geoIdP, dateSubP, dateUpP, organismP, complInfoP, descP, infoP;

            if (createNew)
            {
                // geo_id comes from a ValueIncrementByMaxParameter scoped to the custom-table
                // geo_type, and objValuePairs stays null, so no lookup key is given for the row.
                geoIdP = new ValueIncrementByMaxParameter("geo_id", TB_ARRAYS, ("geo_type", geoTypeStr));
            }
            else
            {
                // A GSE row is found by its geo_type/geo_id pair, so saving the same series again
                // targets the existing row.
                objValuePairs = new InsertOrReplaceParameter("array_id",
                    TB_ARRAYS, ("geo_type", geoTypeStr), ("geo_id", seriesIdStr));

                geoIdP = new ColumnParameter("geo_id", seriesIdStr, System.Data.DbType.Int32);
            }

            titleP = new ColumnParameter("title", newTitle, System.Data.DbType.String);
            geoTypeP = new ColumnParameter("geo_type", geoTypeStr, System.Data.DbType.Int16);
            dateSubP = new ColumnParameter("date_sub", dateSub.DateToString(), System.Data.DbType.DateTime);
            dateUpP = new ColumnParameter("date_up", dateUp.DateToString(), System.Data.DbType.DateTime);
            organismP = new ColumnParameter("organism", newOrganism, System.Data.DbType.String);
            complInfoP = new ColumnParameter("compl_info", newComplInfo, System.Data.DbType.String);
            descP = new ColumnParameter("description", newDesc, System.Data.DbType.String);
            // When no info group is included, info_data gets an InsertOrReplaceParameter over the
            // same geo_type/geo_id pair instead of a new value.
            infoP = includeInfo
                ? new ColumnParameter("info_data", infoData, System.Data.DbType.Binary)
                : new InsertOrReplaceParameter("info_data", TB_ARRAYS,
                    ("geo_type", geoTypeStr), ("geo_id", seriesIdStr));


            var arrId = DBInsOrReplace(TB_ARRAYS, objValuePairs,
                titleP, geoTypeP, geoIdP,
                dateSubP, dateUpP, organismP, complInfoP, descP, infoP);

            // The platform code is the only parent key, so a series is linked to its platform only
            // when that platform is already loaded.
            addToArrayEntries(arrId, seriesId, newTitle, dateSub, dateUp,
                newOrganism,
                newComplInfo,
                newDesc, arrType,
                session.PlatformID);


            return arrId;
        }

        /// <summary>
        /// The blob stored in the info_data columns, written with the DataContract serializer. The
        /// member names and the namespace form the stored format, so renaming them breaks reading
        /// of existing blobs.
        /// </summary>
        [DataContract(Name = "libserialinfo", Namespace = "http://geap/serial/v03")]
        internal class SerializableInfo
        {
            /// <summary>
            /// Probe names are stored as lists, and the public properties expose them as sets.
            /// </summary>
            [DataMember(Name = "probenames")] private List<string> _probeNames;

            [DataMember(Name = "probeids")] private List<string> _probeIds;

            /// <summary>
            /// Holds enum meta parameters. Only values passing IsSerializableAndPortable are put in
            /// through the methods below.
            /// </summary>
            [DataMember(Name = "attmetapars")] private EnumDictionary _attachedMetaPars;
            
            

            public SerializableInfo(string groupName)
            {
                GroupName = groupName;
                _attachedMetaPars = new EnumDictionary();
            }

            /// <summary>
            /// The setter does not replace the field. It passes the existing dictionary and a
            /// portability filter to value.CopyWhich, and a null value leaves the field unchanged.
            /// </summary>
            [IgnoreDataMember]
            public EnumDictionary AttachedMetaPars
            {
                get => _attachedMetaPars;
                set => value?.CopyWhich(_attachedMetaPars, val => val.IsSerializableAndPortable());
            }

            public void AppendMetaPars(IEnumerable<Enum> metaPars)
            {
                _attachedMetaPars.AppendParameters(metaPars.Where(val => val.IsSerializableAndPortable()));
            }

            /// <summary>
            /// Forwards to the sequence overload, so the same portability filter applies.
            /// </summary>
            public void AppendMetaPars(params Enum[] metaPars)
                => this.AppendMetaPars(metaPars.AsEnumerable());


            /// <summary>
            /// Groups of metadata, keyed by a prefixed name such as "!Sample_GSM100" and then by
            /// field name.
            /// </summary>
            [DataMember(Name = "attinfo")]
            public OrderedDictionary<string, OrderedDictionary<string, string>> AttachedInfo { get; set; }

            [DataMember(Name = "groupname")]
            public string GroupName { get; private set; }

            /// <summary>
            /// List of probe ids.
            /// </summary>
            [IgnoreDataMember]
            public HashSet<string> ProbeIDs
            {
                get => new HashSet<string>(_probeIds ?.AsEnumerable() ?? Enumerable.Empty<string>());
                set => _probeIds = value.ToList();
            }

            [IgnoreDataMember]
            public HashSet<string> ProbeNames
            {
                // Reads as an empty set when nothing was ever stored. As with ProbeIDs, the getter
                // returns a copy and null cannot be assigned.
                get => new HashSet<string>(_probeNames?.AsEnumerable() ?? Enumerable.Empty<string>());
                set => _probeNames = value.ToList();
            }

            public static SerializableInfo Deserialize(byte[] byteData) =>
                byteData.DeserializeContract<SerializableInfo>();


            #region DataContract - Methods

            /// <summary>
            /// The DataContract serializer does not run constructors, so this hook sets defaults
            /// before members are read. A blob that lacks a member then keeps an empty value
            /// instead of null.
            /// </summary>
            [OnDeserializing]
            private void deserializing(StreamingContext context)
            {
                GroupName = "";
                _probeIds = new List<string>();
                _probeNames = new List<string>();
                _attachedMetaPars = new EnumDictionary();
            }

            #endregion
        }
    }
}
