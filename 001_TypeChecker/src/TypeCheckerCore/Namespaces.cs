// Namespaces that the TypeChecker's callers import but that supply nothing.

// imported by ActionTestLoopDialog
namespace TypeChecker.Properties { }

// imported by GEAP's TypeCheckerForm (the editor in GEAP)
namespace GEAP.Classes.Base.Specific.Extensions { }
namespace GEAP.Classes.Base.Specific.Helpers { }
