namespace RalmeMex.Common.ExtensionMethods
{
    /// <summary>
    /// Decimal helpers.
    /// </summary>
    public static class DecimalExtensions
    {
        /// <summary>
        /// The same value without trailing zeros, for example 70.70 becomes 70.7 and 21.00 becomes 21.
        /// </summary>
        public static decimal Normalize(this decimal value)
        {
            return value / 1.000000000000000000000000000000000m;
        }
    }
}
