using GeapCommon.Text;
using GeapCommon.Data;
using GEAP.StaticMethods.Extensions;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization.Json;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.IO;
using System.Xml;

namespace TypeCheckerCore
{
    /// <summary>
    /// Contains the full information necessary for one session of data processing by the TypeChecker tool.
    /// Based on its configuration, will assume a given type of files to process, from a given source (and from other considerations).
    /// </summary>
    [DataContract(Name = "SessionData", Namespace = "http://geap/typechecker/v01")]
    [KnownType("getDerivedTypes")]
    public class TypeCheckerData
    {
        /// <summary>
        /// Describes the type of resource that this type checker targets.
        /// </summary>
        public enum ArraysSource
        {
            /// <summary>
            /// DataContractSerializer writes enum values by member name, so renaming a member stops
            /// saved files from loading that value.
            /// </summary>
            GEO,
            Affymetrix,
            Agilent,
            Illumina,
            Other
        }

        /// <summary>
        /// Describes the sub-type of resource that this type checker targets.
        /// </summary>
        public enum InfoType
        {
            Series,
            Sample,
            Annotation,
            Platform,
            Other
        }

        /// <summary>
        /// The extension of the file (to process data).
        /// </summary>
        [DataMember]
        public string FileExtension { get; set; } = "TXT";

        /// <summary>
        /// The identifier for this type checker configuration data. Will be used as base FileName for all serialized data, resources and extension data.
        /// </summary>
        [DataMember]
        public string ID { get; set; } = "checkerName";

        /// <summary>
        /// Included if this checker should include in its data all other major files linked to the source resource.
        /// </summary>
        [DataMember]
        public bool IncludeExtensionFiles { get; set; } = true;

        /// <summary>
        /// The typechecker will be performed before all other checker. 1 or higher.
        /// </summary>
        [DataMember]
        public int CheckPriority { get; set; } = 1;

        [DataMember]
        public TypeCheckerData.InfoType DataType { get; set; }

        /// <summary>
        /// a sequential collection of blocks containing the script to execute.
        /// </summary>
        [DataMember(Name = "Blocks", Order = 7)]
        public CheckerBlockCollection CheckerBlocks { get; private set; }

        /// <summary>
        /// Members without an Order are written first, in alphabetical order. The ordered members
        /// follow by Order, with ties broken by name, so "Blocks" comes before GlobalListsNumeric
        /// at Order 7. DataContractSerializer reads elements in this sequence, so changing an Order
        /// or a Name makes existing files load those members with their initialize() values.
        /// </summary>
        [DataMember]
        public ArraysSource DataSource { get; set; }

        /// <summary>
        /// A list of the full path of ALL files required for type checking, both input and output.
        /// </summary>
        [DataMember]
        public List<string> Dependencies { get; private set; }

        /// <summary>
        /// A list of global variables that may change during the execution.
        /// </summary>
        [DataMember(Order = 4)]
        public BindingList<GlobalVar<bool>> GlobalBools { get; private set; }

        /// <summary>
        /// A list of global variables that may change during the execution.
        /// </summary>
        [DataMember(Order = 1)]
        public BindingList<GlobalVar<int>> GlobalInts { get; private set; }

        /// <summary>
        /// A list of global variables that may change during the execution.
        /// </summary>
        [DataMember(Order = 6)]
        public BindingList<GlobalVar<List<string>>> GlobalListsText { get; private set; }

        /// <summary>
        /// A list of global variables that may change during the execution.
        /// </summary>
        [DataMember(Order = 7)]
        public BindingList<GlobalVar<List<float>>> GlobalListsNumeric { get; private set; }

        /// <summary>
        /// A list of global variables that may change during the execution.
        /// </summary>
        [DataMember(Order = 3)]
        public BindingList<GlobalVar<float>> GlobalNumerics { get; private set; }

