using System;

namespace GeapCommon.Extensions
{
    /// <summary>
    /// Helpers on <see cref="Type"/>.
    /// </summary>
    public static class TypeHelper
    {
        /// <summary>
        /// Whether the type is, implements or derives from <typeparamref name="T"/>.
        /// </summary>
        public static bool Implements<T>(this Type type) => typeof(T).IsAssignableFrom(type);

        /// <summary>
        /// Whether the type is or derives from <typeparamref name="T"/>.
        /// </summary>
        public static bool InheritsFrom<T>(this Type type) => type.InheritsFrom(typeof(T));

        /// <summary>
        /// Whether the type is or derives from <paramref name="baseType"/>.
        /// </summary>
        public static bool InheritsFrom(this Type type, Type baseType) => type == baseType || type.IsSubclassOf(baseType);

        public static bool HasDefaultConstructor(this Type type) => type.IsValueType || type.GetConstructor(Type.EmptyTypes) != null;
    }
}
