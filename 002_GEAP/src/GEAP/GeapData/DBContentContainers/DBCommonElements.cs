/*
 * Defines the file checks that load library entries into the R session, and the base class for
 * those entries. LibCheck fixes the identity fields shared by all library checks, and each
 * subclass plugs in its own load and dialog delegates. The array-entry check runs a GEO query
 * script and loads each GEO and custom-table entry. It then merges the results into the expression
 * set named by the load parameters. The raw-entry check picks a vendor-specific dialog and loader
 * from the first file's raw data type, while LibFile pulls a stored blob by entry ID into an R
 * object and can reset or delete that entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.IO.Compression;
using System.Data;
using System.Data.SQLite;
using GEAP.IO;
using GEAP.FileChecking;
using GEAP.FileChecking.Types;
using GEAP.Transcriptome;

namespace GEAP.Data.DB
{
    public abstract class LibCheck : FileCheck
    {
        /// <summary>
        /// The library passed in at construction; it is readonly, so a check stays bound to one
        /// library.
        /// </summary>
        protected readonly Library _library;

        /// <summary>
        /// Every delegate is set to null here. A derived constructor runs after this one, so it
        /// sets only the load or dialog delegates it provides, and AnnotEntryLibCheck sets none.
        /// </summary>
        public LibCheck(Library library) : base()
        {
            _library = library;
            _id = "lib";
            _name = LanguageManaging.Eng("Arquivo da Biblioteca", "Library File");
            _geoInfoType = InfoType.Outros;
            _dataSource = DataSource.Other;
            _validationMethod = null;
            _fileLoadMethod = null;
            _fileLoadDialog = null;
        }
    }

    public class ArrayEntryLibCheck : LibCheck
    {
        public ArrayEntryLibCheck(Library library) : base(library)
        {
            // Only a load delegate is set, so this check offers no load dialog.
            _fileLoadMethod = loadMethod;
        }

        private bool loadMethod(IEnumerable<InputFile> files, FileLoadPars loadPars)
        {
            // The GEO query function script runs in the R console before any entry is loaded, so
            // its functions exist when the loops below run.
            RCommands.RConsole.ExecuteFunctionScript(RMethods.GeoQueryFunctions);
            // GEO entries are loaded before custom tables, and files of any other type are skipped
            // by both loops.
            foreach(var f in files.Where(f => f is DB.LibEntries.GeoEntryFile).Cast<DB.LibEntries.GeoEntryFile>().ToList())
            {
                loadGEO(f, loadPars);
            }
            foreach(var f in files.Where(f => f is DB.LibEntries.CustomTableEntryFile).Cast<DB.LibEntries.CustomTableEntryFile>().ToList())
            {
                loadCustomTable(f, loadPars);
            }
            // If the series variable now exists in R but no expression set does, the series data
            // frame is converted and stored under the expression-set name. When the set already
            // exists, this step is skipped.
            if(RCommands.RVarExists(loadPars.SeriesRName) && !RCommands.RVarExists(loadPars.ESetRName))
            {
                RCommands.RConsole.LongRunCommands("setOrMergeESets('" + loadPars.ESetRName + "', dfToExpressionSet(" + loadPars.SeriesRName + "))");
            }
            // The result is true whatever was loaded; failures surface only as exceptions from the
            // calls above.
            return true;
        }
        private bool loadGEO(DB.LibEntries.GeoEntryFile file, FileLoadPars loadPars)
        {
            file.LoadContent(loadPars);
            return true;
        }
        private bool loadCustomTable(DB.LibEntries.CustomTableEntryFile file, FileLoadPars loadPars)
        {
            file.LoadContent(loadPars);
            // The blob becomes an R object named RObjectName and is then merged into the set named
            // by loadPars.ESetRName, so RObjectName must be set before this call.
            RCommands.RConsole.LongRunCommands("setOrMergeESets('" + loadPars.ESetRName + "', " + file.RObjectName + ")");
            return true;
        }
    }

    public class RawEntryLibCheck : LibCheck
    {
        public RawEntryLibCheck(Library library) : base(library)
        {
            // Unlike the array-entry check, raw entries get both a dialog step and a load step.
            _fileLoadDialog = dialogMethod;
            _fileLoadMethod = loadMethod;
        }

        /// <summary>
        /// Chooses the dialog from the first file's DataType, so the batch is treated as one raw
        /// type. It returns false for an empty batch, a first file that is not a RawEntryFile, or a
        /// type with no case.
        /// </summary>
        private bool dialogMethod(IEnumerable<InputFile> files, FileLoadPars loadPars)
        {
            if(files.Any())
            {
                if (files.First() is DB.LibEntries.RawEntryFile en)
                {
                    switch (en.DataType)
                    {
                        case LibEntries.RawDataType.AffyBatch: return FileChecking.Types.Affymetrix.DialogCEL(files, loadPars);
                        case LibEntries.RawDataType.DataTable:
                        case LibEntries.RawDataType.EListRaw:
                            // The single-channel types tag the first file with channelType
                            // "single" before reusing the Agilent dialog, which RGList reaches
                            // without that tag.
                            files.First().AttachedInfo["channelType"] = "single";
                            return Agilent.DialogAgilent(files, loadPars);
                        case LibEntries.RawDataType.RGList: return Agilent.DialogAgilent(files, loadPars);
                        case LibEntries.RawDataType.ExpressionSetIllumina:return Illumina.DialogIlluminaMatrix(files, loadPars);
                    }
                }
            }
            return false;
        }
        private bool loadMethod(IEnumerable<InputFile> files, FileLoadPars loadPars)
        {
            // The first file is cast directly, so this needs a non-empty batch whose first file is
            // a RawEntryFile; an unlisted type returns false.
            switch (((LibEntries.RawEntryFile)files.First()).DataType)
            {
                case LibEntries.RawDataType.AffyBatch: return FileChecking.Types.Affymetrix.LoadCEL(files, loadPars);
                case LibEntries.RawDataType.DataTable:
                case LibEntries.RawDataType.EListRaw:
                case LibEntries.RawDataType.RGList: return Agilent.LoadAgilentSamples(files, loadPars);
                case LibEntries.RawDataType.ExpressionSetIllumina: return Illumina.LoadIlluminaMatrices(files, loadPars);
                default: return false;
            }
        }
    }

    public class AnnotEntryLibCheck : LibCheck
    {
        public AnnotEntryLibCheck(Library library) : base(library)
        {}
    }

    /// <summary>
    /// A library entry identified by EntryID, read from DataTableName through Library; subclasses
    /// name the table, its ID column and the entry.
    /// </summary>
    public abstract class LibFile : InputFile
    {
        public bool ContentLoaded { get; protected set; }
        internal Library Library { get; }
        public virtual string RObjectName { get; set; } = string.Empty;
        public long EntryID { get; }

        public virtual bool HasData { get { return true; } }

        public abstract string DataTableName { get; }
        public abstract string EntryName { get; }
        protected abstract string IDColumnName { get; }

        /// <summary>
        /// Entries count as validated from construction and carry the GEO data source whatever
        /// their origin; Validate also returns true unconditionally.
        /// </summary>
        protected LibFile(long entryID, Library library, FileChecking.FileCheck.InfoType type) : base(type, FileChecking.FileCheck.DataSource.GEO)
        {
            Library = library;
            EntryID = entryID;
            _validated = true;
        }

        public virtual void LoadContent(FileLoadPars loadPars)
        {
            // Example: with DataTableName "t", IDColumnName "id" and EntryID 5, the query is
            // SELECT data FROM t WHERE id = 5.
            var query = string.Format("SELECT data FROM {0} WHERE {1} = {2}", DataTableName, IDColumnName, EntryID);
            var data = Library.DBGetValue<byte[]>(query);
            // A null blob leaves R untouched, yet ContentLoaded is still set to true below.
            if(data != null) RCommands.BytesToRObject(data, RObjectName, loadPars.Session);
            ContentLoaded = true;
        }

        /// <summary>
        /// Clears the dependencies and the loaded flag, so LoadContent must run again before the
        /// content counts as loaded.
        /// </summary>
        public virtual void RenewObject()
        {
            Dependencies.Clear();
            ContentLoaded = false;
        }

        public override bool Validate()
        {
            return true;
        }

        /// <summary>
        /// Only the row with this entry's ID is removed. This object and any R object made from it
        /// remain, and GC.Collect then forces a collection.
        /// </summary>
        public virtual void Delete()
        {
            var cmd = string.Format("DELETE FROM {0} WHERE {1} = {2}", DataTableName, IDColumnName, EntryID);
            Library.DBNonQuery(cmd);
            GC.Collect();
        }
    }
}