        /// <summary>
        /// A list of global variables that may change during the execution.
        /// </summary>
        [DataMember(Order = 5)]
        public BindingList<GlobalVar<Regex>> GlobalRegexes { get; private set; }

        /// <summary>
        /// A list of global variables that may change during the execution.
        /// </summary>
        [DataMember(Order = 2)]
        public BindingList<GlobalVar<string>> GlobalStrings { get; private set; }

        /// <summary>
        /// Whether this checker should attempt to open directories found in the provided resource.
        /// </summary>
        [DataMember]
        public bool IncludeDirectories { get; set; } = false;

        /// <summary>
        /// Whether this checker should attempt to open non-compressed files (different than .gz, .tgz and .zip) found in the provided resource.
        /// </summary>
        [DataMember]
        public bool IncludeNonExtensionFiles { get; set; } = false;

        /// <summary>
        /// A list of treatments to apply to the descriptions.
        /// </summary>
        [DataMember(Order = 8)]
        public BindingList<DialogCard> Treatments { get; private set; }

        /// <summary>
        /// The name used to identify this type checker configuration.
        /// </summary>
        [DataMember]
        public string Name { get; set; } = "CheckerName";

        /// <summary>
        /// Creates a new type checker default configuration.
        /// </summary>
        public TypeCheckerData()
        {
            initialize();
        }

        /// <summary>
        /// Loads a serialized instance of this class data, using standard plain text xml.
        /// </summary>
        /// <param name="filePath">The full path to the file containing the serialized xml data.</param>
        /// <returns>The instance of the type checker data saved in the file.</returns>
        public static TypeCheckerData FromFile(string filePath)
        {
            // The file length in bytes is the size estimate. It only matters if this call creates
            // the serializer.
            var serializer = getSerializer(new FileInfo(filePath).Length);

            using (var reader = XmlReader.Create(filePath))
            {
                return serializer.ReadObject(reader) as TypeCheckerData;
            }
        }

        /// <summary>
        /// Loads a serialized instance of this class data, using standard plain text xml.
        /// </summary>
        /// <param name="xmlData">The serialized xml data.</param>
        /// <returns>The instance of the type checker data contained in the xml data.</returns>
        public static TypeCheckerData FromSerialized(string xmlData)
        {
            var serializer = getSerializer(xmlData.Length);

            using (var strReader = new StringReader(xmlData))
            using (var reader = XmlReader.Create(strReader))
            {
                return serializer.ReadObject(reader) as TypeCheckerData;
            }
        }

        /// <summary>
        /// Saves a text file containing an xml representation of this object instance.
        /// </summary>
        /// <param name="filePath">The file to create with the serialized xml data.</param>
        public void SaveTo(string filePath)
        {
            // The estimate counts 256 plus width times height for each treatment image. For
            // example, two 100×50 images give 2 × (256 + 5000) = 10,512.
            var serializer = getSerializer(Treatments.Where(t => t.Image != null).Sum(t => 256 + t.Image.Width * t.Image.Height));

            using (var writer = XmlWriter.Create(filePath))
            {
                serializer.WriteObject(writer, this);
            }
        }

        /// <summary>
        /// Returns an xml representation of this object instance.
        /// </summary>
        /// <param name="compiledMode">Whether the serialization is performed in compile mode.</param>
        public string Serialize(bool compiledMode = true)
        {
            var serializer = getSerializer(Treatments.Where(t => t.Image != null).Sum(t => 256 + t.Image.Width * t.Image.Height));

            using (var strWriter = new StringWriter())
            using (var writer = new XmlTextWriter(strWriter))
            {
                // The flag is static, so it is shared by all instances. It is true only while this
                // write runs with compiledMode true.
                SerializeCompileMode = compiledMode;
                serializer.WriteObject(writer, this);
                SerializeCompileMode = false;

                return strWriter.ToString();
            }
        }

        [IgnoreDataMember]
        internal static bool SerializeCompileMode { get; private set; }

        public byte[] Compile()
        {
            return Compression.Zip(StringCrypt.DefaultEncrypt(Serialize()));
        }

