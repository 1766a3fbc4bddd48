/*
 * Represents one annotation entry of a library database. FromEntryRow builds it from an annotation
 * row: type, id and name come from columns, while the group name and probe id lists come from the
 * serialized info blob. A second query then reads its association keys from geap_annot_assoc.
 * LoadContent handles R package entries itself by unpacking their stored zip into the session
 * input directory, and hands every other type to LibFile. Delete drops the entry from the
 * library's in-memory map before the base deletion runs.
 */
using GEAP.Classes.Base.Data.DB;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using GEAP.Classes.Base.IO;
using System.Windows.Forms;
using GEAP.Classes.Base.Transcriptome;
using REnvironment.PackageRequest.Online;
using GEAP.Forms.Main;
using REnvironment.PackageRequest.Environment;
using RGeapAPI.ObjectService;
using GeapCommon.Extensions;
using REnvironment.PackageRequest.SIM;
using REnvironment.Language;
using RGeapAPI.Environment;
using GEAP.StaticMethods.Extensions;
using GeapCommon.AnimatedControls;
using GeapCommon.Animations.Wait.Transitions;
using GEAP.Classes.Base.Data.DB.Entries.Projects;
using System.IO;
using System.IO.Compression;
using GeapCommon.UIControls.Misc.ProgressForm;
using GEAP.Forms.UInterface.Common;

namespace GEAP.Classes.Base.Data.DB.Entries.Library
{
    public class AnnotEntryFile : LibFile
    {
        public string AnnotationName { get; set; } = string.Empty;
        
        public HashSet<string> Associations { get; set; }

        public override string EntryName => AnnotationName;
        protected override string IDColumnName => "annot_id";
        public override string DataTableName => "geap_annot_data";
        
        public AnnotEntryType EntryType { get; }

        public AnnotEntryFile(long annotId, AnnotEntryType entryType, GEAP.Classes.Base.Data.DB.Library library) : 
            base(annotId, library, library.AnnotEntryLibCheck)
        {
            // Keys compare case-insensitively, so two association keys differing only in case are
            // stored once.
            Associations = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            EntryType = entryType;
            _sourceCheck = library.AnnotEntryLibCheck;
            MetaInfo.Set(entryType);
        }

        public static AnnotEntryFile FromEntryRow(GEAP.Classes.Base.Data.DB.Library library, SQLiteDataReader reader)
        {
            var annotType = (AnnotEntryType)Convert.ToInt32(reader["annot_type"]);
            var eID = Convert.ToInt64(reader["annot_id"]);
            // Group name and probe id lists are not separate columns; they live in this serialized
            // info_data blob.
            var info = GEAP.Classes.Base.Data.DB.Library.SerializableInfo.Deserialize((byte[])reader["info_data"]);
            var name = Convert.ToString(reader["annot_name"]);
            var newEntry = new AnnotEntryFile(eID, annotType, library)
            {
                AnnotationName = name,
                GroupName = info.GroupName,
                ProbeIdListIds = info.ProbeIDs,
                ProbeIdListNames = info.ProbeNames
            };
            // Runs one extra query per entry, and the callback adds one key per returned row.
            var sql = $"SELECT assoc_key FROM geap_annot_assoc " +
                $"WHERE {newEntry.IDColumnName} = {eID}";
            library.DBReadResults(sql, locReader => newEntry.Associations.Add(Convert.ToString(locReader["assoc_key"])));
            return newEntry;
        }

        public override void Delete()
        {
            // Taken out of Library.AnnotEntries first; the row deletion itself is left to LibFile.
            Library.AnnotEntries.Remove(EntryID);
            base.Delete();
        }

        public override void LoadContent(FileLoadPars loadPars)
        {
            if (EntryType == AnnotEntryType.RPackage)
            {
                var sql = $"SELECT data FROM {DataTableName} WHERE {IDColumnName} = {EntryID}";
                var data = Library.DBGetValue<byte[]>(sql);
                // The package directory is named after AnnotationName, and LocalRPackagePaths is
                // keyed by that name, so a later entry with the same name overwrites the mapping.
                _filePath = loadPars.Session.ToInputDir(AnnotationName);
                loadPars.Session.LocalRPackagePaths[AnnotationName] = _filePath;
                var temp = _filePath + ".zip";
                // The zip is written next to the target as "<dir>.zip" and extracted while the
                // TempFile is held; ExtractToDirectory throws if a file it would create already
                // exists there.
                using (TempFile file = new TempFile(temp))
                {
                    File.WriteAllBytes((string)file, data);
                    ZipFile.ExtractToDirectory(temp, _filePath);
                }
                // Set only after extraction returns, so a failed write or extract leaves
                // ContentLoaded false.
                ContentLoaded = true;
            }
            else
            {
                base.LoadContent(loadPars);
            }
        }

    }
}
