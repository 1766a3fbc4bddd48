// App-level namespaces that callers import but that supply nothing (yet).
namespace GEAP.Classes.Helpers.StatsChecks { }
namespace GEAP.Forms.Base { }
namespace GEAP.GeapIcons { }
namespace GEAP.StaticMethods.Modifiers { }
namespace GEAP.StaticMethods.Locals.Biobase { }

// Namespaces whose types do not compile yet, declared so that files importing them can be built.
namespace GEAP.Classes.Base.Documentation { }
