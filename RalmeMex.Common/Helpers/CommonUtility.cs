/*
 * Holds string helpers: a whole-text regex check, and a temperature formatter that converts, trims
 * and localizes a numeric reading.
 */
using Bratero.CustomerAuditApplication;
using Bratero.CustomerAuditApplication.Interfaces;
using RalmeMex.Common.ExtensionMethods;
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using static RalmeMex.Common.AppConfig;

namespace RalmeMex.Common.Helpers
{
    /// <summary>
    /// Define Common Functions
    /// </summary>
    public static class CommonUtility
    {
        #region Available Methods
        public static bool IsTextMatchingPattern(this string text, string matchPattern)
        {
            if (string.IsNullOrEmpty(text) || string.IsNullOrEmpty(matchPattern))
            {
                return false;
            }
            foreach (Match m in Regex.Matches(text, matchPattern))
            {
                // A match as long as the whole text must start at position 0, so this is true only
                // when the pattern covers the entire string; for example "abc" with "[a-z]+"
                // passes, while "abc" with "b" does not.
                if (m.ToString().Length == text.Length)
                {
                    return true;
                }
            }
            return false;
        }
        public static string FormatTemperature(string temperatureString, CultureInfo cultureInfo, bool useNotation = true, bool convertValue = true)
        {
            string formattedString = null;
            try
            {
                // Parsing uses the caller's culture and allows only a decimal point and a sign, so
                // a group separator makes it fail and the method returns null.
                if (decimal.TryParse(temperatureString, NumberStyles.AllowDecimalPoint | NumberStyles.AllowLeadingSign, cultureInfo, out decimal temperature))
                {
                    if (Core.Settings.SelectedTemperatureScale == TemperatureMeasurementUnits.Fahrenheit && convertValue)
                    {
                        temperature = Math.Round(TemperatureConversionHelper.CelsiusToFahrenheit(temperature), 2);
                    }
                    // Normalize drops trailing zeros, so 21.50 becomes 21.5 and the decimal count
                    // below reflects only significant digits.
                    temperature = temperature.Normalize();
                    CultureInfo ci = new CultureInfo(AppConfig.SelectedLanguageCode);
                    var tempString = temperature.ToString(ci);
                    char decimalSeperator = '.';
                    if (ci.NumberFormat.NumberDecimalSeparator == ",")
                    {
                        decimalSeperator = ',';
                    }
                    var values = tempString.Split(decimalSeperator);
                    // The digits after the separator pick the format, capped at two: "21.5" splits
                    // into two parts with one digit, giving N1 and the output 21.5, while a whole
                    // number gives N0.
                    var mydecimal = values.Length == 2 ? (values[1].Length > 2 ? 2 : values[1].Length) : 0;
                    var temporaryString = mydecimal == 0 ? "N0" : (mydecimal == 1 ? "N1" : "N2");
                    var myStr = Core.Settings.SelectedTemperatureScale == TemperatureMeasurementUnits.Fahrenheit
                        ? (useNotation ? Translate.GetValue("TEMP_FAHRENHEIT") : null)
                        : (useNotation ? Translate.GetValue("TEMP_CELCIUS") : null);
                    // The N format also inserts the language's group separators, and a null
                    // notation adds nothing to the string.
                    formattedString = double.Parse(tempString, ci).ToString(temporaryString, ci) + myStr;
                }
            }
            catch (Exception ex)
            {
                ex.Log("CommonUtility", "FormatTemperature", ex.Message);
            }
            return formattedString;
        }
        #endregion
    }
}
