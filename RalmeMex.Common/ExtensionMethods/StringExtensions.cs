using System.Linq;
using System.Text.RegularExpressions;

namespace RalmeMex.Common.ExtensionMethods
{
    /// <summary>
    /// Text helpers for readings and entries.
    /// </summary>
    public static class StringExtensions
    {
        /// <summary>
        /// The first number in the text, for example "72.5" from "72.5°FS"; empty when there is none.
        /// </summary>
        public static string GetDecimalValue(this string value)
        {
            Match match = Regex.Match(value ?? string.Empty, @"-?\d+(?:[.,]\d+)?");
            return match.Success ? match.Value : string.Empty;
        }

        public static string RemoveWhitespace(this string value)
        {
            return value == null ? null : new string(value.Where(c => !char.IsWhiteSpace(c)).ToArray());
        }

        /// <summary>
        /// Keeps only the digits of the text.
        /// </summary>
        public static string NumberValidator(this string value)
        {
            return value == null ? null : new string(value.Where(char.IsDigit).ToArray());
        }
    }
}
