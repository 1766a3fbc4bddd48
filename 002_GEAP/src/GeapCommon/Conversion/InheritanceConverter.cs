/*
 * Lists the concrete types in the loaded assemblies that derive from TBase and implement
 * TInterface, offers them as a property's standard values, and converts between such a Type and
 * its full name. ConvertTo and ConvertFrom round-trip: a null type becomes "" and "" becomes null
 * again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace GeapCommon.Conversion
{
    /// <summary>
    /// A type converter for <see cref="Type"/> properties whose values are the concrete types that derive from
    /// <typeparamref name="TBase"/> and implement <typeparamref name="TInterface"/>, in the loaded assemblies.
    /// </summary>
    public class InheritanceConverter<TBase, TInterface> : TypeConverter
    {
        /// <summary>
        /// Scans all loaded assemblies on each call; sorting by full name keeps the offered list in
        /// a stable order.
        /// </summary>
        public IEnumerable<Type> GetInheritedTypes()
            => from assembly in AppDomain.CurrentDomain.GetAssemblies()
               from type in loadableTypes(assembly)
               where !type.IsAbstract && typeof(TBase).IsAssignableFrom(type) && typeof(TInterface).IsAssignableFrom(type)
               orderby type.FullName
               select type;

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context) => true;

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
            => new StandardValuesCollection(GetInheritedTypes().ToArray());

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
            => sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            // A name that matches none of the inherited types also gives null, not an exception.
            if (value is string name)
                return string.IsNullOrEmpty(name) ? null : GetInheritedTypes().FirstOrDefault(t => t.FullName == name);

            return base.ConvertFrom(context, culture, value);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string))
                return (value as Type)?.FullName ?? "";

            return base.ConvertTo(context, culture, value, destinationType);
        }

        private static IEnumerable<Type> loadableTypes(Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException ex)
            {
                // GetTypes throws when some types can't load; the exception still holds the loaded
                // ones, with nulls for the failures.
                return ex.Types.Where(t => t != null);
            }
        }
    }
}
