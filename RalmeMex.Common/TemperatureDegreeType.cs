/*
 * Single-letter scale marks; Celsius has both cases, Fahrenheit only uppercase.
 */
namespace RalmeMex.Common
{
    public static class TemperatureDegreeType
    {
        public const string FahrenheitDegree = "F";
        public const string CelsiusDegree = "C";
        public const string CelsiusDegreeLowerCase = "c";
    }
}
