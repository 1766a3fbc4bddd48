/*
 * Represents an annotation library entry stored in geap_annot_data. FromEntryRow reads the main
 * row, unpacks the info blob, and then queries geap_annot_assoc to fill the entry's association
 * keys. LoadContent handles CDF annotations itself by unpacking a zipped directory into the
 * session input folder. Every other annotation type goes through the base loader.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using GEAP.FileChecking;
using GEAP.IO;

namespace GEAP.Data.DB.LibEntries
{
    public class AnnotEntryFile : LibFile
    {
        protected override string IDColumnName => "annot_id";
        public string AnnotationName { get; set; } = string.Empty;
        public override string EntryName => AnnotationName;
        public HashSet<string> Associations { get; set; }
        public AnnotEntryType EntryType { get; }

        public override string DataTableName => "geap_annot_data";

        /// <summary>
        /// Associations starts empty so that FromEntryRow can add to it straight away. The
        /// library's AnnotEntryLibCheck is shared as the source checker.
        /// </summary>
        public AnnotEntryFile(long annotId, AnnotEntryType entryType, Library library)
            : base(annotId, library, FileCheck.InfoType.Anotação)
        {
            Associations = new HashSet<string>();
            EntryType = entryType;
            _sourceCheck = library.AnnotEntryLibCheck;
        }

        public static AnnotEntryFile FromEntryRow(Library library, System.Data.SQLite.SQLiteDataReader reader)
        {
            var type = (AnnotEntryType) Convert.ToInt32(reader["annot_type"]);
            var annotId = Convert.ToInt64(reader["annot_id"]);
            var infoData = Library.SerializableInfo.Deserialize((byte[])reader["info_data"]);
            var name = Convert.ToString(reader["annot_name"]);
            var newEntry = new AnnotEntryFile(annotId, type, library)
            {
                AnnotationName = name,
                GroupName = infoData.GroupName,
                ProbeIdListIds = infoData.ProbeIDs,
                ProbeIdListNames = infoData.ProbeNames
            };

            // A second query runs per entry. Each assoc_key row is added to a HashSet, so repeated
            // keys collapse into one.
            library.DBReadResults($"SELECT assoc_key FROM {"geap_annot_assoc"} WHERE {"annot_id"} = {annotId}",
                locReader => newEntry.Associations.Add(Convert.ToString(locReader["assoc_key"])));

            return newEntry;
        }

        public override void Delete()
        {
            Library.AnnotEntries.Remove(EntryID);
            base.Delete();
        }

        /// <summary>
        /// CDF annotations are stored as a compressed directory blob and are never handed to the
        /// base loader.
        /// </summary>
        public override void LoadContent(FileLoadPars loadPars)
        {
            if (EntryType == AnnotEntryType.CDF)
            {
                //Load compressed data:
                var selectCmd = $"SELECT data FROM {DataTableName} WHERE {IDColumnName} = {EntryID}";
                var data = Library.DBGetValue<byte[]>(selectCmd);

                // The chained assignment gives _filePath and the session's CDFAnnotFilePath the
                // same input-directory path, derived from AnnotRName.
                _filePath = loadPars.Session.CDFAnnotFilePath = loadPars.Session.ToInputDir(loadPars.AnnotRName);
                var tempZipFileName = _filePath + ".zip";
                using (new TempFile(tempZipFileName))
                {
                    //Save the compressed data in an external file:
                    File.WriteAllBytes(tempZipFileName, data);
                    // The zip is extracted into a directory named after _filePath.
                    // ZipFile.ExtractToDirectory throws an IOException if any file it extracts
                    // already exists there.
                    ZipFile.ExtractToDirectory(tempZipFileName, _filePath); //Extract the directory from the compressed data.
                }

                // ContentLoaded must be set here because base.LoadContent, which would otherwise
                // set it, is skipped on this path.
                ContentLoaded = true;
            }
            else base.LoadContent(loadPars);
        }
    }
}
