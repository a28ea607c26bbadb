using System;
using System.Globalization;
using Xamarin.Forms;

namespace RalmeMex.Converters
{
    /// <summary>
    /// A critical item that is done is green; one still open is red.
    /// </summary>
    public class CriticalItemStatusColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is bool isDone && isDone ? (Color)Application.Current.Resources["GreenColor"] : (Color)Application.Current.Resources["RedColor"];
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
