// Namespaces that the pre-analysis and file-checking files import but that supply nothing.
namespace GEAP.OS { }
namespace GEAP.EventDats { }
namespace GEAP.Forms.TypedForm { }
namespace GEAP.Forms.Help { }
namespace GEAP.Classes.Base.Lang.Utilities { }
namespace GEAP.Statics { }
namespace GEAP.Classes.Local.Base.IO.SpecialChecks { }
namespace GEAP.Classes.Entities.Scaffolding.Input { }
namespace GEAP.Classes.Entities.Treatment { }
namespace GEAP.Classes.Base.IO.Transfer { }
