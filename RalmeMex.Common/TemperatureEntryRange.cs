/*
 * Fahrenheit limits are the Celsius ones converted, for example 999.99 × 1.8 + 32 = 1831.98.
 */
namespace RalmeMex.Common
{
    public static class TemperatureEntryRange
    {
        public const double MinCelsius = -999.99;
        public const double MaxCelsius = 999.99;
        public const double MinFahrenheit = -1767.98;
        public const double MaxFahrenheit = 1831.98;
    }
}
