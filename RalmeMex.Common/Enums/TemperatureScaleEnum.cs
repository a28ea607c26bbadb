/*
 * Two scales numbered from 1; a default zero names neither.
 */
namespace RalmeMex.Common.Enums
{
    public enum TemperatureScaleEnum
    {
        Fahrenheit = 1,
        Celcius = 2
    }
}
