/*
 * Callback type taking input files plus load parameters and returning a bool.
 */
using System.Collections.Generic;

namespace GEAP.IO
{
    public delegate bool FileLoadHandler(IEnumerable<InputFile> files, FileLoadPars loadPars);
}
