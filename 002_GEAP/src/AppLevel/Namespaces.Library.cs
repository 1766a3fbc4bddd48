// Namespaces that the library and project classes import but that supply nothing.
namespace GEAP.Forms.Main { }
namespace GEAP.Forms.UInterface.Common { }
namespace GEAP.Forms.UInterface.Objects { }
namespace GEAP.Classes.UInterface.MenuItems { }
namespace GEAP.Classes.GUI.Forms.Loading { }
namespace GEAP.StaticMethods.Managment { }
namespace GEAP.StaticMethods.Requesters { }
namespace GEAP.StaticMethods.Extensions.Coloring { }
namespace GEAP.Forms.Generics { }
