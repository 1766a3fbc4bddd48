using System;
using System.Linq;

namespace TrAnSys.Extensions.Data
{
    public static class EnumExtensions
    {
        /// <summary>
        /// Whether the value is one of the <paramref name="options"/>; for a [Flags] enumeration, whether it has
        /// any of their flags.
        /// </summary>
        public static bool HasAny<TEnum>(this TEnum value, params TEnum[] options) where TEnum : struct, Enum
        {
            if (typeof(TEnum).IsDefined(typeof(FlagsAttribute), false))
            {
                var flags = (Enum)(object)value;
                return options.Any(o => flags.HasFlag(o));
            }

            return options.Contains(value);
        }
    }
}
