// Stand-in for MessageBoxExLib (not served): some first-commit files import the namespace without the "Utils." prefix
// of Utils.MessageBoxExLib, where the types are; it supplies nothing to them.
namespace MessageBoxExLib { }
