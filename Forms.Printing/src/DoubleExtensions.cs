namespace Forms
{
    using System;

    /// <summary>
    /// Comparisons of computed doubles. It lives in namespace Forms so that Forms.Printing and
    /// Forms.Module.Common both find it without a using.
    /// </summary>
    public static class DoubleExtensions
    {
        /// <summary>
        /// True when the two values differ by less than 1e-6, which absorbs the rounding of sums
        /// of layout coordinates and of colour components.
        /// </summary>
        public static bool AlmostEqualTo(this double value, double other)
        {
            return Math.Abs(value - other) < 1e-6;
        }
    }
}
