using System;
using System.Globalization;
using RalmeMex.Common;
using Xamarin.Forms;

namespace RalmeMex.Converters
{
    /// <summary>
    /// A corrective action can be changed unless it was already received.
    /// </summary>
    public class CorrectiveActionTypeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value?.ToString() != SelectionStateTypes.Received.ToString();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
