/*
 * Base for entries stored in a database library. Each entry is identified by a row ID in a
 * subclass-named data table whose data column holds a serialized R object as bytes. Loading reads
 * those bytes and turns them into the R object named RObjectName in the load session. Export saves
 * the live R object when one exists and otherwise writes the stored bytes.
 */
using GEAP.Classes.Base.IO;
using GEAP.RMachinery;
using GEAP.StaticMethods.Locals.FileChecking;
using GeapCommon.Extensions;
using System;

namespace GEAP.Classes.Base.Data.DB.Entries.Library
{
    public abstract class LibFile : InputFile
    {
        public long EntryID { get; }
        public virtual bool HasData => true;
        public bool ContentLoaded { get; protected set; }
        public abstract string DataTableName{ get; }
        public abstract string EntryName { get; }
        public override string DisplayName => EntryName.OrIfEmpty(base.DisplayName);
        internal LibCheck LibCheck { get; }
        internal DB.Library Library { get; }
        public virtual string RObjectName { get; set; } = string.Empty;
        protected abstract string IDColumnName { get; }

        protected LibFile(long entryID, DB.Library library, LibCheck libCheck) : base(libCheck)
        {
            this.Library = library;
            EntryID = entryID;
            // Library entries are marked valid at construction, and Validate returns true, so no
            // file check runs for them.
            _validated = true;
            LibCheck = libCheck;
        }
        public virtual void LoadContent(FileLoadPars loadPars)
        {
            byte[] b = GetRDSContents();
            // When no bytes come back, nothing is created in R, but ContentLoaded is still set.
            if (b != null) RCommands.BytesToRObject(b, RObjectName, loadPars.Session);
            ContentLoaded = true;
        }
        protected virtual byte[] GetRDSContents()
        {
            // Table and column names come from the subclass; the ID is a long and is written
            // straight into the SQL text.
            string sql = $"SELECT data FROM {DataTableName} WHERE {IDColumnName} = {this.EntryID}";
            return Library.DBGetValue<byte[]>(sql);
        }
        /// <summary>
        /// Example: with an empty entry name and RObjectName "x", the file name is "x.rds".
        /// </summary>
        public override string BaseFileName => $"{EntryName.OrIfEmpty(RObjectName)}.rds";
        internal override void ExportFile(string targetPath)
        {
            // A live R variable is saved in place of the stored bytes, so the export reflects the
            // object as it is in the session.
            if (!string.IsNullOrWhiteSpace(RObjectName) && RCommands.RVarExists(RObjectName))
            {
                RCommands.SaveRObject(RObjectName, targetPath, false);
            }
            else
            {
                byte[] b = GetRDSContents();
                if (b != null) System.IO.File.WriteAllBytes(targetPath, b);
            }

        }
        /// <summary>
        /// Dependencies are dropped and ContentLoaded reads false until LoadContent runs again.
        /// </summary>
        public virtual void RenewObject()
        {
            Dependencies.Clear();
            ContentLoaded = false;
        }
        // An entry belongs to its library and outlives the sessions that load it: a session done with it only unloads it.
        public override void Dispose() => IsLoaded = false;
        public override bool Validate()
        {
            return true;
        }
        public virtual void Delete()
        {
            // Only the database row is removed; an R object already loaded under RObjectName stays
            // in place.
            string sql = $"DELETE FROM {DataTableName} WHERE {IDColumnName} = {EntryID}";
            Library.DBNonQuery(sql);
            GC.Collect();
        }
    }
}
