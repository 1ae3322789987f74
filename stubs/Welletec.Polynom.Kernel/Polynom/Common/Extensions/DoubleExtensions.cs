// Stand-in for the catalogue engine: compares numbers as the engine stores them. Not the real engine.
namespace Welletec.Polynom.Common.Extensions
{
    public static class DoubleExtensions
    {
        private const double RelativeTolerance = 1e-9;

        /// <summary>
        /// Whether the two numbers differ by no more than the rounding of stored numbers: a billionth of the
        /// larger of them (or of 1, for numbers near zero).
        /// </summary>
        public static bool AreAboutEqual(this double value, double other)
        {
            if (value.Equals(other))
            {
                return true;
            }

            return Math.Abs(value - other) <= RelativeTolerance * Math.Max(1.0, Math.Max(Math.Abs(value), Math.Abs(other)));
        }
    }
}
