namespace GEAP.RMachinery
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using GEAP.Classes.Base.Data;
    using GEAP.Classes.Helpers;
    using GEAP.StaticMethods.Extensions;

    /// <summary>
    /// R property attribute base class.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    internal class RPropertyAttribute : Attribute
    {
        /// <summary>
        /// Recalls the properties on invalid R objects.
        /// </summary>
        /// <typeparam name="T">Class type.</typeparam>
        /// <param name="obj">Parent object.</param>
        public static void RecallProperties<T>(T obj) where T : class
        {
            // Only public instance properties that carry this attribute and have a getter are
            // read. The value is discarded, so the getters run only for their side effects. Lookup
            // uses typeof(T), not the runtime type, so properties declared only on a derived type
            // are skipped.
            foreach (PropertyInfo rProp in typeof(T).GetProperties(BindingFlags.Instance | BindingFlags.Public).Where(pi => pi.GetCustomAttribute<RPropertyAttribute>() != null && pi.CanRead))
                rProp.GetValue(obj); // invokes the property getter
        }
    }

    /// <summary>
    /// Base R field attribute.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    internal class RFieldAttribute : Attribute
    {
        /// <summary>
        /// Sets fields to default.
        /// </summary>
        /// <typeparam name="T">The R property type.</typeparam>
        /// <param name="obj">Parent object.</param>
        public static void SetFieldsToDefault<T>(T obj) where T : class
        {
            // Only non-public instance fields marked with RFieldAttribute are reset. Public marked
            // fields and fields declared only on a derived runtime type are left unchanged.
            foreach (var rField in typeof(T).GetFields(BindingFlags.NonPublic | BindingFlags.Instance).Where(fi => !fi.IsStatic && fi.GetCustomAttribute<RFieldAttribute>() != null))
            {
                // A value type is reset to its zero value (int 0, bool false, struct all-zero) and
                // a reference type to null.
                var defVal = rField.FieldType.IsValueType ? Activator.CreateInstance(rField.FieldType) : null;
                rField.SetValue(obj, defVal);
            }
        }
    }

    /// <summary>
    /// Object type attribute used to identify enum member with given RObjType on the platform.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    internal class RObjectTypeAttribute : Attribute
    {
        /// <summary>
        /// Buffered map of each enum type to type ID to enum member mapping.
        /// </summary>
        private readonly static Dictionary<System.Type, Dictionary<string, System.Enum>> _enumTypeDict = new Dictionary<System.Type, Dictionary<string, System.Enum>>();

        /// <summary>
        /// Initializes a new instance of the <see cref="RObjectTypeAttribute"/> class.
        /// </summary>
        /// <param name="typeId">Type identifier.</param>
        public RObjectTypeAttribute(string typeId) : this(typeId, typeId)
        {

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RObjectTypeAttribute"/> class.
        /// </summary>
        /// <param name="typeId">Type identifier.</param>
        /// <param name="typeName">Type name.</param>
        public RObjectTypeAttribute(string typeId, string typeName)
        {
            // A null ID or name is stored as an empty string, so the map built in TypeIDToEnum
            // never receives a null key, which Dictionary would reject.
            this.RObjTypeID = typeId ?? "";
            this.TypeName = typeName ?? "";
        }

        /// <summary>
        /// Gets the type of the r object.
        /// </summary>
        /// <value>The type of the r object.</value>
        public string RObjTypeID { get; }

        /// <summary>
        /// Gets the name of the type.
        /// </summary>
        /// <value>The name of the type.</value>
        public string TypeName { get; }

        /// <summary>
        /// Converts type identifier to enum member value.
        /// </summary>
        /// <returns>The enum member bound to type ID.</returns>
        /// <param name="typeID">Type ID.</param>
        /// <typeparam name="TEnum">The 1st type parameter.</typeparam>
        public static TEnum TypeIDToEnum<TEnum>(string typeID) where TEnum : struct, System.Enum
        {
            var enumType = typeof(TEnum);
            // The ID map is built once per enum type on first call and reused afterwards, so
            // attributes are reflected only once.
            if (!_enumTypeDict.TryGetValue(enumType, out var enumDict))
            {
                enumDict = new Dictionary<string, System.Enum>(System.StringComparer.Ordinal);

                // AllowMultiple lets one member claim several IDs, and each maps to that member.
                // If two members claim the same ID, the later one in value order overwrites the
                // earlier. Aliased values yield the same member twice, which is harmless here.
                foreach (var (fval, rTAttr) in EnumHelpers.GetEnumMemberAttributes<TEnum, RObjectTypeAttribute>())
                    enumDict[rTAttr.RObjTypeID] = fval;
                _enumTypeDict[enumType] = enumDict;
            }

            // Matching is ordinal and case-sensitive. An unknown ID returns default(TEnum), the
            // zero value, which cannot be told apart from a member whose value is 0.
            if (!enumDict.TryGetValue(typeID, out var val))
                return default(TEnum);

            return (TEnum)val;
        }
    }
}
