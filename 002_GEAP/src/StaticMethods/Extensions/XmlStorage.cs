namespace GEAP.StaticMethods.Extensions
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.Serialization.Formatters.Binary;
    using System.Xml.Linq;

    /// <summary>
    /// Helper class for saving properties to an external xml file.
    /// </summary>
    public static class XmlDataStorage
    {
        /// <summary>
        /// Export class properties as binary serialized, base64 encoded XML file.
        /// </summary>
        /// <param name="TargetClass">Class with properties.</param>
        /// <typeparam name="T">Class type containing properties.</typeparam>
        public static void ExportProperties<T>(T TargetClass, string TargetFile)
        {
            var props = getProperties(TargetClass);

            var xDoc = new XDocument();
            var rootNode = new XElement(TargetClass.GetType().Name);

            foreach (var prop in props)
            {
                var value = prop.GetValue(TargetClass);
                if (value == null) continue;
                using (var ms = new MemoryStream())
                {
                    (new BinaryFormatter()).Serialize(ms, value);
                    ms.Flush();
                    ms.Position = 0;
                    rootNode.Add(new XElement("Property",
                                              new XAttribute("ID", prop.Name),
                                              Convert.ToBase64String(ms.ToArray()))
                                );
                }
            }

            xDoc.Add(rootNode);
            xDoc.Save(TargetFile);
        }

        /// <summary>
        /// Imports the class properties from a binary serialized, base64 encoded XML file in'o object specified.
        /// </summary>
        /// <param name="TargetClass">Target class instance.</param>
        /// <param name="SourceFile">Source XML file.</param>
        /// <typeparam name="T">
        /// Class type. Note that target class instance must be instance of designated class type name in the XML file.
        /// Properties in target class that does not have corresponding pair in XML file are ignored and left default.
        /// </typeparam>
        public static void ImportProperties<T>(T TargetClass, string SourceFile)
        {
            var props = getProperties(TargetClass);

            var root = XDocument.Load(SourceFile).Element(TargetClass.GetType().Name);

            foreach (var prop in props)
            {
                var storedValue = root.Elements("Property").FirstOrDefault(el => el.Attribute("ID")?.Value == prop.Name)?.Value;
                if (storedValue == null) continue;
                var buffer = Convert.FromBase64String(storedValue);

                using (var ms = new MemoryStream())
                {
                    var formatter = new BinaryFormatter { Binder = new GeapDataBinder() };

                    ms.Write(buffer, 0, buffer.Length);
                    ms.Seek(0, System.IO.SeekOrigin.Begin);
                    var deserialized = formatter.Deserialize(ms);
                    prop.SetValue(TargetClass, deserialized);
                }
            }
        }

        /// <summary>
        /// Gets all properties mapped to be serialized.
        /// </summary>
        /// <returns>The properties to map.</returns>
        /// <param name="TargetClass">The class instance with properties of type T.</param>
        /// <typeparam name="T">The type of generic class parameter.</typeparam>
        private static PropertyInfo[] getProperties<T>(T TargetClass) => TargetClass.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(prop => prop.GetCustomAttributes(typeof(XmlStorageProperty), true).Any()).ToArray();
    }

    /// <summary>
    /// Marks a property as serialized in and out of an XML file.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, Inherited = false)]
    public class XmlStorageProperty : Attribute
    {

    }
}
