using GEAP.StaticMethods.Extensions;
using GeapCommon.Extensions;
// ReSharper disable ParameterHidesMember

using System;
using System.Collections.Generic;
using System.Linq;
// ReSharper disable UnusedMethodReturnValue.Global
// ReSharper disable MemberCanBePrivate.Global

namespace GEAP.Classes.Base.Data
{
    /// <summary>Enum implementing a dictionary for Enums of Enum types.</summary>
    [System.Runtime.Serialization.DataContract(Namespace = "http://geap/serial/v03", Name = "EnumDict")]
    public class EnumDictionary:IReadOnlyCollection<Enum>
    {
        /// <summary>
        /// Live store keyed by each value's runtime enum type, so every enum type holds at most one
        /// value. The serializer ignores it.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMember]
        private Dictionary<Type, Enum> _options;

        /// <summary>
        /// Staging list for serialization only. It is refilled just before serializing and read
        /// back into _options after deserializing.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "opts")]
        private List<Enum> _serialOptions;

        public EnumDictionary()
        {
            initialize();
        }

        /// <summary>Gets the assigned value for the given Enum type.</summary>
        /// <param name="defValue">The default value, if not assigned.</param>
        public TEnum Get<TEnum>(TEnum defValue) where TEnum: struct, Enum
        {
            return TryGet<TEnum>(out var tmp) ? tmp : defValue;
        }

        /// <summary>Tries to get the value for the given Enum type.</summary>
        /// <param name="value">[out] The value for the requested enum type, if assigned.</param>
        /// <returns> True, if an enum value was found for the given Type. False, if not.</returns>
        public bool TryGet<TEnum>(out TEnum value) where TEnum: struct, Enum
        {
            if (_options.TryGetValue(typeof(TEnum), out var val))
            {
                // A null stored value yields default(TEnum), and the call still reports true.
                value = (TEnum)((object)val ?? default(TEnum));
                return true;
            }
            value = default;
            return false;
        }

        /// <summary>
        ///     Gets the assigned value for the given enum type. (Default Enum[0] if a not assigned)
        /// </summary>
        public TEnum Get<TEnum>() where TEnum: struct, Enum
        {
            // For an unassigned type this returns default(TEnum), the zero value, which need not
            // be a declared member.
            return Get(default(TEnum));
        }

        /// <summary>
        ///     Gets the string value of the enum assigned for the given type.
        /// </summary>
        /// <param name="defValue">The default value.</param>
        /// <returns>The friendly string value of the value</returns>
        public string GetStringValue<TEnum>(TEnum defValue) where TEnum: struct, Enum
        {
            // Unlike the overload below, the default is converted to text too.
            return Get<TEnum>(defValue).GetValueText();
        }

        /// <summary>Determines if the given value is set.</summary>
        public bool IsSet<TEnum>(TEnum value) where TEnum: struct, Enum
        {
            // An unassigned type is never set, even when value equals default(TEnum).
            return TryGet<TEnum>(out var val) && val.Equals(value);
        }

        /// <summary>
        ///     Gets the string value of the enum assigned for the given type.
        /// </summary>
        /// <param name="defValue">default value if the enum is not set or the string value is not possible.</param>
        /// <returns></returns>
        public string GetStringValue<TEnum>(string defValue = "") where TEnum: struct, Enum
        {
            // When nothing is assigned, defValue is returned as is and is not converted.
            return TryGet<TEnum>(out var val) ? val.GetValueText() : defValue;
        }

        /// <summary>Copies the contents of this EnumDictionary to another.</summary>
        public void CopyTo(EnumDictionary other)
        {
            if (other == null)
            {
                throw new ArgumentNullException(nameof(other));
            }
            foreach (var e in _options)
            {
                // Entries in other with matching types are overwritten. Entries of other types in
                // other are kept.
                other._options[e.Key] = e.Value;
            }
        }

        /// <summary>Copies all given parameters to the dictionary.</summary>
        /// <param name="pars">The pars.</param>
        public void AppendParameters(IEnumerable<Enum> pars)
        {
            foreach (var par in pars.ExceptNull())
            {
                // The key is the runtime type, so a later value of the same enum type replaces an
                // earlier one.
                _options[par.GetType()] = par;
            }
        }


        /// <summary>Copies the contents of this EnumDictionary to another.</summary>
        public void CopyWhich(EnumDictionary other, Func<Enum, bool> predicate)
        {
            if (other == null)
            {
                throw new ArgumentNullException(nameof(other));
            }
            // The predicate sees only the value. Non-matching entries already in other are left in
            // place.
            foreach (var kp in _options.Where((kp) => predicate(kp.Value)))
            {
                other._options[kp.Key] = kp.Value;
            }
        }

        /// <summary>Sets the given enum value as associated with the given Enum type.</summary>
        /// <param name="value">The enum to assign.</param>
        public void Set<TEnum>(TEnum value) where TEnum: struct, Enum
        {
            // typeof(TEnum) is the same key that GetType() gives for the boxed value, so Set and
            // AppendParameters share entries.
            _options[typeof(TEnum)] = value;
        }

        /// <summary>
        /// Each value is keyed again by its runtime type. If the list holds two values of one enum
        /// type, the later one wins.
        /// </summary>
        [System.Runtime.Serialization.OnDeserialized]
        private void deserialized(System.Runtime.Serialization.StreamingContext context)
        {
            foreach (var op in _serialOptions)
            {
                _options[op.GetType()] = op;
            }
        }

        /// <summary>
        /// DataContract deserialization does not run constructors, so both collections must be
        /// created here, before members are assigned.
        /// </summary>
        [System.Runtime.Serialization.OnDeserializing]
        private void deserializing(System.Runtime.Serialization.StreamingContext context)
        {
            initialize();
        }

        private void initialize()
        {
            _options = new Dictionary<Type, Enum>();
            _serialOptions = new List<Enum>();
        }

        /// <summary>
        /// The list is cleared first, so entries from an earlier serialization cannot go stale or
        /// be duplicated.
        /// </summary>
        [System.Runtime.Serialization.OnSerializing]
        private void serializing(System.Runtime.Serialization.StreamingContext context)
        {
            _serialOptions.Clear();
            _serialOptions.AddRange(_options.Values);
        }

        public IEnumerator<Enum> GetEnumerator()
        {
            return _options.Values.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        [System.Runtime.Serialization.IgnoreDataMember]
        public int Count => _options.Count;
    }
}
