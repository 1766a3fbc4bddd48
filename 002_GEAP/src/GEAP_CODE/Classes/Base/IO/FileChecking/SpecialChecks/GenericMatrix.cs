using GeapCommon.Extensions;
using GEAP.StaticMethods.Locals.FileChecking;

namespace GEAP.Classes.Base.IO.SpecialChecks
{
    public class GenericMatrixCheck : FileCheck<GenericMatrixFile>
    {
        public GenericMatrixCheck(string id, string name, FileCheck.InfoType geoInfoType, FileCheck.DataSource dataSource)
            : base(id, name, geoInfoType, dataSource) { }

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

        public void ResetInfoType(FileCheck.InfoType newInfoType)
        {
            InfoType = newInfoType;
        }
    }
}
