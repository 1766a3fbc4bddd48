using System;

namespace GeapCommon.Extensions
{
    /// <summary>
    /// Helpers on numbers (also as extension methods).
    /// </summary>
    public static class MathHelper
    {
        public static T Clamp<T>(this T value, T min, T max) where T : IComparable<T>
            => value.CompareTo(min) < 0 ? min : value.CompareTo(max) > 0 ? max : value;

        public static T ClampMin<T>(this T value, T min) where T : IComparable<T> => value.CompareTo(min) < 0 ? min : value;

        public static T ClampMax<T>(this T value, T max) where T : IComparable<T> => value.CompareTo(max) > 0 ? max : value;

        /// <summary>
        /// Whether the value is between <paramref name="min"/> and <paramref name="max"/>, both included.
        /// </summary>
        public static bool IsBetween<T>(this T value, T min, T max) where T : IComparable<T>
            => value.CompareTo(min) >= 0 && value.CompareTo(max) <= 0;

        public static bool IsZero<T>(this T value) where T : struct, IEquatable<T> => value.Equals(default);

        public static bool IsNaNOrInf(this double value) => double.IsNaN(value) || double.IsInfinity(value);

        public static bool IsZeroNaNInf(this double value) => value == 0.0 || value.IsNaNOrInf();

        public static int Round(this double value) => (int)System.Math.Round(value);

        public static int Round(this float value) => (int)System.Math.Round(value);

        /// <summary>
        /// The number of decimal places the value needs (0.050 → 2).
        /// </summary>
        public static int GetPrecision(this decimal value)
        {
            // Dividing by 1 with 30 decimal zeros drops the trailing zeros of the scale.
            value /= 1.000000000000000000000000000000000m;
            return (decimal.GetBits(value)[3] >> 16) & 0xFF;
        }

        public static float ToRadians(float degrees) => (float)(degrees * System.Math.PI / 180.0);

        public static float ToDegrees(float radians) => (float)(radians * 180.0 / System.Math.PI);

        public static double ToDegrees(double radians) => radians * 180.0 / System.Math.PI;
    }
}
