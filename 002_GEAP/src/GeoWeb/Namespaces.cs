// Namespaces GEAP's web code imports that supply nothing of their own.
namespace GEAP.Classes.Global { }
