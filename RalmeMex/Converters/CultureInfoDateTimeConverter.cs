using System;
using System.Globalization;
using Xamarin.Forms;

namespace RalmeMex.Converters
{
    /// <summary>
    /// Shows a date and time, or a date-time text, in the short date and time form of the current culture.
    /// </summary>
    public class CultureInfoDateTimeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is DateTime dateTime)
            {
                return dateTime.ToString("g", culture);
            }
            DateTime parsed;
            if (value != null && DateTime.TryParse(value.ToString(), out parsed))
            {
                return parsed.ToString("g", culture);
            }
            return value?.ToString() ?? string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
