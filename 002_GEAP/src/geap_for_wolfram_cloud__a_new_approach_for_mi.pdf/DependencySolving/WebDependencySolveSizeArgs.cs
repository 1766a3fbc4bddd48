using System;

namespace GEAP.Classes.Base.IO.DependencySystem
{
    /// <summary>
    /// Represents event arguments needed to provide a file size solution.
    /// </summary>
    public class WebDependencySolveSizeArgs : EventArgs
    {
        /// <summary>
        /// The object that received the size query.
        /// </summary>
        public IWebDependency Sender { get; }

        /// <summary>
        /// Only this assembly creates instances. Handlers set FileSize and FileName, but the
        /// getters are protected, so only subclasses read them back. A whitespace-only name counts
        /// as not solved.
        /// </summary>
        internal WebDependencySolveSizeArgs(IWebDependency sender)
        {
            Sender = sender;
        }

        /// <summary>
        /// The size in bytes of the file.
        /// </summary>
        public long FileSize { protected get; set; }

        /// <summary>
        /// The name of the file, including extensions.
        /// </summary>
        public string FileName { protected get; set; } = null;

        /// <summary>
        /// Gets a value indicatinng whether this instance has solved the size of the file.
        /// </summary>
        public bool HasSize => FileSize >= 0L;

        /// <summary>
        /// Gets a value indicatinng whether this instance has solved the name of the file.
        /// </summary>
        public bool HasName => !string.IsNullOrWhiteSpace(FileName);
    }
}
