using REnvironment.Objects;
using REnvironment.Structures;

namespace REnvironment.Delegates
{
    /// <summary>
    /// Builds the C# object of an R object read from R (see <see cref="RConsole.AddRObjectParseHandler"/>).
    /// </summary>
    public delegate RObject RObjectParseHandler(RObjectParseArgs args);
}
