/*
 * Extension helpers that convert data between forms. Images become encoded bytes and back, enum
 * values are tested against options or split into flags, and enum fields marked with
 * FileFilterAttribute become a FileDialog filter string. Objects and arrays become compressed
 * bytes and back, either through BinaryFormatter, whose reads are limited by GeapDataBinder, or
 * through DataContractSerializer as UTF-8 XML. Each writer must be paired with its matching
 * reader, because compression is applied on one side and undone on the other.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Collections.Generic;
using GeapSDK.Language;
namespace GEAP.StaticMethods.Extensions
{
    /// <summary>
    /// A class for manage types of data format
    /// </summary>
    public static class DataFormatManagement
    {
        #region Image
        /// <summary>
        /// Get a image as a byte array
        /// </summary>
        public static byte[] CopyImageToByteArray(this Image theImage, ImageFormat format)
        {
            // Encodes the image in the given format into memory and returns the encoded bytes, so
            // the result carries that format's header and layout.
            MemoryStream memoryStream = new MemoryStream();
            theImage.Save(memoryStream, format);
            return memoryStream.ToArray();
        }
        /// <summary>
        /// Get a image from byte array
        /// </summary>
        public static Image GetImageFromByteArray(this byte[] byteArray)
        {
            return Image.FromStream(new MemoryStream(byteArray));
        }

        #endregion

        #region Enumeration Flag
        /// <summary>
        /// Return if any options type is represented on 
        /// </summary>
        public static bool HasAny<TEnum>(this TEnum enumeration, params TEnum[] options) where TEnum : struct, Enum
        {
            // For a [Flags] enum an option matches when all of its bits are set in the value, so
            // Read|Write matches the option Write, and an option of zero always matches. Other
            // enums need exact equality. An empty options list returns false.
            if (HasAttribute<FlagsAttribute>(typeof(TEnum)))
            {
                var enumInput = (Enum)enumeration;
                return options.Any(o => enumInput.HasFlag(o));
            }
            var comparer = EqualityComparer<TEnum>.Default;
            return options.Any(o => comparer.Equals(enumeration, o));
        }
        public static IEnumerable<TEnum> GetFlags<TEnum>(this TEnum value)
            where TEnum : struct, Enum
        {
            // Returns every declared member whose bits are all present in the value, in the order
            // Enum.GetValues gives, so a zero-valued member, if declared, is always included.
            return Enum.GetValues(typeof(TEnum))
                .Cast<Enum>().Where(value.HasFlag).Cast<TEnum>();
        }

        #endregion
        #region Attribute

        public static bool HasAttribute<TAttr>(this Type type) where TAttr : Attribute
        {
            // Only attributes declared directly on the type count, because inherited ones are not
            // searched.
            return type.IsDefined(typeof(TAttr), false);
        }

        public static IEnumerable<(TEnum Value, TAttr Attribute)> GetEnumAttributes<TEnum, TAttr>()
            where TEnum : struct, Enum
            where TAttr : Attribute
        {
            // The public static members of an enum are its named constants, so each one is a
            // FieldInfo holding the member's raw value.
            MemberInfo[] memberInfos = typeof(TEnum)
                .GetMembers(BindingFlags.Public | BindingFlags.Static);

            foreach (MemberInfo info in memberInfos)
            {
                TAttr attr = info.GetCustomAttribute<TAttr>(false);
                // Members without the attribute are skipped, and the pairs come out in the order
                // reflection lists the fields.
                if (attr != null)
                    yield return ((TEnum)((FieldInfo)info).GetRawConstantValue(), attr);
            }
        }

        public static void SetFiltersByEnum<TEnum>(
           this FileDialog fileDialog, bool includeAllFiles = false, bool includeAllSupported = false)
           where TEnum : struct, Enum
        {
            // This is a lazy iterator, so the reflection scan runs again on each of the three
            // enumerations below.
            IEnumerable<(TEnum Value, FileFilterAttribute Attribute)> filters =
                GetEnumAttributes<TEnum, FileFilterAttribute>();

            var stringFilters = new List<(string Title, string[] Extensions)>();

            // The combined entry is added first, then one entry per enum member, then the
            // catch-all entry, and the dialog shows them in this order. The combined entry lists
            // every extension once and is skipped when the enum has no marked members.
            if (includeAllSupported
                && filters.Any())
                stringFilters.Add((
                    Title: LanguageManaging.Eng("Todos os formatos suportados", "All supported formats"),
                    Extensions:
                        filters
                            .SelectMany(at => at.Attribute.Extensions)
                            .Distinct()
                            .ToArray()
               ));

            foreach ((TEnum Value, FileFilterAttribute Attribute) attribute in filters)
            {
                FileFilterAttribute fileAttribute = attribute.Attribute;

                stringFilters.Add((fileAttribute.Title, fileAttribute.Extensions));
            }

            if (includeAllFiles)
                stringFilters.Add((
                    Title: LanguageManaging.Eng("Todos os arquivos", "All files"),
                    Extensions: new string[] { "*" }
                    ));

            // With members Png("png") and Jpg("jpg","jpeg") and includeAllSupported, this gives
            // "All supported formats|*.png;*.jpg;*.jpeg|PNG|*.png|JPEG|*.jpg;*.jpeg" (with the
            // titles in English).
            fileDialog.Filter = string.Join("|", stringFilters.Select(f => f.Title + "|" + formatExtensions<TEnum>(f.Extensions)));

        }

        internal static string formatExtensions<TEnum>(string[] exts) where TEnum : struct, Enum
        {
            // Prefixes each extension with "*." and joins them with ";", so the "*" extension
            // becomes "*.*".
            return string.Join(";", exts.Select(ext => "*." + ext));
        }
        #endregion
        #region Serialization


        public static byte[] SerializeObject(this object obj, bool compress = true)
        {
            BinaryFormatter formatter = new BinaryFormatter();

            using MemoryStream mem = new MemoryStream();
            formatter.Serialize(mem, obj);
            // Uncompressed output must be read back with DeserializeObject(data, false).
            return compress ? mem.ToArray().CompressBytes() : mem.ToArray();
        }


        public static T DeserializeContract<T>(this byte[] data) where T : class
        {
            // The input is always decompressed and read as UTF-8 XML, matching what
            // SerializeContract writes. Its compressed length only feeds the object-count limit.
            DataContractSerializer serializer = getSerializer<T>(data.Length);


            using StringReader textReader = new StringReader(Encoding.UTF8.GetString(data.DecompressBytes()));
            using XmlReader reader = XmlReader.Create(textReader);
            return (T)serializer.ReadObject(reader);
        }
        public static byte[] SerializeContract<T>(this T obj) where T : class
        {
            // 0x1000 is only a base for the object-count limit that getSerializer computes.
            DataContractSerializer serializer = getSerializer<T>(0x1000);

            using StringWriter textWriter = new StringWriter();
            using XmlTextWriter writer = new XmlTextWriter(textWriter);
            serializer.WriteObject(writer, obj);

            return Encoding.UTF8.GetBytes(textWriter.ToString()).CompressBytes();
        }

        private static DataContractSerializer getSerializer<T>(long expectedSize)
        {
            long memorySize = GC.GetTotalMemory(false);
            Type[] derivedTypes = getDerivedTypes();
            // The object limit is the expected size plus the current managed heap size plus
            // 1,000,000, capped at int.MaxValue. For example, 4096 with a 50,000,000-byte heap
            // gives 51,004,096. preserveObjectReferences is true, so shared references and cycles
            // are written once, with ids.
            return new DataContractSerializer(typeof(T), derivedTypes, (int)Math.Min(int.MaxValue, expectedSize + memorySize + 1000000), false, true, null);
        }
        private static Type[] _knownTypes = null;
        private static Type[] getDerivedTypes()
        {
            Type[] sTypes = _knownTypes;
            // The known-type list is built on the first call and reused afterwards, because
            // scanning every type of the assembly is costly.
            if (sTypes == null)
            {
                sTypes =
                    Assembly.GetExecutingAssembly()
                        .GetTypes()
                        .Where(t => t.GetCustomAttribute<DataContractAttribute>() != null && !t.IsGenericType)
                        .Concat(new Type[]
                        {
                            typeof(LanguageText),
                        })
                        .Distinct().ToArray();
                _knownTypes = sTypes;
            }

            return sTypes;
        }
        public static T DeserializeObject<T>(this byte[] data, bool isCompressed = true)
        {
            return (T)DeserializeObject(data, isCompressed);
        }
        public static object DeserializeObject(this byte[] data, bool isCompressed = true)
        {
            BinaryFormatter formatter = new BinaryFormatter { Binder = new GeapDataBinder() };
            using MemoryStream mem = new MemoryStream();
            // The stream must be rewound to position 0 after writing. Otherwise Deserialize would
            // start at the end of the data.
            byte[] newData = isCompressed ? data.DecompressBytes() : data;
            mem.Write(newData, 0, newData.Length);
            mem.Position = 0;
            return formatter.Deserialize(mem);
        }

        public static T[] DeserializeArray<T>(this byte[] bytes)
        {
            Type type = typeof(T);

            // int, float, double and bool arrays are stored as their raw memory, in the machine's
            // byte order, and compressed. Any other element type goes through BinaryFormatter with
            // compression, so SerializeArray and DeserializeArray must use the same element type.
            if (type == typeof(int))
                return deserializeArrayBase<T>(bytes, 4);
            if (type == typeof(double))
                return deserializeArrayBase<T>(bytes, 8);
            if (type == typeof(float))
                return deserializeArrayBase<T>(bytes, 4);
            if (type == typeof(bool))
                return deserializeArrayBase<T>(bytes, 1);
            return (T[])bytes.DeserializeObject();
        }

        public static byte[] SerializeArray<T>(this T[] arr)
        {
            Type type = typeof(T);

            if (type == typeof(int))
                return serializeArrayBase(arr, 4);
            if (type == typeof(double))
                return serializeArrayBase(arr, 8);
            if (type == typeof(float))
                return serializeArrayBase(arr, 4);
            if (type == typeof(bool))
                return serializeArrayBase(arr, 1);
            return arr.SerializeObject();
        }

        private static byte[] serializeArrayBase<T>(T[] arr, int typeSize)
        {
            // Buffer.BlockCopy counts in bytes, so an int array {1,2,3} fills 12 bytes before
            // compression.
            byte[] bytes = new byte[arr.Length * typeSize];
            Buffer.BlockCopy(arr, 0, bytes, 0, bytes.Length);
            return bytes = bytes.CompressBytes();
        }

        private static T[] deserializeArrayBase<T>(byte[] bytes, int typeSize)
        {
            bytes = bytes.DecompressBytes();
            // The element count is the byte count divided by the element size, so 12 bytes of int
            // give 3. The copy covers every byte, so the length must be a whole multiple of
            // typeSize.
            T[] arr = new T[bytes.Length / typeSize];
            Buffer.BlockCopy(bytes, 0, arr, 0, bytes.Length);
            return arr;
        }
        #endregion
    }

    #region Classes
    /// <summary>
    /// Lets a binary formatter build only the types GEAP's own data is made of: the program's classes, and the
    /// framework's plain values, arrays and collections of them. Any other type in the data is refused.
    /// </summary>
    public sealed class GeapDataBinder : SerializationBinder
    {
        /// <summary>
        /// These are the only assemblies from which a type name in the data is looked up: the
        /// program's own assembly and the assemblies holding object, LinkedList and HashSet.
        /// </summary>
        private static readonly Assembly[] _dataAssemblies =
            { typeof(GeapDataBinder).Assembly, typeof(object).Assembly, typeof(LinkedList<>).Assembly, typeof(HashSet<>).Assembly };

        public override Type BindToType(string assemblyName, string typeName)
        {
            // Assemblies are matched by simple name only, so version, culture and key in the
            // stream are ignored. Any other assembly name resolves to null, which makes
            // Type.GetType return null.
            Type type = Type.GetType(typeName + ", " + assemblyName,
                                     name => _dataAssemblies.FirstOrDefault(a => a.GetName().Name == name.Name), null);
            // A type that cannot be found and one that fails the check both throw, which stops
            // Deserialize before any instance of that type is built.
            if (type == null || !isDataType(type))
                throw new SerializationException(LanguageManaging.Eng($"Tipo não permitido nos dados: {typeName}",
                                                                      $"Type not allowed in the data: {typeName}"));
            return type;
        }

        private static bool isDataType(Type type)
        {
            // Arrays, pointers and by-ref types are judged by their element type, so Foo[][]
            // passes exactly when Foo does.
            if (type.HasElementType)
                return isDataType(type.GetElementType());
            // A generic type needs every type argument to pass, and then must pass the rules below
            // itself. Dictionary<string, Foo> passes through its namespace once string and Foo
            // pass.
            if (type.IsGenericType && !type.GetGenericArguments().All(isDataType))
                return false;
            // Accepted types are any type of this program, primitives, enums, string and object,
            // value types of the System namespace such as DateTime or Nullable, and the generic
            // and non-generic collection namespaces.
            return type.Assembly == typeof(GeapDataBinder).Assembly
                || type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(object)
                || type.IsValueType && type.Namespace == "System"
                || type.Namespace == "System.Collections.Generic" || type.Namespace == "System.Collections";
        }
    }

    /// <summary>
    /// Placed on enum fields, at most once each, and read by SetFiltersByEnum through
    /// GetEnumAttributes.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false, Inherited = false)]
    public class FileFilterAttribute : Attribute
    {
        public FileFilterAttribute(string ptBRTitle, string engTitle,
            params string[] extensions)
        {
            _title = new LanguageText(ptBRTitle, engTitle);
            // With no extensions given, the filter falls back to "*", which formatExtensions turns
            // into "*.*".
            if (extensions.Length == 0)
            {
                Extensions = new string[] { "*" };
                return;
            }

            Extensions = extensions;
        }

        /// <summary>
        /// The title is read from _title on every access, not stored as a string.
        /// </summary>
        public string Title => _title.GetDefault;
        public string[] Extensions { get; }

        private LanguageText _title;
    }
    #endregion
}
