// Namespaces of REnvironment that callers import but take nothing from.
namespace REnvironment.Collections { }
namespace REnvironment.Extensions { }
namespace REnvironment.Language { }
namespace REnvironment.LogBase { }
namespace REnvironment.Methods { }
namespace REnvironment.ObjectNameLib { }
namespace REnvironment.Objects.Extensions { }
namespace REnvironment.PackageRequest.Environment { }
namespace REnvironment.PackageRequest.Online { }
namespace REnvironment.PackageRequest.SIM { }
namespace REnvironment.Plotting { }
namespace REnvironment.Reading { }
namespace REnvironment.Utilities { }
