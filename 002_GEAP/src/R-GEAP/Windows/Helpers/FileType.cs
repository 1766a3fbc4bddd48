using GEAP.Enums;
using System.Collections.Generic;
using System.Linq;

namespace GEAP.Classes.Helpers
{
    /// <summary>
    /// Describes a type of file, with its formats, geographic type and source.
    /// </summary>
    internal class FileType
    {
        /// <summary>Gets the name of this type.</summary>
        public string TypeName { get; }

        /// <summary>Gets or sets the geographic type of this file type.</summary>
        public GeoType GeoType { get; set; }

        /// <summary>Gets or sets the nominal source of this file type.</summary>
        public string Source { get; set; }

        /// <summary>Gets the formats (by key) of this file type.</summary>
        public IReadOnlyDictionary<string, string> Formats { get; }

        /// <summary>Initializes a new instance of <see cref="FileType"/> using the given dictionary.</summary>
        public FileType(string name, Dictionary<string, string> formats, GeoType type, string source)
        {
            // This overload keeps the caller's dictionary itself, so later changes to it show
            // through Formats.
            TypeName = name;
            GeoType = type;
            Source = source;
            Formats = formats;
        }

        /// <summary>Initializes a new instance of <see cref="FileType"/> with a copy of the given formats.</summary>
        public FileType(string name, IEnumerable<KeyValuePair<string, string>> formats, GeoType type, string source)
        {
            TypeName = name;
            GeoType = type;
            Source = source;
            // The pairs are copied into a new dictionary. A duplicate or null key throws here, and
            // so does a null formats argument.
            Formats = formats.ToDictionary(k => k.Key, v => v.Value);
        }
    }

    /// <summary>
    /// Describes a <see cref="FileType"/> assigned to a given file, with its validation result.
    /// </summary>
    internal class FileTypeIntegrity : FileType
    {
        /// <summary>Gets the path of the checked file.</summary>
        public string FilePath { get; private set; }

        /// <summary>Gets a value indicating whether the file was validated.</summary>
        public bool Validated { get; private set; }

        /// <summary>Gets additional information collected for the file.</summary>
        public Dictionary<string, string> AdditionalInfo { get; private set; }

        /// <summary>Initializes a new instance of <see cref="FileTypeIntegrity"/>.</summary>
        public FileTypeIntegrity(string filePath, FileType fType, bool validated)
            : base(fType.TypeName, (IEnumerable<KeyValuePair<string, string>>)fType.Formats, fType.GeoType, fType.Source)
        {
            // The cast in the base call selects the copying constructor, so this instance never
            // shares fType's Formats dictionary.
            Validated = validated;
            // AdditionalInfo always starts empty, never null.
            AdditionalInfo = new Dictionary<string, string>();
            FilePath = filePath;
        }
    }
}
