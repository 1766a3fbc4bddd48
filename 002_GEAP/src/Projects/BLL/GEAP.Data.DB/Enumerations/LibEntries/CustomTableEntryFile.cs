/*
 * Custom table (GCT) entry. Its name is its title, and its R object name is read from
 * geap_gct_data when the row is loaded. On LoadContent, after the base spreads attached
 * information, the stored data blob is turned into an R object in the session.
 */
using System.Data.SQLite;
using GEAP.IO;

namespace GEAP.Data.DB.LibEntries
{
    internal class CustomTableEntryFile : ArrayEntryFile
    {
        public override string EntryName => Title;
        public CustomTableEntryFile(long arrayId, int gctID, Library library) : base(arrayId, gctID, library, ArrayEntryType.TabelaCustomizada)
        {
        }

        public override void LoadContent(FileLoadPars loadPars)
        {
            base.LoadContent(loadPars);
            //Abstract content:
            var lookupCmd = $"SELECT data FROM {"geap_gct_data" } WHERE {IDColumnName} = {EntryID}";
            var objContent = Library.DBGetValue<byte[]>(lookupCmd);
            // When no data blob exists, no R object is created, and the base still marks the
            // content as loaded.
            if (objContent != null) RCommands.BytesToRObject(objContent, RObjectName, loadPars.Session);
        }

        protected override void EndGetEntryInfo(SQLiteDataReader reader)
        {
            var selCmd = $"SELECT robj_name FROM {"geap_gct_data"} WHERE array_id = {EntryID}";
            RObjectName = Library.DBGetValue<string>(selCmd);
        }
    }
}
