using GeapCommon.Extensions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Globalization;
using System.Linq;

namespace GEAP.Classes.Helpers
{

    /// <summary>
    /// Acts as a reference to the (indexer) value from a setting specified on a given settings entity.
    /// </summary>
    internal class SettingsReference
    {
        /// <summary>
        /// Caches the property names of each settings entity, so that the setting reference is validated
        /// without a per-instance cost from hashset repetition.
        /// </summary>
        private static readonly Dictionary<string, HashSet<string>> _dictKeys;

        /// <summary>
        /// The ordinal comparer makes settings keys and property names match case-sensitively, so
        /// "Foo" and "foo" are distinct.
        /// </summary>
        static SettingsReference() => _dictKeys = new Dictionary<string, HashSet<string>>(StringComparer.Ordinal);

        /// <summary>
        /// Initializes a new instance of <see cref="SettingsReference"/> for a base <see cref="ApplicationSettingsBase"/>,
        /// typically the <seealso cref="Properties.Settings"/> auto-generated.
        /// </summary>
        /// <param name="key">Used to infer the property key's existence and type.</param>
        public SettingsReference(ApplicationSettingsBase source, string key)
        {
            SourceSettings = source ?? throw new ArgumentNullException(nameof(source));

            // Property names are read once per SettingsKey. Two settings objects with the same
            // SettingsKey share the first one's name set, and properties added later are not seen.
            if (!_dictKeys.TryGetValue(source.SettingsKey, out var suplManKeyHash)) // Does not update the dictionary vallue (with hash's pointer), since it is assigned by reference.
            {
                // The explicit range type casts each element of the non-generic Properties
                // collection to SettingsProperty.
                suplManKeyHash = new HashSet<string>(from SettingsProperty prop in source.Properties select prop.Name, StringComparer.Ordinal);
                _dictKeys[source.SettingsKey] = suplManKeyHash; // Ensure that it is added with the entry.
            }

            // HashSet.Contains returns false for a null key, so a null key also ends up throwing
            // here.
            if (!suplManKeyHash.Contains(key))
                throw new SettingsPropertyNotFoundException(key + " property not found");

            // Second guard for a name that is cached but no longer present in source.Properties.
            PropertyEntry = source.Properties[key] ?? throw new SettingsPropertyNotFoundException();
            Key = key;
            PropertyType = PropertyEntry.PropertyType;
            // Decided from the declared property type, not from any value later assigned.
            IsConvertibleType = PropertyType.Implements<IConvertible>();
        }

        /// <summary>
        /// Initializes a new instance of <see cref="SettingsReference"/> for
        /// <seealso cref="Properties.Settings.Default"/> (the default auto-generated settings entity).
        /// </summary>
        /// <param name="key">Used to infer the property key's existence and type.</param>
        public SettingsReference(string key) : this(Properties.Settings.Default, key) { }

        /// <summary>Creates a new instance of <see cref="SettingsReference"/> from a given property string name.</summary>
        /// <param name="settingsName">A reference to the name of the settings property inside the default <see
        /// cref="Properties.Settings.Default"/> from whom this reference is created.</param>
        public static implicit operator SettingsReference(string settingsName) => new SettingsReference(settingsName);

        /// <summary>
        /// Resets the settings reference's value as returned by <see
        /// cref="SettingsProperty.DefaultValue"/> from the settings entry within
        /// <seealso cref="SourceSettings"/>.
        /// </summary>
        public void Reset() => SourceSettings[Key] = PropertyEntry.DefaultValue;

        /// <summary>Gets a value indicating a possible (probable) conversion by <see cref="IConvertible"/>.</summary>
        public bool IsConvertibleType { get; }

        /// <summary>Gets or sets a value to manage value conversions
        /// (<see cref="OnConvertingValue(object, Type, out object)"/>).</summary>
        public TypeConverter Converter { get; set; }

        /// <summary>Gets the setting's key reference (identifier).</summary>
        public string Key { get; }

        /// <summary>Gets the setting's definition (on <see cref="SourceSettings"/>) from which the reference
        /// <see cref="Value"/> is acquired.</summary>
        public SettingsProperty PropertyEntry { get; }

