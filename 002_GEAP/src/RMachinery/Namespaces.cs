// Namespaces of GEAP's R options that the code generation files import but that supply nothing.
namespace GEAP.Classes.Options { }
namespace GEAP.Classes.Options.RCodeGeneration { }
namespace GEAP.Classes.Options.RCodeGeneration.RCodeCommands { }
namespace GEAP.Classes.Options.RExceptions { }
namespace GEAP.Classes.Options.RService { }
