/*
 * Routes raw-data entries from a library to vendor-specific dialog and load routines. The routine
 * is chosen by the DataType of the first file, so the whole set is handled as that one type. The
 * dialog is registered as FileLoadDialog and the loader as FileLoadMethod. DataTable, EListRaw and
 * RGList share the Agilent path, AffyBatch goes to Affymetrix, and ExpressionSetIllumina goes to
 * Illumina.
 */
using GEAP.Classes.Base.Data.DB.Entries.Library;
using GEAP.Classes.Base.IO;
using GEAP.StaticMethods.Locals.FileChecking.Suppliers;
using System.Collections.Generic;
using System.Linq;

namespace GEAP.Classes.Base.Data.DB
{
    public class RawEntryLibCheck : LibCheck
    {
        public RawEntryLibCheck(Library library) : base(library)
        {
            FileLoadDialog = dialogMethod;
            FileLoadMethod = loadMethod;
        }

        private static bool dialogMethod(IEnumerable<InputFile> files, FileLoadPars loadPars)
        {
            if (files.Any())
            {
                // An empty set, a first file that is not a RawEntryFile, or a data type without a
                // case all fall through to false.
                if (files.First() is RawEntryFile f)
                {
                    switch (f.DataType)
                    {
                        case RawDataType.AffyBatch:
                            return Affymetrix.DialogCEL(files, loadPars);
                        case RawDataType.DataTable:
                        case RawDataType.EListRaw:
                        case RawDataType.RGList:
                            // Example: for a DataTable or EListRaw set, the first file is tagged
                            // with channelType "single" before the Agilent dialog runs; an RGList
                            // set is left untagged.
                            if (f.DataType != RawDataType.RGList) files.First().AttachedInfo["channelType"] = "single";
                            return Agilent.DialogAgilent(files, loadPars);
                        case RawDataType.ExpressionSetIllumina:
                            return Illumina.DialogIlluminaMatrix(files, loadPars);
                    }
                }
            }
            return false;
        }
        private static bool loadMethod(IEnumerable<InputFile> files, FileLoadPars loadPars)
        {
            // Unlike the dialog, this casts without a check, so an empty set or a first file of
            // another type throws instead of returning false.
            switch (((RawEntryFile)(files.First())).DataType)
            {
                case RawDataType.AffyBatch:
                    return Affymetrix.LoadCEL(files, loadPars);
                case RawDataType.DataTable:
                case RawDataType.EListRaw:
                case RawDataType.RGList:
                    return Agilent.LoadAgilentSamples(files, loadPars);
                case RawDataType.ExpressionSetIllumina:
                    return Illumina.LoadIlluminaMatrices(files, loadPars);
                // A data type with no case here yields false, and nothing is loaded.
                default:
                    return false;
            }
        }

    }
}