        /// <summary>Gets the core type for the value this reference will return or convert.</summary>
        public Type PropertyType { get; }

        /// <summary>Gets the base settings defined for this reference's value.</summary>
        /// <remarks>Initially defined as <see cref="Properties.Settings.Default"/> by default.</remarks>
        public ApplicationSettingsBase SourceSettings { get; }

        /// <summary>
        /// Gets or sets a value reference/indexer, for which the setting assigned at the 
        /// <see cref="SourceSettings"/> value for any given <see cref="Key"/>.
        /// </summary>
        /// <exception cref="SettingsPropertyWrongTypeException"></exception>
        public object Value
        {
            // Returns the stored object as is, with no conversion.
            get => SourceSettings[Key];
            set
            {
                // Conversion runs before the write, so a failed conversion leaves the stored
                // setting unchanged.
                if (!OnConvertingValue(value, PropertyType, out var convVal))
                    throw new SettingsPropertyWrongTypeException("Cannot set or convert the value to this setting (" + Key + ")");

                SourceSettings[Key] = convVal;
            }
        }

        /// <summary>
        /// Method that can be overwritten to customize how this reference handles type
        /// conversion/handling (should throw <see cref="SettingsPropertyWrongTypeException"/> on error).
        /// </summary>
        /// <param name="value">The value that is about to be set by the user/code.</param>
        /// <param name="targetType">The value type stated by the <see cref="PropertyEntry"/>.</param>
        /// <param name="result">Converted value assigned to the reference, or <see langword="null"/>.</param>
        /// <returns><see langword="true"/> if conversion was succesfull, otherwise <see langword="false"/>.</returns>
        /// <exception cref="SettingsPropertyWrongTypeException">Conversion is not valid.</exception>
        protected virtual bool OnConvertingValue(object value, Type targetType, out object result)
        {
            result = null;
            if (value == null)
            {
                // Null is accepted only for reference types. For value types it throws instead of
                // returning false.
                if (targetType.IsValueType) // Will result in a NRE otherwise
                    throw new SettingsPropertyWrongTypeException("Cannot set " + Key + " setting to null as it is a value type");

                return true;
            }

            Type vType = value.GetType();

            // Values of the target type, or those InheritsFrom accepts, are stored unchanged.
            if (targetType == vType || vType.InheritsFrom(targetType))
            {
                result = value;
                return true;
            }

            // Read once so the CanConvertFrom check and the ConvertFrom call use the same
            // instance. A set Converter takes precedence over IConvertible.
            var converter = Converter;
            if (converter?.CanConvertFrom(vType) ?? false)
            {
                result = converter.ConvertFrom(value);
                return true;
            }

            // IsConvertibleType reflects PropertyType even when targetType differs. The invariant
            // culture makes the result independent of the UI culture; for example "1.5" converts
            // to 1.5 for a double target. ToType throws when parsing fails rather than returning
            // false.
            if (IsConvertibleType && value is IConvertible icVal)
            {
                result = icVal.ToType(targetType, CultureInfo.InvariantCulture);
                return true;
            }

            return false;
        }
    }

    /// <summary>
    /// Acts as a reference to the (indexer) value from a setting specified on a given settings entity.
    /// </summary>
    /// <typeparam name="T">The type of the value this reference returns.</typeparam>
    internal class SettingsReference<T> : SettingsReference
    {
        /// <summary>
        /// _bufferSource holds the raw stored object that _bufferValue was converted from.
        /// </summary>
        private T _bufferValue;
        private bool _isValueBuffered;
        private object _bufferSource;

        /// <summary>
        /// Initializes a new instance of <see cref="SettingsReference"/> for a base <see cref="ApplicationSettingsBase"/>,
        /// typically the <seealso cref="Properties.Settings"/> auto-generated.
        /// </summary>
        /// <param name="key">Used to infer the property key's existence and type.</param>
        public SettingsReference(ApplicationSettingsBase source, string key) : base(source, key) { }

