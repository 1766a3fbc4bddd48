/*
 * Loads array entries from a library into R. GEO entries are loaded first, then custom tables.
 * Each custom table is merged into the expression set named by the load parameters: when that set
 * already exists it is passed as both target and source together with the table, and otherwise
 * only the table is passed. After both passes, a series matrix variable is merged into an
 * expression set only when no expression set exists yet.
 */
using GEAP.Classes.Base.Data.DB.Entries.Library;
using GEAP.Classes.Base.IO;
using System.Collections.Generic;
using System.Linq;
using GEAP.RMachinery;
using REnvironment;

namespace GEAP.Classes.Base.Data.DB
{
    public class ArrayEntryLibCheck : LibCheck
    {
        public ArrayEntryLibCheck(Library library) : base(library)
        {
            FileLoadMethod = loadMethod;
        }

        private bool loadMethod(IEnumerable<InputFile> files, FileLoadPars loadPars)
        {
            // The files are split by concrete type up front so that all GEO entries load before
            // any custom table, whatever order the input has.
            var geoList = files.Where(f => f is GeoEntryFile).Cast<GeoEntryFile>().ToList();
            var cTableList = files.Where(f => f is CustomTableEntryFile).Cast<CustomTableEntryFile>().ToList();
            foreach (var geoEntryFile in geoList)
            {
                loadGEO(geoEntryFile, loadPars);
            }
            foreach (var cTable in cTableList)
            {
                loadCustomTable(cTable, loadPars);
            }
            // Custom tables run before this check, so once any table has produced the expression
            // set, the series matrix is not merged.
            if (RCommands.RVarExists(loadPars.SeriesRMatrixName) && !RCommands.RVarExists(loadPars.ESetRName))
            {
                RCommands.MergeExpressionSets((RProcessToken) loadPars.ProcessArgs, loadPars.ESetRName, loadPars.SeriesRMatrixName);
            }
            return true;
        }

        private static bool loadGEO(GeoEntryFile file, FileLoadPars loadPars)
        {
            file.LoadContent(loadPars);
            return true;
        }
        private bool loadCustomTable(CustomTableEntryFile file, FileLoadPars loadPars)
        {
            file.LoadContent(loadPars);
            // This check is made per table, so the first table starts the set and each later table
            // is added to it.
            if (RCommands.RVarExists(loadPars.ESetRName))
            {
                RCommands.MergeExpressionSets((RProcessToken) loadPars.ProcessArgs, loadPars.ESetRName,
                    loadPars.ESetRName, file.RObjectName);
            }
            else
            {
                RCommands.MergeExpressionSets((RProcessToken)loadPars.ProcessArgs, loadPars.ESetRName, file.RObjectName
                    );
            }
            return true;
        }

    }
}
