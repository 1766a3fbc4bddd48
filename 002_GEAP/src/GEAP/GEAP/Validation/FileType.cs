/*
 * Describes a geo file type by name, GeoType, source and a read-only map of formats.
 * FileTypeIntegrity copies such a description and adds a checked file's path, a validated flag and
 * an empty dictionary for extra details.
 */
using System.Collections.Generic;
using System.Linq;

namespace GEAP
{
    class FileType
    {
        public string TypeName => _typeName;
        public GeoType GeoType { get => _geoType; set => _geoType = value; }
        public string Source { get => _source; set => _source = value; }
        public IReadOnlyDictionary<string, string> Formats => _formats;

        string _typeName;
        GeoType _geoType;
        string _source;
        IReadOnlyDictionary<string, string> _formats;
        public FileType(string name, Dictionary<string, string> formats, GeoType type, string source)
        {
            _typeName = name;
            _geoType = type;
            _source = source;
            // Keeps the caller's dictionary itself, so later changes to it show through Formats.
            _formats = formats;
        }

        public FileType(string name, IEnumerable<KeyValuePair<string, string>> formats, GeoType type, string source)
        {
            _typeName = name;
            _geoType = type;
            _source = source;
            // ToDictionary throws if formats holds a duplicate key.
            _formats = formats.ToDictionary(k => k.Key, v => v.Value);
        }
    }


    class FileTypeIntegrity : FileType
    {
        public string FilePath { get; private set; }
        public bool Validated { get; private set; }
        public Dictionary<string, string> AdditionalInfo { get; private set; }
        /// <summary>
        /// Formats is typed as IReadOnlyDictionary, so this picks the IEnumerable constructor and
        /// gets its own copy of the map.
        /// </summary>
        public FileTypeIntegrity(string filePath, FileType fType, bool validated) : base(fType.TypeName, fType.Formats, fType.GeoType, fType.Source)
        {
            Validated = validated;
            AdditionalInfo = new Dictionary<string, string>();
            FilePath = filePath;
        }
    }
}
