/*
 * Represents a custom-table library entry that is named by its title. When the entry row is read,
 * it looks up its R object name in geap_gct_data. Loading first fills the session info maps
 * through the base class, then rebuilds the R object in the session from stored bytes.
 */
using System.Data.SQLite;
using GEAP.Classes.Base.IO;
using GEAP.RMachinery;

namespace GEAP.Classes.Base.Data.DB.Entries.Library
{
    internal class CustomTableEntryFile : ArrayEntryFile
    {
        public override string EntryName => Title;

        public override string DataTableName => "geap_gct_data";

        public CustomTableEntryFile(long arrayId, int gctID, GEAP.Classes.Base.Data.DB.Library library)
            : base(arrayId, gctID, library, ArrayEntryType.CustomTable)
        {
        }

        public override void LoadContent(FileLoadPars loadPars)
        {
            base.LoadContent(loadPars);

            var content = this.GetRDSContents();
            // When GetRDSContents returns null, no R object is created, but the info maps have
            // still been filled.
            if (content != null)
            {
                RCommands.BytesToRObject(content, this.RObjectName, loadPars.Session);
            }
        }

        protected override void EndGetEntryInfo(SQLiteDataReader reader)
        {
            string query = $"SELECT robj_name FROM {this.DataTableName} WHERE array_id = {this.EntryID}";
            this.RObjectName = Library.DBGetValue<string>(query);
        }
    }
}
