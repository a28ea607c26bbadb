using System;
using System.Globalization;
using Xamarin.Forms;

namespace RalmeMex.Converters
{
    /// <summary>
    /// Shows a message priority ("High", "Medium", "Low") with a trailing "!" for high ones.
    /// </summary>
    public class MessagePriorityTextConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var priority = value?.ToString() ?? string.Empty;
            return string.Equals(priority, "High", StringComparison.OrdinalIgnoreCase) ? priority + " !" : priority;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
