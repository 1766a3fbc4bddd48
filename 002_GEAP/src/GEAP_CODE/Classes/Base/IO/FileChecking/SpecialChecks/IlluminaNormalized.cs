/*
 * IlluminaNormalizedCheck creates the file objects for its check: CreateInputInstance builds an
 * IlluminaNormalizedFile bound to this check with the given extension, and the file allows its
 * InfoType to be replaced later.
 */
using static GEAP.StaticMethods.Locals.FileChecking.FileCheck;
using GEAP.StaticMethods.Locals.FileChecking;
using GEAP.Classes.Base.Data;

namespace GEAP.Classes.Base.IO.SpecialChecks
{
    class IlluminaNormalizedCheck : FileCheck<IlluminaNormalizedFile>
    {
        /// <summary>
        /// The data source is fixed to Illumina; only id, name and info type vary per check.
        /// </summary>
        public IlluminaNormalizedCheck(string id, string name, FileCheck.InfoType geoInfoType)
            : base(id, name, geoInfoType, FileCheck.DataSource.Illumina) { }

        /// <summary>
        /// Creates an IlluminaNormalizedFile from the provided filePath.
        /// </summary>
        /// <param name="filePath">An absolute filepath.</param>
        /// <returns>An initialized IlluminaNormalizedFile.</returns>
        protected override IlluminaNormalizedFile CreateInputInstance(string filePath, FileExtension ext, FileCheckPars checkPars)
        {
            return new IlluminaNormalizedFile(filePath, this, checkPars) { Extension = ext };
        }
    }

    class IlluminaNormalizedFile : InputFile
    {
        public IlluminaNormalizedFile(string filePath, FileCheck fileCheck, FileCheckPars checkPars)
            : base(filePath, fileCheck, checkPars) { }

        /// <summary>
        /// Sets InfoType directly; the new value is not compared with the check's own info type.
        /// </summary>
        public void ResetInfoType(FileCheck.InfoType newInfoType)
        {
            InfoType = newInfoType;
        }
    }
}
