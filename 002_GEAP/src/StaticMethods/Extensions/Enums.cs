namespace GEAP.StaticMethods.Extensions
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.Serialization;
    using GEAP.Classes.Base.Data;
    using GEAP.StaticMethods.Helpers;
    using GeapCommon.Extensions;
    using GeapSDK.Language;
    using GEAP.Classes.Helpers;

    /// <summary>
    /// Methods for Enum types.
    /// </summary>
    internal static class EnumHelpers
    {
        /// <summary>
        /// Gets display text (description).
        /// </summary>
        /// <returns>The display text.</returns>
        /// <param name="enumValue">Enum value.</param>
        /// <typeparam name="TEnum">The 1st type parameter.</typeparam>
        public static string GetDisplayText<TEnum>(this TEnum enumValue) where TEnum : struct, System.Enum
            => getDisplayEnumDict<TEnum>(enumValue.GetType()).TryGetValue(enumValue, out var text) ? text.GetDefault : enumValue.ToString();

        /// <summary>
        /// Gets a value text for the current language.
        /// </summary>
        /// <returns>The value text.</returns>
        /// <param name="enumValue">Enum value.</param>
        /// <typeparam name="TEnum">The 1st type parameter.</typeparam>
        public static string GetValueText<TEnum>(this TEnum enumValue) where TEnum : struct, System.Enum
            => getValueEnumDict<TEnum>(enumValue.GetType()).TryGetValue(enumValue, out var text) ? text : enumValue.ToString();

        /// <summary>
        /// Gets a custom attribute of the enum option.
        /// </summary>
        /// <typeparam name="TAttribute">The type of the attribute.</typeparam>
        /// <typeparam name="TEnum">The type of the enum.</typeparam>
        /// <param name="enumValue">Enum value.</param>
        /// <param name="attr">The attribute to receive.</param>
        /// <returns><c>true</c>, if attribute was found, <c>false</c> otherwise.</returns>
        public static bool TryGetEnumAttribute<TEnum, TAttribute>(this TEnum enumValue, out TAttribute attr) where TAttribute : System.Attribute where TEnum : struct, System.Enum
        {
            // Only the first attribute is returned when several are present, and null when there
            // is none. The lookup goes through the per-type buffer, so reflection runs once.
            attr = EnumHelpers<TEnum>.GetEnumAttributes<TAttribute>(enumValue).FirstOrDefault();
            return attr != null;
        }

        /// <summary>
        /// Checks if enum value is serializable and portable.
        /// </summary>
        /// <param name="enumValue">Enum value.</param>
        /// <returns><c>true</c>, if enum value has attributed <c>DataContractAttribute</c> and <c>EnumMemberAttribute</c> with explicit value set, <c>false</c> otherwise.</returns>
        public static bool IsSerializableAndPortable(this System.Enum enumValue)
        {
            // A null value gives false. DataContract is checked on the enum type itself (not
            // inherited). The member is found by ToString name, so an undefined number or a
            // combined flags value finds no member and gives false.
            if (enumValue?.GetType().GetCustomAttribute<DataContractAttribute>(false) != null && enumValue.GetEnumAttribute<EnumMemberAttribute>() is EnumMemberAttribute emAttr)
                return emAttr.IsValueSetExplicitly;

            return false;
        }

        /// <summary>
        /// Checks if enum value is serializable and portable.
        /// </summary>
        /// <param name="enumValue">Enum value.</param>
        /// <typeparam name="TEnum">Type of enum.</typeparam>
        /// <returns><c>true</c>, if enum value has attributed <c>DataContractAttribute</c> and <c>EnumMemberAttribute</c> with explicit value set, <c>false</c> otherwise.</returns>
        public static bool IsSerializableAndPortable<TEnum>(this TEnum enumValue) where TEnum : struct, System.Enum
            => typeof(TEnum).GetCustomAttribute<DataContractAttribute>(false) != null
            && enumValue.TryGetEnumAttribute<TEnum, EnumMemberAttribute>(out var emAttr)
            && emAttr.IsValueSetExplicitly;

        /// <summary>
        /// Converts string value to an enum.
        /// </summary>
        /// <remarks>
        /// String value must be in valueOf() format. See also <see cref="IsSerializableAndPortable{TEnum}(TEnum)"/>.
        /// </remarks>
        /// <typeparam name="TEnum">The type of the enumeration.</typeparam>
        /// <param name="strValue">The string value of enum value used by <c>.valueOf()</c> method.</param>
        /// <param name="enumValue">The enum value.</param>
        /// <returns><c>true</c>, if value was converted, <c>false</c> otherwise.</returns>
        public static bool TryGetEnumFromString<TEnum>(this string strValue, out TEnum enumValue) where TEnum : struct, System.Enum
        {
            // The out value is defaulted first, so callers always get the zero value on failure.
            enumValue = default(TEnum);
            // Matching is ordinal and case-sensitive against the value texts from
            // getValueEnumDict. These are the EnumOption value, else the EnumMember value or field
            // name, else the member name.
            if (!getString2EnumDict<TEnum>(typeof(TEnum)).TryGetValue(strValue, out var enumVal)) return false;
            enumValue = (TEnum)enumVal;
            return true;
        }

        /// <summary>
        /// Gets an enum attribute.
        /// </summary>
        /// <typeparam name="TAttribute">The type of the attribute.</typeparam>
        /// <param name="enumValue">Enum value.</param>
        /// <returns>The attribute value or <c>null</c> when attribute is not set.</returns>
        public static TAttribute GetEnumAttribute<TAttribute>(this System.Enum enumValue) where TAttribute : System.Attribute
        {
            // ToString gives a number for an undefined value and a comma list for combined flags.
            // GetMember then finds nothing and null is returned.
            var memberInfo = enumValue.GetType().GetMember(enumValue.ToString()).FirstOrDefault();
            return memberInfo == null ? default(TAttribute) : memberInfo.GetCustomAttribute<TAttribute>();
        }

        /// <summary>
        /// Gets the enum values.
        /// </summary>
        /// <returns>The enum values.</returns>
        /// <typeparam name="TEnum">The enum type.</typeparam>
        /// <param name="enumType">The enum type.</param>
        private static IEnumerable<TEnum> getEnumValues<TEnum>(System.Type enumType) where TEnum : struct, System.Enum
            => System.Enum.GetValues(enumType).Cast<TEnum>();

        /// <summary>
        /// Gets a string to enum map.
        /// </summary>
        /// <returns>The string to enum map.</returns>
        /// <param name="enumType">Type of enum.</param>
        /// <typeparam name="TEnum">The enum type.</typeparam>
        private static OrderedDictionary<string, System.Enum> getString2EnumDict<TEnum>(System.Type enumType) where TEnum : struct, System.Enum
        {
            // PERF: buffered mapping
            if (_enumTypeString2Enum.TryGetValue(enumType, out var dict)) return dict;
            // This is the reverse of the value-text map. If two members share a value text, the
            // later one in map order wins.
            dict = new OrderedDictionary<string, System.Enum>(System.StringComparer.Ordinal);
            foreach (var kvp in getValueEnumDict<TEnum>(enumType)) dict[kvp.Value] = kvp.Key;
            // Cached per enum type, and the forward map is cached separately, so each is reflected
            // only once.
            _enumTypeString2Enum[enumType] = dict;
            return dict;
        }

        /// <summary>
        /// Gets a enum display text language dictionary representation.
        /// </summary>
        /// <returns>The enum to display text map.</returns>
        /// <param name="enumType">Type of enum.</param>
        /// <typeparam name="TEnum">The enum type.</typeparam>
        private static OrderedDictionary<System.Enum, LanguageText> getDisplayEnumDict<TEnum>(System.Type enumType) where TEnum : struct, System.Enum
        {
            // PERF: buffered mapping
            if (_enumTypeDisplayTextDict.TryGetValue(enumType, out var dict)) return dict;
            dict = new OrderedDictionary<System.Enum, LanguageText>();
            foreach (var fmeta in getEnumFields<TEnum>(enumType).Select(fmeta => (fmeta.FieldInfo, fmeta.EnumValue)))
            {
                var finfo = fmeta.FieldInfo;
                var fval = fmeta.EnumValue;
                // Precedence: a language display attribute first, then the DisplayAttribute short
                // name (member name if unset), then DescriptionAttribute, then the member name.
                if (finfo.GetCustomAttributes().OfType<ILanguageDisplayAttribute>().OrderByParameters(attr => attr.GetType(), typeof(EnumOptionAttribute)).FirstOrDefault() is ILanguageDisplayAttribute langDisAttr)
                    dict[fval] = langDisAttr.DisplayLanguageText;
                else if (finfo.GetCustomAttribute<DisplayAttribute>() is DisplayAttribute attrDiss)
                    dict[fval] = attrDiss.GetShortName() ?? fval.ToString();
                else if (finfo.GetCustomAttribute<DescriptionAttribute>() is DescriptionAttribute attrDesc)
                    dict[fval] = attrDesc.Description;
                else
                    dict[fval] = fval.ToString();
            }
            _enumTypeDisplayTextDict[enumType] = dict;
            return dict;
        }

        /// <summary>
        /// Gets a enum text database value language dictionary representation.
        /// </summary>
        /// <returns>The enum to value text map.</returns>
        /// <param name="enumType">Type of enum.</param>
        /// <typeparam name="TEnum">The enum type.</typeparam>
        private static OrderedDictionary<System.Enum, string> getValueEnumDict<TEnum>(System.Type enumType) where TEnum : struct, System.Enum
        {
            // PERF: buffered mapping
            if (_enumTypeValueTextDict.TryGetValue(enumType, out var dict)) return dict;
            dict = new OrderedDictionary<System.Enum, string>();
            foreach (var fmeta in getEnumFields<TEnum>(enumType).Select(fmeta => (fmeta.FieldInfo, fmeta.EnumValue)))
            {
                var finfo = fmeta.FieldInfo;
                var fval = fmeta.EnumValue;
                // Precedence: EnumOptionAttribute value, then the EnumMember value, falling back
                // to the field name when no Value is set, then ToString.
                if (finfo.GetCustomAttribute<EnumOptionAttribute>() is EnumOptionAttribute seAttr)
                    dict[fval] = seAttr.Value;
                else if (finfo.GetCustomAttribute<EnumMemberAttribute>() is EnumMemberAttribute attrEm)
                    dict[fval] = attrEm.Value ?? finfo.Name;
                else
                    dict[fval] = fval.ToString();
            }
            _enumTypeValueTextDict[enumType] = dict;
            return dict;
        }

        #region Attribute chaining 
        /// <summary>
        /// Gets the attributes of members.
        /// </summary>
        /// <returns>The enumerable of enum values and claimed attributes.</returns>
        /// <typeparam name="TEnum">The enum type.</typeparam>
        /// <typeparam name="TAttr">The type of the attribute.</typeparam>
        internal static IEnumerable<(TEnum, TAttr)> GetEnumMemberAttributes<TEnum, TAttr>() where TEnum : struct, System.Enum where TAttr : System.Attribute
        {
            // One pair is yielded per attribute instance. A member with several attributes appears
            // several times and a member with none not at all. Reflection runs lazily, only as the
            // result is enumerated.
            foreach (var (finfo, fval) in getEnumMemberInfo<TEnum>())
            {
                foreach (var attr in finfo.GetCustomAttributes<TAttr>()) yield return (fval, attr);
            }
        }

        /// <summary>
        /// Gets an enum members and all claimed attributes of given type.
        /// </summary>
        /// <returns>The enumerable of enum values and claimed attributes.</returns>
        /// <typeparam name="TEnum">The enum type.</typeparam>
        /// <typeparam name="TAttr">The type of the attribute.</typeparam>
        internal static IEnumerable<(TEnum, TAttr[])> GetEnumMultiAttributes<TEnum, TAttr>() where TEnum : struct, System.Enum where TAttr : System.Attribute
        {
            // Unlike GetEnumMemberAttributes, every member is yielded exactly once, with an empty
            // array when it has no such attribute.
            foreach (var (finfo, fval) in getEnumMemberInfo<TEnum>())
                yield return (fval, finfo.GetCustomAttributes<TAttr>().ToArray());
        }

        /// <summary>
        /// Gets the enum member info with reflected enum values.
        /// </summary>
        /// <returns>The enum member info and enum value.</returns>
        /// <typeparam name="TEnum">The enum type.</typeparam>
        private static IEnumerable<(MemberInfo, TEnum)> getEnumMemberInfo<TEnum>() where TEnum : struct, System.Enum
        {
            // http://stackoverflow.com/questions/2650080/how-to-get-c-sharp-enum-value-from-the-int-value
            foreach (var val in (TEnum[])System.Enum.GetValues(typeof(TEnum)))
            {
                // GetValues repeats a value once per alias, and ToString resolves each to the same
                // name. Aliased values therefore yield the same MemberInfo more than once, and
                // callers must tolerate duplicates.
                if (typeof(TEnum).GetMember(val.ToString()).FirstOrDefault() is MemberInfo memberInfo)
                    yield return (memberInfo, val);
            }
        }

        /// <summary>
        /// Gets the enum fields.
        /// </summary>
        /// <returns>The enum fields.</returns>
        /// <param name="enumType">Enum type.</param>
        /// <typeparam name="TEnum">The enum type.</typeparam>
        private static IEnumerable<(FieldInfo FieldInfo, TEnum EnumValue)> getEnumFields<TEnum>(System.Type enumType) where TEnum : struct, System.Enum
        {
            // Distinct collapses aliased values before ToDictionary, which would otherwise throw
            // on the repeated ToString key. Only the name ToString picks for each value is kept.
            var defNames = getEnumValues<TEnum>(enumType).Distinct().ToDictionary(kp => kp.ToString(), kp => kp, System.StringComparer.Ordinal);
            // The IsEnum check drops the public value__ field that holds the underlying number,
            // since its type is the underlying integer type.
            return enumType.GetFields().Where(fi => fi.FieldType.IsEnum).SelectWhereOut<FieldInfo, (FieldInfo, TEnum)>((FieldInfo finfo, out (FieldInfo, TEnum) fmeta) =>
            {
                // An alias field whose name differs from ToString of its value reports false here,
                // so display and value texts come from the canonical name's attributes.
                var found = defNames.TryGetValue(finfo.Name, out var fval);
                fmeta = (finfo, fval);
                return found;
            });
        }
        #endregion

        /// <summary>
        /// Buffered enum map of each enum type to display text mapping.
        /// </summary>
        private readonly static Dictionary<System.Type, OrderedDictionary<System.Enum, LanguageText>> _enumTypeDisplayTextDict = new Dictionary<System.Type, OrderedDictionary<System.Enum, LanguageText>>();

        /// <summary>
        /// Buffered enum map of each enum type to value text mapping.
        /// </summary>
        private readonly static Dictionary<System.Type, OrderedDictionary<System.Enum, string>> _enumTypeValueTextDict = new Dictionary<System.Type, OrderedDictionary<System.Enum, string>>();

        /// <summary>
        /// Buffered map of each enum type to value text to enum mapping
        /// </summary>
        private readonly static OrderedDictionary<System.Type, OrderedDictionary<string, System.Enum>> _enumTypeString2Enum = new OrderedDictionary<System.Type, OrderedDictionary<string, System.Enum>>();
    }

    /// <summary>
    /// Enum methods for buffered reflection.
    /// </summary>
    internal static class EnumHelpers<TEnum> where TEnum : struct, System.Enum
    {
        /// <summary>
        /// Gets all enum attributes of given type.
        /// </summary>
        /// <typeparam name="TAttribute">The expected type of attribute.</typeparam>
        /// <returns>The enumeration of attributes.</returns>
        /// <param name="enumValue">The enum value. Struct.</param>
        public static IEnumerable<TAttribute> GetEnumAttributes<TAttribute>(TEnum enumValue) where TAttribute : System.Attribute
            => AttributeBuffer<TAttribute>.GetAttributes(enumValue);

        /// <summary>
        /// Gets the enum member info with reflected enum values.
        /// </summary>
        /// <returns>The enum member info and enum value.</returns>
        private static IEnumerable<(MemberInfo, TEnum)> getEnumMemberInfo()
        {
            // http://stackoverflow.com/questions/2650080/how-to-get-c-sharp-enum-value-from-the-int-value
            foreach (var val in (TEnum[])System.Enum.GetValues(typeof(TEnum)))
            {
                // Aliased values resolve to the same member and repeat. The buffer assignment
                // below simply overwrites the same key.
                if (typeof(TEnum).GetMember(val.ToString()).FirstOrDefault() is MemberInfo memberInfo)
                    yield return (memberInfo, val);
            }
        }

        #region Attribute buffering
        /// <summary>
        /// Buffering wrapper for enum attributes.
        /// </summary>
        /// <typeparam name="TAttribute">The type of the reflected attribute.</typeparam>
        private static class AttributeBuffer<TAttribute> where TAttribute : System.Attribute
        {
            /// <summary>
            /// Lazy getter / buffer mechanism.
            /// </summary>
            private static Dictionary<TEnum, List<TAttribute>> _buffer;

            /// <summary>
            /// Gets enum-claimed attributes of given value of <c>TEnum</c>.
            /// </summary>
            /// <returns>The enumerable of attributes of given enum value.</returns>
            /// <param name="value">Value.</param>
            public static IEnumerable<TAttribute> GetAttributes(TEnum value)
            {
                // Nothing runs until the result is enumerated. A value with no named member
                // (undefined number, combined flags) yields an empty sequence.
                if (!getBuffer().TryGetValue(value, out var attrs)) yield break;
                foreach (var attr in attrs) yield return attr;
            }

            /// <summary>
            /// Gets the buffer.
            /// </summary>
            /// <returns>The buffer.</returns>
            private static Dictionary<TEnum, List<TAttribute>> getBuffer()
            {
                // Built on first use. The static generic class gives one buffer per TEnum and
                // TAttribute combination.
                if (_buffer != null) return _buffer;
                _buffer = new Dictionary<TEnum, List<TAttribute>>();
                foreach (var (finfo, fval) in getEnumMemberInfo())
                    _buffer[fval] = finfo.GetCustomAttributes<TAttribute>().ToList();
                return _buffer;
            }
        } 
        #endregion
    }
}
