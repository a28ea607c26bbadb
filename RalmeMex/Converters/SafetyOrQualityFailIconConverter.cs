using System;
using System.Globalization;
using Xamarin.Forms;

namespace RalmeMex.Converters
{
    /// <summary>
    /// Icon of the failed question: the non-compliant cross when it fails compliance, the warning otherwise.
    /// </summary>
    public class SafetyOrQualityFailIconConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var isCompliant = value?.GetType().GetProperty("IsCompliant")?.GetValue(value) as bool?;
            return isCompliant == false ? "wrong.png" : "App_Help.png";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
