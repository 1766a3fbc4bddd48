/*
 * GenericMatrixCheck creates the file objects for its check: CreateInputInstance builds a
 * GenericMatrixFile bound to this check and the given parameters and sets the given extension, and
 * the file lets callers replace its InfoType afterwards.
 */
using GeapCommon.Extensions;
using GEAP.StaticMethods.Locals.FileChecking;

namespace GEAP.Classes.Base.IO.SpecialChecks
{
    public class GenericMatrixCheck : FileCheck<GenericMatrixFile>
    {
        public GenericMatrixCheck(string ID, string Title, FileCheck.InfoType BaseInfoType, FileCheck.DataSource DataSource)
            : base(ID, Title, BaseInfoType, DataSource) { }

        protected override GenericMatrixFile CreateInputInstance(string filePath, FileExtension ext, FileCheckPars checkPars)
        {
            return new GenericMatrixFile(filePath, this, checkPars) {
                Extension = ext
            };
        }
    }

    /// <summary>
    /// Used by Generic Data Matrices.
    /// </summary>
    public class GenericMatrixFile : InputFile
    {
        public GenericMatrixFile(string filePath, FileCheck fileCheck, FileCheckPars checkPars) : base(filePath, fileCheck, checkPars) {}

        /// <summary>
        /// Sets InfoType directly; nothing here checks the new value against the check's own info
        /// type.
        /// </summary>
        public void ResetInfoType(FileCheck.InfoType newInfoType)
        {
            InfoType = newInfoType;
        }
    }
}
