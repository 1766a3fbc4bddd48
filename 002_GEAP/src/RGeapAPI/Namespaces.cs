// Namespaces of RGeapAPI that callers import but take nothing from.
namespace RGeapAPI.Analysis.Result { }
namespace RGeapAPI.Environment { }
namespace RGeapAPI.IO { }
namespace RGeapAPI.ObjectService { }
namespace RGeapAPI.RCallArguments { }
namespace RGeapAPI.RMachinery { }
namespace RGeapAPI.Utils.ListTable.Utils { }
