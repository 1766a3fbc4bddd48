// Namespaces imported by the start, shell and documentation files that supply nothing.
namespace Rext { }
namespace GEAP.Classes.Extensions { }
namespace GEAP.EventDats { }
namespace GEAP.Forms.Generics { }
namespace GEAP.StaticMethods.Util.IO { }
namespace GEAP.Classes.Base.Data.Model.Interfaces { }
namespace GEAP.Classes.Base.GEO { }
namespace GEAP.RAPI.API { }
namespace GEAP.Classes.Base.TypeChecking { }

// Namespaces whose types do not compile yet, imported by the documentation files.
namespace GEAP.StaticMethods.Locals.FileChecking { }
namespace GEAP.Forms.Dialog.DiffExp { }
