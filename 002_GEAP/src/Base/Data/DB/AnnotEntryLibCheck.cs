/*
 * Ties the library-backed check to a library and adds no dialog or load method of its own.
 */
using GEAP.Classes.Base.IO;

namespace GEAP.Classes.Base.Data.DB
{
    public class AnnotEntryLibCheck : LibCheck
    {
        public AnnotEntryLibCheck(Library library) : base(library)
        {
        }
    }
}