        /// <summary>
        /// Initializes a new instance of <see cref="SettingsReference"/> for
        /// <seealso cref="Properties.Settings.Default"/> (the default auto-generated settings entity).
        /// </summary>
        /// <param name="key">Used to infer the property key's existence and type.</param>
        public SettingsReference(string key) : this(Properties.Settings.Default, key) { }

        /// <summary>
        /// Creates a new instance of <see cref="SettingsReference{T}"/> from a given property string name,
        /// with its value already buffered.
        /// </summary>
        /// <param name="settingsName">The name of the settings property inside the default settings entity.</param>
        public static implicit operator SettingsReference<T>(string settingsName)
        {
            SettingsReference<T> r = new SettingsReference<T>(settingsName);
            // Buffering at creation makes an unconvertible setting throw during the implicit
            // conversion, not on the first read.
            r.initBufferValue();
            return r;
        }

        /// <summary>
        /// Gets or sets a value reference/indexer, for which the setting assigned at the
        /// <see cref="SettingsReference.SourceSettings"/> entity is reference by default
        /// and local through <see cref="SettingsReference.Key"/>.
        /// </summary>
        /// <exception cref="SettingsPropertyWrongTypeException"></exception>
        public new T Value
        {
            get
            {
                // The buffer is reused only while the stored object still equals the one it was
                // built from. Boxed values and strings compare by value, so storing an equal value
                // keeps the buffer.
                if (_isValueBuffered && Equals(_bufferSource, base.Value))
                    return _bufferValue;
                else
                    return initBufferValue();
            }

            set
            {
                // The write goes through the base conversion, and the buffer is then dropped so
                // the next read converts again.
                base.Value = value;
                _bufferValue = default;
                _isValueBuffered = false;
            }
        }

        /// <summary>
        /// Gets the setting value using a given type to convert the value acquired by the given key,
        /// other than the one stated in the base <see cref="SettingsReference.PropertyEntry"/>.
        /// </summary>
        /// <typeparam name="TValue">The type to convert the value to
        /// (throws <see cref="SettingsPropertyWrongTypeException"/> if an invalid conversion is attempted)</typeparam>
        public TValue GetValueAs<TValue>()
        {
            // The return value is not checked. If no conversion applies, result stays null, so the
            // cast yields null for reference types and throws for value types.
            OnConvertingValue(base.Value, typeof(TValue), out object result);
            return (TValue)result;
        }

        private T initBufferValue()
        {
            // Read once so that _bufferValue and _bufferSource come from the same stored object.
            object source = base.Value;
            if (!OnConvertingValue(source, typeof(T), out object result))
                throw new SettingsPropertyWrongTypeException("Cannot set or convert the value from this setting (" + Key + ")");

            // Reached only after a successful conversion, so a failure leaves the previous buffer
            // intact.
            _bufferSource = source;
            _bufferValue = (T)result;
            _isValueBuffered = true;
            return _bufferValue;
        }
    }

    /// <summary>Specifies a reference to a property setting that may be used globally by its
    /// key name. The key is made up of the value of the settings class <see cref="ApplicationSettingsBase.SettingsKey"/>
    /// (which is usually the same already), a period ('.') and the value of the settingsProperty <see
    /// cref="SettingsProperty.Name"/> attribute of the setting, or 'SettingsName.SettingsPropertyName'.</summary>
    /// <remarks>Declaring property setting name as this attribute can only happen if the respective property
    /// has the key in the name. If no attribute is found, it will throw the
    /// <seealso cref="SettingsPropertyNotFoundException"/> on an attempt to get a reference.</remarks>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    internal class SettingsReferenceAttribute : Attribute
    {
        /// <summary>Initializes with this attribute's universal key for the user settings.</summary>
        public SettingsReferenceAttribute(string propertyKey) { PropertyKey = propertyKey; }

        /// <summary>Gets the full key name to the setting as indexed by <see
        /// cref="ApplicationSettingsBase.this[string]"/>.</summary>
        /// <remarks>In order to valid, the full key must circumvent <see cref="ApplicationSettingsBase.SettingsKey"/>
        /// and the <see cref="SettingsProperty.Name"/> of the property defined to specify the intented setting.</remarks>
        public string PropertyKey { get; }
    }
}
