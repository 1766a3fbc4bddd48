namespace ZenlaTra.Math
{
    /// <summary>
    /// Numeric helpers. Callers spell it in full (<c>ZenlaTra.Math.Math</c>) so that it does not hide
    /// <see cref="System.Math"/>.
    /// </summary>
    public static class Math
    {
        /// <summary>
        /// <paramref name="value"/> limited to the range [<paramref name="min"/>, <paramref name="max"/>].
        /// </summary>
        public static int Clamp(int value, int min, int max)
            => value < min ? min : value > max ? max : value;
    }
}
