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

            // Periods are stripped unless the selected language groups digits with '.'.
            var groupSymbol = new CultureInfo(AppConfig.SelectedLanguageCode).NumberFormat.NumberGroupSeparator;

            if (newValue.Contains(".") && groupSymbol!=".")
            {
                newValue = newValue.Replace(".", "");
            }

            // Max input length is 7 + Number Group Separator + Decimal Seperator
            var maxInputLength = newValue.Contains(groupSymbol) ? 10:8;

            if (newValue.Length >= maxInputLength)
            {
                // cut off anything beyond 7
                newValue = newValue.Substring(0, 7);
            }

            return newValue;
        }
    }
}
