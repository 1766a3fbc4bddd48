/*
 * Base for file checks of a library: passes the fixed key "lib", a localized label and Other as
 * both info type and source, stores the library, and clears the validation, load method and load
 * dialog.
 */
using GEAP.StaticMethods.Locals.FileChecking;
using GeapSDK.Language;

namespace GEAP.Classes.Base.Data.DB
{
    public abstract class LibCheck : FileCheck
    {
        protected readonly Library _library;

        protected LibCheck(Library library)
            : base("lib", LanguageManaging.Eng("Arquivo da Biblioteca", "Library File"),
                   InfoType.Other, DataSource.Other)
        {
            _library = library;
            _validationMethod = null;
            FileLoadMethod = null;
            FileLoadDialog = null;
        }
    }
}
