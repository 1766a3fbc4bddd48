using System.Xml.Linq;
using REnvironment.Objects;

namespace REnvironment.Structures
{
    /// <summary>
    /// What a parse handler receives: the R object as it came from R.
    /// </summary>
    public class RObjectParseArgs
    {
        private readonly RObjectParser _parser;

        internal RObjectParseArgs(XElement memoryInfo, RObjectParser parser)
        {
            MemoryInfo = memoryInfo;
            _parser = parser;
        }

        /// <summary>
        /// The object's node: attributes <c>name</c>, <c>type</c> (R's typeof) and <c>class</c>; a list holds
        /// one <c>elem</c> node per element, a vector its <c>values</c>.
        /// </summary>
        public XElement MemoryInfo { get; }

        /// <summary>
        /// Reads a node the default way (registered handlers still apply to the nodes inside it).
        /// </summary>
        public RObject ParseDefault(XElement node) => _parser.ParseDefault(node);
    }
}
