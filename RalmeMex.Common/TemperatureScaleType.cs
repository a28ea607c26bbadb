/*
 * Uppercase scale key strings, unlike TemperatureDegreeType's single letters.
 */
namespace RalmeMex.Common
{
    public static class TemperatureScaleType
    {
        public const string FahrenheitKey = "FAHRENHEIT";
        public const string CelsiusKey = "CELSIUS";
    }
}
