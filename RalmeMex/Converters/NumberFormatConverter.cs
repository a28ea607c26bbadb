using System;
using System.Globalization;
using RalmeMex.Common;
using Xamarin.Forms;

namespace RalmeMex.Converters
{
    /// <summary>
    /// The value passes through as a string on display. ConvertBack cleans up the typed text.
    /// </summary>
    public class NumberFormatConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null || string.IsNullOrEmpty(value.ToString()))
            {
                return string.Empty;
            }

            return value as string;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string newValue = value as string;

            // Periods are stripped unless the selected language groups digits with '.' or uses '.' as its decimal mark.
            var numberFormat = new CultureInfo(AppConfig.SelectedLanguageCode).NumberFormat;
            var groupSymbol = numberFormat.NumberGroupSeparator;

            if (newValue.Contains(".") && groupSymbol!="." && numberFormat.NumberDecimalSeparator!=".")
            {
                newValue = newValue.Replace(".", "");
            }

            // Max input length is 7 + Number Group Separator + Decimal Seperator
            var maxInputLength = newValue.Contains(groupSymbol) ? 10:8;

            if (newValue.Length >= maxInputLength)
            {
                // cut off anything beyond the allowed length
                newValue = newValue.Substring(0, maxInputLength - 1);
            }

            return newValue;
        }
    }
}
