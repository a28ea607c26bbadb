using System;
using System.Globalization;
using Xamarin.Forms;

namespace RalmeMex.Converters
{
    /// <summary>
    /// A compliant answer shows the tick, a non-compliant one the cross, an unanswered one nothing.
    /// </summary>
    public class ComplianceImageSourceConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is bool isCompliant)
            {
                return isCompliant ? "correct.png" : "wrong.png";
            }
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
