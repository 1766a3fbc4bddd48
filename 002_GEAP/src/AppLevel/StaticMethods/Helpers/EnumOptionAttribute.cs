using System;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using GEAP.Classes.Helpers;
using GeapSDK.Language;

namespace GEAP.StaticMethods.Helpers
{
    /// <summary>
    /// Marks an enum member with the text that stands for it in files and R code (<see cref="Value"/>) and
    /// the text shown to the user, in Portuguese and English.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class EnumOptionAttribute : Attribute, ILanguageDisplayAttribute
    {
        public EnumOptionAttribute(string value, string display) : this(value, display, display) { }

        public EnumOptionAttribute(string value, string ptBR, string eng)
        {
            Value = value;
            DisplayLanguageText = new LanguageText(ptBR, eng);
        }

        /// <summary>The text that stands for the member in files and R code.</summary>
        public string Value { get; }

        public LanguageText DisplayLanguageText { get; }

        /// <summary>
        /// The description of an enum member (its <see cref="DescriptionAttribute"/>, in the current language
        /// where the attribute has one), or an empty text.
        /// </summary>
        public static string GetDescription(Enum value)
            => getField(value)?.GetCustomAttribute<DescriptionAttribute>()?.Description ?? string.Empty;

        private static FieldInfo getField(Enum value)
            => value?.GetType().GetField(value.ToString(), BindingFlags.Public | BindingFlags.Static);

        /// <summary>
        /// An enum member as an item of a list control: the list shows <see cref="DisplayText"/> and takes
        /// <see cref="Value"/> as the selected value.
        /// </summary>
        public class ListItem
        {
            public ListItem(int index, Enum value, string displayText, string valueText)
            {
                Index = index;
                Value = value;
                DisplayText = displayText;
                ValueText = valueText;
            }

            /// <summary>Converts between an item (or its enum member) and the member's value text.</summary>
            public static TypeConverter Converter { get; } = new ListItemConverter();

            public int Index { get; }

            public Enum Value { get; }

            public string DisplayText { get; }

            public string ValueText { get; }

            /// <summary>
            /// An item for an enum member, with the texts of its <see cref="EnumOptionAttribute"/>, or its name.
            /// </summary>
            public static ListItem FromOption<TEnum>(int index, TEnum option) where TEnum : struct, Enum
            {
                var attr = getField(option)?.GetCustomAttribute<EnumOptionAttribute>();
                return new ListItem(index, option, attr?.DisplayLanguageText.GetDefault ?? option.ToString(),
                                    attr?.Value ?? option.ToString());
            }

            public override string ToString() => DisplayText;

            private sealed class ListItemConverter : TypeConverter
            {
                public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
                    => sourceType == typeof(ListItem) || base.CanConvertFrom(context, sourceType);

                public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
                    => value is ListItem item ? item.Value : base.ConvertFrom(context, culture, value);

                public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
                    => destinationType == typeof(string) || base.CanConvertTo(context, destinationType);

                public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
                {
                    if (destinationType == typeof(string))
                    {
                        switch (value)
                        {
                            case ListItem item:
                                return item.ValueText;
                            case Enum option:
                                return getField(option)?.GetCustomAttribute<EnumOptionAttribute>()?.Value ?? option.ToString();
                        }
                    }
                    return base.ConvertTo(context, culture, value, destinationType);
                }
            }
        }
    }
}