        public static TypeCheckerData Decompile(byte[] data)
        {
            return TypeCheckerData.FromSerialized(StringCrypt.DefaultDecrypt(Compression.Unzip(data)));
        }

        [IgnoreDataMember]
        private static Type[] _knownTypes = null;

        /// <summary>
        /// Named by the KnownType attribute, so it must stay static, take no parameters and return
        /// the types. Every concrete, non-generic block type in this assembly is picked up without
        /// being registered. The result is computed once and cached.
        /// </summary>
        private static Type[] getDerivedTypes()
        {
            if (_knownTypes == null)
            {
                // get types without knowing much about them
                Type[] allTypes = Assembly.GetExecutingAssembly().GetTypes();
                Type abs = typeof(AbstractBlock);
                Type desc = typeof(IDescriptionBlock);
                var derivedTypes = 
                    allTypes.Where(type =>
                    type.IsClass &&
                    !type.IsGenericType &&
                    !type.IsInterface &&
                    (abs.IsAssignableFrom(type) || desc.IsAssignableFrom(type))).ToList();

                // types not currently in the assembly but used by the class
                derivedTypes.Add(typeof(RegexOptions));
                derivedTypes.Add(typeof(DialogCard));
                derivedTypes.Add(typeof(InfoType));
                derivedTypes.Add(typeof(ArraysSource));
                derivedTypes.Add(typeof(GeapSDK.Language.LanguageText));

                _knownTypes = derivedTypes.ToArray();
            }

            return _knownTypes;
        }

        [IgnoreDataMember]
        private static DataContractSerializer _serializer = null;

        /// <summary>
        /// The serializer is built on the first call and reused afterwards, so only the first
        /// expectedSize sets the quota. The item limit is expectedSize plus the current heap size
        /// plus 1,000,000, capped at int.MaxValue. For example, 50,000 + 30,000,000 + 1,000,000 =
        /// 31,050,000. preserveObjectReferences is true, so the cycle between a block and its
        /// ParentCollection is written as references. RegexSurrogate handles the Regex globals.
        /// </summary>
        private static DataContractSerializer getSerializer(long expectedSize)
        {
            if (_serializer == null)
            {
                // false means no collection is forced; the current heap size in bytes is only used
                // as headroom.
                var memorySize = GC.GetTotalMemory(false);
                var types = getDerivedTypes();

                _serializer = new DataContractSerializer(
                    typeof(TypeCheckerData), types,
                    (int)Math.Min(int.MaxValue, expectedSize + memorySize + 1000000),
                    false, true, new RegexSurrogate());
            }

            return _serializer;
        }

        /// <summary>
        /// initializes all non set data.
        /// </summary>
        private void initialize()
        {
            // The only place, apart from the serializer, where these collections are assigned,
            // because their setters are private.
            CheckerBlocks = new CheckerBlockCollection();

            GlobalInts = new BindingList<GlobalVar<int>>();
            GlobalStrings = new BindingList<GlobalVar<string>>();
            GlobalNumerics = new BindingList<GlobalVar<float>>();
            GlobalBools = new BindingList<GlobalVar<bool>>();
            GlobalRegexes = new BindingList<GlobalVar<Regex>>();
            GlobalListsText = new BindingList<GlobalVar<List<string>>>();
            GlobalListsNumeric = new BindingList<GlobalVar<List<float>>>();

            Treatments = new BindingList<DialogCard>();
            Dependencies = new List<string>();
        }

        /// <summary>
        /// Initializes the object upon creation during deserialization.
        /// </summary>
        /// <param name="context">Not used.</param>
        [OnDeserializing()]
        private void onDeserialize(StreamingContext context)
        {
            // DataContractSerializer runs no constructor, so this gives every collection an empty
            // default. Members present in the file then overwrite them, and members missing from
            // the file stay empty instead of null.
            initialize();
        }
    }
}
