namespace TrAnSys.Extensions.Math
{
    public static class MathHelper
    {
        /// <summary>
        /// <paramref name="value"/> limited to the range [<paramref name="min"/>, <paramref name="max"/>].
        /// </summary>
        public static int Clamp(int value, int min, int max)
            => value < min ? min : value > max ? max : value;
    }
}
