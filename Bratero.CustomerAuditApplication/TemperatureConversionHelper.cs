using System;

namespace Bratero.CustomerAuditApplication
{
    /// <summary>
    /// Converts temperatures between Celsius and Fahrenheit.
    /// </summary>
    public static class TemperatureConversionHelper
    {
        public static decimal CelsiusToFahrenheit(decimal celsius)
        {
            return celsius * 9 / 5 + 32;
        }

        /// <summary>
        /// Rounded to the given number of decimals (two by default), since most Fahrenheit values
        /// have no exact Celsius value.
        /// </summary>
        public static decimal FahrenheitToCelsius(decimal fahrenheit, int decimals = 2)
        {
            return Math.Round((fahrenheit - 32) * 5 / 9, decimals);
        }

        public static double CelsiusToFahrenheit(double celsius)
        {
            return celsius * 9 / 5 + 32;
        }

        public static double FahrenheitToCelsius(double fahrenheit, int decimals = 2)
        {
            return Math.Round((fahrenheit - 32) * 5 / 9, decimals);
        }
    }
}
